/*
 * Lists jobs for a date range in a grid bound to a DataTable and acts on the selected row. Load
 * themes the form, applies user rights, sets the range to the current month up to today, builds
 * fixed columns and fills the grid. Fill_GridView builds a new filter from the two pickers and
 * rebinds the grid, and Show runs it again. Edit and Delete read the hidden IM_Id column of the
 * current row into GvId, so that column must stay in AddColumns even though it is not visible.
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
    /// Lists the process 1 (P1) job inwards of the period with the metres process 2 has issued against
    /// each and what is pending, through JobworkDL.ReadAll_JobList_DataTable; New and Edit open
    /// frmProcess1RTTNew, Delete removes a job through JobworkDL.DeleteJobIn.
    /// </summary>
    public partial class frmProcess1RTTList : Form
    {
        string LogMessage;
        /// <summary>
        /// Id of the row last chosen for Edit or Delete; it is set only by those two handlers.
        /// </summary>
        public long GvId = 0;
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Replaced on every fill, so no filter value carries over from one refresh to the next.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

        public frmProcess1RTTList()
        {
            InitializeComponent();
        }

        private void frmProcess1RTTList_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The period starts on the first of the current month and ends today.
                dtpFromDate.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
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
            // Turning auto-generation off before binding keeps the grid to the columns added
            // below; otherwise every DataTable column would also appear.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.Columns.Clear();
            AddColumn("IM_Id", "Id", 50, false);
            AddColumn("IM_InvoiceNo", "Job No", 90, true);
            AddColumn("IM_Date", "Date", 90, true);
            AddColumn("CustName", "Party", 200, true);
            AddColumn("SuppName", "Supplier", 160, true);
            AddColumn("ItemName", "Quality", 160, true);
            AddColumn("IM_ChallanNo", "Challan No", 90, true);
            AddColumn("IT_Pcs", "Pcs", 70, true);
            AddColumn("IT_Mtrs", "Mtrs", 80, true);
            AddColumn("Issued", "Issued", 80, true);
            AddColumn("Pending", "Pending", 80, true);
        }

        /// <summary>
        /// Name serves as both the column name and DataPropertyName, so it must match the DataTable
        /// column name exactly or the cell stays empty; Edit and Delete also find the IM_Id cell by
        /// this name.
        /// </summary>
        void AddColumn(string Name, string Header, int Width, bool Visible)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = Name;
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
                ObjInvoiceFilter = new InvoiceFilter();
                // .Date drops the time of day from both ends of the range before it goes to the
                // filter.
                ObjInvoiceFilter.FromDate = dtpFromDate.Value.Date;
                ObjInvoiceFilter.ToDate = dtpToDate.Value.Date;
                DataTable dt = new DataTable();
                ObjJobworkDL.ReadAll_JobList_DataTable(ref dt, ObjInvoiceFilter);
                // Binding a new table replaces all the old rows; if the read throws, the previous
                // rows stay and the error is shown and logged.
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

        private void btnNew_Click(object sender, EventArgs e)
        {
            frmProcess1RTTNew frm = new frmProcess1RTTNew();
            // The entry form opens in the same MDI parent, and this list is not reloaded after it
            // saves; Show must be pressed to see the new job.
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                    return;
                // The hidden Id cell is converted through its text, so an empty or non-numeric
                // value throws and ends in the catch below.
                GvId = Convert.ToInt64(dataGridView1.CurrentRow.Cells["IM_Id"].Value.ToString());
                frmProcess1RTTNew frm = new frmProcess1RTTNew();
                frm.SaveFlag = "Edit";
                frm.EditId = GvId;
                frm.MdiParent = this.MdiParent;
                frm.Show();
                // Called after Show, which has already raised the entry form's Load and its
                // Clear_Controls, so the loaded values are not wiped afterwards.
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
                // The Id is read before the question is asked, so a No answer leaves GvId set but
                // changes no data.
                if (MessageBox.Show("Are you sure to delete this record?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                ObjJobworkDL.DeleteJobIn(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The grid is reloaded after the delete so the removed job disappears without
                // pressing Show.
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
