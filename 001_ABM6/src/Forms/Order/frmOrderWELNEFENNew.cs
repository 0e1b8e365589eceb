/*
 * Holds the form's own state beside its designer controls: one private string and public numeric
 * fields that start at zero.
 */
using System.Windows.Forms;
using ObbeNix;
using ABM_6.Forms;


namespace ABM_6.Forms.Order
{
    public partial class frmOrderWELNEFENNew : Form
    {

        #region Fields

        private string LogMessage = "";

        public int ItemTranId = 0;

        public int Introw = 0;
        public long GvId, ItemId, GroupId;
        public int Cid;
        public long GvEditId = 0;

        #endregion
    }
}
