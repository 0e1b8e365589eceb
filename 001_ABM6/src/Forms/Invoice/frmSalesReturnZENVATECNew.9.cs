using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using ABMControlLibrary;
using ABM_6.Forms.Main_Form;
using System.Data.Common;
using ABM_6.CommonFunctions;
using Weldano.Account;
using ABM_6.DBClasses;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZENVATECNew : Form
    {
        /// <summary>
        /// Static, so all open instances of this form share one value.
        /// </summary>
        private static bool dgFocusFlag = false;
    }
}
