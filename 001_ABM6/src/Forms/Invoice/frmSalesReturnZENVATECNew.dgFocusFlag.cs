/*
 * Adds one boolean flag, starting false, to this partial form class.
 */
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Data.Common;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZENVATECNew : Form
    {
        /// <summary>
        /// Static, so every open instance of this form shares one value.
        /// </summary>
        private static bool dgFocusFlag = false;
    }
}
