/*
 * Loads one account by id from MySQL and fills an Account object with its master fields, detail
 * fields, current-year balance, group name and a second account's name. A single query joins
 * account_detail with account_master three times: for the account itself, for its group via
 * AM_GrpNo, and for the account whose id is in AD_partyid. It then left joins account_balance for
 * the company's current year. Each row read copies its columns into the Account and its
 * AccDetails, loads opening references through referenceM, and finishes with ReadPersonDetail. The
 * method works through the partial class's shared cn, objCmp, oGlobal and LogMessage members, and
 * any exception is shown in a message box, logged, and turned into a null result.
 */
namespace ABM6_Account.DataLayer {
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    using LorraTor;
    using MySql.Data.MySqlClient;
    using ABM6_reference;
    public partial class AccountDL {
        /// <summary>
        /// Returns a filled Account when the query yields a row. It returns a default-valued
        /// Account when there is no row, and null only when an exception is thrown. Because the
        /// joins to the detail row, the group master and the party master are inner joins, an
        /// account that lacks any one of them yields no row and comes back as a default Account
        /// rather than null.
        /// </summary>
        public Account ReadAccountNew_Agency(long AccId) {
            MySqlDataReader reader = null;
            try {
                // The reader runs on the shared cn field, and this method does not close that
                // connection.
                cn = objCmp.ConnectForReader(1);
                // The inner select narrows to the one account, and the outer left join keeps that
                // row when there is no balance row for the year; in that case every AB_ column is
                // DBNull. The ORDER BY only matters if the joins produce several rows for the same
                // id.
                string sql = "select * from (" +
              @"  select AD.*,  AM.*,AM1.AM_AccName GrpName,AM2.AM_AccName SubAgent  
 from  account_detail AD ,account_master AM ,account_master AM1 ,account_master AM2
 where AM2.AM_AccId = AD.AD_partyid and  AM.AM_GrpNo = AM1.Am_AccId and AM.AM_AccId=AD.AD_AccId
 and AM.AM_AccId=@AccId  ) A left join " +
                                        " (select * from account_balance ) B " +
                                         " on A.AM_AccId = B.AB_AccId and B.AB_Year = @Year order by A.AM_AccName ";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@AccId", AccId);
                // The year decides which account_balance row is joined, so the AB_ opening and
                // closing values are those for objCmp.CurrentYear only.
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);

                reader = cmd.ExecuteReader();
                Account dt = new Account();
                // Each row overwrites the same dt, so with several rows the last one wins. The
                // reference load and ReadPersonDetail also run once per row. With no rows the loop
                // body never runs, leaving Id at its default and Openingreferences unset.
                while (reader.Read()) {
                    // DBNull.ToString() returns an empty string, and Convert.ToInt32("") throws a
                    // FormatException, so a NULL in any column converted this way fails the whole
                    // read and returns null. This applies here and to the other unguarded integer
                    // columns below.
                    dt.Id__AM_AccId = Convert.ToInt32(reader["AM_AccId"].ToString());
                    dt.MacId__AM_MacId = Convert.ToInt32(reader["AM_MacId"].ToString());
                    dt.recordId__AM_RecId = Convert.ToInt32(reader["AM_RecId"].ToString());
                    dt.UserId__AM_UserId = Convert.ToInt32(reader["AM_UserId"].ToString());
                    dt.Code__AM_AccCode = reader["AM_AccCode"].ToString();
                    dt.Name__AM_AccName = reader["AM_AccName"].ToString();
                    dt.DisplayName__AM_AccAlias = reader["AM_AccAlias"].ToString();
                    dt.AccType__AM_AccType = reader["AM_AccType"].ToString();
                    dt.GroupNo__AM_GrpNo = Convert.ToInt32(reader["AM_GrpNo"].ToString());
                    dt.GroupName = reader["GrpName"].ToString();
                    dt.Year__AM_Year = reader["AM_Year"].ToString();
                    // Since DBNull.ToString() is "", the empty-string test is what catches a
                    // missing balance row. For example, no balance row for the year gives "" and
                    // Opening__AM_Opening becomes 0, while "1500.5" gives 1500.5.
                    if (reader["AB_Opening"] != null && reader["AB_Opening"].ToString() != "") {

                        dt.Opening__AM_Opening = Convert.ToDouble(reader["AB_Opening"].ToString());
                    } else {

                        dt.Opening__AM_Opening = 0;
                    }
                    if (reader["AB_OpeningSign"] != null && reader["AB_OpeningSign"].ToString() != "") {

                        dt.OpeningSign__AM_OpeningSign = reader["AB_OpeningSign"].ToString();
                    } else {

                        dt.OpeningSign__AM_OpeningSign = "";
                    }

                    // The master table's own opening amount and sign go into the separate Opening
                    // and OpeningSign properties, so the caller gets both the master value and the
                    // yearly balance value.
                    if (reader["AM_Opening"] != null && reader["AM_Opening"].ToString() != "") {

                        dt.Opening = Convert.ToDouble(reader["AM_Opening"].ToString());
                    } else {

                        dt.Opening = 0;
                    }
                    if (reader["AM_OpeningSign"] != null && reader["AM_OpeningSign"].ToString() != "") {

                        dt.OpeningSign = reader["AM_OpeningSign"].ToString();
                    } else {

                        dt.OpeningSign = "";
                    }

                    // Unlike the opening fields there is no else branch, so without a balance row
                    // the closing amount and sign keep whatever the new Account starts with.
                    if (reader["AB_Closing"] != null && reader["AB_Closing"].ToString() != "") {

                        dt.Closing__AM_Closing = Convert.ToDouble(reader["AB_Closing"].ToString());
                    }
                    if (reader["AB_ClosingSign"] != null && reader["AB_ClosingSign"].ToString() != "") {

                        dt.ClosingSign__AM_ClosingSign = reader["AB_ClosingSign"].ToString();
                    }
                    dt.Remarks__AM_Remarks = reader["AM_Remarks"].ToString();

                    // Every column from here is read from account_detail (AD_), which the inner
                    // join guarantees exists for any row returned.
                    dt.AccDetails.UserId__AD_UserId = Convert.ToInt32(reader["AD_UserId"].ToString());
                    dt.AccDetails.ContactPerson1__AD_CtPerson1 = reader["AD_CtPerson1"].ToString();
                    dt.AccDetails.ContactPerson2__AD_CtPerson2 = reader["AD_CtPerson2"].ToString();
                    dt.AccDetails.ContactPerson3__AD_CtPerson3 = reader["AD_CtPerson3"].ToString();
                    dt.AccDetails.CtMob1__AD_CtMob1 = reader["AD_CtMob1"].ToString();
                    dt.AccDetails.CtMob2__AD_CtMob2 = reader["AD_CtMob2"].ToString();
                    dt.AccDetails.CtMob3__AD_CtMob3 = reader["AD_CtMob3"].ToString();
                    // An empty (NULL) check flag is left unset. A longer value throws and fails the read.
                    if (reader["AD_CtChk1"].ToString() != "") { dt.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(reader["AD_CtChk1"].ToString()); }
                    if (reader["AD_CtChk2"].ToString() != "") { dt.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(reader["AD_CtChk2"].ToString()); }
                    if (reader["AD_CtChk3"].ToString() != "") { dt.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(reader["AD_CtChk3"].ToString()); }
                    dt.AccDetails.Address1__AD_Address1 = reader["AD_Address1"].ToString();
                    dt.AccDetails.Address2__AD_Address2 = reader["AD_Address2"].ToString();
                    dt.AccDetails.Address3__AD_Address3 = reader["AD_Address3"].ToString();
                    dt.AccDetails.Area__AD_Area = reader["AD_Area"].ToString();
                    dt.AccDetails.City__AD_City = reader["AD_City"].ToString();
                    dt.AccDetails.PinCode__AD_Pin = reader["AD_Pin"].ToString();
                    dt.AccDetails.State__AD_State = reader["AD_State"].ToString();
                    dt.AccDetails.Phone01__AD_Phone_O1 = reader["AD_Phone_O1"].ToString();
                    dt.AccDetails.Phone02__AD_Phone_O2 = reader["AD_Phone_O2"].ToString();
                    dt.AccDetails.Mobile1__AD_Mobile1 = reader["AD_Mobile1"].ToString();
                    dt.AccDetails.Mobile2__AD_Mobile2 = reader["AD_Mobile2"].ToString();
                    dt.AccDetails.PhoneR__AD_Phone_R = reader["AD_Phone_R"].ToString();
                    dt.AccDetails.Fax__AD_Fax = reader["AD_Fax"].ToString();
                    dt.AccDetails.Email__AD_Email = reader["AD_Email"].ToString();
                    dt.AccDetails.Website__AD_Website = reader["AD_Website"].ToString();
                    dt.AccDetails.DlNo1__AD_DLNo1 = reader["AD_DLNo1"].ToString();
                    dt.AccDetails.DlNo2__AD_DLNo2 = reader["AD_DLNo2"].ToString();

                    dt.AccDetails.PrintingAddress__AD_PrintingAddress = reader["AD_PrintingAddress"].ToString();

                    dt.AccDetails.CstNo__AD_CSTNo = reader["AD_CSTNo"].ToString();
                    dt.AccDetails.TinNo__AD_TinNo = reader["AD_TinNo"].ToString();
                    dt.AccDetails.PanNo__AD_PANNo = reader["AD_PANNo"].ToString();
                    dt.AccDetails.AadharNo__AD_AadharNo = reader["AD_AadharNo"].ToString();
                    dt.AccDetails.LicenceNo__AD_LicenceNo = reader["AD_LicenceNo"].ToString();
                    dt.AccDetails.EccNo__AD_ECCNo = reader["AD_ECCNo"].ToString();
                    dt.AccDetails.EsicNo__AD_ESICNo = reader["AD_ESICNo"].ToString();
                    dt.AccDetails.OaNo__AD_OANo = reader["AD_OANo"].ToString();
                    dt.AccDetails.RegNo__AD_RegistrationNo = reader["AD_RegistrationNo"].ToString();
                    dt.AccDetails.PfNo__AD_PFNo = reader["AD_PFNo"].ToString();
                    dt.AccDetails.Division__AD_Division = reader["AD_Division"].ToString();
                    dt.AccDetails.Range__AD_Range = reader["AD_Range"].ToString();
                    dt.AccDetails.Comm__AD_Comm = reader["AD_Comm"].ToString();
                    dt.AccDetails.Extra1__AD_ExtraNo1 = reader["AD_ExtraNo1"].ToString();
                    dt.AccDetails.Extra2__AD_ExtraNo2 = reader["AD_ExtraNo2"].ToString();
                    // AD_AgentId1, AD_AgentId2, AD_HasteId, AD_PartyId and AD_CreditDays go
                    // through Convert.ToInt32 without a guard, so each must hold a number or the
                    // read fails.
                    dt.AccDetails.AgentId1__AD_AgentId1 = Convert.ToInt32(reader["AD_AgentId1"].ToString());
                    dt.AccDetails.AgentName1 = reader["SubAgent"].ToString();
                    dt.AccDetails.AgentId2__AD_AgentId2 = Convert.ToInt32(reader["AD_AgentId2"].ToString());
                    dt.AccDetails.HasteId__AD_HasteId = Convert.ToInt32(reader["AD_HasteId"].ToString());
                    dt.AccDetails.PartyId__AD_PartyId = Convert.ToInt32(reader["AD_PartyId"].ToString());
                    dt.AccDetails.MainParty__AD_MainParty = reader["AD_MainParty"].ToString();
                    dt.AccDetails.ShowAll__AD_ShowInAll = reader["AD_ShowInAll"].ToString();
                    dt.AccDetails.Transport__AD_Transport = reader["AD_Transport"].ToString();
                    // The discount percentage and quantity discount are kept as raw text, not
                    // parsed to numbers.
                    dt.AccDetails.DbcPerc__AD_DBCPerc = reader["AD_DBCPerc"].ToString();
                    dt.AccDetails.QtyDisc__AD_QtyDisc = reader["AD_QtyDisc"].ToString();
                    dt.AccDetails.creditDays__AD_CreditDays = Convert.ToInt32(reader["AD_CreditDays"].ToString());

                    // These optional columns are guarded, so a NULL leaves the property at its
                    // initial value instead of throwing. A non-numeric text still throws in the
                    // parse.
                    if (reader["AD_CreditLimit"] != null && reader["AD_CreditLimit"].ToString() != "") {
                        dt.AccDetails.Limit__AD_CreditLimit = Convert.ToDouble(reader["AD_CreditLimit"].ToString());
                    }
                    if (reader["AD_Discount"] != null && reader["AD_Discount"].ToString() != "") {
                        dt.AccDetails.Discount__AD_Discount = Convert.ToDouble(reader["AD_Discount"].ToString());
                    }

                    if (reader["AD_TDSFlag"] != null && reader["AD_TDSFlag"].ToString() != "") {
                        // char.Parse needs exactly one character. "Y" parses, but a value such as
                        // "YES" throws and fails the read.
                        dt.AccDetails.TDSFlag__AD_TDSFlag = char.Parse(reader["AD_TDSFlag"].ToString());
                    }
                    if (reader["AD_TDSPer"] != null && reader["AD_TDSPer"].ToString() != "") {
                        dt.AccDetails.TDSPer__AD_TDSPer = double.Parse(reader["AD_TDSPer"].ToString());
                    }


                    if (reader["AD_UsedInVat"] != null && reader["AD_UsedInVat"].ToString() != "") {
                        dt.AccDetails.UsedInVat__AD_UsedInVat = char.Parse(reader["AD_UsedInVat"].ToString());
                    }

                    // The tax type and invoice type ids are parsed only when present, so a NULL
                    // keeps the property's initial value rather than forcing 0.
                    if (reader["AD_TaxTypeId"] != null && reader["AD_TaxTypeId"].ToString() != "") {
                        dt.AccDetails.TaxTypeId__AD_TaxTypeId = int.Parse(reader["AD_TaxTypeId"].ToString());
                    }

                    if (reader["AD_InvTypeId"] != null && reader["AD_InvTypeId"].ToString() != "") {
                        dt.AccDetails.InvTypeId__AD_InvTypeId = int.Parse(reader["AD_InvTypeId"].ToString());
                    }

                    if (reader["AD_TaxPer"] != null && reader["AD_TaxPer"].ToString() != "") {
                        dt.AccDetails.TaxPer__AD_TaxPer = double.Parse(reader["AD_TaxPer"].ToString());
                    }

                    if (reader["AD_TaxForm"] != null && reader["AD_TaxForm"].ToString() != "") {
                        dt.AccDetails.TaxForm__AD_TaxForm = reader["AD_TaxForm"].ToString();
                    }

                    if (reader["AD_VatType"] != null && reader["AD_VatType"].ToString() != "") {
                        dt.AccDetails.VatType__AD_VatType = reader["AD_VatType"].ToString();
                    }

                    if (reader["AD_Tax1AccId"] != null && reader["AD_Tax1AccId"].ToString() != "") {
                        dt.AccDetails.Tax1AccId__AD_Tax1AccId = int.Parse(reader["AD_Tax1AccId"].ToString());
                    }
                    if (reader["AD_TaxFormDesc"] != null && reader["AD_TaxFormDesc"].ToString() != "") {
                        dt.AccDetails.TaxFormDesc__AD_TaxFormDesc = reader["AD_TaxFormDesc"].ToString();
                    }

                    dt.AccDetails.PrintingAddress__AD_PrintingAddress = reader["AD_PrintingAddress"].ToString();
                    // A new referenceM is built for each row from the same company and global
                    // objects that this class holds.
                    referenceM objref = new referenceM(objCmp, oGlobal);
                    // References are looked up by the id just read from AM_AccId, so they belong
                    // to the row's account and are loaded only when a row exists.
                    dt.Openingreferences = objref.ReadCustomerRef(dt.Id__AM_AccId);

                    // dt is passed by ref after all other fields are set, so ReadPersonDetail sees
                    // the filled account and may replace the object this method returns.
                    ReadPersonDetail(ref dt);
                }
                // Not reached on an exception; in that path the catch closes the reader.
                reader.Close();
                // A missing account therefore comes back as a default Account, not null, and a
                // caller must tell the two cases apart.
                return dt;
            } catch (Exception Err) {
                // MySqlConnection allows only one open data reader at a time, so the reader is
                // closed here to leave the shared connection usable by the next query.
                if (reader != null && !reader.IsClosed) {
                    reader.Close();
                }
                // The message joins the runtime class name, this method's name, the exception
                // message and its source. For example: "Err ~ AccountDL ~  ReadAccountNew_Agency()
                // :   <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                // The message box is modal and blocks until it is dismissed, so the exception log
                // is written only after the user closes it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is returned only on this error path, and it tells callers that the read
                // failed rather than that the account was missing.
                return null;
            }

        }
    }
}
