/*
 * Builds one SyncModels.AccountList per row of a table that holds both account master (AM_) and
 * details (AD_) columns. Each account also gets the balance rows read for its id, and the accounts
 * are posted as JSON to URL in fixed-size batches through Program.ObjInvoiceDL.webPostMethod.
 * Batch k covers rows k times the batch size up to, but not including, the next multiple. The
 * first post's URL ends in deleteflag=T and each later one in deleteflag=F, appended with '&', so
 * URL must already carry a query string. Apart from Program globals and its two parameters, the
 * method uses no form state, and it reports the outcome as 1 or 0.
 */
using System;
using ClassLibrary1;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Web.Script.Serialization;
namespace ABM_6.Forms.Account
{
    public partial class frmCustomerNew : Form
    {

        /// <summary>
        /// Sends every row of dt to URL as JSON in batches and returns 1 once all batches are
        /// posted; any exception, including a parse failure in any row, shows its message and
        /// returns 0. Batches already posted before a failure stay on the server.
        /// </summary>
        public int insertaccountDataToServer(DataTable dt, string URL)
        {
            try
            {
                // The batch size comes from the company INI file and defaults to 100. A value of 0
                // makes the modulo below throw DivideByZeroException. A non-numeric value makes
                // int.Parse throw. Both are caught and return 0.
                int breackNumber = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "breacknumber", "100"));
                int totalwhile;
                // This is ceiling division, so a final short batch still gets sent. For example,
                // 250 rows with a batch size of 100 give 2 full batches plus 1 more, so 3 batches.
                // 200 rows give exactly 2.
                if (dt.Rows.Count % breackNumber > 0)
                {
                    totalwhile = (dt.Rows.Count / breackNumber) + 1;
                }
                else
                {
                    totalwhile = (dt.Rows.Count / breackNumber);
                }
                // k is both the batch index and the value that chooses the deleteflag for that
                // post.
                for (int k = 0; k < totalwhile; k++)
                {
                    // y is the exclusive end index of batch k, clamped to the row count. With 250
                    // rows and size 100, batch 2 covers rows 200 to 249.
                    int y = breackNumber * (k + 1);
                    if (y > dt.Rows.Count)
                    {
                        y = dt.Rows.Count;
                    }
                    // A fresh list for each batch, so every post holds only that batch's rows.
                    var emp = new System.Collections.Generic.List<SyncModels.AccountList>();
                    // i starts at k times the batch size, e.g. 100 for k = 1, so consecutive
                    // batches neither overlap nor skip rows.
                    for (int i = k * breackNumber; i < y; i++)
                    {
                        // Values are set on departmentData.accountmaster and accountdetails, and
                        // balances are added to accountbalance, without creating those members
                        // here, so a new AccountList has to provide them.
                        var departmentData = new SyncModels.AccountList();

                        // These long.Parse calls have no empty check, so a DBNull or blank value
                        // in any of these columns throws. That aborts the whole send after earlier
                        // batches have already gone.
                        departmentData.accountmaster.AM_AccId = long.Parse(dt.Rows[i]["AM_AccId"].ToString());
                        // Every column named in this loop has to exist in dt, because the DataRow
                        // indexer throws for an unknown name and the catch then returns 0. Text
                        // columns go through ToString, so a DB null is sent as an empty string.
                        departmentData.accountmaster.AM_AccName = dt.Rows[i]["AM_AccName"].ToString();
                        departmentData.accountmaster.AM_AccAlias = dt.Rows[i]["AM_AccAlias"].ToString();
                        departmentData.accountmaster.AM_AccCode = dt.Rows[i]["AM_AccCode"].ToString();
                        departmentData.accountmaster.AM_AccType = dt.Rows[i]["AM_AccType"].ToString();
                        departmentData.accountmaster.AM_AccType = dt.Rows[i]["AM_AccType"].ToString();
                        departmentData.accountmaster.AM_CustType = dt.Rows[i]["AM_CustType"].ToString();
                        departmentData.accountmaster.AM_Flag = dt.Rows[i]["AM_Flag"].ToString();
                        departmentData.accountmaster.AM_GrpNo = long.Parse(dt.Rows[i]["AM_GrpNo"].ToString());
                        departmentData.accountmaster.AM_SubGrpNo = long.Parse(dt.Rows[i]["AM_SubGrpNo"].ToString());
                        departmentData.accountmaster.AM_Level = long.Parse(dt.Rows[i]["AM_Level"].ToString());
                        // AM_Year is sent as text, while the balance rows below parse their year
                        // columns as numbers.
                        departmentData.accountmaster.AM_Year = dt.Rows[i]["AM_Year"].ToString();
                        // Optional columns are parsed only when non-empty. DBNull.ToString()
                        // yields "", so a DB null leaves the model's default value in place.
                        if (dt.Rows[i]["AM_Opening"] != null && dt.Rows[i]["AM_Opening"].ToString() != "")
                            departmentData.accountmaster.AM_Opening = decimal.Parse(dt.Rows[i]["AM_Opening"].ToString());
                        // A numeric column's ToString and decimal.Parse both use the current
                        // culture, so a stored 1500.5 comes back as 1500.5 whichever decimal
                        // separator the machine uses.
                        if (dt.Rows[i]["AM_Closing"] != null && dt.Rows[i]["AM_Closing"].ToString() != "")
                            departmentData.accountmaster.AM_Closing = decimal.Parse(dt.Rows[i]["AM_Closing"].ToString());
                        departmentData.accountmaster.AM_OpeningSign = dt.Rows[i]["AM_OpeningSign"].ToString();
                        departmentData.accountmaster.AM_ClosingSign = dt.Rows[i]["AM_ClosingSign"].ToString();
                        departmentData.accountmaster.AM_Remarks = dt.Rows[i]["AM_Remarks"].ToString();
                        departmentData.accountmaster.AM_Prefix = dt.Rows[i]["AM_Prefix"].ToString();
                        departmentData.accountmaster.AM_Suffix = dt.Rows[i]["AM_Suffix"].ToString();
                        departmentData.accountmaster.AM_OpeningFlag = dt.Rows[i]["AM_OpeningFlag"].ToString();
                        departmentData.accountmaster.AM_DeleteFlag = dt.Rows[i]["AM_DeleteFlag"].ToString();
                        // DateTime.Parse uses the current culture, so the stored date text must
                        // match the machine's date format.
                        if (dt.Rows[i]["AM_EntryDate"] != null && dt.Rows[i]["AM_EntryDate"].ToString() != "")
                            departmentData.accountmaster.AM_EntryDate = DateTime.Parse(dt.Rows[i]["AM_EntryDate"].ToString());
                        if (dt.Rows[i]["AM_ModifiedDate"] != null && dt.Rows[i]["AM_ModifiedDate"].ToString() != "")
                            departmentData.accountmaster.AM_ModifiedDate = DateTime.Parse(dt.Rows[i]["AM_ModifiedDate"].ToString());
                        // These three ids are required in the same way as the group and level
                        // columns: a blank value throws.
                        departmentData.accountmaster.AM_MacId = long.Parse(dt.Rows[i]["AM_MacId"].ToString());
                        departmentData.accountmaster.AM_RecId = long.Parse(dt.Rows[i]["AM_RecId"].ToString());
                        departmentData.accountmaster.AM_UserId = long.Parse(dt.Rows[i]["AM_UserId"].ToString());
                        departmentData.accountmaster.AM_SubType = dt.Rows[i]["AM_SubType"].ToString();
                        departmentData.accountmaster.AM_Suffix = dt.Rows[i]["AM_Suffix"].ToString();
                        // The null check tests AM_ModifiedDate, while the value read is
                        // AM_UpOpening.
                        if (dt.Rows[i]["AM_ModifiedDate"] != null && dt.Rows[i]["AM_UpOpening"].ToString() != "")
                            departmentData.accountmaster.AM_UpOpening = dt.Rows[i]["AM_UpOpening"].ToString();

                        //  AccountDetails
                        departmentData.accountdetails.AD_AccId = long.Parse(dt.Rows[i]["AD_AccId"].ToString());
                        // The details half comes from the same row as the master half, so dt has
                        // to carry both sets of columns. AD_AccId and AD_UserId are required, as
                        // the master ids are.
                        departmentData.accountdetails.AD_UserId = long.Parse(dt.Rows[i]["AD_UserId"].ToString());
                        departmentData.accountdetails.AD_Brand = dt.Rows[i]["AD_Brand"].ToString();
                        departmentData.accountdetails.AD_CtPerson1 = dt.Rows[i]["AD_CtPerson1"].ToString();
                        departmentData.accountdetails.AD_CtPerson2 = dt.Rows[i]["AD_CtPerson2"].ToString();
                        departmentData.accountdetails.AD_CtPerson3 = dt.Rows[i]["AD_CtPerson3"].ToString();
                        departmentData.accountdetails.AD_CtPerson4 = dt.Rows[i]["AD_CtPerson4"].ToString();
                        departmentData.accountdetails.AD_CtPerson5 = dt.Rows[i]["AD_CtPerson5"].ToString();
                        departmentData.accountdetails.AD_Address1 = dt.Rows[i]["AD_Address1"].ToString();
                        departmentData.accountdetails.AD_Address2 = dt.Rows[i]["AD_Address2"].ToString();
                        departmentData.accountdetails.AD_Address3 = dt.Rows[i]["AD_Address3"].ToString();
                        departmentData.accountdetails.AD_Area = dt.Rows[i]["AD_Area"].ToString();
                        departmentData.accountdetails.AD_City = dt.Rows[i]["AD_City"].ToString();
                        departmentData.accountdetails.AD_Pin = dt.Rows[i]["AD_Pin"].ToString();
                        departmentData.accountdetails.AD_State = dt.Rows[i]["AD_State"].ToString();
                        departmentData.accountdetails.AD_Country = dt.Rows[i]["AD_Country"].ToString();
                        departmentData.accountdetails.AD_Phone_O1 = dt.Rows[i]["AD_Phone_O1"].ToString();
                        departmentData.accountdetails.AD_Phone_O2 = dt.Rows[i]["AD_Phone_O2"].ToString();
                        departmentData.accountdetails.AD_Phone_R = dt.Rows[i]["AD_Phone_R"].ToString();
                        departmentData.accountdetails.AD_Fax = dt.Rows[i]["AD_Fax"].ToString();
                        departmentData.accountdetails.AD_Mobile1 = dt.Rows[i]["AD_Mobile1"].ToString();
                        departmentData.accountdetails.AD_Mobile2 = dt.Rows[i]["AD_Mobile2"].ToString();
                        departmentData.accountdetails.AD_Email = dt.Rows[i]["AD_Email"].ToString();
                        departmentData.accountdetails.AD_Website = dt.Rows[i]["AD_Website"].ToString();
                        departmentData.accountdetails.AD_DLNo1 = dt.Rows[i]["AD_DLNo1"].ToString();
                        departmentData.accountdetails.AD_DLNo2 = dt.Rows[i]["AD_DLNo2"].ToString();
                        departmentData.accountdetails.AD_CSTNo = dt.Rows[i]["AD_CSTNo"].ToString();
                        departmentData.accountdetails.AD_TinNo = dt.Rows[i]["AD_TinNo"].ToString();
                        departmentData.accountdetails.AD_PANNo = dt.Rows[i]["AD_PANNo"].ToString();
                        departmentData.accountdetails.AD_AadharNo = dt.Rows[i]["AD_AadharNo"].ToString();
                        departmentData.accountdetails.AD_LicenceNo = dt.Rows[i]["AD_LicenceNo"].ToString();
                        departmentData.accountdetails.AD_Website = dt.Rows[i]["AD_Website"].ToString();
                        if (dt.Rows[i]["AD_Licencedate"] != null && dt.Rows[i]["AD_Licencedate"].ToString() != "")
                            departmentData.accountdetails.AD_Licencedate = DateTime.Parse(dt.Rows[i]["AD_Licencedate"].ToString());
                        departmentData.accountdetails.AD_ECCNo = dt.Rows[i]["AD_ECCNo"].ToString();
                        departmentData.accountdetails.AD_ESICNo = dt.Rows[i]["AD_ESICNo"].ToString();
                        departmentData.accountdetails.AD_OANo = dt.Rows[i]["AD_OANo"].ToString();
                        departmentData.accountdetails.AD_RegistrationNo = dt.Rows[i]["AD_RegistrationNo"].ToString();
                        departmentData.accountdetails.AD_PFNo = dt.Rows[i]["AD_PFNo"].ToString();
                        // From here on most numeric detail fields are optional: blank leaves the
                        // model's default, but non-numeric text such as "abc" still throws.
                        if (dt.Rows[i]["AD_TaxTypeId"] != null && dt.Rows[i]["AD_TaxTypeId"].ToString() != "")
                            departmentData.accountdetails.AD_TaxTypeId = long.Parse(dt.Rows[i]["AD_TaxTypeId"].ToString());
                        if (dt.Rows[i]["AD_InvTypeId"] != null && dt.Rows[i]["AD_InvTypeId"].ToString() != "")
                            departmentData.accountdetails.AD_InvTypeId = long.Parse(dt.Rows[i]["AD_InvTypeId"].ToString());
                        if (dt.Rows[i]["AD_TaxPer"] != null && dt.Rows[i]["AD_TaxPer"].ToString() != "")
                            departmentData.accountdetails.AD_TaxPer = decimal.Parse(dt.Rows[i]["AD_TaxPer"].ToString());
                        departmentData.accountdetails.AD_TaxForm = dt.Rows[i]["AD_TaxForm"].ToString();
                        departmentData.accountdetails.AD_TaxFormDesc = dt.Rows[i]["AD_TaxFormDesc"].ToString();
                        departmentData.accountdetails.AD_VatType = dt.Rows[i]["AD_VatType"].ToString();
                        // For string fields such as this one, AD_TDSFlag, AD_TCSFlag, AD_ShowInAll
                        // and AD_Comm, the guard only decides between sending the stored text and
                        // keeping the model's default; unguarded string fields send "" instead.
                        if (dt.Rows[i]["AD_UsedInVat"] != null && dt.Rows[i]["AD_UsedInVat"].ToString() != "")
                            departmentData.accountdetails.AD_UsedInVat = dt.Rows[i]["AD_UsedInVat"].ToString();
                        if (dt.Rows[i]["AD_Tax1AccId"] != null && dt.Rows[i]["AD_Tax1AccId"].ToString() != "")
                            departmentData.accountdetails.AD_Tax1AccId = long.Parse(dt.Rows[i]["AD_Tax1AccId"].ToString());
                        if (dt.Rows[i]["AD_TDSPer"] != null && dt.Rows[i]["AD_TDSPer"].ToString() != "")
                            departmentData.accountdetails.AD_TDSPer = decimal.Parse(dt.Rows[i]["AD_TDSPer"].ToString());
                        if (dt.Rows[i]["AD_TDSFlag"] != null && dt.Rows[i]["AD_TDSFlag"].ToString() != "")
                            departmentData.accountdetails.AD_TDSFlag = (dt.Rows[i]["AD_TDSFlag"].ToString());
                        if (dt.Rows[i]["AD_TCSPer"] != null && dt.Rows[i]["AD_TCSPer"].ToString() != "")
                            departmentData.accountdetails.AD_TCSPer = decimal.Parse(dt.Rows[i]["AD_TCSPer"].ToString());
                        if (dt.Rows[i]["AD_TCSFlag"] != null && dt.Rows[i]["AD_TCSFlag"].ToString() != "")
                            departmentData.accountdetails.AD_TCSFlag = (dt.Rows[i]["AD_TCSFlag"].ToString());
                        departmentData.accountdetails.AD_MainParty = dt.Rows[i]["AD_MainParty"].ToString();
                        departmentData.accountdetails.AD_Transport = dt.Rows[i]["AD_Transport"].ToString();
                        if (dt.Rows[i]["AD_AgentId1"] != null && dt.Rows[i]["AD_AgentId1"].ToString() != "")
                            departmentData.accountdetails.AD_AgentId1 = long.Parse(dt.Rows[i]["AD_AgentId1"].ToString());
                        if (dt.Rows[i]["AD_AgentId2"] != null && dt.Rows[i]["AD_AgentId2"].ToString() != "")
                            departmentData.accountdetails.AD_AgentId2 = long.Parse(dt.Rows[i]["AD_AgentId2"].ToString());
                        if (dt.Rows[i]["AD_HasteId"] != null && dt.Rows[i]["AD_HasteId"].ToString() != "")
                            departmentData.accountdetails.AD_HasteId = long.Parse(dt.Rows[i]["AD_HasteId"].ToString());
                        if (dt.Rows[i]["AD_PartyId"] != null && dt.Rows[i]["AD_PartyId"].ToString() != "")
                            departmentData.accountdetails.AD_PartyId = long.Parse(dt.Rows[i]["AD_PartyId"].ToString());
                        if (dt.Rows[i]["AD_TransportId"] != null && dt.Rows[i]["AD_TransportId"].ToString() != "")
                            departmentData.accountdetails.AD_TransportId = long.Parse(dt.Rows[i]["AD_TransportId"].ToString());
                        if (dt.Rows[i]["AD_ShowInAll"] != null && dt.Rows[i]["AD_ShowInAll"].ToString() != "")
                            departmentData.accountdetails.AD_ShowInAll = (dt.Rows[i]["AD_ShowInAll"].ToString());


                        if (dt.Rows[i]["AD_CreditLimit"] != null && dt.Rows[i]["AD_CreditLimit"].ToString() != "")
                            departmentData.accountdetails.AD_CreditLimit = decimal.Parse(dt.Rows[i]["AD_CreditLimit"].ToString());
                        if (dt.Rows[i]["AD_Discount"] != null && dt.Rows[i]["AD_Discount"].ToString() != "")
                            departmentData.accountdetails.AD_Discount = decimal.Parse(dt.Rows[i]["AD_Discount"].ToString());
                        if (dt.Rows[i]["AD_Discount2"] != null && dt.Rows[i]["AD_Discount2"].ToString() != "")
                            departmentData.accountdetails.AD_Discount2 = decimal.Parse(dt.Rows[i]["AD_Discount2"].ToString());
                        if (dt.Rows[i]["AD_RDRate"] != null && dt.Rows[i]["AD_RDRate"].ToString() != "")
                            departmentData.accountdetails.AD_RDRate = decimal.Parse(dt.Rows[i]["AD_RDRate"].ToString());
                        if (dt.Rows[i]["AD_CommRate"] != null && dt.Rows[i]["AD_CommRate"].ToString() != "")
                            departmentData.accountdetails.AD_CommRate = decimal.Parse(dt.Rows[i]["AD_CommRate"].ToString());
                        // This check and the one for AD_CreditDays trim first, so whitespace-only
                        // values count as empty here. The other fields' checks do not trim.
                        if (dt.Rows[i]["AD_QtyDisc"] != null && dt.Rows[i]["AD_QtyDisc"].ToString().Trim() != "")
                            departmentData.accountdetails.AD_QtyDisc = decimal.Parse(dt.Rows[i]["AD_QtyDisc"].ToString());
                        if (dt.Rows[i]["AD_CreditDays"] != null && dt.Rows[i]["AD_CreditDays"].ToString().Trim() != "")
                            departmentData.accountdetails.AD_CreditDays = int.Parse(dt.Rows[i]["AD_CreditDays"].ToString());
                        // This check does not trim, so a value of "  " makes int.Parse throw here,
                        // while the same text in AD_CreditDays is skipped.
                        if (dt.Rows[i]["AD_APPDays"] != null && dt.Rows[i]["AD_APPDays"].ToString() != "")
                            departmentData.accountdetails.AD_APPDays = int.Parse(dt.Rows[i]["AD_APPDays"].ToString());
                        if (dt.Rows[i]["AD_Comm"] != null && dt.Rows[i]["AD_Comm"].ToString() != "")
                            departmentData.accountdetails.AD_Comm = dt.Rows[i]["AD_Comm"].ToString();
                        departmentData.accountdetails.AD_CommType = dt.Rows[i]["AD_CommType"].ToString();
                        departmentData.accountdetails.AD_BlackCustFlag = dt.Rows[i]["AD_BlackCustFlag"].ToString();
                        departmentData.accountdetails.AD_CINNo = dt.Rows[i]["AD_CINNo"].ToString();
                        departmentData.accountdetails.AD_DeliveryAt = dt.Rows[i]["AD_DeliveryAt"].ToString();
                        departmentData.accountdetails.AD_DeleteFlag = dt.Rows[i]["AD_DeleteFlag"].ToString();
                        departmentData.accountdetails.AD_Remarks = dt.Rows[i]["AD_Remarks"].ToString();
                        departmentData.accountdetails.AD_CGSTNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                        departmentData.accountdetails.AD_IGSTNo = dt.Rows[i]["AD_IGSTNo"].ToString();
                        departmentData.accountdetails.AD_SGSTNo = dt.Rows[i]["AD_SGSTNo"].ToString();
                        departmentData.accountdetails.AD_GState = dt.Rows[i]["AD_GState"].ToString();
                        departmentData.accountdetails.AD_GStateCode = dt.Rows[i]["AD_GStateCode"].ToString();
                        departmentData.accountdetails.AD_GSTType = dt.Rows[i]["AD_GSTType"].ToString();
                        if (dt.Rows[i]["AD_LicenceExpdate"] != null && dt.Rows[i]["AD_LicenceExpdate"].ToString() != "")
                            departmentData.accountdetails.AD_LicenceExpdate = DateTime.Parse(dt.Rows[i]["AD_LicenceExpdate"].ToString());
                        departmentData.accountdetails.AD_ReferenceName = dt.Rows[i]["AD_ReferenceName"].ToString();
                        departmentData.accountdetails.AD_ReferenceNo = dt.Rows[i]["AD_ReferenceNo"].ToString();
                        departmentData.accountdetails.AD_ReputedPersonName = dt.Rows[i]["AD_ReputedPersonName"].ToString();
                        departmentData.accountdetails.AD_ReputedPersonNo = dt.Rows[i]["AD_ReputedPersonNo"].ToString();
                        departmentData.accountdetails.AD_Chithiday = dt.Rows[i]["AD_Chithiday"].ToString();
                        departmentData.accountdetails.AD_FromTime = dt.Rows[i]["AD_FromTime"].ToString();
                        departmentData.accountdetails.AD_ToTime = dt.Rows[i]["AD_ToTime"].ToString();
                        departmentData.accountdetails.AD_LoginId = dt.Rows[i]["AD_LoginId"].ToString();
                        departmentData.accountdetails.AD_LoginPassword = dt.Rows[i]["AD_LoginPassword"].ToString();
                        departmentData.accountdetails.AD_ItemRateType = dt.Rows[i]["AD_ItemRateType"].ToString();
                        departmentData.accountdetails.AD_CIR = dt.Rows[i]["AD_CIR"].ToString();
                        if (dt.Rows[i]["AD_Birthdate"] != null && dt.Rows[i]["AD_Birthdate"].ToString() != "")
                            departmentData.accountdetails.AD_Birthdate = DateTime.Parse(dt.Rows[i]["AD_Birthdate"].ToString());
                        if (dt.Rows[i]["AD_PODCharges"] != null && dt.Rows[i]["AD_PODCharges"].ToString() != "")
                            departmentData.accountdetails.AD_PODCharges = decimal.Parse(dt.Rows[i]["AD_PODCharges"].ToString());
                        departmentData.accountdetails.AD_ExtraNo1 = dt.Rows[i]["AD_ExtraNo1"].ToString();
                        departmentData.accountdetails.AD_ExtraNo2 = dt.Rows[i]["AD_ExtraNo2"].ToString();
                        // Balance rows are read per account with a separate query, one call for
                        // every row in dt. They are fetched by the AM_AccId parsed above, not by
                        // AD_AccId.
                        DataTable dtb = Program.ObjAccountDL.ReadAccountBalanceByAccountId(departmentData.accountmaster.AM_AccId);
                        // An account with no balance rows goes out with an empty accountbalance
                        // list; otherwise each row adds one entry in the order the read returns
                        // them.
                        for (int j = 0; j < dtb.Rows.Count; j++)
                        {
                            var depatmentSub = new SyncModels.AccountList.Accountbalance();
                            // The id, both year-range columns and the account id are parsed as
                            // required longs, so a blank one throws and aborts the whole send.
                            depatmentSub.AB_Id = long.Parse(dtb.Rows[j]["AB_Id"].ToString());
                            depatmentSub.AB_Year1 = long.Parse(dtb.Rows[j]["AB_Year1"].ToString());
                            depatmentSub.AB_Year2 = long.Parse(dtb.Rows[j]["AB_Year2"].ToString());
                            depatmentSub.AB_AccId = long.Parse(dtb.Rows[j]["AB_AccId"].ToString());
                            depatmentSub.AB_Year = dtb.Rows[j]["AB_Year"].ToString();
                            depatmentSub.AB_OpeningSign = dtb.Rows[j]["AB_OpeningSign"].ToString();
                            depatmentSub.AB_ClosingSign = dtb.Rows[j]["AB_ClosingSign"].ToString();
                            // Opening and closing values are parsed without an empty check, so a
                            // null balance in any year row throws.
                            depatmentSub.AB_Opening = decimal.Parse(dtb.Rows[j]["AB_Opening"].ToString());
                            depatmentSub.AB_Closing = decimal.Parse(dtb.Rows[j]["AB_Closing"].ToString());
                            // The column check and the value check are done on the balance table
                            // dtb, the same row the value is parsed from.
                            if (dtb.Columns.Contains("AB_DeleteFlag"))
                            {
                                // The column holds "T" for a deleted balance and "F" otherwise.
                                if (dtb.Rows[j]["AB_DeleteFlag"] != null && dtb.Rows[j]["AB_DeleteFlag"].ToString() != "")
                                    depatmentSub.AB_DeleteFlag = dtb.Rows[j]["AB_DeleteFlag"].ToString() == "T";
                            }
                            // A blank flag, or a table without the AB_DeleteFlag column, leaves
                            // the model default; any other text, e.g. "F" or lower-case "t", gives
                            // false.
                            departmentData.accountbalance.Add(depatmentSub);
                        }
                        // The account joins the batch only after every one of its balances has
                        // parsed, so a bad balance row stops the send before this account is
                        // added.
                        emp.Add(departmentData);
                    }
                    // Serialize the object to JSON
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    // JavaScriptSerializer has a default MaxJsonLength, so a very large batch can
                    // fail to serialize. A smaller batch size avoids that.
                    string jsonString = serializer.Serialize(emp);
                    // Chosen for each batch from k alone, so the flag depends only on a batch's
                    // position and not on its contents.
                    string batchUrl;
                    // Only the first batch asks the server to replace its data. If dt has no rows,
                    // totalwhile is 0 and nothing is posted, so the server data is neither
                    // replaced nor cleared.
                    if (k == 0)
                        batchUrl = URL + "&deleteflag=T";
                    else
                        batchUrl = URL + "&deleteflag=F";

                    // The first batch carries deleteflag=T and every later one deleteflag=F, so
                    // batches must go out in order, starting with k = 0. If a later batch fails,
                    // the server keeps the replaced data plus only the batches sent so far.
                    string sortdata = Program.ObjInvoiceDL.webPostMethod(jsonString, batchUrl, "", "");
                }
                // 1 means the loop finished, which includes an empty table where no post was made.
                return 1;
            }
            catch (Exception ex)
            {
                // The catch covers parsing, the balance reads and the posts alike, so the message
                // box is the only sign of which step failed.
                MessageBox.Show(ex.Message);
                // The caller learns only success or failure, not how many batches were already
                // sent.
                return 0;
            }
        }
    }
}
