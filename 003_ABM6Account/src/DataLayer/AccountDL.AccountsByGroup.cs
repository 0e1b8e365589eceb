/*
 * Reads account records from the MySQL tables account_master and account_detail, joined on account
 * id, for the AccountDL class. Each public method opens a reader connection through
 * objCmp.ConnectForReader and builds SQL text from its arguments. It then either fills a caller's
 * DataTable through a MySqlDataAdapter, or walks a MySqlDataReader into a List<Account> or a
 * comma-separated id string. Comma lists of groups, ids, cities and the like pass through
 * SqlLiteralList, which throws unless the text is a list of numeric or quoted literals. Numeric
 * ids are written into the text directly, while the single text filters MainParty, NotInSuffix,
 * StrType and VatType are bound as @ parameters. Every public method catches every exception,
 * shows it in a MessageBox, writes it to oGlobal.objLog, and then either returns null or just
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Reference;
using System.Data;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        /// <summary>
        /// Fills dt with joined detail and master rows, optionally narrowed by AccId, group list,
        /// main-party flag and party list, and always leaves out the account whose id equals
        /// oGlobal.PLAccountId. dt is not reset first, so Fill adds these rows to whatever the
        /// caller's table already holds.
        /// </summary>
        public void ReadAllAccountByGroupNo_Datatable(Int64 AccId, string GrpIds, string MainParty, string PartyId, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strsql;

                strsql = "select * from (";
                strsql = strsql + "  select AD.*,  AM.*";
                strsql = strsql + "  from  account_detail AD ,account_master AM  ";
                strsql = strsql + "  where  AM.AM_AccId=AD.AD_AccId ";
                // An AccId of zero or less means no account filter; a positive value restricts the
                // result to that one account.
                if (AccId > 0)
                {
                    strsql = strsql + " and AM.AM_AccId='" + AccId + " '";
                }
                // An empty string and the single value "0" both mean all groups; otherwise a list
                // such as "3,7" becomes AM.AM_GrpNo in (3,7). A null GrpIds throws on .Length and
                // ends in the catch block.
                if (GrpIds.Length > 0 && GrpIds != "0")
                {
                    strsql = strsql + " and AM.AM_GrpNo in (" + SqlLiteralList(GrpIds) + ")";
                }
                // Only this filter refers to the @MainParty placeholder; an empty MainParty leaves
                // it out of the text.
                if (MainParty != "")
                {
                    strsql = strsql + " and AD.AD_MainParty=@MainParty";
                }
                if (PartyId.Length > 0 && PartyId != "0")
                {
                    strsql = strsql + " and AD.AD_PartyId in (" + SqlLiteralList(PartyId) + ")";
                }
                // Applied on every call, whatever the other filters are.
                strsql = strsql + "  and AM_AccId != " + oGlobal.PLAccountId + " ";
                // The joined rows are wrapped as derived table A so that the outer query can sort
                // them by A.AM_AccName.
                strsql = strsql + "  ) A ";
                strsql = strsql + " order by A.AM_AccName ";

                MySqlDataAdapter mySqlDataAdapter = new MySqlDataAdapter(strsql, cn);
                // The parameter is added on every call, even when the text holds no @MainParty.
                mySqlDataAdapter.SelectCommand.Parameters.AddWithValue("@MainParty", MainParty);
                mySqlDataAdapter.Fill(dt);
                cn.Close();
            }
            catch (Exception Err)
            {
                // Errors, including the ArgumentException from SqlLiteralList, are not rethrown;
                // the method returns after the message box and the log entry.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same query as ReadAllAccountByGroupNo_Datatable plus five optional list filters on
        /// account_detail, each defaulting to "" and skipped while empty. Like that method, it
        /// appends to dt and excludes oGlobal.PLAccountId.
        /// </summary>
        public void ReadAllAccountByGroupNo_Datatable_MIS(Int64 AccId, string GrpIds,
            string MainParty, string PartyId, ref DataTable dt,
            string City = "", string State = "", string Brand = "", string Area = "", string AgentId = "")
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strsql;

                strsql = "select * from (";
                strsql = strsql + "  select AD.*,  AM.*";
                strsql = strsql + "  from  account_detail AD ,account_master AM  ";
                strsql = strsql + "  where  AM.AM_AccId=AD.AD_AccId ";
                if (AccId > 0)
                {
                    strsql = strsql + " and AM.AM_AccId='" + AccId + " '";
                }
                if (GrpIds.Length > 0 && GrpIds != "0")
                {
                    strsql = strsql + " and AM.AM_GrpNo in (" + SqlLiteralList(GrpIds) + ")";
                }
                if (MainParty != "")
                {
                    strsql = strsql + " and AD.AD_MainParty=@MainParty";
                }
                if (PartyId.Length > 0 && PartyId != "0")
                {
                    strsql = strsql + " and AD.AD_PartyId in (" + SqlLiteralList(PartyId) + ")";
                }
                // City, Area, State and Brand apply whenever they are non-empty. Unlike the id
                // lists, "0" is not treated as all here, so City "0" filters on AD_City in (0).
                // Text values must be quoted: "'CityA','CityB'" passes SqlLiteralList, while
                // "CityA" makes it throw.
                if (City.Length > 0)
                {
                    strsql = strsql + " and AD.AD_City in (" + SqlLiteralList(City) + ") ";
                }
                if (Area.Length > 0)
                {
                    strsql = strsql + " and AD.AD_Area in (" + SqlLiteralList(Area) + ") ";
                }
                if (State.Length > 0)
                {
                    strsql = strsql + " and AD.AD_State in (" + SqlLiteralList(State) + ") ";
                }
                if (Brand.Length > 0)
                {
                    strsql = strsql + " and AD.AD_Brand in (" + SqlLiteralList(Brand) + ") ";
                }
                // AgentId is matched against AD_AgentId1 only and, like the id filters, treats "0"
                // as no filter.
                if (AgentId.Length > 0 && AgentId != "0")
                {
                    strsql = strsql + " and AD.AD_AgentId1 in (" + SqlLiteralList(AgentId) + ")";
                }


                strsql = strsql + "  and AM_AccId != " + oGlobal.PLAccountId + " ";
                strsql = strsql + "  ) A ";
                strsql = strsql + " order by A.AM_AccName ";

                MySqlDataAdapter mySqlDataAdapter = new MySqlDataAdapter(strsql, cn);
                mySqlDataAdapter.SelectCommand.Parameters.AddWithValue("@MainParty", MainParty);
                mySqlDataAdapter.Fill(dt);
                cn.Close();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists accounts that are active (AM_Flag 'A') and not deleted (AM_DeleteFlag not 'T'), in
        /// the given groups, whose detail row has AD_MainParty 'Y', sorted by name. strGroups
        /// always goes through SqlLiteralList, so an empty string throws and the method returns
        /// null rather than an empty list.
        /// </summary>
        public List<Account> ReadMainPartyAccount(string strGroups)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Account> lst = new List<Account>();
                string strSql = "select AM.*, AD.AD_City from account_master AM ,  account_detail AD where AM.AM_Flag='A'    and AM.AM_DeleteFlag !='T'  and AM.AM_GrpNo in(" + SqlLiteralList(strGroups) + ") and AM.AM_AccId=AD.AD_AccId and AD.AD_MainParty = 'Y' order by AM.AM_AccName";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader oreader = cmd.ExecuteReader();
                while (oreader.Read())
                {
                    Account ObjAc = new Account();
                    // The id is parsed from its text form. A NULL or non-numeric value throws, and
                    // the whole call returns null, discarding the rows read so far.
                    ObjAc.Id__AM_AccId = Convert.ToInt32(oreader["AM_AccId"].ToString());
                    ObjAc.Name__AM_AccName = oreader["AM_AccName"].ToString();
                    ObjAc.AccDetails.City__AD_City = oreader["AD_City"].ToString();

                    // When a city is present it is appended to the display name: name "Main" with
                    // city "Riverton" becomes "Main - (Riverton )". An empty AD_City, which is
                    // also the text of a NULL column, leaves the name as stored.
                    if (ObjAc.AccDetails.City__AD_City != null && ObjAc.AccDetails.City__AD_City.ToString() != "")
                    {
                        ObjAc.Name__AM_AccName = oreader["AM_AccName"].ToString() + " - (" + ObjAc.AccDetails.City__AD_City + " )";
                    }
                    lst.Add(ObjAc);
                }
                oreader.Close();
                return lst;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Runs the same filter as ReadMainPartyAccount (active, not deleted, in strGroups,
        /// AD_MainParty 'Y') and builds the same name-with-city entries.
        /// </summary>
        public List<Account> ReadAccountByGroupNoAgency(string strGroups)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Account> lst = new List<Account>();
                string strSql = "select AM.*, AD.AD_City from account_master AM ,  account_detail AD where AM.AM_Flag='A'    and AM.AM_DeleteFlag !='T'    and AM.AM_GrpNo in(" + SqlLiteralList(strGroups) + ") and  AM.AM_AccId=AD.AD_AccId and AD.AD_MainParty = 'Y' order by AM.AM_AccName";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader oreader = cmd.ExecuteReader();
                while (oreader.Read())
                {
                    Account ObjAc = new Account();
                    ObjAc.Id__AM_AccId = Convert.ToInt32(oreader["AM_AccId"].ToString());
                    ObjAc.Name__AM_AccName = oreader["AM_AccName"].ToString();
                    ObjAc.AccDetails.City__AD_City = oreader["AD_City"].ToString();

                    ObjAc.AccDetails.City__AD_City = oreader["AD_City"].ToString();
                    if (ObjAc.AccDetails.City__AD_City != null && ObjAc.AccDetails.City__AD_City.ToString() != "")
                    {
                        ObjAc.Name__AM_AccName = oreader["AM_AccName"].ToString() + " - (" + ObjAc.AccDetails.City__AD_City + " )";
                    }
                    lst.Add(ObjAc);
                }
                oreader.Close();
                return lst;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns one Account per account_detail row whose AD_PartyId or AD_AccId is in the list,
        /// and fills only AccDetails.AccID__AD_AccId. For example, "7" yields account 7's own
        /// detail row plus the rows of every account with party id 7. A row matching both
        /// conditions appears once.
        /// </summary>
        public List<Account> ReadAccountDetailByPartyId(string strGroups)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                List<Account> lst = new List<Account>();
                string strSql = "select * from  account_detail where  AD_PartyId in(" + SqlLiteralList(strGroups) + ")  or AD_AccId in (" + SqlLiteralList(strGroups) + ")";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader oreader = cmd.ExecuteReader();
                while (oreader.Read())
                {
                    Account ObjAc = new Account();
                    ObjAc.AccDetails.AccID__AD_AccId = Convert.ToInt32(oreader["AD_AccId"].ToString());
                    lst.Add(ObjAc);
                }
                oreader.Close();
                return lst;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Collects the AD_AccId of every account_detail row whose AD_PartyId is in strPartyId into
        /// one comma-separated string, in the same numeric list form that SqlLiteralList accepts.
        /// </summary>
        public string GetStrId_ByPartyWise(string strPartyId)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string strSql = "select * from  account_detail where  AD_PartyId in(" + SqlLiteralList(strPartyId) + ")";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader oreader = cmd.ExecuteReader();
                string newString = "";
                while (oreader.Read())
                {
                    newString = newString + oreader["AD_AccId"] + ",";
                }
                // Each row appends "id,", so the trailing comma is cut: ids 5, 9 and 12 give
                // "5,9,12," and then "5,9,12". With no rows the string stays "" and is returned as
                // is; null comes back only on error.
                if (newString.Length > 0)
                {
                    newString = newString.Substring(0, newString.Length - 1);
                }
                oreader.Close();
                return newString;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Lists active, not deleted accounts in strGroups whose detail row has AD_TaxTypeId equal
        /// to SalesId1 and AD_InvTypeId equal to SalesId2. Both ids are always applied, so zero
        /// matches only rows stored with zero.
        /// </summary>
        public List<Account> ReadAccountSales(string strGroups, Int64 SalesId1, Int64 SalesId2)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                List<Account> lst = new List<Account>();
                string strSql = "select AM.*,  AD.*, AD.AD_City from account_master AM ,  account_detail AD where AM.AM_Flag='A'     and AM.AM_DeleteFlag !='T'     and AM.AM_GrpNo in(" + SqlLiteralList(strGroups) + ") and AM.AM_AccId=AD.AD_AccId and AD.AD_TaxTypeId=" + SalesId1 + " and AD.AD_InvTypeId=" + SalesId2 + " order by AM.AM_AccName";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader oreader = cmd.ExecuteReader();
                while (oreader.Read())
                {
                    Account ObjAc = new Account();
                    ObjAc.Id__AM_AccId = Convert.ToInt32(oreader["AM_AccId"].ToString());
                    ObjAc.Name__AM_AccName = oreader["AM_AccName"].ToString();
                    ObjAc.Prefix__AM_Prefix = oreader["AM_Prefix"].ToString();

                    ObjAc.AccDetails.TaxPer__AD_TaxPer = Convert.ToDouble(oreader["AD_TaxPer"].ToString());
                    ObjAc.AccDetails.TaxTypeId__AD_TaxTypeId = int.Parse(oreader["AD_TaxTypeId"].ToString());
                    ObjAc.AccDetails.ContactPerson1__AD_CtPerson1 = oreader["AD_CtPerson1"].ToString();
                    lst.Add(ObjAc);
                }
                oreader.Close();
                return lst;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Replaces dt with a new table before querying. Because dt is passed by ref, the caller's
        /// variable then points at the new table, and rows it held before are gone from the result.
        /// TaxId, InvTypeId and SalesAccId each filter only when above zero, and SalesAccId picks a
        /// single account.
        /// </summary>
        public void ReadAccountSales_DataTable(string strGroups, Int64 TaxId, Int64 InvTypeId, Int64 SalesAccId, string NotInSuffix, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string strsql;

                dt = new DataTable();
                strsql = "select AM.*,  AD.* from account_master AM ,  account_detail AD ";
                strsql = strsql + "  where AM.AM_AccId=AD.AD_AccId and AM.AM_Flag='A' and AM.AM_DeleteFlag !='T'     and AM.AM_DeleteFlag !='T'  ";
                strsql = strsql + "  and AM.AM_GrpNo in(" + SqlLiteralList(strGroups) + ") ";
                if (TaxId > 0)
                {
                    strsql = strsql + " and AD.AD_TaxTypeId=" + TaxId + " ";
                }
                if (InvTypeId > 0)
                {
                    strsql = strsql + "  and AD.AD_InvTypeId=" + InvTypeId + " ";
                }

                // A non-empty NotInSuffix leaves out accounts whose AM_Type equals it; an empty
                // one means no type filter.
                if (NotInSuffix != "")
                {
                    strsql = strsql + "  and AM.AM_Type != @NotInSuffix ";
                }

                if (SalesAccId > 0)
                {
                    strsql = strsql + " and AM.AM_AccId =" + SalesAccId + " ";
                }
                strsql = strsql + "  order by AM.AM_AccName";

                MySqlDataAdapter mySqlDataAdapter = new MySqlDataAdapter(strsql, cn);
                mySqlDataAdapter.SelectCommand.Parameters.AddWithValue("@NotInSuffix", NotInSuffix);
                mySqlDataAdapter.Fill(dt);
                cn.Close();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like ReadAccountSales_DataTable, but dt is not replaced, so Fill appends to it. It keeps
        /// accounts whose AM_Type equals StrType, and it takes account ids as comma lists for
        /// inclusion (SalesAccId) and exclusion (NotInIds).
        /// </summary>
        public void ReadAccountSales_DataTable_July(string strGroups, Int64 TaxId, Int64 InvTypeId, string SalesAccId,
              string StrType, string NotInIds, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string strsql;

                strsql = "select AM.*,  AD.* from account_master AM ,  account_detail AD ";
                strsql = strsql + "  where AM.AM_AccId=AD.AD_AccId and AM.AM_Flag='A' and AM.AM_DeleteFlag !='T'     and AM.AM_DeleteFlag !='T'  ";
                strsql = strsql + "  and AM.AM_GrpNo in(" + SqlLiteralList(strGroups) + ") ";
                if (TaxId > 0)
                {
                    strsql = strsql + " and AD.AD_TaxTypeId=" + TaxId + " ";
                }
                if (InvTypeId > 0)
                {
                    strsql = strsql + "  and AD.AD_InvTypeId=" + InvTypeId + " ";
                }

                if (StrType != "")
                {
                    strsql = strsql + "  and AM.AM_Type = @StrType ";
                }

                // The exclusion and inclusion clauses are ANDed, so an id in both lists is
                // dropped. For example, SalesAccId "4,5" with NotInIds "5" returns at most account
                // 4.
                if (NotInIds.Length > 0)
                {
                    strsql = strsql + "  and AM.AM_AccId NOT in  (" + SqlLiteralList(NotInIds) + ") ";
                }

                // "" or "0" means every account. Unlike NotInIds, a "0" here is never sent to SQL.
                if (SalesAccId.Length > 0 && SalesAccId != "0")
                {
                    strsql = strsql + " and AM.AM_AccId in (" + SqlLiteralList(SalesAccId) + ") ";
                }
                strsql = strsql + "  order by AM.AM_AccName";

                MySqlDataAdapter mySqlDataAdapter = new MySqlDataAdapter(strsql, cn);
                mySqlDataAdapter.SelectCommand.Parameters.AddWithValue("@StrType", StrType);
                mySqlDataAdapter.Fill(dt);
                cn.Close();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Resets dt like ReadAccountSales_DataTable, but always applies TaxId and InvTypeId and
        /// matches AM_Type by equality with NotInSuffix. An empty NotInSuffix therefore keeps only
        /// accounts whose AM_Type is an empty string.
        /// </summary>
        public void ReadAccountSalesReturn_DataTable(string strGroups, Int64 TaxId, Int64 InvTypeId, Int64 SalesAccId, string NotInSuffix, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string strsql;

                dt = new DataTable();
                strsql = "select AM.*,  AD.* from account_master AM ,  account_detail AD ";
                strsql = strsql + "  where AM.AM_AccId=AD.AD_AccId and AM.AM_Flag='A' and AM.AM_DeleteFlag !='T'     and AM.AM_DeleteFlag !='T'  ";
                strsql = strsql + "  and AM.AM_GrpNo in(" + SqlLiteralList(strGroups) + ") ";
                // Zero is not skipped here: TaxId 0 keeps only rows stored with AD_TaxTypeId 0,
                // and the same holds for InvTypeId on the next clause.
                strsql = strsql + " and AD.AD_TaxTypeId=" + TaxId + " ";

                strsql = strsql + "  and AD.AD_InvTypeId=" + InvTypeId + " ";
                strsql = strsql + "  and AM.AM_Type = @NotInSuffix ";

                if (SalesAccId > 0)
                {
                    strsql = strsql + " and AM.AM_AccId =" + SalesAccId + " ";
                }

                strsql = strsql + "  order by AM.AM_AccName";

                MySqlDataAdapter mySqlDataAdapter = new MySqlDataAdapter(strsql, cn);
                mySqlDataAdapter.SelectCommand.Parameters.AddWithValue("@NotInSuffix", NotInSuffix);
                mySqlDataAdapter.Fill(dt);
                cn.Close();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists active, not deleted accounts in the groups held by oGlobal.GrpDutiesTaxes that
        /// have the given tax type and VAT type, optionally at one exact rate. Each entry carries
        /// the account's id, name and AD_TaxPer.
        /// </summary>
        public List<Account> ReadTax1Acc(Int64 TaxTypeId, double Per, string VatType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Account> lst = new List<Account>();
                string strsql;
                // The group list comes from global state rather than from an argument, and it is
                // written into the IN clause without passing through SqlLiteralList.
                string StrGrps = oGlobal.GrpDutiesTaxes.ToString();

                strsql = "select AM.*,  AD.*, AD.AD_City from account_master AM ,  account_detail AD ";
                strsql = strsql + " where AM.AM_Flag='A'        and AM.AM_DeleteFlag !='T'    and AM.AM_DeleteFlag !='T'    and AM.AM_GrpNo in(" + StrGrps + ") and AM.AM_AccId=AD.AD_AccId and AD.AD_TaxTypeId=" + TaxTypeId + "  and AD.AD_VatType=@VatType ";
                // A Per of zero or less adds no rate clause, so accounts at every rate are
                // returned.
                if (Per > 0)
                {
                    // Per is turned into text with the invariant culture. Example: 12.5
                    // gives "AD.AD_TaxPer=12.5", an exact equality on the stored rate.
                    strsql = strsql + " and AD.AD_TaxPer=" + Per.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                strsql = strsql + " order by AM.AM_AccName";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                cmd.Parameters.AddWithValue("@VatType", VatType);
                MySqlDataReader oreader = cmd.ExecuteReader();
                while (oreader.Read())
                {
                    Account ObjAc = new Account();
                    ObjAc.Id__AM_AccId = Convert.ToInt32(oreader["AM_AccId"].ToString());
                    ObjAc.Name__AM_AccName = oreader["AM_AccName"].ToString();
                    ObjAc.AccDetails.TaxPer__AD_TaxPer = Convert.ToDouble(oreader["AD_TaxPer"].ToString());

                    if (ObjAc.AccDetails.City__AD_City != null && ObjAc.AccDetails.City__AD_City.ToString() != "")
                    {
                        ObjAc.Name__AM_AccName = oreader["AM_AccName"].ToString() + " - (" + ObjAc.AccDetails.City__AD_City + "  ) ";
                    }

                    lst.Add(ObjAc);
                }
                oreader.Close();
                return lst;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// DataTable form of ReadTax1Acc with the same filters. dt is replaced by a new table,
        /// which the caller's variable then refers to, and it is filled with every column of the
        /// joined rows sorted by name.
        /// </summary>
        public void ReadTax1Acc_DataTable(Int64 TaxTypeId, double Per, string VatType, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strsql;
                dt = new DataTable();
                string StrGrps = oGlobal.GrpDutiesTaxes.ToString();

                strsql = "select AM.*,  AD.*, AD.AD_City from account_master AM ,  account_detail AD ";
                strsql = strsql + " where AM.AM_Flag='A'    and AM.AM_DeleteFlag !='T'     and AM.AM_GrpNo in(" + StrGrps + ") and AM.AM_AccId=AD.AD_AccId and AD.AD_TaxTypeId=" + TaxTypeId + "  and AD.AD_VatType=@VatType ";
                if (Per > 0)
                {
                    strsql = strsql + " and AD.AD_TaxPer=" + Per.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                strsql = strsql + " order by AM.AM_AccName";
                MySqlDataAdapter mySqlDataAdapter = new MySqlDataAdapter(strsql, cn);
                mySqlDataAdapter.SelectCommand.Parameters.AddWithValue("@VatType", VatType);
                mySqlDataAdapter.Fill(dt);
                cn.Close();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unlike ReadTax1Acc, TaxTypeId is compared with AD.AD_Tax1AccId. The method lists the
        /// accounts in oGlobal.GrpDutiesTaxes with that AD_Tax1AccId and the given VAT type, with
        /// no rate filter.
        /// </summary>
        public List<Account> ReadTax2Acc(Int64 TaxTypeId, string VatType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Account> lst = new List<Account>();
                string StrGrps = oGlobal.GrpDutiesTaxes.ToString();
                string strsql;

                strsql = "select AM.*,  AD.*, AD.AD_City from account_master AM ,  account_detail AD where AM.AM_Flag='A'     and AM.AM_DeleteFlag !='T'    and AM.AM_GrpNo in(" + StrGrps + ") and AM.AM_AccId=AD.AD_AccId and AD.AD_Tax1AccId=" + TaxTypeId + " and AD.AD_VatType=@VatType  order by AM.AM_AccName";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                cmd.Parameters.AddWithValue("@VatType", VatType);
                MySqlDataReader oreader = cmd.ExecuteReader();
                while (oreader.Read())
                {
                    Account ObjAc = new Account();
                    ObjAc.Id__AM_AccId = Convert.ToInt32(oreader["AM_AccId"].ToString());
                    ObjAc.Name__AM_AccName = oreader["AM_AccName"].ToString();
                    ObjAc.AccDetails.TaxPer__AD_TaxPer = Convert.ToDouble(oreader["AD_TaxPer"].ToString());
                    if (ObjAc.AccDetails.City__AD_City != null && ObjAc.AccDetails.City__AD_City.ToString() != "")
                    {
                        ObjAc.Name__AM_AccName = oreader["AM_AccName"].ToString() + " - (" + ObjAc.AccDetails.City__AD_City + " )";
                    }
                    lst.Add(ObjAc);
                }
                oreader.Close();
                return lst;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        // Accepts a comma-separated list of numeric or quoted string literals for use in an IN clause.
        private static string SqlLiteralList(string values)
        {
            // Each entry must be one of three forms: a single-quoted string whose inner quotes are
            // doubled or backslash-escaped, the same with double quotes, or an integer or decimal
            // with an optional leading minus.
            const string literal = @"(?:'(?:[^'\\]|''|\\.)*'|""(?:[^""\\]|""""|\\.)*""|-?\d+(?:\.\d+)?)";
            // \A and \z anchor the whole input, and Singleline lets the escape dot also match a
            // newline. For example, " 3, 7 ,'x''y'" passes, while "3;7", "abc", "1e5", ".5" and ""
            // all fail and throw.
            if (!Regex.IsMatch(values, @"\A\s*" + literal + @"(?:\s*,\s*" + literal + @")*\s*\z", RegexOptions.Singleline))
            {
                throw new ArgumentException("Value list contains an invalid entry.");
            }
            // Nothing is rewritten or quoted: the validated text, spaces included, goes into the
            // SQL exactly as given.
            return values;
        }
    }
}
