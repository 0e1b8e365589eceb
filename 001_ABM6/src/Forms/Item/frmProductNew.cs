/*
 * Builds a product out of other items. On load the form fills the group, unit and item combos from
 * the data layer. Add copies the chosen item, with the typed quantity and rate, into the grid, and
 * Remove drops the current row. Save runs Validate_Entry, turns the fields and grid rows into a
 * Product through Set_DataObject, and passes it to ItemDL.Save. SaveFlag, ItemId and objRead are
 * shared state: Fill_ControlsWithData sets them for editing and Clear_Controls resets them for a
 * new entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using Weldano;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The product entry (Master > Product New): an items row of flag "P" (name, group, unit,
    /// sale rate) made of items, its lines (item, quantity, rate) kept in item_transaction, saved
    /// together through ItemDL.Save. SaveFlag "New" or "Edit"; ItemId the product edited.
    /// </summary>
    public partial class frmProductNew : Form
    {
        string LogMessage;
        public string SaveFlag = "New";
        public long ItemId = 0;
        /// <summary>
        /// Holds the row read by Fill_ControlsWithData, and is null for a new entry; Set_DataObject
        /// copies its id, MacId and RecordId into an edit save.
        /// </summary>
        ABM6_Item.Item objRead;
        ProductTransactionDL ObjProductDL = new ProductTransactionDL(Program.MyCmp2, Program.oGlobal);

        public frmProductNew()
        {
            InitializeComponent();
        }

        private void frmProductNew_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                cmbGroup.Items.Clear();
                List<ItemGroup> lstGroup = Program.ObjItemDL.comboItemGrp("G", "");
                for (int i = 0; i < lstGroup.Count; i++)
                {
                    cmbGroup.Items.Add(new AmisysItem(lstGroup[i].Name__IM_ItemName, lstGroup[i].Id__IM_ItemId));
                }
                cmbUnit.Items.Clear();
                List<UnitMaster> lstUnit = Program.ObjUnitMasterDL.ReadAll();
                for (int i = 0; i < lstUnit.Count; i++)
                {
                    cmbUnit.Items.Add(new AmisysItem(lstUnit[i].UnitCode__UM_UnitCode, lstUnit[i].UnitID__UM_Id));
                }
                cmbItem.Items.Clear();
                DataTable dt = new DataTable();
                // The "I" flag, against the "P" this form uses for products, selects the rows
                // offered as product lines.
                Program.ObjItemDL.ReadAllItemNew_DataTable(ref dt, "", "I", "", 0, "", "", 0);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    AmisysItem it = new AmisysItem(dt.Rows[i]["IM_ItemName"].ToString(), Convert.ToInt64(dt.Rows[i]["IM_ItemId"]));
                    // Value2 keeps the sale rate that cmbItem_SelectedIndexChanged puts into
                    // txtRate, and Value3 the unit id that btnAdd_Click writes to the grid; a
                    // DBNull in either column makes Convert throw into the catch, leaving the
                    // combo partly filled.
                    it.Value2 = Convert.ToDouble(dt.Rows[i]["IM_SRate1"]);
                    it.Value3 = Convert.ToDouble(dt.Rows[i]["IM_UnitId"]);
                    cmbItem.Items.Add(it);
                }
                // In Edit mode nothing is cleared, so the values set through Fill_ControlsWithData
                // stay on screen.
                if (SaveFlag == "New")
                {
                    Clear_Controls();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_Controls()
        {
            // Back to New with id 0, so the next save inserts and the duplicate-name check carries
            // no product id.
            SaveFlag = "New";
            ItemId = 0;
            objRead = null;
            txtName.Text = "";
            txtSRate.Text = "0";
            cmbGroup.SelectedIndex = -1;
            // Defaults to the first unit, or to no selection when there are no units.
            cmbUnit.SelectedIndex = cmbUnit.Items.Count > 0 ? 0 : -1;
            cmbItem.SelectedIndex = -1;
            txtQty.Text = "1";
            txtRate.Text = "0";
            dgvItems.Rows.Clear();
            txtName.Focus();
        }

        /// <summary>Shows product Id with its lines for editing.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            objRead = Program.ObjItemDL.ReadItemNew(Id, "P");
            SaveFlag = "Edit";
            ItemId = Id;
            txtName.Text = objRead.Name__IM_ItemName;
            txtSRate.Text = objRead.SaleRate1__IM_SRate1.ToString();
            // Group and unit are chosen by their stored ids rather than by text.
            frmItemGroupNew.Pick(cmbGroup, objRead.GroupNo__IM_GrpNo);
            frmItemGroupNew.Pick(cmbUnit, objRead.UnitId__IM_UnitId);
            dgvItems.Rows.Clear();
            List<ProductTransaction> lstLine = ObjProductDL.ReadAll(Id);
            for (int i = 0; i < lstLine.Count; i++)
            {
                // Cells go in the same order btnAdd_Click uses (id, name, quantity, rate, unit),
                // which is the order Set_DataObject reads back by column name.
                dgvItems.Rows.Add(lstLine[i].Id__IM_ItemId, lstLine[i].ItemName, lstLine[i].Qty__IM_Qty, lstLine[i].Rate__IM_Rate, lstLine[i].UnitId__IM_UnitId);
            }
        }

        /// <summary>
        /// Text that does not parse counts as 0, e.g. "" or "abc" give 0 and "12.5" gives 12.5, so
        /// a blank quantity adds a line of quantity 0 instead of failing.
        /// </summary>
        static double Amount(TextBox t)
        {
            double d;
            return double.TryParse(t.Text, out d) ? d : 0;
        }

        private void cmbItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting SelectedIndex to -1 in Clear_Controls and btnAdd_Click also raises this
            // event with no selection, which the null check skips.
            if (cmbItem.SelectedItem != null)
            {
                txtRate.Text = ((AmisysItem)cmbItem.SelectedItem).Value2.ToString();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (cmbItem.SelectedItem == null)
            {
                MessageBox.Show("Please Select Item", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbItem.Focus();
                return;
            }
            AmisysItem it = (AmisysItem)cmbItem.SelectedItem;
            // No check is made for an item already in the grid, so adding it twice gives two
            // separate lines.
            dgvItems.Rows.Add(it.Value, it.Text, Amount(txtQty), Amount(txtRate), it.Value3);
            // Resets the entry fields so the next line starts from no item, quantity 1 and rate 0.
            cmbItem.SelectedIndex = -1;
            txtQty.Text = "1";
            txtRate.Text = "0";
            cmbItem.Focus();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (dgvItems.CurrentRow != null)
            {
                dgvItems.Rows.Remove(dgvItems.CurrentRow);
            }
        }

        public bool Validate_Entry()
        {
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("Please Enter Product Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return false;
            }
            if (cmbGroup.SelectedItem == null)
            {
                MessageBox.Show("Please Select Group", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbGroup.Focus();
                return false;
            }
            if (cmbUnit.SelectedItem == null)
            {
                MessageBox.Show("Please Select Unit", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbUnit.Focus();
                return false;
            }
            if (dgvItems.Rows.Count == 0)
            {
                MessageBox.Show("Please Select Item", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbItem.Focus();
                return false;
            }
            // Runs after the local checks because it queries the data layer; ItemId is 0 for a new
            // entry and the edited product's id otherwise.
            if (Program.ObjItemDL.IsDuplicate_ItemName(txtName.Text.Trim(), ItemId, "P"))
            {
                MessageBox.Show("Product Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return false;
            }
            return true;
        }

        public Product Set_DataObject()
        {
            Product obj = new Product();
            obj.SaveFlag = SaveFlag;
            // Without a read record, even in Edit mode, no id, MacId, RecordId or WhereCondition
            // is sent.
            if (SaveFlag == "Edit" && objRead != null)
            {
                obj.Id__IM_ItemId = objRead.Id__IM_ItemId;
                obj.MacId__IM_MacId = objRead.MacId__IM_MacId;
                obj.RecordId__IM_RecId = objRead.RecordId__IM_RecId;
                // Built from the numeric id, e.g. id 42 gives "IM_ItemId = 42".
                obj.WhereCondition = "IM_ItemId = " + obj.Id__IM_ItemId;
            }
            obj.Name__IM_ItemName = txtName.Text.Trim();
            obj.DisplayName__IM_ItemAlias = txtName.Text.Trim();
            // These casts rely on Validate_Entry having confirmed that a group and a unit are
            // selected.
            obj.GroupNo__IM_GrpNo = (int)((AmisysItem)cmbGroup.SelectedItem).Value;
            obj.UnitId__IM_UnitId = ((AmisysItem)cmbUnit.SelectedItem).Value;
            obj.SaleRate1__IM_SRate1 = Amount(txtSRate);
            obj.UserId__IM_UserId = Program.UserId;
            obj.Year__IM_Year = Program.CurrentYear;
            // Both dates take the current time on every save, edits included.
            obj.EntryDate__IM_EntryDate = DateTime.Now;
            obj.ModifiedDate__IM_ModifiedDate = DateTime.Now;
            for (int i = 0; i < dgvItems.Rows.Count; i++)
            {
                DataGridViewRow r = dgvItems.Rows[i];
                ProductTransaction line = new ProductTransaction();
                // Lines are numbered from 1 in grid order, e.g. three rows get 1, 2 and 3, so
                // removing a row renumbers the rows after it on the next save.
                line.SrNo__IM_SrNo = i + 1;
                line.Id__IM_ItemId = Convert.ToInt64(r.Cells["LineItemId"].Value);
                line.ItemName = Convert.ToString(r.Cells["LineItem"].Value);
                line.Qty__IM_Qty = Convert.ToDouble(r.Cells["LineQty"].Value);
                line.Rate__IM_Rate = Convert.ToDouble(r.Cells["LineRate"].Value);
                line.UnitId__IM_UnitId = Convert.ToDouble(r.Cells["LineUnitId"].Value);
                line.Remarks__IM_Remarks = "";
                obj.ProductDetail.Add(line);
            }
            return obj;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Validate_Entry())
                {
                    return;
                }
                // The product and its lines go to the data layer in one call; if it throws, the
                // catch reports the error and the form keeps its entries.
                Program.ObjItemDL.Save(Set_DataObject());
                LogMessage = "Record Saved Successfully";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // SaveFlag must be read before Clear_Controls, which resets it to "New": an edit
                // closes the form, while a new entry clears it for the next product.
                if (SaveFlag == "Edit")
                {
                    Close();
                }
                else
                {
                    Clear_Controls();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
