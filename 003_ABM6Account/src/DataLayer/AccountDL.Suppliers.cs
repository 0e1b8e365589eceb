/*
 * Loads supplier accounts from MySQL into Supplier objects. ReadSupplierByGroup returns each
 * non-deleted account in the configured supplier group whose detail row carries a given party id,
 * filling a subset of the master and detail fields. ReadSupplier loads one account by id with all
 * its detail fields, the names of its group, agent, party and transport accounts, and its opening
 * balance for the company's current year. Both methods open a reader on the field cn through
 * objCmp.ConnectForReader(0) and map columns by name through their string form. On any exception
 * they close the reader, show and log the error, and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Data.Common;

using MySql.Data.MySqlClient;

using LorraTor;
using ABM6_reference;

using ClassLibrary1;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        /// <summary>
        /// Returns one Supplier per matching row, or an empty list when nothing matches. A null
        /// result means the read threw, and the error has already been shown to the user and
        /// logged.
        /// </summary>
        public List<Supplier> ReadSupplierByGroup(long PartyId)
        {

            MySqlDataReader dr = null;
            try
            {
                // The connection is assigned to the class field cn rather than to a local
                // variable.
                cn = objCmp.ConnectForReader(0);

                List<Supplier> AccountDetails = new List<Supplier>();

                // The comma join with the key match in WHERE acts as an inner join, so an account
                // with no account_detail row is not returned. A NULL AM_DeleteFlag also fails the
                // != 'T' test in SQL, so those rows are dropped along with the ones flagged 'T'.
                string Query = "select * from account_master M,account_detail D " +
                                " where M.AM_AccId=D.AD_AccId and AM_DeleteFlag != 'T' and M.AM_GrpNo=@GrpNo  and D.AD_PartyId=@PartyId";

                MySqlCommand cm = new MySqlCommand(Query, cn);
                // The group number always comes from oGlobal.GrpSupplier. Only the party id comes
                // from the caller.
                cm.Parameters.AddWithValue("@GrpNo", oGlobal.GrpSupplier);
                cm.Parameters.AddWithValue("@PartyId", PartyId);
                dr = cm.ExecuteReader();

                while (dr.Read())
                {
                    // Each object is built for the supplier group, which is the same value used in
                    // the query filter.
                    Supplier oAccount = new Supplier(oGlobal.GrpSupplier);

                    // Numeric columns pass through ToString before conversion. A NULL column
                    // arrives as DBNull, whose string is empty, so the conversion throws and the
                    // whole call ends in the catch with a null result.
                    oAccount.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    oAccount.Code__AM_AccCode = dr["AM_AccCode"].ToString();
                    oAccount.Name__AM_AccName = dr["AM_AccName"].ToString();
                    oAccount.DisplayName__AM_AccAlias = dr["AM_AccAlias"].ToString();
                    oAccount.AccType__AM_AccType = dr["AM_AccType"].ToString();
                    oAccount.GroupNo__AM_GrpNo = Convert.ToInt32(dr["AM_GrpNo"].ToString());

                    long id = oAccount.Id__AM_AccId;
                    string name = GetName(id);
                    oAccount.GroupName = name.ToString();
                    // GroupName is taken from GetName applied to the account's group number.
                    oAccount.GroupName = GetName(oAccount.GroupNo__AM_GrpNo);
                    // This reads the opening from the master table. ReadSupplier instead takes the
                    // current year's figure from account_balance.
                    oAccount.Opening__AM_Opening = Convert.ToDouble(dr["AM_Opening"].ToString());
                    oAccount.OpeningSign__AM_OpeningSign = dr["AM_OpeningSign"].ToString();


                    oAccount.Remarks__AM_Remarks = dr["AM_Remarks"].ToString();
                    oAccount.AccDetails.ContactPerson1__AD_CtPerson1 = dr["AD_CtPerson1"].ToString();
                    oAccount.AccDetails.ContactPerson2__AD_CtPerson2 = dr["AD_CtPerson2"].ToString();
                    oAccount.AccDetails.Address1__AD_Address1 = dr["AD_Address1"].ToString();
                    oAccount.AccDetails.Address2__AD_Address2 = dr["AD_Address2"].ToString();
                    oAccount.AccDetails.Address3__AD_Address3 = dr["AD_Address3"].ToString();
                    oAccount.AccDetails.Area__AD_Area = dr["AD_Area"].ToString();
                    oAccount.AccDetails.City__AD_City = dr["AD_City"].ToString();
                    oAccount.AccDetails.PinCode__AD_Pin = dr["AD_Pin"].ToString();
                    oAccount.AccDetails.State__AD_State = dr["AD_State"].ToString();
                    oAccount.AccDetails.Phone01__AD_Phone_O1 = dr["AD_Phone_O1"].ToString();
                    oAccount.AccDetails.Mobile1__AD_Mobile1 = dr["AD_Mobile1"].ToString();
                    oAccount.AccDetails.PhoneR__AD_Phone_R = dr["AD_Phone_R"].ToString();
                    oAccount.AccDetails.Fax__AD_Fax = dr["AD_Fax"].ToString();
                    oAccount.AccDetails.Email__AD_Email = dr["AD_Email"].ToString();
                    oAccount.AccDetails.Transport__AD_Transport = dr["AD_Transport"].ToString();
                    oAccount.AccDetails.CstNo__AD_CSTNo = dr["AD_CSTNo"].ToString();
                    oAccount.AccDetails.TinNo__AD_TinNo = dr["AD_TinNo"].ToString();
                    oAccount.AccDetails.PanNo__AD_PANNo = dr["AD_PANNo"].ToString();
                    oAccount.AccDetails.AadharNo__AD_AadharNo = dr["AD_AadharNo"].ToString();
                    oAccount.AccDetails.LicenceNo__AD_LicenceNo = dr["AD_LicenceNo"].ToString();

                    // int.Parse on the agent and party ids also throws on NULL. For any row that
                    // reaches this point, the party id equals the PartyId filter.
                    oAccount.AccDetails.AgentId1__AD_AgentId1 = int.Parse(dr["AD_AgentId1"].ToString());
                    oAccount.AccDetails.PartyId__AD_PartyId = int.Parse(dr["AD_PartyId"].ToString());
                    oAccount.AccDetails.ShowAll__AD_ShowInAll = dr["AD_ShowInAll"].ToString();

                    AccountDetails.Add(oAccount);

                }
                // The reader is closed here on success. The catch block closes it on the failure
                // path.
                dr.Close();

                return AccountDetails;
            }
            catch (Exception exp)
            {
                if (dr != null) dr.Close();
                // The message carries the runtime class name and this method's name, followed by
                // the exception text and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                + exp.Message + " Source : " + exp.Source;
                // MessageBox.Show is modal, so the log entry is written only after the user
                // dismisses the dialog.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            };

        }// end of ReadSupplierByGroup()

        public Supplier ReadSupplier(long grpNo)
        {

            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Query = "select * from  (";
                // AM1, AM2, AM3 and T are further aliases of account_master. They supply the
                // display names of the group, agent, party and transport accounts.
                Query += "select AD.*,AM.*,AM1.AM_AccName GroupName,AM2.AM_AccName AgentName,AM3.AM_AccName PartyName  ,T.AM_AccName TransportName ";
                Query += "  from  account_detail AD ,account_master AM ,account_master AM1,account_master AM2,account_master AM3  ,account_master T ";
                // These are inner joins. If the group, agent, party or transport id does not match
                // an account_master row, including when that id is NULL, the query returns no row
                // for the account.
                Query += "  where AM.AM_AccId=AD.AD_AccId and  AM.AM_GrpNo = AM1.AM_AccId and AD.AD_AgentId1 = AM2.AM_AccId  and AD.AD_PartyId = AM3.AM_AccId and AD.AD_TransportId = T.AM_AccId ";
                // The account filter sits inside derived table A, so only that account's rows
                // reach the outer join with the balances.
                Query += "  and AM.AM_AccId=@AccId ) A left join";
                Query += " (select * from account_balance ) B on A.AM_AccId = B.AB_AccId ";
                // The year condition is part of the ON clause, so the account row survives even
                // when there is no balance for that year. In that case the AB_ columns come back
                // NULL.
                Query += " and B.AB_Year = @Year " + 
                         " order by A.AM_AccName ";


                MySqlCommand cm = new MySqlCommand(Query, cn);
                cm.Parameters.AddWithValue("@AccId", grpNo);
                // The company's current year selects which account_balance row supplies AB_Opening
                // and AB_OpeningSign.
                cm.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                dr = cm.ExecuteReader();
                // dt is created before the loop. If the query returned several rows, each would
                // overwrite the same object, and the last row read would be the one returned.
                Supplier dt = new Supplier(oGlobal.GrpSupplier);

                while (dr.Read())
                {                  
                    dt.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    dt.MacId__AM_MacId = Convert.ToInt32(dr["AM_MacId"].ToString());
                    dt.recordId__AM_RecId = Convert.ToInt32(dr["AM_RecId"].ToString());
                    dt.UserId__AM_UserId = Convert.ToInt32(dr["AM_UserId"].ToString());
                    dt.Year__AM_Year = dr["AM_Year"].ToString();
                    dt.Code__AM_AccCode = dr["AM_AccCode"].ToString();
                    dt.Name__AM_AccName = dr["AM_AccName"].ToString();
                    dt.DisplayName__AM_AccAlias = dr["AM_AccAlias"].ToString();
                    dt.AccType__AM_AccType = dr["AM_AccType"].ToString();
                    // Convert.ToChar on a string needs exactly one character. An empty or longer
                    // value throws.
                    dt.OpeningFlag__AM_OpeningFlag = Convert.ToChar(dr["AM_OpeningFlag"].ToString());
                    dt.GroupNo__AM_GrpNo = Convert.ToInt32(dr["AM_GrpNo"].ToString());
                    dt.SubGroupNo__AM_SubGrpNo = Convert.ToInt32(dr["AM_SubGrpNo"].ToString());
                    dt.Remarks__AM_Remarks = dr["AM_Remarks"].ToString();
                    // A named column that exists never reads as null, because NULL arrives as
                    // DBNull. The empty-string test is what skips NULLs, and it leaves the
                    // property at whatever value it already held.
                    if ((dr["AD_TCSFlag"] != null) && (dr["AD_TCSFlag"].ToString()) != "")
                    {
                        dt.AccDetails.TCSFlag__AD_TCSFlag = char.Parse(dr["AD_TCSFlag"].ToString());
                    }
                    if ((dr["AD_TCSPer"] != null) && (dr["AD_TCSPer"].ToString()) != "")
                    {
                        dt.AccDetails.TCSPer__AD_TCSPer = double.Parse(dr["AD_TCSPer"].ToString());
                    }

                    dt.WhatsappNo__AM_WhatsappNo = dr["AM_WhatsappNo"].ToString();
                    dt.Prefix__AM_Prefix = dr["AM_Prefix"].ToString();
                    if ((dr["AM_SubType"] != null) && (dr["AM_SubType"].ToString()) != "")
                    {
                        dt.SubType__AM_SubType = dr["AM_SubType"].ToString();
                    }
                    else
                    {
                        dt.SubType__AM_SubType = "";
                    }

                    // Opening__AM_Opening takes the current year's balance. When that year has no
                    // account_balance row, the opening becomes 0 and the sign becomes "".
                    if ((dr["AB_Opening"] != null) && (dr["AB_Opening"].ToString()) != "")
                    {
                        dt.Opening__AM_Opening = Convert.ToDouble(dr["AB_Opening"].ToString());
                    }
                    else
                    {
                        dt.Opening__AM_Opening = 0;
                    }

                    if ((dr["AB_OpeningSign"] != null) && (dr["AB_OpeningSign"].ToString()) != "")
                    {
                        dt.OpeningSign__AM_OpeningSign = dr["AB_OpeningSign"].ToString();
                    }
                    else
                    {
                        dt.OpeningSign__AM_OpeningSign = "";
                    }

                    // The master-table opening and sign are kept separately in Opening and
                    // OpeningSign. As a result, both the yearly figure and the master figure are
                    // present on the returned object.
                    if ((dr["AM_Opening"] != null) && (dr["AM_Opening"].ToString()) != "")
                    {
                        dt.Opening = Convert.ToDouble(dr["AM_Opening"].ToString());
                    }
                    else
                    {
                        dt.Opening = 0;
                    }

                    if ((dr["AM_OpeningSign"] != null) && (dr["AM_OpeningSign"].ToString()) != "")
                    {
                        dt.OpeningSign = dr["AM_OpeningSign"].ToString();
                    }
                    else
                    {
                        dt.OpeningSign = "";
                    }

                    // User id, credit days, agent id, party id, commission rate, POD charges and
                    // discount are all converted without a NULL check. A NULL in any of them
                    // aborts the whole read.
                    dt.AccDetails.UserId__AD_UserId = Convert.ToInt32(dr["AD_UserId"].ToString());
                    dt.AccDetails.ContactPerson1__AD_CtPerson1 = dr["AD_CtPerson1"].ToString();
                    dt.AccDetails.ContactPerson2__AD_CtPerson2 = dr["AD_CtPerson2"].ToString();
                    dt.AccDetails.ContactPerson3__AD_CtPerson3 = dr["AD_CtPerson3"].ToString();
                    dt.AccDetails.ContactPerson4__AD_CtPerson4 = dr["AD_CtPerson4"].ToString();
                    dt.AccDetails.ContactPerson5__AD_CtPerson5 = dr["AD_CtPerson5"].ToString();
                    dt.AccDetails.CtMob1__AD_CtMob1 = dr["AD_CtMob1"].ToString();
                    dt.AccDetails.CtMob2__AD_CtMob2 = dr["AD_CtMob2"].ToString();
                    dt.AccDetails.CtMob3__AD_CtMob3 = dr["AD_CtMob3"].ToString();
                    dt.AccDetails.CtMob4__AD_CtMob4 = dr["AD_CtMob4"].ToString();
                    dt.AccDetails.CtMob5__AD_CtMob5 = dr["AD_CtMob5"].ToString();

                    // The same one-character rule applies to each contact check flag. An empty
                    // (NULL) one is left unset.
                    if (dr["AD_CtChk1"].ToString() != "") { dt.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(dr["AD_CtChk1"].ToString()); }
                    if (dr["AD_CtChk2"].ToString() != "") { dt.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(dr["AD_CtChk2"].ToString()); }
                    if (dr["AD_CtChk3"].ToString() != "") { dt.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(dr["AD_CtChk3"].ToString()); }
                    if (dr["AD_CtChk4"].ToString() != "") { dt.AccDetails.CtChk4__AD_CtChk4 = Convert.ToChar(dr["AD_CtChk4"].ToString()); }
                    if (dr["AD_CtChk5"].ToString() != "") { dt.AccDetails.CtChk5__AD_CtChk5 = Convert.ToChar(dr["AD_CtChk5"].ToString()); }

                    dt.AccDetails.District__AD_District = dr["AD_District"].ToString();
                    dt.AccDetails.TinPassword__AD_TinPassword = dr["AD_TinPassword"].ToString();
                    dt.AccDetails.Brand__AD_Brand = dr["AD_Brand"].ToString();
                    dt.AccDetails.Comm__AD_Comm = dr["AD_Comm"].ToString();

                    dt.AccDetails.Address1__AD_Address1 = dr["AD_Address1"].ToString();
                    dt.AccDetails.Address2__AD_Address2 = dr["AD_Address2"].ToString();
                    dt.AccDetails.Address3__AD_Address3 = dr["AD_Address3"].ToString();
                    dt.AccDetails.Area__AD_Area = dr["AD_Area"].ToString();
                    dt.AccDetails.City__AD_City = dr["AD_City"].ToString();
                    dt.AccDetails.PinCode__AD_Pin = dr["AD_Pin"].ToString();
                    dt.AccDetails.State__AD_State = dr["AD_State"].ToString();

                    dt.AccDetails.Phone01__AD_Phone_O1 = dr["AD_Phone_O1"].ToString();
                    dt.AccDetails.Mobile1__AD_Mobile1 = dr["AD_Mobile1"].ToString();
                    dt.AccDetails.PhoneR__AD_Phone_R = dr["AD_Phone_R"].ToString();
                    dt.AccDetails.Fax__AD_Fax = dr["AD_Fax"].ToString();

                    dt.AccDetails.BankAcNum__AD_BankACnum = dr["AD_BankACnum"].ToString();
                    dt.AccDetails.Email__AD_Email = dr["AD_Email"].ToString();
                    // TransportName comes from the joined transport account T. AD_Transport, read
                    // below, is the detail row's own text column.
                    dt.AccDetails.TransportName = dr["TransportName"].ToString();

                    dt.AccDetails.Transport__AD_Transport = dr["AD_Transport"].ToString();
                    dt.AccDetails.CstNo__AD_CSTNo = dr["AD_CSTNo"].ToString();
                    dt.AccDetails.SGSTNo__AD_SGSTNo = dr["AD_SGSTNo"].ToString(); 
                    dt.AccDetails.CGSTNo__AD_CGSTNo = dr["AD_CGSTNo"].ToString();
                    dt.AccDetails.IGSTNo__AD_IGSTNo = dr["AD_IGSTNo"].ToString();

                    dt.AccDetails.GSTType__AD_GSTType = dr["AD_GSTType"].ToString();

                    // Convert.ToBoolean on a string accepts only "True" or "False", ignoring case
                    // and surrounding whitespace. Any other text, including an empty string,
                    // throws.
                    dt.AccDetails.IsExportIGST__AD_IsExportIGST = Convert.ToBoolean(dr["AD_IsExportIGST"].ToString());

                    dt.AccDetails.TinNo__AD_TinNo = dr["AD_TinNo"].ToString();
                    dt.AccDetails.PanNo__AD_PANNo = dr["AD_PANNo"].ToString();
                    dt.AccDetails.AadharNo__AD_AadharNo = dr["AD_AadharNo"].ToString();
                    dt.AccDetails.LicenceNo__AD_LicenceNo = dr["AD_LicenceNo"].ToString();
                    dt.AccDetails.creditDays__AD_CreditDays = Convert.ToInt32(dr["AD_CreditDays"].ToString());
                    dt.AccDetails.AgentId1__AD_AgentId1 = int.Parse(dr["AD_AgentId1"].ToString());
                    // The inner join on AD_TransportId already excludes NULL transport ids, so for
                    // any row returned this branch is taken.
                    if ((dr["AD_TransportId"] != null) && (dr["AD_TransportId"].ToString()) != "")
                    {
                        dt.AccDetails.TransportId__AD_TransportId = int.Parse(dr["AD_TransportId"].ToString());
                    }
                    dt.AccDetails.MainParty__AD_MainParty = dr["AD_MainParty"].ToString();
                    dt.AccDetails.ShowAll__AD_ShowInAll = dr["AD_ShowInAll"].ToString();
                    dt.AccDetails.BankName__AD_BankName = dr["AD_BankName"].ToString();
                    dt.AccDetails.BranchName__AD_BranchName = dr["AD_BranchName"].ToString();
                    dt.AccDetails.IFCSCode__AD_IFCSCode = dr["AD_IFCSCode"].ToString();
                    dt.AccDetails.PartyId__AD_PartyId = int.Parse(dr["AD_PartyId"].ToString());
                    if ((dr["AD_TDSFlag"] != null) && (dr["AD_TDSFlag"].ToString()) != "")
                    {
                        dt.AccDetails.TDSFlag__AD_TDSFlag = char.Parse(dr["AD_TDSFlag"].ToString());
                    }
                    if ((dr["AD_TDSPer"] != null) && (dr["AD_TDSPer"].ToString()) != "")
                    {
                        dt.AccDetails.TDSPer__AD_TDSPer = double.Parse(dr["AD_TDSPer"].ToString());
                    }

                    dt.AccDetails.BlackCustFlag__AD_BlackCustFlag = dr["AD_BlackCustFlag"].ToString();
                    dt.AccDetails.CommType__AD_CommType = dr["AD_CommType"].ToString();
                    dt.AccDetails.CommRate__AD_CommRate = double.Parse(dr["AD_CommRate"].ToString());

                    dt.AccDetails.DeliveryAt__AD_DeliveryAt = dr["AD_DeliveryAt"].ToString();
                    dt.AccDetails.Remarks__AD_Remarks = dr["AD_Remarks"].ToString();
                    dt.AccDetails.CashCredit__AD_CashCredit = dr["AD_CashCredit"].ToString();
                    dt.AccDetails.PODCharges__AD_PODCharges = double.Parse(dr["AD_PODCharges"].ToString());
                    dt.AccDetails.CINNo__AD_CINNo = dr["AD_CINNo"].ToString();

                    // GroupName and PartName keep their earlier value when the joined name is
                    // empty. AgentName1, by contrast, is reset to "".
                    if ((dr["GroupName"] != null) && (dr["GroupName"].ToString()) != "")
                    {
                        dt.GroupName = dr["GroupName"].ToString();
                    }
                    if ((dr["AgentName"] != null) && (dr["AgentName"].ToString()) != "")
                    {
                        dt.AccDetails.AgentName1 = dr["AgentName"].ToString();
                    }
                    else
                    {
                        dt.AccDetails.AgentName1 = "";
                    }
                    if ((dr["PartyName"] != null) && (dr["PartyName"].ToString()) != "")
                    {
                        dt.AccDetails.PartName = dr["PartyName"].ToString();
                    }
                
                    dt.AccDetails.Chithiday__AD_Chithiday = dr["AD_Chithiday"].ToString();
                    dt.AccDetails.PaymentDay__AD_PaymentDay = dr["AD_PaymentDay"].ToString();

                    // The four date-time columns are optional. Each one is parsed from its string
                    // form only when it is non-empty.
                    if ((dr["AD_FromTime"] != null) && (dr["AD_FromTime"].ToString()) != "")
                    {
                        dt.AccDetails.FromTime__AD_FromTime = Convert.ToDateTime(dr["AD_FromTime"].ToString());
                    }
                    if ((dr["AD_ToTime"] != null) && (dr["AD_ToTime"].ToString()) != "")
                    {
                        dt.AccDetails.ToTime__AD_ToTime = Convert.ToDateTime(dr["AD_ToTime"].ToString());
                    }
                    if ((dr["AD_PaymentFrom"] != null) && (dr["AD_PaymentFrom"].ToString()) != "")
                    {
                        dt.AccDetails.PaymentFrom__AD_PaymentFrom = Convert.ToDateTime(dr["AD_PaymentFrom"].ToString());
                    }
                    if ((dr["AD_PaymentTo"] != null) && (dr["AD_PaymentTo"].ToString()) != "")
                    {
                        dt.AccDetails.PaymentTo__AD_PaymentTo = Convert.ToDateTime(dr["AD_PaymentTo"].ToString());
                    }
                    dt.AccDetails.Discount__AD_Discount = Convert.ToDouble(dr["AD_Discount"].ToString());
                   
                    dt.AccDetails.PrintingAddress__AD_PrintingAddress = dr["AD_PrintingAddress"].ToString();

                    // Opening references are read per row through a new referenceM built on the
                    // same objCmp and oGlobal, while this reader is still open.
                    dt.Openingreferences = new referenceM(objCmp, oGlobal).ReadCustomerRef(dt.Id__AM_AccId);
                    dt.AccDetails.GState__AD_GState= dr["AD_GState"].ToString();
                    dt.AccDetails.GStateCode__AD_GStateCode = dr["AD_GStateCode"].ToString();

                    
                    Account oAccount = new Account();
                    // Assigning dt means oAccount refers to the supplier that was just filled, not
                    // to the freshly constructed Account.
                    oAccount = dt;
                    
                    // ReadPersonDetail takes the account by ref. Whatever reference it leaves in
                    // oAccount is what gets stored in OAccount.
                    ReadPersonDetail(ref oAccount);
                    dt.OAccount = oAccount;
                   
                }
                dr.Close();

                return dt;
            }
            catch (Exception exp)
            {
                // On failure the same reader cleanup, dialog and log entry are performed as in
                // ReadSupplierByGroup, and the method returns null.
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            };
        }// end of ReadSupplier() 

    }
}
