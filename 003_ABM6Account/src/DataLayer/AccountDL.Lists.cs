/*
 * Reads account rows from the MySQL tables account_master, account_detail and account_balance and
 * turns them into Transport, Agent and Account objects, mostly as short id-and-name lists. Each
 * method gets a connection from objCmp.ConnectForReader and stores it in cn. It then builds a SQL
 * string, reads rows with a MySqlDataReader and copies columns by name into new objects. Every
 * method has the same catch block: it builds LogMessage, shows it in a MessageBox, writes it
 * through oGlobal.objLog and returns null, or false for the duplicate-name check. Callers must
 * therefore expect null in place of a list or object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        /// <summary>
        /// Loads one account, matched by comparing grpNo with AM_AccId, together with its detail
        /// row and its balance for objCmp.CurrentYear. The same transport object is filled on every
        /// row, so if the query returns several rows the last one wins. If no row matches, the
        /// caller gets a Transport that holds only what its constructor set, not null.
        /// </summary>
        public Transport ReadTransport(long grpNo)
        {
            try
            {
                // The connection is fetched before the SQL is built, and the command below is
                // bound to it through cn.
                cn = objCmp.ConnectForReader(0);
               
                string strSql = "select * from  (";
                    strSql = strSql + " select * from  account_detail AD ,account_master AM where AM.AM_AccId=AD.AD_AccId and AM.AM_AccId=" + grpNo + " ) A Left join";
                    // The year test sits in the ON clause of a LEFT JOIN, not in a WHERE. An
                    // account with no balance row for the current year is therefore still
                    // returned, with every AB_ column NULL. The year is compared as a quoted
                    // string literal.
                    strSql = strSql + " (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = '" + objCmp.CurrentYear + "' order by A.AM_AccName";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                // The object is created once, outside the loop, and passed oGlobal.GrpTransport.
                // Each row read overwrites its fields rather than adding a new object.
                Transport transport = new Transport(oGlobal.GrpTransport);
                while (dr.Read())
                {
                    // A NULL column reads as DBNull, whose ToString() is "". Convert.ToInt32("")
                    // then throws FormatException, so a NULL in any of these integer columns sends
                    // the whole read to the catch block and the method returns null.
                    transport.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    transport.MacId__AM_MacId = Convert.ToInt32(dr["AM_MacId"].ToString());
                    transport.recordId__AM_RecId = Convert.ToInt32(dr["AM_RecId"].ToString());
                    transport.UserId__AM_UserId = Convert.ToInt32(dr["AM_UserId"].ToString());
                    transport.Code__AM_AccCode = dr["AM_AccCode"].ToString();
                    transport.Name__AM_AccName = dr["AM_AccName"].ToString();
                    transport.DisplayName__AM_AccAlias = dr["AM_AccAlias"].ToString();
                    transport.AccType__AM_AccType = dr["AM_AccType"].ToString();
                    transport.GroupNo__AM_GrpNo = Convert.ToInt32(dr["AM_GrpNo"].ToString());
                    transport.Year__AM_Year = dr["AM_Year"].ToString();
                    // GroupName is not read from the row; it comes from GetName, called with the
                    // group number parsed on the line above, so that line must run first.
                    transport.GroupName = GetName(transport.GroupNo__AM_GrpNo);
                    transport.Remarks__AM_Remarks = dr["AM_Remarks"].ToString();
                    // The indexer returns DBNull rather than null, so the empty-string test is the
                    // one that catches a missing balance. For example, when there is no
                    // account_balance row for the year, AB_Opening is DBNull, its text is "", and
                    // the opening is set to 0.
                    if (dr["AB_Opening"] != null && dr["AB_Opening"].ToString() != "")
                    {
                        transport.Opening__AM_Opening = Convert.ToDouble(dr["AB_Opening"].ToString());
                    }
                    else
                        transport.Opening__AM_Opening = 0;

                    if (dr["AB_OpeningSign"] != null && dr["AB_OpeningSign"].ToString() != "")
                    {
                        transport.OpeningSign__AM_OpeningSign = dr["AB_OpeningSign"].ToString();
                    }
                    else
                        transport.OpeningSign__AM_OpeningSign = "";
                    // The master table's own AM_Opening and AM_OpeningSign go into the separate
                    // Opening and OpeningSign properties. A caller can therefore see both the
                    // stored master value and the year's balance.
                    if (dr["AM_Opening"] != null && dr["AM_Opening"].ToString() != "")
                    {
                        transport.Opening = Convert.ToDouble(dr["AM_Opening"].ToString());
                    }
                    else
                        transport.Opening = 0;

                    if (dr["AM_OpeningSign"] != null && dr["AM_OpeningSign"].ToString() != "")
                    {
                        transport.OpeningSign = dr["AM_OpeningSign"].ToString();
                    }
                    else
                        transport.OpeningSign = "";



                    // Detail columns fill the nested AccDetails object. AD_UserId must hold a
                    // number, or the read fails the same way as the integer columns above.
                    transport.AccDetails.UserId__AD_UserId = Convert.ToInt32(dr["AD_UserId"].ToString());
                    transport.AccDetails.ContactPerson1__AD_CtPerson1 = dr["AD_CtPerson1"].ToString();
                    transport.AccDetails.ContactPerson2__AD_CtPerson2 = dr["AD_CtPerson2"].ToString();
                    transport.AccDetails.ContactPerson3__AD_CtPerson3 =dr["AD_CtPerson3"].ToString();
                    transport.AccDetails.CtMob1__AD_CtMob1 = dr["AD_CtMob1"].ToString();
                    transport.AccDetails.CtMob2__AD_CtMob2 = dr["AD_CtMob2"].ToString();
                    transport.AccDetails.CtMob3__AD_CtMob3 = dr["AD_CtMob3"].ToString();
                    // An empty (NULL) check flag is left unset. A longer value throws and fails the read.
                    if (dr["AD_CtChk1"].ToString() != "") { transport.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(dr["AD_CtChk1"].ToString()); }
                    if (dr["AD_CtChk2"].ToString() != "") { transport.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(dr["AD_CtChk2"].ToString()); }
                    if (dr["AD_CtChk3"].ToString() != "") { transport.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(dr["AD_CtChk3"].ToString()); }
                    transport.AccDetails.Address1__AD_Address1 = dr["AD_Address1"].ToString();
                    transport.AccDetails.Address2__AD_Address2 = dr["AD_Address2"].ToString();
                    transport.AccDetails.Address3__AD_Address3 = dr["AD_Address3"].ToString();
                    transport.AccDetails.Area__AD_Area = dr["AD_Area"].ToString();
                    transport.AccDetails.City__AD_City = dr["AD_City"].ToString();
                    transport.AccDetails.PinCode__AD_Pin = dr["AD_Pin"].ToString();
                    transport.AccDetails.State__AD_State = dr["AD_State"].ToString();
                    transport.AccDetails.Phone01__AD_Phone_O1 = dr["AD_Phone_O1"].ToString();
                    transport.AccDetails.Mobile1__AD_Mobile1 = dr["AD_Mobile1"].ToString();
                    transport.AccDetails.PhoneR__AD_Phone_R = dr["AD_Phone_R"].ToString();
                    transport.AccDetails.Fax__AD_Fax = dr["AD_Fax"].ToString();
                    transport.AccDetails.Email__AD_Email = dr["AD_Email"].ToString();
                    transport.AccDetails.Transport__AD_Transport = dr["AD_Transport"].ToString();
                    transport.AccDetails.Website__AD_Website = dr["AD_Website"].ToString();
                    transport.AccDetails.CstNo__AD_CSTNo =dr["AD_CSTNo"].ToString();
                    transport.AccDetails.TinNo__AD_TinNo = dr["AD_TinNo"].ToString();
                    transport.AccDetails.PanNo__AD_PANNo = dr["AD_PANNo"].ToString();
                    transport.AccDetails.AadharNo__AD_AadharNo = dr["AD_AadharNo"].ToString();
                    transport.AccDetails.LicenceNo__AD_LicenceNo = dr["AD_LicenceNo"].ToString();
                    // int.Parse throws on an empty or NULL agent id, so an account whose detail
                    // row has no AD_AgentId1 cannot be loaded by this method.
                    transport.AccDetails.AgentId1__AD_AgentId1 = int.Parse(dr["AD_AgentId1"].ToString());
                    transport.AccDetails.ShowAll__AD_ShowInAll =dr["AD_ShowInAll"].ToString();
                    transport.AccDetails.Comm__AD_Comm = dr["AD_Comm"].ToString();
                    transport.AccDetails.PrintingAddress__AD_PrintingAddress = dr["AD_PrintingAddress"].ToString();
                }
                dr.Close();
                return transport;
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ AccountDL ~  ReadTransport()  :   <message>
                // Source : <source>". GetType().Name gives the runtime type name, and
                // GetCurrentMethod gives the name of the method that failed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must check for null, because a database or parsing error surfaces only
                // as the message box and the log entry.
                return null;
            }

        }

        /// <summary>
        /// Lists accounts in group 10207 that are not marked deleted, joined to their detail rows.
        /// Only the account id and the city are filled in. There is no ORDER BY, so the row order
        /// is whatever MySQL returns.
        /// </summary>
        public List<Agent> comboCityAgent()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
               
                List<Agent> list = new List<Agent>();
                // In SQL, a NULL AM_DeleteFlag makes "!= 'T'" evaluate to NULL, which is not true.
                // Rows with no delete flag at all are therefore left out, as well as rows flagged
                // 'T'.
                string strSql = "select * from account_master M,account_detail D where M.AM_AccId=D.AD_AccId  and AM_DeleteFlag != 'T' and M.AM_GrpNo=" + 10207;
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // A new Agent is created for each row, so every list entry is independent.
                    // Each is built with oGlobal.GrpAgent.
                    Agent Item = new Agent(oGlobal.GrpAgent);
                    Item.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    Item.AccDetails.City__AD_City = dr["AD_City"].ToString();
                    list.Add(Item);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// This runs the same mapping as comboCityAgent, but lists accounts in group 10106.
        /// </summary>
        public List<Agent> comboCitySupplierAgent()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
               
                List<Agent> list = new List<Agent>();
                string strSql = "select * from account_master M,account_detail D where M.AM_AccId=D.AD_AccId and AM_DeleteFlag != 'T' and M.AM_GrpNo=" + 10106;
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The Agent is built with oGlobal.GrpAgent here too, the same value the
                    // city-agent list uses.
                    Agent Item = new Agent(oGlobal.GrpAgent);
                    Item.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    Item.AccDetails.City__AD_City = dr["AD_City"].ToString();
                    list.Add(Item);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns true when any other account_master row, in any group, already has exactly this
        /// AM_AccName. Rows whose AM_AccId equals Id are excluded, so renaming an account to its
        /// own current name is not counted. With Id 0, only a row whose AM_AccId is 0 would be
        /// skipped.
        /// </summary>
        public bool IsDuplicate_AgentName(string Name, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                // Name goes in as a parameter, while Id is appended to the SQL text as a number. A
                // null Name is sent as "" and so matches only accounts with an empty name.
                MySqlCommand cmd1 = new MySqlCommand("select count(*) from account_master where AM_AccName=@Name and AM_AccId!=" + Id + "", cn);
                cmd1.Parameters.AddWithValue("@Name", Name ?? "");
                // count(*) always returns one row, so ExecuteScalar yields a number here. It is
                // converted through its text to an int.
                int Count1 = int.Parse(cmd1.ExecuteScalar().ToString());
                if (Count1 > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On any error the check reports false, so the caller treats the name as not
                // taken.
                return false;
            }
        }

        /// <summary>
        /// Matches AM_AccId, not AM_GrpNo, against oGlobal.GrpAgent, GrpSupplierAgent and GrpHaste.
        /// The result lists those accounts themselves, not the members of a group. MySQL column
        /// names are case-insensitive, so Am_AccName in the ORDER BY refers to AM_AccName.
        /// </summary>
        public List<Account> comboAgent()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
               
                List<Account> list = new List<Account>();
                string strSql = "select * from account_master  where AM_AccId in("+oGlobal.GrpAgent +","+oGlobal.GrpSupplierAgent+","+oGlobal.GrpHaste+") AND AM_DeleteFlag != 'T'  order by Am_AccName";
                MySqlCommand cmd = new MySqlCommand(strSql,cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read()){
                    // Only the id and the name are filled in, which is all a combo box needs for
                    // its value and its display text.
                    Account Item = new Account();
                    Item.Id__AM_AccId =Convert.ToInt32(dr["AM_AccId"].ToString());
                    Item.Name__AM_AccName =dr["AM_AccName"].ToString();
                    list.Add(Item);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        public List<Account> comboHaste()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
               
                List<Account> list = new List<Account>();
                // Same shape as comboAgent but with only the single account oGlobal.GrpHaste, so
                // the list has at most as many entries as rows share that AM_AccId.
                string strSql = "select * from account_master  where AM_AccId in(" + oGlobal.GrpHaste + ") AND AM_DeleteFlag != 'T'  order by Am_AccName";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Account Item = new Account();
                    Item.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    Item.Name__AM_AccName = dr["AM_AccName"].ToString();
                    list.Add(Item);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        public List<Account> comboSalesMan()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
               
                List<Account> list = new List<Account>();
                // Filters on AM_AccId equal to oGlobal.GrpSalesMan, so this yields that account
                // record, not the accounts filed under it as a group.
                string strSql = "select * from account_master  where AM_AccId in(" + oGlobal.GrpSalesMan + ") AND AM_DeleteFlag != 'T'  order by Am_AccName";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Account Item = new Account();
                    Item.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    Item.Name__AM_AccName = dr["AM_AccName"].ToString();
                    list.Add(Item);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        public List<Account> comboDriver()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
               
                List<Account> list = new List<Account>();
                // Same pattern with oGlobal.GrpDriver. Deleted rows, and rows whose AM_DeleteFlag
                // is NULL, are left out.
                string strSql = "select * from account_master  where AM_AccId in(" + oGlobal.GrpDriver + ") and AM_DeleteFlag != 'T' order by Am_AccName";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Account Item = new Account();
                    Item.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    Item.Name__AM_AccName = dr["AM_AccName"].ToString();
                    list.Add(Item);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        public List<Account> comboTransport()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
               
                List<Account> list = new List<Account>();
                // Same pattern with oGlobal.GrpTransport, which is also the value ReadTransport
                // passes to the Transport constructor.
                string strSql = "select * from account_master  where AM_AccId in(" + oGlobal.GrpTransport + ") and AM_DeleteFlag != 'T' order by Am_AccName";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Account Item = new Account();
                    Item.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    Item.Name__AM_AccName = dr["AM_AccName"].ToString();
                    list.Add(Item);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Unlike comboCityAgent, this list of group 10207 also requires AM_Flag = 'A' and reads
        /// only account_master. An account without a detail row can appear here but not in the city
        /// list.
        /// </summary>
        public List<Account> alstAgent()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
               
                List<Account> list = new List<Account>();
                // No ORDER BY is given, so the names are not sorted by the database.
                string strSql = "select * from account_master where AM_Flag='A'  and AM_DeleteFlag !='T' and AM_GrpNo=" + 10207;
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Account Item = new Account();
                    Item.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    Item.Name__AM_AccName = dr["AM_AccName"].ToString();
                    list.Add(Item);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Uses the same filters as alstAgent but for group 10106.
        /// </summary>
        public List<Account> alstSupplierAgent()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
               
                List<Account> list = new List<Account>();
                string strSql = "select * from account_master where AM_Flag='A'  and AM_DeleteFlag !='T' and AM_GrpNo=" + 10106;
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Account Item = new Account();
                    // Convert.ToInt64 accepts ids beyond the Int32 range, where Convert.ToInt32 in
                    // the other methods would throw OverflowException.
                    Item.Id__AM_AccId = Convert.ToInt64(dr["AM_AccId"].ToString());
                    Item.Name__AM_AccName = dr["AM_AccName"].ToString();
                    list.Add(Item);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Lists active, undeleted accounts that have a detail row, with optional filters on group,
        /// AD_CtPerson1, AD_CtPerson2 and AD_UsedInVat. An empty string for a filter turns it off,
        /// and strGroups "0" also turns the group filter off. Each filter value is sent as a
        /// command parameter.
        /// </summary>
        public List<Account> ReadAllAccountByGroupNo(string strGroups, string Prefix, string Prefix2 , string UsedInVat)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
               
                List<Account> list = new List<Account>();
                string strSql = " ";
                strSql += " select  AD_AccId,AM_AccId,AM_AccName,AD_MainParty,AD_CtPerson1,AD_CtPerson5,AM_AccType,AM_Type,AM_Prefix,AM_Suffix, ";
                strSql += " AD_Mobile1,AD_PrintingAddress,AD_City";
                strSql += "  from account_master AM ,  account_detail AD ";
                strSql += "  where AM.AM_Flag='A'  and AM.AM_DeleteFlag !='T'  and AM.AM_AccId=AD.AD_AccId ";
                string[] groups = null;
                // A null strGroups passes both tests and then makes Split throw. The catch block
                // turns that into a null result.
                if (strGroups != "" && strGroups != "0")
                {
                    // For example, "'10207', '10106'" splits into two entries. These become
                    // placeholders @Grp0 and @Grp1 and give the clause "in(@Grp0,@Grp1)".
                    groups = strGroups.Split(',');
                    List<string> groupParams = new List<string>();
                    for (int i = 0; i < groups.Length; i++)
                    {
                        groupParams.Add("@Grp" + i);
                    }
                    strSql += " and AM.AM_GrpNo in(" + string.Join(",", groupParams) + ")";
                }
                // A null Prefix is not equal to "", so the filter is still added. The ?? below
                // then binds it as "", which matches only an empty AD_CtPerson1. The same holds
                // for Prefix2 and UsedInVat.
                if (Prefix != "")
                {
                    strSql += "   AND AD.AD_CtPerson1 = @Prefix  ";
                }
                if (Prefix2 != "")
                {
                    strSql += "   AND AD.AD_CtPerson2 = @Prefix2  ";
                }
                if (UsedInVat != "")
                {
                    strSql += "   AND AD.AD_UsedInVat = @UsedInVat  ";
                }
                // Sorting is on the raw AM_AccName, so results are in name order before the city
                // suffix is added below.
                strSql += " order by AM_AccName ";
                
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                if (groups != null)
                {
                    // Parameters are added under the same indexes that built the placeholders, so
                    // @Grp0 binds to the first listed group. Trimming spaces and then single
                    // quotes turns " '10106'" into "10106".
                    for (int i = 0; i < groups.Length; i++)
                    {
                        cmd.Parameters.AddWithValue("@Grp" + i, groups[i].Trim().Trim('\''));
                    }
                }
                if (Prefix != "")
                {
                    cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                }
                if (Prefix2 != "")
                {
                    cmd.Parameters.AddWithValue("@Prefix2", Prefix2 ?? "");
                }
                if (UsedInVat != "")
                {
                    cmd.Parameters.AddWithValue("@UsedInVat", UsedInVat ?? "");
                }
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Account Item = new Account();
                    // The join makes AD_AccId equal to AM_AccId, so both ids hold the same number.
                    Item.AccDetails.AccID__AD_AccId = Convert.ToInt32(dr["AD_AccId"].ToString());
                    Item.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    Item.Name__AM_AccName = dr["AM_AccName"].ToString();
                    Item.AccDetails.MainParty__AD_MainParty = dr["AD_MainParty"].ToString();
                    Item.AccDetails.ContactPerson1__AD_CtPerson1 = dr["AD_CtPerson1"].ToString();
                    // ContactPerson5 starts as "" and is replaced only when the column has text.
                    // DBNull also reads as "", so the result is the same either way.
                    Item.AccDetails.ContactPerson5__AD_CtPerson5 = "";
                    if (dr["AD_CtPerson5"] != null && dr["AD_CtPerson5"].ToString() != "")
                    {
                        Item.AccDetails.ContactPerson5__AD_CtPerson5 = dr["AD_CtPerson5"].ToString();
                    }
                    Item.AccType__AM_AccType = dr["AM_AccType"].ToString();
                    Item.Type__AM_Type = dr["AM_Type"].ToString();
                    Item.Prefix__AM_Prefix = dr["AM_Prefix"].ToString();
                    Item.Suffix__AM_Suffix = dr["AM_Suffix"].ToString();
                    Item.AccDetails.Mobile1__AD_Mobile1 = dr["AD_Mobile1"].ToString();
                    Item.AccDetails.PrintingAddress__AD_PrintingAddress = dr["AD_PrintingAddress"].ToString();
                    Item.AccDetails.City__AD_City = dr["AD_City"].ToString();
                    // The city text comes from ToString() and is never null, so only the empty
                    // test matters. Accounts without a city keep their plain name.
                    if (Item.AccDetails.City__AD_City!=null && Item.AccDetails.City__AD_City.ToString()!="")
                    {
                        // The display name gets the city appended. For example, AM_AccName "Main
                        // Store" with AD_City "Pune" becomes "Main Store - (Pune )". Code that
                        // needs the bare name must not use this field from this method.
                        Item.Name__AM_AccName = dr["AM_AccName"].ToString() +" - ("+ Item.AccDetails.City__AD_City + " )";
                    }
                    list.Add(Item);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // As in the other readers, a failed query or conversion returns null instead of an
                // empty list.
                return null;
            }
        }


    }
}
