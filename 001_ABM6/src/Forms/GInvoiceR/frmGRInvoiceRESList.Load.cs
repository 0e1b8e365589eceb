/*
 * Lists sales-return invoices in a grid, filtered by the controls on this form, and lets the user
 * print reports or open a chosen invoice for editing. The Activated handler does the real setup:
 * it builds the grid columns, fills the filter combos, sets the period from company INI settings,
 * binds the sales-account combo and loads the grid. Fill_InviceGridView copies every filter
 * control into the shared ObjInvoiceFilter and passes it to FillGV, which binds a fresh table to
 * dataGridView1. btnEdit_Click stores the chosen invoice in GvId and intRow before opening the
 * edit form. On the next activation, Activated sees those values and calls Update_FillGV instead
 * of rebuilding the whole form, then resets them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRInvoiceRESList : Form
    {
        /// <summary>
        /// Only builds the designer controls; the filter lists, period and grid data are filled
        /// later, when the form is activated.
        /// </summary>
        public frmGRInvoiceRESList()
        {
            InitializeComponent();
        }
        #region Global Declarations
        private IContainer components = null;
        /// <summary>
        /// While it is "T", the next activation runs full setup (columns, combos, period, grid).
        /// Any other value makes Activated only reload the grid and restore it to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// Shared filter that Fill_InviceGridView rewrites property by property on each load and
        /// hands to FillGV. Because the same object is reused, a property that a given path does
        /// not assign keeps its value from the previous load.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Activated sets it to "F" before filling the filter controls and to "T" once they are
        /// filled, so it marks whether that setup is under way.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Data source of the grid. FillGV replaces it with a new table on every load rather than
        /// clearing it. fill_comboSales1 declares its own local dt, which hides this field inside
        /// that method.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();
        #endregion
        #region Form Event Function
        /// <summary>
        /// Applies the theme and the user rights once at load; everything that depends on saved
        /// settings is done in Activated instead.
        /// </summary>
        private void frmGRInvoiceRESList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Builds "Err ~ <form> ~ <method>() : <message> Source : <source>", shows it and
                // writes it to the exception log. Every method here uses this pattern, so its
                // errors are reported to the user rather than thrown to the caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the print-type combo. Print_GSTSummary matches these exact strings to choose a
        /// report file.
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
               
                // The default print type comes from the Invoice/DefaultSRReport key of the company
                // INI, with "Invoice" used when the key is absent. Setting Text then selects the
                // matching item.
                string ReadFile = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultSRReport", "Invoice");
                cmbPrintList.Text = ReadFile;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Print Invoice GST Summary
        /// <summary>
        /// Prints a summary report for the ticked, visible grid rows of the current period. The
        /// report file is chosen from the print-type combo text.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                int rr = dataGridView1.Rows.Count - 1;
                DateTime FromDate = this.amPeriod.FromDate;
                DateTime ToDate = this.amPeriod.ToDate;
                int count = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 is the tick box. A null cell converts to false, so rows that were
                    // never ticked are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngId = 0;
                        // Rows hidden in the grid are left out even when ticked, so the report
                        // covers only what the user can see.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            // Builds a comma list of invoice ids, for example ticked ids 12, 15
                            // and 20 give "12,15,20,". The trailing comma is removed below.
                            strIds = strIds + lngId.ToString() + ",";
                           
                            count = count + 1;
                        }
                    }
                }
                // With no ticked visible row, the method warns and returns before any report
                // window is created.
                if (!(count > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                
                if (strIds.Length > 0)
                {
                    // Drops the trailing comma: "12,15,20," becomes "12,15,20".
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                // The address check box becomes the "Y"/"N" value of the HeaderVisible report
                // parameter.
                string flag = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    flag = "Y";
                }
                else
                {
                    flag = "N";
                }
                Reports.Master.rptViewer winReport = new Reports.Master.rptViewer();
                // The report is chosen by exact text match. A print type that matches no branch
                // leaves ReportName unassigned here.
                if (cmbPrintList.Text == "GST Summary")
                {
                    winReport.ReportName = "rptSalesRGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    winReport.ReportName = "rptSalesRTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    winReport.ReportName = "rptSalesRGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    winReport.ReportName = "rptSalesRGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    winReport.ReportName = "rptSalesRGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    winReport.ReportName = "rptSalesRGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    winReport.ReportName = "rptSalesRGSTSummary1.rpt";
                }
                
                // The header reads "From :  <from>   To :  <to>". Both dates use the short date
                // format of the current culture.
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                winReport.ReportPath = Program.oGlobal.RptPath;
                // The viewer receives its parameters by name. strIds1 carries the comma list of
                // selected invoice ids built above.
                List<Weldano.AmisysItem> ITm = new List<Weldano.AmisysItem>();
                ITm.Add(new Weldano.AmisysItem("HeaderVisible", 0, flag, 0));
                ITm.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                ITm.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ITm.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
                ITm.Add(new Weldano.AmisysItem("FromDate", 0, FromDate.ToShortDateString(), 0));
                ITm.Add(new Weldano.AmisysItem("ToDate", 0, ToDate.ToShortDateString(), 0));
                // SubHeader shows the chosen registration type and is empty when "--ALL--" is
                // selected.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    ITm.Add(new Weldano.AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    ITm.Add(new Weldano.AmisysItem("SubHeader", 0, "", 0));
                }
                winReport.ParameterList = ITm;
                winReport.Show();
                // After the report opens, all ticks are cleared so the next print starts with no
                // selection. The value 0 converts to false in the test above.
                chkSelectAll.Checked = false;
                for (int I = 0; I < dataGridView1.Rows.Count; I++)
                {
                    dataGridView1[0, I].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Checkbox
        /// <summary>
        /// Sets the print-preview box from the DBSalesRGInvoiceList/PrintPreview INI key. Any value
        /// other than "T" or "F" leaves the box as the designer set it.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string readFile = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PrintPreview", "");
                if (readFile == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (readFile == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Binds the sales-account combo. Fill_InviceGridView reads its SelectedValue as the
        /// SalesId filter, so this must run before the first grid load.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                int index = 0;
                // Reads accounts of the sales group, passing the GST sales-return account, into
                // the local table.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "",ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dt;
                }
                // If no rows came back, the combo has no items, and setting index 0 throws
                // ArgumentOutOfRangeException. That exception is caught below, and later grid
                // loads fail on the null SelectedValue.
                cmbsales.SelectedIndex = index;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs each time the form gains focus, including when the user returns from the edit form
        /// opened by btnEdit_Click.
        /// </summary>
        private void frmGRInvoiceRESList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // GvId and intRow are set by btnEdit_Click. When both hold a row, only
                // Update_FillGV runs. They are then reset to 0 and -1 so the next activation does
                // not repeat the refresh.
                if (this.GvId != 0 && this.intRow >= 0)
                {
                    this.Update_FillGV();
                    this.GvId = 0;
                    this.intRow = -1;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // Columns must exist before the grid is bound, because AddColumns turns
                        // off column auto-generation.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        // The first filter type, "Customer", is the default. Fill_InviceGridView
                        // passes this text as FilterAccType.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        this.CancelButton = btnCancel;
                        // Period mode and length come from the company INI. "M" opens in month
                        // view, and any other value gives a date range covering the last
                        // PeriodDays days, 7 by default.
                        string typeFile = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "Period", "D");
                        // A non-numeric PeriodDays value makes int.Parse throw. The handler below
                        // catches it, and the rest of the setup, including the grid load, is
                        // skipped.
                        int dayToText = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PeriodDays", "7"));
                        if (typeFile == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string getMon = DateTime.Now.Month.ToString();
                            string getYear = DateTime.Now.Year.ToString();
                            int getDay = DateTime.Now.Day;
                            string DtString;
                            // The range is kept inside the current month. For example, day 20 with
                            // 7 days gives a start day of 13. Day 5 (or day 7) with 7 days gives
                            // day 1 of the month.
                            if (getDay > dayToText)
                            {
                                DtString = (getDay - dayToText) + "/" + getMon + "/" + getYear;
                            }
                            else
                            {
                                DtString = "01/" + getMon + "/" + getYear;
                            }
                            // The string is built as day/month/year without padding, so it is
                            // parsed with an exact invariant pattern instead of the user's
                            // regional date format.
                            amPeriod.FromDate = DateTime.ParseExact(DtString, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        }
                        // Each filter combo starts on its first item, which Fill_InviceGridView
                        // treats as no filter.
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
                        // The sales combo is bound before the grid fill, because the fill reads
                        // its SelectedValue.
                        this.fill_comboSales1();
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                    rdall.Checked = true;
                    amPeriod.Focus();
                }

                // The context menu is shared by the whole program. It is cleared and rebuilt on
                // every activation, so its Edit, Delete and Print items call this form's handlers
                // while this grid is in use.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit,new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete,new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill Invoice Gridview
        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and reloads the grid through FillGV.
        /// If an amount check fails, or a field cannot be parsed, the grid keeps its old rows.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // "User" is the placeholder text meaning no user filter, which is sent as id 0.
                // Otherwise the selected item's Value is the user id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)(CmbUser.SelectedItem)).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                string StartNum; string FilterAccType = ""; long CustId = 0;
                DateTime FromDate = new DateTime();
                // The period is kept both as DateTime values on the filter and as yyyy-MM-dd
                // strings in strSDate and strEDate.
                strSDate = amPeriod.FromDate.ToString("yyyy-MM-dd");
                FromDate = amPeriod.FromDate;
                ObjInvoiceFilter.FromDate = FromDate;
                DateTime ToDate = new DateTime();
                strEDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                ToDate = amPeriod.ToDate;
                ObjInvoiceFilter.ToDate = ToDate;
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                string strStartNum = "0", strEndNum = "0";
                // The invoice box takes one number or a range "a-b". A reversed range is swapped.
                // For example, "120-105" gives 105 to 120, and "50-" leaves the end at "0", so the
                // swap gives 0 to 50.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string TrimTrail = txtInvoiceNo.Text.ToString();
                    if (TrimTrail.Contains("-"))
                    {
                        int TrimLength = TrimTrail.Length;
                        int TrimIndex = TrimTrail.IndexOf("-");
                        // A leading dash, as in "-50", leaves the start at "0", so the range
                        // becomes 0 to 50.
                        if (TrimIndex > 0)
                            strStartNum = TrimTrail.Substring(0, TrimIndex);
                        if (TrimLength != (TrimIndex + 1))
                            strEndNum = TrimTrail.Substring(TrimIndex + 1);
                        string strMedia = "";
                        if (long.Parse(strStartNum) > int.Parse(strEndNum))
                        {
                            strMedia = strStartNum;
                            strStartNum = strEndNum;
                            strEndNum = strMedia;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Both ends go through GetInvoiceNumber before they are stored. Text that
                        // is not a number makes long.Parse throw, and the grid is not reloaded.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strStartNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEndNum));
                    }
                    else
                    {
                        // A single number is used as both the start and the end of the range.
                        strStartNum = txtInvoiceNo.Text;
                        strEndNum = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strStartNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEndNum));
                    }
                }
                else
                {
                    StartNum = "";
                    ObjInvoiceFilter.InvoiceNo = StartNum;
                }
                FilterAccType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = FilterAccType;
                // The selected id means a customer or a Haste account, depending on the filter
                // type in cmbFilter.
                CustId = alstFilter.SelId;

                ObjInvoiceFilter.CustId = CustId;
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
                // An amount of -1 means that bound is not used, and a lone "." counts as empty.
                // For example, From "500" with an empty To gives AmountFrom 500 and AmountTo -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else if (txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        // From greater than To, for example 800 and 500, shows a message, focuses
                        // the box and returns before FillGV, so the grid keeps its old rows.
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
                    if (txtAmountFrom.Text.Length > 0 && txtAmountFrom.Text != ".")
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else if (txtAmountFrom.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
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
                // Fails with a caught exception if the sales combo has nothing selected, so
                // fill_comboSales1 must have bound it first.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                // "Cash/Credit", the first item, is sent as an empty string, meaning both.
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
                // The select-all box is cleared because the reload replaces every row and its
                // tick.
                chkSelectAll.Checked = false;
                // The month view's name and id are passed along with the From and To dates.
                ObjInvoiceFilter.DateWise = this.amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = this.amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                ObjInvoiceFilter.EditId = 0;

                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region Fill Grid View
        /// <summary>
        /// Returns the period dates, widened to a full two-year span when "show last year" is
        /// ticked. This method has no handler, so a missing or non-numeric Common/Year key (default
        /// "F") throws to the caller.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked == true)
            {
                int currentyear = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                // When the Common/Year key is 1, the period dates are kept unchanged.
                if (currentyear == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string lastyearlist = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string lastyearlist1 = Program.CurrentYear;
                    // The range runs from April 1 of the year in the first four characters of
                    // Year1 to March 31 of the year at characters 5 to 8 of CurrentYear. Shorter
                    // strings make Substring throw.
                    lastyearlist = lastyearlist.Substring(0, 4);
                    lastyearlist1 = lastyearlist1.Substring(5, 4);
                    dtF = Convert.ToDateTime(lastyearlist + "-04-01");
                    dtT = Convert.ToDateTime(lastyearlist1 + "-03-31");
                }
            }
        }
        #endregion
        #region Add Column to Gridview
        /// <summary>
        /// Rebuilds the grid columns from the saved "DBSalesRGInvoiceList" layout. With
        /// auto-generation off, binding dt fills only those columns.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBSalesRGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Allowing added rows leaves the empty new-row entry at the end of the grid.
                // btnEdit_Click skips that last index.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the address box from the DBSalesRGInvoiceList/WithAddress INI key. Values other
        /// than "T" or "F" leave it unchanged, and Print_GSTSummary reads the box as HeaderVisible.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string readFile = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "WithAddress", "");
                if (readFile.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (readFile.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                // Columns are set by index, so the grid needs at least five columns. Fewer columns
                // throw, the error is caught, and the remaining styling is skipped.
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;               
                //Set Color
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                // Alternate rows are pink. The selected row is white on blue.
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                //FullRow Select
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;   
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Buttons
        /// <summary>
        /// Picks exactly one invoice and opens it in the edit form. When CurrentRowFlag is "T", the
        /// pick comes from the tick boxes; otherwise it is the highlighted row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int temp = 0; int i;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices returns the tick count in temp and an invoice id in
                    // GvId.
                    Get_Selected_Invoices(ref temp, ref GvId);
                    // Zero ticks or more than one tick both fail. All ticks are cleared and focus
                    // returns to column 0 of the current row.
                    if (temp > 1 || temp == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;
                    // The last index is the empty new-row entry, so choosing it does nothing.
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
                // Rows whose second cell is light yellow cannot be edited. The colors are compared
                // by their string form.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // When this check returns true, the sales return is refused with a warning and a
                // log entry, and the edit form is not opened.
                bool Interstate = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Interstate == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Sales Return here... " + Environment.NewLine;
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvoiceNo);
                // Opens the edit form as a child of the same MDI parent, in "Edit" mode. GvId and
                // intRow stay set, so the next activation of this list runs Update_FillGV.
                Forms.GInvoiceR.frmGRTLRNew newForm = new Forms.GInvoiceR.frmGRTLRNew();
                newForm.SaveFlag = "Edit";
                newForm.Flag = "N";
                newForm.GvId = System.Convert.ToInt64(GvId.ToString());
                newForm.MdiParent = this.MdiParent;
                newForm.Show();
                newForm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ey)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ey.Message + " Source : " + ey.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Because Activated sets this button as CancelButton, pressing Esc also closes the form
        /// here.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //fill gridview
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            // Loads the rows for the given filter into a new table and binds it.
            // Set_Color_CalculateTotal runs after binding, so it works on the new rows.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
      
    }
}
