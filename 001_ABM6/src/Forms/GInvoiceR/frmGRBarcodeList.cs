/*
 * Lists sales-return invoices in a grid and lets the user open one for editing or print summary
 * reports for the ticked rows. Setup happens in the Activated handler: on a full pass it builds
 * the grid columns, fills the combo boxes from fixed lists and INI settings, works out a default
 * period and loads the sales accounts. It then calls Fill_InviceGridView, which copies every
 * filter control into the shared ObjInvoiceFilter and passes it to FillGV, which reads a DataTable
 * and binds it to the grid. fill_comboSales1 must run before Fill_InviceGridView, because the
 * latter reads cmbsales.SelectedValue. When btnEdit_Click has set GvId and intRow, the next
 * activation calls Update_FillGV instead, then clears both.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Data.Odbc;

using ABM_6.Reports.Master;
using Newtonsoft.Json;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRBarcodeList : Form
    {
        public frmGRBarcodeList()
        {
            InitializeComponent();
        }
        #region ALL FIELD SET HERE
        /// <summary>
        /// "T" makes the next activation run the full setup. Any other value makes that activation
        /// only restore "T" and reload the grid.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// A single filter instance is reused on every reload. Fill_InviceGridView overwrites its
        /// properties from the controls, and FillGV passes it to the data layer.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Held at "F" while activation fills the controls and set to "T" once setup is finished.
        /// </summary>
        public string FilterFlag = "F";
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Replaced with a new table by FillGV on each load. The grid's DataSource points at it.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();

        #endregion

        #region ALL PAGE LOAD EVENTS

        /// <summary>
        /// Applies the theme and the user's rights as soon as the form loads. A full activation
        /// pass applies them again.
        /// </summary>
        private void frmGRBarcodeList_Load(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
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
        
        #region ALL User Define FUNCTION
        /// <summary>
        /// Rebuilds the report list each time, so repeated calls do not add duplicate entries.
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

                // The default entry comes from the company INI, section SalesReturn, key
                // DefaultrReport, and falls back to "Invoice" when the key is absent.
                string strCombo = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturn", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strCombo;
                  
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of IM_Id values from the ticked rows, picks a report file
        /// from the current print selection and opens rptViewer with the period, header and
        /// registration parameters. Afterwards it clears every tick.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds1 = "";
                int intj = dataGridView1.Rows.Count - 1;
                DateTime dtF = amPeriod.FromDate;
                DateTime dtT = amPeriod.ToDate;

                int intT = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 is the tick box. Convert.ToBoolean returns false for a null cell,
                    // so unticked rows are skipped, including the grid's trailing new row.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngGvId = 0;
                        // Rows hidden in the grid are skipped even when ticked, so only rows the
                        // user can see go into the report.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngGvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            // For ticked rows with IM_Id 15 and 22 this yields "15,22,"; the
                            // trailing comma is removed below.
                            strIds1 = strIds1 + lngGvId.ToString() + ",";
                            intT = intT + 1;
                        }

                    }

                }
                // Stops with a warning when no visible row is ticked, so the report is never
                // opened with an empty id list.
                if (!(intT > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds1.Length > 0)
                {
                    // Removes the trailing comma, so "15,22," becomes "15,22", the form the
                    // strIds1 report parameter receives.
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                string ShowHeader = "Y";
                // The With Address tick box decides whether the report shows its header, passed as
                // "Y" or "N".
                if (ChkWithAddress.Checked)
                {
                    ShowHeader = "Y";
                }
                else
                {
                    ShowHeader = "N";
                }

                rptViewer objReport = new rptViewer();

                // Each print-list entry maps to one report file name by exact text.
                if (cmbPrintList.Text == "GST Summary")
                {
                    objReport.ReportName = "rptSalesRGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    objReport.ReportName = "rptSalesRTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    objReport.ReportName = "rptSalesRGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    objReport.ReportName = "rptSalesRGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    objReport.ReportName = "rptSalesRGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    objReport.ReportName = "rptSalesRGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    objReport.ReportName = "rptSalesRGSTSummary1.rpt";
                }

                // ToShortDateString uses the current culture, so the header text follows the
                // machine's date format.
                string strHeader = "From :  " + dtF.ToShortDateString() + "   To :  " + dtT.ToShortDateString();

                objReport.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstPara = new List<AmisysItem>();
                lstPara.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));
                lstPara.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                lstPara.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstPara.Add(new AmisysItem("Header", 0, strHeader, 0));
                lstPara.Add(new AmisysItem("FromDate", 0, dtF.ToShortDateString(), 0));
                lstPara.Add(new AmisysItem("ToDate", 0, dtT.ToShortDateString(), 0));
                // The registration filter is printed as a sub-header, except for "--ALL--", which
                // passes an empty string.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    lstPara.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    lstPara.Add(new AmisysItem("SubHeader", 0, "", 0));
                }
                objReport.ParameterList = lstPara;
                objReport.Show();

                // Resets the select-all box and, below, writes 0 into every tick cell, which
                // Convert.ToBoolean reads as false. The next print therefore starts with nothing
                // selected.
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    dataGridView1[0, i].Value = 0;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the print-preview tick box from the company INI. Only "T" or "F" change it. An
        /// empty or missing value leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Read Print Preview value from DBSalesRGInvoiceList Section.
                string strData = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PrintPreview", "");
                if (strData == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strData == "F")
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
        /// <summary>
        /// Loads the sales accounts into cmbsales, showing AM_AccName and storing AM_AccId as the
        /// value.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dtAcList = new DataTable();
                int SelInd = 0;

                // The account table is filled through the ref argument from the sales group and
                // the GST sales-return account held in the global settings.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "", ref dtAcList);
                // When no account comes back, the combo stays unbound and its SelectedValue is
                // null. Fill_InviceGridView then fails on that value's ToString, and its catch
                // shows the error instead of loading the grid.
                if (dtAcList.Rows.Count > 0)
                {
                    // DisplayMember and ValueMember are set before DataSource, so the binding uses
                    // them from the start.
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dtAcList;

                    // Picks the first account.
                    cmbsales.SelectedIndex = SelInd;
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

        #region UP ACTIVATE EVENTS
        /// <summary>
        /// Runs every time the form gains focus. It either refreshes after an edit, does the full
        /// setup, or only reloads the grid, depending on GvId, intRow and UpdateAFlag.
        /// </summary>
        private void frmGRBarcodeList_Activated(object sender, EventArgs e)
        {

            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                
                // btnEdit_Click assigns GvId and intRow before it opens the edit form, so coming
                // back to this form takes this branch. Both are reset so the next activation does
                // not repeat it. The early return also skips rebuilding the context menu.
                if ((GvId != 0) && (intRow >= 0))
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }
                else
                {

                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // Columns are rebuilt before any data is bound, because the grid does not
                        // generate its own columns.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");

                        // The first entry, "Customer", is the default filter account type.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();


                        Fill_ComboPrint();


                        Fill_ComboUser();

                        With_Address_CheckBox();
                        this.CancelButton = this.btnCancel;

                        // Period "M" selects month-wise mode. Any other value, including the
                        // default "D", selects a date range that ends today and reaches back
                        // PeriodDays days (default 7).
                        string Data = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "Period", "D");
                        // int.Parse throws on a non-numeric PeriodDays value. The catch then shows
                        // the error and the rest of the setup is skipped.
                        int iData = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PeriodDays", "7"));

                        if (Data == "M")
                        {
                            this.amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            this.amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            this.amPeriod.Period = "DATEWISE";
                            this.amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            this.amPeriod.Period = "DATEWISE";
                            string m1 = DateTime.Now.Month.ToString();
                            string y1 = DateTime.Now.Year.ToString();
                            int d1 = DateTime.Now.Day;
                            string FromDate;

                            // With PeriodDays 7: on the 20th the start is the 13th of this month.
                            // On the 7th or earlier, for example the 5th, d1 is not greater than
                            // 7, so the start is the 1st. The range therefore never reaches into
                            // the previous month.
                            if (d1 > iData)
                            {
                                // The string is built day/month/year and read back with that
                                // exact format, whatever the current culture.
                                FromDate = (d1 - iData) + "/" + m1 + "/" + y1;
                            }
                            else
                            {
                                FromDate = "01" + "/" + m1 + "/" + y1;
                            }
                                                       
                            this.amPeriod.FromDate = DateTime.ParseExact(FromDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            this.amPeriod.ToDate = DateTime.Now;
                        }
                        

                        // Each filter combo is cleared and refilled, then set to its first entry,
                        // which means no restriction for that filter.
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
                       
                        // Must run before Fill_InviceGridView, which reads the selected sales
                        // account.
                        fill_comboSales1();

                        Fill_InviceGridView();

                        // Set once the combos and the grid are filled.
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();

                    }
                    else
                    {
                        // Shorter pass: restores the flag so the following activation runs the
                        // full setup again, and only reloads the grid with the current filter
                        // values.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }

                    rdall.Checked = true;
                    this.amPeriod.Focus();

        
                    // The context menu is one shared global strip. It is cleared and refilled with
                    // this form's handlers on each activation, then attached to this grid, so
                    // right-click calls the Edit, Delete and Print handlers of whichever form was
                    // activated last.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                    
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrintNew_Click);
                    
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    FilterFlag = "T";
                }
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
        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and reloads the grid through FillGV.
        /// An exception from parsing or the data layer is caught and shown, and the grid is then
        /// not reloaded.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The "User" placeholder means no user restriction (id 0). Otherwise the selected
                // item is cast to AmisysItem and its Value is used.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {

                    ObjInvoiceFilter.UserId = 0;
                }
                string strInvoiceNo;

                string strFilter = "";
                long lngAccId = 0;


                DateTime dtpFrom = amPeriod.FromDate;
                // The period ends are also kept in the strSDate and strEDate fields as yyyy-MM-dd
                // text, apart from the DateTime values placed on the filter.
                strSDate = dtpFrom.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtpFrom;

                DateTime dtpTo = amPeriod.ToDate;
                strEDate = dtpTo.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dtpTo;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string StartNo = "0";
                string EndNo = "0";
                // Text with a hyphen is read as a range, "start-end". Text without one is read as
                // a single number used for both ends. Each end is passed through GetInvoiceNumber
                // before it is stored on the filter.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInvNo = txtInvoiceNo.Text.ToString();
                    if (strInvNo.Contains("-"))
                    {
                        int intLen = strInvNo.Length;
                        int intPos = strInvNo.IndexOf("-");
                        // A missing part keeps "0". "-50" gives 0 to 50. "30-" gives start 30 and
                        // end 0, which the swap below turns into 0 to 30.
                        if (intPos > 0)
                            StartNo = strInvNo.Substring(0, intPos);
                        if (intLen != intPos + 1)
                            EndNo = strInvNo.Substring(intPos + 1);

                        string tempVar = "";
                        // A reversed range is swapped, so "120-105" becomes 105 to 120.
                        // Non-numeric parts throw here, which ends the reload through the catch.
                        if (long.Parse(StartNo) > Int32.Parse(EndNo))
                        {
                            tempVar = StartNo;
                            StartNo = EndNo;
                            EndNo = tempVar;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(StartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(EndNo));
                    }
                    else
                    {
                        StartNo = txtInvoiceNo.Text;
                        EndNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(StartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(EndNo));

                    }
                  

                }
                else
                {
                    strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;

                }

                strFilter = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strFilter;
                // The selected customer and agent ids come from the two list controls' SelId
                // values.
                lngAccId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = lngAccId;
                // TaxTypeId is fixed at 10 for every load from this form.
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

                // The locality choice is sent as "L", "O" or an empty string for both.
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
                // -1 stands for "no bound" on either amount. For example, From "500" with To empty
                // gives AmountFrom 500 and AmountTo -1. A lone "." in either box is treated as
                // empty.
                if ((txtAmountFrom.Text.Length > 0) && (txtAmountTo.Text.Length > 0))
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                    {
                        // On a reversed range the message is shown and the grid is not
                        // reloaded.
                        MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                        txtAmountFrom.Focus();
                        return;
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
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

                // The upper bound follows the same rules: -1 when the box is empty or holds just
                // ".", otherwise the parsed number.
                if ((txtAmountFrom.Text.Length > 0) && (txtAmountTo.Text.Length > 0))
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                    {
                        MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                        txtAmountTo.Focus();
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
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
                // Reads the bound account id, so the sales combo must already be filled.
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
              


                // Clears select-all before the rows are replaced, so it does not stay checked over
                // new data.
                chkSelectAll.Checked = false;
                // The month name and month id from the period control are passed along with the
                // explicit From and To dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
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




        /// <summary>
        /// Returns the period control's dates through the refs. When the last-year box is ticked
        /// and the INI Common/Year value is not 1, it returns 1 April to 31 March instead.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked == true)
            {
                // int.Parse is not guarded here. A non-numeric Year value, including the "F"
                // default, throws to the caller.
                int y = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (y == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string Year = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string Tyear = Program.CurrentYear;

                    // Year1 contributes its first four characters and CurrentYear contributes
                    // characters 5 to 8. For a CurrentYear of the form "AAAA-BBBB" this takes
                    // BBBB, giving the range 1 April of Year1's year to 31 March of BBBB.
                    Year = Year.Substring(0, 4);
                    Tyear = Tyear.Substring(5, 4);

                    dtF = Convert.ToDateTime(Year + "-04-01");
                    dtT = Convert.ToDateTime(Tyear + "-03-31");


                }
            }
        }

        /// <summary>
        /// Recreates the grid columns from the saved "DBSalesRGInvoiceList" layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesRGInvoiceList", ref this.dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With automatic column generation off, binding fills only the columns the saved
                // layout created.
                dataGridView1.AutoGenerateColumns = false;
                // Keeps a trailing new row. btnEdit_Click treats the last row as that row and
                // ignores it.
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
        /// Sets the With Address tick box from the company INI. Only "T" or "F" change it. Any
        /// other value leaves the box as it was.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {

                // Read With Address value from DBSalesRGInvoiceList Section.

                string strData = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "WithAddress", "");
                if (strData.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (strData.ToString() == "F")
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
        /// <summary>
        /// Styles the grid by column position. If the grid has fewer than five columns, the index
        /// access throws and the catch shows the error.
        /// </summary>
        public void SetGv()
        {

            try
            {

                this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.dataGridView1.Columns[0].Width = 40;
                this.dataGridView1.Columns[1].Visible = true;
                this.dataGridView1.Columns[2].Visible = true;
                this.dataGridView1.Columns[3].Visible = true;
                this.dataGridView1.Columns[4].Visible = true;
                this.dataGridView1.Columns[2].Width = 150;
                this.dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                this.dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                this.dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                this.dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Finds the one invoice to edit, blocks rows marked LightYellow and invoices the data
        /// layer flags as GST, then opens frmGRBarcodeNew in edit mode for that id.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intCnt = 0;
                // With CurrentRowFlag "T", the ticked rows decide the record, and exactly one must
                // be ticked. Otherwise the current grid row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intCnt, ref GvId);
                    // Zero or several ticked rows clear every tick and return focus to the current
                    // cell, so the user can choose again.
                    if (intCnt > 1 || intCnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {

                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

              
                // Rows whose second cell is painted LightYellow cannot be edited. The colours are
                // compared by their ToString text.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // A true result from Validate_InvoiceDelete_IsGST refuses the edit, and the
                // message sends the user to the invoice list.
                bool strResult = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (strResult == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;// prompt for not deletion
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string strInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvoiceNo);

                // The edit form becomes a child of the same MDI parent. Fill_ControlsWithData is
                // called after Show. GvId and intRow stay set, so returning to this form triggers
                // the refresh branch in Activated.
                frmGRBarcodeNew Edit = new frmGRBarcodeNew();
                Edit.SaveFlag = "Edit";
                Edit.Flag = "N";
                Edit.GvId = Convert.ToInt64(GvId.ToString());
                Edit.MdiParent = this.MdiParent;
                Edit.Show();
                Edit.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The Activated setup makes this button the form's CancelButton, so pressing Esc
                // also closes the form.
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the sales-return list for the given filter into a new DataTable and binds it.
        /// Set_Color_CalculateTotal runs only after binding, because it works on the rows now in
        /// the grid.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A fresh table on each call keeps rows from an earlier load out of the new
                // result.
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

    }
}
