namespace ABM_6.Forms.Account
{
    /// <summary>
    /// The salesman entry screen: frmTransportNew's entry for an account under the salesman group
    /// (Program.oGlobal.GrpSalesMan, or the group given in GrpNo).
    /// </summary>
    public class frmSalesManNew : frmTransportNew
    {
        public frmSalesManNew()
        {
            Name = "frmSalesManNew";
            Text = "SalesMan";
        }

        protected override long DefaultGroup
        {
            get { return Program.oGlobal.GrpSalesMan; }
        }

        protected override ABM6_Account.Account New_Account()
        {
            ABM6_Account.Account ObjSalesMan = new ABM6_Account.Account();
            ObjSalesMan.GroupNo__AM_GrpNo = GrpNo > 0 ? GrpNo : DefaultGroup;
            ObjSalesMan.Level__AM_Level = 3;
            return ObjSalesMan;
        }
    }
}
