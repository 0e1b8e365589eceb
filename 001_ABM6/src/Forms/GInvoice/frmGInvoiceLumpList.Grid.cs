/*
 * Drives the sales invoice list screen. On activation it either refreshes one edited row or does a
 * full setup: it reapplies theme and rights, rebuilds the grid columns, fills the report, user,
 * sales-account and filter combos, picks a default date range from company INI settings and fills
 * the grid. Fill_InviceGridView copies the filter controls into the one shared ObjInvoiceFilter
 * and passes it to FillGV, so the combos must be filled before it runs. UpdateAFlag, GvId and
 * intRow choose which path the next activation takes. Each method catches its own errors, shows
 * them in a message box and writes them to the exception log.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpList : System.Windows.Forms.Form
    {
        #region Class

        ABM6_Account.Account objAcc = new ABM6_Account.Account();

        #endregion Class

        #region Variable Declartion

        /// <summary>
        /// "T" makes the next activation do the full setup; any other value makes it only refill
        /// the grid and then set the flag back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public string MailId = "";
        /// <summary>
        /// One filter object is reused for every refresh, so a property that a given refresh does
        /// not assign keeps the value from the previous one.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Kept at "F" while Activated fills the filter controls and set to "T" only after the
        /// first grid fill of a full setup.
        /// </summary>
        public string FilterFlag = "F";
        string WhatsAppNo = "";
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        DataTable dt = new DataTable();

        #endregion Variable Declartion

        #region Constructor

        public frmGInvoiceLumpList()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Events

        #region Form Event
        /// <summary>
        /// Applies the theme and the user's rights when the form loads. Activated applies them
        /// again on each full setup.
        /// </summary>
        private void frmGInvoiceLumpList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Form Event

        #region Activate Form
        /// <summary>
        /// Rebuilds the report list shown in cmbPrintList and preselects the report named in the
        /// company INI. The "-------------" entries are plain items that separate the groups, so
        /// they can be selected like any other entry.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();

                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("Invoice2");
                cmbPrintList.Items.Add("Invoice3");
                cmbPrintList.Items.Add("Invoice4");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-WayBill-Gen");
                cmbPrintList.Items.Add("E-WayBill-Print");
                cmbPrintList.Items.Add("E-WayBill(ShipTo)-Print");
                cmbPrintList.Items.Add("E-WayBill-Cancel");
                cmbPrintList.Items.Add("E-WayBill-Transport");
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-Invoice-Gen");
                cmbPrintList.Items.Add("E-Invoice-Print");
                cmbPrintList.Items.Add("E-Invoice-Cancel");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("TCS List AccWise");
                cmbPrintList.Items.Add("TCS Summary AccWise");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Cust Bill Paid List");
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
                cmbPrintList.Items.Add("BillWise Interest");
                // The INI key is spelled "DefaultrReport". When it is missing, "Invoice" is
                // selected.
                string strDefaultrReport = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strDefaultrReport.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only the exact values "T" and "F" change the checkbox. A missing key reads as empty, and
        /// that or any other value leaves it as it already was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string A = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (A == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (A == "F")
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

        /// <summary>
        /// Binds cmbsales to the sales accounts read from the data layer, with row 0 turned into an
        /// "---ALL---" entry whose id is "0" and which starts out selected.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dtAccsalesName = new DataTable();
                int intIndex = 0;

                // A blank row is added before the read, and row 0 is overwritten just below as the
                // "---ALL---" entry.
                dtAccsalesName.Rows.Add();

                // The table is passed by ref, so the table bound below is the one the data layer
                // leaves in dtAccsalesName.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G"
                    , Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtAccsalesName);

                dtAccsalesName.Rows[0]["am_accname"] = "---ALL---";
                dtAccsalesName.Rows[0]["am_accid"] = "0";

                if (dtAccsalesName.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dtAccsalesName;
                }

                // intIndex stays 0, so the "---ALL---" row is selected. Fill_InviceGridView parses
                // its value "0" into SalesId.
                cmbsales.SelectedIndex = intIndex;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Chooses one of three paths. If GvId is nonzero and intRow is 0 or more, only that row is
        /// refreshed. If UpdateAFlag is "T", the whole screen is set up again. Otherwise the grid
        /// is simply refilled.
        /// </summary>
        private void frmGInvoiceLumpList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // After Update_FillGV, GvId is reset to 0 and intRow to -1, so the next activation
                // does not refresh the same row again.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        FilterFlag = "F";
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // The columns are rebuilt and the combos filled before Fill_InviceGridView
                        // runs, because it reads those controls and parses cmbsales.SelectedValue.
                        AddColumns();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        CancelButton = btnCancel;


                        // Period "M" starts the period control in month mode. Any other value
                        // gives a date range of PeriodDays days ending today. PeriodDays defaults
                        // to 7, and int.Parse throws on a value that is not a number.
                        string strperiod = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        int intPeriod = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                        if (strperiod == "M")
                        {
                            // Both dates are set to now before Period is switched to "MONTHWISE".
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";

                            string month = DateTime.Now.Month.ToString();
                            string year = DateTime.Now.Year.ToString();
                            int date = DateTime.Now.Day;
                            string FrDate = "";
                            // Worked example with intPeriod 7: on day 20 the range starts on day
                            // 13 of this month. On day 7 or earlier, 7 > 7 is false, so the range
                            // starts on the 1st. Either way the range never reaches back into the
                            // previous month.
                            if (date > intPeriod)
                            {
                                // The string is built as day/month/year and is read with that
                                // exact format below, whatever the current culture.
                                FrDate = (date - intPeriod).ToString() + "/" + month + "/" + year;
                            }
                            else
                            {
                                // Day and month are written without leading zeros, which the
                                // single-letter "d/M" format accepts.
                                FrDate = "01/" + month + "/" + year;
                            }
                            amPeriod.FromDate = DateTime.ParseExact(FrDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = DateTime.Now;
                        }
                        // Each filter combo is cleared and refilled with its first item as the "no
                        // filter" choice. Fill_InviceGridView compares these exact strings, so a
                        // renamed item must be renamed there as well.
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();
                        cmbDiscount.Items.Clear();
                        cmbDiscount.Items.Add("--ALL--");
                        cmbDiscount.Items.Add("Discounted");
                        cmbDiscount.Items.Add("Non Discounted");
                        cmbDiscount.Text = cmbDiscount.Items[0].ToString();
                        cmbMSME.Items.Clear();
                        cmbMSME.Items.Add("MSME");
                        cmbMSME.Items.Add("Yes");
                        cmbMSME.Items.Add("No");
                        cmbMSME.Text = cmbMSME.Items[0].ToString();
                        fill_comboSales1();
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
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Fully UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();


                        cmbFilterByInvoices.Items.Clear();
                        cmbFilterByInvoices.Items.Add("----All Bills----");
                        cmbFilterByInvoices.Items.Add("Generated/UnGenerated Invoices");
                        cmbFilterByInvoices.Items.Add("Cancelled EInvoices");
                        cmbFilterByInvoices.Text = cmbFilterByInvoices.Items[0].ToString();

                        // FilterFlag becomes "T" only after this first fill.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // The flag is set back to "T" before refilling, so the activation after
                        // this one does the full setup again.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }

                    amPeriod.Focus();

                    // The key is spelled "NewPrintVisisble" and defaults to "T", so the button
                    // shows unless the INI says otherwise.
                    if ("T" == ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "NewPrintVisisble", "T"))
                    { btnPrintNew.Visible = true; }
                    else
                    { btnPrintNew.Visible = false; }

                    // The context menu in Program.oGlobal is shared. It is cleared and refilled on
                    // every non-row activation so its items run this form's handlers, and it is
                    // then attached to the grid.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null,new EventHandler(BtnUpAComm_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, new EventHandler(btnGenerateComm_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, new EventHandler(btnRCVD_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, new EventHandler(btnSMSSeviceNew_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, new EventHandler(btnUpdateLRNo_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnPrintNew_Click));

                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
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
        /// Returns the period control's dates. When "last year" is ticked and the INI "Common/Year"
        /// value is not 1, it returns instead a range from April 1 to March 31, built from two year
        /// strings. It has no try block, so its errors reach the caller's catch.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;

            if (chkshowLastyer.Checked)
            {
                // The default "F" is not a number, so a missing "Year" key makes int.Parse throw.
                int intYear = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (intYear == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string strCy = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string strCy1 = Program.CurrentYear;
                    // The start year is the first four characters of INI "Year1". The end year is
                    // characters 5 to 8 (index 5, length 4) of Program.CurrentYear. Both strings
                    // must be long enough, or Substring throws.
                    strCy = strCy.Substring(0, 4);
                    strCy1 = strCy1.Substring(5, 4);

                    dtF = Convert.ToDateTime(strCy + "-04-01");
                    dtT = Convert.ToDateTime(strCy1 + "-03-31");
                }
            }
        }
        /// <summary>
        /// Copies each filter control into ObjInvoiceFilter and calls FillGV with it. Empty text
        /// boxes map to "" or -1, and the "all" combo choices map to "". A bad amount range stops
        /// the fill before FillGV runs.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime dt1, dt2;
                // This block runs only in "last year" mode with a non-DATEWISE period. It writes
                // the computed range back into amPeriod, so the control shows the range that was
                // used.
                if (chkshowLastyer.Checked)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        dt1 = amPeriod.FromDate;
                        dt2 = amPeriod.ToDate;

                        GET_Date(ref dt1, ref dt2);
                        // A payment-days value other than "" or "0" moves the end date to the due
                        // date minus that many days. For example, 30 days and a due date D give an
                        // end date 30 days before D.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            int intpayment = int.Parse(txtPaymentDays.Text.ToString());
                            dt2 = dtpDueDate.Value;
                            dt2 = dt2.AddDays(-intpayment);
                        }
                        amPeriod.FromDate = dt1;
                        amPeriod.ToDate = dt2;
                        
                    }
                }


                DateTime dtFrom = amPeriod.FromDate;
                // strSDate and strEDate are set from amPeriod before the payment-days shift below,
                // so strEDate can differ from ObjInvoiceFilter.ToDate.
                strSDate = dtFrom.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtFrom;
                DateTime dtTo = amPeriod.ToDate;
                strEDate = dtTo.ToString("yyyy-MM-dd");
                // This is the same due-date shift as above, applied to the filter's ToDate in
                // every mode. int.Parse throws on text that is not a number, and the catch below
                // shows that error.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int intnum = int.Parse(txtPaymentDays.Text.ToString());
                    dtTo = dtpDueDate.Value;
                    dtTo = dtTo.AddDays(-intnum);
                }
                ObjInvoiceFilter.ToDate = dtTo;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                

                ObjInvoiceFilter.ItemId = alstItem.SelId;
                // "User" is the combo's own placeholder text, which means any user (0). Otherwise
                // the selected item is cast to Weldano.AmisysItem to read its id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                if (txtstrType.Text != "")
                {
                    ObjInvoiceFilter.PackedBy = txtstrType.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.PackedBy = "";
                }
                ObjInvoiceFilter.MSME = cmbMSME.Text.ToString();
                string strInvNo = "";
                string strStrInvNo = "0";
                string strEndInvNo = "0";
                // A single number is used as both start and end. "a-b" is a range, and its bounds
                // are swapped when they are given high to low. Worked examples: "25-10" becomes 10
                // to 25, "-25" becomes 0 to 25, and "10-" becomes 0 to 10 (the missing end stays
                // "0", then the swap puts it first).
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string str = txtInvoiceNo.Text.ToString();
                    if (str.Contains("-"))
                    {
                        int iStrLength = str.Length;
                        int iPos = str.IndexOf('-');
                        if (iPos > 0) strStrInvNo = str.Substring(0, iPos);
                        if (iStrLength != iPos + 1) strEndInvNo = str.Substring(iPos + 1);
                        string strTemp = "";
                        if (long.Parse(strStrInvNo) > int.Parse(strEndInvNo)) { strTemp = strStrInvNo; strStrInvNo = strEndInvNo; strEndInvNo = strTemp; }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Each bound goes through GetInvoiceNumber before it is stored. Text that
                        // is not numeric makes long.Parse throw, and the catch below shows that
                        // error.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strStrInvNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEndInvNo));


                    }
                    else
                    {
                        strStrInvNo = txtInvoiceNo.Text;
                        strEndInvNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strStrInvNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEndInvNo));
                    }
                }
                else
                {
                    // With the box empty, only InvoiceNo is cleared. strStartNum and strEndNum
                    // keep whatever the shared filter held from the last refresh.
                    strInvNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvNo;
                }
                ObjInvoiceFilter.CustId = alstFilter.SelId;
                ObjInvoiceFilter.HasteId = alstHaste.SelId;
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

                #region Amount Search

                // A lone "." in either box means no lower bound (-1). When From is greater than To
                // a message is shown and the grid is not filled.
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
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                // Runs the same checks for the upper bound. When From is greater than To, the
                // earlier block has already returned.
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

                #endregion Amount Search

                // strDiscounted is "T" or "F" for the two specific choices and empty for
                // "--ALL--".
                if (cmbDiscount.Text == "Discounted")
                {
                    ObjInvoiceFilter.strDiscounted = "T";
                }
                else if (cmbDiscount.Text == "Non Discounted")
                {
                    ObjInvoiceFilter.strDiscounted = "F";
                }
                else
                {
                    ObjInvoiceFilter.strDiscounted = "";
                }
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }
                if (cmbLocalOutStation.Text == "Local")
                {
                    ObjInvoiceFilter.LocalOutStation = "L";
                }
                else if (cmbLocalOutStation.Text == "OutStation")
                {
                    ObjInvoiceFilter.LocalOutStation = "O";
                }
                else
                {
                    ObjInvoiceFilter.LocalOutStation = "";
                }
                // SelectedValue must be a number. fill_comboSales1 selects "---ALL---", whose
                // value is "0".
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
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
                // The select-all box is unticked on every refresh, because the grid contents are
                // about to be replaced.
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
                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                // Cleared is 'T' for paid bills, 'P' for "UnPaid Bills" and "Due Bills", and 'F'
                // for every other choice, including "----All Bills----", "Fully UnPaid Bills" and
                // "ManualClear Bill".
                if (cmbPaidType.Text == "Paid Bills")
                { ObjInvoiceFilter.Cleared = 'T'; }
                else if (cmbPaidType.Text == "UnPaid Bills" || cmbPaidType.Text == "Due Bills")
                { ObjInvoiceFilter.Cleared = 'P'; }
                else
                { ObjInvoiceFilter.Cleared = 'F'; }

                // GenerateComm is "Y" or "N" from the two radio buttons, and "" when neither is
                // checked.
                if (rdgeneomm.Checked)
                {
                    ObjInvoiceFilter.GenerateComm = "Y";
                }
                else if (rdwogeneomm.Checked)
                {
                    ObjInvoiceFilter.GenerateComm = "N";
                }
                else { ObjInvoiceFilter.GenerateComm = ""; }

                // The month name and month id come from the period control and are passed along
                // with the from/to dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                if (txtDiscPer.Text != null && txtDiscPer.Text.ToString() != "")
                {
                    ObjInvoiceFilter.Discper = Convert.ToDouble(txtDiscPer.Text.ToString());
                }
                else
                {
                    ObjInvoiceFilter.Discper = 0;
                }
                // EInvoiceCancelled is "F" for generated/ungenerated invoices, "T" for cancelled
                // e-invoices, and "" for all bills.
                if (cmbFilterByInvoices.Text == "Generated/UnGenerated Invoices")
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "F";
                }
                else if (cmbFilterByInvoices.Text == "Cancelled EInvoices")
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "T";
                }
                else
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "";
                }
                FillGV(ObjInvoiceFilter);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the grid and lets Weldano.AmiGridView lay out its columns from the
        /// "DBSalesGInvoiceList" settings. AutoGenerateColumns is turned off afterwards, so binding
        /// data later does not add columns beyond that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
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
        /// <summary>
        /// Sets the "with address" checkbox from the INI in the same way as the print-preview box:
        /// only "T" or "F" changes it.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strWithAddress = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (strWithAddress.ToString() == "T")
                {
                    chkWithAddress.Checked = true;
                }
                else if (strWithAddress.ToString() == "F")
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
        /// <summary>
        /// Styles the grid with white and pink alternating rows and a blue selection. The fixed
        /// indexes need at least five columns; with fewer, the indexer throws and the catch shows
        /// the error.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Activate Form


        #endregion Events

    }
}
