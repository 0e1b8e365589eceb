/*
 * Lists cutting jobwork-out challans (type JO-C) in a grid with a tick column. Users filter them
 * by period, worker, user, job number range and status, then launch edit, view, job-in, purchase
 * and print actions on chosen rows. Activated drives the flow: on a plain activation it sets up
 * combos, columns and the period, then does a full load through Fill_InvoiceGridView, which copies
 * the filters into ObjInvoiceFilter and hands it to FillGridView. Edit, View and the purchase
 * action store a row index and record id in intRow and GvId before opening another form, and the
 * next Activated refreshes only that row. The status text in column 30 (T, P or F) sets the row
 * colour, drives the Status filter and decides whether edit, delete or purchase is allowed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Printing;
using Weldano;
using ObbeNix;
using ABM_6;
using MySql.Data.MySqlClient;
using CrystalDecisions.CrystalReports.Engine;
using ABM_6.Reports.Master;
using ABM6_Account.DataLayer;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using System.Data.SqlClient;
using ABM_6.Forms.InvoiceP;



namespace ABM_6.Forms.Process
{
    public partial class frmJobworkCutingOutList : Form
    {
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// No code in this class assigns it, so the Dispose override skips it and only calls
        /// base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public long InvoiceId = 0L;
        /// <summary>
        /// Id of a record to refresh in place. When it is nonzero and intRow is 0 or more,
        /// Activated and FillGridView update that one row instead of reloading the list.
        /// FillGridView also passes it as the filter Id, so 0 asks for every matching record.
        /// </summary>
        public long GvId = 0L;
        public string UpdateFlag;
        public int UpdateId = 0;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        /// <summary>
        /// Comma-separated record ids built by Get_Selected_Invoices. The purchase action sets it
        /// and hands it to the purchase form.
        /// </summary>
        private string strInvoicesList = "";
        public string Originaldup;
        /// <summary>
        /// Holds the text of the last message or error. Each catch block and the delete path
        /// overwrite it before showing and logging it.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// -1 means no row is waiting for a refresh. A row index here, together with a nonzero
        /// GvId, switches FillGridView to single-row mode.
        /// </summary>
        public int intRow = -1;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// "F" while Activated rebuilds the combos, so their SelectedIndexChanged handlers do not
        /// reload the grid halfway through setup. It becomes "T" after the first full load.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Start and end dates of the last load as yyyy-MM-dd text. Fill_InvoiceGridView sets both
        /// on every call.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// The same instance is filled by Fill_InvoiceGridView and then passed to FillGridView.
        /// Update_Fill_GridView also uses it and sets its Id and amount range.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Tick-box column that AddColumns inserts first, which makes column 0 the selection column
        /// read by the print, select-all and purchase code.
        /// </summary>
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Data layer used for reads, invoice number lookups, deletes and report tables. It is
        /// built once per form from the program's company and global objects.
        /// </summary>
        private JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);






        /// <summary>
        /// Only builds the controls. Data, combos and columns are loaded on the first Activated,
        /// not here.
        /// </summary>
        public frmJobworkCutingOutList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the user's rights when the form loads. Activated repeats both each
        /// time the form gains focus.
        /// </summary>
        private void frmJobworkCutingOutList_Load(object sender, EventArgs e)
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
                // Every catch in this class builds the same text from the form name, method name,
                // message and source. It then shows that text and writes it to the exception log,
                // so no error leaves a handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       


        /// <summary>
        /// Loads the accounts for the Process2OutAcc setting into the hidden cmbsales box and
        /// selects the one whose id equals that setting. Print_Report later reads the selected
        /// item's Text2.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                // The "0" default is replaced at once by the configured account, which is used
                // both as the query key and as the id to select.
                string AccGroupId =   "0";
                AccGroupId = Program.oGlobal.Process2OutAcc.ToString();
                // fill Sales
                List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();
                lst = Program.ObjAccountDL.ReadAccountAll(AccGroupId.ToString());
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(lst[i].Name__AM_AccName.ToString(), lst[i].Id__AM_AccId));
                        // A selection happens only when the returned list holds an account whose
                        // id equals the setting passed to ReadAccountAll. Otherwise cmbsales is
                        // left with no chosen item.
                        if (lst[i].Id__AM_AccId.ToString() == AccGroupId)
                        {
                            // Items[i] matches lst[i] because the box was cleared and items are
                            // added in list order.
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
        /// Offers the two print modes that btnPrint_Click and button2_Click read by text. Activated
        /// calls it every time, so the choice goes back to "Print" whenever the form is re-entered.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Items.Add("PrintList");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation. Right after Edit, View or the purchase action, only the stored
        /// row is refreshed. Otherwise the combos, grid columns, period, print flag and context
        /// menu are rebuilt and the full list is reloaded.
        /// </summary>
        private void frmJobworkCutingOutList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Fill_ComboPrint();
                string JobInvFlag =  "T";
                JobInvFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutlist", "JobInvFlag", "T");

                // The single-row path returns before any setup, so the user's current filters stay
                // in place. Clearing intRow and GvId afterwards means the next plain activation
                // runs the full setup, which puts filters back to their defaults.
                if (intRow >= 0 && GvId > 0)
                {
                    Fill_InvoiceGridView();
                    intRow = -1;
                    GvId = 0;
                    return;
                }
                // Keeps the status, user and sales combo handlers from reloading while their items
                // and text are being reset below.
                FilterFlag = "F";


                // The status box is hidden, but Clear_Filter reads its text. "---All---" is
                // selected here, which leaves every row visible.
                cmbStatus.Items.Clear();
                cmbStatus.Items.Add("---All---");
                cmbStatus.Items.Add("Clear");
                cmbStatus.Items.Add("Partial");
                cmbStatus.Items.Add("Pending");
                cmbStatus.Text = cmbStatus.Items[0].ToString();

                // Puts the "User" placeholder first and selects it, so the first load is not
                // limited to one user.
                Fill_ComboUser();

                // Lets Esc close the form through btnCancel.
                CancelButton = btnCancel;
                // Must come before Fill_InvoiceGridView, because FillGridView writes cells by
                // column index into the layout this creates.
                AddColumns();

                // DATEWISE replaces the designer's MONTHWISE setting. The range below runs from
                // the first of the current month to the current moment.
                amPeriod.Period = "DATEWISE";
                string month = DateTime.Now.Month.ToString();
                string year = DateTime.Now.Year.ToString();
                // Builds the first day of the current month, e.g. month 3, year 2024 gives
                // "01/3/2024", read back with that exact format whatever the current culture.
                string FromDate = "01/" + month + "/" + year;
                amPeriod.FromDate = DateTime.ParseExact(FromDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                amPeriod.ToDate = DateTime.Now;



                // The preview box is hidden in the designer, so ticking it here makes the print
                // actions open a preview instead of printing directly.
                chkPrintPreview.Checked = true;
                // Fills the account box that Print_Report reads before the first load.
                fill_comboSales();
                Fill_InvoiceGridView();
                // From here on, changing the status, user or sales combo reloads the grid.
                FilterFlag = "T";

                // The context menu is shared through Program.oGlobal. It is cleared and refilled
                // with this form's handlers, then attached to the grid. "Jonbwork Invoice" runs
                // btndirectJobworkPurchase_Click.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&JobIn", null, this.btnJobIn_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Jonbwork Invoice", null, this.btndirectJobworkPurchase_Click);

                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, this.btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&View", Properties.Resources.View, this.btnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, this.btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, this.btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                // Puts focus on the period control after setup, since the last step of a
                // successful FillGridView moved it to the search box.
                amPeriod.Focus();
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
        /// Copies the filter controls into ObjInvoiceFilter and reloads the grid. The filter object
        /// is a field, so values not set here, such as Id, keep whatever an earlier call left. The
        /// amount range is opened (-1) as in the other jobwork lists, so every challan is listed.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                String strInvNo;

                // "User" is the placeholder Fill_ComboUser adds first with value 0. Any other text
                // means a real user is chosen, and that user's id goes into the filter.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                // Each date is stored in the filter and also kept as yyyy-MM-dd text in strSDate
                // and strEDate.
                DateTime FromDate = amPeriod.FromDate;
                strSDate = FromDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = FromDate;
                DateTime ToDate = amPeriod.ToDate;
                strEDate = ToDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = ToDate;


                // Sales id is always 0 for this list, whatever cmbsales shows.
                ObjInvoiceFilter.SalesId = 0;


                // The job number box takes one number or a range with a dash. Both ends are turned
                // into stored invoice numbers through GetInvoiceNumber before they go into the
                // filter.
                string StartNum = "0";
                string EndNum = "0";
                if (txtINvNO.Text.ToString() != "")
                {
                    string strInvoiceNo = txtINvNO.Text.ToString();

                    // "12-5" gives StartNum "12" and EndNum "5". "-9" leaves StartNum at "0"
                    // because the dash is at position 0. "7-" leaves EndNum at "0" because nothing
                    // follows the dash.
                    if (strInvoiceNo.Contains("-"))
                    {
                        int intlen = strInvoiceNo.Length;
                        int intPosn = strInvoiceNo.IndexOf("-");
                        if (intPosn > 0) StartNum = strInvoiceNo.Substring(0, intPosn);
                        if (intlen != (intPosn + 1)) EndNum = strInvoiceNo.Substring(intPosn + 1);
                        string strTemp = "";
                        // Swapping makes the range run low to high. "12-5" becomes 5 to 12, and
                        // "7-" becomes 0 to 7.
                        if (long.Parse(StartNum) > int.Parse(EndNum))
                        {
                            strTemp = StartNum;
                            StartNum = EndNum;
                            EndNum = strTemp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(StartNum));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(EndNum));
                    }
                    else
                    {
                        // A single number such as "15" is used as both ends, so the range is 15 to
                        // 15.
                        StartNum = txtINvNO.Text;
                        EndNum = txtINvNO.Text;
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(StartNum));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(EndNum));
                    }
                }
                else
                {
                    // With an empty box only InvoiceNo is cleared. strStartNum and strEndNum are
                    // not set on this path, so they keep the values from the last numbered search.
                    strInvNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvNo;
                }

                Int64 CustomerId = 0;
                // Worker picked in alstFilter. The designer starts SelId at 0, and that value goes
                // into the filter as it is.
                CustomerId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = CustomerId;
                ObjInvoiceFilter.TransportName = "";

                // JO-C is the record type this list reads. DELETE_Function passes the same code
                // when it deletes.
                ObjInvoiceFilter.InvType ="JO-C";


                // Month name and month id are taken from the period control together with its date
                // range.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                 

                // The same account setting fill_comboSales uses, passed as text.
                ObjInvoiceFilter.SalesAccIds =Program.oGlobal.Process2OutAcc.ToString();
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                // Both reference boxes are hidden in the designer, so they normally pass their
                // current text, empty unless code sets it.
                ObjInvoiceFilter.CustRefNo = txtCuseRefNo.Text.ToString();
                ObjInvoiceFilter.OtherRefNo = txtOtherRefNo.Text.ToString();


                // A reload writes 0 into every tick, so Select All is unticked to match.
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

        /// <summary>
        /// Rebuilds the grid columns. The tick column goes first, then AmiGridView adds the layout
        /// named JobworkOutCuttinglist, so every column index used in this class refers to that
        /// layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Rows are cleared before columns, and the same Ochk column object is added back
                // on each call.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("JobworkOutCuttinglist", ref dataGridView1);
                dataGridView1.AllowUserToDeleteRows = false;
                // Hiding index 36 needs at least 37 columns in the layout. With fewer, the call
                // throws, and the catch shows the error.
                dataGridView1.Columns[36].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the border, column 0 width 40, column 2 width 150, shows columns 1 to 4, and gives
        /// rows a white and pink pattern with blue selection.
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
        /// <summary>
        /// Opens the cutting-out entry form in edit mode for the current row, but only for status F
        /// records. intRow and GvId are stored before the status check, so when this form is
        /// activated again that row is refreshed.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int rows = dataGridView1.Rows.Count;
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                // Column 2 holds the record id, and a row without one is ignored.
                if (dataGridView1[2, oRow.Index].Value == null)
                {
                    return;
                }
                intRow = oRow.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                // Only "F" rows can be edited. Rows marked "P" (partly received) or "T" (cleared)
                // are refused.
                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    MessageBox.Show("You Can Not edited This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Data is loaded after Show, so it goes in after the new form's Load handler has
                // run.
                frmjobworkCutingOutNew frm = new frmjobworkCutingOutNew();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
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
        /// Closing raises FormClosed, which resets the shared selection ids and replaces the stored
        /// instance of this form.
        /// </summary>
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
        /// Reads one record by id and rewrites row intRow with it. It colours the row by status,
        /// paid flag, next flag and year, then recomputes totals.
        /// </summary>
        public void Update_Fill_GridView(Int64 Id)
        {
            try
            {
                // Works on the row stored by the caller in intRow. With -1 here, the writes below
                // throw and the catch reports it.
                int rows = intRow;
                Jobwork obj = new Jobwork();

                List<Jobwork> InvList = new List<Jobwork>();
                // Sets the id and an open amount range on the shared filter, so later loads
                // through it keep this Id until FillGridView replaces it.
                ObjInvoiceFilter.Id = Id;
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;

                InvList = ObjJobworkDL.ReadAll_JobworkDyeing(ObjInvoiceFilter);

                // Only the first match is used. An empty result throws on this index, and the
                // catch shows the error.
                obj = InvList[0];

                dataGridView1.Rows[rows].Cells[1].ToolTipText = obj.Id__IM_Id.ToString();

                dataGridView1[2, rows].Value = obj.Id__IM_Id;
                // Prefix and number are joined with a dash, for example prefix P and number 15
                // show as P-15.
                dataGridView1[3, rows].Value = obj.Prefix__IM_Prefix.ToString() + "-" + obj.InvoiceNumber__IM_InvoiceNo;


                // Dates are shown in dd-MM-yy form, for example 05-03-24.
                dataGridView1[4, rows].Value = obj.Date__IM_Date.ToString("dd-MM-yy");

                dataGridView1[8, rows].Value = obj.CustomerId__IM_CustId;
                dataGridView1[9, rows].Value = obj.CustName;
                dataGridView1.Rows[rows].Cells[9].ToolTipText = obj.CustomerId__IM_CustId.ToString();


                dataGridView1[11, rows].Value = Convert.ToInt32(obj.SuppId__IM_SuppId.ToString());


                if (obj.SuppName != null)
                {
                    dataGridView1[12, rows].Value = obj.SuppName;
                }



                dataGridView1[13, rows].Value = obj.ChallanNo__IM_ChallanNo;


                dataGridView1[14, rows].Value = Convert.ToDouble(obj.TotalQty.ToString());
                dataGridView1[15, rows].Value = obj.RcvdQty;

                dataGridView1[16, rows].Value = obj.DamagedQty;
                dataGridView1[17, rows].Value = obj.SortedQty;
                dataGridView1[18, rows].Value = obj.NetRcvdQty;

                // Balance is total minus net received, for example 100 minus 60 gives 40.
                dataGridView1[19, rows].Value = (obj.TotalQty - obj.NetRcvdQty);
                // A zero bill amount leaves the cell as it was, so an old value is not cleared.
                if (obj.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[26, rows].Value = obj.BillAmt__IM_BillAmt;
                }
                dataGridView1[28, rows].Value = obj.Previous__IM_Previous;
                dataGridView1[29, rows].Value = obj.Next__IM_Next;
                // Next is compared as text. "False" paints columns 28 and 29 orange, and
                // Clear_Filter's Pending filter skips such rows.
                if (obj.Next__IM_Next == "False")
                {
                    dataGridView1[28, rows].Style.BackColor = Color.Orange;
                    dataGridView1[29, rows].Style.BackColor = Color.Orange;
                }
                // Status: cleared gives T with green, any net quantity above 0 gives P with blue,
                // and otherwise F with no colour change.
                if (obj.Cleared__IM_Cleared == "T")
                {
                    dataGridView1[30, rows].Value = "T";
                    dataGridView1.Rows[rows].DefaultCellStyle.BackColor = Color.LightGreen;
                }
                else
                {
                    if (obj.NetRcvdQty > 0)
                    {
                        dataGridView1[30, rows].Value = "P";
                        dataGridView1.Rows[rows].DefaultCellStyle.BackColor = Color.LightBlue;
                    }
                    else
                    {
                        dataGridView1[30, rows].Value = "F";
                    }
                }
                dataGridView1[31, rows].Value = obj.Paid__IM_Paid;
                // A paid record gets dark green on columns 0, 1 and 3.
                if (obj.Paid__IM_Paid == "T")
                {
                    dataGridView1.Rows[rows].Cells[1].Style.BackColor = Color.DarkGreen;
                    dataGridView1.Rows[rows].Cells[3].Style.BackColor = Color.DarkGreen;
                    dataGridView1.Rows[rows].Cells[0].Style.BackColor = Color.DarkGreen;
                }
                dataGridView1[35, rows].Value = obj.Remarks1__IM_Remarks1;
                dataGridView1[33, rows].Value = obj.CustRefNo__IM_CustRefNo;
                dataGridView1.CurrentCell = dataGridView1[0, rows];

                // A record from another year gets light yellow on columns 0, 1, 3 and 4. btnDelete
                // checks that colour on column 1 to refuse deletion.
                if (obj.Year__IM_Year != Program.CurrentYear)
                {
                    dataGridView1[0, rows].Style.BackColor = Color.LightYellow;
                    dataGridView1[1, rows].Style.BackColor = Color.LightYellow;
                    dataGridView1[3, rows].Style.BackColor = Color.LightYellow;
                    dataGridView1[4, rows].Style.BackColor = Color.LightYellow;
                }

                // Totals are recomputed after the row changes. This also resets every visible tick
                // to 0 and renumbers column 1.
                Calculate_BillTotal();
                dataGridView1.CurrentCell = dataGridView1[1, rows];

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renumbers visible record rows and writes their sums into the last row, which it labels
        /// Total. Any failure inside is caught and dropped without a message.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int row = dataGridView1.Rows.Count;

                double TotalDebitAmt;
                double TotalRcvdQty;
                double TotalRcvdQty1;
                double totdamaged;
                double totsort;
                double totnetrcvd;
                double totsaleweight;
                double Totbalanceqty;
                double DifferenceWt;
                int RecordCount = 0;

                TotalDebitAmt = 0;
                TotalRcvdQty = 0;
                TotalRcvdQty1 = 0;
                totdamaged = 0;
                totsort = 0;
                totnetrcvd = 0;
                totsaleweight = 0;
                Totbalanceqty = 0;
                DifferenceWt = 0;

                // The loop stops before the last row, the total row. Hidden rows, whether hidden
                // by Clear_Filter or by search, are neither numbered nor summed.
                for (int i = 0; i < row - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Every visible row's tick is set back to 0, so any recalculation,
                        // including after a search or a status filter, clears the selection.
                        dataGridView1[0, i].Value = 0;
                        // Numbers run 1, 2, 3 over visible rows only. A hidden row between them
                        // does not leave a gap.
                        dataGridView1[1, i].Value = RecordCount + 1;
                        // Null or empty cells are skipped. Two visible rows with bill amounts 100
                        // and 250 give 350 in the total row.
                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                        {
                            TotalDebitAmt = TotalDebitAmt + double.Parse(dataGridView1[26, i].Value.ToString());
                        }
                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        {
                            totdamaged = totdamaged + double.Parse(dataGridView1[16, i].Value.ToString());
                        }
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            totnetrcvd = totnetrcvd + double.Parse(dataGridView1[18, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            totsaleweight = totsaleweight + double.Parse(dataGridView1[19, i].Value.ToString());
                        }
                        if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                        {
                            DifferenceWt = DifferenceWt + double.Parse(dataGridView1[20, i].Value.ToString());
                        }
                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        {
                            Totbalanceqty = Totbalanceqty + double.Parse(dataGridView1[21, i].Value.ToString());
                        }
                        RecordCount = RecordCount + 1;
                    }
                }

                // Totals are stored as text in the last row, in the same columns they were summed
                // from.
                dataGridView1[26, row - 1].Value = TotalDebitAmt.ToString();
                dataGridView1[16, row - 1].Value = totdamaged.ToString();
                dataGridView1[18, row - 1].Value = totnetrcvd.ToString();
                dataGridView1[19, row - 1].Value = totsaleweight.ToString();
                dataGridView1[20, row - 1].Value = DifferenceWt.ToString();
                dataGridView1[21, row - 1].Value = Totbalanceqty.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1].Value = "Total";
                dataGridView1.Focus();

                // Total row colours come from program-wide settings.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reads cutting records for the filter and writes them into the grid. With intRow at -1
        /// and GvId at 0 it rebuilds the whole list; otherwise it overwrites only row intRow with
        /// what comes back.
        /// </summary>
        public void FillGridView(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {

                List<Jobwork> lstInv = new List<Jobwork>();
                // Passes GvId as the filter id: 0 for a full reload, or the record id for a
                // single-row refresh.
                ObjInvoiceFilter.Id = GvId;
                

                lstInv = ObjJobworkDL.ReadAll_JobworkCutting(ObjInvoiceFilter);
                int gvRow = 0;
                // If nothing matches, a full reload empties the grid and zeroes the total row. A
                // single-row refresh leaves the grid as it was.
                if (lstInv.Count == 0)
                {
                    if (intRow == -1 && GvId == 0)
                    {
                        dataGridView1.Rows.Clear();
                        Calculate_BillTotal();
                    }
                    GvId = 0;
                    intRow = -1;
                    return;
                }

                // A full reload empties the grid and then adds one row per record, each with tick
                // 0 and a running number.
                if (intRow == -1 && GvId == 0)
                {
                    dataGridView1.Rows.Clear();
                }
                for (int intCounter = 0; intCounter < lstInv.Count; intCounter++)
                {
                    if (intRow == -1 && GvId == 0)
                    {
                        dataGridView1.Rows.Add();
                        dataGridView1[0, gvRow].Value = 0;
                        dataGridView1[1, gvRow].Value = intCounter + 1;
                    }
                    else
                    {
                        // In single-row mode every returned record is written to the same stored
                        // row.
                        gvRow = intRow;
                    }
                    // Column map for this list: 13 other ref, 14 item id, 15 item name, 16 sorted
                    // qty, 17 note, 18 metres, 19 received metres, 26 bill amount, 32 bales, 33
                    // From. btnJobIn reads columns 14, 15, 18 and 32.
                    dataGridView1[3, gvRow].Value = lstInv[intCounter].Prefix__IM_Prefix.ToString() + "-" + lstInv[intCounter].InvoiceNumber__IM_InvoiceNo;
                    dataGridView1[4, gvRow].Value = lstInv[intCounter].Date__IM_Date.ToString("dd-MM-yy");
                    dataGridView1[8, gvRow].Value = lstInv[intCounter].CustomerId__IM_CustId;
                    dataGridView1[9, gvRow].Value = lstInv[intCounter].CustName;
                    dataGridView1.Rows[gvRow].Cells[9].ToolTipText = lstInv[intCounter].CustomerId__IM_CustId.ToString();

                   dataGridView1[13, gvRow].Value = lstInv[intCounter].OtherRef__IM_OtherRef;

                    dataGridView1.Rows[gvRow].Cells[1].ToolTipText = lstInv[intCounter].Id__IM_Id.ToString();
                    dataGridView1[2, gvRow].Value = lstInv[intCounter].Id__IM_Id;


                    dataGridView1[14, gvRow].Value = lstInv[intCounter].HasteId__IM_HasteId;
                    dataGridView1[15, gvRow].Value = lstInv[intCounter].HasteName;
                    dataGridView1[16, gvRow].Value = lstInv[intCounter].SortedQty;
                    dataGridView1[17, gvRow].Value = lstInv[intCounter].Note2__IM_Note2;
                    dataGridView1[18, gvRow].Value = lstInv[intCounter].Mtrs;
                    dataGridView1[19, gvRow].Value = lstInv[intCounter].RMMtrs;
                    // Difference is metres sent minus metres received, for example 50 minus 42.5
                    // gives 7.5.
                    dataGridView1[20, gvRow].Value = (lstInv[intCounter].Mtrs - lstInv[intCounter].RMMtrs);
                    dataGridView1[26, gvRow].Value = lstInv[intCounter].BillAmt__IM_BillAmt;
                    dataGridView1[29, gvRow].Value = lstInv[intCounter].Next__IM_Next;
                    dataGridView1[31, gvRow].Value = lstInv[intCounter].Paid__IM_Paid;
                    dataGridView1[32, gvRow].Value = lstInv[intCounter].NoOFBale__IM_NoOfBale;
                    dataGridView1[33, gvRow].Value = lstInv[intCounter].From__IM_From;
                    dataGridView1[35, gvRow].Value = lstInv[intCounter].Remarks1__IM_Remarks1;
                    // Note3 "T" marks cleared (green, T). A non-empty From marks partly received
                    // (blue, P). Anything else is F, the only status that edit and delete accept.
                    if (lstInv[intCounter].Note3__IM_Note3 == "T")
                    {
                        dataGridView1.Rows[gvRow].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1[30, gvRow].Value = "T";
                    }
                    else if (lstInv[intCounter].From__IM_From.Length > 0)
                    {
                        dataGridView1.Rows[gvRow].DefaultCellStyle.BackColor = Color.LightBlue;
                        dataGridView1[30, gvRow].Value = "P";
                    }
                    else
                    {
                        dataGridView1[30, gvRow].Value = "F";
                    }
                    gvRow = gvRow + 1;
                }

                // The last row is labelled Total and its totals are filled by Calculate_BillTotal.
                int Rows = dataGridView1.Rows.Count;
                dataGridView1[3, Rows - 1].Value = "Total";
                // The Status choice is applied before totals, so hidden rows are left out of the
                // sums.
                Clear_Filter();
                Calculate_BillTotal();
                dataGridView1.Rows[Rows - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Focus moves to the search box, and the refresh markers are cleared so the next
                // load is a full one.
                txtSerch.Focus();
                GvId = 0;
                intRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Deletes the current record after checks. It must have an id, must not be marked light
        /// yellow (another year, set by Update_Fill_GridView), must have status F, and the user
        /// must confirm.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int rows = dataGridView1.Rows.Count;
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                if (dataGridView1[2, oRow.Index].Value == null)
                {
                    return;
                }
                int deleteId = oRow.Index;

                if (dataGridView1[1, deleteId].Style.BackColor == Color.LightYellow)
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                long Dyeing_id = Convert.ToInt64(dataGridView1[2, deleteId].Value.ToString());


                // Partly received or cleared records are refused, and the refusal is logged.
                if (dataGridView1[30, deleteId].Value.ToString() != "F")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // Yes runs DELETE_Function and No is only logged. A YesNo box returns nothing
                // else.
                switch (MessageBox.Show("Are You sure want to delete This", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                deleteId = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the current row's record as type JO-C, then removes the row. It reads CurrentRow
        /// again, which still points at the confirmed row because the confirm box is modal.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                int deleteId = oRow.Index;
                long Id = Convert.ToInt64(dataGridView1[2, deleteId].Value.ToString());
                string INvTypeCheck="JO-C";

                Program.oGlobal.objLog.WriteLog("DeleteId : " + Id);
                ObjJobworkDL.DeleteJobworkOut_Cutting(Id, INvTypeCheck);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);


                // The row is removed only after the data layer call returns. If that call throws,
                // the row stays and the error is shown.
                dataGridView1.Rows.RemoveAt(deleteId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Wired to CellClick in the designer. The body does nothing.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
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

        private void btnTransport_Click(object sender, EventArgs e)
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

        /// <summary>
        /// Reloads with the current filters. The designer wires btnFilter to btnFilter_Click_1,
        /// which does the same.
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

        private void cmbSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Positions and configures the worker pick-list each time it opens, limited to the process
        /// group, whose accounts the cutting out entry offers as its worker.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The popup is placed relative to gbWork. With gbWork at (6, 34), the list opens
                // at (526, 124), 420 by 350 pixels.
                alstFilter.X_Axis = gbWork.Location.X + 520;
                alstFilter.Y_Axis = gbWork.Location.Y + 90;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                // Section name for the list's settings; the group number limits which accounts
                // appear.
                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpProcess.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking a worker reloads at once. Unlike the combo handlers, this does not check
        /// FilterFlag.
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
        /// Reloads the list with the current filters when focus leaves.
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
        /// Ticks or unticks every row except the last, the total row, including rows hidden by a
        /// filter. The print and purchase code only take visible ticked rows, so hidden ticks are
        /// ignored.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;

                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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

        private void btnUpdateLRNo_Click(object sender, EventArgs e)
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



        /// <summary>
        /// Enter in the worker list moves focus to the next control. The form's own KeyPress also
        /// sees Enter first, because KeyPreview is on, and reloads the grid.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the entry form in view mode for the current row, with no status check. intRow and
        /// GvId are stored so that returning to this form refreshes that row.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                if (dataGridView1[2, oRow.Index].Value == null)
                {
                    return;
                }
                intRow = oRow.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                frmjobworkCutingOutNew frm = new frmjobworkCutingOutNew();
                frm.SaveFlag = "View";
                frm.Flag = "N";
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData(GvId);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids of ticked, visible record rows as a comma list and sets intPurchaseRecs
        /// to how many there are. Ids 4 and 9 ticked give "4,9" and a count of 2.
        /// </summary>
        public string Get_Selected_Invoices(ref int intPurchaseRecs)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string invoices = "";
                intPurchaseRecs = 0;
                // The last row is skipped as the total row.
                for (int i = 0; i < rows - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            Int64 det = 0;
                            det = Int64.Parse(dataGridView1[2, i].Value.ToString());
                            invoices = invoices + det.ToString() + ",";
                            intPurchaseRecs = intPurchaseRecs + 1;
                        }
                    }
                }
                if (intPurchaseRecs > 0)
                {
                    // The trailing comma is dropped. With no ticks the result is an empty string
                    // and the count is 0.
                    invoices = invoices.Substring(0, invoices.Length - 1);
                }
                else
                {
                    invoices = "";
                }
                return invoices;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure an empty list is returned, while intPurchaseRecs keeps whatever count
                // was reached.
                return "";
            }
        }

        /// <summary>
        /// Reloads only after the first full load, when FilterFlag is "T".
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T") { Fill_InvoiceGridView(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control. Esc (27) sets
        /// btnCancel as CancelButton again, and Enter (13) reloads the grid from any control, for
        /// example right after typing a job number.
        /// </summary>
        private void frmJobworkCutingOutList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)13)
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

        private void txtPurNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A status change does a full reload, and FillGridView then applies the status through
        /// Clear_Filter.
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T") { Fill_InvoiceGridView(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows or hides record rows by the Status choice, then recomputes totals. "Pending" shows
        /// status F rows whose Next column is not "False". "Clear" shows T, any other choice shows
        /// P, and "---All---" shows every row.
        /// </summary>
        public void Clear_Filter()
        {
            try
            {
                // The total row at the end is never hidden.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (cmbStatus.Text != "---All---")
                    {
                        if (cmbStatus.Text == "Pending")
                        {
                            if (dataGridView1[30, i].Value.ToString() == "F" && dataGridView1[29, i].Value.ToString() != "False")
                            { dataGridView1.Rows[i].Visible = true; }
                            else { dataGridView1.Rows[i].Visible = false; }
                        }
                        else if (cmbStatus.Text == "Clear")
                        {
                            if (dataGridView1[30, i].Value.ToString() == "T")
                            { dataGridView1.Rows[i].Visible = true; }
                            else { dataGridView1.Rows[i].Visible = false; }
                        }
                        else
                        {
                            if (dataGridView1[30, i].Value.ToString() == "P")
                            { dataGridView1.Rows[i].Visible = true; }
                            else { dataGridView1.Rows[i].Visible = false; }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }
                  
                }
                       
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
        /// Opens the cutting-in entry form for the current row, prefilled from it: bales from
        /// column 32, item id from column 14, metres from column 18 and item name from column 15.
        /// There is no status check.
        /// </summary>
        private void btnJobIn_Click(object sender, EventArgs e)
        {
            try
            {
                frmjobworkCutingInNew frm = new frmjobworkCutingInNew();
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                if (dataGridView1[2, oRow.Index].Value == null)
                {
                    return;
                }
                int intJobworkNo = oRow.Index;
                long intId = Convert.ToInt64(dataGridView1[2, intJobworkNo].Value.ToString());

                int JobQty = Convert.ToInt32(dataGridView1[32, intJobworkNo].Value.ToString());
                // The item id is converted to int before being stored in a long, so it must fit an
                // int.
                long itemId = Convert.ToInt32(dataGridView1[14, intJobworkNo].Value.ToString());
                double KG = Convert.ToDouble(dataGridView1[18, intJobworkNo].Value.ToString());

                frm.SaveFlag = "New";
                frm.Flag = "N";
                frm.SelectedId = intId;
                frm.DirectFlag = "T";
                
                frm.SrNo = JobQty;
                frm.ItemId = itemId;
                frm.KG = KG;
                frm.ItemName=dataGridView1[15, intJobworkNo].Value.ToString();
                
                frm.MdiParent = this.MdiParent;
                frm.Show();
                // The jobwork-out data is loaded after Show, so it follows the new form's Load
                // handler.
                frm.Fill_DirectData_FromJobworkOut(intId);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the print request to the single challan report or to the list report, by the text
        /// chosen in cmbPrintList.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;

                string PrintList = cmbPrintList.Text.ToString();
                if (PrintList == "Print")
                {
                    Print_JobOut();
                }
                else if (PrintList == "PrintList")
                {
                    Print_JobOutList();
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
        /// Fills a report table with the ticked visible records and opens JobOut.rpt either in
        /// preview or straight to the printer, then unticks every row.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                int rows = dataGridView1.Rows.Count;

                string strMasterInvTypes = "";
                string strReportName = "";
                List<long> InvoicesId = new List<long>();
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                intRow = oRow.Index;

                for (int i = 0; i < rows - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            InvoicesId.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                        }
                    }
                }
                int InvCount = InvoicesId.Count;
                // The report table is cleared before the selection check, so it is emptied even
                // when nothing is ticked.
                int Del_Cnt = ObjJobworkDL.Delete_rpt_invoice();
                strMasterInvTypes = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");

                Originaldup = "Original";

                ABM6_Invoice.Defination.Invoice objInv = new ABM6_Invoice.Defination.Invoice();
                // 'T' stays only if neither address option is checked. With Address is checked by
                // default in the designer.
                char HeaderVisibleFlag = 'T';
                if (OptWithAddress.Checked)
                {
                    HeaderVisibleFlag = 'Y';

                }
                else if (optWithoutAdd.Checked)
                {
                    HeaderVisibleFlag = 'N';
                }
               


                string ChallanType = "Jobwork Out";

                // Text2 of the account selected by fill_comboSales is written with each record.
                string SalesAccName = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();


                for (int i = 0; i < InvCount; i++)
                {
                    long intid = long.Parse(InvoicesId[i].ToString());
                    // Each selected id is copied into the report table as a Jobwork Out challan.
                    ObjJobworkDL.InsertData_FromJobwork_Torpt_invoice(intid, ChallanType, HeaderVisibleFlag, SalesAccName);
                }

                
                if (InvCount == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (InvCount != 0)
                {
                    rptViewerCustomer frm = new rptViewerCustomer();
                    frm.ReportName = "JobOut.rpt";
                    strReportName = "JobOut.rpt";
                    frm.ReportPath = Program.oGlobal.RptPath;
                    // param[0] carries the machine id. In preview the same id goes into the
                    // viewer's item array.
                    frm.ParameterFieldCount = 3;
                    string[] param = new string[10];
                    param[0] = Program.oGlobal.MacId.ToString();

                    // An unticked preview box prints directly, and a ticked one opens the viewer.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, param);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frm.item[0] = Program.oGlobal.MacId.ToString();
                        frm.Show();
                    }
                }
                int rowss = dataGridView1.Rows.Count;
                // This loop runs over all rows, the total row included, and clears every tick.
                this.chkSelectAll.Checked = false;

                for (int i = 0; i < rowss; i++)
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

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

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
        /// Adds a "User" placeholder with value 0, then one item per program user, and selects the
        /// placeholder, which Fill_InvoiceGridView turns into user id 0.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hidden button that prints the list report ProcessjobList.rpt for the ticked visible
        /// records, through a report table keyed by the machine id, then clears every tick.
        /// </summary>
        private void btnprintlist_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;

                string strReportName = "";
                List<long> InvoicesId = new List<long>();
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                intRow = oRow.Index;

                string strInvoicesList = "";
                int intInvoicesCount = 0;
                strInvoicesList = Get_Selected_Invoices(ref intInvoicesCount);
                if (!(intInvoicesCount > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This overload of Delete_rpt_invoice is called with 0 and runs only after the
                // selection check passes.
                int Del_Cnt = ObjJobworkDL.Delete_rpt_invoice(0);
                  
                // Header shows unless Without Address is checked.
                char HeaderVisible = 'Y';
                if (optWithoutAdd.Checked)
                {
                    HeaderVisible = 'N';
                }
                // The whole comma list of ids goes to the data layer in one call.
                int InsertData = ObjJobworkDL.Insert_Data_In_RptInvoiceProcess(strInvoicesList, HeaderVisible);


                rptViewerCustomer frm = new rptViewerCustomer();


                frm.ReportName = "ProcessjobList.rpt";
                strReportName = "ProcessjobList.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                string[] param = new string[10];
                param[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, param);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();

                    frm.Show();
                }



                int rowss = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;

                for (int i = 0; i < rowss; i++)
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
        /// Opens the jobwork purchase form for exactly one ticked visible record. The current row
        /// and the ticked row must not have "False" in Next, the ticked record must not be paid
        /// ("T" in column 31), and it must have status T.
        /// </summary>
        private void btndirectJobworkPurchase_Click(object sender, EventArgs e)
        {
            try
            {
                int SelectedJobworkNo = 0;
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                if (dataGridView1[2, oRow.Index].Value == null)
                {
                    return;
                }
                // A "False" Next value on the current row ends the action without any message.
                if (dataGridView1[29, oRow.Index].Value.ToString() == "False")
                {
                    return;
                }
                int intPurchaseRecs = 0;
                strInvoicesList = Get_Selected_Invoices(ref intPurchaseRecs);
                if (intPurchaseRecs == 0)
                {
                    MessageBox.Show("Select Record First", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Two or more ticks are refused, because the purchase form takes one record.
                if (!(intPurchaseRecs == 1))
                {
                    MessageBox.Show("Select Only One Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Finds the one ticked visible row, which may differ from the current row, and
                // stores it in intRow.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible && Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intRow = i;
                    }
                }
                if (dataGridView1[29, intRow].Value.ToString() == "False")
                {
                    return;
                }

                // Column 31 holds the paid flag from FillGridView. "T" there is reported as
                // already cleared.
                string cleared = dataGridView1[31, intRow].Value.ToString();
                if (cleared == "T")
                {
                    MessageBox.Show("sorry... This record is already Clear", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only status T rows, the green cleared ones, go on to purchase.
                cleared = dataGridView1[30, intRow].Value.ToString();
                if (cleared!="T")
                {
                    MessageBox.Show("Please select only clear Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                frmJobworkPurchaseMATNew frm = new frmJobworkPurchaseMATNew();
                frm.SaveFlag = "New";
                frm.Flag = "N";
                // SelectedJobworkNo is always 0 here. The record is passed through the id list
                // instead.
                frm.SelectedJobworkNo = SelectedJobworkNo;
                // GvId and intRow are both set, so when this form is activated again only that row
                // is refreshed.
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                frm.DirectFlag ="T";
                frm.Suffix = "P1";
                frm.MdiParent = this.MdiParent;
                frm.Show();
                
                // Data is loaded after Show, from the id list built above.
                frm.Fill_DirectData_FromJobworkNew(strInvoicesList,"");


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only digits, backspace (8) and one dash (45) are allowed in the job number box. After
        /// "12", a dash is allowed, but once "12-" is typed, another dash is blocked.
        /// </summary>
        private void txtINvNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((txtINvNO.Text.Contains("-")))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 45)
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
        /// "type what you looking" is the placeholder text. Any other text, empty included, is
        /// searched and totals are recomputed, which also clears ticks. An empty box then gets the
        /// placeholder back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text ="type what you looking";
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
        /// Makes the grid editable only while the current cell is in column 0 and not on the last
        /// row. With 10 rows, the tick on row 9 stays read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int columnindex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;

                if (columnindex == 0 && rowIndex != rows - 1)
                {
                    dataGridView1.ReadOnly = false;

                }
                else
                {
                    dataGridView1.ReadOnly = true;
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
        /// Reloads only after the first full load.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T") { Fill_InvoiceGridView(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the list with the current filters.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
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
        /// The body does nothing, so changing the period alone does not reload. Filter, Enter or
        /// another control change is needed.
        /// </summary>
        private void amPeriod_PeriodChanged()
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

        private void txtOtherRefNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtCuseRefNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtINvNO_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Reloads only after the first full load.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T") { Fill_InvoiceGridView(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkJobIn_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hidden in the designer. It sends the print request the same way btnPrint_Click does.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string PrintList = cmbPrintList.Text.ToString();
            if (PrintList == "Print")
            {
                Print_JobOut();
            }
            else if (PrintList == "PrintList")
            {
                Print_JobOutList();
            }
        }
        /// <summary>
        /// Prints JobOut2.Rpt for the ticked visible records, passed as a comma list of ids, in
        /// preview or directly by the preview box.
        /// </summary>
        public void Print_JobOut()
        {
            // The last row, the total row, is left out, so the arrays hold one slot per record
            // row.
            int Rows = dataGridView1.Rows.Count - 1;
            int RecordCount = 0;
            long[] InvoicesId = new long[Rows];
            List<long> Invoice = new List<long>();
            string lstInvoiceId = "";
           
            long[] ChallansId = new long[Rows];
            for (int i = 0; i < Rows; i++)
            {
                long InvId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        InvId = long.Parse(dataGridView1[2, i].Value.ToString());
                        lstInvoiceId = lstInvoiceId + InvId.ToString() + ",";
                        InvoicesId[RecordCount] = InvId;
                        RecordCount = RecordCount + 1;
                    }
                }
            }
            if (RecordCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Ids 4 and 9 give "4,9" after the trailing comma is removed.
            if (lstInvoiceId.Length > 0)
            {
                lstInvoiceId = lstInvoiceId.Substring(0, lstInvoiceId.Length - 1);
            }
            // "Y" with address and "N" without.
            string HeaderVisibleFlag = "N";
            if (OptWithAddress.Checked)
            {
                HeaderVisibleFlag = "Y";
            }
            else if (optWithoutAdd.Checked)
            {
                HeaderVisibleFlag = "N";
            }


            ChallansId[0] = 1;
            rptViewer frm = new rptViewer();

            frm.ReportName = "JobOut2.Rpt";
            frm.ReportPath = Program.oGlobal.RptPath;

            if (!chkPrintPreview.Checked)
            {
                frm.DirectPrint = "T";
            }
            // DMFactor comes from the company settings file, section JobworkOutlist, key
            // MaxCounter1, and is "20" when the key is missing.
            string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutlist", "MaxCounter1", "20");
            List<AmisysItem> param = new List<AmisysItem>();
            // Parameter names must match those defined in the report.
            param.Add(new AmisysItem("HeaderVisible", 0, HeaderVisibleFlag, 0));
            param.Add(new AmisysItem("strIds1", 0, lstInvoiceId, 0));
            param.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            frm.ParameterList = param;
            frm.Show();
        }

        /// <summary>
        /// Prints ProcessjobOutList2.Rpt for the ticked visible records. It follows the same
        /// selection, header and preview steps as Print_JobOut but passes no DMFactor.
        /// </summary>
        public void Print_JobOutList()
        {

            int Rows = dataGridView1.Rows.Count - 1;
            int RecordCount = 0;
            long[] InvoicesId = new long[Rows];
            List<long> Invoice = new List<long>();
            string lstInvoiceId = "";

            long[] ChallansId = new long[Rows];
            for (int i = 0; i < Rows; i++)
            {
                long InvId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        InvId = long.Parse(dataGridView1[2, i].Value.ToString());
                        lstInvoiceId = lstInvoiceId + InvId.ToString() + ",";
                        InvoicesId[RecordCount] = InvId;
                        RecordCount = RecordCount + 1;
                    }
                }
            }
            if (RecordCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (lstInvoiceId.Length > 0)
            {
                lstInvoiceId = lstInvoiceId.Substring(0, lstInvoiceId.Length - 1);
            }
            string HeaderVisibleFlag = "N";
            if (OptWithAddress.Checked)
            {
                HeaderVisibleFlag = "Y";
            }
            else if (optWithoutAdd.Checked)
            {
                HeaderVisibleFlag = "N";
            }

            ChallansId[0] = 1;
            rptViewer frm = new rptViewer();

            frm.ReportName = "ProcessjobOutList2.Rpt";
            frm.ReportPath = Program.oGlobal.RptPath;

            if (!chkPrintPreview.Checked)
            {
                frm.DirectPrint = "T";
            }
            List<AmisysItem> param = new List<AmisysItem>();
            param.Add(new AmisysItem("HeaderVisible", 0, HeaderVisibleFlag, 0));
            param.Add(new AmisysItem("strIds1", 0, lstInvoiceId, 0));
            frm.ParameterList = param;
            frm.Show();
        }

        /// <summary>
        /// Clears the shared customer, item, supplier and agent selections. It also stores a new
        /// instance in Program.frmZProcess2Out, because a form closed after Show is disposed and
        /// cannot be shown again.
        /// </summary>
        private void frmJobworkCutingOutList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZProcess2Out = new frmJobworkCutingOutList();
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
    }
}
