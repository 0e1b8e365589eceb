/*
 * Two combo box selection handlers rebuild the invoice grid through Fill_InviceGridView, but only
 * while FilterFlag equals "T"; with any other value, changing either selection leaves the grid
 * unchanged.
 */
using System;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using ABM6_Reports;


namespace ABM_6.Forms.Transaction
{
    public partial class frmLREntryList : Form
    {
        private void cmbpodReceived_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Uses the same guard as the POD handler, so both filters share one refresh path and one
        /// gating flag.
        /// </summary>
        private void cmbDelieveryStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
    }
}
