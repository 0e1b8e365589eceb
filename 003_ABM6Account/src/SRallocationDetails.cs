using LorraTor;

namespace ABM6_Account
{
    /// <summary>
    /// Detail line of a receipt-book allocation (z_srallocation_details), held in
    /// SRallocationMaster.itemDetail.
    /// </summary>
    public class SRallocationDetails : AmiData
    {
        public SRallocationDetails()
        {
            base.TableName = "z_srallocation_details";
        }
    }
}
