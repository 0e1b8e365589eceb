namespace IxveRix.DataLayer
{
    /// <summary>
    /// Names for the connection slots of LorraTor.Company.ConnectForReader(long No) that OrderDL
    /// asks for by purpose. Each slot is its own connection, and asking for a slot closes and
    /// reopens it, so a reader left open on one slot survives queries run on another: Transaction
    /// and Products differ because UpdateOrderClear reads order lines on one while it sums and
    /// updates on the other.
    /// </summary>
    public static class ABM6_DBETypes
    {
        public const long Groups = 1;
        public const long Transaction = 2;
        public const long Products = 3;
    }

    /// <summary>
    /// Connection slots by purpose as OrderDL's report readers ask for them: Company is the main
    /// connection, Lock a second one for the sums read while the Company reader is still open.
    /// </summary>
    public static class CompanyType
    {
        public const long Company = 0;
        public const long Lock = 1;
    }
}
