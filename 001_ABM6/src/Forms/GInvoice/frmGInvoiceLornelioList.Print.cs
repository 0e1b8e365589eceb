// btnPrintNew_Click of the Lornelio GST list, which the grid's Print menu names and no piece holds:
// as its built twin frmListInvoiceVAT has it (btnPrint_Click of this list prints what the print list names).
using System;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioList
    {
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            btnPrint_Click(sender, e);
        }
    }
}
