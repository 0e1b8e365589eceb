/*
 * Runs a list screen that filters records into a grid, prints summaries of the ticked rows and
 * opens one row for editing. Each time the form is activated it either refreshes a just-edited
 * row, or does a full setup (grid columns, filter combos and a default period from the company INI
 * file), or only reloads the grid. Fill_InviceGridView copies every filter control into the shared
 * ObjInvoiceFilter and hands it to FillGV, which loads the rows into dt and binds them to
 * dataGridView1. GvId and intRow carry the record being edited from btnEdit_Click to the next
 * activation. UpdateAFlag decides between full setup and a plain reload.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ClassLibrary1;
using Weldano;
using System.Data;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRMGMList : Form
    {
        private IContainer components = null;
        /// <summary>
        /// When "T", the next Activated does the full setup. Any other value makes it only reload
        /// the grid, keeping the user's filter choices, and then sets the flag back to "T", so the
        /// skip lasts for one activation.
        /// </summary>
        public string UpdateAFlag = "T";
        #region "Variable Declration"
        /// <summary>
        /// One filter object is reused for every search. Fill_InviceGridView writes fresh values
        /// into it before each FillGV call instead of creating a new one.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Activated sets this to "F" while it sets up the controls and sets it to "T" once the
        /// grid is loaded.
        /// </summary>
        public string FilterFlag = "F";
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Holds the table bound to dataGridView1. FillGV replaces it with a new instance on each
        /// search.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();
        #endregion
        #region "Class Constractor"
        public frmGSRMGMList()
        {
            InitializeComponent();
        }
        #endregion
        #region "Events"

        /// <summary>
        /// Applies the theme and the user rights. Activated repeats both calls during its full
        /// setup, so a full setup does not rely on this handler having run.
        /// </summary>
        private void frmGSRMGMList_Load(object sender, EventArgs e)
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
                // The error text holds the form name, the method name, the message and the source.
                // It is shown to the user and written to the exception log. The method then ends
                // without rethrowing, so callers carry on after a failure.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "All Functions..."
        /// <summary>
        /// Rebuilds the print choices from scratch on each call, so repeated activations do not
        /// duplicate them. The default choice comes from the key DefaultrReport in section
        /// SalesReturn of the company INI file, with "Invoice" as the fallback.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("SalesReturnList");
                cmbPrintList.Items.Add("SalesReturnDetail");

                string StrInv = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturn", "DefaultrReport", "Invoice");
                cmbPrintList.Text = StrInv;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Collects the IM_Id of every visible row whose first column is ticked and joins the ids
        /// with commas. For example, ticked ids 12 and 15 give "12,15". This list is passed to the
        /// report chosen in cmbPrintList, together with the period and the filter captions.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string slist = "";
                int intLast = dataGridView1.Rows.Count - 1;
                DateTime strSdate = amPeriod.FromDate;
                DateTime strEdate = amPeriod.ToDate;
                int intCount = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 is the selection checkbox, so its value is converted to a boolean
                    // to test whether the row is ticked.
                    Boolean boolselect = Convert.ToBoolean(dataGridView1[0, i].Value);
                    if (boolselect)
                    {
                        long invid = 0;
                        // A ticked row that has been hidden is skipped, so only rows the user can
                        // still see are printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            invid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            slist = slist + invid.ToString() + ",";
                            intCount += 1;
                        }
                    }
                }
                // With nothing ticked, the user is told to select a record and no report opens.
                if (intCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // This removes the trailing comma left by the loop. Because at least one id was
                // added, the list is never empty here.
                if (slist.Length > 0) { slist = slist.Substring(0, slist.Length - 1); }

                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise, and it is
                // passed to the report as a parameter.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                rptViewer rpt = new rptViewer();

                // The report file is picked by matching the combo text exactly. The parameter list
                // built below is the same for every choice.
                if (cmbPrintList.Text == "GST Summary") { rpt.ReportName = "rptSalesRGSTSummary.rpt"; }
                else if (cmbPrintList.Text == "TCS Summary") { rpt.ReportName = "rptSalesRTCSSummary.rpt"; }
                else if (cmbPrintList.Text == "GST Summary-Details") { rpt.ReportName = "rptSalesRGSTSummaryDetails.rpt"; }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails") { rpt.ReportName = "rptSalesRGSTSummaryHSNDetails.rpt"; }
                else if (cmbPrintList.Text == "CustWise GST Summary") { rpt.ReportName = "rptSalesRGSTSummary_Cust.rpt"; }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details") { rpt.ReportName = "rptSalesRGSTSummaryDetails_Cust.rpt"; }
                else if (cmbPrintList.Text == "GST Summary1") { rpt.ReportName = "rptSalesRGSTSummary1.rpt"; }

                // ToShortDateString follows the current culture, so the header's date format
                // changes with the machine's regional settings.
                string strHeader = "From :  " + strSdate.ToShortDateString() + "   To :  " + strEdate.ToShortDateString();
                rpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ItemList = new List<AmisysItem>();
                // Each AmisysItem pairs a report parameter name with its value. "strIds1" carries
                // the comma-joined id list built above.
                ItemList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ItemList.Add(new AmisysItem("strIds1", 0, slist, 0));
                ItemList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ItemList.Add(new AmisysItem("Header", 0, strHeader, 0));
                ItemList.Add(new AmisysItem("FromDate", 0, strSdate.ToShortDateString(), 0));
                ItemList.Add(new AmisysItem("ToDate", 0, strEdate.ToShortDateString(), 0));

                // The registration filter is shown as a sub-header, except for "--ALL--", which
                // gives an empty sub-header.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    ItemList.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    ItemList.Add(new AmisysItem("SubHeader", 0, "", 0));
                }
                rpt.ParameterList = ItemList;
                rpt.Show();

                // After the report opens, every tick is cleared and Select All is unticked, so the
                // next print starts with no rows selected.
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// "T" ticks the box and "F" unticks it. Any other value, including the empty default for a
        /// missing key, leaves the box as it is.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string ifPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PrintPreview", "");
                if (ifPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (ifPreview == "F")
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
        /// Reads the account list into dtAccount and binds it with AM_AccName shown and AM_AccId as
        /// the value. When no rows come back, the combo keeps whatever binding it had before.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dtAccount = new DataTable();

                int intSelectedIndex = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "", ref dtAccount);

                if (dtAccount.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dtAccount;
                    // The index is always 0, so the first account returned is selected.
                    cmbsales.SelectedIndex = intSelectedIndex;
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
        /// Runs every time the form becomes active, including when focus comes back from the edit
        /// form. It takes one of three paths: refresh the edited row and stop, do the full setup,
        /// or only reload the grid.
        /// </summary>
        private void frmGSRMGMList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                 btnPrintNew.Visible = true;
                // btnEdit_Click leaves GvId and intRow set. When focus comes back, only that row
                // is refreshed and both values are reset to 0 and -1, so the next activation goes
                // on to the normal paths. This early return also skips resetting rdall and
                // rebuilding the context menu below.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }
                FilterFlag = "F";

                if (UpdateAFlag == "T")
                {
                    AmiTheme2016.ApplyTheme(this);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);
                    // The columns must be set up before Fill_InviceGridView binds data. With
                    // AutoGenerateColumns off, only the columns configured here get filled.
                    AddColumns();
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Customer");

                    cmbFilter.Items.Add("Haste");

                    // The first entry, "Customer", is the default. Fill_InviceGridView passes the
                    // combo text on as FilterAccType without changing it.
                    cmbFilter.Text = cmbFilter.Items[0].ToString();
                    Fill_ComboPrint();
                    // This fills CmbUser. Fill_InviceGridView treats the text "User" as no user
                    // chosen and otherwise casts the selected item to AmisysItem.
                    Fill_ComboUser();

                    With_Address_CheckBox();
                    CancelButton = btnCancel;

                    // Period defaults to "D" and PeriodDays to 7. A PeriodDays value that is not a
                    // number makes int.Parse throw, and the catch below then stops the rest of the
                    // setup.
                    string StrPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "Period", "D");
                    int intPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PeriodDays", "7"));
                    // With "M", both dates are set to now, and setting Period to MONTHWISE last
                    // leaves the control in month mode.
                    if (StrPeriod == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string strMonth = System.DateTime.Now.Month.ToString();
                        string strYear = System.DateTime.Now.Year.ToString();
                        int intDay = System.DateTime.Now.Day;
                        string strLesserDate;

                        // The default start date goes back PeriodDays from today but never before
                        // the 1st of the current month. With PeriodDays 7: on day 20 it is
                        // 13/month/year, and on day 5 it is 01/month/year. The text is built day
                        // first, and it is parsed with that fixed day/month/year order.
                        if (intDay > intPeriodDays)
                        { strLesserDate = (intDay - intPeriodDays) + "/" + strMonth + "/" + strYear; }
                        else 
                        { strLesserDate = "01/" + strMonth + "/" + strYear; }
 
                        amPeriod.FromDate = DateTime.ParseExact(strLesserDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        // ToDate takes the current time of day as well as the date.
                        amPeriod.ToDate = System.DateTime.Now;
                    }

                    // In each filter combo the first entry means no restriction.
                    // Fill_InviceGridView turns that entry into an empty filter value.
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Cash/Credit");
                    cmbCashCredit.Items.Add("Cash");
                    cmbCashCredit.Items.Add("Credit");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                    cmbLocalOutStation.Items.Clear();
                    cmbLocalOutStation.Items.Add("Local & OutStation");
                    cmbLocalOutStation.Items.Add("Local");
                    cmbLocalOutStation.Items.Add("OutStation");
                    cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();

                    // "--ALL--" becomes an empty GstInvoiceType in the filter and an empty
                    // SubHeader when printing. Every other entry is passed on as text.
                    cmbRegisterd.Items.Clear();
                    cmbRegisterd.Items.Add("--ALL--");
                    cmbRegisterd.Items.Add("Registered");
                    cmbRegisterd.Items.Add("UnRegistered");
                    cmbRegisterd.Items.Add("Composition");
                    cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                    cmbsendSMS.Items.Clear();
                    cmbsendSMS.Items.Add("L.R.No");
                    cmbsendSMS.Items.Add("DueBill");
                    cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                    fill_comboSales1();
                    Fill_InviceGridView();
                    // FilterFlag turns back to "T" once the first grid load is done.
                    FilterFlag = "T";
                    Fill_PrintPreview_CheckBox();
                }
                else
                {
                    // This path reloads the grid with the current control values and no setup. The
                    // flag is reset so that the next activation does a full setup again.
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }

                // The all-rows radio button is ticked again on every activation that gets this
                // far.
                rdall.Checked = true;

                amPeriod.Focus();

                // The context menu is held globally and shared, so it is cleared and refilled here
                // to point at this form's Edit, Delete and Print handlers before it is attached to
                // the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies each filter control into ObjInvoiceFilter, turning "all" choices into empty
        /// strings, 0 or -1, and then calls FillGV. It returns early without a search when the
        /// starting amount is greater than the ending amount.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                String strInvoiceNo;
                String filterType = "";
                Int64 CustomerId = 0;

                DateTime fromDate1;
                fromDate1 = amPeriod.FromDate;
                // The same period dates are also kept as yyyy-MM-dd text in strSDate and strEDate.
                strSDate = fromDate1.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = fromDate1;

                DateTime fromDate2;
                fromDate2 = amPeriod.ToDate;
                strEDate = fromDate2.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = fromDate2;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                // An invoice-number range is written as "a-b", and the bounds are swapped when
                // they are reversed. For example, "120-105" becomes 105 to 120. "50-" leaves the
                // end at "0" and then swaps to 0 to 50. A single number such as "75" gives 75 to
                // 75. Text that is not a number makes long.Parse throw, and the grid is not
                // refreshed.
                String str_Start = "0";
                String str_End = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string str_InvoiceNo = txtInvoiceNo.Text.ToString();
                    if (str_InvoiceNo.Contains("-"))
                    {
                        int intLast = str_InvoiceNo.Length;
                        int intIndx = str_InvoiceNo.IndexOf("-");

                        // The start is taken only when the dash is not the first character. With a
                        // leading dash, such as "-50", the start stays "0".
                        if (intIndx > 0)
                            str_Start = str_InvoiceNo.Substring(0, intIndx);

                        if (intLast != intIndx + 1)
                            str_End = str_InvoiceNo.Substring(intIndx + 1);

                        string strTemp = "";
                        if (long.Parse(str_Start) > int.Parse(str_End))
                        {
                            strTemp = str_Start;
                            str_Start = str_End;
                            str_End = strTemp;
                        }
                        // InvoiceNo keeps the raw text. Each numeric bound is passed through
                        // GetInvoiceNumber before being stored as strStartNum or strEndNum.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;

                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(str_Start));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(str_End));
                    }
                    else
                    {
                        str_Start = txtInvoiceNo.Text;
                        str_End = txtInvoiceNo.Text;

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;

                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(str_Start));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(str_End));
                    }
                }
                else
                {
                    strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }

                filterType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = filterType;
                // The customer picked in alstFilter and the agent picked in alstagent are passed
                // as ids through their SelId values.
                CustomerId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = CustomerId;
                ObjInvoiceFilter.TaxTypeId = 10;
                ObjInvoiceFilter.AgentId = alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                if (txtBaleNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.BaleNo = txtBaleNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.BaleNo = "";
                }
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }

                // "Local" maps to "L" and "OutStation" to "O". The combined first entry maps to an
                // empty string.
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


                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, the user is warned and the search does
                        // not run.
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


                // AmountTo follows the same rules as AmountFrom. When both boxes are filled, this
                // runs only with From not greater than To, because the opposite case has already
                // returned above.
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

                // SalesId comes from the sales combo's bound value, so fill_comboSales1 must have
                // run first. This holds on the first activation, where it is called before the
                // grid is filled. With no account bound it is 0, meaning all sales accounts.
                ObjInvoiceFilter.SalesId = Convert.ToInt64(cmbsales.SelectedValue);

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                // Only "Cash" or "Credit" restrict the search. The combined first entry gives an
                // empty value.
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

                // Select All is unticked because the rows it applied to are about to be replaced.
                chkSelectAll.Checked = false;
                // The month name and month id come from the period control, whichever of date or
                // month mode it is in.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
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
        /// Returns the period control's dates through the two ref arguments. When chkshowLastyer is
        /// ticked and the INI key Common/Year is not 1, the range becomes April 1 of the year in
        /// the first four characters of Year1 through March 31 of the four characters found at
        /// position 5 of CurrentYear.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;

            if (chkshowLastyer.Checked)
            {
                // There is no try/catch in this method. The INI default "F" is not a number, so a
                // missing Year key makes int.Parse throw to the caller.
                int yr = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (yr == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    String str1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    String str2 = Program.CurrentYear;
                    str1 = str1.Substring(0, 4);
                    str2 = str2.Substring(5, 4);
                    // The dates are built as year-first text, such as the four-digit year followed
                    // by "-04-01", before being converted.
                    dtF = Convert.ToDateTime(str1 + "-04-01");
                    dtT = Convert.ToDateTime(str2 + "-03-31");
                }
            }
        }
        /// <summary>
        /// Clears the grid and rebuilds its columns from the saved layout named
        /// DBSalesRGInvoiceList. AllowUserToAddRows leaves an empty new row at the end, and
        /// btnEdit_Click skips that last row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesRGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets ChkWithAddress from the INI key WithAddress, which Print_GSTSummary turns into
        /// HeaderVisible. "T" ticks the box, "F" unticks it, and any other value leaves it as it
        /// is.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strWithAdd = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "WithAddress", "");
                if (strWithAdd.ToString() == "T")
                {
                    ChkWithAddress.Checked = true; ;
                }
                else if (strWithAdd.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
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
        /// Indexes columns 0 to 4 by position, so it needs at least five grid columns. With fewer,
        /// the index error is caught and reported below.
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

        #endregion

        #region "Button Events"
        /// <summary>
        /// Finds the one record to edit, either from ticked rows when the global CurrentRowFlag is
        /// "T" or else from the current row. It refuses rows whose column 1 is light yellow and
        /// records that Validate_InvoiceDelete_IsGST reports true for. Otherwise it opens
        /// frmGSRMGMNew in Edit mode for that id. GvId and intRow stay set, so the next activation
        /// refreshes that row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int totrows = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref totrows, ref this.GvId);
                    // Exactly one ticked record is required. With none or several, every tick is
                    // cleared and focus goes to the checkbox of the current row.
                    if (totrows > 1 || totrows==0)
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
                    // The last row is the grid's empty new row, so choosing it does nothing.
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
                // The colours are compared as text. A light yellow back colour in column 1 marks a
                // row that cannot be edited.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                //Check If It Has GST....
                Boolean bl_Res = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                // When the check returns true, the user is sent to another screen to edit the
                // record, the message is logged and nothing opens.
                if (bl_Res == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                String str;
                str = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + this.GvId + " and  InvNo : " + str);
                // The edit form is shown before Fill_ControlsWithData loads the record, and it
                // gets this form's MDI parent so it opens in the same window.
                ABM_6.Forms.GInvoiceR.frmGSRMGMNew frmInvoice = new ABM_6.Forms.GInvoiceR.frmGSRMGMNew();
                frmInvoice.SaveFlag = "Edit";
                frmInvoice.Flag = "N";
                frmInvoice.GvId = Convert.ToInt64(this.GvId.ToString());
                frmInvoice.MdiParent = MdiParent;
                frmInvoice.Show();
                frmInvoice.Fill_ControlsWithData(this.GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Activated sets this button as CancelButton, so pressing Esc also closes the form
                // this way.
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
        #region "Data Base Connectivity And Display"
        /// <summary>
        /// Loads rows for the given filter into a new table and binds it to the grid.
        /// Set_Color_CalculateTotal runs after binding, so it works on the rows just loaded. The
        /// parameter hides the field of the same name, but callers here pass that same field.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A fresh table is created for each search, so rows from an earlier search cannot
                // stay behind when the new one is bound.
                dt = new System.Data.DataTable();
                {
                    Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt, ObjInvoiceFilter);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dt;
                    Set_Color_CalculateTotal();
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
    }
}
