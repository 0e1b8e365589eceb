using System;
using System.Collections.Generic;
using System.Data;
using ABM6_Item.DataLayer;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The product list (Master > Product List): the products (items of flag "P") read through
    /// ItemDL.ReadAllItemNew_DataTable, each opened in the product entry, deleted with their lines
    /// through ItemDL.Delete and ProductTransactionDL.Delete unless Validate_ItemBeforeDelete finds
    /// one used.
    /// </summary>
    public class frmProductList : frmItemMasterList
    {
        public frmProductList()
        {
            Text = "Product List";
            Col1.HeaderText = "Group";
            Col2.HeaderText = "Unit";
            Col3.HeaderText = "Sale Rate";
        }

        protected override List<object[]> Read_Rows(string Name)
        {
            List<object[]> lstRows = new List<object[]>();
            DataTable dt = new DataTable();
            Program.ObjItemDL.ReadAllItemNew_DataTable(ref dt, Name, "P", "", 0, "", "", 0);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow r = dt.Rows[i];
                lstRows.Add(new object[] { r["IM_ItemId"], r["IM_ItemName"], r["IM_ItemAlias"], r["GroupName"], r["UnitName"], Convert.ToDouble(r["IM_SRate1"]).ToString("0.00") });
            }
            return lstRows;
        }

        protected override void Open_Entry(long Id, string SaveFlag)
        {
            frmProductNew frm = new frmProductNew();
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
            Program.ObjItemDL.Delete(Id, "P");
            new ProductTransactionDL(Program.MyCmp2, Program.oGlobal).Delete(Id);
            return true;
        }
    }
}
