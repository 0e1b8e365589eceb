/*
 * Shows job-out records in a grid and lets the user filter them by period, number range, account,
 * user and status. From the chosen rows it starts edit, view, reporting, job-in, print and
 * stock-transfer actions. Activated does the setup while FilterFlag is "F": it fills the combos
 * and columns, sets the period to the current month up to today and loads the grid, then sets
 * FilterFlag to "T" so later combo changes reload. Each reload builds the shared ObjInvoiceFilter
 * in Fill_InvoiceGridView, reads records in FillGridView, hides rows by status in
 * FillGV_BYBillWise and writes sums into the last grid row in Calculate_BillTotal. Row actions
 * store the row index and record id in intRow and GvId, and the next activation with GvId set
 * rereads only that row. Columns are addressed by fixed index: 2 holds the record id, 3 the
 * prefixed number text and 30 the status letter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using LorraTor;

using ABM_6.Reports.Master;



namespace ABM_6.Forms.Process
{
    public partial class frmJobworkOutLump2List : Form
    {
        public long InvoiceId;
        /// <summary>
        /// Record id of the row last acted on. A non-zero value makes the next Activated refresh
        /// only that row instead of resetting the filters, and it is set back to 0 after that
        /// refresh or after a delete.
        /// </summary>
        public long GvId;
        public string UpdateFlag;
        public int UpdateId;
        /// <summary>
        /// Grid row index that goes with GvId. Update_Fill_GridView writes into this row, so it
        /// must still point at the same record when the form is activated again.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Start and end dates of the last reload as "yyyy-MM-dd" text, written by
        /// Fill_InvoiceGridView.
        /// </summary>
        public string strSDate;
        public string strEDate;

        /// <summary>
        /// Guards the SelectedIndexChanged handlers of cmbsales, cmbStatus and CmbUser. While it is
        /// "F", filling those combos during setup does not start a reload for each change.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// One filter object reused by every reload. Fields a reload does not assign keep the
        /// values from the previous one.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Used only when stock is recalculated for each item in Jobwork_ToStockMaster.
        /// </summary>
        LorraTor.AmiDataDL ObjAmiDL = new LorraTor.AmiDataDL(Program.MyCmp2, Program.oGlobal);

        public frmJobworkOutLump2List()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Logs, applies the theme and user rights. Grid and filter setup happens in Activated, not
        /// here.
        /// </summary>
        private void frmJobworkOutLump2List_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbsales from the accounts returned for Program.oGlobal.Process1OutAcc and selects
        /// the entry whose account id equals that value. Fill_InvoiceGridView and DELETE_Function
        /// later read Text2 of the selected item.
        /// </summary>
        public  void fill_comboSales()
        {
            try
            {

                cmbsales.Items.Clear();
                // Starts as "0" but is replaced at once by the configured account id, which is
                // then used both as the lookup key and as the id to preselect.
                string strPo = "0";
                strPo = Program.oGlobal.Process1OutAcc.ToString();
                List<ABM6_Account.Account> lstItemSet = new List<ABM6_Account.Account>();
                lstItemSet = Program.ObjAccountDL.ReadAccountAll(strPo.ToString());
                if (lstItemSet.Count > 0)
                {
                    for (int i = 0; i < lstItemSet.Count; i++)
                    {
                        // Items are added in list order, so cmbsales.Items[i] is the item just
                        // built from lstItemSet[i], and the index lookup on the next lines matches
                        // it.
                        cmbsales.Items.Add(new AmisysItem(lstItemSet[i].Name__AM_AccName.ToString(), lstItemSet[i].Id__AM_AccId, lstItemSet[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        if (lstItemSet[i].Id__AM_AccId.ToString() == strPo)
                        {
                            // Assigning Text on a DropDownList combo selects the item with that
                            // text. The SelectedIndexChanged this raises reloads only if
                            // FilterFlag is already "T".
                            cmbsales.Text = cmbsales.Items[i].ToString();
                        }

                    }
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
        /// Runs on every activation of the form, including a return from an edit or view form it
        /// opened, so the two branches separate a single-row refresh from a full reset.
        /// </summary>
        private void frmJobworkOutLump2List_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // btnEdit, btnView, btnReporting, btnDelete and button2 set GvId. Coming back to
                // this form then rereads just that record and skips the full reset. A delete
                // answered with No keeps GvId set, so the next activation also takes this path.
                if (intRow >= 0 && GvId > 0)
                {
                    Update_Fill_GridView(GvId);
                    intRow = 0;
                    GvId = 0;
                    return;
                }
                else
                {
                    // Held at "F" until setup ends so that the combo assignments below do not each
                    // trigger Fill_InvoiceGridView.
                    FilterFlag = "F";

                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Worker");
                    cmbFilter.Items.Add("Supplier");
                    // Selects "Worker" as the default account group. alstFilter_ShowList reads
                    // this text to pick the group number for the account list.
                    cmbFilter.Text = cmbFilter.Items[0].ToString();

                    cmbStatus.Items.Clear();
                    cmbStatus.Items.Add("---All---"); 
                    cmbStatus.Items.Add("Clear");
                    cmbStatus.Items.Add("Pending");
                    cmbStatus.Items.Add("CurrentYear");
                    // "---All---" is the default, so FillGV_BYBillWise shows every row on the
                    // first load.
                    cmbStatus.Text = cmbStatus.Items[0].ToString();


                    // Puts the "User" placeholder first. Fill_InvoiceGridView treats that text as
                    // "no user filter".
                    Fill_ComboUser();

                    CancelButton = btnCancel;


                    // Rebuilds the columns before any rows are filled, because FillGridView and
                    // the other methods write to fixed column indices that this layout defines.
                    AddColumns();

                    // Switches the period control to date mode before its From and To dates are
                    // assigned below.
                    amPeriod.Period = "DATEWISE";

                    string month = DateTime.Now.Month.ToString();
                    string year = DateTime.Now.Year.ToString();
                    // Builds the first day of the current month, for example "01/5/<year>" in May.
                    // It is read with a fixed day/month/year pattern, so it gives the first of the
                    // month under any culture.
                    string strfmdt = "01/" + month + "/" + year;

                    amPeriod.FromDate = DateTime.ParseExact(strfmdt, "dd/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // With FromDate at the first of the month, the first load covers the current
                    // month up to today.
                    amPeriod.ToDate = DateTime.Now;

                    // chkPrintPreview is hidden, so this makes btnPrintList open the report viewer
                    // rather than print directly.
                    chkPrintPreview.Checked = true;
                    // Must run before Fill_InvoiceGridView, which casts cmbsales.SelectedItem and
                    // reads its Text2.
                    fill_comboSales();
                    Fill_InvoiceGridView();

                    // From here on, changing cmbsales, cmbStatus or CmbUser reloads the grid at
                    // once.
                    FilterFlag = "T";

                    OptWithAddress.Checked = true;

                    amPeriod.Focus();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Fill Garid View Functions

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and hands it to FillGridView. Any
        /// parse or cast failure ends up in the catch, which shows and logs the message and leaves
        /// the grid as it was.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                string strFilterType;
                string strvcNo = "";
                Int64 lngAccId = 0;
                // The placeholder item "User" means all users (UserId 0). Any other entry is an
                // AmisysItem, and its Value is the user id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                // Both bounds come from amPeriod and are also kept as "yyyy-MM-dd" text in
                // strSDate and strEDate.
                DateTime FromDate = amPeriod.FromDate;
                strSDate = FromDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = FromDate;
                DateTime ToDate = amPeriod.ToDate;
                strEDate = ToDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = ToDate;
                ObjInvoiceFilter.SalesId = 0;

                string s1 = "0";
                string s2 = "0";

                // An entry number can be one number or a range "a-b". txtINvNO_KeyPress limits the
                // input to digits and at most one dash.
                if (txtINvNO.Text.ToString() != "")
                {
                    string strvch = txtINvNO.Text.ToString();
                    if (strvch.Contains("-"))
                    {
                        // Halves default to "0". For "12-5": j=2, so s1="12" and s2="5". For "-7":
                        // j=0 leaves s1 at "0" and s2="7". For "7-": i=2 equals j+1, so s2 stays
                        // "0".
                        int i = strvch.Length;
                        int j = strvch.IndexOf("-");
                        if (j > 0)
                            s1 = strvch.Substring(0, j);
                        if (i != j + 1)
                            s2 = strvch.Substring(j + 1);

                        string s3 = "";
                        // Orders the range so s1 is the lower bound. "12-5" becomes 5..12, and
                        // "7-" becomes 0..7. s2 is read as int here, so a second half beyond the
                        // int range throws into the catch.
                        if (Int64.Parse(s1) > int.Parse(s2))
                        {
                            s3 = s1;
                            s1 = s2;
                            s2 = s3;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        // Both bounds go through GetInvoiceNumber, and the raw text is kept in
                        // InvoiceNo.
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(s1));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(s2));
                    }
                    else
                    {
                        // A single number is treated as a range with equal bounds, for example "8"
                        // gives 8..8.
                        s1 = txtINvNO.Text;
                        s2 = txtINvNO.Text;
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(s1));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(s2));
                    }
                }
                else
                {
                    // Only InvoiceNo is cleared here. strStartNum and strEndNum keep the values
                    // from the last ranged search because the filter object is reused.
                    strvcNo = "";
                    ObjInvoiceFilter.InvoiceNo = strvcNo;
                }

                strFilterType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strFilterType;
                // Account picked in alstFilter. Its designer default is 0.
                lngAccId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = lngAccId;
                // Throws when no cmbsales item is selected. fill_comboSales selects one only if an
                // account id matches the configured id.
                ObjInvoiceFilter.InvType = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();
                ObjInvoiceFilter.LRNo = "";
                // -1 is passed for both amount bounds.
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjInvoiceFilter.TransportName = "";
                ObjInvoiceFilter.CustRefNo = txtcustrefno.Text.ToString();
                // Overwrites the 0 assigned above, so the sales id sent is always the configured
                // Process1OutAcc.
                ObjInvoiceFilter.SalesId = Program.oGlobal.Process1OutAcc;
                // "CurrentYear" maps to Flag "C". Any other status sends an empty flag, and
                // "Pending" and "Clear" are applied afterwards by hiding grid rows in
                // FillGV_BYBillWise.
                if (cmbStatus.Text == "CurrentYear")
                {
                    ObjInvoiceFilter.Flag = "C";
                }
                else
                {
                    ObjInvoiceFilter.Flag = "";
                }

                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                // Fixed suffix "P2" sent with every query from this form. btnJobIn passes the same
                // value to the job-in form.
                ObjInvoiceFilter.Suffix = "P2";

                // Unticks Select All, since the reload clears every row's check cell.
                chkSelectAll.Checked = false;
                FillGridView(ObjInvoiceFilter);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion

        #region GridView  Functions
        /// <summary>
        /// A single checkbox column instance, added as column 0 each time AddColumns rebuilds the
        /// grid after clearing all columns.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Clears the grid, adds the check column at index 0, then lets AmiGridView.SetGridViewList
        /// add the remaining columns from the "JobworkOutLumplist" setting. Every fixed column
        /// index in this class depends on that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The grid is passed by ref, so the helper works directly on dataGridView1.
                AmiGridView.SetGridViewList("JobworkOutLumplist", ref dataGridView1);

                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets widths, shows columns 1 to 4 and applies white, pink and blue row colours. It
        /// indexes columns 0 to 4, so it needs AddColumns to have run first.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Opens the selected record in frmJobworkOutLump2New in edit mode, but only when its
        /// status cell holds "F".
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intTotalRow = dataGridView1.Rows.Count;

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;

                // A row with no id in column 2 is ignored.
                if (dataGridView1[2, row.Index].Value == null)
                {
                    return;
                }

                // Stored in fields so that Activated can refresh this row after the edit form has
                // been used.
                intRow = row.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                // Status "T" and "P" both block editing. FillGridView writes "T" for cleared
                // records and "P" for records with a positive net received quantity.
                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    MessageBox.Show("You Can Not edited This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                string strVcNo = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strVcNo);
                // The form is shown first and filled from GvId afterwards. EditId and SaveFlag
                // must be set before Show.
                frmJobworkOutLump2New ObjForm = new frmJobworkOutLump2New();
                ObjForm.SaveFlag = "Edit";
                ObjForm.Flag = "N";
                ObjForm.EditId = Convert.ToInt64(GvId.ToString());
                ObjForm.MdiParent = this.MdiParent;
                ObjForm.Show();
                ObjForm.Fill_ControlsWithData(GvId);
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
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rereads one record by Id and rewrites the row at intRow. The grid position comes from
        /// the intRow field, not from Id, so the two must still match.
        /// </summary>
        public void Update_Fill_GridView(Int64 Id)
        {
            try
            {
                int intLine = intRow;
                ABM6_Invoice.Defination.Jobwork jobworkout = new ABM6_Invoice.Defination.Jobwork();
                jobworkout = ObjJobworkDL.Read_JobworkProcess(Id);

                // Column 3 shows prefix and number joined by a dash, the same format FillGridView
                // uses.
                dataGridView1[3, intLine].Value = jobworkout.Prefix__IM_Prefix.ToString() + "-" + jobworkout.InvoiceNumber__IM_InvoiceNo;
                dataGridView1[4, intLine].Value = jobworkout.Date__IM_Date;
                dataGridView1[5, intLine].Value = jobworkout.ChallanNo__IM_ChallanNo;
                dataGridView1[6, intLine].Value = jobworkout.LRNo__IM_LRNo;
                dataGridView1[7, intLine].Value = jobworkout.LRDate__IM_LRDate;
                dataGridView1[8, intLine].Value = jobworkout.CustomerId__IM_CustId;
                dataGridView1[9, intLine].Value = jobworkout.CustName;

                dataGridView1[11, intLine].Value = Convert.ToInt32(jobworkout.SuppId__IM_SuppId.ToString());
                dataGridView1[12, intLine].Value = jobworkout.SuppName;

                dataGridView1[13, intLine].Value = jobworkout.Rno__IM_RNo;
                dataGridView1[14, intLine].Value = jobworkout.Mtrs;
                dataGridView1[15, intLine].Value = jobworkout.RcvdQty;
                dataGridView1[16, intLine].Value = jobworkout.DamagedQty;
                dataGridView1[17, intLine].Value = jobworkout.SortedQty;
                dataGridView1[18, intLine].Value = jobworkout.TotalQty;
                dataGridView1[19, intLine].Value = jobworkout.NetRcvdQty;
                // Column 20 is TotalQty minus NetRcvdQty. For example, 100 total and 60 net
                // received gives 40.
                dataGridView1[20, intLine].Value = jobworkout.TotalQty - jobworkout.NetRcvdQty;

                // A zero bill amount is shown as an empty cell rather than 0. Calculate_BillTotal
                // skips null cells.
                if (jobworkout.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[26, intLine].Value = jobworkout.BillAmt__IM_BillAmt;
                }
                else
                {
                    dataGridView1[26, intLine].Value = null;
                }

                // Base colour: yellow when Rno is "Y", otherwise pink. The status checks below may
                // replace it.
                if (jobworkout.Rno__IM_RNo == "Y")
                { dataGridView1.Rows[intLine].DefaultCellStyle.BackColor = Color.LightYellow; }
                else
                { dataGridView1.Rows[intLine].DefaultCellStyle.BackColor = Color.LightPink; }

                // Status logic matches FillGridView: "T" (green) when cleared, else "P" (blue)
                // when NetRcvdQty is above 0, else "F" with the colour left as set above.
                if (jobworkout.Cleared__IM_Cleared == "T")
                {
                    dataGridView1[30, intLine].Value = "T";
                    dataGridView1.Rows[intLine].DefaultCellStyle.BackColor = Color.LightGreen;
                }
                else
                {
                    if (jobworkout.NetRcvdQty > 0)
                    {
                        dataGridView1[30, intLine].Value = "P";
                        dataGridView1.Rows[intLine].DefaultCellStyle.BackColor = Color.LightBlue;
                    }
                    else
                    {
                        dataGridView1[30, intLine].Value = "F";
                    }
                }

                dataGridView1[35, intLine].Value = jobworkout.Remarks1__IM_Remarks1;

                // Recomputes the totals row for the changed values, then puts the current cell
                // back on the refreshed row.
                Calculate_BillTotal();
                dataGridView1.CurrentCell = dataGridView1[0, intLine];
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Treats the last grid row as the totals row and sums columns 14 to 21 and 26 over the
        /// visible rows above it. It also renumbers serials and clears every check cell. Any
        /// exception is swallowed without a message or log.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int intTotalRow = dataGridView1.Rows.Count;

                double dblBillAmt = 0;
                double dblMetars = 0;
                double dblRButta = 0;
                double dblDButta = 0;
                double dbltotalButta = 0;

                double dblRProd = 0;
                double dblDProd = 0;
                double dblTotalnetqty = 0;
                double dblOutStand = 0;

                int intSrNo = 0;
                // Stops before the last row, which receives the sums.
                for (int intLine = 0; intLine < intTotalRow - 1; intLine++)
                {
                    // Hidden rows, filtered out by status or search, add nothing and get no serial
                    // number.
                    if (dataGridView1.Rows[intLine].Visible)
                    {
                        // Clears each visible row's check cell, so recalculating totals also drops
                        // any selection on those rows.
                        dataGridView1[0, intLine].Value = 0;
                        // Serials run over visible rows only. Three rows with the middle one
                        // hidden are numbered 1 and 2.
                        dataGridView1[1, intLine].Value = intSrNo + 1;
                        if (dataGridView1[26, intLine].Value != null
                            && dataGridView1[26, intLine].Value.ToString() != "")
                        {
                            // Empty or null cells are skipped. Bill amounts of 100 and 250 on
                            // visible rows and 75 on a hidden row give 350.
                            dblBillAmt += double.Parse(dataGridView1[26, intLine].Value.ToString());
                        }
                        if (dataGridView1[14, intLine].Value != null
                            && dataGridView1[14, intLine].Value.ToString() != "")
                        {
                            dblMetars += double.Parse(dataGridView1[14, intLine].Value.ToString());
                        }
                        if (dataGridView1[15, intLine].Value != null
                           && dataGridView1[15, intLine].Value.ToString() != "")
                        {
                            dblRButta += double.Parse(dataGridView1[15, intLine].Value.ToString());
                        }
                        if (dataGridView1[16, intLine].Value != null
                           && dataGridView1[16, intLine].Value.ToString() != "")
                        {
                            dblDButta += double.Parse(dataGridView1[16, intLine].Value.ToString());
                        }
                        if (dataGridView1[17, intLine].Value != null
                            && dataGridView1[17, intLine].Value.ToString() != "")
                        {
                            dblRProd += double.Parse(dataGridView1[17, intLine].Value.ToString());
                        }
                        if (dataGridView1[18, intLine].Value != null
                            && dataGridView1[18, intLine].Value.ToString() != "")
                        {
                            dbltotalButta += double.Parse(dataGridView1[18, intLine].Value.ToString());
                        }
                        if (dataGridView1[19, intLine].Value != null
                            && dataGridView1[19, intLine].Value.ToString() != "")
                        {
                            dblDProd += double.Parse(dataGridView1[19, intLine].Value.ToString());
                        }
                        if (dataGridView1[20, intLine].Value != null
                            && dataGridView1[20, intLine].Value.ToString() != "")
                        {
                            dblTotalnetqty += double.Parse(dataGridView1[20, intLine].Value.ToString());
                        }
                        if (dataGridView1[21, intLine].Value != null
                            && dataGridView1[21, intLine].Value.ToString() != "")
                        {
                            dblOutStand += double.Parse(dataGridView1[21, intLine].Value.ToString());
                        }
                        intSrNo++;
                    }

                }

                // Sums are stored as strings in the last row's cells.
                dataGridView1[26, intTotalRow - 1].Value = dblBillAmt.ToString();
                dataGridView1[14, intTotalRow - 1].Value = dblMetars.ToString();
                dataGridView1[15, intTotalRow - 1].Value = dblRButta.ToString();
                dataGridView1[16, intTotalRow - 1].Value = dblDButta.ToString();
                dataGridView1[17, intTotalRow - 1].Value = dblRProd.ToString();
                dataGridView1[18, intTotalRow - 1].Value = dbltotalButta.ToString();
                dataGridView1[19, intTotalRow - 1].Value = dblDProd.ToString();
                dataGridView1[20, intTotalRow - 1].Value = dblTotalnetqty.ToString();
                dataGridView1[21, intTotalRow - 1].Value = dblOutStand.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 1].Value = "Total";
                dataGridView1.Focus();
                // The totals row takes the colours configured in Program.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Clears the grid and adds one row per record returned for the filter, then applies the
        /// status filter and totals. With no records it returns at once, leaving the grid empty
        /// with no totals.
        /// </summary>
        public void FillGridView(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dataGridView1.Rows.Clear();
                List<Jobwork> lstInvoices = new List<Jobwork>();
                lstInvoices = ObjJobworkDL.ReadAll_JobworkProcess(ObjInvoiceFilter);
                if (lstInvoices.Count == 0)
                { return; }
                int i = 0;
                for (; i < lstInvoices.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = i + 1;
                    dataGridView1[2, i].Value = lstInvoices[i].Id__IM_Id;
                    // The record id is also shown as the tooltip of the serial cell.
                    dataGridView1.Rows[i].Cells[1].ToolTipText = lstInvoices[i].Id__IM_Id.ToString();
                    dataGridView1[3,i].Value = lstInvoices[i].Prefix__IM_Prefix.ToString() + "-" + lstInvoices[i].InvoiceNumber__IM_InvoiceNo;
                    dataGridView1[4, i].Value = lstInvoices[i].Date__IM_Date;
                    dataGridView1[5, i].Value = lstInvoices[i].ChallanNo__IM_ChallanNo;
                    dataGridView1[6, i].Value = lstInvoices[i].LRNo__IM_LRNo;
                    dataGridView1[7, i].Value = lstInvoices[i].LRDate__IM_LRDate;
                    dataGridView1[8, i].Value = lstInvoices[i].CustomerId__IM_CustId;
                    dataGridView1[9, i].Value = lstInvoices[i].CustName;
                    // The supplier id is converted to Int32, so an id outside the int range throws
                    // into the catch.
                    dataGridView1[11, i].Value = Convert.ToInt32(lstInvoices[i].SuppId__IM_SuppId.ToString());
                    // A null supplier name leaves the cell empty.
                    if (lstInvoices[i].SuppName != null)
                    { dataGridView1[12, i].Value = lstInvoices[i].SuppName; }
                    dataGridView1[13, i].Value = lstInvoices[i].Rno__IM_RNo;
                    // Mtrs is converted to double through its string form before it is stored.
                    dataGridView1[14, i].Value = Convert.ToDouble(lstInvoices[i].Mtrs.ToString());
                    dataGridView1[15, i].Value = lstInvoices[i].RcvdQty;
                    dataGridView1[16, i].Value = lstInvoices[i].DamagedQty;
                    dataGridView1[17, i].Value = lstInvoices[i].SortedQty;
                    dataGridView1[18, i].Value = lstInvoices[i].TotalQty;

                    dataGridView1[19, i].Value = lstInvoices[i].NetRcvdQty;
                    dataGridView1[20, i].Value = lstInvoices[i].TotalQty - lstInvoices[i].NetRcvdQty;

                    if (lstInvoices[i].BillAmt__IM_BillAmt != 0)
                    {
                        dataGridView1[26, i].Value = lstInvoices[i].BillAmt__IM_BillAmt;
                    }
                    // Records from a year other than Program.CurrentYear get light yellow on the
                    // check, serial, number and date cells. These cell styles override the row
                    // colours set below.
                    if (lstInvoices[i].Year__IM_Year != Program.CurrentYear)
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                    }

                    // Unlike Update_Fill_GridView, a non-"Y" row gets no pink colour here.
                    if (lstInvoices[i].Rno__IM_RNo == "Y")
                    { dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightYellow; }

                    // Writes the status letter that Edit, Delete, Reporting, JobIn and the status
                    // filter test: "T", then "P" when NetRcvdQty is above 0, otherwise "F".
                    if (lstInvoices[i].Cleared__IM_Cleared == "T")
                    {
                        dataGridView1[30, i].Value = "T";
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        if (lstInvoices[i].NetRcvdQty > 0)
                        {
                            dataGridView1[30, i].Value = "P";
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        }
                        else
                        {
                            dataGridView1[30, i].Value = "F";
                        }
                    }

                    dataGridView1[35, i].Value = lstInvoices[i].Remarks1__IM_Remarks1;

                    // Moves the current cell to each row as it is added, so after the loop the
                    // last row is current.
                    dataGridView1.CurrentCell = dataGridView1[0, i];
                }

                //----Add Total in Last Row-------------------
                int intTotalRow = dataGridView1.Rows.Count;
                // The last row of the grid is labelled "Total"; Calculate_BillTotal writes its
                // sums into that row.
                dataGridView1[3, intTotalRow - 1].Value = "Total";
                // Rows must be hidden by status before totals are computed, because
                // Calculate_BillTotal sums and numbers only visible rows.
                FillGV_BYBillWise();
                Calculate_BillTotal();
                dataGridView1.Rows[intTotalRow - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the current record after a Yes/No prompt. It is allowed only when column 30
        /// holds "F".
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intTotalRow = dataGridView1.Rows.Count;

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;

                if (dataGridView1[2, row.Index].Value == null)
                {
                    return;
                }

                intRow = row.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                // GvId and intRow are already set when this check fails, so the next activation
                // will refresh this row.
                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string strVcNo = dataGridView1[3, intRow].Value.ToString();

                // Only Yes calls DELETE_Function. No is only logged.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strVcNo + " Record", "Delete",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the record in the current row, removes that row from the grid and recomputes the
        /// totals. It reads CurrentRow again, so the current row must not change between the prompt
        /// and this call.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                int intTotalRow = dataGridView1.Rows.Count;

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                string strVcNo = dataGridView1[3, intRow].Value.ToString();


                // The value passed as the second argument to DeleteJobworkOutProcess is Text2 of
                // the selected cmbsales item, not the number read from column 3.
                strVcNo =  ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();



                Program.oGlobal.objLog.WriteLog("DeleteId : " + (GvId));

                ObjJobworkDL.DeleteJobworkOutProcess(GvId, strVcNo);

                LogMessage = "Record Deleted Successfully";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // The row is removed locally instead of reloading. GvId is reset so activation
                // does not try to refresh a row that no longer exists.
                dataGridView1.Rows.RemoveAt(intRow);
                GvId = 0;
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid is read-only, so a click anywhere in a row toggles that row's check cell
        /// between 0 and 1. The totals row is excluded.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell CurrentCell = dataGridView1.CurrentCell;
                int intTotalRow = dataGridView1.Rows.Count;
                // This local intRow hides the field of the same name, so clicking does not change
                // the row that Activated refreshes.
                int intCol = CurrentCell.ColumnIndex, intRow = CurrentCell.RowIndex;
                if (intRow == intTotalRow - 1)
                {
                    return;
                }
                // Any value other than "1" becomes 1, so a row at 0 is checked on its first click.
                if (dataGridView1[0, CurrentCell.RowIndex].Value != null)
                {
                    if (dataGridView1[0, CurrentCell.RowIndex].Value.ToString() == "1")
                    {
                        dataGridView1[0, CurrentCell.RowIndex].Value = 0;
                    }
                    else
                    {
                        dataGridView1[0, CurrentCell.RowIndex].Value = 1;
                    }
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
        /// Reloads the grid with the current filter values.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets where the account popup of alstFilter appears and how big it is, and which account
        /// group it lists, just before it opens.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The popup is positioned relative to gbWork's location, with fixed offsets.
                alstFilter.X_Axis = gbWork.Location.X + 470;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                // "Supplier" lists GrpSupplier and "Worker" lists WrpGrp1Acc. Any other text
                // leaves the previous group number in place.
                if (cmbFilter.Text.ToString() == "Supplier")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Worker")
                {
                    alstFilter.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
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
        /// Choosing an account reloads the grid at once with its SelId as CustId.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid with the current filter values.
        /// </summary>
        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the check cell of every row except the last to 1 or 0. Hidden rows are included, so
        /// Get_Selected_Invoices also picks them up, while Print_Invoice skips them.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int intTotalRow = dataGridView1.Rows.Count;

                    for (int r = 0; r < intTotalRow - 1; r++)
                    {
                        dataGridView1[0, r].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int intTotalRow = dataGridView1.Rows.Count;

                    for (int r = 0; r < intTotalRow - 1; r++)
                    {
                        dataGridView1[0, r].Value = 0;
                    }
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
        /// Enter in the account picker moves focus to the next control. The form's KeyPress also
        /// sees this Enter because KeyPreview is on.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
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
        /// Opens the current record in frmJobworkOutLump2New in view mode, with no status check.
        /// Setting GvId here also makes the next activation refresh this row.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int intTotalRow = dataGridView1.Rows.Count;

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                if (dataGridView1[2, row.Index].Value == null)
                {
                    return;
                }
                intRow = row.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                frmJobworkOutLump2New ObjForm = new frmJobworkOutLump2New();
                ObjForm.SaveFlag = "View";
                ObjForm.Flag = "N";
                ObjForm.EditId = Convert.ToInt64(GvId.ToString());
                ObjForm.MdiParent = this.MdiParent;
                ObjForm.Show();
                ObjForm.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the ids from column 2 of every checked row except the last, joined by commas,
        /// and sets intPurchaseRecs to the count. Rows checked with ids 12 and 15 give "12,15" and
        /// 2; none gives "" and 0.
        /// </summary>
        public string Get_Selected_Invoices(ref int intPurchaseRecs)
        {
            try
            {
                int intTotalRow = dataGridView1.Rows.Count;
                string strCriteria = "";
                intPurchaseRecs = 0;
                for (int intLine = 0; intLine < intTotalRow - 1; intLine++)
                {
                    // Hidden rows count too if they are checked, because only the check cell is
                    // tested.
                    if (Convert.ToBoolean(dataGridView1[0, intLine].Value) == true)
                    {
                        Int64 lngInvoiceId = 0;

                        lngInvoiceId = Int64.Parse(dataGridView1[2, intLine].Value.ToString());


                        strCriteria = strCriteria + lngInvoiceId.ToString() + ",";

                        intPurchaseRecs = intPurchaseRecs + 1;
                    }
                }
                // Drops the trailing comma left by the loop.
                if (intPurchaseRecs > 0)
                    strCriteria = strCriteria.Substring(0, strCriteria.Length - 1);
                else
                    strCriteria = "";
                return strCriteria;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error the count keeps whatever the loop reached, but callers still get an
                // empty id list.
                return "";
            }
        }

        /// <summary>
        /// Reloads only after setup has set FilterFlag to "T".
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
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
        /// With KeyPreview on, these keys reach the form before the focused control. Enter in any
        /// control reloads the grid.
        /// </summary>
        private void frmJobworkOutLump2List_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Esc only sets btnCancel as the CancelButton, which Activated also does.
                if (e.KeyChar == 27)
                {
                    CancelButton = btnCancel;
                }
                if (e.KeyChar == 13)
                {
                    Fill_InvoiceGridView();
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
        /// Shows or hides every row except the last according to cmbStatus. "Pending" keeps status
        /// "P", "Clear" keeps "T", and "---All---" shows all. Any other text, such as
        /// "CurrentYear", leaves visibility as it is, and rows are visible when FillGridView adds
        /// them.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {

                int intTotalRow = dataGridView1.Rows.Count - 1;

                for (int intRow = 0; intRow < dataGridView1.Rows.Count - 1; intRow++)
                {


                    // A row whose column 30 is null throws here, and the catch shows and logs the
                    // message.
                    if (cmbStatus.Text != "---All---")
                    {
                        if (cmbStatus.Text == "Pending")
                        {
                            if (dataGridView1[30, intRow].Value.ToString() == "P")
                            {
                                dataGridView1.Rows[intRow].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[intRow].Visible = false;
                            }
                        }
                        else if (cmbStatus.Text == "Clear")
                        {
                            if (dataGridView1[30, intRow].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[intRow].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[intRow].Visible = false;
                            }
                        }

                    }
                    else
                    {
                        dataGridView1.Rows[intRow].Visible = true;
                    }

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
        /// Changing status reloads the whole grid rather than just refiltering, and only after
        /// setup.
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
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
        /// Opens frmJobworkInLumpNew prefilled from the current record. Records with status "T" or
        /// with "N" in column 13 are refused.
        /// </summary>
        private void btnJobIn_Click(object sender, EventArgs e)
        {
            try
            {
                frmJobworkInLumpNew ObjForm = new frmJobworkInLumpNew();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                if (dataGridView1[2, row.Index].Value == null)
                {
                    return;
                }
                intRow = row.Index;

                Int64 Id = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());


                // A cleared record cannot get another job-in.
                if (dataGridView1[30, intRow].Value.ToString() == "T")
                {
                    MessageBox.Show("This Record Allready  Clear", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Column 13 holds Rno. "N" means the reporting step must be done first.
                if (dataGridView1[13, intRow].Value.ToString() == "N")
                {
                    MessageBox.Show("First Reporting this Record", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // These properties are set before Show. MdiParent is assigned after Show, and the
                // form is then filled from the record id.
                ObjForm.SaveFlag = "New";
                ObjForm.Flag = "N";
                ObjForm.Suffix = "P2";
                ObjForm.SelectedId = Id;
                ObjForm.DirectFlag = "T";
                ObjForm.Show();
                ObjForm.MdiParent = this.MdiParent;
                ObjForm.Fill_DirectData_FromJobworkOut(Id);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked rows that are visible, through rptViewer and "rptjobout.rpt". The id
        /// list and the header choice are passed as report parameters.
        /// </summary>
        public void Print_Invoice()
        {
            try
            {
                string strInvoiceIds = "";
                int i = 0;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 lngInvoiceId = 0;

                        // Checked rows hidden by the status filter or search are left out, unlike
                        // Get_Selected_Invoices.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngInvoiceId = Int64.Parse(dataGridView1[2, i].Value.ToString());
                            strInvoiceIds = strInvoiceIds + lngInvoiceId.ToString() + ",";

                        }
                    }
                }
                // Trims the trailing comma. With nothing selected it prompts and returns without
                // opening the report.
                if (strInvoiceIds.Length > 0)
                {
                    strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                string PrintFomatNo = "rptjobout.rpt";
                string strPrintHeader = "Y";

                // The "With Address" option sends HeaderVisible "Y", and "Without Address" sends
                // "N".
                if (OptWithAddress.Checked == true)
                {
                    strPrintHeader = "Y";
                }
                else
                {
                    strPrintHeader = "N";
                }
                ABM_6.Reports.Master.rptViewer ObjForm = new rptViewer();
                List<AmisysItem> lstParameter = new List<AmisysItem>();
                ObjForm.ReportName = PrintFomatNo;
                ObjForm.ReportPath = Program.oGlobal.RptPath;
                string strFooterName = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // Parameters are passed by name: the id list, the company name as FooterName and
                // the header flag.
                lstParameter.Add(new AmisysItem("strIds1", 0, strInvoiceIds, 0));
                lstParameter.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                lstParameter.Add(new AmisysItem("HeaderVisible", 0, strPrintHeader, 0));
                ObjForm.ParameterList = lstParameter;
                ObjForm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Opens the current record in the edit form with JobOutFlag "Y" and DirectFlag "F", only
        /// when its status is "F". Unlike Edit, there is no check for an empty id cell.
        /// </summary>
        private void btnReporting_Click(object sender, EventArgs e)
        {
            try
            {
                int intTotalRow = dataGridView1.Rows.Count;

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    MessageBox.Show("You Can Not edited This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                frmJobworkOutLump2New ObjForm = new frmJobworkOutLump2New();
                ObjForm.SaveFlag = "Edit";
                ObjForm.Flag = "N";
                // This flag is what separates this call from btnEdit_Click, which otherwise sets
                // the same edit mode.
                ObjForm.JobOutFlag = "Y";
                ObjForm.DirectFlag = "F";
                ObjForm.EditId = Convert.ToInt64(GvId.ToString());
                ObjForm.MdiParent = this.MdiParent;
                ObjForm.Show();
                ObjForm.Fill_ControlsWithData(GvId);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Wired to the Filter button and reloads the grid with the current filter values.
        /// </summary>
        private void btnFilter_Click_1(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills CmbUser with a "User" placeholder of value 0, followed by every user in
        /// Program.lstUser, and selects the placeholder.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // This text is what Fill_InvoiceGridView compares against to send UserId 0.
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));

                    }
                }

                // Selecting the placeholder raises SelectedIndexChanged, which does not reload
                // while FilterFlag is "F".
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        /// <summary>
        /// Deletes the reporting entry of the current record and then rereads that row. It requires
        /// column 13 not to be "N" and the status to be "F".
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                int intTotalRow = dataGridView1.Rows.Count;

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                
                // Column 13 "N" means there is no reporting to delete.
                if (dataGridView1[13, intRow].Value.ToString() == "N")
                {
                    MessageBox.Show(" Not Available Reporting For This Reporting.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    LogMessage = "Sorry... This Reporting Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;

                }
                string strVcNo = dataGridView1[3, intRow].Value.ToString();

                switch (MessageBox.Show("Are You sure want to delete This Reporting", "Delete",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Deletes with the fixed type "JO", then rereads the record into the row
                        // at intRow, which was set above.
                        ObjJobworkDL.Delete_Reproting(GvId, "JO");
                        Update_Fill_GridView(GvId);
                        break;
                    case DialogResult.No:
                        // Returns with GvId still set, so the next activation refreshes this row.
                        return;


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
        /// Prints a list report of the checked rows through a report table. It clears the table
        /// first, inserts the selected ids with the address flag, then opens or prints
        /// "ProcessjobList.rpt" with the machine id.
        /// </summary>
        private void btnPrintList_Click(object sender, EventArgs e)
        {
           
            try
            {

                int intTotalRow = dataGridView1.Rows.Count;
                string strInvoiceIds = "";
                List<Int64> lstInvoice = new List<Int64>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string iMName = "";
                int PurchaseRecs = 0;
                // Uses Get_Selected_Invoices, so checked rows hidden by a filter are included
                // here.
                iMName = Get_Selected_Invoices(ref PurchaseRecs);
                if (PurchaseRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Must run before the insert below so the report is built only from this call's
                // rows. The value it returns is replaced by the insert's return value.
                int intMyMachNo = ObjJobworkDL.Delete_rpt_invoice(0);

                char tag = 'Y';
                // 'Y' is the default. Choosing "Without Address" sends 'N'.
                if (optWithoutAdd.Checked == true)
                { tag = 'N'; }

                intMyMachNo = ObjJobworkDL.Insert_Data_In_RptInvoiceProcess(iMName, tag);


                ABM_6.Reports.Master.rptViewerCustomer ObjForm = new rptViewerCustomer();
                ObjForm.ReportName = "ProcessjobList.rpt";
                string filepath = "ProcessjobList.rpt";
                ObjForm.ReportPath = Program.oGlobal.RptPath;
                // The viewer is declared with three parameter fields, but only item[0], the
                // machine id, is filled.
                ObjForm.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // Unchecked preview prints straight to the printer. Activated ticks this hidden
                // box, so the viewer path is the one taken.
                if (chkPrintPreview.Checked == false)
                { ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(filepath, Program.oGlobal.RptPath, 3, item); }
                else if (chkPrintPreview.Checked == true)
                {
                    ObjForm.item[0] = Program.oGlobal.MacId.ToString();
                    ObjForm.Show();
                }
                int intRecRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                // Clears every check cell, including the last row, after the report starts.
                for (int i = 0; i < intRecRow; i++)
                {
                    
                    dataGridView1[0, i].Value = 0;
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
        /// Allows only digits, backspace and a single dash in the number box, which keeps the "a-b"
        /// form that Fill_InvoiceGridView splits.
        /// </summary>
        private void txtINvNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Once the text has a dash, a second dash is rejected. For example "12-" accepts
                // "5" but not "-".
                if (txtINvNO.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    // Without a dash yet, a dash is allowed along with digits (48 to 57) and
                    // backspace (8).
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the grid search when the box loses focus, then recomputes the totals over the rows
        /// still visible. An empty box gets the placeholder text back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The placeholder text is treated as "no search". An empty box still runs the
                // search before the placeholder is restored below.
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }

                // Restoring the placeholder here means the next Leave skips the search until the
                // user types something.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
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
        /// Reloads only after setup has set FilterFlag to "T".
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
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
        /// Reloads whenever the box changes, including during setup, because FilterFlag is not
        /// checked here.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            if (chkshowLastyer.Checked)
            {
                // Ticking switches the period control to month mode. Unticking leaves the mode as
                // it is.
                amPeriod.Period = "MONTHWISE";
            }
            Fill_InvoiceGridView();
        }

        /// <summary>
        /// Clears the selected customer, item, supplier and agent ids in Program.oGlobal, and
        /// replaces the shared instance with a new form because a closed form cannot be shown
        /// again.
        /// </summary>
        private void frmJobworkOutLump2List_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The next open of this list gets a fresh form, and its first activation runs the full
            // setup.
            Program.frmZJobworkOutPackingList = new frmJobworkOutLump2List();
        }

        /// <summary>
        /// Runs the stock transfer for the checked rows.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            Jobwork_ToStockMaster();
        }
        /// <summary>
        /// Moves the checked records into stock_master. It first deletes their existing "JO" stock
        /// rows and recalculates each item they touched, then saves one stock entry for each
        /// transaction line. Hidden checked rows are included.
        /// </summary>
        public void Jobwork_ToStockMaster()
        {
            try
            {
                MySqlConnection myConnection;

                string iMName = "";
                int PurchaseRecs = 0;
                // The comma-joined id list is placed straight into the SQL text of all three
                // queries below.
                iMName = Get_Selected_Invoices(ref PurchaseRecs);
                if (PurchaseRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Each query below opens its own connection from Program.MyCmp2.
                myConnection = Program.MyCmp2.ConnectForReader(0);
                // Grouped by S_ItemId, so each item appears once. The item list is read before the
                // delete so the affected items are still known afterwards.
                string Query = " select * from stock_master where   S_Id in (" + iMName + ") and S_VoucherType = 'JO'  group by S_ItemId  ";
                MySqlDataAdapter da = new MySqlDataAdapter(Query, myConnection);
                DataTable dt = new DataTable();
                da.Fill(dt);

                string strQuery = "";
                // Removes only rows of voucher type "JO" for the selected ids, so stock rows of
                // other types are kept.
                strQuery = "Delete from stock_master where S_VoucherType in ('JO') and S_Id in (" + iMName + ")";
                myConnection = Program.MyCmp2.ConnectForReader(0);
                MySqlCommand oCommand = new MySqlCommand(strQuery, myConnection);
                oCommand.ExecuteNonQuery();


                // Recalculates opening and closing stock for each item whose rows were just
                // deleted.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long Item = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(Item, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                }

                myConnection = Program.MyCmp2.ConnectForReader(0);
                dt = new DataTable();
                // Joins each selected master record with its transaction lines and each line's
                // item. The result has one row per transaction line.
                strQuery = "  select IM.*,IT.*,I.IM_UnitId from jobwork_master IM,jobwork_transaction IT ,items I";
                strQuery = strQuery + "  where IM.IM_Id = IT.IT_Id and IT.IT_ItemId = I.IM_ItemId and IM.IM_Id in (" + iMName + ") ";
                da = new MySqlDataAdapter(strQuery, myConnection);
                da.Fill(dt);
                // Each result row becomes a new Jobwork object carrying one stock line, so a
                // record with three lines is saved through three separate calls.
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    ABM6_Invoice.Defination.Jobwork invoiceBase = new ABM6_Invoice.Defination.Jobwork();
                    invoiceBase.Id__IM_Id = long.Parse(dt.Rows[i]["IM_Id"].ToString());
                    invoiceBase.MacId__IM_MacId = Int32.Parse(dt.Rows[i]["IM_MacId"].ToString());
                    invoiceBase.UserId__IM_UserId = Int32.Parse(dt.Rows[i]["IM_UserId"].ToString());
                    invoiceBase.RecordId__IM_RecId = Int32.Parse(dt.Rows[i]["IM_RecId"].ToString());

                    invoiceBase.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    invoiceBase.Year__IM_Year = dt.Rows[i]["IM_Year"].ToString();
                    invoiceBase.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks1"].ToString();
                    invoiceBase.CustomerId__IM_CustId = Int32.Parse(dt.Rows[i]["IM_CustId"].ToString());
                    invoiceBase.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                    invoiceBase.CustRefNo__IM_CustRefNo = dt.Rows[i]["IM_CustRefNo"].ToString();
                    invoiceBase.Prefix__IM_Prefix = dt.Rows[i]["IM_Prefix"].ToString();


                    // The stock line takes serial, item and Mtrs from the transaction row, with
                    // Level fixed at 1.
                    ABM6_Voucher.Defination.Stockreference SummaryBase = new ABM6_Voucher.Defination.Stockreference();
                    SummaryBase.SrNo__SR_SRNo = Int32.Parse(dt.Rows[i]["IT_SrNo"].ToString());
                    SummaryBase.ItemId__SR_ItemId = Int32.Parse(dt.Rows[i]["IT_ItemId"].ToString());
                    SummaryBase.Mtrs__SR_Mtrs = (double.Parse(dt.Rows[i]["IT_Mtrs"].ToString()));
                    SummaryBase.Level__SR_Level = 1;
                    invoiceBase.StockSummory.Add(SummaryBase);

                    // Passed by ref with mode "Save", once per transaction line.
                    ObjJobworkDL.Save_JoboutToStockMasterP1(ref  invoiceBase, "Save");
                }

                // Shown after the loop ends. An exception at any step goes to the catch, and steps
                // already done are not undone.
                MessageBox.Show("Stock Transfer Successfully");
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
