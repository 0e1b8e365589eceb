/*
 * Lists advance payments in a grid filtered by period, vehicle and advance type, and lets the user
 * edit, delete, check and print them. Fill_InviceGridView copies the period control, the vehicle
 * picker and the type combo into one shared Filter. FillGV_New then loads the matching rows into
 * the dt table through AdvanceVoucherDL.ReadALL_Advance and binds it, and Set_Color_CalculateTotal
 * styles the last row and restores a remembered cursor. Edit and delete pick one record, either
 * the single checked row or the current row depending on Program.oGlobal.CurrentRowFlag, and keep
 * its index and id in intRow and GvId. The Activated handler does the full setup, or, when a
 * record is remembered, only refreshes and then forgets it.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports.Master;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data.SqlClient;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher;
using static ClassLibrary1.INIAccess;

#endregion

namespace ABM_6.Forms.Voucher
    {
    public partial class frmAdvancePymtCALRIVIOList : Form
        {

            public string SaveFlag = "Edit";
            /// <summary>
            /// Grid index of the remembered record; -1 means none. Edit, delete and
            /// Get_Selected_Invoices set it, Set_Color_CalculateTotal uses it to put the cursor
            /// back, and Activated resets it after its refresh.
            /// </summary>
            public int intRow = -1;
            /// <summary>
            /// Gate for the event-driven refreshes: the combo, period and user handlers call
            /// Fill_InviceGridView only while it is "T". Activated holds it at "F" during the first
            /// part of its setup and sets it to "T" just before the type combo is filled.
            /// </summary>
            private string FilterFlag = "F";
            /// <summary>
            /// Data layer for advance vouchers, built once per form from the program-wide company
            /// and global objects; both the list query and the delete go through it.
            /// </summary>
            private AdvanceVoucherDL ObjADVoucherDL = new AdvanceVoucherDL(Program.MyCmp2, Program.oGlobal);

            #region DataGrid and Variable
            DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();


            /// <summary>
            /// SDate and EDate are set only by btnok_Click in date-wise mode.
            /// </summary>
            public DateTime SDate;
            public DateTime EDate;
            /// <summary>
            /// Period bounds as "yyyy-MM-dd" text, rewritten on every fill.
            /// </summary>
            public string strSDate;
            public string strEDate;

            /// <summary>
            /// One filter object is reused for every load. Each fill overwrites its dates, vehicle,
            /// order id and type, so no value from an earlier filter survives.
            /// </summary>
            private Filter ObjInvoiceFilter = new Filter();
            /// <summary>
            /// Id of the remembered record, taken from V_Id. Together with intRow it decides, in
            /// Activated, between a plain refresh and the full setup.
            /// </summary>
            public long GvId;
            string LogMessage;
            /// <summary>
            /// Last table loaded by ReadALL_Advance. The search box filters it, the search Leave
            /// handler rebinds it whole, and the cursor restore looks ids up in it.
            /// </summary>
            DataTable dt;
            #endregion

            public frmAdvancePymtCALRIVIOList()
                {
                    InitializeComponent();
                }

            #region Adding Columns At Desine Time
            /// <summary>
            /// Rebuilds the grid's columns from the "AdvancePaymentList" layout held by
            /// AmiGridView. It must run before the first fill because AutoGenerateColumns is off,
            /// so a data column only shows when a layout column binds it.
            /// </summary>
            public void AddColumns()
                {
                    try
                        {
                            dataGridView1.Columns.Clear();
                            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                            // The rest of the form reads column 0 as a check box and looks up
                            // V_Id, V_VchNo and V_OrderId by name, so the layout has to supply
                            // those columns.
                            AmiGridView.SetGridViewList("AdvancePaymentList", ref dataGridView1, "T");
                            dataGridView1.AllowUserToDeleteRows = false;
                            dataGridView1.AutoGenerateColumns = false;
                            // With adding rows allowed, the code treats the grid's last row as no
                            // record. The loops stop at Count - 1, and edit and delete return when
                            // that row is current.
                            dataGridView1.AllowUserToAddRows = true;
                        }
                    catch (Exception ex)
                        {
                            // Pattern shared by every handler here: the error text carries the
                            // form name, method name, message and source. It is shown to the user
                            // and written to the exception log, and the method then returns
                            // normally.
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                            MessageBox.Show(LogMessage);
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                }
            #endregion
            #region Fill GridView
            /// <summary>
            /// Reads the filter values off the screen and reloads the grid. Every refresh path
            /// comes through here: the Filter button, the Enter key, a vehicle pick, a type change,
            /// after a delete and when returning from edit.
            /// </summary>
            public void Fill_InviceGridView()
                {
                    try
                        {
                            // The period control's dates go into the filter as DateTime values;
                            // the string copies are kept in the fields beside them.
                            DateTime objFromDateReceived = amPeriod.FromDate;
                            strSDate = objFromDateReceived.ToString("yyyy-MM-dd");
                            ObjInvoiceFilter.FromDate = objFromDateReceived;
                            DateTime objToDateReceived = amPeriod.ToDate;
                            strEDate = objToDateReceived.ToString("yyyy-MM-dd");
                            ObjInvoiceFilter.ToDate = objToDateReceived;
                        // SelId of the vehicle picker; it starts at 0 in the designer and stays
                        // there until a vehicle is picked.
                        ObjInvoiceFilter.TransportId = alstvehicleNo.SelId;
                        // 1 reads the advances of every order (ReadALL_Advance); the entry books each against one.
                        ObjInvoiceFilter.OrderId = 1;


                    // The "0." item means all types and becomes an empty Type; any other item is
                    // passed with its number, e.g. "2.HP CARD". Empty combo text makes Substring
                    // throw, and the catch below reports it without loading.
                    if (cmbTypeOfAdvance.Text.Substring(0, 1) == "0")
                            ObjInvoiceFilter.Type = "";
                        else
                            ObjInvoiceFilter.Type = cmbTypeOfAdvance.Text.ToString();

                            // New rows arrive unchecked, so the select-all box is cleared to
                            // match.
                            chkSelectAll.Checked = false;
                            FillGV_New();

                        }
                    catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                            MessageBox.Show(LogMessage);
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                }
            /// <summary>
            /// Runs the query with the filter as it stands and rebinds the grid to the fresh dt.
            /// Call Fill_InviceGridView instead when the screen values may have changed.
            /// </summary>
            public void FillGV_New()
                {
                    try
                        {
                            // dt is passed by ref, so the data layer can replace the table the
                            // field points to.
                            ObjADVoucherDL.ReadALL_Advance(ObjInvoiceFilter, ref dt);
                            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                            dataGridView1.DataSource = dt;
                            // Styling and the cursor restore run after the bind, because they
                            // index rows of the new data.
                            Set_Color_CalculateTotal();
                        }
                    catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                            MessageBox.Show(LogMessage);
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }

                }
            /// <summary>
            /// Gives focus to the grid, paints its last row with the program-wide last-row colours
            /// and restores the remembered cursor. Any exception here, such as a missing row, is
            /// swallowed by the empty catch, so the grid stays bound and the cursor stays where
            /// binding left it.
            /// </summary>
            public void Set_Color_CalculateTotal()
                {
                    try
                        {
                            dataGridView1.Focus();
                            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                            // Restores the cursor after a refresh when a row was remembered.
                            // With an id, the row is found again by IM_Id
                            // because a refresh may reorder rows; without one, the old index is
                            // reused and then cleared.
                            if (intRow >= 0)
                                if (GvId > 0)
                                    {
                                        // Example: GvId 57 selects the dt row whose IM_Id is 57;
                                        // if that row sits at index 3, the cursor goes to column 0
                                        // of grid row 3. An empty result makes foundRows[0] throw
                                        // into the empty catch.
                                        DataRow[] foundRows;
                                        foundRows = dt.Select("IM_Id = " + GvId.ToString());
                                        intRow = dt.Rows.IndexOf(foundRows[0]);
                                        dataGridView1.CurrentCell = dataGridView1[0, intRow];
                                    }
                                else
                                    {
                                        dataGridView1.CurrentCell = dataGridView1[0, intRow];
                                        intRow = -1;
                                    }
                        }
                    catch (Exception)
                        {
                        }
                }
        #endregion
        #region Events
        //for load
        private void frmAdvancePymtCALRIVIOList_Load(object sender, EventArgs e)
            {
                // Logs the start, applies the theme and applies the user's rights to the controls;
                // the grid is first filled in Activated, not here.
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

        /// <summary>
        /// Chooses one record and opens it in frmAdvancePymtCALRIVIONew for editing. In check-box
        /// mode (CurrentRowFlag "T") exactly one row must be checked; otherwise the current row is
        /// used. intRow and GvId stay set afterwards, so the next Activated refreshes the list and
        /// puts the cursor back on that record.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
            {
                try
                    {
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                        int SelectedInvForEdit = 0;
                        if (Program.oGlobal.CurrentRowFlag == "T")
                            {
                                Get_Selected_Invoices(ref SelectedInvForEdit, ref GvId);
                                // Zero or several checked rows are refused: every check is cleared
                                // and the cursor goes back to column 0 of the current row.
                                // Example: rows 2 and 5 checked give a count of 2, and nothing
                                // opens.
                                if (SelectedInvForEdit > 1 || SelectedInvForEdit == 0)
                                    {
                                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                                            {
                                                dataGridView1[0, i].Value = 0;
                                            }
                                        dataGridView1.Focus();
                                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                                        return;
                                    }
                            }
                        else
                            {
                                // With no current row, or with the last row current, the handler
                                // returns without a message.
                                if (dataGridView1.CurrentRow == null)
                                    {
                                        return;
                                    }

                                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                                    {
                                        intRow = dataGridView1.CurrentRow.Index;
                                        // V_Id is parsed from its text; an empty or non-numeric
                                        // cell makes the parse throw, and the catch reports it.
                                        GvId = Int64.Parse(dataGridView1["V_Id", intRow].Value.ToString());


                                    }
                                else
                                    return;
                            }
                        // intRow now points at the chosen row in both modes; the voucher number is
                        // read only for the log line.
                        string sVchNo = dataGridView1["V_VchNo", intRow].Value.ToString();
                        Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + sVchNo);
                        // The edit form shares this form's MDI parent. SaveFlag and ExpenseId are
                        // set before it is shown and filled, so it works on the record with id
                        // GvId.
                        frmAdvancePymtCALRIVIONew frmAdvancePymtCALRIVIONew = new frmAdvancePymtCALRIVIONew();
                        frmAdvancePymtCALRIVIONew.SaveFlag = "Edit";
                        frmAdvancePymtCALRIVIONew.ExpenseId = GvId;
                        frmAdvancePymtCALRIVIONew.MdiParent = this.MdiParent;
                        frmAdvancePymtCALRIVIONew.Show();
                        frmAdvancePymtCALRIVIONew.Fill_ControlsWithData();
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                    }
                catch (Exception ex)
                    {
                        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                        MessageBox.Show(LogMessage);
                        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                    }
            }
            #region Code
            /// <summary>
            /// In date-wise mode, copies the period bounds into SDate, EDate and their string
            /// fields. In month-wise mode it only converts Month, which throws into the catch when
            /// Month is not a number, such as the "-------All-------" entry.
            /// </summary>
            private void btnok_Click(object sender, EventArgs e)
                {
                    try
                        {
                            if (amPeriod.Period == "MONTHWISE")
                                {
                                    Convert.ToInt32(amPeriod.Month);
                                }
                            else if (amPeriod.Period == "DATEWISE")
                                {
                                    SDate = amPeriod.FromDate;
                                    strSDate = SDate.ToString("yyyy-dd-MM");
                                    EDate = amPeriod.ToDate;
                                    strEDate = EDate.ToString("yyyy-dd-MM");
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
            /// Refreshes on a period change only while FilterFlag is "T".
            /// </summary>
            private void amPeriod_PeriodChanged()
                {
                    try
                        {
                            if (FilterFlag == "T")
                                {
                                    Fill_InviceGridView();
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
            /// Picks one record the same way as btnEdit_Click, asks for confirmation and, on Yes,
            /// calls Delete_Function. intRow and GvId are set before the question because
            /// Delete_Function reads both.
            /// </summary>
            private void btnDelete_Click(object sender, EventArgs e)
                {
                    try
                        {
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                        int intSelInvoices = 0;
                            if (Program.oGlobal.CurrentRowFlag == "T")
                                {
                                    Get_Selected_Invoices(ref intSelInvoices, ref GvId);
                                    if (intSelInvoices > 1 || intSelInvoices == 0)
                                        {
                                            MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            for (int i = 0; i < dataGridView1.Rows.Count; i++)
                                                {
                                                    dataGridView1[0, i].Value = 0;
                                                }
                                            dataGridView1.Focus();
                                            dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                                            return;
                                        }
                                }
                            else
                                {
                                    if (dataGridView1.CurrentRow == null)
                                        {
                                            return;
                                        }
                                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                                        {
                                            intRow = dataGridView1.CurrentRow.Index;
                                            GvId = Int64.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                                        }
                                    else
                                        {
                                            return;
                                        }
                                }

                            // Only Yes deletes; No is written to the log.
                            DialogResult dlg = (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question));
                            switch (dlg)
                                {
                                    case DialogResult.Yes:
                                        Delete_Function();
                                        break;
                                    case DialogResult.No:
                                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                                        break;
                                    default:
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
            /// Deletes the advance whose id is GvId, passing the V_OrderId of grid row intRow and
            /// the "AP" code to Delete_AdvancePayment, then reloads the list with the current
            /// filter. It relies on intRow and GvId naming the same record, as btnDelete_Click
            /// arranges.
            /// </summary>
            public void Delete_Function()
                {
                    try
                        {
                        Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                        long vOrdId = Int64.Parse(dataGridView1["V_OrderId", intRow].Value.ToString());
                        ObjADVoucherDL.Delete_AdvancePayment(GvId, vOrdId, "AP");
                        // The success message runs only if the data-layer call returned without
                        // throwing; a failure goes to the catch and skips the refresh.
                        MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");
                        Fill_InviceGridView();
                        }
                    catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                            MessageBox.Show(LogMessage);
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }

                }



            /// <summary>
            /// Fills the print-choice combo with the three names btnPrint_Click compares against
            /// and selects "Print". On a drop-down list the assigned text must match an item to
            /// take effect.
            /// </summary>
            public void Fill_ComboPrint()
                {
                    try
                        {
                            cmbPrintList.Items.Clear();
                            cmbPrintList.Items.Add("Print");
                            cmbPrintList.Items.Add("Print-Expense");
                            cmbPrintList.Items.Add("VouchersList");

                            cmbPrintList.Text = cmbPrintList.Items[0].ToString();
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
        /// Runs each time this form becomes active. When a record is remembered (intRow &gt;= 0 and
        /// GvId &gt; 0, as edit and delete leave them), it only refreshes and forgets the record.
        /// Otherwise it does the full setup: a default period, columns, combos, a first load, the
        /// period from the company INI, user rights and the grid's context menu.
        /// </summary>
        private void frmAdvancePymtCALRIVIOList_Activated(object sender, EventArgs e)
            {
                try
                    {
                        Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        // Esc closes the form through btnCancel.
                        CancelButton = btnCancel;
                        // Both fields are cleared after the refresh, so the next activation runs
                        // the full setup again.
                        if (intRow >= 0 && GvId > 0)
                            {
                                Fill_InviceGridView();
                                intRow = -1;
                                GvId = 0;
                            }
                        else
                            {
                                // Held at "F" while the period, columns and print combo are set,
                                // so gated handlers do not reload during this part of the setup.
                                FilterFlag = "F";

                                amPeriod.Period = "DATEWISE";
                                // Default window from four days ago to tomorrow, used by the first
                                // load below; on the 10th it runs from the 6th to the 11th.
                                amPeriod.FromDate = DateTime.Now.AddDays(-4);
                                amPeriod.ToDate = DateTime.Now.AddDays(+1);



                                AddColumns();

                                Fill_ComboPrint();

                                // Switched to "T" before the type combo is filled. Selecting its
                                // default item fires cmbTypeOfAdvance_SelectedIndexChanged, which
                                // loads the grid, and the explicit call right after loads it
                                // again.
                                FilterFlag = "T";
                                Fill_ComboTypeOfAdvance();
                                Fill_InviceGridView();

                            // The INI period is applied after the first load, so it sets the range
                            // for later refreshes. "M" uses the program's month range with all
                            // months; any other value, including the default "D", counts back
                            // PeriodDays days (default 7) from today.
                            string strPeriod = INIRead(Program.oGlobal.CompanyIni, "ExpenseList", "Period", "D");
                            // A non-numeric PeriodDays makes int.Parse throw, and the catch ends
                            // the setup before the rights and the menu are set.
                            int intPeriodDays = int.Parse(INIRead(Program.oGlobal.CompanyIni, "ExpenseList", "PeriodDays", "7"));
                            if (strPeriod == "M")
                                {
                                    amPeriod.FromDate = Program.FromDate;
                                    amPeriod.ToDate = Program.ToDate;
                                    amPeriod.Period = "DATEWISE";
                                    amPeriod.Period = "MONTHWISE";
                                    amPeriod.Month = "-------All-------";
                                }
                            else
                                {
                                    amPeriod.Period = "DATEWISE";
                                    string mm, yy, strFromDate;

                                    mm = System.DateTime.Now.Month.ToString();
                                    yy = System.DateTime.Now.Year.ToString();
                                    int Tdt = System.DateTime.Now.Day;
                                    // Example with 7 days: on the 20th the start is 13/M/yyyy; on
                                    // the 7th or earlier it is the 1st of the month, so the range
                                    // never reaches into the previous month.
                                    if (Tdt > intPeriodDays)
                                        strFromDate = (Tdt - intPeriodDays) + "/" + mm + "/" + yy;
                                    else
                                        strFromDate = "01/" + mm + "/" + yy;

                                    // The "d/M/yyyy" text is parsed with that exact format, so it
                                    // is read the same under any culture.
                                    amPeriod.FromDate = DateTime.ParseExact(strFromDate, "d/M/yyyy", CultureInfo.InvariantCulture);
                                    amPeriod.ToDate = System.DateTime.Now;
                                }

                            Program.oGlobal.UserStatus(this, Program.LstUserRights);
                            // The shared context menu in Program.oGlobal is cleared and refilled
                            // on each full setup, so its items call this form's handlers and are
                            // not added twice.
                            Program.oGlobal.CMenuStrip.Items.Clear();
                            Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, btnEdit_Click);
                            Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, btnDelete_Click);
                            Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, btnPrint_Click);
                            dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                            amPeriod.Focus();

                            chkWithAddress.Checked = true;
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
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
            /// Closing fires FormClosed, which resets the program-wide selections.
            /// </summary>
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
            /// Enter reloads the list with the current filters. With KeyPreview on, the form sees
            /// the key before the focused control does.
            /// </summary>
            private void frmAdvancePymtCALRIVIOList_KeyPress(object sender, KeyPressEventArgs e)
                {
                    try
                        {

                            if (e.KeyChar == (char)Keys.Escape)
                                {
                                    this.CancelButton = btnCancel;
                                }
                            if (e.KeyChar == (char)Keys.Enter)
                                {
                                    Fill_InviceGridView();
                                }
                        }
                    catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                            MessageBox.Show(LogMessage);
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                }

            private void gbMain_Enter(object sender, EventArgs e)
                {

                }

            private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
                {

                }

            /// <summary>
            /// Same FilterFlag-gated refresh as the other selection handlers.
            /// </summary>
            private void cmbExpenseName_SelectedIndexChanged(object sender, EventArgs e)
                {
                    try
                        {
                            if (FilterFlag == "T")
                                {
                                    Fill_InviceGridView();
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
            /// Same FilterFlag-gated refresh as the other selection handlers.
            /// </summary>
            private void cmbPymtType_SelectedIndexChanged(object sender, EventArgs e)
                {
                    try
                        {
                            if (FilterFlag == "T")
                                {
                                    Fill_InviceGridView();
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
            /// The Filter button refreshes without the FilterFlag gate.
            /// </summary>
            private void btnfilter_Click(object sender, EventArgs e)
                {
                    try
                        {

                            Fill_InviceGridView();
                        }
                    catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                            MessageBox.Show(LogMessage);
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                }

            private void button5_Click(object sender, EventArgs e)
                {

                }

            /// <summary>
            /// Dispatches on the print combo's text. "Print" and "Print-Expense" both go to
            /// Print_Voucher, which picks the report file from the same text; "VouchersList" goes
            /// to Print_VoucherList; any other text prints nothing.
            /// </summary>
            private void btnPrint_Click(object sender, EventArgs e)
                {
                    try
                        {
                            DataGridViewRow row = new DataGridViewRow();
                            row = dataGridView1.CurrentRow;

                            string sPrintFunction = cmbPrintList.Text.ToString();
                            if (sPrintFunction == "Print" || sPrintFunction == "Print-Expense")
                                {
                                    Print_Voucher();
                                }
                            else if (sPrintFunction == "VouchersList")
                                {
                                    Print_VoucherList();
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
            /// Fills the report table for this machine with the checked, visible vouchers and shows
            /// Voucher.rpt, passing the machine id as its first parameter. Old rows for this MacId
            /// are deleted first, so only this selection is printed.
            /// </summary>
            private void Print_Report()
                {

                    try
                        {
                            Int64 VchId = 0;
                            List<long> lstV_Id = new List<long>();

                            // The last grid row is excluded, as in the other selection loops.
                            int gvRows = dataGridView1.Rows.Count - 1;
                            for (int i = 0; i < gvRows; i++)
                                {
                                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                                        {
                                            if (dataGridView1.Rows[i].Visible == true)
                                                {
                                                    lstV_Id.Add(Int64.Parse(dataGridView1["V_Id", i].Value.ToString()));
                                                }
                                        }
                                    else
                                        {
                                            VchId = Convert.ToInt64(dataGridView1["V_Id", i].Value.ToString());
                                        }
                                }

                            if (lstV_Id.Count == 0)
                                {
                                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1.Focus();
                                    return;
                                }

                            // Report rows are keyed by Program.oGlobal.MacId, which is also the
                            // value handed to the report.
                            Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);


                            // The 'Y' or 'N' from the address box goes with each inserted row.
                            char withAddress = 'Y';
                            if (chkWithAddress.Checked == false)
                                {
                                    withAddress = 'N';
                                }
                            for (int i = 0; i < lstV_Id.Count; i++)
                                {
                                    Int64 VoucherId = Int64.Parse(lstV_Id[i].ToString());
                                    Program.ObjVoucherDL.InsertData_In_RPTVoucher(VoucherId, "EXPENSE", withAddress);
                                }
                            string strPrintReport = "Voucher.rpt";
                            rptViewerCustomer oItemSummaryReport = new rptViewerCustomer();
                            oItemSummaryReport.ReportName = strPrintReport.ToString();
                            oItemSummaryReport.ReportPath = Program.oGlobal.RptPath;
                            oItemSummaryReport.ParameterFieldCount = 3;

                            oItemSummaryReport.item[0] = Program.oGlobal.MacId.ToString();

                            oItemSummaryReport.Show();
                        }
                    catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                            MessageBox.Show(LogMessage);
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                }

            /// <summary>
            /// Sets the check column of every row but the last to 1 or 0 to match the box. Hidden
            /// rows are set too, but the print loops skip rows that are not visible.
            /// </summary>
            private void chkSelectAll_Click(object sender, EventArgs e)
                {
                    try
                        {
                            if (chkSelectAll.Checked == true)
                                {
                                    int count = dataGridView1.Rows.Count;
                                    for (int i = 0; i < count - 1; i++)
                                        {
                                            dataGridView1[0, i].Value = 1;
                                        }
                                }
                            else if (chkSelectAll.Checked == false)
                                {
                                    int count = dataGridView1.Rows.Count;
                                    for (int i = 0; i < count - 1; i++)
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

            private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
                {

                }

            /// <summary>
            /// Reloads on every text change, without the FilterFlag gate.
            /// </summary>
            private void txtVchFlag_TextChanged(object sender, EventArgs e)
                {
                    try
                        {
                            Fill_InviceGridView();
                        }
                    catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                            MessageBox.Show(LogMessage);
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                }

            /// <summary>
            /// When the box is left empty, puts the hint text back and rebinds a fresh DataView
            /// over the whole dt, undoing any search filter. Setting the hint fires TextChanged,
            /// which ignores it.
            /// </summary>
            private void txtSerch_Leave(object sender, EventArgs e)
                {
                    try
                        {
                            if (txtSerch.Text.Length.Equals(0))
                                {
                                    txtSerch.Text = "type what you looking";
                                    DataView dv = new DataView(dt);
                                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                                    dataGridView1.DataSource = dv;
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
            /// Searches dt through AmiGridView.Serch_New on every change except when the text is
            /// the hint, so restoring the hint never runs a search for it.
            /// </summary>
            private void txtSerch_TextChanged(object sender, EventArgs e)
                {
                    if (txtSerch.Text != "type what you looking")
                        AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
                }

            /// <summary>
            /// Same FilterFlag-gated refresh as the other selection handlers.
            /// </summary>
            private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
                {
                    try
                        {
                            if (FilterFlag == "T")
                                {
                                    Fill_InviceGridView();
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
            /// Collects the V_Id of every checked, visible row except the last and passes them as
            /// one comma-separated list to ExpenseListvehicle.rpt, with the address flag and the
            /// "EXPENSE" type. Example: checked ids 12 and 40 build "12,40,", and the trailing
            /// comma is cut to give "12,40". With nothing checked it warns and shows no report.
            /// </summary>
            private void Print_VoucherList()
                {
                    try
                        {
                        
                            int gvRows = dataGridView1.Rows.Count;
                            int recCount = 0;
                            string sGVIds = "";
                            for (int i = 0; i < gvRows - 1; i++)
                                {
                                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                                        {
                                            if (dataGridView1.Rows[i].Visible == true)
                                                {
                                                    Int64 azxV_Id = 0;
                                                    if (dataGridView1.Rows[i].Visible == true)
                                                        {
                                                            azxV_Id = Int64.Parse(dataGridView1["V_Id", i].Value.ToString());
                                                            sGVIds = sGVIds + azxV_Id.ToString() + ",";
                                                            recCount++;
                                                        }
                                                }


                                        }
                                }



                            if (recCount <= 0)
                                {
                                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            // recCount > 0 guarantees at least one trailing comma, so the
                            // Substring never runs on an empty string.
                            sGVIds = sGVIds.Substring(0, sGVIds.Length - 1);
                            string strHeaderVisible = "Y";
                            // HeaderVisible follows the address box: "Y" when checked, "N" when
                            // not.
                            if (chkWithAddress.Checked == false)
                                strHeaderVisible = "N";


                            rptViewer oItemSummaryReport = new rptViewer();


                            oItemSummaryReport.ReportName = "ExpenseListvehicle.rpt";
                            oItemSummaryReport.ReportPath = Program.oGlobal.RptPath;
                            oItemSummaryReport.DirectPrint = "F";

                            List<AmisysItem> oParameterItemList = new List<AmisysItem>();
                            oParameterItemList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                            oParameterItemList.Add(new AmisysItem("strIds1", 0, sGVIds, 0));
                            oParameterItemList.Add(new AmisysItem("StrType", 0, "EXPENSE", 0));

                            oItemSummaryReport.ParameterList = oParameterItemList;
                            oItemSummaryReport.Show();
                        }
                    catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                            MessageBox.Show(LogMessage);
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                }

            /// <summary>
            /// Builds the same id list as Print_VoucherList and shows Voucher1.rpt when the combo
            /// reads "Print", otherwise VoucherExpense.rpt, with the same three parameters.
            /// </summary>
            private void Print_Voucher()
                {
                    try
                        {
                            int gvRows = dataGridView1.Rows.Count;
                            int recCount = 0;
                            string sGVIds = "";
                            for (int i = 0; i < gvRows - 1; i++)
                                {
                                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                                        {
                                            if (dataGridView1.Rows[i].Visible == true)
                                                {
                                                    Int64 azxV_Id = 0;
                                                    if (dataGridView1.Rows[i].Visible == true)
                                                        {
                                                            azxV_Id = Int64.Parse(dataGridView1["V_Id", i].Value.ToString());
                                                            sGVIds = sGVIds + azxV_Id.ToString() + ",";
                                                            recCount++;
                                                        }
                                                }


                                        }
                                }



                            if (recCount <= 0)
                                {
                                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            sGVIds = sGVIds.Substring(0, sGVIds.Length - 1);
                            string strHeaderVisible = "Y";
                            if (chkWithAddress.Checked == false)
                                strHeaderVisible = "N";


                            rptViewer oItemSummaryReport = new rptViewer();
                            // Only the exact text "Print" picks Voucher1.rpt; "Print-Expense"
                            // falls to VoucherExpense.rpt.
                            if (cmbPrintList.Text == "Print")
                                oItemSummaryReport.ReportName = "Voucher1.rpt";
                            else
                                oItemSummaryReport.ReportName = "VoucherExpense.rpt";
                            oItemSummaryReport.ReportPath = Program.oGlobal.RptPath;
                            oItemSummaryReport.DirectPrint = "F";

                            List<AmisysItem> oParameterItemList = new List<AmisysItem>();
                            oParameterItemList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                            oParameterItemList.Add(new AmisysItem("strIds1", 0, sGVIds, 0));
                            oParameterItemList.Add(new AmisysItem("StrType", 0, "EXPENSE", 0));

                            oItemSummaryReport.ParameterList = oParameterItemList;
                            oItemSummaryReport.Show();
                         
                        }
                    catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                            MessageBox.Show(LogMessage);
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                }

            /// <summary>
            /// Clears the program-wide customer, item, supplier and agent selections. It then
            /// replaces Program.frmZAdvancePaymentList with a new, unshown instance, so that
            /// reference never points at this closed form.
            /// </summary>
            private void frmAdvancePymtCALRIVIOList_FormClosed(object sender, FormClosedEventArgs e)
                {
                    Program.oGlobal.SelectedCustomerId = 0;
                    Program.oGlobal.SelectedItemId = 0;
                    Program.oGlobal.SelectedSupplierId = 0;
                    Program.oGlobal.SelectedAgentId = 0;

                    Program.frmZAdvancePaymentList = new frmAdvancePymtCALRIVIOList();
                }

            private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
                {
                    // Only the check-box column can be edited, and only while the entered row
                    // is not the placeholder; every other cell stays read-only.
                    if (e.ColumnIndex == 0 && e.RowIndex != dataGridView1.Rows.Count - 1)
                        dataGridView1.ReadOnly = false;
                    else
                        dataGridView1.ReadOnly = true;
                }

            /// <summary>
            /// Counts the checked rows (column 0 true) above the last row, reporting the id of the
            /// checked row found and setting intRow to it. It stops at the second hit, so the count
            /// is 0, 1 or 2, and 2 stands for more than one. Example: rows 2 and 5 checked stop at
            /// row 5 with count 2, intRow 5 and intID from row 5. With nothing checked, intID and
            /// intRow keep their old values.
            /// </summary>
            public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
                {

                    try
                        {
                            int intCount = dataGridView1.Rows.Count;
                            intSelRecs = 0;
                            for (int i = 0; i < intCount - 1; i++)
                                {
                                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                                        {
                                            intID = Int64.Parse(dataGridView1["V_Id", i].Value.ToString());
                                            intSelRecs = intSelRecs + 1;
                                            intRow = i;
                                            if (intSelRecs > 1)
                                                return;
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
            /// Prepares the vehicle pick list each time it opens. Its left edge is offset by gbWork
            /// and gbMain, its height is fixed at 200 and its width matches the picker. Vehicles
            /// are read into a local table that hides the dt field, so loading the list never
            /// touches the grid's table. V_No is shown, and V_Id becomes SelId, which
            /// Fill_InviceGridView sends as TransportId.
            /// </summary>
            private void alstvehicleNo_ShowList()
            {
                alstvehicleNo.X_Axis = gbWork.Left + gbMain.Left + alstvehicleNo.Location.X;
                alstvehicleNo.Y_Axis = alstvehicleNo.Location.Y;
                alstvehicleNo.W_Width = alstvehicleNo.Width;
                alstvehicleNo.H_Height = 200;
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAll_vehicle(ref dt, 0);

                alstvehicleNo.FilterFlag = "V";
                alstvehicleNo.DisplayMember = "V_No";
                alstvehicleNo.ValueMember = "V_Id";
                alstvehicleNo.dt = dt;
            }

        #region Code

        /// <summary>
        /// Gated by FilterFlag, so filling the combo before setup allows it does not load; once the
        /// flag is "T", each choice reloads the list.
        /// </summary>
        private void cmbTypeOfAdvance_SelectedIndexChanged(object sender, EventArgs e)
            {
                if (FilterFlag == "T")
                    Fill_InviceGridView();
            }
        /// <summary>
        /// Lists the advance types with the numeric prefixes Fill_InviceGridView reads, where
        /// prefix "0" means all. Selecting item 1 ("1.OFFICE CASH") makes that type the default
        /// filter, and on a drop-down list this selection fires SelectedIndexChanged.
        /// </summary>
        public void Fill_ComboTypeOfAdvance()
            {
                cmbTypeOfAdvance.Items.Clear();
                cmbTypeOfAdvance.Items.Add("0.---ALL---");
                cmbTypeOfAdvance.Items.Add("1.OFFICE CASH");
                cmbTypeOfAdvance.Items.Add("2.HP CARD");
                cmbTypeOfAdvance.Items.Add("3.PETROL PUMP DIESEL");
                cmbTypeOfAdvance.Items.Add("4.PETROL PUMP CASH");
                cmbTypeOfAdvance.Items.Add("6.THIRD PARTY ADVANCE");
            cmbTypeOfAdvance.Items.Add("7.CLIENT ADVANCE");
       
            cmbTypeOfAdvance.Text = cmbTypeOfAdvance.Items[1].ToString();
            }


            private void label1_Click(object sender, EventArgs e)
            {

            }

            /// <summary>
            /// Picking a vehicle reloads at once, without the FilterFlag gate.
            /// </summary>
            private void alstvehicleNo_SelIndexChanged()
            {
                Fill_InviceGridView();
            }

        private void alstvehicleNo_SizeChanged(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
