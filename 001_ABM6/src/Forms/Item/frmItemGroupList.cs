using System.Collections.Generic;
using ABM6_Item;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The item group list (Master > ItemGroup > ItemGroup List): the groups read through
    /// ItemDL.comboItemGrp, each opened in the group entry, deleted through ItemDL.Delete unless
    /// Validate_ItemBeforeDelete finds it used. The sub group list is this list over flag "SG".
    /// </summary>
    public class frmItemGroupList : frmItemMasterList
    {
        public frmItemGroupList()
        {
            Text = "Item Group List";
            Col1.HeaderText = "Under Group";
        }

        /// <summary>The IM_Flag of the records listed.</summary>
        protected virtual string Flag
        {
            get { return "G"; }
        }

        protected virtual frmItemGroupNew New_Entry()
        {
            return new frmItemGroupNew();
        }

        protected override List<object[]> Read_Rows(string Name)
        {
            List<object[]> lstRows = new List<object[]>();
            List<ItemGroup> lstGroup = Program.ObjItemDL.comboItemGrp(Flag, "");
            for (int i = 0; i < lstGroup.Count; i++)
            {
                if (!lstGroup[i].Name__IM_ItemName.ToUpper().StartsWith(Name.ToUpper()))
                {
                    continue;
                }
                ItemGroup obj = Program.ObjItemDL.Read(lstGroup[i].Id__IM_ItemId, Flag);
                string strGroup = obj.GroupNo__IM_GrpNo == 0 ? "" : Program.ObjItemDL.GetItemName(obj.GroupNo__IM_GrpNo);
                lstRows.Add(new object[] { obj.Id__IM_ItemId, obj.Name__IM_ItemName, obj.DisplayName__IM_ItemAlias, strGroup, obj.ItemDesc__IM_ItemDesc, obj.Code__IM_ItemCode });
            }
            return lstRows;
        }

        protected override void Open_Entry(long Id, string SaveFlag)
        {
            frmItemGroupNew frm = New_Entry();
            frm.MdiParent = MdiParent;
            frm.Show();
            if (Id > 0)
            {
                frm.Fill_ControlsWithData(Id);
            }
        }

        protected override bool Delete_Record(long Id)
        {
            if (Program.ObjItemDL.Validate_ItemBeforeDelete(Id))
            {
                return false;
            }
            Program.ObjItemDL.Delete(Id, Flag);
            return true;
        }
    }
}
