using System.Windows.Forms;

namespace ABM_6.Forms.Account
{
    public partial class frmSupplierANew : Form
    {
        private string LogMessage;
        /// <summary>
        /// The id of the supplier being edited, given by the list that opens the form; 0 for a
        /// new one. It is the id saved on edit and the one the duplicate checks leave out.
        /// </summary>
        public long SupplierId = 0;
    }
}
