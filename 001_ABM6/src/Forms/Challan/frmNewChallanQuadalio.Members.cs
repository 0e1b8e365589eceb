namespace ABM_6.Forms.Challan
{
    // Fields the pieces of this challan screen read and no piece declares, as its sibling
    // frmNewChallanMat declares them: the grid row being edited (IntRow, -1 for none), the edited
    // line's item and group (GvId, GrpId), the challan being edited (InvoiceId, which the duplicate
    // number check and the order lines leave out; ItemId, the id the save gives it) and the last error text.
    public partial class frmNewChallanQuadalio
    {
        private string LogMessage;
        public int IntRow = -1;
        public long GvId;
        public long InvoiceId;
        public long ItemId;
        public int GrpId;
    }
}
