/*
 * Fills the shared frmItemMasterList with godown data by renaming three columns and overriding its
 * hooks for reading rows, opening an entry and deleting.
 */
using System.Collections.Generic;
using ABM6_Item;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The godown list (Master > Godown > Godown List): the godowns read through
    /// GodownMasterDL.ReadAll, each opened in the godown entry, deleted through GodownMasterDL.Delete.
    /// </summary>
    public class frmGodownList : frmItemMasterList
    {
        GodownMasterDL ObjGodownDL = new GodownMasterDL(Program.MyCmp2, Program.oGlobal);

        public frmGodownList()
        {
            Text = "Godown List";
            Col1.HeaderText = "City";
            Col2.HeaderText = "Description";
            Col3.HeaderText = "Code";
        }

        protected override List<object[]> Read_Rows(string Name)
        {
            List<object[]> lstRows = new List<object[]>();
            List<GodownMaster> lstGodown = ObjGodownDL.ReadAll(Name);
            for (int i = 0; i < lstGodown.Count; i++)
            {
                GodownMaster g = lstGodown[i];
                // Each row holds the id, name, alias, city, description and code; the constructor
                // titles Col1 to Col3 City, Description and Code.
                lstRows.Add(new object[] { g.Id__GM_Id, g.Name__GM_Name, g.Alias__GM_Alias, g.city__GM_city, g.Description__GM_Desc, g.Code__GM_Code });
            }
            return lstRows;
        }

        protected override void Open_Entry(long Id, string SaveFlag)
        {
            frmGodownNew frm = new frmGodownNew();
            frm.MdiParent = MdiParent;
            frm.Show();
            // Show raises Load first, which clears the new form; the fill that follows then
            // switches it to Edit. An id of 0 or less leaves a blank entry.
            if (Id > 0)
            {
                frm.Fill_ControlsWithData(Id);
            }
        }

        protected override bool Delete_Record(long Id)
        {
            ObjGodownDL.Delete(Id);
            // Returns true once Delete returns without throwing; exceptions go up to the caller.
            return true;
        }
    }
}
