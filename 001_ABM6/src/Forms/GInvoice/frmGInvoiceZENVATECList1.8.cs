/*
 * Declares part of a form with one static flag.
 */
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECList1 : Form
    {
        /// <summary>
        /// Static, so all instances share one value.
        /// </summary>
        private static bool dgFocusFlag = false;
    }
}
