using System.Windows.Forms;

namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderZENVATECNew : Form
    {
        /// <summary>
        /// Static, so the flag is shared by every open instance of this form.
        /// </summary>
    }
}
