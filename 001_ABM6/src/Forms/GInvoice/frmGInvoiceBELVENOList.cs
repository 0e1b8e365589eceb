/*
 * Lists sales invoices that match a set of filters and lets the user pick one invoice to edit.
 * When the Activated handler runs, it either refreshes the one row edited last (GvId and intRow
 * set) or does the full setup. Full setup builds the grid columns and fills the filter, print and
 * user combos. It also sets the default period from the company INI file and then fills the grid.
 * Fill_InviceGridView copies every filter control into one shared InvoiceFilter object and passes
 * it to FillGV. btnEdit_Click checks the chosen row, opens the entry form in edit mode, and leaves
 * GvId set so a later activation can refresh just that row.
 */
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELVENOList : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.ComboBox cmbItemGrp;
        private System.Windows.Forms.Label label1;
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
        private System.Windows.Forms.Label lblInvoiceType;
        private System.Windows.Forms.RadioButton optWithoutAdd;
        private System.Windows.Forms.RadioButton OptWithAddress;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnsalesRegister;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkwithRate;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnInvoiceNew;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.ComboBox cmbInvoiceType;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnUpdateLRNo;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.PictureBox imgSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        /// <summary>
        /// Period picker. Its FromDate, ToDate, MonthName and MonthId feed the date part of every
        /// search, and the Activated handler sets its default range.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Its SelId becomes the filter's CustId on each search.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstFilter;
        private System.Windows.Forms.TextBox txtComplex;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Its SelId becomes the filter's AgentId on each search.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstagent;
        private System.Windows.Forms.Button btnCust;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.ComboBox cmbLocalOutStation;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private System.Windows.Forms.Button btnGenerateComm;
        private System.Windows.Forms.TextBox txtAgnetCommPer;
        private System.Windows.Forms.Button BtnUpAComm;
        private System.Windows.Forms.CheckBox chkEmail;

        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// "T" makes the next activation run the full setup and first fill. Any other value makes
        /// that activation only refill the grid and set the flag back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public string MailId = "";

        /// <summary>
        /// A single filter instance reused by every search. Fill_InviceGridView overwrites its
        /// fields from the controls before each FillGV call.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        System.Windows.Forms.ToolTip DescTip = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// Set to "F" while activation setup runs and to "T" once the first grid fill of the full
        /// setup is done.
        /// </summary>
        public string FilterFlag = "F";
        System.Data.DataTable dt = new System.Data.DataTable();
        private System.ComponentModel.IContainer components = null;
        public long InvoiceId;
        /// <summary>
        /// Id of the invoice chosen for editing. A nonzero value, with intRow at 0 or above, makes
        /// the next activation refresh that row through Update_FillGV and then clear both.
        /// </summary>
        public long GvId;
        public int UpdateId;

        /// <summary>
        /// Grid row of the invoice being edited. It is set to -1 after the single-row refresh so
        /// later activations take the normal path.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;

        public string InvoiceType;
        public string Originaldup;

        public string UpdateFlag;

        public string[] itemType;
        public string[] ReportNameInvoice;

        /// <summary>
        /// Shared message text. Every catch block builds it from the form name, the method name and
        /// the exception, and the edit checks reuse it for their warning.
        /// </summary>
        private string LogMessage;

        public System.DateTime SDate;
        public System.DateTime EDate;
        /// <summary>
        /// The period bounds as yyyy-MM-dd text. They are rewritten on every grid fill from
        /// amPeriod.
        /// </summary>
        public string strSDate;
        public string strEDate;


        /// <summary>
        /// Default Constructor
        /// </summary>
        public frmGInvoiceBELVENOList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// frmInvoiceList_Load
        /// </summary>
        /// <param name="sender">input value Object type</param>
        /// <param name="e">input value EventArgs type</param>
        private void frmGInvoiceBELVENOList_Load(object sender, System.EventArgs e)
        {
            // Applies the theme and user rights once at load. The Activated handler repeats both
            // on its full-setup path.
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                // Every method here catches all exceptions, shows the text and writes it to the
                // exception log, so a failure stops only that method. For example, a failure
                // inside Fill_ComboPrint during activation is handled there, and the rest of the
                // setup still runs.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Fill Print List Combo
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                
                // Clearing first keeps repeated activations from adding the same entries twice.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice4");
                cmbPrintList.Items.Add("InvoiceList");
                
                // The dashed entries are ordinary items like the others, used to split the list
                // into groups.
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-WayBill-Gen");
                cmbPrintList.Items.Add("E-WayBill-Print");
                cmbPrintList.Items.Add("E-WayBill-Transport");
                
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("InvoiceDetail");
               
                cmbPrintList.Items.Add("Delivery Challan");
                cmbPrintList.Items.Add("Delivery Challan1");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Transport");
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
              
                // The default report name comes from the Invoice section of the company INI file
                // and falls back to "Invoice" when the key is absent.
                string CV = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = CV;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fill_PrintPreview_CheckBox
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Only an exact "T" or "F" changes the box. The empty default or any other value
                // leaves the check box as it was.
                string strPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");

                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        public void fill_comboSales1()
        {
            try
            {  System.Data.DataTable dt1 = new System.Data.DataTable(); 
                int i = 0;
                dt1.Rows.Add();
              
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt1);

                // Row 0 is then overwritten to act as the all-accounts entry with id "0".
                // Fill_InviceGridView parses the selected value with long.Parse, so choosing this
                // entry sends SalesId 0.
                dt1.Rows[0]["am_accname"] = "---ALL---";
                dt1.Rows[0]["am_accid"] = "0";
                if (dt1.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    // The combo shows AM_AccName and returns AM_AccId as SelectedValue, which the
                    // search reads as SalesId.
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dt1;
                }

                // i stays 0, so the all-accounts entry is selected after every fill.
                cmbsales.SelectedIndex = i;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// frmInvoiceList_Activated
        /// </summary>
        /// <param name="sender">input value Object type</param>
        /// <param name="e">input value EventArgs type</param>
        private void frmGInvoiceBELVENOList_Activated(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Refresh path after an edit. It updates only the edited row and skips the full
                // setup, so filters the user changed are kept.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    // Resetting both values makes the next activation take the normal path, not
                    // refresh the same row again.
                    GvId = 0;
                    intRow = -1;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // Columns are rebuilt from the saved grid layout before any data is bound.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");

                        // "Customer" is the default account type that the search copies into
                        // FilterAccType.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        FilterFlag = "F";
                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Fully UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();
                        With_Address_CheckBox();
                        // Setting CancelButton makes the Escape key run btnCancel_Click, which
                        // closes the form.
                        CancelButton = btnCancel;
                        // Both period settings come from the DBSalesGInvoiceList section. Period
                        // defaults to "D" and PeriodDays to 7. A PeriodDays value that is not a
                        // whole number makes Convert.ToInt32 throw, and the outer catch then skips
                        // the rest of the setup, including the grid fill.
                        string strPeriodDefine = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        
                        int period = System.Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                        // Month-wise mode sets both dates to the current moment and switches the
                        // picker to MONTHWISE. The exact range that gives is decided inside
                        // amPeriod.
                        if (strPeriodDefine == "M")
                        {
                            this.amPeriod.FromDate = System.Convert.ToDateTime(System.DateTime.Now);
                            this.amPeriod.ToDate = System.Convert.ToDateTime(System.DateTime.Now);
                            this.amPeriod.Period = "DATEWISE";
                            this.amPeriod.Period = "MONTHWISE";
                        
                        }
                        else
                        {
                            this.amPeriod.Period = "DATEWISE";
                            // Date-wise mode starts the range PeriodDays days back but never
                            // before the 1st of the current month. With day 20 and period 7, the
                            // start is day 13. With day 5 or day 7 and period 7, SDay is not
                            // greater than the period, so the start is the 1st.
                            string SMonth = System.DateTime.Now.Month.ToString();
                            string SYear = System.DateTime.Now.Year.ToString();
                            int SDay = System.DateTime.Now.Day;
                            string sFromdt;
                            if (SDay > period)
                            {
                                // The start date is built as day/month/year text and then
                                // converted. The conversion reads it in day/month/year order
                                // whatever the current culture.
                                sFromdt = (SDay - period).ToString() + "/" + SMonth + "/" + SYear;
                            }
                            else
                            {
                                sFromdt = "01/" + SMonth + "/" + SYear;
                            }
                            amPeriod.FromDate = System.DateTime.ParseExact(sFromdt, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            // The end is the current moment, including its time of day.
                            amPeriod.ToDate = System.DateTime.Now;
                        }

                        
                        // The text chosen here is mapped to "L", "O" or empty in
                        // Fill_InviceGridView.
                        cmbLocalOutStation.Items.Clear();
                        cmbLocalOutStation.Items.Add("Local & OutStation");
                        cmbLocalOutStation.Items.Add("Local");
                        cmbLocalOutStation.Items.Add("OutStation");

                        cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();

                        // "--ALL--" becomes an empty GstInvoiceType. The other three texts are
                        // passed to the filter unchanged.
                        cmbRegisterd.Items.Clear();
                        cmbRegisterd.Items.Add("--ALL--");
                        cmbRegisterd.Items.Add("Registered");
                        cmbRegisterd.Items.Add("UnRegistered");
                        cmbRegisterd.Items.Add("Composition");
                      
                        cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                        // The sales combo and the user combo are filled before the first search
                        // because Fill_InviceGridView reads both. A null SelectedValue on cmbsales
                        // would throw before FillGV is reached.
                        fill_comboSales1();
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                        amPeriod.Focus();
                    }
                    else
                    {
                        // A flag other than "T" means only the data is reloaded with the current
                        // filters, and the flag is reset for the next activation.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }

                    // The context menu is shared through Program.oGlobal. It is cleared and
                    // refilled here so its items call this form's handlers before being attached
                    // to the grid. This happens only on the non-refresh path.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, new System.EventHandler(btnSMSSeviceNew_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, new System.EventHandler(btnUpdateLRNo_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new System.EventHandler(btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new System.EventHandler(btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new System.EventHandler(btnPrint_Click));
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    amPeriod.Focus();
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fill_InviceGridView
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The text "User" means no user filter and sends 0. Otherwise the selected
                // AmisysItem's Value is used. If the text differs but nothing is selected, the
                // Value access throws and the catch shows the error without filling the grid.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                string strInvoiceNumbers;
              
                string stracctype = "";

                long taccid = 0;

                // Each bound is stored twice: as a DateTime on the filter and as yyyy-MM-dd text
                // in strSDate or strEDate.
                System.DateTime dt = amPeriod.FromDate;
                   strSDate = dt.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dt;

                System.DateTime dt1 = amPeriod.ToDate;

                strEDate = dt1.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dt1;


                // An empty city clears the filter's City, so a city typed for an earlier search is
                // not reused.
                if (txtCity.Text != "")
                {

                    ObjInvoiceFilter.City = txtCity.Text.ToString();

                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                // Both ends start as "0" and stay "0" for any side that is missing from an "a-b"
                // range.
                string startnumber = "0";
                string Endnumber = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string a = txtInvoiceNo.Text.ToString();
                    // A range is split at the first dash. "12-30" gives start 12 and end 30. "-30"
                    // leaves the start at "0" because the dash is at index 0. "12-" leaves the end
                    // at "0" because the dash is the last character.
                    if (a.Contains("-"))
                    {
                        int intLength = a.Length;
                        int strIndex = a.IndexOf("-");
                        if (strIndex > 0)
                            startnumber = a.Substring(0, strIndex);
                        if (intLength - 1 != strIndex)
                            Endnumber = a.Substring(strIndex + 1);

                        string tenp = "";

                        // Reversed ends are swapped. "30-12" becomes 12 to 30, and "12-" becomes 0
                        // to 12 because 12 is greater than the default 0. Text that is not a whole
                        // number makes the parse throw, which the catch reports.
                        if (long.Parse(startnumber) > int.Parse(Endnumber))
                        {
                            tenp = startnumber;
                            startnumber = Endnumber;
                            Endnumber = tenp;
                        }


                        // InvoiceNo keeps the raw text. Each numeric end goes through
                        // GetInvoiceNumber to produce strStartNum and strEndNum.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(startnumber));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(Endnumber));

                    }
                    else
                    {
                        // A single number is used as both ends, so "25" searches the range 25 to
                        // 25.
                        startnumber = txtInvoiceNo.Text;
                        Endnumber = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(startnumber));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(Endnumber));
                    }

                }
                else
                {
                    strInvoiceNumbers = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNumbers;
                }

                // The account type is the combo text itself, one of the two entries added in the
                // Activated handler.
                stracctype = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = stracctype;

                taccid = alstFilter.SelId;
                ObjInvoiceFilter.CustId = taccid;
                ObjInvoiceFilter.AgentId = alstagent.SelId;
              
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();

                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                // "--ALL--" maps to an empty type, meaning no GST registration filter.
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }

                // "Local" maps to "L" and "OutStation" maps to "O". "Local & OutStation" or any
                // other text gives an empty value.
                if (cmbLocalOutStation.Text == "Local")
                {
                    ObjInvoiceFilter.LocalOutStation = "L";
                }
                else if (cmbLocalOutStation.Text == "OutStation")
                {
                    ObjInvoiceFilter.LocalOutStation = "O";
                }
                else { ObjInvoiceFilter.LocalOutStation =""; }

                // -1 marks an open bound. When both boxes are filled, a lone "." in either one
                // makes that bound -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, only a message is shown and the grid is
                        // not refilled.
                        if (System.Convert.ToDouble(txtAmountFrom.Text.ToString()) > System.Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            System.Windows.Forms.MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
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
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                //to amount
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        // The same check runs for the upper bound; a range with To below From has
                        // already returned above.
                        if (System.Convert.ToDouble(txtAmountTo.Text.ToString()) < System.Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            System.Windows.Forms.MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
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
                    // Only To filled gives that value. Neither box filled gives -1 for both
                    // bounds.
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = System.Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }
                // The all-accounts row added by fill_comboSales1 yields SalesId 0.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // These values are fixed for this list and are not taken from any control.
                ObjInvoiceFilter.CashCredit = "";
                ObjInvoiceFilter.Complex = txtComplex.Text;
                ObjInvoiceFilter.ChallanRcvd = "";
                ObjInvoiceFilter.LastYearFlag = "F";
                // In month-wise mode, the month name and id from the picker go to the filter along
                // with the two dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.TaxTypeId = 10;
             

                // "----All Bills----" maps to an empty BillType. Any other paid-type text, such as
                // "Due Bills", is passed as it stands.
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }


                // One filter object is reused between searches, so every field is reassigned above
                // to avoid carrying stale values. A rejected amount range returns before this
                // point.
                FillGV(ObjInvoiceFilter);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Add DataGrid View Columns
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Existing columns are cleared, and the layout is then loaded from the grid
                // settings stored under the same DBSalesGInvoiceList key.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With automatic columns off, binding shows only the configured columns.
                dataGridView1.AutoGenerateColumns = false;
                // Allowing added rows keeps an empty new row at the end of the grid. btnEdit_Click
                // treats that last row as not editable.
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With_Address_CheckBox
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                // Works like the print preview setting. Only an exact "T" or "F" switches the two
                // radio buttons, and any other value leaves them as they are.
                string strAddress = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (strAddress.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (strAddress.ToString() == "F")
                {
                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fill_InvoiceType
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string[] strItemList = new string[10];
                string strName;

                string strValue;
                string strINIValue;

                // "T" hides the invoice type label and combo and leaves the combo's items
                // untouched.
                string str_Option = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (str_Option.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;

                    // The count must be a whole number, or int.Parse throws and the catch reports
                    // it. strItemList holds 10 slots, so at most 10 types fit.
                    strINIValue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();
                    for (byte intCount = 0; intCount < int.Parse(strINIValue.ToString()); intCount++)
                    {
                        // Keys are read as InvoiceType0, InvoiceType1 and so on, up to the count.
                        string strGridName = "InvoiceType" + intCount.ToString();
                        strItemList[intCount] = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", strGridName, "");

                        // Each value is split at its first comma into a name and the rest.
                        // "Retail,R1" gives "Retail" and "R1", while "A,B,C" gives "A" and "B,C".
                        // A value with no comma makes Substring throw.
                        strName = strItemList[intCount].Substring(0, strItemList[intCount].IndexOf(','));
                        strItemList[intCount] = strItemList[intCount].Substring(strItemList[intCount].IndexOf(',') + 1, strItemList[intCount].Length - strName.Length - 1);
                        strValue = strItemList[intCount];

                        // The combo item is built from the name and the text after the comma.
                        cmbInvoiceType.Items.Add(new Weldano.AmisysItem(strName, 0, strItemList[intCount], 0));
                    }
                    // The first type is selected. A count of 0 leaves no items, and this line
                    // throws.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
          }
        /// <summary>
        /// Edit_ClickEvent
        /// </summary>
        /// <param name="sender">input value Object type</param>
        /// <param name="e">input value EventArgs type</param>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intselectRecords = 0;
                // With CurrentRowFlag "T", the choice comes from Get_Selected_Invoices, which
                // returns the number of selected rows and sets GvId.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intselectRecords, ref GvId);
                    // Exactly one selected invoice is required. Otherwise the first column is
                    // reset to 0 in every row, and focus returns to the grid.
                    if (intselectRecords > 1 || intselectRecords == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        for (int k = 0; k < dataGridView1.Rows.Count; k++)
                        {
                            this.dataGridView1[0, k].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {

                    // Without CurrentRowFlag, the current row is used and its IM_Id cell supplies
                    // the id.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last row is the empty new row left by AllowUserToAddRows, so choosing it
                    // does nothing.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = System.Convert.ToInt64(dataGridView1["IM_Id", this.intRow].Value.ToString());
                    }
                    else
                    {
                        return;

                    }
                }
                // Several row states block editing. These are a LightYellow second cell, a
                // Rcvdmtrs value above 0, and a Green cell at index 11.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    System.Windows.Forms.MessageBox.Show("You can not edit this Record.");
                    return;
                }
                double QtyRcvd = 0;
                // An empty or null Rcvdmtrs cell counts as 0 and does not block editing.
                if (dataGridView1["Rcvdmtrs", this.intRow].Value != null && dataGridView1["Rcvdmtrs", this.intRow].Value.ToString() != "")
                {
                    QtyRcvd = System.Convert.ToDouble(dataGridView1["Rcvdmtrs", this.intRow].Value.ToString());
                }
                if (QtyRcvd > 0)
                {
                    System.Windows.Forms.MessageBox.Show("you Can not Edit This Record.. ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == System.Drawing.Color.Green)
                {
                    System.Windows.Forms.MessageBox.Show(" You can not  Edit This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }
                // A true result asks for confirmation that amounts have been received against the
                // bill. Answering No stops the edit.
                bool blnvalidate = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (blnvalidate)
                {
                    System.Windows.Forms.DialogResult dlgbox = System.Windows.Forms.MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine + "  You Want Edit This Record", "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (dlgbox == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                // A true result always blocks the edit here. The message is shown and also written
                // to the log.
                blnvalidate = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (blnvalidate)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + System.Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // The entry form opens in edit mode with the same MDI parent. Its data is loaded
                // through Fill_ControlsWithData after Show. GvId stays set, so a later activation
                // with intRow at 0 or above refreshes only that row.
                string StrInvNo = dataGridView1["IM_StrInvNo", this.intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + StrInvNo);
                frmGInvoiceBELVENONew ObjInvoice = new frmGInvoiceBELVENONew();
                ObjInvoice.SaveFlag = "Edit";
                ObjInvoice.Flag = "N";
                ObjInvoice.ItemId = System.Convert.ToInt64(GvId.ToString());
                ObjInvoice.GvId = System.Convert.ToInt64(GvId.ToString());
                ObjInvoice.MdiParent = this.MdiParent;
                ObjInvoice.Show();
                ObjInvoice.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
       
        /// <summary>
        /// Cancel_ClickEvent
        /// </summary>
        /// <param name="sender">input value Object type</param>
        /// <param name="e">input value EventArgs type</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Closing here is also what the Escape key triggers, because the Activated handler
                // makes this button the form's CancelButton.
                this.Close();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
