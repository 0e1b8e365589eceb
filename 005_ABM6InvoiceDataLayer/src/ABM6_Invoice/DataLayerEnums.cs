namespace ABM6_Invoice.DataLayer
{
    /// <summary>
    /// The SaveFlag values an entry carries: its name is the text compared ("New", "Edit").
    /// </summary>
    public enum EnumObjectFlag
    {
        New,
        Edit
    }

    /// <summary>
    /// The IM_CashCredit value of a cash bill; its name is the text stored ("Cash").
    /// </summary>
    public enum EnumCashCredit
    {
        Cash
    }

    /// <summary>
    /// The entry kind handed to the voucher posting of an invoice; its name is the text passed
    /// ("Sales").
    /// </summary>
    public enum EnumAppNameSpace
    {
        Sales
    }

    /// <summary>
    /// The entry screens whose connection slot (Company.ConnectForReader) an invoice save uses, so
    /// that a reader open for one is not closed by the other.
    /// </summary>
    public enum FrmType
    {
        Sales,
        Challan,
        OrderNew
    }

    /// <summary>
    /// Connection slots of Company.ConnectForReader for the stock and reference work of an invoice
    /// save: the read and the write slots differ so that an open reader survives the update.
    /// </summary>
    public static class EnumConAccess
    {
        public const long InventoryOpen = 0;
        public const long InventoryOpenRead = 2;
        public const long InventoryOpenWrite = 3;
    }
}
