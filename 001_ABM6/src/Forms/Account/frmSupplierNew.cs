/*
 * Converts account rows from a DataTable into AccountList objects and posts them to a server as
 * JSON, in batches whose size is read from the company INI file. Each row supplies both the master
 * (AM_) and detail (AD_) fields, and the account's balance rows are read from the database by
 * account id and attached to it. Batches are posted in order, and only the first carries
 * deleteflag=T in its URL. Any exception stops the upload, shows its message and returns 0;
 * otherwise the method returns 1.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Web.Script.Serialization;
using System.Collections.Generic;

using ClassLibrary1;
using SyncModels;

namespace ABM_6.Forms.Account
{
    public partial class frmSupplierNew : Form
    {
        /// <summary>
        /// Expects dt to hold one joined row per account, with every AM_ and AD_ column named
        /// below; a missing column makes the DataRow indexer throw, and the catch turns that into a
        /// return of 0. URL is the base address for every post and must already contain a query
        /// string, because the delete flag is appended with "&amp;". Batches posted before a
        /// failure stay posted, since nothing is undone in the catch.
        /// </summary>
        public int insertaccountDataToServer(DataTable dt, string URL)
        {
            try
            {
                // Batch size comes from the Common section, key breacknumber, and falls back to
                // 100. A non-numeric value makes int.Parse throw. A value of 0 makes the modulus
                // below throw DivideByZeroException. Both cases end in the catch.
                int urlbreackup = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "breacknumber", "100"));

                int ttlcnt = 1;
                // Rounds the row count up to whole batches. With 250 rows and a size of 100, 250 %
                // 100 = 50 > 0, so ttlcnt = 2 + 1 = 3. With 200 rows the remainder is 0 and ttlcnt
                // = 2. An empty table gives 0, so the loop never runs and nothing is posted.
                if (dt.Rows.Count % urlbreackup > 0)
                {
                    ttlcnt = (dt.Rows.Count / urlbreackup) + 1;
                }
                else
                {
                    ttlcnt = dt.Rows.Count / urlbreackup;
                }
                // The original address is kept apart because URL is reassigned in each batch.
                // Building from baseURL stops the deleteflag parameter from piling up across
                // batches.
                string baseURL = URL;
                for (int b = 0; b < ttlcnt; b++)
                {
                    string json1 = "json1=[";
                    // rlkp is the exclusive end index of this batch and is clamped for the last,
                    // shorter batch. With 250 rows, batch b = 2 starts at 200 and rlkp = 300 is
                    // cut to 250, so rows 200 to 249 are sent.
                    int rlkp = ((urlbreackup) * (b + 1));
                    if (rlkp > dt.Rows.Count)
                    {
                        rlkp = dt.Rows.Count;
                    }

                    // A fresh list for each batch means each post carries only its own slice of
                    // rows.
                    List<AccountList> aa = new List<AccountList>();
                    for (int i = ((b) * urlbreackup); i < rlkp; i++)
                    {
                        json1 += "{";
                        AccountList a = new AccountList();
                        // Required numeric columns such as AM_AccId, AM_GrpNo, AM_SubGrpNo,
                        // AM_Level, AM_MacId, AM_RecId, AM_UserId, AD_AccId and AD_UserId are
                        // parsed without a guard. A DBNull value turns into "" through ToString,
                        // so long.Parse throws and the whole upload stops with a return of 0.
                        a.accountmaster.AM_AccId = long.Parse(dt.Rows[i]["AM_AccId"].ToString());

                        a.accountmaster.AM_AccName = dt.Rows[i]["AM_AccName"].ToString();
                        a.accountmaster.AM_AccAlias = dt.Rows[i]["AM_AccAlias"].ToString();
                        a.accountmaster.AM_AccCode = dt.Rows[i]["AM_AccCode"].ToString();
                        a.accountmaster.AM_AccType = dt.Rows[i]["AM_AccType"].ToString();
                        a.accountmaster.AM_AccType = dt.Rows[i]["AM_AccType"].ToString();

                        a.accountmaster.AM_CustType = dt.Rows[i]["AM_CustType"].ToString();
                        a.accountmaster.AM_Flag = dt.Rows[i]["AM_Flag"].ToString();
                        a.accountmaster.AM_GrpNo = long.Parse(dt.Rows[i]["AM_GrpNo"].ToString());
                        a.accountmaster.AM_SubGrpNo = long.Parse(dt.Rows[i]["AM_SubGrpNo"].ToString());
                        a.accountmaster.AM_Level = long.Parse(dt.Rows[i]["AM_Level"].ToString());
                        a.accountmaster.AM_Year = dt.Rows[i]["AM_Year"].ToString();
                        // Optional columns follow this pattern. DBNull.Value is not null, so the
                        // empty-string test is the part that skips a missing value, and the
                        // property keeps its default. decimal.Parse and DateTime.Parse here use
                        // the current culture, so the text must match that culture's number and
                        // date formats.
                        if (dt.Rows[i]["AM_Opening"] != null && dt.Rows[i]["AM_Opening"].ToString() != "")
                            a.accountmaster.AM_Opening = decimal.Parse(dt.Rows[i]["AM_Opening"].ToString());
                        if (dt.Rows[i]["AM_Closing"] != null && dt.Rows[i]["AM_Closing"].ToString() != "")
                            a.accountmaster.AM_Closing = decimal.Parse(dt.Rows[i]["AM_Closing"].ToString());
                        a.accountmaster.AM_OpeningSign = dt.Rows[i]["AM_OpeningSign"].ToString();
                        a.accountmaster.AM_ClosingSign = dt.Rows[i]["AM_ClosingSign"].ToString();

                        a.accountmaster.AM_Remarks = dt.Rows[i]["AM_Remarks"].ToString();
                        a.accountmaster.AM_Prefix = dt.Rows[i]["AM_Prefix"].ToString();
                        a.accountmaster.AM_Suffix = dt.Rows[i]["AM_Suffix"].ToString();
                        a.accountmaster.AM_OpeningFlag = dt.Rows[i]["AM_OpeningFlag"].ToString();
                        a.accountmaster.AM_DeleteFlag = dt.Rows[i]["AM_DeleteFlag"].ToString();

                        if (dt.Rows[i]["AM_EntryDate"] != null && dt.Rows[i]["AM_EntryDate"].ToString() != "")
                            a.accountmaster.AM_EntryDate = DateTime.Parse(dt.Rows[i]["AM_EntryDate"].ToString());
                        if (dt.Rows[i]["AM_ModifiedDate"] != null && dt.Rows[i]["AM_ModifiedDate"].ToString() != "")
                            a.accountmaster.AM_ModifiedDate = DateTime.Parse(dt.Rows[i]["AM_ModifiedDate"].ToString());
                        a.accountmaster.AM_MacId = long.Parse(dt.Rows[i]["AM_MacId"].ToString());
                        a.accountmaster.AM_RecId = long.Parse(dt.Rows[i]["AM_RecId"].ToString());
                        a.accountmaster.AM_UserId = long.Parse(dt.Rows[i]["AM_UserId"].ToString());
                        a.accountmaster.AM_SubType = dt.Rows[i]["AM_SubType"].ToString();

                        a.accountmaster.AM_Suffix = dt.Rows[i]["AM_Suffix"].ToString();
                        if (dt.Rows[i]["AM_ModifiedDate"] != null && dt.Rows[i]["AM_UpOpening"].ToString() != "")
                            a.accountmaster.AM_UpOpening = dt.Rows[i]["AM_UpOpening"].ToString();

                        // Detail fields come from the same row as the master fields, so dt must be
                        // a join of both tables and not two separate tables.
                        a.accountdetails.AD_AccId = long.Parse(dt.Rows[i]["AD_AccId"].ToString());
                        a.accountdetails.AD_UserId = long.Parse(dt.Rows[i]["AD_UserId"].ToString());

                        a.accountdetails.AD_Brand = dt.Rows[i]["AD_Brand"].ToString();
                        a.accountdetails.AD_CtPerson1 = dt.Rows[i]["AD_CtPerson1"].ToString();
                        a.accountdetails.AD_CtPerson2 = dt.Rows[i]["AD_CtPerson2"].ToString();
                        a.accountdetails.AD_CtPerson3 = dt.Rows[i]["AD_CtPerson3"].ToString();
                        a.accountdetails.AD_CtPerson4 = dt.Rows[i]["AD_CtPerson4"].ToString();
                        a.accountdetails.AD_CtPerson5 = dt.Rows[i]["AD_CtPerson5"].ToString();

                        a.accountdetails.AD_Address1 = dt.Rows[i]["AD_Address1"].ToString();
                        a.accountdetails.AD_Address2 = dt.Rows[i]["AD_Address2"].ToString();
                        a.accountdetails.AD_Address3 = dt.Rows[i]["AD_Address3"].ToString();
                        a.accountdetails.AD_Area = dt.Rows[i]["AD_Area"].ToString();
                        a.accountdetails.AD_City = dt.Rows[i]["AD_City"].ToString();
                        a.accountdetails.AD_Pin = dt.Rows[i]["AD_Pin"].ToString();
                        a.accountdetails.AD_State = dt.Rows[i]["AD_State"].ToString();
                        a.accountdetails.AD_Country = dt.Rows[i]["AD_Country"].ToString();

                        a.accountdetails.AD_Phone_O1 = dt.Rows[i]["AD_Phone_O1"].ToString();
                        a.accountdetails.AD_Phone_O2 = dt.Rows[i]["AD_Phone_O2"].ToString();
                        a.accountdetails.AD_Phone_R = dt.Rows[i]["AD_Phone_R"].ToString();
                        a.accountdetails.AD_Fax = dt.Rows[i]["AD_Fax"].ToString();
                        a.accountdetails.AD_Mobile1 = dt.Rows[i]["AD_Mobile1"].ToString();
                        a.accountdetails.AD_Mobile2 = dt.Rows[i]["AD_Mobile2"].ToString();

                        a.accountdetails.AD_Email = dt.Rows[i]["AD_Email"].ToString();
                        a.accountdetails.AD_Website = dt.Rows[i]["AD_Website"].ToString();
                        a.accountdetails.AD_DLNo1 = dt.Rows[i]["AD_DLNo1"].ToString();
                        a.accountdetails.AD_DLNo2 = dt.Rows[i]["AD_DLNo2"].ToString();
                        a.accountdetails.AD_CSTNo = dt.Rows[i]["AD_CSTNo"].ToString();
                        a.accountdetails.AD_TinNo = dt.Rows[i]["AD_TinNo"].ToString();
                        a.accountdetails.AD_PANNo = dt.Rows[i]["AD_PANNo"].ToString();
                        a.accountdetails.AD_AadharNo = dt.Rows[i]["AD_AadharNo"].ToString();
                        a.accountdetails.AD_LicenceNo = dt.Rows[i]["AD_LicenceNo"].ToString();
                        a.accountdetails.AD_Website = dt.Rows[i]["AD_Website"].ToString();

                        if (dt.Rows[i]["AD_Licencedate"] != null && dt.Rows[i]["AD_Licencedate"].ToString() != "")
                            a.accountdetails.AD_Licencedate = DateTime.Parse(dt.Rows[i]["AD_Licencedate"].ToString());

                        a.accountdetails.AD_ECCNo = dt.Rows[i]["AD_ECCNo"].ToString();
                        a.accountdetails.AD_ESICNo = dt.Rows[i]["AD_ESICNo"].ToString();
                        a.accountdetails.AD_OANo = dt.Rows[i]["AD_OANo"].ToString();
                        a.accountdetails.AD_RegistrationNo = dt.Rows[i]["AD_RegistrationNo"].ToString();
                        a.accountdetails.AD_PFNo = dt.Rows[i]["AD_PFNo"].ToString();

                        // Tax type, invoice type and tax rate are optional and use the same guard:
                        // a blank cell leaves the default and anything else must parse.
                        if (dt.Rows[i]["AD_TaxTypeId"] != null && dt.Rows[i]["AD_TaxTypeId"].ToString() != "")
                            a.accountdetails.AD_TaxTypeId = long.Parse(dt.Rows[i]["AD_TaxTypeId"].ToString());
                        if (dt.Rows[i]["AD_InvTypeId"] != null && dt.Rows[i]["AD_InvTypeId"].ToString() != "")
                            a.accountdetails.AD_InvTypeId = long.Parse(dt.Rows[i]["AD_InvTypeId"].ToString());
                        if (dt.Rows[i]["AD_TaxPer"] != null && dt.Rows[i]["AD_TaxPer"].ToString() != "")
                            a.accountdetails.AD_TaxPer = decimal.Parse(dt.Rows[i]["AD_TaxPer"].ToString());

                        a.accountdetails.AD_TaxForm = dt.Rows[i]["AD_TaxForm"].ToString();
                        a.accountdetails.AD_TaxFormDesc = dt.Rows[i]["AD_TaxFormDesc"].ToString();
                        a.accountdetails.AD_VatType = dt.Rows[i]["AD_VatType"].ToString();

                        if (dt.Rows[i]["AD_UsedInVat"] != null && dt.Rows[i]["AD_UsedInVat"].ToString() != "")
                            a.accountdetails.AD_UsedInVat = dt.Rows[i]["AD_UsedInVat"].ToString();
                        // The TDS and TCS rates and flags, like the tax account id, are set only
                        // when the cell is non-empty. A blank flag is not turned into any fixed
                        // value here.
                        if (dt.Rows[i]["AD_Tax1AccId"] != null && dt.Rows[i]["AD_Tax1AccId"].ToString() != "")
                            a.accountdetails.AD_Tax1AccId = long.Parse(dt.Rows[i]["AD_Tax1AccId"].ToString());
                        if (dt.Rows[i]["AD_TDSPer"] != null && dt.Rows[i]["AD_TDSPer"].ToString() != "")
                            a.accountdetails.AD_TDSPer = decimal.Parse(dt.Rows[i]["AD_TDSPer"].ToString());
                        if (dt.Rows[i]["AD_TDSFlag"] != null && dt.Rows[i]["AD_TDSFlag"].ToString() != "")
                            a.accountdetails.AD_TDSFlag = dt.Rows[i]["AD_TDSFlag"].ToString();
                        if (dt.Rows[i]["AD_TCSPer"] != null && dt.Rows[i]["AD_TCSPer"].ToString() != "")
                            a.accountdetails.AD_TCSPer = decimal.Parse(dt.Rows[i]["AD_TCSPer"].ToString());
                        if (dt.Rows[i]["AD_TCSFlag"] != null && dt.Rows[i]["AD_TCSFlag"].ToString() != "")
                            a.accountdetails.AD_TCSFlag = dt.Rows[i]["AD_TCSFlag"].ToString();

                        a.accountdetails.AD_MainParty = dt.Rows[i]["AD_MainParty"].ToString();
                        a.accountdetails.AD_Transport = dt.Rows[i]["AD_Transport"].ToString();
                        // Agent, haste, party and transport ids are optional references. A blank
                        // cell leaves each id at its default instead of failing the row.
                        if (dt.Rows[i]["AD_AgentId1"] != null && dt.Rows[i]["AD_AgentId1"].ToString() != "")
                            a.accountdetails.AD_AgentId1 = long.Parse(dt.Rows[i]["AD_AgentId1"].ToString());
                        if (dt.Rows[i]["AD_AgentId2"] != null && dt.Rows[i]["AD_AgentId2"].ToString() != "")
                            a.accountdetails.AD_AgentId2 = long.Parse(dt.Rows[i]["AD_AgentId2"].ToString());
                        if (dt.Rows[i]["AD_HasteId"] != null && dt.Rows[i]["AD_HasteId"].ToString() != "")
                            a.accountdetails.AD_HasteId = long.Parse(dt.Rows[i]["AD_HasteId"].ToString());
                        if (dt.Rows[i]["AD_PartyId"] != null && dt.Rows[i]["AD_PartyId"].ToString() != "")
                            a.accountdetails.AD_PartyId = long.Parse(dt.Rows[i]["AD_PartyId"].ToString());
                        if (dt.Rows[i]["AD_TransportId"] != null && dt.Rows[i]["AD_TransportId"].ToString() != "")
                            a.accountdetails.AD_TransportId = long.Parse(dt.Rows[i]["AD_TransportId"].ToString());
                        if (dt.Rows[i]["AD_ShowInAll"] != null && dt.Rows[i]["AD_ShowInAll"].ToString() != "")
                            a.accountdetails.AD_ShowInAll = dt.Rows[i]["AD_ShowInAll"].ToString();


                        // Credit and discount figures use the same pattern: a blank cell skips the
                        // field, and a non-blank value must parse as a decimal.
                        if (dt.Rows[i]["AD_CreditLimit"] != null && dt.Rows[i]["AD_CreditLimit"].ToString() != "")
                            a.accountdetails.AD_CreditLimit = decimal.Parse(dt.Rows[i]["AD_CreditLimit"].ToString());
                        if (dt.Rows[i]["AD_Discount"] != null && dt.Rows[i]["AD_Discount"].ToString() != "")
                            a.accountdetails.AD_Discount = decimal.Parse(dt.Rows[i]["AD_Discount"].ToString());
                        if (dt.Rows[i]["AD_Discount2"] != null && dt.Rows[i]["AD_Discount2"].ToString() != "")
                            a.accountdetails.AD_Discount2 = decimal.Parse(dt.Rows[i]["AD_Discount2"].ToString());
                        if (dt.Rows[i]["AD_RDRate"] != null && dt.Rows[i]["AD_RDRate"].ToString() != "")
                            a.accountdetails.AD_RDRate = decimal.Parse(dt.Rows[i]["AD_RDRate"].ToString());
                        if (dt.Rows[i]["AD_CommRate"] != null && dt.Rows[i]["AD_CommRate"].ToString() != "")
                            a.accountdetails.AD_CommRate = decimal.Parse(dt.Rows[i]["AD_CommRate"].ToString());
                        // This guard and the next one trim before testing, so a cell holding only
                        // spaces is skipped. The other optional guards compare the untrimmed text,
                        // so spaces there are passed on to Parse.
                        if (dt.Rows[i]["AD_QtyDisc"] != null && dt.Rows[i]["AD_QtyDisc"].ToString().Trim() != "")
                            a.accountdetails.AD_QtyDisc = decimal.Parse(dt.Rows[i]["AD_QtyDisc"].ToString());
                        if (dt.Rows[i]["AD_CreditDays"] != null && dt.Rows[i]["AD_CreditDays"].ToString().Trim() != "")
                            a.accountdetails.AD_CreditDays = int.Parse(dt.Rows[i]["AD_CreditDays"].ToString());
                        if (dt.Rows[i]["AD_APPDays"] != null && dt.Rows[i]["AD_APPDays"].ToString() != "")
                            a.accountdetails.AD_APPDays = int.Parse(dt.Rows[i]["AD_APPDays"].ToString());
                        if (dt.Rows[i]["AD_Comm"] != null && dt.Rows[i]["AD_Comm"].ToString() != "")
                            a.accountdetails.AD_Comm = dt.Rows[i]["AD_Comm"].ToString();

                        a.accountdetails.AD_CommType = dt.Rows[i]["AD_CommType"].ToString();
                        a.accountdetails.AD_BlackCustFlag = dt.Rows[i]["AD_BlackCustFlag"].ToString();
                        a.accountdetails.AD_CINNo = dt.Rows[i]["AD_CINNo"].ToString();
                        a.accountdetails.AD_DeliveryAt = dt.Rows[i]["AD_DeliveryAt"].ToString();
                        a.accountdetails.AD_DeleteFlag = dt.Rows[i]["AD_DeleteFlag"].ToString();
                        a.accountdetails.AD_Remarks = dt.Rows[i]["AD_Remarks"].ToString();
                        a.accountdetails.AD_CGSTNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                        a.accountdetails.AD_IGSTNo = dt.Rows[i]["AD_IGSTNo"].ToString();
                        a.accountdetails.AD_SGSTNo = dt.Rows[i]["AD_SGSTNo"].ToString();
                        a.accountdetails.AD_GState = dt.Rows[i]["AD_GState"].ToString();
                        a.accountdetails.AD_GStateCode = dt.Rows[i]["AD_GStateCode"].ToString();
                        a.accountdetails.AD_GSTType = dt.Rows[i]["AD_GSTType"].ToString();

                        // The licence expiry date follows the same optional-date rule as the other
                        // dates: blank is skipped and text is parsed with the current culture.
                        if (dt.Rows[i]["AD_LicenceExpdate"] != null && dt.Rows[i]["AD_LicenceExpdate"].ToString() != "")
                            a.accountdetails.AD_LicenceExpdate = DateTime.Parse(dt.Rows[i]["AD_LicenceExpdate"].ToString());

                        a.accountdetails.AD_ReferenceName = dt.Rows[i]["AD_ReferenceName"].ToString();
                        a.accountdetails.AD_ReferenceNo = dt.Rows[i]["AD_ReferenceNo"].ToString();
                        a.accountdetails.AD_ReputedPersonName = dt.Rows[i]["AD_ReputedPersonName"].ToString();
                        a.accountdetails.AD_ReputedPersonNo = dt.Rows[i]["AD_ReputedPersonNo"].ToString();
                        a.accountdetails.AD_Chithiday = dt.Rows[i]["AD_Chithiday"].ToString();
                        a.accountdetails.AD_FromTime = dt.Rows[i]["AD_FromTime"].ToString();
                        a.accountdetails.AD_ToTime = dt.Rows[i]["AD_ToTime"].ToString();
                        a.accountdetails.AD_LoginId = dt.Rows[i]["AD_LoginId"].ToString();
                        a.accountdetails.AD_LoginPassword = dt.Rows[i]["AD_LoginPassword"].ToString();
                        a.accountdetails.AD_ItemRateType = dt.Rows[i]["AD_ItemRateType"].ToString();

                        a.accountdetails.AD_CIR = dt.Rows[i]["AD_CIR"].ToString();
                        // The birth date is optional, and POD charges below follow the same rule.
                        if (dt.Rows[i]["AD_Birthdate"] != null && dt.Rows[i]["AD_Birthdate"].ToString() != "")
                            a.accountdetails.AD_Birthdate = DateTime.Parse(dt.Rows[i]["AD_Birthdate"].ToString());

                        if (dt.Rows[i]["AD_PODCharges"] != null && dt.Rows[i]["AD_PODCharges"].ToString() != "")
                            a.accountdetails.AD_PODCharges = decimal.Parse(dt.Rows[i]["AD_PODCharges"].ToString());

                        a.accountdetails.AD_ExtraNo1 = dt.Rows[i]["AD_ExtraNo1"].ToString();
                        a.accountdetails.AD_ExtraNo2 = dt.Rows[i]["AD_ExtraNo2"].ToString();

                        // Runs one database read for each account row, keyed by the AM_AccId
                        // parsed above, so that parse must come first. A batch of 100 rows means
                        // 100 balance queries before the batch is posted.
                        DataTable accountbalance = Program.ObjAccountDL.ReadAccountBalanceByAccountId(a.accountmaster.AM_AccId);
                        for (int ar = 0; ar < accountbalance.Rows.Count; ar++)
                        {
                            AccountList.Accountbalance ai = new AccountList.Accountbalance();
                            // Every balance field here is parsed without a guard. A blank id, year
                            // or amount in any balance row throws and aborts the whole upload.
                            ai.AB_Id = long.Parse(accountbalance.Rows[ar]["AB_Id"].ToString());
                            ai.AB_Year1 = long.Parse(accountbalance.Rows[ar]["AB_Year1"].ToString());
                            ai.AB_Year2 = long.Parse(accountbalance.Rows[ar]["AB_Year2"].ToString());
                            ai.AB_AccId = long.Parse(accountbalance.Rows[ar]["AB_AccId"].ToString());
                            ai.AB_Year = accountbalance.Rows[ar]["AB_Year"].ToString();
                            ai.AB_OpeningSign = accountbalance.Rows[ar]["AB_OpeningSign"].ToString();
                            ai.AB_ClosingSign = accountbalance.Rows[ar]["AB_ClosingSign"].ToString();
                            ai.AB_Opening = decimal.Parse(accountbalance.Rows[ar]["AB_Opening"].ToString());
                            ai.AB_Closing = decimal.Parse(accountbalance.Rows[ar]["AB_Closing"].ToString());
                            // The delete flag on a balance is set only when the balance table has an
                            // AB_DeleteFlag column. Otherwise the flag keeps its default value.
                            if (accountbalance.Columns.Contains("AB_DeleteFlag"))
                            {
                                // Only the exact text "T" gives true. Any other non-empty value,
                                // such as "F" or lowercase "t", gives false.
                                if (accountbalance.Rows[ar]["AB_DeleteFlag"] != null && accountbalance.Rows[ar]["AB_DeleteFlag"].ToString() != "")
                                    ai.AB_DeleteFlag = accountbalance.Rows[ar]["AB_DeleteFlag"].ToString() == "T";
                            }
                            // Balances are appended to the account's own list, so an account with
                            // several years of balances carries one entry per balance row.
                            a.accountbalance.Add(ai);
                        }
                        // The finished account joins the current batch only after all its balances
                        // are read, so a failure partway through a row adds nothing for that row.
                        aa.Add(a);
                    }

                    // The serializer turns the whole batch list into one JSON array.
                    // JavaScriptSerializer writes DateTime values in its own "\/Date(ms)\/" form
                    // and throws if the output exceeds MaxJsonLength, which a large batch size can
                    // reach.
                    JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
                    string json = jsonSerializer.Serialize(aa);

                    // The first batch of each call gets deleteflag=T and every later batch gets F.
                    // Because of this, batch order matters, and splitting one upload across
                    // several calls would send T again with each call's first batch.
                    if (b == 0)
                        URL = baseURL + "&deleteflag=T";
                    else
                        URL = baseURL + "&deleteflag=F";
                    // Posts the JSON for this batch to the URL built above. The next batch starts
                    // only after this call returns, and an exception thrown here goes to the catch
                    // after the earlier batches have already been sent.
                    string result2 = Program.ObjInvoiceDL.webPostMethod(json, URL, "", "");
                }
                // Reached after every batch has been posted, and also for an empty table, where no
                // post is made.
                return 1;
            }
            catch (Exception ex)
            {
                // Errors are reported to the user here rather than rethrown. Callers see only the
                // return value of 0 and must check it to know the upload did not finish.
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

    }
}
