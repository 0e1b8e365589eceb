/*
 * Lists invoices for a WinForms screen, with filter controls, report choices and an edit action;
 * settings come from the company INI file. Most setup happens in the Activated handler, not in
 * Load. On a full setup it fills every combo box, sets the default date range and then calls
 * Fill_InviceGridView, which copies the control values into the shared ObjInvoiceFilter and hands
 * it to FillGV. btnEdit_Click stores the chosen invoice id in GvId and opens the edit form. When
 * this form is activated again with GvId set, Update_FillGV runs and GvId is cleared. Each method
 * catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using Weldano;
using ABM_6.Reports;
using CrystalDecisions.Shared;

using ickm = ICSharpCode.SharpZipLib.Zip;
using DrawingImage = System.Drawing.Image;
using ABM6_Account;
using System.Drawing;
using IxveRix;
using ABM6_Reference;
using System.Linq;
using ExpandableGridView;
using ABM6_Voucher;
using Newtonsoft.Json;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressOrderList : Form
    {
        /// <summary>
        /// Holds designer components; stays null until the designer code assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// When "T", the next Activated runs the full control setup. Any other value makes
        /// Activated only reload the grid and set this back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object is reused for every reload. Fill_InviceGridView overwrites most fields
        /// on each pass, but a field it skips keeps its earlier value. Examples are SalesId when
        /// cmbsales has no selection, and strStartNum/strEndNum when the invoice number box is
        /// empty.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private ToolTip DescTip = new ToolTip();

        /// <summary>
        /// Activated sets this to "F" while it rebuilds the controls and back to "T" when it
        /// finishes, so it is "T" between activations.
        /// </summary>
        public string FilterFlag = "F";
        DataTable dt = new DataTable();
        /// <summary>
        /// Only builds the designer controls; all data loading waits for Activated.
        /// </summary>
        public frmInvoiceDressOrderList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and user rights only. The grid and combo boxes are filled later, in
        /// Activated.
        /// </summary>
        private void frmInvoiceDressOrderList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message names the form and method. The exception is swallowed after the box
                // is shown and the log is written, so the form stays open. The same pattern is
                // used in every handler below.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report combo with a fixed list and the order-by combo with Date/InvNo. The
        /// preselected report comes from the INI file.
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
                // Selects the first item before the INI lookup. An INI value that matches no item
                // therefore leaves "Invoice" selected.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                string Str;
                // The default "Invoice" is returned when the key is absent. The key name is
                // spelled as the INI file stores it.
                Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                // Uses exact, case-sensitive string comparison. For example, "Packing Slip"
                // matches the fourth item, while "packing slip" matches nothing.
                for (int i = 0; i < cmbPrintList.Items.Count; i++)
                {
                    if (cmbPrintList.Items[i].ToString() == Str)
                    {
                        cmbPrintList.Text = Str;
                    }
                }

                // Date is the default ordering.
                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the print-preview box from the INI file.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string Str;
                Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PrintPreview", "");
                // Only "T" or "F" change the box. The empty default for a missing key, or any
                // other text, leaves the designer's checked state as it is.
                if (Str == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Str == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Fills cmbsales from the accounts of the sales group, with an "---All---" entry whose
        /// value is 0 at the top.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> Agentlst = new List<ABM6_Account.Account>();
                // The new empty list above is replaced by the list this call returns.
                Agentlst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                // Always added, even when the group returns no accounts.
                cmbsales.Items.Add(new AmisysItem("---All---", 0L));
                if (Agentlst.Count > 0)
                {
                    for (int i = 0; i < Agentlst.Count; i++)
                    {
                        // The goods-return account belongs to the sales group but is kept out of
                        // the choices.
                        if (Agentlst[i].Id__AM_AccId == Program.oGlobal.GoodsReturnAcc)
                        {
                            continue;
                        }
                        cmbsales.Items.Add(new AmisysItem(Agentlst[i].Name__AM_AccName.ToString(), Agentlst[i].Id__AM_AccId));
                    }
                    // The text is set only when accounts were returned. With an empty list the
                    // combo holds only "---All---" and has no selection, so Fill_InviceGridView
                    // then leaves SalesId unchanged.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every time the form gains focus, and takes one of three paths. If an edit just
        /// happened, it refreshes the grid through Update_FillGV. If UpdateAFlag is "T", it does
        /// the full setup of controls and grid. Otherwise it only reloads the grid. Every path then
        /// rebuilds the shared context menu.
        /// </summary>
        private void frmInvoiceDressOrderList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // GvId is set by btnEdit_Click before the edit form opens. Coming back to this
                // form lands here. Clearing GvId afterwards stops the next activation from
                // repeating the refresh.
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
                        // Columns must exist before Fill_InviceGridView binds data to them.
                        AddColumns();

                        // The chosen text is passed on as FilterAccType in Fill_InviceGridView.
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");

                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();

                        CancelButton = btnCancel;

                        string PeriodType;
                        int PeriodDay;
                        // Period defaults to "D" and PeriodDays to 7 when the keys are missing. A
                        // non-numeric PeriodDays throws inside int.Parse, and the catch below then
                        // skips the rest of the setup.
                        PeriodType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "Period", "D");
                        PeriodDay = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PeriodDays", "7"));

                        // In "M" mode both dates start at today and the period control is switched
                        // to MONTHWISE.
                        if (PeriodType == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            // FromDate is today minus PeriodDay days, but never earlier than the
                            // first of the current month. On day 20 with 7 days, it gives day 13.
                            // On day 5, or on day 7 with 7 days, the strict ">" falls through to
                            // day 01.
                            amPeriod.Period = "DATEWISE";
                            string mn = DateTime.Now.Month.ToString(), yr = DateTime.Now.Year.ToString(); int Dy = DateTime.Now.Day;
                            string dt;
                            if (Dy > PeriodDay)
                            {
                                dt = (Dy - PeriodDay).ToString() + "/" + mn + "/" + yr;
                            }
                            else { dt = "01/" + mn + "/" + yr; }
                            // The text is built day/month/year and parsed with that exact
                            // order, so the result does not depend on the current culture.
                            amPeriod.FromDate = DateTime.ParseExact(dt, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            // ToDate keeps the current time of day, not midnight.
                            amPeriod.ToDate = DateTime.Now;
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

                        fill_comboSales();
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        cmbCommission.Items.Clear();
                        cmbCommission.Items.Add("----All Bills----");
                        cmbCommission.Items.Add("Generated");
                        cmbCommission.Items.Add("UnGenerate");
                        cmbCommission.Text = cmbCommission.Items[0].ToString();
                        // Called only after every combo above is filled, because it reads
                        // cmbPaidType, cmbCommission, cmbCashCredit, cmbyesno and cmbsales to
                        // build the filter.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        // Read after the grid load, so it only affects the check box and not the
                        // query.
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // The next activation will do the full setup again.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                // Reset on every activation, whichever path was taken.
                rdall.Checked = true;

                amPeriod.Focus();
                // Hidden on every activation, while Fill_InviceGridView still reads its dates.
                weldanoPeriod1.Visible = false;
                // The context strip is a single shared object on Program.oGlobal. It is cleared
                // and refilled here so that its items call this form's handlers, then attached to
                // this grid.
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
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows or hides grid rows by the back colour of cell 11. With rdwogeneomm only LightGreen
        /// rows stay, with rdgeneomm only Green rows stay, and with neither option every row is
        /// shown.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                // Stops one row short of Rows.Count. AddColumns allows user-added rows, so the
                // last row is the empty new-row placeholder, which this loop leaves alone.
                for (int i = dataGridView1.Rows.Count - 1, j = 0; j < i; j++)
                {
                    System.Drawing.Color newColor = System.Drawing.Color.LightPink;
                    if (rdwogeneomm.Checked)
                    {
                        newColor = System.Drawing.Color.LightGreen;
                    }
                    else if (rdgeneomm.Checked)
                    {
                        newColor = System.Drawing.Color.Green;
                    }
                    // LightPink serves only as the "no filter" marker here and is never compared
                    // against a cell.
                    if (newColor != System.Drawing.Color.LightPink)
                    {
                        if (dataGridView1.Rows[j].Cells[11].Style.BackColor != newColor)
                        {
                            dataGridView1.Rows[j].Visible = false;
                        }
                        else
                        {
                            dataGridView1.Rows[j].Visible = true;
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[j].Visible = true;
                    }
                }
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies each filter control into ObjInvoiceFilter, validating and converting as it goes,
        /// then calls FillGV with it. A failed amount check returns before FillGV, so the grid
        /// keeps its current rows.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // "User" is the placeholder text and means no user filter (0). Any other text
                // needs a selected AmisysItem, whose Value is taken.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                string FilterAccType = "";
                Int64 FilterAccid = 0;
                DateTime sdate = amPeriod.FromDate;
                // strSDate and strEDate keep yyyy-MM-dd text of the period dates. strEDate is
                // taken before any due-date adjustment below.
                strSDate = sdate.ToString("yyyy-MM-dd");

                ObjInvoiceFilter.FromDate = sdate;
                DateTime edate = amPeriod.ToDate;
                strEDate = edate.ToString("yyyy-MM-dd");

                int Paydays;
                // A non-zero payment-days value replaces ToDate with the due date minus that many
                // days. For example, a due date of the 30th with 10 days gives the 20th.
                // Non-numeric text throws in int.Parse and ends up in the catch.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    Paydays = int.Parse(txtPaymentDays.Text.ToString());
                    edate = dtpDueDate.Value;
                    edate = edate.AddDays(-Paydays);
                }
                ObjInvoiceFilter.ToDate = edate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                // The invoice box takes a single number or a range "a-b". Each bound is turned
                // into the stored invoice-number text by GetInvoiceNumber.
                string mStartNo = "0", mEndNo = "0", Str1;
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string NoRange = txtInvoiceNo.Text.ToString();
                    if (NoRange.Contains("-"))
                    {
                        int Len = NoRange.Length;
                        int BLen = NoRange.IndexOf("-");
                        // A missing side keeps "0". For example, "-50" gives 0 to 50, and "50-"
                        // gives 50 and 0, which the swap below turns into 0 to 50.
                        if (BLen > 0) mStartNo = NoRange.Substring(0, BLen);
                        if (Len != BLen + 1) mEndNo = NoRange.Substring(BLen + 1);
                        string Bval = "";
                        // Puts the bounds in ascending order, so "120-100" becomes 100 to 120.
                        if (Int64.Parse(mStartNo) > Int32.Parse(mEndNo))
                        {
                            Bval = mStartNo;
                            mStartNo = mEndNo;
                            mEndNo = Bval;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(mStartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(mEndNo));
                    }
                    else
                    {
                        // A single number is used as both the start and the end of the range.
                        mStartNo = txtInvoiceNo.Text;
                        mEndNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(mStartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(mEndNo));
                    }
                }
                else
                {
                    // With an empty box only InvoiceNo is cleared. strStartNum and strEndNum keep
                    // whatever the last range set.
                    Str1 = "";
                    ObjInvoiceFilter.InvoiceNo = Str1;
                }
                FilterAccType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = FilterAccType;
                // CustId is the account picked in alstFilter, and AgentId the one picked in
                // alstagent.
                FilterAccid = alstFilter.SelId;
                ObjInvoiceFilter.CustId = FilterAccid;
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
                // The "all" choice is sent as an empty BillType. Other choices are sent as their
                // display text.
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }
                // Only takes effect for non-DATEWISE periods. GET_Date then replaces the dates,
                // and the payment-days rule is applied again to the new end date.
                if (chkshowLastyer.Checked)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        DateTime DtFrom = amPeriod.FromDate;
                        DateTime DtTo = amPeriod.ToDate;
                        GET_Date(ref DtFrom, ref DtTo);

                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            Paydays = int.Parse(txtPaymentDays.Text.ToString());
                            DtTo = dtpDueDate.Value;
                            DtTo = DtTo.AddDays(-Paydays);
                        }

                        ObjInvoiceFilter.FromDate = DtFrom;
                        ObjInvoiceFilter.ToDate = DtTo;
                    }
                }

                // "T" means generated, "F" means ungenerated, and an empty flag means all bills.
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
                // -1 is the value stored when a bound is not given. With both boxes filled, a lone
                // "." in either box drops the lower bound. A lower bound above the upper one, such
                // as 500 to 100, shows a message and returns without loading.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {

                        ObjInvoiceFilter.AmountFrom = -1;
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
                    // With only one box filled, just that bound is set. For example, only "To"
                    // gives AmountFrom -1.
                    if (txtAmountFrom.Text.Length > 0)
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
                // Skipped when nothing is selected, so SalesId keeps its previous value. The
                // "---All---" entry supplies 0.
                if (cmbsales.SelectedItem != null)
                {
                    ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                }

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
                // Cleared before every reload, because the rows it would apply to are replaced.
                chkSelectAll.Checked = false;
                // Uses "Y" or "N" for received or not received challans, and an empty flag for
                // all.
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
                if (checkBox1.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }
                // The received-date range comes from weldanoPeriod1 even though Activated hides
                // it.
                ObjInvoiceFilter.RFromDate = weldanoPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = weldanoPeriod1.ToDate;
                // DateWise takes the period control's MonthName and AmiMonthId its MonthId, next
                // to the From/To dates set above.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Returns the period control's dates unchanged unless chkshowLastyer is checked and the
        /// INI Common/Year value is not 1. In that case the range becomes 1 April of the year given
        /// by Year1's first four characters, through 31 March of the year in characters 6–9 of
        /// Program.CurrentYear.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked)
            {
                // Has no try block of its own; it relies on the caller's catch. The Year key must
                // hold an integer, because its "F" default cannot be parsed.
                int YrFlag = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (YrFlag == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string Yr1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string Yr2 = Program.CurrentYear;
                    // Year1 needs at least four characters and CurrentYear at least nine. For
                    // CurrentYear text shaped "AAAA-BBBB", Substring(5, 4) yields "BBBB".
                    Yr1 = Yr1.Substring(0, 4);
                    Yr2 = Yr2.Substring(5, 4);
                    dtF = Convert.ToDateTime(Yr1 + "-04-01");
                    dtT = Convert.ToDateTime(Yr2 + "-03-31");
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the saved "DBSalesInvoiceList" layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // Turns off automatic columns, so bound data fills only the layout's columns.
                dataGridView1.AutoGenerateColumns = false;
                // Keeps a trailing new-row placeholder. The loops in FillGV_ByRadioButton and
                // btnEdit_Click skip this last row.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets ChkWithAddress from the INI file. As with print preview, only "T" or "F" change the
        /// box.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string WithAddress;
                WithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "WithAddress", "");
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When InvTypeOption is "T", the invoice-type controls are hidden. Otherwise
        /// InvoiceTypeCount entries, named InvoiceType0 onwards, are read, each as "Name,Rest".
        /// Name becomes the item text and Rest the item's string payload. Items are appended, not
        /// cleared, on each call.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string str = "InvoiceType";
                // The fixed size of 10 means an InvoiceTypeCount above 10 throws IndexOutOfRange,
                // which the catch below reports.
                string[] InvType = new string[10];
                string InvTypeCount, RateName, AccCodeStr;
                string invOptionFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (invOptionFlag.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    InvTypeCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvoiceTypeCount", "");
                    // The count is parsed again on every pass. An empty or non-numeric count
                    // throws before any item is added.
                    for (int i = 0; i < int.Parse(InvTypeCount.ToString()); i++)
                    {
                        str = "InvoiceType" + i.ToString();

                        InvType[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", str, "");
                        // Each entry must contain a comma, because IndexOf returning -1 makes
                        // Substring throw. For "Name,Rest", RateName is "Name".
                        RateName = InvType[i].Substring(0, InvType[i].IndexOf(','));
                        // The start is the comma index plus 1 and the length is the total length
                        // minus Name minus 1, so everything after the first comma is kept, commas
                        // included.
                        InvType[i] = InvType[i].Substring(InvType[i].IndexOf(',') + 1, InvType[i].Length - RateName.Length - 1);
                        AccCodeStr = InvType[i];
                        cmbInvoiceType.Items.Add(new AmisysItem(RateName, 0L, InvType[i], 0d));
                    }
                    // A count of zero leaves Items empty, so Items[0] throws.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Applies fixed widths, visibility and colours to grid columns 0 to 4. The grid needs at
        /// least five columns, or the indexer throws.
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
            catch (Exception x)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks one invoice, checks whether it may be edited, and opens it in
        /// frmInvoiceDressOrderNew. GvId is left set after the form opens, so the next Activated
        /// calls Update_FillGV.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int Count = 0;
                // Program.oGlobal.CurrentRowFlag chooses the selection mode. With "T", the rows
                // marked through Get_Selected_Invoices count, and exactly one is required.
                // Otherwise the grid's current row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref Count, ref GvId);
                    if (Count > 1 || Count == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // On a wrong count, column 0 is reset to 0 on every row before the focus
                        // returns to the grid.
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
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
                    // The last index is the new-row placeholder, which has no invoice, so it is
                    // ignored.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // The id is read by column name, so it does not depend on the column order
                        // of the saved layout.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Rows painted LightYellow in column 1 are locked. The check compares the colours'
                // string forms.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // A positive AgentCommId blocks editing.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                bool IsReceived;
                // A true result only asks for confirmation; the user may still go on.
                IsReceived = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (IsReceived)
                {
                    DialogResult dr = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No) return;
                }
                // IsReceived is reused for a different check here. A true result blocks editing
                // outright and writes the message to the log.
                IsReceived = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if(IsReceived)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";                   
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }             
                string invNo;
                invNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invNo);

                // Opens the edit form as a sibling child under the same MDI parent. Show raises
                // the new form's Load before returning, so Fill_ControlsWithData writes the data
                // after that Load has run.
                frmInvoiceDressOrderNew frmEdit = new frmInvoiceDressOrderNew();
                frmEdit.SaveFlag = "Edit";
                frmEdit.Flag = "N";
                frmEdit.EditId = Convert.ToInt64(GvId.ToString());
                frmEdit.MdiParent = this.MdiParent;
                frmEdit.Show();
                frmEdit.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception x)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + x.Message + " Source : " + x.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
