namespace ABM6_Invoice.DataLayer
{
    /// <summary>
    /// Names for the connection slots handed to Company.ConnectForReader.
    /// </summary>
    public static class GlobalVariables
    {
        public static class Cn_Type
        {
            // The company's own database: the main connection, slot 0.
            public const long CMPCODE = 0;
        }
    }
}
