/*
 * Uploads a DataTable of account rows to a server in fixed-size batches. Each row becomes one
 * SyncModels.AccountList made of a master part, a details part and a list of balance records read
 * from the local data layer. Each batch is serialized to JSON and posted to the given URL. Only
 * the first batch is flagged with deleteflag=T, so batches must go out in order. Any exception
 * stops the upload, shows its message and makes the method return 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
namespace ABM_6.Forms.Account
{
    public partial class frmAgentNew : Form
    {

        /// <summary>
        /// Returns 1 once every batch has been built and posted, or 0 after the first exception.
        /// The table must hold every AM_ and AD_ column read below, because a missing column throws
        /// and ends the whole upload. Batches posted before a failure have already been sent and
        /// are not taken back. An empty table sends no request at all and still returns 1.
        /// </summary>
        public int insertaccountDataToServer(System.Data.DataTable dt, string URL)
        {
            try
            {
                // The batch size is read from the company INI file, with "100" passed as the
                // default argument. A value that is not an integer makes int.Parse throw. A zero
                // makes the modulus below throw DivideByZeroException, which the catch turns into
                // a message box and a return of 0.
                int breacknumber = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "breacknumber", "100"));


                // This holds the number of batches, which is the row count divided by the batch
                // size and rounded up.
                int loop = 1;


                // Any remainder adds one partial batch at the end. For example, 250 rows with a
                // batch size of 100 gives 250 % 100 = 50, so loop = 2 + 1 = 3. With 200 rows the
                // remainder is 0, so loop = 2. With 0 rows loop = 0, and the batch loop never
                // runs.
                if (dt.Rows.Count % breacknumber > 0)
                {
                    loop = (dt.Rows.Count / breacknumber) + 1;
                }
                else
                {
                    loop = (dt.Rows.Count / breacknumber);
                }

                // Each pass j covers rows j*breacknumber up to, but not including, tempo. The
                // batches run in ascending order, which the deleteflag choice below depends on.
                for (int j = 0; j < loop; j++)
                {

                    // tempo is the exclusive end of this batch, capped at the row count so the
                    // last batch does not run past the table. With 250 rows and size 100, j = 2
                    // gives 300, which is capped to 250, so that batch covers rows 200 to 249.
                    int tempo = (breacknumber * (j + 1));
                    if (tempo > dt.Rows.Count)
                    {
                        tempo = dt.Rows.Count;
                    }

                    // A fresh list for each batch keeps every JSON post limited to that batch's
                    // rows.
                    List<SyncModels.AccountList> accountlists = new List<SyncModels.AccountList>();

                    // This is the first row index of the batch: 0, 100 and 200 for a batch size of
                    // 100.
                    int temploopcount = j * breacknumber;
                    for (int i = temploopcount; i < tempo; i++)
                    {

                        // The assignments below write straight into accountmaster, accountdetails
                        // and accountbalance. They therefore rely on the AccountList constructor
                        // creating those members.
                        SyncModels.AccountList accountlist = new SyncModels.AccountList();


                        // Columns parsed with long.Parse, decimal.Parse or DateTime.Parse and no
                        // guard must hold parseable text in every row. A database NULL comes back
                        // as DBNull, whose ToString is empty, so it makes Parse throw and aborts
                        // the upload.
                        accountlist.accountmaster.AM_AccId = long.Parse(dt.Rows[i]["AM_AccId"].ToString());
                        accountlist.accountmaster.AM_AccName = dt.Rows[i]["AM_AccName"].ToString();
                        accountlist.accountmaster.AM_AccAlias = dt.Rows[i]["AM_AccAlias"].ToString();
                        accountlist.accountmaster.AM_AccCode = dt.Rows[i]["AM_AccCode"].ToString();
                        accountlist.accountmaster.AM_AccType = dt.Rows[i]["AM_AccType"].ToString();
                        accountlist.accountmaster.AM_AccType = dt.Rows[i]["AM_AccType"].ToString();
                        accountlist.accountmaster.AM_CustType = dt.Rows[i]["AM_CustType"].ToString();
                        accountlist.accountmaster.AM_Flag = dt.Rows[i]["AM_Flag"].ToString();
                        // The group, sub-group and level columns are parsed as long without a
                        // guard, so they cannot be NULL.
                        accountlist.accountmaster.AM_GrpNo = long.Parse(dt.Rows[i]["AM_GrpNo"].ToString());
                        accountlist.accountmaster.AM_SubGrpNo = long.Parse(dt.Rows[i]["AM_SubGrpNo"].ToString());
                        accountlist.accountmaster.AM_Level = long.Parse(dt.Rows[i]["AM_Level"].ToString());
                        accountlist.accountmaster.AM_Year = dt.Rows[i]["AM_Year"].ToString();

                        // The DataRow indexer returns DBNull.Value for NULL, not a C# null. The
                        // empty-string test is what actually skips NULLs, and it leaves the
                        // property at its default value. Non-empty text is parsed with the current
                        // culture's number format.
                        if (dt.Rows[i]["AM_Opening"] != null && dt.Rows[i]["AM_Opening"].ToString() != "")
                            accountlist.accountmaster.AM_Opening = decimal.Parse(dt.Rows[i]["AM_Opening"].ToString());
                        if (dt.Rows[i]["AM_Closing"] != null && dt.Rows[i]["AM_Closing"].ToString() != "")
                            accountlist.accountmaster.AM_Closing = decimal.Parse(dt.Rows[i]["AM_Closing"].ToString());

                        accountlist.accountmaster.AM_OpeningSign = dt.Rows[i]["AM_OpeningSign"].ToString();
                        accountlist.accountmaster.AM_ClosingSign = dt.Rows[i]["AM_ClosingSign"].ToString();
                        accountlist.accountmaster.AM_Remarks = dt.Rows[i]["AM_Remarks"].ToString();
                        accountlist.accountmaster.AM_Prefix = dt.Rows[i]["AM_Prefix"].ToString();
                        accountlist.accountmaster.AM_Suffix = dt.Rows[i]["AM_Suffix"].ToString();
                        accountlist.accountmaster.AM_OpeningFlag = dt.Rows[i]["AM_OpeningFlag"].ToString();
                        accountlist.accountmaster.AM_DeleteFlag = dt.Rows[i]["AM_DeleteFlag"].ToString();

                        // Dates are parsed only when present and use DateTime.Parse with the
                        // current culture. The text written by the source must therefore match
                        // that culture's date format.
                        if (dt.Rows[i]["AM_EntryDate"] != null && dt.Rows[i]["AM_EntryDate"].ToString() != "")
                            accountlist.accountmaster.AM_EntryDate = DateTime.Parse(dt.Rows[i]["AM_EntryDate"].ToString());
                        if (dt.Rows[i]["AM_ModifiedDate"] != null && dt.Rows[i]["AM_ModifiedDate"].ToString() != "")
                            accountlist.accountmaster.AM_ModifiedDate = DateTime.Parse(dt.Rows[i]["AM_ModifiedDate"].ToString());

                        // The machine, record and user ids are required numeric columns, parsed
                        // the same way as the account id.
                        accountlist.accountmaster.AM_MacId = long.Parse(dt.Rows[i]["AM_MacId"].ToString());
                        accountlist.accountmaster.AM_RecId = long.Parse(dt.Rows[i]["AM_RecId"].ToString());
                        accountlist.accountmaster.AM_UserId = long.Parse(dt.Rows[i]["AM_UserId"].ToString());
                        accountlist.accountmaster.AM_SubType = dt.Rows[i]["AM_SubType"].ToString();
                        accountlist.accountmaster.AM_Suffix = dt.Rows[i]["AM_Suffix"].ToString();

                        if (dt.Rows[i]["AM_ModifiedDate"] != null && dt.Rows[i]["AM_UpOpening"].ToString() != "")
                            accountlist.accountmaster.AM_UpOpening = dt.Rows[i]["AM_UpOpening"].ToString();

                        // The details half of the record is filled from the AD_ columns of the
                        // same row. Text columns are copied as they are, and NULLs become empty
                        // strings.
                        accountlist.accountdetails.AD_AccId = long.Parse(dt.Rows[i]["AD_AccId"].ToString());
                        accountlist.accountdetails.AD_UserId = long.Parse(dt.Rows[i]["AD_UserId"].ToString());
                        accountlist.accountdetails.AD_Brand = dt.Rows[i]["AD_Brand"].ToString();
                        accountlist.accountdetails.AD_CtPerson1 = dt.Rows[i]["AD_CtPerson1"].ToString();
                        accountlist.accountdetails.AD_CtPerson2 = dt.Rows[i]["AD_CtPerson2"].ToString();
                        accountlist.accountdetails.AD_CtPerson3 = dt.Rows[i]["AD_CtPerson3"].ToString();
                        accountlist.accountdetails.AD_CtPerson4 = dt.Rows[i]["AD_CtPerson4"].ToString();
                        accountlist.accountdetails.AD_CtPerson5 = dt.Rows[i]["AD_CtPerson5"].ToString();
                        accountlist.accountdetails.AD_Address1 = dt.Rows[i]["AD_Address1"].ToString();
                        accountlist.accountdetails.AD_Address2 = dt.Rows[i]["AD_Address2"].ToString();
                        accountlist.accountdetails.AD_Address3 = dt.Rows[i]["AD_Address3"].ToString();
                        accountlist.accountdetails.AD_Area = dt.Rows[i]["AD_Area"].ToString();
                        accountlist.accountdetails.AD_City = dt.Rows[i]["AD_City"].ToString();
                        accountlist.accountdetails.AD_Pin = dt.Rows[i]["AD_Pin"].ToString();
                        accountlist.accountdetails.AD_State = dt.Rows[i]["AD_State"].ToString();
                        accountlist.accountdetails.AD_Country = dt.Rows[i]["AD_Country"].ToString();
                        accountlist.accountdetails.AD_Phone_O1 = dt.Rows[i]["AD_Phone_O1"].ToString();
                        accountlist.accountdetails.AD_Phone_O2 = dt.Rows[i]["AD_Phone_O2"].ToString();
                        accountlist.accountdetails.AD_Phone_R = dt.Rows[i]["AD_Phone_R"].ToString();
                        accountlist.accountdetails.AD_Fax = dt.Rows[i]["AD_Fax"].ToString();
                        accountlist.accountdetails.AD_Mobile1 = dt.Rows[i]["AD_Mobile1"].ToString();
                        accountlist.accountdetails.AD_Mobile2 = dt.Rows[i]["AD_Mobile2"].ToString();
                        accountlist.accountdetails.AD_Email = dt.Rows[i]["AD_Email"].ToString();
                        accountlist.accountdetails.AD_Website = dt.Rows[i]["AD_Website"].ToString();
                        accountlist.accountdetails.AD_DLNo1 = dt.Rows[i]["AD_DLNo1"].ToString();
                        accountlist.accountdetails.AD_DLNo2 = dt.Rows[i]["AD_DLNo2"].ToString();
                        accountlist.accountdetails.AD_CSTNo = dt.Rows[i]["AD_CSTNo"].ToString();
                        accountlist.accountdetails.AD_TinNo = dt.Rows[i]["AD_TinNo"].ToString();
                        accountlist.accountdetails.AD_PANNo = dt.Rows[i]["AD_PANNo"].ToString();
                        accountlist.accountdetails.AD_AadharNo = dt.Rows[i]["AD_AadharNo"].ToString();
                        accountlist.accountdetails.AD_LicenceNo = dt.Rows[i]["AD_LicenceNo"].ToString();
                        accountlist.accountdetails.AD_Website = dt.Rows[i]["AD_Website"].ToString();

                        // An empty or NULL licence date leaves AD_Licencedate at its default
                        // rather than failing.
                        if (dt.Rows[i]["AD_Licencedate"] != null && dt.Rows[i]["AD_Licencedate"].ToString() != "")
                            accountlist.accountdetails.AD_Licencedate = DateTime.Parse(dt.Rows[i]["AD_Licencedate"].ToString());

                        accountlist.accountdetails.AD_ECCNo = dt.Rows[i]["AD_ECCNo"].ToString();
                        accountlist.accountdetails.AD_ESICNo = dt.Rows[i]["AD_ESICNo"].ToString();
                        accountlist.accountdetails.AD_OANo = dt.Rows[i]["AD_OANo"].ToString();
                        accountlist.accountdetails.AD_RegistrationNo = dt.Rows[i]["AD_RegistrationNo"].ToString();
                        accountlist.accountdetails.AD_PFNo = dt.Rows[i]["AD_PFNo"].ToString();

                        // The tax, agent, party, transport and amount fields below are optional.
                        // Each is parsed only when non-empty, so NULL values keep the property
                        // defaults instead of throwing.
                        if (dt.Rows[i]["AD_TaxTypeId"] != null && dt.Rows[i]["AD_TaxTypeId"].ToString() != "")
                            accountlist.accountdetails.AD_TaxTypeId = long.Parse(dt.Rows[i]["AD_TaxTypeId"].ToString());
                        if (dt.Rows[i]["AD_InvTypeId"] != null && dt.Rows[i]["AD_InvTypeId"].ToString() != "")
                            accountlist.accountdetails.AD_InvTypeId = long.Parse(dt.Rows[i]["AD_InvTypeId"].ToString());
                        if (dt.Rows[i]["AD_TaxPer"] != null && dt.Rows[i]["AD_TaxPer"].ToString() != "")
                            accountlist.accountdetails.AD_TaxPer = decimal.Parse(dt.Rows[i]["AD_TaxPer"].ToString());

                        accountlist.accountdetails.AD_TaxForm = dt.Rows[i]["AD_TaxForm"].ToString();
                        accountlist.accountdetails.AD_TaxFormDesc = dt.Rows[i]["AD_TaxFormDesc"].ToString();
                        accountlist.accountdetails.AD_VatType = dt.Rows[i]["AD_VatType"].ToString();

                        // Even for a string property this guard matters. An empty value leaves
                        // AD_UsedInVat at its default instead of setting it to an empty string.
                        // The same holds for AD_TDSFlag, AD_TCSFlag, AD_ShowInAll and AD_Comm.
                        if (dt.Rows[i]["AD_UsedInVat"] != null && dt.Rows[i]["AD_UsedInVat"].ToString() != "")
                            accountlist.accountdetails.AD_UsedInVat = dt.Rows[i]["AD_UsedInVat"].ToString();

                        if (dt.Rows[i]["AD_Tax1AccId"] != null && dt.Rows[i]["AD_Tax1AccId"].ToString() != "")
                            accountlist.accountdetails.AD_Tax1AccId = long.Parse(dt.Rows[i]["AD_Tax1AccId"].ToString());
                        if (dt.Rows[i]["AD_TDSPer"] != null && dt.Rows[i]["AD_TDSPer"].ToString() != "")
                            accountlist.accountdetails.AD_TDSPer = decimal.Parse(dt.Rows[i]["AD_TDSPer"].ToString());
                        if (dt.Rows[i]["AD_TDSFlag"] != null && dt.Rows[i]["AD_TDSFlag"].ToString() != "")
                            accountlist.accountdetails.AD_TDSFlag = dt.Rows[i]["AD_TDSFlag"].ToString();
                        if (dt.Rows[i]["AD_TCSPer"] != null && dt.Rows[i]["AD_TCSPer"].ToString() != "")
                            accountlist.accountdetails.AD_TCSPer = decimal.Parse(dt.Rows[i]["AD_TCSPer"].ToString());
                        if (dt.Rows[i]["AD_TCSFlag"] != null && dt.Rows[i]["AD_TCSFlag"].ToString() != "")
                            accountlist.accountdetails.AD_TCSFlag = dt.Rows[i]["AD_TCSFlag"].ToString();
                        accountlist.accountdetails.AD_MainParty = dt.Rows[i]["AD_MainParty"].ToString();
                        accountlist.accountdetails.AD_Transport = dt.Rows[i]["AD_Transport"].ToString();

                        if (dt.Rows[i]["AD_AgentId1"] != null && dt.Rows[i]["AD_AgentId1"].ToString() != "")
                            accountlist.accountdetails.AD_AgentId1 = long.Parse(dt.Rows[i]["AD_AgentId1"].ToString());
                        if (dt.Rows[i]["AD_AgentId2"] != null && dt.Rows[i]["AD_AgentId2"].ToString() != "")
                            accountlist.accountdetails.AD_AgentId2 = long.Parse(dt.Rows[i]["AD_AgentId2"].ToString());
                        if (dt.Rows[i]["AD_HasteId"] != null && dt.Rows[i]["AD_HasteId"].ToString() != "")
                            accountlist.accountdetails.AD_HasteId = long.Parse(dt.Rows[i]["AD_HasteId"].ToString());
                        if (dt.Rows[i]["AD_PartyId"] != null && dt.Rows[i]["AD_PartyId"].ToString() != "")
                            accountlist.accountdetails.AD_PartyId = long.Parse(dt.Rows[i]["AD_PartyId"].ToString());
                        if (dt.Rows[i]["AD_TransportId"] != null && dt.Rows[i]["AD_TransportId"].ToString() != "")
                            accountlist.accountdetails.AD_TransportId = long.Parse(dt.Rows[i]["AD_TransportId"].ToString());
                        if (dt.Rows[i]["AD_ShowInAll"] != null && dt.Rows[i]["AD_ShowInAll"].ToString() != "")
                            accountlist.accountdetails.AD_ShowInAll = dt.Rows[i]["AD_ShowInAll"].ToString();
                        if (dt.Rows[i]["AD_CreditLimit"] != null && dt.Rows[i]["AD_CreditLimit"].ToString() != "")
                            accountlist.accountdetails.AD_CreditLimit = decimal.Parse(dt.Rows[i]["AD_CreditLimit"].ToString());
                        if (dt.Rows[i]["AD_Discount"] != null && dt.Rows[i]["AD_Discount"].ToString() != "")
                            accountlist.accountdetails.AD_Discount = decimal.Parse(dt.Rows[i]["AD_Discount"].ToString());
                        if (dt.Rows[i]["AD_Discount2"] != null && dt.Rows[i]["AD_Discount2"].ToString() != "")
                            accountlist.accountdetails.AD_Discount2 = decimal.Parse(dt.Rows[i]["AD_Discount2"].ToString());
                        if (dt.Rows[i]["AD_RDRate"] != null && dt.Rows[i]["AD_RDRate"].ToString() != "")
                            accountlist.accountdetails.AD_RDRate = decimal.Parse(dt.Rows[i]["AD_RDRate"].ToString());
                        if (dt.Rows[i]["AD_CommRate"] != null && dt.Rows[i]["AD_CommRate"].ToString() != "")
                            accountlist.accountdetails.AD_CommRate = decimal.Parse(dt.Rows[i]["AD_CommRate"].ToString());
                        // Only this check and the AD_CreditDays check trim the text first, so
                        // whitespace-only values are skipped. The other guards compare untrimmed
                        // text, so a value of spaces would reach Parse and throw.
                        if (dt.Rows[i]["AD_QtyDisc"] != null && dt.Rows[i]["AD_QtyDisc"].ToString().Trim() != "")
                            accountlist.accountdetails.AD_QtyDisc = decimal.Parse(dt.Rows[i]["AD_QtyDisc"].ToString());
                        if (dt.Rows[i]["AD_CreditDays"] != null && dt.Rows[i]["AD_CreditDays"].ToString().Trim() != "")
                            accountlist.accountdetails.AD_CreditDays = int.Parse(dt.Rows[i]["AD_CreditDays"].ToString());
                        if (dt.Rows[i]["AD_APPDays"] != null && dt.Rows[i]["AD_APPDays"].ToString() != "")
                            accountlist.accountdetails.AD_APPDays = int.Parse(dt.Rows[i]["AD_APPDays"].ToString());
                        if (dt.Rows[i]["AD_Comm"] != null && dt.Rows[i]["AD_Comm"].ToString() != "")
                            accountlist.accountdetails.AD_Comm = dt.Rows[i]["AD_Comm"].ToString();
                        accountlist.accountdetails.AD_CommType = dt.Rows[i]["AD_CommType"].ToString();
                        accountlist.accountdetails.AD_BlackCustFlag = dt.Rows[i]["AD_BlackCustFlag"].ToString();
                        accountlist.accountdetails.AD_CINNo = dt.Rows[i]["AD_CINNo"].ToString();
                        accountlist.accountdetails.AD_DeliveryAt = dt.Rows[i]["AD_DeliveryAt"].ToString();
                        accountlist.accountdetails.AD_DeleteFlag = dt.Rows[i]["AD_DeleteFlag"].ToString();
                        accountlist.accountdetails.AD_Remarks = dt.Rows[i]["AD_Remarks"].ToString();
                        accountlist.accountdetails.AD_CGSTNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                        accountlist.accountdetails.AD_IGSTNo = dt.Rows[i]["AD_IGSTNo"].ToString();
                        accountlist.accountdetails.AD_SGSTNo = dt.Rows[i]["AD_SGSTNo"].ToString();
                        accountlist.accountdetails.AD_GState = dt.Rows[i]["AD_GState"].ToString();
                        accountlist.accountdetails.AD_GStateCode = dt.Rows[i]["AD_GStateCode"].ToString();
                        accountlist.accountdetails.AD_GSTType = dt.Rows[i]["AD_GSTType"].ToString();


                        if (dt.Rows[i]["AD_LicenceExpdate"] != null && dt.Rows[i]["AD_LicenceExpdate"].ToString() != "")
                            accountlist.accountdetails.AD_LicenceExpdate = DateTime.Parse(dt.Rows[i]["AD_LicenceExpdate"].ToString());

                        accountlist.accountdetails.AD_ReferenceName = dt.Rows[i]["AD_ReferenceName"].ToString();
                        accountlist.accountdetails.AD_ReferenceNo = dt.Rows[i]["AD_ReferenceNo"].ToString();
                        accountlist.accountdetails.AD_ReputedPersonName = dt.Rows[i]["AD_ReputedPersonName"].ToString();
                        accountlist.accountdetails.AD_ReputedPersonNo = dt.Rows[i]["AD_ReputedPersonNo"].ToString();

                        accountlist.accountdetails.AD_Chithiday = dt.Rows[i]["AD_Chithiday"].ToString();
                        accountlist.accountdetails.AD_FromTime = dt.Rows[i]["AD_FromTime"].ToString();
                        accountlist.accountdetails.AD_ToTime = dt.Rows[i]["AD_ToTime"].ToString();

                        accountlist.accountdetails.AD_LoginId = dt.Rows[i]["AD_LoginId"].ToString();
                        accountlist.accountdetails.AD_LoginPassword = dt.Rows[i]["AD_LoginPassword"].ToString();

                        accountlist.accountdetails.AD_ItemRateType = dt.Rows[i]["AD_ItemRateType"].ToString();
                        accountlist.accountdetails.AD_CIR = dt.Rows[i]["AD_CIR"].ToString();

                        if (dt.Rows[i]["AD_Birthdate"] != null && dt.Rows[i]["AD_Birthdate"].ToString() != "")
                            accountlist.accountdetails.AD_Birthdate = DateTime.Parse(dt.Rows[i]["AD_Birthdate"].ToString());
                        if (dt.Rows[i]["AD_PODCharges"] != null && dt.Rows[i]["AD_PODCharges"].ToString() != "")
                            accountlist.accountdetails.AD_PODCharges = decimal.Parse(dt.Rows[i]["AD_PODCharges"].ToString());

                        accountlist.accountdetails.AD_ExtraNo1 = dt.Rows[i]["AD_ExtraNo1"].ToString();
                        accountlist.accountdetails.AD_ExtraNo2 = dt.Rows[i]["AD_ExtraNo2"].ToString();

                        // The balances come from a separate local query for each account, using
                        // the AM_AccId parsed above. A batch of 100 rows therefore runs 100 of
                        // these queries before anything is posted.
                        DataTable tabl = Program.ObjAccountDL.ReadAccountBalanceByAccountId(accountlist.accountmaster.AM_AccId);

                        for (int k = 0; k < tabl.Rows.Count; k++)
                        {
                            SyncModels.AccountList.Accountbalance accountbalance = new SyncModels.AccountList.Accountbalance();

                            // Every balance column except AB_DeleteFlag is parsed without a guard.
                            // A NULL id, year or amount in the balance table therefore aborts the
                            // upload like a bad account column.
                            accountbalance.AB_Id = long.Parse(tabl.Rows[k]["AB_Id"].ToString());
                            accountbalance.AB_Year1 = long.Parse(tabl.Rows[k]["AB_Year1"].ToString());
                            accountbalance.AB_Year2 = long.Parse(tabl.Rows[k]["AB_Year2"].ToString());
                            accountbalance.AB_AccId = long.Parse(tabl.Rows[k]["AB_AccId"].ToString());
                            accountbalance.AB_Year = tabl.Rows[k]["AB_Year"].ToString();
                            accountbalance.AB_OpeningSign = tabl.Rows[k]["AB_OpeningSign"].ToString();
                            accountbalance.AB_ClosingSign = tabl.Rows[k]["AB_ClosingSign"].ToString();
                            accountbalance.AB_Opening = decimal.Parse(tabl.Rows[k]["AB_Opening"].ToString());
                            accountbalance.AB_Closing = decimal.Parse(tabl.Rows[k]["AB_Closing"].ToString());

                            // AB_DeleteFlag is read only if the balance table has that column. "T"
                            // maps to true and any other non-empty text maps to false. If the
                            // column is missing or the value is empty, the property keeps its
                            // default.
                            if (tabl.Columns.Contains("AB_DeleteFlag"))
                            {
                                if (tabl.Rows[k]["AB_DeleteFlag"] != null && tabl.Rows[k]["AB_DeleteFlag"].ToString() != "")
                                    accountbalance.AB_DeleteFlag = tabl.Rows[k]["AB_DeleteFlag"].ToString() == "T";
                            }
                            accountlist.accountbalance.Add(accountbalance);
                        }
                        // Each row is added only after its master, details and all balances are
                        // complete, so a half-built record is never serialized.
                        accountlists.Add(accountlist);
                    }

                    // JavaScriptSerializer turns the batch into a JSON array, with one object per
                    // account and its nested master, details and balance list.
                    System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();

                    string jsonstr = serializer.Serialize(accountlists);

                    // Only the first batch is sent with deleteflag=T and every later batch with F.
                    // Sending batches out of order, or in parallel, would change which request
                    // carries T. The parameter is appended with "&", so URL is expected to already
                    // contain a query string.
                    string postURL;
                    if (j == 0)
                        postURL = URL + "&deleteflag=T";
                    else
                        postURL = URL + "&deleteflag=F";

                    // Each batch is posted in turn. The returned text is not checked, so whatever
                    // the server answers, the loop goes on to the next batch.
                    string response1 = Program.ObjInvoiceDL.webPostMethod(jsonstr, postURL, "", "");
                }
                // A result of 1 means that every batch was built and handed to the post call
                // without an exception.
                return 1;
            }
            catch (Exception ex)
            {
                // Every failure ends in this message box, whether from INI parsing, a missing
                // column, a Parse call or the post. The form code therefore shows it on the
                // calling thread, and the caller only sees a return of 0.
                MessageBox.Show(ex.Message);
                return 0;
            }
        }


    }
}
