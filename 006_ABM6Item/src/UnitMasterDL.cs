/*
 * Reads, checks, saves and deletes unit_master rows, and counts the items rows that refer to a
 * unit. Each method gets a reader connection from objCmp.ConnectForReader(0) into the shared cn
 * field, runs one MySQL command and returns the result. On any exception a method shows the error
 * in a message box, writes the same text through oGlobal.objLog and returns a fixed fallback
 * value. That value is null, 0, true or false depending on the method. Save leaves the actual
 * write to AmiDataDL, and for a new record it first takes the next id from GetId.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;//Company,AmiData

namespace ABM6_Item
{
    public class UnitMasterDL
    {
        /// <summary>
        /// Supplies every connection this class uses, and is also handed to AmiDataDL.
        /// </summary>
        private Company objCmp;
        /// <summary>
        /// Overwritten by each method with a fresh connection, so it only refers to the connection
        /// of the most recent call.
        /// </summary>
        private MySqlConnection cn;
        /// <summary>
        /// Built once in the constructor from the same company and global objects, so saves run
        /// against the same company as the reads.
        /// </summary>
        private LorraTor.AmiDataDL ObjAmiDL;
        private LorraTor.ABM6_Global oGlobal;

        public string SaveFlag;

        public int UnitId;
        /// <summary>
        /// Rebuilt in every catch block, so it only holds the text of the latest error.
        /// </summary>
        private string LogMessage = "";

        #region Methods

        /// <summary>
        /// Stores the two objects and creates the save helper; all other methods need oGlobal for
        /// logging and MacId.
        /// </summary>
        public UnitMasterDL(Company ObjC, LorraTor.ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;


            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        /// <summary>
        /// Returns every row with a positive UM_Id, filling only id, code, unit and remarks and
        /// leaving MacId, RecId and UserId as UnitMaster sets them. An empty table gives an empty
        /// list, while an error gives null. A NULL UM_Id makes Convert.ToInt32 throw, which also
        /// ends in null.
        /// </summary>
        public List<UnitMaster> ReadAll()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<UnitMaster> ObjUnit = new List<UnitMaster>();
                UnitMaster ObjList = null;

                string strsql = "";
                // The literal 0 is concatenated in, so the text becomes "UM_Id >  0 ".
                strsql = "select * from unit_master where UM_Id >  " + 0 + " ";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ObjList = new UnitMaster();

                    ObjList.UnitID__UM_Id = Convert.ToInt32(dr["UM_Id"]);
                    ObjList.UnitCode__UM_UnitCode = dr["UM_UnitCode"].ToString();
                    ObjList.Unit__UM_Unit = dr["UM_Unit"].ToString();
                    ObjList.Remarks__UM_Remarks = dr["UM_Remarks"].ToString();

                    ObjUnit.Add(ObjList);
                }
                dr.Close();
                return ObjUnit;
            }
            catch (Exception ex)
            {
                // For example, this produces "Err ~ UnitMasterDL ~  ReadAll()  :   " followed by
                // the exception message and its source. GetCurrentMethod runs inside the catch, so
                // it names the enclosing method.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage.ToString());
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Returns the UM_Unit text of the matching row. No match gives an empty string and an
        /// error gives null, so a caller can tell these two cases apart.
        /// </summary>
        public string Read_UnitName(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string UnitName = "";

                string strsql;
                strsql = "select * from unit_master where UM_Id='" + Id + "'";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                // Only the first row is read, whatever the query returns.
                if (dr.HasRows == true)
                {
                    dr.Read();
                    UnitName = dr["UM_Unit"].ToString();
                }
                dr.Close();

                return UnitName;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage.ToString());
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// A UnitMaster object is returned even when no row matches, holding whatever values it was
        /// constructed with. Null comes back only on error.
        /// </summary>
        public UnitMaster Read(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                UnitMaster ObjUnit = new UnitMaster();

                string strsql = "";
                strsql = "select * from unit_master where UM_Id='" + Id + "'";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows == true)
                {
                    dr.Read();
                    // UM_Id is converted through its text. The three columns below are tested for
                    // DBNull because Convert.ToInt32 on an empty value would throw, and a NULL
                    // becomes 0 instead.
                    ObjUnit.UnitID__UM_Id = Convert.ToInt32(dr["UM_Id"].ToString());
                    if (dr["UM_MacId"] is DBNull == true)
                    { ObjUnit.MacId__UM_MacId = 0; }
                    else
                    { ObjUnit.MacId__UM_MacId = Convert.ToInt32(dr["UM_MacId"].ToString()); }
                    if (dr["UM_RecId"] is DBNull == true)
                    { ObjUnit.RecId__UM_RecId = 0; }
                    else
                    { ObjUnit.RecId__UM_RecId = Convert.ToInt32(dr["UM_RecId"].ToString()); }
                    if (dr["UM_UserId"] is DBNull == true)
                    { ObjUnit.UserId__UM_UserId = 0; }
                    else
                    { ObjUnit.UserId__UM_UserId = Convert.ToInt32(dr["UM_UserId"].ToString()); }

                    // DBNull.ToString gives an empty string, so NULL text columns arrive as ""
                    // rather than null.
                    ObjUnit.UnitCode__UM_UnitCode = dr["UM_UnitCode"].ToString();
                    ObjUnit.Unit__UM_Unit = dr["UM_Unit"].ToString();
                    ObjUnit.Remarks__UM_Remarks = dr["UM_Remarks"].ToString();

                }
                dr.Close();

                return ObjUnit;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage.ToString());
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Only a SaveFlag of exactly "New" takes the insert path. Any other value, including null,
        /// saves the object with the id and audit fields it already has. The result comes from
        /// AmiDataDL.Save, or is 0 on error.
        /// </summary>
        public int Save(UnitMaster ObjUnit)
        {
            try
            {
                AmiData ObjAmi = new AmiData();
                int funRes = 0;
                if (ObjUnit.SaveFlag == "New")
                {
                    long Auditid;
                    // The new id comes from GetId. For example, if the largest UM_Id is 7, then
                    // UM_Id and RecId both become 8, MacId is taken from oGlobal and UserId is set
                    // to 1.
                    Auditid = GetId();
                    ObjUnit.MacId__UM_MacId = oGlobal.MacId;
                    ObjUnit.UnitID__UM_Id = Convert.ToInt32(Auditid);
                    ObjUnit.RecId__UM_RecId = Convert.ToInt32(ObjUnit.UnitID__UM_Id);
                    ObjUnit.UserId__UM_UserId = 1;
                    // This assignment compiles because UnitMaster derives from AmiData; the new
                    // AmiData created above is replaced here.
                    ObjAmi = ObjUnit;
                    funRes = ObjAmiDL.Save(ObjAmi);
                }
                else
                {
                    ObjAmi = ObjUnit;
                    funRes = ObjAmiDL.Save(ObjAmi);
                }
                return funRes;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage.ToString());
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns one more than the largest UM_Id, so 41 leads to 42. On an empty table MAX
        /// returns a single NULL row, and the DBNull branch gives 1. An error gives 0.
        /// </summary>
        public long GetId()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int Id;
                string strsql;
                strsql = "select max(UM_Id) from unit_master";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows == true)
                {
                    dr.Read();
                    if (dr.GetValue(0) is DBNull)
                    {
                        Id = 1;
                    }
                    else
                    {
                        // int.Parse reads the text of the maximum, and a value beyond the int
                        // range throws, which ends in the 0 fallback.
                        Id = int.Parse(dr.GetValue(0).ToString());
                        Id = Id + 1;
                    }
                }
                else
                {
                    Id = 1;
                }
                dr.Close();

                return Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage.ToString());
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Passing the record's own id excludes it, so an unchanged code on edit is not a
        /// duplicate. Pass 0 for a new record. Errors return true, which reads as a
        /// duplicate.
        /// </summary>
        public bool IsDuplicate_UnitCode(string UnitCode, long UnitId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd;
                int count;

                // The code is sent as a parameter while the id is joined into the SQL text.
                // Passing 0 compares against no real row, because ReadAll and GetId only deal with
                // positive ids.
                cmd = new MySqlCommand("select count(*) from unit_master where UM_UnitCode=@UnitCode and UM_Id!=" + UnitId, cn);
                cmd.Parameters.AddWithValue("@UnitCode", UnitCode);
                // The count comes back from ExecuteScalar as a number and is parsed through its
                // text.
                count = int.Parse(cmd.ExecuteScalar().ToString());


                if (count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage.ToString());
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

        }

        /// <summary>
        /// When both name and code are non-empty, a row matching either one counts as a duplicate.
        /// When both are empty, strsql stays empty and the command fails,
        /// which returns false.
        /// </summary>
        public bool IsDuplicate_Unit(string UnitName, string UnitCode, long UnitId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strsql = "";
                MySqlCommand cmd;
                int count;

                // For example, name "Kg" with an empty code runs the name-only query, and an empty
                // name with code "KG" runs the code-only query. A null argument throws on Length
                // and returns false through the catch.
                if (UnitName.Length > 0)
                {
                    strsql = "select count(*) from unit_master where UM_Unit=@UnitName and UM_Id!=" + UnitId;
                }
                if (UnitCode.Length > 0)
                {
                    // The ternary tests whether the name branch already filled strsql, which is
                    // what selects the OR query.
                    strsql = (strsql.Length > 0 ? "select count(*) from unit_master where (UM_Unit=@UnitName or UM_UnitCode=@UnitCode) and UM_Id!=" : "select count(*) from unit_master where UM_UnitCode=@UnitCode and UM_Id!=") + UnitId;
                }

                cmd = new MySqlCommand(strsql, cn);
                // Both parameters are always added, even when the chosen query uses only one of
                // them.
                cmd.Parameters.AddWithValue("@UnitName", UnitName);
                cmd.Parameters.AddWithValue("@UnitCode", UnitCode);
                count = int.Parse(cmd.ExecuteScalar().ToString());


                if (count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage.ToString());
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }

        }

        /// <summary>
        /// Same id rule as the code check: the record's own id is excluded, but an error reports no
        /// duplicate.
        /// </summary>
        public bool IsDuplicate_UnitName(string UnitName, long UnitId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd;
                int count;

                // The name is sent as a parameter while the id is joined into the SQL text, as in
                // the code check.
                cmd = new MySqlCommand("select count(*) from unit_master where UM_Unit=@UnitName and UM_Id!=" + UnitId, cn);
                cmd.Parameters.AddWithValue("@UnitName", UnitName);
                count = int.Parse(cmd.ExecuteScalar().ToString());


                if (count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage.ToString());
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }

        }

        /// <summary>
        /// Returns true when any item still refers to the unit, meaning it must not be deleted. On
        /// error it returns true, which blocks the delete.
        /// </summary>
        public bool Validate_UnitDelete(long Unitid)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strsql = "";
                // The id is written inside quotes, and the count covers every items row with that
                // IM_UnitId.
                strsql = "select count(*) from items where IM_UnitId='" + Unitid + "' ";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());

                if (count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage.ToString());
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

        }

        /// <summary>
        /// Returns 0 both on success and on error, so the return value never shows the outcome;
        /// only the message box and the log do. It does not check item references itself.
        /// </summary>
        public int Delete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // A connection from ConnectForReader is also used for this delete.
                MySqlCommand cmd = new MySqlCommand("delete from unit_master where UM_Id='" + Id + "'", cn);
                cmd.ExecuteNonQuery();

                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage.ToString());
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// The caller's table is replaced with a new DataTable before the query runs. On error the
        /// caller is left with an empty table, not its previous contents. On success it holds every
        /// column of each row with a positive UM_Id.
        /// </summary>
        public void ReadAll_Unit(ref DataTable dt)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string strsql = "";

                strsql = "select * from unit_master where UM_Id > 0";
                MySqlDataAdapter da = new MySqlDataAdapter(strsql, cn);

                da.Fill(dt);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage.ToString());
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
#endregion
