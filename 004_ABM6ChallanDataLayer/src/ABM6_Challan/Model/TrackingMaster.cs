using LorraTor;

namespace ABM6_Challan.Model
{
    /// <summary>
    /// One tracking entry of a consignment (LR) on a delivery note, a row of traking_master.
    /// Written from PChallanDL: Save_TrackingStatus saves it, ReadAll_TrackingList_LR reads it back
    /// by note id (TM_MFId) and LR id (TM_ChallanId), ordered by TM_Id.
    /// </summary>
    public class TrackingMaster : AmiData
    {
        public TrackingMaster()
        {
            TableName = "traking_master";
        }

        public long Id__TM_Id { get; set; }
        public long MFId__TM_MFId { get; set; }
        public long ChallanId__TM_ChallanId { get; set; }
    }
}
