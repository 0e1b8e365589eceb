/*
 * Builds and runs a filterable sales-invoice list. Each activation that is not returning from an
 * edit fills the filter combo boxes, sets a default date range from the company INI file and loads
 * the grid. Fill_InviceGridView copies every filter control into the one shared ObjInvoiceFilter
 * and hands it to FillGV, which reads a DataTable through Program.ObjInvoiceDL and binds it to
 * dataGridView1. The edit button checks the chosen row against several rules and then opens
 * frmInvoiceEVRARANew. It leaves GvId set, so the next activation calls Update_FillGV instead of
 * rebuilding. Order matters: the columns and combos must exist before the grid is filled, because
 * the fill reads their selected text.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using Weldano;
using ClassLibrary1;
using ABM_6.Forms.Account;
using ABM_6.Forms.Order;
using ABM_6.Forms.Voucher;
using ABM6_Reference;
using ABM6_Reports;
using IxveRix;
using AmisysPeriodL;
#endregion


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceEVRARAList : Form
    {
        #region Variables
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// When this is "T", Activated resets every filter control to its default and reloads. Any
        /// other value makes the next activation only reload the grid with the current filters, and
        /// that activation then sets the flag back to "T". The field is public, so other forms can
        /// set it.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object is reused for every reload. Fill_InviceGridView overwrites most of its
        /// fields each time, but it sets SalesId only when a sales item is selected, and
        /// strStartNum/strEndNum only when an invoice number is typed. Otherwise those fields keep
        /// the values from the previous reload.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" while Activated refills the filter controls, and set back to "T" once that
        /// pass ends.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Holds the table bound to the grid. FillGV replaces it with a new DataTable on every
        /// reload before binding.
        /// </summary>
        DataTable dt = new DataTable();
        #endregion
        #region Constructors

        /// <summary>
        /// Only the designer controls are built here. The filter lists, the columns and the data
        /// are set up in Activated, which runs each time the form gains focus.
        /// </summary>
        public frmInvoiceEVRARAList()
        {

            InitializeComponent();

        }


        #endregion

        #region Form Events

        /// <summary>
        /// Runs once when the form loads. It applies the theme, hides the second period picker and
        /// applies the user's rights. Activated repeats the theme and rights steps whenever it does
        /// a full rebuild.
        /// </summary>
        private void frmInvoiceEVRARAList_Load(object sender, EventArgs e)
        {
            try
            {
                // The form name and the method name, taken through reflection, mark the start in
                // the form log.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // The picker is hidden, but Fill_InviceGridView still copies its From and To dates
                // into RFromDate and RToDate on every reload.
                amisysPeriod1.Visible = false;


                // Global Settings
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every method here handles errors the same way: the message carries the form
                // name, the method name and the exception source, it is shown to the user and
                // written to the exception log, and the exception is not rethrown, so the caller
                // carries on.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Fills the report list and the sort-order list, then selects the first entry of each.
        /// Both lists are cleared first, so calling this again does not add duplicates.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Aknowledgement");
                cmbPrintList.Items.Add("Ackn.Receipt");
                cmbPrintList.Items.Add("Invoice Trasport");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Customer Sales Register");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Cust Due List OnAccontDetail");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm OutStanding All Bill");

                // Setting Text to the first item's text selects "Invoice" as the default report.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // The default sort order is "Date".
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// The PrintPreview key in the DBSalesInvoiceList section sets the check box: "T" checks
        /// it, "F" clears it, and any other value leaves it as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string Result;
                Result = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PrintPreview", "");
                if (Result == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Result == "F")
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
        /// Rebuilds the sales-account list from the accounts in the sales group. An "---All---"
        /// entry always comes first.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> AccountItem = new List<ABM6_Account.Account>();
                // The group number from the global settings is passed as text. The other three
                // arguments are passed as empty strings.
                AccountItem = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");

                // The "All" entry carries the value 0. Fill_InviceGridView copies the selected
                // entry's value into SalesId, so choosing it sends 0.
                cmbsales.Items.Add(new AmisysItem("---All---", 0));
                if (AccountItem.Count > 0)
                {
                    for (int i = 0; i < AccountItem.Count; i++)
                    {
                        // The goods-return account is left out of the list, even though it belongs
                        // to the sales group.
                        if (AccountItem[i].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                            cmbsales.Items.Add(new AmisysItem(AccountItem[i].Name__AM_AccName.ToString(), AccountItem[i].Id__AM_AccId));
                    }
                    // The first entry is selected only when at least one account came back. With
                    // no accounts, the "All" entry is added but not selected.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Activate Event of Form
        private void frmInvoiceEVRARAList_Activated(object sender, EventArgs e)
        {
            // There are three paths. If an edit left GvId set, only Update_FillGV runs. If
            // UpdateAFlag is "T", every filter control is rebuilt with default values and the grid
            // is loaded. Otherwise only the grid is reloaded. The shared context menu is rebuilt
            // on every path.
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // btnEdit_Click sets GvId before it opens the edit form, so the activation after
                // that form closes lands here. Zeroing GvId makes the activation after that one
                // take the other path again.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                }
                else
                {
                    // FilterFlag stays "F" while the controls are being repopulated below.
                    FilterFlag = "F";
                    // Within this class, UpdateAFlag is only ever set to "T". So unless another
                    // form changes it, every activation outside the edit path resets all filters
                    // to their defaults and reloads the list.
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        // Global Settings
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // The columns are built before the grid is filled, because the grid does
                        // not create columns from the bound table.
                        AddColumns();
                        // The chosen text, "Customer" or "Haste", is passed on as FilterAccType,
                        // together with the id selected in alstFilter.
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        // Fill type in combobox
                        Fill_InvoiceType();
                        // The combos are filled before Fill_InviceGridView runs, because it reads
                        // CmbUser's selected item and the Text of the other combos.
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        // Pressing Esc now raises btnCancel_Click, which closes the form.
                        CancelButton = btnCancel;

                        // Period defaults to "D" and PeriodDays to "7". A non-numeric PeriodDays
                        // makes Convert.ToInt32 throw, and the catch then skips the rest of this
                        // setup, including the grid load.
                        string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "Period", "D");
                        int NoOfDays = Convert.ToInt32(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PeriodDays", "7"));
                        // "M" selects the month-wise mode, with both dates first set to today.
                        if (strPeriod == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now); ;
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            // In any other mode the range is date-wise, it ends today, and it
                            // starts NoOfDays earlier but never before the first of the current
                            // month.
                            amPeriod.Period = "DATEWISE";
                            string month = DateTime.Now.Month.ToString();
                            string year = DateTime.Now.Year.ToString();
                            int day = DateTime.Now.Day;
                            string fromdate;
                            // For example, with day 20 and NoOfDays 7 the start is day 13. With
                            // day 5, or with day 7 and NoOfDays 7, the condition fails and the
                            // start is day 1.
                            if (day > NoOfDays)
                            {
                                // The date is built as day/month/year text and parsed in that
                                // fixed order, whatever the current culture.
                                fromdate = (day - NoOfDays) + "/" + month + "/" + year;
                            }
                            else
                            {
                                fromdate = "01/" + month + "/" + year;
                            }
                            // The "d/M/yyyy" pattern accepts the one- or two-digit day and month
                            // that the text above produces.
                            amPeriod.FromDate = DateTime.ParseExact(fromdate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = DateTime.Now;
                        }

                        // Fill_InviceGridView maps "Cash" and "Credit" to the same text in
                        // CashCredit. "Cash/Credit" maps to an empty string.
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        // These entries map to ChallanRcvd as "Y" for "Received Challan", "N" for
                        // "Not Received", and an empty string for "--ALL--".
                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();


                        // Fill_InviceGridView does not read this combo, so it does not change
                        // which invoices are listed.
                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();


                        fill_comboSales();


                        // "----All Bills----" is sent as an empty BillType. Every other entry's
                        // text is passed on as it is.
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        // The commission filter becomes CommFlag "T" for "Generated", "F" for
                        // "UnGenerate", and an empty string for all bills.
                        cmbCommission.Items.Clear();
                        cmbCommission.Items.Add("----All Bills----");
                        cmbCommission.Items.Add("Generated");
                        cmbCommission.Items.Add("UnGenerate");
                        cmbCommission.Text = cmbCommission.Items[0].ToString();
                        // The first load happens only after every combo has its default value.
                        Fill_InviceGridView();
                        // check for Print perview
                        FilterFlag = "T";
                        // The print-preview setting is read after the load, so it does not affect
                        // the first fill.
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // Resetting the flag means only this one activation skips the rebuild. The
                        // grid reloads with whatever filters the user had set.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }

                }
                // The date picker gets focus on every path.
                amPeriod.Focus();
                // Create Menu
                Program.oGlobal.CMenuStrip.Items.Clear();
                // The menu strip lives on Program.oGlobal, so one instance is shared. It is
                // cleared and refilled here so that its items call this form's handlers, and it is
                // then attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, this.BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, this.btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Properties.Resources.Rcvd, this.btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, this.btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, this.btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, this.btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, this.btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, this.btnPrintNew_Click);
                //Assign menu
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                // FilterFlag ends as "T" whichever path was taken.
                FilterFlag = "T";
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

        #region Functions /User defined

        //Fill Invoice List into GridView
        public void Fill_InviceGridView()
        {
            // Copies each filter control into ObjInvoiceFilter and then calls FillGV. A parse
            // error in the payment days, the invoice numbers or the amounts is caught below.
            // FillGV then does not run, and the grid keeps its previous rows.
            try
            {
                // The text "User" means no user is chosen, which is sent as UserId 0. Otherwise
                // the value of the selected AmisysItem is used.
                if (CmbUser.Text != "User")
                {

                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }               
                
                string sFilterAccType = "";
                long lFilterAccId = 0;
                DateTime dttemp;

                // The start and end dates are also stored as yyyy-MM-dd text in strSDate and
                // strEDate.
                dttemp = amPeriod.FromDate; strSDate = dttemp.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dttemp;
                dttemp = amPeriod.ToDate; strEDate = dttemp.ToString("yyyy-MM-dd");

                DateTime dtTodate = amPeriod.ToDate;

                // Code for payment Days 

                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    // A payment-days value replaces the period's end date with the due date minus
                    // that many days. For example, a due date on the 30th with 15 days gives an
                    // end on the 15th, whatever the period's To date is.
                    int iPayDays = Int32.Parse(txtPaymentDays.Text.ToString());
                    dtTodate = dtpDueDate.Value;
                    dtTodate = dtTodate.AddDays(-iPayDays);
                }

                // DueDate always comes from the due-date picker, whether or not payment days are
                // set.
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                ObjInvoiceFilter.ToDate = dtTodate;

                DateTime dtLastFrom, dtLastTo;
                // The last-year range is used only when the period is not date-wise. In date-wise
                // mode, ticking this box does not change the dates sent here.
                if (chkshowLastyer.Checked == true)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        dtLastFrom = amPeriod.FromDate;
                        dtLastTo = amPeriod.ToDate;
                        // GET_Date sets both dates. The payment-days rule then replaces the end
                        // date again, as it does for the current period.
                        GET_Date(ref dtLastFrom, ref dtLastTo);

                        // Code for payment Days 

                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            int iPayDays = Int32.Parse(txtPaymentDays.Text.ToString());
                            dtLastTo = dtpDueDate.Value;
                            dtLastTo = dtLastTo.AddDays(-iPayDays);
                        }

                        ObjInvoiceFilter.FromDate = dtLastFrom;
                        ObjInvoiceFilter.ToDate = dtLastTo;
                    }
                }
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                // Text holding a "-" is read as a range. For example, "100-120" gives 100 to 120,
                // and "120-100" is swapped to 100 to 120. "-50" keeps the start at "0", and "50-"
                // keeps the end at "0" and is then swapped to 0 to 50.
                string strFromInvNo = "0";
                string strEndInvNo = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string s = txtInvoiceNo.Text.ToString();
                    if (s.Contains("-"))
                    {
                        int lTemp = s.Length;
                        int lpos = s.IndexOf("-");
                        if (lpos > 0)
                            strFromInvNo = s.Substring(0, lpos);

                        if (lTemp != lpos + 1)
                            strEndInvNo = s.Substring(lpos + 1);
                        string sSwap = "";
                        if (Int64.Parse(strFromInvNo) > int.Parse(strEndInvNo))
                        {
                            sSwap = strFromInvNo;
                            strFromInvNo = strEndInvNo;
                            strEndInvNo = sSwap;
                        }
                       
                        // InvoiceNo keeps the raw text. The start and end numbers are each
                        // resolved through GetInvoiceNumber, and Int64.Parse throws on text that
                        // is not a number.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(strFromInvNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(strEndInvNo));
                    }
                    else
                    {
                        // A single number becomes a range whose start and end are the same.
                        strFromInvNo = txtInvoiceNo.Text;
                        strEndInvNo = txtInvoiceNo.Text;

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(strFromInvNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(strEndInvNo));
                    }
                }
                else
                {
                    // An empty box sends an empty InvoiceNo. The start and end numbers keep their
                    // values from the last reload.
                    strFromInvNo = "";
                    ObjInvoiceFilter.InvoiceNo = strFromInvNo;
                }
                sFilterAccType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = sFilterAccType;

                // The id selected in the list box is cast to long and used as CustId.
                lFilterAccId = (long)alstFilter.SelId;

                ObjInvoiceFilter.CustId = lFilterAccId;
                ObjInvoiceFilter.AgentId = alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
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
                // With both amount boxes filled, a lone "." in either box sends -1, and a From
                // value greater than To stops the reload. With only From filled, its value is
                // used. With From empty, -1 is sent.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        // -1 is the value sent when no lower bound applies.
                        ObjInvoiceFilter.AmountFrom = -1.00;
                    }
                    else
                    {
                        // When From is greater than To, only a message is shown and the grid is
                        // not reloaded.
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
                // AmountTo follows the same rules: -1 when either box holds only "." or when To is
                // empty, and the parsed value otherwise.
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
                // SalesId is updated only when an entry is selected in the combo.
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
                // Select All is unchecked before every reload.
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

                // This check box sends LastYearFlagRcvdDate as "T" or "F".
                if (checkBox1.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }

               

                // The received-date range comes from the hidden second picker.
                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;

                // DateWise takes the period's MonthName. The month id and the global commission
                // account are copied as they are.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                // FillGV runs only if no step above returned early or threw.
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
        /// Sets both dates to the current period. When the last-year box is ticked, it reads the
        /// Year flag from the Common section. A value of 1 keeps the period. Any other value builds
        /// a financial year from the 1st of April of the year in the first four characters of Year1
        /// to the 31st of March of the year in characters 5 to 8 of Program.CurrentYear. This
        /// method has no catch of its own, so a failing parse or Substring goes up to the caller's
        /// handler.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;


            if (chkshowLastyer.Checked == true)
            {
                int Flag = Int32.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year" , "F"));
                if (Flag == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string sSDate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1" , "F");
                    string sEDate = Program.CurrentYear;

                    sSDate = sSDate.Substring(0, 4);
                    sEDate = sEDate.Substring(5, 4);

                    dtF = Convert.ToDateTime(sSDate + "-04-01");
                    dtT = Convert.ToDateTime(sEDate + "-03-31");
                }
            }


        }

        //Add Columns into GridView
        public void AddColumns()
        {
            try
            {

                // The existing columns are cleared and then rebuilt from the "DBSalesInvoiceList"
                // layout. This is the same section name used for the INI keys.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With automatic columns turned off, binding fills only the columns the layout
                // defined. Table columns the layout does not name are not shown.
                dataGridView1.AutoGenerateColumns = false;
                // Allowing new rows leaves an empty row at the bottom of the grid. btnEdit_Click
                // skips that row by comparing the current index with Rows.Count - 1.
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
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_InvoiceType()
        {
            try
            {
                string[] StrArray = new string[10];
                string StrText;
                string StrText1;
                string totalList;

                string strFlag;
                // When InvTypeOption is "T", the invoice-type label and combo are hidden and no
                // entries are read.
                totalList = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (totalList.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;


                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    // InvoiceTypeCount gives the number of entries, read as InvoiceType0 up to
                    // InvoiceType(count - 1). The array holds 10 entries, so a count above 10
                    // throws IndexOutOfRangeException, which the catch reports.
                    totalList = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();


                    for (int i = 0; i < int.Parse(totalList.ToString()); i++)
                    {
                        StrText = "InvoiceType" + i.ToString();
                        StrArray[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", StrText, "");
                        // Each entry must contain a comma. The text before the first comma becomes
                        // the label shown in the combo.
                        StrText1 = StrArray[i].Substring(0, StrArray[i].IndexOf(','));
                        // The length works out to everything after the first comma. For example,
                        // "Retail,R,X" gives the label "Retail" and the stored value "R,X".
                        StrArray[i] = StrArray[i].Substring(StrArray[i].IndexOf(',') + 1, StrArray[i].Length - StrText1.Length - 1);
                        strFlag = StrArray[i];
                        // The text after the comma is stored as the item's third constructor
                        // argument, and both numeric arguments are 0.
                        cmbInvoiceType.Items.Add(new AmisysItem(StrText1, 0, StrArray[i], 0));
                    }
                    // The list is cleared before the items are added, so each call rebuilds it.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Set Grid View
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;

                // Setting columns by fixed index assumes the grid has at least five columns, or
                // the indexer throws.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Button Events
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // When CurrentRowFlag is "T", rows are chosen through the first column, and
                // Get_Selected_Invoices returns how many were chosen along with GvId. Any count
                // other than exactly one shows a warning, resets the first column to 0 on every
                // row and returns.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Int32 GvCount = 0;
                    Get_Selected_Invoices(ref GvCount, ref GvId);
                    if (GvCount > 1 || GvCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information",
                                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (Int32 i = 0; i < dataGridView1.Rows.Count; i++)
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
                    // Otherwise the current row is used. The empty new row at the bottom is
                    // skipped.
                    if (dataGridView1.CurrentRow == null) return;
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // GvId is taken from the row's IM_Id column and stays set after the edit
                        // form opens, which lets Activated refresh the list when this form is
                        // focused again.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else return;
                }


                // Rows whose second cell has a LightYellow background cannot be edited. The
                // colours are compared by their ToString text.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A row with an IM_CommId above zero is refused.
                if (Convert.ToInt64(dataGridView1["IM_CommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message",
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // When Validate_InvoiceEdit returns true, the user is asked to confirm. Only the
                // No button cancels the edit.
                bool bEdit = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (bEdit == true)
                {
                    DialogResult drResult = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record",
                      "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drResult != DialogResult.No)
                    {
                    }
                    else
                    {
                        return;
                    }
                }

                // When Validate_InvoiceDelete_NotGST returns true, the invoice is refused with a
                // pointer to the GST invoice list, and the message is also written to the log.
                bEdit = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (bEdit == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning",
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string strInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvoiceNo);
                // The edit form is shown first and then filled through Fill_ControlsWithData,
                // using the same GvId. It opens under this form's MDI parent.
                frmInvoiceEVRARANew ObjVoucherNew = new frmInvoiceEVRARANew();
                ObjVoucherNew.SaveFlag = "Edit";
                ObjVoucherNew.Flag = "N";
                ObjVoucherNew.GvId = Convert.ToInt64(GvId.ToString());
                ObjVoucherNew.MdiParent = this.MdiParent;
                ObjVoucherNew.Show();
                ObjVoucherNew.Fill_ControlsWithData(GvId);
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
                // Esc reaches this handler as well, because Activated makes btnCancel the form's
                // CancelButton.
                this.Close();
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
        /// Reads the filtered invoices into a new DataTable, binds it to the grid and then calls
        /// Set_Color_CalculateTotal. The 0 passed with the filter is sent as it is.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {


                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_211116(ref dt, ObjInvoiceFilter, 0);

                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Set_Color_CalculateTotal runs only after the new table is bound.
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
