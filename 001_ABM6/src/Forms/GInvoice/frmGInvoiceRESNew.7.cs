/*
 * Adds one static flag to the partial form class.
 */
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRESNew : Form
    {

        /// <summary>
        /// Static, so all form instances share one value; starts false.
        /// </summary>
        static bool dgFocusFlag = false;
    }
}
