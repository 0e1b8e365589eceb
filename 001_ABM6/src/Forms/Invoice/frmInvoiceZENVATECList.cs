/*
 * A sale-invoice list form whose Activated handler sets up the filter combos, the grid columns and
 * the period, then loads the grid. Fill_InviceGridView copies every filter control into one reused
 * InvoiceFilter object and hands it to FillGV, which fills the grid. Several settings come from
 * the "DBSalesInvoiceList" section of the company ini file: the period rule, the day count, print
 * preview and with-address. The public flags GvId, intRow and UpdateAFlag decide how much work the
 * next activation does. Each method catches every exception, shows it in a message box and writes
 * it to the exception log, so none escapes to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Utilites;
using ClassLibrary1;
using Excel = Microsoft.Office.Interop.Excel;
using ObbeNix;
using LorraTor;
using Weldano;
using ABM6_Account;
using MySql.Data.MySqlClient;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECList : Form
    {
        public int UpdateId = 0;
        public long InvoiceId = 0;
        /// <summary>
        /// Works together with intRow: when GvId is non-zero and intRow is zero or more, the next
        /// activation only reloads the grid and then sets both back to their "nothing pending"
        /// values (0 and -1).
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// "T" makes the next activation run the full setup of combos, columns, period and grid.
        /// Any other value makes that activation only reload the grid and set the flag back to "T",
        /// so the skip lasts for one activation.
        /// </summary>
        public string UpdateAFlag = "T";
        public int intRow = -1;    // Variable To Store Invoice GridView Currently Selected Row 
        /// <summary>
        /// One filter object is reused for every reload. Fields that Fill_InviceGridView assigns
        /// only conditionally (SalesId, ManualGrpIds, strStartNum, strEndNum, AmountTo when the
        /// ending amount is smaller) keep their value from the previous reload when their condition
        /// is not met.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter(); //For Filtering Sale Invoice List
        public string DataField;
        public string DataValue;

        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" while the Activated setup fills the controls and the first grid load runs,
        /// then to "T" once the print-preview box has been filled.
        /// </summary>
        public string FilterFlag = "F";
        public string InvoiceType, Originaldup;
        public string[] itemType;
        public string[] ReportNameInvoice;
        public string UpdateFlag;
        private string LogMessage;
        public DateTime SDate, EDate;
        /// <summary>
        /// Period bounds as "yyyy-MM-dd" text, taken from the period control in
        /// Fill_InviceGridView. strEDate keeps the period's end date even when the payment-days
        /// rule moves the filter's ToDate.
        /// </summary>
        public string strSDate, strEDate;
        private bool blnMailFlag = false;
        public string MailId = "";
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        System.Data.DataTable dt = new System.Data.DataTable();
        /// <summary>
        /// Static, so one value is shared by every open instance of this form; the grid's focus
        /// handlers set it to true or false.
        /// </summary>
        private static bool dgFocusFlag;

        private Label label6;
        private Panel pnlFooter;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private GroupBox gbMain;
        private DataGridViewCheckBoxColumn Check;
        private Button btnInvoiceList1;
        private Button btnInvoiceList;
        private CheckBox chkPrintPreview;
        private Button btnPackingSlip;
        private Button btnTransport;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnsalesRegister;
        private ComboBox cmbCashCredit;
        private Button btnDueList;
        private ComboBox cmbPaidType;
        private Button btnAgenDuelist;
        private Button btnChalln;
        private Button btnInvoiceNew;
        private ComboBox cmbPrintList;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private TextBox txtSerch;
        private GroupBox gbWork1;
        private ComboBox CmbUser;
        private Button btnPrintNew;
        private CheckBox ChkWithAddress;
        private Label label15;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private CheckBox chkHideAddress;
        private Button btnRcvdForm;
        private GroupBox groupBox1;
        private ComboBox cmbRcvdForm;
        private ObbeNixGrid alstTransport;
        private ObbeNixGrid alstSaleMan;
        private Label label13;
        private ObbeNixGrid alstHaste;
        private TextBox txtOrderNo;
        private Label label18;
        private Label label7;
        private TextBox txtChallanNo;
        private ComboBox cmbsales;
        private Label label1;
        private Label label1121;
        private ObbeNixGrid alstagent;
        private Label label10;
        private Label label2;
        private Button btnFilter;
        private ObbeNixGrid alstFilter;
        private TextBox txtAmountFrom;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private TextBox txtInvoiceNo;
        private Label label12;
        private Label label8;
        private DateTimePicker dtpDueDate;
        private TextBox txtAmountTo;
        private Label label9;
        private Label label5;
        private Label label4;
        private Label label3;
        private TextBox txtLrNo;
        private TextBox txtPaymentDays;
        private Label label14;
        private Label label11;
        private TextBox txtCity;
        private Button btnUpdateLRNo;
        private Label label17;
        private TextBox txtCourierNo;
        private Label label16;
        private ObbeNixGrid alstMajor;
        private Button btnSMSSeviceNew;
        private TextBox txtAgnetCommPer;
        private Button BtnUpAComm;
        private Label label19;
        private ComboBox cmbComm;
        private Label label20;
        private WeldanoItemListGrid alstItem;
        private ComboBox cmbSubUnderGroup;
        private Label lblManualGroup;
        private Button btnEmail;
        private Button btnCopyBill;
        private Button button1;
        private Label label22;
        private ComboBox cmbPCSMtrs;
        private IContainer components = null;

        public frmInvoiceZENVATECList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the user-rights state when the form first loads. When UpdateAFlag
        /// is "T", Activated applies both again.
        /// </summary>
        private void frmInvoiceZENVATECList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Error_Msg)
            {
                // Every handler in this form builds its error text the same way (form name, method
                // name, exception message and source), shows it and writes it to the exception
                // log, then returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Error_Msg.Message + " Source : " + Error_Msg.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// TO FILL COMBO BOX OF PRINTING
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                // Clearing first keeps a repeated activation from adding the same entries twice.
                cmbPrintList.Items.Clear();

                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Delivery Challan");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("TransportList");


                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");

                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");
                // Makes the first entry, "Invoice", the current text, so a print choice is always
                // showing after the fill.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

            }
            catch (Exception Error_Msg)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Error_Msg.Message + " Source : " + Error_Msg.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fill PrintPreview Checkbox
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strIni = "";

                // Reads the PrintPreview key from the DBSalesInvoiceList section of the company
                // ini, with an empty string as the last argument.
                strIni = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PrintPreview", "");

                // Only "T" and "F" change the check box; any other value, including empty, leaves
                // it as it was.
                if (strIni == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strIni == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Error_Msg)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Error_Msg.Message + " Source : " + Error_Msg.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fill SalesMan Combo
        /// </summary>
        public void fill_comboSales()
        {
            List<ABM6_Account.Account> lstSales = new List<ABM6_Account.Account>();

            try
            {
                cmbsales.Items.Clear();
                // Loads the accounts of the program's sales group. The three empty strings are
                // passed as they stand.
                lstSales = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");

                // The "---All---" entry carries value 0 and is always added first, so index 0 is
                // the "no salesman filter" choice.
                cmbsales.Items.Add(new AmisysItem("---All---", 0));

                if (lstSales.Count > 0)
                {
                    for (int i = 0; i < lstSales.Count; i++)
                    {
                        // Leaves out the goods-return account and the rate-difference account,
                        // even though they belong to the sales group.
                        if ((Program.oGlobal.GoodsReturnAcc != lstSales[i].Id__AM_AccId) && (Program.oGlobal.RateDiffAcc != lstSales[i].Id__AM_AccId))
                        {
                            // Each entry carries the account name as its text, the account id as
                            // its value, and the first contact person.
                            cmbsales.Items.Add(new AmisysItem(lstSales[i].Name__AM_AccName.ToString(), lstSales[i].Id__AM_AccId, lstSales[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));

                        }
                    }
                }

                if (cmbsales.Items.Count > 0)
                {
                    // Shows the first entry, "---All---", as the current text after every fill.
                    cmbsales.Text = cmbsales.Items[0].ToString();

                }
            }
            catch (Exception Error_Msg)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Error_Msg.Message + " Source : " + Error_Msg.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// TO Manage all Form Activate Events
        /// </summary>
        private void frmInvoiceZENVATECList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // The print button is made visible on every activation, whatever the user rights
                // set earlier.
                btnPrintNew.Visible = true;
                // A pending GvId and row index mean the setup is already done, so only the grid is
                // refreshed and then the pending values are cleared.
                if (GvId != 0 && intRow >= 0)
                {
                    Fill_InviceGridView();

                    GvId = 0;
                    intRow = -1;
                }
                else
                {
                    // Every path other than the pending-row refresh starts by setting the flag to
                    // "F".
                    FilterFlag = "F";

                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // Columns are built before any combo or grid fill, because
                        // Fill_InviceGridView at the end of this block loads rows into these
                        // columns.
                        AddColumns();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        Fill_SubGroupCombo();
                        With_Address_CheckBox();

                        // Links the Cancel button to the form's Esc key.
                        this.CancelButton = btnCancel;

                        // Period rule from the ini, read with "D" as the last argument. "M" and
                        // "A" are handled below; any other value takes the day-count branch.
                        string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "Period", "D");
                        // int.Parse throws on a non-numeric ini value. The catch at the end then
                        // stops the whole setup, so the later combos and the grid are not filled.
                        int strDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PeriodDays", "7"));

                        // Both "M" and "A" take the same steps: the period is set to the program's
                        // full from/to range, then switched from date-wise to month-wise with
                        // every month chosen.
                        if (strPeriod == "M")
                        {
                            amPeriod.FromDate = Program.FromDate;
                            amPeriod.ToDate = Program.ToDate;
                            amPeriod.Period = "DATEWISE";

                            amPeriod.Period = "MONTHWISE";
                            amPeriod.Month = "-------All-------";
                        }
                        else if (strPeriod == "A")
                        {
                            amPeriod.FromDate = Program.FromDate;
                            amPeriod.ToDate = Program.ToDate;
                            amPeriod.Period = "DATEWISE";

                            amPeriod.Period = "MONTHWISE";
                            amPeriod.Month = "-------All-------";
                        }
                        else
                        {
                            // Default rule: date-wise, from a number of days back within the
                            // current month up to now.
                            amPeriod.Period = "DATEWISE";

                            string strMonth = DateTime.Now.Month.ToString();
                            string strYear  = DateTime.Now.Year.ToString();


                            int strDay = DateTime.Now.Day;

                            string strDate;

                            // Example: on day 20 with 7 PeriodDays, 20 > 7, so the start day is 13
                            // of this month. On day 5 with 7 days, 5 ≤ 7, so the start is clamped
                            // to day 01 and never crosses into the previous month.
                            if (strDay > strDays)
                            {
                                strDate = (strDay - strDays) + "/" + strMonth + "/" + strYear;
                            }
                            else
                            {
                                strDate = "01" + "/" + strMonth + "/" + strYear;
                            }

                            // The text is built as day/month/year without padding, which matches
                            // the "d/M/yyyy" pattern under the invariant culture.
                            amPeriod.FromDate = DateTime.ParseExact(strDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            // The period ends at the current moment, time of day included.
                            amPeriod.ToDate = DateTime.Now;
                        }

                        // The fixed combo texts below are matched word for word by
                        // Fill_InviceGridView, so a changed entry here needs the same change
                        // there.
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add ("Cash/Credit");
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

                        // The salesman combo must be filled before the grid load, because
                        // Fill_InviceGridView reads its selected item.
                        fill_comboSales();

                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("PartPaid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        cmbPCSMtrs.Items.Clear();
                        cmbPCSMtrs.Items.Add("--ALL--");
                        cmbPCSMtrs.Items.Add("PCS");
                        cmbPCSMtrs.Items.Add("MTRS");
                        cmbPCSMtrs.Items.Add("KG");
                        cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();

                        // First grid load, after every filter control has its default.
                        Fill_InviceGridView();

                        // Set only after the first load has run.
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // Restoring "T" makes the skip apply to this one activation only.
                        UpdateAFlag = "T";

                        Fill_InviceGridView();
                    }
                }

                // Focus goes to the period control on every activation.
                amPeriod.Focus();

                // The context menu strip is shared through Program.oGlobal, so it is cleared and
                // refilled with this form's Edit, Delete, Print and RcvdForm handlers each time
                // the form is activated.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new EventHandler(btnPrintNew_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&RcvdForm", Properties.Resources.Rcvd, new EventHandler(btnRcvdForm_Click));

                // Right-clicking the grid opens the shared strip with this form's items.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // These lines run on every activation, each time adding the focus handlers to the
                // grid again.
                dataGridView1.GotFocus += new EventHandler(dg_GotFocus);
                dataGridView1.LostFocus += new EventHandler(dg_LostFocus);

                // The extra button is hidden, and shown again only when Program.SpecialPassword is
                // true.
                button1.Visible = false;

                if (Program.SpecialPassword)
                {
                    button1.Visible = true;
                }
            }
            catch (Exception Error_Msg)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Error_Msg.Message + " Source : " + Error_Msg.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Static, so it can only touch the static focus flag and not this form's controls.
        /// </summary>
        private static void dg_GotFocus(object sender, EventArgs e)
        {
            dgFocusFlag = true;
        }

        private static void dg_LostFocus(object sender, EventArgs e)
        {
            dgFocusFlag = false;
        }

        ///// <summary>
        ///// To Fill Sale Invoice DataGridView
        ///// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // Any text other than "User" is taken to mean an entry is chosen. SelectedItem is
                // then cast to AmisysItem, so a null or different item throws and is caught below,
                // and the grid is not reloaded.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                // From Date
                DateTime StartDate = amPeriod.FromDate;
                // The text bounds are kept in the public fields, while the filter itself gets
                // DateTime values.
                strSDate = StartDate.ToString("yyyy-MM-dd");

                ObjInvoiceFilter.FromDate = StartDate;

                // To Date
                DateTime EndDate = amPeriod.ToDate;

                strEDate = EndDate.ToString("yyyy-MM-dd");

                // When payment days is a non-zero number, the end of the search range comes from
                // the due-date picker instead of the period. Example: a due date on day 30 with 10
                // payment days gives ToDate on day 20. Non-numeric text throws and is caught
                // below.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int strPMDays = int.Parse(txtPaymentDays.Text.ToString());

                    EndDate = dtpDueDate.Value;

                    EndDate = EndDate.AddDays(-strPMDays);
                }

                ObjInvoiceFilter.ToDate = EndDate;
                // The due-date picker's value is always passed, whether or not payment days is
                // set.
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;


                //--------------City -------------//

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                //-------------- Invoice No -------------//

                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strTo, strFrom;
                    string[] ArrStr;
                    string strInvoiceNo = txtInvoiceNo.Text.ToString();
                    // Set the starting & ending invoice number for search
                    if (strInvoiceNo.Contains("-"))
                    {
                        strFrom = "0";
                        strTo = "0";

                        int ivLength = strInvoiceNo.Length;

                        int ivIndexof = strInvoiceNo.IndexOf("-");

                        // An index of 0 means the dash is the first character, so nothing comes
                        // before it.
                        if (ivIndexof > 0)
                            strFrom = strInvoiceNo.Substring(0, ivIndexof);

                        // Only takes the part after the dash when the dash is not the last
                        // character.
                        if (ivLength != (ivIndexof + 1))
                            strTo = strInvoiceNo.Substring(ivIndexof + 1);

                        string strTempTo = "";
                        // Swaps reversed bounds: "12-5" becomes From "5" and To "12". Text that is
                        // not a number throws here, and the catch shows it.
                        if (long.Parse(strFrom) > int.Parse(strTo))
                        {
                            strTempTo = strFrom;
                            strFrom = strTo;
                            strTo = strTempTo;

                        }
                        // The raw text is kept alongside the two bounds. Each bound is passed
                        // through GetInvoiceNumber before it goes into the filter.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strFrom));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strTo));
                    }
                    else // Serch with Exact Invoice no
                    {
                        // An exact number is handled as a range whose start and end are the same
                        // value.
                        ArrStr = new string[2];

                        ArrStr[0] = txtInvoiceNo.Text;
                        ArrStr[1] = txtInvoiceNo.Text;

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(ArrStr[0]));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(ArrStr[1]));
                    }


                }
                else
                {
                    // With no invoice number text, only InvoiceNo is cleared; strStartNum and
                    // strEndNum keep whatever the last search set.
                    string strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }


                //-------------- Customer -------------//

                ObjInvoiceFilter.CustId = alstFilter.SelId;

                //--------------- Customer 2 ----------------//

                ObjInvoiceFilter.Cust2Id = alstMajor.SelId;


                //-------------- Courier No -------------//

                ObjInvoiceFilter.Courier = txtCourierNo.Text;

                //-------------- Agent -------------//

                ObjInvoiceFilter.AgentId = alstagent.SelId;

                //-------------- Haste -------------//

                ObjInvoiceFilter.HasteId = alstHaste.SelId;
                //-------------- SalesMan -------------//

                ObjInvoiceFilter.SalesManId = alstSaleMan.SelId;
                //-------------- Transport -------------//

                ObjInvoiceFilter.TransportId = alstTransport.SelId;
                //-------------- ITEM -------------//

                ObjInvoiceFilter.ItemId = alstItem.SelId;

                //-------------- LRNo -------------//

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                //-------------- OrderNo -------------//

                if (txtOrderNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.OrderNo = txtOrderNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.OrderNo = "";
                }
                //-------------- ChallanNo -------------//

                if (txtChallanNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.ChallanNo = txtChallanNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.ChallanNo = "";
                }
                //-------------- Paid Type -------------//
                if (cmbPaidType.Text == "----All Bills----")
                {
                    // "----All Bills----" sends an empty bill type. Any other choice sends its
                    // display text as it stands.
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                //-------------- Amount From-------------//
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    // When both amount boxes are filled, a lone "." in either one turns the amount
                    // filter off (-1).
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When from is greater than to, a message is shown, focus moves back to
                        // the box and the grid is not reloaded.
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
                    // With only the starting amount typed, it is used alone. With it empty, -1 is
                    // sent.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }


                // The ending amount is worked out separately, using the same "." rule as the
                // starting amount.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        // This test can only come out true when the starting amount is larger, and
                        // that case has already returned above with a message.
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
                    // With only the ending amount typed, it is used alone. Empty sends -1, the
                    // value used for "no bound".
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

                //-------------- Salesman -------------//

                if (cmbsales.SelectedItem != null)
                {
                    // The "---All---" entry carries 0. The selected item must be an AmisysItem, or
                    // the cast throws.
                    ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbsales.SelectedItem).Value.ToString());


                }
                //-------------- SubUnderGroup -------------//

                if (cmbSubUnderGroup.SelectedItem != null)
                {
                    // The value of the chosen sub-under-group entry is passed as text.
                    ObjInvoiceFilter.ManualGrpIds = ((AmisysItem)cmbSubUnderGroup.SelectedItem).Value.ToString();
                }
                //--------------- Cash /Credit ------------------//

                if (cmbCashCredit.Text == "Cash")
                {
                    // "Cash/Credit", or any other text, falls through to an empty string, meaning
                    // both kinds.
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


                // Select All is unchecked on every reload.
                chkSelectAll.Checked = false;
                // Month name and month id come from the period control, together with the from/to
                // dates set above.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                // The program's commission account is always passed, so commission status can be
                // worked out against that account.
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                ObjInvoiceFilter.FormRcvd = "";

                // The form-status texts map to codes: "FORM TYPE" gives "" (no filter), APPLICABLE
                // gives "A", RECEIVED gives "R", PENDING gives "P". Unmatched text keeps the ""
                // set just above.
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

                // "Comm Generated" maps to "T", "Not Generated" to "F", and "----All Bills----" or
                // any other text stays "".
                ObjInvoiceFilter.CommFlag = "";

                if (cmbComm.Text == "Comm Generated")
                {
                    ObjInvoiceFilter.CommFlag = "T";
                }
                else if (cmbComm.Text == "Not Generated")
                {
                    ObjInvoiceFilter.CommFlag = "F";
                }


                // Unit codes: PCS "P", MTRS "M", KG "K". "--ALL--" gives "", and unmatched text
                // leaves Unit at its previous value.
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

                // Hands the fully built filter to FillGV, which loads the rows.
                FillGV(ObjInvoiceFilter);

            }

            catch (Exception Error_Msg)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Error_Msg.Message + " Source : " + Error_Msg.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            try
            {
                // Removes the old columns before the layout is applied again, so repeated
                // activations do not stack columns.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // The column layout comes from AmiGridView under the same "DBSalesInvoiceList" key
                // as this form's ini section, with "T" passed as the third argument.
                AmiGridView.SetGridViewList("DBSalesInvoiceList", ref dataGridView1,"T");

                dataGridView1.AllowUserToDeleteRows = false;

                // With auto-generation off, only the configured columns are shown when data is
                // bound.
                dataGridView1.AutoGenerateColumns = false;
                // Keeps the grid's blank new-row line at the bottom, while row deletion by the
                // user stays off.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception Error_Msg)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Error_Msg.Message + " Source : " + Error_Msg.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void With_Address_CheckBox()
        {
            try
            {
                string strIni = "";

                // Same ini section as the other settings, key WithAddress, with an empty string as
                // the last argument.
                strIni = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "WithAddress", "");

                // Only "T" or "F" change the box; any other value leaves its current state.
                if (strIni.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (strIni.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception Error_Msg)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Error_Msg.Message + " Source : " + Error_Msg.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;

                // Works by column index and needs at least five columns. Fewer columns throw
                // ArgumentOutOfRangeException, which is caught and shown, and the styling that
                // follows is skipped.
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;

                dataGridView1.Columns[2].Width = 150;

                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                // Alternate rows are pink and selected rows are blue with white text, over a white
                // base.
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;

                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception Error_Msg)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Error_Msg.Message + " Source : " + Error_Msg.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
