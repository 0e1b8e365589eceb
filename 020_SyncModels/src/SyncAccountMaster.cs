/*
 * Bundles one account's master record, its detail record and its list of balance rows into a
 * single object, so they can be built, passed around and read together. The outer constructor
 * creates all three parts up front, so a new instance never holds a null part. The three nested
 * classes are plain property bags: each public property reads and writes its own private field
 * with no checks, conversion or side effects. A fourth nested class holds a login record and is
 * not referenced by any field of the outer class.
 */
using System;
using System.Collections.Generic;

namespace SyncModels
{
    /// <summary>
    /// Aggregate root for one account. Its three fields are public and can be reassigned, so the
    /// non-null state set by the constructor lasts only until a caller writes null into one of
    /// them.
    /// </summary>
    public class SyncAccountMaster
    {
        /// <summary>
        /// Header record for the account. Nothing here ties its AM_AccId to AD_AccId in
        /// accountdetails or to AB_AccId in the balance rows, so any agreement between those ids
        /// must be kept by whatever fills this object.
        /// </summary>
        public Accountmaster accountmaster;
        /// <summary>
        /// One detail record per account, unlike accountbalance, which can hold any number of rows.
        /// </summary>
        public Accountdetails accountdetails;
        /// <summary>
        /// Balance rows for this account; zero rows is a valid state and is what a freshly built
        /// instance holds.
        /// </summary>
        public List<Accountbalance> accountbalance;

        /// <summary>
        /// Creates empty parts so callers can set properties straight away, for example
        /// obj.accountmaster.AM_AccName = x, without first checking for null.
        /// </summary>
        public SyncAccountMaster()
        {
            // Every property of a new Accountmaster keeps its default: strings are null, numbers
            // are 0, AM_EntryDate is DateTime.MinValue and AM_ModifiedDate is null.
            accountmaster = new Accountmaster();
            accountdetails = new Accountdetails();
            // Starts as an empty list rather than null, so looping over accountbalance or calling
            // Add works without a null check.
            accountbalance = new List<Accountbalance>();
        }
        /// <summary>
        /// Standalone login record nested inside the aggregate. It has an account id, name, login
        /// id, password, user type and mobile, and is filled only by code that creates it directly.
        /// </summary>
        public class userDetails
        {
            /// <summary>
            /// Account id for this login; 0 until it is assigned, because long fields default to 0.
            /// </summary>
            private long _au_accid;
            private string _au_accname;
            private string _au_loginid;
            private string _au_loginpwd;
            private string _au_usertype;
            private string _au_mobile;
            /// <summary>
            /// Like every property in this file, this is a direct pass-through to its backing
            /// field, so whatever is assigned, including null or out-of-range values, is stored and
            /// returned unchanged.
            /// </summary>
            public long au_accid { get { return _au_accid; } set { _au_accid = value; } }

            public string au_accname { get {return _au_accname; }set {_au_accname = value; } }

            public string au_loginid { get { return _au_loginid; } set { _au_loginid = value; } }

            /// <summary>
            /// Stored and returned as the exact string assigned; nothing here transforms it.
            /// </summary>
            public string au_loginpwd { get { return _au_loginpwd; } set { _au_loginpwd = value; } }

            public string au_usertype { get { return _au_usertype; } set { _au_usertype = value; } }

            public string au_mobile { get { return _au_mobile; } set { _au_mobile = value; } }
        }

        /// <summary>
        /// One balance row: an id, the owning account id, year values, opening and closing amounts
        /// with their signs, and a deletion marker. A new instance has both amounts at 0, both sign
        /// strings null and the delete flag false.
        /// </summary>
        public class Accountbalance
        {
            private long _ab_id;
            /// <summary>
            /// AB_Year1 and AB_Year2 are numeric while AB_Year is a string. They are independent
            /// fields, and setting one does not update the others.
            /// </summary>
            private long _ab_year1;
            private long _ab_year2;
            private string _ab_year;
            private long _ab_accid;
            /// <summary>
            /// The amount and its sign live in separate properties. Code that copies or compares a
            /// balance should therefore carry AB_Opening and AB_OpeningSign together, and likewise
            /// AB_Closing and AB_ClosingSign.
            /// </summary>
            private decimal _ab_opening;
            private string _ab_openingsign;
            private decimal _ab_closing;
            private string _ab_closingsign;
            /// <summary>
            /// Here the delete marker is a bool, false by default. In Accountdetails and
            /// Accountmaster it is a string, so a check such as AB_DeleteFlag == true cannot be
            /// reused on those classes.
            /// </summary>
            private bool _ab_deleteflag;

            public long AB_Id { get { return _ab_id; } set { _ab_id = value; } }

            public long AB_Year1 { get { return _ab_year1; } set { _ab_year1 = value; } }

            public long AB_Year2 { get { return _ab_year2; } set { _ab_year2 = value; } }

            public string AB_Year { get { return _ab_year; } set { _ab_year = value; } }

            public long AB_AccId { get { return _ab_accid; } set { _ab_accid = value; } }

            public decimal AB_Opening { get { return _ab_opening; } set { _ab_opening = value; } }

            public string AB_OpeningSign { get { return _ab_openingsign; } set { _ab_openingsign = value; } }

            public decimal AB_Closing { get { return _ab_closing; } set { _ab_closing = value; } }

            public string AB_ClosingSign { get { return _ab_closingsign; } set { _ab_closingsign = value; } }

            public bool AB_DeleteFlag { get { return _ab_deleteflag; } set { _ab_deleteflag = value; } }
        }

          
        /// <summary>
        /// Wide detail record for one account: contact people, addresses, phones, registration and
        /// tax numbers, tax and discount settings, agent and transport links, credit terms, login
        /// values and extra numbers. Every member is an independent get/set pair, and no property
        /// depends on or updates another.
        /// </summary>
        public class Accountdetails
        {
            private long _ad_accid;
            private long _ad_userid;
            private string _ad_brand;
            private string _ad_ctperson1;
            private string _ad_ctperson2;
            private string _ad_ctperson3;
            private string _ad_ctperson4;
            private string _ad_ctperson5;
            private string _ad_address1;
            private string _ad_address2;
            private string _ad_address3;
            private string _ad_area;
            private string _ad_city;
            private string _ad_pin;
            private string _ad_state;
            private string _ad_country;
            private string _ad_phone_o1;
            private string _ad_phone_o2;
            private string _ad_phone_r;
            private string _ad_fax;
            private string _ad_mobile1;
            private string _ad_mobile2;
            private string _ad_email;
            private string _ad_website;
            private string _ad_dlno1;
            private string _ad_dlno2;
            private string _ad_CSTno;
            private string _ad_tinno;
            private string _ad_panno;
            private string _ad_aadharno;
            private string _ad_licenceno;
            /// <summary>
            /// Nullable, so a detail record can carry "no date" as null. Compare _ad_licenceexpdate
            /// further down, which cannot be null.
            /// </summary>
            private DateTime? _ad_licencedate;
            private string _ad_eccno;
            private string _ad_esicno;
            private string _ad_oano;
            private string _ad_registrationno;
            private string _ad_pfno;
            /// <summary>
            /// Numeric link ids, such as the tax type, invoice type, tax account, agents, party and
            /// transport ids, default to 0 when unset. With a long there is no separate null state
            /// to mark an absent link.
            /// </summary>
            private long _ad_taxtypeid;
            private long _ad_invtypeid;
            /// <summary>
            /// Percentages and rates are decimals with no range check, so values below 0 or above
            /// 100 are stored as given.
            /// </summary>
            private decimal _ad_taxper;
            private string _ad_taxform;
            private string _ad_taxformdesc;
            private string _ad_vattype;
            private string _ad_usedinvat;
            private long _ad_tax1accid;
            private decimal _ad_tdsper;
            /// <summary>
            /// Flags in this class are strings rather than bools, so their allowed values are not
            /// constrained here. An unset flag reads as null, not as false.
            /// </summary>
            private string _ad_tdsflag;
            private decimal _ad_tcsper;
            private string _ad_tcsflag;
            private long _ad_agentid1;
            private long _ad_agentid2;
            private long _ad_asteid;
            private long _ad_partyid;
            private string _ad_mainparty;
            private string _ad_showinall;
            private string _ad_transport;
            private long _ad_transportid;
            /// <summary>
            /// Money and rate fields default to 0. Because decimal is not nullable, an unset credit
            /// limit and a credit limit of exactly 0 look the same.
            /// </summary>
            private decimal _ad_creditlimit;
            private decimal _ad_discount;
            private decimal _ad_discount2;
            private decimal _ad_rdrate;
            /// <summary>
            /// Day counts are int, unlike the long id fields. They default to 0 and accept negative
            /// values.
            /// </summary>
            private int _ad_creditdays;
            private string _ad_comm;
            private string _ad_commtype;
            private decimal _ad_commrate;
            private decimal _ad_qtydisc;
            private int _ad_appdays;
            private string _ad_blackcustflag;
            private string _ad_cinno;
            private string _ad_deliveryat;
            /// <summary>
            /// String delete marker, null when unset. This differs from the bool used in
            /// Accountbalance.
            /// </summary>
            private string _ad_deleteflag;
            private string _ad_remarks;
            private string _ad_cgstno;
            private string _ad_igstno;
            private string _ad_sgstno;
            private string _ad_gstate;
            private string _ad_gstatecode;
            private string _ad_gsttype;
            /// <summary>
            /// Not nullable, so an expiry date that was never set reads as DateTime.MinValue rather
            /// than null. Code testing for a missing expiry must compare against that value.
            /// </summary>
            private DateTime _ad_licenceexpdate;
            private string _ad_referencename;
            private string _ad_referenceno;
            private string _ad_reputedpersonname;
            private string _ad_reputedpersonno;
            private string _ad_chithiday;
            /// <summary>
            /// Times are kept as strings, so nothing here parses or checks their format or that the
            /// from time comes before the to time.
            /// </summary>
            private string _ad_fromtime;
            private string _ad_totime;
            private string _ad_loginid;
            private string _ad_loginpassword;
            private string _ad_itemratetype;
            private string _ad_cir;
            /// <summary>
            /// Nullable, so an unknown birth date stays null instead of falling back to
            /// DateTime.MinValue.
            /// </summary>
            private DateTime? _ad_birthdate;
            private decimal _ad_podcharges;
            private string _ad_extrano1;
            private string _ad_extrano2;

            /// <summary>
            /// The account id stored on the detail record. It is not copied from or checked against
            /// accountmaster.AM_AccId anywhere in this class.
            /// </summary>
            public long AD_AccId { get { return _ad_accid; } set { _ad_accid = value; } }

            public long AD_UserId { get { return _ad_userid; } set { _ad_userid = value; } }

            public string AD_Brand { get { return _ad_brand; } set { _ad_brand = value; } }

            public string AD_CtPerson1 { get { return _ad_ctperson1; } set { _ad_ctperson1 = value; } }

            public string AD_CtPerson2 { get { return _ad_ctperson2; } set { _ad_ctperson2 = value; } }

            public string AD_CtPerson3 { get { return _ad_ctperson3; } set { _ad_ctperson3 = value; } }

            public string AD_CtPerson4 { get { return _ad_ctperson4; } set { _ad_ctperson4 = value; } }

            public string AD_CtPerson5 { get { return _ad_ctperson5; } set { _ad_ctperson5 = value; } }

            public string AD_Address1 { get { return _ad_address1; } set { _ad_address1 = value; } }

            public string AD_Address2 { get { return _ad_address2; } set { _ad_address2 = value; } }

            public string AD_Address3 { get { return _ad_address3; } set { _ad_address3 = value; } }

            public string AD_Area { get { return _ad_area; } set { _ad_area = value; } }

            public string AD_City { get { return _ad_city; } set { _ad_city = value; } }

            public string AD_Pin { get { return _ad_pin; } set { _ad_pin = value; } }

            public string AD_State { get { return _ad_state; } set { _ad_state = value; } }

            public string AD_Country { get { return _ad_country; } set { _ad_country = value; } }

            public string AD_Phone_O1 { get { return _ad_phone_o1; } set { _ad_phone_o1 = value; } }

            public string AD_Phone_O2 { get { return _ad_phone_o2; } set { _ad_phone_o2 = value; } }

            public string AD_Phone_R { get { return _ad_phone_r; } set { _ad_phone_r = value; } }

            public string AD_Fax { get { return _ad_fax; } set { _ad_fax = value; } }

            public string AD_Mobile1 { get { return _ad_mobile1; } set { _ad_mobile1 = value; } }

            public string AD_Mobile2 { get { return _ad_mobile2; } set { _ad_mobile2 = value; } }

            public string AD_Email { get { return _ad_email; } set { _ad_email = value; } }

            public string AD_Website { get { return _ad_website; } set { _ad_website = value; } }

            public string AD_DLNo1 { get { return _ad_dlno1; } set { _ad_dlno1 = value; } }

            public string AD_DLNo2 { get { return _ad_dlno2; } set { _ad_dlno2 = value; } }

            public string AD_CSTNo { get { return _ad_CSTno; } set { _ad_CSTno = value; } }

            public string AD_TinNo { get { return _ad_tinno; } set { _ad_tinno = value; } }

            public string AD_PANNo { get { return _ad_panno; } set { _ad_panno = value; } }

            public string AD_AadharNo { get { return _ad_aadharno; } set { _ad_aadharno = value; } }

            public string AD_LicenceNo { get { return _ad_licenceno; } set { _ad_licenceno = value; } }

            /// <summary>
            /// Returns null when no date has been set, so callers must check HasValue before
            /// reading .Value.
            /// </summary>
            public DateTime? AD_Licencedate { get { return _ad_licencedate; } set { _ad_licencedate = value; } }

            public string AD_ECCNo { get { return _ad_eccno; } set { _ad_eccno = value; } }

            public string AD_ESICNo { get { return _ad_esicno; } set { _ad_esicno = value; } }

            public string AD_OANo { get { return _ad_oano; } set { _ad_oano = value; } }

            public string AD_RegistrationNo { get { return _ad_registrationno; } set { _ad_registrationno = value; } }

            public string AD_PFNo { get { return _ad_pfno; } set { _ad_pfno = value; } }

            public long AD_TaxTypeId { get { return _ad_taxtypeid; } set { _ad_taxtypeid = value; } }

            public long AD_InvTypeId { get { return _ad_invtypeid; } set { _ad_invtypeid = value; } }

            public decimal AD_TaxPer { get { return _ad_taxper; } set { _ad_taxper = value; } }

            public string AD_TaxForm { get { return _ad_taxform; } set { _ad_taxform = value; } }

            public string AD_TaxFormDesc { get { return _ad_taxformdesc; } set { _ad_taxformdesc = value; } }

            public string AD_VatType { get { return _ad_vattype; } set { _ad_vattype = value; } }

            public string AD_UsedInVat { get { return _ad_usedinvat; } set { _ad_usedinvat = value; } }

            public long AD_Tax1AccId { get { return _ad_tax1accid; } set { _ad_tax1accid = value; } }

            public decimal AD_TDSPer { get { return _ad_tdsper; } set { _ad_tdsper = value; } }

            public string AD_TDSFlag { get { return _ad_tdsflag; } set { _ad_tdsflag = value; } }

            public decimal AD_TCSPer { get { return _ad_tcsper; } set { _ad_tcsper = value; } }

            public string AD_TCSFlag { get { return _ad_tcsflag; } set { _ad_tcsflag = value; } }

            public long AD_AgentId1 { get { return _ad_agentid1; } set { _ad_agentid1 = value; } }

            public long AD_AgentId2 { get { return _ad_agentid2; } set { _ad_agentid2 = value; } }

            /// <summary>
            /// Public name and backing field name differ here. Serializers or mappers that work
            /// from property names see AD_HasteId, and reflection over fields sees _ad_asteid.
            /// </summary>
            public long AD_HasteId { get { return _ad_asteid; } set { _ad_asteid = value; } }

            public long AD_PartyId { get { return _ad_partyid; } set { _ad_partyid = value; } }

            public string AD_MainParty { get { return _ad_mainparty; } set { _ad_mainparty = value; } }

            public string AD_ShowInAll { get { return _ad_showinall; } set { _ad_showinall = value; } }

            public string AD_Transport { get { return _ad_transport; } set { _ad_transport = value; } }

            public long AD_TransportId { get { return _ad_transportid; } set { _ad_transportid = value; } }

            public decimal AD_CreditLimit { get { return _ad_creditlimit; } set { _ad_creditlimit = value; } }

            public decimal AD_Discount { get { return _ad_discount; } set { _ad_discount = value; } }

            public decimal AD_Discount2 { get { return _ad_discount2; } set { _ad_discount2 = value; } }

            public decimal AD_RDRate { get { return _ad_rdrate; } set { _ad_rdrate = value; } }

            public int AD_CreditDays { get { return _ad_creditdays; } set { _ad_creditdays = value; } }

            public string AD_Comm { get { return _ad_comm; } set { _ad_comm = value; } }

            public string AD_CommType { get { return _ad_commtype; } set { _ad_commtype = value; } }

            public decimal AD_CommRate { get { return _ad_commrate; } set { _ad_commrate = value; } }

            public decimal AD_QtyDisc { get { return _ad_qtydisc; } set { _ad_qtydisc = value; } }

            public int AD_APPDays { get { return _ad_appdays; } set { _ad_appdays = value; } }

            public string AD_BlackCustFlag { get { return _ad_blackcustflag; } set { _ad_blackcustflag = value; } }

            public string AD_CINNo { get { return _ad_cinno; } set { _ad_cinno = value; } }

            public string AD_DeliveryAt { get { return _ad_deliveryat; } set { _ad_deliveryat = value; } }

            /// <summary>
            /// Returns null for a new record, because string fields have no other default.
            /// </summary>
            public string AD_DeleteFlag { get { return _ad_deleteflag; } set { _ad_deleteflag = value; } }

            public string AD_Remarks { get { return _ad_remarks; } set { _ad_remarks = value; } }

            public string AD_CGSTNo { get { return _ad_cgstno; } set { _ad_cgstno = value; } }

            public string AD_IGSTNo { get { return _ad_igstno; } set { _ad_igstno = value; } }

            public string AD_SGSTNo { get { return _ad_sgstno; } set { _ad_sgstno = value; } }

            public string AD_GState { get { return _ad_gstate; } set { _ad_gstate = value; } }

            public string AD_GStateCode { get { return _ad_gstatecode; } set { _ad_gstatecode = value; } }

            public string AD_GSTType { get { return _ad_gsttype; } set { _ad_gsttype = value; } }

            /// <summary>
            /// Reads as DateTime.MinValue until assigned, since the underlying DateTime cannot be
            /// null.
            /// </summary>
            public DateTime AD_LicenceExpdate { get { return _ad_licenceexpdate; } set { _ad_licenceexpdate = value; } }

            public string AD_ReferenceName { get { return _ad_referencename; } set { _ad_referencename = value; } }

            public string AD_ReferenceNo { get { return _ad_referenceno; } set { _ad_referenceno = value; } }

            public string AD_ReputedPersonName { get { return _ad_reputedpersonname; } set { _ad_reputedpersonname = value; } }

            public string AD_ReputedPersonNo { get { return _ad_reputedpersonno; } set { _ad_reputedpersonno = value; } }

            public string AD_Chithiday { get { return _ad_chithiday; } set { _ad_chithiday = value; } }

            public string AD_FromTime { get { return _ad_fromtime; } set { _ad_fromtime = value; } }

            public string AD_ToTime { get { return _ad_totime; } set { _ad_totime = value; } }

            public string AD_LoginId { get { return _ad_loginid; } set { _ad_loginid = value; } }

            /// <summary>
            /// The login password is held as a plain string field, and this property returns it
            /// exactly as stored.
            /// </summary>
            public string AD_LoginPassword { get { return _ad_loginpassword; } set { _ad_loginpassword = value; } }

            public string AD_ItemRateType { get { return _ad_itemratetype; } set { _ad_itemratetype = value; } }

            public string AD_CIR { get { return _ad_cir; } set { _ad_cir = value; } }

            /// <summary>
            /// Null until assigned. Callers need HasValue before using the date.
            /// </summary>
            public DateTime? AD_Birthdate { get { return _ad_birthdate; } set { _ad_birthdate = value; } }

            public decimal AD_PODCharges { get { return _ad_podcharges; } set { _ad_podcharges = value; } }

            public string AD_ExtraNo1 { get { return _ad_extrano1; } set { _ad_extrano1 = value; } }

            public string AD_ExtraNo2 { get { return _ad_extrano2; } set { _ad_extrano2 = value; } }

        }

        /// <summary>
        /// Header record for an account: ids, code, name, alias, type values, grouping numbers,
        /// level, year, opening and closing amounts with signs, remarks, prefix and suffix, flags,
        /// contact number, entry and modification stamps, and machine, record and user ids.
        /// </summary>
        public class Accountmaster
        {
            private long _am_accid;
            private string _am_acccode;
            private string _am_accname;
            private string _am_accalias;
            private string _am_acctype;
            private string _am_custtype;
            private string _am_flag;
            /// <summary>
            /// Group, sub-group and level are stored as plain numbers. Nothing here checks that
            /// they refer to existing groups or that the level fits the grouping.
            /// </summary>
            private long _am_grpno;
            private long _am_subgrpno;
            private long _am_level;
            private string _am_year;
            /// <summary>
            /// As in Accountbalance, each amount is separate from its sign string, so the two must
            /// be read and written together to keep a balance meaningful.
            /// </summary>
            private decimal _am_opening;
            private string _am_openingsign;
            private decimal _am_closing;
            private string _am_closingsign;
            private string _am_remarks;
            private string _am_prefix;
            private string _am_suffix;
            /// <summary>
            /// String flags in this class, like the delete flag below, read as null until set and
            /// accept any string.
            /// </summary>
            private string _am_openingflag;
            private string _am_deleteflag;
            private string _am_whatsappno;
            /// <summary>
            /// Entry date cannot be null, so a record whose entry date was never assigned carries
            /// DateTime.MinValue.
            /// </summary>
            private DateTime _am_entrydate;
            /// <summary>
            /// Modified date is nullable and stays null until some code sets it. This lets a record
            /// that has never been modified be told apart from one that has.
            /// </summary>
            private DateTime? _am_modifieddate;
            /// <summary>
            /// Machine, record and user ids default to 0, so 0 is what an unassigned id looks like.
            /// </summary>
            private long _am_macid;
            private long _am_recid;
            private long _am_userid;
            private string _am_type;
            private string _am_subtype;
            /// <summary>
            /// String counterpart stored alongside the numeric AM_Opening. Setting one does not
            /// change the other.
            /// </summary>
            private string _am_upopening;

            public long AM_AccId { get { return _am_accid; } set { _am_accid = value; } }

            public string AM_AccCode { get { return _am_acccode; } set { _am_acccode = value; } }

            public string AM_AccName { get { return _am_accname; } set { _am_accname = value; } }

            public string AM_AccAlias { get { return _am_accalias; } set { _am_accalias = value; } }

            public string AM_AccType { get { return _am_acctype; } set { _am_acctype = value; } }

            public string AM_CustType { get { return _am_custtype; } set { _am_custtype = value; } }

            public string AM_Flag { get { return _am_flag; } set { _am_flag = value; } }

            public long AM_GrpNo { get { return _am_grpno; } set { _am_grpno = value; } }

            public long AM_SubGrpNo { get { return _am_subgrpno; } set { _am_subgrpno = value; } }

            public long AM_Level { get { return _am_level; } set { _am_level = value; } }

            public string AM_Year { get { return _am_year; } set { _am_year = value; } }

            public decimal AM_Opening { get { return _am_opening; } set { _am_opening = value; } }

            public string AM_OpeningSign { get { return _am_openingsign; } set { _am_openingsign = value; } }

            public decimal AM_Closing { get { return _am_closing; } set { _am_closing = value; } }

            public string AM_ClosingSign { get { return _am_closingsign; } set { _am_closingsign = value; } }

            public string AM_Remarks { get { return _am_remarks; } set { _am_remarks = value; } }

            public string AM_Prefix { get { return _am_prefix; } set { _am_prefix = value; } }

            public string AM_Suffix { get { return _am_suffix; } set { _am_suffix = value; } }

            public string AM_OpeningFlag { get { return _am_openingflag; } set { _am_openingflag = value; } }

            public string AM_DeleteFlag { get { return _am_deleteflag; } set { _am_deleteflag = value; } }

            public string AM_WhatsappNo { get { return _am_whatsappno; } set { _am_whatsappno = value; } }

            /// <summary>
            /// Returns DateTime.MinValue for a new instance unless the caller assigns a date.
            /// </summary>
            public DateTime AM_EntryDate { get { return _am_entrydate; } set { _am_entrydate = value; } }

            /// <summary>
            /// Null unless assigned. Callers must check HasValue before reading the date.
            /// </summary>
            public DateTime? AM_ModifiedDate { get { return _am_modifieddate; } set { _am_modifieddate = value; } }

            public long AM_MacId { get { return _am_macid; } set { _am_macid = value; } }

            public long AM_RecId { get { return _am_recid; } set { _am_recid = value; } }

            public long AM_UserId { get { return _am_userid; } set { _am_userid = value; } }

            public string AM_Type { get { return _am_type; } set { _am_type = value; } }

            public string AM_SubType { get { return _am_subtype; } set { _am_subtype = value; } }

            /// <summary>
            /// Independent of AM_Opening and AM_OpeningFlag. Writes to this property are not
            /// reflected in either of them.
            /// </summary>
            public string AM_UpOpening { get { return _am_upopening; } set { _am_upopening = value; } }
        }
    }




}
