/*
 * Loads and refreshes a filtered list of lump invoices in dataGridView1. The Activated handler
 * does the first-time setup: theme, user rights, grid columns, filter combos and a default period
 * read from the DBSalesInvoiceList section of the company INI file. It then calls
 * Fill_InviceGridView, which copies the filter controls into the shared ObjInvoiceFilter and hands
 * it to FillGV, where Program.ObjInvoiceDL fills a DataTable that is bound to the grid. Edit and
 * delete act on the invoice id held in GvId and the row held in intRow. The next activation uses
 * those same two fields to reselect that row after a refresh.
 */
using ObbeNix;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Account;
using ABM_6.Forms.Invoice;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceLump : Form
    {
        #region "Variable Declaration"
        //***************************************************************
        // VARIABLE DECLARATIONS
        //==============================================================
        public string UpdateAFlag = "T";
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region "Class Object Declaration"
       //***************************************************************
        // CLASS OBJECT DECLARATION
        //==============================================================
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        #endregion

        #region Form Events
        //***************************************************************
        // FORM EVENTS
        //==============================================================
        public frmListInvoiceLump()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Activation sets this to "F" while it rebuilds the filter controls, and the full setup
        /// path sets it to "T" only after its first grid fill has finished.
        /// </summary>
        public string FilterFlag = "F";
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        /// <summary>
        /// Applies the theme and the user-rights state to the controls, with a start and an end log
        /// line. As in every method here, an exception is shown in a message box and written to the
        /// exception log instead of escaping the handler.
        /// </summary>
        private void frmListInvoiceLump_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~ <method name>() : <exception
                // message> Source : <exception source>", so the log shows which form and method
                // failed.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Fill Combos"
        //***************************************************************
        // FILL COMBOS
        //==============================================================
        public void Fill_ComboPrint()
        {
            try
            {
                // Clearing first keeps repeated activations from adding the report names a second
                // time. The order added here is the order shown in the list.
                cmbPrintList.Items.Clear();

                cmbPrintList.Items.Add("InvoiceNew");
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
                cmbPrintList.Items.Add("AgentDueList");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");

                // The first entry becomes the default report, and it is selected by its text.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Only an exact "T" or "F" changes the check box. A missing key returns the
                // default passed here, which matches neither, so the box keeps whatever state it
                // already had.
                string printPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PrintPreview", "");

                if (printPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (printPreview == "F")
                {
                    chkPrintPreview.Checked = false;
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

        #region "FillCombo Sales"
        public void fill_comboSales()
        {
            try
            {
                // Fills cmbsales with an "---All---" entry of value 0, then each account in the
                // sales group except the goods-return account, and preselects the account whose id
                // equals Program.oGlobal.SalesAcc.
                cmbsales.Items.Clear();
                string strSales = Program.oGlobal.SalesAcc.ToString();
                // SalesAcc goes through a string into a long. A value that is not numeric throws
                // here, and the catch reports it before any account is added.
                long SelSales = Convert.ToInt64(strSales.ToString());
                int pos = 0;
                List<ABM6_Account.Account> ObjList = new List<ABM6_Account.Account>();
                ObjList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");

                cmbsales.Items.Add(new AmisysItem("---All---", 0));
                if (ObjList.Count > 0)
                {
                    // i counts only the accounts actually added, so pos is the account's index
                    // among the added items and not its index in ObjList.
                    int i = 0;
                    for (int rw = 0; rw < ObjList.Count; rw++)
                    {
                        if (ObjList[rw].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {
                            if (SelSales == ObjList[rw].Id__AM_AccId)
                            {
                                // Example: ObjList holds account A (id 5), the goods-return
                                // account (id 9) and account B (id 7), and SalesAcc is 7. A gets i
                                // 0, the goods-return account is skipped, and B gets i 1, so pos
                                // becomes 1.
                                pos = i;
                            }

                            cmbsales.Items.Add(new AmisysItem(ObjList[rw].Name__AM_AccName.ToString(), ObjList[rw].Id__AM_AccId));
                            i = i + 1;
                        }
                    }
                    // Adding 1 steps past the "---All---" entry, so in the example item 2, account
                    // B, is selected. If no account matches SalesAcc, pos stays 0 and the first
                    // account is chosen, not "---All---". If the group returns no accounts, this
                    // line is skipped and nothing is selected.
                    cmbsales.Text = cmbsales.Items[pos + 1].ToString();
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

        #region "Form Activated"
        //***************************************************************
        // FORM ACTIVATED
        //==============================================================
        private void frmListInvoiceLump_Activated(object sender, EventArgs e)
        {
            // Runs on every activation of the form, so the heavy setup is gated by GvId/intRow and
            // by UpdateAFlag rather than being done once in Load.
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                //******************************
                //For New Print Button visible
                //******************************
                btnPrintNew.Visible = true;



                //**********************************************************************
                // CODE FOR REMEMBERING ROW POSITION WHEN FORM FIRST PRINT IS FIRED
                //**********************************************************************
                if (GvId != 0 && intRow >= 0)
                {
                    // GvId and intRow are left set by btnEdit_Click. The grid is refilled and the
                    // cursor moved back to that row, then both are reset to 0 and -1 so the
                    // following activation takes the normal path. If the refilled grid has fewer
                    // rows than intRow, the CurrentCell assignment throws and the catch reports it
                    // before the reset lines run.
                    Fill_InviceGridView();
                    dataGridView1.CurrentCell = dataGridView1[0, intRow];
                    GvId = 0;
                    intRow = -1;
                }
                else
                {
                    // Marks the filters as being rebuilt until the first fill of the full setup
                    // completes.
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        FilterFlag = "F";
                        //********************************
                        // FOR BACK AND FORE COLOR
                        //********************************
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // The order matters. The columns must exist before the grid is bound, and
                        // CmbUser, amPeriod, cmbsales and the other combos must be filled before
                        // Fill_InviceGridView runs, because it reads their selected items and
                        // text.
                        AddColumns();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        //********************************
                        // DATETIME PICKER
                        //********************************
                        CancelButton = btnCancel;

                        // Period "M" starts month-wise. Anything else, including the default "D",
                        // starts date-wise over PeriodDays days (default 7). A PeriodDays value
                        // that is not an integer makes int.Parse throw, and the rest of the setup
                        // is skipped.
                        string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "Period", "D");
                        int intDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PeriodDays", "7"));
                        if (strPeriod == "M")
                        {
                            // For the month-wise start, both dates are set to today before the
                            // period mode is chosen.
                            amPeriod.FromDate = System.Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = System.Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string month = System.DateTime.Now.Month.ToString();
                            string year = System.DateTime.Now.Year.ToString();
                            int date = System.DateTime.Now.Day;
                            string fromdate;
                            // The from date is built as a day/month/year string and parsed in that
                            // order. Example: on the 20th with PeriodDays 7, the from date is the
                            // 13th of the same month. On the 5th the period never crosses into the
                            // previous month and starts on the 1st.
                            if (date > intDays)
                            {
                                // Month and year are not zero-padded, which the single-letter day
                                // and month parts of the "d/M/yyyy" pattern below accept.
                                fromdate = ((date - intDays) + "/" + month + "/" + year);
                            }
                            else
                            {
                                fromdate = ("01/" + month + "/" + year);
                            }
                            amPeriod.FromDate = DateTime.ParseExact(fromdate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            // The to date is the current moment, time of day included.
                            amPeriod.ToDate = System.DateTime.Now;
                        }

                        // "Cash/Credit" is the no-filter entry. Fill_InviceGridView maps it, or
                        // any text other than "Cash" or "Credit", to an empty CashCredit.
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        // "--ALL--" leaves ChallanRcvd empty. "Received" maps to "Y" and "Not
                        // Received" to "N".
                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();

                        fill_comboSales();

                        // Fill_InviceGridView maps these entries to the Cleared code: "Paid Bills"
                        // gives 'T', "UnPaid Bills" and "Due Bills" both give 'P', and anything
                        // else gives 'F'.
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        //********************************
                        // DATA GRID VIEW
                        //********************************               
                        Fill_InviceGridView();
                        FilterFlag = "T";

                        // Runs after the grid fill, so the print-preview box takes its INI value
                        // only when the full setup path completes.
                        Fill_PrintPreview_CheckBox();
                       
                       
                    }
                    else

                    {
                        // Short path: resetting the flag here means only one activation skips the
                        // setup after a caller sets UpdateAFlag to something other than "T".
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }

                // Every activation resets the commission radio selection to all rows and puts
                // focus on the period control.
                rdall.Checked = true;
                amPeriod.Focus();

                // The INI key is read with its spelling as it stands. The default "T" shows the
                // button, and this result overrides the visibility set at the top of the handler.
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "NewPrintVisisble", "T"))
                {
                    btnPrintNew.Visible = true;
                }
                else
                {
                    btnPrintNew.Visible = false;
                }

                // Program.oGlobal.CMenuStrip is one shared menu. Clearing it and adding this
                // form's handlers again on each activation keeps the items pointing at this form
                // and stops entries from piling up. The menu is then attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, this.BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, this.btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Properties.Resources.Rcvd, this.btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, this.btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, this.btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, this.btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, this.btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, this.btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;



                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region "Fill GridView By RadioButton"
        public void FillGV_ByRadioButton()
        {
            try
            {
                // The last grid row is skipped because AddColumns sets AllowUserToAddRows, which
                // leaves an empty new-row placeholder at the end.
                int CountRow = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < CountRow; i++)
                {
                    // LightPink serves only as the "no radio filter" marker. It stays unchanged
                    // when neither commission radio button is checked, and then every row is made
                    // visible.
                    Color Colorch = Color.LightPink;
                    CurrencyManager currencyManager = (CurrencyManager)this.BindingContext[dataGridView1.DataSource];

                    // Binding is suspended around each Visible change because a bound DataGridView
                    // row that is the currency manager's current position cannot be hidden while
                    // binding is active.
                    currencyManager.SuspendBinding();
                    if (rdwogeneomm.Checked)
                    {
                        Colorch = Color.LightGreen;
                    }
                    else if (rdgeneomm.Checked)
                    {
                        Colorch = Color.Green;
                    }

                    if (Colorch != Color.LightPink)
                    {
                        // Rows are filtered by the back colour of their AgentName cell: LightGreen
                        // for rdwogeneomm and Green for rdgeneomm. A row stays visible only when
                        // its colour matches exactly.
                        if (dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Colorch)
                        {
                            dataGridView1.Rows[i].Visible = true;
                            currencyManager.ResumeBinding();
                        }
                        else
                        {
                            dataGridView1.Rows[i].Visible = false;
                            currencyManager.ResumeBinding();
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[i].Visible = true;
                        currencyManager.ResumeBinding();
                    }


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

        #region "Fill Invoice GridView"
        //***************************************************************
        // FILL INVOICE GRIDVIEW
        //==============================================================
        public void Fill_InviceGridView()
        {
            try
            {

                // The text "User" means no user is chosen, so the filter gets 0. Otherwise the id
                // comes from the selected AmisysItem.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                //*******************************
                // GET STRING FORMAT DATE
                //*******************************               
                DateTime D1 = amPeriod.FromDate;
                // The "yyyy-MM-dd" strings are kept in form fields alongside the DateTime values
                // placed in the filter.
                strSDate = D1.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = D1;

                DateTime D = amPeriod.ToDate;
                strEDate = D.ToString("yyyy-MM-dd");
                // A non-zero payment-days value replaces the period's to date with the due date
                // minus that many days. Example: due date the 30th with 10 days gives a to date of
                // the 20th. Text that is not an integer makes int.Parse throw, and the grid is not
                // refilled.
                if (txtPaymentDays.Text != "")
                {
                    if (txtPaymentDays.Text.ToString() != "0")
                    {
                        int Days = int.Parse(txtPaymentDays.Text.ToString());
                        D = dtpDueDate.Value;
                        D = D.AddDays(-Days);
                    }
                }
                ObjInvoiceFilter.ToDate = D;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                //*******************************
                // FOR City
                //*******************************
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                //*******************************
                // FOR INVOICE NO
                //*******************************
                string num1 = "0";
                string num2 = "0";
                // A range is written "start-end". Example "10-25": the dash is at index 2, num1 is
                // "10" and num2 is "25". "25-10" is swapped to 10 and 25. In "-25" the dash is at
                // index 0, so num1 stays "0". In "10-" nothing follows the dash, so num2 stays "0"
                // and the swap makes the range 0 to 10.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string StrRange = txtInvoiceNo.Text.ToString();
                    if (StrRange.Contains("-"))
                    {
                        int intFirst = StrRange.Length;
                        int intdash = StrRange.IndexOf("-");
                        if (intdash > 0) num1 = StrRange.Substring(0, intdash); //start no.
                        if (intFirst != (intdash + 1)) num2 = StrRange.Substring(intdash + 1); //end no.
                        string TempRange = "";
                        if (long.Parse(num1) > int.Parse(num2))
                        {
                            TempRange = num1;
                            num1 = num2;
                            num2 = TempRange;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Both ends go through GetInvoiceNumber before being stored as the start
                        // and end invoice-number strings of the filter. A part that is not numeric
                        // makes long.Parse throw.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(num1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(num2));
                    }
                    else
                    {
                        // A single number gives a range whose start and end are the same invoice.
                        num1 = txtInvoiceNo.Text;
                        num2 = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(num1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(num2));
                    }
                }
                else
                {
                    string Czero = "";
                    // An empty box clears InvoiceNo. The start and end strings are not assigned on
                    // this path.
                    ObjInvoiceFilter.InvoiceNo = Czero;
                }
                //*******************************
                // FOR CUSTOMER
                //*******************************
                ObjInvoiceFilter.CustId = alstFilter.SelId;

                //*******************************
                // FOR HASTE
                //*******************************
                ObjInvoiceFilter.HasteId = alstHaste.SelId;

                //*******************************
                // FOR AGENT
                //*******************************
                ObjInvoiceFilter.AgentId = alstagent.SelId;

                //*******************************
                // FOR LRNO
                //*******************************
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                //*******************************
                // FOR BILLTYPE
                //*******************************
                if (cmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                //************************
                // FILTER 8
                //************************
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When the from amount is greater than the to amount, a message is shown
                        // and the fill is skipped.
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

                //--------------------------------------------------------------------------------

                //************************
                // FILTER 9
                //************************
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

                //---------------------------------------------------------------------------------

                //************************
                // FILTER 1
                //************************
                ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbsales.SelectedItem).Value.ToString());


                //*******************************
                // FOR TRANSPORT
                //*******************************
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                //*******************************
                // FOR CASH CREDIT
                //*******************************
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

                //*******************************
                // FOR CHALLAN RCVD OR NOT
                //*******************************
                chkSelectAll.Checked = false;
                if (cmbyesno.Text == "Received")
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

                //*******************************
                // FOR LAST YR
                //******************************
                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }


                // Both "UnPaid Bills" and "Due Bills" send 'P'. The entries differ only in
                // BillType, which carries the selected text.
                if (cmbPaidType.Text == "Paid Bills")
                {
                    ObjInvoiceFilter.Cleared = 'T';
                }
                else if (cmbPaidType.Text == "UnPaid Bills" || cmbPaidType.Text == "Due Bills")
                {
                    ObjInvoiceFilter.Cleared = 'P';
                }
                else
                {
                    ObjInvoiceFilter.Cleared = 'F';
                }

                // "Y" or "N" filters on whether commission was generated, and an empty string
                // means no filter, matching rdall.
                if (rdgeneomm.Checked)
                {
                    ObjInvoiceFilter.GenerateComm = "Y";
                }
                else if (rdwogeneomm.Checked)
                {
                    ObjInvoiceFilter.GenerateComm = "N";
                }
                else
                {
                    ObjInvoiceFilter.GenerateComm = "";
                }

                // The period control's month name and month id go into the filter together with
                // its from and to dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                ObjInvoiceFilter.DeliveryAt = txtDeliveryAt.Text.ToString();
                // The field is passed on, so FillGV's parameter of the same name refers to this
                // same object.
                FillGV(ObjInvoiceFilter);
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //========================================
        // ADD COLUMNS IN DMS
        //========================================
        public void AddColumns()
        {
            try
            {
                // The columns are rebuilt from the saved grid layout for "DBSalesInvoiceList".
                // With AutoGenerateColumns off, binding the DataTable fills only these columns and
                // adds no column per table field.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesInvoiceList", ref dataGridView1, "T");  // strFormName, strFormGrid
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Leaving user-added rows on keeps a blank placeholder row at the end of the grid.
                // The loops in FillGV_ByRadioButton and btnEdit_Click skip it by using Rows.Count
                // - 1 or by comparing against it.
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToOrderColumns = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void With_Address_CheckBox()
        {
            try
            {
                // Same rule as the print-preview box: only an exact "T" or "F" changes
                // chkWithAddress, and a missing key leaves it as it was.
                string printAdd = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "WithAddress", "");

                if (printAdd.ToString() == "T")
                {
                    chkWithAddress.Checked = true;
                }
                else if (printAdd.ToString() == "F")
                {
                    chkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //=========================================
        // FOR GRIDVIEW SETTINGS
        //=========================================
        public void SetGv()
        {
            try
            {
                // The grid must already have at least five columns. With fewer, the indexer throws
                // and the catch reports it, leaving the style changes after the failing line
                // unapplied.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Edit

        //***************************************************************
        // EDIT CLICK
        //==============================================================
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Two selection modes. With CurrentRowFlag "T", Get_Selected_Invoices counts the
                // ticked rows into SelRows and returns the invoice id in GvId. Otherwise the
                // current row supplies both intRow and GvId.
                int SelRows = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelRows, ref GvId);
                    if (SelRows > 1 || SelRows == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Writing 0 to the first cell of every row unticks all selections after a
                        // wrong count, so the user starts the selection again.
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
                    if (dataGridView1.CurrentRow==null)
                    {

                        return;
                    }
                    // The current row being the last one means the new-row placeholder, which
                    // holds no invoice, so nothing is edited.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }

                }
                // Row colours act as status markers here. A LightYellow second cell, or an
                // AgentName cell in Green (the colour the rdgeneomm filter looks for), blocks
                // editing.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                else if (dataGridView1.Rows[intRow].Cells["AgentName"].Style.BackColor == Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // When the data layer reports that money was received against the bill, the user
                // must confirm. Only No cancels, and Yes continues to the edit.
                if (Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId))
                {
                    DialogResult dr = MessageBox.Show("Amount Received against this bill." +
                                                    Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.No)
                    {
                    }
                    else
                        return;
                }

                string invno = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invno);
                // The edit form opens as a sibling MDI child. Fill_ControlsWithData is called
                // after Show, so the child's Load handler has already run when its controls get
                // the data. GvId and intRow stay set, so this list reselects the row when it is
                // activated again.
                frmNewInvoiceLump childform = new frmNewInvoiceLump();
                childform.SaveFlag = "Edit";
                childform.Flag = "N";
                childform.GvId = System.Convert.ToInt64(GvId.ToString());
                childform.MdiParent = this.MdiParent;
                childform.Show();
                childform.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Cancel Button Clicked
        //***************************************************************
        // CANCEL BUTTON CLICKED
        //==============================================================
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Close is also what Esc triggers, because the Activated setup makes btnCancel the
                // form's CancelButton.
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "FILLGV"
        //********************************************
        // FILL INVOICE GRIDVIEW BASED ON CONDITIONS
        //********************************************
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A new DataTable is created on every fill, and the data layer fills it by
                // reference from the filter. It is bound only after loading, so the grid switches
                // from the old rows to the new rows in one step.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Datatable(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Colouring and totals run after binding because they work on the grid rows that
                // the binding creates. FillGV_ByRadioButton and btnEdit_Click later test those
                // colours.
                Set_Color_CalculateTotal();
                SumOfLastRow();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Delete"
        //***************************************************************
        // DELETE FUNCTION
        //==============================================================
        public void DELETE_Function()
        {
            try
            {
                // Deletes the invoice whose id is in GvId, so a caller must set GvId first. The
                // grid is then refilled with the current filters so that the deleted invoice
                // disappears from the list.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion




    }
}
