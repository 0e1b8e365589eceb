namespace ABM_6.Forms.Item
{
    /// <summary>The item sub group list (Master > Item Sub Group List): the group list over flag "SG".</summary>
    public class frmItemSubGroupList : frmItemGroupList
    {
        public frmItemSubGroupList()
        {
            Text = "Item Sub Group List";
            Col1.HeaderText = "Group";
        }

        protected override string Flag
        {
            get { return "SG"; }
        }

        protected override frmItemGroupNew New_Entry()
        {
            return new frmItemSubGroupNew();
        }
    }
}
