/*
 * Adds a static boolean field to the frmGPRRESNew partial form class.
 */
using System.Windows.Forms;
using Form = System.Windows.Forms.Form;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRRESNew : Form
    {
        /// <summary>
        /// Being static, one value is shared by every instance of the form.
        /// </summary>
        private static bool dgFocusFlag = false;
    }
}
