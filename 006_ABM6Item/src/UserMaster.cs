/*
 * Holds one user_master row: an id, user name, password text, remarks, dashboard text and menu
 * rights text. Each value sits behind a plain get/set property with no checks. Each property name
 * ends in a double underscore and a UM_ name, even for dashboard and MenuRights, whose fields lack
 * that prefix.
 */
using LorraTor;

namespace ABM6_Item
{
    public class UserMaster : AmiData
    {
        long UM_Id;
        string UM_User, UM_Pwd, UM_Remarks, dashboard, MenuRights;
        public UserMaster()
        {
            TableName = "user_master";
        }
        public long ID__UM_Id
        {
            get { return UM_Id; }
            set { UM_Id = value; }
        }
        public string User__UM_User
        {
            get { return UM_User; }
            set { UM_User = value; }
        }
        public string Password__UM_Pwd
        {
            get { return UM_Pwd; }
            set { UM_Pwd = value; }
        }        
        public string Remarks__UM_Remarks
        {
            get { return UM_Remarks; }
            set { UM_Remarks = value; }
        }

        public string dashboard__UM_dashboard { get => dashboard; set => dashboard = value; }
        public string MenuRights__UM_MenuRights { get => MenuRights;set => MenuRights = value; }
    }
}
