/*
 * Lists jobwork returns for a date range in a read-only grid and hands single records to the entry
 * form for new or edit, or deletes them after a payment check and a confirmation. On load, the
 * pickers take the company period and the grid is filled once. Fill_GridView reads the filter from
 * the pickers, queries the shared data-layer object, and appends a total row whose id is "0".
 * Every action reads the selected id through Selected_Id, and because the total row yields 0, Edit
 * and Delete refuse it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    /// <summary>
    /// Jobwork returns (the main window's "Jobwork Return List"): the bills saved by
    /// frmJobworkPurchaseReturnNew on the company's jobwork return account, in the chosen period,
    /// read through PurchaseDL.ReadAll_JobworkReturnList. New and Edit open
    /// frmJobworkPurchaseReturnNew; Delete removes the return through Delete_JobworkReturn unless
    /// a payment refers to it (Validate_JobworkReturn_Delete).
    /// </summary>
    public partial class frmJobworkPurchaseReturnList : Form
    {
        /// <summary>
        /// Holds the text of the most recent error, built in each catch block, shown to the user
        /// and then written to the exception log.
        /// </summary>
        private String LogMessage;
        /// <summary>
        /// One data-layer instance is created with the form and reused for the list query, the
        /// delete check and the delete.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

        public frmJobworkPurchaseReturnList()
        {
            InitializeComponent();
        }

        private void frmJobworkPurchaseReturnList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The pickers must be set before Fill_GridView, because the filter is read from
                // them.
                dtpFromDate.Value = LorraTor.Company.FromDate;
                dtpToDate.Value = LorraTor.Company.ToDate;
                Fill_GridView();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The method name comes from reflection, so each handler's message names itself
                // without a literal string.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid: one row per return (hidden id, sr no, date, return no, worker,
        /// purchase invoice no, bill amount) and a last row with the total of the bill amounts.
        /// </summary>
        public void Fill_GridView()
        {
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                // Date drops the time part, so the range is compared by calendar day only.
                ObjInvoiceFilter.FromDate = dtpFromDate.Value.Date;
                ObjInvoiceFilter.ToDate = dtpToDate.Value.Date;
                // The invoice number and amount bounds are fixed values, so the pickers and the
                // return account are the only inputs that vary.
                ObjInvoiceFilter.InvoiceNo = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjInvoiceFilter.SalesId = Program.oGlobal.JobworkReturnedAcc;

                List<Purchase> LstInvoice = new List<Purchase>();
                ObjPurchaseDL.ReadAll_JobworkReturnList(ref LstInvoice, ObjInvoiceFilter, 0);

                // Clearing first stops a second Show from appending to the rows already listed.
                dataGridView1.Rows.Clear();
                double BillTotal = 0;
                for (int i = 0; i < LstInvoice.Count; i++)
                {
                    // Values are added in the designer's column order: hidden id, serial number
                    // counted from 1, date, return number, worker, purchase invoice number,
                    // amount.
                    dataGridView1.Rows.Add(LstInvoice[i].Id__IM_Id.ToString(), (i + 1).ToString(), LstInvoice[i].Date__IM_Date.ToString("dd/MM/yyyy"),
                        LstInvoice[i].InvoiceNumber__IM_InvoiceNo, LstInvoice[i].CustName, LstInvoice[i].CustRefNo__IM_CustRefNo,
                        LstInvoice[i].BillAmt__IM_BillAmt.ToString("0.00"));
                    // The total adds the unrounded amounts, so 100.5 and 49.25 give "150.50" in
                    // the total row.
                    BillTotal = BillTotal + LstInvoice[i].BillAmt__IM_BillAmt;
                }
                // The total row is added even when no return matches, so the grid always has at
                // least one row, and its id "0" marks it as unselectable.
                dataGridView1.Rows.Add("0", "", "", "", "Total", "", BillTotal.ToString("0.00"));
                // Rows.Count - 1 is the total row, because the grid does not allow users to add
                // rows.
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

        /// <summary>The id of the return on the current row, 0 for the total row or no row.</summary>
        private long Selected_Id()
        {
            if (dataGridView1.CurrentRow == null)
            {
                return 0;
            }
            // Column 0 is the hidden id column, and long.Parse throws if that cell is not numeric,
            // which the calling handler's catch then reports.
            return long.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            // The grid reloads with whatever dates the pickers now show.
            Fill_GridView();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                frmJobworkPurchaseReturnNew frm = new frmJobworkPurchaseReturnNew();
                frm.SaveFlag = "New";
                // The entry form gets the list's MDI parent and is shown modeless, so this handler
                // returns at once.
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
                // This check rejects both the total row (id 0) and the case with no current row.
                if (GvId <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // As the other lists do: the entry screen is shown first, then given the return.
                frmJobworkPurchaseReturnNew frm = new frmJobworkPurchaseReturnNew();
                // ItemId and GvId both receive the selected return's id.
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.ItemId = GvId;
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
                // The payment check runs before the confirmation, so the user is never asked to
                // confirm a delete that would be refused. A true result means the delete is
                // blocked.
                if (ObjPurchaseDL.Validate_JobworkReturn_Delete(GvId))
                {
                    MessageBox.Show("You Can Not Delete This Record. Payment Entry Exists.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (MessageBox.Show("Are You Sure To Delete This Record ?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ObjPurchaseDL.Delete_JobworkReturn(GvId);
                    // Reloading removes the deleted row and recomputes the total.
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
            // A RowIndex of -1 means the column header, which is ignored. The edit handler works
            // from CurrentRow, so double-clicking the total row shows the select-a-record message.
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
