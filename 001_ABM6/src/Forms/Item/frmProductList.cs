using System;
using System.Collections.Generic;
using System.Data;
using ABM6_Item.DataLayer;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The product list (Master > Product List): the products (items of flag "P" under an item
    /// group), each opened in the product entry, deleted with their lines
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
            // Batch New saves its batches as flag "P" rows too, under their item (a row of flag
            // "I") in place of a group: the products are the rows under an item group (flag "G").
            MySqlDataAdapter da = new MySqlDataAdapter("select A.IM_ItemId, A.IM_ItemName, A.IM_ItemAlias, B.IM_ItemName GroupName, UM.UM_UnitCode UnitName, A.IM_SRate1"
                + " from items A, items B, unit_master UM where A.IM_Flag = @Flag and B.IM_Flag = @GroupFlag and A.IM_GrpNo = B.IM_ItemId and A.IM_UnitId = UM.UM_Id"
                + " and A.IM_DeleteFlag != 'T' and B.IM_DeleteFlag != 'T' and (@Name = '' or A.IM_ItemCode like CONCAT(@Name, '%')) order by A.IM_ItemCode", Program.MyCmp2.ConnectForReader(0));
            da.SelectCommand.Parameters.AddWithValue("@Flag", "P");
            da.SelectCommand.Parameters.AddWithValue("@GroupFlag", "G");
            da.SelectCommand.Parameters.AddWithValue("@Name", Name);
            da.Fill(dt);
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
