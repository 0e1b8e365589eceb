/*
 * Holds one record of three values in private fields, and its constructor sets the inherited
 * TableName to "priority_master".
 */
namespace CMS_ComplaintNew.Defination
{
    public class priority_master : LorraTor.AmiData
    {
        int _Id__p_id;
        string _Name__p_name;
        string _Remarks__p_remarks;

        public priority_master()
        {
            base.TableName = "priority_master";
        }

        /// <summary>
        /// Starts at zero and both name strings start as null until assigned; the properties check
        /// nothing.
        /// </summary>
        public int Id__p_id
        {
            get { return _Id__p_id; }
            set { _Id__p_id = value; }
        }
        public string Name__p_name
        {
            get { return _Name__p_name; }
            set { _Name__p_name = value; }
        }
        public string Remarks__p_remarks
        {
            get { return _Remarks__p_remarks; }
            set { _Remarks__p_remarks = value; }
        }

    }
}
