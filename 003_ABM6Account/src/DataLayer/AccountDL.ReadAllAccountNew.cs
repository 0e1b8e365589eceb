/*
 * Loads active, non-deleted accounts into a list of Account objects, each with its detail, group,
 * master group, sub-agent name and current-year opening balance, filtered by optional criteria.
 * ReadAllAccountNew builds one nested MySQL query, adding a condition for each filter that is set
 * and binding a parameter under the same test. It runs the query on the connection from
 * objCmp.ConnectForReader and maps each row onto an Account and its AccDetails. On any exception
 * it shows and logs the error and returns null.
 */
using System;
using System.Collections.Generic;
using LorraTor;
using ABM6_Reference;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {

        #region Read Account    


        /// <summary>
        /// An empty AccType or PartyFlag, a zero GrpNo, a non-positive AgentId, or an empty StrName
        /// or StrCity each leaves that filter out. StrName and StrCity must not be null, because
        /// their Length is read and the resulting exception ends in the catch path. Callers get
        /// null on failure and an empty list when nothing matches.
        /// </summary>
        public List<Account> ReadAllAccountNew(string AccType, long GrpNo, string StrName, string StrCity, long AgentId, string PartyFlag)
        {
            try
            {
                // The reader is closed whether reading succeeds or throws.
                cn = objCmp.ConnectForReader(1);
                List<Account> itemCollection = new List<Account>();
                string Strsql = " select * from ";
                        Strsql += " (SELECT * FROM  ";
                        // The innermost query inner-joins each account M to its detail row D, to
                        // its group G (the account named by M.AM_GrpNo) and to G's own group Mg.
                        // Accounts with no detail row or no group at either level are not
                        // returned. GrpName and MasterGroup alias those two group names.
                        Strsql += "( select M.*,D.*,G.AM_AccName GrpName,Mg.Am_AccName MasterGroup ";
                        Strsql += " from account_master M,account_detail D,account_master G,account_master Mg";
                        // Only rows with AM_Flag 'A' and an AM_DeleteFlag other than 'T' pass, and
                        // each optional condition below is ANDed onto this.
                        Strsql += " where  M.AM_AccId=D.AD_AccId and M.AM_GrpNo = G.Am_AccId and Mg.Am_AccId = G.AM_Grpno and M.AM_Flag='A'    and M.AM_DeleteFlag !='T'    ";
                        if (AccType != "")
                        {
                            Strsql = Strsql + " and M.AM_AccType=@AccType";
                        }
                        if (GrpNo != 0)
                        {
                            // GrpNo is a long, so its decimal text is written straight into the
                            // query instead of being bound as a parameter; AgentId below is
                            // handled the same way.
                            Strsql = Strsql + " and M.AM_GrpNo=" + GrpNo ;
                        }
                        if (StrName.Length > 0)
                        {
                            // This is a prefix match, because the bound value gets a trailing '%'
                            // below: StrName "Ra" becomes "Ra%" and matches names starting with
                            // "Ra". Any '%' or '_' the caller passes also acts as a wildcard.
                            Strsql = Strsql + " and M.AM_AccName like @StrName";
                        }
                        if (StrCity.Length > 0)
                        {
                            Strsql = Strsql + " and D.AD_City like @StrCity";
                        }
                        if (AgentId > 0)
                        {
                            Strsql = Strsql + " and D.AD_AgentId1  =  " + AgentId ;
                        }
                        if (PartyFlag != "")
                        {
                            Strsql = Strsql + " and D.AD_MainParty=@PartyFlag";
                        }                        
                        Strsql += " Order By M.AM_AccName ) A left join ";
                        // The left join keeps accounts whose AD_AgentId1 matches no account.
                        // SubAgent is then NULL, and AgentName1 becomes an empty string.
                        Strsql += " (select Am_AccName SubAgent,AM_AccID SubAId  from account_master) B on B.SubAId = A.AD_AgentId1  ) A1 left join";
                        // Balance rows are joined only for the current year, and the left join
                        // keeps accounts with no such row, leaving their balance columns NULL. The
                        // final ORDER BY sorts the outer result by account name.
                        Strsql = Strsql + "  (select * from account_balance ) B1 on A1.AM_AccId = B1.AB_AccId and B1.AB_Year = @CurrentYear order By A1.AM_AccName ";
                        MySqlCommand sqlcmd = new MySqlCommand(Strsql, cn);
                        // Each parameter is added under exactly the same test as its placeholder
                        // above, so a change to one test must be matched in the other or the text
                        // and the parameter list disagree.
                        if (AccType != "")
                        {
                            sqlcmd.Parameters.AddWithValue("@AccType", AccType);
                        }
                        if (StrName.Length > 0)
                        {
                            sqlcmd.Parameters.AddWithValue("@StrName", StrName + "%");
                        }
                        if (StrCity.Length > 0)
                        {
                            sqlcmd.Parameters.AddWithValue("@StrCity", StrCity + "%");
                        }
                        if (PartyFlag != "")
                        {
                            sqlcmd.Parameters.AddWithValue("@PartyFlag", PartyFlag);
                        }
                        // @CurrentYear appears in every query text, so it is bound
                        // unconditionally, using the string form of objCmp.CurrentYear.
                        sqlcmd.Parameters.AddWithValue("@CurrentYear", Convert.ToString(objCmp.CurrentYear));
                        using (MySqlDataReader dt = sqlcmd.ExecuteReader())
                        {
                        while (dt.Read())
                        {
                            Account item = new Account();
                            // Convert.ToInt32 here and int.Parse below both throw on a NULL
                            // column, whose text is empty. That sends the whole call to the catch
                            // path, so it returns null rather than a partial list.
                            item.Id__AM_AccId = Convert.ToInt32(dt["AM_AccId"].ToString());
                            item.Code__AM_AccCode = dt["AM_AccCode"].ToString();
                            item.Name__AM_AccName = dt["AM_AccName"].ToString();
                            item.DisplayName__AM_AccAlias = dt["AM_AccAlias"].ToString();
                            item.AccType__AM_AccType = dt["AM_AccType"].ToString();
                            item.GroupNo__AM_GrpNo = int.Parse(dt["AM_GrpNo"].ToString());
                            item.MastrGroup = dt["MasterGroup"].ToString();
                            item.GroupName = dt["GrpName"].ToString();

                            // When the balance join found no row the column holds DBNull, whose
                            // ToString() is empty. The opening amount then defaults to 0 and the
                            // sign below to an empty string.
                            if ((dt["AB_Opening"] != null) && (dt["AB_Opening"].ToString() != ""))
                            {
                                item.Opening__AM_Opening = Convert.ToDouble(dt["AB_Opening"].ToString());
                            }
                            else
                            {
                                item.Opening__AM_Opening =  0 ;
                            }
                            if ((dt["AB_OpeningSign"] != null) && (dt["AB_OpeningSign"].ToString() != ""))
                            {
                                item.OpeningSign__AM_OpeningSign = dt["AB_OpeningSign"].ToString();
                            }
                            else
                            {
                                item.OpeningSign__AM_OpeningSign = "";
                            }
                            item.Remarks__AM_Remarks = dt["AM_Remarks"].ToString();
                            item.AccDetails.ContactPerson1__AD_CtPerson1 = dt["AD_CtPerson1"].ToString();
                            item.AccDetails.ContactPerson2__AD_CtPerson2 = dt["AD_CtPerson2"].ToString();
                            item.AccDetails.ContactPerson3__AD_CtPerson3 = dt["AD_CtPerson3"].ToString();
                            item.AccDetails.CtMob1__AD_CtMob1 = dt["AD_CtMob1"].ToString();
                            item.AccDetails.CtMob2__AD_CtMob2 = dt["AD_CtMob2"].ToString();
                            item.AccDetails.CtMob3__AD_CtMob3 = dt["AD_CtMob3"].ToString();
                            // SubAgent comes from the left-joined agent lookup on AD_AgentId1, not
                            // from account_detail.
                            item.AccDetails.AgentName1 = dt["SubAgent"].ToString();
                            item.AccDetails.Address1__AD_Address1 = dt["AD_Address1"].ToString();
                            item.AccDetails.Address2__AD_Address2 = dt["AD_Address2"].ToString();
                            item.AccDetails.Address3__AD_Address3 = dt["AD_Address3"].ToString();
                            item.AccDetails.Area__AD_Area = dt["AD_Area"].ToString();
                            item.AccDetails.City__AD_City = dt["AD_City"].ToString();
                            item.AccDetails.PinCode__AD_Pin = dt["AD_Pin"].ToString();
                            item.AccDetails.State__AD_State = dt["AD_State"].ToString();
                            item.AccDetails.Phone01__AD_Phone_O1 = dt["AD_Phone_O1"].ToString();
                            item.AccDetails.Mobile1__AD_Mobile1 = dt["AD_Mobile1"].ToString();
                            item.AccDetails.PhoneR__AD_Phone_R = dt["AD_Phone_R"].ToString();
                            item.AccDetails.Fax__AD_Fax = dt["AD_Fax"].ToString();
                            item.AccDetails.Email__AD_Email = dt["AD_Email"].ToString();
                            item.AccDetails.Website__AD_Website = dt["AD_Website"].ToString();
                            item.AccDetails.CstNo__AD_CSTNo = dt["AD_CSTNo"].ToString();
                            item.AccDetails.TinNo__AD_TinNo = dt["AD_TinNo"].ToString();
                            item.AccDetails.PanNo__AD_PANNo = dt["AD_PANNo"].ToString();
                            item.AccDetails.AadharNo__AD_AadharNo = dt["AD_AadharNo"].ToString();
                            item.AccDetails.LicenceNo__AD_LicenceNo = dt["AD_LicenceNo"].ToString();
                            item.AccDetails.ShowAll__AD_ShowInAll = dt["AD_ShowInAll"].ToString();
                            item.AccDetails.Transport__AD_Transport = dt["AD_Transport"].ToString();
                            itemCollection.Add(item);
                        }
                        dt.Close();
                        }
                        return (itemCollection);
            }
            catch (Exception ex)
            {
                // The message combines the runtime class name, the method name ReadAllAccountNew,
                // and the exception's message and source. It is shown in a blocking message box
                // before being written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return (null);
            }
        }

    
        #endregion
    }
}
