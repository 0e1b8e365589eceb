/*
 * Lists sales invoices in a grid, filtered by period, party, agent, amounts, invoice numbers and
 * many drop-down choices, and offers actions such as print, edit, delete and commission through a
 * shared context menu. Each activation does one of three things: it refreshes after an edit when
 * GvId is set, it rebuilds the filter combos from fixed lists and INI settings and reloads the
 * grid, or, when UpdateAFlag is not "T", it only reloads the grid. Fill_InviceGridView reads every
 * filter control into the single ObjInvoiceFilter object and passes it to FillGV. GET_Date
 * supplies a financial-year range when the last-year box is checked. Defaults such as period
 * length, default report, preview mode and address printing come from the company INI file.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using Excel = Microsoft.Office.Interop.Excel;
using ABM_6.Reports;
using ExpandableGridView;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ABM6_Invoice;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderReverseList : Form
    {
        #region Variable Declaration
        public Int64 InvoiceId;
        /// <summary>
        /// A non-zero value, together with intRow at zero or above, sends the next activation down
        /// the refresh path; activation then resets it to 0.
        /// </summary>
        public Int64 GvId;
        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        public int UpdateId;
        public int intRow;
        public String DataField, DataValue, InvoiceType;
        private string AgentEmail = "";
        public string Originaldup;
        /// <summary>
        /// Only UpdateAFlag gets the initial "T", so UpdateFlag starts null. While UpdateAFlag is
        /// "T", activation rebuilds every filter. Any other value makes the next activation only
        /// reload the grid and set the flag back to "T".
        /// </summary>
        public string UpdateFlag, UpdateAFlag = "T";
        public String[] itemType;
        public String[] ReportNameInvoice;
        /// <summary>
        /// One filter object is reused for every reload. Most fields are rewritten on each fill,
        /// but strStartNum and strEndNum are set only when an invoice number is typed, so otherwise
        /// they keep the values from an earlier fill.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Activation sets this to "F" while it refills the combos and sets it back to "T" once the
        /// grid is loaded.
        /// </summary>
        public string FilterFlag = "F";
        private string LogMessage;
        public DateTime SDate, EDate;
        /// <summary>
        /// Period bounds as yyyy-MM-dd strings, set on each grid fill. strEDate holds the period
        /// end before any payment-days adjustment.
        /// </summary>
        public string strSDate, strEDate;

        string MailId = "", WhatsAppNo = "";

        #endregion

        #region Controls
        private Label label6;
        private ComboBox cmbFilter;
        private Panel pnlFooter;
        private Button btnFilter;
        private ComboBox cmbItemGrp;
        private Label label1;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private GroupBox gbMain;
        private DataGridViewCheckBoxColumn Check;
        private Label label3;
        private TextBox txtInvoiceNo;
        private TextBox txtTransport;
        private Label label11;
        private Label label9;
        private TextBox txtAmountTo;
        private Label label8;
        private TextBox txtAmountFrom;
        private Label label4;
        private TextBox txtLrNo;
        private Button btnInvoiceList1;
        private Button btnInvoiceList;
        private CheckBox chkPrintPreview;
        private Button btnPackingSlip;
        private Button btnTransport;
        private Label lblInvoiceType;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnsalesRegister;
        private ComboBox cmbCashCredit;
        private Button btnDueList;
        private ComboBox cmbPaidType;
        private Button btnAgenDuelist;
        private TextBox txtCity;
        private Label label14;
        private CheckBox chkwithRate;
        private Button btnChalln;
        private Button btnInvoiceNew;
        private ComboBox cmbInvoiceType;
        private ComboBox cmbPrintList;
        private TextBox txtPaymentDays;
        private Label label5;
        private ComboBox cmbsales;
        private Label label7;
        private Button btnSMSSeviceNew;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private Label label10;
        private Label label12;
        private Button btnRCVD;
        private Button btnUpdateLRNo;
        private ComboBox cmbyesno;
        private DateTimePicker dtpDueDate;
        private Button BtnUpAComm;
        private TextBox txtAgnetCommPer;
        private Button btnGenerateComm;
        private RadioButton rdgeneomm;
        private RadioButton rdwogeneomm;
        private RadioButton rdall;
        private TextBox txtSerch;
        private GroupBox gbWork1;
        private ComboBox CmbUser;
        private CheckBox chkshowLastyer;
        private CheckBox chkShowreference;
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        private CheckBox chkWithPymtDays;
        private CheckBox ChkWithAddress;
        private GroupBox groupBox1;
        private TextBox txtBaleNo;
        private Label label17;
        private Button btnManualClear;
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private CheckBox checkBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private AmisysPeriodL.AmisysPeriodL weldanoPeriod1;
        private ComboBox cmbCommission;
        private Label label13;
        private ComboBox cmbOrderBy;
        private Label label15;
        private Label label52;
        private ComboBox cmbRegisterd;
        private ComboBox cmbLocalOutStation;
        private CheckBox chkEmail;
        private TextBox txtDeliveryBy;
        private Label label16;
        private Button btndelivery;
        private ComboBox cmbtcs;
        private CheckBox chkWhatsapp;
        private PictureBox pbOpen;
        private TextBox txtBackupLoc;
        private Button btnCopyImage;
        private Button button1;
        private ComboBox cmbFilterByInvoices;
        private Button button3;
        private Button btnGSTCalculation;
        private System.ComponentModel.IContainer components = null;
        #endregion

        public frmGInvoiceDressOrderReverseList()
        {
            InitializeComponent();
        }
        DataTable dt = new DataTable();

        /// <summary>
        /// Applies the theme and the user's rights to the controls, with start and end log entries.
        /// An exception is shown and logged, and the form stays open.
        /// </summary>
        private void frmGInvoiceDressOrderReverseList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message names the form and the failing method, so each exception-log entry
                // can be traced to its handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        //to fill the print List
        public void Fill_ComboPrint()
        {
            try
            {
                // The list is cleared first so repeated activations do not add the items twice.
                // The dashed entry separates the invoice layouts from the salesman reports.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.AddRange(new object[] { "Invoice", "Invoice1", "Invoice2", "Invoice3", "Invoice4", "Invoice9"});
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("Salesman Report - Summary");
                cmbPrintList.Items.Add("Salesman Report - Detail");
                // The stored default report is selected by its text. With no INI value it falls
                // back to "Invoice".
                string strPrintList = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strPrintList;

                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.AddRange(new object[] { "Date", "InvNo" });
                // Ordering always starts at "Date", the first item, whatever was chosen before.
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //for the print pview check box in the ini
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Only "T" or "F" change the box. An empty or any other value leaves it as it
                // already was.
                string PreviewMode = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");

                if (PreviewMode == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PreviewMode == "F")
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
        /// Fills the salesman combo from the sales-account read, with row 0 relabelled "---ALL---"
        /// and id "0", and selects it. Fill_InviceGridView later parses the selected value as
        /// SalesId, so this entry gives 0.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dtSales = new DataTable();
                int stIndex = 0;

                dtSales.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtSales);
                dtSales.Rows[0]["am_accname"] = "---ALL---";
                dtSales.Rows[0]["am_accid"] = "0";
                if (dtSales.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dtSales;
                }
                // Index 0 is the relabelled ALL row.
                cmbsales.SelectedIndex = stIndex;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region Start Sale
        /// <summary>
        /// Runs every time the form becomes active, so each step here is written to be repeated:
        /// lists are cleared before they are filled, and the shared menu is rebuilt.
        /// </summary>
        private void frmGInvoiceDressOrderReverseList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // This path only refreshes the edited row's data through Update_FillGV and skips
                // rebuilding the filters, so the user's current filter choices survive an edit.
                if (GvId != 0 && intRow >= 0)   //To refresh when adding or updating record
                {

                    Update_FillGV();
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";

                    // The full rebuild resets every filter to its first item, so any selections
                    // made before the form lost focus are lost.
                    if (UpdateAFlag == "T")
                    {
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // Columns are rebuilt before any combo or grid fill, because the fill
                        // binds into these columns.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();

                        // Pressing Escape triggers btnCancel.
                        this.CancelButton = btnCancel;

                        //peroid and period days
                        string strPeroid = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        // int.Parse throws on a non-numeric PeriodDays value. That lands in the
                        // catch, and the rest of activation, including the grid fill and the
                        // context menu, is skipped.
                        int strPeroidNo = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                        // A Period of "M" gives a month-wise period. Any other value gives a
                        // date-wise range ending today.
                        if (strPeroid == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string MyMonth = DateTime.Now.Month.ToString();
                            string MyYear = DateTime.Now.Year.ToString();
                            int MyDay = DateTime.Now.Day;
                            string MyDate;
                            // Example: on day 20 with PeriodDays 7 the range starts on day 13 of
                            // this month. On day 5 it starts on day 1, so the range never reaches
                            // into the previous month.
                            if (MyDay > strPeroidNo)
                            {
                                // The date string is built as day/month/year and parsed with that
                                // exact layout, whatever the current culture.
                                MyDate = (MyDay - strPeroidNo) + "/" + MyMonth + "/" + MyYear;
                            }
                            else
                            {
                                MyDate = "01/" + MyMonth + "/" + MyYear;
                            }
                            amPeriod.FromDate = DateTime.ParseExact(MyDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = DateTime.Now;
                        }

                        // The first item of each combo is the no-filter choice.
                        // Fill_InviceGridView compares the selected text with these exact strings,
                        // so renaming an item here changes how it filters.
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

                        cmbtcs.Items.Clear();
                        cmbtcs.Items.Add("TCS");
                        cmbtcs.Items.Add("Yes");
                        cmbtcs.Items.Add("No");
                        cmbtcs.Text = cmbtcs.Items[0].ToString();

                        cmbCommission.Items.Clear();
                        cmbCommission.Items.AddRange(new object[] { "----All Bills----", "Generated", "UnGenerate" });
                        cmbCommission.Text = cmbCommission.Items[0].ToString();

                        cmbLocalOutStation.Items.Clear();
                        cmbLocalOutStation.Items.AddRange(new object[] { "Local & OutStation", "Local", "OutStation" });
                        cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();

                        cmbRegisterd.Items.Clear();
                        cmbRegisterd.Items.AddRange(new object[] { "--ALL--", "Registered", "UnRegistered", "Composition" });
                        cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                        cmbFilterByInvoices.Items.Clear();
                        cmbFilterByInvoices.Items.AddRange(new object[] { "----All Bills----", "Generated/UnGenerated Invoices", "Cancelled EInvoices" });
                        cmbFilterByInvoices.Text = cmbFilterByInvoices.Items[0].ToString();

                        // The grid is filled only after every combo holds its default, because
                        // Fill_InviceGridView reads all of them.
                        Fill_InviceGridView();

                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // The flag is restored first, so only this one activation takes the
                        // reload-only branch.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                // The all radio button is rechecked on every activation, whichever branch ran.
                rdall.Checked = true;
                amPeriod.Focus();
                // The second period control stays hidden, but its dates still go into RFromDate
                // and RToDate on each fill.
                amisysPeriod1.Visible = false;
                // The context menu lives on Program.oGlobal and is cleared before the items are
                // added, so it holds only this form's handlers. It is then attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", (Image)ABM_6.Properties.Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", (Image)ABM_6.Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", (Image)ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", (Image)ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", (Image)ABM_6.Properties.Resources.Print, btnPrintNew_Click);


                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;


                FilterFlag = "T";
                // The backup location comes from the common INI, not the company INI, and is empty
                // when the setting is not there.
                txtBackupLoc.Text = INIAccess.INIRead(Program.oGlobal.CommonIni, "Common", "LastTempOrderPdfPath", "");
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        //to fill the inv grid view
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime dtFromDate, dtToDate;
                int paymentDays;
                #region "Fill ODDate YearWise"
                // With the last-year box checked and a period other than date-wise, the period
                // control is overwritten with the GET_Date range, so the control itself shows the
                // adjusted dates.
                if (chkshowLastyer.Checked == true)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        dtFromDate = amPeriod.FromDate; dtToDate = amPeriod.ToDate;
                        GET_Date(ref dtFromDate, ref dtToDate);
                        // Here the payment-days shift is written back into amPeriod.ToDate, so it
                        // also changes the period end read below.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            paymentDays = int.Parse(txtPaymentDays.Text.ToString());
                            dtToDate = dtpDueDate.Value;
                            dtToDate = dtToDate.AddDays(-paymentDays);
                        }
                        amPeriod.FromDate = dtFromDate;
                        amPeriod.ToDate = dtToDate;
                    }
                }
                #endregion

                #region CheckWithPaymentDays&Duedate
                //invoiceDate(From)
                DateTime dtF = amPeriod.FromDate;
                // FromDate is taken straight from the period. Only the end date can be shifted by
                // payment days.
                strSDate = dtF.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtF;

                DateTime dtT = amPeriod.ToDate;
                strEDate = dtT.ToString("yyyy-MM-dd");
                // Example: a due date with payment days 30 gives a ToDate thirty days before the
                // due date, so the filter stops at invoices that old. An empty value or "0" keeps
                // the period end. A non-numeric value throws and is caught below.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    paymentDays = int.Parse(txtPaymentDays.Text.ToString());
                    dtT = dtpDueDate.Value;
                    dtT = dtT.AddDays(-paymentDays);
                }
                ObjInvoiceFilter.ToDate = dtT;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                #endregion

                #region "CheckWithPaymentDays&DuedateComplete"
                // The heading item "TCS" leaves the flag empty, meaning no TCS filter.
                ObjInvoiceFilter.TCSFlag = "";
                if (cmbtcs.Text == "Yes")
                {
                    ObjInvoiceFilter.TCSFlag = "Yes";
                }
                else if (cmbtcs.Text == "No")
                {
                    ObjInvoiceFilter.TCSFlag = "No";
                }

                // The "User" text means no user is chosen, so UserId is 0. Otherwise the selected
                // item must be a Weldano.AmisysItem, whose Value becomes the id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)(CmbUser.SelectedItem)).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                //City
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                //InvoiceNumber
                string constrVno;
                string txtFromVno = "0";
                string txtToVno = "0";
                // Examples: "10-25" gives 10 to 25. "25-10" is swapped to 10 to 25. "-25" keeps
                // From at "0", giving 0 to 25. "10-" keeps To at "0", so the swap makes it 0 to
                // 10. "42" without a dash gives 42 to 42.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string vNo = txtInvoiceNo.Text.ToString();
                    if (vNo.Contains("-"))
                    {
                        int ll = vNo.Length;
                        int l1 = vNo.IndexOf("-");
                        if (l1 > 0)
                            txtFromVno = vNo.Substring(0, l1);
                        if (!(ll == (l1 + 1)))
                            txtToVno = vNo.Substring(l1 + 1);

                        string interchange = "";
                        if (long.Parse(txtFromVno) > int.Parse(txtToVno))
                        {
                            interchange = txtFromVno;
                            txtFromVno = txtToVno;
                            txtToVno = interchange;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Both bounds go through GetInvoiceNumber. A non-numeric part makes
                        // long.Parse throw, which ends the fill through the catch.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(txtFromVno));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(txtToVno));
                    }
                    else
                    {
                        txtFromVno = txtInvoiceNo.Text;
                        txtToVno = txtInvoiceNo.Text;

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(txtFromVno));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(txtToVno));
                    }
                }
                else
                {
                    // With no invoice number typed, InvoiceNo is cleared, but the start and end
                    // strings keep their earlier values.
                    constrVno = "";
                    ObjInvoiceFilter.InvoiceNo = constrVno;

                }

                //Customer or haste
                if (cmbFilter.Text == "Customer")
                {
                    // Only the id for the chosen mode is set; the other id is cleared.
                    ObjInvoiceFilter.CustId = alstFilter.SelId;
                    ObjInvoiceFilter.HasteId = 0;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = alstFilter.SelId;
                    ObjInvoiceFilter.CustId = 0;
                }

                // The agent id is passed whatever the Customer/Haste choice is.
                ObjInvoiceFilter.AgentId = alstagent.SelId;

                //lrno
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                //baleno
                if (txtBaleNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.BaleNo = txtBaleNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.BaleNo = "";
                }

                //billtype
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
                // The combo text is reduced to a one-letter code, L or O, with an empty string for
                // both.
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
                // "Generated" maps to "T", "UnGenerate" to "F" and the all item to an empty flag.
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
                // -1 stands for no bound. A box holding only "." counts as no bound. Example: From
                // "100" and To "500" give AmountFrom 100. From "100" and To "." give -1.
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
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                //amountTo
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        // This check is the same reversed-range test as above, which has already
                        // returned for a reversed range.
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
                    // With only To typed, it is used alone as the upper bound.
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

                //SALES MAN
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());

                //TransportName
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                //CashCredit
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

                // Delivery-by text is passed as typed, with no empty check.
                ObjInvoiceFilter.DeliveryBy = txtDeliveryBy.Text.ToString();



                // Select-all is cleared before the refill so it does not appear checked for rows
                // that were never selected.
                chkSelectAll.Checked = false;

                // "Received Challan" maps to "Y", "Not Received" to "N" and the all item to an
                // empty flag.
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

                // The unlabelled checkbox sets LastYearFlagRcvdDate to "T" when ticked and "F"
                // otherwise.
                if (checkBox1.Checked)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }

                // The received-date range comes from the hidden period control. DateWise carries
                // the main period's month name, and AmiMonthId its month id.
                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                // The commission account from the global settings goes into the filter as
                // CommAccId.
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                // The all item gives an empty flag. "Generated/UnGenerated Invoices" gives "F" and
                // "Cancelled EInvoices" gives "T".
                if (cmbFilterByInvoices.Text == "Generated/UnGenerated Invoices")
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "F";
                }
                else if (cmbFilterByInvoices.Text == "Cancelled EInvoices")
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "T";
                }
                else
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "";
                }

                // The filter is handed over only after every field above is set. An early return
                // or an exception before this line leaves the grid as it was.
                FillGV(ObjInvoiceFilter);

                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //to get Acc No Dates
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            // Callers get the period control's dates unchanged unless the last-year box is
            // checked.
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked == true)
            {
                // The Year setting must parse as an integer. A value of 1 keeps the period dates,
                // and any other number switches to the financial-year range.
                int Iyear = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (Iyear == 1)
                {
                    dtF = amPeriod.FromDate; dtT = amPeriod.ToDate;
                }
                else
                {
                    // The start year is the first four characters of Year1, and the end year is
                    // the four characters from index 5 of Program.CurrentYear, as in a "YYYY-YYYY"
                    // value. Shorter strings make Substring throw.
                    string S1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string S2 = Program.CurrentYear;
                    S1 = S1.Substring(0, 4);
                    S2 = S2.Substring(5, 4);
                    // The range runs from April 1 of the start year to March 31 of the end year,
                    // spanning whole financial years.
                    dtF = Convert.ToDateTime(S1 + "-04-01");
                    dtT = Convert.ToDateTime(S2 + "-03-31");
                }
            }
        }

        //to Add the columns 
        public void AddColumns()
        {
            try
            {
                // Old columns are removed and the layout saved under "DBSalesGInvoiceList" is
                // applied. AutoGenerateColumns is then turned off, so binding shows only these
                // columns.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

        #endregion "PopUpClick"

        /// <summary>
        /// Sets the with-address box from the WithAddress INI setting. Only "T" or "F" change it,
        /// and an empty or any other value leaves it as it was.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {

                string strWithAdress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");

                if (strWithAdress.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (strWithAdress.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }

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
