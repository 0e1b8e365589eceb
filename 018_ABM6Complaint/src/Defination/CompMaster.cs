/*
 * Holds one complaint record as plain in-memory values: the class derives from AmiData, the
 * constructor puts the string "complaint_master" into the base's TableName, and every public
 * property reads or writes its own private field with no checks or side effects. Nearly all
 * properties share one name pattern, a word, a double underscore, then cm_ and the same word
 * again. The last four (Custname, BranchName, ServiceType, ItemName) do not follow it. No member
 * calls another, so properties can be set in any order and none depends on another's value.
 */
using LorraTor;
using System;

namespace ABM6_Complaint.Defination
{

    /// <summary>
    /// Adds only storage to AmiData; the one inherited member this class touches is TableName,
    /// which is set in the constructor.
    /// </summary>
    public class CompMaster : AmiData
    {
        /// <summary>
        /// Value-type fields like these start at 0 until set, so an unset id reads as 0 rather than
        /// as a missing value.
        /// </summary>
        long id;
        int macId;
        int recId;
        int userId;
        string year;
        long branchId;
        long serviceTypeId;
        /// <summary>
        /// This field backs servicetype__cm_servicetype, while the separate serviceTypeName field
        /// below backs the property named ServiceType. The two hold independent values, and setting
        /// one leaves the other unchanged.
        /// </summary>
        string serviceType;
        /// <summary>
        /// The four DateTime fields are value types, so dates that were never assigned report
        /// DateTime.MinValue rather than null.
        /// </summary>
        DateTime entryDate;
        DateTime modifiedDate;
        DateTime date;
        DateTime receivedOnDate;
        /// <summary>
        /// prefix, suffix, no, compNo and complainNo are stored independently. Nothing here builds
        /// compNo or complainNo from the others, so any relation between them is kept outside this
        /// class.
        /// </summary>
        string prefix;
        string suffix;
        int no;
        string compNo;
        string complainNo;
        long custId;
        string mobNo;
        string phoneNo;
        string custAddress;
        string email;
        long itemId;
        string modelDesc;
        string productSerialNo;
        string broughtBy;
        string accessoriesReceived;
        /// <summary>
        /// Nine fixed accessory slots with no collection behind them; a tenth slot would need both
        /// a new field and a matching property.
        /// </summary>
        string accessoriesName1;
        string accessoriesName2;
        string accessoriesName3;
        string accessoriesName4;
        string accessoriesName5;
        string accessoriesName6;
        string accessoriesName7;
        string accessoriesName8;
        string accessoriesName9;
        string accessoriesRemarks;
        /// <summary>
        /// Plain int quantities with no range check: negatives are stored as given, and unset
        /// values read as 0.
        /// </summary>
        int lensFQty;
        int lensBQty;
        /// <summary>
        /// Ten fixed observation slots, handled the same way as the accessory slots: one field and
        /// one property per slot.
        /// </summary>
        string observation1;
        string observation2;
        string observation3;
        string observation4;
        string observation5;
        string observation6;
        string observation7;
        string observation8;
        string observation9;
        string observation10;
        string description;
        string productCollectedBy;
        string priority;
        string status;
        string remarks1;
        string remarks2;
        string remarks3;
        string extra1;
        string extra2;
        string extra3;
        /// <summary>
        /// These four fields back the properties without the __cm_ part, and they sit beside
        /// custId, branchId, serviceTypeId and itemId. Nothing here fills a name from its id, so
        /// each name stays null until a caller sets it.
        /// </summary>
        string custName;
        string branchName;
        string serviceTypeName;
        string itemName;

        /// <summary>
        /// Runs before any property is assigned, so every instance carries the table string from
        /// the start. All other fields keep their defaults: null strings, 0 numbers and
        /// DateTime.MinValue dates.
        /// </summary>
        public CompMaster()
        {
            base.TableName = "complaint_master";
        }

        /// <summary>
        /// Every property from here on is a direct pass-through: the getter returns the field, and
        /// the setter stores the given value unchanged, accepting null, empty strings, zero and
        /// negatives alike.
        /// </summary>
        public long id__cm_id
        {
            get { return id; }
            set { id = value; }
        }
        public int macid__cm_macid
        {
            get { return macId; }
            set { macId = value; }
        }
        public int recid__cm_recid
        {
            get { return recId; }
            set { recId = value; }
        }
        public int userid__cm_userid
        {
            get { return userId; }
            set { userId = value; }
        }
        /// <summary>
        /// The year is held as a string, unlike the numeric ids around it, so no numeric range
        /// applies to it.
        /// </summary>
        public string year__cm_year
        {
            get { return year; }
            set { year = value; }
        }
        public long branchid__cm_branchid
        {
            get { return branchId; }
            set { branchId = value; }
        }
        public long servicetypeid__cm_servicetypeid
        {
            get { return serviceTypeId; }
            set { serviceTypeId = value; }
        }
        public string servicetype__cm_servicetype
        {
            get { return serviceType; }
            set { serviceType = value; }
        }
        public DateTime entrydate__cm_entrydate
        {
            get { return entryDate; }
            set { entryDate = value; }
        }
        public DateTime modifieddate__cm_modifieddate
        {
            get { return modifiedDate; }
            set { modifiedDate = value; }
        }
        public DateTime date__cm_date
        {
            get { return date; }
            set { date = value; }
        }
        /// <summary>
        /// Backed by receivedOnDate; the property name uses the shorter rcvdon form.
        /// </summary>
        public DateTime rcvdondate__cm_rcvdondate
        {
            get { return receivedOnDate; }
            set { receivedOnDate = value; }
        }
        public string prefix__cm_prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }
        public string suffix__cm_suffix
        {
            get { return suffix; }
            set { suffix = value; }
        }
        public int no__cm_no
        {
            get { return no; }
            set { no = value; }
        }
        /// <summary>
        /// compno and complainno are two separate properties backed by two separate fields; writing
        /// one does not touch the other.
        /// </summary>
        public string compno__cm_compno
        {
            get { return compNo; }
            set { compNo = value; }
        }
        public string complainno__cm_complainno
        {
            get { return complainNo; }
            set { complainNo = value; }
        }
        public long custid__cm_custid
        {
            get { return custId; }
            set { custId = value; }
        }
        public string mobno__cm_mobno
        {
            get { return mobNo; }
            set { mobNo = value; }
        }
        public string phoneno__cm_phoneno
        {
            get { return phoneNo; }
            set { phoneNo = value; }
        }
        /// <summary>
        /// Search for this property by its exact spelling; its backing field is custAddress.
        /// </summary>
        public string custadress__cm_custadress
        {
            get { return custAddress; }
            set { custAddress = value; }
        }
        public string email__cm_email
        {
            get { return email; }
            set { email = value; }
        }
        public long itemid__cm_itemid
        {
            get { return itemId; }
            set { itemId = value; }
        }
        /// <summary>
        /// Unlike its neighbours, this name starts with a capital letter in both halves, and that
        /// spelling is the one callers must use.
        /// </summary>
        public string ModelDesc__cm_ModelDesc
        {
            get { return modelDesc; }
            set { modelDesc = value; }
        }
        /// <summary>
        /// Backed by productSerialNo; the property is spelled productseriolno in both halves of its
        /// name.
        /// </summary>
        public string productseriolno__cm_productseriolno
        {
            get { return productSerialNo; }
            set { productSerialNo = value; }
        }
        public string broughtby__cm_broughtby
        {
            get { return broughtBy; }
            set { broughtBy = value; }
        }
        /// <summary>
        /// Backed by accessoriesReceived and independent of the nine accessory name slots below;
        /// setting one never changes the others.
        /// </summary>
        public string accessoriesrcvd__cm_accessoriesrcvd
        {
            get { return accessoriesReceived; }
            set { accessoriesReceived = value; }
        }
        public string accessoriesname1__cm_accessoriesname1
        {
            get { return accessoriesName1; }
            set { accessoriesName1 = value; }
        }
        public string accessoriesname2__cm_accessoriesname2
        {
            get { return accessoriesName2; }
            set { accessoriesName2 = value; }
        }
        public string accessoriesname3__cm_accessoriesname3
        {
            get { return accessoriesName3; }
            set { accessoriesName3 = value; }
        }
        public string accessoriesname4__cm_accessoriesname4
        {
            get { return accessoriesName4; }
            set { accessoriesName4 = value; }
        }
        public string accessoriesname5__cm_accessoriesname5
        {
            get { return accessoriesName5; }
            set { accessoriesName5 = value; }
        }
        public string accessoriesname6__cm_accessoriesname6
        {
            get { return accessoriesName6; }
            set { accessoriesName6 = value; }
        }
        public string accessoriesname7__cm_accessoriesname7
        {
            get { return accessoriesName7; }
            set { accessoriesName7 = value; }
        }
        public string accessoriesname8__cm_accessoriesname8
        {
            get { return accessoriesName8; }
            set { accessoriesName8 = value; }
        }
        public string accessoriesname9__cm_accessoriesname9
        {
            get { return accessoriesName9; }
            set { accessoriesName9 = value; }
        }
        public string accessoriesremarks__cm_accessoriesremarks
        {
            get { return accessoriesRemarks; }
            set { accessoriesRemarks = value; }
        }
        /// <summary>
        /// lensfqty and lensbqty back lensFQty and lensBQty respectively; both are plain ints with
        /// no link between them.
        /// </summary>
        public int lensfqty__cm_lensfqty
        {
            get { return lensFQty; }
            set { lensFQty = value; }
        }
        public int lensbqty__cm_lensbqty
        {
            get { return lensBQty; }
            set { lensBQty = value; }
        }
        /// <summary>
        /// observation1 through observation10 map one-to-one onto fields of the same number;
        /// nothing checks that the slots are filled in order.
        /// </summary>
        public string observation1__cm_observation1
        {
            get { return observation1; }
            set { observation1 = value; }
        }
        public string observation2__cm_observation2
        {
            get { return observation2; }
            set { observation2 = value; }
        }
        public string observation3__cm_observation3
        {
            get { return observation3; }
            set { observation3 = value; }
        }
        public string observation4__cm_observation4
        {
            get { return observation4; }
            set { observation4 = value; }
        }
        public string observation5__cm_observation5
        {
            get { return observation5; }
            set { observation5 = value; }
        }
        public string observation6__cm_observation6
        {
            get { return observation6; }
            set { observation6 = value; }
        }
        public string observation7__cm_observation7
        {
            get { return observation7; }
            set { observation7 = value; }
        }
        public string observation8__cm_observation8
        {
            get { return observation8; }
            set { observation8 = value; }
        }
        public string observation9__cm_observation9
        {
            get { return observation9; }
            set { observation9 = value; }
        }
        public string observation10__cm_observation10
        {
            get { return observation10; }
            set { observation10 = value; }
        }
        public string description__cm_description
        {
            get { return description; }
            set { description = value; }
        }
        public string productcollectedby__cm_productcollectedby
        {
            get { return productCollectedBy; }
            set { productCollectedBy = value; }
        }
        /// <summary>
        /// priority and status are free strings; no set of allowed values is enforced here, so any
        /// text, including null, is stored.
        /// </summary>
        public string priority__cm_priority
        {
            get { return priority; }
            set { priority = value; }
        }
        public string status__cm_status
        {
            get { return status; }
            set { status = value; }
        }
        public string remarks1__cm_remarks1
        {
            get { return remarks1; }
            set { remarks1 = value; }
        }
        public string remarks2__cm_remarks2
        {
            get { return remarks2; }
            set { remarks2 = value; }
        }
        public string remarks3__cm_remarks3
        {
            get { return remarks3; }
            set { remarks3 = value; }
        }
        /// <summary>
        /// extra1 to extra3 are untyped string slots with the same pass-through behaviour as the
        /// rest.
        /// </summary>
        public string extra1__cm_extra1
        {
            get { return extra1; }
            set { extra1 = value; }
        }
        public string extra2__cm_extra2
        {
            get { return extra2; }
            set { extra2 = value; }
        }
        public string extra3__cm_extra3
        {
            get { return extra3; }
            set { extra3 = value; }
        }

        /// <summary>
        /// The lower-case n in Custname is the exact public name; its backing field is custName.
        /// </summary>
        public string Custname
        {
            get { return custName; }
            set { custName = value; }
        }
        public string BranchName
        {
            get { return branchName; }
            set { branchName = value; }
        }
        /// <summary>
        /// Returns serviceTypeName, not serviceType. Code that reads ServiceType after setting
        /// servicetype__cm_servicetype gets whatever was last stored in serviceTypeName, or null if
        /// nothing was.
        /// </summary>
        public string ServiceType
        {
            get { return serviceTypeName; }
            set { serviceTypeName = value; }
        }

        /// <summary>
        /// Backed by itemName and unrelated to itemid__cm_itemid; the two must be set separately.
        /// </summary>
        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; }
        }

    }
}
