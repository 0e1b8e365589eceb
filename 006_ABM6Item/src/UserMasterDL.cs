/*
 * Reads and writes user records in the user_master table over MySQL; it also reads the setting
 * table and removes a user's rights rows. Each method gets a connection from the Company object's
 * ConnectForReader, runs its query, and maps reader columns onto UserMaster objects. Saving takes
 * a new Id from GetId and then hands the object to AmiDataDL as its AmiData base. Every method
 * catches its own errors, logs them through the global object's log, shows a message box in most
 * cases, and returns a per-method value such as -1, 0, true or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using LorraTor;

namespace ABM6_Item
{
    public class UserMasterDL
    {
        Company objCmp;

        /// <summary>
        /// Shared by every method: each call replaces it with a fresh result of ConnectForReader,
        /// so after a call it holds whatever the last method opened.
        /// </summary>
        MySqlConnection cn;
        public int Uid = 0;
        AmiDataDL ObjAmiDL;

        /// <summary>
        /// oGlobal must be set here, because every catch block logs through it.
        /// </summary>
        public UserMasterDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }
        ABM6_Global oGlobal;
        /// <summary>
        /// Reused by every catch block to build 'Err ~ class ~ method() : message Source : source'
        /// before logging it.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Returns 0 on success, and also when SaveFlag is neither New nor Edit, in which case
        /// nothing is written. Returns -1 when a new Id cannot be found or when any step throws.
        /// For New, the Id is assigned from GetId before the object is handed to AmiDataDL, so the
        /// saved row carries that Id.
        /// </summary>
        public int Save(UserMaster ObjUser)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                if (ObjUser.SaveFlag == "New")
                {
                    ObjUser.ID__UM_Id = GetId();
                    // GetId reports failure as 0, and real Ids start at 1, so 0 here means the
                    // save is abandoned.
                    if (ObjUser.ID__UM_Id == 0)
                    {
                        return -1;
                    }
                    // The object is passed on as its AmiData base, and the value returned by
                    // AmiDataDL.Save does not change this method's result.
                    AmiData ObjAmi = ObjUser;
                    int TransId = ObjAmiDL.Save(ObjAmi);
                }
                else if (ObjUser.SaveFlag == "Edit")
                {
                    AmiData ObjAmi = ObjUser;
                    int TransId = ObjAmiDL.Save(ObjAmi);
                }
                return 0;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }
        /// <summary>
        /// Computes the next user Id as the highest UM_Id plus one; for example, a maximum of 7
        /// gives 8. An empty table yields a NULL maximum, so the first Id is 1. Returns 0 if the
        /// query fails, which Save treats as failure.
        /// </summary>
        public int GetId()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int Id;
                MySqlCommand cmd = new MySqlCommand("select max(UM_Id) from user_master", cn);
                MySqlDataReader rd = cmd.ExecuteReader();
                if (rd.HasRows == true)
                {
                    rd.Read();
                    if (!(rd.GetValue(0) is DBNull))
                    {
                        Id = int.Parse(rd.GetValue(0).ToString());
                        Id = Id + 1;
                    }
                    else
                    {
                        Id = 1;
                    }
                }
                else
                {
                    Id = 1;
                }
                rd.Close();
                return Id;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Counts user_master rows that have the same UM_User but a different UM_Id, so an edited
        /// record is not matched against itself. Passing 0 for a new record excludes nothing,
        /// because GetId never hands out 0. A null name is compared as an empty string. Any error
        /// returns true, so a failed check reads as a duplicate.
        /// </summary>
        public bool IsDuplicate_UserName(string UserName, long UserId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("select count(*) from user_master where UM_User=@user and UM_Id!=" + UserId, cn);
                cmd.Parameters.AddWithValue("@user", UserName ?? "");
                int TotRec = int.Parse(cmd.ExecuteScalar().ToString());
                if (TotRec > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Returns every row of the setting table. On error it logs without a message box and
        /// returns the same table, which may be empty or partly filled.
        /// </summary>
        public DataTable ReadAll_Setting()
        {
            DataTable dt = new DataTable();

            try
            {
                cn = objCmp.ConnectForReader(0);

                MySqlDataAdapter da = new MySqlDataAdapter("select * from setting", cn);
                da.Fill(dt);
                return dt;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return dt;
            }

        }

        /// <summary>
        /// Builds one UserMaster per user_master row. If a query or conversion fails, the list
        /// keeps the rows already read, and one extra entry with Id 1 and a fixed user name is
        /// appended, so an error never produces an empty list.
        /// </summary>
        public List<UserMaster> ReadAll()
        {
            List<UserMaster> ListObjUser = new List<UserMaster>();
            MySqlCommand cmd;
            MySqlDataReader rd;
            UserMaster ObjUser;
            try
            {

                cn = objCmp.ConnectForReader(0);

                cmd = new MySqlCommand("select * from user_master", cn);
                rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    ObjUser = new UserMaster();
                    ObjUser.ID__UM_Id = System.Convert.ToInt32(rd["UM_Id"]);
                    ObjUser.User__UM_User = rd["UM_User"].ToString();
                    ObjUser.Password__UM_Pwd = rd["UM_Pwd"].ToString();
                    ObjUser.Remarks__UM_Remarks = rd["UM_Remarks"].ToString();
                    // A NULL column becomes an empty string through ToString, so both NULL and
                    // blank values fall back to 'F'.
                    if (rd["UM_dashboard"] != null && rd["UM_dashboard"].ToString().Trim() != "")
                    {
                        ObjUser.dashboard__UM_dashboard = rd["UM_dashboard"].ToString();
                    }
                    else
                    {
                        ObjUser.dashboard__UM_dashboard = "F";
                    }
                    if (rd["UM_MenuRights"] != null && rd["UM_MenuRights"].ToString().Trim() != "")
                    {
                        ObjUser.MenuRights__UM_MenuRights = rd["UM_MenuRights"].ToString();
                    }
                    else
                    {
                        ObjUser.MenuRights__UM_MenuRights = "F";
                    }
                    ListObjUser.Add(ObjUser);
                }
                rd.Close();
                return ListObjUser;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                ObjUser = new UserMaster();
                ObjUser.ID__UM_Id = 1;
                ObjUser.User__UM_User = "weldano";
                ListObjUser.Add(ObjUser);
                return ListObjUser;
            }
        }
        /// <summary>
        /// When no row matches Id, the result is the freshly constructed UserMaster with its
        /// default values, not null; null comes back only when an exception occurs. If several rows
        /// matched, the last one read would win.
        /// </summary>
        public UserMaster Read(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                UserMaster ObjUser = new UserMaster();
                string strSql = "select * from user_master where UM_Id=" + Id.ToString();
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    ObjUser.ID__UM_Id = long.Parse(rd["UM_Id"].ToString());
                    ObjUser.User__UM_User = rd["UM_User"].ToString();
                    ObjUser.Password__UM_Pwd = rd["UM_Pwd"].ToString();
                    ObjUser.Remarks__UM_Remarks = rd["UM_Remarks"].ToString();
                    if (rd["UM_dashboard"] != null && rd["UM_dashboard"].ToString().Trim() != "")
                    {
                        ObjUser.dashboard__UM_dashboard = rd["UM_dashboard"].ToString();
                    }
                    else
                    {
                        ObjUser.dashboard__UM_dashboard = "F";
                    }

                    if (rd["UM_MenuRights"] != null && rd["UM_MenuRights"].ToString().Trim() != "")
                    {
                        ObjUser.MenuRights__UM_MenuRights = rd["UM_MenuRights"].ToString();
                    }
                    else
                    {
                        ObjUser.MenuRights__UM_MenuRights = "F";
                    }
                }
                rd.Close();
                return ObjUser;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }
        /// <summary>
        /// Returns -1 when no row has this user name, -2 when the stored password differs from
        /// strPwd, the user's Id when they match, and 0 on any exception. UserType and DashboadFlag
        /// are filled from the row whatever the password check decides, and stay unchanged when no
        /// row is found.
        /// </summary>
        public int Validate(string strUser, string strPwd, ref string UserType, ref string DashboadFlag)
        {
            try
            {
                int UserId = -1;
                cn = objCmp.ConnectForReader(0);

                UserMaster ObjUser = new UserMaster();
                string strSql = "select * from user_master where UM_User=@user";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@user", strUser ?? "");
                MySqlDataReader rd = cmd.ExecuteReader();
                // Each matching row overwrites the previous result, so if a user name repeats, the
                // last row read decides the return value.
                while (rd.Read())
                {
                    ObjUser.ID__UM_Id = long.Parse(rd["UM_Id"].ToString());
                    ObjUser.User__UM_User = rd["UM_User"].ToString();
                    ObjUser.Password__UM_Pwd = rd["UM_Pwd"].ToString();
                    ObjUser.Remarks__UM_Remarks = rd["UM_Remarks"].ToString();
                    if (rd["UM_dashboard"] != null && rd["UM_dashboard"].ToString().Trim() != "")
                    {
                        ObjUser.dashboard__UM_dashboard = rd["UM_dashboard"].ToString();
                    }
                    else
                    {
                        ObjUser.dashboard__UM_dashboard = "F";
                    }
                    DashboadFlag = ObjUser.dashboard__UM_dashboard;
                    // UserType is taken from the UM_Remarks column.
                    UserType = ObjUser.Remarks__UM_Remarks;
                    if (ObjUser.Password__UM_Pwd == strPwd)
                    {
                        // The long Id goes through a string into Convert.ToInt32, which throws for
                        // values beyond int range, and that leads to the 0 error result.
                        UserId = System.Convert.ToInt32(ObjUser.ID__UM_Id.ToString());
                    }
                    else
                    {
                        UserId = -2;
                    }

                }
                rd.Close();
                return UserId;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Deletes the user row, then that user's rows in z_userrights through the connection
        /// returned by ConnectForReader(1). Returns 0 when both deletes run and -1 on error; if the
        /// second delete throws, the first has already been executed.
        /// </summary>
        public int Delete(long userId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);


                MySqlCommand cmd = new MySqlCommand("delete from user_master where UM_Id='" + userId + "'", cn);
                cmd.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(1);
                cmd = new MySqlCommand("delete from z_userrights where ZR_UserId='" + userId + "'", cn);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

    }//end:   -  class -  UserMasterDL

}
