/*
 * Edits the catalogue lines of one item. Load fills both item pickers from the item list and the
 * colour picker from the colours. Picking the catalogue item loads its saved lines into the grid,
 * and Add appends a line from the link item, colour, pieces and rate with every size value at
 * zero. On save the grid rows become ItemCatalogue lines numbered from 1, and Read_Item reads the
 * whole item and puts these lines in place of the saved ones, so ItemDL.Save rewrites it as an
 * edit. ItemId holds the item whose lines are in the grid, and the picker handler compares against
 * it before reloading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The item catalogue entry (Master > Item Catalogue > Item Catalogue New): the catalogue
    /// lines of an item (item_catalogue: the item of a line, its colour, pieces, rates and the
    /// quantity of each size XS to 10XL and set). The lines are saved only with their item, so
    /// the item is read in full (its row, colours, sizes, rate slabs and lines) and saved again
    /// through ItemDL.Save with the lines of the grid. SaveFlag "New" or "Edit"; ItemId the item.
    /// </summary>
    public partial class frmItemCatalogueNew : Form
    {
        string LogMessage;
        /// <summary>
        /// Only Fill_ControlsWithData sets "Edit"; after a save, "Edit" closes the form and "New"
        /// clears it for the next item.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// 0 while the grid holds no item's lines; Fill_Lines sets it before loading.
        /// </summary>
        public long ItemId = 0;

        /// <summary>The line values after pieces and rate: grid column "Line" + name, table column "IM_" + name.</summary>
        static readonly string[] SizeColumns = { "CRate", "XS", "S", "M", "L", "XL", "2XL", "3XL", "4XL", "5XL", "6XL", "7XL", "8XL", "9XL", "10XL", "Set" };

        public frmItemCatalogueNew()
        {
            InitializeComponent();
        }

        private void frmItemCatalogueNew_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                cmbItem.Items.Clear();
                cmbLinkItem.Items.Clear();
                DataTable dt = new DataTable();
                Program.ObjItemDL.ReadAllItemNew_DataTable(ref dt, "", "I", "", 0, "", "", 0);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The same AmisysItem goes into both pickers; Value2 keeps IM_SRate1 as the
                    // default rate for a line of that item.
                    AmisysItem it = new AmisysItem(dt.Rows[i]["IM_ItemName"].ToString(), Convert.ToInt64(dt.Rows[i]["IM_ItemId"]));
                    it.Value2 = Convert.ToDouble(dt.Rows[i]["IM_SRate1"]);
                    cmbItem.Items.Add(it);
                    cmbLinkItem.Items.Add(it);
                }
                cmbColor.Items.Clear();
                Program.ObjItemDL.ReadAll_Color(ref dt, "");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    cmbColor.Items.Add(new AmisysItem(dt.Rows[i]["CM_ColorName"].ToString(), Convert.ToInt64(dt.Rows[i]["CM_Id"])));
                }
                // Clear_Controls resets SaveFlag and ItemId as well, so it runs only while the
                // form is still new.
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
            SaveFlag = "New";
            ItemId = 0;
            // With SelectedItem null, cmbItem_SelectedIndexChanged does nothing, so clearing the
            // picker loads no lines.
            cmbItem.SelectedIndex = -1;
            cmbLinkItem.SelectedIndex = -1;
            cmbColor.SelectedIndex = -1;
            txtPcs.Text = "1";
            txtRate.Text = "0";
            // Together with ItemId 0, the next pick of any item loads its lines again.
            dgvItems.Rows.Clear();
            cmbItem.Focus();
        }

        /// <summary>Shows the catalogue of item Id for editing.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            SaveFlag = "Edit";
            frmItemGroupNew.Pick(cmbItem, Id);
            // If picking the item already loaded its lines through cmbItem_SelectedIndexChanged,
            // ItemId equals Id and the lines are not read a second time.
            if (ItemId != Id)
            {
                Fill_Lines(Id);
            }
        }

        /// <summary>The catalogue lines of item Id in the grid.</summary>
        void Fill_Lines(long Id)
        {
            // Set first, so a change of picker to this same item is seen as no change.
            ItemId = Id;
            dgvItems.Rows.Clear();
            DataTable dt = new DataTable();
            Program.ObjItemDL.ReadAll_CatalogueItem(Id, ref dt);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow r = dt.Rows[i];
                // Values follow the first six grid columns in order: item id, item name, colour
                // id, colour name, pieces, rate. The size columns after them are set by name
                // below.
                int n = dgvItems.Rows.Add(r["IM_LinkItemId"], r["ItemName"], r["IM_ColorIds"], r["ColorName"], Num(r["IM_Pcs"]), Num(r["IM_Rate"]));
                for (int c = 0; c < SizeColumns.Length; c++)
                {
                    // For example, SizeColumns[1] "XS" fills grid column "LineXS" from table
                    // column "IM_XS".
                    dgvItems["Line" + SizeColumns[c], n].Value = Num(r["IM_" + SizeColumns[c]]);
                }
            }
        }

        private void cmbItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reselecting the item already shown does not reload it, so unsaved grid edits stay.
            // Picking another item replaces the grid lines without saving them.
            if (cmbItem.SelectedItem != null && ((AmisysItem)cmbItem.SelectedItem).Value != ItemId)
            {
                Fill_Lines(((AmisysItem)cmbItem.SelectedItem).Value);
            }
        }

        private void cmbLinkItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbLinkItem.SelectedItem != null)
            {
                // Only a default: the rate can be typed over before Add.
                txtRate.Text = ((AmisysItem)cmbLinkItem.SelectedItem).Value2.ToString();
            }
        }

        static double Num(object v)
        {
            double d;
            // Null and DBNull give "" through Convert.ToString, and "" or any unparsable text
            // gives 0.
            return double.TryParse(Convert.ToString(v), out d) ? d : 0;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (cmbLinkItem.SelectedItem == null)
            {
                MessageBox.Show("Please Select Item", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbLinkItem.Focus();
                return;
            }
            if (cmbColor.SelectedItem == null)
            {
                MessageBox.Show("Please Select Color", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbColor.Focus();
                return;
            }
            AmisysItem it = (AmisysItem)cmbLinkItem.SelectedItem;
            AmisysItem cl = (AmisysItem)cmbColor.SelectedItem;
            // The colour id is kept in the hidden LineColorId cell and saved as text to
            // IM_ColorIds. Blank pieces or rate become 0.
            int n = dgvItems.Rows.Add(it.Value, it.Text, cl.Value, cl.Text, Num(txtPcs.Text), Num(txtRate.Text));
            for (int c = 0; c < SizeColumns.Length; c++)
            {
                // Every size value starts at 0, so Set_DataObject always finds a number in each
                // size cell.
                dgvItems["Line" + SizeColumns[c], n].Value = 0;
            }
            // The colour stays selected so several items can be added in the same colour.
            cmbLinkItem.SelectedIndex = -1;
            txtPcs.Text = "1";
            txtRate.Text = "0";
            cmbLinkItem.Focus();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (dgvItems.CurrentRow != null)
            {
                // CurrentRow is null on an empty grid, so Remove then does nothing.
                dgvItems.Rows.Remove(dgvItems.CurrentRow);
            }
        }

        public bool Validate_Entry()
        {
            if (cmbItem.SelectedItem == null)
            {
                MessageBox.Show("Please Select Catalogue Item", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbItem.Focus();
                return false;
            }
            // The grid does not allow new rows, so Count is the number of real lines. A save with
            // no lines is refused here; an item loses all its lines only through the list's
            // Delete.
            if (dgvItems.Rows.Count == 0)
            {
                MessageBox.Show("Please Select Item", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbLinkItem.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gives obj (an item read by ItemDL.ReadItemNew) the colour, size, rate slab and catalogue
        /// rows it has, which ItemDL.Save of an edited item deletes and writes again from obj.
        /// </summary>
        public static void Read_Rows(ABM6_Item.Item obj)
        {
            long Id = obj.Id__IM_ItemId;
            DataTable dt = new DataTable();
            // Each detail list is replaced, not added to, so reading the same item twice does not
            // double its rows.
            Program.ObjItemDL.ReadAll_ColorItem(Id, ref dt, "");
            obj.ColorDetail = new List<ItemColor>();
            foreach (DataRow r in dt.Rows)
            {
                ItemColor c = new ItemColor();
                // The value goes through Num and then becomes a whole number: "12" gives 12, and a
                // blank gives 0.
                c.ColorId__IM_ColorId = Convert.ToInt64(Num(r["IM_ColorId"]));
                c.Hide__IM_Hide = r["IM_Hide"].ToString();
                obj.ColorDetail.Add(c);
            }
            dt = Program.ObjItemDL.ReadItemSizeByItemId(Id);
            obj.SizeDetail = new List<ItemSize>();
            foreach (DataRow r in dt.Rows)
            {
                ItemSize s = new ItemSize();
                s.SizeId__IM_SizeId = Convert.ToInt64(Num(r["IM_SizeId"]));
                s.Size__IM_Size = r["IM_Size"].ToString();
                s.SRate__IM_SRate = Num(r["IM_SRate"]);
                s.SRate2__IM_SRate2 = Num(r["IM_SRate2"]);
                s.PRate__IM_PRate = Num(r["IM_PRate"]);
                obj.SizeDetail.Add(s);
            }
            // The rate slab values are read from the R_ columns of dt after this call.
            Program.ObjItemDL.ReadAll_RateList(ref dt, Id);
            obj.RateListDetail = new List<RateList>();
            foreach (DataRow r in dt.Rows)
            {
                RateList rl = new RateList();
                rl.CustId__R_CustId = Convert.ToInt64(Num(r["R_CustId"]));
                rl.Rate__R_Rate = Num(r["R_Rate"]);
                rl.Grate__R_Grate = Num(r["R_Grate"]);
                rl.SizeId__R_SizeId = Convert.ToInt64(Num(r["R_SizeId"]));
                rl.Size__R_Size = r["R_Size"].ToString();
                rl.FromQty__R_FromQty = Num(r["R_FromQty"]);
                rl.ToQty__R_ToQty = Num(r["R_ToQty"]);
                rl.Extra1__R_Extra1 = r["R_Extra1"].ToString();
                rl.Extra2__R_Extra2 = r["R_Extra2"].ToString();
                rl.Extra3__R_Extra3 = r["R_Extra3"].ToString();
                obj.RateListDetail.Add(rl);
            }
            // A new table, so the catalogue lines are read into a table of their own.
            dt = new DataTable();
            Program.ObjItemDL.ReadAll_CatalogueItem(Id, ref dt);
            obj.CatalogueItems = new List<ItemCatalogue>();
            foreach (DataRow r in dt.Rows)
            {
                ItemCatalogue ic = new ItemCatalogue();
                ic.LinkItemId__IM_LinkItemId = Convert.ToInt64(Num(r["IM_LinkItemId"]));
                ic.ColorIds__IM_ColorIds = r["IM_ColorIds"].ToString();
                ic.SrNo__IM_SrNo = Convert.ToInt64(Num(r["IM_SrNo"]));
                ic.Pcs__IM_Pcs = Num(r["IM_Pcs"]);
                ic.Rate__IM_Rate = Num(r["IM_Rate"]);
                // Each value is read from this row's column "IM_" plus the size name, for example
                // "IM_2XL" for TwoXL.
                Set_Sizes(ic, c => Num(r["IM_" + c]));
                obj.CatalogueItems.Add(ic);
            }
        }

        /// <summary>The values after pieces and rate of line ic, each read by value from its column name.</summary>
        static void Set_Sizes(ItemCatalogue ic, Func<string, double> value)
        {
            ic.CRate__IM_CRate = value("CRate");
            ic.XS__IM_XS = value("XS");
            ic.S__IM_S = value("S");
            ic.M__IM_M = value("M");
            ic.L__IM_L = value("L");
            ic.XL__IM_XL = value("XL");
            ic.TwoXL__IM_2XL = value("2XL");
            ic.ThreeXL__IM_3XL = value("3XL");
            ic.FourXL__IM_4XL = value("4XL");
            ic.FiveXL__IM_5XL = value("5XL");
            ic.SixXL__IM_6XL = value("6XL");
            ic.SevenXL__IM_7XL = value("7XL");
            ic.EightXL__IM_8XL = value("8XL");
            ic.NineXL__IM_9XL = value("9XL");
            ic.TenXL__IM_10XL = value("10XL");
            ic.Set__IM_Set = value("Set");
        }

        /// <summary>Item Id read in full, to be saved through ItemDL.Save with the catalogue lines given.</summary>
        public static ABM6_Item.Item Read_Item(long Id, List<ItemCatalogue> lines)
        {
            // Reads the item row; Read_Rows then adds its colour, size, rate slab and catalogue
            // rows.
            ABM6_Item.Item obj = Program.ObjItemDL.ReadItemNew(Id, "I");
            Read_Rows(obj);
            obj.SaveFlag = "Edit";
            // Makes Save update this item's row instead of inserting a new one.
            obj.WhereCondition = "IM_ItemId = " + obj.Id__IM_ItemId;
            // Both dates are set to the current time on every save made through Read_Item.
            obj.EntryDate__IM_EntryDate = DateTime.Now;
            obj.ModifiedDate__IM_ModifiedDate = DateTime.Now;
            // Replaces the lines Read_Rows read. An empty list, as the list's Delete passes, saves
            // the item with no catalogue lines.
            obj.CatalogueItems = lines;
            return obj;
        }

        public ABM6_Item.Item Set_DataObject()
        {
            // Commits a cell that is still being edited, so its typed value is what gets read.
            dgvItems.EndEdit();
            List<ItemCatalogue> lines = new List<ItemCatalogue>();
            for (int i = 0; i < dgvItems.Rows.Count; i++)
            {
                DataGridViewRow r = dgvItems.Rows[i];
                ItemCatalogue ic = new ItemCatalogue();
                // Serial numbers follow the grid order. After removing the second of three lines,
                // the remaining two are saved as 1 and 2.
                ic.SrNo__IM_SrNo = i + 1;
                ic.LinkItemId__IM_LinkItemId = Convert.ToInt64(r.Cells["LineItemId"].Value);
                ic.ItemName = Convert.ToString(r.Cells["LineItem"].Value);
                ic.ColorIds__IM_ColorIds = Convert.ToString(r.Cells["LineColorId"].Value);
                ic.Pcs__IM_Pcs = Num(r.Cells["LinePcs"].Value);
                ic.Rate__IM_Rate = Num(r.Cells["LineRate"].Value);
                Set_Sizes(ic, c => Num(r.Cells["Line" + c].Value));
                lines.Add(ic);
            }
            // Validate_Entry has already checked that a catalogue item is selected.
            return Read_Item(((AmisysItem)cmbItem.SelectedItem).Value, lines);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Validate_Entry())
                {
                    return;
                }
                // Save returns no result that is checked here; an exception it throws is shown and
                // logged by the catch below.
                Program.ObjItemDL.Save(Set_DataObject());
                LogMessage = "Record Saved Successfully";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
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
