/*
 * Lists invoices in a grid and lets the user filter, print and edit them; the account, INI section
 * and report names all point to sales returns. Activated drives setup: it fills the combo boxes
 * and the period control, mostly from company INI settings, then calls Fill_InviceGridView, which
 * copies every filter control into the shared ObjInvoiceFilter and hands it to FillGV.
 * Print_GSTSummary gathers the IM_Id values of checked rows into a comma list for the report
 * viewer. btnEdit_Click picks one row, stores its id in GvId and its index in intRow, and opens
 * the edit form. When this form is activated again with both set, only Update_FillGV runs and both
 * are cleared.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Xml.XPath;
using System.Resources;
using ClassLibrary1;
using Weldano;


namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRSJNList1 : System.Windows.Forms.Form
    {

        // Variables
        private DataTable dt = new DataTable();
        /// <summary>
        /// One filter object is reused on every refill; each call overwrites the fields it sets
        /// before passing the object to FillGV, and any field a call skips keeps its earlier value.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        private System.ComponentModel.IContainer components = null;

        public long InvoiceId;
        /// <summary>
        /// Holds the IM_Id of the invoice being edited. Activated treats a nonzero value together
        /// with intRow &gt;= 0 as the cue to refresh that one row instead of rebuilding the form,
        /// then resets it to 0.
        /// </summary>
        public long GvId;
        public int UpdateId;

        /// <summary>
        /// Grid row index of the invoice sent to edit; Activated sets it to -1 after the row
        /// refresh so the next activation does not refresh it again.
        /// </summary>
        public int intRow;

        // Navigate Form Variables
        public string DataField;
        public string DataValue;
        public string InvoiceType;

        /// <summary>
        /// "T" makes Activated run the full setup of combos, period and grid. Any other value makes
        /// the next activation only refill the grid and switch the flag back to "T".
        /// </summary>
        public string UpdateAFlag = "T";

        public string Originaldup;
        public string UpdateFlag;
        ToolTip DescTip = new ToolTip();

        public string[] itemType;
        /// <summary>
        /// Activated holds this at "F" while it sets up the controls and sets it to "T" once setup
        /// is finished.
        /// </summary>
        public string FilterFlag = "F";
        public string[] ReportNameInvoice;

        // Common Validation and Logmessage

        private string LogMessage;

        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Set by Fill_InviceGridView to the period start in yyyy-MM-dd form; strEDate gets the
        /// period end in the same form.
        /// </summary>
        public string strSDate;
        public string strEDate;

        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Button btnInvoiceList1;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnPackingSlip;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnsalesRegister;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnInvoiceNew;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.RadioButton rdgeneomm;
        private System.Windows.Forms.RadioButton rdwogeneomm;
        private System.Windows.Forms.RadioButton rdall;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.CheckBox chkShowreference;
        /// <summary>
        /// SelId of this list becomes the customer id in the filter, and SelId of alstagent becomes
        /// the agent id.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// Source of the date range, month name and month id used by the filter, the report header
        /// and GET_Date.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbLocalOutStation;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;

        public frmGRSJNList1()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Applies the theme and user rights when the form first loads and makes the edit button
        /// visible. Activated applies theme and rights again during full setup. Any exception is
        /// shown to the user and written to the exception log.
        /// </summary>
        private void frmGRSJNList1_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.btnEdit.Visible = true;
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error text joins the form name, the running method's name taken by
                // reflection, the exception message and its source. Every method here builds the
                // message the same way, shows it and logs it.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + (ex.Message) + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the print choices with fixed names and selects a default. The default is read from
        /// the "SalesReturn" section of the company INI, key "DefaultrReport", and falls back to
        /// "Invoice" when the key is absent. Print_GSTSummary compares the selected text against
        /// these same names, so the two lists must use identical spelling.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("SalesReturnList");
                cmbPrintList.Items.Add("SalesReturnDetail");

                string mRst;
                mRst = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturn", "DefaultrReport", "Invoice");



                this.cmbPrintList.Text = mRst;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + (ex.Message) + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the report chosen in cmbPrintList for the checked rows. The IM_Id of each
        /// checked, visible row is appended with a trailing comma, and the last comma is cut off
        /// afterwards. For example, rows with ids 12 and 15 become "12,15". The period, the address
        /// flag, the year and the registration type are sent as report parameters. All checks are
        /// cleared after the viewer opens.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string Ids = "";
                DateTime SDate = amPeriod.FromDate;
                DateTime EDate = amPeriod.ToDate;
                int IdsCount = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    // Convert.ToBoolean turns an empty cell into false and the 0 written back
                    // after printing into false, so only rows the user ticked count.
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        // A checked row that is hidden from view is skipped, so only rows the user
                        // can still see are printed.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids += Id.ToString() + ",";
                            IdsCount = IdsCount + 1;
                        }
                    }
                }
                // With no rows selected the user is warned and nothing is printed.
                if (IdsCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    {
                        return;
                    }
                }
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                // The report receives "Y" to show the address header when the With Address box is
                // ticked and "N" otherwise.
                string HeaderV = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderV = "Y";
                }
                else
                {
                    HeaderV = "N";
                }

                ABM_6.Reports.Master.rptViewer report = new ABM_6.Reports.Master.rptViewer();
                // Each print-list name maps to one report file. Only the names listed here set
                // ReportName.
                if (cmbPrintList.Text == "GST Summary")
                {
                    report.ReportName = "rptSalesRGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    report.ReportName = "rptSalesRTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    report.ReportName = "rptSalesRGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    report.ReportName = "rptSalesRGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    report.ReportName = "rptSalesRGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    report.ReportName = "rptSalesRGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    report.ReportName = "rptSalesRGSTSummary1.rpt";
                }

                // The header text uses the short date format of the current culture, the same
                // format used for the FromDate and ToDate parameters.
                string Header = "From :  " + SDate.ToShortDateString() + "   To :  " + EDate.ToShortDateString();
                report.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> param = new List<AmisysItem>();
                param.Add(new AmisysItem("HeaderVisible", 0, HeaderV, 0));
                param.Add(new AmisysItem("strIds1", 0, Ids, 0));
                param.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                param.Add(new AmisysItem("Header", 0, Header, 0));
                param.Add(new AmisysItem("FromDate", 0, SDate.ToShortDateString(), 0));
                param.Add(new AmisysItem("ToDate", 0, EDate.ToShortDateString(), 0));
                // A specific registration type is printed as the sub-header; for "--ALL--" the
                // sub-header is sent empty.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    param.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    param.Add(new AmisysItem("SubHeader", 0, "", 0));
                }
                report.ParameterList = param;
                report.Show();
                // Unticking select-all and zeroing every check cell leaves nothing selected for
                // the next print.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + (ex.Message) + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the print-preview default from key "PrintPreview" in the INI section
        /// "DBSalesRGInvoiceList". Only "T" or "F" changes the box; a missing key returns "" and
        /// leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string mRst;
                mRst = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PrintPreview", "");
                if (mRst == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (mRst == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + (ex.Message) + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Loads the sales accounts into a local table, which hides the field of the same name, and
        /// binds the table to cmbsales with AM_AccName shown and AM_AccId as the value. The combo
        /// is bound only when the table has rows. If the combo then holds no items, setting index 0
        /// throws and the catch reports it. Fill_InviceGridView reads cmbsales.SelectedValue, so
        /// this must run before the grid is filled.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dt = new DataTable();
                int index = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "", ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dt;
                }
                cmbsales.SelectedIndex = index;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + (ex.Message) + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs whenever the form becomes active and takes one of three paths. After an edit, when
        /// GvId and intRow are set, only that row is refreshed and both are reset. When UpdateAFlag
        /// is "T", the whole form is set up and the grid is filled. Otherwise the flag is reset and
        /// the grid is refilled. On both of the last two paths the radio selection, focus and
        /// context menu are set again.
        /// </summary>
        private void frmGRSJNList1_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // intRow is 0 by default, so this test depends on GvId staying 0 until
                // btnEdit_Click sets it.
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
                    if (UpdateAFlag == "T")
                    {
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        AddColumns();
                        this.cmbFilter.Items.Clear();
                        this.cmbFilter.Items.Add("Customer");
                        this.cmbFilter.Items.Add("Haste");
                        this.cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        this.CancelButton = this.btnCancel;
                        // The INI "Period" value picks the starting range: "M" selects the current
                        // month, "A" selects the whole financial period, and anything else selects
                        // a span of recent days. "PeriodDays" gives that span and defaults to 7;
                        // int.Parse throws on a value that is not a number.
                        string strPeriod = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "Period", "A");
                        int iDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PeriodDays", "7"));


                        // Both ends are set to today, and the control ends in MONTHWISE mode after
                        // first being set to DATEWISE.
                        if (strPeriod == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else if (strPeriod == "A")
                        {
                            // The control takes the program-wide period, switches to month-wise
                            // mode and selects the all-months entry.
                            amPeriod.FromDate = Program.FromDate;
                            amPeriod.ToDate = Program.ToDate;
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                            amPeriod.Month = "-------All-------";
                        }
                        else
                        {
                            // The start is the given number of days back, but never earlier than
                            // the 1st of the current month. For example, with iDays 7, the 20th
                            // gives day 13, and the 5th gives day 1. The string is built day
                            // first, so Convert.ToDateTime relies on the current culture reading
                            // it as day/month/year.
                            amPeriod.Period = "DATEWISE";
                            string mM = DateTime.Now.Month.ToString();
                            string mY = DateTime.Now.Year.ToString();
                            int mDate = DateTime.Now.Day;
                            string strDate;
                            if (mDate > iDays)
                            {
                                strDate = (mDate) - (iDays) + "/" + mM + "/" + mY;
                            }
                            else
                            {
                                strDate = "01/" + mM + "/" + mY;
                            }

                            amPeriod.FromDate = Convert.ToDateTime(strDate);
                            amPeriod.ToDate = System.DateTime.Now;
                        }

                        //======= cash credit==============
                        this.cmbCashCredit.Items.Clear();
                        this.cmbCashCredit.Items.Add("Cash/Credit");
                        this.cmbCashCredit.Items.Add("Cash");
                        this.cmbCashCredit.Items.Add("Credit");
                        this.cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        //======local /Out Station=======
                        this.cmbLocalOutStation.Items.Clear();
                        this.cmbLocalOutStation.Items.Add("Local & OutStation");
                        this.cmbLocalOutStation.Items.Add("Local");
                        this.cmbLocalOutStation.Items.Add("OutStation");
                        this.cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();


                        //======registered unregistered=====
                        cmbRegisterd.Items.Clear();
                        cmbRegisterd.Items.Add("--ALL--");
                        cmbRegisterd.Items.Add("Registered");
                        cmbRegisterd.Items.Add("UnRegistered");
                        cmbRegisterd.Items.Add("Composition");
                        this.cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                        //======To Send SMS documentNo /Due Bills====
                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        this.cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                        // The sales combo must be bound before the grid fill, because the filter
                        // reads its selected value.
                        fill_comboSales1();
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();

                    }
                    else
                    {
                        // The full setup is skipped for this one activation; the grid is only
                        // reloaded and the flag is re-armed.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                    this.rdall.Checked = true;
                    this.amPeriod.Focus();
                    // The context menu is shared through Program.oGlobal, so it is cleared and
                    // given this form's Edit, Delete and Print handlers each time before it is
                    // attached to the grid.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    FilterFlag = "T";
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + (ex.Message) + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies each filter control into ObjInvoiceFilter and then calls FillGV with it. An empty
        /// text box, or a combo left on its first "all" item, becomes an empty string, 0 or -1,
        /// meaning no restriction on that field. If an amount range is reversed, or a number fails
        /// to parse, FillGV is not reached and the grid keeps its old contents.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // "User" is the placeholder text and maps to user id 0. Any other text requires
                // the selected item to be an AmisysItem, whose Value becomes the id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                string LedgerName;
                long CustId = 0;
             
                DateTime SDate;
                SDate = amPeriod.FromDate;

                strSDate = SDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = SDate;
                DateTime EDate;

                EDate = amPeriod.ToDate;
                strEDate = EDate.ToString("yyyy-MM-dd");
          
                ObjInvoiceFilter.ToDate = EDate;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string NumFrom = "0";
                string NumTo = "0";
                // The invoice box takes one number or a range "a-b". For example, "10-25" gives 10
                // to 25, "25-10" is swapped to the same range, "-25" gives 0 to 25, and "10-"
                // gives 10 and 0, which are swapped to 0 to 10. Each bound is passed through
                // GetInvoiceNumber to get strStartNum and strEndNum. Text that is not a number
                // makes long.Parse throw, and the catch reports it.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string Num = txtInvoiceNo.Text.ToString();
                    if (Num.Contains("-"))
                    {
                        int iLength = Num.Length;
                        int iPos = Num.IndexOf("-");
                        if (iPos > 0)
                            NumFrom = Num.Substring(0, iPos);
                        if (iLength != (iPos + 1))

                            NumTo = Num.Substring((iPos + 1));
                        string strTemp = "";
                        if (long.Parse(NumFrom) > int.Parse(NumTo))
                        {
                            strTemp = NumFrom;
                            NumFrom = NumTo;
                            NumTo = strTemp;



                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(NumFrom));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(NumTo));
                    }
                    else
                    {
                        NumFrom = txtInvoiceNo.Text;
                        NumTo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(NumFrom));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(NumTo));
                    }
                }
                else
                {
                    // With the invoice box empty, only InvoiceNo is cleared; strStartNum and
                    // strEndNum keep whatever an earlier call set.
                    string invoono = "";
                    ObjInvoiceFilter.InvoiceNo = invoono;
                }
                LedgerName = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = LedgerName;
                CustId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = CustId;
                ObjInvoiceFilter.TaxTypeId = 10;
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
                // "--ALL--" becomes an empty GST type; any other choice passes its text as the
                // type.
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }

                // Local maps to "L", OutStation maps to "O", and the combined choice maps to an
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

                // -1 is the value the filter gets when an amount bound does not apply. For
                // example, From "100" with To empty gives AmountFrom 100 and AmountTo -1. If
                // either box holds only ".", that bound is -1 when both boxes are filled.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = (-1);
                    }
                    else
                    {
                        // When From exceeds To, a message is shown, the box is focused and the
                        // grid is not refilled.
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

                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = (-1);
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
                        ObjInvoiceFilter.AmountTo = (-1);
                    }
                }

                // Requires cmbsales to be bound. A null SelectedValue throws here, and the catch
                // reports it.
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
                // Select-all is unticked before the grid is reloaded, so no earlier selection
                // carries over into the new rows.
                chkSelectAll.Checked = false;
                // The month name and month id come from the period control, so month-wise
                // selection reaches the filter along with the date range.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + (ex.Message) + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the period control's range through the two ref parameters. When show-last-year
        /// is ticked and the INI "Common"/"Year" value is not 1, the range widens to 1 April of the
        /// year read from the first four characters of "Year1" through 31 March of the year in
        /// characters 5 to 8 of Program.CurrentYear. For a value shaped like "YYYY-YYYY", that is
        /// the second year. A missing "Year" key returns "F", which int.Parse rejects; this method
        /// has no catch, so the exception reaches the caller.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked == true)
            {
                int iYear = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));

                if (iYear == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string strfYear = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");

                    string strTYear = Program.CurrentYear;
                    strfYear = strfYear.Substring(0, 4);
                    strTYear = strTYear.Substring(5, 4);

                    dtF = Convert.ToDateTime(strfYear + "-04-01");
                    dtT = Convert.ToDateTime(strTYear + "-03-31");
                }
            }
        }
        /// <summary>
        /// Rebuilds the grid columns through Weldano.AmiGridView.SetGridViewList under the
        /// "DBSalesRGInvoiceList" key. AutoGenerateColumns is false, so binding data adds no extra
        /// columns. Allowing added rows leaves a blank new-row at the bottom, which btnEdit_Click
        /// excludes.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                this.dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBSalesRGInvoiceList", ref this.dataGridView1, "T");
                this.dataGridView1.AllowUserToDeleteRows = false;
                this.dataGridView1.AutoGenerateColumns = false;
                this.dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + (ex.Message) + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the With Address default from key "WithAddress" in the INI section
        /// "DBSalesRGInvoiceList". Only "T" or "F" changes the box; any other value leaves it as it
        /// was.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string mRs1;
                mRs1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "WithAddress", "");
                if (mRs1.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (mRs1.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + (ex.Message) + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Styles the grid by fixed column positions: column 0 is the check column at width 40,
        /// columns 1 to 4 are shown, and column 2 is widened to 150. A grid with fewer than five
        /// columns throws, and the catch reports it. Rows alternate white and pink, and the
        /// selection is blue with white text.
        /// </summary>
        public void SetGv()
        {
            try
            {
                this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

                this.dataGridView1.Columns[0].Width = 40;

                this.dataGridView1.Columns[1].Visible = true;
                this.dataGridView1.Columns[2].Visible = true;
                this.dataGridView1.Columns[3].Visible = true;
                this.dataGridView1.Columns[4].Visible = true;
                this.dataGridView1.Columns[2].Width = 150;

                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + (ex.Message) + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens one invoice for editing. The row is chosen either from the checked rows, when
        /// Program.oGlobal.CurrentRowFlag is "T", or from the current row. The edit is refused for
        /// a row coloured as cancelled and for an invoice that Validate_InvoiceDelete_IsGST
        /// reports. GvId stays set after the edit form opens, so this form's next activation
        /// refreshes just that row.
        /// </summary>
        private void btnEdit_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int iCheckCnt = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {

                    // Counts the checked rows and takes the id of the checked invoice into GvId.
                    // Exactly one checked row is accepted; with none or several, all checks are
                    // cleared and focus goes back to the grid.
                    Get_Selected_Invoices(ref iCheckCnt, ref GvId);
                    if (iCheckCnt > 1 || iCheckCnt == 0)
                    {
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
                    else
                    {
                        // The last row is the blank new-row the grid allows, so choosing it does
                        // nothing.
                        if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // to find cancel
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // Edit is not allowed in GST New 
                Boolean AlreadyVoucherExist;
                // When this returns true, the invoice cannot be edited from this list, and the
                // user is told to use the invoice list instead.
                AlreadyVoucherExist = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (AlreadyVoucherExist)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string invno = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invno);
                // The edit form opens as a sibling MDI child in "Edit" mode. It is shown first and
                // then filled with the invoice's data by id.
                Forms.GInvoiceR.frmGRTLRNew oItemAdd = new Forms.GInvoiceR.frmGRTLRNew();
                oItemAdd.SaveFlag = "Edit";
                oItemAdd.Flag = "N";
                oItemAdd.GvId = System.Convert.ToInt64(GvId.ToString());
                oItemAdd.MdiParent = this.MdiParent;
                oItemAdd.Show();
                oItemAdd.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + (ex.Message) + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
