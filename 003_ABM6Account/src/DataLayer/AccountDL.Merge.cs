/*
 * Reads accounts by joining the account master and detail tables into Account objects. It also
 * moves every reference to one account id onto another across the sales, purchase, voucher,
 * reference and stock tables, and reassigns an account's group in the current database and
 * optionally in each company database. Each method takes the shared cn field from objCmp, builds
 * SQL text by concatenating the id values, and runs it. Any exception is shown in a message box,
 * written to the exception log and turned into a null or 0 return instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.Common;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        /// <summary>
        /// Builds one Account per joined row. The comma join with the AM_AccId = AD_AccId condition
        /// is an inner join, so an account with no account_detail row is not returned. No matching
        /// rows gives an empty list, not null.
        /// </summary>
        public List<Account> ReadAllAccount(Int64 GrpStock)   // All Accounts
        {
            // The reader is declared outside the try block so the catch block can close it.
            MySqlDataReader dsReader = null;
            try
            {

                // cn is a class field shared by every method here, and each call overwrites it
                // with a fresh connection.
                cn = objCmp.ConnectForReader(0);

                string strSql;
                List<Account> lstAcc = new List<Account>();
                strSql = "select AD.*,  AM.* from  account_detail AD ,account_master AM where  AM.AM_AccId=AD.AD_AccId  ";
                // A GrpStock of zero or less means no group filter. For example, 5 appends "and
                // AM.AM_GrpNo not in (5) ", which drops accounts in group 5. This works only
                // because the base query ends with a space.
                if (GrpStock > 0)
                {
                    strSql += "and AM.AM_GrpNo not in (" + GrpStock + ") ";
                }
                MySqlCommand cmd = new MySqlCommand(strSql, cn);

                dsReader = cmd.ExecuteReader();


                while (dsReader.Read())
                {
                    Account objAcc = new Account();
                    // Numeric columns go through ToString and Convert. A NULL column becomes "",
                    // Convert.ToInt32("") throws, and the whole read returns null from the catch
                    // block, so these columns must be non-null.
                    objAcc.Id__AM_AccId = Convert.ToInt32(dsReader["AM_AccId"].ToString());
                    objAcc.MacId__AM_MacId = Convert.ToInt32(dsReader["AM_MacId"].ToString());
                    objAcc.recordId__AM_RecId = Convert.ToInt32(dsReader["AM_RecId"].ToString());
                    objAcc.UserId__AM_UserId = Convert.ToInt32(dsReader["AM_UserId"].ToString());
                    objAcc.Code__AM_AccCode = dsReader["AM_AccCode"].ToString();
                    objAcc.Name__AM_AccName = dsReader["AM_AccName"].ToString();
                    objAcc.DisplayName__AM_AccAlias = dsReader["AM_AccAlias"].ToString();
                    objAcc.AccType__AM_AccType = dsReader["AM_AccType"].ToString();
                    objAcc.GroupNo__AM_GrpNo = Convert.ToInt32(dsReader["AM_GrpNo"].ToString());
                    // The opening balance uses the same string round trip, so a NULL AM_Opening
                    // also fails the whole list.
                    objAcc.Opening__AM_Opening = Convert.ToDouble(dsReader["AM_Opening"].ToString());
                    objAcc.OpeningSign__AM_OpeningSign = dsReader["AM_OpeningSign"].ToString();


                    // Text columns take "" for NULL, because DBNull.ToString() returns an empty
                    // string.
                    objAcc.AccDetails.ContactPerson1__AD_CtPerson1 = dsReader["AD_CtPerson1"].ToString();
                    objAcc.AccDetails.ContactPerson2__AD_CtPerson2 = dsReader["AD_CtPerson2"].ToString();
                    objAcc.AccDetails.ContactPerson3__AD_CtPerson3 = dsReader["AD_CtPerson3"].ToString();
                    objAcc.AccDetails.CtMob1__AD_CtMob1 = dsReader["AD_CtMob1"].ToString();
                    objAcc.AccDetails.CtMob2__AD_CtMob2 = dsReader["AD_CtMob2"].ToString();
                    objAcc.AccDetails.CtMob3__AD_CtMob3 = dsReader["AD_CtMob3"].ToString();
                    // An empty (NULL) check flag is left unset. A longer value throws and fails the read.
                    if (dsReader["AD_CtChk1"].ToString() != "") { objAcc.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(dsReader["AD_CtChk1"].ToString()); }
                    if (dsReader["AD_CtChk2"].ToString() != "") { objAcc.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(dsReader["AD_CtChk2"].ToString()); }
                    if (dsReader["AD_CtChk3"].ToString() != "") { objAcc.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(dsReader["AD_CtChk3"].ToString()); }
                    objAcc.AccDetails.Address1__AD_Address1 = dsReader["AD_Address1"].ToString();
                    objAcc.AccDetails.Address2__AD_Address2 = dsReader["AD_Address2"].ToString();
                    objAcc.AccDetails.Address3__AD_Address3 = dsReader["AD_Address3"].ToString();
                    objAcc.AccDetails.Area__AD_Area = dsReader["AD_Area"].ToString();
                    objAcc.AccDetails.City__AD_City = dsReader["AD_City"].ToString();
                    objAcc.AccDetails.PinCode__AD_Pin = dsReader["AD_Pin"].ToString();
                    objAcc.AccDetails.State__AD_State = dsReader["AD_State"].ToString();
                    objAcc.AccDetails.Phone01__AD_Phone_O1 = dsReader["AD_Phone_O1"].ToString();
                    objAcc.AccDetails.Phone02__AD_Phone_O2 = dsReader["AD_Phone_O2"].ToString();
                    objAcc.AccDetails.Mobile1__AD_Mobile1 = dsReader["AD_Mobile1"].ToString();
                    objAcc.AccDetails.Mobile2__AD_Mobile2 = dsReader["AD_Mobile2"].ToString();
                    objAcc.AccDetails.PhoneR__AD_Phone_R = dsReader["AD_Phone_R"].ToString();
                    objAcc.AccDetails.Fax__AD_Fax = dsReader["AD_Fax"].ToString();
                    objAcc.AccDetails.Email__AD_Email = dsReader["AD_Email"].ToString();
                    objAcc.AccDetails.Website__AD_Website = dsReader["AD_Website"].ToString();



                    lstAcc.Add(objAcc);
                }


                // The reader is closed before the connection it reads from.
                dsReader.Close();
                cn.Close();

                return lstAcc;


            }
            catch (Exception e)
            {
                // For example, this produces "Err ~ AccountDL ~  ReadAllAccount()  :   <message>
                // Source : <source>". The method name comes from reflection, so it follows a
                // rename.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message +
                                 " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (dsReader != null) dsReader.Close();

                // null signals failure, which keeps it distinct from the empty list a successful
                // query with no rows returns.
                return null;
            }

        }


        /// <summary>
        /// Moves the transactions of FromId onto ToId. An AccType of exactly "Customer" selects the
        /// sales invoice and challan tables. Any other value, null included, selects the purchase
        /// tables. All four tables key the party on a column named IM_CustId. account_master rows
        /// themselves are not changed.
        /// </summary>
        public int MergeBill(Int64 FromId, Int64 ToId, String AccType)
        {
            try
            {


                cn = objCmp.ConnectForReader(0);

                // Every statement is appended to one batch string and sent in a single
                // ExecuteNonQuery, so they run in append order on one connection.
                string strSql = "";

                if (AccType == "Customer")
                {

                    // With FromId 12 and ToId 7, this appends "update invoice_master  set
                    // IM_CustId = 7 where IM_CustId = 12;".
                    strSql = strSql + "update invoice_master  set IM_CustId = " + ToId + " where IM_CustId = " + FromId + ";";
                    strSql = strSql + " update challan_master set IM_CustId = " + ToId + " where IM_CustId = " + FromId + ";";
                }
                else
                {
                    strSql = strSql + "update purchase_master set IM_CustId = " + ToId + " where IM_CustId = " + FromId + ";";
                    strSql = strSql + " update purchasechallan_master set IM_CustId = " + ToId + " where IM_CustId = " + FromId + ";";
                }



                // These updates apply whatever AccType is. Statements without a leading space
                // still split correctly because each one ends with a semicolon.
                strSql = strSql + "update vouchers set V_AccId = " + ToId + " where V_AccId = " + FromId + ";";
                strSql = strSql + "update reference set R_AccId = " + ToId + " where R_AccId = " + FromId + ";";
                strSql = strSql + "update reference_details set RD_AccId = " + ToId + " where RD_AccId = " + FromId + ";";
                strSql = strSql + "update reference_transaction set R_AccId = " + ToId + " where R_AccId = " + FromId + ";";
                strSql = strSql + "update stock_master set S_AccId = " + ToId + " where S_AccId = " + FromId + ";";
                strSql = strSql + "update stock_reference set SR_AccId = " + ToId + " where SR_AccId = " + FromId + ";";
                // Other accounts whose detail rows name FromId as their party or first agent are
                // repointed to ToId.
                strSql = strSql + "update account_detail set AD_PartyId = " + ToId + " where AD_PartyId = " + FromId + ";";
                strSql = strSql + "update account_detail set AD_AgentId1 = " + ToId + " where AD_AgentId1 = " + FromId + ";";




                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // The affected-row count is ignored, so 1 is returned even when FromId matched no
                // rows.
                cmd.ExecuteNonQuery();

                return 1;


            }
            catch (Exception e)
            {


                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message +
                                 " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }


        }


        /// <summary>
        /// A wider merge that rewrites every party, supplier and agent column of invoice_master,
        /// plus the second and third account columns of vouchers and reference. It does not touch
        /// challan_master or the purchase tables, and AccType is not read. It returns 1 after the
        /// batch runs and 0 on any exception.
        /// </summary>
        public  int MergeBill_Agency(Int64 FromId, Int64 ToId,String AccType)
        {
            try
            {


                cn = objCmp.ConnectForReader(0);

                string strSql = "";
              
                // Each column gets its own update, so an invoice that names FromId in several
                // roles has every one of them changed to ToId.
                strSql = strSql + "update invoice_master  set IM_CustId = " + ToId + " where IM_CustId = " + FromId + ";";
                strSql = strSql + " update invoice_master set IM_CPartyId = " + ToId + " where IM_CPartyId = " + FromId + ";";
                strSql = strSql + "update invoice_master  set IM_Cust2Id = " + ToId + " where IM_Cust2Id = " + FromId + ";";
                strSql = strSql + " update invoice_master set IM_SPartyId = " + ToId + " where IM_SPartyId = " + FromId + ";";
                strSql = strSql + " update invoice_master set IM_SuppId = " + ToId + " where IM_SuppId = " + FromId + ";";
                strSql = strSql + " update invoice_master set IM_Supp2Id = " + ToId + " where IM_Supp2Id = " + FromId + ";";
                strSql = strSql + " update invoice_master set IM_AgentId = " + ToId + " where IM_AgentId = " + FromId + ";";
                strSql = strSql + " update invoice_master set IM_SubAgentId = " + ToId + " where IM_SubAgentId = " + FromId + ";";

                // The vouchers and reference updates cover V_AccId, V_Acc2Id, V_Acc3Id, R_AccId
                // and R_Acc2Id. The stock and account_detail updates match those in MergeBill.
                strSql = strSql + "update vouchers set V_AccId = " + ToId + " where V_AccId = " + FromId + ";";
                strSql = strSql+ "update vouchers set V_Acc2Id = " + ToId + " where V_Acc2Id = " + FromId + ";";
                strSql = strSql+ "update vouchers set V_Acc3Id = " + ToId + " where V_Acc3Id = " + FromId + ";";
                strSql = strSql + "update reference set R_AccId = " + ToId + " where R_AccId = " + FromId + ";";
                strSql= strSql + "update reference set R_Acc2Id = " + ToId + " where R_Acc2Id = " + FromId + ";";
                strSql = strSql + "update reference_details set RD_AccId = " + ToId + " where RD_AccId = " + FromId + ";";
                strSql = strSql + "update reference_transaction set R_AccId = " + ToId + " where R_AccId = " + FromId + ";";
                strSql = strSql + "update stock_master set S_AccId = " + ToId + " where S_AccId = " + FromId + ";";
                strSql = strSql + "update stock_reference set SR_AccId = " + ToId + " where SR_AccId = " + FromId + ";";
                strSql = strSql + "update account_detail set AD_PartyId = " + ToId + " where AD_PartyId = " + FromId + ";";
                strSql = strSql + "update account_detail set AD_AgentId1 = " + ToId + " where AD_AgentId1 = " + FromId + ";";




                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();

                return 1;


            }
            catch (Exception e)
            {


                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message +
                                 " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }


        }



        /// <summary>
        /// Sets AM_GrpNo for one account in the currently connected database first. Only when
        /// SaveAllFlag is exactly "Y", which is case-sensitive, does it repeat the same update in
        /// every database named in the DBName column of objCmp.dtCmpName.
        /// </summary>
        public int ChangesAccountGroup(Int64 ToGroupId, Int64 CustId,string SaveAllFlag)
        {
            try
            {


                
                string strSql = "";

                    cn = objCmp.ConnectForReader(0);
                    // This runs before the flag is checked, so the current database is always
                    // updated when the call succeeds.
                    strSql = strSql + "update account_master  set AM_GrpNo = " + ToGroupId + " where AM_AccId = " + CustId + ";";
                    MySqlCommand cmd = new MySqlCommand(strSql, cn);
                    cmd.ExecuteNonQuery();

                if (SaveAllFlag=="Y")
                {


                    // The databases are updated one after another. If one connection or update
                    // throws, the earlier databases keep the new group, the rest are skipped, and
                    // the method returns 0.
                    for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                    {
                        string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                        // cn is reassigned on each pass, so after the loop the shared field holds
                        // the connection of the last company in the table.
                        cn = objCmp.ConnectForNewConnection(dbName);
                        strSql = "update account_master  set AM_GrpNo = " + ToGroupId + " where AM_AccId = " + CustId + ";";
                        cmd = new MySqlCommand(strSql, cn);
                        cmd.ExecuteNonQuery();

                    }

                }

                // 1 means every statement ran, not that CustId existed.
                return 1;


            }
            catch (Exception e)
            {


                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message +
                                 " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }


        }





    }
}
