namespace PelneLiaDL
{
    public class GlobalDL
    {
        /// <summary>
        /// Connection slots for Company.ConnectForReader: Masters is the main connection (slot 0),
        /// Transaction a second one (slot 1).
        /// </summary>
        public enum DBTYPE
        {
            Masters = 0,
            Transaction = 1
        }
    }
}
