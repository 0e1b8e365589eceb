namespace ABM_6.Forms.Item
{
    /// <summary>The item sub group entry (Master > Item Sub Group New): the group entry over flag "SG".</summary>
    public class frmItemSubGroupNew : frmItemGroupNew
    {
        public frmItemSubGroupNew()
        {
            Text = "Item Sub Group";
        }

        protected override string Flag
        {
            get { return "SG"; }
        }
    }
}
