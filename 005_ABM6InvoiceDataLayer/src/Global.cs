namespace ABM6_Invoice.DataLayer
{
    /// <summary>
    /// Connection slots that the data layers hand to Company.ConnectForReader. ConnectMAIN is the
    /// company's main connection (slot 0, the one ConnectForReader returns by default).
    /// </summary>
    public static class Global
    {
        public const long ConnectMAIN = 0;
    }
}
