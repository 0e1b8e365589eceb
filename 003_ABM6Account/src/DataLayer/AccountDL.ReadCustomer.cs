/*
 * Loads one account, by its id, into a Customer. A single SQL query joins the account's master and
 * detail rows with the master rows that name its group, agent, rate list, party and transport, and
 * left-joins the account's balance row for the company's current year. Each returned row is copied
 * column by column into the Customer and its AccDetails, and only some columns get NULL-tolerant
 * handling. The haste name, opening references and person detail are then filled through further
 * calls. The code relies on objCmp and oGlobal already being set, and any exception is shown in a
 * message box, logged and turned into a null result.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using LorraTor;
using ABM6_reference;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        public Customer ReadCustomer(long grpNo)
        {
            // Declared outside the try so the catch can close it when the failure happens after
            // ExecuteReader has run.
            MySql.Data.MySqlClient.MySqlDataReader dr = null;

            try
            {

                // The connection is kept in the shared cn field, which the command below runs on.
                cn = objCmp.ConnectForReader();

                // The inner query uses inner joins, so the account comes back only if its group,
                // first agent, rate list, transport and party ids all match an account_master row.
                // If any one of them has no match, no row is returned and the Customer keeps its
                // constructor defaults.
                var sql = "select * from (";
                sql += "select  AD.*,AM.*,AM1.AM_AccName GroupName,AM2.AM_AccName AgentName,AM3.AM_AccName RateListName,AM4.AM_AccName PartyName  ,T.AM_AccName TransportName  ";
                sql += " from  account_detail AD ,account_master AM ,account_master AM1,account_master AM2,account_master AM3,account_master AM4 ,account_master T ";
                sql += " where AM.AM_AccId=AD.AD_AccId  and AM.AM_GrpNo = AM1.AM_AccId and AD.AD_AgentId1 = AM2.AM_AccId  and AD.AD_RateListId = AM3.AM_AccId and AD.AD_TransportId = T.AM_AccId   and AD.AD_PartyId = AM4.AM_AccId ";
                // The balance join is a left join with the year test in its ON clause rather than
                // in a WHERE. A missing balance row for the year therefore leaves the AB_ columns
                // NULL instead of dropping the account.
                sql += " and AM.AM_AccId=@AccId ) A left join ";
                sql += " (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = @Year   order by A.AM_AccName";

                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@AccId", grpNo);
                // CurrentYear is passed as a string and compared with AB_Year, so only that year's
                // balance row can join.
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));

                dr = cmd.ExecuteReader();
                // Created before the loop, so it is still returned, with its constructor defaults,
                // when the query yields no rows.
                Customer dt = new Customer(oGlobal.GrpCustomer);
                // Every row writes into this same Customer. The AccId filter normally gives one
                // row, and if the balance join ever produced several, the values from the last row
                // read would remain.
                while (dr.Read())
                {
                    // These columns are converted without a NULL check. A NULL reads as DBNull,
                    // whose ToString is an empty string, and Convert.ToInt32 of an empty string
                    // throws FormatException. That lands in the catch and makes the whole method
                    // return null.
                    dt.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    dt.MacId__AM_MacId = Convert.ToInt32(dr["AM_MacId"].ToString());
                    dt.recordId__AM_RecId = Convert.ToInt32(dr["AM_RecId"].ToString());
                    dt.UserId__AM_UserId = Convert.ToInt32(dr["AM_UserId"].ToString());
                    dt.Code__AM_AccCode = dr["AM_AccCode"].ToString();
                    dt.Name__AM_AccName = dr["AM_AccName"].ToString();
                    dt.DisplayName__AM_AccAlias = dr["AM_AccAlias"].ToString();
                    dt.AccType__AM_AccType = dr["AM_AccType"].ToString();
                    dt.GroupNo__AM_GrpNo = Convert.ToInt32(dr["AM_GrpNo"].ToString());
                    dt.SubGroupNo__AM_SubGrpNo = Convert.ToInt32(dr["AM_SubGrpNo"].ToString());
                    // The empty-string test is what catches NULL here, since the reader yields
                    // DBNull rather than null. An opening flag longer than one character makes
                    // Convert.ToChar throw.
                    if (dr["AM_OpeningFlag"].ToString() != "" && dr["AM_OpeningFlag"] != null)
                    {
                        dt.OpeningFlag__AM_OpeningFlag = Convert.ToChar(dr["AM_OpeningFlag"].ToString());
                    }
                    dt.WhatsappNo__AM_WhatsappNo = dr["AM_WhatsappNo"].ToString();
                    // Two opening pairs are kept apart. The AB_ values come from the current
                    // year's balance row and fill the __AM_Opening and __AM_OpeningSign
                    // properties, while the AM_ values from account_master fill Opening and
                    // OpeningSign. With no balance row for the year, the first pair falls back to
                    // 0 and an empty sign.
                    if (dr["AB_Opening"] != null && dr["AB_Opening"].ToString() != "")
                    {
                        dt.Opening__AM_Opening = Convert.ToDouble(dr["AB_Opening"].ToString());
                    }
                    else
                    {
                        dt.Opening__AM_Opening = 0;
                    }
                    if (dr["AB_OpeningSign"] != null && dr["AB_OpeningSign"].ToString() != "")
                    {
                        dt.OpeningSign__AM_OpeningSign = dr["AB_OpeningSign"].ToString();
                    }
                    else
                    {
                        dt.OpeningSign__AM_OpeningSign = "";
                    }
                    if (dr["AM_Opening"] != null && dr["AM_Opening"].ToString() != "")
                    {
                        dt.Opening = Convert.ToDouble(dr["AM_Opening"].ToString());
                    }
                    else
                    {
                        dt.Opening = 0;
                    }
                    if (dr["AM_OpeningSign"] != null && dr["AM_OpeningSign"].ToString() != "")
                    {
                        dt.OpeningSign = dr["AM_OpeningSign"].ToString();
                    }
                    else
                    {
                        dt.OpeningSign = "";
                    }
                    if (dr["AM_SubType"] != null && dr["AM_SubType"].ToString() != "")
                    {
                        dt.SubType__AM_SubType = dr["AM_SubType"].ToString();
                    }
                    else
                    {
                        dt.SubType__AM_SubType = "";
                    }
                    if (dr["AM_CustType"] != null && dr["AM_CustType"].ToString() != "")
                    {
                        dt.CustType__AM_CustType = dr["AM_CustType"].ToString();
                    }
                    else
                    {
                        dt.CustType__AM_CustType = "";
                    }
                    dt.Remarks__AM_Remarks = dr["AM_Remarks"].ToString();
                    dt.Prefix__AM_Prefix = dr["AM_Prefix"].ToString();
                    dt.AccDetails.UserId__AD_UserId = Convert.ToInt32(dr["AD_UserId"].ToString());
                    dt.Year__AM_Year = dr["AM_Year"].ToString();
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
                    // An empty (NULL) check flag is left unset. A longer value throws and ends the
                    // whole load.
                    if (dr["AD_CtChk1"].ToString() != "") { dt.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(dr["AD_CtChk1"].ToString()); }
                    if (dr["AD_CtChk2"].ToString() != "") { dt.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(dr["AD_CtChk2"].ToString()); }
                    if (dr["AD_CtChk3"].ToString() != "") { dt.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(dr["AD_CtChk3"].ToString()); }
                    if (dr["AD_CtChk4"].ToString() != "") { dt.AccDetails.CtChk4__AD_CtChk4 = Convert.ToChar(dr["AD_CtChk4"].ToString()); }
                    if (dr["AD_CtChk5"].ToString() != "") { dt.AccDetails.CtChk5__AD_CtChk5 = Convert.ToChar(dr["AD_CtChk5"].ToString()); }
                    dt.AccDetails.District__AD_District = dr["AD_District"].ToString();
                    dt.AccDetails.TinPassword__AD_TinPassword = dr["AD_TinPassword"].ToString();
                    dt.AccDetails.Brand__AD_Brand = dr["AD_Brand"].ToString();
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
                    // The discounts and distance are parsed with float.Parse under the current
                    // culture, from the reader's own string form. None of these is guarded: a NULL
                    // in any of them, or in the credit days, agent, rate list, party, credit limit
                    // or commission rate columns, throws and ends the load with null.
                    dt.AccDetails.Discount__AD_Discount = float.Parse(dr["AD_Discount"].ToString());
                    dt.AccDetails.Discount2__AD_Discount2 = float.Parse(dr["AD_Discount2"].ToString());
                    dt.AccDetails.Distance__AD_Distance = float.Parse(dr["AD_Distance"].ToString());
                    dt.AccDetails.creditDays__AD_CreditDays = int.Parse(dr["AD_CreditDays"].ToString());
                    dt.AccDetails.TransportName = dr["TransportName"].ToString();
                    dt.AccDetails.Transport__AD_Transport = dr["AD_Transport"].ToString();
                    dt.AccDetails.CstNo__AD_CSTNo = dr["AD_CSTNo"].ToString();
                    dt.AccDetails.SGSTNo__AD_SGSTNo = dr["AD_SGSTNo"].ToString();
                    dt.AccDetails.CGSTNo__AD_CGSTNo = dr["AD_CGSTNo"].ToString();
                    dt.AccDetails.IGSTNo__AD_IGSTNo = dr["AD_IGSTNo"].ToString();
                    dt.AccDetails.GSTType__AD_GSTType = dr["AD_GSTType"].ToString();
                    // Convert.ToBoolean accepts only the strings True or False (any case,
                    // surrounding spaces allowed), so the string form the reader gives for this
                    // column must be one of those.
                    dt.AccDetails.IsExportIGST__AD_IsExportIGST = Convert.ToBoolean(dr["AD_IsExportIGST"].ToString());
                    dt.AccDetails.TinNo__AD_TinNo = dr["AD_TinNo"].ToString();
                    dt.AccDetails.DlNo1__AD_DLNo1 = dr["AD_DLNo1"].ToString();
                    dt.AccDetails.DlNo2__AD_DLNo2 = dr["AD_DLNo2"].ToString();
                    dt.AccDetails.Division__AD_Division = dr["AD_Division"].ToString();
                    dt.AccDetails.Comm__AD_Comm = dr["AD_Comm"].ToString();
                    dt.AccDetails.EccNo__AD_ECCNo = dr["AD_ECCNo"].ToString();
                    dt.AccDetails.Range__AD_Range = dr["AD_Range"].ToString();
                    dt.AccDetails.PanNo__AD_PANNo = dr["AD_PANNo"].ToString();
                    dt.AccDetails.AadharNo__AD_AadharNo = dr["AD_AadharNo"].ToString();
                    dt.AccDetails.LicenceNo__AD_LicenceNo = dr["AD_LicenceNo"].ToString();
                    dt.AccDetails.AgentId1__AD_AgentId1 = int.Parse(dr["AD_AgentId1"].ToString());
                    dt.AccDetails.CashCredit__AD_CashCredit = dr["AD_CashCredit"].ToString();
                    dt.AccDetails.PrintingAddress__AD_PrintingAddress = dr["AD_PrintingAddress"].ToString();
                    dt.AccDetails.CINNo__AD_CINNo = dr["AD_CINNo"].ToString();
                    dt.AccDetails.RateListId__AD_RateListId = Convert.ToInt64(dr["AD_RateListId"].ToString());
                    dt.AccDetails.Limit__AD_CreditLimit = Convert.ToDouble(dr["AD_CreditLimit"].ToString());
                    dt.AccDetails.ShowAll__AD_ShowInAll = dr["AD_ShowInAll"].ToString();
                    dt.AccDetails.MainParty__AD_MainParty = dr["AD_MainParty"].ToString();
                    dt.AccDetails.PartyId__AD_PartyId = int.Parse(dr["AD_PartyId"].ToString());
                    dt.AccDetails.BankName__AD_BankName = dr["AD_BankName"].ToString();
                    dt.AccDetails.BranchName__AD_BranchName = dr["AD_BranchName"].ToString();
                    dt.AccDetails.IFCSCode__AD_IFCSCode = dr["AD_IFCSCode"].ToString();
                    dt.AccDetails.Extra1__AD_ExtraNo1 = dr["AD_ExtraNo1"].ToString();
                    dt.AccDetails.Extra2__AD_ExtraNo2 = dr["AD_ExtraNo2"].ToString();
                    dt.AccDetails.EsicNo__AD_ESICNo = dr["AD_ESICNo"].ToString();
                    dt.AccDetails.Email__AD_Email = dr["AD_Email"].ToString();
                    dt.AccDetails.BlackCustFlag__AD_BlackCustFlag = dr["AD_BlackCustFlag"].ToString();
                    dt.AccDetails.CommType__AD_CommType = dr["AD_CommType"].ToString();
                    dt.AccDetails.CommRate__AD_CommRate = double.Parse(dr["AD_CommRate"].ToString());
                    dt.AccDetails.DeliveryAt__AD_DeliveryAt = dr["AD_DeliveryAt"].ToString();
                    dt.AccDetails.Remarks__AD_Remarks = dr["AD_Remarks"].ToString();
                    // The TCS flag and percentage have no else branch, so a NULL leaves them at
                    // whatever the new Customer's AccDetails already holds.
                    if (dr["AD_TCSFlag"] != null && dr["AD_TCSFlag"].ToString() != "")
                    {
                        dt.AccDetails.TCSFlag__AD_TCSFlag = char.Parse(dr["AD_TCSFlag"].ToString());
                    }
                    if (dr["AD_TCSPer"] != null && dr["AD_TCSPer"].ToString() != "")
                    {
                        dt.AccDetails.TCSPer__AD_TCSPer = double.Parse(dr["AD_TCSPer"].ToString());
                    }
                    if (dr["AD_VatType"] != null && dr["AD_VatType"].ToString() != "")
                    {
                        dt.AccDetails.VatType__AD_VatType = dr["AD_VatType"].ToString();
                    }
                    else
                    {
                        dt.AccDetails.VatType__AD_VatType = "";
                    }

                    // A NULL transport id cannot reach this point, because the inner join needs a
                    // matching transport row. The haste id is not joined, so a NULL there really
                    // does skip the assignment and keeps the default.
                    if (dr["AD_TransportId"] != null && dr["AD_TransportId"].ToString() != "")
                    {
                        dt.AccDetails.TransportId__AD_TransportId = Convert.ToInt64(dr["AD_TransportId"].ToString());
                    }
                    if (dr["AD_HasteId"] != null && dr["AD_HasteId"].ToString() != "")
                    {
                        dt.AccDetails.HasteId__AD_HasteId = Convert.ToInt64(dr["AD_HasteId"].ToString());
                    }
                    // The haste name is not part of the query. It is looked up through a separate
                    // GetAgentName call, only when a positive haste id was read, so zero or a
                    // missing id leaves HasteName as it was.
                    if (dt.AccDetails.HasteId__AD_HasteId > 0)
                    {
                        dt.AccDetails.HasteName = GetAgentName(dt.AccDetails.HasteId__AD_HasteId);
                    }
                    if (dr["AD_ItemRateType"] != null && dr["AD_ItemRateType"].ToString() != "")
                    {
                        dt.AccDetails.ItemRateType__AD_ItemRateType = dr["AD_ItemRateType"].ToString();
                    }
                    else
                    {
                        dt.AccDetails.ItemRateType__AD_ItemRateType = "";
                    }
                    if (dr["AD_Website"] != null && dr["AD_Website"].ToString() != "")
                    {
                        dt.AccDetails.Website__AD_Website = dr["AD_Website"].ToString();
                    }
                    else
                    {
                        dt.AccDetails.Website__AD_Website = "";
                    }

                    if (dr["AD_CIR"] != null && dr["AD_CIR"].ToString() != "")
                    {
                        dt.AccDetails.CIR__AD_CIR = Convert.ToDouble(dr["AD_CIR"].ToString());
                    }
                    if (dr["AD_PODCharges"] != null && dr["AD_PODCharges"].ToString() != "")
                    {
                        dt.AccDetails.PODCharges__AD_PODCharges = Convert.ToDouble(dr["AD_PODCharges"].ToString());
                    }

                    dt.AccDetails.Chithiday__AD_Chithiday = dr["AD_Chithiday"].ToString();
                    dt.AccDetails.PaymentDay__AD_PaymentDay = dr["AD_PaymentDay"].ToString();
                    // Each date and time value is turned into text and parsed back with
                    // Convert.ToDateTime, so both steps use the current culture. Each one is left
                    // at its default when NULL.
                    if (dr["AD_FromTime"] != null && dr["AD_FromTime"].ToString() != "")
                    {
                        dt.AccDetails.FromTime__AD_FromTime = Convert.ToDateTime(dr["AD_FromTime"].ToString());
                    }
                    if (dr["AD_BirthDate"] != null && dr["AD_BirthDate"].ToString() != "")
                    {
                        dt.AccDetails.BirthDate__AD_BirthDate = Convert.ToDateTime(dr["AD_BirthDate"].ToString());
                    }

                    if (dr["AD_ToTime"] != null && dr["AD_ToTime"].ToString() != "")
                    {
                        dt.AccDetails.ToTime__AD_ToTime = Convert.ToDateTime(dr["AD_ToTime"].ToString());
                    }
                    if (dr["AD_PaymentFrom"] != null && dr["AD_PaymentFrom"].ToString() != "")
                    {
                        dt.AccDetails.PaymentFrom__AD_PaymentFrom = Convert.ToDateTime(dr["AD_PaymentFrom"].ToString());
                    }
                    if (dr["AD_PaymentTo"] != null && dr["AD_PaymentTo"].ToString() != "")
                    {
                        dt.AccDetails.PaymentTo__AD_PaymentTo = Convert.ToDateTime(dr["AD_PaymentTo"].ToString());
                    }

                    dt.AccDetails.LoginId__AD_LoginId = dr["AD_LoginId"].ToString();
                    dt.AccDetails.LoginPassword__AD_LoginPassword = dr["AD_LoginPassword"].ToString();

                    // The joined names are copied only when non-empty. A NULL AM_AccName on the
                    // group, rate list, party or agent row leaves the matching name property as
                    // the Customer was created.
                    if (dr["GroupName"] != null && dr["GroupName"].ToString() != "")
                    {
                        dt.GroupName = dr["GroupName"].ToString();
                    }

                    if (dr["RateListName"] != null && dr["RateListName"].ToString() != "")
                    {
                        dt.AccDetails.RateListName = dr["RateListName"].ToString();
                    }

                    if (dr["PartyName"] != null && dr["PartyName"].ToString() != "")
                    {
                        dt.AccDetails.PartName = dr["PartyName"].ToString();
                    }
                    if (dr["AgentName"] != null && dr["AgentName"].ToString() != "")
                    {
                        dt.AccDetails.AgentName1 = dr["AgentName"].ToString();
                    }
                    dt.AccDetails.GState__AD_GState = dr["AD_GState"].ToString();
                    dt.AccDetails.GStateCode__AD_GStateCode = dr["AD_GStateCode"].ToString();

                    // A new referenceM is built for each row, given the same objCmp and oGlobal.
                    // Its ReadCustomerRef call is keyed by the account id read above, so that id
                    // must already be assigned before this point.
                    ABM6_reference.referenceM refm = new referenceM(objCmp, oGlobal);
                    dt.Openingreferences = refm.ReadCustomerRef(dt.Id__AM_AccId);

                    Account a = new Account();
                    a = dt;
                    // ReadPersonDetail takes the account by reference and may replace it. Whatever
                    // a holds afterwards is what gets stored in OAccount.
                    ReadPersonDetail(ref a);
                    dt.OAccount = a;
                }
                // The reader is closed here on the normal path. On the exception path the catch
                // closes it.
                dr.Close();

                return dt;
            }
            catch (Exception ex)
            {
                // The reader is null if the failure came before ExecuteReader, and already closed
                // if it came from the final Close, which is why both checks are made.
                if (dr != null && !dr.IsClosed) dr.Close();
                // The message names the runtime class and this method, then the exception text and
                // source. It is shown to the user in a blocking message box before it is written
                // to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null tells the caller the load failed, as opposed to the default Customer
                // returned when no row matched.
                return null;

            }
        }
    }
}
