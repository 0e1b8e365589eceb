/*
 * Shows job-out records in a grid that the user filters by period, user, worker or supplier
 * account, invoice number range and status, and from which records are opened, deleted, reported
 * on, sent to job-in, printed or written to stock. Activated builds the filter combos and the grid
 * columns, then calls Fill_InvoiceGridView, which copies every filter control into the shared
 * ObjInvoiceFilter and hands it to FillGridView. FillGridView loads the rows, FillGV_BYBillWise
 * hides rows by status, and Calculate_BillTotal writes sums into the last row. The intRow and GvId
 * fields remember the row an action opened, so the next activation rewrites only that row through
 * Update_Fill_GridView instead of reloading. Column 0 holds the per-row mark used by the print and
 * stock actions, and column 30 holds the status flag ("T", "P" or "F") that decides whether a row
 * may be edited or deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ABM_6.Reports.Master;
using ABM6_Voucher;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ObbeNix;
using AmisysPeriodL;
namespace ABM_6.Forms.Process
{
    public partial class frmJobworkOutLump3List : Form
    {
        #region Variable Declaration
        private Button button1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private GroupBox gbMain;
        private Panel pnlFooter;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        public long InvoiceId;
        /// <summary>
        /// Id of the record a row action last opened, read from column 2 of that row. While it is
        /// above zero and intRow is not negative, the next Activated event refreshes only that row
        /// from the database and then resets both fields to 0.
        /// </summary>
        public long   GvId;
        public string UpdateFlag;
        public int    UpdateId;
        /// <summary>
        /// Grid index of the row the last action targeted. Update_Fill_GridView writes into this
        /// row, so it must still be the row that holds GvId when the form is activated again.
        /// </summary>
        public int    intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        /// <summary>
        /// Gate for the SelectedIndexChanged handlers of cmbStatus, CmbUser and cmbsales. Activated
        /// sets it to "F" while it refills those combos, so that each change does not reload the
        /// grid, and sets it back to "T" after the one reload it runs itself.
        /// </summary>
        public string FilterFlag = "F";
        private string LogMessage;
        private GroupBox gbWork1;
        private DataGridView dataGridView1;
        private ComboBox cmbFilter;
        private Button btnView;
        private CheckBox chkSelectAll;
        private TextBox txtINvNO;
        private Label label3;
        /// <summary>
        /// One filter object kept for the life of the form. Fill_InvoiceGridView overwrites its
        /// fields on each call before passing it to FillGridView.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// Data access object for job-work records. It reads the list and single records, and it
        /// handles deletes, reporting deletes, the print staging rows and stock saves.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Handed to the opening and closing stock update in Jobwork_ToStockMaster.
        /// </summary>
        LorraTor.AmiDataDL ObjAmiDL =new LorraTor.AmiDataDL(Program.MyCmp2, Program.oGlobal);
        public DateTime SDate, EDate;
        public string strSDate, strEDate;
        /// <summary>
        /// Checkbox column that AddColumns adds first, which makes it column 0. It holds each row's
        /// mark as 0 or 1, and Get_Selected_Invoices, Print_Invoice and the stock transfer read
        /// that mark.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        private Label label1;
        private ComboBox cmbStatus;
        private Button btnJobIn;
        private Button btnPrint;
        private ComboBox cmbsales;
        private Label label21;
        private Label label12;
        private Button btnReporting;
        private GroupBox groupBox1;
        private Button btnFilter;
        private Label label7;
        private TextBox txtcustrefno;
        private Label label2;
        private Button button2;
        private Button btnPrintList;
        private TextBox txtSerch;
        private PictureBox imgSerch;
        private ComboBox CmbUser;
        private ObbeNix.ObbeNixGrid alstFilter;
        private CheckBox chkPrintPreview;
        private RadioButton optWithoutAdd;
        private RadioButton OptWithAddress;
        private CheckBox chkshowLastyer;
        #endregion
        private Button button3;
        #region Constructor
        public frmJobworkOutLump3List()
        {
            // Only the controls are built here. The filter combos, the grid columns and the data
            // are set up later, in Activated.
            InitializeComponent();
        }
        #endregion

        #region Form Events
        /// <summary>
        /// Applies the theme and the current user's control rights when the form first loads.
        /// Activated repeats both steps, so the rights are applied again each time the form gets
        /// focus.
        /// </summary>
        private void frmJobworkOutLump3List_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the accounts returned for the configured job-out account id into cmbsales and
        /// selects the one whose id equals that id. The combo is hidden, but Fill_InvoiceGridView
        /// reads Text2 of its selected item as InvType, and DELETE_Function passes that same Text2
        /// to the delete call. A load therefore throws unless one of the returned accounts matches
        /// the configured id.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                var salesid = "0";
                // The id comes from Program.oGlobal.Process1OutAcc, which Fill_InvoiceGridView
                // also sends as SalesId.
                salesid = Program.oGlobal.Process1OutAcc.ToString();
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAccountAll(salesid.ToString());
                if (lstAccount.Count > 0)
                {
                    for (int i = 0; i < lstAccount.Count; i++)
                    {
                        // Items are added in list order, so Items[i] is the item just added for
                        // lstAccount[i]. Setting Text on a DropDownList combo selects the item
                        // with that text.
                        cmbsales.Items.Add(new Weldano.AmisysItem(lstAccount[i].Name__AM_AccName.ToString(),
                            lstAccount[i].Id__AM_AccId, lstAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        if (lstAccount[i].Id__AM_AccId.ToString() == salesid)
                        {
                            cmbsales.Text = cmbsales.Items[i].ToString();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form gains focus, including when the user returns from a form opened
        /// by one of the row buttons. It either refreshes the single row that was acted on, or
        /// resets every filter and reloads the whole list.
        /// </summary>
        private void frmJobworkOutLump3List_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // A row action leaves intRow and GvId set. For example, after Edit on row 4
                // holding record 1532, returning here rewrites only row 4 and keeps the current
                // filters and the other rows. The early return skips the full reset below.
                if (intRow >= 0 && GvId > 0)
                {
                    Update_Fill_GridView(GvId);
                    intRow = 0;
                    GvId = 0;
                    return;
                }
                // With FilterFlag at "F", filling and selecting items in cmbStatus, CmbUser and
                // cmbsales raises their SelectedIndexChanged events but does not reload the grid.
                this.FilterFlag = "F";
                cmbFilter.Items.Clear();
                cmbFilter.Items.Add("Worker");
                cmbFilter.Items.Add("Supplier");
                // Worker is selected first, so alstFilter_ShowList offers worker accounts until
                // the user switches to Supplier.
                cmbFilter.Text = cmbFilter.Items[0].ToString();
                cmbStatus.Items.Clear();
                // These texts are matched literally elsewhere. FillGV_BYBillWise hides rows for
                // "Clear" and "Pending" by the value in column 30, Fill_InvoiceGridView turns
                // "CurrentYear" into filter Flag "C", and "---All---" shows every row.
                cmbStatus.Items.Add("---All---");
                cmbStatus.Items.Add("Clear");
                cmbStatus.Items.Add("Pending");
                cmbStatus.Items.Add("CurrentYear");
                cmbStatus.Text = cmbStatus.Items[0].ToString();
                Fill_ComboUser();
                // Esc then presses btnCancel, which closes the form.
                this.CancelButton = this.btnCancel;
                // The columns are rebuilt before any rows are added, because FillGridView
                // addresses cells by fixed index up to column 35.
                AddColumns();
                amPeriod.Period = @"DATEWISE";
                // The period defaults to the first of the current month through today. The date is
                // built as text, for example "01/3/2024" in March, and parsed with a fixed
                // day-first format, so the result does not depend on the current culture.
                string mn = System.DateTime.Now.Month.ToString();
                string yr = System.DateTime.Now.Year.ToString();
                string strdt = "01/" + mn + "/" + yr;
                amPeriod.FromDate = DateTime.ParseExact(strdt, "dd/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                amPeriod.ToDate = System.DateTime.Now;
                // chkPrintPreview is hidden, so the value set here makes Print List open a viewer
                // instead of printing straight to the printer.
                chkPrintPreview.Checked = true;
                // cmbsales must be filled before the first load, because Fill_InvoiceGridView
                // reads its selected item.
                fill_comboSales();
                Fill_InvoiceGridView();
                // The combo handlers are enabled again only after the one reload above.
                this.FilterFlag = "T";
                OptWithAddress.Checked = true;
                amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and reloads the grid through
        /// FillGridView. If anything throws first, for example an invoice range that does not parse
        /// or a cmbsales with no selected item, the error is shown and logged and the grid keeps
        /// its previous rows.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                #region Variable Declaration
                string InvNoFilter;
                string FilterAccType = "";
                long CustomerIdFilter = 0;
                #endregion

                // user
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                // Filter Fromdate
                DateTime dtFrom = amPeriod.FromDate;
                // The period is also kept as yyyy-MM-dd text in strSDate and strEDate, for example
                // 2024-03-01.
                strSDate = dtFrom.ToString(@"yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtFrom;

                // Filter Todate
                DateTime dtTo = amPeriod.ToDate;
                strEDate = dtTo.ToString(@"yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dtTo;

                // Sales Id
                ObjInvoiceFilter.SalesId = 0;

                // invoice No
                string strFrom = "0";
                string strTo = "0";
                if (txtINvNO.Text.ToString() != "")
                {
                    string strinv = txtINvNO.Text.ToString();
                    // A hyphen marks a range. For "120-105", from is 120 and to is 105, and the
                    // swap below turns this into 105..120. For "120-", to stays "0", so after the
                    // swap the range is 0..120. For "-50", from stays "0" and the range is 0..50.
                    if (strinv.Contains("-"))
                    {
                        Int32 Locx = strinv.Length;
                        Int32 Locy = strinv.IndexOf("-");
                        if (Locy > 0) strFrom = strinv.Substring(0, Locy);
                        if (Locx != Locy + 1) strTo = strinv.Substring(Locy + 1);
                        string strFromTemp = "";
                        // The swap puts the lower number first, so the start number is never above
                        // the end number.
                        if (long.Parse(strFrom) > int.Parse(strTo))
                        {
                            strFromTemp = strFrom;
                            strFrom = strTo;
                            strTo = strFromTemp;
                        }

                        // The raw text goes into InvoiceNo. Both ends are first converted by
                        // GetInvoiceNumber and then stored as strStartNum and strEndNum.
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;

                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strFrom));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strTo));

                    }
                    else
                    {
                        // A single number is sent as a range of one, so "75" gives 75..75.
                        strFrom = txtINvNO.Text;
                        strTo = txtINvNO.Text;
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;

                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strFrom));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strTo));
                    }
                }
                else
                {
                    InvNoFilter = "";
                    ObjInvoiceFilter.InvoiceNo = InvNoFilter;
                }
                // Account Type
                FilterAccType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = FilterAccType;
                
                //Customer
                long Custid=alstFilter.SelId;
                // alstFilter.SelId starts at 0, the designer default, and changes when the user
                // picks an account.
                CustomerIdFilter = Custid;
                ObjInvoiceFilter.CustId = CustomerIdFilter;

                // Visible Invoice Type
                ObjInvoiceFilter.InvType = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();

                // LRNo
                ObjInvoiceFilter.LRNo = "";

                // Amount From, To

                ObjInvoiceFilter.AmountFrom = -1;
                // Both amount bounds are sent as -1, and the LR number and transport name as empty
                // text, on every load. This form has no controls for these filters.
                ObjInvoiceFilter.AmountTo = -1;

                // Transport Name
                ObjInvoiceFilter.TransportName = "";

                // Customer RefNo.
                ObjInvoiceFilter.CustRefNo = txtcustrefno.Text.ToString();

                // Job out Id
                ObjInvoiceFilter.SalesId =Program.oGlobal.Process1OutAcc;

                // "CurrentYear" filters through this flag on the reading side. FillGV_BYBillWise
                // hides no rows for it.
                if (cmbStatus.Text == "CurrentYear")
                { ObjInvoiceFilter.Flag = "C"; }
                else
                {
                    ObjInvoiceFilter.Flag = ""; 
                }
                // The last-year checkbox is sent as "T" or "F". Its own handler reloads the grid
                // as soon as it changes.
                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
               
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                  
                }
                // amPeriod's month name and month id are sent along with the dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                // The suffix "P3" is sent on every load. btnJobIn_Click passes the same value to
                // the job-in form.
                ObjInvoiceFilter.Suffix = "P3";
                // Select All is cleared because the reload rebuilds every row with its mark at 0.
                chkSelectAll.Checked = false;
                FillGridView(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid's columns from scratch, and removes every row first so that no row is
        /// left with the old column set.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                // The shared checkbox column goes in first, which makes it index 0.
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // SetGridViewList adds the remaining columns from the "JobworkOutLumplist" layout.
                // The fixed indexes used throughout this class, such as 2 for the id, 3 for the
                // number, 13, 26, 30 and 35, depend on that layout.
                Weldano.AmiGridView.SetGridViewList("JobworkOutLumplist", ref dataGridView1);
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the current row's record for editing. Only rows with status "F" in column 30 may
        /// be edited. A row with no id in column 2 is ignored without a message.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int GridRows = dataGridView1.Rows.Count;
                DataGridViewRow _SelectRow = new DataGridViewRow();
                _SelectRow = dataGridView1.CurrentRow;
                if (dataGridView1[2, _SelectRow.Index].Value == null)
                    return;

                // Get InvoiceId
                intRow = _SelectRow.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                // A row is "F" when it is not cleared and has no net received quantity. Rows
                // flagged "T" or "P" are refused with a message.
                if (dataGridView1[30, intRow].Value.ToString()!="F")
                {
                    MessageBox.Show("You Can Not edited This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                string invno = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invno + "");
                // The edit form opens as a sibling MDI child, and Fill_ControlsWithData runs after
                // Show. intRow and GvId stay set, so the next activation of this list refreshes
                // the edited row.
                frmJobworkOutLump3New EditForm = new frmJobworkOutLump3New();
                EditForm.SaveFlag = "Edit";
                EditForm.Flag = "N";
                EditForm.EditId = Convert.ToInt64(GvId.ToString());
                EditForm.MdiParent = this.MdiParent;
                EditForm.Show();
                EditForm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosed, which clears the global selections and replaces the
                // global list-form instance.
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rereads record Id and rewrites row intRow with the same column mapping and colouring as
        /// FillGridView, then recomputes the totals. intRow must be the row that holds Id, because
        /// this method does not check column 2.
        /// </summary>
        public void Update_Fill_GridView(long Id)
        {
            try
            {
                #region variable Declaration
                int RowId = intRow;
                #endregion
                Jobwork ObjJobwork = new Jobwork();
                ObjJobwork = ObjJobworkDL.Read_JobworkProcess(Id);
                // Column 3 joins prefix and number with a hyphen, so prefix A and number 17 give
                // "A-17".
                dataGridView1[3, RowId].Value = ObjJobwork.Prefix__IM_Prefix.ToString() + "-" + ObjJobwork.InvoiceNumber__IM_InvoiceNo;
                dataGridView1[4, RowId].Value = ObjJobwork.Date__IM_Date;
                dataGridView1[5, RowId].Value = ObjJobwork.ChallanNo__IM_ChallanNo;
                dataGridView1[6, RowId].Value = ObjJobwork.LRNo__IM_LRNo;
                dataGridView1[7, RowId].Value = ObjJobwork.LRDate__IM_LRDate;
                dataGridView1[8, RowId].Value = ObjJobwork.CustomerId__IM_CustId;
                dataGridView1[9, RowId].Value = ObjJobwork.CustName;
                dataGridView1[11, RowId].Value = Convert.ToInt32(ObjJobwork.SuppId__IM_SuppId.ToString());
                dataGridView1[12, RowId].Value = ObjJobwork.SuppName;
                dataGridView1[13, RowId].Value = ObjJobwork.Rno__IM_RNo;
                dataGridView1[14, RowId].Value = ObjJobwork.Mtrs;
                dataGridView1[15, RowId].Value = ObjJobwork.RcvdQty;
                dataGridView1[16, RowId].Value = ObjJobwork.DamagedQty;
                dataGridView1[17, RowId].Value = ObjJobwork.SortedQty;
                dataGridView1[18, RowId].Value = ObjJobwork.TotalQty;
                dataGridView1[19, RowId].Value = ObjJobwork.NetRcvdQty;
                // Column 20 is the quantity still out. For example, a total of 50 with 35 net
                // received gives 15.
                dataGridView1[20, RowId].Value = ObjJobwork.TotalQty - ObjJobwork.NetRcvdQty;

                // A zero bill amount leaves the cell blank, as FillGridView does.
                if (ObjJobwork.BillAmt__IM_BillAmt!=0)
                {
                    dataGridView1[26, RowId].Value = ObjJobwork.BillAmt__IM_BillAmt;
                }
                else
                {
                    dataGridView1[26, RowId].Value = null;
                }
                // Unlike FillGridView, a row whose column 13 is not "Y" is painted light pink
                // here. This overwrites whatever row colour it had before the refresh.
                if (ObjJobwork.Rno__IM_RNo == "Y")
                {
                    dataGridView1.Rows[RowId].DefaultCellStyle.BackColor = Color.LightYellow;
                }
                else
                {
                    dataGridView1.Rows[RowId].DefaultCellStyle.BackColor = Color.LightPink;
                }
                // The status flag and colour are decided in the same order as in FillGridView.
                // Cleared "T" is green. Otherwise any net received quantity gives "P" in light
                // blue. Otherwise the row gets "F" and keeps the yellow or pink chosen above.
                if (ObjJobwork.Cleared__IM_Cleared == "T")
                {
                    dataGridView1[30, RowId].Value = "T";
                    dataGridView1.Rows[RowId].DefaultCellStyle.BackColor = Color.LightGreen;
                }
                else
                {
                    if (ObjJobwork.NetRcvdQty > 0)
                    {
                        dataGridView1[30, RowId].Value = "P";
                        dataGridView1.Rows[RowId].DefaultCellStyle.BackColor = Color.LightBlue;
                    }
                    else
                    {
                        dataGridView1[30, RowId].Value = "F";
                    }
                }
                dataGridView1[35, RowId].Value = ObjJobwork.Remarks1__IM_Remarks1;
                // The totals are recomputed because this row's quantities and amount may have
                // changed. This also resets the mark in column 0 of every visible row.
                Calculate_BillTotal();
                // The current cell moves back to the refreshed row.
                dataGridView1.CurrentCell = dataGridView1[0, RowId];
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sums columns 14 to 21 and column 26 over every visible row except the last, and writes
        /// the sums as text into the last row, which it labels "Total". Rows hidden by the status
        /// filter or by the search are left out of the sums.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int GridRows = dataGridView1.Rows.Count;
                double MtrsTotal = 0, BillAmt = 0, QtyTotal = 0, DamagedQtyTotal = 0, StockQtyTotal = 0, RcvadQtyTotal = 0,
                    PurchesQtyTotal = 0, StockBalQtyTotal = 0;
                double NetPurTotal = 0;
                int count = 0;

                // The loop stops before the last row, so the totals row never adds its own earlier
                // sums.
                for (int i = 0; i < (GridRows - 1); i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Each visible row's mark is reset to 0, and column 1 is renumbered over
                        // visible rows only. With rows 0 and 2 visible and row 1 hidden, rows 0
                        // and 2 get serials 1 and 2.
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = count + 1;
                        // Null and empty cells are skipped, so a zero bill amount that
                        // FillGridView left blank adds nothing. Values are read back through
                        // ToString and double.Parse, so they follow the current culture's number
                        // format.
                        if (dataGridView1[26, i].Value != null)
                        {
                            if (dataGridView1[26, i].Value.ToString() != "")
                            {
                                BillAmt = BillAmt + (double.Parse(dataGridView1[26, i].Value.ToString()));
                            }
                        }
                        if (dataGridView1[14, i].Value != null)
                        {
                            if (dataGridView1[14, i].Value.ToString() != "")
                            {
                                MtrsTotal = MtrsTotal + (double.Parse(dataGridView1[14, i].Value.ToString()));
                            }
                        }
                        if (dataGridView1[15, i].Value != null)
                        {
                            if (dataGridView1[15, i].Value.ToString() != "")
                            {
                                QtyTotal = QtyTotal + (double.Parse(dataGridView1[15, i].Value.ToString()));
                            }
                        }

                        if (dataGridView1[16, i].Value != null)
                        {
                            if (dataGridView1[16, i].Value.ToString() != "")
                            {
                                DamagedQtyTotal = DamagedQtyTotal + (double.Parse(dataGridView1[16, i].Value.ToString()));
                            }
                        }

                        if (dataGridView1[17, i].Value != null)
                        {
                            if (dataGridView1[17, i].Value.ToString() != "")
                            {
                                StockQtyTotal = StockQtyTotal + (double.Parse(dataGridView1[17, i].Value.ToString()));
                            }
                        }
                        if (dataGridView1[18, i].Value != null)
                        {
                            if (dataGridView1[18, i].Value.ToString() != "")
                            {
                                RcvadQtyTotal = RcvadQtyTotal + (double.Parse(dataGridView1[18, i].Value.ToString()));
                            }
                        }
                        
                        if (dataGridView1[19, i].Value != null)
                        {
                            if (dataGridView1[19, i].Value.ToString() != "")
                            {
                                PurchesQtyTotal = PurchesQtyTotal + (double.Parse(dataGridView1[19, i].Value.ToString()));
                            }
                        }
                        if (dataGridView1[20, i].Value != null)
                        {
                            if (dataGridView1[20, i].Value.ToString() != "")
                            {
                                StockBalQtyTotal = StockBalQtyTotal + (double.Parse(dataGridView1[20, i].Value.ToString()));
                            }
                        }
                        if (dataGridView1[21, i].Value != null)
                        {
                            if (dataGridView1[21, i].Value.ToString() != "")
                            {
                                NetPurTotal = NetPurTotal + (double.Parse(dataGridView1[21, i].Value.ToString()));
                            }
                        }
                        count++; 
                    }
                }
                // For example, two visible rows with 10.5 and 4 metres give "14.5" in column 14 of
                // the last row.
                dataGridView1[26, (GridRows - 1)].Value = BillAmt.ToString();
                dataGridView1[14, (GridRows - 1)].Value = MtrsTotal.ToString();
                dataGridView1[15, (GridRows - 1)].Value = QtyTotal.ToString();
                dataGridView1[16, (GridRows - 1)].Value = DamagedQtyTotal.ToString();
                dataGridView1[17, (GridRows - 1)].Value = StockQtyTotal.ToString();
                dataGridView1[18, (GridRows - 1)].Value = RcvadQtyTotal.ToString();
                dataGridView1[19, (GridRows - 1)].Value = PurchesQtyTotal.ToString();
                dataGridView1[20, (GridRows - 1)].Value = StockBalQtyTotal.ToString();
                dataGridView1[21, (GridRows - 1)].Value = NetPurTotal.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 1].Value = "Total";
                dataGridView1.Focus();
                // The totals row takes the shared last-row colours from Program, so it stands
                // apart from the data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {}
        }
        /// <summary>
        /// Clears the grid and adds one row for each record read with the given filter. It then
        /// labels the last row "Total", applies the status filter and computes the totals. When no
        /// record matches, the method returns right after clearing, so no totals row is written.
        /// </summary>
        public void FillGridView(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dataGridView1.Rows.Clear();
                List<Jobwork> ObjSales = new List<Jobwork>();
                ObjSales = ObjJobworkDL.ReadAll_JobworkProcess(ObjInvoiceFilter);
                if (ObjSales.Count == 0)
                { return; }
                for (int i = 0; i < ObjSales.Count; i++)
                {
                    // Rows are added one at a time and filled by index i, so row i always matches
                    // ObjSales[i].
                    this.dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = i + 1;
                    dataGridView1[2, i].Value = ObjSales[i].Id__IM_Id;
                    // For Tool Tip
                    dataGridView1.Rows[i].Cells[1].ToolTipText = ObjSales[i].Id__IM_Id.ToString();
                    dataGridView1[3, i].Value = ObjSales[i].Prefix__IM_Prefix.ToString() + "-" + ObjSales[i].InvoiceNumber__IM_InvoiceNo;
                    dataGridView1[4, i].Value = ObjSales[i].Date__IM_Date;
                    dataGridView1[5, i].Value = ObjSales[i].ChallanNo__IM_ChallanNo;
                    dataGridView1[6, i].Value = ObjSales[i].LRNo__IM_LRNo;
                    dataGridView1[7, i].Value = ObjSales[i].LRDate__IM_LRDate;
                    dataGridView1[8, i].Value = ObjSales[i].CustomerId__IM_CustId;
                    dataGridView1[9, i].Value = ObjSales[i].CustName;
                    dataGridView1[11, i].Value = Convert.ToInt32(ObjSales[i].SuppId__IM_SuppId.ToString());
                    // The supplier name is written only when present. Otherwise its cell stays
                    // empty.
                    if (ObjSales[i].SuppName != null)
                    {
                        dataGridView1[12, i].Value = ObjSales[i].SuppName;
                    }
                    dataGridView1[13, i].Value = ObjSales[i].Rno__IM_RNo;
                    dataGridView1[14, i].Value = Convert.ToDouble(ObjSales[i].Mtrs.ToString());
                    dataGridView1[15, i].Value = ObjSales[i].RcvdQty;
                    dataGridView1[16, i].Value = ObjSales[i].DamagedQty;
                    dataGridView1[17, i].Value = ObjSales[i].SortedQty;
                    dataGridView1[18, i].Value = ObjSales[i].TotalQty;
                    dataGridView1[19, i].Value = ObjSales[i].NetRcvdQty;
                    dataGridView1[20, i].Value = ObjSales[i].TotalQty - ObjSales[i].NetRcvdQty;
                    // A zero bill amount leaves column 26 empty, which Calculate_BillTotal then
                    // skips.
                    if (ObjSales[i].BillAmt__IM_BillAmt != 0)
                    {
                        dataGridView1[26, i].Value =ObjSales[i].BillAmt__IM_BillAmt;
                    }
                    // Records whose year differs from Program.CurrentYear get their mark, serial,
                    // number and date cells shaded light yellow. These cell styles take precedence
                    // over the row colours set below.
                    if (ObjSales[i].Year__IM_Year != Program.CurrentYear)
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                    }
                    // Row colours are set in sequence, and a later one replaces an earlier one:
                    // yellow when column 13 is "Y", then green when cleared, or light blue when
                    // some quantity has been net received. For example, a cleared record with "Y"
                    // ends green and is flagged "T".
                    if (ObjSales[i].Rno__IM_RNo == "Y")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightYellow;
                    }
                    if (ObjSales[i].Cleared__IM_Cleared == "T")
                    {
                        dataGridView1[30, i].Value = "T";
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        if (ObjSales[i].NetRcvdQty > 0)
                        {
                            dataGridView1[30, i].Value = "P";
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        }
                        else
                        {
                            dataGridView1[30, i].Value = "F";
                        }
                    }
                    // Column 35 holds the first remarks field, which Update_Fill_GridView also
                    // refreshes.
                    dataGridView1[35,i].Value=ObjSales[i].Remarks1__IM_Remarks1;
                    dataGridView1.CurrentCell = dataGridView1[0, i];
                }
                int GridRows = dataGridView1.Rows.Count;
                // The label goes into column 3 of the last row. Calculate_BillTotal writes the
                // same label again along with the sums.
                dataGridView1[3, GridRows - 1].Value = "Total";
                // Status hiding must run first, because Calculate_BillTotal totals only visible
                // rows.
                FillGV_BYBillWise();
                Calculate_BillTotal();
                dataGridView1.Rows[GridRows - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes the current row's record after confirmation. Only rows with status "F" can be
        /// deleted, and answering No only writes a log line.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int GridRows = dataGridView1.Rows.Count;
                DataGridViewRow _SelectRow = new DataGridViewRow();
                _SelectRow = dataGridView1.CurrentRow;
                if (dataGridView1[2, _SelectRow.Index].Value == null)
                    return;

                // Get InvoiceId
                intRow = _SelectRow.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string invno = dataGridView1[3, intRow].Value.ToString();
                // The confirmation shows the prefix and number text from column 3.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + invno + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes the record in the current row through DeleteJobworkOutProcess and removes that
        /// row from the grid without reloading. It reads the current row again itself, so it relies
        /// on the row that btnDelete_Click checked still being current.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                int GridRows = dataGridView1.Rows.Count;
                DataGridViewRow _SelectRow = new DataGridViewRow();
                _SelectRow = dataGridView1.CurrentRow;
                intRow = _SelectRow.Index;
                //Get SalesId
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                string invno = dataGridView1[3, intRow].Value.ToString();
                // invno is replaced here, so the delete call receives Text2 of the selected
                // cmbsales item, the same value sent as InvType when loading, and not the row's
                // number.
                invno = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjJobworkDL.DeleteJobworkOutProcess(GvId, invno);
                // GvId is reset so that the next activation does not try to refresh a row that no
                // longer exists.
                GvId = 0;
                LogMessage = "Record Deleted Successfully";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The row is removed only after the delete call returns. If that call throws, the
                // catch below reports the error and the row stays. The totals are then recomputed
                // over the remaining rows.
                dataGridView1.Rows.RemoveAt(intRow);
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Any click on a cell of a data row toggles that row's mark in column 0 between 1 and 0.
        /// The designer makes the grid read-only, and this handler is what flips the mark. For
        /// example, a mark of 0 becomes 1, and a second click sets it back to 0.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell _Dt = dataGridView1.CurrentCell;
                int GrdRows = dataGridView1.Rows.Count;
                int colindex = _Dt.ColumnIndex;
                int rowindex = _Dt.RowIndex;
                // Clicks on the last row, which holds the totals, change nothing.
                if (rowindex == (GrdRows - 1)) return;
                if (dataGridView1[0, _Dt.RowIndex].Value != null)
                {
                    if (dataGridView1[0, _Dt.RowIndex].Value.ToString() == "1")
                    {
                        dataGridView1[0, _Dt.RowIndex].Value = 0;
                    }
                    else
                    {
                        dataGridView1[0, _Dt.RowIndex].Value = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        { 
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Account List
        /// <summary>
        /// Runs before the account picker list opens. It places the list relative to gbWork, sizes
        /// it to 420 by 350, and limits it to the supplier group or the worker group according to
        /// cmbFilter. Any other cmbFilter text keeps the group set last time.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = this.gbWork.Location.X + 470;
                alstFilter.Y_Axis = this.gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Supplier")
                    alstFilter.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                else if (cmbFilter.Text.ToString() == "Worker")
                    alstFilter.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Picking an account reloads the grid at once with its id as CustId. This handler does not
        /// check FilterFlag.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the mark of every row except the last to 1 when the box is checked, or to 0 when it
        /// is cleared. Hidden rows are marked too. Print_Invoice uses only rows that are both
        /// marked and visible, while Get_Selected_Invoices looks only at the mark.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int GrdRows = dataGridView1.Rows.Count;

                    for (int i = 0; i < (GrdRows - 1); i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int GrdRows = dataGridView1.Rows.Count;

                    for (int i = 0; i < (GrdRows - 1); i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter moves focus to the next control. KeyPreview is on, so the form's KeyPress
                // handler sees the same Enter first and reloads the grid.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the current row's record in "View" mode, with no status check. Like Edit, it sets
        /// intRow and GvId, so the row is refreshed from the database when the user returns to this
        /// form.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int GridRows = dataGridView1.Rows.Count;
                DataGridViewRow _SelectRow = new DataGridViewRow();
                _SelectRow = dataGridView1.CurrentRow;
                if (dataGridView1[2, _SelectRow.Index].Value == null)
                    return;

                // Get InvoiceId
                intRow = _SelectRow.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                frmJobworkOutLump3New EditForm = new frmJobworkOutLump3New();
                EditForm.SaveFlag = "View";
                EditForm.Flag = "N";
                EditForm.EditId= Convert.ToInt64(GvId.ToString());
                EditForm.MdiParent = this.MdiParent;
                EditForm.Show();
                EditForm.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids from column 2 of every marked row except the last, as a comma-separated
        /// list, and stores how many there are in intPurchaseRecs. For example, marked rows with
        /// ids 15 and 22 give "15,22" and a count of 2. With no marks the result is "" and the
        /// count is 0.
        /// </summary>
        public string Get_Selected_Invoices(ref int intPurchaseRecs)
        {
            try
            {
                int NoOfRows = dataGridView1.Rows.Count;
                string strInvoiceIds="";
                intPurchaseRecs = 0;
                for (int intRowCnt = 0; intRowCnt < NoOfRows - 1; intRowCnt++)
                {
                    // A mark of 1 converts to true and 0 to false.
                    if (Convert.ToBoolean(dataGridView1[0, intRowCnt].Value))
                    {
                        long longInvoiceId = 0;
                        longInvoiceId = long.Parse(dataGridView1[2, intRowCnt].Value.ToString());
                        strInvoiceIds = strInvoiceIds + longInvoiceId.ToString() + ",";
                        intPurchaseRecs = intPurchaseRecs + 1;
                    }
                }
                if (intPurchaseRecs > 0)
                {
                    // The last character is dropped to remove the trailing comma.
                    strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                }
                else
                {
                    strInvoiceIds = "";
                }
                return strInvoiceIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignored while Activated is refilling the combos.
                if (FilterFlag =="T")
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so this handler sees keys typed in any control on the form. Enter
        /// reloads the grid with the current filters, for example after typing an invoice range.
        /// Esc only assigns CancelButton again, which Activated has already set.
        /// </summary>
        private void frmJobworkOutLump3List_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == 13)
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows or hides every row except the last according to cmbStatus and column 30. "Pending"
        /// keeps only "P" rows, "Clear" keeps only "T" rows, and "---All---" shows everything, so
        /// "F" rows appear only under All or CurrentYear. "CurrentYear" leaves visibility as it is,
        /// because that choice acts through the filter Flag instead.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int GridRows = 0;
                GridRows = 0;
                for (GridRows = 0; GridRows < (dataGridView1.Rows.Count - 1); GridRows++)
                {
                    if (cmbStatus.Text != "---All---")
                    {
                        if (cmbStatus.Text == "Pending")
                        {
                            if (dataGridView1[30, GridRows].Value.ToString() == "P")
                            {
                                dataGridView1.Rows[GridRows].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[GridRows].Visible = false;
                            }
                        }
                        else if (cmbStatus.Text == "Clear")
                        {
                            if (dataGridView1[30, GridRows].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[GridRows].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[GridRows].Visible = false;
                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[GridRows].Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignored while Activated is refilling the combos. Otherwise a new status reloads
                // the grid, and the reload then applies the status hiding.
                if (this.FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Starts a job-in entry from the current record. It refuses when the row is cleared ("T")
        /// or when column 13 is "N". Otherwise it opens a new job-in form with the suffix "P3" and
        /// the record id, and fills it from this job-out record. It sets intRow but not GvId.
        /// </summary>
        private void btnJobIn_Click(object sender, EventArgs e)
        {
            try
            {
                frmJobworkInLumpNew frmspi = new frmJobworkInLumpNew();
                #region
                DataGridViewRow _SelectRow = new DataGridViewRow();
                _SelectRow = dataGridView1.CurrentRow;
                if (dataGridView1[2, _SelectRow.Index].Value == null)
                    return;
                intRow = _SelectRow.Index;
                long longId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                if (dataGridView1[30, intRow].Value.ToString() == "T")
                {
                    MessageBox.Show("This Record Allready  Clear", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (dataGridView1[13, intRow].Value.ToString() == "N")
                {
                    MessageBox.Show("First Reporting this Record", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                frmspi.SaveFlag = "New";
                frmspi.Flag = "N";
                frmspi.Suffix = "P3";
                frmspi.SelectedId = longId;
                frmspi.DirectFlag = "T";
                frmspi.Show();
                frmspi.MdiParent = this.MdiParent;
                // The job-in form is filled only after it is shown and attached to the MDI parent.
                frmspi.Fill_DirectData_FromJobworkOut(longId);
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the rows that are both marked and visible through the rptjobout.rpt report
        /// viewer. Rows hidden by the status filter or by the search are left out, even after
        /// Select All.
        /// </summary>
        public void Print_Invoice()
        {
            try
            {
                string strInvoiceIds = "";
                int GridRows = dataGridView1.Rows.Count;
                for (int i = 0; i < GridRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngInvoiceId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lngInvoiceId = long.Parse(dataGridView1[2, i].Value.ToString());
                            strInvoiceIds = strInvoiceIds + lngInvoiceId.ToString() + ",";
                        }
                    }
                }
                // If no row qualifies, a message is shown and nothing is printed.
                if (strInvoiceIds.Length > 0)
                {
                    strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                string strReportName = "rptjobout.rpt";
                string StrHeaderFlag = "Y";
                // With Address sends "Y" and Without Address sends "N" as the report's
                // HeaderVisible value.
                if (OptWithAddress.Checked)
                {
                    StrHeaderFlag = "Y";
                }
                else
                {
                    StrHeaderFlag = "N";
                }
                ABM_6.Reports.Master.rptViewer reportview = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> list = new List<AmisysItem>();
                #region parme list of report
                reportview.ReportName = strReportName;
                reportview.ReportPath = Program.oGlobal.RptPath;
                string strAdd = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // The report receives the id list, the company name for the footer and the header
                // flag as named parameters.
                list.Add(new AmisysItem("strIds1", 0, strInvoiceIds, 0));
                list.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                list.Add(new AmisysItem("HeaderVisible", 0, StrHeaderFlag, 0));
                reportview.ParameterList = list;
                #endregion
                reportview.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                Print_Invoice();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the edit form in reporting mode for the current record, with JobOutFlag "Y" and
        /// DirectFlag "F". Only status "F" rows are allowed. GvId and intRow stay set, so the row
        /// is refreshed when the user returns.
        /// </summary>
        private void btnReporting_Click(object sender, EventArgs e)
        {
            try
            {
                int GridRows = dataGridView1.Rows.Count;
                DataGridViewRow _SelectRow = new DataGridViewRow();
                _SelectRow = dataGridView1.CurrentRow;

                // Get InvoiceId
                intRow = _SelectRow.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    MessageBox.Show("You Can Not edited This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                frmJobworkOutLump3New EditForm = new frmJobworkOutLump3New();
                EditForm.SaveFlag = "Edit";
                EditForm.Flag = "N";
                EditForm.JobOutFlag = "Y";
                EditForm.DirectFlag = "F";
                EditForm.EditId = Convert.ToInt64(GvId.ToString());
                EditForm.MdiParent = this.MdiParent;
                EditForm.Show();
                EditForm.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnFilter_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Reloads the grid with all current filter values, the same as pressing Enter
                // anywhere on the form.
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills CmbUser with the "User" placeholder, value 0 for no user filter, followed by every
        /// user in Program.lstUser, and selects the placeholder.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the reporting entry of the current record after confirmation, then refreshes its
        /// row in place. It refuses when column 13 is "N" or when the status is not "F".
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                int GridRows = dataGridView1.Rows.Count;
                DataGridViewRow _SelectRow = new DataGridViewRow();
                _SelectRow = dataGridView1.CurrentRow;
                intRow = _SelectRow.Index;

                // Get InvoiceId
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                if (dataGridView1[13, intRow].Value.ToString() == "N")
                {
                    MessageBox.Show(" Not Available Reporting For This Reporting.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    LogMessage = "Sorry... This Reporting Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string invno = dataGridView1[3, intRow].Value.ToString();
                switch (MessageBox.Show("Are You sure want to delete This Reporting", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Delete_Reproting is called with the type "JO". Update_Fill_GridView then
                        // rereads the record, so column 13 and the row colour show the new state.
                        ObjJobworkDL.Delete_Reproting(GvId, "JO");
                        Update_Fill_GridView(GvId);
                        break;
                    case DialogResult.No:
                        return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a list report of the marked rows, either in a viewer or straight to the printer.
        /// The ids reach the report only through Insert_Data_In_RptInvoiceProcess; the report
        /// itself receives only this machine's id as a parameter.
        /// </summary>
        private void btnPrintList_Click(object sender, EventArgs e)
        {
            try
            {
                int GridRows = dataGridView1.Rows.Count;
                string f3 = "";
                List<long> ChallanNo = new List<long>();
                DataGridViewRow _SelectRow = new DataGridViewRow();
                _SelectRow = dataGridView1.CurrentRow;
                intRow = _SelectRow.Index;
                //start
                string strInvoiceIds = "";
                int intSalesRecs = 0;
                strInvoiceIds = Get_Selected_Invoices(ref intSalesRecs);
                if (intSalesRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Insert Record into RptInvoice
                int result = ObjJobworkDL.Delete_rpt_invoice(0);
                char OriginalDup = 'Y';
                if (optWithoutAdd.Checked)
                {
                    OriginalDup = 'N';
                }
                result = ObjJobworkDL.Insert_Data_In_RptInvoiceProcess(strInvoiceIds, OriginalDup);
                // Start  For Call PrintSetup
                ABM_6.Reports.Master.rptViewerCustomer _rptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                _rptViewerCustomer.ReportName = "ProcessjobList.rpt";
                f3 = "ProcessjobList.rpt";
                _rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                _rptViewerCustomer.ParameterFieldCount = 3;
                string[] val = new string[10];
                val[0] = Program.oGlobal.MacId.ToString();
                // An unchecked preview box prints directly. The box is hidden and Activated checks
                // it, so the viewer path is the one normally taken.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(f3, Program.oGlobal.RptPath, 3, val);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    _rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    _rptViewerCustomer.Show();
                }
                // Afterwards every mark, including the last row's, is cleared along with Select
                // All, so the next print starts with nothing marked.
                int GrdRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < GrdRows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits and backspace, plus a single hyphen: '-' is accepted only while the
        /// text has none. For example, "12" accepts '-' and becomes "12-", after which only digits
        /// and backspace pass. This keeps the text in the shape that Fill_InvoiceGridView splits
        /// on.
        /// </summary>
        private void txtINvNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtINvNO.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true; ;
                    }
                    else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true; ;
                    }
                    else { e.Handled = false; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
       
        }

        /// <summary>
        /// When focus leaves the search box, runs the grid search unless the box holds the
        /// placeholder text, then recomputes the totals, which count only visible rows. An empty
        /// box is searched first and then refilled with the placeholder, so the next leave skips
        /// the search.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignored while Activated is refilling the combos. Otherwise a new user reloads
                // the grid with that user's id.
                if (this.FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checking the box switches the period to MONTHWISE. In both directions the grid reloads
        /// at once, with LastYearFlag "T" or "F". This handler does not check FilterFlag.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            if (chkshowLastyer.Checked)
            {
                amPeriod.Period = "MONTHWISE";
            }
            Fill_InvoiceGridView();
        }

        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids, and puts a fresh
        /// instance in Program.frmZJobworkOutProcess2List, because a closed form cannot be shown
        /// again.
        /// </summary>
        private void frmJobworkOutLump3List_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkOutProcess2List = new frmJobworkOutLump3List();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // The Stock button runs the stock transfer for the marked rows.
            Jobwork_ToStockMaster();
        }

        /// <summary>
        /// Rebuilds the stock entries of the marked records in order. It first reads which items
        /// have 'JO' stock entries for those ids, then deletes those entries and recomputes each
        /// affected item's opening and closing stock, and finally saves new stock entries line by
        /// line from the job-work transactions. The IN lists use the comma list from
        /// Get_Selected_Invoices, whose entries come from long values, for example "15,22".
        /// </summary>
        public void Jobwork_ToStockMaster()
        {
            try
            {
                MySql.Data.MySqlClient.MySqlConnection conn;
                string strInvoiceIds = "";
                int intSalesRecs = 0;
                // At least one row must be marked, or a message is shown and nothing is touched.
                strInvoiceIds = Get_Selected_Invoices(ref intSalesRecs);
                if (intSalesRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }



                conn = Program.MyCmp2.ConnectForReader(0);
                // Gives one row per item, grouped by S_ItemId, among the 'JO' stock entries of the
                // marked ids. It is read before the delete so that the affected items are still
                // known afterwards.
                String Query = " select * from stock_master where   S_Id in (" + strInvoiceIds + ") and S_VoucherType = 'JO'  group by S_ItemId  ";
                MySql.Data.MySqlClient.MySqlDataAdapter ObjDataAdapter = new MySql.Data.MySqlClient.MySqlDataAdapter(Query, conn);
                DataTable dt = new System.Data.DataTable();
                ObjDataAdapter.Fill(dt);
                string strQuery = "";



                strQuery = "Delete from stock_master where S_VoucherType in ('JO') and S_Id in (" + strInvoiceIds + ")";
                conn = Program.MyCmp2.ConnectForReader(0);
                MySql.Data.MySqlClient.MySqlCommand myCmd_Stock = new MySql.Data.MySqlClient.MySqlCommand(strQuery, conn);
                myCmd_Stock.ExecuteNonQuery();
                // Each affected item's opening and closing stock is recomputed after its entries
                // are removed, and before the new entries are saved below.
                for (int i = 0; i <dt.Rows.Count; i++)
                {
                    Int64 ItemId = Int64.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, Program.MyCmp2, Program.oGlobal ,ObjAmiDL);
                }
                conn = Program.MyCmp2.ConnectForReader(0);
                dt = new System.Data.DataTable();
                // Gives one row per transaction line of each marked record, joined with its header
                // and the item's unit. A record with three lines yields three rows.
                strQuery = "  select IM.*,IT.*,I.IM_UnitId from jobwork_master IM,jobwork_transaction IT ,items I";
                strQuery = strQuery + "  where IM.IM_Id = IT.IT_Id and IT.IT_ItemId = I.IM_ItemId and IM.IM_Id in (" + strInvoiceIds + ") ";
                ObjDataAdapter = new MySql.Data.MySqlClient.MySqlDataAdapter( strQuery  ,conn);
                ObjDataAdapter.Fill(dt);
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    // A separate Jobwork is built and saved for each line. It carries the header
                    // fields and a single Stockreference at level 1 with that line's serial, item
                    // and metres.
                    Jobwork ObjJobwork = new ABM6_Invoice.Defination.Jobwork();
                    ObjJobwork.Id__IM_Id = Int64.Parse(dt.Rows[j]["IM_Id"].ToString());
                    ObjJobwork.MacId__IM_MacId = int.Parse(dt.Rows[j]["IM_MacId"].ToString());
                    ObjJobwork.UserId__IM_UserId = int.Parse(dt.Rows[j]["IM_UserId"].ToString());
                    ObjJobwork.RecordId__IM_RecId = int.Parse(dt.Rows[j]["IM_RecId"].ToString());
                    ObjJobwork.Date__IM_Date = Convert.ToDateTime(dt.Rows[j]["IM_Date"].ToString());
                    ObjJobwork.Year__IM_Year = (dt.Rows[j]["IM_Year"].ToString());
                    ObjJobwork.Remarks1__IM_Remarks1 = dt.Rows[j]["IM_Remarks1"].ToString();
                    ObjJobwork.CustomerId__IM_CustId = int.Parse(dt.Rows[j]["IM_CustId"].ToString());
                    ObjJobwork.InvoiceNumber__IM_InvoiceNo = (dt.Rows[j]["IM_InvoiceNo"].ToString());
                    ObjJobwork.CustRefNo__IM_CustRefNo = (dt.Rows[j]["IM_CustRefNo"].ToString());
                    ObjJobwork.Prefix__IM_Prefix = (dt.Rows[j]["IM_Prefix"].ToString());
         
                    ABM6_Voucher.Defination.Stockreference ObjSr = new ABM6_Voucher.Defination.Stockreference();
                    ObjSr.SrNo__SR_SRNo = int.Parse(dt.Rows[j]["IT_SrNo"].ToString());
                    ObjSr.ItemId__SR_ItemId =int.Parse(dt.Rows[j]["IT_ItemId"].ToString());
                    ObjSr.Mtrs__SR_Mtrs = double.Parse(dt.Rows[j]["IT_Mtrs"].ToString());
                    ObjSr.Level__SR_Level = 1;
                    ObjJobwork.StockSummory.Add(ObjSr);
                    // Each line is saved with "Save" as its own call, so a failure partway leaves
                    // the earlier lines saved and shows the error instead of the success message.
                    ObjJobworkDL.Save_JoboutToStockMasterP1(ref ObjJobwork, "Save");
                }
                MessageBox.Show("Stock Transfer Successfully");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
