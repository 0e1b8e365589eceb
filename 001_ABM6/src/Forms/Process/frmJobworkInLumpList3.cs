/*
 * Lists jobwork records in a grid and launches edit, view, delete, print, billing and process
 * forms for the chosen rows. The grid can be filtered by period, account, invoice-number range,
 * entering user and clear or pending status. Activated does the setup: it fills the combo boxes
 * and columns, sets the period and loads the grid once. Fill_InvoiceGridView copies the controls
 * into ObjInvoiceFilter and hands it to FillGridView, which rebuilds the rows, hides them by
 * status and totals them. The grid is the shared state: column 0 holds the 0/1 selection mark,
 * column 2 the record Id, column 30 the "T", "P" or "F" status, and the last row the totals.
 */
#region<<< USING >>>
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Drawing;
using System.Linq;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Reference.DataLayer;
using ABM6_Account;
using ABM6_Account.DataLayer;
using ABM6_Account.Defination;

#endregion
namespace ABM_6.Forms.Process
{
    using Account = ABM6_Account.Account;
    public partial class frmJobworkInLumpList3 : Form
    {
        public frmJobworkInLumpList3()
        {
            InitializeComponent();
        }

        #region<<*Declaration ~ Variables*>>
        #region <<Variables>>
        //Variables
        public string FilterFlag = "F";
        /// <summary>
        /// Set to "T" by btnProcess2_Click once it has opened the process form.
        /// </summary>
        public string DirectFlag = "F";
        public long InvoiceId;
        /// <summary>
        /// Id from grid column 2 of the row last used by edit, view, delete or process. A value
        /// above zero tells the next Activated to reload the grid instead of rebuilding the whole
        /// form, and that path sets it back to 0.
        /// </summary>
        public long GvId;
        public String UpdateFlag;
        public int UpdateId;
        /// <summary>
        /// Grid index of that same row. Update_Fill_GridView writes into this row, so it must still
        /// point at the row whose Id that method is given.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        /// <summary>
        /// Text of the last error or user message; every catch block builds it in the same "Err ~
        /// form ~ method() : message Source : source" shape before showing and logging it.
        /// </summary>
        string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        //Class Objects
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// A single data-layer object, built from Program.MyCmp2 and Program.oGlobal when the form
        /// is constructed. Every read, delete and report-table write on this form goes through it.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        #endregion
        #region <<Functions>>

        #endregion
        /// <summary>
        /// The one checkbox column instance that AddColumns puts back at index 0 after each
        /// Columns.Clear. Its cells hold the 0/1 selection mark that the click, select-all, print
        /// and billing code read with Convert.ToBoolean.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        #endregion
        #region<<*event ~ frmJobworkList_Load*>>
        /// <summary>
        /// Only applies the theme and the user-rights status; no data is loaded here. Activated
        /// repeats both steps on every activation and does the actual loading.
        /// </summary>
        private void frmJobworkInLumpList3_Load(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        
        #region<<*event ~ frmJobworkList_Load*>>
        
        /// <summary>
        /// Loads cmbsales from ReadAccountAll, keyed by Program.oGlobal.Process1InAcc, and selects
        /// the account whose Id equals that same value. The selected item's Text2 later becomes the
        /// filter's InvType, the suffix given to the delete call and the account id for printing.
        /// The grid reload and those buttons therefore depend on an item being selected here.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                // Clearing first keeps Items[i] in step with lstSales[i], which the Text
                // assignment in the loop relies on to pick the matching item.
                cmbsales.Items.Clear();
                string Sales = "0";
                Sales = Program.oGlobal.Process1InAcc.ToString();
                List<Account> lstSales = new List<Account>();
                lstSales = Program.ObjAccountDL.ReadAccountAll(Sales.ToString());
                if (lstSales.Count > 0)
                {
                    for (int i = 0; i < lstSales.Count; i++)
                    {
                        
                        cmbsales.Items.Add(new AmisysItem(lstSales[i].Name__AM_AccName.ToString(), lstSales[i].Id__AM_AccId, lstSales[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        if (lstSales[i].Id__AM_AccId.ToString() == Sales)
                        {
                            // cmbsales is a DropDownList, so assigning Text selects the matching
                            // item and raises SelectedIndexChanged. During the Activated setup
                            // FilterFlag is "F", so that handler does not reload the grid. If no
                            // account Id matches, no item is selected.
                            cmbsales.Text = cmbsales.Items[i].ToString();
                        }
                    }
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Runs every time the form becomes active, so it is both the first-time setup and the
        /// return point from the forms this list opens. A positive GvId, left by edit, view, delete
        /// or process, means a child form was used: the grid is reloaded with the current filter
        /// and the markers are cleared. Otherwise the whole form is rebuilt, which resets the
        /// period, the combo boxes, the status filter and the columns.
        /// </summary>
        private void frmJobworkInLumpList3_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Example: after btnEdit_Click on the record with Id 57, GvId is 57. The next
                // activation takes this branch, reloads the grid and sets intRow and GvId back to
                // 0, so the activation after that rebuilds the form.
                if (intRow >= 0 && GvId > 0)
                {
                    Fill_InvoiceGridView();
                    intRow = 0;
                    GvId = 0;
                    return;
                }
                else
                {
                    // FilterFlag "F" stops the cmbsales, cmbStatus and CmbUser change handlers
                    // from reloading while the assignments below set their Text. It goes back to
                    // "T" only after the single Fill_InvoiceGridView call at the end of this
                    // branch.
                    FilterFlag = "F";
                    
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Worker");
                    cmbFilter.Items.Add("Supplier");
                    // Changing cmbFilter does nothing by itself. Its text decides which account
                    // group alstFilter_ShowList offers, and it is sent as FilterAccType on the
                    // next reload.
                    cmbFilter.Text = cmbFilter.Items[0].ToString();
                    cmbStatus.Items.Clear();
                    cmbStatus.Items.Add("---All---");
                    cmbStatus.Items.Add("Clear");
                    cmbStatus.Items.Add("Pending");
                    // Fill_ComboUser also selects the "User" placeholder, so the first load is not
                    // limited to one user.
                    Fill_ComboUser();
                    cmbStatus.Text = cmbStatus.Items[0].ToString();
                    this.CancelButton = btnCancel;
                    // AddColumns clears rows and columns before laying out the grid again, so it
                    // has to run before the Fill_InvoiceGridView call below.
                    AddColumns();
                    // DATEWISE, with FromDate set to the first of the current month and ToDate set
                    // to now, makes the default range month-to-date.
                    amPeriod.Period = "DATEWISE";
                    string str_Month = DateTime.Now.Month.ToString();
                    string str_Year = DateTime.Now.Year.ToString();
                    // Builds the first day of the current month in day/month/year order, for
                    // example "01/7/2024". It is read with that fixed day/month/year pattern,
                    // independent of the machine's culture.
                    string dat_TDate = "01/" + str_Month + "/" + str_Year;
                    amPeriod.FromDate = DateTime.ParseExact(dat_TDate, "dd/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    amPeriod.ToDate = DateTime.Now;
                    // chkPrintPreview is hidden by InitializeComponent, so this assignment fixes
                    // btnPrint_Click on the preview path.
                    chkPrintPreview.Checked = true;
                    // Has to run before Fill_InvoiceGridView, which casts cmbsales.SelectedItem to
                    // read its Text2.
                    fill_comboSales();
                    Fill_InvoiceGridView();
                    // From here on, changing the user, the status or cmbsales reloads the grid
                    // straight away.
                    FilterFlag = "T";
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
        #endregion

        #region<<*event ~ Fill_InvoiceGridView & ~ Fill_SaleInvoiceGridView*>>
        /// <summary>
        /// Copies the on-screen filters into the shared ObjInvoiceFilter and passes it to
        /// FillGridView. A failure while reading the controls is caught before FillGridView runs,
        /// so the grid keeps its previous rows. Examples are a non-numeric range bound or no item
        /// selected in cmbsales.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
               string strInvNo = "";
                long CustId = 0; 
                // The "User" placeholder added by Fill_ComboUser stands for all users and sends 0.
                // Any other item sends its Value.
                if (CmbUser.Text != "User")
                {
                    
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    
                    ObjInvoiceFilter.UserId = 0;
                }
                DateTime StartDate = amPeriod.FromDate;
                strSDate = StartDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = StartDate;
                DateTime EndDate = amPeriod.ToDate;
                strEDate = EndDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = EndDate;
                ObjInvoiceFilter.SalesId = 0;
                string strbilno1 = "0";
                string strbilno2 = "0";
                if (txtINvNO.Text.ToString() != "")
                {
                    string strbiilno = txtINvNO.Text.ToString();
                    // Range parsing examples: "12-20" gives 12 and 20. "-20" leaves the start at
                    // "0", which gives 0 to 20. "12-" leaves the end at "0", and the swap below
                    // turns that into 0 to 12.
                    if (strbiilno.Contains("-"))
                    {
                        int Mylen = strbiilno.Length;
                        int IndxIndex = strbiilno.IndexOf("-");
                        if (IndxIndex > 0)
                            strbilno1 = strbiilno.Substring(0, IndxIndex);
                        if (Mylen != IndxIndex + 1)
                            strbilno2 = strbiilno.Substring(IndxIndex + 1);

                        string tmp = "";
                        // Reversed input such as "20-12" is swapped here, so the start bound is
                        // never above the end bound.
                        if (long.Parse(strbilno1) > int.Parse(strbilno2))
                        {
                            tmp = strbilno1;
                            strbilno1 = strbilno2;
                            strbilno2 = tmp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        // Each numeric bound is converted by GetInvoiceNumber before it goes into
                        // the filter. InvoiceNo also keeps the raw text as typed.
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strbilno1));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strbilno2));


                    }

                    else
                    {
                        // A single number searches a one-value range; for example, "15" gives 15
                        // to 15.
                        strbilno1 = txtINvNO.Text;
                        strbilno2 = txtINvNO.Text;
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strbilno1));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strbilno2));
                    }
                }
                else
                {
                    strInvNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvNo;
                }
                // "P3" is the same suffix that btnEdit_Click and btnView_Click hand to the detail
                // form.
                ObjInvoiceFilter.Suffix = "P3";
                string FilterType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = FilterType;
                // The account picked in alstFilter. SelId starts at 0, as InitializeComponent sets
                // it, until an account is picked.
                CustId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = CustId;
                // Throws if cmbsales has no selected item; the catch then reports the error and
                // the grid is left as it was.
                ObjInvoiceFilter.InvType = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();
                ObjInvoiceFilter.LRNo = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;               
                ObjInvoiceFilter.TransportName = "";
                // The "Show LastYear Record" box is sent as "T" or "F".
                if (chkshowLastyer.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                // The month name and month id come from amPeriod, alongside FromDate and ToDate
                // above.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                // Process1InAcc is the same value fill_comboSales uses to load and select
                // cmbsales.
                ObjInvoiceFilter.SalesId = Program.oGlobal.Process1InAcc;
                ObjInvoiceFilter.CustRefNo = txtcustrefno.Text;
                // The rows are about to be rebuilt with every mark at 0, so select-all is unticked
                // to match.
                chkSelectAll.Checked = false;
                FillGridView(ObjInvoiceFilter);

                
                
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        
        #region<<*event-function ~ AddColumns*>>
        /// <summary>
        /// Resets the grid layout. It clears rows and columns, puts Ochk at index 0, then has
        /// AmiGridView.SetGridViewList lay out "JobworkInLumplist". The rest of the form reads and
        /// writes cells by index up to 35, so that layout must supply those columns in that order
        /// after the checkbox column.
        /// </summary>
        public void AddColumns()
        {
            try
            {
              
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.Columns.Add(Ochk);

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("JobworkInLumplist", ref dataGridView1);
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region<<*event ~* SetGv *~>>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region<<*event ~ btnEdit_Click*>>
        
        /// <summary>
        /// Opens the selected record in frmJobworkInLumpNew in Edit mode, but only for rows whose
        /// status is "F". GvId and intRow are stored before the status check, so even a refused
        /// edit makes the next activation reload the grid instead of rebuilding the form.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            long suppid = 0;

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int trwcount = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // No Id in column 2 means there is nothing to open. With an empty grid CurrentRow
                // is null, and the exception from dr.Index is reported by the catch.
                if (dataGridView1[2, dr.Index].Value == null)
                {
                    return;
                }
                intRow = dr.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                // Column 31 holds the RefId that FillGridView wrote; it is passed as the second
                // argument of Fill_ControlsWithData.
                suppid = Convert.ToInt64(dataGridView1[31, intRow].Value.ToString());
                // Rows marked "T" or "P" are refused; only "F" rows reach the edit form.
                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    MessageBox.Show("You Can Not edited This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string invno = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invno);
                frmJobworkInLumpNew ofrmJobworkIn = new frmJobworkInLumpNew();
                ofrmJobworkIn.SaveFlag = "Edit";
                ofrmJobworkIn.Flag = "N";
                ofrmJobworkIn.ItemId = Convert.ToInt64(GvId.ToString());
                ofrmJobworkIn.Suffix = "P3";
                ofrmJobworkIn.MdiParent = MdiParent;
                // Show comes before Fill_ControlsWithData, so the new form has loaded before its
                // controls are filled with the record.
                ofrmJobworkIn.Show();
                ofrmJobworkIn.Fill_ControlsWithData(GvId, suppid);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
       
        #region<<*event ~ btnCancel_Click*>>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region<<*event ~ Update_Fill_GridView *>>
        /// <summary>
        /// Re-reads one record by Id with Read_JobworkInNewProcess and rewrites its cells in row
        /// intRow without reloading the whole grid. It then recomputes the totals. The caller must
        /// leave intRow on the row holding that Id, or another row's cells are overwritten.
        /// </summary>
        public void Update_Fill_GridView(long Id)
        {
            try
            {
                int trcount = intRow;
                Jobwork ObjJobwork = new Jobwork();
                ObjJobwork = ObjJobworkDL.Read_JobworkInNewProcess(Id, 0);
                dataGridView1[3, trcount].Value = ObjJobwork.Prefix__IM_Prefix.ToString() + "-" + ObjJobwork.InvoiceNumber__IM_InvoiceNo;
                dataGridView1[4, trcount].Value = ObjJobwork.Date__IM_Date;
                dataGridView1[5, trcount].Value = ObjJobwork.CustRefNo__IM_CustRefNo;
                dataGridView1[6, trcount].Value = ObjJobwork.LRNo__IM_LRNo;
                dataGridView1[7, trcount].Value = ObjJobwork.LRDate__IM_LRDate;
                dataGridView1[8, trcount].Value = ObjJobwork.CustomerId__IM_CustId;
                dataGridView1[9, trcount].Value = ObjJobwork.CustName;
                dataGridView1[11, trcount].Value = Convert.ToInt32(ObjJobwork.SuppId__IM_SuppId.ToString());
                dataGridView1[12, trcount].Value = ObjJobwork.SuppName;

                dataGridView1[14, trcount].Value = ObjJobwork.Mtrs;
                dataGridView1[15, trcount].Value = ObjJobwork.RcvdQty;
                dataGridView1[16, trcount].Value = ObjJobwork.DamagedQty;
                dataGridView1[17, trcount].Value = ObjJobwork.SortedQty;
                dataGridView1[18, trcount].Value = ObjJobwork.TotalQty;

                // A zero bill amount leaves column 26 as it was. Otherwise the stored amount
                // replaces it.
                if (ObjJobwork.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[26, trcount].Value = ObjJobwork.BillAmt__IM_BillAmt;
                }

                dataGridView1[14, trcount].Value = ObjJobwork.WorkingQty;
                dataGridView1[15, trcount].Value = ObjJobwork.InvQty;
                dataGridView1[16, trcount].Value = ObjJobwork.Shrinkage;
                dataGridView1[17, trcount].Value = ObjJobwork.ShrinkagePer;
                dataGridView1[18, trcount].Value = ObjJobwork.FoldQty;

                // Status rule for the refreshed row: if Cleared is "T", the row gets "T" and light
                // green. Otherwise it gets "P" and light blue when NetRcvdQty is above zero, or
                // "F" when it is not.
                if (ObjJobwork.Cleared__IM_Cleared == "T")
                {
                    dataGridView1[30, trcount].Value = "T";
                    dataGridView1.Rows[trcount].DefaultCellStyle.BackColor = Color.LightGreen;
                }
                else
                {
                    // A "P" row cannot be edited or deleted. It appears only under "---All---",
                    // because FillGV_BYBillWise keeps "F" rows for Pending and "T" rows for Clear.
                    if (ObjJobwork.NetRcvdQty > 0)
                    {
                        dataGridView1[30, trcount].Value = "P";
                        dataGridView1.Rows[trcount].DefaultCellStyle.BackColor = Color.LightBlue;
                    }
                    else
                    {
                        dataGridView1[30, trcount].Value = "F";
                    }
                }
                
                dataGridView1[35, trcount].Value = ObjJobwork.Remarks1__IM_Remarks1;
                dataGridView1[31, trcount].Value = ObjJobwork.RefId__IM_RefId;
                // Totals are recomputed after the rewrite so the last row reflects the new
                // quantities and amount.
                Calculate_BillTotal();
                // Leaves the current cell on the refreshed row, so the edit and delete buttons act
                // on it next.
                dataGridView1.CurrentCell = dataGridView1[1, trcount];
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        
        #region<<*event ~ FillGV_BYBillWise *>>
        /// <summary>
        /// Recomputes the total row from the visible rows only. It walks every row but the last,
        /// skips hidden ones, clears their selection mark and renumbers column 1. It sums columns
        /// 14 to 21 and 26, and writes the sums into the last row. Hiding rows first, as
        /// FillGridView does, makes the totals and serials follow the status filter or a search.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int trcnt = dataGridView1.Rows.Count;
                double BillTot = 0.00;
                double tgTot = 0.00;
                double totqty = 0.00;
                double damTot = 0.00;
                double wghtingTot = 0.00;
                double foldTot = 0.00;
                double redTot = 0.00;
                double otherTot = 0.00;
                double intamtTot = 0.00;
                int RecordCount = 0;

                // trcnt - 1 keeps the total row itself out of the sums.
                for (int i = 0; i < trcnt-1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Every visible row is unticked here, so re-totalling after a search or a
                        // delete also clears the current selection.
                        dataGridView1[0, i].Value = 0;
                        // Serials count visible rows only. If the grid rows at indexes 0, 2 and 3
                        // are visible, they get 1, 2 and 3.
                        dataGridView1[1, i].Value = RecordCount + 1;

                        // Empty cells are skipped. This includes column 26 of rows whose bill
                        // amount was zero, which FillGridView leaves blank.
                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                        {
                            BillTot = BillTot + double.Parse(dataGridView1[26, i].Value.ToString());
                        }
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                        {
                            totqty = totqty + double.Parse(dataGridView1[14, i].Value.ToString());
                        }
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            redTot = redTot + double.Parse(dataGridView1[15, i].Value.ToString());
                        }
                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        {
                            damTot = damTot + double.Parse(dataGridView1[16, i].Value.ToString());
                        }
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        {
                            wghtingTot = wghtingTot + double.Parse(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            tgTot = tgTot + double.Parse(dataGridView1[18, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            foldTot = foldTot + double.Parse(dataGridView1[19, i].Value.ToString());
                        }
                        if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                        {
                            otherTot = otherTot + double.Parse(dataGridView1[20, i].Value.ToString());
                        }
                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        {
                            intamtTot = intamtTot + double.Parse(dataGridView1[21, i].Value.ToString());
                        }
                        
                        RecordCount++;
                    }
                }
                dataGridView1[26, trcnt - 1].Value = BillTot.ToString();
                // The total shrinkage percentage comes from the summed quantities, not from the
                // row percentages. For example, column 14 totalling 500 and column 15 totalling
                // 460 gives (500 - 460) * 100 / 500 = 8 in column 17 of the total row.
                double shrkpertot = (totqty - redTot) * 100 / totqty;
                dataGridView1[14, trcnt - 1].Value = totqty.ToString();
                dataGridView1[15, trcnt - 1].Value = redTot.ToString();
                dataGridView1[16, trcnt - 1].Value = damTot.ToString();
                dataGridView1[17, trcnt - 1].Value = Math.Round(shrkpertot, 2);
                dataGridView1[18, trcnt - 1].Value = tgTot.ToString();
                dataGridView1[19, trcnt - 1].Value = foldTot.ToString();
                dataGridView1[20, trcnt - 1].Value = otherTot.ToString();
                dataGridView1[21, trcnt - 1].Value = intamtTot.ToString();

                // Marks the last row as the total row, and the two lines after colour it with the
                // Program-wide total-row colours.
                dataGridView1[3, dataGridView1.Rows.Count - 1].Value = "Total";
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {

            }
        }

        #endregion
       
        #region<<*event ~ FillGridView *>>
        /// <summary>
        /// Replaces every row with the records from ReadAll_JobworkInNewProcess2 for the given
        /// filter. It then hides rows by status and totals what is left. With no records it returns
        /// right after clearing, so the grid is left empty with no total row.
        /// </summary>
        public void FillGridView(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dataGridView1.Rows.Clear();
                List<Jobwork> lstData = new List<Jobwork>();
                lstData = ObjJobworkDL.ReadAll_JobworkInNewProcess2(ObjInvoiceFilter);
                if (lstData.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < lstData.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    // Each row starts unticked, numbered from 1, with the record Id in column 2
                    // and the same Id as the tooltip of the serial cell.
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = i + 1;
                    dataGridView1[2, i].Value = lstData[i].Id__IM_Id;
                    dataGridView1.Rows[i].Cells[1].ToolTipText = lstData[i].Id__IM_Id.ToString();
                    // The invoice column joins prefix and number with a dash; for example, prefix
                    // "A" and number 45 show as "A-45".
                    dataGridView1[3, i].Value = lstData[i].Prefix__IM_Prefix.ToString() + "-" + lstData[i].InvoiceNumber__IM_InvoiceNo;
                    dataGridView1[4, i].Value = lstData[i].Date__IM_Date;
                    dataGridView1[5, i].Value = lstData[i].CustRefNo__IM_CustRefNo;
                    dataGridView1[6, i].Value = lstData[i].LRNo__IM_LRNo;
                    dataGridView1[7, i].Value = lstData[i].LRDate__IM_LRDate;
                    dataGridView1[8, i].Value = lstData[i].CustomerId__IM_CustId;
                    dataGridView1[9, i].Value = lstData[i].CustName;
                    dataGridView1[11, i].Value = Convert.ToInt32(lstData[i].SuppId__IM_SuppId.ToString());
                    if (lstData[i].SuppName != null)
                    {
                        dataGridView1[12, i].Value = lstData[i].SuppName;
                    }
                    dataGridView1[14, i].Value = lstData[i].WorkingQty;
                    dataGridView1[15, i].Value = lstData[i].InvQty;
                    dataGridView1[16, i].Value = lstData[i].Shrinkage;
                    // Per-row shrinkage percentage, rounded to two places. For example, working
                    // quantity 150 and invoice quantity 140 give 10 * 100 / 150 = 6.666…, shown as
                    // 6.67.
                    double shrinkageper = (lstData[i].WorkingQty - lstData[i].InvQty) * 100 / lstData[i].WorkingQty;
                    dataGridView1[17, i].Value = Math.Round(shrinkageper,2);
                    dataGridView1[18, i].Value = lstData[i].FoldQty;

                    // A zero bill amount leaves column 26 blank, and Calculate_BillTotal skips
                    // blank cells.
                    if (lstData[i].BillAmt__IM_BillAmt != 0)
                    {
                        dataGridView1[26, i].Value = lstData[i].BillAmt__IM_BillAmt;
                    }
                    // Records whose year differs from Program.CurrentYear get light yellow in the
                    // tick, serial, invoice and date cells.
                    if (lstData[i].Year__IM_Year != Program.CurrentYear)
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                    }
                    // btnGSTJobworkPurchase_Click recognises these rows by this exact
                    // LightSeaGreen back colour. Changing the colour here changes which rows that
                    // button refuses.
                    if (lstData[i].CommId__IM_CommId > 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                    }
                    if (lstData[i].CommId__IM_CommId > 0)
                    {
                        // In this list the status comes only from CommId: above zero gives "T",
                        // otherwise "F". This method never writes "P".
                        dataGridView1[30, i].Value = "T";
                        if (lstData[i].CommId__IM_CommId > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                        }
                    }
                    else
                    {
                            dataGridView1[30, i].Value = "F";
                    }

                    dataGridView1[35, i].Value = lstData[i].Remarks1__IM_Remarks1;
                    dataGridView1[31, i].Value = lstData[i].RefId__IM_RefId;
                    // Moving the current cell to each new row leaves it on the last loaded record
                    // when the loop ends.
                    dataGridView1.CurrentCell = dataGridView1[0, i];
                }
                int trcount = dataGridView1.Rows.Count;
                // Last Row
                dataGridView1[3, trcount - 1].Value = "Total";
                // Hiding by status comes before totalling, so the serials and the totals cover
                // only the rows the status filter leaves visible.
                FillGV_BYBillWise();
                Calculate_BillTotal();
                dataGridView1.Rows[trcount - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region<<*event ~ btnDelete_Click*>>
        
        /// <summary>
        /// Deletes the current row's record after a Yes/No confirmation, and only when its status
        /// is "F". It uses the same column-2 guard and stores GvId and intRow the same way as
        /// btnEdit_Click.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int trwcount = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                {
                    return;
                }
                intRow = dr.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string invno = dataGridView1[3, intRow].Value.ToString();
                // DELETE_Function reads the current row again itself, so this check and the delete
                // both act on the same row.
                if (MessageBox.Show("Are You sure want to delete This Invoice No : " + invno + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DELETE_Function();
                }
                else
                {
                    Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region<<*event ~ DELETE_Function*>>

        /// <summary>
        /// Deletes the current row's record through DeleteJobworkInProcess. The Id comes from
        /// column 2 and the suffix from the selected cmbsales item's Text2. The row is then removed
        /// from the grid directly, without a reload, and the totals and serials are recomputed. If
        /// the delete call throws, the row stays and the catch reports the error.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                int trwcount = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                string invno = dataGridView1[3, intRow].Value.ToString();
                string refsuffix = "P3";
                // Whenever cmbsales has a selected item, its Text2 replaces the "P3" assigned just
                // above.
                refsuffix = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();

                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjJobworkDL.DeleteJobworkInProcess(GvId, refsuffix);
                LogMessage = "Record Deleted Successfully";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // Removes the row at intRow, which was set from CurrentRow a few lines earlier.
                dataGridView1.Rows.RemoveAt(intRow);
                Calculate_BillTotal();
           
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region<<*event ~ dataGridView1_CellClick *>>
        /// <summary>
        /// The grid is read-only, so this handler is how the selection mark changes on a click.
        /// Clicking any cell of a row flips column 0 of the current row between 0 and 1. The total
        /// row is skipped, and a null mark is left alone.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell ObjGvCell = dataGridView1.CurrentCell;
                int trw = dataGridView1.Rows.Count;
                int col = ObjGvCell.ColumnIndex;
                int row = ObjGvCell.RowIndex;
                if (row == trw - 1)
                {
                    return;
                }
                if (dataGridView1[0, ObjGvCell.RowIndex].Value != null)
                {
                    // The marks are stored as the integers 0 and 1, so comparing their string form
                    // with "1" tells a ticked row apart.
                    if (dataGridView1[0, ObjGvCell.RowIndex].Value.ToString() == "1")
                    {
                        dataGridView1[0, ObjGvCell.RowIndex].Value = 0;
                    }
                    else
                    {
                        dataGridView1[0, ObjGvCell.RowIndex].Value = 1;
                    }
                }

            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region<<*event ~ btnTransport_Click *>>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region<<*event ~ btnFilter_Click *>>
        private void btnFilter_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region <<*event ~ cmbSearch_SelectedIndexChanged *>>
        private void cmbSearch_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region<<*event ~ alstFilter_Load *>>
        private void alstFilter_Load(object sender, EventArgs e)
        {
        }

        #endregion

        #region<<*event ~ alstFilter_ShowList *>>
        /// <summary>
        /// Prepares the alstFilter pop-up before it opens: its position is offset from gbWork's
        /// location, and it gets its size, company and list section. Its account group follows
        /// cmbFilter: "Supplier" uses GrpSupplier and "Worker" uses WrpGrp1Acc. Any other text
        /// leaves GrpNo as it was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 495;
                alstFilter.Y_Axis = gbWork.Location.Y + 100;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region<<*event ~ alstFilter_SelIndexChanged *>>
        /// <summary>
        /// Picking an account reloads the grid at once. Unlike the combo-box handlers, this one
        /// does not check FilterFlag.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
                try
                {
                    Fill_InvoiceGridView();
                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
        }

        #endregion

        #region <<*event ~ txtInvoiceNo_Leave *>>
        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
                try
                {
                    Fill_InvoiceGridView();
                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
        }

        #endregion
        
        #region<<*event ~ chkSelectAll_Click *>>
        
        /// <summary>
        /// Sets column 0 to 1 or 0 on every row except the total row, according to the new state of
        /// the box. Rows hidden by the status filter are set too. Get_Selected_Invoices does not
        /// look at visibility, so it passes those hidden rows on, while btnProcess2_Click skips
        /// them.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int trwcnt = 0;
                if (chkSelectAll.Checked == true)
                {
                    trwcnt = dataGridView1.Rows.Count;
                    for (int i = 0; i < trwcnt - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    trwcnt = dataGridView1.Rows.Count;
                    for (int i = 0; i < trwcnt - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        
        #region<<*event ~ btnUpdateLRNo_Click *>>
        
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region <<*event ~ alstFilter_KeyPress *>>
        /// <summary>
        /// Enter moves focus on with a TAB keystroke. Because KeyPreview is on, the form's own
        /// KeyPress handler has already reloaded the grid for the same Enter.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        
        #region <<*event ~ btnView_Click *>>
        /// <summary>
        /// Opens the current row's record in frmJobworkInLumpNew in View mode, with no status
        /// check. It stores GvId and intRow, so the next activation reloads the grid. Column 31
        /// supplies the second argument of Fill_ControlsWithData, as in btnEdit_Click.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            long suppid = 0;
            try
            {
                int trwcount = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                {
                    return;
                }
                intRow = dr.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                suppid = Convert.ToInt64(dataGridView1[31, intRow].Value.ToString());
                    frmJobworkInLumpNew ofrmJobworkIn = new frmJobworkInLumpNew();
                        ofrmJobworkIn.SaveFlag = "View";
                        ofrmJobworkIn.Flag = "N";
                        ofrmJobworkIn.ItemId = Convert.ToInt64(GvId.ToString());
                        ofrmJobworkIn.Suffix = "P3";
                        ofrmJobworkIn.MdiParent = MdiParent;
                        ofrmJobworkIn.Show();
                        ofrmJobworkIn.Fill_ControlsWithData(GvId, suppid);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion
       
        #region<<*event ~ GetSelected_Porders *>>
        /// <summary>
        /// Collects the Ids from column 2 of every ticked row except the total row into a
        /// comma-separated string, and reports their number through intPurchaseRecs. For example,
        /// ticked rows with Ids 101 and 105 give "101,105" and a count of 2; with nothing ticked it
        /// returns "" and 0.
        /// </summary>
        public string Get_Selected_Invoices(ref int intPurchaseRecs)
        {
            try
            {
                int introws = dataGridView1.Rows.Count;
                string retVal = "";
                intPurchaseRecs = 0;
                // Only ticks are tested; row visibility is not.
                for (int i = 0; i < introws - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long row = 0;
                        row = long.Parse(dataGridView1[2, i].Value.ToString());
                        retVal = retVal + row.ToString() + ",";
                        intPurchaseRecs = intPurchaseRecs + 1;
                    }
                }
                if (intPurchaseRecs > 0)
                {
                    // Drops the trailing comma, so "101,105," becomes "101,105".
                    retVal = retVal.Substring(0, retVal.Length - 1);
                }
                else { retVal = ""; }
                return retVal;
            }


            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On any error the caller gets an empty Id list, after the message has been shown
                // and logged.
                return "";
            }
        }

        #endregion

        #region<<*event ~ cmbRefNo_SelectedIndexChanged *>>
        /// <summary>
        /// Reloads only once setup has finished, when FilterFlag is "T". This keeps
        /// fill_comboSales' own selection from triggering a reload.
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
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
        }
        #endregion

        #region <<*event ~ amPeriod_Load *>>
        private void amPeriod_Load(object sender, EventArgs e)
        {

        }
        #endregion
     
        #region<<*event ~ frmJobworkList_KeyPress *>>
        /// <summary>
        /// KeyPreview is on, so every key typed in any control reaches this handler first. Enter
        /// reloads the grid with the current filters. Escape reassigns CancelButton to btnCancel,
        /// whose click closes the form.
        /// </summary>
        private void frmJobworkInLumpList3_KeyPress(object sender, KeyPressEventArgs e)
        {
                try
                {
                    if (e.KeyChar == 27)
                    {
                        CancelButton = btnCancel;
                    }
                    if (e.KeyChar == 13)
                    {
                        Fill_InvoiceGridView();
                    }
                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
        }
        #endregion

        private void txtPurNo_TextChanged(object sender, EventArgs e)
        {

        }
        #region<<*event-function ~ FillGV_BYBillWise*>>
        /// <summary>
        /// Shows or hides each row except the total row by comparing cmbStatus with column 30.
        /// "---All---" shows every row, "Pending" shows only "F" rows and "Clear" shows only "T"
        /// rows. For example, with statuses F, T, F under "Pending", rows 1 and 3 stay visible.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int i = 0;
                     for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                     {
                         // Any status text other than the three listed leaves row visibility
                         // unchanged.
                         if (cmbStatus.Text != "---All---")
                         {
                             if (cmbStatus.Text == "Pending")
                             {
                                 // A null status cell makes ToString throw; the catch reports it,
                                 // and the rows after it keep their previous visibility.
                                 if (dataGridView1[30, i].Value.ToString() == "F")
                                 {
                                     dataGridView1.Rows[i].Visible = true;
                                 }
                                 else
                                 {
                                     dataGridView1.Rows[i].Visible = false;
                                 }
                             }
                             else if (cmbStatus.Text == "Clear")
                             {
                                 if (dataGridView1[30, i].Value.ToString() == "T")
                                 {
                                     dataGridView1.Rows[i].Visible = true;
                                 }
                                 else
                                 {
                                     dataGridView1.Rows[i].Visible = false;
                                 }
                             }
                         }
                         else
                         {
                             dataGridView1.Rows[i].Visible = true;
                         }
                     }
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region <<*event ~ cmbStatus_SelectedIndexChanged*>>
        /// <summary>
        /// A status change reloads the grid from the data layer, which re-applies the status filter
        /// in FillGridView, rather than only re-hiding the rows already there.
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

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
      
        #region<<*event ~ btnJobIn_Click*>>
        /// <summary>
        /// InitializeComponent hides this button. Before opening frmJobworkPurchaseNewVALVIVEL with
        /// the ticked Ids, it checks three things: every ticked row has a status other than "T",
        /// every ticked row has the same customer Id in column 8, and at least one row is ticked.
        /// </summary>
        private void btnJobIn_Click(object sender, EventArgs e)
        {
            try
            {
                int PurchaseRecs = 0; 
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                {
                    return;
                }

                // The Id list is built before the checks, but it is used only if every check below
                // passes.
                string PurchaseIds = Get_Selected_Invoices(ref PurchaseRecs);
                  
                int cnt = dataGridView1.Rows.Count - 1;
                int ind = 0;
                long custid=0;
                for (int i = 0; i < cnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        string str=dataGridView1[30, i].Value.ToString();
                        
                        if(str=="T")
                        {
                            MessageBox.Show("sorry... This record is already Clear","warning",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                            return;
                        }
                        // The first ticked row fixes the customer. Ticked rows with customers 8, 8
                        // and 12 stop at the third one with the "Select Same Cutomer" warning.
                        if (ind == 0)
                          custid = Convert.ToInt64(dataGridView1[8, i].Value.ToString());
                        if (custid != Convert.ToInt64(dataGridView1[8, i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer","warning",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                            return;
                        }
                        ind=ind+1;
                        
                    }
                }
                // Reached with a count of zero only when no row was ticked, because the loop above
                // checks ticked rows only.
                if (PurchaseRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                Forms.InvoiceP.frmJobworkPurchaseNewVALVIVEL ofrmJobworkP = new Forms.InvoiceP.frmJobworkPurchaseNewVALVIVEL();
                ofrmJobworkP.SaveFlag = "New";
                ofrmJobworkP.Flag = "N";
                ofrmJobworkP.strJobworkId = PurchaseIds;
                ofrmJobworkP.SelectedJobworkNo = PurchaseRecs;
                ofrmJobworkP.DirectFlag = "T";
                ofrmJobworkP.MdiParent = MdiParent;
                ofrmJobworkP.Show();
                // The purchase form is shown first and then filled from the selected jobwork Ids.
                ofrmJobworkP.Fill_DirectData_FromJobwork(PurchaseIds);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        #region<<*event ~ cmbFilter_SelectedIndexChanged*>>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

              
        #endregion

        #region<<*event ~ btnPrint_Click*>>
        /// <summary>
        /// InitializeComponent hides this button. It empties the report table with
        /// Delete_rpt_invoice, inserts one report entry for each ticked row, and opens JobOut.rpt
        /// with the machine id as the first parameter. The entries carry the "Jobwork Out" type,
        /// the address choice and the cmbsales Text2. Afterwards every selection mark is cleared.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int trwcount = dataGridView1.Rows.Count;
                string prttyp = "";
                string Rpt = "";
                List<long> todel = new List<long>();
                intRow = dr.Index;
                int ind = 0;
                // This loop runs over every row, the total row included, and collects the Ids of
                // the ticked ones.
                for (int i = 0; i < trwcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        todel.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }

                }
                int cnt = todel.Count;

                // The report table is emptied first, so the report shows only the rows inserted by
                // this click.
                int suc = ObjJobworkDL.Delete_rpt_invoice();
                prttyp = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");
                Originaldup = "Original";
                Invoice ObjInvoice = new Invoice();
                // 'Y' prints with address and 'N' without; the two radio buttons share a panel and
                // OptWithAddress starts checked.
                char withadd ='T';
                if (OptWithAddress.Checked == true)
                {
                    withadd ='Y';
                }
                else if (optWithoutAdd.Checked == true)
                {
                    withadd = 'N';
                }
              string strtype = "Jobwork Out";
                string accid = "";
                accid = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();
               for (ind = 0; ind < cnt; ind++)
                {
                long id = long.Parse(todel[ind].ToString());
                
                ObjJobworkDL.InsertData_FromJobwork_Torpt_invoice(id, strtype, withadd, accid);
                }

                // With nothing ticked the insert loop above ran zero times, so only this message
                // appears and no report opens.
                if (cnt == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (cnt != 0)
                {
                    Reports.Master.rptViewerCustomer ofrmInvoice = new Reports.Master.rptViewerCustomer();
                    ofrmInvoice.ReportName = "JobOut.rpt";
                    Rpt = "JobOut.rpt";
                    ofrmInvoice.ReportPath = Program.oGlobal.RptPath;
                    ofrmInvoice.ParameterFieldCount = 3;
                    string[] printParamArrayCust;
                    printParamArrayCust = new string[10];
                  
                    printParamArrayCust[0] = Program.oGlobal.MacId.ToString(); 
                    // chkPrintPreview is set by Activated and hidden from the user, so the preview
                    // branch below is the one taken.
                    if (chkPrintPreview.Checked == false)
                    {
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Rpt,  Program.oGlobal.RptPath, 3, printParamArrayCust);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        ofrmInvoice.item[0] = Program.oGlobal.MacId.ToString();
                        ofrmInvoice.Show();
                    }
                    
                }
                int trwcnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                // Clears the marks on every row, including the total row.
                for (int i = 0; i < trwcnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// The Filter button reloads the grid with whatever the filter controls hold now.
        /// </summary>
        private void btnFilter_Click_1(object sender, EventArgs e)
        {
            try
            {
                 Fill_InvoiceGridView();
            }
            catch (Exception Ex)
            {
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region <<*event ~o Funtion ~ Fill_ComboUser*>>

        /// <summary>
        /// Puts a "User" placeholder with value 0 first, then one item for each entry in
        /// Program.lstUser with that user's ID, and selects the placeholder. Fill_InvoiceGridView
        /// checks for the placeholder text and treats it as all users.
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
            
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Lets only digits and backspace into the invoice box, plus one dash while the text has
        /// none. This makes "12-20" typeable but blocks a second dash. Enter is marked handled
        /// here, after the form-level handler has already reloaded the grid.
        /// </summary>
        private void txtINvNO_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                if (txtINvNO.Text.Contains("-"))
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8 )
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                } 
                else
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8 || e.KeyChar == '-')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }

                }

               
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When focus leaves the search box, AmiGridView.Serch runs on the grid with the box's
        /// text, unless the text is the placeholder. The totals are then recomputed over the rows
        /// that remain visible, which also unticks them. An empty box still runs Serch once before
        /// the placeholder text is put back.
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
                // The placeholder must match the string tested above exactly; otherwise leaving
                // the box would search for the placeholder itself.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking a user reloads the grid only after setup, when FilterFlag is "T".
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ticking the box switches the period to MONTHWISE; unticking leaves the period as it is.
        /// Either way the grid reloads straight away, without checking FilterFlag, and
        /// Fill_InvoiceGridView reads the box as LastYearFlag.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            if (chkshowLastyer.Checked == true)
            {
                amPeriod.Period = "MONTHWISE";
            }
            
        
           Fill_InvoiceGridView();
        }

        /// <summary>
        /// Clears the four global selected ids, then points Program.frmZJobworkInProcess2List at a
        /// new, unshown instance of this form, so later use of that global does not reach this
        /// closed one.
        /// </summary>
        private void frmJobworkInLumpList3_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkInProcess2List = new frmJobworkInLumpList3();

        }

        /// <summary>
        /// Works like btnJobIn_Click but opens frmGJobworkPurchaseProcessNew with suffix "P2". A
        /// ticked row counts as already billed when its back colour is LightSeaGreen, the colour
        /// FillGridView gives rows whose CommId is above zero. All ticked rows must share one
        /// customer in column 8, and at least one must be ticked.
        /// </summary>
        private void btnGSTJobworkPurchase_Click(object sender, EventArgs e)
        {
            try
            {
                int PurchaseRecs = 0;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                {
                    return;
                }

                string PurchaseIds = Get_Selected_Invoices(ref PurchaseRecs);

                int cnt = dataGridView1.Rows.Count - 1;
                int ind = 0;
                long custid = 0;
                for (int i = 0; i < cnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // The test compares colours, not column 30. Rows recoloured light green or
                        // light blue by Update_Fill_GridView do not match it.
                        if (dataGridView1.Rows[i].DefaultCellStyle.BackColor == Color.LightSeaGreen) 
                        {
                            MessageBox.Show("Bill is already generated.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // The first ticked row fixes the customer Id that every later ticked row
                        // must equal.
                        if (ind == 0)
                            custid = Convert.ToInt64(dataGridView1[8, i].Value.ToString());
                        if (custid != Convert.ToInt64(dataGridView1[8, i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        ind = ind + 1;

                    }
                }
                if (PurchaseRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                Forms.GPurchase.frmGJobworkPurchaseProcessNew ofrmJobworkP = new Forms.GPurchase.frmGJobworkPurchaseProcessNew();
                ofrmJobworkP.SaveFlag = "New";
                ofrmJobworkP.Flag = "N";
                ofrmJobworkP.Suffix = "P2";
                ofrmJobworkP.strJobworkId = PurchaseIds;
                ofrmJobworkP.SelectedJobworkNo = PurchaseRecs;
                ofrmJobworkP.DirectFlag = "T";
                ofrmJobworkP.MdiParent = MdiParent;
                ofrmJobworkP.Show();
                ofrmJobworkP.Fill_DirectData_FromJobwork(PurchaseIds);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// InitializeComponent hides this button. It collects the visible ticked rows into a
        /// comma-separated Id list and opens frmJobworkOutLump3New with that list and ObjPurchase.
        /// ObjPurchase is overwritten for each selected row, so it ends up holding the last one.
        /// For example, ticked visible rows with Ids 7 and 9 give "7,9", and ObjPurchase carries
        /// row 9's invoice, dates, customer, reference and LR number.
        /// </summary>
        private void btnProcess2_Click(object sender, EventArgs e)
        {
            try
            {
                ABM6_Invoice.Defination.Jobwork ObjPurchase = new ABM6_Invoice.Defination.Jobwork();
                double qty=0;
                long custid = 0;
                int cnt = dataGridView1.Rows.Count;
                string ids="";
                int ind=0;
                for (int i = 0; i < cnt - 1; i++)
                {
                    // Unlike Get_Selected_Invoices, rows hidden by the status filter or a search
                    // are skipped here even if ticked.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            custid = long.Parse(dataGridView1[8, i].Value.ToString());
                            qty = Convert.ToDouble(dataGridView1[14, i].Value.ToString());

                            GvId = long.Parse(dataGridView1[2, i].Value.ToString());
                            ids = ids + GvId.ToString()+",";
                            ind = ind + 1;

                            intRow = i;
                            ObjPurchase.Id__IM_Id = System.Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjPurchase.InvoiceNumber__IM_InvoiceNo = dataGridView1[3, i].Value.ToString();
                            ObjPurchase.Date__IM_Date = System.Convert.ToDateTime(dataGridView1[4, i].Value.ToString());
                            ObjPurchase.LRDate__IM_LRDate = Convert.ToDateTime(dataGridView1[7, i].Value.ToString());
                            ObjPurchase.CustomerId__IM_CustId = System.Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                            ObjPurchase.CustName = dataGridView1[9, i].Value.ToString();

                            // The comma added here is trimmed after the loop, leaving just the
                            // last row's value; for example, "R1," becomes "R1".
                            ObjPurchase.CustRefNo__IM_CustRefNo = dataGridView1[5, i].Value.ToString() + ",";
                            ObjPurchase.LRNo__IM_LRNo = dataGridView1[6, i].Value.ToString() + ",";
                        }
                    }
                }
                if (ind > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);
                    ObjPurchase.CustRefNo__IM_CustRefNo = ObjPurchase.CustRefNo__IM_CustRefNo.Substring(0, ObjPurchase.CustRefNo__IM_CustRefNo.Length - 1);
                    ObjPurchase.LRNo__IM_LRNo = ObjPurchase.LRNo__IM_LRNo.Substring(0, ObjPurchase.LRNo__IM_LRNo.Length - 1);
                }
                else
                {
                    ids = "";
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // GvId was left above zero by the loop, so when this list is activated again it
                // reloads the grid instead of rebuilding.
                string JobOutFlag = "N"; 
                frmJobworkOutLump3New objfrmJobworkIn = new frmJobworkOutLump3New();
                objfrmJobworkIn.PurchaseIdS = ids.ToString();
                objfrmJobworkIn.DirectFlag = "T";
                objfrmJobworkIn.ObjPurchase = ObjPurchase;
                objfrmJobworkIn.JobOutFlag = JobOutFlag;
                objfrmJobworkIn.MdiParent = MdiParent;
                objfrmJobworkIn.Show();
                DirectFlag = "T";
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
