/*
 * Builds and hands out MySQL connections for one company database and one local database,
 * configured from Amisys.ini in the application directory. The constructor resolves the database
 * name, builds two connection strings and creates five company connections plus a local one
 * without opening them. ConnectForReader and LocalConnectForReader reopen one of these on every
 * call through Reopen, so callers that need overlapping readers must use different slots.
 * MasterConnect and Connect create further connections, and static fields carry app-wide settings
 * such as CurrentCompany, which the constructor falls back to.
 */
using System;
using System.Collections.Generic;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;
namespace LorraTor
{
    public class Company
    {

        public MySqlConnection cn;
        public MySqlConnection localcn;
        public MySqlConnection cn1;
        public MySqlConnection cn2;
        public MySqlConnection cn3;
        public MySqlConnection cn4;
        public MySqlConnection servercn;
        public string CurrentYear;
        public int Year1;
        public int Year2;
        public int MyYear;
        public static int FirstYear;
        public static int LastYear;
        /// <summary>
        /// Read by the constructor as the database name whenever it is given an empty company code.
        /// </summary>
        public static string CurrentCompany;
        // Connection slots for ConnectForReader named by what they are read for: the company's
        // main connection, and a second one read while a reader on the first is still open.
        public const long connectionStringToCompanyDB = 0;
        public const long connectionStringToTransDB = 1;
        public int counter = 0;
        public int Decounter = 0;
        public DataTable dtCmpName;
        #region Variables

        private string strDataSource;
        private string strDBPath;
        private string strDBName;
        private string strUser;
        private string strPwd;
        public string strConnString = "";
        public string strConnString1 = "";
        public string CompanyINI = "";
        public string CmpCode = "";
        #endregion
        /// <summary>
        /// Filled only by Connect and searched by database name in ConnectForNewConnection; entries
        /// are only ever added here.
        /// </summary>
        List<MySqlConnection> lstconnect = new List<MySqlConnection>();
        /// <summary>
        /// Server, path, user and password settings are read from the Local section of Amisys.ini;
        /// Datasorce is used as given for the server of every connection built here.
        /// </summary>
        public Company(string strCmpCode, string Datasorce)
        {
            string INIPath = System.AppDomain.CurrentDomain.BaseDirectory + "Amisys.ini";

            strDataSource = Datasorce;
            strDBPath = INIAccess.INIRead(INIPath, "Local", "DBPath", "");
            strDBName = INIAccess.INIRead(INIPath, "Local", "DBName", "");
            strUser = INIAccess.INIRead(INIPath, "Local", "DBUser", "amisys");
            strPwd = INIAccess.INIRead(INIPath, "Local", "DBPwd", "YOUR_DB_PASSWORD");

            // The resolved name becomes both the DATABASE value of the company string and the code
            // used for the INI path and CmpCode below.
            if (strCmpCode == "")
                strDBName = CurrentCompany;
            else
                strDBName = strCmpCode;
            strCmpCode = strDBName;

            strConnString = "";
            strConnString = strConnString + "Data Source=" + strDataSource + ";";
            strConnString = strConnString + "DATABASE=" + strDBName + ";";

            string cmpini = "";
            // A code containing an underscore keeps only its last three characters for the INI
            // folder and file: ab_123 gives DBPath + 123\123.ini, while abc gives DBPath +
            // abc\abc.ini.
            if (strCmpCode.Contains("_"))
                cmpini = strCmpCode.Substring(strCmpCode.Length - 3);
            else
                cmpini = strCmpCode;
            CompanyINI = strDBPath + cmpini + @"\" + cmpini + ".ini";
            CmpCode = strCmpCode;

            // A user of NULL in any letter case switches to integrated security; otherwise the
            // user is added, and a password of NULL in any case leaves the password out.
            if (strUser.ToUpper() != "NULL")
            {
                strConnString = strConnString + "Persist Security Info=True;";
                strConnString = strConnString + "User ID=" + strUser + ";";
                if (strPwd.ToUpper() != "NULL")
                    strConnString = strConnString + "Password=" + strPwd + ";";
            }
            else
                strConnString = strConnString + "Integrated Security=True;";
            // Every command on connections built from this string gets a 900 second timeout.
            strConnString = strConnString + " default command timeout=900 ";

            // The local string targets LocalDBName from the same INI and, unlike the company
            // string, turns on convert zero datetime so zero date values can be read as DateTime.
            strConnString1 = "";
            strConnString1 = strConnString1 + "Data Source=" + strDataSource + ";";
            string LocalCmp = INIAccess.INIRead(INIPath, "Local", "LocalDBName", "");
            strConnString1 = strConnString1 + "DATABASE=" + LocalCmp + ";";
            if (strUser.ToUpper() != "NULL")
            {
                strConnString1 = strConnString1 + "Persist Security Info=True;";
                strConnString1 = strConnString1 + "convert zero datetime=True;";
                strConnString1 = strConnString1 + "User ID=" + strUser + ";";
                if (strPwd.ToUpper() != "NULL")
                    strConnString1 = strConnString1 + "Password=" + strPwd + ";";
            }
            else
                strConnString1 = strConnString1 + "Integrated Security=True;";
            strConnString1 = strConnString1 + " default command timeout=900 ";

            localcn = null;
            cn = null;
            cn1 = null;
            cn2 = null;
            cn3 = null;
            cn4 = null;

            // All five company connections share one string and stay closed until a Reopen call
            // opens one of them.
            cn = new MySqlConnection(strConnString.ToString());
            cn1 = new MySqlConnection(strConnString.ToString());
            cn2 = new MySqlConnection(strConnString.ToString());
            cn3 = new MySqlConnection(strConnString.ToString());
            cn4 = new MySqlConnection(strConnString.ToString());
            localcn = new MySqlConnection(strConnString1.ToString());
            cn1.Close();
            cn2.Close();
            cn3.Close();
            cn4.Close();
            localcn.Close();

            counter = counter + 1;
        }

        /// <summary>
        /// On finalization runs FLUSH HOSTS on the main connection and closes cn through cn4; any
        /// exception is caught and dropped.
        /// </summary>
        ~Company()
        {
            try
            {
                this.cn.Open();
                MySqlCommand cmd = new MySqlCommand("Flush hosts", this.cn);
                cmd.ExecuteNonQuery();
                this.cn.Close();
                cn1.Close();
                cn2.Close();
                cn3.Close();
                cn4.Close();
                Decounter = Decounter + 1;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closes first and then opens, so the caller gets a freshly opened connection and any
        /// reader still open on it from an earlier call is ended. Exceptions from Open reach the
        /// caller.
        /// </summary>
        private MySqlConnection Reopen(MySqlConnection conn)
        {
            conn.Close();
            if (conn.State.ToString() == "Closed")
            {
                conn.Open();
            }
            return conn;
        }

        /// <summary>
        /// Slots 1 to 4 pick cn1 to cn4; 0 and every other value pick cn. A reader on slot 0
        /// (connectionStringToCompanyDB) stays usable while slot 1 (connectionStringToTransDB) is
        /// reopened for a second query. On failure the error is shown in a message box and null is
        /// returned.
        /// </summary>
        public MySqlConnection ConnectForReader(long No = 0)
        {
            try
            {
                // CmpCode is refreshed from cn1's database, which is the same name every company
                // slot was built with.
                CmpCode = cn1.Database;
                if (No == 1)
                    return Reopen(this.cn1);
                else if (No == 2)
                    return Reopen(this.cn2);
                else if (No == 3)
                    return Reopen(this.cn3);
                else if (No == 4)
                    return Reopen(this.cn4);
                else
                    return Reopen(this.cn);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                return null;
            }
        }

        /// <summary>
        /// Opens and returns a new connection to the AmiDBName database on the INI's DataSource,
        /// using a fixed user rather than the INI user; the caller owns and must close it, and Open
        /// errors are not caught. It also overwrites strConnString, though connections already
        /// created keep their own strings.
        /// </summary>
        public MySqlConnection MasterConnect()
        {
            string INIPath = System.AppDomain.CurrentDomain.BaseDirectory + "Amisys.ini";

            string strSource = INIAccess.INIRead(INIPath, "Local", "DataSource", @"SERVER\SQLEXPRESS");
            string strPath = INIAccess.INIRead(INIPath, "Local", "DBPath", "");
            string amiDB = INIAccess.INIRead(INIPath, "Local", "AmiDBName", "AMIDB");
            string strDBName = INIAccess.INIRead(INIPath, "Local", "DBName", "");
            string strUser = "amisys";
            string strPwd = "YOUR_DB_PASSWORD";

            strConnString = "";
            strConnString = strConnString + "Data Source=" + strSource + ";";
            strConnString = strConnString + "DATABASE=" + amiDB + ";";
            if (strUser.ToUpper() != "NULL")
            {
                strConnString = strConnString + "Persist Security Info=True;";
                strConnString = strConnString + "User ID=" + strUser + ";";
                if (strPwd.ToUpper() != "NULL")
                    strConnString = strConnString + "Password=" + strPwd + ";";
            }
            else
                strConnString = strConnString + "Integrated Security=True;";

            MySqlConnection mscn = new MySqlConnection(strConnString.ToString());
            mscn.Open();
            return mscn;
        }

        /// <summary>
        /// Adds an unopened connection to DBName on the same server, always with user and password
        /// and without the NULL handling or timeout the constructor applies; calling it twice with
        /// one name adds two entries.
        /// </summary>
        public void Connect(string DBName)
        {
            string connstr = "";
            connstr = connstr + "Data Source=" + strDataSource + ";";
            connstr = connstr + "DATABASE=" + DBName + ";";
            connstr = connstr + "User ID=" + strUser + ";";
            connstr = connstr + "Password=" + strPwd + ";";

            MySqlConnection mcn = new MySqlConnection(connstr.ToString());
            lstconnect.Add(mcn);
        }

        /// <summary>
        /// Takes the first listed connection whose database equals DBName and reopens it through
        /// Reopen; any exception returns null without a message box, unlike ConnectForReader.
        /// </summary>
        public MySqlConnection ConnectForNewConnection(string DBName)
        {
            try
            {
                int No = 0;
                for (int i = 0; i < lstconnect.Count; i++)
                {
                    if (DBName == lstconnect[i].Database)
                    {
                        No = i;
                        break;
                    }
                }
                return Reopen(this.lstconnect[No]);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reopens localcn through Reopen, so a reader still open on it is ended; errors go to a
        /// message box and null is returned.
        /// </summary>
        public MySqlConnection LocalConnectForReader()
        {
            try
            {
                return Reopen(localcn);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                return null;
            }
        }

        public static string CurrentYearP = "2013-2014";
        /// <summary>
        /// Colors.ini sits beside the executable; FromDate and ToDate start at the moment the
        /// class's static fields are initialized.
        /// </summary>
        public static string ColorsINI = System.AppDomain.CurrentDomain.BaseDirectory + "Colors.ini";
        public static DateTime FromDate = System.DateTime.Now;
        public static DateTime ToDate = System.DateTime.Now;
    }
}
