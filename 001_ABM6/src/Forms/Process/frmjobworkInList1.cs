/*
 * Lists jobwork-in records for the "P3" suffix within a date period and lets the user filter,
 * edit, view, delete, print or bill them. Setup runs in the Activated handler on the first
 * activation only. After that, every filter change or Enter press goes through
 * Fill_InvoiceGridView, which fills the shared ObjInvoiceFilter and hands it to FillGridView.
 * FillGridView loads records from JobworkDL into fixed column positions, and Calculate_BillTotal
 * then writes the sums into the last grid row. Handlers that pick a record store its row index and
 * id in intRow and GvId, and the next activation reads them to refresh that single row. Printing
 * first clears and refills a report table through JobworkDL, then shows or prints a report.
 */
using ABM6_Invoice.DataLayer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ABM_6.Forms.Process
{
    public partial class frmjobworkInList1 : Form
    {
        public long InvoiceId;
        /// <summary>
        /// Id from column 2 of the row last picked by Edit, View, Delete or Add Process. Together
        /// with intRow, a positive value makes the next activation refresh that row through
        /// Update_Fill_GridView.
        /// </summary>
        public long GvId;
        /// <summary>
        /// The single data-layer object for this form. Every read, delete, number lookup and
        /// report-table insert in the form goes through it.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        public string UpdateFlag;
        public int UpdateId;
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        /// <summary>
        /// Is "F" while setup fills the combo boxes, so CmbUser_SelectedIndexChanged does not
        /// reload the grid half-way through. It is "T" once setup ends.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Activated fires each time the form regains focus, so this flag limits the setup block to
        /// the first activation.
        /// </summary>
        private bool blnSetupDone = false;
        /// <summary>
        /// Comma-separated ids of the checked rows, built by Get_Selected_Invoices and handed to
        /// the purchase form.
        /// </summary>
        string strInvoicesList = "";
        /// <summary>
        /// One filter object is reused on every reload. A field that a run does not assign keeps
        /// its value from the previous run. For example, strStartNum and strEndNum are only written
        /// when the invoice number box has text.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// Check box column added at index 0 by AddColumns. Its cells hold 1 or 0, and the other
        /// handlers read them with Convert.ToBoolean.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Written by Fill_InvoiceGridView as yyyy-MM-dd text of the period's start and end dates.
        /// </summary>
        public string strSDate;
        public string strEDate;

        /// <summary>
        /// Only builds the designer controls. Grid columns and combo items are filled later, on the
        /// first activation.
        /// </summary>
        public frmjobworkInList1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the user's rights when the form loads. Filling the grid and combos
        /// happens in the Activated handler, which runs after Load.
        /// </summary>
        private void frmjobworkInList1_Load(object sender, EventArgs e)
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
        /// <summary>
        /// Sets up the two choices that btnPrint_Click compares by text: "Print" goes to
        /// Print_Report and "PrintList" goes to btnprintlist_Click. The Activated handler calls
        /// this every time, so the choice goes back to "Print" whenever the form is activated.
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
        /// Runs on every activation. Theme, rights and the print choices are always reapplied. Then
        /// the method either refreshes one edited row and returns early, or (on the first
        /// activation only) runs the full setup. Last it rebuilds the context menu and moves focus
        /// to the period control. The early return skips the menu rebuild and the focus step.
        /// </summary>
        private void frmjobworkInList1_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Fill_ComboPrint();
                // Coming back after Edit: btnEdit_Click left intRow and GvId set, so only the
                // edited row is refreshed and the filters and grid are kept. Both are reset so the
                // next activation does not touch the same row again.
                if (intRow >= 0 && GvId > 0)
                {
                    Update_Fill_GridView(GvId);
                    intRow = 0;
                    GvId = 0;
                    return;
                }
                if (!blnSetupDone)
                {
                    // Keeps CmbUser_SelectedIndexChanged from loading the grid when Fill_ComboUser
                    // below sets its default text.
                    FilterFlag = "F";
                    // "Worker" is the default. Fill_InvoiceGridView and alstFilter_ShowList
                    // compare this text exactly, so a renamed item changes which account id and
                    // group are used.
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Worker");
                    cmbFilter.Items.Add("Supplier");
                    cmbFilter.Text = cmbFilter.Items[0].ToString();
                    // These three texts are matched exactly in cmbStatus_SelectedIndexChanged.
                    // Setting the text here fires that handler even though the combo is hidden.
                    cmbStatus.Items.Clear();
                    cmbStatus.Items.Add("---All---");
                    cmbStatus.Items.Add("Clear");
                    cmbStatus.Items.Add("Pending");
                    cmbStatus.Text = cmbStatus.Items[0].ToString();
                    Fill_ComboUser();
                    // Lets the Esc key close the form through btnCancel_Click.
                    CancelButton = btnCancel;
                    // Must run before any grid fill, because every cell index used in this form
                    // depends on the column layout it builds.
                    AddColumns();
                    // The period defaults to the first of the current month through today. The date
                    // string is day/month/year and is parsed with that exact format.
                    amPeriod.Period = "DATEWISE";
                    string mn = DateTime.Now.Month.ToString();
                    string yr = DateTime.Now.Year.ToString();
                    string da = "01/" + mn + "/" + yr;
                    // Example: in March 2024 the string is "01/3/2024". The format "d/M/yyyy"
                    // accepts the month without a leading zero and gives 1 March 2024.
                    amPeriod.FromDate = DateTime.ParseExact(da, "d/M/yyyy", CultureInfo.InvariantCulture);
                    amPeriod.ToDate = DateTime.Now;
                    // The check box is hidden, so this fixed true value makes both print paths
                    // open the report viewer instead of printing straight to the printer.
                    chkPrintPreview.Checked = true;
                    // Must come before any Fill_InvoiceGridView call, because that method casts
                    // cmbsales.SelectedItem. If an account is selected here,
                    // cmbsales_SelectedIndexChanged_1 fires. That handler does not check
                    // FilterFlag, so it may load the grid during setup.
                    fill_comboSales();
                    // From here on, a change of user in CmbUser reloads the grid.
                    FilterFlag = "T";
                    blnSetupDone = true;
                }
                //ADDED for Contect Menu Strip
                Program.oGlobal.CMenuStrip.Items.Clear();
                // The strip is global, so it is cleared and refilled with this form's handlers on
                // each full activation before being attached to the grid. Each item calls the same
                // handler as the matching footer button.
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, this.btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&View", global::ABM_6.Properties.Resources.View, this.btnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, this.btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, (this.btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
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
        /// Copies the current state of the filter controls into ObjInvoiceFilter and reloads the
        /// grid through FillGridView. Any parse or cast failure on the way goes to the catch, which
        /// shows the error, and the grid is left as it was.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                // "User" is the placeholder item that Fill_ComboUser adds first with value 0. Any
                // other selection passes that user's AmisysItem value.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                string strPasteInvoiceNum;
                DateTime dtFrom = amPeriod.FromDate;
                strSDate = dtFrom.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtFrom;
                DateTime dtTo = amPeriod.ToDate;
                strEDate = dtTo.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dtTo;
                ObjInvoiceFilter.SalesId = 0;

                // The invoice box takes either one number or a range "a-b". Example: "12-20" gives
                // ind 2, start "12" and end "20". For "20-12" the two ends are swapped to 12 and
                // 20. For "-20" the start stays "0". For "12-" the end stays "0", and the swap
                // turns the range into 0 to 12.
                string strStartNum = "0";
                string strEndNum = "0";
                if (txtINvNO.Text.ToString() != "")
                {
                    string str = txtINvNO.Text.ToString();
                    if (str.Contains("-"))
                    {
                        int n = str.Length;
                        int ind = str.IndexOf("-");
                        if (ind > 0)
                            strStartNum = str.Substring(0, ind);
                        if (n != ind + 1)
                            strEndNum = str.Substring(ind + 1);
                        string temp = "";
                        // Puts the smaller number first, so the filter's start number never
                        // exceeds its end number.
                        if (Int64.Parse(strStartNum) > (Int32.Parse(strEndNum)))
                        {
                            temp = strStartNum;
                            strStartNum = strEndNum;
                            strEndNum = temp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        // Each end of the range is passed through GetInvoiceNumber before it goes
                        // into the filter. InvoiceNo keeps the raw text as typed.
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(Convert.ToInt64(strStartNum));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(Convert.ToInt64(strEndNum));

                    }
                    else
                    {
                        // A single number is used as both the start and the end of the range.
                        strStartNum = txtINvNO.Text;
                        strEndNum = txtINvNO.Text;
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(Convert.ToInt64(strStartNum));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(Convert.ToInt64(strEndNum));
                    }
                }
                else
                {
                    strPasteInvoiceNum = "";
                    ObjInvoiceFilter.InvoiceNo = strPasteInvoiceNum;
                }

                if (txtJoboutno.Text.ToString() != "")
                {
                    // Convert.ToInt64 throws on non-numeric text, and the catch then shows the
                    // error without reloading the grid.
                    strPasteInvoiceNum = ObjJobworkDL.GetInvoiceNumber(Convert.ToInt64(txtJoboutno.Text.ToString()));
                    ObjInvoiceFilter.ChallanNo = strPasteInvoiceNum;
                }
                else
                {
                    strPasteInvoiceNum = "";
                    ObjInvoiceFilter.ChallanNo = strPasteInvoiceNum;
                }

                // Only one of SuppId or CustId is set per run. The other is reset to 0 on this
                // shared filter object.
                if (cmbFilter.Text == "Supplier")
                {
                    ObjInvoiceFilter.SuppId = alstFilter.SelId;
                    ObjInvoiceFilter.CustId = 0;
                }
                else
                {
                    ObjInvoiceFilter.CustId = alstFilter.SelId;
                    ObjInvoiceFilter.SuppId = 0;
                }
                ObjInvoiceFilter.AmountTo = -1;
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.TransportName = "";
                // With no item selected in cmbsales the cast fails, so the grid is only reloaded
                // once fill_comboSales has selected an account.
                ObjInvoiceFilter.SalesAccIds = ((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString();
                ObjInvoiceFilter.InvType = "";
                // FillGridView resets every check cell to 0, so the Select All box is cleared to
                // match.
                chkSelectAll.Checked = false;
                // The same suffix is passed to the purchase form in
                // btndirectJobworkPurchase_Click.
                ObjInvoiceFilter.Suffix = "P3";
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
        /// Clears all rows and columns, adds Ochk, and then applies the named layout through
        /// SetGridViewList.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                // Ochk is added before SetGridViewList is called, so it sits at index 0, where
                // every handler reads the selection mark. The other indexes used in this form (2,
                // 3, 4, 5, 8, 9, 11, 12, 14 to 21, 26, 30 and 35) must match what that call sets
                // up.
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("JobworkInlistForProcess2", ref dataGridView1);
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
        /// Sets the widths and colours and shows columns 1 to 4. It assumes the grid has at least
        /// five columns.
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
        /// Opens the current row's record for editing. It returns early when column 2 is empty, as
        /// it is on the totals row. Rows whose column 30 holds "T" (cleared) are refused.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int n = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                    return;
                // intRow and GvId are set before the cleared check, so a refused edit still leaves
                // them set. The next activation then refreshes that row.
                intRow = dr.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString()); // for getting id
                if (dataGridView1[30, intRow].Value.ToString() == "T")
                {
                    MessageBox.Show("You Can Not edited This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string strinvoiceno = dataGridView1[3, intRow].Value.ToString();   // for getting number
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strinvoiceno);
                // The edit form is shown first and then filled with Fill_ControlsWithData, using
                // the id from column 2.
                frmjobworkInNewDALLALIA Ojinv = new frmjobworkInNewDALLALIA();
                Ojinv.SaveFlag = "Edit";
                Ojinv.Flag = "N";
                Ojinv.ItemId = Convert.ToInt64(GvId.ToString());
                Ojinv.MdiParent = this.MdiParent;
                Ojinv.Show();
                Ojinv.Fill_ControlsWithData(GvId);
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
        /// Rewrites the cells of row intRow from a fresh read of record Id. The row comes from the
        /// intRow field, not from the id, so intRow must point at the row that holds Id. Errors are
        /// only logged, with no message box.
        /// </summary>
        public void Update_Fill_GridView(long Id)
        {
            try
            {
                int n = intRow;
                ABM6_Invoice.Defination.Jobwork jb = new ABM6_Invoice.Defination.Jobwork();
                jb = ObjJobworkDL.Read_JobworkInNew(Id);
                dataGridView1[3, n].Value = jb.Prefix__IM_Prefix.ToString() + "-" + jb.InvoiceNumber__IM_InvoiceNo.ToString(); // for displaying invoice number 
                dataGridView1[4, n].Value = jb.Date__IM_Date;
                // The same "From-" and challan number text as FillGridView writes in column 5.
                dataGridView1[5, n].Value = jb.From__IM_From + "-" + jb.ChallanNo__IM_ChallanNo;
                dataGridView1[7, n].Value = jb.ChallanDate__IM_ChallanDate;
                dataGridView1[8, n].Value = jb.CustomerId__IM_CustId;
                dataGridView1[9, n].Value = jb.CustName;
                dataGridView1[11, n].Value = Convert.ToInt32(jb.SuppId__IM_SuppId.ToString());
                dataGridView1[12, n].Value = jb.SuppName;
                dataGridView1[14, n].Value = jb.TotalQty;
                dataGridView1[15, n].Value = jb.InvQty;
                dataGridView1[17, n].Value = jb.RcvdQty;
                dataGridView1[18, n].Value = jb.DamagedQty;
                dataGridView1[19, n].Value = jb.SortedQty;
                dataGridView1[20, n].Value = jb.TotalRoundOff;
                dataGridView1[21, n].Value = jb.NetRcvdQty;
                // Balance is total minus invoiced quantity, worked out the same way as in
                // FillGridView. Example: total 100 and invoiced 60 give 40.
                dataGridView1[16, n].Value = (jb.TotalQty) - (jb.InvQty);
                // A zero bill amount clears the cell, as FillGridView leaves it empty.
                if (jb.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[26, n].Value = jb.BillAmt__IM_BillAmt;
                }
                else
                {
                    dataGridView1[26, n].Value = null;
                }
                dataGridView1[30, n].Value = jb.Cleared__IM_Cleared;
                dataGridView1[35, n].Value = jb.Remarks1__IM_Remarks1;
                // Only turns the row blue. A row that is no longer cleared keeps the colour it
                // already had.
                if (jb.Cleared__IM_Cleared.ToString() == "T")
                {
                    dataGridView1.Rows[n].DefaultCellStyle.BackColor = Color.LightBlue;
                }
                // Renumbers the rows and re-sums the totals, because the refreshed quantities
                // change the totals row. Calculate_BillTotal also focuses the grid before the
                // current cell is set.
                Calculate_BillTotal();
                dataGridView1.CurrentCell = dataGridView1[1, n];
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renumbers the visible rows, resets their check marks to 0 and writes the sums of columns
        /// 14 to 21 into the last row. That last row is treated as the totals row and is never
        /// added into the sums.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                double totQty = 0;
                double Invqty = 0;
                double totamt = 0;
                double RccvQty = 0;
                double damagedQty = 0;
                double totbalQty = 0;
                double sortedqty = 0;
                double roundOff = 0;
                int i1 = 0;
                // Example: three data rows with quantities 10, 5 and 7, where the middle row is
                // hidden. The visible rows get serials 1 and 2 and the total quantity is 17,
                // because hidden rows are neither numbered nor summed.
                for (int i = 0; i < n - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Clears the selection on each visible row. Any call to this method, such
                        // as after a search or a delete, drops the user's check marks.
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = i1 + 1;
                        // Null or empty cells are skipped. Other text goes through double.Parse
                        // with the current culture.
                        if (dataGridView1[14, i].Value != null)
                            if (dataGridView1[14, i].Value.ToString() != "")
                            {
                                totQty = totQty + double.Parse(dataGridView1[14, i].Value.ToString());
                            }
                        if (dataGridView1[15, i].Value != null)
                            if (dataGridView1[15, i].Value.ToString() != "")
                            {
                                Invqty = Invqty + double.Parse(dataGridView1[15, i].Value.ToString());
                            }
                        if (dataGridView1[16, i].Value != null)
                            if (dataGridView1[16, i].Value.ToString() != "")
                            {
                                totbalQty = totbalQty + double.Parse(dataGridView1[16, i].Value.ToString());
                            }
                        if (dataGridView1[17, i].Value != null)
                            if (dataGridView1[17, i].Value.ToString() != "")
                            {
                                RccvQty = RccvQty + double.Parse(dataGridView1[17, i].Value.ToString());
                            }
                        if (dataGridView1[18, i].Value != null)
                            if (dataGridView1[18, i].Value.ToString() != "")
                            {
                                damagedQty = damagedQty + double.Parse(dataGridView1[18, i].Value.ToString());
                            }
                        if (dataGridView1[19, i].Value != null)
                            if (dataGridView1[19, i].Value.ToString() != "")
                            {
                                sortedqty = sortedqty + double.Parse(dataGridView1[19, i].Value.ToString());
                            }
                        if (dataGridView1[20, i].Value != null)
                            if (dataGridView1[20, i].Value.ToString() != "")
                            {
                                roundOff = roundOff + double.Parse(dataGridView1[20, i].Value.ToString());
                            }
                        if (dataGridView1[21, i].Value != null)
                            if (dataGridView1[21, i].Value.ToString() != "")
                            {
                                totamt = totamt + double.Parse(dataGridView1[21, i].Value.ToString());
                            }

                        i1 = i1 + 1;
                    }
                }
                // With an empty grid, n - 1 is -1 and this line throws. The empty catch below ends
                // the method silently, as it does for any cell that double.Parse cannot read.
                dataGridView1[14, n - 1].Value = totQty.ToString();
                dataGridView1[15, n - 1].Value = Invqty.ToString();
                dataGridView1[16, n - 1].Value = totbalQty.ToString();
                dataGridView1[17, n - 1].Value = RccvQty.ToString();
                dataGridView1[18, n - 1].Value = damagedQty.ToString();
                dataGridView1[19, n - 1].Value = sortedqty.ToString();
                dataGridView1[20, n - 1].Value = roundOff.ToString();
                dataGridView1[21, n - 1].Value = totamt.ToString();
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears the grid and adds one row per record returned by ReadAll_JobworkInNew for the
        /// filter. An empty result returns at once, leaving the grid with no rows and no totals
        /// row.
        /// </summary>
        public void FillGridView(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dataGridView1.Rows.Clear();
                List<ABM6_Invoice.Defination.Jobwork> ObjInvmaster = new List<ABM6_Invoice.Defination.Jobwork>();
                ObjInvmaster = ObjJobworkDL.ReadAll_JobworkInNew(ObjInvoiceFilter);
                double TotalGV = 0;
                if (ObjInvmaster.Count == 0)
                {
                    return;
                }
                else
                {
                    for (int n = 0; n < ObjInvmaster.Count; n++)
                    {
                        dataGridView1.Rows.Add();
                        // Each new row starts unchecked and gets a serial number n + 1. The record
                        // id is kept both in column 2 and in the tooltip of column 1.
                        dataGridView1[0, n].Value = 0;
                        dataGridView1[1, n].Value = n + 1;
                        dataGridView1.Rows[n].Cells[1].ToolTipText = ObjInvmaster[n].Id__IM_Id.ToString();

                        dataGridView1[2, n].Value = ObjInvmaster[n].Id__IM_Id;
                        dataGridView1[3, n].Value = ObjInvmaster[n].Prefix__IM_Prefix.ToString() + "-" + ObjInvmaster[n].InvoiceNumber__IM_InvoiceNo.ToString(); // for displaying invoice number 
                        dataGridView1[4, n].Value = ObjInvmaster[n].Date__IM_Date;
                        // Column 5 joins the From value and the challan number with a hyphen.
                        dataGridView1[5, n].Value = ObjInvmaster[n].From__IM_From + "-" + ObjInvmaster[n].ChallanNo__IM_ChallanNo;
                        dataGridView1[7, n].Value = ObjInvmaster[n].ChallanDate__IM_ChallanDate;
                        dataGridView1[8, n].Value = ObjInvmaster[n].CustomerId__IM_CustId;
                        dataGridView1[9, n].Value = ObjInvmaster[n].CustName;

                        // The customer id is also shown as the tooltip on the customer name cell,
                        // and it is stored in column 8. btndirectJobworkPurchase_Click compares
                        // column 8 values.
                        dataGridView1.Rows[n].Cells[9].ToolTipText = ObjInvmaster[n].CustomerId__IM_CustId.ToString();

                        dataGridView1[11, n].Value = Convert.ToInt32(ObjInvmaster[n].SuppId__IM_SuppId.ToString());
                        // Column 12 is left empty when the supplier name is null.
                        if (ObjInvmaster[n].SuppName != null)
                        {
                            dataGridView1[12, n].Value = ObjInvmaster[n].SuppName;
                        }
                        dataGridView1[14, n].Value = ObjInvmaster[n].TotalQty;
                        dataGridView1[15, n].Value = ObjInvmaster[n].InvQty;
                        dataGridView1[16, n].Value = (ObjInvmaster[n].TotalQty) - (ObjInvmaster[n].InvQty);
                        dataGridView1[17, n].Value = ObjInvmaster[n].RcvdQty;
                        dataGridView1[18, n].Value = ObjInvmaster[n].DamagedQty;
                        dataGridView1[19, n].Value = ObjInvmaster[n].SortedQty;
                        dataGridView1[20, n].Value = ObjInvmaster[n].TotalRoundOff;
                        dataGridView1[21, n].Value = ObjInvmaster[n].NetRcvdQty;
                       
                        // A zero bill amount leaves column 26 empty.
                        if (ObjInvmaster[n].BillAmt__IM_BillAmt != 0)
                        {
                            dataGridView1[26, n].Value = ObjInvmaster[n].BillAmt__IM_BillAmt;
                            TotalGV = TotalGV + Convert.ToDouble(ObjInvmaster[n].BillAmt__IM_BillAmt.ToString());
                        }


                        dataGridView1[30, n].Value = ObjInvmaster[n].Cleared__IM_Cleared;
                        // Column 30 holds the cleared flag. "T" rows are shown in light blue, and
                        // Edit, Delete and the purchase button refuse them.
                        if (ObjInvmaster[n].Cleared__IM_Cleared.ToString() == "T")
                        {
                            dataGridView1.Rows[n].DefaultCellStyle.BackColor = Color.LightBlue;
                        }
                        dataGridView1[35, n].Value = ObjInvmaster[n].Remarks1__IM_Remarks1;
                        // The current cell moves with each added row, so the last data row ends up
                        // current.
                        dataGridView1.CurrentCell = dataGridView1[0, n];
                    }

                    // irw - 1 is the last row, the grid's new-row placeholder, which carries the
                    // totals.
                    int irw = dataGridView1.Rows.Count;
                    // Column 3 of the totals row gets the label. Calculate_BillTotal then fills
                    // its quantity cells.
                    dataGridView1[3, irw - 1].Value = "Total";
                    Calculate_BillTotal();
                    
                    dataGridView1.Rows[irw - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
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
        /// Checks the current row the same way as Edit, refuses cleared rows and asks the user to
        /// confirm before calling DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int n = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                    return;
                // These fields are set even when the user then declines, so the next activation
                // refreshes this row.
                intRow = dr.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString()); // for getting id
                if (dataGridView1[30, intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string strinvoiceno = dataGridView1[3, intRow].Value.ToString();   // for getting nubmer
                if (MessageBox.Show("Are You sure want to delete This Invoice No : " + strinvoiceno + " Record", "Delete",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DELETE_Function();
                }
                else
                {
                    Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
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
        /// Reads the current row again, deletes its record through DeleteJobworkInForPacking and
        /// removes the row from the grid without reloading it. The Text2 value of the selected
        /// cmbsales item is passed as the type.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString()); // for getting id
                string strinvoiceno = dataGridView1[3, intRow].Value.ToString();   // for getting number
                string strType = ((Weldano.AmisysItem)cmbsales.SelectedItem).Text2.ToString();

                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // A negative result from the data layer ends the method with no message, and the
                // row stays in the grid.
                if (ObjJobworkDL.DeleteJobworkInForPacking(GvId, strType) < 0)
                    return;

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The row is removed locally and the totals are recomputed from what is left. GvId
                // keeps the deleted id and intRow its old index, so the Activated check sees both
                // as set.
                dataGridView1.Rows.RemoveAt(intRow);
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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
        /// Reloads the grid with the current filters.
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
        /// Sets up the account popup before it opens. The popup is placed relative to gbWork, and
        /// its account group follows cmbFilter: Supplier uses GrpSupplier and Worker uses
        /// WrpGrp3Acc. cmbFilter only holds those two texts, so one of the two groups is always
        /// set.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 585;
                alstFilter.Y_Axis = gbWork.Location.Y + 93;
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
                    alstFilter.GrpNo = Program.oGlobal.WrpGrp3Acc.ToString();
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
        /// Choosing an account in the popup reloads the grid at once with that account as the
        /// filter.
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

        private void button2_Click(object sender, EventArgs e)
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
        /// Reloads the grid when the invoice number box loses focus.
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
        /// Sets column 0 of every row except the last to 1 or 0. Hidden rows are marked too, so
        /// rows hidden by the status filter or the search are still picked up by printing and
        /// billing.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int n = dataGridView1.Rows.Count;
                    for (int i = 0; i < n - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int n = dataGridView1.Rows.Count;
                    for (int i = 0; i < n - 1; i++)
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
        /// Enter in the account box sends a Tab, which moves focus to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                    SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the current row's record read-only in "View" mode. Unlike Edit it has no cleared
        /// check. It still sets intRow and GvId, so the row is refreshed on the next activation.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                    return;
                n = dataGridView1.Rows.Count;
                intRow = dr.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString()); // for getting id
                frmjobworkInNewDALLALIA Ojinv = new frmjobworkInNewDALLALIA();
                Ojinv.SaveFlag = "View";
                Ojinv.Flag = "N";
                Ojinv.ItemId = Convert.ToInt64(GvId.ToString());
                Ojinv.MdiParent = this.MdiParent;
                Ojinv.Show();
                Ojinv.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the column-2 ids of the checked rows as a comma-separated list and puts their
        /// count in intPurchaseRecs. The last (totals) row is skipped. Example: ids 101, 102 and
        /// 105 with the first and third checked give "101,105" and a count of 2.
        /// </summary>
        public string Get_Selected_Invoices(ref int intPurchaseRecs)
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                string strInvoiceId = "";
                intPurchaseRecs = 0;
                for (int i = 0; i < n - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngOutInvId = 0;
                        lngOutInvId = long.Parse(dataGridView1[2, i].Value.ToString());
                        strInvoiceId += lngOutInvId.ToString() + ",";
                        intPurchaseRecs = intPurchaseRecs + 1;
                    }
                }
                // The trailing comma is removed only when at least one row was found. With none
                // found the list is "".
                if (intPurchaseRecs > 0)
                    strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length - 1);
                else
                    strInvoiceId = "";
                return strInvoiceId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an error the list comes back empty, but intPurchaseRecs keeps the count
                // reached before the failure.
                return "";
            }
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is on, so this handler sees keys typed in any control on the form. Enter
        /// anywhere reloads the grid, and Esc reassigns the cancel button.
        /// </summary>
        private void frmjobworkInList1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                    CancelButton = btnCancel;
                if (e.KeyChar == (char)13)
                    Fill_InvoiceGridView();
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
        /// Shows or hides the data rows by the column 30 flag: "Pending" keeps "P" rows, "Clear"
        /// keeps "T" rows and "---All---" shows every row. The last row is never touched. Totals
        /// and serials are not recomputed here, so they still count the hidden rows.
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (cmbStatus.Text != "---All---")
                    {
                        if (cmbStatus.Text == "Pending")
                        {
                            // A row whose column 30 is null throws here, and the catch stops the
                            // loop with the rows after it unchanged.
                            if (dataGridView1[30, i].Value.ToString() == "P")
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the purchase form for the checked rows. It first checks that the current row has
        /// an id, that no checked row is cleared and that all checked rows share one customer. Any
        /// failed check stops the method before the form opens.
        /// </summary>
        private void btndirectJobworkPurchase_Click(object sender, EventArgs e)
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                int intPurchaseRecs = 0;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                    return;

                // The id list is built before the checks below run. If a check fails, the field
                // already holds the new list.
                strInvoicesList = Get_Selected_Invoices(ref intPurchaseRecs);
                int ir = dataGridView1.Rows.Count - 1;
                int i1 = 0;
                long firstCustId = 0;
                for (int i = 0; i < ir; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        string str = dataGridView1[30, i].Value.ToString();
                        if (str == "T")
                        {
                            MessageBox.Show("sorry... This record is already Clear", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The first checked row sets the reference customer from column 8.
                        // Example: checked rows with customers 7, 7 and 9 stop at the third row
                        // with a warning.
                        if (i1 == 0)
                        {
                            firstCustId = Convert.ToInt64(dataGridView1[8, i].Value.ToString());
                        }
                        if (firstCustId != Convert.ToInt64(dataGridView1[8, i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        i1 = i1 + 1;
                    }
                }
                if (intPurchaseRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Forms.InvoiceP.frmJobworkPurchaseDALLALIANew pur = new Forms.InvoiceP.frmJobworkPurchaseDALLALIANew();
                pur.SaveFlag = "New";
                pur.Flag = "N";
                // The purchase form gets the ids, their count, DirectFlag "T" and the same "P3"
                // suffix used by the list filter. It is shown first and then filled from the id
                // list.
                pur.strJobworkId = strInvoicesList;
                pur.SelectedJobworkNo = intPurchaseRecs;
                pur.DirectFlag = "T";
                pur.Suffix = "P3";
                pur.MdiParent = this.MdiParent;
                pur.Show();
                pur.Fill_DirectData_FromJobwork(strInvoicesList);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the jobwork account reloads the grid at once. This handler does not check
        /// FilterFlag.
        /// </summary>
        private void cmbsales_SelectedIndexChanged_1(object sender, EventArgs e)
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
        /// Fills cmbsales with the accounts of the group in Process1InAcc. Each item holds the
        /// account name, the account id and the account's first contact person.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string strGrp = "0";
                strGrp = Program.oGlobal.Process1InAcc.ToString();
                List<ABM6_Account.Account> lstAccounts = new List<ABM6_Account.Account>();
                lstAccounts = Program.ObjAccountDL.ReadAccountAll(strGrp.ToString());
                if (lstAccounts.Count > 0)
                {
                    for (int i = 0; i < lstAccounts.Count; i++)
                    {
                        cmbsales.Items.Add(new Weldano.AmisysItem(lstAccounts[i].Name__AM_AccName.ToString(), lstAccounts[i].Id__AM_AccId, lstAccounts[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        // Selects the account whose id equals the group id. Items were cleared
                        // first and one is added per account, so index i matches lstAccounts[i].
                        // If no id matches, nothing is selected, and Fill_InvoiceGridView fails at
                        // its cast of cmbsales.SelectedItem.
                        if (lstAccounts[i].Id__AM_AccId.ToString() == strGrp.ToString())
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

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// The handler wired to the Filter button. It reloads the grid with the current filters.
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
        /// Puts the "User" placeholder with value 0 first and then one item per entry in
        /// Program.lstUser. The default text fires CmbUser_SelectedIndexChanged, which only reloads
        /// the grid once FilterFlag is "T".
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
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
        /// Prints the list report for the checked rows. It is reached through btnPrint_Click when
        /// "PrintList" is chosen. It clears the report table, inserts the selected ids with an
        /// address flag ('N' when "Without Address" is checked, else 'Y') and then prints or
        /// previews ProcessjobInList2.rpt.
        /// </summary>
        private void btnprintlist_Click(object sender, EventArgs e)
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                string Rptname = "";
                List<long> invoiceIdArray = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                string strInvList = "";
                int recFound = 0;
                strInvList = Get_Selected_Invoices(ref recFound);

                if (recFound <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Neither return value from the report-table calls is checked. The report runs
                // whatever those calls leave in the table.
                int returnType = ObjJobworkDL.Delete_rpt_invoice(0);
                char optType = 'Y';
                if (optWithoutAdd.Checked == true)
                    optType = 'N';
                returnType = ObjJobworkDL.Insert_Data_In_RptInvoiceProcess(strInvList, optType);

                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = "ProcessjobInList2.rpt";
                Rptname = "ProcessjobInList2.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;

                string[] strArray = new string[10];
                // The machine id is the only report parameter set, in the first slot for direct
                // printing and in item[0] for the viewer.
                strArray[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Rptname, Program.oGlobal.RptPath, 3, strArray);
                else if (chkPrintPreview.Checked == true)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }
                // Clears every check mark, this time including the last row, and unticks Select
                // All.
                int inr = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < inr; i++)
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
        /// Sends the print request to Print_Report or btnprintlist_Click according to the exact
        /// text chosen in cmbPrintList. Any other text does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                string strPrint = cmbPrintList.Text.ToString();
                if (strPrint == "Print")
                {
                    Print_Report();
                }
                else if (strPrint == "PrintList")
                {
                    btnprintlist_Click(sender, e);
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
        /// Prints the JobInProcess3.rpt report for the checked rows. It clears the report table,
        /// inserts each selected record with the report name "Jobwork In Packing", an address flag
        /// and the Text2 value of the selected jobwork account, and then prints or previews the
        /// report.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                string invoicetype = "";
                string Rptname = "";
                List<long> slist = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                // Unlike Get_Selected_Invoices, this loop includes the last row. Its column 0 is
                // never set to 1 by Select All, so it only counts if checked by hand.
                for (int i = 0; i < n; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        slist.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }
                int recFound = slist.Count;
                // The report table is cleared before the empty-selection check, so even when
                // nothing is selected the table is emptied before the warning appears.
                int intret = ObjJobworkDL.Delete_rpt_invoice();
                invoicetype = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");
                Originaldup = "Original";
                ABM6_Invoice.Defination.Invoice ObjIL = new ABM6_Invoice.Defination.Invoice();
                // 'T' is kept only when neither address option is checked. The designer starts
                // with "With Address" checked.
                char optType = 'T';
                if (OptWithAddress.Checked == true)
                {
                    optType = 'Y';
                }
                else if (optWithoutAdd.Checked == true)
                {
                    optType = 'N';
                }
                string rptName = "Jobwork In Packing";
                string strType = ((Weldano.AmisysItem)cmbsales.SelectedItem).Text2.ToString();
                for (int i = 0; i < recFound; i++)
                {
                    long Id = long.Parse(slist[i].ToString());
                    ObjJobworkDL.InsertData_FromJobworkIn_Torpt_invoice(Id, rptName, optType, strType);
                }
                // Reached only after the insert loop has done nothing, because recFound counts the
                // same list.
                if (recFound == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (recFound > 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                    rpt.ReportName = "JobInProcess3.rpt";
                    Rptname = "JobInProcess3.rpt";
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    rpt.ParameterFieldCount = 3;
                 
                    string[] strArray = new string[10];
                    strArray[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Rptname, Program.oGlobal.RptPath, 3, strArray);
                    else if (chkPrintPreview.Checked == true)
                    {
                        rpt.item[0] = Program.oGlobal.MacId.ToString();
                        rpt.Show();
                    }
                }
                // Clears all check marks, including the last row, after printing, and unticks
                // Select All.
                int inr = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < inr; i++)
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
        /// Lets only digits (codes 48 to 57) and Backspace (code 8) into the invoice number box. It
        /// also lets in one hyphen while the text has none. Example: after "12-" another '-' is
        /// rejected, but "12-20" can be typed. Pasted text does not pass through this handler.
        /// </summary>
        private void txtINvNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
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
        /// The placeholder text is never searched for. Any other text is searched with
        /// AmiGridView.Serch, and the totals are recomputed over the rows left visible. Leaving the
        /// box empty runs the search with empty text first and then puts the placeholder back.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in column 0 and not in the last
        /// row. Only the check box can be changed, and the totals row stays read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int ir = dataGridView1.Rows.Count;
                int ic = cell.ColumnIndex;
                int rw = cell.RowIndex;
                if (ic == 0 && rw != ir - 1)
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
        /// Reloads the grid when the user filter changes, but only after setup has set FilterFlag
        /// to "T".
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
        /// Opens a modal transaction window for the double-clicked row. The window gets the row's
        /// id, invoice number, date (read with Convert.ToDateTime in the current culture) and
        /// account name. Rows without an id in column 2, such as the totals row, do nothing.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction tran = new Forms.Invoice.frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;

                int row = dr.Index;
                if (dataGridView1[2, row].Value != null && dataGridView1[2, row].Value.ToString() != "")
                {
                    long intInvoiceId = Convert.ToInt64(dataGridView1[2, row].Value.ToString());
                    tran.Id = intInvoiceId;
                    tran.InvoiceNum = dataGridView1[3, row].Value.ToString();
                    tran.InvDate = Convert.ToDateTime(dataGridView1[4, row].Value.ToString());
                    tran.AccName = dataGridView1[9, row].Value.ToString();
                    tran.TableName = "jobwork_transaction";
                    tran.ListName = "Process1_In";
                    tran.StartPosition = FormStartPosition.CenterParent;
                    tran.ShowDialog();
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
        /// Resets the global selected customer, item, supplier and agent ids. It also puts a new
        /// instance in Program.frmZJobworkInP1List, because a closed form is disposed and cannot be
        /// shown again.
        /// </summary>
        private void frmjobworkInList1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkInP1List = new frmjobworkInList1();
        }

        /// <summary>
        /// Opens frmjobworkOutNewDALLALIA as a new entry and passes it the current row's invoice
        /// number and its column 35 text through Fill_InvNo. It sets intRow and GvId, so the next
        /// activation refreshes this row.
        /// </summary>
        private void btnAddProcess_Click(object sender, EventArgs e)
        {
            int n = dataGridView1.Rows.Count;
            DataGridViewRow dr = new DataGridViewRow();
            dr = dataGridView1.CurrentRow;
            intRow = dr.Index;
            GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString()); // for getting id
            string strinvoiceno = dataGridView1[3, intRow].Value.ToString();   // for getting number
            string invNoP3 = dataGridView1[35, intRow].Value.ToString();
            Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strinvoiceno);
            frmjobworkOutNewDALLALIA Ojinv = new frmjobworkOutNewDALLALIA();
            Ojinv.SaveFlag = "New";
            Ojinv.Flag = "N";
            Ojinv.MdiParent = this.MdiParent;
            Ojinv.Show();
            Ojinv.Fill_InvNo(strinvoiceno, invNoP3);
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
        }
    }
}
