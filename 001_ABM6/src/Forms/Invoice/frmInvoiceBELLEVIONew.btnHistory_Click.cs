/*
 * Opens a modal window for the selected customer and item, passing their ids and texts, then
 * disposes it.
 */
using System;
using System.Windows.Forms;
using ABM_6.Reports.FinalAccounts;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceBELLEVIONew : Form
    {
        private void btnHistory_Click(object sender, EventArgs e)
        {
            frmCustomerWiseItemsBELLEVIO objFrm = new frmCustomerWiseItemsBELLEVIO
            {
                CustId = alstcustomerNew.SelId,
                ItemId = alstItem.SelId,
                CustName = alstcustomerNew.SelText,
                ItemName = alstItem.SelText
            };
            objFrm.ShowDialog();
            // A form shown with ShowDialog is not disposed on close, so this releases it.
            objFrm.Dispose();
        }
    }
}
