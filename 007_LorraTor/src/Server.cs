/*
 * Builds a MySQL connection from settings in Amisys.ini in the application folder and hands it out
 * through Connect, which reopens it on each call.
 */
#region NameSpaces

using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using ClassLibrary1;

#endregion NameSpaces

namespace LorraTor
{
    /// <summary>
    /// Holds one connection per instance; the database name is the only setting a caller can
    /// override.
    /// </summary>
    public class Server
    {
        #region Class Member
        public MySql.Data.MySqlClient.MySqlConnection cn;
        string strDataSource;
        string strDBName;
        string strUser;
        string strPwd;

        public int counter = 0;
        public int Decounter = 0;
        #endregion Class Member

        #region SQL Connections

        /// <summary>
        /// An empty DBName takes the database name from the INI file; any other value is used as
        /// given.
        /// </summary>
        public Server(string DBName)
        {
            string strfile = System.AppDomain.CurrentDomain.BaseDirectory + "Amisys.ini";
            strDataSource = INIAccess.INIRead(strfile, "server", "DataSource", "203.0.113.10");
            if (DBName == "")
            {
                strDBName = INIAccess.INIRead(strfile, "server", "DBName", "appdb_1");
            }
            else
            {
                strDBName = DBName;
            }
            strUser = INIAccess.INIRead(strfile, "server", "DBUser", "app_user");
            strPwd = INIAccess.INIRead(strfile, "server", "DBPwd", "DB_PASSWORD_PLACEHOLDER");

            string myConnStr = "";
            myConnStr = myConnStr + "Data Source=" + strDataSource + ";";
            myConnStr = myConnStr + "DATABASE=" + strDBName + ";";
            // Persist Security Info=True keeps the password in the connection's ConnectionString
            // after it opens.
            myConnStr += "Persist Security Info=True;";
            myConnStr = myConnStr + "User ID=" + strUser + ";";
            myConnStr = myConnStr + "Password=" + strPwd + ";";
            // The command timeout is in seconds, so commands may run up to 900 seconds.
            myConnStr += " default command timeout=900 ";
            cn = null;
            cn = new MySql.Data.MySqlClient.MySqlConnection(myConnStr.ToString());
            // Constructing does not open the connection; Connect does.
            cn.Close();
            counter++;
        }

        ~Server()
        {
            Decounter++;
        }
        #endregion SQL Connections

        #region Connect Method
        public MySql.Data.MySqlClient.MySqlConnection Connect()
        {
            try
            {
                // Closing first makes every call return a freshly opened connection.
                cn.Close();
                if (cn.State.ToString() == "Closed")
                {
                    cn.Open();
                }
                return cn;
            }
            catch (Exception ex)
            {
                // Any open failure returns null, so callers must check before use.
                return null;
            }
        }
        #endregion Connect Method

        
    }
}
