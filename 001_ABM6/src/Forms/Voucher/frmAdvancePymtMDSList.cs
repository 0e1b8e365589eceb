/*
 * Lists advance payment vouchers for a chosen period and party in a grid, and lets the user edit,
 * delete or print them. Each activation rebuilds the columns, sets a default period, loads the
 * list through Fill_InviceGridView → FillGV_New → Set_Color_CalculateTotal, then sets the period
 * control from the company INI file. The grid's last row, the add-row slot kept by
 * AllowUserToAddRows, holds the V_Amt total, and every selection loop stops before it. Edit and
 * Delete pick one voucher id into the shared GvId and intRow, either from ticked rows or from the
 * current row. The print paths pass the ids of ticked, visible rows to a report viewer.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Voucher
{
    public partial class frmAdvancePymtMDSList : Form
    {
        #region ========= DECLARATION =========

        /// <summary>
        /// Container released by the Dispose override in the designer partial; it stays null unless
        /// components are added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public string SaveFlag = "Edit";
        /// <summary>
        /// Grid row index of the voucher picked for edit or delete, with -1 meaning none. Activated
        /// reads it together with GvId to tell a return from the edit form apart from a fresh
        /// activation, and Set_Color_CalculateTotal uses it to restore the current cell.
        /// </summary>
        public int intRow = -1;

        /// <summary>
        /// "T" lets the selection-change handlers reload the grid. Activated sets it to "F" while
        /// it resets the period and columns, and back to "T" just before the first load.
        /// </summary>
        string FilterFlag = "F";
        /// <summary>
        /// Data layer used for both reading and deleting. It is built once per form instance from
        /// Program.MyCmp2 and Program.oGlobal.
        /// </summary>
        ABM6_Voucher.DataLayer.AdvanceVoucherDL ObjADVoucherDL=new ABM6_Voucher.DataLayer.AdvanceVoucherDL(Program.MyCmp2,Program.oGlobal);
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Filter handed to the read call. Fill_InviceGridView overwrites FromDate, ToDate and
        /// CustId before every read, so any other fields keep the values they already had.
        /// </summary>
        ABM6_Voucher.Defination.Filter ObjInvoiceFilter = new ABM6_Voucher.Defination.Filter();
        /// <summary>
        /// Assigned only in btnok_Click, and only for the DATEWISE period.
        /// </summary>
        public DateTime SDate, EDate;
        /// <summary>
        /// Text copies of the period dates. Fill_InviceGridView writes them as yyyy-MM-dd.
        /// </summary>
        public string strSDate, strEDate;
        /// <summary>
        /// Id of the voucher picked for edit or delete, parsed from the V_Id column. A value above
        /// 0 together with intRow &gt;= 0 marks a pending row to reselect.
        /// </summary>
        public long GvId;
        string LogMessage;
        /// <summary>
        /// Table filled by ReadALL_Advance_MDS through a ref argument and bound to the grid. The
        /// search, the total and the row lookup all read it. It is null until the first load.
        /// </summary>
        System.Data.DataTable dt;

        #endregion

        #region ========== USER DEFINED FUNCTIONS ===========
        /// <summary>
        /// Rebuilds the grid columns from the layout named "AdvancePaymentList".
        /// AutoGenerateColumns = false means only those columns appear once dt is bound.
        /// AllowUserToAddRows = true keeps the extra last row that the form uses as its total row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Clearing first means each call starts from no columns, so columns from an
                // earlier activation are not kept next to the new ones.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("AdvancePaymentList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                // Every handler in this form uses the same error pattern. It builds "Err ~ form ~
                // method() : message Source : source", shows it in a message box and writes it to
                // the exception log. The method then returns normally, so the caller carries on.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Single entry point for every reload. It copies the period and the selected party into
        /// the filter, clears Select All so the box does not stay checked over a freshly bound
        /// list, and then reads and binds the data.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try {
                DateTime fromDate = amPeriod.FromDate;
                // The date is stored as text for later use, for example 5 March becomes
                // "yyyy-03-05". The filter itself receives the DateTime value.
                strSDate = fromDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = fromDate;
                DateTime toDate = amPeriod.ToDate;
                strEDate = toDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = toDate;
                // SelId of the party picker is cast to long. The designer starts it at 0.
                ObjInvoiceFilter.CustId = (long)alstExpense.SelId;
                chkSelectAll.Checked = false;
                // Errors raised while reading or binding are caught and reported inside
                // FillGV_New, not here.
                FillGV_New();

            }
            catch ( Exception ex ) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the vouchers for the current filter into dt, binds dt to the grid, and then writes
        /// the total. The total step must come after binding because it writes into grid rows that
        /// exist only once the grid is bound.
        /// </summary>
        public void FillGV_New()
        {
            try
            {
                // dt is passed by ref, so the data layer can replace the table object. That is why
                // dt is bound only after this call.
                ObjADVoucherDL.ReadALL_Advance_MDS(ObjInvoiceFilter, ref dt);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        
        /// <summary>
        /// Writes Sum(V_Amt) into the last grid row, colours that row, then moves the current cell
        /// back to the remembered voucher. An exception anywhere in this method ends it without a
        /// message, so the steps after the failing line are skipped.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // Compute returns DBNull when dt has no rows, and DBNull's text is "", so an empty
                // list writes no total. For example, V_Amt values of 100 and 250 write 350.
                if (dt.Compute("Sum(V_Amt)", "") != null && dt.Compute("Sum(V_Amt)", "").ToString() != "")
                {
                    // Rows.Count - 1 is the add-row slot. With two data rows, Rows.Count is 3 and
                    // the total goes into row 2.
                    dataGridView1["V_Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_Amt)", "");
                }
                dataGridView1.Focus();

                //Colour grid view last row
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                // Colours from Program mark the total row apart from the data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                if (intRow >= 0)
                {
                    // With a known id, the row is found by IM_Id in dt and its position in dt is
                    // used as the grid index. This assumes the grid shows dt rows in the same
                    // order. If nothing matches, drr is empty, drr[0] throws, and the method ends.
                    if (GvId > 0)
                    {
                        System.Data.DataRow[] drr =
                            dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(drr[0]);
                        dataGridView1.CurrentCell = dataGridView1[0, intRow];
                    }
                    else
                    {
                        // Without an id, the stored index is reselected directly and then cleared,
                        // so it is used only once.
                        dataGridView1.CurrentCell = dataGridView1[0, intRow];
                        intRow = -1;
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region ========= CONTROL EVENTS =========
        /// <summary>
        /// Only the controls are built here. Data loads when the form is activated, not in the
        /// constructor or in Load.
        /// </summary>
        public frmAdvancePymtMDSList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load only logs, applies the theme and calls UserStatus with the rights list. All grid
        /// setup happens in Activated.
        /// </summary>
        private void frmAdvancePymtMDSList_Load(object sender, EventArgs e)
        {
            try {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the edit form for exactly one voucher. Which voucher it picks depends on
        /// Program.oGlobal.CurrentRowFlag.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                #region Find Selected Id
                int intSelRecs = 0;
                // In "T" mode the ticked rows decide: exactly one tick is required.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // With no tick or more than one, a warning is shown and every row's tick cell
                    // is reset to 0, including the total row's cell, because this loop runs to
                    // Rows.Count.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // With no current row, CurrentRow is null, this line throws, and the outer
                        // catch reports the error.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // In the other mode the current row decides. A null current row means there is
                    // nothing to edit.
                    if (dataGridView1.CurrentRow == null) return;

                    // A current row at the last index is the total row and is ignored. With 5
                    // rows, index 4 returns without action.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // A blank V_Id makes long.Parse throw, and the catch below reports it.
                        GvId = long.Parse((dataGridView1["V_Id", intRow].Value.ToString()));
                    }//For Leave Grd Amt
                    else return;
                }
                #endregion Find Selected Id

                // intRow comes either from Get_Selected_Invoices (the ticked row) or from the
                // current row. Both paths set it before this line is reached.
                string VchNo = dataGridView1["V_VchNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + VchNo);

                // The child form gets Edit mode, the voucher id and this form's MDI parent.
                frmAdvancePymtMDSNew frmExpenseMasterNew = new frmAdvancePymtMDSNew();

                frmExpenseMasterNew.SaveFlag = "Edit";
                frmExpenseMasterNew.ExpenseId = GvId;
                frmExpenseMasterNew.MdiParent = MdiParent;
                // Show runs the child's Load before Fill_ControlsWithData fills its controls.
                // intRow and GvId stay set, so the next activation of this list only reloads and
                // reselects the edited voucher.
                frmExpenseMasterNew.Show();
                frmExpenseMasterNew.Fill_ControlsWithData();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only the DATEWISE branch changes any field: it copies the period into SDate and EDate
        /// and into their text forms. For any other Period value those fields keep what they had.
        /// </summary>
        private void btnok_Click(object sender, EventArgs e)
        {
            try
            {
                if (amPeriod.Period == "MONTHWISE")
                {
                    int M = System.Convert.ToInt32(amPeriod.Month);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads on a period change only while FilterFlag is "T".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Deletes one voucher after confirmation. It picks the voucher the same way btnEdit_Click
        /// does.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"() ~   Start.");

                #region Find Selected Id
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
                    if (dataGridView1.CurrentRow == null) return;

                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse((dataGridView1["V_Id", intRow].Value.ToString()));
                    }//For Leave Grd Amt
                    else return;
                }
                #endregion Find Selected Id

                //Confirmation msg
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Only Yes deletes. No is just logged, and the dialog offers no other button.
                    case DialogResult.Yes:
                        Delete_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the voucher held in GvId through the data layer, reports success, then reloads.
        /// If the delete call throws, the success message and the reload are skipped.
        /// </summary>
        public void Delete_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

               ObjADVoucherDL.Delete_AdvancePayment_MDS(GvId);

                MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");
                // The reload removes the deleted voucher from the grid and recomputes the total
                // row.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the print choice list with three fixed entries. btnPrint_Click and Print_Voucher
        /// compare these exact strings, so renaming one here means changing it there too.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Items.Add("Print-Expense");
                cmbPrintList.Items.Add("VouchersList");

                // In a DropDownList combo, setting Text to the first item selects "Print" as the
                // default.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation, not only the first. It either just refreshes after an edit or
        /// does a full reset of columns, period, print list and context menu.
        /// </summary>
        private void frmAdvancePymtMDSList_Activated(object sender, EventArgs e)
        {
            try {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                CancelButton = btnCancel;

                #region If Form Activated By New Entry Then Refil GV

                // Returning from the edit form: the reload happens while intRow and GvId are still
                // set, so Set_Color_CalculateTotal reselects the edited voucher. Only after that
                // are both markers cleared and the full reset skipped.
                if (intRow >= 0 && GvId > 0)
                {
                    Fill_InviceGridView();
                    intRow = -1;
                    GvId = 0;
                    return;
                }

                #endregion

                FilterFlag = "F";

                // First load uses four days ago through tomorrow. AddDays keeps the current time
                // of day, so on the 10th at 15:00 the range is the 6th 15:00 to the 11th 15:00.
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = DateTime.Now.AddDays(-4);
                amPeriod.ToDate = DateTime.Now.AddDays(1);

                // Columns must exist before binding because AutoGenerateColumns is false.
                AddColumns();
                Fill_ComboPrint();
                // The flag goes back to "T" only now, so selection-change handlers fire reloads
                // again.
                FilterFlag = "T";
                Fill_InviceGridView();

                // The INI values (section ExpenseList, Period defaulting to "D", PeriodDays
                // defaulting to "7") are applied after the load above, so they change only what
                // the period control shows for the next reload. A non-numeric PeriodDays makes
                // int.Parse throw, which skips the rest of the setup, including the context menu.
                string Period = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ExpenseList", "Period", "D");
                int PeriodDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ExpenseList", "PeriodDays", "7"));
                // For "M" the dates come from Program.FromDate and Program.ToDate. Period is then
                // set to DATEWISE and then MONTHWISE, in that order, and the month becomes
                // "-------All-------".
                if (Period == "M")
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
                    string mm = DateTime.Now.Month.ToString();
                    string yyyy = DateTime.Now.Year.ToString();
                    int dd = DateTime.Now.Day;
                    string FromDate1;
                    // The start day is PeriodDays before today, but never earlier than the 1st of
                    // the current month. On the 20th with 7 days it is the 13th. On the 7th with 7
                    // days, dd > PeriodDays is false, so it is the 1st.
                    if (dd > PeriodDays)
                    {
                        FromDate1 = (dd - PeriodDays).ToString() + "/" + mm + "/" + yyyy;
                    }
                    else
                    {
                        FromDate1 = "01" + "/" + mm + "/" + yyyy;
                    }
                    // "d/M/yyyy" accepts both the unpadded day and month from ToString and the
                    // literal "01". The invariant culture keeps the parse independent of regional
                    // settings.
                    amPeriod.FromDate = DateTime.ParseExact(FromDate1, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    amPeriod.ToDate = DateTime.Now;
                }
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // The strip lives on Program.oGlobal. Clearing it first stops the three items from
                // piling up on each activation and ties them to this form's handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                amPeriod.Focus();
                chkWithAddress.Checked = true;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closing raises FormClosed, which resets the shared selection ids and stores a fresh
        /// instance of this form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is set, so the form sees these keys before the focused control does. Enter
        /// reloads the list from any control, and Escape reassigns CancelButton.
        /// </summary>
        private void frmAdvancePymtMDSList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)Keys.Enter)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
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
        /// Reloads only while FilterFlag is "T", so changes made during setup do not trigger loads.
        /// </summary>
        private void cmbExpenseName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch ( Exception ex ) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same FilterFlag gate as the other selection handlers.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads unconditionally, whatever FilterFlag holds.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try {
                Fill_InviceGridView();
            }
            catch ( Exception ex ) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Chooses the report path by the exact text of the print list. "Print" and "Print-Expense"
        /// share Print_Voucher, and any other text prints nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Gvr = new DataGridViewRow();
                Gvr = dataGridView1.CurrentRow;

                string Str = cmbPrintList.Text.ToString();
                if (Str == "Print" || Str == "Print-Expense")
                {
                    Print_Voucher();
                }
                else if (Str == "VouchersList")
                {
                    Print_VoucherList();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Gathers the ids of ticked, visible data rows, replaces this machine's rows in the report
        /// table with them, and shows Voucher.rpt with the machine id as its first parameter.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                long lastval = (long)0;
                System.Collections.Generic.List<Int64> ltVchId=new System.Collections.Generic.List<Int64>();
                
                // Rows.Count - 1 leaves out the total row.
                int totalrow = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < totalrow; i++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        if ( dataGridView1.Rows[i].Visible == true)
                        {
                            ltVchId.Add(long.Parse(this.dataGridView1["V_Id", i].Value.ToString()));
                        }
                    }
                    else
                        lastval = System.Convert.ToInt64(this.dataGridView1["V_Id", i].Value.ToString());
                }
                
                if (ltVchId.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }

                // Existing report rows for this MacId are removed first, so the report shows only
                // the current selection.
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                // 'Y' or 'N' from chkWithAddress is stored with each inserted voucher row.
                char ch = 'Y';
                if (chkWithAddress.Checked == false)
                {ch = 'N';}
                for (int i = 0; i < ltVchId.Count; i++)
                {
                    long rrc = long.Parse(ltVchId[i].ToString());
                    Program.ObjVoucherDL.InsertData_In_RPTVoucher(rrc,"EXPENSE", ch);
                }

                string rptFileName = "Voucher.rpt";
                ABM_6.Reports.Master.rptViewerCustomer rptv = new ABM_6.Reports.Master.rptViewerCustomer();
                rptv.ReportName = rptFileName.ToString();
                rptv.ReportPath = Program.oGlobal.RptPath;
                rptv.ParameterFieldCount = 3;
                rptv.item[0] = Program.oGlobal.MacId.ToString();
                rptv.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ticks every data row with 1 or clears it with 0, stopping before the total row. Rows
        /// hidden by the search are ticked too, but the print methods skip any row whose Visible is
        /// false.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try {
                int totalrow;
                if (chkSelectAll.Checked)
                {
                    totalrow = dataGridView1.Rows.Count;
                    for (int i = 0; i < totalrow - 1; i++)
                        this.dataGridView1[0, i].Value = 1;
                }
                else
                    if (chkSelectAll.Checked == false)
                    {
                        totalrow = dataGridView1.Rows.Count;
                        for (int i = 0; i < totalrow - 1; i++)
                            this.dataGridView1[0, i].Value = 0;
                    }
            }
            catch ( Exception ex ) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Reloads on every text change, without the FilterFlag check.
        /// </summary>
        private void txtVchFlag_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On leaving an empty search box, the placeholder text is put back and the grid is rebound
        /// to a new unfiltered DataView of dt, so all rows show again.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {

                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting Text raises TextChanged. The handler below skips the search because
                    // the text equals the placeholder.
                    txtSerch.Text = "type what you looking";
                    System.Data.DataView dv = new System.Data.DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Searches the grid against dt on every change except when the text is exactly the
        /// placeholder string.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1,ref txtSerch,ref dt);
            }
        }

        /// <summary>
        /// Same FilterFlag gate as the other selection handlers.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch ( Exception ex ) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma-separated id list from ticked, visible data rows and opens
        /// ExpenseListvehicle.rpt. The report receives the header flag, the ids and the type
        /// "EXPENSE" as named parameters.
        /// </summary>
        private void Print_VoucherList()
        {
            try
            {
                int totalrow = dataGridView1.Rows.Count;
                int TotalRecord = 0;
                string selectedRecord = "";
                for (int i = 0; i < totalrow - 1; i++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            long Inv_Id = 0;
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Inv_Id = long.Parse(this.dataGridView1["V_Id", i].Value.ToString());
                                // Ids 12 and 15 give "12,15,". The trailing comma is trimmed after
                                // the loop.
                                selectedRecord = selectedRecord + Inv_Id + ",";
                                TotalRecord += 1;
                            }
                        }
                    }
                }
                if (TotalRecord <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // TotalRecord > 0 guarantees at least one id and its comma, so removing the last
                // character always leaves at least one id.
                selectedRecord = selectedRecord.Substring(0, selectedRecord.Length - 1);
                // "Y" or "N" from chkWithAddress is passed as HeaderVisible.
                string a = "Y";
                if (chkWithAddress.Checked == false)
                {
                    a = "N";
                }

                ABM_6.Reports.Master.rptViewer Rpt = new ABM_6.Reports.Master.rptViewer();
                Rpt.ReportName = "ExpenseListvehicle.rpt";
                Rpt.ReportPath = Program.oGlobal.RptPath;
                Rpt.DirectPrint = "F";

                System.Collections.Generic.List<Weldano.AmisysItem> para = new System.Collections.Generic.List<Weldano.AmisysItem>();
                para.Add(new Weldano.AmisysItem("HeaderVisible", 0, a, 0.0));
                para.Add(new Weldano.AmisysItem("strIds1", 0, selectedRecord, 0.0));
                para.Add(new Weldano.AmisysItem("StrType", 0, "EXPENSE", 0.0));
                Rpt.ParameterList = para;
                Rpt.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same selection and parameters as Print_VoucherList, but the report file depends on the
        /// print list text.
        /// </summary>
        private void Print_Voucher()
        {
            try
            {
                int totalrow = dataGridView1.Rows.Count;
                int TotalRecord = 0;
                string selectedRecord = "";
                for (int i = 0; i < totalrow - 1; i++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            long Inv_Id = 0;
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Inv_Id = long.Parse(this.dataGridView1["V_Id", i].Value.ToString());
                                selectedRecord = selectedRecord + Inv_Id + ",";
                                TotalRecord += 1;
                            }
                        }
                    }
                }
                if (TotalRecord <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                selectedRecord = selectedRecord.Substring(0, selectedRecord.Length - 1);
                string a = "Y";
                if (chkWithAddress.Checked == false)
                {
                    a = "N";
                }

                ABM_6.Reports.Master.rptViewer Rpt = new ABM_6.Reports.Master.rptViewer();
                // "Print" uses Voucher1.rpt. Every other text uses VoucherExpense.rpt, and
                // btnPrint_Click sends only "Print-Expense" down that branch.
                if (cmbPrintList.Text == "Print")
                {    Rpt.ReportName = "Voucher1.rpt";}
                else
                {
                    Rpt.ReportName = "VoucherExpense.rpt";
                }
                Rpt.ReportPath = Program.oGlobal.RptPath;
                Rpt.DirectPrint = "F";

                System.Collections.Generic.List<Weldano.AmisysItem> para = new System.Collections.Generic.List<Weldano.AmisysItem>();

                para.Add(new Weldano.AmisysItem("HeaderVisible", 0, a, 0.0));
                para.Add(new Weldano.AmisysItem("strIds1", 0, selectedRecord, 0.0));
                para.Add(new Weldano.AmisysItem("StrType", 0, "EXPENSE", 0.0));

                Rpt.ParameterList = para;
                Rpt.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the party list opens. It places the list 125 and 90 pixels from gbWork's
        /// position and gives it Program.MyCmp2 before it shows.
        /// </summary>
        private void alstExpense_ShowList()
        {
            alstExpense.X_Axis = (gbWork.Location.X + 125);
            alstExpense.Y_Axis = (gbWork.Location.Y + 90);
            alstExpense.objCmp = Program.MyCmp2;
        }

        /// <summary>
        /// Clears four global selection ids and stores a new instance in
        /// Program.frmZAdvancePaymentList, since a closed form cannot be shown again.
        /// </summary>
        private void frmAdvancePymtMDSList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZAdvancePaymentList = new frmAdvancePymtMDSList();
        }

        /// <summary>
        /// Only the tick column is editable, and the entered row is excluded when it is the
        /// total row. Every other column keeps the grid read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                if (e.RowIndex == dataGridView1.Rows.Count - 1)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

        /// <summary>
        /// Counts ticked data rows, excluding the total row, and stores the id and index of the
        /// last ticked row seen into intID and intRow. It stops at the second tick, so the count is
        /// only ever 0, 1 or 2. With no tick, intID keeps its incoming value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int totalrow = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < totalrow - 1; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(this.dataGridView1["V_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // With ticks on rows 1 and 3, the scan reaches row 3 with a count of 2 and
                        // returns, leaving row 3's id and index.
                        if (intSelRecs > 1)
                            return;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name+"()  :   "+ ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
