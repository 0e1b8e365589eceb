/*
 * Holds one record's worth of contact, address, tax, credit, agent, transport, bank and login
 * values as plain fields, each exposed through a public property that only reads and writes that
 * field. The constructor sets the inherited TableName to "account_detail"; nothing else in the
 * class talks to the base type. No property validates, converts or links one value to another, so
 * every rule about ranges, formats or consistency between fields belongs to the caller. A fresh
 * instance has zero numbers, null strings, '\0' flags, false booleans and DateTime.MinValue dates,
 * except MainParty, which starts as "Y".
 */
using System;

namespace ABM6_Account
{
    /// <summary>
    /// Inherits from LorraTor.AmiData; the only inherited member this class touches is TableName.
    /// Every setter accepts any value of its type, including null for strings and negative numbers
    /// for the numeric fields, and stores it unchanged.
    /// </summary>
    public class AccountDetail : LorraTor.AmiData
    {
        /// <summary>
        /// Fields from here down to AD_Discount are protected, so a subclass can read or change
        /// them directly without going through the properties. The fields declared later, next to
        /// their own properties, are private and a subclass can reach them only through those
        /// properties.
        /// </summary>
        protected Int64 AD_AccId = new long();
        protected Int64 AD_UserId = new long();
        /// <summary>
        /// String fields without an initializer start as null rather than empty, so a caller that
        /// concatenates or measures one before it is assigned must allow for null.
        /// </summary>
        protected string AD_CtPerson1;
        protected string AD_CtPerson2;
        protected string AD_Address1;
        protected string AD_Address2;
        protected string AD_Address3;
        protected string AD_Area;
        protected string AD_City;
        protected string AD_Pin;
        protected string AD_State;
        protected string AD_Country;
        protected string AD_Phone_O1;
        protected string AD_Phone_O2;
        protected string AD_Phone_R;
        protected string AD_Fax;
        protected string AD_BankACnum;
        protected string AD_Mobile1;
        protected string AD_Mobile2;
        protected string AD_Email;
        protected string AD_Website;
        protected string AD_DLNo1;
        protected string AD_DLNo2;
        protected string AD_PrintingAddress;
        protected string AD_CSTNo;
        
        protected string AD_TinNo;
        protected string AD_PANNo;
        protected string AD_ECCNo;
        protected string AD_ESICNo;
        protected string AD_OANo;
        protected string AD_RegistrationNo;
        protected string AD_PFNo;
        protected string AD_Division;
        protected string AD_Range;
        protected string AD_Comm;
        protected string AD_ExtraNo1;
        protected string AD_ExtraNo2;
        protected Int64 AD_AgentId1 = new long();
        protected string AD_AgentName1;
        protected Int64 AD_AgentId2 = new long();
        protected Int64 AD_HasteId = new long();
        protected Int64 AD_PartyId = new long();
        /// <summary>
        /// The only string field given a starting value, so a new instance reports "Y" through
        /// MainParty__AD_MainParty before anything is loaded or assigned. Setting it to null or any
        /// other string is accepted as is.
        /// </summary>
        protected string AD_MainParty = "Y";
        protected string AD_ShowInAll;
        protected string AD_Transport;
        protected string AD_DBCPerc;
        protected string AD_QtyDisc;
        /// <summary>
        /// Numeric fields initialized with new long() or new double() start at 0, so an unset
        /// credit day count, credit limit or discount reads as 0 and cannot be told apart from an
        /// explicit 0.
        /// </summary>
        protected Int64 AD_CreditDays = new long();
        protected double AD_CreditLimit = new double();
        protected double AD_Discount = new double();

        /// <summary>
        /// Field initializers run first, then the base constructor, then this body, so the table
        /// name assigned here replaces any value the base constructor may have put in TableName.
        /// </summary>
        public AccountDetail()
        {
            // Hard-coded table name shared by every instance; code that reads TableName from this
            // object gets "account_detail" unless something changes it later.
            base.TableName = "account_detail";
        }

        /// <summary>
        /// Each property name ends, after a double underscore, with the exact name of the field it
        /// reads and writes, for example PinCode__AD_Pin backs AD_Pin and Limit__AD_CreditLimit
        /// backs AD_CreditLimit. Renaming a field without renaming its property breaks that match.
        /// </summary>
        public long AccID__AD_AccId
        {
            get { return AD_AccId; }
            set { AD_AccId = value;  }
        }

        public long UserId__AD_UserId
        {
            get { return AD_UserId; }
            set { AD_UserId = value; }
        }

        public string ContactPerson1__AD_CtPerson1
        {
            get { return AD_CtPerson1; }
            set { AD_CtPerson1 = value; }
        }

        public string ContactPerson2__AD_CtPerson2
        {
            get { return AD_CtPerson2; }
            set { AD_CtPerson2 = value; }
        }

        /// <summary>
        /// From here on each field is private and sits directly above the one property that uses
        /// it.
        /// </summary>
        private string AD_CtPerson3;
        public string ContactPerson3__AD_CtPerson3
        {
            get { return AD_CtPerson3; }
            set { AD_CtPerson3 = value; }
        }

        private string AD_CtMob1;
        public string CtMob1__AD_CtMob1
        {
            get { return AD_CtMob1; }
            set { AD_CtMob1 = value; }
        }

        private string AD_CtMob2;
        public string CtMob2__AD_CtMob2
        {
            get { return AD_CtMob2; }
            set { AD_CtMob2 = value; }
        }

        private string AD_CtMob3;
        public string CtMob3__AD_CtMob3
        {
            get { return AD_CtMob3; }
            set { AD_CtMob3 = value; }
        }

        /// <summary>
        /// A char field with no initializer starts as '\0', so an unset check flag matches no
        /// printable letter; code comparing it with a specific character sees it as neither value
        /// until it is assigned.
        /// </summary>
        private Char AD_CtChk1;
        public char CtChk1__AD_CtChk1
        {
            get { return AD_CtChk1; }
            set { AD_CtChk1 = value; }
        }

        private Char AD_CtChk2;
        public char CtChk2__AD_CtChk2
        {
            get { return AD_CtChk2; }
            set { AD_CtChk2 = value; }
        }

        private Char AD_CtChk3;
        public char CtChk3__AD_CtChk3
        {
            get { return AD_CtChk3; }
            set { AD_CtChk3 = value; }
        }

        /// <summary>
        /// Holds only the id; RateListName further down is a separate field, and setting one never
        /// changes the other.
        /// </summary>
        private long AD_RateListId = new long();
        public long RateListId__AD_RateListId
        {
            get { return AD_RateListId; }
            set { AD_RateListId = value; }
        }

        public string Address1__AD_Address1
        {
            get { return AD_Address1; }
            set { AD_Address1 = value; }
        }

        public string Address2__AD_Address2
        {
            get { return AD_Address2; }
            set { AD_Address2 = value; }
        }

        public string Address3__AD_Address3
        {
            get { return AD_Address3; }
            set { AD_Address3 = value; }
        }

        public string Area__AD_Area
        {
            get { return AD_Area; }
            set { AD_Area = value; }
        }

        public string City__AD_City
        {
            get { return AD_City; }
            set { AD_City = value; }
        }

        /// <summary>
        /// The pin is a string, so a value such as 012345 keeps its leading zero and any length or
        /// character set is accepted without checks.
        /// </summary>
        public string PinCode__AD_Pin
        {
            get { return AD_Pin; }
            set { AD_Pin = value; }
        }

        public string State__AD_State
        {
            get { return AD_State; }
            set { AD_State = value; }
        }

        public string Country__AD_Country
        {
            get { return AD_Country; }
            set { AD_Country = value; }
        }

        public string Phone01__AD_Phone_O1
        {
            get { return AD_Phone_O1; }
            set { AD_Phone_O1 = value; }
        }

        public string Phone02__AD_Phone_O2
        {
            get { return AD_Phone_O2; }
            set { AD_Phone_O2 = value; }
        }

        public string PhoneR__AD_Phone_R
        {
            get { return AD_Phone_R; }
            set { AD_Phone_R = value; }
        }

        public string Fax__AD_Fax
        {
            get { return AD_Fax; }
            set { AD_Fax = value; }
        }

        public string BankAcNum__AD_BankACnum
        {
            get { return AD_BankACnum; }
            set { AD_BankACnum = value; }
        }

        public string Mobile1__AD_Mobile1
        {
            get { return AD_Mobile1; }
            set { AD_Mobile1 = value; }
        }

        public string Mobile2__AD_Mobile2
        {
            get { return AD_Mobile2; }
            set { AD_Mobile2 = value; }
        }

        public string Email__AD_Email
        {
            get { return AD_Email; }
            set { AD_Email = value; }
        }

        public string Website__AD_Website
        {
            get { return AD_Website; }
            set { AD_Website = value; }
        }

        public string DlNo1__AD_DLNo1
        {
            get { return AD_DLNo1; }
            set { AD_DLNo1 = value; }
        }

        public string DlNo2__AD_DLNo2
        {
            get { return AD_DLNo2; }
            set { AD_DLNo2 = value; }
        }

        public string PrintingAddress__AD_PrintingAddress
        {
            get { return AD_PrintingAddress; }
            set { AD_PrintingAddress = value; }
        }

        public string CstNo__AD_CSTNo
        {
            get { return AD_CSTNo; }
            set { AD_CSTNo = value; }
        }

        /// <summary>
        /// The SGST, CGST and IGST numbers are three independent strings; nothing here copies one
        /// into another or checks that they agree.
        /// </summary>
        private string AD_SGSTNo;
        public string SGSTNo__AD_SGSTNo
        {
            get { return AD_SGSTNo; }
            set { AD_SGSTNo = value; }
        }

        private string AD_CGSTNo;
        public string CGSTNo__AD_CGSTNo
        {
            get { return AD_CGSTNo; }
            set { AD_CGSTNo = value; }
        }

        private string AD_ItemRateType;
        public string ItemRateType__AD_ItemRateType
        {
            get { return AD_ItemRateType; }
            set { AD_ItemRateType = value; }
        }

        /// <summary>
        /// A double that starts at 0 and takes any value, including negatives and NaN, because the
        /// setter does not check.
        /// </summary>
        private double AD_CIR = new double();
        public double CIR__AD_CIR
        {
            get { return AD_CIR; }
            set { AD_CIR = value; }
        }

        /// <summary>
        /// Starts at 0; no unit or range is enforced by this class.
        /// </summary>
        private double AD_Distance = new double();
        public double Distance__AD_Distance
        {
            get { return AD_Distance; }
            set { AD_Distance = value; }
        }

        private string AD_GSTType;
        public string GSTType__AD_GSTType
        {
            get { return AD_GSTType; }
            set { AD_GSTType = value; }
        }

        private string AD_IGSTNo;
        public string IGSTNo__AD_IGSTNo
        {
            get { return AD_IGSTNo; }
            set { AD_IGSTNo = value; }
        }

        public string TinNo__AD_TinNo
        {
            get { return AD_TinNo; }
            set { AD_TinNo = value; }
        }

        public string PanNo__AD_PANNo
        {
            get { return AD_PANNo; }
            set { AD_PANNo = value; }
        }

        private string AD_AadharNo;
        public string AadharNo__AD_AadharNo
        {
            get { return AD_AadharNo; }
            set { AD_AadharNo = value; }
        }

        private string AD_LicenceNo;
        public string LicenceNo__AD_LicenceNo
        {
            get { return AD_LicenceNo; }
            set { AD_LicenceNo = value; }
        }

        /// <summary>
        /// A new DateTime() equals DateTime.MinValue, so there is no separate "not set" state; code
        /// that needs to know whether a licence date was given has to compare against
        /// DateTime.MinValue.
        /// </summary>
        private DateTime AD_Licencedate = new DateTime();
        public DateTime Licencedate__AD_Licencedate
        {
            get { return AD_Licencedate; }
            set { AD_Licencedate = value; }
        }

        /// <summary>
        /// Not checked against Licencedate, so an expiry earlier than the licence date is stored
        /// without complaint.
        /// </summary>
        private DateTime AD_LicenceExpdate = new DateTime();
        public DateTime LicenceExpdate__AD_LicenceExpdate
        {
            get { return AD_LicenceExpdate; }
            set { AD_LicenceExpdate = value; }
        }

        private string AD_ReferenceName;
        public string ReferenceName__AD_ReferenceName
        {
            get { return AD_ReferenceName; }
            set { AD_ReferenceName = value; }
        }

        private string AD_ReferenceNo;
        public string ReferenceNo__AD_ReferenceNo
        {
            get { return AD_ReferenceNo; }
            set { AD_ReferenceNo = value; }
        }

        private string AD_ReputedPersonName;
        public string ReputedPersonName__AD_ReputedPersonName
        {
            get { return AD_ReputedPersonName; }
            set { AD_ReputedPersonName = value; }
        }

        private string AD_ReputedPersonNo;
        public string ReputedPersonNo__AD_ReputedPersonNo
        {
            get { return AD_ReputedPersonNo; }
            set { AD_ReputedPersonNo = value; }
        }

        public string EccNo__AD_ECCNo
        {
            get { return AD_ECCNo; }
            set { AD_ECCNo = value; }
        }

        public string EsicNo__AD_ESICNo
        {
            get { return AD_ESICNo; }
            set { AD_ESICNo = value; }
        }

        public string OaNo__AD_OANo
        {
            get { return AD_OANo; }
            set { AD_OANo = value; }
        }

        public string RegNo__AD_RegistrationNo
        {
            get { return AD_RegistrationNo; }
            set { AD_RegistrationNo = value; }
        }

        public string PfNo__AD_PFNo
        {
            get { return AD_PFNo; }
            set { AD_PFNo = value; }
        }

        public string Division__AD_Division
        {
            get { return AD_Division; }
            set { AD_Division = value; }
        }

        public string Range__AD_Range
        {
            get { return AD_Range; }
            set { AD_Range = value; }
        }

        public string Comm__AD_Comm
        {
            get { return AD_Comm; }
            set { AD_Comm = value; }
        }

        public string Extra1__AD_ExtraNo1
        {
            get { return AD_ExtraNo1; }
            set { AD_ExtraNo1 = value; }
        }

        public string Extra2__AD_ExtraNo2
        {
            get { return AD_ExtraNo2; }
            set { AD_ExtraNo2 = value; }
        }

        public long AgentId1__AD_AgentId1
        {
            get { return AD_AgentId1; }
            set { AD_AgentId1 = value; }
        }

        /// <summary>
        /// Unlike most properties its name has no __AD_ suffix. It stores a name separately from
        /// AgentId1__AD_AgentId1, so the caller must keep the id and the name in step.
        /// </summary>
        public string AgentName1
        {
            get { return AD_AgentName1; }
            set { AD_AgentName1 = value; }
        }

        /// <summary>
        /// No initializer, so it starts as null; it is not filled from AD_RateListId.
        /// </summary>
        private string AD_RateListName;
        public string RateListName
        {
            get { return AD_RateListName; }
            set { AD_RateListName = value; }
        }

        public long AgentId2__AD_AgentId2
        {
            get { return AD_AgentId2; }
            set { AD_AgentId2 = value; }
        }

        public long HasteId__AD_HasteId
        {
            get { return AD_HasteId; }
            set { AD_HasteId = value; }
        }

        private string AD_HasteName;
        /// <summary>
        /// Stored independently of HasteId__AD_HasteId, which it does not update or read.
        /// </summary>
        public string HasteName
        {
            get { return AD_HasteName; }
            set { AD_HasteName = value; }
        }

        public long PartyId__AD_PartyId
        {
            get { return AD_PartyId; }
            set { AD_PartyId = value; }
        }

        private string AD_PartName;
        /// <summary>
        /// Independent of PartyId__AD_PartyId; setting the id leaves this name unchanged and the
        /// reverse also holds.
        /// </summary>
        public string PartName
        {
            get { return AD_PartName; }
            set { AD_PartName = value; }
        }

        /// <summary>
        /// Returns "Y" from the field initializer until a caller assigns another value.
        /// </summary>
        public string MainParty__AD_MainParty
        {
            get { return AD_MainParty; }
            set { AD_MainParty = value; }
        }

        public string ShowAll__AD_ShowInAll
        {
            get { return AD_ShowInAll; }
            set { AD_ShowInAll = value; }
        }

        private string AD_TransportName;
        /// <summary>
        /// One of three transport values, along with Transport__AD_Transport and
        /// TransportId__AD_TransportId; each has its own field and none updates the others.
        /// </summary>
        public string TransportName
        {
            get { return AD_TransportName; }
            set { AD_TransportName = value; }
        }

        public string Transport__AD_Transport
        {
            get { return AD_Transport; }
            set { AD_Transport = value; }
        }

        /// <summary>
        /// Kept as a string, not a number, so no numeric range applies here and any arithmetic use
        /// needs the caller to parse it first.
        /// </summary>
        public string DbcPerc__AD_DBCPerc
        {
            get { return AD_DBCPerc; }
            set { AD_DBCPerc = value; }
        }

        /// <summary>
        /// Also a string; an empty or non-numeric value is stored as given.
        /// </summary>
        public string QtyDisc__AD_QtyDisc
        {
            get { return AD_QtyDisc; }
            set { AD_QtyDisc = value; }
        }

        /// <summary>
        /// A long starting at 0, separate from AD_CreditDays; neither field is derived from the
        /// other.
        /// </summary>
        private Int64 AD_APPDays = new long();
        public long APPDays__AD_APPDays
        {
            get { return AD_APPDays; }
            set { AD_APPDays = value; }
        }

        public long creditDays__AD_CreditDays
        {
            get { return AD_CreditDays; }
            set { AD_CreditDays = value; }
        }

        /// <summary>
        /// Credit limit as a double starting at 0. Discount, Discount2 and RDRate below follow the
        /// same pattern, with no upper or lower bound enforced.
        /// </summary>
        public double Limit__AD_CreditLimit
        {
            get { return AD_CreditLimit; }
            set { AD_CreditLimit = value; }
        }

        public double Discount__AD_Discount
        {
            get { return AD_Discount; }
            set { AD_Discount = value; }
        }

        private double AD_Discount2 = new double();
        public double Discount2__AD_Discount2
        {
            get { return AD_Discount2; }
            set { AD_Discount2 = value; }
        }

        private double AD_RDRate = new double();
        public double RDRate__AD_RDRate
        {
            get { return AD_RDRate; }
            set { AD_RDRate = value; }
        }

        private Char AD_UsedInVat;
        public char UsedInVat__AD_UsedInVat
        {
            get { return AD_UsedInVat; }
            set { AD_UsedInVat = value; }
        }

        /// <summary>
        /// TaxTypeId, InvTypeId and Tax1AccId are int where the other ids in this class are long,
        /// so assigning a long id to them needs an explicit cast, and values above int.MaxValue do
        /// not fit.
        /// </summary>
        private int AD_TaxTypeId = new int();
        public int TaxTypeId__AD_TaxTypeId
        {
            get { return AD_TaxTypeId; }
            set { AD_TaxTypeId = value; }
        }

        private int AD_InvTypeId = new int();
        public int InvTypeId__AD_InvTypeId
        {
            get { return AD_InvTypeId; }
            set { AD_InvTypeId = value; }
        }

        /// <summary>
        /// The tax percentage is not tied to TaxTypeId or VatType; changing the type leaves this
        /// value as it was.
        /// </summary>
        private double AD_TaxPer = new double();
        public double TaxPer__AD_TaxPer
        {
            get { return AD_TaxPer; }
            set { AD_TaxPer = value; }
        }

        private string AD_TaxForm;
        public string TaxForm__AD_TaxForm
        {
            get { return AD_TaxForm; }
            set { AD_TaxForm = value; }
        }

        private string AD_VatType;
        public string VatType__AD_VatType
        {
            get { return AD_VatType; }
            set { AD_VatType = value; }
        }

        private int AD_Tax1AccId = new int();
        public int Tax1AccId__AD_Tax1AccId
        {
            get { return AD_Tax1AccId; }
            set { AD_Tax1AccId = value; }
        }

        /// <summary>
        /// The TDS flag and TDSPer below are separate, so a percentage can be set while the flag is
        /// '\0' or any other character; reading one never checks the other. TCSFlag and TCSPer
        /// behave the same way.
        /// </summary>
        private Char AD_TDSFlag;
        public char TDSFlag__AD_TDSFlag
        {
            get { return AD_TDSFlag; }
            set { AD_TDSFlag = value; }
        }

        private double AD_TDSPer = new double();
        public double TDSPer__AD_TDSPer
        {
            get { return AD_TDSPer; }
            set { AD_TDSPer = value; }
        }

        private Char AD_TCSFlag;
        public char TCSFlag__AD_TCSFlag
        {
            get { return AD_TCSFlag; }
            set { AD_TCSFlag = value; }
        }

        private double AD_TCSPer = new double();
        public double TCSPer__AD_TCSPer
        {
            get { return AD_TCSPer; }
            set { AD_TCSPer = value; }
        }

        private string AD_TaxFormDesc;
        public string TaxFormDesc__AD_TaxFormDesc
        {
            get { return AD_TaxFormDesc; }
            set { AD_TaxFormDesc = value; }
        }

        private Int64 AD_TransportId = new long();
        public long TransportId__AD_TransportId
        {
            get { return AD_TransportId; }
            set { AD_TransportId = value; }
        }

        private string AD_BankName;
        public string BankName__AD_BankName
        {
            get { return AD_BankName; }
            set { AD_BankName = value; }
        }

        private string AD_BranchName;
        public string BranchName__AD_BranchName
        {
            get { return AD_BranchName; }
            set { AD_BranchName = value; }
        }

        private string AD_Brand;
        public string Brand__AD_Brand
        {
            get { return AD_Brand; }
            set { AD_Brand = value; }
        }

        private string AD_IFCSCode;
        public string IFCSCode__AD_IFCSCode
        {
            get { return AD_IFCSCode; }
            set { AD_IFCSCode = value; }
        }

        private string AD_CINNo;
        public string CINNo__AD_CINNo
        {
            get { return AD_CINNo; }
            set { AD_CINNo = value; }
        }

        private string AD_Remarks;
        public string Remarks__AD_Remarks
        {
            get { return AD_Remarks; }
            set { AD_Remarks = value; }
        }

        private string AD_DeliveryAt;
        public string DeliveryAt__AD_DeliveryAt
        {
            get { return AD_DeliveryAt; }
            set { AD_DeliveryAt = value; }
        }

        /// <summary>
        /// This flag is a string, while the check and tax flags elsewhere in the class are chars,
        /// so comparisons must use a string value rather than a char literal.
        /// </summary>
        private string AD_BlackCustFlag;
        public string BlackCustFlag__AD_BlackCustFlag
        {
            get { return AD_BlackCustFlag; }
            set { AD_BlackCustFlag = value; }
        }

        private string AD_CommType;
        public string CommType__AD_CommType
        {
            get { return AD_CommType; }
            set { AD_CommType = value; }
        }

        /// <summary>
        /// CommRate is a double, while Comm__AD_Comm and CommType__AD_CommType are strings; the
        /// three are stored side by side with no link between them.
        /// </summary>
        private double AD_CommRate = new double();
        public double CommRate__AD_CommRate
        {
            get { return AD_CommRate; }
            set { AD_CommRate = value; }
        }

        /// <summary>
        /// A free string; no set of allowed values is enforced here.
        /// </summary>
        private string AD_CashCredit;
        public string CashCredit__AD_CashCredit
        {
            get { return AD_CashCredit; }
            set { AD_CashCredit = value; }
        }

        /// <summary>
        /// Contact persons 4 and 5, with their mobiles and check flags below, mirror the first
        /// three slots but use private fields, so a subclass reaches them only through these
        /// properties.
        /// </summary>
        private string AD_CtPerson4;
        public string ContactPerson4__AD_CtPerson4
        {
            get { return AD_CtPerson4; }
            set { AD_CtPerson4 = value; }
        }

        private string AD_CtPerson5;
        public string ContactPerson5__AD_CtPerson5
        {
            get { return AD_CtPerson5; }
            set { AD_CtPerson5 = value; }
        }

        private string AD_CtMob4;
        public string CtMob4__AD_CtMob4
        {
            get { return AD_CtMob4; }
            set { AD_CtMob4 = value; }
        }

        private string AD_CtMob5;
        public string CtMob5__AD_CtMob5
        {
            get { return AD_CtMob5; }
            set { AD_CtMob5 = value; }
        }

        private Char AD_CtChk4;
        public char CtChk4__AD_CtChk4
        {
            get { return AD_CtChk4; }
            set { AD_CtChk4 = value; }
        }

        private Char AD_CtChk5;
        public char CtChk5__AD_CtChk5
        {
            get { return AD_CtChk5; }
            set { AD_CtChk5 = value; }
        }

        /// <summary>
        /// The setter stores the string exactly as given, and the getter returns it unchanged, like
        /// every other property here.
        /// </summary>
        private string AD_TinPassword;
        public string TinPassword__AD_TinPassword
        {
            get { return AD_TinPassword; }
            set { AD_TinPassword = value; }
        }

        private string AD_District;
        public string District__AD_District
        {
            get { return AD_District; }
            set { AD_District = value; }
        }

        /// <summary>
        /// Separate from State__AD_State and from GStateCode__AD_GStateCode; setting the state name
        /// does not fill in its code.
        /// </summary>
        private string AD_GState;
        public string GState__AD_GState
        {
            get { return AD_GState; }
            set { AD_GState = value; }
        }

        private string AD_GStateCode;
        public string GStateCode__AD_GStateCode
        {
            get { return AD_GStateCode; }
            set { AD_GStateCode = value; }
        }

        /// <summary>
        /// A new Boolean() is false, so an unset instance reads as not IsExportIGST.
        /// </summary>
        private Boolean AD_IsExportIGST = new Boolean();
        public bool IsExportIGST__AD_IsExportIGST
        {
            get { return AD_IsExportIGST; }
            set { AD_IsExportIGST = value; }
        }

        private string AD_Chithiday;
        public string Chithiday__AD_Chithiday
        {
            get { return AD_Chithiday; }
            set { AD_Chithiday = value; }
        }

        /// <summary>
        /// Starts at 0 and accepts any double.
        /// </summary>
        private double AD_PODCharges = new double();
        public double PODCharges__AD_PODCharges
        {
            get { return AD_PODCharges; }
            set { AD_PODCharges = value; }
        }

        private string AD_PaymentDay;
        public string PaymentDay__AD_PaymentDay
        {
            get { return AD_PaymentDay; }
            set { AD_PaymentDay = value; }
        }

        /// <summary>
        /// FromTime and ToTime below start at DateTime.MinValue and are not compared, so ToTime may
        /// be set earlier than FromTime.
        /// </summary>
        private DateTime AD_FromTime = new DateTime();
        public DateTime FromTime__AD_FromTime
        {
            get { return AD_FromTime; }
            set { AD_FromTime = value; }
        }

        private DateTime AD_ToTime = new DateTime();
        public DateTime ToTime__AD_ToTime
        {
            get { return AD_ToTime; }
            set { AD_ToTime = value; }
        }

        /// <summary>
        /// PaymentFrom and PaymentTo are likewise independent; no check keeps PaymentFrom on or
        /// before PaymentTo.
        /// </summary>
        private DateTime AD_PaymentFrom = new DateTime();
        public DateTime PaymentFrom__AD_PaymentFrom
        {
            get { return AD_PaymentFrom; }
            set { AD_PaymentFrom = value; }
        }

        private DateTime AD_PaymentTo = new DateTime();
        public DateTime PaymentTo__AD_PaymentTo
        {
            get { return AD_PaymentTo; }
            set { AD_PaymentTo = value; }
        }

        /// <summary>
        /// Unset birth dates read as DateTime.MinValue, which a caller must treat as "no date" if
        /// that distinction matters.
        /// </summary>
        private DateTime AD_BirthDate = new DateTime();
        public DateTime BirthDate__AD_BirthDate
        {
            get { return AD_BirthDate; }
            set { AD_BirthDate = value; }
        }

        /// <summary>
        /// LoginId and LoginPassword are plain strings that start as null; nothing here checks that
        /// one is set when the other is.
        /// </summary>
        private string AD_LoginId;
        public string LoginId__AD_LoginId
        {
            get { return AD_LoginId; }
            set { AD_LoginId = value; }
        }

        /// <summary>
        /// Returned exactly as stored, with no transformation on get or set.
        /// </summary>
        private string AD_LoginPassword;
        public string LoginPassword__AD_LoginPassword
        {
            get { return AD_LoginPassword; }
            set { AD_LoginPassword = value; }
        }
    }
}
