namespace DallaRex
{
    /// <summary>
    /// Settings the service reads once in its constructor (from Weldano.ini and the company INI)
    /// and uses for the report title and the mail.
    /// </summary>
    static class Program
    {
        public static string DataSource = "";
        public static string DBUser = "";
        public static string DBPwd = "";
        public static string DBName = "";
        public static string CmpCode = "";
        public static string CmpName = "";
        public static string FromEmailId = "";
        public static string FromEmailPassword = "";
        public static string ToEmail = "";
    }
}
