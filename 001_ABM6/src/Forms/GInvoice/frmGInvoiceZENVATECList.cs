/*
 * Lists sales invoices under a set of filters and lets the user pick one to edit. On activation
 * the form builds its filter combo boxes and a default date period. Fill_InviceGridView then
 * copies every filter control into the shared ObjInvoiceFilter object and hands it to FillGV to
 * fill dataGridView1. The fields UpdateAFlag, GvId and intRow decide what an activation does: a
 * set GvId with a row index calls Update_FillGV and clears both, UpdateAFlag "T" rebuilds all
 * controls and refills the grid, and any other UpdateAFlag value only refills the grid.
 * btnEdit_Click sets GvId and intRow before it opens the invoice form, so the next activation
 * takes the first path. Most methods catch their own exceptions, show the text in a message box
 * and write it to the exception log instead of passing them on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ClassLibrary1;
using ABM6_Account;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECList : Form
    {
        private System.ComponentModel.IContainer components = null;
        string WhatsAppNo = "";
        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// Activation rebuilds every filter control only while this is "T"; any other value makes
        /// the next activation just refill the grid with the current filters and set the flag back
        /// to "T".
        /// </summary>
        public String UpdateAFlag = "T";
        /// <summary>
        /// Grid row index of the invoice chosen for editing, with -1 meaning none. Activation takes
        /// the single-row refresh path only when this is 0 or more and GvId is non-zero.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// One filter object reused for every grid fill. Fill_InviceGridView overwrites most of its
        /// fields on each call, but a field it does not assign in a call keeps its value from the
        /// previous call.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" at the start of each activation that does not take the refresh path, and to
        /// "T" only after the full rebuild has filled the grid.
        /// </summary>
        public string FilterFlag = "F";
        private bool blnMailFlag = false;
        public string MailId = "";
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        private DataTable dt = new DataTable();

        public frmGInvoiceZENVATECList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies only the theme and the user rights; the combo boxes, columns and grid are built
        /// later in the Activated handler.
        /// </summary>
        private void frmGInvoiceZENVATECList_Load(object sender, EventArgs e)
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
                // The error text joins the form name, the method name, the exception message and
                // its source; it is shown to the user first and then logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the print list before refilling it, so calling this again adds no duplicates. The
        /// dashed entries split the reports into groups and are added like any other item.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("Invoice2");
                cmbPrintList.Items.Add("ExportInvoice");
                cmbPrintList.Items.Add("Delivery Challan");
                cmbPrintList.Items.Add("Delivery Challan-Rate");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("TransportList");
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
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");
                // Starts with "Invoice" as the chosen report.
                cmbPrintList.Text = "Invoice";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the sales account combo from the account data layer and puts a "---ALL---" entry
        /// with id "0" in row 0, then selects that row.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                DataTable dtSales = new DataTable();
                int introw =0;
                // dtSales gets one empty row before it is passed by ref to the read; row 0 is then
                // overwritten with the "---ALL---" entry below.
                dtSales.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtSales);

                // These lookups use lower-case column names while the bindings below use
                // AM_AccName and AM_AccId; DataTable column lookup by name falls back to a
                // case-insensitive match.
                dtSales.Rows[0]["am_accname"] = "---ALL---";
                dtSales.Rows[0]["am_accid"] = "0";
                if (dtSales.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dtSales;
                }
                // introw is 0, so the "---ALL---" row is selected. Fill_InviceGridView parses
                // cmbsales.SelectedValue, which for this row is "0" and gives SalesId 0.
                cmbsales.SelectedIndex = introw;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation, including the return from the edit form, so each path below
        /// must leave the form ready for the next one.
        /// </summary>
        private void frmGInvoiceZENVATECList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // btnEdit_Click sets both GvId and intRow before it opens the edit form. This path
                // calls Update_FillGV, clears both markers and returns before it touches the
                // filters or the context menu.
                if ((GvId != 0) && (intRow >= 0))
                {
                    Update_FillGV();
                    GvId = 0; intRow = -1;
                    return;
                }
                FilterFlag = "F";
                // Full rebuild. Columns, combos and the default period are all set before the
                // first grid fill, because Fill_InviceGridView reads each of them.
                if (UpdateAFlag == "T")
                {
                    AmiTheme2016.ApplyTheme(this);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);
                    AddColumns();
                    Fill_ComboPrint();
                    Fill_ComboUser();
                    Fill_SubGroupCombo();
                    With_Address_CheckBox();
                    // Pressing Esc clicks btnCancel, which closes the form.
                    CancelButton = btnCancel;
                    // The period mode comes from the company INI. "M" starts at today in month
                    // view, "A" (the default) uses the program's FromDate and ToDate with the
                    // month list set to all, and any other value uses a date range that ends
                    // today.
                    String DateStatus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "Period", "A");
                    // PeriodDays defaults to 7. Non-numeric INI text makes int.Parse throw, and
                    // the catch below reports it before any combo is filled.
                    int intDday = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PeriodDays", "7"));

                    if (DateStatus == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else if (DateStatus == "A")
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
                        String strmonth = DateTime.Now.Month.ToString();
                        String stryear = DateTime.Now.Year.ToString();
                        int i = DateTime.Now.Day;
                        string SDate;
                        // With PeriodDays 7 on the 20th the range starts on the 13th. On the 5th,
                        // 5 is not above 7, so it starts on the 1st of the month instead and never
                        // reaches into the previous month.
                        if (i > intDday)
                        {
                            // SDate is built in day/month/year order and read back in that exact
                            // order, whatever the machine's date format is.
                            SDate = (i - intDday) + "/" + strmonth + "/" + stryear;
                        }
                        else
                        {
                            SDate = "01/" + strmonth + "/" + stryear;
                        }
                        amPeriod.FromDate = DateTime.ParseExact(SDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                    }

                    // Each combo is cleared before it is filled, so repeated rebuilds do not stack
                    // items, and its first item is shown as the default.
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Cash/Credit");
                    cmbCashCredit.Items.Add("Cash");
                    cmbCashCredit.Items.Add("Credit");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                    cmbsendSMS.Items.Clear();
                    cmbsendSMS.Items.Add("L.R.No");
                    cmbsendSMS.Items.Add("DueBill");
                    cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                    cmbRcvdForm.Items.Clear();
                    cmbRcvdForm.Items.Add("FORM TYPE");
                    cmbRcvdForm.Items.Add("FORM APPLICABLE");
                    cmbRcvdForm.Items.Add("FORM RECEIVED");
                    cmbRcvdForm.Items.Add("FORM PENDING");
                    cmbRcvdForm.Text = cmbRcvdForm.Items[0].ToString();

                    cmbComm.Items.Clear();
                    cmbComm.Items.Add("----All Bills----");
                    cmbComm.Items.Add("Comm Generated");
                    cmbComm.Items.Add("Not Generated");
                    cmbComm.Text = cmbComm.Items[0].ToString();

                    cmbyesno.Items.Clear();
                    cmbyesno.Items.Add("--ALL--");
                    cmbyesno.Items.Add("Received Challan");
                    cmbyesno.Items.Add("Not Received");
                    cmbyesno.Text = cmbyesno.Items[0].ToString();
                    // The sales combo must be filled before the grid fill below, because
                    // Fill_InviceGridView parses its SelectedValue.
                    fill_comboSales();

                    cmbGSTApproved.Items.Clear();
                    cmbGSTApproved.Items.Add("GST Status");
                    cmbGSTApproved.Items.Add("Accepted");
                    cmbGSTApproved.Items.Add("Modified");
                    cmbGSTApproved.Items.Add("New");
                    cmbGSTApproved.Items.Add("Pending");
                    cmbGSTApproved.Items.Add("Rejected");
                    cmbGSTApproved.Items.Add("Rejected by GST");
                    cmbGSTApproved.Text = cmbGSTApproved.Items[0].ToString();

                    cmbPaidType.Items.Clear();
                    cmbPaidType.Items.Add("----All Bills----");
                    cmbPaidType.Items.Add("Paid Bills");
                    cmbPaidType.Items.Add("PartPaid Bills");
                    cmbPaidType.Items.Add("UnPaid Bills");
                    cmbPaidType.Items.Add("Fully UnPaid Bills");
                    cmbPaidType.Items.Add("Due Bills");
                    cmbPaidType.Text = cmbPaidType.Items[0].ToString();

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

                    cmbPCSMtrs.Items.Clear();
                    cmbPCSMtrs.Items.Add("--ALL--");
                    cmbPCSMtrs.Items.Add("PCS");
                    cmbPCSMtrs.Items.Add("MTRS");
                    cmbPCSMtrs.Items.Add("KG");
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();

                    Fill_InviceGridView();
                    FilterFlag = "T";
                }
                else
                {
                    // Skips the rebuild just once. The flag goes back to "T" and the grid is
                    // refilled with the filters already on screen.
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }
                amPeriod.Focus();
                // The shared context menu is cleared and rebuilt on each activation, so its four
                // items always call this form's Edit, Delete, Print and RcvdForm handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, new System.EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, new System.EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, new System.EventHandler(btnPrintNew_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&RcvdForm", global::ABM_6.Properties.Resources.Rcvd, new System.EventHandler(btnRcvdForm_Click));

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                // These handlers are removed and added again on every activation, so each stays
                // subscribed once.
                dataGridView1.GotFocus -= new System.EventHandler(dg_GotFocus);
                dataGridView1.LostFocus -= new System.EventHandler(dg_LostFocus);
                dataGridView1.GotFocus += new System.EventHandler(dg_GotFocus);
                dataGridView1.LostFocus += new System.EventHandler(dg_LostFocus);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// dgFocusFlag is written from static handlers, so it is shared by every instance of this
        /// form and holds whether a grid got focus last or lost it.
        /// </summary>
        private static void dg_GotFocus(object sender, EventArgs e)
        {
            dgFocusFlag = true;
        }
        private static void dg_LostFocus(object sender, EventArgs e)
        {
            dgFocusFlag = false;
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter, turning combo texts into short codes
        /// or into an empty string for no filter, and then passes the object to FillGV. An amount
        /// range whose From is above its To stops the method before FillGV is called.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime tempDate = amPeriod.FromDate;
                // The period bounds are also kept as yyyy-MM-dd text in strSDate and strEDate.
                strSDate = tempDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = tempDate;
                tempDate = amPeriod.ToDate;
                strEDate = tempDate.ToString("yyyy-MM-dd");
                // With payment days, the filter's ToDate becomes the due date minus those days
                // instead of the period end; a due date on the 30th with 10 days gives the 20th.
                // Non-numeric text makes int.Parse throw, and the grid is not filled.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int Pdays = int.Parse(txtPaymentDays.Text.ToString());
                    tempDate = dtpDueDate.Value;
                    tempDate = tempDate.AddDays(-Pdays);
                }
                ObjInvoiceFilter.ToDate = tempDate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                // The "User" text means no user is chosen and sends 0; any other text uses the
                // Value of the selected item.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = (((AmisysItem)(CmbUser.SelectedItem)).Value);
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
                // fst and lst start as "0". A range like "120-105" is split at the first hyphen
                // and swapped, so fst becomes 105 and lst 120. An empty side stays "0", so "-50"
                // and "50-" both run from 0 to 50.
                string fst = "0", lst = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInv = txtInvoiceNo.Text.ToString();

                    if (strInv.Contains("-"))
                    {
                        int len = strInv.Length;
                        int index = strInv.IndexOf("-");
                        if (index > 0) fst = strInv.Substring(0, index);
                        if (len != (index + 1)) lst = strInv.Substring(index + 1);
                        string tmp = "";
                        if (long.Parse(fst) > int.Parse(lst))
                        {
                            tmp = fst;
                            fst = lst;
                            lst = tmp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Both range ends go through GetInvoiceNumber. Text that is not a number
                        // makes long.Parse throw, and the catch below reports it.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(fst));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(lst));
                    }
                    else
                    {
                        // A single number is used for both ends of the range.
                        fst = txtInvoiceNo.Text;
                        lst = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(fst));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(lst));
                    }
                }
                else
                {
                    // With no invoice text only InvoiceNo is cleared; strStartNum and strEndNum
                    // keep whatever an earlier call set.
                    string strInv = "";
                    ObjInvoiceFilter.InvoiceNo = strInv;
                }
                // The party, agent, haste, salesman, transport and item pickers pass their SelId
                // straight through.
                ObjInvoiceFilter.CustId = alstFilter.SelId;
                ObjInvoiceFilter.Cust2Id = alstMajor.SelId;
                ObjInvoiceFilter.Courier = txtCourierNo.Text;
                ObjInvoiceFilter.AgentId = alstagent.SelId;
                ObjInvoiceFilter.HasteId = alstHaste.SelId;
                ObjInvoiceFilter.SalesManId = alstSaleMan.SelId;
                ObjInvoiceFilter.TransportId = alstTransport.SelId;
                ObjInvoiceFilter.ItemId = alstItem.SelId;
                // The list is fixed to tax type 10, the same value btnEdit_Click requires before a
                // bill may be edited.
                ObjInvoiceFilter.TaxTypeId = 10;
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                if (txtOrderNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.OrderNo = txtOrderNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.OrderNo = "";
                }
                if (txtChallanNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.ChallanNo = txtChallanNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.ChallanNo = "";
                }
                ObjInvoiceFilter.EditId = 0;
                if (cmbPaidType.Text == "----All---")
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
                // Local and OutStation map to "L" and "O"; the combined first item sends an empty
                // string.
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
                if (cmbGSTApproved.Text == "Yes")
                {
                    ObjInvoiceFilter.GSTApproved = "Y";
                }
                else if (cmbGSTApproved.Text == "No")
                {
                    ObjInvoiceFilter.GSTApproved = "N";
                }
                else
                {
                    ObjInvoiceFilter.GSTApproved = "";
                }
                // Both bounds are filled: a lone "." sends -1, meaning no lower bound. If From is
                // greater than To, a message is shown and the grid is not filled.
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
                    // Only one bound is filled. The From text is used unless it is empty or a lone
                    // "."; otherwise -1 is sent. For example From "500" with an empty To sends
                    // AmountFrom 500 and AmountTo -1.
                    if (txtAmountFrom.Text.Length > 0 && txtAmountFrom.Text != ".")
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                // AmountTo follows the same rules as AmountFrom. Reversed bounds have already
                // returned above.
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
                    // The same single-bound rule for To: a To of "800" with an empty From sends
                    // AmountTo 800.
                    if (txtAmountTo.Text.Length > 0 && txtAmountTo.Text != ".")
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

                // cmbsales must have a selected item here, or the call on SelectedValue throws and
                // the grid is not filled.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());

                // ManualGrpIds is set only when a sub group is selected; with none selected it
                // keeps its earlier value.
                if (cmbSubUnderGroup.SelectedItem != null)
                {
                    ObjInvoiceFilter.ManualGrpIds = ((AmisysItem)(cmbSubUnderGroup.SelectedItem)).Value.ToString();
                }
                // Cash and Credit pass their text; the combined first item sends an empty string.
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
                // Received and not received challans map to "Y" and "N"; "--ALL--" sends an empty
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
                // The month name and month id come from the period control as it stands at this
                // point.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                ObjInvoiceFilter.FormRcvd = "";
                // "FORM TYPE", the first item, means no filter; the other three items map to "A",
                // "R" and "P".
                if (cmbRcvdForm.Text == "FORM TYPE")
                {
                    ObjInvoiceFilter.FormRcvd = "";
                }
                else if (cmbRcvdForm.Text == "FORM APPLICABLE")
                {
                    ObjInvoiceFilter.FormRcvd = "A";
                }
                else if (cmbRcvdForm.Text == "FORM RECEIVED")
                {
                    ObjInvoiceFilter.FormRcvd = "R";
                }
                else if (cmbRcvdForm.Text == "FORM PENDING")
                {
                    ObjInvoiceFilter.FormRcvd = "P";
                }

                // Reset to empty first, so "----All Bills----" sends no filter; generated and not
                // generated map to "T" and "F".
                ObjInvoiceFilter.CommFlag = "";
                if (cmbComm.Text == "Comm Generated")
                {
                    ObjInvoiceFilter.CommFlag = "T";
                }
                else if (cmbComm.Text == "Not Generated")
                {
                    ObjInvoiceFilter.CommFlag = "F";
                }

                // PCS, MTRS and KG map to "P", "M" and "K". A text that matches none of the four
                // leaves Unit as the previous call set it.
                if (cmbPCSMtrs.Text == "--ALL--")
                {
                    ObjInvoiceFilter.Unit = "";
                }
                else if (cmbPCSMtrs.Text == "PCS")
                {
                    ObjInvoiceFilter.Unit = "P";
                }
                else if (cmbPCSMtrs.Text == "MTRS")
                {
                    ObjInvoiceFilter.Unit = "M";
                }
                else if (cmbPCSMtrs.Text == "KG")
                {
                    ObjInvoiceFilter.Unit = "K";
                }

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
        /// Clears the grid columns and rebuilds them from the saved layout named
        /// "DBSalesGInvoiceList". AutoGenerateColumns is off, so binding data adds no columns
        /// beyond that layout.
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
                // Adding rows is allowed, so the grid keeps a blank new row at its end;
                // btnEdit_Click treats that last row as not editable.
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
        /// Only "T" or "F" in the INI change the check box; an empty or other value leaves it as it
        /// was.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                String strWithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "WithAddress", "");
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets widths and visibility by column position, so it needs at least five columns and
        /// depends on the column order of the saved layout. Rows alternate white and pink, and
        /// selected rows show white on blue.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Finds one invoice to edit, from ticked boxes when CurrentRowFlag is "T" or from the
        /// current row otherwise. It refuses rows with a light yellow cell or a tax type other than
        /// 10, asks first when Validate_InvoiceEdit returns true, and opens frmGInvoiceNew on the
        /// invoice.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int RecCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices fills RecCount and GvId by ref. With zero or several
                    // picks every tick in column 0 is cleared, and the user must choose again.
                    Get_Selected_Invoices(ref RecCount, ref GvId);
                    if (RecCount > 1 || RecCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Focus goes back to the first column of the current row.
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
                    // The last grid row is the blank new row kept by AllowUserToAddRows, so
                    // choosing it returns without editing.
                    if ((dataGridView1.Rows.Count - 1) != (dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // intRow and GvId stay in fields, so the next activation, after the edit
                        // form closes, sees both set and takes the Update_FillGV path.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Back colors are compared as their ToString text; a light yellow cell in column 1
                // marks a row that cannot be edited.
                if ((dataGridView1[1, intRow].Style.BackColor.ToString()) == (Color.LightYellow.ToString()))
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                if (dataGridView1["IM_TaxTypeId", intRow].Value.ToString() != "10")
                {
                    MessageBox.Show("You can not edit this Record. This Bill Is Old Bill");
                    return;
                }
                // A true result shows the warning below, and answering No stops the edit.
                bool blnOption = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (blnOption)
                {
                    DialogResult userResponse = MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (userResponse == DialogResult.No)
                    {
                        return;
                    }
                }
                string strInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvNo);
                // The new form is a child of the same MDI parent. It is shown first and then
                // filled with the data of the same GvId it was given.
                frmGInvoiceNew frm = new frmGInvoiceNew();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.GvId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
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
        /// Also reached by Esc, because the Activated handler sets btnCancel as the form's
        /// CancelButton.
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
