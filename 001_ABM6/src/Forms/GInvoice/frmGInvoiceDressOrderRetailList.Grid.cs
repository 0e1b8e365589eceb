/*
 * Sets up and filters the retail dress-order invoice list. Each time the form is activated it
 * fills the filter combos, the print choices and the default date period from fixed lists and
 * company INI settings. Fill_InviceGridView then copies every filter control into the shared
 * ObjInvoiceFilter and hands it to FillGV to load the grid. The activation handler takes one of
 * three paths: a single-row refresh through Update_FillGV when GvId is set, a full setup when
 * UpdateAFlag is "T", or only a reload otherwise. Order matters on the setup path: AddColumns runs
 * before any data is loaded, and fill_comboSales1 runs before the first load because the filter
 * reads cmbsales.SelectedValue.
 */
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using ABM6_Reports;
using System.Drawing.Imaging;
using ExpandableGridView;
using CrystalDecisions.CrystalReports.Engine;
using System.Web.Script.Serialization;
using System.Security;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderRetailList : Form
    {
        #region Declaration


        private ABM6_Account.Account objAcc = new ABM6_Account.Account();
        string AgentEmail = "";
        /// <summary>
        /// Decides what the next activation does: "T" runs the full setup, and any other value
        /// makes activation only reload the list and then set this back to "T". It is public, so
        /// other code can set it.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object is reused for every reload, so any field a call leaves unset keeps its
        /// value from the previous call.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" while the activation setup runs and to "T" once it has finished; it is public
        /// so other code can read it.
        /// </summary>
        public string FilterFlag = "F";
        string MailId = "";
        string WhatsAppNo = "";

        private DataTable dt = new DataTable();

        #endregion

        #region constructor

        /// <summary>
        /// Only builds the designer controls; combos, columns and the grid are filled later by the
        /// Activated handler.
        /// </summary>
        public frmGInvoiceDressOrderRetailList()
        {
           
            InitializeComponent();
        }


        #endregion

        #region Form Controls

        /// <summary>
        /// Applies the theme and the user's rights when the form first loads; the Activated handler
        /// repeats both steps on its full setup path.
        /// </summary>
        private void frmGInvoiceDressOrderRetailList_Load(object sender, EventArgs e)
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
                // Every handler in this file shows and logs errors in the same form: "Err ~ form ~
                // method() : message Source : source".
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the print/report picker and the order-by picker; the "-------------" separators
        /// are ordinary items in the list.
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
                cmbPrintList.Items.Add("Challan-Image");
                cmbPrintList.Items.Add("Challan-Double_Order");                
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
                cmbPrintList.Items.Add("E-Invoice-Gen");
                cmbPrintList.Items.Add("E-Invoice-Print");
                cmbPrintList.Items.Add("E-Invoice-Cancel");

                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("Export Invoices");

                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");

                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Cust Due List OnAccontDetail");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");
                cmbPrintList.Items.Add("BillWise Interest");

                // The default report comes from the Invoice section's DefaultrReport key and falls
                // back to "Invoice" when the key is absent.
                string strDefaultreport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strDefaultreport;

                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // Order-by always starts on its first item, "Date".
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
        /// Sets the print-preview box from the INI only when the stored value is exactly "T" or
        /// "F"; any other value, including the empty default for a missing key, leaves the box as
        /// the designer set it.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrintPreView = "";
                strPrintPreView = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (strPrintPreView == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrintPreView == "F")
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
        /// Binds the sales-account picker to the accounts read into a DataTable, with a leading
        /// "---ALL---" entry whose id is "0".
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable GridFill = new DataTable();
                int intIndex = 0;
                // A row is added before the read so that, after the table is filled, row 0 can be
                // relabelled as the "all" entry.
                GridFill.Rows.Add();


                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref GridFill);
                // Row 0 becomes "---ALL---" with id "0"; that 0 is what Fill_InviceGridView passes
                // as SalesId while this entry is selected.
                GridFill.Rows[0]["am_accname"] = "---ALL---";
                GridFill.Rows[0]["am_accid"] = "0";

                if (GridFill.Rows.Count > 0)
                {


                    // Display and value members are set before DataSource, so the combo binds with
                    // these columns straight away.
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";

                    cmbsales.DataSource = GridFill;

                }
                // Index 0 selects the "---ALL---" row.
                cmbsales.SelectedIndex = intIndex;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form gains focus, not only once, so every step here must be safe to
        /// repeat.
        /// </summary>
        private void frmGInvoiceDressOrderRetailList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                btnPrintNew.Visible = true;
                // GvId and intRow are set elsewhere in the class; a nonzero id with a valid row
                // refreshes only that row, and GvId is cleared so the next activation does not
                // repeat it.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {

                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // The grid columns are rebuilt before any data is loaded into them.
                        AddColumns();

                        // This choice decides whether the id picked in alstFilter is stored as
                        // CustId or HasteId when the filter is built.
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();

                        this.CancelButton = btnCancel;
                        string strDate = "";
                        // A Period value of "M" starts a month-wise period on today; any other
                        // value gives a date-wise range ending today.
                        strDate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        // int.Parse throws on a non-numeric PeriodDays value; the outer catch then
                        // shows the error and the rest of the setup is skipped.
                        int strPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));

                        if (strDate == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string CurrMonth = System.DateTime.Now.Month.ToString();
                            string CurrYear = System.DateTime.Now.Year.ToString();
                            int DayNo = System.DateTime.Now.Day;
                            string PeriodDate = "";

                            // Example: on the 20th with PeriodDays 7 the range starts on the 13th;
                            // on the 5th it starts on the 1st, because going back 7 days would
                            // leave the current month.
                            if (DayNo > strPeriodDays)
                            {
                                // The date is built as day/month/year text and is parsed below
                                // with that exact format.
                                PeriodDate = (DayNo - strPeriodDays).ToString() + "/" + CurrMonth + "/" + CurrYear;
                            }
                            else
                            {
                                PeriodDate = "01" + "/" + CurrMonth + "/" + CurrYear;
                            }
                            amPeriod.FromDate = DateTime.ParseExact(PeriodDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            // The end of the date-wise range is always today.
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);


                        }
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();


                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();

                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                        // Must run before Fill_InviceGridView, which parses cmbsales.SelectedValue
                        // into SalesId.
                        fill_comboSales1();

                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("PartPaid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Fully UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        cmbtcs.Items.Clear();
                        cmbtcs.Items.Add("TCS");
                        cmbtcs.Items.Add("Yes");
                        cmbtcs.Items.Add("No");
                        cmbtcs.Text = cmbtcs.Items[0].ToString();

                        cmbCommission.Items.Clear();
                        cmbCommission.Items.Add("----All Bills----");
                        cmbCommission.Items.Add("Generated");
                        cmbCommission.Items.Add("UnGenerate");
                        cmbCommission.Text = cmbCommission.Items[0].ToString();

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

                        cmbFilterByInvoices.Items.Clear();
                        cmbFilterByInvoices.Items.Add("----All Bills----");
                        cmbFilterByInvoices.Items.Add("Generated/UnGenerated Invoices");
                        cmbFilterByInvoices.Items.Add("Cancelled EInvoices");
                        cmbFilterByInvoices.Text = cmbFilterByInvoices.Items[0].ToString();

                        // First load of the list, made after every filter combo has its default
                        // value.
                        Fill_InviceGridView();

                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();

                    }
                    else
                    {
                        // A one-shot skip: the flag goes back to "T" and only the list is
                        // reloaded, with the filter values the controls already hold.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }

                // The steps from here on run on all three paths.
                rdall.Checked = true;
                amPeriod.Focus();

                // The receive-date period picker is hidden, but its dates are still copied into
                // RFromDate and RToDate on every reload.
                amisysPeriod1.Visible = false;
                // The context menu is a global shared object, so it is cleared and rebuilt on each
                // activation to point its items at this form's handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click); 
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Properties.Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrintNew_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                
                FilterFlag = "T";

                // The backup location is read from the common INI rather than the company INI.
                txtBackupLoc.Text = INIAccess.INIRead(Program.oGlobal.CommonIni, "Common", "LastTempOrderPdfPath", "");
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
        /// Copies every filter control into ObjInvoiceFilter and passes it to FillGV; any
        /// exception, including a parse failure on a text box, is shown and logged, and the list is
        /// then not reloaded.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime dtLDate, dtLDate2;
                int days;
               
                // With last-year checked and a month-wise period, GET_Date replaces the range with
                // a financial year, and that range is written back into the period picker.
                if (chkshowLastyer.Checked)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        dtLDate = amPeriod.FromDate;
                        dtLDate2 = amPeriod.ToDate;

                        GET_Date(ref dtLDate, ref dtLDate2);

                        // A nonzero payment-days value moves the end date to the due date minus
                        // that many days.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            days = int.Parse(txtPaymentDays.Text.ToString());
                            dtLDate2 = dtpDueDate.Value;
                            dtLDate2 = dtLDate2.AddDays(-days);
                        }

                        amPeriod.FromDate = dtLDate;
                        amPeriod.ToDate = dtLDate2;
                    }
                }
                dtLDate = amPeriod.FromDate;
                // strSDate and strEDate are class fields holding the picker range as yyyy-MM-dd
                // text; strEDate is taken before the payment-days change below.
                strSDate = dtLDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtLDate;

                dtLDate = amPeriod.ToDate;
                strEDate = dtLDate.ToString("yyyy-MM-dd");
                // Example: a due date of 31 March and payment days of 30 give a ToDate of 1 March,
                // while strEDate still holds the picker's end date.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    days = int.Parse(txtPaymentDays.Text.ToString());
                    dtLDate = dtpDueDate.Value;
                    dtLDate = dtLDate.AddDays(-days);
                }
                ObjInvoiceFilter.ToDate = dtLDate;
                // DueDate is always the due-date picker's value, whether or not payment days are
                // set.
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                ObjInvoiceFilter.TCSFlag = "";
                // The header item "TCS" leaves TCSFlag empty; only "Yes" and "No" set it.
                if (cmbtcs.Text == "Yes")
                {
                    ObjInvoiceFilter.TCSFlag = "Yes";
                }
                else if (cmbtcs.Text == "No")
                {
                    ObjInvoiceFilter.TCSFlag = "No";
                }

                // "User" is the header text; any other text reads the id from the selected
                // AmisysItem.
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

                // Example: "120-100" gives start "120" and End "100", which are swapped to 100 and
                // 120 before both pass through GetInvoiceNumber. With "-100" start stays "0", and
                // with "100-" End stays "0", so that case is swapped to 0..100.
                string start = "0", End = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strBillNo = txtInvoiceNo.Text.ToString();
                    if (strBillNo.Contains("-"))
                    {
                        int totalLength = strBillNo.Length;
                        int lastPointPosition = strBillNo.IndexOf("-");

                        if (lastPointPosition > 0)
                            start = strBillNo.Substring(0, lastPointPosition);

                        if (totalLength != (lastPointPosition + 1))
                            End = strBillNo.Substring(lastPointPosition + 1);

                        string Temp = "";
                        // Text that is not a whole number makes the parse throw, and the catch
                        // stops the reload.
                        if (long.Parse(start) > int.Parse(End))
                        {
                            Temp = start;
                            start = End;
                            End = Temp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(start));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(End));
                    }
                    else
                    {
                        // A single number is used as both ends of the range.
                        start = txtInvoiceNo.Text;
                        End = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(start));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(End));
                    }
                }
                else
                {
                    // An empty box clears InvoiceNo, while strStartNum and strEndNum keep whatever
                    // the previous call set.
                    string InvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = InvoiceNo;
                }

                
                // The same picker, alstFilter, holds either a customer or a haste id depending on
                // cmbFilter. The matching filter field is written and the other is cleared.
                if (cmbFilter.Text == "Customer")
                {
                    ObjInvoiceFilter.CustId = alstFilter.SelId;
                    ObjInvoiceFilter.HasteId = 0;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = alstFilter.SelId;
                    ObjInvoiceFilter.CustId = 0;
                }
                // The agent id is always copied, whatever is selected in cmbFilter.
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

                // Apart from the "all" header, the combo text itself is sent, for example "Due
                // Bills".
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // As with BillType, the text itself, such as "Composition", becomes
                // GstInvoiceType.
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }

                // "Local" maps to "L", "OutStation" to "O", and the combined header item to an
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



                // "Generated" maps to "T", "UnGenerate" to "F", and the header item to an empty
                // string.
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

                // With both amounts filled, a lone "." in either box gives -1, the same value an
                // empty From box gives. Example: From 500 and To 100 stop the reload with a
                // message.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the list is not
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
                    // With only From filled, its value is used; with From empty, AmountFrom is -1.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // AmountTo follows the same rules. Example: From "200" and To "" give AmountFrom
                // 200 and AmountTo -1.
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

                // The "---ALL---" row gives a SalesId of 0.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // "Cash" and "Credit" pass through unchanged; the combined item gives an empty
                // string.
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

                // The delivery-by text is passed as typed, with no empty check.
                ObjInvoiceFilter.DeliveryBy = txtDeliveryBy.Text.ToString();

                // Select-all is cleared before each reload.
                chkSelectAll.Checked = false;


                // "Received Challan" maps to "Y", "Not Received" to "N", and "--ALL--" to an empty
                // string.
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

                // checkBox1 alone sets the last-year receive-date flag to "T" or "F".
                if (checkBox1.Checked)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";

                }
                ObjInvoiceFilter.RFromDate = this.amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = this.amisysPeriod1.ToDate;

                // DateWise takes the period picker's MonthName, not a date.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                // "Generated/UnGenerated Invoices" maps to "F", "Cancelled EInvoices" to "T", and
                // the header item to an empty string.
                if (cmbFilterByInvoices.Text == "Generated/UnGenerated Invoices")
                    ObjInvoiceFilter.EInvoiceCancelled = "F";
                else if (cmbFilterByInvoices.Text == "Cancelled EInvoices")
                    ObjInvoiceFilter.EInvoiceCancelled = "T";
                else
                    ObjInvoiceFilter.EInvoiceCancelled = "";

                // Every field set above, plus any that kept an earlier value, reaches FillGV here.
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
        /// Returns the picker range unless last-year is checked and the Year setting is not 1. In
        /// that case the range runs from 1 April of the first four characters of Year1 to 31 March
        /// of characters 5 to 8 of Program.CurrentYear. For example, a CurrentYear of "2023-2024"
        /// gives an end of 31 March 2024. This method has no try block, so a parse failure, such as
        /// on the "F" default of Year, reaches the caller's catch.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {

            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked)
            {
                int strYearType = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (strYearType == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string FromYear = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string ToYear = Program.CurrentYear;

                    FromYear = FromYear.Substring(0, 4);
                    ToYear = ToYear.Substring(5, 4);
                    // The text is in yyyy-MM-dd form, which Convert.ToDateTime reads the same way
                    // whatever the culture.
                    dtF = Convert.ToDateTime(FromYear + "-04-01");
                    dtT = Convert.ToDateTime(ToYear + "-03-31");
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the saved "DBSalesGInvoiceList" layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                // With automatic columns off, binding a data source adds no columns beyond those
                // in the layout.
                dataGridView1.AutoGenerateColumns = false;
                // Allowing added rows leaves the empty new-row entry at the bottom of the grid, so
                // any loop over the rows also sees that row.
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the with-address box by the same rule as print preview: only an exact "T" or "F"
        /// changes it.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strChk = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (strChk.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (strChk.ToString() == "F")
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
        /// InvTypeOption "T" hides the invoice-type picker. Otherwise the picker is filled from the
        /// InvoiceType0, InvoiceType1, … keys, up to InvoiceTypeCount, each holding "prefix,value".
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string strInvoiceType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (strInvoiceType.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    cmbInvoiceType.Items.Clear();

                    string strcoutn = "";

                    // At most 10 entries fit; an eleventh index throws, and the catch leaves the
                    // combo partly filled.
                    string[] strInvoie = new string[10];
                    string strInvoiceTypeCount = "", strValue = "", strPrefix = "";

                    strcoutn = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvoiceTypeCount", "");
                    // An empty or non-numeric InvoiceTypeCount throws here, and the catch leaves
                    // the picker empty.
                    for (int i = 0; i < int.Parse(strcoutn.ToString()); i++)
                    {
                        strInvoiceTypeCount = "InvoiceType" + i.ToString();
                        strInvoie[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", strInvoiceTypeCount, "");

                        // The entry is split at its first comma. Example: "GS,GST Sale" gives
                        // prefix "GS" and value "GST Sale". An entry with no comma throws, because
                        // IndexOf returns -1.
                        strPrefix = strInvoie[i].Substring(0, strInvoie[i].IndexOf(','));
                        // The value's length is the full length minus the prefix and the one
                        // comma.
                        strInvoie[i] = strInvoie[i].Substring(strInvoie[i].IndexOf(',') + 1, strInvoie[i].Length - strPrefix.Length - 1);
                        strValue = strInvoie[i];

                        cmbInvoiceType.Items.Add(new AmisysItem(strPrefix, 0, strInvoie[i], 0));
                    }
                    // With a count of 0 there is no item 0, so this throws and the catch shows it.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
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
        /// Sets fixed widths, visibility and row colours. It needs at least five columns; with
        /// fewer, the index throws and the catch shows the error.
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
                // Alternate rows are pink, and selected rows are white text on blue.
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion
    }
}
