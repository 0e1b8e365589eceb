/*
 * Shows the stitching jobwork in entries of a chosen date range in a read-only grid and lets the
 * user delete the selected one. Load sets the range to the current month so far, defines the grid
 * columns and fills the grid, and Show refills it from the pickers. Fill_GridView binds the data
 * layer's list to fixed columns whose names match Jobwork property names. Delete reads the hidden
 * Id and Prefix columns of the current row, so those column names must stay in step with the
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM_6.Forms.Process
{
    /// <summary>
    /// Lists the stitching jobwork in entries (prefix JI-S) of the period through
    /// JobworkDL.ReadAll_Jobwork_Stitch_In; Delete removes an entry through JobworkDL.DeleteJobworkIN_Stitch.
    /// </summary>
    public partial class frmJobworkStitchInList : Form
    {
        string LogMessage;
        /// <summary>
        /// Id of the row last chosen for deletion, set from the grid's hidden Id column each time
        /// Delete is pressed.
        /// </summary>
        public long GvId = 0;
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

        public frmJobworkStitchInList()
        {
            InitializeComponent();
        }

        private void frmJobworkStitchInList_Load(object sender, EventArgs e)
        {
            try
            {
                // Theme, Esc-to-close and the user's rights are applied before the grid is built;
                // if any step here throws, the rest of Load is skipped and the error is shown and
                // logged.
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The period starts on the first of the current month and ends today.
                dtpFromDate.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                dtpToDate.Value = DateTime.Now;
                // Columns must exist before the first fill, because automatic columns are off and
                // a bound list with no columns would show nothing.
                AddColumns();
                Fill_GridView();
            }
            catch (Exception ex)
            {
                // The message joins the form name, the failing method, the exception message and
                // its source, and it is both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            // With automatic columns off, only the columns below appear, each bound to the Jobwork
            // property of the same name; Clear lets a second call start over without doubling
            // them.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.Columns.Clear();
            // Id and Prefix are hidden, but Delete reads them from the current row by these exact
            // names.
            AddColumn("Id__IM_Id", "Id", 50, false);
            AddColumn("Prefix__IM_Prefix", "Prefix", 50, false);
            AddColumn("InvoiceNumber__IM_InvoiceNo", "Challan No", 90, true);
            AddColumn("Date__IM_Date", "Date", 90, true);
            AddColumn("CustName", "Worker", 220, true);
            AddColumn("HasteName", "Item", 180, true);
            AddColumn("TotalQty", "Pcs", 80, true);
            AddColumn("BillAmt__IM_BillAmt", "Amount", 90, true);
        }

        void AddColumn(string Name, string Header, int Width, bool Visible)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = Name;
            // The column name doubles as the data property, so renaming a column also changes what
            // it binds to.
            col.DataPropertyName = Name;
            col.HeaderText = Header;
            col.Width = Width;
            col.Visible = Visible;
            dataGridView1.Columns.Add(col);
        }

        public void Fill_GridView()
        {
            try
            {
                // A fresh filter on every fill keeps no setting from an earlier fill.
                ObjInvoiceFilter = new InvoiceFilter();
                // .Date drops the time of day, so a to date picked as today at 14:30 is passed as
                // today at 00:00.
                ObjInvoiceFilter.FromDate = dtpFromDate.Value.Date;
                ObjInvoiceFilter.ToDate = dtpToDate.Value.Date;
                ObjInvoiceFilter.InvType = "JI-S";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                List<Jobwork> lst = ObjJobworkDL.ReadAll_Jobwork_Stitch_In(ObjInvoiceFilter);
                // The grid is rebound to the new list on each call, so a refill after a delete
                // shows the current entries.
                dataGridView1.DataSource = lst;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            Fill_GridView();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid has no current row, so Delete does nothing.
                if (dataGridView1.CurrentRow == null)
                    return;
                // The cell value goes through ToString before conversion, so 42 held as a number
                // or as text both give 42.
                GvId = Convert.ToInt64(dataGridView1.CurrentRow.Cells["Id__IM_Id"].Value.ToString());
                if (MessageBox.Show("Are you sure to delete this record?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                // A negative result ends the handler with no message and no refill; any other
                // result counts as deleted, and the grid is refilled.
                if (ObjJobworkDL.DeleteJobworkIN_Stitch(GvId, dataGridView1.CurrentRow.Cells["Prefix__IM_Prefix"].Value.ToString()) < 0)
                    return;
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                Fill_GridView();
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
            this.Close();
        }
    }
}
