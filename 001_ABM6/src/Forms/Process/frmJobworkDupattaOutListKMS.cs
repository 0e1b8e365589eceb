/*
 * Shows a grid of challans for a date range, with buttons to re-read it, open a blank entry
 * screen, open the selected challan for editing, or delete it. On load the form sets the period,
 * builds fixed columns and fills the grid, and the Show button repeats the fill for whatever dates
 * are picked. Edit and Delete both take the selected row's hidden id, and Delete also takes its
 * hidden prefix, so those two columns must stay in the grid. A handler that fails shows the error
 * text and writes it to the exception log instead of letting it escape.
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
    /// Lists the dupatta jobwork out challans (KMS; prefix JO-D, suffix P2) of the period through
    /// JobworkDL.ReadAll_JobList_Process2_Quavalia; New and Edit open frmJobworkDupattaOutNewKMS, Delete
    /// removes a challan through JobworkDL.Delete_Process1n2_Quavalia under its prefix.
    /// </summary>
    public partial class frmJobworkDupattaOutListKMS : Form
    {
        string LogMessage;
        /// <summary>
        /// Id of the row last picked for Edit or Delete; each such click overwrites it.
        /// </summary>
        public long GvId = 0;
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

        public frmJobworkDupattaOutListKMS()
        {
            InitializeComponent();
        }

        private void frmJobworkDupattaOutListKMS_Load(object sender, EventArgs e)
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
                // The message reads Err ~ form name ~ method name() : error text Source : source,
                // the same layout every handler here uses.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            // With automatic columns off, only the eight columns added below appear. Each binds
            // through DataPropertyName to the DataTable column of the same name, and a column the
            // reader does not return stays empty.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.Columns.Clear();
            // Id and Prefix are hidden but kept, because Edit and Delete read them from the
            // selected row.
            AddColumn("IM_Id", "Id", 50, false);
            AddColumn("IM_Prefix", "Prefix", 50, false);
            AddColumn("IM_InvoiceNo", "Challan No", 90, true);
            AddColumn("IM_Date", "Date", 90, true);
            AddColumn("CustName", "Worker", 200, true);
            AddColumn("Dupatta", "Dupatta", 180, true);
            AddColumn("ItemName", "Item", 180, true);
            AddColumn("IM_BillAmt", "Amount", 90, true);
        }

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
                // A fresh filter is built each time, so no setting from an earlier read carries
                // over; only the two dates are set, with their time parts dropped.
                ObjInvoiceFilter = new InvoiceFilter();
                ObjInvoiceFilter.FromDate = dtpFromDate.Value.Date;
                ObjInvoiceFilter.ToDate = dtpToDate.Value.Date;
                DataTable dt = new DataTable();
                // The reader fills dt through the ref parameter, and the grid then binds to that
                // table.
                ObjJobworkDL.ReadAll_JobList_Process2_Quavalia(ref dt, ObjInvoiceFilter);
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
            frmJobworkDupattaOutNewKMS frm = new frmJobworkDupattaOutNewKMS();
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // With no row selected, nothing happens.
                if (dataGridView1.CurrentRow == null)
                    return;
                GvId = Convert.ToInt64(dataGridView1.CurrentRow.Cells["IM_Id"].Value.ToString());
                frmJobworkDupattaOutNewKMS frm = new frmJobworkDupattaOutNewKMS();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.ItemId = GvId;
                frm.MdiParent = this.MdiParent;
                // Show runs the entry screen's Load, which clears its controls and fetches a new
                // number. The challan is loaded only after that, because loading it earlier would
                // let Load wipe it.
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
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
                if (MessageBox.Show("Are you sure to delete this record?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                // The delete passes the row's own prefix together with its id.
                ObjJobworkDL.Delete_Process1n2_Quavalia(GvId, dataGridView1.CurrentRow.Cells["IM_Prefix"].Value.ToString());
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The grid is read again so the deleted challan drops out of it.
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
