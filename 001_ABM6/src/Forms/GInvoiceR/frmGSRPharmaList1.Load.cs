/*
 * Shows a filterable grid of sales-return records and lets the user edit one row or print summary
 * reports for the rows ticked in the first column. Almost all setup runs from Activated rather
 * than Load: it builds the columns and option lists, then fills the grid through
 * Fill_InviceGridView, which copies every filter control into the shared ObjInvoiceFilter and
 * hands it to FillGV. btnEdit_Click stores the chosen record in GvId and intRow and opens the edit
 * form; when this form is activated again, Activated sees those values and refreshes only that
 * record instead of running the full setup. Defaults for the period, the report choice and two
 * check boxes come from the company INI file, mostly under the "DBSalesRGInvoiceList" section.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using ClassLibrary1;
using Weldano;
using ObbeNix;
using ICSharpCode.SharpZipLib;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.GInvoiceR {
    public partial class frmGSRPharmaList1 : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Activated runs the full setup only while this is "T". Any other value skips setup for
        /// one activation, refills only the grid and resets the flag to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object is kept for the form's lifetime and reused on every refresh, so any
        /// property that a refresh does not assign keeps its value from the previous refresh.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        System.Windows.Forms.ToolTip DescTip = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// Activated sets this to "F" while it fills the controls and back to "T" afterwards.
        /// </summary>
        public string FilterFlag = "F";

        public frmGSRPharmaList1() {
            InitializeComponent();
        }

        #region Form Events

        /// <summary>
        /// Only applies the theme and the user-rights state; the grid and combo boxes are filled in
        /// Activated.
        /// </summary>
        private void frmGSRPharmaList1_Load(object sender, System.EventArgs e) {
            try {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex) {
                // Each handler in this form uses the same pattern: it builds one message with the
                // form name, the current method name, the exception text and its source, shows it
                // and writes it to the exception log, so an error never escapes the handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        /// <summary>
        /// Collects the IM_Id of every ticked, visible row, opens the report chosen in cmbPrintList
        /// with those ids and the period as parameters, then clears every tick.
        /// </summary>
        public void Print_GSTSummary() {
            try {
                string SelIds = "";
                int totalcount = dataGridView1.Rows.Count - 1;
                DateTime dtF = amPeriod.FromDate;
                DateTime dtT = amPeriod.ToDate;
                int noofcheck = 0;
                // The loop also reaches the new-row placeholder at the end of the grid, which
                // AddColumns allows. Its check cell converts to false, so it is never collected.
                for (int i = 0; i < dataGridView1.Rows.Count; i++) {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true) {
                        long SR_Id = 0;

                        // Ticked rows that are currently hidden are skipped, so only rows the user
                        // can see are printed.
                        if (dataGridView1.Rows[i].Visible == true) {
                            SR_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            SelIds = SelIds + SR_Id + ","; noofcheck = noofcheck + 1;
                        }
                    }

                }
                // If nothing was collected, the method warns and returns before a viewer is
                // created.
                if (noofcheck <= 0) {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Removes the trailing comma. For example, ticked ids 12 and 15 build "12,15," and
                // become "12,15".
                if (SelIds.Length > 0) {
                    SelIds = SelIds.Substring(0, SelIds.Length - 1);
                }
                string HeaderVisible = "Y";
                // The report header is marked visible only when "With Address" is ticked.
                if (ChkWithAddress.Checked) HeaderVisible = "Y"; else HeaderVisible = "N";
                ABM_6.Reports.Master.rptViewer frmViewer = new ABM_6.Reports.Master.rptViewer();
                // Only the listed choices set ReportName. For any other text, the viewer is still
                // shown, but ReportName is not assigned here.
                if (cmbPrintList.Text == "GST Summary") {
                    frmViewer.ReportName = "rptSalesRGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary") {
                    frmViewer.ReportName = "rptSalesRTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details") {
                    frmViewer.ReportName = "rptSalesRGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails") {
                    frmViewer.ReportName = "rptSalesRGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary") {
                    frmViewer.ReportName = "rptSalesRGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details") {
                    frmViewer.ReportName = "rptSalesRGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1") {
                    frmViewer.ReportName = "rptSalesRGSTSummary1.rpt";
                }
                // The dates are formatted with the current culture's short date pattern, both in
                // this header text and in the FromDate and ToDate parameters below.
                string strHeader = "From :  " + dtF.ToShortDateString() + "   To :  " + dtT.ToShortDateString();
                frmViewer.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, SelIds, 0));
                ParameterList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParameterList.Add(new Weldano.AmisysItem("Header", 0, strHeader, 0));
                ParameterList.Add(new Weldano.AmisysItem("FromDate", 0, dtF.ToShortDateString(), 0));
                ParameterList.Add(new Weldano.AmisysItem("ToDate", 0, dtT.ToShortDateString(), 0));
                // With "--ALL--" selected, SubHeader is passed as an empty string; otherwise it
                // carries the selected registration type.
                if (this.cmbRegisterd.Text != "--ALL--")
                    ParameterList.Add(new Weldano.AmisysItem("SubHeader", 0, this.cmbRegisterd.Text.ToString(), 0));
                else
                    ParameterList.Add(new Weldano.AmisysItem("SubHeader", 0, "", 0));
                frmViewer.ParameterList = ParameterList;
                frmViewer.Show();
                // The ticks are cleared right after the viewer opens, so printing again needs a
                // fresh selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++) {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the report list and selects the default report stored under
        /// "SalesReturn"/"DefaultrReport", falling back to "Invoice".
        /// </summary>
        public void Fill_ComboPrint() {
            try {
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

                // The INI value is assigned to Text without being checked against the list items
                // just added.
                string sReport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturn", "DefaultrReport", ("Invoice"));
                cmbPrintList.Text = sReport;

            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the print-preview box from the INI file. Only "T" or "F" change it; an empty or
        /// other value leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox() {
            try {
                string CheckFlag = "";
                CheckFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PrintPreview", "");
                if (CheckFlag == "T") {
                    chkPrintPreview.Checked = true;
                }
                else if (CheckFlag == "F") {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Holds the table currently bound to the grid. FillGV replaces it on every refresh.
        /// </summary>
        DataTable dt = new DataTable();

        /// <summary>
        /// Loads the account list that feeds the sales filter combo and selects its first entry.
        /// Fill_InviceGridView later reads the selected AM_AccId into SalesId.
        /// </summary>
        public void fill_comboSales1() {
            try {
                // This local table hides the form-level dt, so the grid's table is not touched
                // here.
                DataTable dt = new DataTable();
                int ACntrl = 0;

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "", ref dt);
                // When the read returns no rows, the combo keeps whatever data source it had
                // before.
                if (dt.Rows.Count > 0) {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dt;
                }
                // ACntrl is always 0, so the first account is selected whenever the combo has
                // items.
                if (cmbsales.Items.Count > 0)
                    cmbsales.SelectedIndex = ACntrl;
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs each time the form becomes active. It has three paths: refresh the one record just
        /// edited, run the full setup, or only refill the grid. After any of the last two, it
        /// rebuilds the shared context menu for this grid.
        /// </summary>
        private void frmGSRPharmaList1_Activated(object sender, EventArgs e) {
            try {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;

                // btnEdit_Click leaves GvId and intRow set when it opens the edit form. Coming
                // back to this form refreshes that record and resets both values, so the next
                // activation takes the normal path.
                if (GvId != 0 && intRow >= 0) {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }

                // Kept at "F" while the controls below are filled and set to "T" once they are
                // done.
                FilterFlag = "F";
                if (UpdateAFlag == "T") {
                    AmiTheme2016.ApplyTheme(this);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);

                    // The columns must exist before Fill_InviceGridView binds data, because
                    // AddColumns turns off column auto-generation.
                    AddColumns();

                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Customer");
                    cmbFilter.Items.Add("Haste");
                    cmbFilter.Text = cmbFilter.Items[0].ToString();

                    Fill_ComboPrint();
                    Fill_ComboUser();
                    With_Address_CheckBox();

                    // Lets the Esc key trigger btnCancel, which closes the form.
                    CancelButton = btnCancel;

                    // PeriodDays must parse as an integer; otherwise int.Parse throws and the rest
                    // of the setup is skipped by the catch.
                    string Period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "Period", "D");
                    int PeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PeriodDays", "7"));
                    // "M" sets both dates to now and ends in month-wise mode; assigning DATEWISE
                    // first and then MONTHWISE is the order the code keeps.
                    if (Period == "M") {
                        amPeriod.FromDate = System.Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.ToDate = System.Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else {
                        // Any other Period value gives a date range that ends now and starts
                        // PeriodDays earlier, but never before the 1st of the current month.
                        amPeriod.Period = "DATEWISE";
                        string CurrentMonth = DateTime.Now.Month.ToString();
                        string CurrentYear = DateTime.Now.Year.ToString();
                        int CurrentDay = DateTime.Now.Day;
                        string sDate = "";
                        // For example, with PeriodDays 7, day 20 gives a start on day 13, while
                        // day 5 or day 7 gives day 1, because the test is strictly greater.
                        if (CurrentDay > PeriodDays)
                            sDate = (CurrentDay - PeriodDays) + "/" + CurrentMonth + "/" + CurrentYear;
                        else
                            sDate = "01" + "/" + CurrentMonth + "/" + CurrentYear;
                        // The string is built as day/month/year and is parsed in that fixed order.
                        amPeriod.FromDate = DateTime.ParseExact(sDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = System.Convert.ToDateTime(DateTime.Now);
                    }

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
                    // These steps must stay in this order: the sales combo and the user combo need
                    // their values before Fill_InviceGridView reads SalesId and UserId from them.
                    fill_comboSales1();
                    Fill_InviceGridView();
                    FilterFlag = "T";
                    Fill_PrintPreview_CheckBox();
                }
                else {
                    // Resets the flag so that the next activation runs the full setup again.
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }
                rdall.Checked = true;
                amPeriod.Focus();

                // The menu strip is global and shared, so it is cleared and refilled with handlers
                // bound to this form each time the form is activated.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new System.EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new System.EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new System.EventHandler(btnPrintNew_Click));

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                FilterFlag = "T";

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and reloads the grid through FillGV.
        /// The sales filter comes from cmbsales.SelectedValue through Convert.ToInt64, which gives
        /// 0 when nothing is selected. If an invoice number or amount does not parse, or the amount
        /// range is reversed, the method stops before FillGV and the grid keeps its old rows.
        /// </summary>
        public void Fill_InviceGridView() {
            try {

                // "User" is treated as meaning no user filter (UserId 0). Any other text requires
                // the selected item to be an AmisysItem.
                if (CmbUser.Text != "User")
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                else
                    ObjInvoiceFilter.UserId = 0;

                string CustomerName;
                string InvoiceNo = "";
                long SRId = 0;
                // strSDate and strEDate keep the period as yyyy-MM-dd text in addition to the
                // DateTime values set on the filter.
                DateTime dtF = amPeriod.FromDate; strSDate = dtF.ToString("yyyy-MM-dd"); ObjInvoiceFilter.FromDate = dtF;
                DateTime dtT = amPeriod.ToDate; strEDate = dtT.ToString("yyyy-MM-dd"); ObjInvoiceFilter.ToDate = dtT;

                if (txtCity.Text != "") ObjInvoiceFilter.City = txtCity.Text.ToString(); else ObjInvoiceFilter.City = "";
                //INV NO FILTER
                string strInvoiceNoFrom = "0";
                string strInvoiceNoTo = "0";
                // Accepts either one number or a range written as "from-to". Each number is passed
                // through GetInvoiceNumber to get strStartNum and strEndNum.
                if (txtInvoiceNo.Text.ToString() != "") {
                    string invoiceno = txtInvoiceNo.Text.ToString();
                    if (invoiceno.Contains("-")) {
                        int ilength = invoiceno.Length;
                        int iPos = invoiceno.IndexOf("-");
                        // A missing side keeps "0": "-50" gives 0 to 50, and "50-" gives 50 to 0,
                        // which the swap below turns into 0 to 50.
                        if (iPos > 0) strInvoiceNoFrom = invoiceno.Substring(0, iPos);
                        if (ilength != iPos + 1) strInvoiceNoTo = invoiceno.Substring(iPos + 1);

                        string strxchng = "";
                        // Reversed bounds are swapped, so "120-100" becomes 100 to 120. Any side
                        // that is not a number makes long.Parse throw.
                        if (long.Parse(strInvoiceNoFrom) > long.Parse(strInvoiceNoTo)) {
                            strxchng = strInvoiceNoFrom; strInvoiceNoFrom = strInvoiceNoTo; strInvoiceNoTo = strxchng;
                        }

                        // The raw text is kept as well as the two converted bounds.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvoiceNoFrom));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvoiceNoTo));
                    }
                    else {
                        // A single number is used as both the lower and the upper bound.
                        strInvoiceNoFrom = txtInvoiceNo.Text;
                        strInvoiceNoTo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvoiceNoFrom));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvoiceNoTo));
                    }
                }
                else {
                    // In this branch only InvoiceNo is cleared; strStartNum and strEndNum are not
                    // assigned.
                    InvoiceNo = ""; ObjInvoiceFilter.InvoiceNo = InvoiceNo;
                }
                //CustomerName FILTER
                CustomerName = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = CustomerName;
                SRId = alstFilter.SelId;
                // TaxTypeId is always set to 10 here, whatever the other filter values are.
                ObjInvoiceFilter.CustId = SRId; ObjInvoiceFilter.TaxTypeId = 10;
                ObjInvoiceFilter.AgentId = alstagent.SelId;
                //LRNO F.
                if (txtLrNo.Text.Length > 0) ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString(); else ObjInvoiceFilter.LRNo = "";
                //BALENO F.
                if (txtBaleNo.Text.Length > 0) ObjInvoiceFilter.BaleNo = txtBaleNo.Text.ToString(); else ObjInvoiceFilter.BaleNo = "";

                // "--ALL--" maps to an empty GST invoice type; any other choice is passed through
                // as its display text.
                if (cmbRegisterd.Text == "--ALL--")
                    ObjInvoiceFilter.GstInvoiceType = "";
                else
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();


                //L/O  
                if (cmbLocalOutStation.Text == "Local") ObjInvoiceFilter.LocalOutStation = "L";
                else if (cmbLocalOutStation.Text == "OutStation") ObjInvoiceFilter.LocalOutStation = "O";
                else ObjInvoiceFilter.LocalOutStation = "";

                //AMT FROM
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0) {
                    // A bare "." in either amount box sets the lower bound to -1, which is also
                    // the value used when the box is empty.
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".") {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else {
                        // A lower bound greater than the upper bound shows a message, moves focus
                        // to the From box and returns before the grid is refilled.
                        if (System.Convert.ToDouble(txtAmountFrom.Text.ToString()) > System.Convert.ToDouble(txtAmountTo.Text.ToString())) {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                            ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                }
                else {
                    // When only one box is filled, that value is parsed and the empty side is set
                    // to -1.
                    if (txtAmountFrom.Text.Length > 0)
                        ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                    else
                        ObjInvoiceFilter.AmountFrom = -1;
                }

                //AMT TO
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0) {
                    // The upper bound follows the same rules as the lower bound, including -1 for
                    // "." or an empty box.
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".") {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else {
                        if (System.Convert.ToDouble(txtAmountTo.Text.ToString()) < System.Convert.ToDouble(txtAmountFrom.Text.ToString())) {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                            ObjInvoiceFilter.AmountTo = System.Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                }
                else {
                    if (txtAmountTo.Text.Length > 0)
                        ObjInvoiceFilter.AmountTo = System.Convert.ToDouble(txtAmountTo.Text.ToString());
                    else
                        ObjInvoiceFilter.AmountTo = -1;
                }


                //SALES FILTER
                ObjInvoiceFilter.SalesId = System.Convert.ToInt64(cmbsales.SelectedValue);

                //TRANSPORT F
                if (txtTransport.Text.Length > 0)
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                else
                    ObjInvoiceFilter.TransportName = "";

                //CASH CREDIT
                if (cmbCashCredit.Text == "Cash") ObjInvoiceFilter.CashCredit = "Cash";
                else if (cmbCashCredit.Text == "Credit") ObjInvoiceFilter.CashCredit = "Credit";
                else ObjInvoiceFilter.CashCredit = "";

                chkSelectAll.Checked = false;
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the period from amPeriod. When the last-year box is ticked and the INI "Year"
        /// value is not 1, it returns a whole span from April 1 to March 31 instead.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT) {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            // This method has no try block, so a parse or substring error here passes up to the
            // caller.
            if (chkshowLastyer.Checked) {
                int Year = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "1"));
                if (Year == 1) {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else {
                    // The start year is the first four characters of the INI "Year1" value, and
                    // the end year is characters 5 to 8 of Program.CurrentYear.
                    string FromY = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string ToY = Program.CurrentYear;
                    FromY = FromY.Substring(0, 4);
                    ToY = ToY.Substring(5, 4);

                    // The dates are built as year-04-01 and year-03-31 text before they are
                    // converted.
                    dtF = System.Convert.ToDateTime(FromY + "-04-01");
                    dtT = System.Convert.ToDateTime(ToY + "-03-31");
                }
            }
        }
        /// <summary>
        /// Rebuilds the grid columns from the layout named "DBSalesRGInvoiceList". It must run
        /// before any data is bound.
        /// </summary>
        public void AddColumns() {
            try {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesRGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding a DataTable fills only the columns set up by
                // SetGridViewList.
                dataGridView1.AutoGenerateColumns = false;
                // This keeps a new-row placeholder at the end of the grid. Code that walks or
                // picks rows has to skip that last row, as btnEdit_Click does.
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets "With Address" from the INI file. Only "T" or "F" change it, and the value decides
        /// the HeaderVisible report parameter.
        /// </summary>
        public void With_Address_CheckBox() {
            try {
                string WithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "WithAddress", "");
                if (WithAddress.ToString() == "T") {
                    ChkWithAddress.Checked = true;
                }
                else if (WithAddress.ToString() == "F") {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Sets widths, visibility and colours by column position. The grid needs at least five
        /// columns, or indexing throws into the catch.
        /// </summary>
        public void SetGv() {
            try {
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
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        # region Edit/Delete Methods

        //Edit
        private void btnEdit_Click(object sender, EventArgs e) {
            // Picks one record, either from the ticked rows or from the current row, depending on
            // CurrentRowFlag. It refuses records shown in light yellow and records that the GST
            // check blocks, and otherwise opens the record in frmGSRPharmaNew1 in edit mode.
            try {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int TotalSelectedRows = 0;
                // In tick mode, exactly one ticked row is required. Zero or several show a
                // warning, clear every tick and put focus back on the current row.
                if (Program.oGlobal.CurrentRowFlag == "T") {
                    Get_Selected_Invoices(ref TotalSelectedRows, ref GvId);
                    if (TotalSelectedRows > 1 || TotalSelectedRows == 0) {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++) {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // If the grid has no current row, CurrentRow.Index throws and the catch
                        // reports it.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else {
                    // In current-row mode, a missing current row or the new-row placeholder at the
                    // end ends the method silently.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    else {
                        // Rows.Count - 1 is the index of the placeholder row, so only real data
                        // rows set intRow and GvId.
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index) {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                            return;
                    }
                }

                // The colours are compared through their string form. A row whose second cell is
                // LightYellow cannot be edited.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString()) {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // When this check returns true, the user is sent to the invoice list instead, and
                // the message is also written to the log.
                bool result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (result == true) {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);

                // GvId and intRow stay set after the edit form opens, so the next activation of
                // this form runs Update_FillGV for that record.
                frmGSRPharmaNew1 frm = new frmGSRPharmaNew1();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.GvId = System.Convert.ToInt64(GvId.ToString());
                frm.MdiParent = this.MdiParent;
                frm.Show();
                // The record is loaded after Show, once the edit form has been created and
                // displayed.
                frm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void btnCancel_Click(object sender, EventArgs e) {
            try {
                this.Close(); return;
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the sales-return rows that match the given filter into a new DataTable, binds it,
        /// and then applies row colours and totals. The parameter hides the field of the same name.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter) {
            try {
                // A new table each time means the grid never shows rows from an earlier filter
                // mixed with the new ones.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // This runs after binding, so it works on the rows just loaded.
                Set_Color_CalculateTotal();
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
    }
}
