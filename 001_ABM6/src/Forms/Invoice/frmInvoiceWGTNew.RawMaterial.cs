/*
 * Handles two events of the invoice form and keeps state in the shared Program.oGlobal object.
 * Closing the form clears the selected customer, item, supplier and agent ids and puts a new form
 * instance in Program.frmZInvoiceNew. Toggling the raw-material check box first calls AddColumns
 * and then either relabels grid columns and locks the item entry boxes, or unlocks them.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWGTNew : Form
    {
        private DataGridView dataGridView1;
        private TextBox txtDesign;
        private TextBox txtRate;
        private TextBox txtPcs;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private TextBox txtItemRemarks2;
        private CheckBox chkRawMaterial;

        private void txtOthersRefNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtCustRefNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void label20_Click(object sender, EventArgs e)
        {
        }

        private void frmInvoiceWGTNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Zero is written to every selected id so other code reading Program.oGlobal does not
            // see this form's selections after it closes.
            Program.oGlobal.SelectedCustomerId = 0L;
            Program.oGlobal.SelectedItemId = 0L;
            Program.oGlobal.SelectedSupplierId = 0L;
            Program.oGlobal.SelectedAgentId = 0L;
            // A closed form cannot be shown again, so the shared field gets a fresh instance for
            // the next use.
            Program.frmZInvoiceNew = new frmInvoiceWGTNew();
        }

        private void chkRawMaterial_CheckedChanged(object sender, EventArgs e)
        {
            // AddColumns runs before either branch. The indexes below need the grid to have at
            // least 29 columns.
            AddColumns();
            if (chkRawMaterial.Checked)
            {
                dataGridView1.Columns[3].HeaderText = "PurDate";
                dataGridView1.Columns[3].Width = 90;
                dataGridView1.Columns[7].HeaderText = "Supplier";
                dataGridView1.Columns[24].Visible = true;
                dataGridView1.Columns[24].Width = 90;
                dataGridView1.Columns[24].HeaderText = "P.Mtrs";
                dataGridView1.Columns[28].HeaderText = "Mtrs";
                // Renaming column 28 changes any lookup of that column by name.
                dataGridView1.Columns[28].Name = "KNY";
                // The loop does not stop at a match, so if several items match ItemGroupP, the
                // last one sets the text.
                for (int i = 0; i < cmbGroup.Items.Count; i++)
                {
                    long num = ((Weldano.AmisysItem)cmbGroup.Items[i]).Value;
                    if (num == Program.oGlobal.ItemGroupP)
                    {
                        cmbGroup.Text = cmbGroup.Items[i].ToString();
                    }
                }
                txtDesign.Enabled = false;
                txtRate.Enabled = false;
                txtItemRemarks.Enabled = false;
                txtItemRemarks2.Enabled = false;
                txtPcs.Enabled = false;
            }
            else
            {
                txtDesign.Enabled = true;
                txtRate.Enabled = true;
                txtItemRemarks.Enabled = true;
                txtItemRemarks2.Enabled = true;
                txtPcs.Enabled = true;
                // Throws if cmbGroup has no items.
                cmbGroup.Text = cmbGroup.Items[0].ToString();
            }
        }
    }
}
