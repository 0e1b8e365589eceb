/*
 * Shows the invoices of a chosen period in a grid and sends the user on to the pharma invoice
 * form, or deletes the selected invoice. Loading applies the theme and user rights, sets the
 * period from the company dates and fills the grid. The Show button fills it again. Edit and
 * Delete copy the current row's IM_Id into GvId, and DELETE_Function then works on GvId. Every
 * handler sends its exceptions to ShowError, which shows the message and logs it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// List of the pharma sales invoices (no series suffix, saved by frmInvoicePharmaNew) for a
    /// period, read through InvoiceDL.ReadAll_InvoiceVatListWithSalesAcc; laid out as its twin
    /// frmSalesReturnPharmaList. New opens an empty invoice; Edit (or a double click) opens the
    /// current row's invoice in frmInvoicePharmaNew; Delete removes it through
    /// InvoiceDL.DeleteInvoice, as the VAT invoice list does.
    /// </summary>
    public partial class frmInvoicePharmaList : Form
    {
        /// <summary>
        /// Holds the last message text, so the same string goes both to the dialog and to the log.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Id of the invoice being edited or deleted, taken from the grid's current row.
        /// </summary>
        public long GvId;

        public frmInvoicePharmaList()
        {
            InitializeComponent();
        }

        private void frmInvoicePharmaList_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The pickers are set before the first fill, so the opening list covers the
                // company's dates.
                dtpFrom.Value = LorraTor.Company.FromDate;
                dtpTo.Value = LorraTor.Company.ToDate;
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>Lists the invoices dated within the period, the invoice id in hidden column IM_Id.</summary>
        public void Fill_InviceGridView()
        {
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                // Date drops the time part, so the filter runs from whole day to whole day.
                ObjInvoiceFilter.FromDate = dtpFrom.Value.Date;
                ObjInvoiceFilter.ToDate = dtpTo.Value.Date;
                ObjInvoiceFilter.FilterAccType = "";
                ObjInvoiceFilter.InvoiceNo = "";
                ObjInvoiceFilter.LRNo = "";
                ObjInvoiceFilter.TransportName = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjInvoiceFilter.Suffix = "";
                List<ABM6_Invoice.Defination.Invoice> lst = Program.ObjInvoiceDL.ReadAll_InvoiceVatListWithSalesAcc(ObjInvoiceFilter);
                // The rows are cleared before the null check, so a null result leaves the grid
                // empty instead of keeping the earlier period's rows.
                dataGridView1.Rows.Clear();
                if (lst == null)
                {
                    return;
                }
                foreach (ABM6_Invoice.Defination.Invoice p in lst)
                {
                    // The values must follow the grid's column order, with the id first. The date
                    // is shown as dd/MM/yyyy, and the amount always has two decimals, so 1234.5
                    // shows as 1234.50.
                    dataGridView1.Rows.Add(p.Id__IM_Id, p.Date__IM_Date.ToString("dd/MM/yyyy"), p.InvoiceNumber__IM_InvoiceNo, p.OrderNo__IM_OrderNo, p.CustName, p.AgentName, p.BillAmt__IM_BillAmt.ToString("0.00"));
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            frmInvoicePharmaNew frmNew = new frmInvoicePharmaNew();
            frmNew.MdiParent = this.MdiParent;
            frmNew.Show();
            // The new form belongs to this form's MDI parent, not to this list, so closing the
            // list leaves it open.
            Close();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // An empty or non-numeric IM_Id cell throws here, and ShowError reports it before
                // any form opens.
                GvId = long.Parse(dataGridView1["IM_Id", dataGridView1.CurrentRow.Index].Value.ToString());
                frmInvoicePharmaNew frmNew = new frmInvoicePharmaNew();
                frmNew.SaveFlag = "Edit";
                frmNew.GvId = GvId;
                frmNew.MdiParent = this.MdiParent;
                frmNew.Show();
                // The invoice is loaded into the form only after SaveFlag and GvId are set on it
                // and it has been shown.
                frmNew.Fill_ControlsWithData(GvId);
                Close();
            }
            catch (Exception ex)
            {
                ShowError(ex);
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
                // GvId is set before the user confirms, so answering No still leaves it changed,
                // though nothing is deleted.
                GvId = long.Parse(dataGridView1["IM_Id", dataGridView1.CurrentRow.Index].Value.ToString());
                if (MessageBox.Show("Are you sure to delete this Record ?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DELETE_Function();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>Deletes the invoice in GvId with what was posted for it and lists the period again.</summary>
        public void DELETE_Function()
        {
            try
            {
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully";
                MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The log line is written only after the user dismisses the dialog, and it adds
                // the deleted id.
                Program.oGlobal.objLog.WriteLog(LogMessage + " : " + GvId);
                // The grid is filled again for the period currently in the pickers, so the deleted
                // row disappears.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // A double click runs the Edit handler, including its check for no current row.
            btnEdit_Click(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ShowError(Exception ex)
        {
            // The message reads "Err ~ <form name> ~  <message> Source : <source>".
            LogMessage = "Err ~ " + this.Name + " ~  " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }
}
