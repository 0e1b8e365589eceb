/*
 * Lists keyword values whose value starts with the typed text, ignoring case, and opens them in
 * the keyword entry or deletes them. Filtering happens here in memory over every keyword read.
 */
using System.Collections.Generic;
using ABM6_Item;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The keyword list (Master > KeyWord): the keyword values (z_keywords rows of flag "I") read
    /// through KeywordDL.ReadAll, each opened in the keyword entry, deleted through KeywordDL.Delete.
    /// </summary>
    public class frmKeyWordList : frmItemMasterList
    {
        public frmKeyWordList()
        {
            Text = "KeyWord List";
            // The base grid's columns are relabelled: the alias column shows the group keyword,
            // Col1 shows remarks, and the last two columns, which always get empty strings, are
            // hidden.
            ItemAlias.HeaderText = "Group";
            Col1.HeaderText = "Remarks";
            Col2.Visible = false;
            Col3.Visible = false;
        }

        protected override List<object[]> Read_Rows(string Name)
        {
            List<object[]> lstRows = new List<object[]>();
            // An empty Name matches every row, because StartsWith("") is true.
            List<Keyword> lstKey = Program.ObjKeywordDL.ReadAll(0);
            for (int i = 0; i < lstKey.Count; i++)
            {
                Keyword k = lstKey[i];
                if (k.KeyValue__Z_KeyValue.ToUpper().StartsWith(Name.ToUpper()))
                {
                    // Values go in the grid's column order: id, value, group, remarks, then two
                    // blanks.
                    lstRows.Add(new object[] { k.Id__Z_Id, k.KeyValue__Z_KeyValue, k.KeyWord__Z_KeyWord, k.Remarks__Z_Remarks, "", "" });
                }
            }
            return lstRows;
        }

        protected override void Open_Entry(long Id, string SaveFlag)
        {
            frmKeyWordNew frm = new frmKeyWordNew();
            frm.MdiParent = MdiParent;
            frm.Show();
            // Show runs Load first, which fills the group combo and clears the form; only then are
            // the stored values filled in. An Id of 0 leaves a blank new entry.
            if (Id > 0)
            {
                frm.Fill_ControlsWithData(Id);
            }
        }

        protected override bool Delete_Record(long Id)
        {
            Program.ObjKeywordDL.Delete(Id);
            // Returns true whenever Delete returns, with no check that the value is in use.
            return true;
        }
    }
}
