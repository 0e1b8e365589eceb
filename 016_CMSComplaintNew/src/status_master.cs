/*
 * Holds one record for the "status_master" table: an int id, a name, a one-character type and
 * remarks. Each is stored as given, with no checks.
 */
namespace CMS_ComplaintNew
{
    namespace Defination
    {
        public class status_master : LorraTor.AmiData
        {
            public status_master()
                : base()
            {
                base.TableName = "status_master";
            }

            private int _id;
            public int Id__s_id
            {
                set { _id = value; }
                get { return _id; }
            }

            private string _name;
            public string Name__s_name
            {
                set { _name = value; }
                get { return _name; }
            }

            /// <summary>
            /// This is a char, not a string, so it holds exactly one character. If it is never set,
            /// it is '\0', which differs from both null and an empty string.
            /// </summary>
            private char _type;
            public char Type__s_type
            {
                set { _type = value; }
                get { return _type; }
            }

            private string _remarks;
            public string Remarks__s_remarks
            {
                set { _remarks = value; }
                get { return _remarks; }
            }
        }
    }
}
