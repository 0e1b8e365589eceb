/*
 * Drives the sales invoice list form: when it becomes active it fills the filter combos, reads
 * defaults from the company INI file and loads the grid, and on later activations it either
 * refreshes a single edited row or reloads the whole list. Fill_InviceGridView turns the state of
 * the filter controls into a fresh Weldano.InvoiceFilter and hands it to FillGV, with GET_Date
 * supplying an April-to-March range when the last-year box is ticked. The fields UpdateAFlag, GvId
 * and intRow decide which activation path runs. Each method here except GET_Date catches every
 * exception itself, shows and logs the message and skips its remaining steps, so a failing step
 * does not stop the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Drawing;

using Weldano;
using ABM6_Account;
using ObbeNix;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressList : Form
    {
        private System.ComponentModel.IContainer components = null;
        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        private string AgentEmail = "";

        /// <summary>
        /// Read at each activation: "T" runs the full setup and reload, while any other value runs
        /// only a grid reload and then resets the flag to "T", so a caller that sets it gets one
        /// lighter refresh.
        /// </summary>
        public string UpdateAFlag = "T";

        /// <summary>
        /// Replaced by a new instance on every Fill_InviceGridView call, so no setting carries over
        /// from one load to the next; between loads it holds the filter used last.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private ToolTip DescTip = new ToolTip();

        /// <summary>
        /// Set to "F" at the start of an activation that does not return early and back to "T" once
        /// the combos and grid have been filled, so it reads "T" only after setup has finished.
        /// </summary>
        public string FilterFlag = "F";
        public string MailId = "";
        private string WhatsAppNo = "";
        System.Data.DataTable dt = new DataTable();
        public frmGInvoiceDressList()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Applies the theme and the user's rights when the form loads; Activated applies both
        /// again whenever UpdateAFlag is "T".
        /// </summary>
        private void frmGInvoiceDressList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Message format is "Err ~ form ~ method() : message Source : source", the same
                // text every method here shows in the box and writes to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears both lists before adding, so calling this again leaves no duplicate entries.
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
                cmbPrintList.Items.Add("Challan-Image");
                cmbPrintList.Items.Add("Challan-Double");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Packing Slip-Double");
                cmbPrintList.Items.Add("Packing Slip-Triplicate");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Transport Sticker");
                cmbPrintList.Items.Add("Haste Invoice Trasport");
                cmbPrintList.Items.Add("Haste Challan Trasport");
                // The dashed entries only separate groups of reports; they are ordinary items and
                // can be selected like the others.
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
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("CustWise TCS Summary");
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
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm OutStanding All Bill");
                cmbPrintList.Items.Add("BillWise Interest");
                string defaultPrint;
                // Default report comes from the Invoice section, key DefaultrReport as spelled;
                // when the key is absent "Invoice" is used, which is the first item above.
                defaultPrint = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = defaultPrint;
                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // Date, the first item, is the starting sort choice.
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only "T" or "F" in the PrintPreview key changes the box; any other value, including the
        /// empty default for a missing key, leaves the checkbox as it already was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string chkPrint;
                chkPrint = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (chkPrint == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (chkPrint == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the sales accounts into cmbsales with a leading "---ALL---" entry whose id is "0",
        /// then selects index 0.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable AccountDT = new DataTable();
                int selectEntry = 0;

                // The blank row is added before the read so that row 0 exists for the "---ALL---"
                // entry; the lines below write into row 0 and so expect it to still be there after
                // the ref read.
                AccountDT.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref AccountDT);
                // Fill_InviceGridView parses SelectedValue as a long, so this "0" is what the
                // unfiltered choice sends as SalesId.
                AccountDT.Rows[0]["am_accname"] = "---ALL---";
                AccountDT.Rows[0]["am_accid"] = "0";
                if (AccountDT.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = AccountDT;
                }
                cmbsales.SelectedIndex = selectEntry;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every time the form gains focus. A pending row edit (GvId not 0 and intRow at or
        /// above 0) is refreshed through Update_FillGV and nothing else happens; otherwise it does
        /// a full setup or a plain reload depending on UpdateAFlag, then resets the radio, period
        /// focus and context menu.
        /// </summary>
        private void frmGInvoiceDressList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                btnPrintNew.Visible = true;
                // GvId and intRow are cleared after the refresh so the next activation takes the
                // normal path instead of refreshing the same row again.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }
                else
                {
                    FilterFlag = "F";

                if (this.UpdateAFlag == "T")
                {

                    Weldano.AmiTheme2016.ApplyTheme(this);
                    
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // Columns are rebuilt before any data is loaded, since the
                        // Fill_InviceGridView call at the end of this block fills the grid that
                        // AddColumns prepares.
                        AddColumns();

                        // Like the other simple lists filled here, this one is cleared and then
                        // set to its first item, so a full setup puts the filters back to their
                        // widest choice.
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Items.Add("Transport");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        cmbMSME.Items.Clear();
                        cmbMSME.Items.Add("MSME");
                        cmbMSME.Items.Add("Yes");
                        cmbMSME.Items.Add("No");
                        cmbMSME.Text = cmbMSME.Items[0].ToString();

                        // Fill_ComboPrint and With_Address_CheckBox read their defaults from the
                        // company INI file; a missing key leaves the address box unchanged.
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();

                        // Makes the Esc key click btnCancel.
                        this.CancelButton = btnCancel;

                        // The cancel-bill button is shown only when the cancelbill key is "T"; a
                        // missing key counts as "F".
                        if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "cancelbill", "F") == "T")
                        {
                            btncancelbill.Visible = true;
                        }
                        else
                        {
                            btncancelbill.Visible = false;
                        }
                        string Frole;
                        // Period "M" starts in month mode; any other value, including the default
                        // "D", starts with a date range reaching back PeriodDays days.
                        Frole = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        // int.Parse throws if PeriodDays is not a whole number; the catch below
                        // then shows the error and the rest of this setup, including the grid
                        // load, does not run.
                        int Days = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                        if (Frole == "M")
                        {
                            // Both ends are set to the current moment before the control is
                            // switched to MONTHWISE.
                            amPeriod.FromDate = System.Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = System.Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string Month = DateTime.Now.Month.ToString();
                            string Year = DateTime.Now.Year.ToString();
                            int CurDay = DateTime.Now.Day;
                            string strStartDate;
                            // The start day is CurDay minus Days, kept inside the current month:
                            // with Days 7, the 20th gives the 13th, while the 5th or the 7th falls
                            // back to the 1st. The end is now.
                            if (CurDay > Days)
                            {
                                strStartDate = (CurDay - Days) + "/" + Month + "/" + Year;
                            }
                            else
                            {
                                strStartDate = "01/" + Month + "/" + Year;
                            }
                            // The string is built as day/month/year without leading zeros, which
                            // is why the d/M/yyyy pattern with the invariant culture is used to
                            // read it back.
                            amPeriod.FromDate = DateTime.ParseExact(strStartDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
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
                        cmbTCS.Items.Clear();
                        cmbTCS.Items.Add("TCS");
                        cmbTCS.Items.Add("Yes");
                        cmbTCS.Items.Add("No");
                        cmbTCS.Text = cmbTCS.Items[0].ToString();
                        // cmbsales must have a selected value by the time Fill_InviceGridView runs
                        // at the end of this block, because that method parses SelectedValue.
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

                        cmbCommission.Items.Clear();
                        cmbCommission.Items.Add("----All Bills----");
                        cmbCommission.Items.Add("Generated");
                        cmbCommission.Items.Add("UnGenerate");
                        cmbCommission.Text = cmbCommission.Items[0].ToString();

                        cmbDiscount.Items.Clear();
                        cmbDiscount.Items.Add("----All Bills----");
                        cmbDiscount.Items.Add("With Discount");
                        cmbDiscount.Items.Add("Without Disc");
                        cmbDiscount.Text = cmbDiscount.Items[0].ToString();

                        cmbFilterByInvoices.Items.Clear();
                        cmbFilterByInvoices.Items.Add("----All Bills----");
                        cmbFilterByInvoices.Items.Add("Generated/UnGenerated Invoices");
                        cmbFilterByInvoices.Items.Add("Cancelled EInvoices");
                        // A FilterByInvoices value of "Generated" preselects item 1 and
                        // "Cancelled" item 2; any other value selects item 0. The INI key is read
                        // separately for each test.
                        if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "FilterByInvoices", "") == "Generated")
                        {
                            cmbFilterByInvoices.Text = cmbFilterByInvoices.Items[1].ToString();
                        }
                        else if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "FilterByInvoices", "") == "Cancelled")
                        {
                            cmbFilterByInvoices.Text = cmbFilterByInvoices.Items[2].ToString();
                        }
                        else
                        {
                            cmbFilterByInvoices.Text = cmbFilterByInvoices.Items[0].ToString();
                        }
                        

                        Fill_PrintPreview_CheckBox();

                        // The first load happens only after every filter control has its default,
                        // because Fill_InviceGridView reads them all.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                    }
                    else
                    {
                        // The flag is restored first so that only this one activation takes the
                        // shorter path; the filters keep whatever the user set and the grid is
                        // reloaded from them.
                        this.UpdateAFlag = "T";
                        Fill_InviceGridView();

                    }
                    // This tail runs after both the full setup and the plain reload.
                    rdall.Checked = true;
                    amPeriod.Focus();
                    // amisysPeriod1 is hidden here, yet Fill_InviceGridView still copies its dates
                    // into RFromDate and RToDate.
                    amisysPeriod1.Visible = false;


                    // The shared Program.oGlobal.CMenuStrip is emptied and refilled with this
                    // form's handlers on each such activation, so its items point at whichever
                    // form last ran this code.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, this.BtnUpAComm_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, this.btnGenerateComm_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, this.btnRCVD_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, this.btnSMSSeviceNew_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, this.btnUpdateLRNo_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, this.btnEdit_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, this.btnDelete_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, this.btnPrintNew_Click);

                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                    FilterFlag = "T";

                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds the filter from the controls and loads the grid through FillGV. It returns
        /// without loading when both amount boxes hold numbers and the start is above the end; a
        /// parse failure on payment days, invoice number, amount or sales id ends in the catch with
        /// a message and no load.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                ObjInvoiceFilter = new InvoiceFilter();
                DateTime FDate;
                DateTime TDate;
                int Days;
                // With the last-year box ticked and a period that is not date-wise, the range from
                // GET_Date, with the payment-days rule applied, is written back into amPeriod, so
                // the control then shows the range the query uses.
                if (chkshowLastyer.Checked == true)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        FDate = amPeriod.FromDate;
                        TDate = amPeriod.ToDate;
                        GET_Date(ref FDate, ref TDate);

                        // Payment days move the end of the range to the due date minus that many
                        // days: a due date on the 30th with 10 days ends the range on the 20th. An
                        // empty box or "0" leaves the period's end as it is.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            Days = int.Parse(txtPaymentDays.Text.ToString());
                            TDate = dtpDueDate.Value;
                            TDate = TDate.AddDays(-Days);
                        }

                        amPeriod.FromDate = FDate;
                        amPeriod.ToDate = TDate;
                    }
                }

                DateTime dtFrom = amPeriod.FromDate;
                // strSDate and strEDate take amPeriod's dates in yyyy-MM-dd form; strEDate is set
                // before the payment-days change below, so it can differ from
                // ObjInvoiceFilter.ToDate.
                strSDate = dtFrom.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtFrom;
                DateTime dtTo = amPeriod.ToDate;
                strEDate = dtTo.ToString("yyyy-MM-dd");
                // Same payment-days rule as above, applied here because the earlier one runs only
                // in last-year mode.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    Days = int.Parse(txtPaymentDays.Text.ToString());
                    dtTo = dtpDueDate.Value;
                    dtTo = dtTo.AddDays(-Days);
                }
                ObjInvoiceFilter.ToDate = dtTo;
                // DueDate always carries the picker's value, whether or not payment days are used.
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                ObjInvoiceFilter.MSME = cmbMSME.Text.ToString();

                // The sort flag comes from the INI key OrderFlag with "D" as default; cmbOrderBy
                // is not read here.
                ObjInvoiceFilter.OrderByFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "OrderFlag", "D");

                // "User" is the combo's placeholder text and maps to user id 0. Any other text
                // requires SelectedItem to be a AmisysItem.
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
                // Text with "-" is a range. "100-120" gives 100 to 120; "120-100" is swapped into
                // the same range; "-50" keeps the start at 0 and gives 0 to 50; "100-" keeps the
                // end at 0, which the swap turns into 0 to 100. A plain number is both start and
                // end.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInvoice = txtInvoiceNo.Text.ToString();
                    string strStartNum = "0";
                    string strEndNum = "0";
                    if (strInvoice.Contains("-"))
                    {
                        int strLen = strInvoice.Length;
                        int Pos = strInvoice.IndexOf("-");
                        if (Pos > 0) strStartNum = strInvoice.Substring(0, Pos);
                        if (strLen != Pos + 1) strEndNum = strInvoice.Substring(Pos + 1);
                        string strtemp = "";
                        if (long.Parse(strStartNum) > int.Parse(strEndNum))
                        {
                            strtemp = strStartNum;
                            strStartNum = strEndNum;
                            strEndNum = strtemp;
                        }
                        // InvoiceNo keeps the raw text, while strStartNum and strEndNum get each
                        // bound after it has gone through Program.ObjInvoiceDL.GetInvoiceNumber.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strStartNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEndNum));
                    }
                    else
                    {
                        strStartNum = txtInvoiceNo.Text;
                        strEndNum = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strStartNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEndNum));
                    }
                }
                else
                {
                    // With no text, InvoiceNo is empty and strStartNum and strEndNum stay at the
                    // new filter's defaults.
                    string strInvoice;
                    strInvoice = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoice;
                }

                // alstFilter's selection goes to exactly one of CustId, TransportId or HasteId
                // depending on cmbFilter; any text other than Customer or Transport counts as
                // Haste. The other two ids stay at the new filter's defaults.
                if (cmbFilter.Text == "Customer")
                {
                    ObjInvoiceFilter.CustId = (long)alstFilter.SelId;
                }
                else if (cmbFilter.Text == "Transport")
                {
                    ObjInvoiceFilter.TransportId = (long)alstFilter.SelId;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = (long)alstFilter.SelId;
                }

                ObjInvoiceFilter.AgentId = (long)alstagent.SelId;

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

                // Apart from the all entry, the combo text itself is sent as BillType, so the item
                // strings added in Activated are the values the filter receives.
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // Only the three listed texts set strDiscounted (A, T or F); any other text leaves
                // it at the filter's default.
                if (cmbDiscount.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.strDiscounted = "A";
                }
                else if (cmbDiscount.Text == "With Discount")
                {
                    ObjInvoiceFilter.strDiscounted = "T";
                }
                else if (cmbDiscount.Text == "Without Disc")
                {
                    ObjInvoiceFilter.strDiscounted = "F";
                }

                // Same rule as BillType: "--ALL--" becomes empty, otherwise the item text is sent.
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }

                // TCSFlag starts empty, so the placeholder "TCS" item means no TCS filter.
                ObjInvoiceFilter.TCSFlag = "";
                if (cmbTCS.Text == "Yes")
                {
                    ObjInvoiceFilter.TCSFlag = "Yes";
                }
                else if (cmbTCS.Text == "No")
                {
                    ObjInvoiceFilter.TCSFlag = "No";
                }


                // Local and OutStation map to the codes L and O; the combined first item becomes
                // empty.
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

                // Generated sends "T", UnGenerate "F", and the all entry an empty string.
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

                // An empty box or a lone "." means no bound, and -1 stands for that. When the
                // start is above the end, a message is shown and the grid is not filled.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    // With both boxes filled, a lone "." in either makes both ends unbounded, not
                    // only the box that holds it.
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        if (System.Convert.ToDouble(txtAmountFrom.Text.ToString()) > System.Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    // With only one box filled, that box gives its bound and the other is -1; for
                    // example, only From at 500 gives AmountFrom 500 and AmountTo -1.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // AmountTo is worked out by the same cases as AmountFrom; when both numbers are
                // present, a start above the end has already returned before this point.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (System.Convert.ToDouble(txtAmountTo.Text.ToString()) < System.Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = System.Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = System.Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }
                // The unfiltered sales choice is the "---ALL---" row with id 0; a null
                // SelectedValue throws on ToString and ends in the catch.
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
                // The select-all box is cleared on each load, before the new list is requested.
                this.chkSelectAll.Checked = false;

                // Received Challan sends "Y", Not Received "N", and --ALL-- an empty string.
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


                // checkBox1 alone decides LastYearFlagRcvdDate; it is not tied to chkshowLastyer.
                if (checkBox1.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }

                // The received-date range comes from amisysPeriod1 even though Activated hides
                // that control; MonthName and MonthId describe amPeriod's current selection.
                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                // Generated/UnGenerated sends "F", Cancelled "T" and the all entry an empty
                // string, matching the choice Activated restores from FilterByInvoices.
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
                // The filled filter also stays in ObjInvoiceFilter after the call.
                this.FillGV(ObjInvoiceFilter);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the query range through the refs. By default it is amPeriod's dates; with the
        /// last-year box ticked and the Common/Year key not 1, it runs from April 1 of the year in
        /// Year1 to March 31 of the second year in Program.CurrentYear.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;

            if (chkshowLastyer.Checked == true)
            {
                // Year must parse as an integer; with 1 the period dates are kept. There is no
                // catch here, so a parse failure reaches Fill_InviceGridView's handler.
                int IN = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (IN == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string Year1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string Year2 = Program.CurrentYear;
                    // Year1 keeps its first four characters and CurrentYear the four starting at
                    // index 5, so a CurrentYear shaped like "AAAA-BBBB" yields BBBB; shorter
                    // strings make Substring throw.
                    Year1 = Year1.Substring(0, 4);
                    Year2 = Year2.Substring(5, 4);
                    dtF = System.Convert.ToDateTime(Year1 + "-04-01");
                    dtT = System.Convert.ToDateTime(Year2 + "-03-31");
                }

            }
        }


        /// <summary>
        /// Resets the grid's columns through AmiGridView.SetGridViewList with the key
        /// "DBSalesGInvoiceList", the same section name used for this form's INI settings, and
        /// fixes its row behaviour.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // Binding a data source later will not add columns beyond those set up here.
                dataGridView1.AutoGenerateColumns = false;
                // With adding allowed, the grid keeps its new-row line at the bottom, and
                // Rows.Count includes that line.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same rule as the print preview box: only "T" or "F" in WithAddress changes
        /// ChkWithAddress, and anything else leaves it as it was.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string WithAdd;
                WithAdd = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (WithAdd.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (WithAdd.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
