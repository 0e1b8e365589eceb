/*
 * Lists sales returns in a grid, filtered by period, account, invoice number range, amounts and
 * other criteria, and lets the user edit one chosen return or print reports over the checked rows.
 * Activation drives setup: on a full pass it builds the grid columns and fills each filter combo
 * from fixed lists and company INI settings. Fill_InviceGridView then copies the control values
 * into the shared InvoiceFilter, and FillGV loads the matching rows into the DataTable bound to
 * the grid. btnEdit_Click stores the chosen record's id, and on one path its row index, which the
 * next activation uses to refresh just that row instead of rebuilding the form. Print_GSTSummary
 * joins the ids of checked, visible rows into a comma list and hands it, with period and header
 * parameters, to a report viewer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ClassLibrary1;
using Microsoft.Office.Interop.Excel;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRTLRList : Form
    {

        /// <summary>
        /// When left at "T", the next activation rebuilds all columns and filter controls before
        /// loading the grid. Any other value makes that activation only reload the grid and then
        /// reset this flag to "T".
        /// </summary>
        public string UpdateAFlag = "T";

      
        /// <summary>
        /// Reused across reloads: Fill_InviceGridView overwrites the properties it sets on this
        /// single instance and then passes it to FillGV.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Held at "F" while frmGRTLRList_Activated is populating controls, and set to "T" once
        /// that setup is done, so it shows whether initialization is in progress.
        /// </summary>
        public String FilterFlag = "F";
        /// <summary>
        /// Holds the rows currently bound to dataGridView1; FillGV replaces it with a fresh table
        /// on every reload.
        /// </summary>
        private System.Data.DataTable dt = new System.Data.DataTable();

        public frmGRTLRList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only applies the theme and user rights. The filter controls and grid are set up in
        /// frmGRTLRList_Activated, which runs after Load when the form is first shown.
        /// </summary>
        private void frmGRTLRList_Load(object sender, EventArgs e)
        {
            try
            {
                // Start and End lines in the form log bracket each handler, so a missing End line
                // points to an exception caught below.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every handler in this form reports errors the same way: the message is shown to
                // the user and written to the exception log, and the method returns without
                // rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Separator lines are added as ordinary items, so they can be selected like any report
        /// name.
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
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-Invoice-Gen");
                cmbPrintList.Items.Add("E-Invoice-Print");
                cmbPrintList.Items.Add("E-Invoice-Cancel");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("SalesReturnList");
                cmbPrintList.Items.Add("SalesReturnDetail");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("Export SR");

                // The default report comes from the SalesReturn section of the company INI file,
                // falling back to "Invoice"; the key is read exactly as spelled here.
                string strDefaultReport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturn", "DefaultrReport", "Invoice");

                cmbPrintList.Text = strDefaultReport;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma-separated id list from the grid and opens the report chosen in
        /// cmbPrintList over those ids and the current period.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strTxnId = "";
                int intCnt = dataGridView1.Rows.Count - 1;
                DateTime dtFdate = amPeriod.FromDate;
                DateTime dtTDate = amPeriod.ToDate;
                int intRet = 0;
                // Collects only rows whose check column (column 0) is true and that are also
                // visible, so a checked row hidden from view is left out. For example, checked
                // visible rows with IM_Id 12 and 40 give "12,40,".
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // IM_Id must hold a number; a blank or non-numeric id throws, and the
                            // whole print is abandoned in the catch block.
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strTxnId = strTxnId + lngId.ToString() + ",";
                            intRet = intRet + 1;
                        }
                    }
                }

                // Nothing is opened when no checked, visible row was found.
                if (intRet <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (strTxnId.Length > 0)
                {
                    // Drops the trailing comma, turning "12,40," into "12,40".
                    strTxnId = strTxnId.Substring(0, strTxnId.Length - 1);
                }
                // The With Address check box sets the HeaderVisible parameter: "Y" when checked,
                // "N" otherwise.
                string Headervisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    Headervisible = "Y";
                }
                else
                {
                    Headervisible = "N";
                }
                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();

                // The report file is chosen by an exact match on the combo text, so renaming an
                // entry in Fill_ComboPrint means changing the matching string here as well.
                if (cmbPrintList.Text == "GST Summary")
                {
                    frm.ReportName = "rptSalesRGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    frm.ReportName = "rptSalesRTCSSummary.rpt";
                }

                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    frm.ReportName = "rptSalesRGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    frm.ReportName = "rptSalesRGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    frm.ReportName = "rptSalesRGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    frm.ReportName = "rptSalesRGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    frm.ReportName = "rptSalesRGSTSummary1.rpt";
                }

                // Both the header text and the FromDate/ToDate parameters use the short date
                // format of the current culture.
                string strHeader = "From :  " + dtFdate.ToShortDateString() + "   To :  " + dtTDate.ToShortDateString();
                frm.ReportPath = Program.oGlobal.RptPath;
                // Parameters are passed by name; strIds1 carries the selected id list built above.
                List<AmisysItem> lst = new List<AmisysItem>();

                lst.Add(new AmisysItem("HeaderVisible", 0, Headervisible, 0));
                lst.Add(new AmisysItem("strIds1", 0, strTxnId, 0));
                lst.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lst.Add(new AmisysItem("Header", 0, strHeader, 0));
                lst.Add(new AmisysItem("FromDate", 0, dtFdate.ToShortDateString(), 0));
                lst.Add(new AmisysItem("ToDate", 0, dtTDate.ToShortDateString(), 0));
                // The registration filter becomes the report sub-header, left empty when all types
                // are listed.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    lst.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    lst.Add(new AmisysItem("SubHeader", 0, "", 0));
                }
                frm.ParameterList = lst;
                frm.Show();
                // Once the viewer is shown, the selection is cleared: Select All is unchecked and
                // each row's check cell is set to 0.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the Print Preview box from the INI. Only "T" or "F" change it, so any other value,
        /// including the empty default, leaves its current state.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PrintPreview", "");
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Loads the sales accounts into cmbsales. Fill_InviceGridView later parses
        /// cmbsales.SelectedValue as the SalesId, so this must run before the first grid load.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                // This local table shadows the form's dt field, which is left untouched.
                System.Data.DataTable dt = new System.Data.DataTable();
                int intIndex = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "",ref dt);                
                // The combo is bound only when the query returns rows; otherwise it keeps whatever
                // items it had.
                if (dt.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dt;
                }
                // The first entry is always selected; with no items at all this assignment throws,
                // and the catch block reports it.
                cmbsales.SelectedIndex = intIndex;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each activation either refreshes one edited row or initializes the form, then rebuilds
        /// the shared context menu for this grid.
        /// </summary>
        private void frmGRTLRList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // btnEdit_Click stores the record id in GvId and, on its current-row path, the row
                // index in intRow. On the next activation only that row is refreshed through
                // Update_FillGV, and both markers are reset so later activations take the normal
                // path.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                }
                else
                {
                    FilterFlag = "F";
                    // Order matters here: columns are built, and every combo that
                    // Fill_InviceGridView reads (filter, user, registration, cash/credit,
                    // local/outstation, sales account) is filled before the grid is loaded.
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // AddColumns clears and rebuilds the columns, so settings made on the old
                        // columns are lost on each full setup.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        
                        // Customer is selected by default; this text is copied into
                        // ObjInvoiceFilter.FilterAccType.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        // Makes Esc trigger btnCancel, which closes the form.
                        CancelButton = btnCancel;
                        // Period defaults to "D" and PeriodDays to "7" when the keys are absent. A
                        // non-numeric PeriodDays makes int.Parse throw, and the rest of this setup
                        // is skipped through the catch block.
                        string DateRangeSetting = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "Period", "D");
                        string PeriodDays = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PeriodDays", "7");
                        int intPeriodDays = int.Parse(PeriodDays);
                        // With "M" the period control is set to today in month mode; any other
                        // value gives a date range ending now.
                        if (DateRangeSetting == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string strMonth = DateTime.Now.Month.ToString();
                            string strYear = DateTime.Now.Year.ToString();
                            int intDay = DateTime.Now.Day;
                            string strFromDate;
                            // The range goes back PeriodDays days but stays within the current
                            // month. With PeriodDays 7, day 20 starts on day 13, while day 5, or
                            // day 7 itself, starts on the first of the month.
                            if (intDay > intPeriodDays)
                            {
                                strFromDate = (intDay - intPeriodDays) + "/" + strMonth + "/" + strYear;
                            }
                            else
                            {
                                strFromDate = "01/" + strMonth + "/" + strYear;
                            }
                            // The built string has no leading zeros apart from the fixed "01", and
                            // the d/M/yyyy pattern with the invariant culture parses both forms.
                            amPeriod.FromDate = DateTime.ParseExact(strFromDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = DateTime.Now;
                        }
                        // The first entry of the cash/credit, local/outstation and registration
                        // combos is selected, and Fill_InviceGridView maps each of those entries
                        // to an empty filter value.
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

                        fill_comboSales1();
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // A non-"T" UpdateAFlag skips rebuilding the controls for one activation
                        // only; the flag is restored so the next activation does the full setup
                        // again.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                    // rdall is checked and focus goes to the period control in both setup
                    // branches.
                    rdall.Checked = true;
                    amPeriod.Focus();
                }
                // The context menu strip is shared through Program.oGlobal, so it is cleared and
                // refilled on each activation to point its Edit, Delete and Print items at this
                // form's handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies each filter control into ObjInvoiceFilter and then loads the grid through FillGV;
        /// the From-greater-than-To amount check returns early and skips the reload.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // "User" is the combo's placeholder text and means no user filter (UserId 0);
                // otherwise the selected item's Value is used.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                string strInvoiceNos;
                string FilterAccType = "";
                long lngAccId = 0;
                DateTime dtFDate = amPeriod.FromDate;
                // The dates are also kept as yyyy-MM-dd strings in form-level fields.
                strSDate = dtFDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtFDate;
                DateTime dtEDate = amPeriod.ToDate;
                strEDate = dtEDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dtEDate;
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                string StartString = "0";
                string EndString = "0";
                // The invoice box accepts a single number or a range written with a hyphen.
                if (txtInvoiceNo.Text.ToString() != "")
                {

                    string strInvoiceNo = txtInvoiceNo.Text.ToString();
                    // A missing side stays "0". For example, "25-10" splits into 25 and 10 and is
                    // swapped to 10..25, "-10" gives 0..10, and "10-" gives 10 and 0, which are
                    // swapped to 0..10.
                    if (strInvoiceNo.Contains("-"))
                    {
                        int intLen = strInvoiceNo.Length;
                        int intIndex = strInvoiceNo.IndexOf("-");
                        if (intIndex > 0) //Make sure the string was found
                            StartString = strInvoiceNo.Substring(0, intIndex);
                        if (intLen != (intIndex + 1))
                            EndString = strInvoiceNo.Substring(intIndex + 1);

                        string strTemep = "";

                        // The two ends are swapped when the start is larger, so the range passed
                        // on is always ascending.
                        if (long.Parse(StartString) > int.Parse(EndString))
                        {
                            strTemep = StartString;
                            StartString = EndString;
                            EndString = strTemep;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Both ends go through GetInvoiceNumber, and the raw text is kept in
                        // InvoiceNo. A non-numeric part makes long.Parse throw, and the grid is
                        // not reloaded.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(StartString));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(EndString));

                    }
                    else
                    {
                        // A single number is used as both ends of the range.
                        StartString = txtInvoiceNo.Text;
                        EndString = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(StartString));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(EndString));

                    }
                }
                else
                {
                    // An empty invoice box clears InvoiceNo.
                    strInvoiceNos = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNos;
                }

                FilterAccType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = FilterAccType;
                // alstFilter's selected id is sent as CustId, together with the FilterAccType text
                // chosen in cmbFilter.
                lngAccId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = lngAccId;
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
                // The registration type is sent as the combo text, or as an empty string for
                // --ALL--.
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }
                // Local and OutStation are sent as "L" and "O"; the combined entry sends an empty
                // string.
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
                // Amount bounds use -1 to mean no bound, and a box holding only "." counts as
                // having no value.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        // When both boxes are filled but either one is just ".", the lower bound
                        // is dropped.
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is not
                        // reloaded.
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
                    // With only one box filled, that side is parsed on its own. For example, From
                    // "500" with To empty gives AmountFrom 500 and AmountTo -1.
                    if (txtAmountFrom.Text.Length > 0 && txtAmountFrom.Text != ".")
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                // The upper bound follows the same three cases as the lower bound above.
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
                    if (txtAmountTo.Text.Length > 0 && txtAmountTo.Text != ".")
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }
                // cmbsales must have a selected value, which fill_comboSales1 sets before the
                // first load. A null value throws here and is reported by the catch block.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                // Cash and Credit are passed as text; the combined entry sends an empty string.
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

                // Select All is reset because the reload replaces all rows.
                chkSelectAll.Checked = false;
                
                // The period control's month name and month id are sent along with the from and to
                // dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                ObjInvoiceFilter.EditId = 0;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the period control's range. When Show Last Year is checked and the INI Common
        /// Year value is not 1, it instead returns a range from the 04-01 of the year taken from
        /// Year1 to the 03-31 of the year taken from Program.CurrentYear.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked == true)
            {
                // The Year setting defaults to "F", which int.Parse cannot read; this method has
                // no catch block, so that exception goes to the caller.
                int AmiYear = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (AmiYear == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string ConnectionYear = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string CurrentYear = Program.CurrentYear;
                    // ConnectionYear keeps its first four characters, and CurrentYear keeps the
                    // four starting at index 5. For a CurrentYear made of two four-digit years
                    // joined by one character, that picks the second year; either string being too
                    // short throws ArgumentOutOfRangeException.
                    ConnectionYear = ConnectionYear.Substring(0, 4);
                    CurrentYear = CurrentYear.Substring(5, 4);

                    // Convert.ToDateTime parses these yyyy-MM-dd strings under the current
                    // culture.
                    dtF = Convert.ToDateTime(ConnectionYear + "-04-01");
                    dtT = Convert.ToDateTime(CurrentYear + "-03-31");
                }
            }
        }
        /// <summary>
        /// Rebuilds the grid columns from the DBSalesRGInvoiceList layout. AutoGenerateColumns is
        /// turned off before FillGV binds dt, so the table's other fields do not add columns of
        /// their own.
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
                // With row adding on, the last grid row is the empty new-row placeholder.
                // btnEdit_Click ignores that index, and in Print_GSTSummary its empty check cell
                // converts to false.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the With Address box from the INI; only "T" or "F" change it. Its state later
        /// becomes the HeaderVisible report parameter.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string WithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "WithAddress", "");
                if (WithAddress.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (WithAddress.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies fixed widths, visibility and row colours by column index, so it needs at least
        /// five columns; with fewer, the indexer throws and the catch block reports it.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Opens the edit form for one record, after checking that exactly one is chosen, that its
        /// row is not marked light yellow, and that the invoice may be edited from this list.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                int intSelectedCnt = 0;
                int i;
                // With CurrentRowFlag "T" the checked rows decide, and the count must be exactly
                // one. Otherwise every check is cleared and focus returns to the current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelectedCnt, ref GvId);
                    if (intSelectedCnt > 1 || intSelectedCnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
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
                    else
                    {
                        // The last index is the new-row placeholder, so choosing it does nothing.
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            // intRow and GvId stay set after the edit form opens, and
                            // frmGRTLRList_Activated uses them to refresh this row later.
                            intRow = dataGridView1.CurrentRow.Index;

                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // Colours are compared through their ToString text, so this matches only a cell
                // style set to the named LightYellow colour, not a colour with equal ARGB values.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");

                    return;
                }
                // When this returns true, the record is refused with a pointer to the Invoice
                // list, and the refusal is logged.
                bool blnRetVal = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (blnRetVal == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // IM_InvoiceNo is read only for the log entry below.
                string lngInvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + lngInvNo);
                // The edit form opens as a child of the same MDI parent in Edit mode; it is shown
                // first and then filled with the record for GvId.
                frmGRTLRNew frn = new frmGRTLRNew();
                frn.SaveFlag = "Edit";
                frn.Flag = "N";
                frn.GvId = Convert.ToInt64(GvId.ToString());
                frn.MdiParent = this.MdiParent;
                frn.Show();
                frn.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// The parameter shadows the ObjInvoiceFilter field, so any filter object can be passed. A
        /// new DataTable is filled and bound on each call, replacing the previous rows, and
        /// Set_Color_CalculateTotal is called after binding.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new System.Data.DataTable();
                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
