/*
 * Loads one account from MySQL by its id into an Account object, in two forms. ReadAccountNew
 * joins the master and detail rows with the group, first-agent and transport names and the current
 * year's balance, then also fills opening references and person details.
 * ReadAccountOnChangeAccount reads only a few detail fields plus the agent name. Both put a reader
 * connection in the shared field cn, run a parameterised query, copy each returned row into a new
 * Account and return it. On any exception they close the reader, show and log the error, and
 * return null.
 */
using LorraTor;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System;
using System.Linq;

namespace ABM6_Account.DataLayer
{
  public partial class AccountDL
  {
    /// <summary>
    /// Returns an Account with default values, not null, when no row matches. The comma joins are
    /// inner joins, so a row comes back only if the group, first-agent and transport ids all match
    /// rows in account_master. If more than one row is returned, each later row overwrites the same
    /// fields, so the last one wins.
    /// </summary>
    public Account ReadAccountNew(long AccId)
    {
      // Declared outside the try so the catch block can close it.
      MySqlDataReader dr = null;
      try
      {
        // cn is a class field, so this assignment replaces whatever connection the field held
        // before.
        cn = objCmp.ConnectForReader(1);
        string qry = "";
        qry = qry + " select * from " + Environment.NewLine;
        // The group, agent and transport copies of account_master contribute only aliased names,
        // because all copies share the same column names and AM.* already supplies the account's
        // own columns.
        qry = qry + " (select AD.*,  AM.*,AM1.AM_AccName GrpName,AM2.AM_AccName SubAgent,T.AM_AccName TransportName   " + Environment.NewLine;
        qry = qry + " from  account_detail AD ,account_master AM ,account_master AM1 ,account_master AM2,account_master T   " + Environment.NewLine;
        qry = qry + " where AM2.AM_AccId = AD.AD_AgentId1 and  AM.AM_GrpNo = AM1.Am_AccId " + Environment.NewLine;
        qry = qry + " and AM.AM_AccId=AD.AD_AccId and T.AM_AccId = AD.AD_TransportId and AM.AM_AccId=@AccId   ) A  " + Environment.NewLine;
        // The year test sits in the ON clause of the left join. The account row is still returned
        // when no balance exists for that year, and the AB_ columns then come back NULL.
        qry = qry + " left join  (select * from account_balance ) B on A.AM_AccId = B.AB_AccId  " + Environment.NewLine;
        qry = qry + " and B.AB_Year =@Year order by A.AM_AccName  " + Environment.NewLine;
       
        MySqlCommand cmd = new MySqlCommand(qry, cn);
        cmd.Parameters.AddWithValue("@AccId", AccId);
        // Only the balance row for objCmp.CurrentYear can join, so a balance from another year is
        // never picked up.
        cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
        dr = cmd.ExecuteReader();
        // Created before the loop, so an empty result yields this default object. Null is returned
        // only on error.
        Account dt = new Account();
        while (dr.Read())
        {
          // A NULL here becomes "" through ToString, and Convert.ToInt32("") throws. The catch
          // then returns null, so these integer columns must be non-null.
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
          dt.GroupName = dr["GrpName"].ToString();
          dt.Year__AM_Year = dr["AM_Year"].ToString();
          dt.Suffix__AM_Suffix = dr["AM_Suffix"].ToString();
          dt.Prefix__AM_Prefix = dr["AM_Prefix"].ToString();
          dt.Type__AM_Type = dr["AM_Type"].ToString();

          // The reader indexer returns DBNull.Value rather than null for SQL NULL. The
          // empty-string test is what actually detects a missing value.
          if (dr["AM_WhatsappNo"] != null && dr["AM_WhatsappNo"].ToString() != "")
            dt.WhatsappNo__AM_WhatsappNo = dr["AM_WhatsappNo"].ToString();
          else
            dt.WhatsappNo__AM_WhatsappNo = "";


          // The year balance (AB_Opening) feeds Opening__AM_Opening, while the master's own
          // AM_Opening feeds Opening below. With no balance row this gives 0 and an empty sign.
          if (dr["AB_Opening"] != null && dr["AB_Opening"].ToString() != "")
            dt.Opening__AM_Opening = Convert.ToDouble(dr["AB_Opening"].ToString());
          else
            dt.Opening__AM_Opening = 0;

          if (dr["AB_OpeningSign"] != null && dr["AB_OpeningSign"].ToString() != "")
            dt.OpeningSign__AM_OpeningSign = dr["AB_OpeningSign"].ToString();
          else
            dt.OpeningSign__AM_OpeningSign = "";

          // A NULL gives "" and falls to false. Otherwise Convert.ToBoolean accepts numeric or
          // boolean column values.
          if (dr["AM_IsService"].ToString() != "" && dr["AM_IsService"] != null)
            dt.IsService__AM_IsService = Convert.ToBoolean(dr["AM_IsService"]);
          else
            dt.IsService__AM_IsService = false;
          // The master record's own opening, kept apart from the year balance above.
          if (dr["AM_Opening"] != null && dr["AM_Opening"].ToString() != "")
            dt.Opening = Convert.ToDouble(dr["AM_Opening"].ToString());
          else
            dt.Opening = 0;

          if (dr["AM_OpeningSign"] != null && dr["AM_OpeningSign"].ToString() != "")
            dt.OpeningSign = dr["AM_OpeningSign"].ToString();
          else
            dt.OpeningSign = "";
          // No else branch, so with no balance row Closing__AM_Closing keeps the value the Account
          // starts with.
          if (dr["AB_Closing"] != null && dr["AB_Closing"].ToString() != "")
            dt.Closing__AM_Closing = Convert.ToDouble(dr["AB_Closing"].ToString());

          if (dr["AB_ClosingSign"] != null && dr["AB_ClosingSign"].ToString() != "")
            dt.ClosingSign__AM_ClosingSign = dr["AB_ClosingSign"].ToString();
          else
            dt.ClosingSign__AM_ClosingSign = "";


          dt.Remarks__AM_Remarks = dr["AM_Remarks"].ToString();
          // Detail columns come from the account_detail row that matched on AD_AccId.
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
          // An empty (NULL) check flag is left unset. A longer value throws and fails the read.
          if (dr["AD_CtChk1"].ToString() != "") { dt.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(dr["AD_CtChk1"].ToString()); }
          if (dr["AD_CtChk2"].ToString() != "") { dt.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(dr["AD_CtChk2"].ToString()); }
          if (dr["AD_CtChk3"].ToString() != "") { dt.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(dr["AD_CtChk3"].ToString()); }
          if (dr["AD_CtChk4"].ToString() != "") { dt.AccDetails.CtChk4__AD_CtChk4 = Convert.ToChar(dr["AD_CtChk4"].ToString()); }
          if (dr["AD_CtChk5"].ToString() != "") { dt.AccDetails.CtChk5__AD_CtChk5 = Convert.ToChar(dr["AD_CtChk5"].ToString()); }
          dt.AccDetails.District__AD_District = dr["AD_District"].ToString();
          dt.AccDetails.TinPassword__AD_TinPassword = dr["AD_TinPassword"].ToString();
          dt.AccDetails.Address1__AD_Address1 = dr["AD_Address1"].ToString();
          dt.AccDetails.Address2__AD_Address2 = dr["AD_Address2"].ToString();
          dt.AccDetails.Address3__AD_Address3 = dr["AD_Address3"].ToString();
          dt.AccDetails.Area__AD_Area = dr["AD_Area"].ToString();
          dt.AccDetails.City__AD_City = dr["AD_City"].ToString();
          dt.AccDetails.PinCode__AD_Pin = dr["AD_Pin"].ToString();
          dt.AccDetails.State__AD_State = dr["AD_State"].ToString();
          dt.AccDetails.Phone01__AD_Phone_O1 = dr["AD_Phone_O1"].ToString();
          dt.AccDetails.Phone02__AD_Phone_O2 = dr["AD_Phone_O2"].ToString();
          dt.AccDetails.Mobile1__AD_Mobile1 = dr["AD_Mobile1"].ToString();
          dt.AccDetails.Mobile2__AD_Mobile2 = dr["AD_Mobile2"].ToString();
          dt.AccDetails.PhoneR__AD_Phone_R = dr["AD_Phone_R"].ToString();
          dt.AccDetails.Fax__AD_Fax = dr["AD_Fax"].ToString();
          dt.AccDetails.Email__AD_Email = dr["AD_Email"].ToString();
          dt.AccDetails.Website__AD_Website = dr["AD_Website"].ToString();
          dt.AccDetails.DlNo1__AD_DLNo1 = dr["AD_DLNo1"].ToString();
          dt.AccDetails.DlNo2__AD_DLNo2 = dr["AD_DLNo2"].ToString();

          dt.AccDetails.PrintingAddress__AD_PrintingAddress = dr["AD_PrintingAddress"].ToString();
          dt.AccDetails.CstNo__AD_CSTNo = dr["AD_CSTNo"].ToString();
          dt.AccDetails.SGSTNo__AD_SGSTNo = dr["AD_SGSTNo"].ToString();
          dt.AccDetails.CGSTNo__AD_CGSTNo = dr["AD_CGSTNo"].ToString();
          dt.AccDetails.IGSTNo__AD_IGSTNo = dr["AD_IGSTNo"].ToString();
          dt.AccDetails.GSTType__AD_GSTType = dr["AD_GSTType"].ToString();
          // Convert.ToBoolean on a string accepts only "True" or "False" text, ignoring case. An
          // empty string from NULL, or any other text, throws and fails the whole read.
          dt.AccDetails.IsExportIGST__AD_IsExportIGST = Convert.ToBoolean(dr["AD_IsExportIGST"].ToString());
          dt.AccDetails.TinNo__AD_TinNo = dr["AD_TinNo"].ToString();
          dt.AccDetails.PanNo__AD_PANNo = dr["AD_PANNo"].ToString();
          dt.AccDetails.AadharNo__AD_AadharNo = dr["AD_AadharNo"].ToString();
          dt.AccDetails.LicenceNo__AD_LicenceNo = dr["AD_LicenceNo"].ToString();
          dt.AccDetails.EccNo__AD_ECCNo = dr["AD_ECCNo"].ToString();
          dt.AccDetails.EsicNo__AD_ESICNo = dr["AD_ESICNo"].ToString();
          dt.AccDetails.OaNo__AD_OANo = dr["AD_OANo"].ToString();
          dt.AccDetails.RegNo__AD_RegistrationNo = dr["AD_RegistrationNo"].ToString();
          dt.AccDetails.PfNo__AD_PFNo = dr["AD_PFNo"].ToString();
          dt.AccDetails.Division__AD_Division = dr["AD_Division"].ToString();
          dt.AccDetails.Range__AD_Range = dr["AD_Range"].ToString();
          dt.AccDetails.Comm__AD_Comm = dr["AD_Comm"].ToString();
          dt.AccDetails.Extra1__AD_ExtraNo1 = dr["AD_ExtraNo1"].ToString();
          dt.AccDetails.Extra2__AD_ExtraNo2 = dr["AD_ExtraNo2"].ToString();

          // Always non-null here, since the inner join on AD_AgentId1 had to match.
          dt.AccDetails.AgentId1__AD_AgentId1 = Convert.ToInt32(dr["AD_AgentId1"].ToString());
          // SubAgent is the aliased name of the account whose id is AD_AgentId1.
          dt.AccDetails.AgentName1 = dr["SubAgent"].ToString();
          // Unlike AgentId1, these ids are not covered by any join, so a NULL throws.
          dt.AccDetails.AgentId2__AD_AgentId2 = Convert.ToInt32(dr["AD_AgentId2"].ToString());
          dt.AccDetails.HasteId__AD_HasteId = Convert.ToInt32(dr["AD_HasteId"].ToString());
          dt.AccDetails.PartyId__AD_PartyId = Convert.ToInt32(dr["AD_PartyId"].ToString());
          dt.AccDetails.TransportId__AD_TransportId = Convert.ToInt32(dr["AD_TransportId"].ToString());
          dt.AccDetails.MainParty__AD_MainParty = dr["AD_MainParty"].ToString();
          dt.AccDetails.ShowAll__AD_ShowInAll = dr["AD_ShowInAll"].ToString();

          dt.AccDetails.Transport__AD_Transport = dr["AD_Transport"].ToString();
          dt.AccDetails.DbcPerc__AD_DBCPerc = dr["AD_DBCPerc"].ToString();
          dt.AccDetails.QtyDisc__AD_QtyDisc = dr["AD_QtyDisc"].ToString();
          // Must be a non-null integer here, whereas ReadAccountOnChangeAccount defaults an empty
          // value to 0.
          dt.AccDetails.creditDays__AD_CreditDays = Convert.ToInt32(dr["AD_CreditDays"].ToString());

          // From here on, guarded numeric and flag fields have no else branch, so an empty column
          // leaves the property at its initial value.
          if (dr["AD_CreditLimit"] != null && dr["AD_CreditLimit"].ToString() != "")
            dt.AccDetails.Limit__AD_CreditLimit = Convert.ToDouble(dr["AD_CreditLimit"].ToString());
          
          if (dr["AD_Discount"] != null && dr["AD_Discount"].ToString() != "")
            dt.AccDetails.Discount__AD_Discount = Convert.ToDouble(dr["AD_Discount"].ToString());

          if (dr["TransportName"] != null && dr["TransportName"].ToString() != "")
            dt.AccDetails.TransportName = dr["TransportName"].ToString();
          
          dt.AccDetails.CashCredit__AD_CashCredit = dr["AD_CashCredit"].ToString();

          // char.Parse requires exactly one character, so a longer value throws and fails the
          // read.
          if (dr["AD_TDSFlag"] != null && dr["AD_TDSFlag"].ToString() != "")
            dt.AccDetails.TDSFlag__AD_TDSFlag = char.Parse(dr["AD_TDSFlag"].ToString());
          
          if (dr["AD_TDSPer"] != null && dr["AD_TDSPer"].ToString() != "")
            dt.AccDetails.TDSPer__AD_TDSPer = double.Parse(dr["AD_TDSPer"].ToString());

          if (dr["AD_TCSFlag"] != null && dr["AD_TCSFlag"].ToString() != "")
            dt.AccDetails.TCSFlag__AD_TCSFlag = char.Parse(dr["AD_TCSFlag"].ToString());

          if (dr["AD_TCSPer"] != null && dr["AD_TCSPer"].ToString() != "")
            dt.AccDetails.TCSPer__AD_TCSPer = double.Parse(dr["AD_TCSPer"].ToString());

          if (dr["AD_UsedInVat"] != null && dr["AD_UsedInVat"].ToString() != "")
            dt.AccDetails.UsedInVat__AD_UsedInVat = char.Parse(dr["AD_UsedInVat"].ToString());

          // For example, an AD_TaxTypeId of 3 sets the property to 3, while NULL leaves it
          // unchanged.
          if (dr["AD_TaxTypeId"] != null && dr["AD_TaxTypeId"].ToString() != "")
            dt.AccDetails.TaxTypeId__AD_TaxTypeId = int.Parse(dr["AD_TaxTypeId"].ToString());

          if (dr["AD_InvTypeId"] != null && dr["AD_InvTypeId"].ToString() != "")
            dt.AccDetails.InvTypeId__AD_InvTypeId=int.Parse(dr["AD_InvTypeId"].ToString());

          if (dr["AD_TaxPer"] != null && dr["AD_TaxPer"].ToString() != "")
            dt.AccDetails.TaxPer__AD_TaxPer = double.Parse(dr["AD_TaxPer"].ToString());

          if (dr["AD_TaxForm"] != null && dr["AD_TaxForm"].ToString() != "")
            dt.AccDetails.TaxForm__AD_TaxForm = dr["AD_TaxForm"].ToString();

          if (dr["AD_VatType"] != null && dr["AD_VatType"].ToString() != "")
            dt.AccDetails.VatType__AD_VatType = dr["AD_VatType"].ToString();

          if (dr["AD_Tax1AccId"] != null && dr["AD_Tax1AccId"].ToString() != "")
            dt.AccDetails.Tax1AccId__AD_Tax1AccId = int.Parse(dr["AD_Tax1AccId"].ToString());

          if (dr["AD_TaxFormDesc"] != null && dr["AD_TaxFormDesc"].ToString() != "")
            dt.AccDetails.TaxFormDesc__AD_TaxFormDesc = dr["AD_TaxFormDesc"].ToString();
          dt.AccDetails.PrintingAddress__AD_PrintingAddress = dr["AD_PrintingAddress"].ToString();
          dt.AccDetails.BlackCustFlag__AD_BlackCustFlag = dr["AD_BlackCustFlag"].ToString();
          dt.AccDetails.CommType__AD_CommType = dr["AD_CommType"].ToString();
          // Not guarded, so a NULL commission rate throws and the method returns null.
          dt.AccDetails.CommRate__AD_CommRate = double.Parse(dr["AD_CommRate"].ToString());
          dt.AccDetails.DeliveryAt__AD_DeliveryAt = dr["AD_DeliveryAt"].ToString();
          dt.AccDetails.Remarks__AD_Remarks = dr["AD_Remarks"].ToString();
          dt.AccDetails.CINNo__AD_CINNo = dr["AD_CINNo"].ToString();
          dt.AccDetails.BankName__AD_BankName = dr["AD_BankName"].ToString();
          dt.AccDetails.BranchName__AD_BranchName = dr["AD_BranchName"].ToString();
          dt.AccDetails.IFCSCode__AD_IFCSCode = dr["AD_IFCSCode"].ToString();
          dt.AccDetails.GState__AD_GState = dr["AD_GState"].ToString();
          dt.AccDetails.GStateCode__AD_GStateCode = dr["AD_GStateCode"].ToString();

          // A new referenceM is built on every row from the same objCmp and oGlobal. It is given
          // the account id parsed a few lines above.
          ABM6_reference.referenceM id = new ABM6_reference.referenceM(objCmp, oGlobal);
          dt.Openingreferences = id.ReadCustomerRef(dt.Id__AM_AccId);
          // dt is passed by ref, so ReadPersonDetail can update or replace the object that is
          // finally returned.
          ReadPersonDetail(ref dt);
        }
        // The reader is closed here on the success path; when an exception is thrown, the catch
        // block closes it before returning.
        dr.Close();
        return dt;
      }

      catch (Exception ex)
      {
        // Checks for null because the exception may occur before ExecuteReader assigns dr.
        if (dr != null && !dr.IsClosed) dr.Close();
        // For example, a failure here gives "Err ~ AccountDL ~  ReadAccountNew()  :   " followed
        // by the message and source, with the runtime class name first.
        LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        // The message box blocks until it is dismissed, so the log entry is written only
        // afterwards.
        MessageBox.Show(LogMessage);
        oGlobal.objLog.WriteExceptionLog(LogMessage);
        // Callers must treat null as failure, separate from an empty Account returned when nothing
        // matched.
        return null;
      }
    }

    /// <summary>
    /// Reads only the detail fields needed when the selected account changes. It uses no year
    /// parameter and no balance data. The inner join on AD_AgentId1 means a detail row whose agent
    /// id matches no account returns a default Account. Most string fields are set to "" when
    /// empty, credit days default to 0 and the TCS flag defaults to 'N'.
    /// </summary>
    public Account ReadAccountOnChangeAccount(long AccId)
    {
      MySqlDataReader dr = null;
      try
      {
        cn = objCmp.ConnectForReader(1);
        string qry = "";
        qry = qry + "  select AD.AD_AgentId1,AM2.AM_AccName AgentName,AD.AD_CtPerson1,AD.AD_Comm,AD.AD_CSTNo,AD.AD_City,AD.AD_Transport,   " + Environment.NewLine;
        qry = qry + "    AD.AD_CtMob1,AD.AD_GStateCode,AD_TCSPer,AD_CreditDays,AD_TCSFlag    " + Environment.NewLine;
        qry = qry + " from  account_detail AD ,account_master AM2     " + Environment.NewLine;
        qry = qry + " where AM2.AM_AccId = AD.AD_AgentId1   " + Environment.NewLine;
        qry = qry + " and   AD.AD_AccId=@AccId   " + Environment.NewLine;

        MySqlCommand cmd = new MySqlCommand(qry, cn);
        cmd.Parameters.AddWithValue("@AccId", AccId);
        // Only @AccId is bound. The query has no other parameters.
        dr = cmd.ExecuteReader();

                Account dt = new Account();
        while (dr.Read())
        {
          // Safe to parse without a guard, because the join guarantees a matching agent id.
          dt.AccDetails.AgentId1__AD_AgentId1 = Convert.ToInt32(dr["AD_AgentId1"].ToString());
          dt.AccDetails.AgentName1 = dr["AgentName"].ToString();
          dt.AccDetails.ContactPerson1__AD_CtPerson1 = dr["AD_CtPerson1"].ToString();
          // Unguarded, but ToString turns a NULL into "", giving the same result as the guarded
          // fields below.
          dt.AccDetails.City__AD_City = dr["AD_City"].ToString();
          dt.AccDetails.Transport__AD_Transport = dr["AD_Transport"].ToString();

          if (dr["AD_Comm"] != null && dr["AD_Comm"].ToString() != "")
            dt.AccDetails.Comm__AD_Comm = dr["AD_Comm"].ToString();
          else
            dt.AccDetails.Comm__AD_Comm = "";

          // An empty value becomes 0 here, where ReadAccountNew would throw on the same input.
          if (dr["AD_CreditDays"] != null && dr["AD_CreditDays"].ToString() != "")
            dt.AccDetails.creditDays__AD_CreditDays =int.Parse( dr["AD_CreditDays"].ToString());
          else
            dt.AccDetails.creditDays__AD_CreditDays = 0;

          if (dr["AD_CSTNo"] != null && dr["AD_CSTNo"].ToString() != "")
            dt.AccDetails.CstNo__AD_CSTNo = dr["AD_CSTNo"].ToString();
          else
            dt.AccDetails.CstNo__AD_CSTNo = "";

          if (dr["AD_CtMob1"] != null && dr["AD_CtMob1"].ToString() != "")
            dt.AccDetails.CtMob1__AD_CtMob1 = dr["AD_CtMob1"].ToString();
          else
            dt.AccDetails.CtMob1__AD_CtMob1 = "";

          if (dr["AD_GStateCode"] != null && dr["AD_GStateCode"].ToString() != "")
            dt.AccDetails.GStateCode__AD_GStateCode = dr["AD_GStateCode"].ToString();
          else
            dt.AccDetails.GStateCode__AD_GStateCode = "";

          // No else, so an empty percentage keeps the Account's initial value while the flag below
          // gets an explicit default.
          if (dr["AD_TCSPer"] != null && dr["AD_TCSPer"].ToString() != "")
            dt.AccDetails.TCSPer__AD_TCSPer = Convert.ToDouble(dr["AD_TCSPer"].ToString());
          
          // A one-character flag is stored as is. An empty value gives 'N', and a longer value
          // throws.
          if (dr["AD_TCSFlag"] != null && dr["AD_TCSFlag"].ToString() != "")
            dt.AccDetails.TCSFlag__AD_TCSFlag = Convert.ToChar(dr["AD_TCSFlag"].ToString());
          else
            dt.AccDetails.TCSFlag__AD_TCSFlag = 'N';
        }
        // Closed on the success path. The catch below handles closing when a row fails to convert.
        dr.Close();
        return dt;
      }

      catch (Exception ex)
      {
        // Same cleanup, message, log and null return as in ReadAccountNew.
        if (dr != null && !dr.IsClosed) dr.Close();
        LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        MessageBox.Show(LogMessage);
        oGlobal.objLog.WriteExceptionLog(LogMessage);
        return null;
      }
    }
  }
}
