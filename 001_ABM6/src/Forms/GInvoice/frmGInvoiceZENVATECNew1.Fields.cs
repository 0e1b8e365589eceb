/*
 * Declares one static boolean field in this part of the invoice form class.
 */
using ObbeNix;

using System.Windows.Forms;

using ABM_6.Forms.Order;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECNew1 : Form
    {
        #region Variable
        /// <summary>
        /// Being static, this flag is shared by every open instance of the form and starts false.
        /// </summary>
        static bool dgFocusFlag = false;
        #endregion
    }
}
