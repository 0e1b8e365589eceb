/*
 * Lists inventory sales invoices in a grid, filtered by period, invoice number or range, account,
 * agent, salesman, user, city, LR number, transport, amount and a complex field, and opens a
 * chosen invoice for editing. Each activation does one of three things: a full setup (theme,
 * rights, grid columns, combos and a default period from the company INI file, then a first load),
 * a reload with the same filter after an edit, or a plain reload. It then rebuilds the shared
 * context menu so it points at this form's handlers. Fill_InviceGridView copies control values
 * into the ObjInvoiceFilter field and hands it to FillGV, while Calculate_BillTotal numbers the
 * visible rows and writes column totals into the last grid row, which the edit handler refuses to
 * treat as an invoice. Every method catches its own exceptions and shows and logs a message built
 * from the form and method names, except Calculate_BillTotal, which ignores them.
 */
#region "Using NameSpaces"

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using ABM6_Account;
using ABM6_Reports;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Reference;
using Weldano;
using ClassLibrary1;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceInventory : Form
    {
        #region "Public Variables"

        /// <summary>
        /// When "T", the next activation runs the full setup; any other value makes that activation
        /// do a single reload and set the flag back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public long InvoiceId = 0;
        /// <summary>
        /// Id of the invoice last opened for editing; while it is nonzero and intRow is not
        /// negative, the next activation only reloads the grid with the saved filter and then
        /// resets this to 0.
        /// </summary>
        public long GvId = 0;
        public int UpdateId = 0;
        /// <summary>
        /// Row index of the invoice being edited, set from the current row in btnEdit_Click.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag;

        public string[] itemType;
        public string[] ReportNameInvoice;

        /// <summary>
        /// Filter kept across reloads: Fill_InviceGridView rewrites its fields from the controls,
        /// and Activated reuses it unchanged after an edit.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Text of the last error or warning, shared by the handlers for both the message box and
        /// the log.
        /// </summary>
        string LogMessage;

        public DateTime SDate;
        public DateTime EDate;

        /// <summary>
        /// Bounds of the last load as yyyy-MM-dd text, set in Fill_InviceGridView.
        /// </summary>
        public string strSDate;
        public string strEDate;
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Stays "F" while Activated fills the controls and runs the first load, and becomes "T"
        /// afterwards.
        /// </summary>
        public string FilterFlag = "F";

        #endregion

        #region "Controls"

        private System.ComponentModel.IContainer components = null;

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
        private RadioButton optWithoutAdd;
        private RadioButton OptWithAddress;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnsalesRegister;
        private Button btnDueList;
        private Button btnAgenDuelist;
        private TextBox txtCity;
        private Label label14;
        private CheckBox chkwithRate;
        private Button btnChalln;
        private Button btnInvoiceNew;
        private Button btnPrint;
        private ComboBox cmbInvoiceType;
        private ComboBox cmbPrintList;
        private ComboBox cmbsales;
        private Label label7;
        private Button btnSMSSeviceNew;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private Label label10;
        private Label label12;
        private Button btnUpdateLRNo;
        private TextBox txtSerch;
        private PictureBox imgSerch;
        private GroupBox gbWork1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ComboBox CmbUser;
        private Label label2;
        private ObbeNix.ObbeNixGrid alstFilter;
        private TextBox txtComplex;
        private Label label5;
        private Button button1;
        private Label label13;
        private ObbeNix.ObbeNixGrid alstagent;
        private Button btnCust;
        private GroupBox groupBox1;

        #endregion

        public frmListInvoiceInventory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the user rights on load; Activated applies them again on each full
        /// setup.
        /// </summary>
        private void frmListInvoiceInventory_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region  "All Methods"

        #region "Calculation Methods"

        public void Calculate_BillTotal()
        {
            try
            {
                // The last row is the totals row, so the loop stops at Count - 1 and the sums land
                // in that row. With an empty grid, i - 1 is -1, the indexer throws and the empty
                // catch ends the method with no message.
                int i = dataGridView1.Rows.Count;
                double dTaxAmt = 0;
                double dNetAmt = 0;
                double dSgstAmt = 0;
                double dCgstAmt = 0;
                double dIgstAmt = 0;
                double dTcsAmt = 0;
                double dTdsAmt = 0;

                double dNetDue = 0;

                int iSrNo = 0;

                for (int j = 0; j < i - 1; j++)
                {
                    // Hidden rows are neither numbered nor summed; visible ones get their tick
                    // cleared and a serial number that counts only visible rows, so if rows 0, 2
                    // and 3 are visible they get 1, 2 and 3.
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        dataGridView1[0, j].Value = 0;
                        dataGridView1[1, j].Value = iSrNo + 1;

                        // Null cells add nothing, but text that is not a number makes double.Parse
                        // throw, which stops the loop before the totals row is written, leaving
                        // earlier rows renumbered and the totals as they were.
                        if (dataGridView1[17, j].Value != null)
                            dTaxAmt = dTaxAmt + double.Parse(dataGridView1[17, j].Value.ToString());

                        if (dataGridView1[18, j].Value != null)
                            dSgstAmt = dSgstAmt + double.Parse(dataGridView1[18, j].Value.ToString());

                        if (dataGridView1[19, j].Value != null)
                            dCgstAmt = dCgstAmt + double.Parse(dataGridView1[19, j].Value.ToString());

                        if (dataGridView1[20, j].Value != null)
                            dIgstAmt = dIgstAmt + double.Parse(dataGridView1[20, j].Value.ToString());

                        if (dataGridView1[21, j].Value != null)
                            dTcsAmt = dTcsAmt + double.Parse(dataGridView1[21, j].Value.ToString());

                        if (dataGridView1[22, j].Value != null)
                            dTdsAmt = dTdsAmt + double.Parse(dataGridView1[22, j].Value.ToString());

                        if (dataGridView1[26, j].Value != null)
                            dNetAmt = dNetAmt + double.Parse(dataGridView1[26, j].Value.ToString());

                        if (dataGridView1[28, j].Value != null)
                            dNetDue = dNetDue + double.Parse(dataGridView1[28, j].Value.ToString());

                        iSrNo = iSrNo + 1;
                    }
                }

                // Totals are stored as text in columns 17 to 22, 26 and 28; columns 23 to 25 and
                // 27 get no total.
                dataGridView1[17, i - 1].Value = dTaxAmt.ToString();
                dataGridView1[18, i - 1].Value = dSgstAmt.ToString();
                dataGridView1[19, i - 1].Value = dCgstAmt.ToString();
                dataGridView1[20, i - 1].Value = dIgstAmt.ToString();
                dataGridView1[21, i - 1].Value = dTcsAmt.ToString();
                dataGridView1[22, i - 1].Value = dTdsAmt.ToString();
                dataGridView1[26, i - 1].Value = dNetAmt.ToString();
                dataGridView1[28, i - 1].Value = dNetDue.ToString();

                dataGridView1.Focus();

                // The totals row takes the program-wide last-row colours.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {

            }
        }

        #endregion

        #region "Fill All Combo"

        /// <summary>
        /// Fills the eight print choices in a fixed order and shows the first, "Invoice".
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();

                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("InvoiceNew");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Delivery Challan");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Transport");

                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Reads the PrintPreview key of the SalesInvoiceList section; only "T" or "F" changes the
        /// box, and any other value, including the empty default, leaves its current state.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string pre = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (pre == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (pre == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void fill_comboSales()
        {
            try
            {
                // The first item is "---All---" with value 0, so choosing it makes
                // Fill_InviceGridView send a salesman id of 0.
                cmbsales.Items.Clear();

                string sSalesman = Program.oGlobal.SalesAcc.ToString();
                // A SalesAcc value that is not a number makes Convert.ToInt64 throw, so the combo
                // is left empty and the error is shown.
                long lSalesman = Convert.ToInt64(sSalesman.ToString());
                int iIndex = 0;

                List<ABM6_Account.Account> olstNames = new List<ABM6_Account.Account>();
                olstNames = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                cmbsales.Items.Add(new AmisysItem("---All---", 0L));

                if (olstNames.Count > 0)
                {
                    int iSalesCount = 0;

                    for (int j = 0; j < olstNames.Count; j++)
                    {
                        if (lSalesman == olstNames[j].Id__AM_AccId)
                        {
                            iIndex = iSalesCount;
                        }

                        cmbsales.Items.Add(new AmisysItem(olstNames[j].Name__AM_AccName.ToString(), olstNames[j].Id__AM_AccId));
                        iSalesCount++;
                    }
                    // The text is set to "---All---" only when at least one account was found;
                    // Fill_InviceGridView casts SelectedItem, so it relies on an item being
                    // selected here.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "Fill GridView"

        private void frmListInvoiceInventory_Activated(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Returning from an edit: reload with the filter saved before the edit, then clear
                // GvId so later activations take the other branch.
                if (GvId != 0 && intRow >= 0)
                {
                    FillGV(ObjInvoiceFilter);
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";

                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // Columns are rebuilt before any load, because the loads and the edit
                        // checks read cells by fixed column index.
                        AddColumns();

                        // Account-type choices passed to the filter as FilterAccType, with
                        // "Customer" as the default.
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        FilterFlag = "F";

                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();

                        With_Address_CheckBox();

                        // Lets Esc close the form through btnCancel.
                        CancelButton = btnCancel;

                        // Period "M" selects month-wise mode, and any other value uses a date
                        // range of PeriodDays days (default 7). A PeriodDays value that is not a
                        // number makes int.Parse throw, which aborts the rest of the setup.
                        string sType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                        int iDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));

                        if (sType == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";

                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string sMM = DateTime.Now.Month.ToString();
                            string sYY = DateTime.Now.Year.ToString();
                            int iDD = DateTime.Now.Day;

                            string sFDate;

                            // The start never crosses into the previous month: on day 20 with 7
                            // days it is the 13th, but on day 7 or day 5 it is the 1st of the
                            // current month.
                            if (iDD > iDays)
                            {
                                sFDate = (iDD - iDays).ToString() + "/" + sMM + "/" + sYY;
                            }
                            else
                            {
                                sFDate = "01" + "/" + sMM + "/" + sYY;
                            }

                            // The date is built as day/month/year text and parsed in that order.
                            amPeriod.FromDate = DateTime.ParseExact(sFDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = DateTime.Now;
                        }

                        // The salesman combo must be filled before the first load, which reads its
                        // selected item.
                        fill_comboSales();
                        Fill_InviceGridView();

                        FilterFlag = "T";

                        Fill_PrintPreview_CheckBox();

                        amPeriod.Focus();
                    }
                    else
                    {
                        // Reload once and restore the flag so the next activation does the full
                        // setup again.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }

                // The context menu is a single program-wide strip, so it is cleared and refilled
                // on every activation to route its items to this form's handlers before it is
                // attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrint_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                amPeriod.Focus();

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_InviceGridView()
        {
            try
            {
                // "User" is the combo's placeholder text and means no user filter (0); otherwise
                // the selected item's value is used.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                string txt;

                string strAcc;

                long lAccId = 0;

                DateTime deF = amPeriod.FromDate;
                strSDate = deF.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = deF;

                DateTime deT = amPeriod.ToDate;
                strEDate = deT.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = deT;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string StartNum;
                string EndNum;

                StartNum = "0";
                EndNum = "0";

                // An invoice number may be a single number or a range "a-b" split at the first
                // hyphen, and a missing side stays "0". For "10-25" the bounds are 10 and 25, for
                // "-25" they are 0 and 25, and for "10-" they are 10 and 0 before the swap below.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    txt = txtInvoiceNo.Text.ToString();

                    if (txt.Contains("-"))
                    {
                        string ch = "-";
                        int iLen = txt.Length;
                        int iPos = txt.IndexOf(ch);

                        if (iPos > 0)
                            StartNum = txt.Substring(0, iPos);

                        if (iLen != iPos + 1)
                            EndNum = txt.Substring(iPos + 1);

                        string tmp = "";

                        // Bounds are swapped into ascending order, so "25-10" becomes 10 to 25 and
                        // "10-" becomes 0 to 10. Text that is not a number makes the parse throw,
                        // and the grid is not reloaded.
                        if (long.Parse(StartNum) > int.Parse(EndNum))
                        {
                            tmp = StartNum;
                            StartNum = EndNum;
                            EndNum = tmp;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Both bounds go through GetInvoiceNumber, while InvoiceNo keeps the raw
                        // text as typed.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(StartNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(EndNum));
                    }
                    else
                    {
                        // A single number is both bounds, so "42" searches 42 to 42.
                        StartNum = txtInvoiceNo.Text;
                        EndNum = txtInvoiceNo.Text;

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(StartNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(EndNum));
                    }
                }
                else
                {
                    // With no number typed, only InvoiceNo is blanked; strStartNum and strEndNum
                    // keep whatever a previous load put there.
                    txt = "";
                    ObjInvoiceFilter.InvoiceNo = txt;
                }

                strAcc = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strAcc;

                // The customer and agent ids come from the SelId values of the two lookup grids.
                lAccId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = lAccId;
                ObjInvoiceFilter.AgentId = alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                // An amount bound of -1 means no bound. With both boxes filled, a lone "." in
                // either one makes the bound -1, and a From above To shows a message and returns
                // before FillGV, leaving the grid as it was.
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
                    // With only one box filled, that side is used and the other is -1, so From
                    // "100" with an empty To gives 100 and -1.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // AmountTo follows the same rules as AmountFrom.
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

                // SelectedItem is cast to AmisysItem; with nothing selected, reading Value throws
                // and no load happens.
                ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbsales.SelectedItem).Value.ToString());

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // The cash/credit and challan filters are always blank here, and LastYearFlag is
                // always "F".
                ObjInvoiceFilter.CashCredit = "";

                ObjInvoiceFilter.Complex = txtComplex.Text;

                ObjInvoiceFilter.ChallanRcvd = "";

                ObjInvoiceFilter.LastYearFlag = "F";

                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            try
            {
                // Rows are cleared before columns, so the grid is rebuilt from nothing on each
                // full setup.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                // The check-box column goes first so it is column 0, the one Calculate_BillTotal
                // and btnEdit_Click clear; the same Ochk instance can be added again because
                // Columns.Clear removed it.
                dataGridView1.Columns.Add(Ochk);

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The remaining columns come from the saved "SalesInvoiceList" layout. The header
                // lines below need at least 39 columns; with fewer, the index throws, Note1 is not
                // added, and the error is shown.
                AmiGridView.SetGridViewList("SalesInvoiceList", ref dataGridView1);
                // The shared layout ends at column 38 (the other lists append theirs after it);
                // this list writes Freight, Weight and Note1 into columns 37-39.
                dataGridView1.Columns[37].HeaderText = "Freight";
                dataGridView1.Columns[38].HeaderText = "Weight";
                // Note1 is appended after all the layout columns.
                dataGridView1.Columns.Add("Note1", "Note1");

                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// The two radio buttons are always set opposite; a WithAddress value other than "T" or "F"
        /// leaves them unchanged.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string sWthaddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (sWthaddress.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (sWthaddress.ToString() == "F")
                {
                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_InvoiceType()
        {
            try
            {
                string Key;
                // This local array hides the public itemType field, so the field is never filled
                // here. It holds at most 10 entries, so an InvoiceTypeCount above 10 throws at the
                // eleventh.
                string[] itemType = new string[10];
                string strOption;
                string strName;
                string sCount;
                string strType;

                strType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                // "T" hides the invoice-type label and combo; any other value shows them and loads
                // the choices.
                if (strType.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    cmbInvoiceType.Items.Clear();

                    sCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    // A blank or non-numeric count makes int.Parse throw; a count of 0 adds
                    // nothing and then Items[0] throws. Both cases are caught below.
                    for (int i = 0; i < int.Parse(sCount.ToString()); i++)
                    {
                        Key = "InvoiceType" + i.ToString();
                        itemType[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", Key, "");
                        // Each entry is "name,option" split at the first comma: "Retail,R1" gives
                        // the display name "Retail" and the option "R1", and "A,B,C" gives "A" and
                        // "B,C". An entry with no comma makes Substring throw.
                        strName = itemType[i].Substring(0, itemType[i].IndexOf(','));
                        itemType[i] = itemType[i].Substring(itemType[i].IndexOf(',') + 1, itemType[i].Length - strName.Length - 1);
                        strOption = itemType[i];
                        // The option text is passed as the item's third constructor argument, and
                        // the numeric arguments are 0.
                        cmbInvoiceType.Items.Add(new AmisysItem(strName, 0, itemType[i], 0));
                    }

                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Gives the grid a fixed look: a 3D border, a 40-pixel column 0, columns 1 to 4 shown, a
        /// 150-pixel column 2, white and pink alternating rows and a blue selection. It needs at
        /// least five columns.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;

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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Single check-box column instance that AddColumns reuses on each rebuild.
        /// </summary>
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        private void btnEdit_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int ix;
                int r = 0;

                // With CurrentRowFlag "T", the invoice comes from the ticked rows:
                // Get_Selected_Invoices sets r and GvId, and any r other than 1 shows a warning,
                // clears every tick in column 0 and returns.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref r, ref GvId);

                    if (r > 1 || r == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (ix = 0; ix < dataGridView1.Rows.Count; ix++)
                        {
                            dataGridView1[0, ix].Value = 0;
                        }

                        dataGridView1.Focus();

                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    // Otherwise the current row is used, unless there is none or it is the last
                    // row, which holds the totals.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }

                    if ((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Column 2 holds the invoice id; a value that is not a number throws.
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                }

                // Column 1 colours are compared by their ToString text, and a light-yellow row
                // cannot be edited.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // The checks run in this order, and the first one that fails ends the handler: the
                // GST check, a positive column 20 value (the column Calculate_BillTotal sums as
                // dIgstAmt), a green column 11 cell, and last a Yes/No confirmation when
                // Validate_InvoiceEdit reports true.
                bool sStatus = false;

                sStatus = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (sStatus == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Purchase here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Purchase List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                double txtAmt = 0;
                // A null or empty column 20 counts as 0 and does not block the edit.
                if ((dataGridView1[20, intRow].Value != null) && (dataGridView1[20, intRow].Value.ToString() != ""))
                {
                    txtAmt = Convert.ToDouble(dataGridView1[20, intRow].Value.ToString());
                }

                if (txtAmt > 0)
                {
                    MessageBox.Show("you Can not Edit This Record.. ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // This check only asks the user; answering Yes goes on to the edit.
                sStatus = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (sStatus == true)
                {
                    DialogResult msg;
                    msg = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (msg == DialogResult.No)
                    {
                        return;
                    }
                }

                string strTmp;
                // The column 3 text is read only for the log line.
                strTmp = dataGridView1[3, intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strTmp);

                // The edit form gets the id in both ItemId and GvId, joins this form's MDI parent,
                // and is shown before Fill_ControlsWithData loads the invoice into it. GvId stays
                // set here, so when this form is activated again it reloads the grid with the
                // saved filter.
                frmNewInvoiceInventory objfrmNewInvoice = new frmNewInvoiceInventory();

                objfrmNewInvoice.SaveFlag = "Edit";
                objfrmNewInvoice.Flag = "N";

                objfrmNewInvoice.ItemId = Convert.ToInt64(GvId.ToString());
                objfrmNewInvoice.GvId = Convert.ToInt64(GvId.ToString());

                objfrmNewInvoice.MdiParent = MdiParent;
                objfrmNewInvoice.Show();

                objfrmNewInvoice.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Also reached by Esc, since Activated makes btnCancel the form's CancelButton.
        /// </summary>
        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
