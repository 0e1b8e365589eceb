using System;
using System.Collections.Generic;
using System.Data;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The item list (Master > Item > ItemList): the items read through
    /// ItemDL.ReadAllItemNew_DataTable, as the bills' item pickers read them, each opened in the
    /// item entry, deleted through ItemDL.Delete unless Validate_ItemBeforeDelete finds it used.
    /// </summary>
    public class frmItemList : frmItemMasterList
    {
        public frmItemList()
        {
            Text = "Item List";
            Col1.HeaderText = "Group";
            Col2.HeaderText = "Unit";
            Col3.HeaderText = "Sale Rate";
        }

        protected override List<object[]> Read_Rows(string Name)
        {
            List<object[]> lstRows = new List<object[]>();
            DataTable dt = new DataTable();
            Program.ObjItemDL.ReadAllItemNew_DataTable(ref dt, Name, "I", "", 0, "", "", 0);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow r = dt.Rows[i];
                lstRows.Add(new object[] { r["IM_ItemId"], r["IM_ItemName"], r["IM_ItemAlias"], r["GroupName"], r["UnitName"], Convert.ToDouble(r["IM_SRate1"]).ToString("0.00") });
            }
            return lstRows;
        }

        protected override void Open_Entry(long Id, string SaveFlag)
        {
            frmItemNew frm = new frmItemNew();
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
            Program.ObjItemDL.Delete(Id, "I");
            return true;
        }
    }
}
