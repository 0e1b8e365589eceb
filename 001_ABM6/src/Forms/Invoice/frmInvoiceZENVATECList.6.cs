using System.Runtime.InteropServices.ComTypes;



using System.Windows.Forms;

using ABM_6.Utilities;



using ObbeNix;

using ObbeNix.Enums;

using ObbeNix.List;

using ObbeNix.List.General;

using ObbeNix.List.General.SQ;

using ObbeNix.List.IBKP;

using ObbeNix.List.IFRM;

using ObbeNix.List.Order;

using ObbeNix.List.PBKP;

using ObbeNix.List.PFRM;





using System.Data.SqlClient;



using UploadDocu;







namespace ABM_6.Forms.Invoice

{
    public partial class frmInvoiceZENVATECList : Form

    {



        /// <summary>
        /// Static, so all instances of this form share one flag; it starts false and is not reset
        /// when a form closes.
        /// </summary>
        private static bool dgFocusFlag = false;

    }

}
