/*
 * Shows Process 1 job-work-out records in a grid, filtered by period, job-number range, worker,
 * finished item, dupatta worker and item, group, status and quantity. Fill_InvoiceGridView builds
 * an InvoiceFilter from the controls and FillGV loads it through the JobworkDL object into the
 * shared table dt. Set_Color_CalculateTotal then paints each row by its received and pending
 * state, writes column sums into the last grid row, and re-selects a remembered record. Buttons
 * act on the current row or on rows ticked in column 0, and hand them to edit, view, job-in,
 * invoice, dupatta-order, later-process and costing forms, or to printed reports. The fields
 * intRow and GvId carry the acted-on row across the next Activated event, and FilterFlag stops
 * combo events from reloading while the filters are being set up.
 */
namespace ABM_6.Forms.Process
{
    using ABM6_Invoice.DataLayer;
    using ABM6_Item;
    using ABM_6;
    using ABM_6.Forms.Selection;
    using ABM_6.MDI;
    using ABM_6.Properties;
    using ABM_6.Reports.Master;
    using Weldano;
    using ObbeNix;
    using AmisysPeriodL;
    using ClassLibrary1;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Throughout this form the last grid row holds totals, not data. So the data loops stop at
    /// Rows.Count - 1, and the action buttons refuse when the current row is that last row.
    /// </summary>
    public class frmProcess1QuavaliaList : Form
    {
        private Button button1;
        private IContainer components = null;
        /// <summary>
        /// A grid row index that survives until the form is next activated. -1 means nothing is
        /// remembered. Activated reloads when this is 0 or more and GvId is positive, and FillGV
        /// re-selects only when it is above 0.
        /// </summary>
        public int intRow = -1;
        public long InvoiceId;
        /// <summary>
        /// IM_Id of the record last acted on. Edit, view, delete, job-in and costing set it from
        /// the current row, DELETE_Function sets it back to 0, and the hand-off buttons set it to
        /// 1.
        /// </summary>
        public long GvId;
        /// <summary>
        /// "T" makes the next activation run the full setup of columns, period, combos and first
        /// load. Any other value makes that activation only reload the grid and then set the flag
        /// back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public int UpdateId;
        public string UpdateFlag;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        public string strSDate;
        public string strEDate;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// A shared text buffer for the error, success and confirmation messages that are shown and
        /// written to the log.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// The table from the most recent load. The totals, the text search, the search reset and
        /// the re-selection by IM_Id all read this table, not the grid.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// "F" while Activated refills the combos, so that their SelectedIndexChanged handlers for
        /// status, group and search do not reload the grid part-way through. Activated sets it to
        /// "T" once the first load is done.
        /// </summary>
        private string FilterFlag = "F";
        private GroupBox gbMain;
        private Panel pnlFooter;
        private CheckBox chkPrintPreview;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Panel pnlHeader;
        private GroupBox gbWork;
        private CheckBox chkSelectAll;
        private DataGridView dataGridView1;
        private TextBox txtInvNo;
        private AmisysPeriodL amPeriod;
        private Label label4;
        private Label label6;
        private Button btnFilter;
        private Button btnView;
        private ComboBox cmbPaidType;
        /// <summary>
        /// Replaced by a new instance on every call to Fill_InvoiceGridView, so no criterion
        /// carries over from an earlier filter.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private Label label17;
        private ComboBox cmbPrintList;
        private TextBox txtSerch;
        private GroupBox gbWork1;
        private Button btnPrint;
        private Button btnTransport;
        private Button btnjobworkReg;
        private CheckBox chkWithAddress;
        private GroupBox groupBox1;
        private Label label5;
        private ObbeNixGrid alstcustomer;
        private Label label2;
        private Label lblHeader;
        private Label label3;
        private WeldanoItemListGrid alstItem1;
        private Button btnJobIn;
        private Button btnInvoice;
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        private WeldanoItemListGrid alstDupattaQuality;
        private Label label11;
        private ObbeNixGrid alstDupattaworker;
        private Label label10;
        private CheckBox chkWithoutWorker;
        private Button btnDupttaOrder;
        private Button btnProcess2;
        private ComboBox cmbProcessNumber;
        /// <summary>
        /// The data layer for this form. It is built once with the company and global objects and
        /// does the load, the delete, the job-number lookups and the dupatta clear and unclear
        /// calls.
        /// </summary>
        private JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        private PictureBox pbOpen;
        private TextBox txtBackupLoc;
        private Button btnCopyImage;
        /// <summary>
        /// The WhatsApp number of the selected customer. btnCopyImage_Click fills it only when the
        /// user chooses to share.
        /// </summary>
        private string WhatsAppNo = "";
        private TextBox txtQty;
        private ComboBox CmbQtySign;
        private Label label1;
        private Button btnCosting;
        private Button btnDupttaRcvd;
        private Label label22;
        private ComboBox cmbGroup;

        public frmProcess1QuavaliaList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid's columns from the stored grid layout named
        /// "JobworkOutProcss1QuavaliaList". Because AutoGenerateColumns is turned off, only the
        /// columns from that layout appear when the DataView is bound.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Clearing first keeps repeated full setups, one per activation with UpdateAFlag
                // "T", from adding a second copy of every column.
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("JobworkOutProcss1QuavaliaList", ref this.dataGridView1, "T");
                this.dataGridView1.AllowUserToDeleteRows = false;
                this.dataGridView1.AutoGenerateColumns = false;
                // The designer sets this to false, and it is switched on here. With adding allowed
                // the grid shows one extra row after the data rows, and the form uses that row as
                // its totals row.
                this.dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills the quantity-comparison combo with five operators valued 0 to 4. Only the
        /// displayed text is used later, because FillGV pastes it straight into a DataView row
        /// filter.
        /// </summary>
        public void Fill_ComboQtySign()
        {
            try
            {
                this.CmbQtySign.Items.Clear();
                this.CmbQtySign.Items.Add(new AmisysItem("=", 0L));
                this.CmbQtySign.Items.Add(new AmisysItem(">", 1L));
                this.CmbQtySign.Items.Add(new AmisysItem(">=", 2L));
                this.CmbQtySign.Items.Add(new AmisysItem("<", 3L));
                this.CmbQtySign.Items.Add(new AmisysItem("<=", 4L));
                // Starts on "=" so that a quantity typed without choosing an operator is compared
                // for equality.
                this.CmbQtySign.Text = this.CmbQtySign.Items[0].ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs once when the form is created. It sets Escape to close the form, applies the theme
        /// and the user's rights, and restores the image copy folder that pbOpen_Click last saved
        /// in the application INI file.
        /// </summary>
        private void frmProcess1QuavaliaList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                this.CancelButton = this.btnCancel;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.txtBackupLoc.Text = INIAccess.INIRead(Program.oGlobal.AmisysIni, "Temp", "LastTempImagePath", "");
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation, including each return from a child form opened by the buttons.
        /// It takes one of three paths: reload after a hand-off, full first-time setup, or a plain
        /// reload.
        /// </summary>
        private void frmProcess1QuavaliaList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // This is the path on return from a child form. Edit, view, delete, job-in,
                // costing and the hand-off buttons leave intRow and GvId set, so the grid reloads
                // and re-selects. The markers are then cleared so the next activation takes the
                // other branch, and this path does not rebuild the context menu.
                if ((this.intRow >= 0) && (this.GvId > 0L))
                {
                    this.Fill_InvoiceGridView();
                    this.intRow = -1;
                    this.GvId = 0L;
                }
                else
                {
                    // Turns the combo-driven reloads off before any combo is refilled.
                    this.FilterFlag = "F";
                    if (this.UpdateAFlag == "T")
                    {
                        this.FilterFlag = "F";
                        this.AcceptButton = btnFilter;
                        this.CancelButton = btnCancel;
                        this.AddColumns();
                        // Period "M" opens the period control month-wise. Any other value opens it
                        // date-wise, starting PeriodDays before today. Both keys are per company,
                        // under the JobworkOutProcss1QuavaliaList section.
                        string period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutProcss1QuavaliaList", "Period", "D");
                        // PeriodDays must be an integer. Any other text makes int.Parse throw, and
                        // the catch below reports it so the rest of the setup is skipped.
                        int iTotalDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutProcss1QuavaliaList", "PeriodDays", "0"));
                        if (period == "M")
                        {
                            this.amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            this.amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            this.amPeriod.Period = "DATEWISE";
                            this.amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            this.amPeriod.Period = "DATEWISE";
                            string month1 = DateTime.Now.Month.ToString();
                            string year = DateTime.Now.Year.ToString();
                            int day = DateTime.Now.Day;
                            // For example, with PeriodDays 5 on the 20th the range starts on the
                            // 15th, while on the 3rd, or on any day up to the 5th, it starts on
                            // the 1st of the month. With the default of 0 the start is today.
                            string dtemonth = (day > iTotalDays) ? ((day - iTotalDays) + "/" + month1 + "/" + year) : ("01/" + month1 + "/" + year);
                            // The string is built as day/month/year and parsed with that exact
                            // pattern, so the result does not depend on the machine culture.
                            this.amPeriod.FromDate = DateTime.ParseExact(dtemonth, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            this.amPeriod.ToDate = DateTime.Now;
                        }
                        // Preview is ticked again on each full setup, so printing goes to the
                        // viewer unless the user unticks it.
                        this.chkPrintPreview.Checked = true;
                        // These texts are compared literally in Fill_InvoiceGridView. "Clered"
                        // must stay spelled the same in both places, or that status falls through
                        // to the All case.
                        this.cmbPaidType.Items.Clear();
                        this.cmbPaidType.Items.Add("----All----");
                        this.cmbPaidType.Items.Add("Clered");
                        this.cmbPaidType.Items.Add("Pending");
                        this.cmbPaidType.Text = this.cmbPaidType.Items[0].ToString();
                        // The chosen stage decides which received-pieces column
                        // Validation_ForProcess checks. Its text is also passed to the process
                        // form opened by btnProcess2_Click.
                        this.cmbProcessNumber.Items.Clear();
                        this.cmbProcessNumber.Items.Add("Process3");
                        this.cmbProcessNumber.Items.Add("Process4");
                        this.cmbProcessNumber.Items.Add("Process5");
                        this.cmbProcessNumber.Items.Add("Process6");
                        this.cmbProcessNumber.Text = this.cmbProcessNumber.Items[0].ToString();
                        // This order matters. Fill_InvoiceGridView casts cmbGroup.SelectedItem and
                        // reads the quantity-sign text, so both combos are filled before the first
                        // load, and the print list is filled after it.
                        this.Fill_ComboItemGrp();
                        this.Fill_ComboQtySign();
                        this.Fill_InvoiceGridView();
                        this.Fill_ComboPrint();
                        // From here on, changing the status, group or search combo reloads the
                        // grid.
                        this.FilterFlag = "T";
                    }
                    else
                    {
                        // A plain reload path that leaves the filters as the user set them and
                        // re-arms the full setup for the next activation.
                        this.UpdateAFlag = "T";
                        this.Fill_InvoiceGridView();
                    }
                    // The context menu strip is global and shared by forms. It is emptied and
                    // refilled with this form's handlers so that its items act on this grid and
                    // not on the form that used the strip before.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&View", Resources.View, new EventHandler(this.btnView_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, new EventHandler(this.btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, new EventHandler(this.btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, new EventHandler(this.btnPrint_Click));
                    this.dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    this.amPeriod.Focus();
                    Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The designer sets KeyPreview, so this handler sees keys from every child control before
        /// they do. Enter anywhere on the form reloads the grid with the current filters.
        /// </summary>
        private void frmProcess1QuavaliaList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\x001b')
                {
                    this.CancelButton = this.btnCancel;
                }
                if (e.KeyChar == '\r')
                {
                    this.Fill_InvoiceGridView();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills the group combo with an "--ALL--" entry valued 0, followed by one entry per item
        /// group. Its Value is sent as the ItemGroup filter.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> getList = new List<ItemGroup>();
                getList = Program.ObjItemDL.ComboItemGroup();
                this.cmbGroup.Items.Clear();
                this.cmbGroup.Items.Add(new AmisysItem("--ALL--", 0x0L));
                if (getList.Count > 0)
                {
                    for (int i = 0; i < getList.Count; i++)
                    {
                        // Group entry i sits at combo index i + 1, because "--ALL--" takes index
                        // 0.
                        this.cmbGroup.Items.Add(new AmisysItem(getList[i].Name__IM_ItemName.ToString(), getList[i].Id__IM_ItemId));
                        if (getList[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            this.cmbGroup.Text = this.cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    this.cmbGroup.Text = this.cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills the report choices. btnPrint_Click dispatches on these exact strings, and
        /// "PurchaseOrder" also changes the report file inside Print_JobOut.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                this.cmbPrintList.Items.Clear();
                this.cmbPrintList.Items.Add("JobOut");
                this.cmbPrintList.Items.Add("PurchaseOrder");
                this.cmbPrintList.Items.Add("JobList");
                this.cmbPrintList.Text = this.cmbPrintList.Items[0].ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Turns the current state of the filter controls into a new InvoiceFilter and hands it to
        /// FillGV. Any parse error in the job number or quantity is reported by the catch, and the
        /// grid keeps its old rows.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                string VendorBillNo;
                this.ObjInvoiceFilter = new InvoiceFilter();
                // The dates are kept twice. The fields strSDate and strEDate hold them as
                // yyyy-MM-dd text, and the filter holds them as DateTime values.
                this.strSDate = this.amPeriod.FromDate.ToString("yyyy-MM-dd");
                this.ObjInvoiceFilter.FromDate = this.amPeriod.FromDate;
                this.strEDate = this.amPeriod.ToDate.ToString("yyyy-MM-dd");
                this.ObjInvoiceFilter.ToDate = this.amPeriod.ToDate;
                string strTNumS = "0";
                string strTNumE = "0";
                // The job-number box takes "a-b" for a range, a single number, or nothing. Each
                // number is turned into the stored job-number form by GetInvoiceNumber. Text that
                // is not a number makes long.Parse throw, and the catch reports it.
                if (this.txtInvNo.Text.ToString() != "")
                {
                    string val = this.txtInvNo.Text.ToString();
                    if (val.Contains("-"))
                    {
                        int iVLen = val.Length;
                        int iFirst = val.IndexOf("-");
                        // A leading dash leaves the start at "0". For example "-7" gives the range
                        // 0 to 7.
                        if (iFirst > 0)
                        {
                            strTNumS = val.Substring(0, iFirst);
                        }
                        // A trailing dash leaves the end at "0". For example "9-" gives start 9
                        // and end 0, which the swap below turns into 0 to 9.
                        if (iVLen != (iFirst + 1))
                        {
                            strTNumE = val.Substring(iFirst + 1);
                        }
                        string swapstr = "";
                        // Reversed ranges are put in order. For example "12-5" becomes start 5 and
                        // end 12.
                        if (long.Parse(strTNumS) > int.Parse(strTNumE))
                        {
                            swapstr = strTNumS;
                            strTNumS = strTNumE;
                            strTNumE = swapstr;
                        }
                        this.ObjInvoiceFilter.InvoiceNo = this.txtInvNo.Text;
                        this.ObjInvoiceFilter.strStartNum = this.ObjJobworkDL.GetInvoiceNumber(long.Parse(strTNumS));
                        this.ObjInvoiceFilter.strEndNum = this.ObjJobworkDL.GetInvoiceNumber(long.Parse(strTNumE));
                    }
                    else
                    {
                        // A single number becomes a range whose start and end are that same
                        // number.
                        strTNumS = this.txtInvNo.Text;
                        strTNumE = this.txtInvNo.Text;
                        this.ObjInvoiceFilter.InvoiceNo = this.txtInvNo.Text;
                        this.ObjInvoiceFilter.strStartNum = this.ObjJobworkDL.GetInvoiceNumber(long.Parse(strTNumS));
                        this.ObjInvoiceFilter.strEndNum = this.ObjJobworkDL.GetInvoiceNumber(long.Parse(strTNumE));
                    }
                }
                else
                {
                    // With no job number, InvoiceNo is empty and the start and end numbers are
                    // left at their defaults in the new filter.
                    VendorBillNo = "";
                    this.ObjInvoiceFilter.InvoiceNo = VendorBillNo;
                }
                this.ObjInvoiceFilter.ItemGroup = ((AmisysItem)this.cmbGroup.SelectedItem).Value;
                // The picker names do not match the filter fields. The worker picker feeds CustId,
                // the finished-item picker feeds HasteId, the dupatta-worker picker feeds SuppId
                // and the dupatta-item picker feeds SuppPartyId.
                this.ObjInvoiceFilter.CustId = (long)this.alstcustomer.SelId;
                this.ObjInvoiceFilter.HasteId = (long)this.alstItem1.SelId;
                this.ObjInvoiceFilter.SuppId = (long)this.alstDupattaworker.SelId;
                this.ObjInvoiceFilter.SuppPartyId = (long)this.alstDupattaQuality.SelId;
                this.ObjInvoiceFilter.blFlag = this.chkWithoutWorker.Checked;
                // The period control's month name and month id go in as well, next to the from and
                // to dates.
                this.ObjInvoiceFilter.DateWise = this.amPeriod.MonthName;
                this.ObjInvoiceFilter.AmiMonthId = this.amPeriod.MonthId;
                // Status mapping: "Clered" sends 'T', "Pending" sends 'P', and "----All----" or
                // any other text sends 'F'.
                if (this.cmbPaidType.Text == "Clered")
                {
                    this.ObjInvoiceFilter.Cleared = 'T';
                }
                else if (this.cmbPaidType.Text == "Pending")
                {
                    this.ObjInvoiceFilter.Cleared = 'P';
                }
                else
                {
                    this.ObjInvoiceFilter.Cleared = 'F';
                }
                if (this.txtQty.Text.Trim() != "")
                {
                    this.ObjInvoiceFilter.QtyOperator = this.CmbQtySign.Text;
                    this.ObjInvoiceFilter.Qty = Convert.ToDouble(this.txtQty.Text.ToString());
                }
                // A reload replaces every row and its tick value, so Select All is unticked to
                // match the now unticked grid.
                this.chkSelectAll.Checked = false;
                this.FillGV(this.ObjInvoiceFilter);
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Loads rows for the filter and binds them through a DataView. It then recolours the rows
        /// and fills the totals row. Any exception from the load or bind is reported by the catch at
        /// the end; colouring errors are reported by Set_Color_CalculateTotal.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A fresh table on each load, so rows from the previous filter never remain in dt.
                this.dt = new DataTable();
                this.ObjJobworkDL.ReadAll_JobList_Process1_Quavalia(ref this.dt, ObjInvoiceFilter);
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                DataView view = new DataView(this.dt);
                if ((ObjInvoiceFilter.QtyOperator != null) && (ObjInvoiceFilter.QtyOperator != ""))
                {
                    // The operator text and the quantity are joined onto the column name. For
                    // example ">=" and 10 give the filter "Available>=10", which hides
                    // non-matching rows in the view.
                    view.RowFilter = string.Format("Available" + ObjInvoiceFilter.QtyOperator + ObjInvoiceFilter.Qty, new object[0]);
                }
                // Binding must come before colouring, because Set_Color_CalculateTotal reads and
                // paints grid cells, not table rows.
                this.dataGridView1.DataSource = view;
                this.Set_Color_CalculateTotal();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Makes only the tick column of data rows editable. Entering column 0 of a data row lifts
        /// ReadOnly, and entering any other cell, or the totals row, sets the whole grid read-only
        /// again, so users can tick rows but never type into data.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int iLast = this.dataGridView1.Rows.Count;
                int iCol = e.ColumnIndex;
                int iRow = e.RowIndex;
                if ((iCol == 0) && (iRow != (iLast - 1)))
                {
                    this.dataGridView1.ReadOnly = false;
                }
                else
                {
                    this.dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void alstFilter_SelIndexChanged()
        {
            try
            {
                this.Fill_InvoiceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Reloads only after setup has finished (FilterFlag "T"), so refilling the combo during
        /// Activated does not trigger extra loads.
        /// </summary>
        private void cmbSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InvoiceGridView();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Ticks or unticks column 0 on every row except the totals row, including rows hidden by a
        /// search. The value 1 or 0 is read back through Convert.ToBoolean by the selection loops.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            int Rowcount;
            int i;
            if (this.chkSelectAll.Checked)
            {
                Rowcount = this.dataGridView1.Rows.Count;
                for (i = 0; i < (Rowcount - 1); i++)
                {
                    this.dataGridView1[0, i].Value = 1;
                }
            }
            else if (!this.chkSelectAll.Checked)
            {
                Rowcount = this.dataGridView1.Rows.Count;
                for (i = 0; i < (Rowcount - 1); i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
        }

        /// <summary>
        /// Enter moves focus to the next control by sending a Tab key. Because the form previews
        /// keys, its own KeyPress handler also sees the same Enter first.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens the keyword list for group 2, titled "City", near the work group box. When the
        /// pressed key is a letter A to Z (key codes 0x41 to 0x5A), that letter seeds the list's
        /// search text. Tab moves focus on after the dialog closes.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem AccId;
                List<Keyword> _GetList = new List<Keyword>();
                frmList frmLst = new frmList();
                frmLst.strKeyCode = "City";
                frmLst.Text = "City";
                frmLst.intKeyNo = 2L;
                if ((e.KeyValue >= 0x41) && (e.KeyValue <= 0x5a))
                {
                    frmLst.InputText = e.KeyCode.ToString();
                }
                _GetList = Program.ObjKeywordDL.FillList(2L);
                List<AmisysItem> tempItem = new List<AmisysItem>();
                for (int i = 0; i < _GetList.Count; i++)
                {
                    tempItem.Add(new AmisysItem(_GetList[i].KeyValue__Z_KeyValue, _GetList[i].GrpNo__Z_GrpNo));
                }
                frmLst.Myitems = tempItem;
                frmLst.X_Axis = this.gbWork.Location.X + 260;
                frmLst.Y_Axis = this.gbWork.Location.Y;
                frmLst.W_Width = 300;
                frmLst.H_Height = 350;
                frmLst.ShowDialog();
                AccId = frmLst.SelItem;
                SendKeys.Send("{TAB}");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Reloads on every text change, with no FilterFlag check, so each keystroke runs a full
        /// load.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InvoiceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same FilterFlag check as the search combo, so status changes made during setup do not
        /// reload.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InvoiceGridView();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InvoiceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Lets through only the digits 0 to 9 and Backspace. Marking any other key as Handled
        /// stops it from reaching the box.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!((e.KeyChar < '0') || (e.KeyChar > '9')) || (e.KeyChar == '\b'))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// When the search box is left empty, the placeholder text goes back in and the full table
        /// is bound again, which removes whatever the text search had narrowed.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (this.txtSerch.Text.Length.Equals(0))
                {
                    this.txtSerch.Text = "type what you looking";
                    DataView view = new DataView(this.dt);
                    this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    this.dataGridView1.DataSource = view;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Skips the placeholder text, so setting it in txtSerch_Leave does not start a search for
        /// that text. Any other text is searched across the grid and dt by Serch_New.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (this.txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref this.dataGridView1, ref this.txtSerch, ref this.dt);
            }
        }

        /// <summary>
        /// Runs after every bind and every header click. It paints each data row in turn, then
        /// writes column sums from dt into the last row, styles that row, and finally re-selects
        /// the remembered record.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int row = 0; row < (this.dataGridView1.Rows.Count - 1); row++)
                {
                    // IM_CommAmt is the reference quantity that each process stage's received
                    // pieces are compared with. Every cell read here must be non-null, or ToString
                    // throws and the catch at the end stops the colouring part-way.
                    double GsmQty = Convert.ToDouble(this.dataGridView1["IM_CommAmt", row].Value.ToString());
                    // Whole-row colour: LightGreen when Pending is 0 and IM_Cleared is "T",
                    // LightBlue when any pieces were received, and LightPink otherwise. For
                    // example Pending 0 with IM_Cleared "F" and RcvdPcs 10 gives LightBlue.
                    if ((Convert.ToDouble(this.dataGridView1["Pending", row].Value.ToString()) == 0.0) && (this.dataGridView1["IM_Cleared", row].Value.ToString() == "T"))
                    {
                        this.dataGridView1.Rows[row].DefaultCellStyle.BackColor = Color.LightGreen;
                        this.dataGridView1["IM_Cleared", row].Value = "T";
                    }
                    else if (Convert.ToDouble(this.dataGridView1["RcvdPcs", row].Value.ToString()) > 0.0)
                    {
                        this.dataGridView1.Rows[row].DefaultCellStyle.BackColor = Color.LightBlue;
                    }
                    else
                    {
                        this.dataGridView1.Rows[row].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    // The four dupatta cells are painted as a group. They turn DarkGreen when
                    // IM_SCommType is "T", the flag that btnDupttaRcvd_Click reads to choose
                    // between clear and unclear. Otherwise they turn SpringGreen when DPending is
                    // 0, SkyBlue when IM_SComm is positive, and keep the row colour in any other
                    // case.
                    if ((this.dataGridView1["IM_SCommType", row].Value != null) && (this.dataGridView1["IM_SCommType", row].Value.ToString() == "T"))
                    {
                        this.dataGridView1.Rows[row].Cells["IM_SComm"].Style.BackColor = Color.DarkGreen;
                        this.dataGridView1.Rows[row].Cells["DPending"].Style.BackColor = Color.DarkGreen;
                        this.dataGridView1.Rows[row].Cells["DWorker"].Style.BackColor = Color.DarkGreen;
                        this.dataGridView1.Rows[row].Cells["Dupatta"].Style.BackColor = Color.DarkGreen;
                    }
                    else if (Convert.ToDouble(this.dataGridView1["DPending", row].Value.ToString()) == 0.0)
                    {
                        this.dataGridView1.Rows[row].Cells["IM_SComm"].Style.BackColor = Color.SpringGreen;
                        this.dataGridView1.Rows[row].Cells["DPending"].Style.BackColor = Color.SpringGreen;
                        this.dataGridView1.Rows[row].Cells["DWorker"].Style.BackColor = Color.SpringGreen;
                        this.dataGridView1.Rows[row].Cells["Dupatta"].Style.BackColor = Color.SpringGreen;
                    }
                    else if (Convert.ToDouble(this.dataGridView1["IM_SComm", row].Value.ToString()) > 0.0)
                    {
                        this.dataGridView1.Rows[row].Cells["IM_SComm"].Style.BackColor = Color.SkyBlue;
                        this.dataGridView1.Rows[row].Cells["DPending"].Style.BackColor = Color.SkyBlue;
                        this.dataGridView1.Rows[row].Cells["DWorker"].Style.BackColor = Color.SkyBlue;
                        this.dataGridView1.Rows[row].Cells["Dupatta"].Style.BackColor = Color.SkyBlue;
                    }
                    // Stage 3 cells turn SpringGreen when RcvdPcsP3 equals GsmQty exactly and
                    // SkyBlue when it is only partly received. For example GsmQty 100 with 100
                    // received gives SpringGreen, and 40 received gives SkyBlue.
                    // Validation_ForProcess later treats SpringGreen as a finished stage.
                    if (GsmQty == Convert.ToDouble(this.dataGridView1["RcvdPcsP3", row].Value.ToString()))
                    {
                        this.dataGridView1.Rows[row].Cells["RcvdPcsP3"].Style.BackColor = Color.SpringGreen;
                        this.dataGridView1.Rows[row].Cells["P3WorkerName"].Style.BackColor = Color.SpringGreen;
                    }
                    else if (Convert.ToDouble(this.dataGridView1["RcvdPcsP3", row].Value.ToString()) > 0.0)
                    {
                        this.dataGridView1.Rows[row].Cells["RcvdPcsP3"].Style.BackColor = Color.SkyBlue;
                        this.dataGridView1.Rows[row].Cells["P3WorkerName"].Style.BackColor = Color.SkyBlue;
                    }
                    // Stages 4, 5 and 6 follow the same rule against the same GsmQty, each on its
                    // own received-pieces and worker-name cells.
                    if (GsmQty == Convert.ToDouble(this.dataGridView1["RcvdPcsP4", row].Value.ToString()))
                    {
                        this.dataGridView1.Rows[row].Cells["RcvdPcsP4"].Style.BackColor = Color.SpringGreen;
                        this.dataGridView1.Rows[row].Cells["P4WorkerName"].Style.BackColor = Color.SpringGreen;
                    }
                    else if (Convert.ToDouble(this.dataGridView1["RcvdPcsP4", row].Value.ToString()) > 0.0)
                    {
                        this.dataGridView1.Rows[row].Cells["RcvdPcsP4"].Style.BackColor = Color.SkyBlue;
                        this.dataGridView1.Rows[row].Cells["P4WorkerName"].Style.BackColor = Color.SkyBlue;
                    }
                    if (GsmQty == Convert.ToDouble(this.dataGridView1["RcvdPcsP5", row].Value.ToString()))
                    {
                        this.dataGridView1.Rows[row].Cells["RcvdPcsP5"].Style.BackColor = Color.SpringGreen;
                        this.dataGridView1.Rows[row].Cells["P5WorkerName"].Style.BackColor = Color.SpringGreen;
                    }
                    else if (Convert.ToDouble(this.dataGridView1["RcvdPcsP5", row].Value.ToString()) > 0.0)
                    {
                        this.dataGridView1.Rows[row].Cells["RcvdPcsP5"].Style.BackColor = Color.SkyBlue;
                        this.dataGridView1.Rows[row].Cells["P5WorkerName"].Style.BackColor = Color.SkyBlue;
                    }
                    if (GsmQty == Convert.ToDouble(this.dataGridView1["RcvdPcsP6", row].Value.ToString()))
                    {
                        this.dataGridView1.Rows[row].Cells["RcvdPcsP6"].Style.BackColor = Color.SpringGreen;
                        this.dataGridView1.Rows[row].Cells["P6WorkerName"].Style.BackColor = Color.SpringGreen;
                    }
                    else if (Convert.ToDouble(this.dataGridView1["RcvdPcsP6", row].Value.ToString()) > 0.0)
                    {
                        this.dataGridView1.Rows[row].Cells["RcvdPcsP6"].Style.BackColor = Color.SkyBlue;
                        this.dataGridView1.Rows[row].Cells["P6WorkerName"].Style.BackColor = Color.SkyBlue;
                    }
                    // A positive IM_CommId paints cells 0, 1, 3 and 4 DarkGreen by column
                    // position, so the marks move if the stored layout reorders its columns.
                    // btnInvoice_Click refuses any row whose IM_CommId is not "0".
                    if (long.Parse(this.dataGridView1["IM_CommId", row].Value.ToString()) > 0L)
                    {
                        this.dataGridView1.Rows[row].Cells[1].Style.BackColor = Color.DarkGreen;
                        this.dataGridView1.Rows[row].Cells[3].Style.BackColor = Color.DarkGreen;
                        this.dataGridView1.Rows[row].Cells[4].Style.BackColor = Color.DarkGreen;
                        this.dataGridView1.Rows[row].Cells[0].Style.BackColor = Color.DarkGreen;
                    }
                    // Rows from a year other than Program.CurrentYear get their first four cells
                    // LightYellow with black text. This step runs after the DarkGreen step, so
                    // cell 1 of such rows ends up LightYellow, and that colour is what
                    // btnEdit_Click and btnDelete_Click test to refuse the row.
                    if (this.dataGridView1["IM_Year", row].Value.ToString() != Program.CurrentYear)
                    {
                        this.dataGridView1[0, row].Style.BackColor = Color.LightYellow;
                        this.dataGridView1[1, row].Style.BackColor = Color.LightYellow;
                        this.dataGridView1[2, row].Style.BackColor = Color.LightYellow;
                        this.dataGridView1[3, row].Style.BackColor = Color.LightYellow;
                        this.dataGridView1.Rows[row].Cells[0].Style.ForeColor = Color.Black;
                        this.dataGridView1.Rows[row].Cells[1].Style.ForeColor = Color.Black;
                        this.dataGridView1.Rows[row].Cells[2].Style.ForeColor = Color.Black;
                        this.dataGridView1.Rows[row].Cells[3].Style.ForeColor = Color.Black;
                    }
                }
                // Sums are taken from dt, not from the grid. With no rows, Compute returns DBNull,
                // whose ToString is "", so the totals cell is left as it is.
                if ((this.dt.Compute("Sum(Pending)", "") != null) && (this.dt.Compute("Sum(Pending)", "").ToString() != ""))
                {
                    this.dataGridView1["Pending", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(Pending)", "");
                }
                if ((this.dt.Compute("Sum(IM_PackingCharges)", "") != null) && (this.dt.Compute("Sum(IM_PackingCharges)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_PackingCharges", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_PackingCharges)", "");
                }
                if ((this.dt.Compute("Sum(RcvdPcs)", "") != null) && (this.dt.Compute("Sum(RcvdPcs)", "").ToString() != ""))
                {
                    this.dataGridView1["RcvdPcs", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(RcvdPcs)", "");
                }
                if ((this.dt.Compute("Sum(NetRCVD)", "") != null) && (this.dt.Compute("Sum(NetRCVD)", "").ToString() != ""))
                {
                    this.dataGridView1["NetRCVD", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(NetRCVD)", "");
                }
                if ((this.dt.Compute("Sum(DamagePcs)", "") != null) && (this.dt.Compute("Sum(DamagePcs)", "").ToString() != ""))
                {
                    this.dataGridView1["DamagePcs", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(DamagePcs)", "");
                }
                if ((this.dt.Compute("Sum(IM_CommAmt)", "") != null) && (this.dt.Compute("Sum(IM_CommAmt)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_CommAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_CommAmt)", "");
                }
                if ((this.dt.Compute("Sum(IM_CommAmt)", "") != null) && (this.dt.Compute("Sum(IM_CommAmt)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_CommAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_CommAmt)", "");
                }
                if ((this.dt.Compute("Sum(IM_SComm)", "") != null) && (this.dt.Compute("Sum(IM_SComm)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_SComm", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_SComm)", "");
                }
                if ((this.dt.Compute("Sum(DPending)", "") != null) && (this.dt.Compute("Sum(DPending)", "").ToString() != ""))
                {
                    this.dataGridView1["DPending", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(DPending)", "");
                }
                // With a finished item chosen, OrderQty is copied from the last data row into the
                // totals row, and Available is set to total IM_CommAmt minus that OrderQty. For
                // example totals of 500 and an OrderQty of 350 give 150.
                if (this.alstItem1.SelId > 0)
                {
                    this.dataGridView1["OrderQty", this.dataGridView1.Rows.Count - 1].Value = this.dataGridView1["OrderQty", this.dataGridView1.Rows.Count - 2].Value;
                    double totalpcs = Convert.ToDouble(this.dataGridView1["IM_CommAmt", this.dataGridView1.Rows.Count - 1].Value);
                    double orderqty = Convert.ToDouble(this.dataGridView1["OrderQty", this.dataGridView1.Rows.Count - 1].Value);
                    this.dataGridView1["Available", this.dataGridView1.Rows.Count - 1].Value = totalpcs - orderqty;
                }
                this.dataGridView1.Focus();
                // The totals row takes the program-wide colours for the last row, set after the
                // data rows so that it stands apart from them.
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Re-selection only runs for intRow above 0, so a remembered first row is never
                // re-selected. The hand-off buttons set intRow = 1 and GvId = 1 as a refresh
                // marker. That makes GvId look up IM_Id 1, and if no such row exists the
                // re-selection is skipped.
                if (this.intRow > 0)
                {
                    if (this.GvId > 0L)
                    {
                        DataRow[] dFoundRows = this.dt.Select("IM_Id = " + this.GvId.ToString());
                        if (dFoundRows.Length > 0)
                        {
                            // The row's index in dt becomes the grid index for the current cell,
                            // so the IM_Date cell of the found record is selected.
                            this.intRow = this.dt.Rows.IndexOf(dFoundRows[0]);
                            this.dataGridView1.CurrentCell = this.dataGridView1["IM_Date", this.intRow];
                        }
                    }
                    else
                    {
                        // Without a record id, as after DELETE_Function, the stored index is
                        // selected directly and then forgotten.
                        this.dataGridView1.CurrentCell = this.dataGridView1["IM_Date", this.intRow];
                        this.intRow = -1;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Dispatches on the selected print-list text. "JobList" prints the list report, "JobOut"
        /// and "PurchaseOrder" share Print_JobOut, and any other text prints nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            string sListName = this.cmbPrintList.Text.ToString();
            if (sListName == "JobList")
            {
                this.Print_PurchaseInvoiceList();
            }
            else if ((sListName == "JobOut") || (sListName == "PurchaseOrder"))
            {
                this.Print_JobOut();
            }
        }

        /// <summary>
        /// Joins the IM_Id of every ticked, visible data row into a comma list, for example
        /// "12,15,20" once the trailing comma is cut. It then opens the report viewer with that
        /// list as a parameter.
        /// </summary>
        public void Print_JobOut()
        {
            int Rowcount = this.dataGridView1.Rows.Count - 1;
            int cnt = 0;
            List<long> SelId = new List<long>();
            string strIds = "";
            for (int i = 0; i < Rowcount; i++)
            {
                long MainId = 0L;
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value) && this.dataGridView1.Rows[i].Visible)
                {
                    MainId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                    strIds = strIds + MainId.ToString() + ",";
                    cnt++;
                }
            }
            if (cnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                // "With Address" ticked sends HeaderVisible "Y". Unticked, it sends "N".
                string sHideHeader = "N";
                if (this.chkWithAddress.Checked)
                {
                    sHideHeader = "Y";
                }
                else
                {
                    sHideHeader = "N";
                }
                rptViewer child = new rptViewer();
                child.ReportName = "rptJobOut1.Rpt";
                // The purchase-order choice keeps the same parameters and only swaps the report
                // file.
                if (this.cmbPrintList.Text == "PurchaseOrder")
                {
                    child.ReportName = "rptJobOrder.Rpt";
                }
                child.ReportPath = Program.oGlobal.RptPath;
                // With preview unticked, the viewer is told to print directly.
                if (!this.chkPrintPreview.Checked)
                {
                    child.DirectPrint = "T";
                }
                // DMFactor comes from the MaxCounter1 key of the GSM list section of the company
                // INI file, defaulting to "20", and is passed to the report unchanged.
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutProcss1GSMList", "MaxCounter1", "20");
                List<AmisysItem> Items = new List<AmisysItem>();
                Items.Add(new AmisysItem("HeaderVisible", 0L, sHideHeader, 0.0));
                Items.Add(new AmisysItem("strIds1", 0L, strIds, 0.0));
                Items.Add(new AmisysItem("DMFactor", 0L, DMFactor, 0.0));
                Items.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0.0));
                child.ParameterList = Items;
                child.Show();
            }
        }

        /// <summary>
        /// Opens the selected record for editing after three guards: there must be a current data
        /// row, it must have no received pieces, and cell 1 must not be painted LightYellow for a
        /// prior year. intRow and GvId stay set, so returning here reloads and re-selects the
        /// record.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (this.dataGridView1.CurrentRow == null)
                {
                    return;
                }
                if ((this.dataGridView1.Rows.Count - 1) != this.dataGridView1.CurrentRow.Index)
                {
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                    if (Convert.ToDouble(this.dataGridView1["RcvdPcs", this.intRow].Value.ToString()) > 0.0)
                    {
                        MessageBox.Show("You Can Not Edit This Record");
                        return;
                    }
                }
                else
                {
                    return;
                }
                // The year check compares colour names, so it relies on Set_Color_CalculateTotal
                // having painted the grid after the last load.
                if (this.dataGridView1[1, this.intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // The edit form opens as a sibling in the same MDI parent. It is shown first and
                // filled second, through Fill_ControlsWithData.
                frmProcess1QuavaliaNew frm = new frmProcess1QuavaliaNew();
                frm.SaveFlag = "Edit";
                frm.EditId = Convert.ToInt64(this.GvId.ToString());
                frm.MdiParent = base.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData();
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Uses the same guards as editing: a current data row, no received pieces, and no
        /// LightYellow year mark. It then asks for confirmation, showing the record's IM_InvoiceNo,
        /// before DELETE_Function runs.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (this.dataGridView1.CurrentRow == null)
                {
                    return;
                }
                if ((this.dataGridView1.Rows.Count - 1) != this.dataGridView1.CurrentRow.Index)
                {
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                    if (Convert.ToDouble(this.dataGridView1["RcvdPcs", this.intRow].Value.ToString()) > 0.0)
                    {
                        MessageBox.Show("You Can Not Delete This Record");
                        return;
                    }
                }
                else
                {
                    return;
                }
                if (this.dataGridView1[1, this.intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                string Duptaname = this.dataGridView1["IM_InvoiceNo", this.intRow].Value.ToString();
                DialogResult dialogResult = MessageBox.Show("Are You sure want to delete This Invoice No : " + Duptaname + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    this.DELETE_Function();
                }
                else if (dialogResult == DialogResult.No)
                {
                    Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                }
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens the current data row read-only through SaveFlag "View". Unlike edit and delete,
        /// viewing is allowed for received and prior-year records.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (this.dataGridView1.CurrentRow == null)
                {
                    return;
                }
                if ((this.dataGridView1.Rows.Count - 1) != this.dataGridView1.CurrentRow.Index)
                {
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                frmProcess1QuavaliaNew frm = new frmProcess1QuavaliaNew();
                frm.SaveFlag = "View";
                frm.EditId = Convert.ToInt64(this.GvId.ToString());
                frm.MdiParent = base.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData();
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InvoiceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Deletes the record in GvId through the data layer, passing "JO" as the second argument,
        /// then reloads. GvId is zeroed first, so FillGV re-selects by the stored intRow index and
        /// then clears it, instead of looking up the deleted id.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + this.GvId);
                this.ObjJobworkDL.Delete_Process1n2_Quavalia(this.GvId, "JO");
                this.LogMessage = "Record Deleted Successfully";
                MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(this.LogMessage);
                this.GvId = 0L;
                this.Fill_InvoiceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds the same comma list of ticked, visible data rows as Print_JobOut and opens the
        /// list report with only the header flag and the id list as parameters.
        /// </summary>
        public void Print_PurchaseInvoiceList()
        {
            try
            {
                int Rowcount = this.dataGridView1.Rows.Count - 1;
                int cnt = 0;
                List<long> SelId = new List<long>();
                string strIds = "";
                for (int i = 0; i < Rowcount; i++)
                {
                    long MainId = 0L;
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) && this.dataGridView1.Rows[i].Visible)
                    {
                        MainId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + MainId.ToString() + ",";
                        cnt++;
                    }
                }
                if (cnt == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                    string sHideHeader = "N";
                    if (this.chkWithAddress.Checked)
                    {
                        sHideHeader = "Y";
                    }
                    else
                    {
                        sHideHeader = "N";
                    }
                    rptViewer child = new rptViewer();
                    child.ReportName = "rptJobOutList.Rpt";
                    child.ReportPath = Program.oGlobal.RptPath;
                    if (!this.chkPrintPreview.Checked)
                    {
                        child.DirectPrint = "T";
                    }
                    string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutProcss1GSMList", "MaxCounter1", "20");
                    List<AmisysItem> Items = new List<AmisysItem>();
                    Items.Add(new AmisysItem("HeaderVisible", 0L, sHideHeader, 0.0));
                    Items.Add(new AmisysItem("strIds1", 0L, strIds, 0.0));
                    child.ParameterList = Items;
                    child.Show();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints a detail report for the ticked rows. It first refuses the whole print when any
        /// ticked, visible row has IM_CustRefNo equal to "reference".
        /// </summary>
        public void Print_PurchaseListdetail()
        {
            try
            {
                string strIds = "";
                int Rowcount = this.dataGridView1.Rows.Count - 1;
                for (int j = 0; j < Rowcount; j++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, j].Value) && this.dataGridView1.Rows[j].Visible)
                    {
                        // The negated test is true only when the value is present and equals
                        // "reference". A null value never blocks the print.
                        if (!((this.dataGridView1["IM_CustRefNo", j].Value == null) || (this.dataGridView1["IM_CustRefNo", j].Value.ToString() != "reference")))
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
                DateTime iFDate = this.amPeriod.FromDate;
                DateTime iTDate = this.amPeriod.ToDate;
                int cnt = 0;
                long[] SelIds = new long[Rowcount];
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) && this.dataGridView1.Rows[i].Visible)
                    {
                        long MainId = 0L;
                        MainId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + MainId.ToString() + ",";
                        SelIds[cnt] = MainId;
                        cnt++;
                    }
                }
                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                    string sHideHeader = "Y";
                    if (this.chkWithAddress.Checked)
                    {
                        sHideHeader = "Y";
                    }
                    else
                    {
                        sHideHeader = "N";
                    }
                    rptViewer child = new rptViewer();
                    child.ReportName = "rptPurchaseDetailsList.rpt";
                    // The report heading uses the current culture's short date format for the
                    // period control's from and to dates.
                    string hdr = "From :  " + iFDate.ToShortDateString() + "   To :  " + iTDate.ToShortDateString();
                    child.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> Items = new List<AmisysItem>();
                    Items.Add(new AmisysItem("HeaderVisible", 0L, sHideHeader, 0.0));
                    Items.Add(new AmisysItem("strIds1", 0L, strIds, 0.0));
                    Items.Add(new AmisysItem("OrderBy", 0L, "D", 0.0));
                    Items.Add(new AmisysItem("CurrentYear", 0L, Program.CurrentYear, 0.0));
                    Items.Add(new AmisysItem("Header", 0L, hdr, 0.0));
                    child.ParameterList = Items;
                    child.Show();
                    this.chkSelectAll.Checked = false;
                    // After the report opens, every row, including the totals row, is unticked
                    // together with Select All.
                    for (int k = 0; k < this.dataGridView1.Rows.Count; k++)
                    {
                        this.dataGridView1[0, k].Value = 0;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Counts ticked data rows but stops as soon as it finds a second one, so intSelRecs ends
        /// as 0, 1 or 2, where 2 means more than one. For example ticks on rows 3, 7 and 9 return
        /// at row 7 with intSelRecs 2, and intID and intRow from row 7. Hidden rows are counted
        /// too.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int Rowcount = this.dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < (Rowcount - 1); i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs++;
                        this.intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits, Backspace and the decimal point. Every other key is marked Handled
        /// and dropped.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b')) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id values of ticked, visible rows as a comma list, for example "4,9", and
        /// the count through intSelRecs. It returns "" when none is ticked and null when an
        /// exception was caught. btnInvoice_Click and btnDupttaRcvd_Click take their ids from here.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                string strIds = "";
                int Rowcount = this.dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < Rowcount; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long MainId = 0L;
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            MainId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + MainId.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns a comma list of ticked rows, hidden ones included. Result is only ever set to
        /// true, when any ticked row has a non-zero PendingAmt or an AgentName cell painted Green
        /// or YellowGreen, so callers must set it to false beforehand. A missing PendingAmt or
        /// AgentName column makes the method return null.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            string ss;
            try
            {
                int Rowcount = this.dataGridView1.Rows.Count;
                string strIds = "";
                intSelRecs = 0;
                for (int i = 0; i < Rowcount; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long MainId = 0L;
                        if ((Convert.ToDouble(this.dataGridView1["PendingAmt", i].Value.ToString()) != 0.0) || ((this.dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Color.Green) || (this.dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Color.YellowGreen)))
                        {
                            Result = true;
                        }
                        MainId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + MainId.ToString() + ",";
                        intSelRecs++;
                    }
                }
                if (intSelRecs > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                ss = strIds;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                ss = null;
            }
            return ss;
        }

        /// <summary>
        /// Clicking a header sorts and reorders the bound rows, so the per-row colours and the
        /// totals row are worked out again for the new order.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Places the worker picker's pop-up beside the work group box and limits it to two account
        /// groups, passed as a comma-joined list of their numbers.
        /// </summary>
        private void alstcustomer_ShowList()
        {
            this.alstcustomer.X_Axis = this.gbWork.Location.X + 400;
            this.alstcustomer.Y_Axis = this.gbWork.Location.Y + 110;
            this.alstcustomer.objCmp = Program.MyCmp2;
            this.alstcustomer.W_Width = 420;
            this.alstcustomer.H_Height = 350;
            this.alstcustomer.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString() + "," + Program.oGlobal.GrpWorker.ToString();
        }

        private void alstcustomer_SelIndexChanged()
        {
            this.Fill_InvoiceGridView();
        }

        /// <summary>
        /// Clears the globally selected customer, item, supplier and agent, and puts a new unshown
        /// instance into the global form slot, because a closed form cannot be shown again.
        /// </summary>
        private void frmProcess1QuavaliaList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0L;
            Program.oGlobal.SelectedItemId = 0L;
            Program.oGlobal.SelectedSupplierId = 0L;
            Program.oGlobal.SelectedAgentId = 0L;
            Program.frmZJobworkOutList = new frmProcess1QuavaliaList();
        }

        private void btnJobIn_Click(object sender, EventArgs e)
        {
            frmProcess1GSMInNew frm = new frmProcess1GSMInNew();
            DataGridViewRow CurRow = new DataGridViewRow();
            // CurrentRow is null when the grid has no rows, and the click then does nothing.
            CurRow = this.dataGridView1.CurrentRow;
            if (CurRow == null)
            {
                return;
            }
            // A row with no IM_Id, such as the totals row, makes the click do nothing.
            if (this.dataGridView1["IM_Id", CurRow.Index].Value == null)
            {
            }
            else
            {
                this.intRow = CurRow.Index;
                long Pid = Convert.ToInt64(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                this.GvId = Convert.ToInt64(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                // A cleared record (IM_Cleared "T") cannot take a job-in. Otherwise the job-in
                // form opens in direct mode and is filled from this job's id after it is shown.
                if (this.dataGridView1["IM_Cleared", this.intRow].Value.ToString() == "T")
                {
                    MessageBox.Show("This Record Allready  Clear", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    frm.SaveFlag = "New";
                    frm.Flag = "N";
                    frm.SelectedId = Pid;
                    frm.DirectFlag = "T";
                    frm.MdiParent = base.MdiParent;
                    frm.Show();
                    frm.Fill_DirectData_FromJobworkOut(Pid);
                }
            }
        }

        /// <summary>
        /// Starts a job-work invoice from the ticked, visible rows. The current row must carry an
        /// IM_Id, and every ticked row must have IM_CommId "0" and IM_Cleared "T" and belong to the
        /// same IM_CustId. The first failing row stops the whole action with a message.
        /// </summary>
        private void btnInvoice_Click(object sender, EventArgs e)
        {
            DataGridViewRow CurRow = new DataGridViewRow();
            CurRow = this.dataGridView1.CurrentRow;
            if (CurRow == null)
            {
                return;
            }
            if (this.dataGridView1["IM_Id", CurRow.Index].Value == null)
            {
            }
            else
            {
                int intSelRec = 0;
                string strChallanIds = this.Get_Selected_Invoices(ref intSelRec);
                if (intSelRec == 0)
                {
                    MessageBox.Show("Select Record First", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    string hCustId = "";
                    int intCnt = 0;
                    for (int i = 0; i < (this.dataGridView1.Rows.Count - 1); i++)
                    {
                        if (Convert.ToBoolean(this.dataGridView1[0, i].Value) && this.dataGridView1.Rows[i].Visible)
                        {
                            this.intRow = i;
                            string strStatus = "";
                            strStatus = this.dataGridView1["IM_CommId", i].Value.ToString();
                            if (strStatus != "0")
                            {
                                MessageBox.Show("sorry... This record is already Clear", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            strStatus = this.dataGridView1["IM_Cleared", i].Value.ToString();
                            if (strStatus != "T")
                            {
                                MessageBox.Show("Please select only clear Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            if (intCnt == 0)
                            {
                                hCustId = this.dataGridView1["IM_CustId", i].Value.ToString();
                            }
                            // The first ticked row sets the worker to match. For example workers
                            // 5, 5 and 8 stop at the third row.
                            if (hCustId != this.dataGridView1["IM_CustId", i].Value.ToString())
                            {
                                MessageBox.Show("Please select same worker", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            intCnt++;
                        }
                    }
                    // The refresh marker is set only after all rows have passed, so the next
                    // activation reloads the grid to show the new invoice state.
                    this.intRow = 1;
                    this.GvId = 1L;
                    frmGJobworkPurchaseNew SellFrm = new frmGJobworkPurchaseNew();
                    SellFrm.SaveFlag = "New";
                    SellFrm.Flag = "N";
                    // The purchase form gets the same id list that Get_Selected_Invoices built,
                    // not only the rows checked in the loop above.
                    SellFrm.strChallanId = strChallanIds;
                    SellFrm.DirectFlag = "T";
                    SellFrm.MdiParent = base.MdiParent;
                    SellFrm.Show();
                    SellFrm.Fill_DirectData_FromJobwork_Quavalia_P1();
                }
            }
        }

        /// <summary>
        /// Opens the other job-work-out form in new mode and passes it the current row's
        /// IM_InvoiceNo and IM_Remarks1. It assumes a current row whose cells hold values.
        /// </summary>
        private void btnAddProcess_Click(object sender, EventArgs e)
        {
            int i = this.dataGridView1.Rows.Count;
            DataGridViewRow CurRow = new DataGridViewRow();
            CurRow = this.dataGridView1.CurrentRow;
            this.intRow = CurRow.Index;
            this.GvId = Convert.ToInt64(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
            string Invno = this.dataGridView1["IM_InvoiceNo", this.intRow].Value.ToString();
            string Refno = this.dataGridView1["IM_Remarks1", this.intRow].Value.ToString();
            Program.oGlobal.objLog.WriteLog("Edit Id : " + this.GvId + " and  InvNo : " + Invno);
            frmjobworkOutNewDALLALIA frm = new frmjobworkOutNewDALLALIA();
            frm.SaveFlag = "New";
            frm.Flag = "N";
            frm.MdiParent = base.MdiParent;
            frm.Show();
            frm.Fill_InvNo(Invno, Refno);
            Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
        }

        /// <summary>
        /// Uses the same placement and account groups as the worker picker, so both lists offer the
        /// same accounts.
        /// </summary>
        private void alstDupattaworker_ShowList()
        {
            this.alstDupattaworker.X_Axis = this.gbWork.Location.X + 400;
            this.alstDupattaworker.Y_Axis = this.gbWork.Location.Y + 110;
            this.alstDupattaworker.objCmp = Program.MyCmp2;
            this.alstDupattaworker.W_Width = 420;
            this.alstDupattaworker.H_Height = 350;
            this.alstDupattaworker.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString() + "," + Program.oGlobal.GrpWorker.ToString();
        }

        /// <summary>
        /// The item-filter setting is read as text from the Common section of the company INI file,
        /// defaulting to "false".
        /// </summary>
        private void alstDupattaQuality_ShowList()
        {
            this.alstDupattaQuality.X_Axis = this.gbWork.Location.X + 380;
            this.alstDupattaQuality.Y_Axis = this.gbWork.Location.Y + 140;
            this.alstDupattaQuality.objCmp = Program.MyCmp2;
            this.alstDupattaQuality.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void alstItem1_ShowList()
        {
            this.alstItem1.X_Axis = this.gbWork.Location.X + 380;
            this.alstItem1.Y_Axis = this.gbWork.Location.Y + 140;
            this.alstItem1.objCmp = Program.MyCmp2;
            this.alstItem1.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        /// <summary>
        /// Reloads at once because the flag goes into the filter as blFlag. This handler has no
        /// FilterFlag check.
        /// </summary>
        private void chkWithoutWorker_CheckedChanged(object sender, EventArgs e)
        {
            this.Fill_InvoiceGridView();
        }

        /// <summary>
        /// Starts a dupatta order from the ticked rows after two checks. First, every ticked data
        /// row must still have dupatta pieces pending and the same dupatta item (IM_SPartyId).
        /// Second, every ticked row must have the same dupatta worker (IM_SuppId). Any failure
        /// stops the action. The catch here only shows the message and writes nothing to the log.
        /// </summary>
        private void btnDupttaOrder_Click(object sender, EventArgs e)
        {
            try
            {
                string intIds = "";
                int chkCnt = 0;
                long partyid = 0L;
                string JobNo = "";
                for (int j = 0; j < (this.dataGridView1.Rows.Count - 1); j++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, j].Value))
                    {
                        JobNo = this.dataGridView1["IM_InvoiceNo", j].Value.ToString();
                        if (Convert.ToDouble(this.dataGridView1["DPending", j].Value.ToString()) == 0.0)
                        {
                            MessageBox.Show("Job no " + JobNo + " remove from selection. It is already cleared record");
                            // Moves the current cell onto the cleared row so the user can see
                            // which tick to remove.
                            this.dataGridView1.CurrentCell = this.dataGridView1[0, j];
                            return;
                        }
                        if (chkCnt == 0)
                        {
                            partyid = Convert.ToInt64(this.dataGridView1["IM_SPartyId", j].Value.ToString());
                        }
                        // The first ticked row sets the item to match. For example item ids 7, 7
                        // and 9 stop at the third row.
                        if (partyid != Convert.ToInt64(this.dataGridView1["IM_SPartyId", j].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Duptta Item", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        chkCnt++;
                    }
                }
                chkCnt = 0;
                partyid = 0L;
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        JobNo = this.dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        double DPending = Convert.ToDouble(this.dataGridView1["DPending", i].Value.ToString());
                        if (DPending == 0.0)
                        {
                            MessageBox.Show("job no " + JobNo + " is cleared please remove from selection");
                            return;
                        }
                        if (chkCnt == 0)
                        {
                            partyid = Convert.ToInt64(this.dataGridView1["IM_SuppId", i].Value.ToString());
                        }
                        if (partyid != Convert.ToInt64(this.dataGridView1["IM_SuppId", i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Duptta worker", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        chkCnt++;
                    }
                }
                // Set before the id list is built, so the refresh marker stays even if the "Please
                // Select Record" check below returns.
                this.intRow = 1;
                this.GvId = 1L;
                for (int i = 0; i < (this.dataGridView1.Rows.Count - 1); i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        intIds = intIds + Convert.ToInt64(this.dataGridView1["IM_Id", i].Value.ToString()) + ",";
                    }
                }
                if (intIds.Length > 0)
                {
                    intIds = intIds.Substring(0, intIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Record");
                    return;
                }
                // The dupatta order form gets the comma list of ticked ids and fills itself from
                // them after being shown.
                frmDupttaOrderQuavaliaNew frm = new frmDupttaOrderQuavaliaNew();
                frm.SaveFlag = "New";
                frm.Flag = "N";
                frm.strIds = intIds;
                frm.DirectFlag = "T";
                frm.MdiParent = base.MdiParent;
                frm.Show();
                frm.Fill_DirectData_FromJobworkOut();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Sends the ticked data rows to the next-process form for the stage chosen in the process
        /// combo. Any row whose chosen stage is already fully received stops the action. With
        /// nothing ticked no form opens and no message is shown, but the refresh marker is still
        /// set.
        /// </summary>
        private void btnProcess2_Click(object sender, EventArgs e)
        {
            try
            {
                string strIds = "";
                this.intRow = 1;
                this.GvId = 1L;
                for (int i = 0; i < (this.dataGridView1.Rows.Count - 1); i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        string JobNo = this.dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        if (this.Validation_ForProcess(i))
                        {
                            MessageBox.Show("This Job " + JobNo + " is already Cleared Please Remove from selection");
                            this.dataGridView1.CurrentCell = this.dataGridView1[0, i];
                            return;
                        }
                        strIds = strIds + Convert.ToInt64(this.dataGridView1["IM_Id", i].Value.ToString()) + ",";
                    }
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                if (strIds != "")
                {
                    frmProcess3QuavaliaNew frm = new frmProcess3QuavaliaNew();
                    frm.SaveFlag = "New";
                    frm.Flag = "N";
                    frm.strIds = strIds;
                    frm.DirectFlag = "T";
                    frm.MdiParent = base.MdiParent;
                    frm.Show();
                    // The stage text, for example "Process4", tells the opened form which stage to
                    // fill.
                    frm.Fill_DirectData_FromJobworkOut(this.cmbProcessNumber.Text.ToString());
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Reports whether row i has already finished the chosen stage, judged only by whether
        /// Set_Color_CalculateTotal painted that stage's cell SpringGreen. An unknown stage text
        /// leaves the column name empty, the cell lookup throws, and the catch returns true, so the
        /// row counts as finished.
        /// </summary>
        public bool Validation_ForProcess(int i)
        {
            try
            {
                string ColumnProcess = "";
                if (this.cmbProcessNumber.Text == "Process3")
                {
                    ColumnProcess = "RcvdPcsP3";
                }
                else if (this.cmbProcessNumber.Text == "Process4")
                {
                    ColumnProcess = "RcvdPcsP4";
                }
                else if (this.cmbProcessNumber.Text == "Process5")
                {
                    ColumnProcess = "RcvdPcsP5";
                }
                else if (this.cmbProcessNumber.Text == "Process6")
                {
                    ColumnProcess = "RcvdPcsP6";
                }
                return (this.dataGridView1[ColumnProcess, i].Style.BackColor == Color.SpringGreen);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return true;
            }
        }

        private void alstItem1_SelIndexChanged()
        {
            this.Fill_InvoiceGridView();
        }

        /// <summary>
        /// With no folder set, a folder dialog asks for one. The choice is saved with a trailing
        /// backslash under Temp/LastTempImagePath so Load can restore it. With a folder set, the
        /// click opens that folder in the shell instead.
        /// </summary>
        private void pbOpen_Click(object sender, EventArgs e)
        {
            if (this.txtBackupLoc.Text == "")
            {
                FolderBrowserDialog fd = new FolderBrowserDialog();
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    this.txtBackupLoc.Text = fd.SelectedPath + @"\";
                    INIAccess.INIWrite(Program.oGlobal.AmisysIni, "Temp", "LastTempImagePath", this.txtBackupLoc.Text);
                }
            }
            else
            {
                Process.Start(this.txtBackupLoc.Text);
            }
        }

        /// <summary>
        /// Copies item images of the ticked, visible rows into the chosen folder. The option dialog
        /// supplies the image suffixes, and a "Cancel" status stops everything. When the user
        /// agrees to share on WhatsApp, the customer's number is looked up and WhatsApp Web is
        /// opened after the copy.
        /// </summary>
        private void btnCopyImage_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.txtBackupLoc.Text.Length == 0)
                {
                    MessageBox.Show("Select Path ");
                    this.pbOpen.Focus();
                }
                else
                {
                    frmSelectionOption frmSO = new frmSelectionOption();
                    frmSO.ShowDialog();
                    List<string> selStrValue1 = new List<string>();
                    selStrValue1 = frmSO.lststr;
                    string SelectedStatusFlag = frmSO.SelectedStatusFlag;
                    if (SelectedStatusFlag != "Cancel")
                    {
                        int ChkCnt = 0;
                        long PartyId = 0L;
                        bool sendWhatsApp = false;
                        if (MessageBox.Show("Do you want to share on WhatsApp ??", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            sendWhatsApp = true;
                            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                            {
                                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                                {
                                    // Only ticked rows with a customer id take part in the
                                    // same-customer check, but rows without one still count toward
                                    // ChkCnt.
                                    if ((this.dataGridView1["IM_CustId", i].Value != null) && (this.dataGridView1["IM_CustId", i].Value.ToString() != ""))
                                    {
                                        if (ChkCnt == 0)
                                        {
                                            PartyId = Convert.ToInt64(this.dataGridView1["IM_CustId", i].Value.ToString());
                                        }
                                        if (PartyId != Convert.ToInt64(this.dataGridView1["IM_CustId", i].Value.ToString()))
                                        {
                                            MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            return;
                                        }
                                    }
                                    ChkCnt++;
                                }
                            }
                            // Sharing with nothing ticked stops here, before any file is copied.
                            if (ChkCnt <= 0)
                            {
                                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            this.WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(PartyId.ToString());
                        }
                        string Path = "";
                        string destinationImage = "";
                        for (int i = 0; i < (this.dataGridView1.Rows.Count - 1); i++)
                        {
                            if (Convert.ToBoolean(this.dataGridView1[0, i].Value) && this.dataGridView1.Rows[i].Visible)
                            {
                                string strHasteId = this.dataGridView1["IM_HasteId", i].Value.ToString();
                                string ImageName = this.dataGridView1["ImageName", i].Value.ToString();
                                string strImagepath = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;
                                // Images sit under the item images path plus the company code, or
                                // under the bare path when SaveMessgeItemFlag is "Y", in an Item
                                // subfolder.
                                if (Program.oGlobal.SaveMessgeItemFlag == "Y")
                                {
                                    strImagepath = Program.oGlobal.ItemImagesPath;
                                }
                                strImagepath = strImagepath + @"\Item\";
                                for (int j = 0; j < selStrValue1.Count; j++)
                                {
                                    string AddName = "";
                                    string suffix = selStrValue1[j].ToString();
                                    // Suffix "1" names the file by the finished-item id alone, and
                                    // any other suffix is added with an underscore. For example
                                    // item 42 with suffixes 1 and 3 copies 42.jpeg and 42_3.jpeg.
                                    if (suffix == "1")
                                    {
                                        AddName = strHasteId;
                                    }
                                    else
                                    {
                                        AddName = strHasteId + "_" + suffix;
                                    }
                                    Path = strImagepath + AddName + @".jpeg";
                                    destinationImage = this.txtBackupLoc.Text + AddName + ".jpeg";
                                    // A missing source image is skipped without a message. An
                                    // existing file in the folder is overwritten.
                                    if (File.Exists(Path))
                                    {
                                        File.Copy(Path, destinationImage, true);
                                    }
                                }
                            }
                        }
                        MessageBox.Show("Done");
                        if (sendWhatsApp)
                        {
                            // With no number found, the send page opens with no recipient.
                            // Otherwise it opens with the stored number after a fixed prefix.
                            if (this.WhatsAppNo.Length == 0)
                            {
                                Process.Start("https://web.whatsapp.com/send/?text=''&app_absent=1");
                            }
                            else
                            {
                                Process.Start("https://web.whatsapp.com/send/?phone=91" + this.WhatsAppNo + "&text&app_absent=1");
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens the costing dialog modally for the current data row, passing its IM_Id and
        /// IM_InvoiceNo. The totals row or a missing current row returns without opening anything.
        /// </summary>
        private void btnCosting_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (this.dataGridView1.CurrentRow == null)
                {
                    return;
                }
                string jono = "";
                if ((this.dataGridView1.Rows.Count - 1) != this.dataGridView1.CurrentRow.Index)
                {
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                    jono = this.dataGridView1["IM_InvoiceNo", this.intRow].Value.ToString();
                }
                else
                {
                    return;
                }
                frmCostingQuavalia frm = new frmCostingQuavalia();
                frm.GvId = Convert.ToInt64(this.GvId.ToString());
                frm.InvoiceNo = jono.ToString();
                frm.ShowDialog();
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Clears or unclears dupatta receipt for all ticked, visible rows. Which one happens
        /// depends only on the current row's IM_SCommType: "T" offers unclear, sending "F", and
        /// anything else offers clear, sending "T". With nothing ticked the confirmation still
        /// appears but no data call is made.
        /// </summary>
        private void btnDupttaRcvd_Click(object sender, EventArgs e)
        {
            try
            {
                string intIds = "";
                int chkCnt = 0;
                intIds = this.Get_Selected_Invoices(ref chkCnt);
                string Cleared = "F";
                if ((this.dataGridView1["IM_SCommType", this.dataGridView1.CurrentRow.Index].Value != null) && (this.dataGridView1["IM_SCommType", this.dataGridView1.CurrentRow.Index].Value.ToString() != ""))
                {
                    Cleared = this.dataGridView1["IM_SCommType", this.dataGridView1.CurrentRow.Index].Value.ToString();
                }
                if (Cleared == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record??", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (intIds.Length > 0)
                            {
                                this.ObjJobworkDL.Duptta_Received_ManualClear_Bill(intIds, "F");
                                this.LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(this.LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(this.LogMessage);
                            }
                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record ???", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (intIds.Length > 0)
                            {
                                this.ObjJobworkDL.Duptta_Received_ManualClear_Bill(intIds, "T");
                                this.LogMessage = "Bill Clear Successfully.";
                                MessageBox.Show(this.LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(this.LogMessage);
                            }
                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // Reloads after either answer, so the DarkGreen dupatta marks match the stored
                // state. GvId is zeroed only after this reload.
                this.Fill_InvoiceGridView();
                this.GvId = 0L;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same FilterFlag check as the other combos, so Fill_ComboItemGrp refilling the list
        /// during setup does not reload.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.FilterFlag == "T")
            {
                this.Fill_InvoiceGridView();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout of the filter strip, the grid and the footer buttons. The event wiring
        /// is also here, which is why handlers such as txtCity_KeyDown, txtCity_TextChanged,
        /// alstFilter_KeyPress or btnAddProcess_Click run only if they are attached from here. The
        /// grid starts read-only with adding off, and CellEnter and AddColumns change both.
        /// KeyPreview lets the form's KeyPress see Enter first. The period control's design dates
        /// are replaced on the first activation.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.button1 = new Button();
            this.gbMain = new GroupBox();
            this.pnlFooter = new Panel();
            this.cmbProcessNumber = new ComboBox();
            this.btnProcess2 = new Button();
            this.btnDupttaOrder = new Button();
            this.btnInvoice = new Button();
            this.btnJobIn = new Button();
            this.chkWithAddress = new CheckBox();
            this.btnDelete = new Button();
            this.btnEdit = new Button();
            this.btnCancel = new Button();
            this.btnView = new Button();
            this.btnPrint = new Button();
            this.chkPrintPreview = new CheckBox();
            this.cmbPrintList = new ComboBox();
            this.pnlHeader = new Panel();
            this.lblHeader = new Label();
            this.label6 = new Label();
            this.gbWork = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.label22 = new Label();
            this.cmbGroup = new ComboBox();
            this.alstDupattaQuality = new WeldanoItemListGrid();
            this.label11 = new Label();
            this.alstDupattaworker = new ObbeNixGrid();
            this.label10 = new Label();
            this.alstItem1 = new WeldanoItemListGrid();
            this.label3 = new Label();
            this.label5 = new Label();
            this.alstcustomer = new ObbeNixGrid();
            this.label2 = new Label();
            this.label17 = new Label();
            this.btnFilter = new Button();
            this.label4 = new Label();
            this.txtInvNo = new TextBox();
            this.amPeriod = new AmisysPeriodL();
            this.cmbPaidType = new ComboBox();
            this.gbWork1 = new GroupBox();
            this.btnDupttaRcvd = new Button();
            this.btnCosting = new Button();
            this.txtQty = new TextBox();
            this.CmbQtySign = new ComboBox();
            this.label1 = new Label();
            this.pbOpen = new PictureBox();
            this.txtBackupLoc = new TextBox();
            this.btnCopyImage = new Button();
            this.chkWithoutWorker = new CheckBox();
            this.chkSelectAll = new CheckBox();
            this.txtSerch = new TextBox();
            this.dataGridView1 = new DataGridView();
            this.btnTransport = new Button();
            this.btnjobworkReg = new Button();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((ISupportInitialize)this.pbOpen).BeginInit();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new Point(402, 176);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(1036, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.cmbProcessNumber);
            this.pnlFooter.Controls.Add(this.btnProcess2);
            this.pnlFooter.Controls.Add(this.btnDupttaOrder);
            this.pnlFooter.Controls.Add(this.btnInvoice);
            this.pnlFooter.Controls.Add(this.btnJobIn);
            this.pnlFooter.Controls.Add(this.chkWithAddress);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnView);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Location = new Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(1030, 43);
            this.pnlFooter.TabIndex = 15;
            // 
            // cmbProcessNumber
            // 
            this.cmbProcessNumber.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbProcessNumber.FormattingEnabled = true;
            this.cmbProcessNumber.Location = new Point(345, 5);
            this.cmbProcessNumber.Name = "cmbProcessNumber";
            this.cmbProcessNumber.Size = new Size(97, 21);
            this.cmbProcessNumber.TabIndex = 173;
            // 
            // btnProcess2
            // 
            this.btnProcess2.FlatStyle = FlatStyle.Flat;
            this.btnProcess2.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnProcess2.ForeColor = Color.Purple;
            this.btnProcess2.Location = new Point(444, 2);
            this.btnProcess2.Name = "btnProcess2";
            this.btnProcess2.Size = new Size(73, 27);
            this.btnProcess2.TabIndex = 172;
            this.btnProcess2.Text = "Process";
            this.btnProcess2.UseVisualStyleBackColor = true;
            this.btnProcess2.Click += new EventHandler(this.btnProcess2_Click);
            // 
            // btnDupttaOrder
            // 
            this.btnDupttaOrder.FlatStyle = FlatStyle.Flat;
            this.btnDupttaOrder.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnDupttaOrder.ForeColor = Color.Purple;
            this.btnDupttaOrder.Location = new Point(523, 0);
            this.btnDupttaOrder.Name = "btnDupttaOrder";
            this.btnDupttaOrder.Size = new Size(87, 27);
            this.btnDupttaOrder.TabIndex = 171;
            this.btnDupttaOrder.Text = "Duptta Order";
            this.btnDupttaOrder.UseVisualStyleBackColor = true;
            this.btnDupttaOrder.Click += new EventHandler(this.btnDupttaOrder_Click);
            // 
            // btnInvoice
            // 
            this.btnInvoice.FlatStyle = FlatStyle.Flat;
            this.btnInvoice.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnInvoice.ForeColor = Color.Purple;
            this.btnInvoice.Location = new Point(608, 3);
            this.btnInvoice.Name = "btnInvoice";
            this.btnInvoice.Size = new Size(108, 27);
            this.btnInvoice.TabIndex = 170;
            this.btnInvoice.Text = "&Jobwork Invoice";
            this.btnInvoice.UseVisualStyleBackColor = true;
            this.btnInvoice.Click += new EventHandler(this.btnInvoice_Click);
            // 
            // btnJobIn
            // 
            this.btnJobIn.FlatStyle = FlatStyle.Flat;
            this.btnJobIn.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnJobIn.ForeColor = Color.Purple;
            this.btnJobIn.Location = new Point(716, 3);
            this.btnJobIn.Name = "btnJobIn";
            this.btnJobIn.Size = new Size(49, 27);
            this.btnJobIn.TabIndex = 169;
            this.btnJobIn.Text = "&JobIn";
            this.btnJobIn.UseVisualStyleBackColor = true;
            this.btnJobIn.Click += new EventHandler(this.btnJobIn_Click);
            // 
            // chkWithAddress
            // 
            this.chkWithAddress.AutoSize = true;
            this.chkWithAddress.Checked = true;
            this.chkWithAddress.CheckState = CheckState.Checked;
            this.chkWithAddress.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.chkWithAddress.Location = new Point(1, -1);
            this.chkWithAddress.Name = "chkWithAddress";
            this.chkWithAddress.Size = new Size(107, 21);
            this.chkWithAddress.TabIndex = 168;
            this.chkWithAddress.Text = "With Address";
            this.chkWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = FlatStyle.Flat;
            this.btnDelete.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnDelete.ForeColor = Color.Purple;
            this.btnDelete.Location = new Point(863, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(52, 27);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = FlatStyle.Flat;
            this.btnEdit.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnEdit.ForeColor = Color.Purple;
            this.btnEdit.Location = new Point(814, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(49, 27);
            this.btnEdit.TabIndex = 9;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnCancel.ForeColor = Color.Purple;
            this.btnCancel.Location = new Point(915, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(54, 27);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnView
            // 
            this.btnView.FlatStyle = FlatStyle.Flat;
            this.btnView.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnView.ForeColor = Color.Purple;
            this.btnView.Location = new Point(765, 3);
            this.btnView.Name = "btnView";
            this.btnView.Size = new Size(49, 27);
            this.btnView.TabIndex = 26;
            this.btnView.Text = "&View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new EventHandler(this.btnView_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnPrint.ForeColor = Color.Purple;
            this.btnPrint.Location = new Point(268, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(63, 24);
            this.btnPrint.TabIndex = 167;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Checked = true;
            this.chkPrintPreview.CheckState = CheckState.Checked;
            this.chkPrintPreview.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkPrintPreview.Location = new Point(2, 18);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new Size(76, 19);
            this.chkPrintPreview.TabIndex = 25;
            this.chkPrintPreview.Text = "Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new Point(114, 3);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new Size(148, 21);
            this.cmbPrintList.TabIndex = 166;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.label6);
            this.pnlHeader.Location = new Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(1010, 25);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.PowderBlue;
            this.lblHeader.Font = new Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = SystemColors.ControlLightLight;
            this.lblHeader.Location = new Point(336, 2);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(335, 17);
            this.lblHeader.TabIndex = 28;
            this.lblHeader.Text = "JOBOUT LIST - PROCESS 1";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.IndianRed;
            this.label6.Location = new Point(229, 22);
            this.label6.Name = "label6";
            this.label6.Size = new Size(119, 13);
            this.label6.TabIndex = 27;
            this.label6.Text = "Type Searching words :";
            this.label6.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.gbWork.Location = new Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new Size(1010, 560);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.cmbGroup);
            this.groupBox1.Controls.Add(this.alstDupattaQuality);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.alstDupattaworker);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.alstItem1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.alstcustomer);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtInvNo);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.cmbPaidType);
            this.groupBox1.Location = new Point(4, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1003, 67);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new Point(854, 14);
            this.label22.Name = "label22";
            this.label22.Size = new Size(41, 15);
            this.label22.TabIndex = 17;
            this.label22.Text = "Group";
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new Point(903, 10);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new Size(94, 23);
            this.cmbGroup.TabIndex = 18;
            this.cmbGroup.SelectedIndexChanged += new EventHandler(this.cmbGroup_SelectedIndexChanged);
            // 
            // alstDupattaQuality
            // 
            this.alstDupattaQuality.Location = new Point(727, 38);
            this.alstDupattaQuality.Name = "alstDupattaQuality";
            this.alstDupattaQuality.SelGroup = "";
            this.alstDupattaQuality.SelGroupId = 0;
            this.alstDupattaQuality.SelId = 0;
            this.alstDupattaQuality.SelStrIds = "";
            this.alstDupattaQuality.SelStrNames = "";
            this.alstDupattaQuality.SelText = "";
            this.alstDupattaQuality.Size = new Size(186, 22);
            this.alstDupattaQuality.TabIndex = 14;
            this.alstDupattaQuality.ShowList += new WeldanoItemListGrid.ShowListHandler(this.alstDupattaQuality_ShowList);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(645, 39);
            this.label11.Name = "label11";
            this.label11.Size = new Size(80, 15);
            this.label11.TabIndex = 13;
            this.label11.Text = "Dupatta Item:";
            // 
            // alstDupattaworker
            // 
            this.alstDupattaworker.Location = new Point(456, 38);
            this.alstDupattaworker.Name = "alstDupattaworker";
            this.alstDupattaworker.SelId = 0;
            this.alstDupattaworker.SelText = "";
            this.alstDupattaworker.Size = new Size(182, 22);
            this.alstDupattaworker.TabIndex = 12;
            this.alstDupattaworker.ShowList += new ObbeNixGrid.ShowListHandler(this.alstDupattaworker_ShowList);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label10.ForeColor = Color.Purple;
            this.label10.Location = new Point(349, 41);
            this.label10.Name = "label10";
            this.label10.Size = new Size(107, 17);
            this.label10.TabIndex = 11;
            this.label10.Text = "Dupatta Worker:";
            // 
            // alstItem1
            // 
            this.alstItem1.Location = new Point(727, 11);
            this.alstItem1.Name = "alstItem1";
            this.alstItem1.SelGroup = "";
            this.alstItem1.SelGroupId = 0;
            this.alstItem1.SelId = 0;
            this.alstItem1.SelStrIds = "";
            this.alstItem1.SelStrNames = "";
            this.alstItem1.SelText = "";
            this.alstItem1.Size = new Size(117, 22);
            this.alstItem1.TabIndex = 7;
            this.alstItem1.SelIndexChanged += new WeldanoItemListGrid.SelItemListHandler(this.alstItem1_SelIndexChanged);
            this.alstItem1.ShowList += new WeldanoItemListGrid.ShowListHandler(this.alstItem1_ShowList);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(638, 14);
            this.label3.Margin = new Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(87, 17);
            this.label3.TabIndex = 6;
            this.label3.Text = "&Finished Item";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label5.ForeColor = Color.IndianRed;
            this.label5.Location = new Point(175, 41);
            this.label5.Margin = new Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(46, 17);
            this.label5.TabIndex = 8;
            this.label5.Text = "&Status";
            // 
            // alstcustomer
            // 
            this.alstcustomer.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.alstcustomer.Location = new Point(403, 11);
            this.alstcustomer.Name = "alstcustomer";
            this.alstcustomer.SelId = 0;
            this.alstcustomer.SelText = "";
            this.alstcustomer.Size = new Size(235, 22);
            this.alstcustomer.TabIndex = 3;
            this.alstcustomer.SelIndexChanged += new ObbeNixGrid.SelItemListHandler(this.alstcustomer_SelIndexChanged);
            this.alstcustomer.ShowList += new ObbeNixGrid.ShowListHandler(this.alstcustomer_ShowList);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(350, 13);
            this.label2.Margin = new Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(52, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "&Worker";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label17.ForeColor = Color.Black;
            this.label17.Location = new Point(6, 13);
            this.label17.Name = "label17";
            this.label17.Size = new Size(15, 17);
            this.label17.TabIndex = 0;
            this.label17.Text = "&0";
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = FlatStyle.Flat;
            this.btnFilter.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.btnFilter.ForeColor = Color.Purple;
            this.btnFilter.Location = new Point(944, 36);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new Size(49, 26);
            this.btnFilter.TabIndex = 10;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label4.ForeColor = Color.IndianRed;
            this.label4.Location = new Point(21, 41);
            this.label4.Margin = new Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(46, 17);
            this.label4.TabIndex = 4;
            this.label4.Text = "&JobNo";
            // 
            // txtInvNo
            // 
            this.txtInvNo.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.txtInvNo.Location = new Point(72, 38);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new Size(101, 24);
            this.txtInvNo.TabIndex = 5;
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.amPeriod.FromDate = new DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new Point(19, 10);
            this.amPeriod.Month = "0";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPaidType.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.cmbPaidType.FormattingEnabled = true;
            this.cmbPaidType.Location = new Point(226, 38);
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Size = new Size(121, 23);
            this.cmbPaidType.TabIndex = 9;
            this.cmbPaidType.SelectedIndexChanged += new EventHandler(this.cmbPaidType_SelectedIndexChanged);
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.btnDupttaRcvd);
            this.gbWork1.Controls.Add(this.btnCosting);
            this.gbWork1.Controls.Add(this.txtQty);
            this.gbWork1.Controls.Add(this.CmbQtySign);
            this.gbWork1.Controls.Add(this.label1);
            this.gbWork1.Controls.Add(this.pbOpen);
            this.gbWork1.Controls.Add(this.txtBackupLoc);
            this.gbWork1.Controls.Add(this.btnCopyImage);
            this.gbWork1.Controls.Add(this.chkWithoutWorker);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Location = new Point(4, 74);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new Size(1003, 479);
            this.gbWork1.TabIndex = 0;
            this.gbWork1.TabStop = false;
            // 
            // btnDupttaRcvd
            // 
            this.btnDupttaRcvd.FlatStyle = FlatStyle.Flat;
            this.btnDupttaRcvd.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnDupttaRcvd.ForeColor = Color.Purple;
            this.btnDupttaRcvd.Location = new Point(748, 448);
            this.btnDupttaRcvd.Name = "btnDupttaRcvd";
            this.btnDupttaRcvd.Size = new Size(113, 27);
            this.btnDupttaRcvd.TabIndex = 175;
            this.btnDupttaRcvd.Text = "Duptta Received";
            this.btnDupttaRcvd.UseVisualStyleBackColor = true;
            this.btnDupttaRcvd.Click += new EventHandler(this.btnDupttaRcvd_Click);
            // 
            // btnCosting
            // 
            this.btnCosting.FlatStyle = FlatStyle.Flat;
            this.btnCosting.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnCosting.ForeColor = Color.Purple;
            this.btnCosting.Location = new Point(914, 448);
            this.btnCosting.Name = "btnCosting";
            this.btnCosting.Size = new Size(73, 27);
            this.btnCosting.TabIndex = 174;
            this.btnCosting.Text = "Costing";
            this.btnCosting.UseVisualStyleBackColor = true;
            this.btnCosting.Click += new EventHandler(this.btnCosting_Click);
            // 
            // txtQty
            // 
            this.txtQty.Location = new Point(474, 12);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new Size(44, 21);
            this.txtQty.TabIndex = 42;
            // 
            // CmbQtySign
            // 
            this.CmbQtySign.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbQtySign.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.CmbQtySign.FormattingEnabled = true;
            this.CmbQtySign.Location = new Point(519, 11);
            this.CmbQtySign.Name = "CmbQtySign";
            this.CmbQtySign.Size = new Size(57, 23);
            this.CmbQtySign.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(431, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 17);
            this.label1.TabIndex = 41;
            this.label1.Text = "&2 Qty";
            // 
            // pbOpen
            // 
            this.pbOpen.BackgroundImage = Resources.folder;
            this.pbOpen.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbOpen.InitialImage = Resources.folder;
            this.pbOpen.Location = new Point(560, 443);
            this.pbOpen.Name = "pbOpen";
            this.pbOpen.Size = new Size(46, 30);
            this.pbOpen.TabIndex = 38;
            this.pbOpen.TabStop = false;
            this.pbOpen.Click += new EventHandler(this.pbOpen_Click);
            // 
            // txtBackupLoc
            // 
            this.txtBackupLoc.BackColor = SystemColors.ControlLightLight;
            this.txtBackupLoc.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtBackupLoc.Location = new Point(260, 447);
            this.txtBackupLoc.Multiline = true;
            this.txtBackupLoc.Name = "txtBackupLoc";
            this.txtBackupLoc.Size = new Size(298, 30);
            this.txtBackupLoc.TabIndex = 39;
            // 
            // btnCopyImage
            // 
            this.btnCopyImage.FlatStyle = FlatStyle.Flat;
            this.btnCopyImage.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnCopyImage.ForeColor = Color.Purple;
            this.btnCopyImage.Location = new Point(607, 447);
            this.btnCopyImage.Name = "btnCopyImage";
            this.btnCopyImage.Size = new Size(82, 25);
            this.btnCopyImage.TabIndex = 37;
            this.btnCopyImage.Text = "Copy Image";
            this.btnCopyImage.UseVisualStyleBackColor = true;
            this.btnCopyImage.Click += new EventHandler(this.btnCopyImage_Click);
            // 
            // chkWithoutWorker
            // 
            this.chkWithoutWorker.AutoSize = true;
            this.chkWithoutWorker.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.chkWithoutWorker.Location = new Point(179, 12);
            this.chkWithoutWorker.Name = "chkWithoutWorker";
            this.chkWithoutWorker.Size = new Size(168, 21);
            this.chkWithoutWorker.TabIndex = 3;
            this.chkWithoutWorker.Text = "Without Duptta Worker";
            this.chkWithoutWorker.UseVisualStyleBackColor = true;
            this.chkWithoutWorker.CheckedChanged += new EventHandler(this.chkWithoutWorker_CheckedChanged);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.chkSelectAll.Location = new Point(6, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new Size(79, 21);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new EventHandler(this.chkSelectAll_Click);
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new Size(250, 21);
            this.txtSerch.TabIndex = 2;
            this.txtSerch.TextChanged += new EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new EventHandler(this.txtSerch_Leave);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(255, 192, 192);
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(192, 192, 255);
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(7, 36);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(255, 192, 192);
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(192, 192, 255);
            this.dataGridView1.Size = new Size(980, 406);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // btnTransport
            // 
            this.btnTransport.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnTransport.ForeColor = Color.Purple;
            this.btnTransport.Location = new Point(179, 705);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Size = new Size(114, 27);
            this.btnTransport.TabIndex = 22;
            this.btnTransport.Text = "&Transport";
            this.btnTransport.UseVisualStyleBackColor = true;
            this.btnTransport.Visible = false;
            // 
            // btnjobworkReg
            // 
            this.btnjobworkReg.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnjobworkReg.ForeColor = Color.Purple;
            this.btnjobworkReg.Location = new Point(334, 690);
            this.btnjobworkReg.Name = "btnjobworkReg";
            this.btnjobworkReg.Size = new Size(83, 42);
            this.btnjobworkReg.TabIndex = 29;
            this.btnjobworkReg.Text = "jobwork Reg.";
            this.btnjobworkReg.UseVisualStyleBackColor = true;
            this.btnjobworkReg.Visible = false;
            // 
            // frmProcess1QuavaliaList
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.btnjobworkReg);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnTransport);
            this.KeyPreview = true;
            this.Name = "frmProcess1QuavaliaList";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmProcess1QuavaliaList_Load);
            this.Activated += new EventHandler(this.frmProcess1QuavaliaList_Activated);
            this.FormClosed += new FormClosedEventHandler(this.frmProcess1QuavaliaList_FormClosed);
            this.KeyPress += new KeyPressEventHandler(this.frmProcess1QuavaliaList_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((ISupportInitialize)this.pbOpen).EndInit();
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
