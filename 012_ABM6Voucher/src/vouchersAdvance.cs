/*
 * Holds one advance-voucher record as a subclass of AmiData whose only behaviour is setting the
 * table name "vouchers_advance" in the constructor. Every property reads and writes its own
 * private field without validation, conversion or cross-field checks. Any agreement between
 * related values, such as an amount, its sign and its words, must be kept by whoever fills the
 * object. A new instance has zero numbers, null strings and DateTime.MinValue dates until callers
 * assign them.
 */
namespace ABM6_Voucher
{
    using LorraTor;
    using System;

    public class vouchersAdvance : AmiData
    {
        // Fields
        private long _ID_V_Id;
        /// <summary>
        /// MacId and UserId are int while the other identifiers are long, so values above
        /// 2,147,483,647 fit only in the long fields.
        /// </summary>
        private int _ID_V_MacId;
        private long _ID_V_RecId;
        private int _ID_V_UserId;
        /// <summary>
        /// Year is kept as text and never parsed here, so any string, including null or empty, is
        /// accepted.
        /// </summary>
        private string _ID_V_Year;
        private string _ID_V_EntryType;
        private int _ID_V_SrNo;
        /// <summary>
        /// The voucher and entry dates are plain DateTime values with no default assigned, so an
        /// unset date reads back as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _ID_V_Date;
        private DateTime _ID_V_EntryDate;
        /// <summary>
        /// This field lacks the V_ segment that most fields use, and its property also drops the
        /// double-underscore suffix.
        /// </summary>
        private long _ID_CustomerId;
        private long _ID_V_AgentId;
        private long _ID_V_AccId;
        /// <summary>
        /// Acc2Id and Acc3Id are separate from Account2Id and Account3Id further down, so writing
        /// one pair leaves the other unchanged.
        /// </summary>
        private long _ID_V_Acc2Id;
        private long _ID_V_Acc3Id;
        /// <summary>
        /// Amounts are double, so sums are binary floating point: adding 0.1 and 0.2 gives
        /// 0.30000000000000004, not exactly 0.3.
        /// </summary>
        private double _ID_V_CashBankAmount;
        private double _ID_V_Amt;
        private string _ID_V_AmtInWords;
        private string _ID_V_Sign;
        private string _ID_V_RefNo;
        private string _ID_V_From;
        private string _ID_V_To;
        private string _ID_V_RefType;
        private string _ID_V_BankName;
        private string _ID_V_Remarks;
        private string _ID_V_Type;
        private string _ID_V_Prefix;
        private string _ID_V_Suffix;
        /// <summary>
        /// VchNo is numeric while VoucherNo is text, and nothing here builds VoucherNo from Prefix,
        /// VchNo and Suffix, so callers must keep them consistent.
        /// </summary>
        private int _ID_V_VchNo;
        private string _ID_V_VoucherNo;
        private string _ID_V_Flag;
        private string _ID_V_Extra1;
        private string _ID_V_Extra2;
        private string _ID_V_Extra3;
        private long _ID_V_vehicleId;
        private long _ID_V_OrderId;
        private string _ID_V_IsAgainBill;
        private string _ID_V_referenceType;
        private string _ID_V_ChqNo;
        private DateTime _ID_V_ChqDate;
        private string _ID_V_DrawnOn;
        private string _ID_V_Branch;
        private string _ID_V_VchFlag;
        private double _ID_V_onAccAmt;
        /// <summary>
        /// The name fields are stored apart from the id fields, so an AccountName need not match
        /// the account that AccountId points to.
        /// </summary>
        private string _ID_AccountName;
        private string _ID_AccountName2;
        private string _ID_AccountName3;
        private string _ID_TrailorNo;
        /// <summary>
        /// Slots 2 to 5 each have an amount, an id, a name and a sign, but nothing here ties a
        /// slot's four values together.
        /// </summary>
        private double _ID_Account2Amt;
        private double _ID_Account3Amt;
        private double _ID_Account4Amt;
        private double _ID_Account5Amt;
        private long _ID_Account2Id;
        private long _ID_Account3Id;
        private long _ID_Account4Id;
        private long _ID_Account5Id;
        private string _ID_Account2Name;
        private string _ID_Account3Name;
        private string _ID_Account4Name;
        private string _ID_Account5Name;
        private string _ID_Account2Sign;
        private string _ID_Account3Sign;
        private string _ID_Account4Sign;
        private string _ID_Account5Sign;

        // Methods
        public vouchersAdvance()
        {
            // This is the only logic in the class, and it runs before any property can be set, so
            // every instance is tied to this table from creation.
            base.TableName = "vouchers_advance";
        }

        // Properties
        public long ID__V_Id
        {
            // Each property name joins a readable part and a double-underscore suffix that matches
            // its backing field without the _ID_ prefix. For example, ID__V_Id maps to _ID_V_Id.
            get  { return this._ID_V_Id; }
            set  { this._ID_V_Id = value; }
        }

        public int MacId__V_MacId
        {
            get  { return this._ID_V_MacId; }
            set  { this._ID_V_MacId = value; }
        }

        public long RecordId__V_RecId
        {
            get  { return this._ID_V_RecId; }
            set  { this._ID_V_RecId = value; }
        }

        public int UserId__V_UserId
        {
            get  { return this._ID_V_UserId; }
            set  { this._ID_V_UserId = value; }
        }

        public string Year__V_Year
        {
            get  { return this._ID_V_Year; }
            set  { this._ID_V_Year = value; }
        }

        public string EntryType__V_EntryType
        {
            get  { return this._ID_V_EntryType; }
            set  { this._ID_V_EntryType = value; }
        }

        public int SerialNumber__V_SrNo
        {
            get  { return this._ID_V_SrNo; }
            set  { this._ID_V_SrNo = value; }
        }

        public DateTime VoucherDate__V_Date
        {
            get  { return this._ID_V_Date; }
            set  { this._ID_V_Date = value; }
        }

        public DateTime EntryDate__V_EntryDate
        {
            get  { return this._ID_V_EntryDate; }
            set  { this._ID_V_EntryDate = value; }
        }

        /// <summary>
        /// This property breaks the suffix pattern and reads _ID_CustomerId, which has no V_
        /// segment.
        /// </summary>
        public long CustomerId
        {
            get  { return this._ID_CustomerId; }
            set  { this._ID_CustomerId = value; }
        }

        public long AgentId__V_AgentId
        {
            get  { return this._ID_V_AgentId; }
            set  { this._ID_V_AgentId = value; }
        }

        public long AccountId__V_AccId
        {
            get  { return this._ID_V_AccId; }
            set  { this._ID_V_AccId = value; }
        }

        /// <summary>
        /// This is a different property from Account2Id below, with a different backing field, so
        /// the two can hold different ids for the same record.
        /// </summary>
        public long Account2Id__V_Acc2Id
        {
            get  { return this._ID_V_Acc2Id; }
            set  { this._ID_V_Acc2Id = value; }
        }

        public long Account3Id__V_Acc3Id
        {
            get  { return this._ID_V_Acc3Id; }
            set  { this._ID_V_Acc3Id = value; }
        }

        /// <summary>
        /// CashBankAmount has no suffix, although its field _ID_V_CashBankAmount has the V_
        /// segment.
        /// </summary>
        public double CashBankAmount
        {
            get  { return this._ID_V_CashBankAmount; }
            set  { this._ID_V_CashBankAmount = value; }
        }

        /// <summary>
        /// Amount and AmountSign are stored separately, so any sign meaning comes from the string
        /// in AmountSign, not from the number.
        /// </summary>
        public double Amount__V_Amt
        {
            get  { return this._ID_V_Amt; }
            set  { this._ID_V_Amt = value; }
        }

        /// <summary>
        /// The words are stored as given and are not computed from Amount__V_Amt, so changing the
        /// amount leaves this text out of date.
        /// </summary>
        public string AmtInWords__V_AmtInWords
        {
            get  { return this._ID_V_AmtInWords; }
            set  { this._ID_V_AmtInWords = value; }
        }

        public string AmountSign__V_Sign
        {
            get  { return this._ID_V_Sign; }
            set  { this._ID_V_Sign = value; }
        }

        public string RefNo__V_RefNo
        {
            get  { return this._ID_V_RefNo; }
            set  { this._ID_V_RefNo = value; }
        }

        public string From__V_From
        {
            get  { return this._ID_V_From; }
            set  { this._ID_V_From = value; }
        }

        public string To__V_To
        {
            get  { return this._ID_V_To; }
            set  { this._ID_V_To = value; }
        }

        public string RefType__V_RefType
        {
            get  { return this._ID_V_RefType; }
            set  { this._ID_V_RefType = value; }
        }

        public string BankName__V_BankName
        {
            get  { return this._ID_V_BankName; }
            set  { this._ID_V_BankName = value; }
        }

        public string Remarks__V_Remarks
        {
            get  { return this._ID_V_Remarks; }
            set  { this._ID_V_Remarks = value; }
        }

        public string VoucherType__V_Type
        {
            get  { return this._ID_V_Type; }
            set  { this._ID_V_Type = value; }
        }

        public string Prefix__V_Prefix
        {
            get  { return this._ID_V_Prefix; }
            set  { this._ID_V_Prefix = value; }
        }

        public string Suffix__V_Suffix
        {
            get  { return this._ID_V_Suffix; }
            set  { this._ID_V_Suffix = value; }
        }

        /// <summary>
        /// VchNo defaults to 0 when unset, so 0 cannot tell an unassigned number from a real one
        /// here.
        /// </summary>
        public int VchNo__V_VchNo
        {
            get  { return this._ID_V_VchNo; }
            set  { this._ID_V_VchNo = value; }
        }

        public string VoucherNo__V_VoucherNo
        {
            get  { return this._ID_V_VoucherNo; }
            set  { this._ID_V_VoucherNo = value; }
        }

        public string Flag__V_Flag
        {
            get  { return this._ID_V_Flag; }
            set  { this._ID_V_Flag = value; }
        }

        public string Extra1__V_Extra1
        {
            get  { return this._ID_V_Extra1; }
            set  { this._ID_V_Extra1 = value; }
        }

        public string Extra2__V_Extra2
        {
            get  { return this._ID_V_Extra2; }
            set  { this._ID_V_Extra2 = value; }
        }

        public string Extra3__V_Extra3
        {
            get  { return this._ID_V_Extra3; }
            set  { this._ID_V_Extra3 = value; }
        }

        public long vehicleId__V_vehicleId
        {
            get  { return this._ID_V_vehicleId; }
            set  { this._ID_V_vehicleId = value; }
        }

        public long OrderId__V_OrderId
        {
            get  { return this._ID_V_OrderId; }
            set  { this._ID_V_OrderId = value; }
        }

        public string IsAgainBill__V_IsAgainBill
        {
            get  { return this._ID_V_IsAgainBill; }
            set  { this._ID_V_IsAgainBill = value; }
        }

        public string referenceType__V_referenceType
        {
            get  { return this._ID_V_referenceType; }
            set  { this._ID_V_referenceType = value; }
        }

        public string ChqNo__V_ChqNo
        {
            get  { return this._ID_V_ChqNo; }
            set  { this._ID_V_ChqNo = value; }
        }

        /// <summary>
        /// When no cheque date is assigned, this returns DateTime.MinValue, which callers must
        /// handle themselves.
        /// </summary>
        public DateTime ChqDate__V_ChqDate
        {
            get  { return this._ID_V_ChqDate; }
            set  { this._ID_V_ChqDate = value; }
        }

        public string DrawnOn__V_DrawnOn
        {
            get  { return this._ID_V_DrawnOn; }
            set  { this._ID_V_DrawnOn = value; }
        }

        public string Branch__V_Branch
        {
            get  { return this._ID_V_Branch; }
            set  { this._ID_V_Branch = value; }
        }

        public string VchFlag__V_VchFlag
        {
            get  { return this._ID_V_VchFlag; }
            set  { this._ID_V_VchFlag = value; }
        }

        /// <summary>
        /// onAccAmt is a separate double from Amount__V_Amt, and no relation between the two is
        /// enforced here.
        /// </summary>
        public double onAccAmt__V_onAccAmt
        {
            get  { return this._ID_V_onAccAmt; }
            set  { this._ID_V_onAccAmt = value; }
        }

        /// <summary>
        /// AccountName, AccountName2 and AccountName3 pair by position with AccountId,
        /// Account2Id__V_Acc2Id and Account3Id__V_Acc3Id, but the class does not check that
        /// pairing.
        /// </summary>
        public string AccountName
        {
            get  { return this._ID_AccountName; }
            set  { this._ID_AccountName = value; }
        }

        public string AccountName2
        {
            get  { return this._ID_AccountName2; }
            set  { this._ID_AccountName2 = value; }
        }

        public string AccountName3
        {
            get  { return this._ID_AccountName3; }
            set  { this._ID_AccountName3 = value; }
        }

        /// <summary>
        /// TrailorNo is free text with no format or length check in this class.
        /// </summary>
        public string TrailorNo
        {
            get  { return this._ID_TrailorNo; }
            set  { this._ID_TrailorNo = value; }
        }

        /// <summary>
        /// Slot amounts default to 0, so an unused slot looks the same as one set to zero.
        /// </summary>
        public double Account2Amt
        {
            get  { return this._ID_Account2Amt; }
            set  { this._ID_Account2Amt = value; }
        }

        public double Account3Amt
        {
            get  { return this._ID_Account3Amt; }
            set  { this._ID_Account3Amt = value; }
        }

        public double Account4Amt
        {
            get  { return this._ID_Account4Amt; }
            set  { this._ID_Account4Amt = value; }
        }

        public double Account5Amt
        {
            get  { return this._ID_Account5Amt; }
            set  { this._ID_Account5Amt = value; }
        }

        /// <summary>
        /// Account2Id reads _ID_Account2Id, not _ID_V_Acc2Id, so it is independent of
        /// Account2Id__V_Acc2Id above.
        /// </summary>
        public long Account2Id
        {
            get  { return this._ID_Account2Id; }
            set  { this._ID_Account2Id = value; }
        }

        public long Account3Id
        {
            get  { return this._ID_Account3Id; }
            set  { this._ID_Account3Id = value; }
        }

        public long Account4Id
        {
            get  { return this._ID_Account4Id; }
            set  { this._ID_Account4Id = value; }
        }

        public long Account5Id
        {
            get  { return this._ID_Account5Id; }
            set  { this._ID_Account5Id = value; }
        }

        /// <summary>
        /// Slot names are stored as given, with no lookup from the matching slot id.
        /// </summary>
        public string Account2Name
        {
            get  { return this._ID_Account2Name; }
            set  { this._ID_Account2Name = value; }
        }

        public string Account3Name
        {
            get  { return this._ID_Account3Name; }
            set  { this._ID_Account3Name = value; }
        }

        public string Account4Name
        {
            get  { return this._ID_Account4Name; }
            set  { this._ID_Account4Name = value; }
        }

        public string Account5Name
        {
            get  { return this._ID_Account5Name; }
            set  { this._ID_Account5Name = value; }
        }

        /// <summary>
        /// Slot signs are unrestricted strings and are not checked against the matching slot
        /// amount.
        /// </summary>
        public string Account2Sign
        {
            get  { return this._ID_Account2Sign; }
            set  { this._ID_Account2Sign = value; }
        }

        public string Account3Sign
        {
            get  { return this._ID_Account3Sign; }
            set  { this._ID_Account3Sign = value; }
        }

        public string Account4Sign
        {
            get  { return this._ID_Account4Sign; }
            set  { this._ID_Account4Sign = value; }
        }

        /// <summary>
        /// Account5Sign ends the slot set, with no sixth slot, so a record holds at most four extra
        /// amount, id, name and sign groups beyond the main account fields.
        /// </summary>
        public string Account5Sign
        {
            get  { return this._ID_Account5Sign; }
            set  { this._ID_Account5Sign = value; }
        }
    }
}
