/*
 * Shows a read-only grid of one worker's pending jobwork lines and hands the chosen line back to
 * the caller through a public field. The caller sets WorkerId and WorkerName before showing the
 * form. Load applies the theme, puts the name in the label and calls FillGv. FillGv rebuilds
 * lstPending and the grid together, so grid row i always matches list entry i. Pick_Current relies
 * on that match to turn the current row back into its Jobwork, store it and close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM_6.Forms.Process
{
    /// <summary>
    /// The pending list that frmjobworkOutForPackingNew opens for the worker WorkerId: the
    /// worker's uncleared first-process jobwork lines with the pieces already taken back on
    /// packing (JobworkDL.Read_PendingRecord_FromProcess1). The line picked (double click, Enter
    /// or OK) is handed back in Objobwork; closing without a pick leaves it null.
    /// </summary>
    public partial class frmPendingPacking : Form
    {
        string LogMessage;
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Holds the lines in grid order; Pick_Current indexes it by grid row, so it must be
        /// refilled together with the grid.
        /// </summary>
        List<Jobwork> lstPending = new List<Jobwork>();

        public int WorkerId;
        public string WorkerName = "";
        public Jobwork Objobwork;

        public frmPendingPacking()
        {
            InitializeComponent();
        }

        private void frmPendingPacking_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                lblWorker.Text = WorkerName;
                FillGv();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGv()
        {
            dataGridView1.Rows.Clear();
            lstPending = ObjJobworkDL.Read_PendingRecord_FromProcess1(WorkerId.ToString());
            // A null result becomes an empty list, so the loop below and the index check in
            // Pick_Current still work.
            if (lstPending == null) lstPending = new List<Jobwork>();
            foreach (Jobwork job in lstPending)
            {
                // Pending is worked out here as stock quantity minus received pieces, not read
                // from the record; for example, 50 and 20 give 30.
                dataGridView1.Rows.Add(job.InvoiceNumber__IM_InvoiceNo, job.Date__IM_Date.ToString("dd/MM/yyyy"), job.Item.ItemName,
                    job.Item.StockQty__IT_StockQty, job.Item.RcvdPcs, job.Item.StockQty__IT_StockQty - job.Item.RcvdPcs, job.Item.Rate__IT_Rate);
            }
        }

        private void Pick_Current()
        {
            // Ignores a missing current row or a row index beyond the list, so a grid out of step
            // with lstPending cannot index past it.
            if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.Index >= lstPending.Count) return;
            Objobwork = lstPending[dataGridView1.CurrentRow.Index];
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Pick_Current();
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Pick_Current();
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marking Enter as handled stops the grid from also moving to the next row, so the
                // row under the cursor is the one picked.
                e.Handled = true;
                Pick_Current();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
