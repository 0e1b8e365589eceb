/*
 * Reads and changes account, group, receipt and invoice data in a MySQL database: filtered queries
 * fill a DataTable the caller passes in, single lookups return a name and set ref arguments, and
 * other methods update or delete rows. Account searches start from active, non-deleted
 * account_master rows joined to their account_detail row, add one condition per supplied argument,
 * and join in the balance rows for objCmp.CurrentYear. Each method takes a fresh connection from
 * objCmp.ConnectForReader into the shared cn field before it runs its commands. Every method
 * except Check_Id catches all exceptions, shows a MessageBox with the class and method name,
 * writes the same text to the exception log and returns a fallback value (0 or null) or leaves the
 * DataTable as it was.
 */
using System;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using System.Reflection;


namespace ABM6_Account.DataLayer
{
    /// <summary>
    /// Content          : 1) Creation,modification,delete of Account(Customers,Employees,Banks,Suppliers)
    ///                    2) Account Balance Opening & Closing 
    /// </summary>


    public partial class AccountDL
    {

        /// <summary>
        /// Builds a derived table A of accounts with AM_Flag 'A' that are not deleted, joined to
        /// their detail row, their group G and that group's parent Mg, so every row carries GrpName
        /// and MasterGroup. An empty string, or a zero or negative number, turns its filter off.
        /// StrName, Brand, Category, GState, StrCity, SubAccType and StrArea are read through
        /// .Length, so a null there throws and ends in the catch without filling dt.
        /// </summary>
        public void ReadAllAccountNew_DataTable(ref DataTable dt, long EditId, string AccType, long GrpNo, string StrName, string StrCity, string StrArea,
                                          long AgentId, string PartyFlag, double FromAmt, double ToAmt, string BlackListFlag, Boolean opening, bool blnAgentName,
                                          string Category, string GState, string SubAccType, string CommCategory, double Commper, string Brand)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand();
                string Query = "";
                Query += " SELECT * FROM  ";
                Query += "( select M.*,D.*,G.AM_AccName GrpName,Mg.Am_AccName MasterGroup ";
                Query += " from account_master M,account_detail D,account_master G,account_master Mg";
                Query += " where  M.AM_AccId=D.AD_AccId and M.AM_GrpNo = G.Am_AccId and Mg.Am_AccId = G.AM_Grpno and M.AM_Flag='A'      and M.AM_DeleteFlag !='T'     AND M.AM_DeleteFlag != 'T' ";
                if (EditId > 0)
                {
                    // A positive EditId narrows the result to that one account, for example when
                    // reloading a record being edited.
                    Query = Query + " and M.AM_AccId = " + EditId + "";
                }

                if (AccType != "")
                {
                    Query = Query + " and M.AM_AccType=@AccType";
                    cmd.Parameters.AddWithValue("@AccType", AccType);
                }
                if (GrpNo != 0)
                {
                    Query = Query + " and M.AM_GrpNo=" + GrpNo + "";
                }
                // Prefix match: StrName "Ra" matches "Ram" and "Rajesh". The '%' is added in SQL,
                // so the parameter value itself is not changed.
                if (StrName.Length > 0)
                {

                    Query = Query + " and M.AM_AccName like CONCAT(@StrName, '%')";
                    cmd.Parameters.AddWithValue("@StrName", StrName);
                }

                //Commission
                if (CommCategory != "" && CommCategory != "--All--")
                {
                    // "--All--" is treated like an empty string, so that choice adds no
                    // commission-type filter.
                    Query = Query + " and D.AD_CommType = @CommCategory";
                    cmd.Parameters.AddWithValue("@CommCategory", CommCategory);
                }
                if (Commper > 0)
                {
                    // Exact equality on the commission value, written as the double's text, for
                    // example 2.5 gives "D.AD_Comm = 2.5". Zero or a negative value adds no
                    // filter.
                    Query = Query + " and D.AD_Comm = " + Commper;
                }
                if (Brand.Length > 0)                
                {
                    // Brand is an exact match against AD_BranchName, unlike the prefix matches
                    // used for name, city and area.
                    Query = Query + " and D.AD_BranchName = @Brand";
                    cmd.Parameters.AddWithValue("@Brand", Brand);
                }

                //Category
                if (Category.Length > 0)
                {
                    // The category is stored in AD_CtPerson5 and must match exactly.
                    Query = Query + " and D.AD_CtPerson5 = @Category";
                    cmd.Parameters.AddWithValue("@Category", Category);
                }
                //Profarma State 
                if (GState.Length > 0)
                {
                    Query = Query + " and D.AD_GState = @GState";
                    cmd.Parameters.AddWithValue("@GState", GState);
                }

                if (StrCity.Length > 0)
                {

                    Query = Query + " and D.AD_City like CONCAT(@StrCity, '%')";
                    cmd.Parameters.AddWithValue("@StrCity", StrCity);
                }

                if (SubAccType.Length > 0)
                {
                    Query = Query + " and M.AM_SubType = @SubAccType";
                    cmd.Parameters.AddWithValue("@SubAccType", SubAccType);
                }

                if (StrArea.Length > 0)
                {

                    Query = Query + " and D.AD_Area like CONCAT(@StrArea, '%')";
                    cmd.Parameters.AddWithValue("@StrArea", StrArea);
                }
                // AD_AgentId1 is also the column the optional agent-name join uses further down.
                if (AgentId > 0)
                {
                    Query = Query + " and D.AD_AgentId1  =  " + AgentId + "";
                }
                if (PartyFlag != "")
                {
                    Query = Query + " and D.AD_MainParty=@PartyFlag";
                    cmd.Parameters.AddWithValue("@PartyFlag", PartyFlag);
                }
                if (BlackListFlag != "")
                {
                    // "T" keeps only blacklisted accounts. Any other non-empty value keeps the
                    // rest, and because SQL's != yields no match on NULL, rows whose flag is NULL
                    // are dropped as well.
                    if (BlackListFlag == "T")
                    {
                        Query += " and D.AD_BlackCustFlag='T'";
                    }
                    else
                    {
                        Query += " and D.AD_BlackCustFlag !='T'";
                    }
                }
                // This ordering sits inside the derived table. The final order of the result comes
                // from the Order By added at the end of the query.
                Query += " Order By M.AM_AccName  ";
                // An amount range or the opening option needs a balance row, so an inner join
                // drops accounts with no balance for the year. Otherwise a left join keeps every
                // account and leaves its balance columns null. Example: FromAmt 0, ToAmt 0 and
                // opening false gives a left join.
                if ((FromAmt > 0 || ToAmt > 0 || (opening)))
                {
                    Query += "  ) A  join";
                }
                else
                {
                    Query += "  ) A left join";
                }
                
                // Only balance rows for objCmp.CurrentYear are joined, so each account meets at
                // most the rows of that year.
                Query = Query + "  (select AB_AccId,AB_Opening,AB_OpeningSign,AB_Closing,AB_ClosingSign from account_balance where AB_Year = '" + objCmp.CurrentYear + "'   ) B1 on A.AM_AccId = B1.AB_AccId  ";
                // These conditions are appended to the ON clause of the join. They are only added
                // when the join is an inner join, so there they remove rows. Both -1 and 0 skip a
                // bound. Example: FromAmt 500 and ToAmt 0 adds only "AB_Opening >= 500".
                // AB_Opening is compared alone; AB_OpeningSign is not part of the test.
                if (FromAmt != -1)
                    if (FromAmt > 0)
                    {
                        Query = Query + " and B1.AB_Opening >= " + FromAmt + "";
                    }
                if (ToAmt != -1)
                    if (ToAmt > 0)
                    {
                        Query = Query + " and B1.AB_Opening <= " + ToAmt + "";
                    }

                if((opening))
                {
                    // Keeps only accounts whose opening amount for the year is above zero.
                    Query += " and B1.AB_Opening > 0";
                }
                if (blnAgentName)
                {

                    // Adds a SubAgent column holding the name of the account referenced by
                    // AD_AgentId1. It is a left join, so accounts without an agent stay, with
                    // SubAgent null.
                    Query += "   left join (select Am_AccName SubAgent,AM_AccID SubAId  from account_master) B on B.SubAId = A.AD_AgentId1 ";
                }

                Query += " order By A.AM_AccName ";
                cmd.CommandText = Query;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                // Fill adds the rows to the table passed in; the method does not clear it first.
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// AccId is a text list of account ids that decides which accounts are returned. The result
        /// has display-named columns plus the agent's name and mobile number, taken from the
        /// agent's own master and detail rows.
        /// </summary>
        public void ReadAllAccount(ref DataTable dt, string AccId)
        {
            try
            {

                string strQry;

                cn = objCmp.ConnectForReader(1);

                strQry = "";

                strQry = "";

                strQry = strQry + "  SELECT Am_AccName AccountName,AD_CtPerson1 ContactPerson,AD_CtMob1 CtMobile,AgentName,AgentMobileNo,AD_City City,AD_State State,AD_PrintingAddress Address, " + Environment.NewLine;
                strQry = strQry + "  AD_Phone_O1 OfficeNo,AD_Mobile1 Mobile1, AD_Email Email,AD_CGSTNo GSTNo,AD_PANNo PanNo,AD_AadharNo AadharNo,AD_Transport Transport " + Environment.NewLine;
                strQry = strQry + "  FROM  (  " + Environment.NewLine;
                strQry = strQry + "  select * from account_master M,account_detail D where  M.AM_AccId=D.AD_AccId  " + Environment.NewLine;
                strQry = strQry + "  and M.AM_Flag='A' and M.AM_DeleteFlag !='T' AND M.AM_DeleteFlag != 'T'  " + Environment.NewLine;
                MySqlCommand cmd = new MySqlCommand();
                // AddIdListParameters is given the command and the raw AccId text, and the text it
                // returns forms the IN list.
                strQry = strQry + " and M.AM_AccId in (" + AddIdListParameters(cmd, "@AccId", AccId) + ")";
                strQry = strQry + "   Order By M.AM_AccName    ) A " + Environment.NewLine;
                // The agent lookup covers every account_master row that has a detail row, with no
                // flag or delete filter, so any such account can supply the agent name.
                strQry = strQry + "  left join (select Am_AccName AgentName,AM_AccID SubAId,AD_CtMob1 AgentMobileNo  from account_master am,account_detail ad " + Environment.NewLine;
                strQry = strQry + "  where am.am_accid = ad.ad_Accid) B  " + Environment.NewLine;
                strQry = strQry + "  on B.SubAId = A.AD_AgentId1  order By A.AM_AccName  " + Environment.NewLine;

                cmd.CommandText = strQry;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
                cn.Close();

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Lists rows of account_master with AM_Flag equal to GrpFlag and not deleted, each with
        /// its parent's name as MainGroup. Rows whose AM_GrpNo matches no account_master row are
        /// left out by the join.
        /// </summary>
        public void ReadAllgrp_DataTable(ref DataTable dt, string GrpFlag, string AccType, string DataValue, string DataField)
        {
            try
            {

                string strQry;

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();

                strQry = "select AM.*,AM1.AM_AccName MainGroup from account_master AM,account_master AM1 where AM.AM_GrpNo= AM1.AM_AccId AND AM.AM_Flag=@GrpFlag AND AM.AM_DeleteFlag != 'T' ";
                cmd.Parameters.AddWithValue("@GrpFlag", GrpFlag);

                // AccType "-" means any account type. Both branches require AM_GrpNo > 0, so rows
                // with no parent group never appear.
                if (AccType == "-")
                    strQry += "  and AM.AM_GrpNo>0";
                else
                {
                    strQry = strQry + " And AM.AM_AccType=@AccType and AM.AM_GrpNo>0";
                    cmd.Parameters.AddWithValue("@AccType", AccType);
                }

                cmd.CommandText = strQry;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
                cn.Close();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns every account_master row whose AM_GrpNo is in the GroupId list. There is no flag
        /// or delete filter, so groups and accounts, deleted or not, are all included.
        /// </summary>
        public void ReadAllgrpByGroupId_DataTable(ref DataTable dt, string GroupId)
        {
            try
            {

                string strQry;

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                strQry = "select * from account_master AM  where AM.AM_GrpNo in (" + AddIdListParameters(cmd, "@GroupId", GroupId) + ")";
                cmd.CommandText = strQry;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
                cn.Close();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like ReadAllAccountNew_DataTable but with a fixed shape: the filtered accounts A
        /// always get the SubAgent name by a left join into A1, and the balance is always left
        /// joined. Product filters AD_ECCNo, Status filters AD_DLNo2 and Area is an exact match,
        /// not a prefix. Null strings for StrName or StrCity throw on .Length and end in the catch.
        /// </summary>
        public void ReadAllAccountNew_AMI_DataTable(ref DataTable dt, string AccType, long GrpNo, string StrName, string StrCity,
                                          long AgentId, string PartyFlag,string Product,string Status, string Area)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand();
                string Query = " select * from ";
                Query += " (SELECT * FROM  ";
                Query += "( select M.*,D.*,G.AM_AccName GrpName,Mg.Am_AccName MasterGroup ";
                Query += " from account_master M,account_detail D,account_master G,account_master Mg";
                Query += " where  M.AM_AccId=D.AD_AccId and M.AM_GrpNo = G.Am_AccId and Mg.Am_AccId = G.AM_Grpno and M.AM_Flag='A'    and M.AM_DeleteFlag !='T'    ";

                if (AccType != "")
                {
                    Query = Query + " and M.AM_AccType=@AccType";
                    cmd.Parameters.AddWithValue("@AccType", AccType);
                }
                if (GrpNo != 0)
                {
                    Query = Query + " and M.AM_GrpNo=" + GrpNo + "";
                }
                if (StrName.Length > 0)
                {

                    Query = Query + " and M.AM_AccName like CONCAT(@StrName, '%')";
                    cmd.Parameters.AddWithValue("@StrName", StrName);
                }
                if (StrCity.Length > 0)
                {

                    Query = Query + " and D.AD_City like CONCAT(@StrCity, '%')";
                    cmd.Parameters.AddWithValue("@StrCity", StrCity);
                }
                if (AgentId > 0)
                {
                    Query = Query + " and D.AD_AgentId1  =  " + AgentId + "";
                }
                if (PartyFlag != "")
                {
                    Query = Query + " and D.AD_MainParty=@PartyFlag";
                    cmd.Parameters.AddWithValue("@PartyFlag", PartyFlag);
                }
                if (Product != "")
                {
                    Query = Query + " and D.AD_ECCNo=@Product";
                    cmd.Parameters.AddWithValue("@Product", Product);
                }
                if (Status != "")
                {
                    Query = Query + " and D.AD_DLNo2=@Status";
                    cmd.Parameters.AddWithValue("@Status", Status);
                }
                if (Area != "")
                {
                    Query = Query + " and D.AD_Area=@Area";
                    cmd.Parameters.AddWithValue("@Area", Area);
                }                

                Query += " Order By M.AM_AccName ) A left join ";
                Query += " (select Am_AccName SubAgent,AM_AccID SubAId  from account_master) B on B.SubAId = A.AD_AgentId1  ) A1 left join";
                // The year test is in the ON clause, not in a WHERE, so an account with no balance
                // row for CurrentYear still appears, with null balance columns.
                Query = Query + "  (select * from account_balance ) B1 on A1.AM_AccId = B1.AB_AccId and B1.AB_Year = '" + objCmp.CurrentYear + "' order By A1.AM_AccName ";

                cmd.CommandText = Query;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Sets AgentId as the agent on every invoice of customer AccId and on that customer's
        /// reference rows of type 'I'. Both statements are sent in one ExecuteNonQuery. Returns 1
        /// on success and 0 after an exception.
        /// </summary>
        public int Update_AgentInBill(long AccId, long AgentId)
        {
            try
            {
                string Query;
                Query = "  update invoice_master set IM_AgentId = " + AgentId + " where IM_CustId = " + AccId + "  ;"
                + " update reference set R_AgentId = " + AgentId + " where  R_Type = 'I' and R_AccId = " + AccId + "  ;";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.ExecuteNonQuery();
                return 1;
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
        /// Copies the customer's AD_partyId onto all of its invoices as IM_CPartyId. The AgentId
        /// argument is only a fallback: it is overwritten by the value read, and it is used
        /// unchanged only when no detail row exists. Example: AccId 25 with AD_partyId 7 sets
        /// IM_CPartyId = 7 where IM_CustId = 25. Returns 1 on success, 0 after an exception.
        /// </summary>
        public int Update_MaintInBill_Customer(long AccId, long AgentId)
        {
            try
            {
                string Query;
                // For Bill

                cn = objCmp.ConnectForReader(0);
                Query = "  select AD_partyId from account_detail where ad_accid in (" + AccId + ");  ;";
                MySqlCommand cmdCmp = new MySqlCommand(Query, cn);
                MySqlDataReader rdrCmp = cmdCmp.ExecuteReader();
                while (rdrCmp.Read())
                {
                    // A NULL or empty AD_partyId makes long.Parse throw, so the update is skipped
                    // and the method returns 0. If several rows came back, the last one read would
                    // win.
                    AgentId = long.Parse(rdrCmp["AD_partyId"].ToString());
                }
                rdrCmp.Close();

                Query = "  update invoice_master set IM_CPartyId = " + AgentId + " where IM_CustId = " + AccId + "  ;";
                // The reader is closed before this second connection is taken for the update.
                cn = objCmp.ConnectForReader(1);

                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.ExecuteNonQuery();
                return 1;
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
        /// Same steps as the customer version, but writes IM_SPartyId on invoices whose IM_suppId
        /// is AccId. A NULL or empty AD_partyId throws in long.Parse and the method returns 0
        /// without updating.
        /// </summary>
        public int Update_MaintInBill_Supplier(long AccId, long AgentId)
        {
            try
            {

                string Query;

                cn = objCmp.ConnectForReader(0);
                Query = "  select AD_partyId from account_detail where ad_accid in (" + AccId + ");  ;";
                MySqlCommand cmdCmp = new MySqlCommand(Query, cn);
                MySqlDataReader rdrCmp = cmdCmp.ExecuteReader();
                while (rdrCmp.Read())
                {
                    AgentId = long.Parse(rdrCmp["AD_partyId"].ToString());
                }
                rdrCmp.Close();

                Query = "  update invoice_master set IM_SPartyId = " + AgentId + " where IM_suppId = " + AccId + "  ;";
                
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.ExecuteNonQuery();
                return 1;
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
        /// Returns the number of account_master rows with AM_AccId equal to Id, so 0 means the id
        /// is not in use. This method has no catch, so database errors reach the caller.
        /// </summary>
        public int Check_Id(int Id)
        {
            cn = objCmp.ConnectForReader(0);

            MySqlCommand cmd = new MySqlCommand("select count(*) from account_master where AM_AccId = " + Id, cn);
            int rdr = int.Parse(cmd.ExecuteScalar().ToString());
            return rdr;
        }

        /// <summary>
        /// Searches Receip_Master. The always-true R_Id != 0 start lets every optional filter begin
        /// with "and". Results are ordered by date, then donor name.
        /// </summary>
        public void ReadAllReceipt_DataTable(ref DataTable dt, string StrName, string StrCity, double FromAmt, double ToAmt, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand();
                string Query = "";
                Query += "select *   from Receip_Master M where M.R_Id != 0";
                if (StrName.Length > 0)
                {
                    Query = Query + " and M.R_DonorName like CONCAT(@StrName, '%')";
                    cmd.Parameters.AddWithValue("@StrName", StrName);
                }

                if (StrCity.Length > 0)
                {
                    Query = Query + " and M.R_City like CONCAT(@StrCity, '%')";
                    cmd.Parameters.AddWithValue("@StrCity", StrCity);
                }

                // Here -1 alone disables a bound and 0 is a real limit, unlike the balance filter
                // above. Example: FromAmt 0 with ToAmt -1 gives "R_Amont >= 0" and no upper bound.
                if (FromAmt != -1)
                {
                    Query = Query + " and M.R_Amont >= " + FromAmt + "";
                }
                if (ToAmt != -1)
                {
                    Query = Query + " and M.R_Amont <= " + ToAmt + "";
                }

                if (Id > 0)
                {
                    Query = Query + " and  M.R_Id = " + Id + "";
                }

                Query += " Order By M.R_Date,M.R_DonorName  ";

                cmd.CommandText = Query;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Deletes the receipt with R_Id equal to GrpId. It returns 0 both after success and after
        /// an exception, so only the shown message signals a failure.
        /// </summary>
        public int Delete_Receipt(long GrpId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Query = "delete from Receip_Master where R_Id=" + GrpId + "";
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.ExecuteNonQuery();
                return 0;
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
        /// Finds the account that AD_PartyId of account Id points to. It returns that account's
        /// name and sets PartyId to its id. With no match it returns "" and leaves PartyId
        /// unchanged. After an exception it returns null. Only the first row is read.
        /// </summary>
        public string Get_MainPartyName(long Id, ref long PartyId)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("select AM_AccName,AM_Accid,AD_GState,AD_City from  account_detail AD ,account_master AM where AD.AD_PartyId=AM.AM_AccId and AD.AD_AccId='" + Id + "'", cn);
                MySqlDataReader rdr = cmd.ExecuteReader();
                string Name = "";
                if (rdr.HasRows)
                {
                    rdr.Read();
                    Name = rdr["AM_AccName"].ToString();
                    PartyId = long.Parse(rdr["AM_Accid"].ToString());
                }
                rdr.Close();

                return Name;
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
        /// Looks up an account by its GST number and returns its name, setting CustId, City, State
        /// (from AD_GState) and, when present, Comm. With no match it returns "" and leaves all ref
        /// values unchanged; only the first matching row is used.
        /// </summary>
        public string GetAccName_fromGSTNo(string GstNo, ref long CustId, ref string City, ref string State, ref double Comm)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string Query = "select AM_AccName,AM_Accid,AD_City,AD_GState,AD_Comm from  account_detail AD ,account_master AM ";
                Query = Query + " where AD.AD_AccId=AM.AM_AccId and AD.AD_CGSTNo=@GstNo";

                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.Parameters.AddWithValue("@GstNo", GstNo);
                MySqlDataReader rdr = cmd.ExecuteReader();
                string Name = "";
                if (rdr.HasRows)
                {
                    rdr.Read();
                    City = rdr["AD_City"].ToString();
                    State = rdr["AD_GState"].ToString();
                    Name = rdr["AM_AccName"].ToString();
                    CustId = long.Parse(rdr["AM_Accid"].ToString());
                    if (rdr["AD_Comm"] != null)
                    {
                        // A database NULL comes back as DBNull, whose text is empty, so this test
                        // also keeps Comm unchanged for NULL and avoids a parse error.
                        if (rdr["AD_Comm"].ToString() != "")
                        {
                            Comm = double.Parse(rdr["AD_Comm"].ToString());
                        }
                    }
                    
                }
                rdr.Close();

                return Name;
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
        /// Deletes by flag. "G" removes the group's master and detail rows and its setting_finalacc
        /// rows. "A" removes an account and its dependent rows. Any other flag deletes nothing. It
        /// returns 0 in every path. Each statement runs on its own, so an exception partway leaves
        /// the earlier deletes in place.
        /// </summary>
        public int Delete_Ami(long GrpId, string flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Query;
                if (flag == "G")
                {
                    Query = "delete from account_master where AM_AccId=" + GrpId + "";
                    MySqlCommand cmd = new MySqlCommand(Query, cn);
                    cmd.ExecuteNonQuery();

                    Query = "delete from  account_detail where AD_AccId=" + GrpId + "";
                    cmd = new MySqlCommand(Query, cn);
                    cmd.ExecuteNonQuery();

                    Query = "delete from setting_finalacc where  T_GrpId=" + GrpId + "";
                    cmd = new MySqlCommand(Query, cn);
                    cmd.ExecuteNonQuery();
                }
                else if (flag == "A")
                {                    
                    // For Taking Group ID

                    cn = objCmp.ConnectForReader(0);
                    // The group must be read before the master row is deleted, because it comes
                    // from that row.
                    Query = "Select AM_GrpNo from account_master Where AM_AccId = " + GrpId + " and AM_Flag = '" + flag + "'";
                    MySqlCommand cmdGrp = new MySqlCommand(Query, cn);
                    MySqlDataReader rdrGrp = cmdGrp.ExecuteReader();
                    // If no account row with flag 'A' has this id, reading the column throws and
                    // the catch reports it before any delete runs.
                    rdrGrp.Read();
                    long GroupId = Convert.ToInt64(rdrGrp["AM_GrpNo"].ToString());
                    rdrGrp.Close();

                    // Customers and suppliers keep different reference types, 'IO' and 'PO', so
                    // the group decides which rows are removed. An account in neither group keeps
                    // its reference rows.
                    if (GroupId == oGlobal.GrpCustomer)
                    {
                        cn = objCmp.ConnectForReader(0);
                        MySqlCommand cmd;
                        Query = "Delete from reference Where R_Type = 'IO' and R_AccId = " + GrpId + "";
                        cmd = new MySqlCommand(Query, cn);
                        cmd.ExecuteNonQuery();
                    }

                    if (GroupId == oGlobal.GrpSupplier)
                    {
                        cn = objCmp.ConnectForReader(0);
                        MySqlCommand cmd;
                        Query = "Delete from reference Where R_Type = 'PO' and R_AccId = " + GrpId + "";
                        cmd = new MySqlCommand(Query, cn);
                        cmd.ExecuteNonQuery();
                    }

                    cn = objCmp.ConnectForReader(0);
                    // After the references, the account's master, detail, balance, person_detail
                    // and customer_billdetail rows are deleted, all keyed by the same id.
                    Query = "delete from account_master where AM_AccId=" + GrpId + "";
                    MySqlCommand cmdAMI1 = new MySqlCommand(Query, cn);
                    cmdAMI1.ExecuteNonQuery();

                    cn = objCmp.ConnectForReader(0);
                    Query = "delete from  account_detail where AD_AccId=" + GrpId + "";
                    cmdAMI1 = new MySqlCommand(Query, cn);
                    cmdAMI1.ExecuteNonQuery();


                    cn = objCmp.ConnectForReader(0);
                    Query = "delete from account_balance where  AB_AccId=" + GrpId + "";
                    cmdAMI1 = new MySqlCommand(Query, cn);
                    cmdAMI1.ExecuteNonQuery();


                    // for Person 

                    cn = objCmp.ConnectForReader(0);
                    Query = "Delete from person_detail Where  PD_Id = " + GrpId + "";
                    MySqlCommand cmdPerson = new MySqlCommand(Query, cn);
                    cmdPerson.ExecuteNonQuery();

                    // for Bill Format

                    cn = objCmp.ConnectForReader(0);
                    Query = "Delete from customer_billdetail Where  CD_Id = " + GrpId + "";
                    MySqlCommand cmdBill = new MySqlCommand(Query, cn);
                    cmdBill.ExecuteNonQuery();
                }

                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

    }

}
