/*
 * Fills an invoice list form's filter and print combo boxes from fixed lists and company INI
 * settings, turns the filter controls into one shared InvoiceFilter object, and passes that object
 * to FillGV to load the grid. The Activated handler is the entry point. On a full setup it
 * configures the grid columns, fills the combos, computes a default date range and then calls
 * Fill_InviceGridView. On later activations it either takes the Update_FillGV path or only reloads
 * the grid. UpdateAFlag and FilterFlag steer which path runs, and every method except the
 * constructor and GET_Date catches its own exceptions, shows the message and writes it to the
 * exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Data;
using CrystalDecisions.Shared;

using ABM6_Account;
using ABM6_Invoice;
using Weldano;
using ABM6_Reports;

using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
  public partial class frmGInvoiceDressOrderList : Form
    {
        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        string AgentEmail = "";
        /// <summary>
        /// When this is "T", the next activation does the full control setup. Any other value makes
        /// the next activation reload only the grid, and Activated then sets it back to "T", so a
        /// non-"T" value lasts for one activation.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter instance is reused for every reload. Fill_InviceGridView overwrites its
        /// fields from the controls each time, so a field that a branch leaves unassigned keeps its
        /// value from the previous reload.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Activated holds this at "F" while it rebuilds the filter combos and sets it to "T" once
        /// they are filled.
        /// </summary>
        public string FilterFlag = "F";  
        string MailId="";
        string WhatsAppNo = "";
        DataTable dt = new DataTable();

        public frmGInvoiceDressOrderList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Applies the theme and user rights once on load. Activated applies them again whenever it
        /// does a full setup.
        /// </summary>
        private void frmGInvoiceDressOrderList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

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
        /// Fills the report list and the sort list. The dashed entries are ordinary items in the
        /// same list, so code that reads cmbPrintList.Text can receive a separator as the
        /// selection.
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
                cmbPrintList.Items.Add("Cust Due List-2");
                cmbPrintList.Items.Add("Cust Due List OnAccontDetail");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise OutStanding-2");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");
                cmbPrintList.Items.Add("BillWise Interest");
                // The starting report comes from the "Invoice" section of the company INI under
                // the key DefaultrReport. "Invoice" is used when the key is absent.
                string str = INIAccess.INIRead(Program.oGlobal.CompanyIni , "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = str;


                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // "Date" is the first item, so results are ordered by date until the user picks
                // "InvNo".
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
        /// Only the exact values "T" and "F" change the checkbox. An empty value, which is the
        /// default when the key is missing, or any other value leaves the checkbox in its designer
        /// state.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrPrw = INIAccess.INIRead(Program.oGlobal.CompanyIni , "DBSalesGInvoiceList", "PrintPreview", "");
                if (strPrPrw == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrPrw == "F")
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
        /// Binds cmbsales to the sales accounts returned by the data layer, with an "---ALL---"
        /// entry in the first position.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dtSales = new DataTable();
                int i = 0;
                // An empty row is added before the table is filled by reference, so that this row
                // ends up at index 0 and can become the "---ALL---" entry.
                dtSales.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString() , 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtSales);

                // Row 0 is overwritten after the fill. Its id "0" is what Fill_InviceGridView
                // later parses into SalesId when no particular account is chosen.
                dtSales.Rows[0]["am_accname"] = "---ALL---";
                dtSales.Rows[0]["am_accid"] = "0";

                if (dtSales.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dtSales;
                }
                // i is 0 here, so the "---ALL---" entry starts selected.
                cmbsales.SelectedIndex = i;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation. It first decides between the Update_FillGV path, a full setup
        /// and a plain grid reload, then rebuilds the shared context menu whichever path ran.
        /// </summary>
        private void frmGInvoiceDressOrderList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                btnPrintNew.Visible = true;

                // When GvId is set and intRow is not negative, the form refreshes through
                // Update_FillGV instead of rebuilding. Resetting GvId to 0 afterwards keeps the
                // next activation from taking this path again.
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
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // The columns are set up before Fill_InviceGridView runs, so the grid
                        // already has its configured columns when data arrives.
                        AddColumns();

                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        // The combos must be filled before the first Fill_InviceGridView call,
                        // because that method reads their Text and SelectedValue.
                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        this.CancelButton = btnCancel;
                        //period
                        string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni , "DBSalesGInvoiceList", "Period", "D");
                        // Period "M" selects a month-wise period. Any other value gives a date
                        // range ending today, reaching back PeriodDays days, with a default of 7.
                        int PeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni , "DBSalesGInvoiceList", "PeriodDays", "7"));

                        // In the "M" case both dates are set to today and the period type ends as
                        // MONTHWISE.
                        if (strPeriod == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime( DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";

                            string strM = DateTime.Now.Month.ToString();
                            string strY = DateTime.Now.Year.ToString();
                            int strD = DateTime.Now.Day;
                            string strDate;
                            // The range never crosses into the previous month. For example, on day
                            // 20 with PeriodDays 7 the start is day 13 of the current month. On
                            // day 5 the condition fails and the start is the 1st.
                            if (strD > PeriodDays)
                            {
                                // The string is built as day/month/year and is read back with
                                // that fixed order.
                                strDate = (strD - PeriodDays) + "/" + strM + "/" + strY;
                            }
                            else
                            {
                                strDate = "01" + "/" + strM + "/" + strY;
                            }
                           // ParseExact with "d/M/yyyy" accepts the unpadded day and month
                           // produced above, such as "13/4/2024", regardless of the machine's
                           // culture.
                           amPeriod.FromDate = DateTime.ParseExact(strDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                           amPeriod.ToDate = System.DateTime.Now;
                        }

                        // The MSME selection, including its placeholder text "MSME", is copied
                        // into the filter unchanged.
                        cmbMSME.Items.Clear();
                        cmbMSME.Items.Add("MSME");
                        cmbMSME.Items.Add("Yes");
                        cmbMSME.Items.Add("No");
                        cmbMSME.Text = cmbMSME.Items[0].ToString();

                        // For these combos the first item is a placeholder that
                        // Fill_InviceGridView maps to an empty filter value. That method compares
                        // the exact item texts, so renaming an item here needs the matching change
                        // there.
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

                        // cmbsendSMS is not read by Fill_InviceGridView. Its items only set what
                        // the SMS action offers.
                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                        // This must run before Fill_InviceGridView, because SalesId is parsed from
                        // cmbsales.SelectedValue, which the "---ALL---" row sets to "0".
                        fill_comboSales1();

                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("PartPaid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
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

                        // This is the first load of the grid after a full setup, using the
                        // defaults set above.
                        Fill_InviceGridView();

                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // This resets the flag so the activation after this one does the full
                        // setup again, while this one only reloads the grid with the existing
                        // filter controls.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                // These lines run on every activation path. The secondary period control
                // amisysPeriod1 is hidden each time, although its dates are still copied into
                // RFromDate and RToDate.
                rdall.Checked = true;
                amPeriod.Focus();
                amisysPeriod1.Visible = false;

                // The menu strip is shared through Program.oGlobal. It is cleared before the items
                // are added so that repeated activations do not stack duplicate entries, and it is
                // then attached to this grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);

                dataGridView1.ContextMenuStrip  = Program.oGlobal.CMenuStrip;
                FilterFlag = "T";

                // The PDF path is read from the common INI rather than the company INI, so it is
                // shared across companies.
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
        /// Copies every filter control into ObjInvoiceFilter and then calls FillGV. It returns
        /// early without loading when the amount range is reversed.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {

                DateTime  dtF;
                DateTime  dtT;
                int PaymentDays;
                // With the last-year box checked and a non-date-wise period, the period control
                // itself is rewritten to the range from GET_Date. The new dates then stay on
                // screen and are used for the filter below.
                if (chkshowLastyer.Checked)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        dtF = amPeriod.FromDate;
                        dtT = amPeriod.ToDate;
                        GET_Date(ref dtF, ref dtT);
                        // A non-zero payment-days value moves the end date to the due date minus
                        // that many days. For example, a due date of the 30th with 10 payment days
                        // ends the range on the 20th.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            PaymentDays = int.Parse(txtPaymentDays.Text.ToString());
                            dtT = dtpDueDate.Value;
                            dtT = dtT.AddDays(-PaymentDays);
                        }
                        amPeriod.FromDate = dtF;
                        amPeriod.ToDate = dtT;
                    }
                }

                ObjInvoiceFilter.MSME = cmbMSME.Text.ToString();

                // strSDate and strEDate take the period dates as yyyy-MM-dd. strEDate is set
                // before the payment-days adjustment below, so it keeps the period's end date,
                // while ObjInvoiceFilter.ToDate gets the adjusted one.
                DateTime dtSDate = amPeriod.FromDate;
                strSDate = dtSDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtSDate;
                DateTime dtEDate = amPeriod.ToDate;
                strEDate = dtEDate.ToString("yyyy-MM-dd");
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    PaymentDays = int.Parse(txtPaymentDays.Text.ToString());
                    dtEDate = dtpDueDate.Value;
                    dtEDate = dtEDate.AddDays(-PaymentDays);
                }
                ObjInvoiceFilter.ToDate = dtEDate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;  
                // TCSFlag is cleared first, so the placeholder "TCS" or any other text leaves it
                // empty.
                ObjInvoiceFilter.TCSFlag = "";
                if(cmbtcs.Text == "Yes")
                { ObjInvoiceFilter.TCSFlag = "Yes"; }
                else if(cmbtcs.Text == "No")
                { ObjInvoiceFilter.TCSFlag = "No"; }

                // "User" is the placeholder text in CmbUser. Any other text is taken to mean a
                // selected AmisysItem, whose Value becomes UserId.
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

                string strInvNo;

                // strS1 and strs2 start at "0", so a missing side of a range falls back to 0.
                string strS1 = "0", strs2 = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string stri = txtInvoiceNo.Text.ToString();

                    // A hyphen marks a range. With "-50", k is 0, so strS1 stays "0" and the range
                    // is 0 to 50. With "50-", nothing follows the hyphen, so strs2 stays "0", and
                    // the swap below turns that into 0 to 50 as well.
                    if (stri.Contains("-"))
                    {
                        int j = stri.Length;
                        int k = stri.IndexOf("-");

                        if (k > 0)
                            strS1 = stri.Substring(0, k);
                        if (j != k + 1)
                            strs2 = stri.Substring(k + 1);

                        string strtem = "";
                        // The two ends are swapped when the first is larger, so the start number
                        // is never above the end. For example, "120-100" becomes start 100 and end
                        // 120.
                        if (long.Parse(strS1) > int.Parse(strs2))
                        {
                            strtem = strS1;
                            strS1 = strs2;
                            strs2 = strtem;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Each end is converted through GetInvoiceNumber before it is stored as a
                        // start or end number. The raw text is kept separately in InvoiceNo.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strS1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strs2));
                    }
                    else
                    {
                        // A single number is used as both ends, so the range covers exactly that
                        // number.
                        strS1 = txtInvoiceNo.Text;
                        strs2 = txtInvoiceNo.Text;

                       ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                       ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strS1));
                       ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strs2));
                    }
                }
                else
                {
                    // Only InvoiceNo is cleared here. strStartNum and strEndNum keep whatever the
                    // previous reload stored in the shared filter object.
                    strInvNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvNo;
                }
                




                // One selector serves both customer and broker. Only the id matching cmbFilter is
                // set, and the other is cleared.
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
                // The agent id is taken from alstagent whatever cmbFilter is set to.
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
                // Any choice other than the placeholder is passed as its display text, such as
                // "Paid Bills" or "Due Bills".
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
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

                // -1 marks an unset amount bound. A lone "." in either box counts as unset for
                // both ends, so "." and "500" give no amount limits at all.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "."|| txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // A reversed range shows a message and leaves the method before FillGV is
                        // called, so the grid keeps its previous rows.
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

                // This block repeats the tests above for the upper bound. A reversed range has
                // already returned above, so in practice the upper bound is either set to the
                // number or to -1.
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

                // This throws if nothing is selected in cmbsales. The catch block then reports the
                // error, and the grid is not reloaded.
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

                // DeliveryBy is copied as typed, so an empty box gives an empty string.
                ObjInvoiceFilter.DeliveryBy = txtDeliveryBy.Text.ToString();
              
                // The select-all box is unchecked before each reload, so it starts unchecked for
                // the newly loaded rows.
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

                // checkBox1 sets LastYearFlagRcvdDate, which is passed together with the
                // received-date range from amisysPeriod1.
                if (checkBox1.Checked )
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }
                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;
                // The month name and month id are passed whether or not the period is month-wise.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                if (cmbFilterByInvoices.Text == "Generated/UnGenerated Invoices")
                { ObjInvoiceFilter.EInvoiceCancelled = "F"; }
                else if (cmbFilterByInvoices.Text == "Cancelled EInvoices")
                { ObjInvoiceFilter.EInvoiceCancelled = "T"; }
                else
                { ObjInvoiceFilter.EInvoiceCancelled = ""; }

                // The whole result depends on the filter object built above. FillGV is the only
                // point where data is loaded.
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
        /// Returns the period control's dates unchanged unless the last-year box is checked and the
        /// INI "Year" value is not 1. In that case it returns a financial year running from 1 April
        /// of one year to 31 March of the next.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked)
            {
                // The INI default "F" is not a number, so a missing "Year" key makes int.Parse
                // throw here. Fill_InviceGridView, the only caller, catches it.
                int iYear = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (iYear == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    // The start year is the first four characters of "Year1". The end year is
                    // taken from characters 5 to 8 of Program.CurrentYear, so a value shaped like
                    // "2023-2024" gives 2024, and the range is 2023-04-01 to 2024-03-31.
                    string CurrentYearS = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string CurrentYearE = Program.CurrentYear;
                    CurrentYearS = CurrentYearS.Substring(0, 4);
                    CurrentYearE = CurrentYearE.Substring(5, 4);
                    dtF = Convert.ToDateTime(CurrentYearS + "-04-01"); // 2001-04-01
                    dtT = Convert.ToDateTime(CurrentYearE + "-03-31");
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the stored layout under the key "DBSalesGInvoiceList".
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The columns come from this stored layout. AutoGenerateColumns is then turned off
                // so that binding data does not add columns beyond the configured set.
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

        /// <summary>
        /// Like the print-preview box, only "T" or "F" from the INI change ChkWithAddress. Any
        /// other value leaves it as designed.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strAdrs = INIAccess.INIRead(Program.oGlobal.CompanyIni , "DBSalesGInvoiceList", "WithAddress", "");
                if (strAdrs.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (strAdrs.ToString() == "F")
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
        /// Either hides the invoice type selector or fills it from numbered INI entries, depending
        /// on the InvTypeOption setting.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string Invc_Code;
                string[] sinv_Code = new string[10];
                string stropt1, strInvCode, strName;

                string strOpt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // InvTypeOption "T" hides the label and the combo, and the combo's items are not
                // touched.
                if (strOpt.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    cmbInvoiceType.Items.Clear();
                    stropt1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvoiceTypeCount", "");
                    // The entries are read as "InvoiceType0" up to one less than InvoiceTypeCount.
                    // An empty or non-numeric count makes int.Parse throw, and the catch block
                    // reports it.
                    for (int i = 0; i < int.Parse(stropt1.ToString()); i++)
                    {
                        Invc_Code = "InvoiceType" + i.ToString();
                        sinv_Code[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", Invc_Code, "");
                        // Each entry is split at its first comma into a code and a name. For
                        // example, "S,Sales" gives the code "S" and the display text "Sales", and
                        // both go into an AmisysItem.
                        strInvCode = sinv_Code[i].Substring(0, sinv_Code[i].IndexOf(','));
                        sinv_Code[i] = sinv_Code[i].Substring(sinv_Code[i].IndexOf(',')+1, sinv_Code[i].Length - strInvCode.Length-1);
                        strName = sinv_Code[i];

                        cmbInvoiceType.Items.Add(new Weldano.AmisysItem(strInvCode, 0, sinv_Code[i], 0));
                    }

                    // The first entry starts selected. A count of 0 leaves the list empty, so
                    // Items[0] throws here and the catch block reports it.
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
        /// Sets fixed widths, visibility and colours by column index. The grid therefore needs at
        /// least five columns, or the indexing throws into the catch block.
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
                // Alternate rows are pink against white, and a selected row is white text on blue
                // across the full row.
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
    }
}
