/*
 * Holds a table name plus save-flag and where-condition strings as plain settable properties, with
 * no logic of their own; data classes derive from it and set TableName in their constructors.
 */
namespace LorraTor
{
    public class AmiData
    {
        protected string A_Name;
        protected string A_SaveFlag;
        protected string A_Where;
        private string A_SaveAllFlag;

        /// <summary>
        /// Three of the four strings start empty; A_SaveAllFlag is not assigned here, so
        /// SaveAllFlag reads null until something sets it.
        /// </summary>
        public AmiData()
        {
            A_Name = "";
            A_SaveFlag = "";
            A_Where = "";
        }

        public string TableName
        {
            get { return A_Name; }
            set { A_Name = value; }
        }

        public string SaveFlag
        {
            get { return A_SaveFlag; }
            set { A_SaveFlag = value; }
        }

        public string SaveAllFlag
        {
            get { return A_SaveAllFlag; }
            set { A_SaveAllFlag = value; }
        }

        public string WhereCondition
        {
            get { return A_Where; }
            set { A_Where = value; }
        }
    }
}
