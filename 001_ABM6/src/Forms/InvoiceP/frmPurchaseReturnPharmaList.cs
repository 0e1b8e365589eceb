/*
 * Shows the pharma purchase returns dated in a chosen period in a read-only grid, and lets the
 * user open, create or delete one. Load and Show both rebuild the grid through Fill_InviceGridView
 * from the two date pickers. Edit, Delete and a double click copy the id from the hidden IM_Id
 * column of the current row into GvId. Edit hands that id to the entry form, while Delete passes
 * it to DELETE_Function, which removes the return and lists the period again. New and Edit close
 * this list after showing the entry form in the same MDI parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.InvoiceP
{
    /// <summary>
    /// List of the pharma purchase returns (saved by frmPurchaseReturnPharmaNew in series "PR") for
    /// a period, read through PurchaseDL.ReadAll_InvoiceVatListWithSalesAcc. New opens an empty
    /// return; Edit (or a double click) opens the current row's return in frmPurchaseReturnPharmaNew
    /// (its GvId is the entry its invoice-number check leaves out);
    /// Delete removes it through PurchaseDL.DeletePurchase.
    /// </summary>
    public partial class frmPurchaseReturnPharmaList : Form
    {
        private string LogMessage;
        /// <summary>
        /// Public id of the row last picked for edit or delete; DELETE_Function reads it, so it
        /// must be set from the grid before that call.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Created with the form and used by both the listing and the delete.
        /// </summary>
        private PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

        public frmPurchaseReturnPharmaList()
        {
            InitializeComponent();
        }

        private void frmPurchaseReturnPharmaList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The picker defaults come from the company's period, so the first listing covers
                // that whole period until the user narrows it.
                dtpFrom.Value = LorraTor.Company.FromDate;
                dtpTo.Value = LorraTor.Company.ToDate;
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the returns dated within the period, one row each, the return id in the hidden
        /// column IM_Id.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                // .Date drops any time of day the pickers carry, so both bounds are sent as whole
                // days.
                ObjInvoiceFilter.FromDate = dtpFrom.Value.Date;
                ObjInvoiceFilter.ToDate = dtpTo.Value.Date;
                ObjInvoiceFilter.FilterAccType = "";
                ObjInvoiceFilter.InvoiceNo = "";
                ObjInvoiceFilter.LRNo = "";
                ObjInvoiceFilter.TransportName = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                // Limits the list to the return series; every other criterion is passed as empty
                // text or -1.
                ObjInvoiceFilter.Suffix = "PR";
                List<Purchase> lst = ObjPurchaseDL.ReadAll_InvoiceVatListWithSalesAcc(ObjInvoiceFilter);
                // The grid is cleared before the null check, so a null result leaves it empty
                // rather than showing the previous period's rows.
                dataGridView1.Rows.Clear();
                if (lst == null)
                {
                    return;
                }
                foreach (Purchase p in lst)
                {
                    // Values must follow the designer's column order, with IM_Id first; for
                    // example a bill of 1234.5 shows as "1234.50", and the date is shown as
                    // dd/MM/yyyy text.
                    dataGridView1.Rows.Add(p.Id__IM_Id, p.Date__IM_Date.ToString("dd/MM/yyyy"), p.InvoiceNumber__IM_InvoiceNo, p.CustRefNo__IM_CustRefNo, p.CustName, p.AgentName, p.BillAmt__IM_BillAmt.ToString("0.00"));
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            frmPurchaseReturnPharmaNew frmNew = new frmPurchaseReturnPharmaNew();
            frmNew.MdiParent = this.MdiParent;
            frmNew.Show();
            // The list closes once the entry form is shown, so only the entry form stays open.
            Close();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid has no current row, so the click does nothing.
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // Parsing throws on an empty id cell, and the catch then shows the error without
                // opening the entry form.
                GvId = long.Parse(dataGridView1["IM_Id", dataGridView1.CurrentRow.Index].Value.ToString());
                frmPurchaseReturnPharmaNew frmNew = new frmPurchaseReturnPharmaNew();
                frmNew.SaveFlag = "Edit";
                frmNew.GvId = GvId;
                frmNew.MdiParent = this.MdiParent;
                frmNew.Show();
                // Called after Show, so the new form's Load handler has already run before the
                // return GvId is loaded into its controls.
                frmNew.Fill_ControlsWithData(GvId);
                Close();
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
                {
                    return;
                }
                GvId = long.Parse(dataGridView1["IM_Id", dataGridView1.CurrentRow.Index].Value.ToString());
                // GvId is stored before asking, so answering No leaves it pointing at this row,
                // but nothing is deleted.
                DialogResult result = MessageBox.Show("Are you sure to delete this Record ?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    DELETE_Function();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the return in GvId with everything posted for it (the stock flags read from the
        /// return's own section) and lists the period again.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjPurchaseDL.DeletePurchase(GvId, "", "SalesPharmaPurchaseReturnNew");
                LogMessage = "Record Deleted Successfully";
                MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // Reached only when DeletePurchase returns without throwing; a failure skips both
                // the success message and the refresh, so the grid keeps its old rows.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // Reuses the Edit handler, so a double click on an empty grid also does nothing.
            btnEdit_Click(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes at once, without the confirmation the entry form asks for.
            Close();
        }
    }
}
