/*
 * Shows one date range of process 3 job reports in a read-only grid and lets a chosen report be
 * edited or deleted. Load sets the range and columns, then Fill_GridView reads the reports into a
 * DataTable and binds it. Each row carries two hidden ids, IM_Id for the report and IM_RefId for
 * its process 2 lot; Edit and Delete read both from the current row and pass both on.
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
    /// Lists the process 3 (P3) job reports of the period through JobworkDL.ReadAll_JobListP3_DataTable;
    /// Edit opens frmProcess3RTTNew on the report and its P2 lot (IM_RefId), Delete removes it through
    /// JobworkDL.DeleteJobInP3.
    /// </summary>
    public partial class frmProcess3RTTList : Form
    {
        /// <summary>
        /// Holds the text most recently shown and logged, whether an error or a success.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Starts at 0 and then keeps the IM_Id of the last row edited or deleted.
        /// </summary>
        public long GvId = 0;
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

        public frmProcess3RTTList()
        {
            InitializeComponent();
        }

        private void frmProcess3RTTList_Load(object sender, EventArgs e)
        {
            try
            {
                // If the theme, the rights or the first read throws, the remaining Load steps are
                // skipped and the error is shown and logged.
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The period starts on the first of the current month and ends today.
                dtpFromDate.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                // Example: opened on 5 June, the pickers show 1 June to 5 June.
                dtpToDate.Value = DateTime.Now;
                AddColumns();
                Fill_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            // Only the columns added below appear; clearing first stops a second call from
            // doubling them.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.Columns.Clear();
            AddColumn("IM_Id", "Id", 50, false);
            // IM_RefId stays hidden but must remain, since Edit and Delete read it by this name.
            AddColumn("IM_RefId", "RefId", 50, false);
            AddColumn("IM_InvoiceNo", "Report No", 90, true);
            AddColumn("IM_Date", "Date", 90, true);
            AddColumn("CustName", "Party", 220, true);
            AddColumn("Quality", "Quality", 180, true);
            AddColumn("JobMtrs", "Job Mtrs", 90, true);
            // The "Mtrs" column is fed by IM_DeliveryCharges and "Job Mtrs" by JobMtrs, so the
            // first argument, not the header, ties a column to its data.
            AddColumn("IM_DeliveryCharges", "Mtrs", 90, true);
        }

        void AddColumn(string Name, string Header, int Width, bool Visible)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = Name;
            // Binding is by name, so each name must match a column of the returned table.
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
                // Each read starts from a new filter, so only the dates and the item value below
                // are sent.
                ObjInvoiceFilter = new InvoiceFilter();
                ObjInvoiceFilter.FromDate = dtpFromDate.Value.Date;
                ObjInvoiceFilter.ToDate = dtpToDate.Value.Date;
                DataTable dt = new DataTable();
                // "0" means no item filter for this read.
                ObjInvoiceFilter.ItemIds = "0";
                ObjJobworkDL.ReadAll_JobListP3_DataTable(ref dt, ObjInvoiceFilter);
                // A failed read goes to the catch and leaves the grid's previous rows in place.
                dataGridView1.DataSource = dt;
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

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                    return;
                // A null or non-numeric IM_Id cell throws here and is reported by the catch; no
                // screen opens.
                GvId = Convert.ToInt64(dataGridView1.CurrentRow.Cells["IM_Id"].Value.ToString());
                frmProcess3RTTNew frm = new frmProcess3RTTNew();
                frm.SaveFlag = "Edit";
                frm.EditId = GvId;
                // JobId takes the lot id from IM_RefId; all three values are set before Show and
                // the data load runs after it.
                frm.JobId = Convert.ToInt64(dataGridView1.CurrentRow.Cells["IM_RefId"].Value.ToString());
                // With no MDI container on this list, the edit screen opens as its own window.
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                    return;
                GvId = Convert.ToInt64(dataGridView1.CurrentRow.Cells["IM_Id"].Value.ToString());
                // Answering No returns with nothing deleted.
                if (MessageBox.Show("Are you sure to delete this record?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                // Both the report id and its lot id go to the delete; if it throws, the message
                // and the reload are skipped.
                ObjJobworkDL.DeleteJobInP3(GvId, Convert.ToInt64(dataGridView1.CurrentRow.Cells["IM_RefId"].Value.ToString()));
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The reload uses the dates currently in the pickers, so the deleted report drops
                // out of the grid.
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
            // Esc also runs this handler, since Load sets this button as CancelButton.
            this.Close();
        }
    }
}
