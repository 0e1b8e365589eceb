/*
 * Holds one account's data as a single unit: a master record, a details record and any number of
 * balance rows, grouped so they can be built, filled and passed around together. The nested
 * classes are plain property bags with no logic, and the AB_, AD_ and AM_ prefixes mark which
 * record a value belongs to. Each of the three records carries its own account id, and nothing
 * here links them, so code that fills an AccountList must keep AB_AccId, AD_AccId and AM_AccId
 * equal itself.
 */
using System;
using System.Collections.Generic;


namespace SyncModels
{
    public class AccountList
    {
        /// <summary>
        /// These are public fields rather than properties. The constructor sets them, but any
        /// caller can reassign them, including to null.
        /// </summary>
        public Accountmaster accountmaster;
        public Accountdetails accountdetails;
        /// <summary>
        /// There is one row per entry the caller adds, and a new AccountList starts with an empty
        /// list.
        /// </summary>
        public List<Accountbalance> accountbalance;
        /// <summary>
        /// Creates all three parts up front so a fresh instance has no null member to check before
        /// filling. Every property inside them starts at its type default, such as 0, null or
        /// false.
        /// </summary>
        public AccountList()
        {
            accountmaster = new Accountmaster();
            accountdetails = new Accountdetails();
            accountbalance = new List<Accountbalance>();
        
        }
        /// <summary>
        /// This class is nested, so code outside refers to it as AccountList.Accountbalance, and
        /// likewise for the other two records.
        /// </summary>
        public class Accountbalance
        {

            public long AB_Id { get; set; }
            /// <summary>
            /// Year data is held twice, as AB_Year1 and AB_Year2 numbers and as the AB_Year string,
            /// and nothing here keeps them in agreement.
            /// </summary>
            public long AB_Year1 { get; set; }
            public long AB_Year2 { get; set; }
            public string AB_Year { get; set; }
            public long AB_AccId { get; set; }
            /// <summary>
            /// Amount and sign are kept apart, in AB_Opening and AB_OpeningSign. The same split is
            /// used for the closing values here and in Accountmaster, so reading a balance needs
            /// both fields.
            /// </summary>
            public decimal AB_Opening { get; set; }
            public string AB_OpeningSign { get; set; }
            public decimal AB_Closing { get; set; }
            public string AB_ClosingSign { get; set; }
            /// <summary>
            /// This flag is a bool, while Accountdetails and Accountmaster keep their delete flags
            /// as strings, so each record's flag has to be read by its own type.
            /// </summary>
            public bool AB_DeleteFlag { get; set; }

        }

        public class Accountdetails
        {
            public long AD_AccId { get; set; }
            public long AD_UserId { get; set; }
            public string AD_Brand { get; set; }
            public string AD_CtPerson1 { get; set; }
            public string AD_CtPerson2 { get; set; }
            public string AD_CtPerson3 { get; set; }
            public string AD_CtPerson4 { get; set; }
            public string AD_CtPerson5 { get; set; }
            public string AD_Address1 { get; set; }
            public string AD_Address2 { get; set; }
            public string AD_Address3 { get; set; }
            public string AD_Area { get; set; }
            public string AD_City { get; set; }
            public string AD_Pin { get; set; }
            public string AD_State { get; set; }
            public string AD_Country { get; set; }
            public string AD_Phone_O1 { get; set; }
            public string AD_Phone_O2 { get; set; }
            public string AD_Phone_R { get; set; }
            public string AD_Fax { get; set; }
            public string AD_Mobile1 { get; set; }
            public string AD_Mobile2 { get; set; }
            public string AD_Email { get; set; }
            public string AD_Website { get; set; }
            public string AD_DLNo1 { get; set; }
            public string AD_DLNo2 { get; set; }
            public string AD_CSTNo { get; set; }
            public string AD_TinNo { get; set; }
            public string AD_PANNo { get; set; }
            public string AD_AadharNo { get; set; }
            public string AD_LicenceNo { get; set; }
            /// <summary>
            /// This date is nullable and stays null until set, unlike AD_LicenceExpdate further
            /// down.
            /// </summary>
            public DateTime? AD_Licencedate { get; set; }
            public string AD_ECCNo { get; set; }
            public string AD_ESICNo { get; set; }
            public string AD_OANo { get; set; }
            public string AD_RegistrationNo { get; set; }
            public string AD_PFNo { get; set; }
            /// <summary>
            /// These id and type fields are longs, so an unset reference reads as 0 rather than
            /// null.
            /// </summary>
            public long AD_TaxTypeId { get; set; }
            public long AD_InvTypeId { get; set; }
            public decimal AD_TaxPer { get; set; }
            public string AD_TaxForm { get; set; }
            public string AD_TaxFormDesc { get; set; }
            public string AD_VatType { get; set; }
            public string AD_UsedInVat { get; set; }
            public long AD_Tax1AccId { get; set; }
            public decimal AD_TDSPer { get; set; }
            public string AD_TDSFlag { get; set; }
            public decimal AD_TCSPer { get; set; }
            public string AD_TCSFlag { get; set; }
            public long AD_AgentId1 { get; set; }
            public long AD_AgentId2 { get; set; }
            public long AD_HasteId { get; set; }
            public long AD_PartyId { get; set; }
            public string AD_MainParty { get; set; }
            public string AD_ShowInAll { get; set; }
            public string AD_Transport { get; set; }
            public long AD_TransportId { get; set; }
            public decimal AD_CreditLimit { get; set; }
            public decimal AD_Discount { get; set; }
            public decimal AD_Discount2 { get; set; }
            public decimal AD_RDRate { get; set; }
            /// <summary>
            /// Day counts are ints, while the rates and percentages around them are decimals.
            /// </summary>
            public int AD_CreditDays { get; set; }
            public string AD_Comm { get; set; }
            public string AD_CommType { get; set; }
            public decimal AD_CommRate { get; set; }
            public decimal AD_QtyDisc { get; set; }
            public int AD_APPDays { get; set; }
            public string AD_BlackCustFlag { get; set; }
            public string AD_CINNo { get; set; }
            public string AD_DeliveryAt { get; set; }
            public string AD_DeleteFlag { get; set; }
            public string AD_Remarks { get; set; }
            public string AD_CGSTNo { get; set; }
            public string AD_IGSTNo { get; set; }
            public string AD_SGSTNo { get; set; }
            public string AD_GState { get; set; }
            public string AD_GStateCode { get; set; }
            public string AD_GSTType { get; set; }
            /// <summary>
            /// Unlike AD_Licencedate and AD_Birthdate, this date is not nullable, so when unset it
            /// reads as DateTime.MinValue rather than null.
            /// </summary>
            public DateTime AD_LicenceExpdate { get; set; }
            public string AD_ReferenceName { get; set; }
            public string AD_ReferenceNo { get; set; }
            public string AD_ReputedPersonName { get; set; }
            public string AD_ReputedPersonNo { get; set; }
            public string AD_Chithiday { get; set; }
            public string AD_FromTime { get; set; }
            public string AD_ToTime { get; set; }
            public string AD_LoginId { get; set; }
            public string AD_LoginPassword { get; set; }
            public string AD_ItemRateType { get; set; }
            public string AD_CIR { get; set; }
            public DateTime? AD_Birthdate { get; set; }
            public decimal AD_PODCharges { get; set; }
            public string AD_ExtraNo1 { get; set; }
            public string AD_ExtraNo2 { get; set; }
        }

        public class Accountmaster
        {
            /// <summary>
            /// This key is separate from AD_AccId and AB_AccId and must be kept equal to them by
            /// whoever fills the list.
            /// </summary>
            public long AM_AccId { get; set; }
            public string AM_AccCode { get; set; }
            public string AM_AccName { get; set; }
            public string AM_AccAlias { get; set; }
            public string AM_AccType { get; set; }
            public string AM_CustType { get; set; }
            public string AM_Flag { get; set; }
            public long AM_GrpNo { get; set; }
            public long AM_SubGrpNo { get; set; }
            public long AM_Level { get; set; }
            public string AM_Year { get; set; }
            /// <summary>
            /// The opening and closing amounts follow the same amount-plus-sign split as
            /// Accountbalance, held here for the master record.
            /// </summary>
            public decimal AM_Opening { get; set; }
            public string AM_OpeningSign { get; set; }
            public decimal AM_Closing { get; set; }
            public string AM_ClosingSign { get; set; }
            public string AM_Remarks { get; set; }
            public string AM_Prefix { get; set; }
            public string AM_Suffix { get; set; }
            public string AM_OpeningFlag { get; set; }
            public string AM_DeleteFlag { get; set; }
            public string AM_WhatsappNo { get; set; }
            /// <summary>
            /// This date is not nullable, so an unset value reads as DateTime.MinValue.
            /// AM_ModifiedDate below is nullable and stays null until set.
            /// </summary>
            public DateTime AM_EntryDate { get; set; }
            public DateTime? AM_ModifiedDate { get; set; }
            public long AM_MacId { get; set; }
            public long AM_RecId { get; set; }
            public long AM_UserId { get; set; }
            public string AM_Type { get; set; }
            public string AM_SubType { get; set; }
            public string AM_UpOpening { get; set; }
        }
    }
}
