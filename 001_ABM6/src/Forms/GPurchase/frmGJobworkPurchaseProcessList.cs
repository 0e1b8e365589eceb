/*
 * Loading the form sets the date pickers to the company period and fills the grid, and Show
 * reloads it for whatever dates are picked. Edit and Delete both take the bill id from the hidden
 * first column through Selected_Id, and the total row carries id 0, so both refuse it.
 * Double-clicking a row goes through the Edit handler. After a confirmed delete the grid is
 * rebuilt, so the rows and the total match the data again.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using Weldano;

namespace ABM_6.Forms.GPurchase
{
    /// <summary>
    /// GST jobwork purchase (process) bills: the purchase bills on the GST jobwork purchase account
    /// in the chosen period. New and Edit open frmGJobworkPurchaseProcessNew with this list's
    /// Suffix; Delete removes the bill as a process bill (its process challans are set pending
    /// again).
    /// </summary>
    public partial class frmGJobworkPurchaseProcessList : Form
    {
        /// <summary>
        /// Shared by every catch block: holds the text of the last error, which is shown and then
        /// logged.
        /// </summary>
        private String LogMessage;
        /// <summary>
        /// Set by whoever opens this list and passed unchanged to every entry form opened from it;
        /// empty unless the opener sets it.
        /// </summary>
        public String Suffix = "";
        /// <summary>
        /// One data-layer object serves both loading and deleting; it reads Program.MyCmp2 and
        /// Program.oGlobal when the form is constructed, before Load runs.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

        public frmGJobworkPurchaseProcessList()
        {
            InitializeComponent();
        }

        private void frmGJobworkPurchaseProcessList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The dates are set before the first fill so the first list covers the company
                // period; no ValueChanged handler is wired, so changing a date alone does not
                // reload.
                dtpFromDate.Value = LorraTor.Company.FromDate;
                dtpToDate.Value = LorraTor.Company.ToDate;
                Fill_GridView();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid: one row per bill (hidden id, sr no, date, invoice no, worker, supplier
        /// bill no, bill amount) and a last row with the total of the bill amounts.
        /// </summary>
        public void Fill_GridView()
        {
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                // Date drops the time part, so the filter gets whole days whatever time the
                // pickers hold.
                ObjInvoiceFilter.FromDate = dtpFromDate.Value.Date;
                ObjInvoiceFilter.ToDate = dtpToDate.Value.Date;
                ObjInvoiceFilter.InvoiceNo = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjInvoiceFilter.SalesId = Program.oGlobal.GSTJobPurchaseAcc;

                DataTable dt = new DataTable();
                ObjPurchaseDL.ReadAll_GSTJobworkList_DataTable(ref dt, ObjInvoiceFilter);

                // Clearing first keeps repeated Show clicks from stacking rows or total rows.
                dataGridView1.Rows.Clear();
                double BillTotal = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A bill amount or date that does not parse jumps to the catch block, leaving
                    // the rows added so far and no total row.
                    double BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    // Values go in the designer's column order; Sr No counts from 1, and the date
                    // is reformatted to dd/MM/yyyy like the pickers.
                    dataGridView1.Rows.Add(dt.Rows[i]["IM_Id"].ToString(), (i + 1).ToString(), Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString()).ToString("dd/MM/yyyy"),
                        dt.Rows[i]["IM_InvoiceNo"].ToString(), dt.Rows[i]["CustName"].ToString(), dt.Rows[i]["IM_CustRefNo"].ToString(), BillAmt.ToString("0.00"));
                    // The total adds the unrounded amounts: three bills of 0.333 each show 0.33,
                    // yet the total shows 1.00.
                    BillTotal = BillTotal + BillAmt;
                }
                // Id "0" marks the total row, so Selected_Id returns 0 for it and Edit and Delete
                // refuse it.
                dataGridView1.Rows.Add("0", "", "", "", "Total", "", BillTotal.ToString("0.00"));
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>The id of the bill on the current row, 0 for the total row or no row.</summary>
        private long Selected_Id()
        {
            // CurrentRow is null when the grid has no rows, which happens when a load fails before
            // the total row is added.
            if (dataGridView1.CurrentRow == null)
            {
                return 0;
            }
            // Column 0 is the hidden id column; a value that does not parse throws here and is
            // caught by the calling handler.
            return long.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            Fill_GridView();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                frmGJobworkPurchaseProcessNew frm = new frmGJobworkPurchaseProcessNew();
                frm.Suffix = Suffix;
                frm.SaveFlag = "New";
                frm.MdiParent = this.MdiParent;
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                long GvId = Selected_Id();
                // Zero or less covers both the total row and no current row.
                if (GvId <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // As the other lists do: the entry screen is shown first, then given the bill.
                frmGJobworkPurchaseProcessNew frm = new frmGJobworkPurchaseProcessNew();
                frm.Suffix = Suffix;
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.GvId = GvId;
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                long GvId = Selected_Id();
                if (GvId <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Only Yes deletes; No leaves both the bill and the grid untouched.
                if (MessageBox.Show("Are You Sure To Delete This Record ?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ObjPurchaseDL.DeleteJobwork_GST(GvId, "Process", "PurchasejobworkNew");
                    Fill_GridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click has RowIndex -1 and is ignored; the Edit handler then reads
            // CurrentRow rather than this index, so double-clicking the total row shows the select
            // message.
            if (e.RowIndex >= 0)
            {
                btnEdit_Click(sender, e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
