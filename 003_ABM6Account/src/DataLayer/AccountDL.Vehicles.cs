/*
 * Reads and writes account, vehicle, state, financial-year and birthday data in MySQL for the
 * AccountDL data layer, mostly by filling a caller's DataTable or returning a single value. Every
 * method first stores a connection from objCmp in the shared cn field, so each call replaces the
 * connection left by the previous one. Saving a vehicle runs a fixed chain: Save_vehicle asks
 * GetRecId_vehicle for the next per-machine record number, turns it into a full id with
 * GetId_vehicle, and hands the object to ObjAmiDL.Save, once for the current database and
 * optionally once per company database. Most methods catch exceptions, show and log a message
 * built from the class and method name, and return a fallback value the caller must recognise.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Reflection;
using ABM6_Account.Defination;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        /// <summary>
        /// Returns ad_TaxTypeId from the account_detail row of oGlobal.SalesAcc. It returns 0 when
        /// no row matches and also when anything fails, so a caller cannot tell a real tax type id
        /// of 0 from a missing or failed lookup.
        /// </summary>
        public int Get_TaxType()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int MACId = 0;

                string mString = " select  ad_TaxTypeId from  account_detail where ad_accid = @SalesAcc ";
                MySqlCommand cmd = new MySqlCommand(mString, cn);
                cmd.Parameters.AddWithValue("@SalesAcc", Convert.ToString(oGlobal.SalesAcc));
                MySqlDataReader dt1 = cmd.ExecuteReader();

                // If several rows match, each one overwrites MACId, so the last row read wins.
                while (dt1.Read())
                {
                    // A NULL column becomes an empty string here, Int32.Parse throws, and the
                    // catch block turns that into 0.
                    MACId = Int32.Parse(dt1["ad_TaxTypeId"].ToString());
                }
                dt1.Close();
                return MACId;
            }
            catch (Exception ER)
            {

                // Builds a message of the form "Err ~ AccountDL ~ Get_TaxType() : text Source :
                // source", shows it to the user and writes it to the exception log before
                // returning the fallback.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ER.Message + " Source : " + ER.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage); return 0;
            }
        }

        /// <summary>
        /// Replaces the caller's table with a new one holding AD_Transport, AD_City and
        /// AD_CreditDays for one account. If the failure comes after the new table is assigned, the
        /// caller gets an empty table rather than the old one.
        /// </summary>
        public void Readaccount_detail(long AccId, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                dt = new DataTable();
                string mString = "";

                mString = "  select AD_Transport,AD_City,AD_CreditDays  from  account_detail where AD_AccId= " + AccId + " ";
                MySqlDataAdapter da = new MySqlDataAdapter(mString, cn);
                da.Fill(dt);
            }
            catch (Exception ER)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ER.Message + " Source : " + ER.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks up to six phone numbers, in the order Mob1 to Mob6, against blacklisted accounts
        /// other than Id. Each number is compared with six phone columns of account_detail. The
        /// first number that matches stops the search: its account name is returned and the number
        /// is copied into MobileNo. With no match the result is "" and MobileNo keeps its incoming
        /// value.
        /// </summary>
        public string IsDuplicate_CustBlackListed(string Mob1, string Mob2, string Mob3, string Mob4, string Mob5, string Mob6, ref string MobileNo, long Id)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                string CustName = "";
                string sql = "";


                // Only an empty string skips a number. A null passes this test and is then sent to
                // the query as an empty string by the ?? on the parameter.
                if (Mob1 != "")
                {

                    sql = "select AM_AccName from account_detail AD,account_master AM where AM.AM_AccId = AD.AD_AccId and";
                    sql = sql + "  (AD_CtMob1=@Mob ";
                    sql = sql + "  or AD_CtMob2=@Mob  ";
                    sql = sql + " or  AD_CtMob3=@Mob  ";
                    sql = sql + "  or AD_Mobile1=@Mob  ";
                    sql = sql + "  or AD_Phone_O1=@Mob  ";
                    sql = sql + "  or AD_Phone_R=@Mob ) ";

                    // The account being edited is excluded so that its own numbers never count as
                    // a match, and only rows flagged 'T' in AD_BlackCustFlag are considered.
                    sql = sql + "  and AD_AccId!=" + Id + " and AD_BlackCustFlag = 'T' ";

                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    cmd.Parameters.AddWithValue("@Mob", Mob1 ?? "");
                    MySqlDataReader dt = cmd.ExecuteReader();

                    // If several blacklisted accounts share the number, the name read last is the
                    // one returned.
                    while (dt.Read())
                    {
                        CustName = dt["AM_AccName"].ToString();
                    }
                    dt.Close();

                    // CustName is only non-empty after a match, so an earlier miss cannot trigger
                    // the return in a later block.
                    if (CustName != "")
                    {
                        MobileNo = Mob1;
                        return CustName;
                    }
                }

                if (Mob2 != "")
                {
                    // Each later block asks objCmp for a connection again before running the same
                    // query with the next number.
                    cn = objCmp.ConnectForReader(0);
                    sql = "select AM_AccName from account_detail AD,account_master AM where AM.AM_AccId = AD.AD_AccId and";
                    sql = sql + "  (AD_CtMob1=@Mob ";
                    sql = sql + "  or AD_CtMob2=@Mob  ";
                    sql = sql + " or  AD_CtMob3=@Mob  ";
                    sql = sql + "  or AD_Mobile1=@Mob  ";
                    sql = sql + "  or AD_Phone_O1=@Mob  ";
                    sql = sql + "  or AD_Phone_R=@Mob ) ";

                    sql = sql + "  and AD_AccId!=" + Id + " and AD_BlackCustFlag = 'T' ";

                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    cmd.Parameters.AddWithValue("@Mob", Mob2 ?? "");
                    MySqlDataReader dt = cmd.ExecuteReader();

                    while (dt.Read())
                    {
                        CustName = dt["AM_AccName"].ToString();
                    }
                    dt.Close();

                    if (CustName != "")
                    {
                        MobileNo = Mob2;
                        return CustName;
                    }
                }

                if (Mob3 != "")
                {
                    cn = objCmp.ConnectForReader(0);
                    sql = "select AM_AccName from account_detail AD,account_master AM where AM.AM_AccId = AD.AD_AccId and";
                    sql = sql + "  (AD_CtMob1=@Mob ";
                    sql = sql + "  or AD_CtMob2=@Mob  ";
                    sql = sql + " or  AD_CtMob3=@Mob  ";
                    sql = sql + "  or AD_Mobile1=@Mob  ";
                    sql = sql + "  or AD_Phone_O1=@Mob  ";
                    sql = sql + "  or AD_Phone_R=@Mob ) ";

                    sql = sql + "  and AD_AccId!=" + Id + " and AD_BlackCustFlag = 'T' ";
                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    cmd.Parameters.AddWithValue("@Mob", Mob3 ?? "");
                    MySqlDataReader dt = cmd.ExecuteReader();

                    while (dt.Read())
                    {
                        CustName = dt["AM_AccName"].ToString();
                    }
                    dt.Close();

                    if (CustName != "")
                    {
                        MobileNo = Mob3;
                        return CustName;
                    }
                }

                if (Mob4 != "")
                {
                    cn = objCmp.ConnectForReader(0);
                    sql = "select AM_AccName from account_detail AD,account_master AM where AM.AM_AccId = AD.AD_AccId and";
                    sql = sql + "  (AD_CtMob1=@Mob ";
                    sql = sql + "  or AD_CtMob2=@Mob  ";
                    sql = sql + " or  AD_CtMob3=@Mob  ";
                    sql = sql + "  or AD_Mobile1=@Mob  ";
                    sql = sql + "  or AD_Phone_O1=@Mob  ";
                    sql = sql + "  or AD_Phone_R=@Mob ) ";

                    sql = sql + "  and AD_AccId!=" + Id + " and AD_BlackCustFlag = 'T' ";
                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    cmd.Parameters.AddWithValue("@Mob", Mob4 ?? "");
                    MySqlDataReader dt = cmd.ExecuteReader();

                    while (dt.Read())
                    {
                        CustName = dt["AM_AccName"].ToString();
                    }
                    dt.Close();

                    if (CustName != "")
                    {
                        MobileNo = Mob4;
                        return CustName;
                    }
                }

                if (Mob5 != "")
                {
                    cn = objCmp.ConnectForReader(0);
                    sql = "select AM_AccName from account_detail AD,account_master AM where AM.AM_AccId = AD.AD_AccId and";
                    sql = sql + "  (AD_CtMob1=@Mob ";
                    sql = sql + "  or AD_CtMob2=@Mob  ";
                    sql = sql + " or  AD_CtMob3=@Mob  ";
                    sql = sql + "  or AD_Mobile1=@Mob  ";
                    sql = sql + "  or AD_Phone_O1=@Mob  ";
                    sql = sql + "  or AD_Phone_R=@Mob ) ";

                    sql = sql + "  and AD_AccId!=" + Id + " and AD_BlackCustFlag = 'T' ";
                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    cmd.Parameters.AddWithValue("@Mob", Mob5 ?? "");
                    MySqlDataReader dt = cmd.ExecuteReader();

                    while (dt.Read())
                    {
                        CustName = dt["AM_AccName"].ToString();
                    }
                    dt.Close();

                    if (CustName != "")
                    {
                        MobileNo = Mob5;
                        return CustName;
                    }
                }
                // Last of the six checks; reaching the return below it with CustName still empty
                // means no number matched.
                if (Mob6 != "")
                {
                    cn = objCmp.ConnectForReader(0);
                    sql = "select AM_AccName from account_detail AD,account_master AM where AM.AM_AccId = AD.AD_AccId and";
                    sql = sql + "  (AD_CtMob1=@Mob ";
                    sql = sql + "  or AD_CtMob2=@Mob  ";
                    sql = sql + " or  AD_CtMob3=@Mob  ";
                    sql = sql + "  or AD_Mobile1=@Mob  ";
                    sql = sql + "  or AD_Phone_O1=@Mob  ";
                    sql = sql + "  or AD_Phone_R=@Mob ) ";

                    sql = sql + "  and AD_AccId!=" + Id + " and AD_BlackCustFlag = 'T' ";
                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    cmd.Parameters.AddWithValue("@Mob", Mob6 ?? "");
                    MySqlDataReader dt = cmd.ExecuteReader();

                    while (dt.Read())
                    {
                        CustName = dt["AM_AccName"].ToString();
                    }
                    dt.Close();

                    if (CustName != "")
                    {
                        MobileNo = Mob6;
                        return CustName;
                    }
                }




                return CustName;

            }
            catch (Exception ER)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ER.Message + " Source : " + ER.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An error gives "", the same value as no match.
                return "";
            }
        }

        /// <summary>
        /// Looks up an account id by exact account name and returns it as text. The result is ""
        /// when no account has that name and null when the lookup throws, so callers can tell the
        /// two apart.
        /// </summary>
        public string GetId(string strName)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);
                MySqlCommand cmd = new MySqlCommand("select AM_AccId from account_master where AM_AccName=@AccName", cn);
                cmd.Parameters.AddWithValue("@AccName", strName ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                string strId = "";

                // Only the first matching row is read; later rows with the same name are ignored.
                if (dr.HasRows)
                {
                    dr.Read();
                    strId = dr["AM_AccId"].ToString();
                }
                dr.Close();

                return strId;

            }
            catch (Exception ER)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ER.Message + " Source : " + ER.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #region Trasport Master Form

        /// <summary>
        /// Adds vehicles to the caller's table together with the agent, owner and driver names from
        /// account_master. An Id above 0 limits the result to that vehicle, and 0 or less returns
        /// every vehicle.
        /// </summary>
        public void ReadAll_vehicle(ref DataTable dt, long Id)
        {
            try
            {
                string sql = "select V.*,AM.AM_AccName AgentName,O.AM_AccName OwnerName,D.AM_AccName DriverName ";
                sql += "  from vehicle V,account_master AM,account_master O,account_master D  ";
                // These are inner joins, so a vehicle whose agent, owner or driver id has no
                // account_master row does not appear at all.
                sql += "  where V_AgentId = AM.AM_AccId and V_OwnerId = O.AM_AccId and V_DriverId = D.Am_AccId";


                if (Id > 0)
                { sql += " and V_Id = " + Id; }

                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
                // Fill appends to whatever rows dt already holds, so a caller reusing a table gets
                // old and new rows together.
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ER)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ER.Message + " Source : " + ER.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves a vehicle and returns the value from the last ObjAmiDL.Save call. A SaveFlag other
        /// than "New" or "Edit" does nothing and returns 0, which is also what an error returns.
        /// </summary>
        public long Save_vehicle(vehicle objAccount)
        {
            try
            {
                long IntReturn = 0;
                LorraTor.AmiData AMIData = new LorraTor.AmiData();

                if (objAccount.SaveFlag == "New")
                {

                    // New records get their keys here, in this order: machine id, then the next
                    // record number for that machine, then the full id built from both.
                    // GetId_vehicle needs the record number, so the order cannot change.
                    objAccount.MacId__V_MacId = oGlobal.MacId;
                    objAccount.RecId__V_RecId = GetRecId_vehicle(objAccount.DBName);
                    // "A" selects the 2 or 7 prefix in GetId_vehicle. Passing SaveAllFlag as SFlag
                    // means any non-empty value picks 7, not only "Y".
                    objAccount.Id__V_Id = GetId_vehicle("A", objAccount.RecId__V_RecId, objAccount.SaveAllFlag);
                    // The vehicle object is assigned directly to the AmiData-typed variable, so
                    // the SaveFlag set next lands on that same object.
                    AMIData = objAccount;
                    AMIData.SaveFlag = objAccount.SaveFlag;
                    IntReturn = ObjAmiDL.Save(AMIData);

                    // With "Y", the same object, keys included, is saved again into each database
                    // listed in dtCmpName. IntReturn then holds the result of the last of those
                    // saves.
                    if (objAccount.SaveAllFlag == "Y")
                    {
                        int i;
                        string DBName = ""; ;

                        for (i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                        {
                            DBName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                            IntReturn = ObjAmiDL.Save(AMIData, DBName);
                        }
                    }
                }
                else if (objAccount.SaveFlag == "Edit")
                {
                    // An edit keeps the object's existing keys and sends it straight to
                    // ObjAmiDL.Save.
                    AMIData = objAccount;
                    AMIData.SaveFlag = objAccount.SaveFlag;
                    IntReturn = ObjAmiDL.Save(AMIData);

                    // Edits are copied to every company database in the same way as new records.
                    if (objAccount.SaveAllFlag == "Y")
                    {
                        int i;
                        string DBName = ""; ;

                        for (i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                        {
                            DBName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                            IntReturn = ObjAmiDL.Save(AMIData, DBName);
                        }
                    }

                }


                return IntReturn;
            }
            catch (Exception ER)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ER.Message + " Source : " + ER.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Builds a vehicle id from a prefix chosen by Flag and SFlag, the current machine id and
        /// RecId. The prefix is one digit, the machine id padded to two digits for values below 10,
        /// and RecId added in the low digits.
        /// </summary>
        public long GetId_vehicle(string Flag, long RecId, string SFlag)
        {
            try
            {

                long Id;
                int pmMacId = 0;
                int pmOpCode = oGlobal.MacId;

                // "G" gives prefix 1, or 6 when SFlag is non-empty. "SG" gives 3 or 5, and "A"
                // gives 2 or 7.
                if (Flag == "G")
                {
                    if ((SFlag != null) && (SFlag.ToString() != ""))
                    {
                        // Below 10 the machine id is padded with a zero, giving 601 for 1 and 609
                        // for 9. From 10 up it is appended directly, so 12 gives 612.
                        if (pmOpCode < 10) pmMacId = int.Parse("60" + pmOpCode.ToString()); else pmMacId = int.Parse("6" + pmOpCode.ToString());
                    }
                    else
                    {
                        if (pmOpCode < 10) pmMacId = int.Parse("10" + pmOpCode.ToString()); else pmMacId = int.Parse("1" + pmOpCode.ToString());
                    }
                }
                else if (Flag == "SG")
                {
                    if ((SFlag != null) && (SFlag.ToString() != ""))
                    {
                        // For example, machine id 4 gives "50" + "4" = 504 here, and machine id 15
                        // gives 515.
                        if (pmOpCode < 10) pmMacId = int.Parse("50" + pmOpCode.ToString()); else pmMacId = int.Parse("5" + pmOpCode.ToString());
                    }
                    else
                    {
                        // Any Flag other than "G", "SG" or "A" leaves pmMacId at 0, so the id is
                        // just RecId.
                        if (pmOpCode < 10) pmMacId = int.Parse("30" + pmOpCode.ToString()); else pmMacId = int.Parse("3" + pmOpCode.ToString());
                    }
                }
                else if (Flag == "A")
                {
                    if ((SFlag != null) && (SFlag.ToString() != ""))
                    {
                        if (pmOpCode < 10) pmMacId = int.Parse("70" + pmOpCode.ToString()); else pmMacId = int.Parse("7" + pmOpCode.ToString());
                    }
                    else
                    {
                        if (pmOpCode < 10) pmMacId = int.Parse("20" + pmOpCode.ToString()); else pmMacId = int.Parse("2" + pmOpCode.ToString());

                    }
                }

                Id = (pmMacId * 10000000) + RecId;

                // MasterIdDigits decides how many low digits RecId gets. The call passes "5" as
                // its last argument, and a value that is not a number throws and makes the method
                // return 0.
                int CompanyMasterDigits = System.Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));

                long pow = System.Convert.ToInt64(Math.Pow(10, CompanyMasterDigits));

                // Worked example: Flag "A", SFlag "Y", machine id 3, MasterIdDigits 5 and RecId 42
                // give 703 × 100000 + 42 = 70300042. A RecId with more digits than MasterIdDigits
                // runs into the prefix digits.
                Id = (pmMacId * pow) + RecId;


                return Id;
            }
            catch (Exception ER)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ER.Message + " Source : " + ER.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns one more than the highest V_RecId recorded for the current machine, or 1 when
        /// that machine has no vehicles yet. It returns 0 on error, a value the normal path never
        /// produces.
        /// </summary>
        public long GetRecId_vehicle(string DBName)
        {
            try
            {
                int Id;

                // A non-empty DBName reads from that database through a new connection. Otherwise
                // the usual reader connection is used.
                if ((DBName != null) && (DBName.ToString() != ""))
                {
                    cn = objCmp.ConnectForNewConnection(DBName);
                }
                else
                {
                    cn = objCmp.ConnectForReader(1);
                }

                Id = 0;
                // The numbering is per machine, so two machines can produce the same RecId. Their
                // full ids still differ because GetId_vehicle puts the machine id in front.
                MySqlCommand cmd = new MySqlCommand("select max(V_RecId) from vehicle where V_MacId=" + oGlobal.MacId, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                dr.Read();

                // max() over no rows returns one row holding NULL rather than no rows, which is
                // why the first record for a machine is 1.
                if (dr.GetValue(0) is System.DBNull)
                {
                    Id = 1;
                }
                else
                {
                    // For example, a stored maximum of 41 gives 42.
                    Id = int.Parse(dr.GetValue(0).ToString());
                    Id = Id + 1;

                }

                dr.Close();

                return Id;

            }
            catch (Exception ER)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ER.Message + " Source : " + ER.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns true when another vehicle, not Id, already uses this number. DeleteFlag receives
        /// that vehicle's V_DeleteFlag so the caller can tell a deleted match from a live one.
        /// An error also gives true.
        /// </summary>
        public bool IsDuplicate_vehicleNo(string vehicleNo, long Id, ref string DeleteFlag)
        {
            try
            {

                // The result is decided by the count alone. DeleteFlag only adds detail when the
                // answer is true.
                cn = objCmp.ConnectForReader(1);

                int scrd = 0;

                string sql = "";

                // count(*) returns exactly one row even when nothing matches. In that case
                // V_DeleteFlag comes back empty and DeleteFlag keeps its incoming value. The flag
                // is the lowest among the matches, so it is 'T' only when every match is deleted.
                sql = "select count(*) ctr ,min(V_DeleteFlag) V_DeleteFlag from vehicle where V_No =@VehicleNo and V_Id !=" + Id + " ";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@VehicleNo", vehicleNo ?? "");
                MySqlDataReader dt = cmd.ExecuteReader();

                while (dt.Read())
                {
                    scrd = int.Parse(dt["ctr"].ToString());

                    if ((dt["V_DeleteFlag"] != null) && (dt["V_DeleteFlag"].ToString() != ""))
                    {
                        DeleteFlag = dt["V_DeleteFlag"].ToString();
                    }
                }
                dt.Close();

                // A count of zero means no other vehicle has this number.
                if (scrd == 0)
                {
                    return false;
                }

                return true;

            }
            catch (Exception ER)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ER.Message + " Source : " + ER.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage); return true;
            }
        }

        /// <summary>
        /// Deletes the vehicle row whose V_Id equals GrpId. It returns 0 whether the delete
        /// succeeds or fails, so the return value says nothing about the outcome. A failure is only
        /// reported through the message box and the log.
        /// </summary>
        public int Delete_vehicle(long GrpId, string flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // GrpId is written between quotes, so MySQL compares V_Id with a string value.
                string mString = "Delete from vehicle Where V_Id  = '" + GrpId + "' ";
                MySqlCommand cmd = new MySqlCommand(mString, cn);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (Exception ER)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ER.Message + " Source : " + ER.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// True means the vehicle is still referenced by orders, vouchers or advance vouchers and
        /// should not be deleted. The checks stop at the first table that has a reference. An
        /// error also gives true.
        /// </summary>
        public bool Validate_ChkDelete_vehicle(long Id)
        {
            try
            {
                // The checks run on a single connection, in the order orders, vouchers, advance
                // vouchers.
                cn = objCmp.ConnectForReader(0);
                // In order_master the vehicle appears in the IM_TransportId column.
                string mString = "select count(*) from order_master where IM_TransportId  ='" + Id + "'  ";
                MySqlCommand cmd = new MySqlCommand(mString, cn);
                // count(*) always returns one row, so ExecuteScalar gives a number here even when
                // nothing matches.
                int count = System.Convert.ToInt32(cmd.ExecuteScalar().ToString());
                if (count > 0)
                {
                    return true;
                }

                mString = "select count(*) from vouchers  where V_vehicleId ='" + Id + "'  ";
                cmd = new MySqlCommand(mString, cn);
                count = System.Convert.ToInt32(cmd.ExecuteScalar().ToString());
                if (count > 0)
                {
                    return true;
                }

                // The last table checked; reaching the return false after it means no table refers
                // to the vehicle.
                mString = "select count(*) from vouchers_advance  where V_vehicleId  ='" + Id + "'  ";
                cmd = new MySqlCommand(mString, cn);
                count = System.Convert.ToInt32(cmd.ExecuteScalar().ToString());
                if (count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ER)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ER.Message + " Source : " + ER.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage); return true;
            }
        }

        #endregion

        /// <summary>
        /// Adds every state row to the caller's table, sorted by S_Name. An extra StateNameCode
        /// column holds the code and name joined by a hyphen, so code 10 with name Alpha gives
        /// 10-Alpha.
        /// </summary>
        public void ReadAll_State(ref DataTable dt)
        {
            try
            {
                string sql = "   select Z.*,concat(S_Code,'-',S_Name) StateNameCode from z_state_master Z order by S_name ";
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the account id for an AM_Suffix and writes that account's name into AccName. If
        /// several accounts share the suffix, the last row read wins. If none does, the result is 0
        /// and AccName is unchanged. This method has no catch block, so database and conversion
        /// errors go to the caller.
        /// </summary>
        public int Read_Name_Id_Solmefen(ref string AccName, string Suffix)
        {
            cn = objCmp.ConnectForReader(0);

            string sql = "select * from account_master where AM_Suffix = @Suffix ";

            MySqlCommand command = new MySqlCommand(sql, cn);
            command.Parameters.AddWithValue("@Suffix", Suffix ?? "");

            MySqlDataReader em = command.ExecuteReader();

            int Accountid = 0;

            while (em.Read())
            {
                Accountid = Convert.ToInt32(em["AM_AccId"].ToString());
                AccName = em["AM_AccName"].ToString();

            }

            em.Close();

            return Accountid;
        }

        /// <summary>
        /// Returns the financial_year rows for LoginYear. Any failure gives the same empty table as
        /// "no such year", with no message box and no log entry.
        /// </summary>
        public DataTable Read_financial_date(string LoginYear)
        {
            DataTable dt = new DataTable();
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "SELECT * FROM  financial_year where F_Year = @LoginYear ";
                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
                da.SelectCommand.Parameters.AddWithValue("@LoginYear", LoginYear ?? "");
                da.Fill(dt);
                return dt;
            }
            catch (Exception)
            {
                return dt;
            }
        }

        /// <summary>
        /// Adds to dt every account whose birth date falls on the same day and month as BirthDate,
        /// in any year, with a BirthDate column holding only the date part.
        /// </summary>
        public void ReadAll_BirthDate(ref DataTable dt, DateTime BirthDate, long Id)
        {
            try
            {
                    string sql = " select *,date(AD_BirthDate) BirthDate from  account_master AM,account_detail AD ";
                    sql += "  where AM.AM_AccId = AD.AD_AccId  ";
                    // Both ends of the BETWEEN are the same day, so it works as an exact day
                    // match. For 5 March the condition becomes day between 5 and 5 and month = 3,
                    // and the year of BirthDate plays no part.
                    sql += " and  day(ad_birthdate) BETWEEN   " + BirthDate.Day + " and " + BirthDate.Day + "  and Month(ad_birthdate) = " + BirthDate.Month;
                   
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
