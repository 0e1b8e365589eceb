using System;
using System.Collections.Generic;
using System.Data;
using ABM6_Item;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The item catalogue list (Master > Item Catalogue > Item Catalogue List): the items that
    /// have catalogue lines (ItemDL.ReadAll_CatalogueItem), each with its number of lines and
    /// pieces, opened in the catalogue entry; Delete saves the item again without its lines.
    /// </summary>
    public class frmItemCatalogueList : frmItemMasterList
    {
        public frmItemCatalogueList()
        {
            Text = "Item Catalogue List";
            Col1.HeaderText = "Group";
            Col2.HeaderText = "Lines";
            Col3.HeaderText = "Pcs";
        }

        protected override List<object[]> Read_Rows(string Name)
        {
            List<object[]> lstRows = new List<object[]>();
            DataTable dtLines = new DataTable();
            Program.ObjItemDL.ReadAll_CatalogueItem(0, ref dtLines);
            DataTable dt = new DataTable();
            Program.ObjItemDL.ReadAllItemNew_DataTable(ref dt, Name, "I", "", 0, "", "", 0);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow r = dt.Rows[i];
                DataRow[] lines = dtLines.Select("IM_ItemId = " + r["IM_ItemId"]);
                if (lines.Length > 0)
                {
                    lstRows.Add(new object[] { r["IM_ItemId"], r["IM_ItemName"], r["IM_ItemAlias"], r["GroupName"], lines.Length, dtLines.Compute("sum(IM_Pcs)", "IM_ItemId = " + r["IM_ItemId"]) });
                }
            }
            return lstRows;
        }

        protected override void Open_Entry(long Id, string SaveFlag)
        {
            frmItemCatalogueNew frm = new frmItemCatalogueNew();
            frm.MdiParent = MdiParent;
            frm.Show();
            if (Id > 0)
            {
                frm.Fill_ControlsWithData(Id);
            }
        }

        protected override bool Delete_Record(long Id)
        {
            Program.ObjItemDL.Save(frmItemCatalogueNew.Read_Item(Id, new List<ItemCatalogue>()));
            return true;
        }
    }
}
