/*
 * Lists job-out process records in a grid and acts on the current row or on checked rows.
 * Activated rebuilds the filter combos and columns; Fill_InvoiceGridView copies the filter
 * controls into one shared InvoiceFilter, and FillGridView writes one row per record with a status
 * code in column 30, then hides rows by status and writes totals. Row actions keep the record id
 * from column 2 in GvId and its row index in intRow before opening another form, so the next
 * Activated refreshes just that row through Update_Fill_GridView. Rows marked 1 in column 0 feed
 * printing and the stock transfer as a comma-separated id list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Security;

using ABM6_Account;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Item;
using LorraTor;
using ABM_6.Reports.Master;
using ABM6_Voucher.Defination;

namespace ABM_6.Forms.Process
{
    using Account = ABM6_Account.Account;
    public partial class frmJobworkOutLumpList : Form
    {
        /// <summary>
        /// GvId holds the database id, read from column 2, of the record the last row action worked
        /// on. While it is above zero, Activated refreshes only that row instead of reloading
        /// everything; Activated and DELETE_Function set it back to 0.
        /// </summary>
        public long InvoiceId = 0, GvId = 0;
        /// <summary>
        /// Set to "F" while Activated fills the combo boxes and to "T" once the first load is done.
        /// The SelectedIndexChanged handlers of cmbsales, cmbStatus and CmbUser reload the grid
        /// only when it is "T", so setting their Text during setup does not trigger a reload for
        /// each combo.
        /// </summary>
        public string FilterFlag = "F";
        public string UpdateFlag = "", DataField = "", DataValue = "";
        /// <summary>
        /// intRow is the grid row index paired with GvId; Update_Fill_GridView writes the re-read
        /// record into this row, so it has to still point at the same record when the refresh runs.
        /// </summary>
        public int UpdateId = 0, intRow;
        public string InvoiceType;
        public string Originaldup = "";
        string LogMessage;
        public DateTime SDate, EDate;
        /// <summary>
        /// Filled by Fill_InvoiceGridView with the period bounds as yyyy-MM-dd text each time the
        /// grid is loaded.
        /// </summary>
        public string strSDate = "", strEDate = "";
        //---------------------all class Object --------------
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// Job-work reads, deletes, report inserts and saves go through this data-layer instance;
        /// only Jobwork_ToStockMaster also runs its own SQL on the company connection.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Used here only as an argument to UpdateOPStock when item stock is recomputed during the
        /// stock transfer.
        /// </summary>
        AmiDataDL ObjAmiDL = new AmiDataDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Checkbox column that AddColumns always puts at index 0; the code stores 0 or 1 in its
        /// cells, and Convert.ToBoolean turns those into the marked state when selections are
        /// collected.
        /// </summary>
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        public frmJobworkOutLumpList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only themes the form and applies the user's rights; combos, columns and rows are all set
        /// up in Activated, which repeats the theme and rights calls.
        /// </summary>
        private void frmJobworkOutLumpList_Load(object sender, EventArgs e)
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
        /// Fills cmbsales with the accounts returned for the process-out account id and selects the
        /// entry whose id equals that account. Fill_InvoiceGridView and DELETE_Function read Text2
        /// from the selected item, so one entry has to match; with no match SelectedItem stays null
        /// and their cast ends in their catch blocks.
        /// </summary>
        public void fill_comboSales()
        {   // add combo process voucher
            try 
            {
                cmbsales.Items.Clear();
                String accid = "0";
                accid = Program.oGlobal.Process1OutAcc.ToString();
                List<Account> lst = new List<Account>(); //class generic
                lst = Program.ObjAccountDL.ReadAccountAll(accid.ToString());
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(lst[i].Name__AM_AccName.ToString(), lst[i].Id__AM_AccId, lst[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        // Setting Text on this DropDownList combo selects the matching item and
                        // raises cmbSales_SelectedIndexChanged; during Activated FilterFlag is "F"
                        // at this point, so that does not reload the grid.
                        if (lst[i].Id__AM_AccId.ToString() == accid)
                        {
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
        /// Runs each time the form is activated. With GvId above zero it only refreshes the row the
        /// last action touched; otherwise it resets every filter to its default, rebuilds the
        /// columns and reloads the whole grid, so filters set before switching away are replaced by
        /// the defaults whenever GvId is 0.
        /// </summary>
        private void frmJobworkOutLumpList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // intRow is never negative in this code, so GvId decides: edit, view, reporting
                // and reporting delete leave it set, and the refresh here clears it so the
                // activation after that does a full reload.
                if (intRow >= 0 && GvId > 0)//------------- for working Return this Focus
                {
                    Update_Fill_GridView(GvId);
                    intRow = 0;
                    GvId = 0;
                    return;
                }
                else
                {
                    // FilterFlag goes to "F" before any combo Text is set below, so their change
                    // handlers stay quiet until the single load near the end of this branch.
                    FilterFlag = "F";
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Worker");
                    cmbFilter.Items.Add("Supplier");
                    // Worker is the default account type; alstFilter_ShowList uses this text to
                    // choose the account group offered by the picker, and Fill_InvoiceGridView
                    // sends it as FilterAccType.
                    cmbFilter.Text = cmbFilter.Items[0].ToString();

                    cmbStatus.Items.Clear();
                    cmbStatus.Items.Add("---All---");
                    cmbStatus.Items.Add("Clear");
                    cmbStatus.Items.Add("Pending");
                    cmbStatus.Items.Add("CurrentYear");
                    // Only "CurrentYear" changes the query, as Flag "C"; "Clear" and "Pending" are
                    // applied afterwards by FillGV_BYBillWise hiding rows, and "---All---" shows
                    // every row.
                    cmbStatus.Text = cmbStatus.Items[0].ToString();

                    // Has to run before Fill_InvoiceGridView, which reads CmbUser.Text and casts
                    // its selected item.
                    Fill_ComboUser();
                    CancelButton = btnCancel;
                    // Columns must exist before any row is written; the rest of the form indexes
                    // cells up to column 35, so the layout loaded in AddColumns has to supply at
                    // least 36 columns counting the checkbox column.
                    AddColumns();
                    // The period control starts in date-wise mode from the first of the current
                    // month to the present moment; checking chkshowLastyer later switches it to
                    // month-wise.
                    amPeriod.Period = "DATEWISE";
                    string mon = System.DateTime.Now.Month.ToString();
                    string year1 = System.DateTime.Now.Year.ToString();
                    // This builds the first day of the current month as day/month/year text. For
                    // example, month 3 gives "01/3/" followed by the year. The start date itself
                    // is built from the year and month numbers, so it does not depend on the culture.
                    string xstartday = "01/" + mon + "/" + year1;
                    amPeriod.FromDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);
                    amPeriod.ToDate = DateTime.Now;

                    // chkPrintPreview is hidden in the designer, so this is the only setting it
                    // gets and it makes btnPrintList_Click take the preview path rather than the
                    // direct-print path.
                    chkPrintPreview.Checked = true;

                    // Order matters: cmbsales needs a selected item before Fill_InvoiceGridView
                    // reads it, and FilterFlag turns to "T" only after the load so that later
                    // combo changes by the user reload the grid.
                    fill_comboSales();
                    Fill_InvoiceGridView();
                    FilterFlag = "T";

                    OptWithAddress.Checked = true;
                    // Print choices for btnPrint: "JoboutList" is routed to btnPrintList_Click,
                    // "Challan" picks the challan report in Print_Invoice, and "Jobout" the plain
                    // job-out report.
                    cmbPrintList.Items.Clear();
                    cmbPrintList.Items.Add("Jobout");
                    cmbPrintList.Items.Add("Challan");
                    cmbPrintList.Items.Add("JoboutList");
                    cmbPrintList.Text = "Jobout";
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
        /// <summary>
        /// Copies the current filter controls into the shared ObjInvoiceFilter and hands it to
        /// FillGridView. Every field is written on each call except strStartNum and strEndNum,
        /// which change only when the entry number box has text. A non-numeric entry number makes
        /// Int64.Parse throw before FillGridView runs, so the catch shows the message and the grid
        /// keeps its previous rows.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                string strAccId = "";
                long strAccId1 = 0;
                // The first CmbUser entry, "User", stands for no user filter and sends 0; any
                // other entry sends its Value.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                // The filter takes the period bounds as DateTime values; the yyyy-MM-dd copies go
                // only into the strSDate and strEDate fields.
                DateTime dtSDate = amPeriod.FromDate;
                strSDate = dtSDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtSDate;
                DateTime dtEDate = amPeriod.ToDate;
                strEDate = dtEDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dtEDate;

                ObjInvoiceFilter.SalesId = 0;
                string strInvoicNumberfrom, strInvoicNumberto;
                strInvoicNumberfrom = "0";
                strInvoicNumberto = "0";

                // An entry number may be a single number or a range with one dash; each side is
                // turned into the stored start or end number by GetInvoiceNumber.
                if (txtINvNO.Text.ToString() != "")
                {
                    string strInvNo = txtINvNO.Text.ToString();
                    if (strInvNo.Contains("-"))
                    {
                        int iLength = strInvNo.Length;
                        int iIndex = strInvNo.IndexOf("-");

                        // A missing side stays "0". Examples: "12-15" gives 12 and 15; "-7" leaves
                        // from at "0" and sets to "7"; "7-" gives from "7" and to "0", which the
                        // swap below turns into 0 to 7.
                        if (iIndex > 0)
                            strInvoicNumberfrom = strInvNo.Substring(0, iIndex);
                        if (iLength != iIndex + 1)
                            strInvoicNumberto = strInvNo.Substring(iIndex + 1);
                        string tempStr = "";
                        // Puts the smaller number first, so "15-12" searches the same range as
                        // "12-15".
                        if (Int64.Parse(strInvoicNumberfrom) > Int32.Parse(strInvoicNumberto))
                        {
                            tempStr = strInvoicNumberfrom;
                            strInvoicNumberfrom = strInvoicNumberto;
                            strInvoicNumberto = tempStr;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(strInvoicNumberfrom));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(strInvoicNumberto));
                    }
                    else
                    {   // input 2 then output 2
                        strInvoicNumberfrom = txtINvNO.Text;
                        strInvoicNumberto = txtINvNO.Text;
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(strInvoicNumberfrom));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(strInvoicNumberto));
                    }
                }
                else
                {
                    // An empty box clears InvoiceNo.
                    strInvoicNumberfrom = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoicNumberfrom;
                }

                // Fixed suffix for this list; btnJobIn passes the same "P1" to the job-in form.
                ObjInvoiceFilter.Suffix = "P1";

                strAccId = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strAccId;
                // SelId of the account picker starts at 0 in the designer and changes only when an
                // account is chosen there.
                strAccId1 = alstFilter.SelId;
                ObjInvoiceFilter.CustId = strAccId1;
                // Text2 of the selected process account item; if cmbsales has no selected item the
                // cast throws and the catch reports it.
                ObjInvoiceFilter.InvType = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();

                ObjInvoiceFilter.LRNo = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjInvoiceFilter.TransportName = "";
                ObjInvoiceFilter.CustRefNo = txtcustrefno.Text.ToString();
                ObjInvoiceFilter.SalesId = Program.oGlobal.Process1OutAcc;
                // Only the CurrentYear status reaches the data layer; the other status choices are
                // applied to the loaded rows by FillGV_BYBillWise.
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


                // Month name and month id from the period control are sent along with the dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = (int)amPeriod.MonthId;

                // Reset because FillGridView rebuilds every row with its mark in column 0 set to
                // 0.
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
        /// Clears rows and columns, puts the checkbox column first and appends the saved column
        /// layout named "JobworkOutLumplist", so the checkbox is always column 0 and the layout's
        /// columns start at index 1.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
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
                //----------------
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
        //---------------------------------------------Button Work-------------------------------------
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Opens the current record in frmJobworkOutLumpNew for editing, but only when its
            // status code in column 30 is "F". GvId and intRow stay set afterwards, so when this
            // form is activated again Activated refreshes just this row.
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int rows = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // Rows with nothing in column 2 have no record behind them and are ignored.
                if (dataGridView1[2, dr.Index].Value == null)
                {
                    return;
                }
                intRow = dr.Index;
                // Column 2 holds the record id written by FillGridView.
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString()); // GrideView[2] this focus in GridView 

                // Column 30 holds "T" when the record's cleared flag is "T", "P" when its net
                // received quantity is above zero, and "F" otherwise; only "F" records can be
                // edited.
                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    MessageBox.Show("You Can Not edited This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                
                string InvNo = dataGridView1[3, intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);
                // The edit form is shown first and only then filled with the record for GvId
                // through Fill_ControlsWithData.
                frmJobworkOutLumpNew ObjfrmJobworkOutLum = new frmJobworkOutLumpNew();
                ObjfrmJobworkOutLum.SaveFlag = "Edit";
                ObjfrmJobworkOutLum.Flag = "N";
                ObjfrmJobworkOutLum.EditId = Convert.ToInt64(GvId.ToString());
                ObjfrmJobworkOutLum.MdiParent = this.MdiParent;
                ObjfrmJobworkOutLum.Show();
                ObjfrmJobworkOutLum.Fill_ControlsWithData(GvId);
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
        /// Re-reads one record by id and rewrites its row with the same column mapping and colours
        /// as FillGridView, then recomputes totals. Activated calls it after a row action and
        /// button2_Click after a reporting delete, so the grid shows the change without a full
        /// reload.
        /// </summary>
        public void Update_Fill_GridView(Int64 Id)
        {
            try
            {
                // Works on row intRow as left by the last row action, not on the current cell.
                int rr = intRow;

                ABM6_Invoice.Defination.Jobwork ObjJobwork = new ABM6_Invoice.Defination.Jobwork();
                ObjJobwork = ObjJobworkDL.Read_JobworkProcess(Id);
                // This mirrors the column layout of FillGridView for one row. Column 2 is not set
                // here, so it keeps the value from the last full load.
                dataGridView1[3, rr].Value = ObjJobwork.Prefix__IM_Prefix.ToString() + "-" + ObjJobwork.InvoiceNumber__IM_InvoiceNo;
                dataGridView1[4, rr].Value = ObjJobwork.Date__IM_Date;
                dataGridView1[5, rr].Value = ObjJobwork.ChallanNo__IM_ChallanNo;
                dataGridView1[6, rr].Value = ObjJobwork.LRNo__IM_LRNo;
                dataGridView1[7, rr].Value = ObjJobwork.LRDate__IM_LRDate;
                dataGridView1[8, rr].Value = ObjJobwork.CustomerId__IM_CustId;
                dataGridView1[9, rr].Value = ObjJobwork.CustName;
                dataGridView1[11, rr].Value = Convert.ToInt32(ObjJobwork.SuppId__IM_SuppId.ToString());
                dataGridView1[12, rr].Value = ObjJobwork.SuppName;
                dataGridView1[13, rr].Value = ObjJobwork.Rno__IM_RNo;
                dataGridView1[14, rr].Value = ObjJobwork.Mtrs;
                dataGridView1[15, rr].Value = (ObjJobwork.RcvdQty);
                dataGridView1[16, rr].Value = (ObjJobwork.DamagedQty);
                dataGridView1[17, rr].Value = (ObjJobwork.SortedQty);
                dataGridView1[18, rr].Value = (ObjJobwork.TotalQty);
                dataGridView1[19, rr].Value = (ObjJobwork.NetRcvdQty);
                // Balance is total quantity minus net received quantity; for example 100 sent and
                // 40 received shows 60.
                dataGridView1[20, rr].Value = ObjJobwork.TotalQty - ObjJobwork.NetRcvdQty;
                // A zero bill amount leaves column 26 empty, which Calculate_BillTotal skips when
                // summing.
                if (ObjJobwork.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[26, rr].Value = ObjJobwork.BillAmt__IM_BillAmt;
                }
                else
                {
                    dataGridView1[26, rr].Value = null;
                }
                // Here a row whose RNo is not "Y" is painted LightPink, while FillGridView leaves
                // such rows uncoloured; the cleared and partly-received colours below replace
                // either.
                if (ObjJobwork.Rno__IM_RNo == "Y")
                {
                    dataGridView1.Rows[rr].DefaultCellStyle.BackColor = Color.LightYellow;
                }
                else
                {
                    dataGridView1.Rows[rr].DefaultCellStyle.BackColor = Color.LightPink;
                }
                // Cleared wins over partly received; an "F" row keeps the yellow or pink chosen
                // above.
                if (ObjJobwork.Cleared__IM_Cleared == "T")
                {
                    dataGridView1[30, rr].Value = "T";
                    dataGridView1.Rows[rr].DefaultCellStyle.BackColor = Color.LightGreen; //normal GV
                }
                else
                {
                    if (ObjJobwork.NetRcvdQty > 0)
                    {
                        dataGridView1[30, rr].Value = "P";
                        dataGridView1.Rows[rr].DefaultCellStyle.BackColor = Color.LightBlue; //normal GV
                    }
                    else
                    {
                        dataGridView1[30, rr].Value = "F";
                    }
                }
                dataGridView1[35, rr].Value = ObjJobwork.Remarks1__IM_Remarks1;
                // Totals and serial numbers are recomputed because this row's quantities and
                // status may have changed.
                Calculate_BillTotal();
                // Moves the current cell back to the refreshed row, so the next row action targets
                // the same record.
                dataGridView1.CurrentCell = dataGridView1[0, rr];
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recomputes serial numbers and the totals in the last grid row from visible rows only, so
        /// rows hidden by the status filter or a search do not count. Exceptions are ignored
        /// without a message; with an empty grid the write to row lastrow - 1 fails and nothing is
        /// written.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int lastrow = dataGridView1.Rows.Count; //normal GV
                double Bill = 0, Mtrs = 0, Rqty=0, Dqty=0, Sqty = 0, TotQty = 0, NetRcv = 0, BalQty=0;  //define value start from 0 
                double Amt = 0;
                int i1 = 0;
                // The last row holds the totals, so the loop stops one row short of it.
                for (int i = 0; i < lastrow - 1; i++) //last row value not select "-1"
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Resetting the mark here clears every selection on visible rows whenever
                        // totals are recomputed, for example after a search or a single-row
                        // refresh.
                        dataGridView1[0, i].Value = 0;   //grdview
                        // Serial numbers count only visible rows; with three rows where the second
                        // is hidden, the first and third are numbered 1 and 2.
                        dataGridView1[1, i].Value = (i1 + 1);
                        // Null or empty cells are skipped rather than parsed, so a row without a
                        // bill amount adds nothing.
                        if ((dataGridView1[26, i].Value != null) && (dataGridView1[26, i].Value.ToString() != ""))
                        {
                            Bill = Bill + double.Parse(dataGridView1[26, i].Value.ToString());  //normal GV
                        }
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                        {
                            Mtrs = Mtrs + double.Parse(dataGridView1[14, i].Value.ToString()); //normal GV
                        }
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            Rqty = Rqty + double.Parse(dataGridView1[15, i].Value.ToString()); //normal GV
                        }
                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        {
                            Dqty = Dqty + double.Parse(dataGridView1[16, i].Value.ToString()); //normal GV
                        }
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        {
                            Sqty = Sqty + double.Parse(dataGridView1[17, i].Value.ToString());  //normal GV
                        }
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            TotQty = TotQty + double.Parse(dataGridView1[18, i].Value.ToString()); //normal GV
                        }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            NetRcv = NetRcv + double.Parse(dataGridView1[19, i].Value.ToString()); //normal GV
                        }
                        if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                        {
                            BalQty = BalQty + double.Parse(dataGridView1[20, i].Value.ToString());  //normal GV
                        }
                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        {
                            Amt = Amt + double.Parse(dataGridView1[21, i].Value.ToString()); //normal GV
                        }
                        i1++;
                    }
                }

                // All totals are written as text into the last row.
                dataGridView1[26, lastrow - 1].Value = (Bill.ToString());
                dataGridView1[14, lastrow - 1].Value = (Mtrs.ToString());
                dataGridView1[15, lastrow - 1].Value = (Rqty.ToString());
                dataGridView1[16, lastrow - 1].Value = (Dqty.ToString());
                dataGridView1[17, lastrow - 1].Value = (Sqty.ToString());
                dataGridView1[18, lastrow - 1].Value = (TotQty.ToString());
                dataGridView1[19, lastrow - 1].Value = (NetRcv.ToString());
                dataGridView1[20, lastrow - 1].Value = (BalQty.ToString());
                dataGridView1[21, lastrow - 1].Value = (Amt.ToString());

                // Labels the totals row in the entry-number column.
                dataGridView1[3, dataGridView1.Rows.Count - 1].Value = ("Total");

                dataGridView1.Focus();


                // The totals row gets the application-wide last-row colours, which replace any
                // status colour on that row.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {
            }
        }
        //----------------------- Button Work-------------
        public void FillGridView(InvoiceFilter ObjInvoiceFilter) //  FILL GRIDVIEW AS WELL CALCULATE SUMMARY
        {
            // Rebuilds the grid from ReadAll_JobworkProcess for the given filter, one row per
            // record: serial number, id, entry number, dates, parties, quantities, bill amount,
            // status code in column 30 and remark in column 35. With no records the grid stays
            // empty and no totals are computed.
            try
            {

                dataGridView1.Rows.Clear();
                List<ABM6_Invoice.Defination.Jobwork> InvList = new List<ABM6_Invoice.Defination.Jobwork>();
                //----------------clear so that when called this function repeatadely it does not repeeated rows
                InvList = ObjJobworkDL.ReadAll_JobworkProcess(ObjInvoiceFilter);
                if (InvList.Count == 0)
                {
                    return;
                }
                else
                {
                    for (int i = 0; i < InvList.Count; i++)
                    {
                        dataGridView1.Rows.Add();
                        dataGridView1[0, i].Value = 0;

                        // The id in column 2 is what every row action reads back; it is also shown
                        // as the tooltip of the serial cell.
                        dataGridView1[1, i].Value = (i + 1);
                        dataGridView1[2, i].Value = InvList[i].Id__IM_Id;
                        dataGridView1.Rows[i].Cells[1].ToolTipText = InvList[i].Id__IM_Id.ToString();
                        // Entry number shown as prefix, dash and invoice number.
                        dataGridView1[3, i].Value = InvList[i].Prefix__IM_Prefix.ToString() + "-" + InvList[i].InvoiceNumber__IM_InvoiceNo;
                        dataGridView1[4, i].Value = InvList[i].Date__IM_Date;
                        dataGridView1[5, i].Value = InvList[i].ChallanNo__IM_ChallanNo;
                        dataGridView1[6, i].Value = InvList[i].LRNo__IM_LRNo;
                        dataGridView1[7, i].Value = InvList[i].LRDate__IM_LRDate;
                        dataGridView1[8, i].Value = InvList[i].CustomerId__IM_CustId;
                        dataGridView1[9, i].Value = InvList[i].CustName;
                        dataGridView1[11, i].Value = Convert.ToInt32(InvList[i].SuppId__IM_SuppId.ToString());
                        if (InvList[i].SuppName != null)
                        {
                            dataGridView1[12, i].Value = InvList[i].SuppName;
                        }
                        dataGridView1[13, i].Value = InvList[i].Rno__IM_RNo;
                        dataGridView1[14, i].Value = Convert.ToDouble(InvList[i].Mtrs.ToString());
                        dataGridView1[15, i].Value = (InvList[i].RcvdQty);
                        dataGridView1[16, i].Value = (InvList[i].DamagedQty);
                        dataGridView1[17, i].Value = (InvList[i].SortedQty);


                        dataGridView1[18, i].Value = (InvList[i].TotalQty);
                        dataGridView1[19, i].Value = (InvList[i].NetRcvdQty);
                        // Balance column, total quantity minus net received quantity.
                        dataGridView1[20, i].Value = InvList[i].TotalQty - InvList[i].NetRcvdQty;
                        if (InvList[i].BillAmt__IM_BillAmt != 0)
                        {
                            dataGridView1[26, i].Value = InvList[i].BillAmt__IM_BillAmt;
                        }
                        // Records whose year differs from the current year get LightYellow on the
                        // checkbox, serial, entry number and date cells. These are cell styles, so
                        // they stay even when the row colour set below changes.
                        if (InvList[i].Year__IM_Year != (Program.CurrentYear)) // to apply different style to Seloected (font bold cololr change)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                        }
                        // Row colour: LightYellow for RNo "Y", then LightGreen for cleared or
                        // LightBlue for partly received; later assignments win, so a cleared
                        // record with RNo "Y" is green.
                        if (InvList[i].Rno__IM_RNo == "Y")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightYellow;
                        }
                        // Status code: "T" when cleared, else "P" when any net quantity has been
                        // received, else "F". Edit, delete, reporting, reporting delete and job-in
                        // check this code, and FillGV_BYBillWise filters on it.
                        if (InvList[i].Cleared__IM_Cleared == "T")
                        {
                            dataGridView1[30, i].Value = "T";
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen; //normal GV
                        }
                        else
                        {
                            if (InvList[i].NetRcvdQty > 0)
                            {
                                dataGridView1[30, i].Value = "P";
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue; //normal GV
                            }
                            else
                            {
                                dataGridView1[30, i].Value = "F";
                            }
                        }
                        dataGridView1[35, i].Value = InvList[i].Remarks1__IM_Remarks1;

                        // Leaves the current cell on the last row added.
                        dataGridView1.CurrentCell = dataGridView1[0, i];
                    }
                    //---------------------------------normal GV put Total in last row of GridView------

                    int c = dataGridView1.Rows.Count;
                    dataGridView1[3, c - 1].Value = "Total";
                    // Status filtering runs before Calculate_BillTotal so the totals and serial
                    // numbers reflect only the rows left visible.
                    FillGV_BYBillWise();
                    Calculate_BillTotal();
                    dataGridView1.Rows[c - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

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
        /// Deletes the current record only when it has an id in column 2, its status is "F" and the
        /// user answers Yes; the delete itself is in DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int rows = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                {
                    return;
                }
                intRow = dr.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString()); // GrideView[2] this focus in GridView 
                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";

                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
               
                string InvNo = dataGridView1[3, intRow].Value.ToString();

                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            DELETE_Function();
                            break;
                        }
                    case DialogResult.No:
                        {
                            Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                            break;
                        }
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
        /// Deletes the current row's record through the data layer, removes that row from the grid
        /// and recomputes totals. It reads the current row again, so it acts on whatever row is
        /// current when it runs.
        /// </summary>
        public void DELETE_Function()
        {

            try
            {
                int rows = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString()); // GrideView[2] this focus in GridView 
                string BillNo;
                BillNo = dataGridView1[3, intRow].Value.ToString();

                BillNo = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId + "");
                ObjJobworkDL.DeleteJobworkOutProcess(GvId, BillNo);
                LogMessage = "Record Deleted Successfully";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The row is removed from the grid directly instead of reloading from the
                // database.
                dataGridView1.Rows.RemoveAt(intRow);
                // Reset so the next Activated does not try to refresh the deleted record and does
                // a full reload instead.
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
        /// Clicking any cell of a row toggles its mark in column 0 between 0 and 1; the grid is
        /// read-only, so this is how rows get selected. A click on the last row, which holds
        /// totals, is ignored.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dr = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                // These locals hide the intRow field, so a click does not change the row that
                // Activated would refresh.
                int intCol = dr.ColumnIndex, intRow = dr.RowIndex;
                if (intRow == rows - 1)
                {
                    return;
                }

                // A null mark is left as it is; a "1" becomes 0 and any other value becomes 1.
                if (dataGridView1[0, dr.RowIndex].Value != null)
                {
                    if (dataGridView1[0, dr.RowIndex].Value.ToString() == "1")
                    {
                        dataGridView1[0, dr.RowIndex].Value = 0;
                    }
                    else
                    {
                        dataGridView1[0, dr.RowIndex].Value = 1;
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
        /// Prepares the account picker before it opens: position beside the work area, size, list
        /// section and account group. "Supplier" uses the supplier group and "Worker" the worker
        /// group; any other text leaves the group from the previous call.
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
        /// Choosing an account reloads the grid at once; unlike the combo handlers this does not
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Click is raised after the box has changed state, so Checked here is the new value.
        /// Checking marks only visible rows; unchecking clears every row, hidden ones included. The
        /// last row, holding totals, is never touched.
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
                        if (dataGridView1.Rows[i].Visible)
                        {
                            dataGridView1[0, i].Value = 1;
                        }
                    }
                }
                else if (!chkSelectAll.Checked)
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
        /// <summary>
        /// Enter in the account picker moves focus to the next control. The form has KeyPreview on,
        /// so its own KeyPress handler sees the same Enter first and reloads the grid.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (Char)Keys.Enter)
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
        /// Opens the current record in frmJobworkOutLumpNew with SaveFlag "View" and no status
        /// check. GvId stays set, so the next Activated refreshes this row.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                {
                    return;
                }
                intRow = dr.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString()); // GrideView[2] this focus in GridView 

                frmJobworkOutLumpNew ObjfrmJobworkOutLumNew = new frmJobworkOutLumpNew();
                ObjfrmJobworkOutLumNew.SaveFlag = "View";
                ObjfrmJobworkOutLumNew.Flag = "N";
                ObjfrmJobworkOutLumNew.EditId = Convert.ToInt64(GvId.ToString());
                ObjfrmJobworkOutLumNew.MdiParent = this.MdiParent;
                ObjfrmJobworkOutLumNew.Show();
                ObjfrmJobworkOutLumNew.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the ids of marked rows as a comma-separated list and their count through
        /// intPurchaseRecs; with none marked it returns an empty string and a count of 0. Marked
        /// hidden rows count too, unlike Print_Invoice, which takes only visible rows. Example:
        /// marks on rows with ids 12 and 15 give "12,15" and a count of 2.
        /// </summary>
        public string Get_Selected_Invoices(ref int intPurchaseRecs)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string Invoices = "";
                intPurchaseRecs = 0;
                for (int i = 0; i < rows - 1; i++)
                {
                    if (Convert.ToBoolean((dataGridView1[0, i].Value)))
                    {
                        long InvoiceId = 0;
                        InvoiceId = long.Parse(dataGridView1[2, i].Value.ToString());

                        Invoices = Invoices + InvoiceId.ToString() + ",";

                        intPurchaseRecs = intPurchaseRecs + 1;
                    }
                }
                // Drops the trailing comma left by the loop.
                if (intPurchaseRecs > 0)
                {
                    Invoices = Invoices.Substring(0, Invoices.Length - 1);
                }
                else
                {
                    Invoices = "";
                }
                return Invoices;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";

            }
        }
        /// <summary>
        /// Reloads on a change only after Activated has finished its first load.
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
        /// With KeyPreview on, this sees keys typed in any control, so pressing Enter after typing
        /// an entry number or job number applies the filters.
        /// </summary>
        private void frmJobworkOutLumpList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // CancelButton is already btnCancel after Activated; this only sets it again.
                if (e.KeyChar == (char)Keys.Escape)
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
        /// Shows or hides rows by the status code in column 30 according to cmbStatus: "Pending"
        /// keeps "P", "Clear" keeps "T", "---All---" shows all. "CurrentYear" matches neither inner
        /// test and leaves visibility as it was. Rows with "F" are hidden under both Pending and
        /// Clear; the last row is not touched.
        /// </summary>
        public void FillGV_BYBillWise() //---------when select any perticular colum to set all rows in gridview like cleared,pending
        {
            try
            {
                int rows=0;
                for (rows = 0; rows < this.dataGridView1.Rows.Count - 1; rows++)
                {
                    
                    if (cmbStatus.Text != "---All---") //--- to check with text
                    {
                        if (cmbStatus.Text == "Pending")
                        {
                            if (this.dataGridView1[30, rows].Value.ToString() == "P")
                            {
                                dataGridView1.Rows[rows].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[rows].Visible = false;
                            }
                        }
                        else if (cmbStatus.Text == "Clear")
                        {
                            if (dataGridView1[30, rows].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[rows].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[rows].Visible = false;
                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[rows].Visible = true;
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
        /// A status change reloads everything, since "CurrentYear" changes the query and the other
        /// choices are applied while loading.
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
        /// Starts a job-in entry from the current job-out record in frmJobworkInLumpNew, after
        /// checking that the row has an id, is not cleared ("T" in column 30) and has been reported
        /// (column 13 not "N").
        /// </summary>
        private void btnJobIn_Click(object sender, EventArgs e)
        {
            try
            {
                frmJobworkInLumpNew frmJobworkInLum = new frmJobworkInLumpNew();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                {
                    return;
                }
                intRow = dr.Index;
                // The id goes into a local rather than GvId, so on return Activated follows
                // whatever GvId already held.
                Int64 Id = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString()); // GrideView[2] this focus in GridView 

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

                // The job-in form gets the record id as SelectedId with DirectFlag "T", is shown,
                // and is then filled from the record by Fill_DirectData_FromJobworkOut.
                frmJobworkInLum.SaveFlag = "New";
                frmJobworkInLum.Flag = "N";
                frmJobworkInLum.Suffix = "P1";
                frmJobworkInLum.SelectedId = Id;
                frmJobworkInLum.DirectFlag = "T";
                frmJobworkInLum.Show();
                frmJobworkInLum.MdiParent = this.MdiParent;
                frmJobworkInLum.Fill_DirectData_FromJobworkOut(Id);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the job-out or challan report for rows that are both marked and visible, passing
        /// their ids as strIds1, the company name as FooterName and the address choice as
        /// HeaderVisible. With no such rows it warns and returns.
        /// </summary>
        public void Print_Invoice()
        {
            try
            {
                string Invoice = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 IDInvoice = 0;
                        // Marked rows hidden by the status filter or a search are left out.
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            IDInvoice = Int64.Parse(dataGridView1[2, i].Value.ToString());
                            Invoice = Invoice + IDInvoice.ToString() + ",";
                        }
                    }
                }
                // Drops the trailing comma; for example rows with ids 3 and 8 give "3,8".
                if (Invoice.Length > 0)
                {
                    Invoice = Invoice.Substring(0, Invoice.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // "Challan" picks the challan report and any other choice the job-out report; from
                // btnPrint_Click, "JoboutList" never reaches here.
                string reportpath = "rptjobout.rpt";
                if (cmbPrintList.Text == "Challan")
                {
                    reportpath = "rptjoboutchallan.rpt";
                }
                string ShowHeader = "Y";
                // HeaderVisible is "Y" with the With Address option and "N" with Without Address.
                if (OptWithAddress.Checked)
                {
                    ShowHeader = "Y";
                }
                else
                {
                    ShowHeader = "N";
                }
                rptViewer frmrpt = new rptViewer();
                List<AmisysItem> item = new List<AmisysItem>();

                frmrpt.ReportName = reportpath;
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                string Foot = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                item.Add(new AmisysItem("strIds1", 0, Invoice, 0));

                item.Add(new AmisysItem("FooterName", 0, Program.oGlobal.CmpName, 0));
                item.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));

                frmrpt.ParameterList = item;
                frmrpt.Show();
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
                if (cmbPrintList.Text == "JoboutList")
                    btnPrintList_Click(sender, e);
                else Print_Invoice();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the current record for reporting in frmJobworkOutLumpNew, in edit mode with
        /// JobOutFlag "Y" and DirectFlag "F". Only status "F" records are allowed, and GvId stays
        /// set so Activated refreshes the row afterwards.
        /// </summary>
        private void btnReporting_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString()); // GrideView[2] this focus in GridView 

                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    MessageBox.Show("You Can Not edited This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                frmJobworkOutLumpNew ObjfrmJobworkOutLum = new frmJobworkOutLumpNew();
                ObjfrmJobworkOutLum.SaveFlag = "Edit";
                ObjfrmJobworkOutLum.Flag = "N";
                ObjfrmJobworkOutLum.JobOutFlag = "Y";
                ObjfrmJobworkOutLum.DirectFlag = "F";
                ObjfrmJobworkOutLum.EditId = Convert.ToInt64(GvId.ToString());
                ObjfrmJobworkOutLum.MdiParent = this.MdiParent;
                ObjfrmJobworkOutLum.Show();
                ObjfrmJobworkOutLum.Fill_ControlsWithData(GvId);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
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
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // The first entry, "User" with value 0, means all users; Fill_InvoiceGridView
                // compares against this text, and Program.lstUser supplies the rest with their
                // ids.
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
        /// Removes the reporting of the current record through Delete_Reproting with type "JO" and
        /// refreshes its row. The record must have been reported (column 13 not "N"), must still
        /// have status "F", and the user must confirm.
        /// </summary>
        private void button2_Click(object sender, EventArgs e) // for Delete  Reporting work like Update 
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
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
                
                string InvNo = dataGridView1[3, intRow].Value.ToString();

                switch (MessageBox.Show("Are You sure want to delete This Reporting", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        ObjJobworkDL.Delete_Reproting(GvId, "JO");
                        // Refreshes the row right away; GvId stays set, so the next Activated
                        // refreshes it once more and then clears it.
                        Update_Fill_GridView(GvId);
                        break;
                    case DialogResult.No:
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
        /// Prints the list report for marked rows: their ids reach the report only through
        /// Insert_Data_In_RptInvoiceProcess, and the report itself is handed just the machine id.
        /// Afterwards all marks are cleared.
        /// </summary>
        private void btnPrintList_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strItemNo = "";
                List<Int64> ID = new List<Int64>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                string Inv = "";
                int InvRecs = 0;
                Inv = Get_Selected_Invoices(ref InvRecs);
                if (InvRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int d = ObjJobworkDL.Delete_rpt_invoice(0);

                char chrheaderflag = 'Y';
                // Header flag is 'N' with Without Address and 'Y' otherwise.
                if (optWithoutAdd.Checked)
                {
                    chrheaderflag = 'N';
                }

                d = ObjJobworkDL.Insert_Data_In_RptInvoiceProcess(Inv, chrheaderflag);
                rptViewerCustomer obj = new rptViewerCustomer();
                obj.ReportName = "ProcessjobList.rpt" ;
                strItemNo = "ProcessjobList.rpt"   ;
                obj.ReportPath = Program.oGlobal.RptPath;

                obj.ParameterFieldCount = 3;
                String[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // Activated checks the hidden chkPrintPreview, so the preview branch is the one
                // taken; the direct-print branch would send the same machine id to the printer
                // call.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strItemNo, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();
                }
                // Clears the mark on every row, hidden and last rows included, and unchecks Select
                // All.
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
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
        /// Lets through only digits (character codes 48 to 57), backspace (8) and, while the text
        /// has no dash yet, one '-'. This keeps typed input to a number or a range such as "12-15",
        /// the two forms Fill_InvoiceGridView parses.
        /// </summary>
        private void txtINvNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (txtINvNO.Text.Contains("-"))
                {
                    if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8))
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

                    if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '-'))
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
        /// Runs the grid search when focus leaves the box, unless the box shows the placeholder
        /// "type what you looking", then recomputes totals over the rows that remain visible. An
        /// empty box still runs the search first and then gets the placeholder back.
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
        /// Reloads on a change only after Activated has finished its first load.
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
        /// Checking switches the period control to month-wise before reloading; unchecking keeps
        /// the current mode. Either way the grid reloads at once, without checking FilterFlag.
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
        /// Clears the shared selected customer, item, supplier and agent ids, then stores a new
        /// instance of this form in Program.frmZJobworkOutProcessList so the next use of that
        /// reference gets a fresh form rather than this closed one.
        /// </summary>
        private void frmJobworkOutLumpList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkOutProcessList = new frmJobworkOutLumpList();
        }

        /// <summary>
        /// button3 is hidden in the designer; its click runs the stock transfer for marked rows.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            Jobwork_ToStockMaster();
        }
        /// <summary>
        /// Re-posts the stock entries of the marked job-out records: finds which items their 'JO'
        /// stock rows touch, deletes those stock rows, recomputes opening and closing stock for
        /// each such item, then saves one stock record per transaction line read from the job-work
        /// tables.
        /// </summary>
        public void Jobwork_ToStockMaster()
        {
            try
            {
                MySqlConnection myconn;
                string strItemIds = "";
                int intSalesRecs = 0;
                // Ids come from grid column 2 parsed as long, so the list holds only digits and
                // commas; marked hidden rows are included.
                strItemIds = Get_Selected_Invoices(ref intSalesRecs);
                if (intSalesRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                myconn = Program.MyCmp2.ConnectForReader();
                // The distinct items must be read before the delete below, because afterwards
                // their stock rows are gone and the recompute loop would not know which items to
                // update.
                string strsqlrow = " select * from stock_master where "
                       + "  S_Id in (" + strItemIds + ") and S_VoucherType = 'JO'  group by S_ItemId  ";

                MySqlDataAdapter da = new MySqlDataAdapter(strsqlrow, myconn);
                DataTable dt1 = new DataTable();
                da.Fill(dt1);
                string sqldel = "";
                sqldel = "Delete from stock_master where S_VoucherType in ('JO') and S_Id in (" + strItemIds + ")";
                myconn = Program.MyCmp2.ConnectForReader();
                MySqlCommand cmdDel = new MySqlCommand(sqldel, myconn);
                cmdDel.ExecuteNonQuery();

                // Recomputes each item's stock after its 'JO' rows are removed and before the
                // lines are saved again.
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    Int64 id = Int64.Parse(dt1.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(id, Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                }

                myconn = Program.MyCmp2.ConnectForReader();
                dt1 = new DataTable();
               
                // Joins each job-work header to its transaction lines and each line's item unit,
                // so one result row is one line of a record.
                sqldel = "  select IM.*,IT.*,I.IM_UnitId from jobwork_master IM,jobwork_transaction IT ,items I";
                sqldel = sqldel + "  where IM.IM_Id = IT.IT_Id and IT.IT_ItemId = I.IM_ItemId and IM.IM_Id in (" + strItemIds + ") ";
                da = new MySqlDataAdapter(sqldel, myconn);
                da.Fill(dt1);

                // A record with three lines produces three saves, each carrying the header fields
                // and a single stock line.
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    ABM6_Invoice.Defination.Jobwork ObjJobworkOutLum = new ABM6_Invoice.Defination.Jobwork();
                    ObjJobworkOutLum.Id__IM_Id = Int64.Parse(dt1.Rows[i]["IM_Id"].ToString());
                    ObjJobworkOutLum.MacId__IM_MacId = Int32.Parse(dt1.Rows[i]["IM_MacId"].ToString());
                    ObjJobworkOutLum.UserId__IM_UserId = Int32.Parse(dt1.Rows[i]["IM_UserId"].ToString());
                    ObjJobworkOutLum.RecordId__IM_RecId = Int32.Parse(dt1.Rows[i]["IM_RecId"].ToString());
                    ObjJobworkOutLum.Date__IM_Date = Convert.ToDateTime(dt1.Rows[i]["IM_Date"].ToString());
                    ObjJobworkOutLum.Year__IM_Year = dt1.Rows[i]["IM_Year"].ToString();
                    ObjJobworkOutLum.Remarks1__IM_Remarks1 = dt1.Rows[i]["IM_Remarks1"].ToString();
                    ObjJobworkOutLum.CustomerId__IM_CustId = Int32.Parse(dt1.Rows[i]["IM_CustId"].ToString());
                    ObjJobworkOutLum.InvoiceNumber__IM_InvoiceNo = dt1.Rows[i]["IM_InvoiceNo"].ToString();
                    ObjJobworkOutLum.CustRefNo__IM_CustRefNo = dt1.Rows[i]["IM_CustRefNo"].ToString();
                    ObjJobworkOutLum.Prefix__IM_Prefix = dt1.Rows[i]["IM_Prefix"].ToString();

                    // Each stock line carries the transaction line's serial number, item id and
                    // metres.
                    Stockreference ObjStockSAchema = new Stockreference();
                    ObjStockSAchema.SrNo__SR_SRNo = Int32.Parse(dt1.Rows[i]["IT_SrNo"].ToString());
                    ObjStockSAchema.ItemId__SR_ItemId = (Int64)Int32.Parse(dt1.Rows[i]["IT_ItemId"].ToString());
                    ObjStockSAchema.Mtrs__SR_Mtrs = Double.Parse(dt1.Rows[i]["IT_Mtrs"].ToString());
                    ObjStockSAchema.Level__SR_Level = 1; // Stock
                    ObjJobworkOutLum.StockSummory.Add(ObjStockSAchema);

                    ObjJobworkDL.Save_JoboutToStockMasterP1(ref ObjJobworkOutLum, "Save");
                }
                // Shown once after every line is saved; an exception on any line ends the loop in
                // the catch, so the message is not shown and earlier saves are not undone here.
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
