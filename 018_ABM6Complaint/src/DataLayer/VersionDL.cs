/*
 * Reads, numbers, saves and deletes two kinds of MySQL records: version rows in version_master and
 * per-client update rows in versionupdate_master, plus client accounts from account_master. Each
 * public method gets a connection from the Company object into the shared cn field, runs its query
 * and maps the rows into Account, VersionMaster or VersionUpdateMaster objects. A new record first
 * gets a RecId from a max-plus-one query, then an Id built from the machine number and that RecId,
 * and only then goes to AmiDataDL.Save. When version rows are read, Get_Clientname checks each
 * listed client against the update rows, and the result sets a T, P or F clear status on the
 * version. Methods with a try block log any error and return a fallback value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using ABM6_Complaint.Defination;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Account;
using ClassLibrary1;

namespace ABM6_Complaint.DataLayer
{
    /// <summary>
    /// One instance works for one company. Every query runs on a connection from objCmp, and the
    /// numbering methods read oGlobal.MacId, so records are numbered per machine.
    /// </summary>
    public class VersionDL
    {
        // Global variables

        Company objCmp;
        /// <summary>
        /// Each method reassigns this before it runs a query, so no method depends on the
        /// connection an earlier call left here.
        /// </summary>
        private MySqlConnection cn;
        /// <summary>
        /// Supplies MacId for numbering, CompanyIni for the digit count in GetId, and objLog for
        /// the exception log written in each catch block.
        /// </summary>
        ABM6_Global oGlobal;
        /// <summary>
        /// Writes the records for Save and Save_UpdateVersion, receiving each record with its
        /// SaveFlag set to New or Edit.
        /// </summary>
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Each catch block builds its error text here before logging it; most catch blocks also
        /// show it in a message box.
        /// </summary>
        private string LogMessage = "";

        //>......Constructors 

        public VersionDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            // The saving helper is built from the same company and globals passed to this class,
            // so it works against the same company context as the reads here.
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        #region Version Update

        /// <summary>
        /// Returns the accounts in the listed groups, or null on failure; an empty result is an
        /// empty list, not null.
        /// </summary>
        public List<Account> Read_ClientName(string GrpNo)
        {
            try
            {
                List<Account> listObj = new List<Account>();
                cn = objCmp.ConnectForReader(0);

                // The command is created with empty text because AddInParameters must attach the
                // @GrpNo0, @GrpNo1 and further parameters to this command while the SQL is still
                // being built; the text is assigned once the IN list is complete.
                MySqlCommand CmdObj = new MySqlCommand("", cn);
                string Sql = "";
                // GrpNo is a comma-separated list of group numbers. Accounts with 'T' in
                // AM_DeleteFlag are left out, and the rows come in account-code order.
                Sql = "select * from account_master " +
                             " where  AM_Grpno in (" + AddInParameters(CmdObj, "GrpNo", GrpNo) + ") and AM_DeleteFlag != 'T' order by AM_AccCode";

                CmdObj.CommandText = Sql;
                MySqlDataReader reader = CmdObj.ExecuteReader();

                while (reader.Read())
                {
                    Account objAccount = new Account();
                    // Only these four fields are filled; any other Account property keeps the
                    // default set by its constructor.
                    objAccount.Id__AM_AccId = long.Parse(reader["AM_AccId"].ToString());
                    objAccount.DisplayName__AM_AccAlias = reader["AM_AccAlias"].ToString();
                    objAccount.Name__AM_AccName = reader["AM_AccName"].ToString();
                    objAccount.Code__AM_AccCode = reader["AM_AccCode"].ToString();

                    listObj.Add(objAccount);
                }
                return listObj;
            }
            catch (Exception exc)
            {
                // The text names the class and method through reflection, for example "Err ~
                // VersionDL ~  Read_ClientName()  :   " followed by the error message and its
                // source. Callers get null instead of the exception.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name +"()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Lists the versions of one product name for selection, with the highest V_SrNo first;
        /// returns null on failure.
        /// </summary>
        public List<VersionMaster> Read_VersionName(string PName)
        {
            try
            {
                List<VersionMaster> listObj = new List<VersionMaster>();
                cn = objCmp.ConnectForReader(0);

                string Sql = "";
                // Only V_Id and V_Version are copied into each object, so the other VersionMaster
                // fields stay at their defaults.
                Sql = "select * from version_master where V_PName = @PName order by V_SrNo Desc";

                MySqlCommand CmdObj = new MySqlCommand(Sql, cn);
                CmdObj.Parameters.AddWithValue("@PName", PName);
                MySqlDataReader reader = CmdObj.ExecuteReader();

                while (reader.Read())
                {
                    VersionMaster objVersion = new VersionMaster();
                    objVersion.Id__V_Id = long.Parse(reader["V_Id"].ToString());
                    objVersion.Version__V_Version = reader["V_Version"].ToString();

                    listObj.Add(objVersion);
                }
                return listObj;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Gives the next V_VersionNO among the update rows of the current company year for one
        /// product name, or 0 on failure.
        /// </summary>
        public int Get_EntryNo(string PName)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int EntryNo = 0;
                // The year is taken from objCmp.CurrentYear, so numbering restarts with each
                // company year. The product name is bound as a parameter.
                MySqlCommand cmd = new MySqlCommand("select max(V_VersionNO) from versionupdate_master where V_Year = '" + objCmp.CurrentYear + "' and V_PName  = @PName", cn);
                cmd.Parameters.AddWithValue("@PName", PName);
                MySqlDataReader reader = cmd.ExecuteReader();
                reader.Read();
                // max() over no matching rows returns one NULL row, which arrives as DBNull. In
                // that case numbering starts at 1. Otherwise the max is incremented, so a stored
                // max of 7 gives 8.
                if (reader.GetValue(0) is System.DBNull)
                {
                    EntryNo = 1;
                }
                else
                {
                    EntryNo = int.Parse(reader.GetValue(0).ToString());
                    EntryNo++;
                }
                return EntryNo;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Gives the next RecId for this machine's update rows in the current year, starting at 1.
        /// Save_UpdateVersion calls it before it builds the record Id.
        /// </summary>
        public int Get_UpdateRecId()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int RecId = 0;
                // The filter uses both the machine and the year. RecIds therefore restart at 1 for
                // each machine in each year, and the machine prefix that Get_UpdateId adds keeps
                // the Ids of different machines apart.
                MySqlCommand cmd = new MySqlCommand("select max(V_RecId) from versionupdate_master  " +
                                                     "where  V_MacId=" + oGlobal.MacId+" and V_Year = '"+objCmp.CurrentYear+"'", cn);
                MySqlDataReader reader = cmd.ExecuteReader();
                reader.Read();
                if (reader.GetValue(0) is System.DBNull)
                {
                    RecId = 1;
                }
                else
                {
                    RecId = int.Parse(reader.GetValue(0).ToString());
                    RecId++;
                }
                reader.Close();
                return RecId;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Builds the update record's V_Id from the machine and the RecId: "1", then MacId padded
        /// with a zero when it is below 10, then RecId in five decimal places. MacId 4 with RecId 23
        /// gives prefix 104 and Id 104 * 100000 + 23 = 10400023. MacId 12 gives prefix 112 and Id
        /// 11200023.
        /// </summary>
        public long Get_UpdateId(int RecId)
        {
            try
            {
                long Id;
                int MacId = 0;
                MacId = 1;
                if (oGlobal.MacId < 10)
                    MacId = int.Parse((MacId + "0" + oGlobal.MacId.ToString()));
                else
                    MacId = int.Parse((MacId + oGlobal.MacId.ToString()));

                // RecId must stay below 100000 so that it fits in the five digits below the
                // machine prefix and the two parts of the Id stay separate.
                int IDDigits = 5;
                long Power4 = Convert.ToInt64(Math.Pow(10, IDDigits));
                Id = (MacId * Power4) + RecId;

                string sString = Id.ToString();
                Id = long.Parse(sString);
                return Id;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Saves a version update record. A new record is numbered here first; any other record is
        /// sent as an edit. Returns what AmiDataDL.Save returned, or 0 on failure.
        /// </summary>
        public long Save_UpdateVersion(VersionUpdateMaster ObjVersionMaster)
        {
            try
            {
                long Id = 0;
                AmiData objAmi = new AmiData();
                // Only the exact string "New" takes the numbering path; every other SaveFlag value
                // is saved as an edit with the Id the record already has.
                if (ObjVersionMaster.SaveFlag == "New")
                {
                    ObjVersionMaster.MacId__V_MacId = oGlobal.MacId;
                    // The RecId is set before the Id because Get_UpdateId builds the Id from the
                    // RecId. The machine number is stored too, so later RecId queries for this
                    // machine find this row.
                    ObjVersionMaster.RecId__V_RecId = Get_UpdateRecId();
                    ObjVersionMaster.Id__V_Id = Get_UpdateId(ObjVersionMaster.RecId__V_RecId);

                    // Assigning to an AmiData variable compiles because VersionUpdateMaster is an
                    // AmiData. The AmiData created above is replaced, and SaveFlag is written onto
                    // the caller's own record object.
                    objAmi = ObjVersionMaster;
                    objAmi.SaveFlag = "New";
                    Id = ObjAmiDL.Save(objAmi);
                }
                else
                {
                    objAmi = ObjVersionMaster;
                    objAmi.SaveFlag = "Edit";
                    Id = ObjAmiDL.Save(objAmi);
                }
                return Id;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Lists update rows with their client name and version name. Returns null on failure and
        /// an empty list when nothing matches.
        /// </summary>
        public List<VersionUpdateMaster> ReadALL_VersionUpdate(long ClientId, long VersionId, string StrDate, string EndDate, string PName)
        {
            try
            {
                List<VersionUpdateMaster> listObj = new List<VersionUpdateMaster>();
                cn = objCmp.ConnectForReader(0);

                string Sql = "";
                // The implicit joins keep only update rows whose version and client account both
                // exist. ClientName and Version are aliases, read by those names when each row is
                // mapped.
                Sql = "select V.*,AM.AM_AccName ClientName ,VM.V_Version Version from versionupdate_master V ,account_master AM ,version_master VM ";
                Sql += " where V.V_VersionId = VM.V_Id and AM.AM_AccId = V.V_ClienId";

                // A ClientId or VersionId of 0 or less drops that filter, and an empty PName drops
                // the product filter. A null PName fails on Length, so the method returns null.
                if (ClientId > 0)
                {
                    Sql = Sql + "  and  V.V_ClienId = " + ClientId;
                }
                if (VersionId > 0)
                {
                    Sql = Sql + "  and  V.V_VersionId = " + VersionId;
                }
                if (PName.Length > 0)
                {
                    Sql = Sql + "  and  V.V_PName = @PName";
                }
                // The date range is always applied, using only the date part of V_Date, so updates
                // made on EndDate at any time of day are included. Both bounds are passed as
                // strings, so they must be in a form MySQL reads as dates.
                Sql = Sql + " and  date(V.V_Date) BETWEEN (@StrDate) and (@EndDate)";

                // Rows are grouped by version order (V_SrNo) and sorted by update date within each
                // version.
                Sql += "  order by VM.V_SrNo,V.V_Date";
                MySqlCommand CmdObj = new MySqlCommand(Sql, cn);
                // @PName is bound even when the product filter was left out of the SQL text.
                CmdObj.Parameters.AddWithValue("@PName", PName);
                CmdObj.Parameters.AddWithValue("@StrDate", StrDate);
                CmdObj.Parameters.AddWithValue("@EndDate", EndDate);
                MySqlDataReader reader = CmdObj.ExecuteReader();

                while (reader.Read())
                {
                    VersionUpdateMaster objSaleMaster = new VersionUpdateMaster();
                    objSaleMaster.Id__V_Id = long.Parse(reader["V_Id"].ToString());
                    objSaleMaster.MacId__V_MacId = int.Parse(reader["V_MacId"].ToString());
                    objSaleMaster.RecId__V_RecId = int.Parse(reader["V_RecId"].ToString());
                    objSaleMaster.UserId__V_UserId = int.Parse(reader["V_UserId"].ToString());
                    objSaleMaster.Year__V_Year = reader["V_Year"].ToString();
                    objSaleMaster.Prefix__V_Prefix = reader["V_Prefix"].ToString();
                    objSaleMaster.VersionNo__V_VersionNo = int.Parse(reader["V_VersionNo"].ToString());
                    objSaleMaster.VersionNumber__V_VersionNumber = reader["V_VersionNumber"].ToString();
                    objSaleMaster.Date__V_Date = Convert.ToDateTime(reader["V_Date"].ToString());

                    objSaleMaster.ClienId__V_ClienId = long.Parse(reader["V_ClienId"].ToString());
                    objSaleMaster.VersionId__V_VersionId = long.Parse(reader["V_VersionId"].ToString());

                    // A NULL V_BackUpDate arrives as DBNull, whose string form is empty. The
                    // property then keeps its default instead of failing in Convert.ToDateTime.
                    if (reader["V_BackUpDate"] !=null && reader["V_BackUpDate"].ToString() != "")
                    {
                        objSaleMaster.BackUpDate__V_BackUpDate = Convert.ToDateTime(reader["V_BackUpDate"].ToString());
                    }
                    objSaleMaster.EngName__V_EngName = reader["V_EngName"].ToString();
                    objSaleMaster.BugReport__V_BugReport = reader["V_BugReport"].ToString();
                    objSaleMaster.Update__V_Update = reader["V_Update"].ToString();
                    objSaleMaster.Remarks__v_Remarks = reader["v_Remarks"].ToString();
                    objSaleMaster.PName__V_PName = reader["V_PName"].ToString();

                    objSaleMaster.ClientName = reader["ClientName"].ToString();
                    objSaleMaster.VersionName = reader["Version"].ToString();

                    listObj.Add(objSaleMaster);
                }

                return listObj;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Reads one update row with its client and version names into a single object, or null on
        /// failure.
        /// </summary>
        public VersionUpdateMaster Read_VersionUpdate(long Id)
        {
            try
            {
                VersionUpdateMaster objSaleMaster = new VersionUpdateMaster();
                cn = objCmp.ConnectForReader(0);

                string Sql = "";
                Sql = "select V.*,AM.AM_AccName ClientName ,VM.V_Version Version from versionupdate_master V ,account_master AM ,version_master VM ";
                Sql += " where V.V_VersionId = VM.V_Id and AM.AM_AccId = V.V_ClienId";

                // With an Id of 0 or less, every joined update row is read and each one overwrites
                // the same object, so the last row in V_Date order is returned. When nothing
                // matches, the fresh empty object comes back rather than null.
                if (Id > 0)
                {
                    Sql = Sql + "  and  V.V_Id = " + Id;
                }

                Sql += "  order by V.V_Date";
                MySqlCommand CmdObj = new MySqlCommand(Sql, cn);
                MySqlDataReader reader = CmdObj.ExecuteReader();

                while (reader.Read())
                {
                    objSaleMaster.Id__V_Id = long.Parse(reader["V_Id"].ToString());
                    objSaleMaster.MacId__V_MacId = int.Parse(reader["V_MacId"].ToString());
                    objSaleMaster.RecId__V_RecId = int.Parse(reader["V_RecId"].ToString());
                    objSaleMaster.UserId__V_UserId = int.Parse(reader["V_UserId"].ToString());
                    objSaleMaster.Year__V_Year = reader["V_Year"].ToString();
                    objSaleMaster.Prefix__V_Prefix = reader["V_Prefix"].ToString();
                    objSaleMaster.VersionNo__V_VersionNo = int.Parse(reader["V_VersionNo"].ToString());
                    objSaleMaster.VersionNumber__V_VersionNumber = reader["V_VersionNumber"].ToString();
                    objSaleMaster.Date__V_Date = Convert.ToDateTime(reader["V_Date"].ToString());

                    objSaleMaster.ClienId__V_ClienId = long.Parse(reader["V_ClienId"].ToString());
                    objSaleMaster.VersionId__V_VersionId = long.Parse(reader["V_VersionId"].ToString());

                    if (reader["V_BackUpDate"] != null && reader["V_BackUpDate"].ToString() != "")
                    {
                        objSaleMaster.BackUpDate__V_BackUpDate = Convert.ToDateTime(reader["V_BackUpDate"].ToString());
                    }
                    objSaleMaster.EngName__V_EngName = reader["V_EngName"].ToString();
                    objSaleMaster.BugReport__V_BugReport = reader["V_BugReport"].ToString();
                    objSaleMaster.Update__V_Update = reader["V_Update"].ToString();
                    objSaleMaster.Remarks__v_Remarks = reader["v_Remarks"].ToString();
                    objSaleMaster.PName__V_PName = reader["V_PName"].ToString();

                    objSaleMaster.ClientName = reader["ClientName"].ToString();
                    objSaleMaster.VersionName = reader["Version"].ToString();
                }

                return objSaleMaster;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Gives the next version number within one month for a prefix and product name in the
        /// current year, or 0 on failure.
        /// </summary>
        public int GetVersionNo(int VersionNo,int month,string Prifix,string PName)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                 int EntryNo=0;
                // Counts versions in the given month of V_Date. month is placed into the SQL as a
                // number, so a value outside 1 to 12 matches nothing and gives 1.
                string sql = " select count(*) from Version_Master where month(v_date) = " + month + "  and V_Prefix = @Prefix and V_PName = @PName and  V_Year = '" + objCmp.CurrentYear + "'  ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prifix);
                cmd.Parameters.AddWithValue("@PName", PName);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                // With no version yet in that month, numbering starts at 1. For example, the first
                // version in March gets 1.
                if (count == 0)
                {
                    EntryNo = 1;
                }
                else
                {
                    // When rows exist, the result is the month's max V_VersionNo plus one, so a
                    // max of 4 gives 5. The VersionNo argument comes back unchanged only if every
                    // matching V_VersionNo is NULL.
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd1 = new MySqlCommand("select max(V_VersionNo) from Version_Master where month(v_date) =  " + month + "  and  V_Prefix = @Prefix  and V_PName = @PName  and   V_Year = '" + objCmp.CurrentYear + "'", cn);
                    cmd1.Parameters.AddWithValue("@Prefix", Prifix);
                    cmd1.Parameters.AddWithValue("@PName", PName);
                    MySqlDataReader reader = cmd1.ExecuteReader();
                    reader.Read();
                    if (reader.GetValue(0) is System.DBNull)
                    {
                        EntryNo = VersionNo;
                    }
                    else
                    {
                        EntryNo = int.Parse(reader.GetValue(0).ToString());
                        EntryNo++;
                    }
                    reader.Close();
                }
                return EntryNo;
                
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion

        #region Version master

        /// <summary>
        /// Saves a version row and returns its V_Id, or 0 on failure.
        /// </summary>
        public long Save(VersionMaster ObjVersion)
        {
            try
            {
                long Id = 0;
                AmiData objAmi = new AmiData();
                // A new version gets this machine's number, then the machine's next RecId, then an
                // Id built from the two. This order matters because GetId builds the Id from the
                // RecId. SaveFlag stays "New" as the caller set it.
                if (ObjVersion.SaveFlag == "New")
                {
                    ObjVersion.MacId__V_MacId = oGlobal.MacId;

                    ObjVersion.RecId__V_RecId = GetRecId(oGlobal.MacId); ;
                    ObjVersion.Id__V_Id = GetId(ObjVersion.RecId__V_RecId);

                    objAmi = ObjVersion;
                    Id = ObjAmiDL.Save(objAmi);
                }
                else
                {
                    objAmi = ObjVersion;
                    objAmi.SaveFlag = "Edit";
                    Id = ObjAmiDL.Save(objAmi);
                }
                // The caller gets the record's own V_Id, whatever AmiDataDL.Save returned. For a
                // new record, that is the Id built above.
                Id = ObjVersion.Id__V_Id;
                return Id;
            }
            catch (Exception exc)
            {
                // This catch block only logs the error; it shows no message box and returns 0.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Gives the next RecId for a machine's version rows, starting at 1. Save calls it before
        /// GetId.
        /// </summary>
        public int GetRecId(long MacId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int EntryNo = 0;
                // There is no year filter, unlike Get_UpdateRecId, so version RecIds keep growing
                // across years for each machine.
                MySqlCommand cmd = new MySqlCommand("select max(V_RecId) from Version_Master where  V_MacId=" + MacId , cn);
                MySqlDataReader reader = cmd.ExecuteReader();
                reader.Read();
                if (reader.GetValue(0) is System.DBNull)
                {
                    EntryNo = 1;
                }
                else
                {
                    EntryNo = int.Parse(reader.GetValue(0).ToString());
                    EntryNo++;
                }
                reader.Close();
                return EntryNo;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Builds a version record's V_Id as "1", then MacId zero-padded below 10, then RecId in
        /// MasterIdDigits decimal places, where MasterIdDigits is read from the company INI and
        /// defaults to 4. MacId 4 with RecId 7 at 4 digits gives 104 * 10000 + 7 = 1040007.
        /// </summary>
        public long GetId(long RecId)
        {
            try
            {
                long Id;
                int MacId = 0;
                int _MacId = oGlobal.MacId;
                if (_MacId < 10)
                {
                    MacId = int.Parse("10" + _MacId.ToString());
                }
                else
                    MacId = int.Parse("1" + _MacId.ToString());

                Id = (MacId * 1000) + RecId;
                // The digit count is read from the INI on every call, so a change to
                // MasterIdDigits affects only Ids built after the change.
                int IDDigits = Convert.ToInt32(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "4")); ;
                long Power3 = Convert.ToInt64(Math.Pow(10, IDDigits));
                Id = (MacId * Power3) + RecId;
                return Id;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Deletes one update row by Id. There is no try block, so database errors reach the
        /// caller. The result is 1 whether or not a row matched.
        /// </summary>
        public int Delete_UpdateVersion(long Id)
        {
            cn = objCmp.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand("delete from VersionUpdate_Master where V_Id = " + Id, cn);
            cmd.ExecuteNonQuery();
            return 1;
        }

        /// <summary>
        /// Deletes one version row. Update rows that point to it through V_VersionId are left
        /// alone; Validate_Delete reports whether any exist. Errors reach the caller, and the
        /// result is 1 regardless of rows affected.
        /// </summary>
        public int Delete_Version(long Id)
        {
            cn = objCmp.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand("delete from Version_Master where V_Id = " + Id, cn);
            cmd.ExecuteNonQuery();
            return 1;
        }

        /// <summary>
        /// Lists versions whose V_VDate is in the range and computes each version's clear status
        /// from its clients' updates. Returns null on failure.
        /// </summary>
        public List<VersionMaster> ReadALL_Version(string VersionNo, string Version, string StrDate, string EndDate, string ClientsIds, string PName)
        {
            try
            {
                List<VersionMaster> listObj = new List<VersionMaster>();
                
                cn = objCmp.ConnectForReader(0);
                
                string Sql ="";

                Sql = "select * from version_master where  V_VDate BETWEEN (@StrDate) " +
                                    "and (@EndDate) ";
                // The VersionNo argument is matched against V_VersionNumber and Version against
                // V_Version. An empty string for either drops that filter.
                if (VersionNo != "")
                {
                    Sql = Sql + " and V_VersionNumber = @VersionNo ";
                }
                if (Version != "")
                {
                    Sql = Sql + " and V_Version = @Version ";
                }
                // A ClientsIds value of "0" means no client filter.
                if (ClientsIds != "0")
                {
                    // V_ClientId holds a comma-separated ID list, so the list is wrapped in commas
                    // and matched against the ID wrapped in commas, giving a whole-ID match.
                    Sql = Sql + " and concat(',', V_ClientId, ',')  like  @ClientsIds";
                }
                if (PName != "")
                {
                    Sql = Sql + " and V_PName = @PName ";
                }

                Sql = Sql + "  order by V_Date";

                MySqlCommand CmdObj = new MySqlCommand(Sql, cn);
                // All six parameters are bound whether or not their filter was added to the SQL.
                CmdObj.Parameters.AddWithValue("@StrDate", StrDate);
                CmdObj.Parameters.AddWithValue("@EndDate", EndDate);
                CmdObj.Parameters.AddWithValue("@VersionNo", VersionNo);
                CmdObj.Parameters.AddWithValue("@Version", Version);
                // The ID is wrapped in commas and %, so "15" becomes "%,15,%". That matches a
                // V_ClientId of "12,15", wrapped as ",12,15,", but not "115".
                CmdObj.Parameters.AddWithValue("@ClientsIds", "%," + ClientsIds + ",%");
                CmdObj.Parameters.AddWithValue("@PName", PName);
                MySqlDataReader reader = CmdObj.ExecuteReader();

                while (reader.Read())
                {
                    VersionMaster objVersion = new VersionMaster();

                    objVersion.Id__V_Id = long.Parse(reader["V_Id"].ToString());
                    objVersion.MacId__V_MacId = int.Parse(reader["V_MacId"].ToString());
                    objVersion.RecId__V_RecId = int.Parse(reader["V_RecId"].ToString());
                    objVersion.UserId__V_UserId = int.Parse(reader["V_UserId"].ToString());
                    objVersion.Year__V_Year = reader["V_Year"].ToString();
                    objVersion.Prefix__V_Prefix = reader["V_Prefix"].ToString();
                    objVersion.VersionNo__V_VersionNo = int.Parse(reader["V_VersionNo"].ToString());
                    objVersion.VersionNumber__V_VersionNumber = reader["V_VersionNumber"].ToString();
                    objVersion.Date__V_Date = Convert.ToDateTime(reader["V_Date"].ToString());

                    objVersion.Version__V_Version = reader["V_Version"].ToString();
                    objVersion.VDate__V_VDate = Convert.ToDateTime(reader["V_VDate"].ToString());
                    objVersion.VTime__V_Time = reader["V_Time"].ToString();
                    objVersion.TimeExtension__V_TimeExtension = reader["V_TimeExtension"].ToString();

                    objVersion.BugReport__V_BugReport = reader["V_BugReport"].ToString();
                    objVersion.Update__V_Update = reader["V_Update"].ToString();
                    objVersion.StructureChange__V_StructureChange = reader["V_StructureChange"].ToString();
                    objVersion.TechnicleDetail__V_TechnicleDetail = reader["V_TechnicleDetail"].ToString();
                    // V_Common must convert to the text True or False for bool.Parse. Any other
                    // value throws, and the whole list comes back as null.
                    objVersion.Common__V_Common = bool.Parse(reader["V_Common"].ToString());

                    objVersion.ManualClear__V_ManualClear = reader["V_ManualClear"].ToString();
                    // The stored V_Clear is read here but replaced below by a status computed from
                    // the update rows.
                    objVersion.Clear__V_Clear = reader["V_Clear"].ToString();
                    objVersion.Remarks__V_Remarks = reader["V_Remarks"].ToString();
                    objVersion.PName__V_PName = reader["V_PName"].ToString();

                    objVersion.ClientId__V_ClientId = reader["V_ClientId"].ToString();
                    // A trailing comma makes the last ID end in a comma like the others, so each
                    // pass cuts off one comma-ended piece and the loop stops when none is left.
                    // IDs equal to "0" are not counted. For example, "12,0,15" becomes "12,0,15,"
                    // and gives a count of 2.
                    string IDList = objVersion.ClientId__V_ClientId + ",";
                    int count = 0;
                    for (int i = 0; IDList.Contains(','); i++)
                    {
                        if (IDList.Contains(','))
                        {
                            int pos = IDList.IndexOf(",");
                            string ID = IDList.Substring(0, pos + 1);
                            IDList = IDList.Remove(0, pos + 1);
                            ID = ID.Remove(ID.Length - 1, 1);
                            if (ID != "0")
                            {
                                count++;
                            }
                        }
                    }
                    int FinalCount = 0;
                    string UpdatedClientName = "";
                    // Get_Clientname returns the account codes of all listed clients. Through its
                    // ref arguments, it also gives how many listed clients have this version or a
                    // later one recorded, and those clients' codes.
                    objVersion.ClientName = Get_Clientname(objVersion.Id__V_Id,objVersion.ClientId__V_ClientId,ref FinalCount, objVersion.PName__V_PName,ref UpdatedClientName);
                    objVersion.UpdateClientName = UpdatedClientName;
                    // If every counted client is updated, the status is "T"; if only some are, it
                    // is "P"; if none are, it is "F". For example, a count of 2 with a FinalCount
                    // of 1 gives "P".
                    if (FinalCount > 0)
                    {
                        if (count == FinalCount)
                        {
                            objVersion.Clear__V_Clear = "T";
                        }
                        else
                        {
                            objVersion.Clear__V_Clear = "P";
                        }
                    }
                    else
                    {
                        objVersion.Clear__V_Clear = "F";
                    }

                    listObj.Add(objVersion);
                }

                return listObj;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the account codes of the clients in ClentId as one joined string, or null on
        /// failure. Count receives the number of clients counted as updated for this version, and
        /// UpdatedClientName receives their codes.
        /// </summary>
        public string Get_Clientname(long VersionId, string ClentId, ref int Count,string PName,ref string UpdatedClientName)
        {
            try
            {
                // This method uses connection indices 1 and 2 while the caller's reader, opened on
                // index 0, is still being read.
                cn = objCmp.ConnectForReader(1);
                string ClientName = "";
                string cl = "";
                // ClentIds gets a trailing comma so the loop below can cut off one comma-ended ID
                // per pass.
                string ClentIds = ClentId + ",";
                string ClentIds_ = "";

                MySqlCommand cmd = new MySqlCommand("", cn);
                // All IDs go into one parameterised IN list. group_concat returns their account
                // codes as one comma-joined string, which becomes the return value.
                cl = "select group_concat(am_acccode) ClientName from account_master where  AM_AccId in (" + AddInParameters(cmd, "ClientId", ClentId) + ") ";

                cmd.CommandText = cl;
                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    ClientName = reader["ClientName"].ToString();
                }
                int count = 0;
                // Each pass takes the text before the first comma as the ID and ends by removing
                // it together with its comma. The loop ends once no comma is left.
                for (int i = 0; ClentIds.Contains(","); i++)
                {
                    cn = objCmp.ConnectForReader(2);
                    int pos = ClentIds.IndexOf(",");
                    string ID = ClentIds.Substring(0, pos + 1);
                    ID = ID.Remove(ID.Length - 1, 1);
                    // An ID of "0" is skipped and never counted.
                    if (ID != "0")
                    {
                        // An update row for this client and this version counts the client as
                        // updated.
                        string cl1 = " SELECT count(*) FROM versionupdate_master where v_clienid =@ClientId  and v_versionid = " + VersionId + "  ";
                        MySqlCommand cmd1 = new MySqlCommand(cl1, cn);
                        cmd1.Parameters.AddWithValue("@ClientId", ID);
                        int count1 = int.Parse(cmd1.ExecuteScalar().ToString());

                        if (count1 > 0)
                        {
                            count++;

                            if (ClentIds_ != "")
                            {
                                ClentIds_ = ClentIds_ + "," + ID;
                            }
                            else
                            {
                                ClentIds_ = ID;
                            }

                        }
                        else
                        {
                            // When there is no such row, A holds the highest V_SrNo among versions
                            // this client has update rows for under PName, and B holds this
                            // version's V_SrNo. The cross join gives one row while this version
                            // exists; a client with no updates gets NULL in A, which is read as 0.
                            string cl2 = "select * from  ";
                            cl2 = cl2 + "    (select max(v_srno) MaxSrNo from version_master where v_id in " +
                                                "   (select v_versionid from versionupdate_master where v_clienid = @ClientId " +
                                                " and V_Pname = @PName))A cross join " +
                                                "   (select v_srno SrNo from version_master where v_id =  " + VersionId + " )B ";

                            MySqlCommand cmd2 = new MySqlCommand(cl2, cn);
                            cmd2.Parameters.AddWithValue("@ClientId", ID);
                            cmd2.Parameters.AddWithValue("@PName", PName);
                            MySqlDataReader reader1 = cmd2.ExecuteReader();
                            while (reader1.Read())
                            {
                                int MaxSrNo = 0, SrNo = 0;

                                if (reader1["MaxSrNo"] != null && reader1["MaxSrNo"].ToString() != "")
                                {
                                    MaxSrNo = int.Parse(reader1["MaxSrNo"].ToString());
                                }
                                if (reader1["SrNo"] != null && reader1["SrNo"].ToString() != "")
                                {
                                    SrNo = int.Parse(reader1["SrNo"].ToString());
                                }

                                // A later version already recorded for the client also counts as
                                // updated. For example, if this version has SrNo 5 and the
                                // client's highest is SrNo 7, then 7 > 5 and the client counts. An
                                // equal or lower SrNo does not count.
                                if (MaxSrNo > SrNo)
                                {
                                    count++;

                                    if (ClentIds_ != "")
                                    {
                                        ClentIds_ = ClentIds_ + "," + ID;
                                    }
                                    else
                                    {
                                        ClentIds_ = ID;
                                    }
                                }
                            }
                        }
                    }
                    ClentIds = ClentIds.Remove(0, pos + 1);
                }
                // Count is set only when the loop finishes; after an error, the caller's value is
                // left as it was.
                Count = count;

                // UpdatedClientName is filled only when at least one client counted; otherwise it
                // keeps the value the caller passed in.
                if (ClentIds_ != "")
                {
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd3 = new MySqlCommand("", cn);
                    cl = "select group_concat(am_acccode) ClientName from account_master where  AM_AccId in (" + AddInParameters(cmd3, "ClientId", ClentIds_) + ") ";

                    cmd3.CommandText = cl;
                    MySqlDataReader reader2 = cmd3.ExecuteReader();
                    while (reader2.Read())
                    {
                        UpdatedClientName = reader2["ClientName"].ToString();
                    }
                }

                return ClientName;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Reads one version with its client names and computed clear status. Returns null on
        /// failure.
        /// </summary>
        public VersionMaster Read_Version(long Id)
        {
            try
            {
                VersionMaster objVersion = new VersionMaster();
                cn = objCmp.ConnectForReader(0);

                string Sql = "";
                Sql = "select * from version_master  ";

                // With an Id of 0 or less, all versions are read and each overwrites the same
                // object, so the last one in V_Date order is returned. When nothing matches, an
                // empty object comes back.
                if (Id > 0)
                {
                    Sql = Sql + " where  V_Id = " + Id;
                }

                Sql += "  order by V_Date";
                MySqlCommand CmdObj = new MySqlCommand(Sql, cn);
                MySqlDataReader reader = CmdObj.ExecuteReader();

                while (reader.Read())
                {
                    objVersion.Id__V_Id = long.Parse(reader["V_Id"].ToString());
                    objVersion.MacId__V_MacId = int.Parse(reader["V_MacId"].ToString());
                    objVersion.RecId__V_RecId = int.Parse(reader["V_RecId"].ToString());
                    objVersion.UserId__V_UserId = int.Parse(reader["V_UserId"].ToString());
                    objVersion.Year__V_Year = reader["V_Year"].ToString();
                    objVersion.Prefix__V_Prefix = reader["V_Prefix"].ToString();
                    objVersion.VersionNo__V_VersionNo = int.Parse(reader["V_VersionNo"].ToString());
                    objVersion.VersionNumber__V_VersionNumber = reader["V_VersionNumber"].ToString();
                    objVersion.Date__V_Date = Convert.ToDateTime(reader["V_Date"].ToString());

                    objVersion.Version__V_Version = reader["V_Version"].ToString();
                    objVersion.VDate__V_VDate = Convert.ToDateTime(reader["V_VDate"].ToString());
                    objVersion.TimeExtension__V_TimeExtension = reader["V_TimeExtension"].ToString();
                    objVersion.VTime__V_Time = reader["V_Time"].ToString();

                    objVersion.BugReport__V_BugReport = reader["V_BugReport"].ToString();
                    objVersion.Update__V_Update = reader["V_Update"].ToString();
                    objVersion.StructureChange__V_StructureChange = reader["V_StructureChange"].ToString();
                    objVersion.TechnicleDetail__V_TechnicleDetail = reader["V_TechnicleDetail"].ToString();
                    objVersion.Remarks__V_Remarks = reader["v_Remarks"].ToString();
                    objVersion.Common__V_Common = bool.Parse(reader["V_Common"].ToString());

                    // Unlike ReadALL_Version, this method also fills SrNo.
                    objVersion.SrNo__V_SrNo = int.Parse(reader["V_SrNo"].ToString());
                    objVersion.PName__V_PName = reader["V_PName"].ToString();
                    objVersion.ClientId__V_ClientId = reader["V_ClientId"].ToString();
                    // Here the list has no trailing comma, so the loop counts only the pieces that
                    // come before a comma, and count starts at 1 to include the final ID. For
                    // example, "12,15" counts 12 in the loop and gives 2.
                    string IDList = objVersion.ClientId__V_ClientId;
                    int count = 1;
                    for (int i = 0; IDList.Contains(','); i++)
                    {
                        if (IDList.Contains(','))
                        {
                            int pos = IDList.IndexOf(",");
                            string ID = IDList.Substring(0, pos + 1);
                            IDList = IDList.Remove(0, pos + 1);
                            ID = ID.Remove(ID.Length - 1, 1);
                            if (ID != "0")
                            {
                                count++;
                            }
                        }
                    }
                    int FinalCount=0;
                    string UpdatedClientName = "";
                    objVersion.ClientName = Get_Clientname(objVersion.Id__V_Id,objVersion.ClientId__V_ClientId, ref FinalCount, objVersion.PName__V_PName,ref UpdatedClientName);
                    objVersion.UpdateClientName = UpdatedClientName;
                    if (FinalCount > 0)
                    {
                        if (count == FinalCount)
                        {
                            objVersion.Clear__V_Clear = "T";
                        }
                        else
                        {
                            objVersion.Clear__V_Clear = "P";
                        }
                    }
                    else
                    {
                        objVersion.Clear__V_Clear = "F";
                    }
                }
                return objVersion;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        public bool Validate_Delete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Returns true when update rows reference this version, meaning it is in use.
                // Returns false when none do or when the query fails.
                string sql = "select count(*) from versionupdate_master where V_VersionId = " + Id + "";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        public int GetSrNo(string Prifix, string PName)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int EntryNo = 0;
                // Gives the next V_SrNo for this prefix and product across all years, starting at
                // 1. V_SrNo is the order in which Read_VersionName sorts versions and by which
                // Get_Clientname compares them.
                MySqlCommand cmd = new MySqlCommand("select max(V_SrNo) from Version_Master where  V_Prefix=@Prefix and V_PName = @PName ", cn);
                cmd.Parameters.AddWithValue("@Prefix", Prifix);
                cmd.Parameters.AddWithValue("@PName", PName);
                MySqlDataReader reader = cmd.ExecuteReader();
                reader.Read();
                if (reader.GetValue(0) is System.DBNull)
                {
                    EntryNo = 1;
                }
                else
                {
                    EntryNo = int.Parse(reader.GetValue(0).ToString());
                    EntryNo++;
                }
                reader.Close();
                return EntryNo;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        public bool Validate_VersionNo(string VersionNo, long Id, string PName)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                bool IsExist = true;
                // The VersionNo argument is compared with V_Version within one product. Excluding
                // the record's own Id lets an edit keep its current value. True means another
                // record already has the value; an error returns false.
                string sql = "select count(*) from Version_Master where V_Version=@VersionNo and V_Id != " + Id + " and V_PName = @PName";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@VersionNo", VersionNo);
                cmd.Parameters.AddWithValue("@PName", PName);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    IsExist = false;
                }
                else
                {
                    IsExist = true;
                }
                return IsExist;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        public bool Validate_SrNo(string SrNo, long Id, string PName)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                bool IsExist = true;
                // This is the same check for V_SrNo, with SrNo bound as a string parameter. An
                // error also returns false here.
                string sql = "select count(*) from Version_Master where V_SrNo=@SrNo and V_Id != " + Id + " and V_PName = @PName ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@SrNo", SrNo);
                cmd.Parameters.AddWithValue("@PName", PName);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    IsExist = false;
                }
                else
                {
                    IsExist = true;
                }
                return IsExist;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        public bool Validate_UpdateVersionNo(long VersionId, long ClientId, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                bool IsExist = true;
                // Returns true when another update row already links this client to this version.
                // An error also returns true, so a failed check reads as a duplicate.
                string sql = "select count(*) from VersionUpdate_Master where V_VersionId=" + VersionId + " and V_ClienId = " + ClientId + " and V_Id != " + Id + " ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    IsExist = false;
                }
                else
                {
                    IsExist = true;
                }
                return IsExist;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        #endregion

        #region EditVersion

        public List<Account> Read_ClientNameEditVersion(string CustId)
        {
            try
            {
                List<Account> listObj = new List<Account>();
                cn = objCmp.ConnectForReader(0);

                MySqlCommand CmdObj = new MySqlCommand("", cn);
                string Sql = "";
                // This works like Read_ClientName, but CustId lists account IDs instead of group
                // numbers. Deleted accounts are still left out.
                Sql = "select * from account_master " +
                             " where  AM_Accid in (" + AddInParameters(CmdObj, "CustId", CustId) + ") and AM_DeleteFlag != 'T' order by AM_AccCode";

                CmdObj.CommandText = Sql;
                MySqlDataReader reader = CmdObj.ExecuteReader();

                while (reader.Read())
                {
                    Account objAccount = new Account();
                    objAccount.Id__AM_AccId = long.Parse(reader["AM_AccId"].ToString());
                    objAccount.DisplayName__AM_AccAlias = reader["AM_AccAlias"].ToString();
                    objAccount.Name__AM_AccName = reader["AM_AccName"].ToString();
                    objAccount.Code__AM_AccCode = reader["AM_AccCode"].ToString();

                    listObj.Add(objAccount);
                }
                return listObj;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        private static string AddInParameters(MySqlCommand cmd, string prefix, string list)
        {
            string[] items = (list ?? "").Split(',');
            string[] names = new string[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                // Names are unique only within one prefix, so one command must not be given the
                // same prefix twice.
                names[i] = "@" + prefix + i;
                cmd.Parameters.AddWithValue(names[i], items[i].Trim());
            }
            return string.Join(",", names);
        }
    }
}
