namespace ABM_6.Forms.Order
{
    /// <summary>
    /// The keyword groups of the keyword master (Z_GrpNo) that frmOrderWELNEFENNew picks from:
    /// the same numbers its twin frmOrderAgencyNew hands to frmList.intKeyNo and KeywordDL.FillList
    /// for "DeliveryAt" (11), "ItemRemarks2" (20) and "Size" (21).
    /// </summary>
    public enum eKeyWord
    {
        intDeliveryAt = 11,
        intOrderItemBarCodePacking = 20,
        intSize = 21
    }
}
