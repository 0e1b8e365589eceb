/*
 * Lists the records that ReadAll_JobReturnMtrsList_DataTable returns for a date range and lets the
 * user delete the selected one. On load the form applies the theme and user rights, sets the range
 * from the first of the month to today, builds its fixed columns and fills the grid. Show refills
 * the grid from the pickers. Delete confirms, removes the record by its hidden Id and its GP No,
 * then refills. Errors in load, fill and delete are shown to the user and written to the exception
 * log, and the grid keeps its previous rows.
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
    /// Lists the metres returned against process 1 (P1) job issues, one row per gate pass, through
    /// JobworkDL.ReadAll_JobReturnMtrsList_DataTable; Delete removes a gate pass through
    /// JobworkDL.Delete_JobOut_ReturnList_RTT_P1.
    /// </summary>
    public partial class frmProcess1RTTReturnMtrsList : Form
    {
        /// <summary>
        /// Holds the last message built by any handler; it is shown and logged right after it is
        /// set.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Id of the row last chosen for deletion. It is set before the confirmation, so it also
        /// holds the row's Id when the user answers No.
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// Data layer shared by the fill and the delete, built once per form from the program's
        /// company and global objects.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

        public frmProcess1RTTReturnMtrsList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The columns are added before the first fill because AutoGenerateColumns is off, so only
        /// columns that already exist show the bound data.
        /// </summary>
        private void frmProcess1RTTReturnMtrsList_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The period starts on the first of the current month and ends today.
                dtpFromDate.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                // The time of day carried here does not reach the query, because Fill_GridView
                // passes only the Date part of each picker.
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
            // With auto-generation off, the grid shows exactly these eight columns and ignores any
            // other column in the returned table.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.Columns.Clear();
            // The Id column is hidden but kept, because Delete reads the record's Id from this
            // cell.
            AddColumn("S_Id", "Id", 50, false);
            AddColumn("S_Extra1", "GP No", 80, true);
            AddColumn("S_Extra2", "GP Date", 90, true);
            AddColumn("S_BillNo", "Job No", 90, true);
            AddColumn("CustName", "Party", 220, true);
            AddColumn("ItemName", "Item", 180, true);
            AddColumn("S_Qty", "Mtrs", 90, true);
            AddColumn("S_RollNo", "Pcs", 80, true);
        }

        /// <summary>
        /// The same Name is used as the column name and as DataPropertyName, so a cell can be
        /// looked up by the data's column name, as Delete does with "S_Id" and "S_Extra1".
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
                // A new filter is built on each fill, so nothing set on an earlier filter carries
                // over.
                ObjInvoiceFilter = new InvoiceFilter();
                ObjInvoiceFilter.FromDate = dtpFromDate.Value.Date;
                ObjInvoiceFilter.ToDate = dtpToDate.Value.Date;
                DataTable dt = new DataTable();
                // An empty order number means every gate pass.
                ObjInvoiceFilter.OrderNo = "";
                // The data layer fills dt through the ref parameter, and assigning it as
                // DataSource replaces the rows shown.
                ObjJobworkDL.ReadAll_JobReturnMtrsList_DataTable(ref dt, ObjInvoiceFilter);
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

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid or a grid with no current row gives nothing to delete.
                if (dataGridView1.CurrentRow == null)
                    return;
                // An empty Id cell makes ToString throw here, and the catch below reports the
                // error without asking for confirmation.
                GvId = Convert.ToInt64(dataGridView1.CurrentRow.Cells["S_Id"].Value.ToString());
                if (MessageBox.Show("Are you sure to delete this record?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                // The GP No of the same row is passed along with the Id.
                ObjJobworkDL.Delete_JobOut_ReturnList_RTT_P1(GvId, dataGridView1.CurrentRow.Cells["S_Extra1"].Value.ToString());
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The grid is refilled so the deleted record drops out of the list.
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
