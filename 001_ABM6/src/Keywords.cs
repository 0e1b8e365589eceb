namespace ABM_6
{
    /// <summary>
    /// The keyword groups of the keyword master (Z_GrpNo) that the screens pick from by name:
    /// the same numbers the other screens hand to frmList.intKeyNo and KeywordDL.FillList.
    /// </summary>
    public enum Keywords
    {
        State = 1,
        City = 2,
        Area = 3,
        DeliveryAt = 11,
        Transport = 12,
        Remarks = 15,
        DesignNo = 15,
        Remarks_2 = 16,
        Remarks1 = 16
    }
}
