/*
 * Builds numeric ids for account_master rows, finds the next free record and receipt numbers,
 * lists and loads account groups, and checks group names and codes for duplicates. Every database
 * method first assigns the class's shared cn field from objCmp and then runs its query on that
 * connection. Ids come from GetId, which puts a prefix chosen from Flag, SFlag and MacId in front
 * of a record number, such as the one GetRecId returns. Each method catches every exception, shows
 * it in a MessageBox, writes it to the exception log and returns a fixed fallback value such as 0,
 * "", null, true or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;
using LorraTor;
using ABM6_Reference;
using ClassLibrary1;
using System.Windows.Forms;
using System.Reflection;


namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        #region Gets Methods

        /// <summary>
        /// Joins a numeric prefix and RecId into one id, so that rows of different flags and
        /// machines get different number ranges while RecId counts within each range.
        /// </summary>
        public long GetId(String Flag, long RecId, String SFlag, int MacId)
        {
            try
            {
                Int64 Id;
                Int32 mid = 0;
                int pow;
                Int64 pow1;
                // Flag picks the first digit of the prefix and a non-empty SFlag picks a second
                // digit: G gives 1 or 6, SG gives 3 or 5, and A gives 2 or 7. Any other Flag
                // leaves mid at 0, so the result is just RecId.
                if (Flag == "G")
                {
                    if (SFlag != null && SFlag.ToString() != "")
                    {
                        // For MacId below 10 a zero is put between the prefix digit and MacId, so
                        // MacId 3 under "G" gives 103 and MacId 9 gives 109. From 10 up the digits
                        // join directly, so MacId 12 gives 112.
                        if (MacId < 10)
                            mid = Int32.Parse("60" + MacId.ToString());
                        else
                            mid = Int32.Parse("6" + MacId.ToString());
                    }
                    else
                    {
                        if (MacId < 10)
                            mid = Int32.Parse("10" + MacId.ToString());
                        else
                            mid = Int32.Parse("1" + MacId.ToString());
                    }
                }
                //
                if (Flag == "SG")
                {
                    // Both branches build the prefix the same way as for G, with 5 when SFlag is
                    // set and 3 when it is not. MacId 4 gives 504 or 304.
                    if (SFlag != null && SFlag.ToString() != "")
                    {
                        if (MacId < 10)
                            mid = Int32.Parse("50" + MacId.ToString());
                        else
                            mid = Int32.Parse("5" + MacId.ToString());
                    }
                    else
                    {
                        if (MacId < 10)
                            mid = Int32.Parse("30" + MacId.ToString());
                        else
                            mid = Int32.Parse("3" + MacId.ToString());
                    }
                }

                // With no SFlag and MacId 3, this branch gives mid 203. With SFlag set it gives
                // 703.
                if (Flag == "A")
                {
                    if (SFlag != null && SFlag.ToString() != "")
                    {
                        if (MacId < 10)
                            mid = Int32.Parse("70" + MacId.ToString());
                        else
                            mid = Int32.Parse("7" + MacId.ToString());
                    }
                    else
                    {
                        if (MacId < 10)
                            mid = Int32.Parse("20" + MacId.ToString());
                        else
                            mid = Int32.Parse("2" + MacId.ToString());
                    }
                }


                Id = (mid * 10000000) + RecId;
                // The INI value MasterIdDigits sets how many decimal places RecId gets under the
                // prefix. The power of ten below is taken from it.
                pow = Convert.ToInt32(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                pow1 = (Convert.ToInt64(Math.Pow(10, pow)));
                // pow1 is Int64, so the product is worked out in 64 bits. With mid 203,
                // MasterIdDigits 5 and RecId 42 the id is 203 * 100000 + 42 = 20300042. A RecId
                // with more digits than MasterIdDigits runs over into the prefix digits.
                Id = (mid * pow1) + RecId;

                return Id;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // 0 is the fallback value. Callers cannot tell it apart from a real id unless they
                // check for it.
                return 0;
            }
        }

        /// <summary>
        /// Returns one more than the highest AM_RecId stored for this Flag and MacId, or 1 when
        /// there is none. The result is meant as the RecId input to GetId.
        /// </summary>
        public long GetRecId(String Flag, String DBName, int MacId)
        {
            try
            {
                int RecId;
                // A non-empty DBName opens a new connection to that database. Otherwise the
                // default reader connection is used.
                if (DBName != null && DBName.ToString() != "")
                {
                    cn = objCmp.ConnectForNewConnection(DBName);
                }
                else
                {
                    cn = objCmp.ConnectForReader(1);
                }
                RecId = 0;
                MySqlCommand cmd;
                // Flag goes in as a parameter. MacId is an int, so it is added to the SQL text
                // directly.
                cmd = new MySqlCommand("select max(AM_RecId) from account_master where  AM_Flag=@Flag and AM_MacId=" + MacId, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                MySqlDataReader rdr = cmd.ExecuteReader();
                rdr.Read();

                // max() over no matching rows gives a single NULL row, which is read here as
                // DBNull. That is how an empty set starts at 1.
                if (rdr.GetValue(0) is DBNull)
                {
                    RecId = 1;
                }
                else
                {
                    // Int32.Parse limits the stored maximum to the int range. A larger value
                    // throws, and the method returns 0.
                    RecId = Int32.Parse(rdr.GetValue(0).ToString());
                    RecId++;
                }
                rdr.Close();
                return RecId;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Gives the next receipt id: max(R_Id) + 1 over the whole receip_master table, with no
        /// filter, or 1 when the table is empty.
        /// </summary>
        public long GetRecId_Receipt()
        {
            try
            {
                
                cn = objCmp.ConnectForReader(1);

                int RecId;
                RecId = 0;
                MySqlCommand cmd;
                // Two callers that read the same max before either inserts get the same id.
                // Nothing here holds a lock or a reservation.
                cmd = new MySqlCommand("select max(R_Id) from receip_master", cn);
                MySqlDataReader rdr = cmd.ExecuteReader();
                rdr.Read();
                if (rdr.GetValue(0) is DBNull)
                {
                    RecId = 1;
                }
                else
                {
                    RecId = Int32.Parse(rdr.GetValue(0).ToString());
                    RecId++;
                }
                rdr.Close();
                return RecId;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Works like GetRecId_Receipt but on R_No and returns the number as a string. For example,
        /// a stored max of 57 gives "58".
        /// </summary>
        public String GetNo_Receipt()
        {
            try
            {
                
                cn = objCmp.ConnectForReader(1);

                int RecId;
                String Rno = "";

                RecId = 0;
                MySqlCommand cmd;
                // The max value is parsed as an int after ToString. A value that is not numeric or
                // is outside the int range makes the method return "".
                cmd = new MySqlCommand("select max(R_No) from receip_master", cn);
                MySqlDataReader rdr = cmd.ExecuteReader();
                rdr.Read();

                if (rdr.GetValue(0) is DBNull)
                {
                    RecId = 1;
                }
                else
                {
                    RecId = Int32.Parse(rdr.GetValue(0).ToString());
                    RecId++;
                }
                rdr.Close();
                Rno = RecId.ToString();


                return Rno;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The empty string is the fallback value, so callers must treat "" as a failure
                // and not as a receipt number.
                return "";
            }
        }

        /// <summary>
        /// Same max + 1 rule as GetRecId, but limited to level 3 rows and always for the current
        /// machine's oGlobal.MacId. It always uses the default reader connection.
        /// </summary>
        public long GetRecId_WithLevel(String Flag)
        {
            try
            {
                
                cn = objCmp.ConnectForReader(1);

                int RecId;

                RecId = 0;
                MySqlCommand cmd;
                // The AM_Level=3 filter means record numbers at other levels do not count, so a
                // number can repeat one already used at another level for the same flag and
                // machine.
                cmd = new MySqlCommand("select max(AM_RecId) from account_master where  AM_Flag=@Flag and AM_MacId=" + oGlobal.MacId + " and AM_Level=3", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                MySqlDataReader rdr = cmd.ExecuteReader();
                rdr.Read();

                if (rdr.GetValue(0) is DBNull)
                {
                    RecId = 1;
                }
                else
                {
                    RecId = Int32.Parse(rdr.GetValue(0).ToString());
                    RecId++;
                }
                rdr.Close();
                return RecId;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion

        #region AccountGroup

        /// <summary>
        /// Lists every group row (AM_Flag 'G') that is not deleted, with only its id and name
        /// filled. This is enough to fill a combo box.
        /// </summary>
        public List<AccountGroup> comboUnderGrp()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<AccountGroup> rslt = new List<AccountGroup>();
                // AM_DeleteFlag != 'T' also leaves out rows whose flag is NULL, because in SQL a
                // comparison with NULL is never true.
                MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter("select * from account_master where AM_Flag='G' and AM_DeleteFlag != 'T'", cn);
                DataSet ds = new DataSet();
                da.Fill(ds, "account_master");
                DataTable dt = ds.Tables["account_master"];
                int i = dt.Rows.Count;
                for (int j = 0; j < i; j++)
                {
                    AccountGroup res = new AccountGroup();
                    // AM_AccId is narrowed to int here. An id above the int range makes
                    // Convert.ToInt32 throw, and the method returns null.
                    res.Id__AM_AccId = Convert.ToInt32(dt.Rows[j]["AM_AccId"]);
                    res.Name__AM_AccName = dt.Rows[j]["AM_AccName"].ToString();
                    rslt.Add(res);
                }

                return rslt;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // null, not an empty list, marks a failure, so callers must check for null before
                // they loop.
                return null;
            }
        }

        /// <summary>
        /// Same as comboUnderGrp, but leaves out groups whose AM_GrpNo is 0. Only groups that sit
        /// under another group are listed.
        /// </summary>
        public List<AccountGroup> comboUnderSubGrp()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<AccountGroup> rslt = new List<AccountGroup>();
                // The literal 0 is turned into text in the SQL, so the filter is AM_GrpNo!=0.
                MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter("select * from account_master where AM_Flag='G' and AM_GrpNo!=" + 0 + " and AM_DeleteFlag != 'T'", cn);
                DataSet ds = new DataSet();
                da.Fill(ds, "account_master");
                DataTable dt = ds.Tables["account_master"];
                int i = dt.Rows.Count;
                for (int j = 0; j < i; j++)
                {
                    AccountGroup res = new AccountGroup();
                    res.Id__AM_AccId = Convert.ToInt32(dt.Rows[j]["AM_AccId"]);
                    res.Name__AM_AccName = dt.Rows[j]["AM_AccName"].ToString();
                    rslt.Add(res);

                }

                return rslt;

            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        #region IsDuplicate

        /// <summary>
        /// Reports whether another row with the same flag already uses Name. Through the ref
        /// DeleteFlag it also passes back the highest delete flag among those rows.
        /// </summary>
        public Boolean IsDuplicate_GroupName(String Name, long Id, String GrpFlag, ref String DeleteFlag)
        {
            try
            {
                
                cn = objCmp.ConnectForReader(1);
                //Connection
                Int32 Ctr = 0;
                // AM_AccId != Id leaves out the record being edited, so saving a record without
                // changing its name does not match itself.
                String SqlSelect = "";
                // count(*) alongside max() of the flag gives a single row, so DeleteFlag comes from
                // the highest flag value among the matching rows.
                SqlSelect = "select count(*) ctr ,max(AM_DeleteFlag) AM_DeleteFlag from account_master where AM_AccName=@Name and AM_AccId!=" + Id + " and AM_Flag=@GrpFlag";
                MySqlCommand Cmd;
                MySqlDataReader Rdr;
                Cmd = new MySqlCommand(SqlSelect, cn);
                Cmd.Parameters.AddWithValue("@Name", Name);
                Cmd.Parameters.AddWithValue("@GrpFlag", GrpFlag);
                Rdr = Cmd.ExecuteReader();
                // The aggregate query always returns exactly one row, so this loop runs once.
                while (Rdr.Read())
                {
                    Ctr = Int32.Parse(Rdr["ctr"].ToString());
                    // With no matches, max() is NULL and reads as an empty string, so DeleteFlag
                    // keeps whatever value the caller passed in.
                    if (Rdr["AM_DeleteFlag"] != null && Rdr["AM_DeleteFlag"].ToString() != "")
                    {
                        DeleteFlag = Rdr["AM_DeleteFlag"].ToString();
                    }
                }
                Rdr.Close();
                // A failure returns true, so a false result means the name is free.
                if (Ctr == 0)
                {
                    return false;
                }
                
                return true;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Same check as IsDuplicate_GroupName, but on AM_AccCode, returning only a count. Errors
        /// return false here.
        /// </summary>
        public Boolean IsDuplicate_GroupCode(String GrpCode, Int32 GrpId, String GrpFlag)
        {
            try
            {
                
                cn = objCmp.ConnectForReader(1);

                //Connection
                MySqlCommand Cmd = new MySqlCommand("select count(*) from account_master where AM_AccCode=@GrpCode and AM_AccId!=" + GrpId + " and AM_Flag=@GrpFlag", cn);
                Cmd.Parameters.AddWithValue("@GrpCode", GrpCode);
                Cmd.Parameters.AddWithValue("@GrpFlag", GrpFlag);
                // count(*) always returns one value, so ExecuteScalar is never null here. A count
                // above 0 means the code is taken by another row.
                Int32 Ctr = Int32.Parse(Cmd.ExecuteScalar().ToString());
                if (Ctr > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Reads the allgrp.
        /// </summary>
        /// <param name="GrpFlag">The GRP flag.</param>
        /// <returns></returns>
        public List<AccountGroup> ReadAllgrp(String GrpFlag)
        {
            try
            {
                
                cn = objCmp.ConnectForReader(0);
                string SqlSelect;
                List<AccountGroup> alRes = new List<AccountGroup>();

                SqlSelect = "select * from account_master where AM_Flag='G' and AM_DeleteFlag != 'T'";
                MySqlCommand cmdItem = new MySqlCommand(SqlSelect, cn);
                MySqlDataAdapter daItem = new MySqlDataAdapter(SqlSelect, cn);
                DataSet ds = new DataSet();
                daItem.Fill(ds, "account_master");
                DataTable dt = ds.Tables["account_master"];
                int rCount = dt.Rows.Count;
                MySqlDataReader rdr = cmdItem.ExecuteReader();
                for (int i = 0; i < rCount; i++)
                {
                    AccountGroup accres = new AccountGroup();

                    accres.Id__AM_AccId = Convert.ToInt32(dt.Rows[i]["AM_AccId"]);
                    accres.Code__AM_AccCode = dt.Rows[i]["AM_AccCode"].ToString();
                    accres.Name__AM_AccName = dt.Rows[i]["AM_AccName"].ToString();
                    accres.DisplayName__AM_AccAlias = dt.Rows[i]["AM_AccAlias"].ToString();
                    accres.GroupNo__AM_GrpNo = Convert.ToInt32(dt.Rows[i]["AM_GrpNo"].ToString());
                    accres.Remarks__AM_Remarks = dt.Rows[i]["AM_Remarks"].ToString();
                    alRes.Add(accres);

                }
                rdr.Close();

                return alRes;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// With GrpFlag "G", returns every group that has a parent (AM_GrpNo != 0) and ignores
        /// GroupId. With any other GrpFlag, returns only the groups whose AM_GrpNo equals GroupId.
        /// </summary>
        public List<AccountGroup> ReadAllgrp(String GrpFlag, Int32 GroupId)
        {

            try
            {
               
                cn = objCmp.ConnectForReader(0);
                string SqlSelect;
                List<AccountGroup> alRes = new List<AccountGroup>();
                // Only the exact string "G" picks the first branch. Null or any other value
                // filters by GroupId.
                if (GrpFlag == "G")
                {
                    SqlSelect = "select * from account_master where AM_Flag='G' and AM_GrpNo != 0 and AM_DeleteFlag != 'T'";
                }
                else
                {
                    SqlSelect = "select * from account_master where AM_Flag='G' and AM_DeleteFlag != 'T'";
                    // GroupId is an Int32, so it is added to the SQL text directly.
                    SqlSelect = SqlSelect + " And AM_GrpNo=" + GroupId;
                }
                // Both branches are sorted by AM_AccName.
                SqlSelect += "  Order By AM_AccName ";
                MySqlCommand cmdItem = new MySqlCommand(SqlSelect, cn);
                MySqlDataAdapter daItem = new MySqlDataAdapter(SqlSelect, cn);
                DataSet ds = new DataSet();
                daItem.Fill(ds, "account_master");
                DataTable dt = ds.Tables["account_master"];
                int rCount = dt.Rows.Count;
                MySqlDataReader rdr = cmdItem.ExecuteReader();
                for (int i = 0; i < rCount; i++)
                {
                    AccountGroup accres = new AccountGroup();

                    // Unlike the other ReadAllgrp overloads, this one also fills AccType and
                    // OpeningSign.
                    accres.Id__AM_AccId = Convert.ToInt32(dt.Rows[i]["AM_AccId"]);
                    accres.Code__AM_AccCode = dt.Rows[i]["AM_AccCode"].ToString();
                    accres.Name__AM_AccName = dt.Rows[i]["AM_AccName"].ToString();
                    accres.DisplayName__AM_AccAlias = dt.Rows[i]["AM_AccAlias"].ToString();
                    accres.AccType__AM_AccType = dt.Rows[i]["AM_AccType"].ToString();
                    accres.GroupNo__AM_GrpNo = Convert.ToInt32(dt.Rows[i]["AM_GrpNo"].ToString());
                    accres.Remarks__AM_Remarks = dt.Rows[i]["AM_Remarks"].ToString();
                    accres.OpeningSign__AM_OpeningSign = dt.Rows[i]["AM_OpeningSign"].ToString();
                    alRes.Add(accres);

                }
                rdr.Close();

                return alRes;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Lists child groups (AM_GrpNo &gt; 0), which can be narrowed by a prefix match on a
        /// column the caller names and by an account type.
        /// </summary>
        public List<AccountGroup> ReadAllgrp(String GrpFlag, String AccType, String DataValue, String DataField)
        {
            try
            {
                
                cn = objCmp.ConnectForReader(0);
                string SqlSelect;
                List<AccountGroup> alRes = new List<AccountGroup>();
                 SqlSelect = "select * from account_master where AM_Flag='G' and AM_DeleteFlag != 'T'";
                  // A null or empty DataField skips the column filter. In that case the @DataValue
                  // parameter is still added but is not used.
                  if( DataField !="" &&  DataField !=null)
                      {
                      // The column name cannot be a parameter, so it is wrapped in backticks with
                      // any backtick inside doubled. "AM_AccName" becomes `AM_AccName`.
                      SqlSelect = SqlSelect + "    and       `" + DataField.Replace("`", "``") + "` like @DataValue ";
                      }
                // An AccType of "-" means "any type". Any other value, including an empty string,
                // must match AM_AccType exactly.
                if (AccType == "-") SqlSelect += "  and AM_GrpNo>0";
                else SqlSelect = SqlSelect + " And AM_AccType=@AccType and AM_GrpNo>0";
                MySqlCommand cmdItem = new MySqlCommand(SqlSelect, cn);
                // The % makes this a starts-with match. "Ca" becomes "Ca%", and an empty DataValue
                // becomes "%", which matches every non-NULL value.
                cmdItem.Parameters.AddWithValue("@DataValue", DataValue + "%");
                cmdItem.Parameters.AddWithValue("@AccType", AccType);
                MySqlDataAdapter daItem = new MySqlDataAdapter(SqlSelect, cn);
                // The adapter has its own SelectCommand, separate from cmdItem, so it needs the
                // same parameters added again. The rows come from this adapter's Fill.
                daItem.SelectCommand.Parameters.AddWithValue("@DataValue", DataValue + "%");
                daItem.SelectCommand.Parameters.AddWithValue("@AccType", AccType);
                DataSet ds = new DataSet();
                daItem.Fill(ds, "account_master");
                DataTable dt = ds.Tables["account_master"];
                int rCount = dt.Rows.Count;
                MySqlDataReader rdr = cmdItem.ExecuteReader();
                for (int i = 0; i < rCount; i++)
                {
                    AccountGroup accres = new AccountGroup();

                    accres.Id__AM_AccId = Convert.ToInt32(dt.Rows[i]["AM_AccId"]);
                    accres.Code__AM_AccCode = dt.Rows[i]["AM_AccCode"].ToString();
                    accres.Name__AM_AccName = dt.Rows[i]["AM_AccName"].ToString();
                    accres.DisplayName__AM_AccAlias = dt.Rows[i]["AM_AccAlias"].ToString();
                    accres.GroupNo__AM_GrpNo = Convert.ToInt32(dt.Rows[i]["AM_GrpNo"].ToString());
                    accres.Remarks__AM_Remarks = dt.Rows[i]["AM_Remarks"].ToString();
                    alRes.Add(accres);

                }
                rdr.Close();

                return alRes;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Lists child groups whose AM_AccType is any of the types in a comma-separated AccType
        /// string. Each type is sent as its own parameter.
        /// </summary>
        public List<AccountGroup> ReadAllgrp_ForFianlAccount(String AccType)
        {
            try
            {
                
                cn = objCmp.ConnectForReader(0);
                string SqlSelect;
                List<AccountGroup> alRes = new List<AccountGroup>();

                SqlSelect = "select * from account_master where AM_Flag='G' and AM_DeleteFlag != 'T'";

                List<String> accTypeValues = new List<String>();
                // Each comma-separated part is trimmed. A null AccType makes Split throw, and the
                // method returns null.
                foreach (String part in AccType.Split(','))
                {
                    String value = part.Trim();
                    // A part wrapped in single quotes has the quotes removed and any doubled quote
                    // made single. "'A', 'B'" gives A and B, and "'O''K'" gives O'K. A lone quote
                    // character is kept as it is.
                    if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
                        value = value.Substring(1, value.Length - 2).Replace("''", "'");
                    accTypeValues.Add(value);
                }
                // Each value gets its own parameter name, @AccType0, @AccType1 and so on. Two
                // values give "in (@AccType0,@AccType1)". An empty AccType gives one empty value,
                // which matches only AM_AccType ''.
                String[] accTypeParams = new String[accTypeValues.Count];
                for (int k = 0; k < accTypeValues.Count; k++)
                    accTypeParams[k] = "@AccType" + k;

                SqlSelect = SqlSelect + " And AM_AccType in (" + String.Join(",", accTypeParams) + ") and AM_GrpNo>0";
               
                MySqlCommand cmdItem = new MySqlCommand(SqlSelect, cn);
                MySqlDataAdapter daItem = new MySqlDataAdapter(SqlSelect, cn);
                // Each parameter is added to both cmdItem and the adapter's own SelectCommand,
                // because they are separate command objects.
                for (int k = 0; k < accTypeValues.Count; k++)
                {
                    cmdItem.Parameters.AddWithValue(accTypeParams[k], accTypeValues[k]);
                    daItem.SelectCommand.Parameters.AddWithValue(accTypeParams[k], accTypeValues[k]);
                }
                DataSet ds = new DataSet();
                daItem.Fill(ds, "account_master");
                DataTable dt = ds.Tables["account_master"];
                int rCount = dt.Rows.Count;
                MySqlDataReader rdr = cmdItem.ExecuteReader();
                for (int i = 0; i < rCount; i++)
                {
                    AccountGroup accres = new AccountGroup();

                    accres.Id__AM_AccId = Convert.ToInt32(dt.Rows[i]["AM_AccId"]);
                    accres.Code__AM_AccCode = dt.Rows[i]["AM_AccCode"].ToString();
                    accres.Name__AM_AccName = dt.Rows[i]["AM_AccName"].ToString();
                    accres.DisplayName__AM_AccAlias = dt.Rows[i]["AM_AccAlias"].ToString();
                    accres.GroupNo__AM_GrpNo = Convert.ToInt32(dt.Rows[i]["AM_GrpNo"].ToString());
                    accres.Remarks__AM_Remarks = dt.Rows[i]["AM_Remarks"].ToString();
                    alRes.Add(accres);

                }
                rdr.Close();

                return alRes;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Loads one group row by id. When no row matches, it returns an empty AccountGroup, not
        /// null. Null is returned only on error.
        /// </summary>
        public AccountGroup ReadSubGrp(long grpId)
        {
            try
            {
                
                cn = objCmp.ConnectForReader(0);
                // grpId is a long, so it is added to the SQL text directly. The AM_Flag='G' filter
                // means an id that belongs to a non-group row finds nothing.
                MySqlCommand cmd = new MySqlCommand("select * from account_master where AM_AccId=" + grpId + " and AM_Flag='G'", cn);
                MySqlDataReader Rdr = cmd.ExecuteReader();
                AccountGroup res = new AccountGroup();
                // Only the first row is read. If more than one row matches, the others are
                // ignored.
                if (Rdr.HasRows)
                {
                    Rdr.Read();
                    res.Id__AM_AccId = Convert.ToInt32(Rdr["AM_AccId"].ToString());
                    res.MacId__AM_MacId = Convert.ToInt32(Rdr["AM_MacId"].ToString());
                    res.recordId__AM_RecId = Convert.ToInt32(Rdr["AM_RecId"].ToString());
                    res.UserId__AM_UserId = Convert.ToInt32(Rdr["AM_UserId"].ToString());

                    res.Code__AM_AccCode = Rdr["AM_AccCode"].ToString();
                    res.Name__AM_AccName = Rdr["AM_AccName"].ToString();
                    res.DisplayName__AM_AccAlias = Rdr["AM_AccAlias"].ToString();
                    res.AccType__AM_AccType = Rdr["AM_AccType"].ToString();
                    res.GroupNo__AM_GrpNo = Convert.ToInt32(Rdr["AM_GrpNo"].ToString());
                    res.Level__AM_Level = Convert.ToInt32(Rdr["AM_Level"].ToString());
                    res.Remarks__AM_Remarks = Rdr["AM_Remarks"].ToString();


                }
                Rdr.Close();
                // This method closes the shared cn field itself before it returns.
                cn.Close();

                return res;
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

    }
}
