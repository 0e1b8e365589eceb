/*
 * Keeps the LR date in step with the order date, and on close clears the shared selection ids and
 * stores a fresh form.
 */
using System;
using System.Windows.Forms;
using System.Data.Sql;
using ExpandableGridView;
using MySql.Data.MySqlClient;
using MySql.Data;

namespace ABM_6.Forms.Order
{
    public partial class frmNewOrder : Form
    {

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // Each order date change overwrites any LR date set by hand.
            dtpLrDate.Value = dtpDate.Value;
        }

        private void frmNewOrder_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Puts a new, unshown instance in the global slot in place of the closed form.
            Program.frmZOrderSalesNew = new frmNewOrder();
        }
    }
}
