/*
 * Shows sales invoices in a filterable grid and lets the user edit one, update its LR number, or
 * print the ticked rows through a range of reports. On each activation the form either calls
 * Update_FillGV for the invoice left in GvId by an edit or LR dialog, or rebuilds its combos from
 * the company INI and reloads the grid. While the combos are being filled, FilterFlag stays "F" so
 * their change handlers do not reload too early. Fill_InviceGridView copies every filter control
 * into the shared ObjInvoiceFilter and hands it to FillGV. Print handlers collect ticked, visible
 * rows, skip the trailing new-row placeholder, and untick every row afterwards.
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
using System.Reflection;
using ABM_6.MDI;

namespace ABM_6.Forms.Invoice
{
    // The members no piece of frmInvoiceDressList holds, as its twin frmInvoiceDressOrderList has them.
    public partial class frmInvoiceDressList : Form
    {
        /// <summary>
        /// Chooses how Activated behaves. While it is "T", each activation does the full setup:
        /// theme, columns, combos, default period and grid fill. Any other value gets one lighter
        /// pass that only reloads the grid, and that pass sets the flag back to "T". The next
        /// activation is therefore a full setup again.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// A single filter object is reused for every reload, so its properties keep their last
        /// values between calls. SalesId, for example, is written only when cmbsales has a selected
        /// item; otherwise FillGV receives whatever SalesId the previous reload left there.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private ToolTip DescTip = new ToolTip();

        /// <summary>
        /// Gates the cmbsales and cmbPaidType change handlers. Activated sets it to "F" before
        /// clearing and refilling combos, so that setting their Text does not start a reload for
        /// every item. It turns it back to "T" once the grid has been filled. txtCity_TextChanged
        /// does not check this flag.
        /// </summary>
        public string FilterFlag = "F";
        DataTable dt = new DataTable();

        public frmInvoiceDressList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the 2016 theme and the current user's rights, writing start and end log lines
        /// around them. Activated repeats both steps on each full setup, so rights are applied
        /// again whenever UpdateAFlag is "T".
        /// </summary>
        private void frmInvoiceDressList_Load(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the print-choice combo with a fixed list and selects the first entry, "Invoice".
        /// It then selects the DefaultrReport value from the Invoice section of the company INI,
        /// but only if that value exactly matches one of the listed names. A misspelt INI value
        /// leaves "Invoice" selected.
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
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                string Str;
                // The loop walks every item rather than stopping at the first match. Setting Text
                // to the same string again when there is a match changes nothing.
                Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                for (int i = 0; i < cmbPrintList.Items.Count; i++)
                {
                    if (cmbPrintList.Items[i].ToString() == Str)
                    {
                        cmbPrintList.Text = Str;
                    }
                }

                // The order-by combo offers only Date and InvNo, with Date selected by default.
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
        /// Reads PrintPreview from the DBSalesInvoiceList section. Only the exact values "T" and
        /// "F" change the checkbox; any other text, including an empty one, leaves the checkbox in
        /// whatever state it already had. The print handlers read this checkbox to choose between
        /// showing a preview and printing directly.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string Str;
                Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PrintPreview", "");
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
        /// Fills cmbsales with every account in the sales group, as an AmisysItem of name and
        /// account id. The goods-return account is left out.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> Agentlst = new List<ABM6_Account.Account>();
                Agentlst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                // "---All---" carries the value 0, and Fill_InviceGridView copies that value into
                // SalesId. A value of 0 therefore stands for no sales-account filter.
                cmbsales.Items.Add(new AmisysItem("---All---", 0L));
                if (Agentlst.Count > 0)
                {
                    for (int i = 0; i < Agentlst.Count; i++)
                    {
                        // The goods-return account also belongs to the sales group but is never
                        // offered as a choice.
                        if (Agentlst[i].Id__AM_AccId == Program.oGlobal.GoodsReturnAcc)
                        {
                            continue;
                        }
                        cmbsales.Items.Add(new AmisysItem(Agentlst[i].Name__AM_AccName.ToString(), Agentlst[i].Id__AM_AccId));
                    }
                    // The first entry is selected only when the group returned at least one
                    // account. With an empty group, the combo holds just "---All---" and nothing
                    // is selected.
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
        /// Runs every time the form gains focus, including when it comes back after an edit form or
        /// dialog closes. It first checks whether an edit left a pending refresh. If not, it either
        /// does a full setup or a plain reload, depending on UpdateAFlag. It always ends by
        /// rebuilding the shared context menu and turning FilterFlag on.
        /// </summary>
        private void frmInvoiceDressList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // btnEdit_Click leaves GvId set after opening the edit form. When this form is
                // activated again with a valid intRow, Update_FillGV runs instead of a full
                // reload. GvId is then zeroed so that later activations take the normal path.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                }
                else
                {
                    // Turning the flag off before anything touches the combos stops cmbsales and
                    // cmbPaidType from reloading the grid while they are being cleared and
                    // refilled.
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // Columns must be rebuilt before any combo fill or grid load, because the
                        // fills that follow write into dataGridView1.
                        AddColumns();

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
                        // Period and PeriodDays in DBSalesInvoiceList set the default range. "M"
                        // selects month mode. Any other value starts a date range PeriodDays days
                        // back, clamped to the first day of the current month. int.Parse throws on
                        // a non-numeric PeriodDays, and the catch below reports it.
                        PeriodType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "Period", "D");
                        PeriodDay = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PeriodDays", "7"));

                        // In month mode both dates start at today. Period is written twice, and
                        // the control is left in MONTHWISE mode.
                        if (PeriodType == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            // Builds the start date as day/month/year text. For example, on the
                            // 20th with PeriodDays 7 it gives 13 of this month. On the 5th,
                            // because 5 is not greater than 7, it falls back to the 1st of this
                            // month. The range therefore never reaches back into the previous
                            // month.
                            string mn = DateTime.Now.Month.ToString(), yr = DateTime.Now.Year.ToString(); int Dy = DateTime.Now.Day;
                            string dt;
                            if (Dy > PeriodDay)
                            {
                                dt = (Dy - PeriodDay).ToString() + "/" + mn + "/" + yr;
                            }
                            else { dt = "01/" + mn + "/" + yr; }
                            // Convert.ToDateTime parses this day-first text under the current
                            // culture.
                            amPeriod.FromDate = Convert.ToDateTime(dt);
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
                        // The grid is filled while FilterFlag is still "F". The flag is switched
                        // on only after that, so selecting the default combo items does not
                        // trigger a second reload.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // The light path: UpdateAFlag returns to "T" so that the following
                        // activation does a full setup, and only the grid is reloaded now, with
                        // whatever filter values the controls hold.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                // rdall is ticked again on every activation, including the GvId refresh path.
                rdall.Checked = true;

                amPeriod.Focus();
                weldanoPeriod1.Visible = false;
                // CMenuStrip is a single menu shared through Program.oGlobal. It is cleared and
                // refilled here so that it holds only this form's commands, each wired to a
                // handler of this form, and is then attached to the grid.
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
                // Reached on every path through the method, so the change handlers are live again
                // after the GvId refresh and after the light reload.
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
        /// Hides or shows rows by the colour of cell 11, according to the radio buttons. Rows keep
        /// their data and only their Visible state changes. The print handlers skip hidden rows
        /// even when they are ticked.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                // i is fixed at Rows.Count - 1, so j stops before the last row, the new-row
                // placeholder that AllowUserToAddRows adds. With three data rows, Rows.Count is 4
                // and j runs 0 to 2.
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
                    // LightPink serves only as the "no radio choice" marker. When neither
                    // commission radio is ticked, every row is shown. Otherwise only rows whose
                    // cell 11 back colour equals LightGreen (rdwogeneomm) or Green (rdgeneomm)
                    // stay visible.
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
        /// Copies every filter control into ObjInvoiceFilter, in order, and ends by calling FillGV
        /// with it. Number and amount texts are parsed here, so bad input throws and goes to the
        /// catch, and the grid is not reloaded. A From amount above the To amount returns early
        /// with a message, also without reloading.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // While CmbUser shows its placeholder text "User", no user filter is set and
                // UserId becomes 0. Any other text is read as a selected AmisysItem.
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
                // strSDate and strEDate hold the period bounds as yyyy-MM-dd text. ToDate may be
                // moved below by the payment-days rule, but strEDate keeps the period's own end
                // date.
                DateTime sdate = amPeriod.FromDate;
                strSDate = sdate.ToString("yyyy-MM-dd");

                ObjInvoiceFilter.FromDate = sdate;
                DateTime edate = amPeriod.ToDate;
                strEDate = edate.ToString("yyyy-MM-dd");

                int Paydays;
                // A non-zero payment-days value moves the end date to the due date minus that many
                // days. For example, a due date of the 30th with 10 days sets ToDate to the 20th,
                // so only invoices old enough to be due by then are listed.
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
                string mStartNo = "0", mEndNo = "0", Str1;
                // An invoice-number filter takes either one number or a range written as
                // start-end. Both bounds are turned into invoice-number text by GetInvoiceNumber.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string NoRange = txtInvoiceNo.Text.ToString();
                    if (NoRange.Contains("-"))
                    {
                        // Splits at the first dash. A bound that is missing stays "0". For "12-5",
                        // start is 12 and end is 5, and the swap gives 5 to 12. For "-5", start
                        // stays 0. For "12-", end stays 0, so the swap gives 0 to 12. Text that is
                        // not numeric throws in Parse.
                        int Len = NoRange.Length;
                        int BLen = NoRange.IndexOf("-");
                        if (BLen > 0) mStartNo = NoRange.Substring(0, BLen);
                        if (Len != BLen + 1) mEndNo = NoRange.Substring(BLen + 1);
                        string Bval = "";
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
                        // Without a dash, the same number is used as both start and end.
                        mStartNo = txtInvoiceNo.Text;
                        mEndNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(mStartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(mEndNo));
                    }
                }
                else
                {
                    // An empty invoice-number box clears InvoiceNo, but strStartNum and strEndNum
                    // keep whatever a previous reload gave them.
                    Str1 = "";
                    ObjInvoiceFilter.InvoiceNo = Str1;
                }
                // The account filter type is the cmbFilter text, either "Customer" or "Haste". The
                // id comes from alstFilter and the agent id from alstagent, whatever the type.
                FilterAccType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = FilterAccType;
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
                // The "----All Bills----" entry maps to an empty BillType. Every other entry is
                // passed on as its display text, such as "Due Bills".
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }
                // Last-year mode applies only when the period is not DATEWISE. GET_Date may
                // replace both bounds with a whole financial-year span. The payment-days cut is
                // then applied again, because GET_Date overwrote ToDate.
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

                // Commission status becomes "T" for Generated, "F" for UnGenerate and an empty
                // string for all bills.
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
                // Amount bounds use -1 for "no bound". When both boxes are filled, a lone "." in
                // either one makes both bounds -1. A From value above To shows a message and
                // returns before FillGV. When only one box is filled, that single bound is set and
                // the other stays -1.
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
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                // AmountTo follows the same rules. The case where From is above To has already
                // returned in the block above.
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
                // Set only when something is selected, so "---All---" gives 0. With no selection,
                // SalesId keeps its previous value.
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

                // "Cash" and "Credit" pass through unchanged, and the combined "Cash/Credit" entry
                // becomes an empty string, meaning both.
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
                // Select-all is unticked before every reload so that it does not look ticked over
                // a new set of unticked rows.
                chkSelectAll.Checked = false;
                // Challan-received status maps to "Y", "N", or an empty string for --ALL--.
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
                // checkBox1 decides LastYearFlagRcvdDate, which goes to FillGV together with the
                // received-date range below.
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
                // Month name and month id are taken from amPeriod in every mode, not only in
                // MONTHWISE.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                // FillGV receives the shared filter object, so every field set above, and any left
                // from earlier reloads, is visible to it.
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
        /// Returns the amPeriod bounds unchanged unless chkshowLastyer is ticked. In that case the
        /// Year key of the Common section decides. A value of 1 keeps the period, and any other
        /// number widens the range to span financial years. There is no try here, so parse errors
        /// reach the caller's catch.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked)
            {
                // int.Parse throws when Year is not a number, and Fill_InviceGridView's catch
                // reports it.
                int YrFlag = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (YrFlag == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    // The start year is the first four characters of Year1. The end year is the
                    // four characters from index 5 of Program.CurrentYear, which is the second
                    // year when that text holds two four-digit years joined by one character. The
                    // range then runs from 1 April of the start year to 31 March of the end year.
                    string Yr1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string Yr2 = Program.CurrentYear;
                    Yr1 = Yr1.Substring(0, 4);
                    Yr2 = Yr2.Substring(5, 4);
                    dtF = Convert.ToDateTime(Yr1 + "-04-01");
                    dtT = Convert.ToDateTime(Yr2 + "-03-31");
                }
            }
        }

        /// <summary>
        /// Clears all columns and rebuilds them from the saved "DBSalesInvoiceList" grid layout,
        /// with full-row selection and no user deletes. Columns are not generated from data.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Keeping user row-adding on makes the grid end with a new-row placeholder. This
                // is why the loops stop at Rows.Count - 1 and why the edit and LR handlers refuse
                // the last row.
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
        /// Sets ChkWithAddress from WithAddress in DBSalesInvoiceList. Only "T" or "F" change it.
        /// The print methods turn this checkbox into the HeaderVisible report parameter, Y or N.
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
        /// Either hides the invoice-type combo or fills it from numbered INI entries. Each entry is
        /// a name, a comma, and a value. The combo shows the name and keeps the value in the item.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string str = "InvoiceType";
                string[] InvType = new string[10];
                string InvTypeCount, RateName, AccCodeStr;
                // When InvTypeOption is "T", the label and combo are hidden and nothing is loaded.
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
                    // Reads InvoiceType0 up to InvoiceType(n-1), where n is InvoiceTypeCount. The
                    // array has ten slots, so a count above ten throws once i reaches 10, and
                    // entries without a comma throw in Substring. Both cases end in the catch.
                    for (int i = 0; i < int.Parse(InvTypeCount.ToString()); i++)
                    {
                        str = "InvoiceType" + i.ToString();

                        InvType[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", str, "");
                        // The entry is split at its first comma. For "Retail,101", RateName is
                        // "Retail" and the second Substring takes 10 - 6 - 1 = 3 characters
                        // starting after the comma, giving "101".
                        RateName = InvType[i].Substring(0, InvType[i].IndexOf(','));
                        InvType[i] = InvType[i].Substring(InvType[i].IndexOf(',') + 1, InvType[i].Length - RateName.Length - 1);
                        AccCodeStr = InvType[i];
                        cmbInvoiceType.Items.Add(new AmisysItem(RateName, 0L, InvType[i], 0d));
                    }
                    // With a count of zero, Items[0] throws and the catch shows the error.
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
        /// Styles the grid: a 3D border, fixed widths for columns 0 and 2, columns 1 to 4 shown,
        /// white rows alternating with pink, and blue selection. It indexes columns 0 to 4
        /// directly, so a layout with fewer columns throws into the catch.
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
        /// Opens the chosen invoice in the edit form after several checks that can stop the edit.
        /// GvId is left set when the form opens, and the next Activated uses it to refresh this
        /// list.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int Count = 0;
                // CurrentRowFlag chooses how the row is picked. With "T", the ticked checkboxes
                // decide, and Get_Selected_Invoices returns the count and the id.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref Count, ref GvId);
                    // Exactly one ticked row is needed. With none or several, all ticks are
                    // cleared and focus returns to column 0 of the current row.
                    if (Count > 1 || Count == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
                    // Otherwise the current row is used, unless it is the new-row placeholder. In
                    // that case, and when there is no current row, the method returns without a
                    // message.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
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
                // Rows whose second cell is painted LightYellow are refused. btnInvoiceList1_Click
                // treats the same colour as marking reference rows.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // An invoice whose IM_CommId is above zero already has commission generated and
                // cannot be edited here.
                if (Convert.ToInt64(dataGridView1["IM_CommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                bool IsReceived;
                // When Validate_InvoiceEdit reports true, the user is warned that money was
                // received against the bill and can still choose to edit. Answering No ends the
                // method.
                IsReceived = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (IsReceived)
                {
                    DialogResult dr = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No) return;
                }
                // When Validate_InvoiceDelete_NotGST reports true, the invoice must be changed
                // from the GST invoice list instead. The warning is shown and logged, and the edit
                // form never opens.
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

                // The edit form opens in edit mode inside the same MDI parent and is not modal.
                // This method returns at once, and the refresh happens when this list is activated
                // again.
                frmInvoiceDressNew frmEdit = new frmInvoiceDressNew();
                frmEdit.SaveFlag = "Edit";
                frmEdit.Flag = "N";
                frmEdit.GvId = Convert.ToInt64(GvId.ToString());
                frmEdit.MdiParent = this.MdiParent;
                frmEdit.Show();
                // The controls are filled after Show, so the edit form already exists and is on
                // screen when its data is loaded.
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

        /// <summary>
        /// Writes 1 or 0 into the checkbox column of every row except the trailing placeholder.
        /// </summary>
        private void chkSelectAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                int totalRecs;
                if (chkSelectAll.Checked == true)
                {
                    totalRecs = dataGridView1.Rows.Count;
                    for (int i = 0; i < totalRecs - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    totalRecs = dataGridView1.Rows.Count;
                    for (int i = 0; i < totalRecs - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }

            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR-number dialog for the current row, then calls Update_FillGV. The
        /// placeholder row is ignored.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;
                // The last grid row is the new-row placeholder; when it is current, the dialog is
                // not opened.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // ShowDialog blocks, so the refresh below runs only after the dialog closes.
                frmUpdateLRNo frmLRNo = new frmUpdateLRNo();
                frmLRNo.SaveFlag = "Edit";
                frmLRNo.Flag = "N";
                frmLRNo.ItemId =  Convert.ToInt64(GvId.ToString());
                frmLRNo.ShowDialog();
                Update_FillGV();
                // GvId is zeroed because the refresh has already been done here. Leaving it set
                // would make the next Activated call Update_FillGV again.
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Pressing Enter in the account list moves focus to the next control, the same as Tab.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key in the transport box opens the keyword picker for group 12, and the chosen text
        /// replaces the box's contents. Focus then moves on with Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string txtb = txtTransport.Text.ToString();
                AmisysItem ST;
                frmList F = new frmList();
                F.strKeyCode = "Transport";
                F.Text = "Transport";
                F.intKeyNo = 12;

                // Key values 65 to 90 are the letter keys A to Z. The pressed letter is passed to
                // the picker as its starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    F.InputText = e.KeyCode.ToString();

                List<ABM6_Item.Keyword> lstN = new List<ABM6_Item.Keyword>();
                // Each keyword becomes an AmisysItem holding its text and group number, and the
                // list is handed to the picker.
                lstN = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < lstN.Count; i++)
                {
                    Myitems.Add(new AmisysItem(lstN[i].KeyValue__Z_KeyValue, lstN[i].GrpNo__Z_GrpNo));
                }

                F.Myitems = Myitems;
                // The picker is placed relative to the gbWork group box, 225 pixels to the right
                // and 5 pixels up, at a size of 300 by 350.
                F.X_Axis = gbWork.Location.X + 225;
                F.Y_Axis = gbWork.Location.Y - 5;
                F.W_Width = 300;
                F.H_Height = 350;
                // Tells the picker whether Enter opened it, as opposed to a letter or another key.
                if (e.KeyCode == Keys.Return)
                    F.EnterKeyPressed = true;
                else
                    F.EnterKeyPressed = false;

                F.ShowDialog();

                // The picker's selected item supplies the new transport text after the modal
                // dialog closes.
                ST = F.SelItem;
                txtTransport.Text = ST.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Enter anywhere on the form that reaches this handler reloads the grid with the current
        /// filters.
        /// </summary>
        private void frmInvoiceDressList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hands the printing to Read_InvoiceData_ToPrint with the InvoiceList choice, then unticks
        /// select-all and every row, including the placeholder.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int rw = 0; rw < rows; rw++)
                {
                    dataGridView1[0, rw].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This function is used to print invoice list
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                // Prints the ticked invoices with InvoiceListNew.rpt. The id text from
                // Get_Selected_Invoices is loaded into the report invoice table, and the machine
                // id is the report's first parameter.
                int rows = dataGridView1.Rows.Count;
                string RptFile = "";
                List<long> ids = new List<long>();
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;
                string strIds = "";
                int cnt = 0;
                // Get_Selected_Invoices returns the ticked ids as text and puts their count in
                // cnt. When nothing is ticked, the user is told and nothing is cleared or printed.
                strIds = Get_Selected_Invoices(ref cnt);

                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The report table is cleared before the selection is inserted, so the report
                // reads only this run's rows.
                int Rslt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Rslt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);

                ABM_6.Reports.Master.rptViewerCustomer F = new ABM_6.Reports.Master.rptViewerCustomer();
                F.ReportName = "InvoiceListNew.rpt";
                RptFile = "InvoiceListNew.rpt";
                F.ReportPath = Program.oGlobal.RptPath;
                F.ParameterFieldCount = 3;
                string[] array = new string[10];
                array[0] = Program.oGlobal.MacId.ToString();
                // With preview unticked, the report goes straight to the printer using the same
                // file, path, parameter count and machine id. With preview ticked, the viewer form
                // shows it.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptFile, Program.oGlobal.RptPath, 3, array);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    F.item[0] = Program.oGlobal.MacId.ToString();
                    F.Show();
                }
                // After printing, select-all and every row's tick are cleared so that the next
                // action starts with nothing selected.
                int rowss = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int rw = 0; rw < rowss; rw++)
                {
                    dataGridView1[0, rw].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This function is used to print invoice list with Details
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "";
                string strIds1 = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                // Prints the ticked, visible rows in two groups, main invoices and reference
                // entries, each with its own report. The id arrays have one slot per data row,
                // excluding the placeholder, which bounds how many rows either group can hold.
                int rws = dataGridView1.Rows.Count - 1;
                int cnt = 0;
                int cnt1 = 0;
                long[] id = new long[rws];
                long[] id1 = new long[rws];

                for (int rw = 0; rw < dataGridView1.Rows.Count; rw++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, rw].Value) == true)
                    {
                        long sid = 0;
                        if (dataGridView1.Rows[rw].Visible == true)
                        {
                            // A row counts as a reference entry when column 5 holds the text
                            // "reference". Every other ticked, visible row goes to the main list.
                            if (dataGridView1[5, rw].Value != null && dataGridView1[5, rw].Value.ToString() == "reference")
                            {
                                sid = long.Parse(dataGridView1["IM_Id", rw].Value.ToString());
                                strIds1 = strIds1 + sid.ToString() + ",";
                                id1[cnt1] = sid;
                                cnt1++;
                            }
                            else
                            {
                                sid = long.Parse(dataGridView1["IM_Id", rw].Value.ToString());
                                strIds = strIds + sid.ToString() + ",";
                                id[cnt] = sid;
                                cnt++;
                            }
                        }
                    }
                }


                // The method ends with a message only when both groups are empty. One group alone
                // is enough to print.
                if (cnt <= 0 && cnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Ids are built with a trailing comma, which is removed here. Ticked ids 5 and 9
                // give "5,9," and then "5,9".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }

                // ChkWithAddress becomes HeaderVisible Y or N, and chkWithPymtDays becomes
                // PymtDaysFlag Y or N.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                string PymtDaysFlag1 = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PymtDaysFlag1 = "Y";
                }
                else
                {
                    PymtDaysFlag1 = "N";
                }

                string RptFileName1 = "";
                string RptFileName2 = "";

                // These defaults apply to any print choice not matched below, such as "Invoice".
                // Choices that set only the first file, such as "Till Date Cust Due List", keep
                // OPReferenceList1.rpt as the file for the reference group.
                RptFileName1 = "rptInvoiceList.rpt";
                RptFileName2 = "OPReferenceList1.rpt";


                // Each print choice picks a main report file and a reference report file. "Agent
                // Comm OutStanding" and "Agent Comm Summary" use the same file for both groups.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    RptFileName1 = "rptCustomerWiseSummary.rpt";
                    RptFileName2 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    RptFileName1 = "rptAgentWiseSummary.rpt";
                    RptFileName2 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    RptFileName1 = "rptCustDueList.rpt";
                    RptFileName2 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    RptFileName1 = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    RptFileName1 = "rptCustDueListL.rpt";
                    RptFileName2 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    RptFileName1 = "rptAgentWiseDueList.rpt";
                    RptFileName2 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    RptFileName1 = "AgentCustSummary1.rpt";
                    RptFileName2 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    RptFileName1 = "AgentSummary1.rpt";
                    RptFileName2 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    RptFileName1 = "AgentCommOutStanding.rpt";
                    RptFileName2 = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    RptFileName1 = "CommissionBillSummary.rpt";
                    RptFileName2 = "CommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    RptFileName1 = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    RptFileName1 = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    RptFileName1 = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    RptFileName1 = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    RptFileName1 = "CommissionBillSummary.rpt";
                    RptFileName2 = "CommissionBillSummary.rpt";
                }
                // The header text shows the period bounds in the current culture's short date
                // format.
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                ABM_6.Reports.Master.rptViewer F = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                // The main report is shown only when main rows were ticked. It receives the ids as
                // strIds1 together with the flags, header, period end date and several account and
                // group ids.
                if (strIds.Length > 0)
                {
                    F.ReportName = RptFileName1;
                    F.ReportPath = Program.oGlobal.RptPath;
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag1, 0));
                    // OrderBy is always passed as "D", and HeaderName is always "CUSTOMER DUE
                    // LIST", whatever the print choice.
                    ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ParameterList.Add(new AmisysItem("Header", 0, Header, 0));
                    string todate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    ParameterList.Add(new AmisysItem("Todate", 0, todate.ToString(), 0));
                    string HeaderName = "CUSTOMER DUE LIST";
                    ParameterList.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));
                    string BankIds = "";
                    // BankAccIds comes from GetIds called with the bank and cash group numbers
                    // joined by a comma.
                    BankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    ParameterList.Add(new AmisysItem("BankAccIds", 0, BankIds, 0));
                    ParameterList.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    ParameterList.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    ParameterList.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    ParameterList.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    ParameterList.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    ParameterList.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                    F.ParameterList = ParameterList;
                    F.Show();
                }
                //Reference
                if (strIds1.Length > 0)
                {
                    // A second, separate viewer shows the reference report, with only the address
                    // flag, the reference ids and the current year.
                    F = new ABM_6.Reports.Master.rptViewer();
                    F.ReportName = RptFileName2;
                    F.ReportPath = Program.oGlobal.RptPath;
                    ParameterList = new List<AmisysItem>();                   
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    F.ParameterList = ParameterList;
                    F.Show();
                }

                // Select-all and every row's tick are cleared after both reports are shown.
                chkSelectAll.Checked = false;
                for (int rw = 0; rw < dataGridView1.Rows.Count; rw++)
                {
                    dataGridView1[0, rw].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints ticked, visible rows in one report. The rows are split by column 5 into reference
        /// and other entries, and both id arrays are also handed to the viewer.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds = "";
                string strIds1 = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int rws = dataGridView1.Rows.Count - 1;
                int cnt = 0;
                int cnt1 = 0;
                long[] id = new long[rws];
                long[] id1 = new long[rws];

                // Reference rows are added to strIds and id1, and all other rows to strIds1 and
                // id. The report receives strIds under the parameter name strIds1.
                for (int rw = 0; rw < dataGridView1.Rows.Count; rw++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, rw].Value) == true)
                    {
                        long sid = 0;
                        if (dataGridView1.Rows[rw].Visible == true)
                        {
                            if (dataGridView1[5, rw].Value != null && dataGridView1[5, rw].Value.ToString() == "reference")
                            {
                                sid = long.Parse(dataGridView1["IM_Id", rw].Value.ToString());
                                id1[cnt1] = sid;
                                strIds = strIds + sid.ToString() + ",";
                                cnt1++;
                            }
                            else
                            {
                                sid = long.Parse(dataGridView1["IM_Id", rw].Value.ToString());
                                id[cnt] = sid;
                                strIds1 = strIds1 + sid.ToString() + ",";
                                cnt++;
                            }
                        }
                    }
                }

                if (cnt <= 0 && cnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // An empty group becomes "0" instead of an empty string, so the id-list parameter
                // always has a value.
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                else
                {
                    strIds1 = "0";
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "0";
                }

                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }

                // The report file is rptInvoiceList.rpt, except for the two summary print choices.
                ABM_6.Reports.Master.rptViewer F = new ABM_6.Reports.Master.rptViewer();

                F.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    F.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    F.ReportName = "rptAgentWiseSummary.rpt";

                }
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                F.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
              
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParameterList.Add(new AmisysItem("Header", 0, Header, 0));

                F.ParameterList = ParameterList;
                // Both id arrays keep trailing zero slots beyond the rows actually collected.
                F.intid = id;
                F.intRefid = id1;
                F.Show();
                chkSelectAll.Checked = false;
                for (int rw = 0; rw < dataGridView1.Rows.Count; rw++)
                {
                    dataGridView1[0, rw].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the ticked, visible rows into the report invoice table and prints them. Reference
        /// rows, marked by a LightYellow second cell, go first through their own insert when
        /// chkShowreference is ticked. All other rows follow through the normal insert.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {

                int rows = dataGridView1.Rows.Count;
                string RptFileName = "";
                string strIds = "";
                List<long> ids = new List<long>();
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;
                // The table is cleared before checking whether anything is ticked, so the clear
                // runs even when the method later stops with a message.
                int Rslt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                int cnt = 0;
                strIds = "";
                int rw;
                long id;
                // Reference rows are inserted only when chkShowreference is ticked. Otherwise they
                // are left out of the report.
                if (chkShowreference.Checked == true)
                {
                    for (rw = 0; rw < rows; rw++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, rw].Value) == true)
                        {
                            id = 0;
                            if (dataGridView1[1, rw].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[rw].Visible == true)
                                {
                                    id = long.Parse(dataGridView1["IM_Id", rw].Value.ToString());
                                    strIds = strIds + id.ToString() + ",";
                                    cnt = cnt + 1;
                                }
                            }
                        }
                    }
                    if (cnt > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        Rslt = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }

                }
                // strIds is reset here, but cnt is not, so the final count covers both passes.
                strIds = "";
                for (rw = 0; rw < rows; rw++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, rw].Value) == true)
                    {
                        id = 0;
                        if (dataGridView1[1, rw].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[rw].Visible == true)
                            {
                                id = long.Parse(dataGridView1["IM_Id", rw].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                cnt = cnt + 1;
                            }
                        }
                    }
                }


                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    Rslt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }

                // The selection check comes after the inserts. Ticked reference rows alone count
                // as a selection.
                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                ABM_6.Reports.Master.rptViewerCustomer F = new ABM_6.Reports.Master.rptViewerCustomer();
                // "Cust Due List" prints InvoiceList.rpt, and every other choice prints
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    F.ReportName = "InvoiceList.rpt";
                    RptFileName = "InvoiceList.rpt";
                }
                else
                {
                    F.ReportName = "CustWiseInvoiceList.rpt";
                    RptFileName = "CustWiseInvoiceList.rpt";
                }
                F.ReportPath = Program.oGlobal.RptPath;
                F.ParameterFieldCount = 3;
                string[] ar = new string[10];
                ar[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptFileName, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    F.item[0] = Program.oGlobal.MacId.ToString();
                    F.Show();
                }
                int rows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (rw = 0; rw < rows1; rw++)
                {
                    dataGridView1[0, rw].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices as a sales register, refilling the report table first, using
        /// the same preview or direct-print choice as the other list reports.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string txtFileName1 = "";
                string RptFile = "";
                List<long> ids = new List<long>();
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;

                string x = "";
                int cnt = 0;

                // Get_Selected_Invoices supplies both the id text and the count, and the method
                // stops when the count is zero.
                x = Get_Selected_Invoices(ref cnt);

                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int rownew = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                txtFileName1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                // Originaldup is set to "Original" before the insert.
                Originaldup = "Original";
                rownew = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(x);
                ABM_6.Reports.Master.rptViewerCustomer F = new ABM_6.Reports.Master.rptViewerCustomer();
                F.ReportName = "SalesRegister.rpt";
                RptFile = "SalesRegister.rpt";
                F.ReportPath = Program.oGlobal.RptPath;
                F.ParameterFieldCount = 3;
                string[] array = new string[10];
                array[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptFile, Program.oGlobal.RptPath, 3, array);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    F.item[0] = Program.oGlobal.MacId.ToString();
                    F.Show();
                }
                int rows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int rw = 0; rw < rows1; rw++)
                {
                    dataGridView1[0, rw].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the sales account reloads the grid, but only while FilterFlag is "T".
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report table with due data for one account and always shows the
        /// CustomerDueList.rpt preview. Ticked rows play no part in it.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strModuleNo = "";
                long id = 0;
                int rownw = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // A Customer filter sends "C" with the customer list's id. Any other filter sends
                // "A" with the agent list's id.
                if (cmbFilter.Text == "Customer")
                {
                    strModuleNo = "C";
                    id = alstFilter.SelId;
                }
                else
                {
                    strModuleNo = "A";
                    id = alstagent.SelId;
                }
                // The due data covers the amPeriod range whatever its mode, and the report is
                // given only the machine id.
                int rslt = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(id, strModuleNo, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer F = new ABM_6.Reports.Master.rptViewerCustomer();
                F.ReportName = "CustomerDueList.rpt";
                F.ReportPath = Program.oGlobal.RptPath;
                F.ParameterFieldCount = 3;
                F.item[0] = Program.oGlobal.MacId.ToString();
                F.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the paid-type choice reloads the grid, but only while FilterFlag is "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the same due data as btnDueList_Click, using the same customer-or-agent choice,
        /// but shows AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string strModuleNo = "";
                long id = 0;
                int rownw = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    strModuleNo = "C";
                    id = alstFilter.SelId;
                }
                else
                {
                    strModuleNo = "A";
                    id = alstagent.SelId;
                }
                int rslt = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(id, strModuleNo, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer F = new ABM_6.Reports.Master.rptViewerCustomer();
                F.ReportName = "AgentDueList.rpt";
                F.ReportPath = Program.oGlobal.RptPath;
                F.ParameterFieldCount = 3;
                F.item[0] = Program.oGlobal.MacId.ToString();
                F.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every change to the city text, each keystroke included, runs the full filter and reload,
        /// without checking FilterFlag.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
