/*
 * Loading the form applies the theme and user rights, seeds the date pickers from the company
 * period and fills the grid, and Show repeats that fill. FillGV builds a filter from the controls
 * with Get_Filter, hands it to the virtual ReadList, binds the result to the grid and sums the
 * bill amounts into the total box. New and Edit both go through the virtual Open_New, so a
 * subclass can change the list source and the entry screen by overriding ReadList and Open_New.
 * Errors in load, fill and edit are shown in a message box and written to the exception log
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// List of the factory's export invoices (InvoiceDL.ReadAll_ExportInvoiceListForFactory) for a
    /// period, an invoice type (prefix) and an invoice number; New and Edit open
    /// frmNewExportInvoiceForFactory. frmListOfferInvoiceForFactory is the same list over the
    /// offer invoices.
    /// </summary>
    public partial class frmListExportInvoiceForFactory : Form
    {
        /// <summary>
        /// Id of the row last opened for editing, set by btnEdit_Click.
        /// </summary>
        public long GvId;
        /// <summary>
        /// The list last read and bound to the grid; each successful fill replaces it.
        /// </summary>
        public List<ABM6_Invoice.Defination.Invoice> InvoiceList;
        /// <summary>
        /// Text of the last caught error, built by each catch block.
        /// </summary>
        protected string LogMessage;

        public frmListExportInvoiceForFactory()
        {
            InitializeComponent();
        }

        private void frmListExportInvoiceForFactory_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The pickers are set before FillGV because Get_Filter reads them.
                dtpFromDate.Value = LorraTor.Company.FromDate;
                dtpToDate.Value = LorraTor.Company.ToDate;
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>The filter of the list: period, prefix and number; no account, amount or other bound.</summary>
        public InvoiceFilter Get_Filter()
        {
            InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
            ObjInvoiceFilter.FromDate = dtpFromDate.Value.Date;
            ObjInvoiceFilter.ToDate = dtpToDate.Value.Date;
            ObjInvoiceFilter.FilterAccType = "Customer";
            ObjInvoiceFilter.CustId = 0;
            // Trimming turns an entry such as " E " into "E", so stray spaces do not change the
            // match.
            ObjInvoiceFilter.InvType = txtPrefix.Text.Trim();
            ObjInvoiceFilter.InvoiceNo = txtInvNo.Text.Trim();
            ObjInvoiceFilter.LRNo = "";
            ObjInvoiceFilter.TransportName = "";
            ObjInvoiceFilter.AmountFrom = -1;
            ObjInvoiceFilter.AmountTo = -1;
            ObjInvoiceFilter.CashCredit = "";
            ObjInvoiceFilter.City = "";
            return ObjInvoiceFilter;
        }

        /// <summary>
        /// Override point: a subclass returns another list for the same filter.
        /// </summary>
        protected virtual List<ABM6_Invoice.Defination.Invoice> ReadList(InvoiceFilter ObjInvoiceFilter)
        {
            return Program.ObjInvoiceDL.ReadAll_ExportInvoiceListForFactory(ObjInvoiceFilter);
        }

        /// <summary>Opens the entry screen of this list: a new invoice (Id 0) or invoice Id for editing.</summary>
        protected virtual void Open_New(long Id)
        {
            frmNewExportInvoiceForFactory frm = new frmNewExportInvoiceForFactory();
            frm.MdiParent = this.MdiParent;
            // Edit mode and the Id are set before Show and the data is filled after it; Id 0 skips
            // both, so the screen opens as a new entry.
            if (Id > 0)
            {
                frm.SaveFlag = "Edit";
                frm.GvId = Id;
            }
            frm.Show();
            if (Id > 0)
            {
                frm.Fill_ControlsWithData(Id);
            }
        }

        public void FillGV()
        {
            try
            {
                InvoiceList = ReadList(Get_Filter());
                // A null list returns early, leaving the previous rows and total on screen.
                if (InvoiceList == null)
                {
                    return;
                }
                dataGridView1.DataSource = InvoiceList;
                // Bills of 100.5 and 49.25 give 149.75, shown as "149.75"; an empty list shows
                // "0.00".
                double Total = 0;
                foreach (ABM6_Invoice.Defination.Invoice Inv in InvoiceList)
                {
                    Total += Inv.BillAmt__IM_BillAmt;
                }
                txtTotal.Text = Total.ToString("0.00");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            FillGV();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            Open_New(0);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid has no current row, so Edit does nothing.
                if (dataGridView1.CurrentRow == null) { return; }
                // The Id comes from the hidden IM_Id column; an empty or non-numeric cell throws
                // and ends in the catch below.
                GvId = long.Parse(dataGridView1["IM_Id", dataGridView1.CurrentRow.Index].Value.ToString());
                Open_New(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
