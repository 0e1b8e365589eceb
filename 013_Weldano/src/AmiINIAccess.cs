namespace Weldano
{
    /// <summary>
    /// No member touches the file system, so deletes and writes leave any settings file unchanged.
    /// </summary>
    public sealed class AmiINIAccess
    {
        public static void INIDelete(string INIPath, string SectionName)
        {
        }

        public static void INIDelete(string INIPath, string SectionName, string KeyName)
        {
        }

        public static string INIRead(string INIPath, string SectionName, string KeyName, string DefaultValue)
        {
            // Always returns an empty string, even when DefaultValue is supplied.
            return "";
        }

        public static void INIWrite(string INIPath, string SectionName, string KeyName, string TheValue)
        {
        }
    }
}
