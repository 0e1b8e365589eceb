/*
 * Lists sales invoices in a grid filtered by the controls on the form, and opens a chosen invoice
 * for editing. On the first activation, frmGInvoicePharmaList1_Activated fills the combos with
 * fixed choices and ini defaults, sets the date period and calls Fill_InviceGridView. That method
 * copies every filter control into the shared ObjInvoiceFilter and hands it to FillGV, which loads
 * a fresh DataTable into dataGridView1. btnEdit_Click checks the chosen row, opens
 * frmGInvoicePharmaNew1 in edit mode and leaves GvId set. The next activation then refreshes that
 * row through Update_FillGV instead of re-running the whole query.
 */
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM_6.Properties;
using ObbeNix;
using System.Drawing;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaList1 : Form
    {
        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        bool blnMailFlag = false;
        public string MailId = "";
        /// <summary>
        /// Defaults to "T". Because it is public, other code can assign it before this form is next
        /// activated.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object is reused by every query and overwritten field by field. A field a run
        /// does not assign keeps its earlier value. For example, strStartNum and strEndNum are not
        /// cleared when the invoice box is empty; only InvoiceNo is set to "".
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Holds "F" while activation rebuilds or re-queries, and "T" once that is done. The
        /// row-refresh path returns before either assignment, so it leaves the flag unchanged.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Becomes true only after every step of the first full setup has succeeded. Later
        /// activations then skip the setup even when UpdateAFlag is "T". If setup throws part way,
        /// the flag stays false and the next activation runs the whole setup again.
        /// </summary>
        private bool blnSetupDone = false;
        /// <summary>
        /// Replaced by a new table on each FillGV call and bound as the grid's DataSource.
        /// fill_comboSales1 declares a local dt that hides this field.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();

        /// <summary>
        /// Only builds the designer controls. Columns, combos and the first query are set up on the
        /// first Activated event, not here.
        /// </summary>
        public frmGInvoicePharmaList1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and user rights when the form first loads. Activated repeats both
        /// calls during its first full setup. The start of the method is written with WriteFormLog
        /// and the end with WriteLog.
        /// </summary>
        private void frmGInvoicePharmaList1_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every method in this class builds its error text the same way: the form name,
                // the method name from reflection, the exception message and its Source. The text
                // is shown to the user and then written to the exception log, and the method
                // returns without rethrowing.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + (" Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report chooser and the sort order. The "-------------" rows are ordinary items
        /// that act as visual separators, so they can be selected like any other entry.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Challan-Double");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Packing Slip-Double");
                cmbPrintList.Items.Add("Packing Slip-Triplicate");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Invoice Trasport");
                cmbPrintList.Items.Add("Challan Trasport");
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
                // The default report comes from the Invoice section of the company ini file. When
                // the key is absent, "Invoice" is used.
                string strDefaultrReport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strDefaultrReport;
                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // Sort order starts at the first item, "Date".
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + (" Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Only "T" or "F" in the ini file changes the checkbox. An empty value (the default when
        /// the key is missing) or any other text leaves the state set in the designer.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrintPreview;
                strPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + (" Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Binds the sales-account combo with an extra first row named ---ALL--- whose id is "0".
        /// Fill_InviceGridView parses that id into SalesId, so choosing ---ALL--- sends 0.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                System.Data.DataTable dt;
                dt = new System.Data.DataTable();
                int index = 0;
                // A row is added before the read so that row 0 can be overwritten as the ---ALL---
                // entry. If the table has no rows after the read, indexing row 0 throws before the
                // count check, and the catch shows the error.
                dt.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);
                dt.Rows[0]["am_accname"] = "---ALL---";
                dt.Rows[0]["am_accid"] = "0";
                if (dt.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dt;
                }
                // Index 0 selects the ---ALL--- entry.
                cmbsales.SelectedIndex = index;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + (" Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every time the form gains focus, including when the user returns from the edit
        /// form. There are three paths: refresh one edited row, run the full first-time setup, or
        /// just re-run the query.
        /// </summary>
        private void frmGInvoicePharmaList1_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;

                // btnEdit_Click leaves GvId and intRow set when it opens the edit form. On return,
                // only that row is refreshed and both values are cleared. The early return also
                // skips the context-menu rebuild below.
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
                    // With UpdateAFlag "T", the first activation builds every combo, default and
                    // period from the ini file. Later activations, or any other value, only re-run
                    // the query with the current filters; any other value is then reset to "T".
                    if (UpdateAFlag == "T" && !blnSetupDone)
                    {
                        // Theme, rights and AddColumns must run before Fill_InviceGridView,
                        // because the grid does not generate its own columns when the table is
                        // bound.
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        AddColumns();

                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        // The default of Customer makes Fill_InviceGridView put the picker's id
                        // into CustId and zero HasteId.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();

                        this.CancelButton = this.btnCancel;

                        //Date Period
                        string strPeriod;
                        strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        int PeriodDays;
                        // PeriodDays defaults to 7. A non-numeric ini value makes int.Parse throw,
                        // which ends setup in the catch and leaves blnSetupDone false.
                        PeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                        // With "M", both dates start at today, and the control is left in
                        // MONTHWISE mode.
                        if (strPeriod == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string strMonth;
                            string strYear;
                            int strDay;
                            strMonth = System.DateTime.Now.Month.ToString();
                            strYear = System.DateTime.Now.Year.ToString();
                            strDay = System.DateTime.Now.Day;

                            string strFromDate;
                            // Day 20 with 7 period days gives a From day of 13 in the current
                            // month. Day 5, or a day equal to PeriodDays, gives day 01. So the
                            // default range never reaches into the previous month. The "d/M/yyyy"
                            // pattern accepts day and month numbers without padding.
                            if (strDay > PeriodDays)
                                strFromDate = ((strDay - PeriodDays) + "/" + strMonth + "/" + strYear);
                            else
                                strFromDate = ("01/" + strMonth + "/" + strYear);
                            amPeriod.FromDate = DateTime.ParseExact(strFromDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }

                        cmbCashCredit.Items.Clear();

                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Items.Add("UPI Sale");
                        // Each combo below starts on its first item. Fill_InviceGridView maps that
                        // item to an empty filter value, meaning no restriction.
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

                        // Must run before Fill_InviceGridView, which calls
                        // SelectedValue.ToString() on this combo. An unbound combo would throw
                        // there.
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

                        cmbRegisterd.Items.Clear();
                        cmbRegisterd.Items.Add("--ALL--");
                        cmbRegisterd.Items.Add("Registered");
                        cmbRegisterd.Items.Add("UnRegistered");
                        cmbRegisterd.Items.Add("Composition");
                        cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                        // The first query runs only after every combo has its default. The
                        // print-preview state is read afterwards, and blnSetupDone is set last.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                        blnSetupDone = true;
                    }
                    else
                    {
                        // A value other than "T" is consumed by one plain re-query and then reset.
                        // The full setup still will not run again once blnSetupDone is true.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }

                rdall.Checked = true;
                amPeriod.Focus();
                // The second period control stays hidden, but its dates are still copied into
                // RFromDate and RToDate on every query.
                amisysPeriod1.Visible = false;
                // The context menu lives in a global object. It is cleared before the items are
                // added so that repeated activations do not stack duplicate entries. Each item is
                // wired to this form's handlers before the menu is attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, btnPrintNew_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + (" Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter in a fixed order, then calls FillGV.
        /// Parse errors in the payment days, invoice number or amount boxes throw to the catch, so
        /// the grid keeps its previous rows. When From exceeds To in the amount boxes, the method
        /// returns early after showing a message.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime dtFromDate, dtToDate;
                int PamentDays;
                // When last-year mode is on and the period is not DATEWISE, GET_Date replaces both
                // dates with the financial-year bounds. The dates are written back into amPeriod,
                // so the control shows them and the code below reads them.
                if (chkshowLastyer.Checked == true)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        // These assignments only satisfy definite assignment for the ref
                        // arguments. GET_Date overwrites both values before it reads them.
                        dtFromDate = amPeriod.FromDate;
                        dtToDate = amPeriod.ToDate;
                        GET_Date(ref dtFromDate, ref dtToDate);
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            PamentDays = int.Parse(txtPaymentDays.Text.ToString());
                            dtToDate = dtpDueDate.Value;
                            // The To date becomes the due date minus the payment days. For
                            // example, 10 days before a due date on the 30th gives the 20th.
                            dtToDate = dtToDate.AddDays(-(PamentDays));
                        }
                        amPeriod.FromDate = dtFromDate;
                        amPeriod.ToDate = dtToDate;
                    }
                }

                DateTime strStartDate = amPeriod.FromDate;
                // strSDate and strEDate keep the period's own dates as yyyy-MM-dd text. strEDate
                // is taken before the payment-days adjustment below, so it can differ from
                // ObjInvoiceFilter.ToDate.
                strSDate = strStartDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = strStartDate;

                DateTime strEndDate = amPeriod.ToDate;
                
                strEDate = strEndDate.ToString("yyyy-MM-dd");
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    PamentDays = int.Parse(txtPaymentDays.Text.ToString());
                    strEndDate = dtpDueDate.Value;
                    strEndDate = strEndDate.AddDays(-(PamentDays));
                }
                ObjInvoiceFilter.ToDate = strEndDate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // The text "User" means no user is chosen, which sends UserId 0. Any other text
                // casts SelectedItem to AmisysItem, which throws if nothing is selected.
                if (CmbUser.Text != "User")
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                else
                    ObjInvoiceFilter.UserId = 0;

                if (txtCity.Text != "")
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                else
                    ObjInvoiceFilter.City = "";


                string strInvoiceNo;
                string strStartNum = "0";
                string strEndNum = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string txt = txtInvoiceNo.Text.ToString();
                    // Parses a range typed as start-end. "12-40" gives 12 to 40, and "40-12" is
                    // swapped to the same pair. "-40" leaves the start at "0". "12-" leaves the
                    // end at "0", so the swap turns it into 0 to 12. A single number such as "25"
                    // gives 25 to 25. Each bound goes through GetInvoiceNumber, and the raw text
                    // is kept in InvoiceNo.
                    if (txt.Contains("-"))
                    {
                        int li = txt.Length;
                        int i = txt.IndexOf("-");
                        if (i > 0) strStartNum = txt.Substring(0, i);
                        if (li != i + 1) strEndNum = txt.Substring(i + 1);
                        string Temp = "";
                        if (long.Parse(strStartNum) > int.Parse(strEndNum))
                        {
                            Temp = strStartNum;
                            strStartNum = strEndNum;
                            strEndNum = Temp;
                        }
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
                    strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }

                // The id that matches the chosen filter type is set and the other id is
                // cleared.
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

                // The combo's display text, such as "Paid Bills", is passed as BillType unchanged.
                // Only the first item is mapped to "".
                if (cmbPaidType.Text == "----All Bills----")
                    ObjInvoiceFilter.BillType = "";
                else
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();

                // As with BillType, the display text is passed as GstInvoiceType, and "--ALL--"
                // becomes "".
                if (cmbRegisterd.Text == "--ALL--")
                    ObjInvoiceFilter.GstInvoiceType = "";
                else
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();

                // An amount of -1 means no bound. A lone "." in either box clears that side. When
                // From is greater than To, a message is shown and the grid is not filled.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = txtAmountFrom.Text == "." ? -1 : Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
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

                // The block above has already returned when From exceeds To. So for two numbers
                // this block always reaches the assignment, including equal amounts. With only a
                // To value, it is used alone and AmountFrom stays -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = txtAmountTo.Text == "." ? -1 : Convert.ToDouble(txtAmountTo.Text.ToString());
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

                
                // Parses the bound account id. The ---ALL--- row added by fill_comboSales1 gives
                // 0.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                if (txtDeliveryBy.Text.Length > 0)
                {
                    ObjInvoiceFilter.DeliveryBy = txtDeliveryBy.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.DeliveryBy = "";
                }

                // The comparison ignores case. "UPI Sale" passes the combo text unchanged, and
                // "Cash/Credit" or any other text clears the filter.
                if (this.cmbCashCredit.Text.ToLower() == "cash")
                    ObjInvoiceFilter.CashCredit = "Cash";
                else if (this.cmbCashCredit.Text.ToLower() == "credit")
                    ObjInvoiceFilter.CashCredit = "Credit";
                else if (this.cmbCashCredit.Text.ToLower() == "upi sale")
                    ObjInvoiceFilter.CashCredit = this.cmbCashCredit.Text.ToString();
                else
                    ObjInvoiceFilter.CashCredit = "";
                // Every query replaces the grid rows, so the select-all box is reset to match.
                chkSelectAll.Checked = false;

                // Maps the challan combo to "Y", "N", or "" for all.
                if (this.cmbyesno.Text == "Received Challan")
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                else if (this.cmbyesno.Text == "Not Received")
                    ObjInvoiceFilter.ChallanRcvd = "N";
                else
                    ObjInvoiceFilter.ChallanRcvd = "";

                if (checkBox1.Checked == true)
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                else
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";



                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;
                // The month selection goes in as the period control's MonthName and MonthId. The
                // commission account comes from the global settings.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName.ToString();
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + (" Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Used as an out pair: both values are first set from amPeriod, so whatever the caller
        /// passed in is ignored. The method has no catch of its own, so a parse error goes to the
        /// caller's handler. With the default "F", int.Parse throws when the Year key is missing.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;

            if (chkshowLastyer.Checked == true)
            {
                int YearClsing;
                YearClsing = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                // A Year value of 1 keeps the period's own dates.
                if (YearClsing == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string strMonth;
                    string strYear;
                    strMonth = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    strYear = Program.CurrentYear;
                    // The start year is the first four characters of Year1. The end year is
                    // characters 5 to 8 of CurrentYear, which fits a four-digit year, one
                    // separator and a second four-digit year. The result runs from 1 April of the
                    // first year to 31 March of the second. A shorter string makes Substring
                    // throw.
                    strMonth = strMonth.Substring(0, 4);
                    strYear = strYear.Substring(5, 4);
                    dtF = Convert.ToDateTime(strMonth + "-04-01");
                    dtT = Convert.ToDateTime(strYear + "-03-31");
                }
            }

        }

        /// <summary>
        /// Rebuilds the grid columns from the list layout stored under the "DBSalesGInvoiceList"
        /// key. With AutoGenerateColumns off, binding a table fills only these columns.
        /// btnEdit_Click reads IM_Id, AgentCommId and IM_StrInvNo by name, so those columns must be
        /// among them or the lookup throws.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Allowing added rows gives the grid a trailing empty row. btnEdit_Click skips
                // that row by comparing against Rows.Count - 1.
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + (" Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same rule as the print-preview checkbox. Only "T" or "F" in the ini file changes the
        /// state.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {

                string strWithAddress;
                strWithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (strWithAddress.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (strWithAddress.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + (" Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Styles the grid by fixed column positions 0 to 4. A grid with fewer than five columns
        /// throws, and the catch shows the message.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + (" Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// There are two ways to choose the invoice. When CurrentRowFlag is "T",
        /// Get_Selected_Invoices counts the marked rows into MRow and sets GvId, and exactly one
        /// mark is required. Otherwise the current row is used, and its index and IM_Id are stored
        /// in intRow and GvId. The row then has to pass four checks in order before the edit form
        /// opens.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int MRow = 0;
                string strInvoiceNo;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref MRow, ref GvId);
                    if (MRow > 1 || MRow == 0)
                    {
                        // After the warning, every mark in column 0 is cleared, so the user starts
                        // the selection again.
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
                    else if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                }

                // Compares the colors' text. Only a back color set as the named LightYellow gives
                // the same string; an equal ARGB value set another way prints differently and will
                // not match.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A non-zero agent commission id blocks editing. An empty cell gives "" and makes
                // Convert.ToInt64 throw into the catch.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                bool blnFound;
                blnFound = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (blnFound == true)
                {
                    DialogResult dlgres = MessageBox.Show("Amount Received against this bill." + Environment.NewLine
                                                          + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering Yes continues to the edit and No cancels it, as the question reads.
                    // Check this before changing the branch.
                    if (dlgres == DialogResult.Yes)
                    {

                    }
                    else
                        return;
                }

                // A true result blocks the edit outright and sends the user to the other invoice
                // list, unlike the question asked above.
                blnFound = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (blnFound == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The invoice number is used only in the log line below.
                strInvoiceNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvoiceNo);
                // GvId and intRow stay set after the edit form opens. The next Activated event on
                // this form then refreshes just that row. The edit form is shown under the same
                // MDI parent and is then loaded with the invoice's data.
                frmGInvoicePharmaNew1 objfrm = new frmGInvoicePharmaNew1();
                objfrm.SaveFlag = "Edit";
                objfrm.Flag = "N";
                objfrm.GvId = Convert.ToInt64(GvId.ToString());
                objfrm.MdiParent = MdiParent;
                objfrm.Show();
                objfrm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + (" Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Also triggered by Esc, because setup assigns btnCancel as the form's CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + (" Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region fill

        /// <summary>
        /// The parameter hides the field of the same name, and callers pass the shared filter. A
        /// new table is created on every call, so the previous one is dropped from the grid.
        /// Set_Color_CalculateTotal runs after the binding, once the new rows are in the grid.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {

                dt = new System.Data.DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + (" Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion fill
    }
}
