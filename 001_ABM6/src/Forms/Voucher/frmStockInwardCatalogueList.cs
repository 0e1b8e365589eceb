/*
 * Lists stock voucher catalogue entries in a grid for a chosen period and an optional
 * voucher-number range, and lets the user view, edit or delete one entry. On activation the form
 * either builds the columns, sets a default period from the company INI file and fills the grid,
 * or, after returning from an edit, just refills it. Every refresh goes through filInvoiceGrid,
 * which copies the period into Fdate and Tdate and calls Fillgv to query StockMaster and write
 * column totals into the last grid row. View, Edit and Delete share one selection step that sets
 * intRow and GvId, either from exactly one ticked box in column 0 when the global CurrentRowFlag
 * is "T" or from the current row otherwise. The last grid row holds the totals and is left out of
 * selecting, ticking and editing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using ABM6_Voucher.Defination;
using ExpandableGridView;

namespace ABM_6.Forms.Voucher
{
    public partial class frmStockInwardCatalogueList : Form
    {
        #region Data Declaretion

        /// <summary>
        /// Data access object for stock vouchers, used here to read the list into dt and to delete
        /// a voucher.
        /// </summary>
        StockMaster ObjStockMaster = new StockMaster(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// BillNo and VchFlag are passed to the list query as they are, and nothing in this form
        /// changes them from empty.
        /// </summary>
        string BillNo = "";
        string VchFlag = "";

        /// <summary>
        /// Index of the row last chosen for view, edit or delete, where -1 means none. Together
        /// with GvId &gt; 0 it tells Activated that the form is coming back after an action on a
        /// row.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// Last action started from this form, "View" or "Edit". Activated refreshes the grid in
        /// place only when it is "Edit".
        /// </summary>
        public String SaveFlag = "New";

        /// <summary>
        /// Copy of the period control's dates, taken by filInvoiceGrid just before Fillgv runs the
        /// query.
        /// </summary>
        DateTime Fdate;
        DateTime Tdate;

        /// <summary>
        /// S_Id of the chosen voucher, handed to the entry form and to the delete call.
        /// </summary>
        public long GvId = 0;
        public long editId = 0;
        /// <summary>
        /// Error text built in each catch block, shown to the user and written to the exception
        /// log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Table filled by the last query. The search box filters it and txtSerch_Leave rebinds a
        /// view of it.
        /// </summary>
        DataTable dt;
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();

        #endregion

        #region Constructor

        public frmStockInwardCatalogueList()
        {
            InitializeComponent();
        }
        #endregion

        #region Events

        /// <summary>
        /// Applies the theme and the user-rights state only. The grid is built and filled in
        /// Activated, which also runs when the form is first shown.
        /// </summary>
        private void frmStockInwardCatalogueList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
              
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every return to this form, so the theme and user rights are applied again each
        /// time.
        /// </summary>
        private void frmStockInwardCatalogueList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // A chosen row plus SaveFlag "Edit" means the user is back from the entry form, so
                // the grid is refilled and the selection reset so the next activation does not
                // refill again. With a chosen row and SaveFlag "View", neither branch runs and the
                // grid is left as it was.
                if (intRow >= 0 && GvId > 0)
                {
                    //after save and cancel
                    if (SaveFlag == "Edit")
                    {
                        filInvoiceGrid();
                        intRow = -1;
                        GvId = 0;
                        return;
                    }
                }
                else
                {
                    //call fuction adding col. exuting query.
                    AddColumns();
                    // The INI section name matches the key given to SetGridViewList in AddColumns.
                    // Period defaults to "M" and PeriodDays to "7". A non-numeric PeriodDays makes
                    // int.Parse throw, so the catch runs and both the grid fill and the menu setup
                    // are skipped.
                    string Period = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ItemCatalogueCreationList", "Period", "M");
                    int PeriodDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ItemCatalogueCreationList", "PeriodDays", "7"));
                    // "M" means the program-wide FromDate to ToDate range, with the month list set
                    // to all months.
                    if (Period == "M")
                    {
                        amisysPeriod1.FromDate = Program.FromDate;
                        amisysPeriod1.ToDate = Program.ToDate;
                        amisysPeriod1.Period = "DATEWISE";
                        amisysPeriod1.Period = "MONTHWISE";
                        amisysPeriod1.Month = "-------All-------";
                    }
                    else
                    {
                        // Any other setting uses a date range starting PeriodDays before today but
                        // never earlier than the 1st of the month. With PeriodDays 7, the 20th
                        // gives 13/month/year, while the 7th gives 01/month/year because 7 is not
                        // greater than 7. The string is built day first and parsed by
                        // Convert.ToDateTime.
                        amisysPeriod1.Period = "DATEWISE";
                        string CurMonth = DateTime.Now.Month.ToString();
                        string CurYear = DateTime.Now.Year.ToString();
                        int CurDay = DateTime.Now.Day;
                        string FDate = "";
                        if (CurDay > PeriodDays)
                            FDate = (CurDay - PeriodDays).ToString() + "/" + CurMonth + "/" + CurYear;
                        else
                            FDate = "01" + "/" + CurMonth + "/" + CurYear;

                        amisysPeriod1.FromDate = Convert.ToDateTime(FDate);
                        amisysPeriod1.ToDate = DateTime.Now;

                    }
                    filInvoiceGrid();
                }  
                // The context menu is shared through Program.oGlobal, so it is cleared and
                // refilled on each activation so that its items call this form's handlers before
                // it is attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View, new EventHandler(btnview_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                this.dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the chosen voucher read-only in the entry form.
        /// </summary>
        private void btnview_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs=0;

                // In tick mode exactly one box in column 0 must be ticked. On zero or several
                // ticks, every tick is cleared and focus returns to column 0 of the current row.
                // GvId is passed by ref, so it may already hold the last ticked row's id when this
                // check fails.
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
                    // Without ticks the current row is used, but nothing happens when there is no
                    // current row or when it is the last row, which is the totals row.
                    if (this.dataGridView1.CurrentRow == null)
                        return;

                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;

                    intRow = dataGridView1.CurrentRow.Index;
                    // An empty or non-numeric S_Id cell makes long.Parse throw, and the catch
                    // reports it.
                    GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());
                }

                // The entry form opens as an MDI sibling of this list, and the voucher is loaded
                // only after Show.
                frmStockInwardCatalogueNew ObjfrmStockInwardEntry = new frmStockInwardCatalogueNew();
                ObjfrmStockInwardEntry.SaveFlag = "View";
                // "View" here keeps Activated from refreshing the grid when the user comes back.
                SaveFlag = "View";
                ObjfrmStockInwardEntry.Flag = "N";
                 
                ObjfrmStockInwardEntry.GvId = GvId;
                ObjfrmStockInwardEntry.MdiParent = this.MdiParent;
                ObjfrmStockInwardEntry.Show();
                ObjfrmStockInwardEntry.Fill_ControlsWithData(GvId);
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same selection rules as View, but opens the entry form in Edit mode. SaveFlag "Edit"
        /// makes Activated refill the grid when focus returns here.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs=0;
                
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
                    if (this.dataGridView1.CurrentRow == null)
                        return;

                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());

                }


                // intRow is the current row, or in tick mode the ticked row found by
                // Get_Selected_Invoices, so the logged voucher number matches GvId.
                String Voc_No = dataGridView1["S_EntryNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + Voc_No);

                    frmStockInwardCatalogueNew ObjfrmStockInwardEntry = new frmStockInwardCatalogueNew();
                    ObjfrmStockInwardEntry.SaveFlag = "Edit";
                    SaveFlag = "Edit";
                    ObjfrmStockInwardEntry.Flag = "N";
                    
                    ObjfrmStockInwardEntry.GvId = GvId;
                    ObjfrmStockInwardEntry.MdiParent = this.MdiParent;
                    ObjfrmStockInwardEntry.Show();
                    ObjfrmStockInwardEntry.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same selection rules as View and Edit, followed by a confirmation before anything is
        /// deleted.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs=0;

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
                    if (this.dataGridView1.CurrentRow == null)
                        return;

                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());
                
                }

                // The YesNo buttons allow only these two results, and only Yes reaches the delete.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Delete_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the voucher with id GvId, passing the type code "CS", then refills the grid. If
        /// the delete throws, the success message and the refresh are skipped and the error is
        /// shown instead.
        /// </summary>
        public void Delete_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                this.ObjStockMaster.DeleteStockVoucher(GvId, "CS");
                MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);   
                Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");
                filInvoiceGrid();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closing the form raises FormClosed, which resets the global selections.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Requeries with the current period and voucher-number text.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {          
                    filInvoiceGrid();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region Function

        /// <summary>
        /// Turns the voucher-number box into a from/to range, runs the list query for Fdate to
        /// Tdate, binds the result and writes the InQty and OutQty totals into the last grid row.
        /// </summary>
        public void Fillgv()
        {
            try
            {
                dt = new DataTable();
                string V_No1 = "0",  V_No2 = "0";
                string sVoc_No1 = "";
                string sVoc_No2 = "";

                #region VchNoRange

                // "a-b" gives the range a to b, swapped when a > b, so "25-10" becomes 10 to 25. A
                // missing side stays "0", so "-5" gives 0 to 5 and "5-" gives 5 to 0, swapped to 0
                // to 5. A single number "12" gives 12 to 12, and an empty box sends two empty
                // strings. A side that is not a number makes Convert.ToInt64 throw, and the grid
                // is not refilled.
                if (txtstockno.Text.ToString() != "")
                {
                    string VouNo = txtstockno.Text.ToString();
                    if (VouNo.Contains("-"))
                    {
                        int Vlen = VouNo.Length;
                        int Vmidlen = VouNo.IndexOf("-");
                        if (Vmidlen > 0)
                            V_No1 = VouNo.Substring(0, Vmidlen);
                        if (Vlen != Vmidlen + 1)
                            V_No2 = VouNo.Substring(Vmidlen + 1);

                        string V_No3 = "";
                        if (Convert.ToInt64(V_No1) > Convert.ToInt64(V_No2))
                        {
                            V_No3 = V_No1;
                            V_No1 = V_No2;
                            V_No2 = V_No3;
                        }

                        sVoc_No1 = V_No1;
                        sVoc_No2 = V_No2;
                    }
                    else
                    {
                        V_No1 = txtstockno.Text;
                        V_No2 = txtstockno.Text;
                        sVoc_No1 = V_No1;
                        sVoc_No2 = V_No2;
                    }
                }
                else
                {
                    sVoc_No1 = "";
                    sVoc_No2 = "";
                }

                #endregion
              
                // The query fills dt through the ref parameter, replacing the new empty table
                // created above.
                ObjStockMaster.ReadAll_ForStockVoucher_DataTable_Catalogue(ref dt, Fdate, Tdate,sVoc_No1,sVoc_No2,BillNo,VchFlag);
               
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;


                // AddColumns allows adding rows, so the grid shows one extra row after the data
                // rows, and the sums go into that row. Compute returns DBNull when every value is
                // null, and its ToString is empty, so no total is written. A missing InQty or
                // OutQty column makes Compute throw into the catch.
                if (dt.Rows.Count > 0)
                {
                    if (dt.Compute("Sum(InQty)", "") != null && dt.Compute("Sum(InQty)", "").ToString() != "")
                    {
                        dataGridView1["InQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(InQty)", "");
                    }

                    if (dt.Compute("Sum(OutQty)", "") != null && dt.Compute("Sum(OutQty)", "").ToString() != "")
                    {
                        dataGridView1["OutQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(OutQty)", "");
                    }
                }

                // The last row gets the program's totals-row colours even when dt is empty, in
                // which case that extra row is the only row.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rebuilds the grid's columns from the stored layout for "ItemCatalogueCreationList".
        /// AutoGenerateColumns false makes only those columns show when dt is bound, and
        /// AllowUserToAddRows true gives the trailing row that Fillgv uses for totals.
        /// </summary>
        public void AddColumns()
        {
            try
            {

                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("ItemCatalogueCreationList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region Event

        /// <summary>
        /// Digits (48–57) and backspace (8) are always accepted, and '-' (45) only while the text
        /// has no dash yet. Typing therefore allows at most one dash, which is the form Fillgv
        /// splits into a range.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtstockno.Text.Contains("-"))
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
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ticks or clears column 0 on every row except the last, the totals row, following the
        /// box's new state.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = 0;

                if (chkSelectAll.Checked == true)
                {
                    rows = this.dataGridView1.Rows.Count;
                    for (int i = 0; i < rows - 1; i++)
                    {
                        this.dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    rows = this.dataGridView1.Rows.Count;
                    for (int i = 0; i < rows - 1; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
               


            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Reads the dates from the period control and then fills the grid. Every refresh passes
        /// through here so the query always uses the dates currently shown.
        /// </summary>
        public void filInvoiceGrid()
        {
            try
            {
                Fdate = amisysPeriod1.FromDate;
                Tdate = amisysPeriod1.ToDate;
                Fillgv();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// KeyPreview is on, so Escape closes the form and Enter refreshes the grid whichever
        /// control has focus.
        /// </summary>
        private void frmStockInwardCatalogueList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                    this.Close();

                if (e.KeyChar == (char)Keys.Enter)
                    filInvoiceGrid();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region txtseach
        /// <summary>
        /// When the search box is left empty it shows the placeholder text again, and the grid is
        /// rebound to a view over the full dt so that every row shows. Setting the placeholder
        /// raises TextChanged, which skips it.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView view = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = view;

                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Filters the grid from dt as the user types, except when the text is the placeholder.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch,ref dt);

                
            }
        }

        /// <summary>
        /// Clears the global selected ids and puts a new instance in
        /// Program.frmZStockCatalogueList. The next open therefore starts with intRow -1 and GvId 0
        /// and takes Activated's full setup path.
        /// </summary>
        private void frmStockInwardCatalogueList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZStockCatalogueList = new frmStockInwardCatalogueList(); 
        }
        #endregion

        /// <summary>
        /// The grid is editable only in column 0 and not on the last row, so the only cells a user
        /// can change are the selection tick boxes of data rows.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int Row = e.RowIndex;

            if (e.ColumnIndex != 0 || Row == dataGridView1.Rows.Count - 1)
                dataGridView1.ReadOnly = true;
            else
                dataGridView1.ReadOnly = false;
        }


        /// <summary>
        /// Counts ticked boxes in column 0 over all rows but the last, stopping at the second tick.
        /// intID and intRow take the last ticked row seen, so with two ticks they hold the second
        /// one. Convert.ToBoolean treats a null cell as false and 1 or 0 as true or false.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < rows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["S_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;                        

                        if (intSelRecs > 1)
                            break;
                    }
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        #endregion
    }
}
