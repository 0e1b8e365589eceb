/*
 * Lists dyeing job-out challans in a grid and lets the user filter, tick, edit, view, delete,
 * receive and print them. Each time the form is activated it rebuilds the status and user combos,
 * the columns and a first-of-month-to-today period, then calls Fill_InvoiceGridView. That method
 * copies the filter controls into the shared InvoiceFilter and calls FillGridView, which reads
 * records through JobworkDL and writes them into fixed column indexes. Clear_Filter then hides
 * rows by status, and Calculate_BillTotal sums the visible rows into the last row. The fields
 * intRow and GvId decide whether the next load rebuilds the whole grid or rewrites the one row
 * that was opened, and FilterFlag stops combo changes from reloading during setup.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkDyeingOutList : Form
    {
        public long InvoiceId;
        /// <summary>
        /// Edit, View, Delete and JobIn copy the record id from column 2 of the chosen row into
        /// this field. While it is non-zero and intRow is 0 or more, the next activation and
        /// FillGridView refresh only that row. Zero means a full reload.
        /// </summary>
        public long GvId;                // used to get invoice Id from gridview
        public string UpdateFlag;
        public int UpdateId;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        /// <summary>
        /// Holds the comma-separated ids from Get_Selected_Invoices that are handed to the jobwork
        /// invoice form.
        /// </summary>
        private string strInvoicesList = "";
        /// <summary>
        /// Shared by every handler to build the text that is both shown and written to the
        /// exception log.
        /// </summary>
        string LogMessage;

        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Fill_InvoiceGridView sets these as yyyy-MM-dd text from the period control's bounds.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Grid index of the row last opened for edit, view, delete or job-in. -1 means no row is
        /// waiting for a refresh. DELETE_Function and the single-row branch of Activated reset it
        /// to -1.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// "F" while Activated refills the combos, so their SelectedIndexChanged handlers do not
        /// reload the grid halfway through setup. "T" once the first load is done.
        /// </summary>
        public string FilterFlag = "F";

        /// <summary>
        /// One filter object reused for every read, so any value not set again keeps what the
        /// previous call left. FillGridView overwrites Id with GvId each time.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// The same checkbox column instance is added back as column 0 each time AddColumns runs. A
        /// value of 1 or true marks a row for printing or for the jobwork invoice.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        public frmJobworkDyeingOutList()
        {
            InitializeComponent();
        }
        #region Form Events
        /// <summary>
        /// Applies the theme and the user's rights on first load. Columns, combos and data are set
        /// up in Activated instead, which also runs each time the form regains focus.
        /// </summary>
        private void frmJobworkDyeingOutList_Load(object sender, EventArgs e)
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
        /// Fills the hidden cmbsales combo with the accounts returned for the Process1OutAcc
        /// setting. Print_Report reads Text2 of the selected item from it.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string s1 = "0";
                // The configured account id replaces the "0" default. That id is both the lookup
                // key for ReadAccountAll and the id to preselect.
                s1 = Program.oGlobal.Process1OutAcc.ToString();
                List<ABM6_Account.Account> LstAcc = new List<ABM6_Account.Account>();
                LstAcc = Program.ObjAccountDL.ReadAccountAll(s1.ToString());
                if (LstAcc.Count > 0)
                {
                    for (int i = 0; i < LstAcc.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(LstAcc[i].Name__AM_AccName.ToString(), LstAcc[i].Id__AM_AccId));
                        // Selects the account whose id text equals the setting. For example, a
                        // setting of 45 selects the account with id 45. Setting Text fires
                        // cmbSales_SelectedIndexChanged, which reloads only when FilterFlag is
                        // "T".
                        if (LstAcc[i].Id__AM_AccId.ToString() == s1)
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
        /// Fills the print choice combo. The item texts "Print" and "PrintList" are compared
        /// literally in btnPrint_Click and button2_Click, so renaming an item stops its print path
        /// from running.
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
        /// Runs on first show and again whenever focus returns, for example after the edit or
        /// job-in form closes. The early branch keeps the user's filters when only one row needs
        /// refreshing.
        /// </summary>
        private void frmJobworkDyeingOutList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Fill_ComboPrint();
                string s1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutlist", "JobInvFlag", "T");

                // A row was opened from this list (intRow set) for a real record (GvId > 0).
                // FillGridView then reads that single record by id and rewrites row intRow. Both
                // markers are reset so the next activation does a full setup.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        Fill_InvoiceGridView();
                        intRow = -1;
                        GvId = 0;
                        return;
                    }
                }
                // Blocks the combo change handlers before the combos are cleared and refilled
                // below. Otherwise each refill could trigger a reload against half-built filters.
                FilterFlag = "F";

                // These texts must match the comparisons in Clear_Filter, which hides rows by the
                // status code in column 30.
                cmbStatus.Items.Clear();
                cmbStatus.Items.Add("---All---");
                cmbStatus.Items.Add("Clear");
                cmbStatus.Items.Add("Partial");
                cmbStatus.Items.Add("Pending");

                // Starts on "---All---", so Clear_Filter shows every row.
                cmbStatus.Text = cmbStatus.Items[0].ToString();

                Fill_ComboUser();
                // Setting CancelButton makes Esc close the form through btnCancel.
                CancelButton = btnCancel;
                // Rebuilds every column and drops all rows. Any column index used below depends on
                // the layout that AddColumns produces.
                AddColumns();

                amPeriod.Period = "DATEWISE";
                string smonth, syear, sdate;
                smonth = DateTime.Now.Month.ToString();
                syear = DateTime.Now.Year.ToString();
                // Builds the first day of the current month as text, read back with that exact
                // format whatever the current culture.
                sdate = "01/" + smonth + "/" + syear;
                // The "d/M/yyyy" pattern accepts one- or two-digit months, so month 3 gives the
                // text "01/3/" plus the year and month 11 gives "01/11/" plus the year. Both parse
                // to the first day of that month.
                amPeriod.FromDate = DateTime.ParseExact(sdate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                amPeriod.ToDate = DateTime.Now;
                // chkPrintPreview is hidden in the designer, so this value makes every print
                // routine open a preview rather than print directly.
                chkPrintPreview.Checked = true;

                fill_comboSales();
                Fill_InvoiceGridView();
                // Combo changes may reload the list only after the first full load has finished.
                FilterFlag = "T";

                // The context menu is a single global strip. Clearing it here replaces whatever
                // items another form added, and the items below then call this form's handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&JobIn", null, new EventHandler(this.btnJobIn_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Jonbwork Invoice", null, new EventHandler(this.btndirectJobworkPurchase_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(this.btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View, new EventHandler(this.btnView_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(this.btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(this.btnPrint_Click));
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
        #endregion

        #region Show Invoice List
        /// <summary>
        /// Copies the filter controls into ObjInvoiceFilter and calls FillGridView. Whether that
        /// reloads the whole grid or one row depends on intRow and GvId at the time of the call.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                // "User" is the placeholder item Fill_ComboUser adds first with value 0. Any other
                // text means a real user item is selected, whose Value is that user's id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                DateTime es = amPeriod.FromDate;
                strSDate = es.ToString("yyyy-MM-dd");
                // The filter gets the DateTime bounds, and the yyyy-MM-dd strings are kept in
                // strSDate and strEDate.
                ObjInvoiceFilter.FromDate = es;

                DateTime ee = amPeriod.ToDate;
                strEDate = ee.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = ee;

                ObjInvoiceFilter.SalesId = 0;

                string strFrmInvNo, strToInvNo;
                strFrmInvNo = "0";
                strToInvNo = "0";

                // The box takes one number or a range "a-b". txtINvNO_KeyPress allows only digits,
                // backspace and a single hyphen.
                if (txtINvNO.Text.ToString() != "")
                {
                    string s1 = txtINvNO.Text.ToString();
                    if (s1.Contains("-"))
                    {
                        int n;
                        n = s1.Length;
                        int m;
                        // Splits on the first hyphen. Trace "12-5": m = 2, from = "12", to = "5".
                        // Trace "7-": n = 2 equals m + 1, so to stays "0". Trace "-9": m = 0, so
                        // from stays "0" and to = "9".
                        m = s1.IndexOf("-");
                        if (m > 0)
                            strFrmInvNo = s1.Substring(0, m);
                        if (n != m + 1)
                            strToInvNo = s1.Substring(m + 1);
                        string s2 = "";
                        // Orders the bounds so the smaller comes first. "12-5" becomes 5 to 12,
                        // and "7-" becomes 0 to 7.
                        if (long.Parse(strFrmInvNo) > int.Parse(strToInvNo))
                        {
                            s2 = strFrmInvNo;
                            strFrmInvNo = strToInvNo;
                            strToInvNo = s2;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;

                        // Each numeric bound is turned into the invoice-number text the filter
                        // expects by JobworkDL.GetInvoiceNumber.
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strFrmInvNo));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strToInvNo));

                    }
                    else
                    {
                        // A plain number is both the start and the end of the range.
                        strFrmInvNo = txtINvNO.Text;
                        strToInvNo = txtINvNO.Text;
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strFrmInvNo));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strToInvNo));
                    }
                }
                else
                {
                    string strVal1;
                    strVal1 = "";
                    // An empty InvoiceNo leaves the invoice-number range out of this filter.
                    ObjInvoiceFilter.InvoiceNo = strVal1;
                }
                long CustId;
                // SelId of the worker picker. The designer starts it at 0, and
                // alstFilter_SelIndexChanged reloads the list when it changes.
                CustId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = CustId;
                ObjInvoiceFilter.TransportName = "";
                // "JO" is the same type code DELETE_Function passes when deleting.
                ObjInvoiceFilter.InvType = "JO";
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                // The jobwork out account setting limits the list to challans of that account.
                ObjInvoiceFilter.SalesAccIds = Program.oGlobal.Process1OutAcc.ToString();
                // The amount range is opened (-1) as in the other jobwork lists, so every challan is listed.
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                // The box labelled "Purchase No" supplies the challan number filter. The hidden
                // other-reference box supplies OtherRefNo.
                ObjInvoiceFilter.ChallanNo = txtCuseRefNo.Text.ToString();
                ObjInvoiceFilter.OtherRefNo = txtOtherRefNo.Text.ToString();

                // The grid is about to be rebuilt with every checkbox at 0, so the Select All box
                // is cleared to match.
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
        /// Rebuilds the grid layout. The checkbox goes in column 0, then SetGridViewList adds the
        /// remaining columns listed under the "JobworkOutlist" section. Every fixed index used in
        /// this form (2 id, 3 number, 14 to 21 quantities, 26 bill amount, 29 and 30 status, 31
        /// paid) assumes that order. Column 36 is then hidden.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("JobworkOutlist", ref dataGridView1);
                dataGridView1.AllowUserToDeleteRows = false;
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
        /// Sets widths, visibility and the white, pink and blue colour scheme, with whole-row
        /// selection, on columns that AddColumns has already created.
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
        #region Edit-Cancel-Delete Invoice
        /// <summary>
        /// Opens the selected challan in the edit form. It returns without opening when the row has
        /// no id in column 2, belongs to another year, or has any status other than "F".
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intr;
                intr = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                {
                    return;
                }

                intRow = dr.Index;
                // FillGridView paints column 1 LightYellow for records whose year differs from
                // Program.CurrentYear. This check reads that colour as the "other year" marker, so
                // changing the colour there changes what can be edited.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                // Column 30 holds "T" (cleared), "P" (partly received) or "F" (nothing received
                // yet). Only "F" challans may be edited.
                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    MessageBox.Show("You Can Not edited This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information); return;
                }
                string invno;

                invno = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invno);

                // intRow and GvId stay set after this form opens. When the edit form closes and
                // this list is activated again, only this row is reread.
                frmjobworkDyeingOutNew fo = new frmjobworkDyeingOutNew();

                fo.SaveFlag = "Edit";
                fo.Flag = "N";


                fo.ItemId = Convert.ToInt64(GvId.ToString());
                fo.MdiParent = this.MdiParent;
                fo.Show();
                // The edit form is shown first and then filled from the record id.
                fo.Fill_ControlsWithData(GvId);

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
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rewrites row intRow from the single record read by Id, using the same column mapping as
        /// FillGridView, then recomputes the totals. An empty result makes lstinv[0] throw, and the
        /// catch reports it.
        /// </summary>
        public void Update_Fill_GridView(Int64 Id)
        {
            try
            {
                // intRow must already point at the row to overwrite. This method does not search
                // the grid for the id.
                int r = intRow;
                ABM6_Invoice.Defination.Jobwork oInv = new ABM6_Invoice.Defination.Jobwork();
                List<ABM6_Invoice.Defination.Jobwork> lstinv = new List<ABM6_Invoice.Defination.Jobwork>();
                // The filter is narrowed to one record by Id. The amount bounds are opened so the
                // amount cannot exclude it.
                ObjInvoiceFilter.Id = Id;
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                lstinv = ObjJobworkDL.ReadAll_JobworkDyeing(ObjInvoiceFilter);

                oInv = lstinv[0];
                dataGridView1.Rows[r].Cells[1].ToolTipText = oInv.Id__IM_Id.ToString();
                dataGridView1[2, r].Value = oInv.Id__IM_Id;
                // Column 3 shows prefix and number joined by a hyphen. For example, prefix "DO"
                // and number 15 give "DO-15".
                dataGridView1[3, r].Value = oInv.Prefix__IM_Prefix.ToString() + "-" + oInv.InvoiceNumber__IM_InvoiceNo;
                // The date is stored as dd-MM-yy text, not as a DateTime.
                dataGridView1[4, r].Value = oInv.Date__IM_Date.ToString("dd-MM-yy");

                dataGridView1[8, r].Value = oInv.CustomerId__IM_CustId;
                dataGridView1[9, r].Value = oInv.CustName;
                dataGridView1.Rows[r].Cells[9].ToolTipText = oInv.CustomerId__IM_CustId.ToString();

                dataGridView1[11, r].Value = Convert.ToInt32(oInv.SuppId__IM_SuppId.ToString());
                if (oInv.SuppName != null)
                {
                    dataGridView1[12, r].Value = oInv.SuppName;
                }
                dataGridView1[13, r].Value = oInv.ChallanNo__IM_ChallanNo;
                dataGridView1[14, r].Value = Convert.ToDouble(oInv.TotalQty.ToString());
                dataGridView1[15, r].Value = oInv.RcvdQty;
                dataGridView1[16, r].Value = oInv.DamagedQty;
                dataGridView1[17, r].Value = oInv.SortedQty;
                dataGridView1[18, r].Value = oInv.NetRcvdQty;
                // Column 19 is the quantity still out. For example, 100 sent with 60 net received
                // gives 40.
                dataGridView1[19, r].Value = oInv.TotalQty - oInv.NetRcvdQty;

                // A zero bill amount leaves the cell empty. Calculate_BillTotal skips empty cells.
                if (oInv.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[26, r].Value = oInv.BillAmt__IM_BillAmt;
                }
                dataGridView1[28, r].Value = oInv.Previous__IM_Previous;
                dataGridView1[29, r].Value = oInv.Next__IM_Next;
                // A "False" in column 29 marks the challan orange. Clear_Filter's Pending view and
                // btndirectJobworkPurchase_Click both exclude such rows.
                if (oInv.Next__IM_Next == "False")
                {
                    dataGridView1[28, r].Style.BackColor = Color.Orange;
                    dataGridView1[29, r].Style.BackColor = Color.Orange;
                }

                // Sets the status code. A cleared record gives "T" with a green row. Otherwise a
                // net received quantity above 0 gives "P" with a blue row, for example 25. A net
                // received quantity of 0 gives "F" with the default colour.
                if (oInv.Cleared__IM_Cleared == "T")
                {
                    dataGridView1[30, r].Value = "T";
                    dataGridView1.Rows[r].DefaultCellStyle.BackColor = Color.LightGreen;
                }
                else
                {
                    if (oInv.NetRcvdQty > 0)
                    {
                        dataGridView1[30, r].Value = "P";
                        dataGridView1.Rows[r].DefaultCellStyle.BackColor = Color.LightBlue;
                    }
                    else
                    {
                        dataGridView1[30, r].Value = "F";
                    }
                }
                dataGridView1[31, r].Value = oInv.Paid__IM_Paid;
                // Paid challans get dark green on the checkbox, serial and number cells.
                if (oInv.Paid__IM_Paid == "T")
                {
                    dataGridView1.Rows[r].Cells[1].Style.BackColor = Color.DarkGreen;
                    dataGridView1.Rows[r].Cells[3].Style.BackColor = Color.DarkGreen;
                    dataGridView1.Rows[r].Cells[0].Style.BackColor = Color.DarkGreen;
                }


                dataGridView1[35, r].Value = oInv.Remarks1__IM_Remarks1;
                dataGridView1[33, r].Value = oInv.CustRefNo__IM_CustRefNo;

                dataGridView1.CurrentCell = dataGridView1[0, r];
                // Records from another year are painted LightYellow on columns 0, 1, 3 and 4. Edit
                // and Delete refuse a row whose column 1 has this colour.
                if (oInv.Year__IM_Year != Program.CurrentYear)
                {
                    dataGridView1[0, r].Style.BackColor = Color.LightYellow;
                    dataGridView1[1, r].Style.BackColor = Color.LightYellow;
                    dataGridView1[3, r].Style.BackColor = Color.LightYellow;
                    dataGridView1[4, r].Style.BackColor = Color.LightYellow;
                }

                Calculate_BillTotal();
                dataGridView1.CurrentCell = dataGridView1[1, r];
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes into the last grid row the sums of the visible rows above it. The sums cover bill
        /// amount (column 26) and the quantity columns 14 to 21. It also renumbers the visible rows
        /// 1, 2, 3 in column 1 and unticks their checkboxes. Any exception, such as an index of -1
        /// on an empty grid, is swallowed and nothing else is written.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int s1 = dataGridView1.Rows.Count;
                double f1 = 0, f2 = 0, f3 = 0, f4 = 0, f5 = 0, f6 = 0, f7 = 0, f8 = 0, f9 = 0;

                int i1 = 0;
                // Stops before the last row, because that row receives the totals rather than
                // adding to them.
                for (int i = 0; i < s1 - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Recomputing totals also clears each visible row's tick. Status filtering
                        // and searching therefore drop earlier selections.
                        dataGridView1[0, i].Value = 0;
                        // The serial number counts only visible rows. For example, with row 1
                        // hidden, rows 0 and 2 get 1 and 2.
                        dataGridView1[1, i].Value = (i1 + 1);
                        if (dataGridView1[26, i].Value != null)
                        {
                            if (dataGridView1[26, i].Value.ToString() != "")
                            {
                                // Non-empty cells are parsed from their text as double, so each
                                // cell must hold a number in a form double.Parse accepts.
                                f1 = f1 + double.Parse(dataGridView1[26, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[14, i].Value != null)
                        {
                            if (dataGridView1[14, i].Value.ToString() != "")
                            {
                                f2 = f2 + double.Parse(dataGridView1[14, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[15, i].Value != null)
                        {
                            if (dataGridView1[15, i].Value.ToString() != "")
                            {
                                f3 = f3 + double.Parse(dataGridView1[15, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[16, i].Value != null)
                        {
                            if (dataGridView1[16, i].Value.ToString() != "")
                            {
                                f4 = f4 + double.Parse(dataGridView1[16, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[17, i].Value != null)
                        {
                            if (dataGridView1[17, i].Value.ToString() != "")
                            {
                                f5 = f5 + double.Parse(dataGridView1[17, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[18, i].Value != null)
                        {
                            if (dataGridView1[18, i].Value.ToString() != "")
                            {
                                f6 = f6 + double.Parse(dataGridView1[18, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[19, i].Value != null)
                        {
                            if (dataGridView1[19, i].Value.ToString() != "")
                            {
                                f7 = f7 + double.Parse(dataGridView1[19, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[20, i].Value != null)
                        {
                            if (dataGridView1[20, i].Value.ToString() != "")
                            {
                                f8 = f8 + double.Parse(dataGridView1[20, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[21, i].Value != null)
                        {
                            if (dataGridView1[21, i].Value.ToString() != "")
                            {
                                f9 = f9 + double.Parse(dataGridView1[21, i].Value.ToString());
                            }
                        }
                        i1 = i1 + 1;
                    }
                }
                // The totals are stored as strings in the last row.
                dataGridView1[26, s1 - 1].Value = f1.ToString();
                dataGridView1[14, s1 - 1].Value = f2.ToString();
                dataGridView1[15, s1 - 1].Value = f3.ToString();
                dataGridView1[16, s1 - 1].Value = f4.ToString();
                dataGridView1[17, s1 - 1].Value = f5.ToString();
                dataGridView1[18, s1 - 1].Value = f6.ToString();
                dataGridView1[19, s1 - 1].Value = f7.ToString();
                dataGridView1[20, s1 - 1].Value = f8.ToString();
                dataGridView1[21, s1 - 1].Value = f9.ToString();

                // Labels the last row as the total and gives it the program-wide colours for last
                // rows.
                dataGridView1[3, dataGridView1.Rows.Count - 1].Value = "Total";
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reads records through JobworkDL.ReadAll_JobworkDyeing and writes them into the grid. The
        /// parameter has the same name as the field, and callers pass that field. When intRow is -1
        /// and GvId is 0, the grid is cleared and one row is added per record. Otherwise each
        /// record is written into row intRow.
        /// </summary>
        public void FillGridView(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                List<ABM6_Invoice.Defination.Jobwork> lstinv = new List<ABM6_Invoice.Defination.Jobwork>();
                // Copies GvId into the filter. 0 asks for the full filtered list, and a real id
                // asks for only that record.
                ObjInvoiceFilter.Id = GvId;

                lstinv = ObjJobworkDL.ReadAll_JobworkDyeing(ObjInvoiceFilter);
                int r = 0;

                // With no records a full reload empties the grid and zeroes the total row. A
                // single-row refresh leaves the grid as it was.
                if (lstinv.Count == 0)
                {
                    if (intRow == -1 && GvId == 0)
                    {
                        dataGridView1.Rows.Clear();
                        Calculate_BillTotal();
                    }
                    return;
                }

                // Only a full reload clears the grid. A single-row refresh writes over the
                // existing row.
                if (intRow == -1 && GvId == 0)
                {
                    dataGridView1.Rows.Clear();
                }
                for (int i = 0; i < lstinv.Count; i++)
                {
                    // New rows start unticked and numbered from 1. Calculate_BillTotal later
                    // renumbers them by visibility.
                    if (intRow == -1 && GvId == 0)
                    {
                        dataGridView1.Rows.Add();
                        dataGridView1[0, r].Value = 0;
                        dataGridView1[1, r].Value = (i + 1);
                    }
                    else
                    {
                        // In refresh mode every record is written to the row the user opened.
                        r = intRow;
                    }

                    // The record id is kept both as the tooltip of the serial cell and as the
                    // value of column 2. The handlers read column 2.
                    dataGridView1.Rows[r].Cells[1].ToolTipText = lstinv[i].Id__IM_Id.ToString();
                    dataGridView1[2, r].Value = lstinv[i].Id__IM_Id;
                    dataGridView1[3, r].Value = lstinv[i].Prefix__IM_Prefix.ToString() + "-" + lstinv[i].InvoiceNumber__IM_InvoiceNo;
                    dataGridView1[4, r].Value = lstinv[i].Date__IM_Date.ToString("dd-MM-yy");
                    dataGridView1[8, r].Value = lstinv[i].CustomerId__IM_CustId;
                    dataGridView1[9, r].Value = lstinv[i].CustName;

                    dataGridView1.Rows[r].Cells[9].ToolTipText = lstinv[i].CustomerId__IM_CustId.ToString();
                    // The supplier id is converted through text to int. A null supplier name
                    // leaves column 12 as it was.
                    dataGridView1[11, r].Value = Convert.ToInt32(lstinv[i].SuppId__IM_SuppId.ToString());
                    if (lstinv[i].SuppName != null)
                    {
                        dataGridView1[12, r].Value = lstinv[i].SuppName;
                    }
                    dataGridView1[13, r].Value = lstinv[i].ChallanNo__IM_ChallanNo;
                    dataGridView1[14, r].Value = Convert.ToDouble(lstinv[i].TotalQty.ToString());
                    dataGridView1[15, r].Value = lstinv[i].RcvdQty;
                    dataGridView1[16, r].Value = lstinv[i].DamagedQty;
                    dataGridView1[17, r].Value = lstinv[i].SortedQty;
                    dataGridView1[18, r].Value = lstinv[i].NetRcvdQty;
                    // The quantity still out is total minus net received, as in
                    // Update_Fill_GridView.
                    dataGridView1[19, r].Value = lstinv[i].TotalQty - lstinv[i].NetRcvdQty;

                    if (lstinv[i].BillAmt__IM_BillAmt != 0)
                    {
                        dataGridView1[26, r].Value = lstinv[i].BillAmt__IM_BillAmt;
                    }
                    dataGridView1[28, r].Value = lstinv[i].Previous__IM_Previous;
                    dataGridView1[29, r].Value = lstinv[i].Next__IM_Next;
                    if (lstinv[i].Next__IM_Next == "False")
                    {
                        dataGridView1[28, r].Style.BackColor = Color.Orange;
                        dataGridView1[29, r].Style.BackColor = Color.Orange;
                    }

                    // The status code and colours follow the same rules as Update_Fill_GridView.
                    // Clear_Filter, Edit, Delete and JobIn depend on the "T", "P" and "F" codes.
                    if (lstinv[i].Cleared__IM_Cleared == "T")
                    {
                        dataGridView1[30, r].Value = "T";
                        dataGridView1.Rows[r].DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        if (lstinv[i].NetRcvdQty > 0)
                        {
                            dataGridView1[30, r].Value = "P";
                            dataGridView1.Rows[r].DefaultCellStyle.BackColor = Color.LightBlue;
                        }
                        else
                        {
                            dataGridView1[30, r].Value = "F";
                        }
                    }

                    dataGridView1[31, r].Value = lstinv[i].Paid__IM_Paid;
                    if (lstinv[i].Paid__IM_Paid == "T")
                    {
                        dataGridView1.Rows[r].Cells[1].Style.BackColor = Color.DarkGreen;
                        dataGridView1.Rows[r].Cells[3].Style.BackColor = Color.DarkGreen;
                        dataGridView1.Rows[r].Cells[0].Style.BackColor = Color.DarkGreen;
                    }

                    dataGridView1[35, r].Value = lstinv[i].Remarks1__IM_Remarks1;

                    dataGridView1[33, r].Value = lstinv[i].CustRefNo__IM_CustRefNo;
                    dataGridView1.CurrentCell = dataGridView1[0, r];
                    // The other-year marker that Edit and Delete test.
                    if (lstinv[i].Year__IM_Year != Program.CurrentYear)
                    {
                        dataGridView1[0, r].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, r].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, r].Style.BackColor = Color.LightYellow;
                        dataGridView1[4, r].Style.BackColor = Color.LightYellow;
                    }
                    r = r + 1;
                }

                int n;
                n = dataGridView1.Rows.Count;
                // After all rows are written, the last row is labelled "Total". Clear_Filter
                // applies the status combo and recomputes the totals over the visible rows.
                dataGridView1[3, n - 1].Value = "Total";
                Clear_Filter();
                Calculate_BillTotal();
                dataGridView1.Rows[n - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                txtSerch.Focus();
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
        /// Deletes the selected challan after confirmation. It refuses rows without an id, rows
        /// from another year, and any status other than "F".
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intr;
                intr = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;

                if (dataGridView1[2, dr.Index].Value == null)
                {
                    return;
                }

                intRow = dr.Index;
                // Compares Color values directly, while btnEdit_Click compares their text. Both
                // test for the LightYellow marker set by FillGridView.
                if (dataGridView1[1, intRow].Style.BackColor == Color.LightYellow)
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                // Only challans with nothing received may be deleted.
                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string str1;
                str1 = dataGridView1[3, intRow].Value.ToString();
                DialogResult d = MessageBox.Show("Are You sure want to delete This Invoice No : " + str1 + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Only Yes deletes. No is logged, and closing the dialog does nothing.
                switch (d)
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
        /// Deletes the record of the current row using type "JO", removes that row from the grid
        /// and recomputes the totals.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                int intr;
                intr = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // Reads the current row again rather than trusting intRow, so the row deleted is
                // the one still selected.
                intRow = dr.Index;

                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                string InvType = "JO";
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjJobworkDL.DeleteJobworkOut_Dyeing(GvId, InvType);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The row is removed locally instead of reloading, so the other rows and the
                // filters stay as they were.
                dataGridView1.Rows.RemoveAt(intRow);
                Calculate_BillTotal();
                // Clears the single-row refresh markers. The next activation therefore does a full
                // setup instead of rewriting a row index that no longer holds this record.
                intRow = -1;
                GvId = 0;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Trans and other events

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

        private void btnFilter_Click(object sender, EventArgs e)
        {
            // Reloads the list from the current filter controls.
            try { Fill_InvoiceGridView(); }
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
        /// Sets up the worker picker popup just before it opens. The position is offset from
        /// gbWork: with gbWork at (6, 34) the popup opens at (526, 124), sized 420 by 350. The list
        /// comes from the "UserAccountList12" section, limited to the worker group.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 520;
                alstFilter.Y_Axis = gbWork.Location.Y + 90;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpWorker.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing a worker reloads the list with that worker's SelId as CustId.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try { Fill_InvoiceGridView(); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            // Reloads the list from the current filter controls when focus leaves.
            try { Fill_InvoiceGridView(); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ticks or unticks column 0 for every row except the last (total) row, hidden rows
        /// included. The print and selection routines also check Visible, so ticked hidden rows are
        /// ignored there.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int s1;
                    s1 = dataGridView1.Rows.Count;
                    for (int i = 0; i < s1 - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int s1;
                    s1 = dataGridView1.Rows.Count;
                    for (int i = 0; i < s1 - 1; i++)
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

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (13) is turned into Tab, so pressing Enter in the worker picker moves to
                // the next control.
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

        #endregion

        #region View Invoice Details
        /// <summary>
        /// Opens the selected challan read-only in the same form used for editing. It sets intRow
        /// and GvId like Edit does, so returning to this list rereads that row.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int intr;
                intr = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                {
                    return;
                }

                intRow = dr.Index;

                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                frmjobworkDyeingOutNew fo = new frmjobworkDyeingOutNew();
                fo.SaveFlag = "View";
                fo.Flag = "N";
                fo.ItemId = Convert.ToInt64(GvId.ToString());
                fo.MdiParent = this.MdiParent;
                fo.Show();
                fo.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Print Invoice

        /// <summary>
        /// Returns the ids in column 2 of ticked, visible rows, joined by commas, and puts their
        /// count in intPurchaseRecs. The last (total) row is skipped. For example, ticked ids 10
        /// and 42 give "10,42" and a count of 2. With nothing ticked it returns "" and 0.
        /// </summary>
        public string Get_Selected_Invoices(ref int intPurchaseRecs)
        {
            try
            {
                int intRows;
                intRows = dataGridView1.Rows.Count;
                string strgetValues;
                strgetValues = "";
                intPurchaseRecs = 0;
                for (int i = 0; i < intRows - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            Int64 Id__PM_Id;
                            Id__PM_Id = 0;
                            Id__PM_Id = Int64.Parse(dataGridView1[2, i].Value.ToString());
                            strgetValues = strgetValues + Id__PM_Id.ToString() + ",";
                            intPurchaseRecs = intPurchaseRecs + 1;
                        }
                    }
                }
                if (intPurchaseRecs > 0)
                {
                    // Drops the trailing comma left by the loop.
                    strgetValues = strgetValues.Substring(0, strgetValues.Length - 1);
                }
                else
                {
                    strgetValues = "";
                }
                return strgetValues;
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
        /// Reloads the list when the account combo changes, but only after the first load has set
        /// FilterFlag to "T".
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
        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is on, so this sees keys before the focused control. Enter anywhere on the
        /// form reloads the list, and Esc keeps btnCancel as the cancel button.
        /// </summary>
        private void frmJobworkDyeingOutList_KeyPress(object sender, KeyPressEventArgs e)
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void txtPurNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A status change goes through a full reload. FillGridView then applies the new status
        /// through Clear_Filter.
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
        /// Shows or hides every row except the last according to the status combo, then recomputes
        /// the totals over the visible rows. "Pending" keeps status "F" rows unless column 29 is
        /// "False". "Clear" keeps "T". Any other choice except "---All---", which here is
        /// "Partial", keeps "P". "---All---" shows every row.
        /// </summary>
        public void Clear_Filter()
        {
            try
            {
                int r = 0;
                for (r = 0; r < dataGridView1.Rows.Count - 1; r++)
                {
                    if (cmbStatus.Text != "---All---")
                    {
                        if (cmbStatus.Text == "Pending")
                        {
                            if (dataGridView1[30, r].Value.ToString() == "F" && dataGridView1[29, r].Value.ToString() != "False")
                            {
                                dataGridView1.Rows[r].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[r].Visible = false;
                            }
                        }
                        else if (cmbStatus.Text == "Clear")
                        {
                            if (dataGridView1[30, r].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[r].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[r].Visible = false;
                            }

                        }
                        else
                        {
                            if (dataGridView1[30, r].Value.ToString() == "P")
                            {
                                dataGridView1.Rows[r].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[r].Visible = false;
                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[r].Visible = true;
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
        /// Opens the job-in form filled from the selected challan, unless the challan is already
        /// cleared ("T"). GvId and intRow are set, so returning to this list rereads the row and
        /// picks up its new status.
        /// </summary>
        private void btnJobIn_Click(object sender, EventArgs e)
        {
            try
            {
                frmjobworkDyeingInNew fo = new frmjobworkDyeingInNew();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                {
                    return;
                }
                intRow = dr.Index;
                // Status "P" is allowed, so a partly received challan can receive more.
                if (dataGridView1[30, intRow].Value.ToString() == "T")
                {
                    MessageBox.Show("Record already Clear", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                long n;
                n = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                GvId =  Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                // The job-in form opens as a new entry ("New") with DirectFlag "T" and the challan
                // id as SelectedId. It is filled from that id after Show.
                fo.SaveFlag = "New";
                fo.Flag = "N";
                fo.SelectedId = n;
                fo.DirectFlag = "T";
                fo.MdiParent = this.MdiParent;
                fo.Show();
                fo.Fill_DirectData_FromJobworkOut(n);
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
        /// Runs the print routine chosen by the text of cmbPrintList: "Print" gives the challan
        /// report and "PrintList" gives the list report.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                string s1 = cmbPrintList.Text.ToString();
                if (s1 == "Print")
                {
                    Print_JobOut();
                }
                else if (s1 == "PrintList")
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
        /// Builds report rows for the ticked, visible challans, then opens JobOut.rpt. It first
        /// clears the report table, then inserts each id with the address flag and the print type.
        /// The rows are inserted before the empty-selection warning, so with nothing ticked the
        /// table is still cleared. All ticks are reset afterwards.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                int intRows;
                intRows = dataGridView1.Rows.Count;
                string strInvTypeOption;
                string strRptName;
                List<Int64> ArrInv_1 = new List<Int64>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                for (int i = 0; i < intRows - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            ArrInv_1.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                        }
                    }

                }
                int intArrLength1 = ArrInv_1.Count;

                int intStatus = ObjJobworkDL.Delete_rpt_invoice();
                strInvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");

                Originaldup = "Original";
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                char chr1;
                chr1 = 'T';
                // 'Y' means with address and 'N' means without. 'T' is used only if neither option
                // is checked.
                if (OptWithAddress.Checked)
                {
                    chr1 = 'Y';
                }
                else if (optWithoutAdd.Checked)
                {
                    chr1 = 'N';
                }

                string strInvtyp;
                strInvtyp = "Jobwork Out";

                string strPrintType;
                // The print type comes from Text2 of the selected account item that
                // fill_comboSales added.
                strPrintType = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();
                int i1 = 0;
                Int64 Id;
                for (i1 = 0; i1 < intArrLength1; i1++)
                {
                    Id = long.Parse(ArrInv_1[i1].ToString());
                    ObjJobworkDL.InsertData_FromJobwork_Torpt_invoice(Id, strInvtyp, chr1, strPrintType);

                }
                if (intArrLength1 == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (intArrLength1 != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer objRpt = new ABM_6.Reports.Master.rptViewerCustomer();
                    objRpt.ReportName = "JobOut.rpt";
                    strRptName = "JobOut.rpt";
                    objRpt.ReportPath = Program.oGlobal.RptPath;
                    // The report receives the machine id as its first parameter, which keys the
                    // rows inserted above.
                    objRpt.ParameterFieldCount = 3;
                    string[] paraname = new string[10];
                    paraname[0] = Program.oGlobal.MacId.ToString();
                    // When unchecked, the report goes straight to the printer without a viewer.
                    // When checked, the viewer form opens.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptName, Program.oGlobal.RptPath, 3, paraname);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        objRpt.item[0] = Program.oGlobal.MacId.ToString();
                        objRpt.Show();
                    }
                }
                int intrec;

                intrec = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                // Unticks every row, the total row included, after printing.
                for (i1 = 0; i1 < intrec; i1++)
                {
                    dataGridView1[0, i1].Value = 0;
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
            // The handler wired to the Filter button. It reloads the list from the current filter
            // controls.
            try { Fill_InvoiceGridView(); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts the "User" placeholder with value 0 first, then one item per user with that user's
        /// id. Fill_InvoiceGridView treats the placeholder text as "no user filter".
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
        /// Prints the list report for the ticked, visible challans. At least one must be ticked.
        /// The report table is cleared, refilled from the comma-separated ids with the address
        /// flag, and ProcessjobList.rpt is opened or printed, keyed by the machine id.
        /// </summary>
        private void btnprintlist_Click(object sender, EventArgs e)
        {
            try
            {


                int intRows;
                intRows = dataGridView1.Rows.Count;
                string strRptName;
                List<Int64> ArrInv_1 = new List<Int64>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string lstr1;
                lstr1 = "";
                int intcounter;
                intcounter = 0;
                lstr1 = Get_Selected_Invoices(ref intcounter);
                if (intcounter <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                int intStatus = ObjJobworkDL.Delete_rpt_invoice(0);
                // The address flag defaults to 'Y' and becomes 'N' only when "Without Address" is
                // checked.
                char chrInvoiceType = 'Y';
                if (optWithoutAdd.Checked)
                {
                    chrInvoiceType = 'N';
                }
                intStatus = ObjJobworkDL.Insert_Data_In_RptInvoiceProcess(lstr1, chrInvoiceType);



                ABM_6.Reports.Master.rptViewerCustomer objRpt = new ABM_6.Reports.Master.rptViewerCustomer();
                objRpt.ReportName = "ProcessjobList.rpt";
                strRptName = "ProcessjobList.rpt";
                objRpt.ReportPath = Program.oGlobal.RptPath;
                objRpt.ParameterFieldCount = 3;
                string[] paraname = new string[10];
                paraname[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptName, Program.oGlobal.RptPath, 3, paraname);
                }
                else if (chkPrintPreview.Checked)
                {
                    objRpt.item[0] = Program.oGlobal.MacId.ToString();
                    objRpt.Show();
                }

                int intrec;
                intrec = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intrec; i++)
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
        /// Starts a jobwork invoice from one ticked challan. Each refusal returns without opening
        /// the form. The current row must have an id and must not be marked "False" in column 29.
        /// Exactly one row must be ticked, and that row must also not be marked "False", must not
        /// be paid, and must be cleared ("T").
        /// </summary>
        private void btndirectJobworkPurchase_Click(object sender, EventArgs e)
        {
            try
            {
                int n = 0;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[2, dr.Index].Value == null)
                {
                    return;
                }
                if (dataGridView1[29, dr.Index].Value.ToString() == "False")
                {
                    return;
                }
                int intJobworkNo;
                intJobworkNo = 0;
                #region Start
                strInvoicesList = Get_Selected_Invoices(ref intJobworkNo);
                // Zero ticked rows and more than one ticked row give different warnings. Only a
                // single selection continues.
                if (intJobworkNo == 0)
                {
                    MessageBox.Show("Select Record First", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (intJobworkNo != 1)
                {
                    MessageBox.Show("Select Only One Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion
                int i2 = 0;
                // Finds the ticked visible row. With exactly one ticked, this is that row, and the
                // checks below run on it rather than on the current row.
                for (i2 = 0; i2 < dataGridView1.Rows.Count - 1; i2++)
                {
                    if (dataGridView1.Rows[i2].Visible && Convert.ToBoolean(dataGridView1[0, i2].Value))
                    {
                        intRow = i2;
                    }

                }
                if (dataGridView1[29, intRow].Value.ToString() == "False")
                {
                    return;
                }

                #region End
                string strItems;
                // Column 31 holds the paid flag. "T" there means the challan has already been
                // invoiced.
                strItems = dataGridView1[31, intRow].Value.ToString();
                if (strItems == "T")
                {
                    MessageBox.Show("sorry... This record is already Clear", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                strItems = dataGridView1[30, intRow].Value.ToString();
                // Only fully cleared challans can be invoiced.
                if (strItems != "T")
                {
                    MessageBox.Show("Please select only clear Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion
                ABM_6.Forms.InvoiceP.frmJobworkPurchaseMATNew fo = new InvoiceP.frmJobworkPurchaseMATNew();
                fo.SaveFlag = "New";
                fo.Flag = "N";
                // SelectedJobworkNo receives n, which is 0 here. The chosen id reaches the form
                // through strInvoicesList in Fill_DirectData_FromJobworkNew.
                fo.SelectedJobworkNo = n;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                fo.DirectFlag = "T";
                fo.Suffix = "P1";
                fo.MdiParent = this.MdiParent;
                fo.Show();
                fo.Fill_DirectData_FromJobworkNew(strInvoicesList, "");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets the invoice number box accept digits and backspace, plus one hyphen for a range.
        /// For example, after "12-" a second hyphen is rejected but "5" is accepted.
        /// </summary>
        private void txtINvNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtINvNO.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)(Keys.Back))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)(Keys.Back) && e.KeyChar != '-')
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
        /// Searches when focus leaves the box, unless it still shows the placeholder text.
        /// AmiGridView.Serch works on the grid rows, then the totals are recomputed for the rows
        /// left visible. An empty box afterwards gets the placeholder back.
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
        /// Makes the grid editable only while the current cell is in the checkbox column on a row
        /// other than the last. Users can tick challans but cannot change data or the total row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell;
                oCell = dataGridView1.CurrentCell;
                int iRows;
                iRows = dataGridView1.Rows.Count;
                int iCols;
                iCols = oCell.ColumnIndex;
                int irow;
                irow = oCell.RowIndex;
                if (iCols == 0 && irow != iRows - 1)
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
        /// Reloads the list when the user changes, but only after the first load has set FilterFlag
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

        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            // Reloads the list from the current filter controls.
            try { Fill_InvoiceGridView(); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads the list when the type changes, but only after the first load has set
                // FilterFlag to "T".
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

        private void chkJobIn_CheckedChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Uses the same dispatch on cmbPrintList as btnPrint_Click. Its button is hidden in the
        /// designer.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string s1 = cmbPrintList.Text.ToString();
            if (s1 == "Print")
            {
                Print_JobOut();
            }
            else if (s1 == "PrintList")
            {
                Print_JobOutList();
            }
        }

        /// <summary>
        /// Opens JobOut1.Rpt for the ticked, visible challans, passed as a comma-separated id list
        /// such as "3,8". The last (total) row is not scanned. With nothing ticked it warns and
        /// stops. HeaderVisible is "Y" or "N" from the address options. DMFactor comes from the
        /// MaxCounter1 setting, defaulting to "20". An unchecked preview box sets DirectPrint to
        /// "T".
        /// </summary>
        public void Print_JobOut()
        {
            int r = dataGridView1.Rows.Count - 1;
            int f = 0;
            long[] invno = new long[r];
            List<long> Arr = new List<long>();
            string itemid = "";
            long[] invno1 = new long[r];
            long val;
            for (int i = 0; i < r; i++)
            {
                val = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // The id is read from column 2 only for rows that are both ticked and
                        // visible, so rows hidden by status or search are never printed.
                        val = long.Parse(dataGridView1[2, i].Value.ToString());
                        itemid = itemid + val.ToString() + ",";
                        invno[f] = val;
                        f = f + 1;
                    }
                }
            }
            if (f == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (itemid.Length > 0)
            {
                // Drops the trailing comma, so the report gets ids separated by single commas.
                itemid = itemid.Substring(0, itemid.Length - 1);
            }
            string str;
            str = "N";

            if (OptWithAddress.Checked)
            {
                str = "Y";
            }
            else if (optWithoutAdd.Checked)
            {
                str = "N";
            }
            invno1[0] = 1;
            ABM_6.Reports.Master.rptViewer frm_Print = new ABM_6.Reports.Master.rptViewer();
            frm_Print.ReportName = "JobOut1.Rpt";
            frm_Print.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                frm_Print.DirectPrint = "T";
            }

            string gtmaxcount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutlist", "MaxCounter1", "20");
            List<AmisysItem> objParamList1 = new List<AmisysItem>();
            objParamList1.Add(new AmisysItem("HeaderVisible", 0, str, 0));
            objParamList1.Add(new AmisysItem("strIds1", 0, itemid, 0));
            objParamList1.Add(new AmisysItem("DMFactor", 0, gtmaxcount, 0));
            frm_Print.ParameterList = objParamList1;
            frm_Print.Show();

        }

        /// <summary>
        /// Uses the same selection and parameters as Print_JobOut but opens ProcessjobOutList1.Rpt
        /// and sends no DMFactor.
        /// </summary>
        public void Print_JobOutList()
        {
            int r = dataGridView1.Rows.Count - 1;
            int f = 0;
            long[] invno = new long[r];
            List<long> Arr = new List<long>();
            string itemid = "";
            long[] invno1 = new long[r];
            long val;
            for (int i = 0; i < r; i++)
            {
                val = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        val = long.Parse(dataGridView1[2, i].Value.ToString());
                        itemid = itemid + val.ToString() + ",";
                        invno[f] = val;
                        f = f + 1;
                    }
                }
            }
            if (f == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (itemid.Length > 0)
            {
                itemid = itemid.Substring(0, itemid.Length - 1);
            }
            string str;
            str = "N";
            if (OptWithAddress.Checked)
            {
                str = "Y";
            }
            else if (optWithoutAdd.Checked)
            {
                str = "N";
            }
            invno1[0] = 1;
            ABM_6.Reports.Master.rptViewer frm_Print = new ABM_6.Reports.Master.rptViewer();
            frm_Print.ReportName = "ProcessjobOutList1.Rpt";
            frm_Print.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                frm_Print.DirectPrint = "T";
            }

            List<AmisysItem> objParamList2 = new List<AmisysItem>();
            objParamList2.Add(new AmisysItem("HeaderVisible", 0, str, 0));
            objParamList2.Add(new AmisysItem("strIds1", 0, itemid, 0));
            frm_Print.ParameterList = objParamList2;
            frm_Print.Show();

        }

        /// <summary>
        /// Clears the globally selected customer, item, supplier and agent ids. It also stores a
        /// new instance of this form in Program.frmZProcess1Out, so that field does not keep
        /// referring to the closed one.
        /// </summary>
        private void frmJobworkDyeingOutList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZProcess1Out = new frmJobworkDyeingOutList();
        }
    }
}
