/*
 * Holds one record for the "comp_category" table. The constructor names that table on the AmiData
 * base, and each property stores and returns its own backing field with no checks.
 */
namespace CMS_ComplaintNew
{
    namespace Defination
    {
        public class comp_category : LorraTor.AmiData
        {
            public comp_category()
                : base()
            {
                // This runs after base(), so this value replaces anything the base constructor put
                // in TableName.
                base.TableName = "comp_category";
            }

            private long _id;
            public long Id__c_id
            {
                set { _id = value; }
                get { return _id; }
            }

            private int _macid;
            public int MacId__c_macid
            {
                set { _macid = value; }
                get { return _macid; }
            }

            private int _recid;
            public int RecId__c_recid
            {
                set { _recid = value; }
                get { return _recid; }
            }

            /// <summary>
            /// Stays null until assigned, and no empty or length check is made on it or on Remarks.
            /// </summary>
            private string _categoryname;
            public string CategoryName__c_categoryname
            {
                set { _categoryname = value; }
                get { return _categoryname; }
            }

            private string _remarks;
            public string Remarks__c_remarks
            {
                set { _remarks = value; }
                get { return _remarks; }
            }
        }
    }
}
