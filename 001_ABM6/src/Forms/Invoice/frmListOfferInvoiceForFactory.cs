/*
 * Reuses the factory export invoice list screen, overriding only the query behind it and the form
 * it opens.
 */
using System.Collections.Generic;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// List of the factory's offer invoices: the export invoice list's screen over
    /// InvoiceDL.ReadAll_OfferInvoiceListForFactory, whose New and Edit open
    /// frmNewOfferInvoiceForFactory.
    /// </summary>
    public class frmListOfferInvoiceForFactory : frmListExportInvoiceForFactory
    {
        public frmListOfferInvoiceForFactory()
        {
            this.Name = "frmListOfferInvoiceForFactory";
            this.Text = "Offer Invoice List";
        }

        protected override List<ABM6_Invoice.Defination.Invoice> ReadList(InvoiceFilter ObjInvoiceFilter)
        {
            return Program.ObjInvoiceDL.ReadAll_OfferInvoiceListForFactory(ObjInvoiceFilter);
        }

        protected override void Open_New(long Id)
        {
            frmNewOfferInvoiceForFactory frm = new frmNewOfferInvoiceForFactory();
            frm.MdiParent = this.MdiParent;
            // An id of zero or less opens a blank new invoice, leaving SaveFlag and GvId at the
            // form's defaults.
            if (Id > 0)
            {
                frm.SaveFlag = "Edit";
                frm.GvId = Id;
            }
            frm.Show();
            if (Id > 0)
            {
                // The invoice is loaded only after Show, so the form's Load event has already run
                // when its controls are filled.
                frm.Fill_ControlsWithData(Id);
            }
        }
    }
}
