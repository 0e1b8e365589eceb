/*
 * Merges one chosen item into another through ItemDL.MergeItem_All, either in this company or in
 * every company. Both combo boxes are filled from the same item list. The Merge button needs two
 * selections and a Yes to the confirmation. Merge then checks that the two ids differ, passes "Y"
 * or "N" for the company tick, and returns the result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Utilites
{
    /// <summary>
    /// Merges one item into another: every transaction and stock row of the first item is moved to
    /// the second (ItemDL.MergeItem_All), in this company or, ticked, in every company too.
    /// </summary>
    public partial class frmMergedItem : Form
    {
        public frmMergedItem()
        {
            InitializeComponent();
        }

        private void frmMergedItem_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            BackColor = Program.FormBackColor;
            cmbFromItem.Items.Clear();
            cmbToItem.Items.Clear();
            // When the list is null, both boxes stay empty, and Merge stops at the "select both"
            // message.
            List<ABM6_Item.Item> Lst = Program.ObjItemDL.comboItem(0, "I");
            if (Lst == null)
                return;
            for (int i = 0; i < Lst.Count; i++)
            {
                // Each box gets its own AmisysItem for the item, with the item name as the text
                // and the item id as the Value.
                cmbFromItem.Items.Add(new AmisysItem(Lst[i].Name__IM_ItemName, Lst[i].Id__IM_ItemId));
                cmbToItem.Items.Add(new AmisysItem(Lst[i].Name__IM_ItemName, Lst[i].Id__IM_ItemId));
            }
        }

        private void btnMerge_Click(object sender, EventArgs e)
        {
            // Both selections must exist before Merge casts them and reads their Value.
            if (cmbFromItem.SelectedItem == null || cmbToItem.SelectedItem == null)
            {
                MessageBox.Show("Please select both items");
                return;
            }
            if (MessageBox.Show("Merge " + cmbFromItem.Text + " into " + cmbToItem.Text + " ?", "Merge", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            Merge();
        }

        /// <summary>Merges the first chosen item into the second; 1 when done.</summary>
        public int Merge()
        {
            AmisysItem From = (AmisysItem)cmbFromItem.SelectedItem;
            AmisysItem To = (AmisysItem)cmbToItem.SelectedItem;
            // Items are compared by id rather than by text, so two items with the same name but
            // different ids can still be merged.
            if (From.Value == To.Value)
            {
                MessageBox.Show("Please select two different items");
                return 0;
            }
            int Result = Program.ObjItemDL.MergeItem_All(From.Value, To.Value, chkAllCompany.Checked ? "Y" : "N");
            // Only a result of 1 shows the success message. Any other value is returned without a
            // message.
            if (Result == 1)
                MessageBox.Show("Items Merged Successfully");
            return Result;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
