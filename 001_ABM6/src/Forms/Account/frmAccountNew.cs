/*
 * Sends account records from a DataTable to a web endpoint in fixed-size pages. Each row becomes
 * one SyncModels.AccountList, holding master fields, detail fields and the account's balance rows,
 * which are read through Program.ObjAccountDL. Each page is serialized to JSON and posted through
 * Program.ObjInvoiceDL.webPostMethod before the next page is built, so pages reach the server in
 * row order. The page size comes from the company INI file. Only the first request is marked with
 * deleteflag=T; every later page carries deleteflag=F.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ClassLibrary1;


namespace ABM_6.Forms.Account
{
	public partial class frmAccountNew : System.Windows.Forms.Form
	{
        /// <summary>
        /// Pages through every row of dt and posts each page to URL with a deleteflag parameter
        /// appended. Returns 1 once all pages are sent, including when dt has no rows and nothing
        /// is posted. Returns 0 after showing the message of any exception raised by parsing, the
        /// database lookup, serialization or the post. The parameter is appended with '&amp;', so
        /// URL is expected to already carry a query string.
        /// </summary>
        public int insertaccountDataToServer(DataTable dt, string URL)
        {
            // A single try covers all pages, so an exception on one row stops the whole method and
            // no later page is sent.
            try
            {
                // Rows per request, read from the "Common" section under the key "breacknumber",
                // with "100" passed as the fallback. A non-numeric value makes int.Parse throw
                // into the catch. A value of 0 makes the modulo below throw DivideByZeroException,
                // which is also caught.
                int breacknumber = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "breacknumber", "100"));
                int pagecount = 1;
                // Rounds the page count up so a partial last page is still sent. With 250 rows and
                // 100 per page, 250 % 100 = 50 > 0, so pagecount = 250 / 100 + 1 = 3. With 200
                // rows the remainder is 0, so pagecount = 2. With 0 rows pagecount = 0 and the
                // loop never runs.
                if (dt.Rows.Count % breacknumber > 0)
                {
                    pagecount = (dt.Rows.Count / breacknumber) + 1;
                }
                else
                {
                    pagecount = (dt.Rows.Count / breacknumber);
                }

                // currentpage is zero-based. The deleteflag choice further down depends on page 0
                // being the first one posted.
                for (int currentpage = 0; currentpage < pagecount; currentpage++)
                {
                    // Exclusive end index of this page, clamped to the row count. For 250 rows and
                    // 100 per page, page 2 gives 300, which is clamped to 250, so that page covers
                    // rows 200 to 249.
                    int endcount = breacknumber * (currentpage + 1);
                    if (endcount > dt.Rows.Count)
                        endcount = dt.Rows.Count;
                    // A new list is built for each page, so each JSON body holds only that page's
                    // rows.
                    List<SyncModels.AccountList> ail = new List<SyncModels.AccountList>();
                    for (int i = currentpage * breacknumber; i < endcount; i++)
                    {
                        // The assignments below write straight into accountmaster, accountdetails
                        // and accountbalance. They rely on the AccountList constructor leaving
                        // these members non-null.
                        SyncModels.AccountList a = new SyncModels.AccountList();
                        // Unguarded numeric fields are parsed without a blank check. A database
                        // null in the row reads as DBNull, whose ToString() is an empty string, so
                        // long.Parse throws and the method returns 0.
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
                        // Optional values use this guard. DataRow's indexer gives DBNull.Value
                        // rather than null for a null column, so the empty-string test is what
                        // actually skips nulls. A skipped field keeps whatever value the model
                        // gives it by default.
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
                        // DateTime.Parse and decimal.Parse use the current culture. The text
                        // produced by ToString() on the stored value must therefore parse back
                        // under the same culture settings.
                        if (dt.Rows[i]["AM_EntryDate"] != null && dt.Rows[i]["AM_EntryDate"].ToString() != "")
                            a.accountmaster.AM_EntryDate = DateTime.Parse(dt.Rows[i]["AM_EntryDate"].ToString());
                        if (dt.Rows[i]["AM_ModifiedDate"] != null && dt.Rows[i]["AM_ModifiedDate"].ToString() != "")
                            a.accountmaster.AM_ModifiedDate = DateTime.Parse(dt.Rows[i]["AM_ModifiedDate"].ToString());

                        a.accountmaster.AM_MacId =
                            long.Parse(dt.Rows[i]["AM_MacId"].ToString());
                        a.accountmaster.AM_RecId =
                            long.Parse(dt.Rows[i]["AM_RecId"].ToString());
                        a.accountmaster.AM_UserId = long.Parse(dt.Rows[i]["AM_UserId"].ToString());
                        a.accountmaster.AM_SubType = dt.Rows[i]["AM_SubType"].ToString();
                        a.accountmaster.AM_Suffix = dt.Rows[i]["AM_Suffix"].ToString();
                        if (dt.Rows[i]["AM_ModifiedDate"] != null && dt.Rows[i]["AM_UpOpening"].ToString() != "")
                            a.accountmaster.AM_UpOpening = dt.Rows[i]["AM_UpOpening"].ToString();

                         
                        // The detail fields are read from the same row as the master fields. dt is
                        // therefore expected to be a joined result that holds both the AM_ and AD_
                        // columns. A missing column name makes the indexer throw
                        // ArgumentException.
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
                        // Each optional date, numeric or flag detail below is assigned only when
                        // its value is non-blank. The other detail fields are copied as text, and
                        // a null value becomes an empty string.
                        if (dt.Rows[i]["AD_Licencedate"] != null && dt.Rows[i]["AD_Licencedate"].ToString() != "")
                            a.accountdetails.AD_Licencedate = DateTime.Parse(dt.Rows[i]["AD_Licencedate"].ToString());
                        a.accountdetails.AD_ECCNo = dt.Rows[i]["AD_ECCNo"].ToString();
                        a.accountdetails.AD_ESICNo = dt.Rows[i]["AD_ESICNo"].ToString();
                        a.accountdetails.AD_OANo = dt.Rows[i]["AD_OANo"].ToString();
                        a.accountdetails.AD_RegistrationNo = dt.Rows[i]["AD_RegistrationNo"].ToString();
                        a.accountdetails.AD_PFNo = dt.Rows[i]["AD_PFNo"].ToString();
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
                        // Only this field and AD_CreditDays trim before testing. A whitespace-only
                        // value is skipped here, while in the other guarded fields it reaches
                        // Parse and throws.
                        if (dt.Rows[i]["AD_QtyDisc"] != null && dt.Rows[i]["AD_QtyDisc"].ToString().Trim() != "")
                            a.accountdetails.AD_QtyDisc = decimal.Parse(dt.Rows[i]["AD_QtyDisc"].ToString());
                        // int.Parse rejects decimal text such as "30.00", so credit days and
                        // approval days must be stored as whole numbers.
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

                        if (dt.Rows[i]["AD_Birthdate"] != null && dt.Rows[i]["AD_Birthdate"].ToString() != "")
                            a.accountdetails.AD_Birthdate = DateTime.Parse(dt.Rows[i]["AD_Birthdate"].ToString());
                        if (dt.Rows[i]["AD_PODCharges"] != null && dt.Rows[i]["AD_PODCharges"].ToString() != "")
                            a.accountdetails.AD_PODCharges = decimal.Parse(dt.Rows[i]["AD_PODCharges"].ToString());

                        a.accountdetails.AD_ExtraNo1 = dt.Rows[i]["AD_ExtraNo1"].ToString();
                        a.accountdetails.AD_ExtraNo2 = dt.Rows[i]["AD_ExtraNo2"].ToString();


                        // Each row in the page triggers its own database lookup. A page of 100
                        // rows makes 100 balance queries before anything is posted. The lookup is
                        // keyed on the AM_AccId already parsed above.
                        DataTable accountdt = Program.ObjAccountDL.ReadAccountBalanceByAccountId(a.accountmaster.AM_AccId);

                        // Every balance row is appended in the order the lookup returns it. An
                        // account with no balance rows is sent with whatever accountbalance list
                        // the constructor created.
                        for (int j = 0; j < accountdt.Rows.Count; j++)
                        {
                            SyncModels.AccountList.Accountbalance n = new SyncModels.AccountList.Accountbalance();
                            n.AB_Id = long.Parse(accountdt.Rows[j]["AB_Id"].ToString());
                            n.AB_Year1 = long.Parse(accountdt.Rows[j]["AB_Year1"].ToString());
                            n.AB_Year2 = long.Parse(accountdt.Rows[j]["AB_Year2"].ToString());
                            n.AB_AccId = long.Parse(accountdt.Rows[j]["AB_AccId"].ToString());
                            n.AB_Year = accountdt.Rows[j]["AB_Year"].ToString();
                            n.AB_OpeningSign = accountdt.Rows[j]["AB_OpeningSign"].ToString();
                            n.AB_ClosingSign = accountdt.Rows[j]["AB_ClosingSign"].ToString();
                            // Opening and closing amounts are parsed without a blank check, so a
                            // null balance amount ends the whole sync through the catch.
                            n.AB_Opening = decimal.Parse(accountdt.Rows[j]["AB_Opening"].ToString());
                            n.AB_Closing = decimal.Parse(accountdt.Rows[j]["AB_Closing"].ToString());
                            // The delete flag is read only when the lookup's result has that
                            // column. When it is absent, AB_DeleteFlag keeps its default.
                            if (accountdt.Columns.Contains("AB_DeleteFlag"))
                            {
                                // The stored text is mapped to a bool. Exactly "T" gives true, any
                                // other non-blank value gives false, and a blank leaves the
                                // default untouched.
                                if (accountdt.Rows[j]["AB_DeleteFlag"] != null && accountdt.Rows[j]["AB_DeleteFlag"].ToString() != "")
                                    n.AB_DeleteFlag = accountdt.Rows[j]["AB_DeleteFlag"].ToString() == "T";
                            }

                            a.accountbalance.Add(n);
                        }

                        // The account is added only after its balance rows are complete, so a
                        // failure part-way through a row never leaves a half-filled entry in ail.
                        ail.Add(a);
                    }
                    // JavaScriptSerializer comes from System.Web.Extensions. It serializes the
                    // public members of the models into a JSON array, with one element per row on
                    // this page.
                    System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();

                    string data1 = serializer.Serialize(ail);
                    string pageURL = URL;
                    // Only the first page is flagged T, so the first request is told apart from
                    // the ones that follow. With 3 pages the URLs end in &deleteflag=T,
                    // &deleteflag=F and &deleteflag=F. Reordering the pages or sending them in
                    // parallel would change which rows travel with the T flag.
                    if (currentpage == 0)
                        pageURL += "&deleteflag=T";
                    else
                        pageURL += "&deleteflag=F";
                    // The post is made page by page inside the loop. If a later page throws, the
                    // earlier pages have already been sent, and the caller still receives 0.
                    string result = Program.ObjInvoiceDL.webPostMethod(data1, pageURL, "", "");

                }
                // 1 is returned as soon as the loop finishes. The value of result from each post
                // does not affect the return value.
                return 1;
            }
            catch (Exception ex)
            {
                // The message box is shown on the calling thread, so this method should be called
                // from the UI thread of the form. Only the message text is shown, not the row or
                // page that failed.
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

	}
}
