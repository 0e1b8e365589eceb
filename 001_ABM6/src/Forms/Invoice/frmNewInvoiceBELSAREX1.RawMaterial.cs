/*
 * Sets up the raw-material mode of the invoice entry form and resets shared selection state when
 * the form closes. Ticking the raw-material box rebuilds the grid columns, relabels several of
 * them, picks the matching item group and locks the item text boxes; unticking unlocks them and
 * resets the group.
 */
using System;
using System.Windows.Forms;
using Weldano;
using System.IO.Ports;
using System.Diagnostics.Eventing.Reader;
using System.Reflection.Emit;
using ExpandableGridView;
using SyncModels;
using Microsoft.Office.Interop.Excel;


namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceBELSAREX1 : Form
    {
        private void label15_Click(object sender, EventArgs e)
        {

        }

        private void txtOthersRefNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtCustRefNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void label20_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections and puts a new form in
        /// Program.frmZInvoiceNew, so later use of that field gets a fresh form rather than this
        /// closed one.
        /// </summary>
        private void frmNewInvoiceBELSAREX1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmNewInvoiceBELSAREX1();
        }

        private void chkRawMaterial_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both check and uncheck; the fixed indexes 3, 7, 24 and 28 below assume the
            // grid has at least 29 columns after this call, or the indexer throws
            // ArgumentOutOfRangeException.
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
                // Renaming column 28 means code that finds this column by name must use "KNY"
                // while raw-material mode is on.
                dataGridView1.Columns[28].Name = "KNY";
                

                // Sets the group by text, not by index; with no match the text stays as it was,
                // and with several matches the last one wins.
                for (int c = 0; c < cmbGroup.Items.Count; c++)
                {
                    long itemId = ((AmisysItem)cmbGroup.Items[c]).Value;

                    if (itemId == Program.oGlobal.ItemGroupP)
                    {
                        cmbGroup.Text = cmbGroup.Items[c].ToString();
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
                // Throws if the group list is empty.
                cmbGroup.Text = cmbGroup.Items[0].ToString();
            }
        }
    }
}
