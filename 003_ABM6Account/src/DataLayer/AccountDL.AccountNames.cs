/*
 * Loads account records from the MySQL tables account_master, account_detail and account_balance
 * into Account and Customer objects, or looks up single names and ids. Every method gets a
 * connection from objCmp.ConnectForReader, stores it in the shared cn field, runs one command and
 * copies columns by name onto the result object. ReadCustomerByGroup also calls GetName and
 * GetAgentName for each row it reads, so nested lookups run while its own reader is still open.
 * Each method catches every exception, builds a message from the class and method name, shows it
 * in a MessageBox, writes it with oGlobal.objLog.WriteExceptionLog and returns a fallback value
 * instead of throwing.
 */
using ABM6_Account.DataLayer;
using LorraTor;
using ABM6_Reference;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Weldano;


namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {

        #region UserDefinedMethods
        /// <summary>
        /// Returns one Account, including its AccDetails, for the given id by joining the master
        /// and detail rows; returns null if any step throws.
        /// </summary>
        public Account ReadAccountforprefix(long AccId)
        {
            try
            {
                // cn is a shared field, so whichever method runs last replaces the connection held
                // there.
                cn = objCmp.ConnectForReader(0L);
                // This is an inner join, so an account with no account_detail row yields no rows
                // at all.
                string str = "select * from  account_detail AD ,account_master AM where AM.AM_AccId=AD.AD_AccId and AM.AM_AccId='" + AccId + "'";

                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader reader = cmd.ExecuteReader();
                Account info = new Account();

                // With no matching row the loop never runs and the caller gets a new Account with
                // default values rather than null; if several detail rows match, the values from
                // the last row win.
                while (reader.Read())
                {

                    // A NULL column reads as DBNull, whose ToString() is an empty string, and
                    // Convert.ToInt32("") throws FormatException, so one NULL numeric column sends
                    // the method into the catch block and it returns null.
                    info.Id__AM_AccId = Convert.ToInt32(reader["AM_AccId"].ToString());
                    info.Id__AM_AccId = Convert.ToInt32(reader["AM_AccId"].ToString());
                    info.MacId__AM_MacId = Convert.ToInt32(reader["AM_MacId"].ToString());
                    info.recordId__AM_RecId = Convert.ToInt32(reader["AM_RecId"].ToString());
                    info.UserId__AM_UserId = Convert.ToInt32(reader["AM_UserId"].ToString());
                    info.Code__AM_AccCode = reader["AM_AccCode"].ToString();
                    info.Name__AM_AccName = reader["AM_AccName"].ToString();
                    info.DisplayName__AM_AccAlias = reader["AM_AccAlias"].ToString();
                    info.AccType__AM_AccType = reader["AM_AccType"].ToString();
                    info.GroupNo__AM_GrpNo = Convert.ToInt32(reader["AM_GrpNo"].ToString());
                    info.AccDetails.ContactPerson1__AD_CtPerson1 = reader["AD_CtPerson1"].ToString();
                    info.AccDetails.ContactPerson1__AD_CtPerson1 = reader["AD_CtPerson1"].ToString();
                    info.AccDetails.ContactPerson2__AD_CtPerson2 = reader["AD_CtPerson2"].ToString();
                    info.AccDetails.Address1__AD_Address1 = reader["AD_Address1"].ToString();
                    info.AccDetails.Address2__AD_Address2 = reader["AD_Address2"].ToString();
                    info.AccDetails.Address3__AD_Address3 = reader["AD_Address3"].ToString();
                    info.AccDetails.Area__AD_Area = reader["AD_Area"].ToString();
                    info.AccDetails.City__AD_City = reader["AD_City"].ToString();
                    info.AccDetails.PinCode__AD_Pin = reader["AD_Pin"].ToString();
                    info.AccDetails.State__AD_State = reader["AD_State"].ToString();
                    info.AccDetails.Phone01__AD_Phone_O1 = reader["AD_Phone_O1"].ToString();
                    info.AccDetails.Phone02__AD_Phone_O2 = reader["AD_Phone_O2"].ToString();
                    info.AccDetails.Mobile1__AD_Mobile1 = reader["AD_Mobile1"].ToString();
                    info.AccDetails.Mobile2__AD_Mobile2 = reader["AD_Mobile2"].ToString();
                    info.AccDetails.PhoneR__AD_Phone_R = reader["AD_Phone_R"].ToString();
                    info.AccDetails.Fax__AD_Fax = reader["AD_Fax"].ToString();
                    info.AccDetails.Email__AD_Email = reader["AD_Email"].ToString();
                    info.AccDetails.Website__AD_Website = reader["AD_Website"].ToString();
                    info.AccDetails.Division__AD_Division = reader["AD_Division"].ToString();
                    info.AccDetails.DlNo1__AD_DLNo1 = reader["AD_DLNo1"].ToString();
                    info.AccDetails.DlNo2__AD_DLNo2 = reader["AD_DLNo2"].ToString();
                    info.AccDetails.PrintingAddress__AD_PrintingAddress = reader["AD_PrintingAddress"].ToString();
                    info.AccDetails.CstNo__AD_CSTNo = reader["AD_CSTNo"].ToString();
                    info.AccDetails.TinNo__AD_TinNo = reader["AD_TinNo"].ToString();
                    info.AccDetails.PanNo__AD_PANNo = reader["AD_PANNo"].ToString();
                    info.AccDetails.AadharNo__AD_AadharNo = reader["AD_AadharNo"].ToString();
                    info.AccDetails.LicenceNo__AD_LicenceNo = reader["AD_LicenceNo"].ToString();
                    info.AccDetails.EccNo__AD_ECCNo = reader["AD_ECCNo"].ToString();
                    info.AccDetails.EsicNo__AD_ESICNo = reader["AD_ESICNo"].ToString();
                    info.AccDetails.OaNo__AD_OANo = reader["AD_OANo"].ToString();
                    info.AccDetails.RegNo__AD_RegistrationNo = reader["AD_RegistrationNo"].ToString();
                    info.AccDetails.PfNo__AD_PFNo = reader["AD_PFNo"].ToString();
                    info.AccDetails.PrintingAddress__AD_PrintingAddress = reader["AD_PrintingAddress"].ToString();
                }
                return info;
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ AccountDL ~  ReadAccountforprefix()  :
                // <message> Source : <source>" and is both shown to the user and logged, so this
                // blocks the UI thread until the dialog is dismissed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the id and name of every account whose AM_AccType equals Grptype and that is not
        /// marked deleted; returns null on error.
        /// </summary>
        public List<Account> FillSubItem(string Grptype)
        {
            try
            {
                List<Account> info = new List<Account>();
                cn = objCmp.ConnectForReader(0L); 
                // In MySQL a NULL AM_DeleteFlag makes the != comparison unknown, so rows with a
                // NULL flag are left out as well as rows flagged 'T'.
                string strselect = "select * from account_master where AM_AccType=@AccType and AM_DeleteFlag != 'T'";
                MySqlCommand cmd = new MySqlCommand(strselect, cn);
                // A null Grptype is sent as an empty string, so only rows whose AM_AccType is
                // empty would match.
                cmd.Parameters.AddWithValue("@AccType", Grptype ?? "");
                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    Account ab = new Account();
                    // Only the id and name are filled; every other Account property keeps its
                    // default.
                    ab.Id__AM_AccId = Convert.ToInt32(reader["AM_AccId"].ToString());
                    ab.Name__AM_AccName = reader["AM_AccName"].ToString();
                    info.Add(ab);
                }
                reader.Close();
                return info;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        
        /// <summary>
        /// Returns the AM_AccName of the account with this id, an empty string when no row matches,
        /// and null when the query throws.
        /// </summary>
        public string GetAgentName(long Id)
        {
            try
            {
                // Called once per customer row from ReadCustomerByGroup, so this overwrites cn
                // while that method's reader is still being read.
                cn = objCmp.ConnectForReader(1L); 
                MySqlCommand cmd123 = new MySqlCommand("select AM_AccName from   account_master AM where   AM.AM_AccId='" + Id + "'", cn);
                MySqlDataReader reader123 = cmd123.ExecuteReader();
                string info = "";
                // Only the first row is read; AM_AccId is compared to a quoted value, so at most
                // the row with that id is expected.
                if (reader123.HasRows)
                {
                    reader123.Read();
                    info = reader123["AM_AccName"].ToString();
                }
                reader123.Close();
                return info;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Looks up an account id by exact name; returns 0 both when no account has that name and
        /// when an error occurs, so callers cannot tell these apart by the value.
        /// </summary>
        public long GetAccId(string Accname)
        {
            try
            {
                cn = objCmp.ConnectForReader(1L);
                // There is no ORDER BY, so if several accounts share a name the id of whichever
                // row the server returns first is used.
                MySqlCommand cmd123 = new MySqlCommand("select AM_AccId from   account_master   where    AM_AccName=@AccName", cn);
                cmd123.Parameters.AddWithValue("@AccName", Accname ?? "");
                MySqlDataReader reader123 = cmd123.ExecuteReader();
                long info = 0;
                if (reader123.HasRows)
                {
                    reader123.Read();
                    // long.Parse of an empty string throws, which would make a NULL id return 0
                    // through the catch block.
                    info = long.Parse((reader123["AM_AccId"].ToString()));
                }
                reader123.Close();
                return info;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Returns the account's name and, through GrpName, the name of its group; for example,
        /// account 15 with AM_GrpNo 3 returns the name of row 15 and sets GrpName to the name of
        /// row 3.
        /// </summary>
        public string GetAccName(long AccId, ref string GrpName)
        {
            try
            {
                cn = objCmp.ConnectForReader(1L);
                // account_master is joined to itself: G is the row whose AM_AccId equals AM's
                // AM_GrpNo, so an account whose group row is missing produces no result.
                MySqlCommand cmd123 = new MySqlCommand("select  AM.AM_AccName , G.AM_AccName GrpName from   account_master  AM,account_master G  where AM.AM_GrpNo = G.AM_AccId and  AM.AM_AccId ='" + AccId + "'", cn);
                MySqlDataReader reader123 = cmd123.ExecuteReader();
                string info = "";
                if (reader123.HasRows)
                {
                    reader123.Read();
                    info = (reader123["AM_AccName"].ToString());
                    // GrpName is only assigned when a row is found; otherwise it keeps the value
                    // the caller passed in.
                    GrpName = (reader123["GrpName"].ToString());
                }
                reader123.Close();
                return info;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error the method returns an empty string, the same value as for a missing
                // account, and leaves GrpName as the caller passed it.
                return "";
            }
        }
        /// <summary>
        /// Returns the active customers of type 'A' in the oGlobal.GrpCustomer group whose
        /// AD_PartyId equals PartyId, with opening balances for objCmp.CurrentYear, sorted by name;
        /// returns null if any row fails to convert.
        /// </summary>
        public List<Customer> ReadCustomerByGroup(long PartyId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0L); 
                List<Customer> info = new List<Customer>();

                string strselect = "select * from (";
                // The inner select A holds the account and detail columns; PartyId is joined into
                // the text while the group and year go in as parameters.
                strselect = strselect + " select * from account_master M,account_detail D where M.AM_AccId=D.AD_AccId and M.AM_AccType='A' and M.AM_GrpNo=@GrpCustomer and AM_DeleteFlag != 'T' and D.AD_PartyId=" + PartyId;
                // The left join keeps customers with no balance row for the year; for them every
                // AB_ column comes back as NULL.
                strselect = strselect + " ) A left join  (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = @Year  order by A.AM_AccName";

                MySqlCommand cmd = new MySqlCommand(strselect, cn);
                cmd.Parameters.AddWithValue("@GrpCustomer", oGlobal.GrpCustomer);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Customer is built with the group number the query filtered on.
                    Customer ab = new Customer(oGlobal.GrpCustomer);
                    ab.Id__AM_AccId = Convert.ToInt32(reader["AM_AccId"].ToString());
                    ab.Code__AM_AccCode = reader["AM_AccCode"].ToString();
                    ab.Name__AM_AccName = reader["AM_AccName"].ToString();
                    ab.DisplayName__AM_AccAlias = reader["AM_AccAlias"].ToString();
                    ab.AccType__AM_AccType = reader["AM_AccType"].ToString();
                    ab.GroupNo__AM_GrpNo = Convert.ToInt32(reader["AM_GrpNo"].ToString());
                    // GetName is called once for each row, adding one extra lookup per customer.
                    ab.GroupName = GetName(ab.GroupNo__AM_GrpNo);
                    // A NULL column arrives as DBNull.Value, which is not null but has an empty
                    // ToString(), so the second test catches it; for example, a customer with no
                    // balance row gets Opening 0 and OpeningSign "".
                    if (reader["AB_Opening"] != null && reader["AB_Opening"].ToString() != "")
                    {
                        ab.Opening = Convert.ToDouble(reader["AB_Opening"].ToString());
                    }
                    else
                    {
                        ab.Opening = 0;
                    }
                    if (reader["AB_OpeningSign"] != null && reader["AB_OpeningSign"].ToString() != "")
                    {
                        ab.OpeningSign = reader["AB_OpeningSign"].ToString();
                    }
                    else
                    {
                        ab.OpeningSign = "";
                    }
                    ab.Remarks__AM_Remarks = reader["AM_Remarks"].ToString();
                    ab.AccDetails.ContactPerson1__AD_CtPerson1 = reader["AD_CtPerson1"].ToString();
                    ab.AccDetails.ContactPerson2__AD_CtPerson2 = reader["AD_CtPerson2"].ToString();
                    ab.AccDetails.Address1__AD_Address1 = reader["AD_Address1"].ToString();
                    ab.AccDetails.Address2__AD_Address2 = reader["AD_Address2"].ToString();
                    ab.AccDetails.Address3__AD_Address3 = reader["AD_Address3"].ToString();
                    ab.AccDetails.Area__AD_Area = reader["AD_Area"].ToString();
                    ab.AccDetails.City__AD_City = reader["AD_City"].ToString();
                    ab.AccDetails.PinCode__AD_Pin = reader["AD_Pin"].ToString();
                    ab.AccDetails.State__AD_State = reader["AD_State"].ToString();
                    ab.AccDetails.Phone01__AD_Phone_O1 = reader["AD_Phone_O1"].ToString();
                    ab.AccDetails.Mobile1__AD_Mobile1 = reader["AD_Mobile1"].ToString();
                    ab.AccDetails.PhoneR__AD_Phone_R = reader["AD_Phone_R"].ToString();
                    ab.AccDetails.Fax__AD_Fax = reader["AD_Fax"].ToString();
                    // These parses throw on an empty or NULL value, and one such row sends the
                    // whole method to the catch block, so the caller gets null instead of a
                    // partial list.
                    ab.AccDetails.Discount__AD_Discount = float.Parse(reader["AD_Discount"].ToString());
                    ab.AccDetails.creditDays__AD_CreditDays = int.Parse(reader["AD_CreditDays"].ToString());
                    ab.AccDetails.Transport__AD_Transport = reader["AD_Transport"].ToString();
                    ab.AccDetails.CstNo__AD_CSTNo = reader["AD_CSTNo"].ToString();
                    ab.AccDetails.TinNo__AD_TinNo = reader["AD_TinNo"].ToString();
                    ab.AccDetails.DlNo1__AD_DLNo1 = reader["AD_DLNo1"].ToString();
                    ab.AccDetails.DlNo2__AD_DLNo2 = reader["AD_DLNo2"].ToString();
                    ab.AccDetails.Division__AD_Division = reader["AD_Division"].ToString();
                    ab.AccDetails.Comm__AD_Comm = reader["AD_Comm"].ToString();
                    ab.AccDetails.PanNo__AD_PANNo = reader["AD_PANNo"].ToString();
                    ab.AccDetails.AadharNo__AD_AadharNo = reader["AD_AadharNo"].ToString();
                    ab.AccDetails.LicenceNo__AD_LicenceNo = reader["AD_LicenceNo"].ToString();
                    ab.AccDetails.MainParty__AD_MainParty = reader["AD_MainParty"].ToString();
                    ab.AccDetails.AgentId1__AD_AgentId1 = int.Parse(reader["AD_AgentId1"].ToString());
                    // One GetAgentName query runs per customer; an agent id with no matching
                    // account gives an empty AgentName1, and a failed lookup gives null.
                    ab.AccDetails.AgentName1 = GetAgentName(ab.AccDetails.AgentId1__AD_AgentId1);
                    ab.AccDetails.PartyId__AD_PartyId = int.Parse(reader["AD_PartyId"].ToString());
                    ab.AccDetails.Limit__AD_CreditLimit = Convert.ToDouble(reader["AD_CreditLimit"].ToString());
                    ab.AccDetails.ShowAll__AD_ShowInAll = reader["AD_ShowInAll"].ToString();
                    info.Add(ab);
                }
                reader.Close();
                return info;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null here means the caller loses every row read so far, not just the
                // one that failed.
                return null;
            }
        }

        #endregion
    }
}
