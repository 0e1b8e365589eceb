/*
 * Shows one date range of process 2 job issues in a read-only grid and opens the screens that act
 * on a chosen row. Load sets the range and the grid columns, then Fill_GridView reads a DataTable
 * for that range and binds it; Show repeats the read. Edit, Delete and P3 Report each copy the
 * hidden IM_Id of the current row into GvId before acting, so the grid must be filled and a row
 * selected first.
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
    /// Lists the process 2 (P2) job issues of the period through JobworkDL.ReadAll_JobListP2_DataTable;
    /// New and Edit open frmProcess2RTTNew, Delete removes the issue through JobworkDL.DeleteJobInP2, and
    /// P3 Report opens frmProcess3RTTNew on the selected lot.
    /// </summary>
    public partial class frmProcess2RTTList : Form
    {
        /// <summary>
        /// Holds the text last built by a handler, error or success, which is then shown in a
        /// message box and written to the log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Stays 0 until Edit, Delete or P3 Report reads a row; each later action overwrites it
        /// with that row's IM_Id.
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// One data-layer object serves every read and delete on this form.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

        public frmProcess2RTTList()
        {
            InitializeComponent();
        }

        private void frmProcess2RTTList_Load(object sender, EventArgs e)
        {
            try
            {
                // An exception in any step here skips the remaining steps, including the first
                // grid fill, and goes to the catch below.
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The period starts on the first of the current month and ends today.
                dtpFromDate.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                // Example: opened on 17 March, the pickers show 1 March to 17 March; Fill_GridView
                // later drops the time of day from both.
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
            // With column generation off, only the columns added below appear and other DataTable
            // columns stay hidden; clearing first keeps a second call from doubling them.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.Columns.Clear();
            // IM_Id stays as an invisible column because Edit, Delete and P3 Report read it by
            // this name from the current row.
            AddColumn("IM_Id", "Id", 50, false);
            AddColumn("InvoiceNo", "Job No", 90, true);
            AddColumn("IM_Date", "Date", 90, true);
            AddColumn("CustName", "Party", 220, true);
            AddColumn("Quality", "Quality", 180, true);
            AddColumn("IM_ChallanNo", "Challan No", 90, true);
            // Header and data name differ here: "Issue Mtrs" shows IM_PackingCharges and "Rcvd
            // Mtrs" shows IM_DeliveryCharges, so a header change must leave the first argument as
            // it is.
            AddColumn("IM_PackingCharges", "Issue Mtrs", 90, true);
            AddColumn("IM_DeliveryCharges", "Rcvd Mtrs", 90, true);
            AddColumn("deliveryMtrs", "P3 Mtrs", 90, true);
        }

        void AddColumn(string Name, string Header, int Width, bool Visible)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = Name;
            // The column name is also the DataTable column it binds to, so each name passed in
            // must match a column the data layer returns.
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
                // A new filter on each read means nothing from an earlier read carries over; only
                // the two dates are set.
                ObjInvoiceFilter = new InvoiceFilter();
                ObjInvoiceFilter.FromDate = dtpFromDate.Value.Date;
                ObjInvoiceFilter.ToDate = dtpToDate.Value.Date;
                DataTable dt = new DataTable();
                // The data layer fills dt through the ref parameter; if it throws, the grid keeps
                // the rows it showed before.
                ObjJobworkDL.ReadAll_JobListP2_DataTable(ref dt, ObjInvoiceFilter);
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

        private void btnProcess3_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                    return;
                // A null IM_Id cell makes ToString throw, and a non-numeric one makes
                // Convert.ToInt64 throw; either way the catch reports it and no screen opens.
                GvId = Convert.ToInt64(dataGridView1.CurrentRow.Cells["IM_Id"].Value.ToString());
                // A process 3 report starts on the selected P2 lot.
                frmProcess3RTTNew frm = new frmProcess3RTTNew();
                // JobId is set before Show and Fill_DirectJob runs after it, the same order Edit
                // uses.
                frm.JobId = GvId;
                // The new screen joins this list's MDI container; if the list has none, MdiParent
                // is null and the screen opens as its own window.
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_DirectJob();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnNew_Click(object sender, EventArgs e)
        {
            // No id is passed and the list is not reloaded afterwards; Show brings in new issues.
            frmProcess2RTTNew frm = new frmProcess2RTTNew();
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                    return;
                GvId = Convert.ToInt64(dataGridView1.CurrentRow.Cells["IM_Id"].Value.ToString());
                frmProcess2RTTNew frm = new frmProcess2RTTNew();
                // SaveFlag "Edit" and EditId hand the chosen IM_Id to the edit screen before it is
                // shown.
                frm.SaveFlag = "Edit";
                frm.EditId = GvId;
                frm.MdiParent = this.MdiParent;
                // Show comes before Fill_ControlsWithData, so the screen's controls exist when the job is loaded.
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
                // The id is read before the question, so the row deleted is the one current when
                // Delete was pressed; answering No returns with nothing changed.
                if (MessageBox.Show("Are you sure to delete this record?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                // If this throws, the catch runs and neither the success message nor the reload
                // happens.
                ObjJobworkDL.DeleteJobInP2(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // Reloading with the dates now in the pickers removes the deleted row from the
                // grid.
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
            // Esc also reaches this handler, because Load makes this button the form's
            // CancelButton.
            this.Close();
        }
    }
}
