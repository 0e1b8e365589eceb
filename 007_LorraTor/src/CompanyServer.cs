/*
 * Sets up MySQL connections for one company database and a local database from Amisys.ini, in the
 * same way as Company. The constructor builds the two connection strings and creates five closed
 * company connections plus a local one. ConnectForReader, which here requires a slot number, and
 * LocalConnectForReader close and reopen a connection on every call, so overlapping readers need
 * different slots. ConnectForNewConnection reports a name that Connect never listed instead of
 * picking another entry, and extra static StartDate and EndDate fields join the shared settings.
 */
using System;
using System.Collections.Generic;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using MySql.Data;
using System.Windows.Forms;
using System.Data;
namespace LorraTor
{
    public class CompanyServer
    {

        public MySqlConnection cn;
        public MySqlConnection localcn;
        public MySqlConnection cn1;
        public MySqlConnection cn2;
        public MySqlConnection cn3;
        public MySqlConnection cn4;
        public string CurrentYear;
        public int Year1;
        public int Year2;
        public int MyYear;
        public static int FirstYear;
        public static int LastYear;
        /// <summary>
        /// Used as the database name when the constructor receives an empty company code.
        /// </summary>
        public static  string CurrentCompany;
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
        /// Connect appends to this list and ConnectForNewConnection searches it by database name;
        /// nothing here removes entries.
        /// </summary>
        List<MySqlConnection> lstconnect = new List<MySqlConnection>();
        /// <summary>
        /// Reads server path, user and password from the Local section of Amisys.ini, while the
        /// server itself comes from Datasorce.
        /// </summary>
        public CompanyServer(string strCmpCode, string Datasorce)
        {
            string INIPath = System.AppDomain.CurrentDomain.BaseDirectory + "Amisys.ini";

            strDataSource = Datasorce;
            strDBPath = INIAccess.INIRead(INIPath, "Local", "DBPath", "");
            strDBName = INIAccess.INIRead(INIPath, "Local", "DBName", "");
            strUser = INIAccess.INIRead(INIPath, "Local", "DBUser", "amisys");
            strPwd = INIAccess.INIRead(INIPath, "Local", "DBPwd", "YOUR_DB_PASSWORD");

            // Whichever name is chosen feeds the DATABASE value, the INI path and CmpCode alike.
            if (strCmpCode == "")
                strDBName = CurrentCompany;
            else       
                strDBName = strCmpCode;
            strCmpCode = strDBName;

            strConnString = "";
            strConnString = strConnString + "Data Source=" + strDataSource + ";";
            strConnString = strConnString + "DATABASE=" + strDBName + ";";

            string cmpini = "";
            // With an underscore only the last three characters name the INI folder and file:
            // xy_045 gives DBPath + 045\045.ini; without one the whole code is used.
            bool bln = strCmpCode.Contains("_");
            if (bln == true)
            {
                cmpini = strCmpCode.Substring(strCmpCode.Length - 3);
            }
            else
                cmpini = strCmpCode;
            CompanyINI = strDBPath + cmpini + @"\" + cmpini + ".ini";
            CmpCode = strCmpCode;

            // NULL as the user, in any letter case, selects integrated security; NULL as the
            // password drops the password but keeps the user.
            if (strUser.ToUpper() != "NULL")
            {
                strConnString = strConnString + "Persist Security Info=True;";
                strConnString = strConnString + "User ID=" + strUser + ";";
                if (strPwd.ToUpper() != "NULL")
                    strConnString = strConnString + "Password=" + strPwd + ";";
            }
            else
                strConnString = strConnString + "Integrated Security=True;";
            // Sets a 900 second timeout for every command run on these connections.
            strConnString = strConnString + " default command timeout=900 ";



            // Points at LocalDBName from the same INI and adds convert zero datetime, which the
            // company string does not have.
            strConnString1 = "";
            strConnString1 = strConnString1 + "Data Source=" + strDataSource + ";";
            string LocalCmp=INIAccess.INIRead(INIPath, "Local", "LocalDBName", "");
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

            // The five company connections are created from one string and none is opened here.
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
        /// At finalization runs FLUSH HOSTS over cn and closes cn through cn4; any exception is
        /// caught and ignored.
        /// </summary>
        ~CompanyServer()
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
            catch (Exception err) {
            }
        }

        /// <summary>
        /// Slot 1 to 4 return cn1 to cn4, every other value returns cn; the caller must pass a slot
        /// because there is no default.
        /// </summary>
        public MySqlConnection ConnectForReader(long No)
            {
            try
            {
                // cn1 carries the same database name as every company slot, so CmpCode ends up as
                // the resolved company code.
                CmpCode = cn1.Database;
                if (No == 1)
                    {
                    // Closing before opening gives a freshly opened connection on each call and
                    // ends any reader left open on this slot; Open errors fall to the catch below.
                    this.cn1.Close();
                    if (this.cn1.State.ToString() == "Closed")
                    {
                        this.cn1.Open();
                    }
                    return this.cn1;
                    }

                else if (No == 2)
                    {
                    this.cn2.Close();
                    if (this.cn2.State.ToString() == "Closed")
                    {
                        this.cn2.Open();
                    }
                    return this.cn2;
                    }

                else if (No == 3)
                    {
                    this.cn3.Close();
                    if (this.cn3.State.ToString() == "Closed")
                    {
                        this.cn3.Open();
                    }
                    return this.cn3;
                    }

                else if (No == 4)
                    {
                    this.cn4.Close();
                    if (this.cn4.State.ToString() == "Closed")
                    {
                        this.cn4.Open();
                    }
                    return this.cn4;
                    }

                else
                    {
                    // 0, negative numbers and anything above 4 all land on cn.
                    this.cn.Close();
                    if (this.cn.State.ToString() == "Closed")
                    {
                        this.cn.Open();
                    }
                    return this.cn;
                    }
                
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                return null;
            }
        }

        /// <summary>
        /// Opens and returns a connection to the AmiDBName database on the INI's DataSource with a
        /// fixed user; the caller owns it, Open errors are not caught, and strConnString is
        /// overwritten with this master string.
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

            MySqlConnection mscn;
            mscn = new MySqlConnection(strConnString.ToString());
            mscn.Open();

            return mscn;
        }
        /// <summary>
        /// Adds a closed connection for DBName with plain user and password, without the NULL
        /// handling or command timeout; repeated names add duplicate entries.
        /// </summary>
        public void Connect(string DBName)
        {
            MySqlConnection mcn;
            string connstr = "";
            connstr = connstr + "Data Source=" + strDataSource + ";";
            connstr = connstr + "DATABASE=" + DBName + ";";
            connstr = connstr + "User ID=" + strUser + ";";
            connstr = connstr + "Password=" + strPwd + ";";

            mcn = new MySqlConnection(connstr.ToString());
            lstconnect.Add(mcn);

        }
        /// <summary>
        /// Finds the first listed connection whose database matches DBName. If none matches, or
        /// opening fails, the error is shown in a message box and null is returned.
        /// </summary>
        public MySqlConnection ConnectForNewConnection(string DBName)
        {
            try
            {
                // -1 marks "not found", so a name that matches nothing is kept apart from a match
                // at index 0.
                int No = -1; 
                for (int i = 0; i < lstconnect.Count; i++)
                   {

                       if (DBName == lstconnect[i].Database)
                       {
                           No = i;
                           break;
                       }
                   }
                
                        if (No < 0)
                        {
                            MessageBox.Show("Database " + DBName + " is not connected.");
                            return null;
                        }
                        // As in ConnectForReader, the matching connection is closed and reopened,
                        // ending any reader still open on it.
                        this.lstconnect[No].Close();
                        if (this.lstconnect[No].State.ToString() == "Closed")
                        {
                            this.lstconnect[No].Open();
                        }
                        return this.lstconnect[No];


                }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                return null;
            }
        }
        /// <summary>
        /// Closes and reopens localcn on each call; failures show a message box and return null.
        /// </summary>
        public MySqlConnection LocalConnectForReader()
        {
            try
            {
                localcn.Close();
                if (localcn.State.ToString() == "Closed")
                {
                    localcn.Open();
                }
                return localcn;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                return null;
            }
        }
        public static string CurrentYearP = "2013-2014";
        /// <summary>
        /// These dates start at the moment the static fields are initialized and are shared by
        /// every caller.
        /// </summary>
        public static DateTime FromDate = System.DateTime.Now;
        public static DateTime ToDate = System.DateTime.Now;
        public static DateTime StartDate = System.DateTime.Now;
        public static  DateTime EndDate = System.DateTime.Now;
        public static string ColorsINI = System.AppDomain.CurrentDomain.BaseDirectory+ "Colors.ini";



    }
}
