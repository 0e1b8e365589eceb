/*
 * Lists invoices in a grid, filtered by period, party, agent, amounts, bill status and other
 * combos, and opens one chosen invoice for editing. Activated drives the setup. On a full pass it
 * themes the form and builds the grid columns. It then fills every filter combo and sets the
 * period from the company INI, then calls Fill_InviceGridView. That method copies each control's
 * value into the shared ObjInvoiceFilter and passes it to FillGV. btnEdit_Click stores the chosen
 * invoice in GvId and opens the edit form; on the next activation a non-zero GvId with intRow of
 * zero or more makes Activated call Update_FillGV and reset both fields instead of rebuilding the
 * list. UpdateAFlag chooses between the full setup and a plain grid reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Globalization;
using Weldano;
using ClassLibrary1;
using ABM6_Account;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceOBDEZAList : Form
    {
        ABM6_Account.Account objAcc = new ABM6_Account.Account(); 
        /// <summary>
        /// "T" makes the next Activated run the whole setup (theme, columns, combos, period). Any
        /// other value makes it only reload the grid and set the flag back to "T", so a caller that
        /// changes it skips the setup for exactly one activation.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object is reused for every fill. Fill_InviceGridView writes its fields from
        /// the controls and then hands it to FillGV.
        /// </summary>
        Weldano.InvoiceFilter  ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" at the start of Activated while the combos are being filled, and back to "T"
        /// once the grid has been loaded.
        /// </summary>
        public string FilterFlag = "F";
        System.Data.DataTable dt = new System.Data.DataTable();
      

        public frmGInvoiceOBDEZAList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Themes the form and applies the user's rights. A full Activated pass repeats both. As in
        /// every handler here, any exception is shown in a message box and written to the exception
        /// log.
        /// </summary>
        private void frmGInvoiceOBDEZAList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the print/action list and the order-by list. The dashed entries only separate
        /// groups of items and have no handling in this method. The starting selection comes from
        /// the company INI, so each company can open on its own report.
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
                cmbPrintList.Items.Add("Invoice Trasport");
                cmbPrintList.Items.Add("Challan Trasport");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-Invoice-Gen");
                cmbPrintList.Items.Add("E-Invoice-Print");
                cmbPrintList.Items.Add("E-Invoice-Cancel");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");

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

                // The key is read exactly as spelled. When it is absent, "Invoice" is used.
                string def = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = def;

                // Order-by is rebuilt with two entries, and the first one, "Date", is selected.
                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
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
        /// Only "T" or "F" in the INI changes the check box. An empty or any other value leaves it
        /// in whatever state it already had.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrint;
                strPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (strPrint == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrint == "F")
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
        /// Binds the sales-account combo to a table of accounts, with an extra "---ALL---" entry at
        /// index 0 that is selected by default.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {

                DataTable dtb = new DataTable();
                int j = 0;
                // A blank row is added before the read, so that row 0 can be overwritten below as
                // the "---ALL---" entry.
                dtb.Rows.Add();

                // The table is passed by ref, so the data-layer call fills or replaces it with the
                // sales accounts.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(),0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtb);
                // Row 0 becomes "---ALL---" with id "0". With j left at 0, this entry is selected,
                // and Fill_InviceGridView later parses its id into SalesId.
                dtb.Rows[0]["am_accname"] = "---ALL---";
                dtb.Rows[0]["am_accid"] = "0";
                if (dtb.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dtb;
                }

                // j is never changed, so index 0 is always selected after a refill.
                cmbsales.SelectedIndex = j;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation, including when the user returns from the edit form opened by
        /// btnEdit_Click.
        /// </summary>
        private void frmGInvoiceOBDEZAList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                btnPrintNew.Visible = true;

                // A non-zero GvId with intRow of zero or more means an edit was started from this
                // list. Only that row is refreshed, and both fields are reset so that the next
                // activation does a normal reload.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }
                // The flag is held at "F" during setup and set to "T" after the grid is filled.
                FilterFlag = "F";
                if (UpdateAFlag == "T")
                {

                    AmiTheme2016.ApplyTheme(this);

                    Program.oGlobal.UserStatus(this, Program.LstUserRights);

                    // Columns must exist before the grid is filled, because FillGV runs at the end
                    // of this branch.
                    AddColumns();
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Customer");
                    cmbFilter.Items.Add("Haste");
                    cmbFilter.Text = cmbFilter.Items[0].ToString();

                    Fill_ComboPrint();

                    Fill_ComboUser();

                    With_Address_CheckBox();

                    // Setting CancelButton makes the Escape key click btnCancel, which closes the
                    // form.
                    CancelButton = btnCancel;



                    // The Period setting defaults to "D" and PeriodDays defaults to 7. A
                    // non-numeric PeriodDays makes int.Parse throw, which the catch below reports.
                    string PeriodOpen = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                    int i = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));

                    // "M" opens month-wise, with both dates seeded as today.
                    if (PeriodOpen == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        // Otherwise the range is date-wise, ending today and starting PeriodDays
                        // back, but never before the 1st of the current month.
                        amPeriod.Period = "DATEWISE";
                        string Month = DateTime.Now.Month.ToString();
                        string Year = DateTime.Now.Year.ToString();
                        int dd = DateTime.Now.Day;
                        string PeriodDate;
                        // Example: with PeriodDays 7 on day 20, the range starts on day 13. On day
                        // 5 the subtraction would reach the previous month, so the range starts on
                        // the 1st instead.
                        if (dd > i)
                        {
                            // The date is built as day/month/year text and is read below with
                            // that fixed order.
                            PeriodDate = (dd - i) + "/" + Month + "/" + Year;
                        }
                        else
                        {
                            PeriodDate = "01/" + Month + "/" + Year;
                        }
                        // The "d/M/yyyy" pattern accepts day and month without leading zeros,
                        // which is what the concatenation above produces.
                        amPeriod.FromDate = DateTime.ParseExact(PeriodDate, "d/M/yyyy", CultureInfo.InvariantCulture);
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

                    // The sales combo must be bound before Fill_InviceGridView, which reads
                    // cmbsales.SelectedValue.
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

                    // This runs after every combo has its default text, because the filter is
                    // built from those texts.
                    Fill_InviceGridView();

                    FilterFlag = "T";

                    // The print-preview check box is read from the INI last, after the grid has
                    // been loaded.
                    Fill_PrintPreview_CheckBox();



                }
                else
                {
                    // Light path: the flag is restored and the list is reloaded with the current
                    // filter values, with no reset of the combos or period.
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }

                // On both paths the "all" radio button is checked on each activation.
                rdall.Checked = true;


                amPeriod.Focus();

                // The second period control stays hidden, yet its dates are still copied into
                // RFromDate/RToDate on every fill.
                amisysPeriod1.Visible = false;

                // The context menu is shared through Program.oGlobal, so it is cleared before the
                // items are added. Otherwise items would pile up on repeated activations, and
                // handlers added by other forms would stay attached.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);
                
                // The grid takes the freshly built shared menu, so right-click actions call this
                // form's handlers.
                this.dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;


                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds ObjInvoiceFilter from every filter control and passes it to FillGV. It returns
        /// early, without filling, only when both amount boxes are set and From is greater than To.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {


                DateTime SDate;
                DateTime EDate;

                // With the last-year box checked and a period other than date-wise, the period is
                // replaced by the financial-year span from GET_Date, and the result is written
                // back into amPeriod.
                if (chkshowLastyer.Checked == true)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        SDate = amPeriod.FromDate;
                        EDate = amPeriod.ToDate;
                        GET_Date(ref SDate, ref EDate);
                        // Payment days move the end date back from the due date. Example: a due
                        // date on day 30 with 10 payment days gives an end date of day 20. A
                        // non-numeric entry throws, which the catch reports.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            int DueDays = int.Parse(txtPaymentDays.Text.ToString());
                            EDate = dtpDueDate.Value;
                            EDate = EDate.AddDays(-DueDays);
                        }

                        amPeriod.FromDate = SDate;
                        amPeriod.ToDate = EDate;
                    }
                }

                DateTime dateF;

                dateF = amPeriod.FromDate;
                // strSDate and strEDate keep the period in yyyy-MM-dd form. strEDate is taken
                // before the payment-days adjustment, so it can differ from
                // ObjInvoiceFilter.ToDate.
                strSDate = dateF.ToString("yyyy'-'MM'-'dd");
                ObjInvoiceFilter.FromDate = dateF;

                DateTime dateT;

                dateT = amPeriod.ToDate;
                strEDate = dateT.ToString("yyyy'-'MM'-'dd");
                // The same due-date adjustment is applied to the filter's ToDate even when the
                // last-year box is unchecked.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int DueDays = int.Parse(txtPaymentDays.Text.ToString());
                    dateT = dtpDueDate.Value;
                    dateT = dateT.AddDays(-DueDays);
                }

                ObjInvoiceFilter.ToDate = dateT;



                ObjInvoiceFilter.DueDate = dtpDueDate.Value;


                // The placeholder text "User" means no user filter and gives id 0. Otherwise the
                // Value of the selected AmisysItem is used.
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
                string part;
                string startnum = "0";
                string endnum = "0";
                // The invoice box takes either a single number or a range "a-b". Examples: "10-25"
                // gives 10..25, and "25-10" is swapped to 10..25. "-25" keeps start "0" and gives
                // 0..25. "10-" keeps end "0", then the swap gives 0..10.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string s = txtInvoiceNo.Text.ToString();
                    if (s.Contains("-"))
                    {
                        int s1 = s.Length;
                        int index = s.IndexOf("-");
                        // A dash at position 0 leaves startnum as "0".
                        if (index > 0)
                            startnum = s.Substring(0, index);
                        // A trailing dash leaves endnum as "0".
                        if (s1 != (index + 1))
                            endnum = s.Substring(index + 1);
                        string swap = "";
                        // The bounds are put in ascending order before they are converted.
                        if (long.Parse(startnum) > Int32.Parse(endnum))
                        {
                            swap = startnum;
                            startnum = endnum;
                            endnum = swap;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Each numeric bound is converted by the data layer into the
                        // invoice-number form stored in strStartNum/strEndNum. Text that is not a
                        // number makes long.Parse throw, which the catch reports.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(startnum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(endnum));
                    }
                    else
                    {
                        // A single number is used as both the start and the end of the range.
                        startnum = txtInvoiceNo.Text;
                        endnum = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(startnum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(endnum));

                    }
                }
                else
                {
                    part = "";
                    ObjInvoiceFilter.InvoiceNo = part;

                }


                // One picker feeds either CustId or HasteId, depending on cmbFilter. The other id
                // is cleared.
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

                // The agent picker's selected id is copied into the filter as it stands.
                ObjInvoiceFilter.AgentId = alstagent.SelId;

                // Empty text boxes give an empty string in the filter for LRNo, BaleNo and
                // TransportName.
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

                // The "all" entry becomes an empty BillType. Any other entry is passed on as its
                // display text, for example "Due Bills".
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // Registration type follows the same rule: "--ALL--" gives an empty string, and
                // any other entry passes its text.
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }

                // The combo maps to "L", "O", or an empty string for both.
                if (cmbLocalOutStation.Text == "Local")
                {
                    ObjInvoiceFilter.LocalOutStation = "L";
                }
                else if(cmbLocalOutStation.Text == "OutStation")
                {
                    ObjInvoiceFilter.LocalOutStation = "O";
                }
                else
                {
                    ObjInvoiceFilter.LocalOutStation = "";
                }

                // Commission state maps to "T" for generated, "F" for not generated, and an empty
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

                // -1 is the value stored when an amount box is empty. When both boxes are filled,
                // From greater than To stops the fill before FillGV is called.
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
                        // With only From filled, it is used as it stands and To follows the branch
                        // below.
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // The To bound goes through the same checks as the From bound.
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

                // SalesId comes from the bound sales combo, where "---ALL---" carries id "0". A
                // null SelectedValue throws here, which the catch reports.
                ObjInvoiceFilter.SalesId =   long.Parse(cmbsales.SelectedValue.ToString());

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // The combo's "Cash/Credit" entry maps to an empty string.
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

                // Select-all is unchecked on every refill.
                chkSelectAll.Checked = false;

                // Challan status maps to "Y", "N", or an empty string for "--ALL--".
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

                // checkBox1 sets the last-year flag for received dates, as "T" or "F".
                if(checkBox1.Checked)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }

                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;

                // DateWise is given the period control's month name, and AmiMonthId its month id.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                // The commission account comes from the global settings, not from any control on
                // this form.
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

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
        /// Returns amPeriod's dates unchanged unless the last-year box is checked and Common/Year
        /// in the INI is not 1. In that case the range becomes 1 April of the start year through 31
        /// March of the current year's end year.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked == true)
            {
                // Year is parsed as an integer with "F" as its fallback. A missing key therefore
                // throws, and the exception reaches the caller's catch in Fill_InviceGridView.
                int yearNum = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (yearNum == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string yr1;
                    string yr2;

                    yr1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    yr2 = Program.CurrentYear;

                    // The first four characters of Year1 give the start year. Characters 5 to 8 of
                    // CurrentYear give the end year, so CurrentYear must be at least nine
                    // characters long, such as a "start-end" pair of four-digit years.
                    yr1 = yr1.Substring(0, 4);
                    yr2 = yr2.Substring(5, 4);

                    // The dates are built as "year-04-01" and "year-03-31" text and converted with
                    // the current culture.
                    dtF = Convert.ToDateTime(yr1 + "-04-01");
                    dtT = Convert.ToDateTime(yr2 + "-03-31");
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid's columns from the saved layout named "DBSalesGInvoiceList", the same
        /// name used for this list's INI section.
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
                // Allowing added rows leaves a blank new row at the end. btnEdit_Click treats the
                // last row index as that blank row and ignores it.
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void With_Address_CheckBox()
        {
            try
            {
                string addflag;
                addflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (addflag.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (addflag.ToString() == "F")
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
        /// Sets fixed widths and visibility on columns 0 to 4 by index, so the grid needs at least
        /// five columns. With fewer, the indexer throws and the catch reports it.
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

                // Alternate rows are pink, and the selected row is white text on blue.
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
        /// Opens one invoice in frmGInvoiceNew for editing, after checking the selection, the row
        /// colour, the agent commission and two data-layer rules.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int i = 0;
                // With CurrentRowFlag "T", the selection comes from the ticked rows, counted by
                // Get_Selected_Invoices, which also returns the id. In the other branch the
                // current grid row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref i, ref GvId);
                    // Exactly one ticked row is required. With none or several, every tick in
                    // column 0 is cleared and focus goes back to the current row.
                    if (i > 1 || i == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        for (i = 0; i < dataGridView1.Rows.Count; i++)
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
                    // The last index is the blank new row that AddColumns allows, so it is
                    // ignored. intRow and GvId are only set for a real row.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Rows whose column-1 cell has a LightYellow background cannot be edited. The
                // colours are compared through their string forms.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // An invoice with an agent commission id above zero cannot be edited.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                bool Inv_Edit_Flag;
                // When the data layer reports that an amount was received against the bill, the
                // user is asked to confirm. Only No cancels; Yes continues.
                Inv_Edit_Flag = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Inv_Edit_Flag == true)
                {
                    DialogResult MyDir=MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (MyDir != DialogResult.No)
                    {
                    }
                    else
                        return;
                }

                // Invoices flagged by this GST check are refused here, with a message pointing to
                // the other invoice list.
                Inv_Edit_Flag = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);

                if (Inv_Edit_Flag == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                string strInvNum = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvNum);

                // The edit form opens in "Edit" mode as an MDI sibling of this list, using the
                // same GvId that Activated later checks to refresh the row.
                frmGInvoiceNew objNewForm = new frmGInvoiceNew();
                objNewForm.SaveFlag = "Edit";
                objNewForm.Flag = "N";
                objNewForm.GvId = Convert.ToInt64(GvId.ToString());
                objNewForm.MdiParent = this.MdiParent;
                objNewForm.Show();
                // Show runs before Fill_ControlsWithData, so the edit form's Load has already run
                // when the invoice data is loaded into its controls.
                objNewForm.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form. Escape also comes here because btnCancel is set as the CancelButton
        /// during activation.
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
