namespace ABM_6.Forms.GInvoiceR
{
    /// <summary>
    /// Column numbers of the sales return's pending-bill grid (DataGridView2): FPYMT_nn is
    /// column nn (0 holds the row type "I", 1 the tick box, 11 the amount).
    /// </summary>
    public static class InvRcptPymtGridCN
    {
        public const int FPYMT_00 = 0;
        public const int FPYMT_01 = 1;
        public const int FPYMT_11 = 11;
        public const int FPYMT_20 = 20;
    }
}
