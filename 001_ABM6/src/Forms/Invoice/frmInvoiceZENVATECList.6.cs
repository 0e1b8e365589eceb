/*
 * Adds one private static flag to the partial form class; nothing here reads or sets it.
 */
using System.Runtime.InteropServices.ComTypes;



using System.Windows.Forms;




using ObbeNix;














using System.Data.SqlClient;










namespace ABM_6.Forms.Invoice

{
    public partial class frmInvoiceZENVATECList : Form

    {



        /// <summary>
        /// Static, so every instance of this form shares one value, which starts as false.
        /// </summary>
        private static bool dgFocusFlag = false;

    }

}
