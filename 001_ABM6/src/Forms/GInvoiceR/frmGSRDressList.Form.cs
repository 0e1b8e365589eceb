/*
 * Lists sales return invoices in a grid, narrowed by the filter controls, and prints reports for
 * the checked rows or opens one row for editing. The Activated handler does the setup on a first
 * activation, when UpdateAFlag is "T": it builds the grid columns and filter combos, picks the
 * period from the company INI file, loads the sales accounts and fills the grid.
 * Fill_InviceGridView copies every filter control into the single shared ObjInvoiceFilter and
 * hands it to FillGV. The edit handler leaves GvId and intRow set, so the next activation
 * refreshes just that row through Update_FillGV instead of reloading the list. Print_GSTSummary
 * collects the IM_Id values of the checked, visible rows into a comma list that is passed as a
 * report parameter.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Weldano;
using ABM_6.Reports.Master;
using System.Linq;
using ClassLibrary1;
using ABM_6.Forms.GInvoiceR;


namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRDressList : Form
    {
        /// <summary>
        /// "T" makes the next activation do the full setup and reload. Any other value skips the
        /// setup once: that activation resets it to "T" and only refills the grid.
        /// </summary>
        public string UpdateAFlag = "T";

        /// <summary>
        /// One filter object, reused across refreshes. Fill_InviceGridView overwrites its fields
        /// each time, so values from an earlier fill remain only where a path leaves a field
        /// unassigned.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ToolTip DescTip = new ToolTip();        

        /// <summary>
        /// Set to "F" while the Activated handler fills the controls and back to "T" once they are
        /// ready.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Recipient address handed to the report viewer when the email option is ticked in
        /// Print_GSTSummary.
        /// </summary>
        public string MailId="";
        /// <summary>
        /// Number handed to the report viewer when the WhatsApp option is ticked in
        /// Print_GSTSummary.
        /// </summary>
        string WhatsAppNo = "";

        DataTable dt = new DataTable();

        public frmGSRDressList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and enables or disables controls from the current user's rights. The
        /// Activated handler repeats both on a full setup.
        /// </summary>
        private void frmGSRDressList_Load(object sender, EventArgs e)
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
        
        /// <summary>
        /// Separator entries ("-------------") are plain items in the list, so choosing one selects
        /// a name that no print branch handles.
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
                
                // The starting choice is read from the DefaultSRReport key of the company INI
                // file, with "Invoice" as the default when the key is missing.
                string sIsFirstTime = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultSRReport", "Invoice");
                cmbPrintList.Text = sIsFirstTime;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a summary report for the rows ticked in column 0. It shows the report on screen,
        /// emails it or saves it for WhatsApp, depending on the two checkboxes.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                int Arow = dataGridView1.Rows.Count - 1; //reduce newly added blank row
                DateTime dtF = amPeriod.FromDate;
                DateTime dtT = amPeriod.ToDate;

                int flag = 0;
                // A row counts only if its column-0 checkbox is set and the row is visible.
                // Checked rows hidden by a grid filter are skipped.
                for (int rows = 0; rows < dataGridView1.Rows.Count; rows++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, rows].Value))
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[rows].Visible == true)
                        {
                            // IM_Id must hold a value that parses as a long. If it does not, the
                            // catch block below reports the error and no report is produced.
                            Id = long.Parse(dataGridView1["IM_Id", rows].Value.ToString());
                            strIds = (strIds + Id.ToString() + ",");
                            flag++;
                        }
                    }
                }
                // flag counts the rows that were used. When it is zero, the user is warned and
                // nothing is printed.
                if (flag <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma. For example, ids 5 and 9 build "5,9," and become
                // "5,9".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, (strIds.Length - 1));
                }
                // The HeaderVisible parameter is "Y" when ChkWithAddress is ticked and "N"
                // otherwise.
                string _HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    _HeaderVisible = "Y";
                }
                else
                {
                    _HeaderVisible = "N";
                }

                ABM_6.Reports.Master.rptViewer frmrptviewer = new ABM_6.Reports.Master.rptViewer();
                // Maps the selected print name to a report file. A name with no matching branch
                // leaves ReportName as the viewer sets it.
                if (cmbPrintList.Text == "GST Summary")
                {
                    frmrptviewer.ReportName = "rptSalesRGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    frmrptviewer.ReportName = "rptSalesRTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    frmrptviewer.ReportName = "rptSalesRGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    frmrptviewer.ReportName = "rptSalesRGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    frmrptviewer.ReportName = "rptSalesRGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    frmrptviewer.ReportName = "rptSalesRGSTSummaryDetails_Cust.rpt";
                }
                 else if (cmbPrintList.Text == "GST Summary1")
                {
                    frmrptviewer.ReportName = "rptSalesRGSTSummary1.rpt";
                }

                // The report header text and the FromDate and ToDate parameters use the short date
                // format of the current culture.
                string reportHeader = "From : " + " " + dtF.ToShortDateString() + "   To : " + " " + dtT.ToShortDateString() + "";
                frmrptviewer.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> auto = new List<AmisysItem>();
                auto.Add(new AmisysItem("HeaderVisible", 0, _HeaderVisible, 0));
                auto.Add(new AmisysItem("strIds1", 0, strIds, 0));
                auto.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                auto.Add(new AmisysItem("Header", 0, reportHeader, 0));
                auto.Add(new AmisysItem("FromDate", 0, dtF.ToShortDateString(), 0));
                auto.Add(new AmisysItem("ToDate", 0, dtT.ToShortDateString(), 0));
                // The "--ALL--" choice is sent as an empty SubHeader, so the report shows no GST
                // type line.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    auto.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    auto.Add(new AmisysItem("SubHeader", 0, "", 0));
                }
                frmrptviewer.ParameterList = auto;
                // Email takes precedence over WhatsApp. When neither box is ticked, the viewer is
                // shown as a window.
                if (chkEmail.Checked == true)
                {
                    frmrptviewer.blnmail = true;
                    frmrptviewer.ToEmail = MailId;
                    frmrptviewer.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string SalesReportFileName = "";
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Save PDF Files";

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // ".pdf" is appended to whatever name was typed, so a name that already
                        // ends in ".pdf" gets the extension twice.
                        SalesReportFileName = saveFileDialog1.FileName + ".pdf";
                    }
                    else
                    {
                        // Cancelling the save dialog leaves before the loop below, so the row
                        // checkboxes stay ticked.
                        return;
                    }
                    frmrptviewer.FileName = SalesReportFileName;
                    frmrptviewer.blnwhatapp = true;
                    frmrptviewer.ToNumber = WhatsAppNo;
                    frmrptviewer.Load_Function();
                }
                else
                {
                    frmrptviewer.Show();
                }
                // After printing, every row's checkbox in column 0 is cleared so the next print
                // starts from an empty selection.
                chkSelectAll.Checked = false;
                for (int rows = 0; rows < dataGridView1.Rows.Count; rows++)
                {
                    dataGridView1[0, rows].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Only "T" or "F" changes the checkbox. The empty default, or any other value,
                // leaves the checkbox as the designer set it.
                string sIsFirstTime = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PrintPreview", "");
                if (sIsFirstTime == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (sIsFirstTime == "F")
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
        /// Binds cmbsales to the sales accounts returned for the sales group and the GST sales
        /// return account. Fill_InviceGridView reads cmbsales.SelectedValue, so this must run
        /// before the grid is filled.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                // This local table hides the form-level dt field. The bound data source is this
                // new table.
                DataTable dt = new DataTable();
                int index = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "", ref dt);
                // When no account rows come back, the combo keeps its earlier data source.
                if (dt.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dt;
                }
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
        /// Runs on every activation and has three paths. If GvId and intRow are still set by an
        /// edit, only that row is refreshed and both are reset. If UpdateAFlag is "T", the full
        /// setup runs. Otherwise the flag is reset and the grid is reloaded.
        /// </summary>
        private void frmGSRDressList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                btnPrintNew.Visible = true;
                // Resetting GvId to 0 and intRow to -1 makes sure the single-row refresh happens
                // once per edit.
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
                    AddColumns();
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Customer");
                    cmbFilter.Items.Add("Haste");
                    // Every combo below starts on its first item, which means no restriction,
                    // apart from the filter and SMS combos, which start on a specific choice.
                    cmbFilter.Text = cmbFilter.Items[0].ToString();
                    Fill_ComboPrint();
                    Fill_ComboUser();
                    With_Address_CheckBox();
                    // Makes the Escape key trigger btnCancel, which closes the form.
                    CancelButton = btnCancel;

                    //for the Period

                    string sIsFirstTime = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "Period", "D");
                    // PeriodDays must be a whole number. Otherwise int.Parse throws, and the catch
                    // block reports it and the rest of the setup is skipped.
                    int icount = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PeriodDays", "7"));
                    // Period mode from the INI file: "M" is the current month and "A" is the whole
                    // span from Program.FromDate to Program.ToDate. Anything else, including the
                    // default "D", is a range of recent days.
                    if (sIsFirstTime == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else if (sIsFirstTime == "A")
                    {
                        amPeriod.FromDate = Program.FromDate;
                        amPeriod.ToDate = Program.ToDate;
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                        amPeriod.Month = "-------All-------";
                    }
                    else
                    {

                        amPeriod.Period = "DATEWISE";

                        string month = DateTime.Now.Month.ToString();
                        string year = DateTime.Now.Year.ToString();
                        int day = DateTime.Now.Day;
                        string sBdate;
                        // The range starts PeriodDays days ago but never before the 1st of the
                        // current month. With PeriodDays 7, day 20 gives "13/M/Y" and day 5 gives
                        // "01/M/Y".
                        if (day > icount)
                        {
                            // The string is built day/month/year and then parsed as day/month/year.
                            sBdate = ((day - icount) + "/" + month + "/" + year);
                        }
                        else
                        {
                            sBdate = ("01/" + month + "/" + year);
                        }
                        amPeriod.FromDate = DateTime.ParseExact(sBdate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = DateTime.Now;
                    }


                    //cash credit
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

                    cmbParcelStatus.Items.Clear();
                    cmbParcelStatus.Items.Add("--ALL--");
                    cmbParcelStatus.Items.Add("None");
                    cmbParcelStatus.Items.Add("Open");
                    cmbParcelStatus.Items.Add("Close");
                    cmbParcelStatus.Text = cmbParcelStatus.Items[0].ToString();

                    cmbsendSMS.Items.Clear();
                    cmbsendSMS.Items.Add("L.R.No");
                    cmbsendSMS.Items.Add("DueBill");
                    cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();
                    cmbFilterByInvoices.Items.Clear();
                    cmbFilterByInvoices.Items.Add("----All Bills----");
                    cmbFilterByInvoices.Items.Add("Generated/UnGenerated Invoices");
                    cmbFilterByInvoices.Items.Add("Cancelled EInvoices");
                    cmbFilterByInvoices.Text = cmbFilterByInvoices.Items[0].ToString();
                    // The sales accounts are loaded before Fill_InviceGridView because the filter
                    // reads the selected account from cmbsales.
                    fill_comboSales1();

                    Fill_InviceGridView();

                    // Filling is complete here, so FilterFlag can return to "T" after being set to
                    // "F" above.
                    FilterFlag = "T";

                    Fill_PrintPreview_CheckBox();

                }
                else
                {
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }
                
                // rdall is ticked again on every activation, including the single-row refresh
                // path, which returns before reaching here.
                rdall.Checked = true;

                amPeriod.Focus();

                //For context menu in list
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new EventHandler(this.btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new EventHandler(this.btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new EventHandler(this.btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                FilterFlag = "T";

                // btnUpdateEinvoice is shown only when Program.SpecialPassword is true and is
                // hidden otherwise, on every activation.
                if (Program.SpecialPassword == true)
                {
                    btnUpdateEinvoice.Visible = true;
                }
                else
                {
                    btnUpdateEinvoice.Visible = false;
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


        #region "FillGV"

        /// <summary>
        /// Builds the whole filter from the controls and calls FillGV. Blank text fields become
        /// empty strings, "all" choices become empty strings, and a missing amount becomes -1.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The placeholder text "User" means no user filter, sent as UserId 0. Any other
                // text needs a selected item of type AmisysItem.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }


                string Acc = "";
                string sFilterAccType = "";
                long sTaxTypeId = 10;
                long iFilterId = 0;


                // The period bounds are also kept as "yyyy-MM-dd" strings in strSDate and
                // strEDate.
                DateTime sDate1 = amPeriod.FromDate;
                strSDate = sDate1.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = sDate1;

                DateTime sDate2 = amPeriod.ToDate;
                strEDate = sDate2.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = sDate2;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                string InvNo1 = "0";
                string InvNo2 = "0";

                // The invoice number box takes one number or a range "a-b". Each end is turned
                // into a stored invoice number through GetInvoiceNumber.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string InvNo = txtInvoiceNo.Text.ToString();

                    // A missing side of the dash stays "0". For example, "120-45" swaps to 45 and
                    // 120, "-50" gives 0 and 50, and "50-" gives 50 and 0, which swaps to 0 and
                    // 50.
                    if (InvNo.Contains("-"))
                    {
                        int len = InvNo.Length;

                        int val1 = InvNo.IndexOf("-");

                        if (val1 > 0) InvNo1 = InvNo.Substring(0, val1);
                        if (len != val1 + 1) InvNo2 = InvNo.Substring(val1 + 1);

                        string str1 = "";
                        // The ends are put in ascending order so the start number is never greater
                        // than the end number.
                        if (long.Parse(InvNo1) > int.Parse(InvNo2))
                        {
                            str1 = InvNo1;
                            InvNo1 = InvNo2;
                            InvNo2 = str1;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvNo1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvNo2));

                    }
                    else
                    {
                        // A single number is used as both the start and the end of the range.
                        InvNo1 = txtInvoiceNo.Text;
                        InvNo2 = txtInvoiceNo.Text;

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvNo1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvNo2));
                    }

                }
                else
                {

                    Acc = "";
                    ObjInvoiceFilter.InvoiceNo = Acc;
                }

                sFilterAccType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = sFilterAccType;

                // The customer or haste selection comes from alstFilter. cmbFilter decides whether
                // the id in CustId is read as a customer or as a haste.
                iFilterId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = iFilterId;
                // sTaxTypeId is fixed at 10 by the declaration above and is not taken from any
                // control.
                ObjInvoiceFilter.TaxTypeId = sTaxTypeId;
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

                if (txtSRType.Text.Length > 0)
                {
                    ObjInvoiceFilter.SRType = txtSRType.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.SRType = "";
                }

                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString(); ;
                }

                if (cmbParcelStatus.Text == "--ALL--")
                {
                    ObjInvoiceFilter.ParcelStatus = "";
                }
                else
                {
                    ObjInvoiceFilter.ParcelStatus = cmbParcelStatus.Text.ToString();
                }
                // Local is sent as "L", OutStation as "O", and the combined first choice as an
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
                ObjInvoiceFilter.HasteId = alstHaste.SelId;

                // When both amount boxes hold text, a lone "." in either makes the lower bound -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From exceeds To, a message is shown and the grid is not filled.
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
                    // With only one amount box filled, its value becomes the lower bound. An empty
                    // box, or a lone ".", gives -1.
                    if (txtAmountFrom.Text.Length > 0 && txtAmountFrom.Text != ".")
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // The upper bound follows the same rules as the lower bound, with -1 meaning that
                // no upper bound was given.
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
                    // With only the To box filled, its value is used alone and no comparison with
                    // From is made.
                    if (txtAmountTo.Text.Length > 0 && txtAmountTo.Text != ".")
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

                // cmbsales must have a selected value here. Otherwise SelectedValue is null, the
                // call throws, and the catch block reports it.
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

                chkSelectAll.Checked = false;
                // "Generated/UnGenerated Invoices" sends "F", "Cancelled EInvoices" sends "T", and
                // "----All Bills----" sends an empty string.
                if ((cmbFilterByInvoices.Text == "Generated/UnGenerated Invoices"))
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "F";

                }
                else if ((cmbFilterByInvoices.Text == "Cancelled EInvoices"))
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "T";
                }
                else
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "";
                }

                // Month-wise selection data from the period control goes with the date bounds.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;


                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                // EditId 0 asks FillGV for the whole list, not one edited invoice.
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
        /// Returns the period bounds. If chkshowLastyer is ticked and the INI Year count is not 1,
        /// it widens them to an April 1 to March 31 span.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked == true)
            {
                // The INI default "F" is not a number, so a missing Year key makes int.Parse
                // throw, and this method has no catch of its own.
                int count = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (count == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string sy1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string sy2 = Program.CurrentYear;

                    // The start year is the first four characters of Year1. The end year is the
                    // four characters from index 5 of Program.CurrentYear, so both strings must be
                    // long enough.
                    sy1 = sy1.Substring(0, 4);
                    sy2 = sy2.Substring(5, 4);
                    dtF = Convert.ToDateTime(sy1 + "-04-01");
                    dtT = Convert.ToDateTime(sy2 + "-03-31");
                }
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the grid columns from the saved layout named "DBSalesRGInvoiceList", the same
        /// name used as the INI section for this list.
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
                // AllowUserToAddRows leaves an empty new row at the bottom, which is why the edit
                // handler rejects the last row index.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void With_Address_CheckBox()
        {
            try
            {
                // As with the print preview box, only "T" or "F" changes ChkWithAddress. Its state
                // later sets the HeaderVisible report parameter.
                string sIsFirstTime = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "WithAddress", "");
                if (sIsFirstTime.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (sIsFirstTime.ToString() == "F")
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
        /// Uses column indexes 0 to 4 directly, so the grid must already have at least five columns
        /// when this runs.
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
                dataGridView1.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region For Edit

        /// <summary>
        /// Opens one sales return in frmGSRDressNew for editing after three checks. The row must
        /// not be marked light yellow, the GST delete check must fail, and the invoice must not be
        /// cancelled.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int sRows = 0;
                // With CurrentRowFlag "T", the selection comes from the ticked checkboxes, and
                // exactly one must be ticked. Otherwise the grid's current row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref sRows, ref GvId);
                    // Zero or several ticked rows clear every tick and put the focus back on
                    // column 0 of the current row.
                    if (sRows > 1 || sRows == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int rows = 0; rows < dataGridView1.Rows.Count; rows++)
                        {
                            dataGridView1[0, rows].Value = 0;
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
                    // The last index is the empty new row, so it is ignored. Other rows set intRow
                    // and GvId, which the Activated handler later uses to refresh that row.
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

                // Colors are compared through their string forms. A light yellow background in
                // column 1 marks a row that cannot be edited.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // Validate_InvoiceDelete_IsGST returning true blocks both edit and delete. The
                // warning is shown and also written to the log.
                bool retValue = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (retValue == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Sales Return here... " + Environment.NewLine;
                    MessageBox.Show((LogMessage), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                retValue = Program.ObjInvoiceDL.Validate_InvoiceCancelled(GvId.ToString());
                if (retValue == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show((LogMessage), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // The invoice number is read only for the log entry.
                string str = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + str);
                frmGSRDressNew ObjForm = new frmGSRDressNew();
                ObjForm.SaveFlag = "Edit";
                ObjForm.Flag = "N";
                // ObjForm.GvId gets the same id through a string round trip, which keeps the value
                // unchanged.
                ObjForm.GvId = Convert.ToInt64(GvId.ToString());

                ObjForm.MdiParent = MdiParent;
                // Fill_ControlsWithData is called after Show, so the edit form loads the record
                // once it is already open as an MDI child.
                ObjForm.Show();
                ObjForm.Fill_ControlsWithData(GvId);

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
        /// Closes the list form. Escape reaches this handler too, because btnCancel is set as the
        /// CancelButton during setup.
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
    }
}
