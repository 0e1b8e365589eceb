/*
 * Lists sales invoices in dataGridView1 and drives the filter controls above it. Each activation
 * takes one of three paths. It can refresh a single edited row. If UpdateAFlag is "T", it runs
 * full setup: it builds the columns, fills every filter combo, reads defaults from the company INI
 * file and loads the grid. Otherwise it only resets the flag and reloads. Fill_InviceGridView
 * copies every filter control into the shared ObjInvoiceFilter object and hands it to FillGV. The
 * Edit handler picks one invoice, runs a chain of checks and opens the invoice entry form to edit
 * or view it. It leaves GvId set, so the next activation can refresh just that row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using ObbeNix;
using ABM6_Reports;
using System.Data.SqlClient;
using System.Reflection;
using ABM6_Account;
using ABM_6.Properties;
using System.Linq;
using AmisysPeriodL;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRESList : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// "T" makes the next Activated run full setup of columns, combos and dates. Any other
        /// value makes that run only reset the flag to "T" and reload the grid, so a value other
        /// than "T" lasts for one activation.
        /// </summary>
        public string UpdateAFlag = "T";
        private string WhatsAppNo = "";
        /// <summary>
        /// One filter object is reused for every reload. Fill_InviceGridView overwrites most of its
        /// fields each time, but a few are written only on some branches and keep their earlier
        /// values otherwise.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" while Activated refills the filter controls, and back to "T" once they hold
        /// their defaults.
        /// </summary>
        public string FilterFlag = "F";
        public string MailId = "";
        private DataTable dt = new DataTable();

        /// <summary>
        /// Only builds the designer controls; combos, dates and the grid are filled later, in
        /// Activated.
        /// </summary>
        public frmGInvoiceRESList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and user rights when the form first loads; Activated applies both
        /// again on every full setup.
        /// </summary>
        private void frmGInvoiceRESList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every catch in this form builds the same text from the method name, the message
                // and the exception source. It shows that text in a message box and writes it to
                // the exception log, so the handlers here do not rethrow.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The report choices are plain strings, so the selected report is only known by this exact
        /// text. The "-------------" rows are ordinary items and can be selected like any other.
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
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Challan-Double");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Packing Slip-Double");
                cmbPrintList.Items.Add("Packing Slip-Triplicate");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Transport Sticker");
                cmbPrintList.Items.Add("Invoice Trasport");
                cmbPrintList.Items.Add("Challan Trasport");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-WayBill-Gen");
                cmbPrintList.Items.Add("E-WayBill-Print");
                cmbPrintList.Items.Add("E-WayBill(ShipTo)-Print");
                cmbPrintList.Items.Add("E-WayBill-Cancel");
                cmbPrintList.Items.Add("E-WayBill-Transport");
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceList1");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("Customer Sales Register");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Cust Bill Paid List");
                cmbPrintList.Items.Add("Cust Due List OnAccontDetail");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("Agent Comm ItemWise");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm OutStanding All Bill");

                // The key is read exactly as spelled in the Invoice section; with no entry in the
                // INI file, "Invoice" is selected.
                string strPrintListDefault = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strPrintListDefault;
                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // Date, the first item, is the default sort choice.
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only "T" or "F" in the INI file change the box; an empty or other value leaves it as the
        /// designer set it.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbsales with sales accounts and puts an "all" entry at the top. The table is
        /// loaded by reference, then its first row is relabelled "---ALL---" with id "0".
        /// Fill_InviceGridView parses the selected value as SalesId, so choosing that entry passes
        /// 0.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable getdata = new DataTable();
                int d = 0;
                getdata.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref getdata);
                getdata.Rows[0]["am_accname"] = "---ALL---";
                getdata.Rows[0]["am_accid"] = "0";
                if (getdata.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = getdata;
                }
                // d is 0, so the combo starts on the "---ALL---" row.
                cmbsales.SelectedIndex = d; 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceRESList_Activated(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;

                // After an edit, GvId and intRow point at the edited invoice. Only that row is
                // refreshed through Update_FillGV, and both values are reset so the following
                // activation runs normally. This return also skips the filter reload and the
                // context menu setup below.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }
                // Marks the filter controls as being rebuilt until the flag is set back to "T".
                FilterFlag = "F";
                if (UpdateAFlag == "T")
                {
                    AmiTheme2016.ApplyTheme(this);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);
                    // Columns are cleared and rebuilt on every full setup, before any data is
                    // loaded.
                    AddColumns();
                    // The chosen entry decides whether the alstFilter selection is sent as CustId
                    // or as HasteId.
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Customer");
                    cmbFilter.Items.Add("Haste");
                    cmbFilter.Text = cmbFilter.Items[0].ToString();
                    Fill_ComboPrint();
                    Fill_ComboUser();
                    With_Address_CheckBox();
                    this.CancelButton = btnCancel;
                    // "M" gives a month-wise period on the current month; any other value gives a
                    // date range ending today.
                    string Speriod = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");

                    // PeriodDays must be numeric. Other text makes int.Parse throw, and the catch
                    // ends setup before the grid is filled.
                    int PDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));

                    if (Speriod == "M")
                    {
                        this.amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        this.amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string month = DateTime.Now.Month.ToString();
                        string year = DateTime.Now.Year.ToString();
                        int days = DateTime.Now.Day;
                        string Edate;
                        // The range starts PDays days back but never before the 1st of this month.
                        // On the 20th with PDays 7 the start is the 13th. On the 5th, or on the
                        // 7th with PDays 7, it falls back to the 1st.
                        if (days > PDays)
                        {
                            Edate = (days - PDays) + "/" + month + "/" + year;
                        }
                        else
                        {
                            Edate = "01/" + month + "/" + year;
                        }
                        // The string is built day first and parsed as day/month/year whatever
                        // the machine's date format is.
                        this.amPeriod.FromDate = DateTime.ParseExact(Edate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        // ToDate keeps the current time of day. Fill_InviceGridView keeps only the
                        // date part in strEDate, but passes the full value to the filter.
                        this.amPeriod.ToDate = DateTime.Now;
                    }
                    // The first entry, "Cash/Credit", leads to an empty CashCredit filter.
                    this.cmbCashCredit.Items.Clear();
                    this.cmbCashCredit.Items.Add("Cash/Credit");
                    this.cmbCashCredit.Items.Add("Cash");
                    this.cmbCashCredit.Items.Add("Credit");
                    this.cmbCashCredit.Text = this.cmbCashCredit.Items[0].ToString();

                    // "Received Challan" becomes "Y", "Not Received" becomes "N", and "--ALL--"
                    // becomes an empty ChallanRcvd value.
                    this.cmbyesno.Items.Clear();
                    this.cmbyesno.Items.Add("--ALL--");
                    this.cmbyesno.Items.Add("Received Challan");
                    this.cmbyesno.Items.Add("Not Received");
                    this.cmbyesno.Text = this.cmbyesno.Items[0].ToString();

                    // Local becomes "L", OutStation becomes "O", and the combined first entry
                    // becomes an empty value.
                    this.cmbLocalOutStation.Items.Clear();
                    this.cmbLocalOutStation.Items.Add("Local & OutStation");
                    this.cmbLocalOutStation.Items.Add("Local");
                    this.cmbLocalOutStation.Items.Add("OutStation");
                    this.cmbLocalOutStation.Text = this.cmbLocalOutStation.Items[0].ToString();


                    // The chosen text is passed as GstInvoiceType, except "--ALL--", which becomes
                    // an empty string.
                    this.cmbRegisterd.Items.Clear();
                    this.cmbRegisterd.Items.Add("--ALL--");
                    this.cmbRegisterd.Items.Add("Registered");
                    this.cmbRegisterd.Items.Add("UnRegistered");
                    this.cmbRegisterd.Items.Add("Composition");
                    this.cmbRegisterd.Text = this.cmbRegisterd.Items[0].ToString();

                    this.cmbsendSMS.Items.Clear();
                    this.cmbsendSMS.Items.Add("L.R.No");
                    this.cmbsendSMS.Items.Add("DueBill");
                    this.cmbsendSMS.Text = this.cmbsendSMS.Items[0].ToString();

                    // Must run before Fill_InviceGridView, which reads cmbsales.SelectedValue.
                    // With no data source that value is null, and calling ToString on it throws
                    // inside the reload.
                    fill_comboSales1();

                    // The chosen text is passed as BillType, except the "----All Bills----" entry,
                    // which becomes an empty string.
                    cmbPaidType.Items.Clear();
                    cmbPaidType.Items.Add("----All Bills----");
                    cmbPaidType.Items.Add("Paid Bills");
                    cmbPaidType.Items.Add("PartPaid Bills");
                    cmbPaidType.Items.Add("UnPaid Bills");
                    cmbPaidType.Items.Add("Fully UnPaid Bills");
                    cmbPaidType.Items.Add("Due Bills");
                    cmbPaidType.Items.Add("ManualClear Bill");
                    cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                    // "Generated" becomes CommFlag "T", "UnGenerate" becomes "F", and the first
                    // entry becomes an empty value.
                    cmbCommission.Items.Clear();
                    cmbCommission.Items.Add("----All Bills----");
                    cmbCommission.Items.Add("Generated");
                    cmbCommission.Items.Add("UnGenerate");
                    cmbCommission.Text = cmbCommission.Items[0].ToString();
                    Fill_PrintPreview_CheckBox();

                    // The grid loads only after every combo, date and check box has its default,
                    // because Fill_InviceGridView reads all of them.
                    Fill_InviceGridView();

                    FilterFlag = "T";
                }
                else
                {
                    // Restores the flag so the next activation does full setup again, then reloads
                    // with the filters as the user left them.
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }
                rdall.Checked = true;
                this.amPeriod.Focus();
                // The received-date period is hidden, but Fill_InviceGridView still passes its
                // dates as RFromDate and RToDate.
                weldanoPeriod1.Visible = false;

                // The menu object lives on Program.oGlobal. Each activation that reaches here
                // clears it and refills it with this form's handlers before attaching it to the
                // grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                FilterFlag = "T";

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads every filter control into ObjInvoiceFilter and ends by calling FillGV. An early
        /// return or an exception leaves the grid rows as they were.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime dtF;
                DateTime dtT;
                // With the last-year box ticked and a period other than DATEWISE, GET_Date
                // replaces the range. The result is written back into amPeriod, so the control
                // shows the new range.
                if (chkshowLastyer.Checked)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        dtF = amPeriod.FromDate;
                        dtT = amPeriod.ToDate;
                        GET_Date(ref dtF, ref dtT);
                        // With payment days set, the end date becomes the due date minus those
                        // days. For example, a due date of 30 June with 45 days gives 16 May.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            int paymentdays = int.Parse(txtPaymentDays.Text.ToString());
                            dtT = dtpDueDate.Value;
                            dtT = dtT.AddDays(-paymentdays);
                        }
                        amPeriod.FromDate = dtF;
                        amPeriod.ToDate = dtT;
                    }
                }
                DateTime date = amPeriod.FromDate;
                // strSDate and strEDate are taken from amPeriod before the payment-days change.
                // When payment days are set, strEDate can differ from ObjInvoiceFilter.ToDate.
                strSDate = date.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = date;
                DateTime dat1 = amPeriod.ToDate;
                strEDate = dat1.ToString("yyyy-MM-dd");
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int paymentdays = int.Parse(txtPaymentDays.Text.ToString());
                    dat1 = dtpDueDate.Value;
                    dat1 = dat1.AddDays(-paymentdays);
                }
                ObjInvoiceFilter.ToDate = dat1;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                // The sort flag comes from the INI file, defaulting to "D", and not from
                // cmbOrderBy.
                ObjInvoiceFilter.OrderByFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "OrderFlag", "D");
                // The placeholder text "User" sends UserId 0. Otherwise the selected item is cast
                // to AmisysItem; if nothing is selected, the cast gives null and reading Value
                // throws into the catch.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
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
                // A hyphen gives a range, and the two bounds are swapped if given in reverse.
                // "12-30" gives 12 and 30, and "30-12" gives the same. "-30" gives 0 and 30, and
                // "12-" gives 0 and 12 after the swap. Each bound goes through GetInvoiceNumber,
                // and non-numeric text makes Parse throw into the catch.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInvNo = txtInvoiceNo.Text.ToString();
                    string strs = "0";
                    string srte = "0";

                    if (strInvNo.Contains("-") == true)
                    {
                        int length = strInvNo.Length;
                        int len = strInvNo.IndexOf("-");

                        // A hyphen at the first position leaves the start bound at "0".
                        if (len > 0)
                            strs = strInvNo.Substring(0, len);
                        // A hyphen at the last position leaves the end bound at "0".
                        if (length != len + 1)
                            srte = strInvNo.Substring(len + 1);

                        string temp = "";
                        if (long.Parse(strs) > int.Parse(srte))
                        {
                            temp = strs;
                            strs = srte;
                            srte = temp;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(strs));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(srte));
                    }
                    else
                    {
                        // A single number is used as both the start and the end of the range.
                        strs = txtInvoiceNo.Text;
                        srte = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(strs));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(srte));

                    }
                }
                else
                {
                    // Only InvoiceNo is cleared here; strStartNum and strEndNum keep whatever an
                    // earlier reload stored.
                    string st = "";
                    ObjInvoiceFilter.InvoiceNo = st;
                }
                // The alstFilter selection goes to CustId or HasteId. The other id is not written,
                // so it keeps its value from earlier reloads.
                if (cmbFilter.Text == "Customer")
                {
                    ObjInvoiceFilter.CustId = (long)this.alstFilter.SelId;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = (long)this.alstFilter.SelId;
                }
                ObjInvoiceFilter.AgentId = (long)this.alstagent.SelId;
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
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }
               
                if (cmbRegisterd.Text== "--ALL--")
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
                if (cmbCommission.Text == "Generated")
                {
                    ObjInvoiceFilter.CommFlag = "T";
                }
                else if (cmbCommission.Text == "UnGenerate")
                {
                    ObjInvoiceFilter.CommFlag = "F";
                }
                else
                {
                    ObjInvoiceFilter.CommFlag = "";
                }
                // -1 marks a missing bound, and a lone "." in either box clears both bounds. From
                // 100 with To 500 gives AmountFrom 100. From 500 with To 100 stops with a message.
                // From 100 alone gives AmountFrom 100 and AmountTo -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is not filled.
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

                // The same rules apply to AmountTo; a wrong order has already returned above.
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

                // The "---ALL---" row carries id "0", so choosing it sends SalesId 0.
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
                // The select-all box is cleared before the grid is refilled.
                chkSelectAll.Checked = false;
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

                // checkBox1 decides the LastYearFlagRcvdDate value, "T" or "F".
                if (checkBox1.Checked)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }


                // These dates come from weldanoPeriod1, which Activated hides.
                ObjInvoiceFilter.RFromDate = weldanoPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = weldanoPeriod1.ToDate;
                // The month name and id of amPeriod are passed as well, whatever its period mode.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                // FillGV receives the same shared filter object that this method has just filled.
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Starts from the amPeriod range. With the last-year box ticked and INI Common/Year not
        /// equal to 1, it returns a full April-to-March span. The start year is the first four
        /// characters of Common/Year1 and the end year is characters 5 to 8 of Program.CurrentYear.
        /// If Year1 begins with Y1 and CurrentYear holds Y2 at that position, the range is 1 April
        /// of Y1 to 31 March of Y2.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked)
            {
                // The Year key defaults to "F", which int.Parse rejects, so a missing key throws
                // into the caller's catch.
                int year = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (year == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string strFDate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string strToDate = Program.CurrentYear;
                    strFDate = strFDate.Substring(0, 4);
                    strToDate = strToDate.Substring(5, 4);
                    dtF = Convert.ToDateTime(strFDate + "-04-01");
                    dtT = Convert.ToDateTime(strToDate + "-03-31");
                }
            }
        }

        #region "Add Columns"

        /// <summary>
        /// Clears and rebuilds the columns from the DBSalesGInvoiceList layout. Because
        /// AutoGenerateColumns is false, binding data adds no columns of its own.
        /// AllowUserToAddRows keeps a blank new row at the end of the grid, which btnEdit_Click
        /// skips.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Only "T" or "F" in the INI file change the box; an empty or other value leaves it as the
        /// designer set it.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string chkCheckBox = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (chkCheckBox.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (chkCheckBox.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks one invoice and runs it through the checks below before opening the entry form. A
        /// yellow row is refused, and a row with agent commission can only be viewed. If money has
        /// been received, the user must confirm, and a GST invoice is refused. The entry form opens
        /// in Edit or View mode.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                string SaveFlag = "Edit";
                bool boolEdit;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int RecCount = 0;
                // In this mode the marked rows are counted by Get_Selected_Invoices, which also
                // returns GvId. The later checks still read the grid at intRow.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref RecCount, ref GvId);
                    if (RecCount > 1 || RecCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int K = 0; K < this.dataGridView1.Rows.Count; K++)
                        {
                            // Clears the mark in column 0 of every row so the user can start the
                            // selection again.
                            this.dataGridView1[0, K].Value = 0;
                        }
                        this.dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;
                    else
                    {
                        // The last row is the blank new row kept by AllowUserToAddRows, so
                        // choosing it does nothing.
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // Compares colour strings. Only a back colour set from the named LightYellow gives
                // the same text; an equal colour built from ARGB values prints differently.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A linked agent commission blocks editing. Yes opens the invoice in View mode and
                // No ends the handler.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    switch (MessageBox.Show("You can not edit this Record." + Environment.NewLine + "  Want you view this record ?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            SaveFlag = "View";
                            break;

                        case DialogResult.No:
                            return;
                    }
                }
                // Runs in View mode too. A true result means an amount has been received, and the
                // user must confirm before the invoice opens.
                boolEdit = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (boolEdit)
                {
                    switch (MessageBox.Show("Amount Received against this bill." + Environment.NewLine +
                        "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            break;
                        case DialogResult.No:
                            return;
                    }
                }

                // A true result refuses both editing and viewing, and the refusal is also written
                // to the log.
                boolEdit = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (boolEdit)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);
                // Show runs before Fill_ControlsWithData, so the new form's Load handler has
                // finished before its controls are filled with the invoice.
                frmGInvoiceRESNew obj = new frmGInvoiceRESNew();
                obj.SaveFlag = SaveFlag;
                obj.Flag = "N";
                obj.GvId = Convert.ToInt64(GvId.ToString());
                // The entry form is a child of the same MDI parent. When this list is activated
                // again, GvId and intRow trigger the single-row refresh in Activated.
                obj.MdiParent = this.MdiParent;
                obj.Show();
                obj.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Activated also makes btnCancel the form's CancelButton, so pressing Esc closes the list
        /// through this handler.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
