namespace ABM6_Invoice.DataLayer
{
    /// <summary>
    /// Connection slots that PurchaseDL hands to Company.ConnectForReader: Master is the main
    /// connection (slot 0), Inventory a second one (slot 1), so a reader left open on the one does
    /// not block a command on the other.
    /// </summary>
    public enum DatabaseName
    {
        Master = 0,
        Inventory = 1
    }
}
