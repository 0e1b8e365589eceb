namespace ABM_6
{
    /// <summary>
    /// Keyword groups of the keyword master (Z_GrpNo) that the VALRALIN purchase return picks
    /// from by name: the numbers its twins hand to frmList.intKeyNo and KeywordDL.FillList for
    /// "DeliveryAt" (11) and the "Category" list titled "Cut No" (25).
    /// </summary>
    public static class KeywordM
    {
        public enum KeywordCode
        {
            DeliveryAt = 11,
            CutNo = 25
        }
    }
}
