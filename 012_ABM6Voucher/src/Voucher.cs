/*
 * Holds one ledger line as a set of protected V_ fields, each exposed by a plain get/set property
 * whose suffix after "__" is that field's name, plus private fields for names and order details.
 * The constructor sets the inherited TableName on every instance. CloneHeader is the only method
 * with logic: it builds a fresh Voucher that carries the entry-level fields and a caller-chosen
 * amount, so one header can seed several lines. TDSVoucher.Clone calls it with its own V_Amt. No
 * property validates, converts or derives anything, so related fields stay in step only if callers
 * set each one.
 */
using System;

namespace ABM6_Voucher
{
    /// <summary>
    /// One row of the vouchers table: a single ledger line (account, amount, sign D or C) of a
    /// receipt, payment, journal or other entry. The lines of one entry share V_Id and V_EntryType
    /// and are told apart by V_SrNo. In a property named "X__V_Y", V_Y is the column it is saved to.
    /// </summary>
    public class Voucher : LorraTor.AmiData
    {
        /// <summary>
        /// These fields are protected rather than private so derived vouchers can read them
        /// directly, as TDSVoucher.Clone does with V_Amt.
        /// </summary>
        protected long V_Id;
        protected int V_MacId;
        protected long V_RecId;
        protected int V_UserId;
        protected string V_Year;
        protected string V_EntryType;
        protected int V_SrNo;
        /// <summary>
        /// DateTime fields default to DateTime.MinValue until assigned; CloneHeader copies V_Date
        /// but leaves V_EntryDate and V_ModifiedDate at that default.
        /// </summary>
        protected DateTime V_Date;
        protected DateTime V_EntryDate;
        protected DateTime V_ModifiedDate;
        protected long V_AccId;
        protected long V_Acc2Id;
        protected long V_Acc3Id;
        protected long V_AgentId;
        protected double V_Amt;
        protected string V_AmtInWords;
        protected string V_Sign;
        /// <summary>
        /// The three on-account amounts are independent doubles; none is derived from V_Amt, and
        /// CloneHeader copies none of them.
        /// </summary>
        protected double V_onAccAmt;
        protected double V_onAccAmt1;
        protected double V_onAccAmt2;
        protected string V_RefNo;
        protected string V_RefType;
        protected string V_AgainInvNo;
        protected string V_ReferenceFlag;
        protected string V_BankName;
        protected string V_Remarks;
        protected string V_Type;
        protected string V_Prefix;
        protected string V_Suffix;
        /// <summary>
        /// V_VchNo (int) and V_VoucherNo (string) are separate values; nothing here builds one from
        /// the other or from the prefix and suffix.
        /// </summary>
        protected int V_VchNo;
        protected string V_VoucherNo;
        protected string V_StrVoucherNo;
        /// <summary>
        /// The second numbering set (type, prefix, suffix, number, voucher number) is copied as a
        /// whole by CloneHeader, alongside the first set.
        /// </summary>
        protected string V_Type2;
        protected string V_Prefix2;
        protected string V_Suffix2;
        protected int V_VchNo2;
        protected string V_VoucherNo2;
        protected int V_RecordNo;
        protected string V_VchFlag;
        protected string V_Flag;
        protected string V_Extra1;
        protected string V_Extra2;
        protected string V_Extra3;
        protected long V_OrderId;
        protected long V_vehicleId;
        protected string V_From;
        protected string V_To;
        protected string V_PymtMode;
        protected string V_ChqNo;
        protected long V_chqNum;
        protected DateTime V_ChqDate;
        protected string V_DrawnOn;
        protected string V_Branch;
        protected DateTime V_BankDate;
        protected int V_HSNId;
        /// <summary>
        /// The GST fields are stored as given; nothing in this class computes V_GSTAmt from the
        /// CGST, SGST or IGST parts or from V_TaxableAmt and V_GSTRate.
        /// </summary>
        protected double V_GSTRate;
        protected double V_TaxableAmt;
        protected double V_CGSTAmt;
        protected double V_SGSTAmt;
        protected double V_IGSTAmt;
        protected double V_GSTAmt;
        protected double V_RndAmt;
        protected string V_GSTType;
        protected string V_ReverseFlag;

        /// <summary>
        /// These private fields back properties without a "__V_" suffix, and derived classes reach
        /// them only through those properties.
        /// </summary>
        private string _AccountName;
        private string _CustName;
        private long _CustId;
        private string _AgentName;
        private string _vehicleName;
        private string _AgainestInvoiceNO;
        private DateTime _OrderDate;
        private string _OrderNo;
        private double _Pcs;
        private double _Qty;
        private string _DBName;

        /// <summary>
        /// Every new Voucher, including each copy made by CloneHeader, gets the same TableName
        /// here.
        /// </summary>
        public Voucher()
        {
            TableName = "vouchers";
        }

        /// <summary>
        /// A header-only copy for building the lines of an entry: serial number 0, account 0,
        /// sign "A" and the given amount, with the ids, date, numbers, reference, remarks, flag
        /// and extras of this voucher. The caller sets each line's own fields before saving it.
        /// </summary>
        protected Voucher CloneHeader(double amount)
        {
            // The copy is created as a plain Voucher, so calling this from a derived type such as
            // TDSVoucher yields an object without the derived type's extra fields.
            Voucher vch = new Voucher();

            vch.ID__V_Id = V_Id;
            vch.MacId__V_MacId = V_MacId;
            vch.RecordId__V_RecId = V_RecId;
            // Serial number and account are reset to 0 rather than copied, so two lines made from
            // one header are identical until the caller changes them.
            vch.SerialNumber__V_SrNo = 0;
            vch.VoucherDate__V_Date = V_Date;
            vch.AccountId__V_AccId = 0;
            // The amount comes from the argument rather than from V_Amt, so a caller can give each
            // line its own figure; TDSVoucher.Clone passes V_Amt unchanged.
            vch.Amount__V_Amt = amount;
            // The sign is forced to "A" whatever this voucher's V_Sign holds.
            vch.AmountSign__V_Sign = "A";
            // Strings are immutable in .NET, so sharing these references means a later assignment
            // on either voucher does not change the other.
            vch.RefNo__V_RefNo = V_RefNo;
            vch.RefType__V_RefType = V_RefType;
            vch.Remarks__V_Remarks = V_Remarks;
            vch.VoucherType__V_Type = V_Type;
            vch.Prefix__V_Prefix = V_Prefix;
            vch.Suffix__V_Suffix = V_Suffix;
            vch.VchNo__V_VchNo = V_VchNo;
            vch.VoucherNo__V_VoucherNo = V_VoucherNo;
            vch.VoucherType2__V_Type2 = V_Type2;
            vch.Prefix2__V_Prefix2 = V_Prefix2;
            vch.Suffix2__V_Suffix2 = V_Suffix2;
            vch.VchNo2__V_VchNo2 = V_VchNo2;
            vch.VoucherNo2__V_VoucherNo2 = V_VoucherNo2;
            // V_Flag is copied, but V_VchFlag and V_ReferenceFlag are not.
            vch.Flag__V_Flag = V_Flag;
            vch.Extra1__V_Extra1 = V_Extra1;
            vch.Extra2__V_Extra2 = V_Extra2;
            vch.Extra3__V_Extra3 = V_Extra3;

            // Every field not assigned above keeps its default in the copy: null strings, zero
            // numbers and DateTime.MinValue dates, including V_UserId, V_Year and V_EntryType.
            return vch;
        }

        /// <summary>
        /// Like every property in this class, this one stores any value as given, with no range,
        /// null or format check.
        /// </summary>
        public long ID__V_Id
        {
            get { return V_Id; }
            set { V_Id = value; }
        }

        public int MacId__V_MacId
        {
            get { return V_MacId; }
            set { V_MacId = value; }
        }

        public long RecordId__V_RecId
        {
            get { return V_RecId; }
            set { V_RecId = value; }
        }

        public int UserId__V_UserId
        {
            get { return V_UserId; }
            set { V_UserId = value; }
        }

        public string Year__V_Year
        {
            get { return V_Year; }
            set { V_Year = value; }
        }

        public string EntryType__V_EntryType
        {
            get { return V_EntryType; }
            set { V_EntryType = value; }
        }

        /// <summary>
        /// Nothing here checks that serial numbers are unique or sequential within an entry.
        /// </summary>
        public int SerialNumber__V_SrNo
        {
            get { return V_SrNo; }
            set { V_SrNo = value; }
        }

        public DateTime VoucherDate__V_Date
        {
            get { return V_Date; }
            set { V_Date = value; }
        }

        public DateTime EntryDate__V_EntryDate
        {
            get { return V_EntryDate; }
            set { V_EntryDate = value; }
        }

        public DateTime ModifiedDate__V_ModifiedDate
        {
            get { return V_ModifiedDate; }
            set { V_ModifiedDate = value; }
        }

        public long AccountId__V_AccId
        {
            get { return V_AccId; }
            set { V_AccId = value; }
        }

        public long Account2Id__V_Acc2Id
        {
            get { return V_Acc2Id; }
            set { V_Acc2Id = value; }
        }

        public long Account3Id__V_Acc3Id
        {
            get { return V_Acc3Id; }
            set { V_Acc3Id = value; }
        }

        public long AgentId__V_AgentId
        {
            get { return V_AgentId; }
            set { V_AgentId = value; }
        }

        public double Amount__V_Amt
        {
            get { return V_Amt; }
            set { V_Amt = value; }
        }

        public string AmtInWords__V_AmtInWords
        {
            get { return V_AmtInWords; }
            set { V_AmtInWords = value; }
        }

        /// <summary>
        /// Any string is accepted here; CloneHeader is the only code shown that sets a sign, and it
        /// writes "A".
        /// </summary>
        public string AmountSign__V_Sign
        {
            get { return V_Sign; }
            set { V_Sign = value; }
        }

        public double onAccAmt__V_onAccAmt
        {
            get { return V_onAccAmt; }
            set { V_onAccAmt = value; }
        }

        public double onAccAmt1__V_onAccAmt1
        {
            get { return V_onAccAmt1; }
            set { V_onAccAmt1 = value; }
        }

        public double onAccAmt2__V_onAccAmt2
        {
            get { return V_onAccAmt2; }
            set { V_onAccAmt2 = value; }
        }

        public string RefNo__V_RefNo
        {
            get { return V_RefNo; }
            set { V_RefNo = value; }
        }

        public string RefType__V_RefType
        {
            get { return V_RefType; }
            set { V_RefType = value; }
        }

        public string AgainInvNo__V_AgainInvNo
        {
            get { return V_AgainInvNo; }
            set { V_AgainInvNo = value; }
        }

        public string ReferenceFlag__V_ReferenceFlag
        {
            get { return V_ReferenceFlag; }
            set { V_ReferenceFlag = value; }
        }

        public string BankName__V_BankName
        {
            get { return V_BankName; }
            set { V_BankName = value; }
        }

        public string Remarks__V_Remarks
        {
            get { return V_Remarks; }
            set { V_Remarks = value; }
        }

        public string VoucherType__V_Type
        {
            get { return V_Type; }
            set { V_Type = value; }
        }

        public string Prefix__V_Prefix
        {
            get { return V_Prefix; }
            set { V_Prefix = value; }
        }

        public string Suffix__V_Suffix
        {
            get { return V_Suffix; }
            set { V_Suffix = value; }
        }

        public int VchNo__V_VchNo
        {
            get { return V_VchNo; }
            set { V_VchNo = value; }
        }

        public string VoucherNo__V_VoucherNo
        {
            get { return V_VoucherNo; }
            set { V_VoucherNo = value; }
        }

        /// <summary>
        /// V_StrVoucherNo is independent of V_VoucherNo; setting one leaves the other unchanged,
        /// and CloneHeader copies only V_VoucherNo.
        /// </summary>
        public string StrVoucherNo__V_StrVoucherNo
        {
            get { return V_StrVoucherNo; }
            set { V_StrVoucherNo = value; }
        }

        public string VoucherType2__V_Type2
        {
            get { return V_Type2; }
            set { V_Type2 = value; }
        }

        public string Prefix2__V_Prefix2
        {
            get { return V_Prefix2; }
            set { V_Prefix2 = value; }
        }

        public string Suffix2__V_Suffix2
        {
            get { return V_Suffix2; }
            set { V_Suffix2 = value; }
        }

        public int VchNo2__V_VchNo2
        {
            get { return V_VchNo2; }
            set { V_VchNo2 = value; }
        }

        public string VoucherNo2__V_VoucherNo2
        {
            get { return V_VoucherNo2; }
            set { V_VoucherNo2 = value; }
        }

        public int RecordNo__V_RecordNo
        {
            get { return V_RecordNo; }
            set { V_RecordNo = value; }
        }

        public string VchFlag__V_VchFlag
        {
            get { return V_VchFlag; }
            set { V_VchFlag = value; }
        }

        public string Flag__V_Flag
        {
            get { return V_Flag; }
            set { V_Flag = value; }
        }

        public string Extra1__V_Extra1
        {
            get { return V_Extra1; }
            set { V_Extra1 = value; }
        }

        public string Extra2__V_Extra2
        {
            get { return V_Extra2; }
            set { V_Extra2 = value; }
        }

        public string Extra3__V_Extra3
        {
            get { return V_Extra3; }
            set { V_Extra3 = value; }
        }

        public long OrderId__V_OrderId
        {
            get { return V_OrderId; }
            set { V_OrderId = value; }
        }

        public long vehicleId__V_vehicleId
        {
            get { return V_vehicleId; }
            set { V_vehicleId = value; }
        }

        public string From__V_From
        {
            get { return V_From; }
            set { V_From = value; }
        }

        public string To__V_To
        {
            get { return V_To; }
            set { V_To = value; }
        }

        public string PymtMode__V_PymtMode
        {
            get { return V_PymtMode; }
            set { V_PymtMode = value; }
        }

        public string ChqNo__V_ChqNo
        {
            get { return V_ChqNo; }
            set { V_ChqNo = value; }
        }

        /// <summary>
        /// The numeric cheque number and the string cheque number in V_ChqNo are separate fields
        /// and are not kept in step.
        /// </summary>
        public long ChqNum__V_chqNum
        {
            get { return V_chqNum; }
            set { V_chqNum = value; }
        }

        public DateTime ChqDate__V_ChqDate
        {
            get { return V_ChqDate; }
            set { V_ChqDate = value; }
        }

        public string DrawnOn__V_DrawnOn
        {
            get { return V_DrawnOn; }
            set { V_DrawnOn = value; }
        }

        public string Branch__V_Branch
        {
            get { return V_Branch; }
            set { V_Branch = value; }
        }

        public DateTime BankDate__V_BankDate
        {
            get { return V_BankDate; }
            set { V_BankDate = value; }
        }

        public int HSNId__V_HSNId
        {
            get { return V_HSNId; }
            set { V_HSNId = value; }
        }

        public double GSTRate__V_GSTRate
        {
            get { return V_GSTRate; }
            set { V_GSTRate = value; }
        }

        public double TaxableAmt__V_TaxableAmt
        {
            get { return V_TaxableAmt; }
            set { V_TaxableAmt = value; }
        }

        public double CGSTAmt__V_CGSTAmt
        {
            get { return V_CGSTAmt; }
            set { V_CGSTAmt = value; }
        }

        public double SGSTAmt__V_SGSTAmt
        {
            get { return V_SGSTAmt; }
            set { V_SGSTAmt = value; }
        }

        public double IGSTAmt__V_IGSTAmt
        {
            get { return V_IGSTAmt; }
            set { V_IGSTAmt = value; }
        }

        public double GSTAmt__V_GSTAmt
        {
            get { return V_GSTAmt; }
            set { V_GSTAmt = value; }
        }

        /// <summary>
        /// V_RndAmt is stored as given; no rounding is done in this class.
        /// </summary>
        public double RndAmt__V_RndAmt
        {
            get { return V_RndAmt; }
            set { V_RndAmt = value; }
        }

        public string GSTType__V_GSTType
        {
            get { return V_GSTType; }
            set { V_GSTType = value; }
        }

        public string ReverseFlag__V_ReverseFlag
        {
            get { return V_ReverseFlag; }
            set { V_ReverseFlag = value; }
        }

        /// <summary>
        /// AccountName is not tied to AccountId__V_AccId; changing the id does not refresh the
        /// name.
        /// </summary>
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; }
        }

        public string CustName
        {
            get { return _CustName; }
            set { _CustName = value; }
        }

        /// <summary>
        /// CustId is a separate private field with no "__V_" suffix, distinct from
        /// AccountId__V_AccId and the other id columns.
        /// </summary>
        public long CustId
        {
            get { return _CustId; }
            set { _CustId = value; }
        }

        public string AgentName
        {
            get { return _AgentName; }
            set { _AgentName = value; }
        }

        public string vehicleName
        {
            get { return _vehicleName; }
            set { _vehicleName = value; }
        }

        /// <summary>
        /// AgainestInvoiceNO is a separate field from AgainInvNo__V_AgainInvNo; setting one leaves
        /// the other unchanged.
        /// </summary>
        public string AgainestInvoiceNO
        {
            get { return _AgainestInvoiceNO; }
            set { _AgainestInvoiceNO = value; }
        }

        /// <summary>
        /// OrderDate and OrderNo sit beside OrderId__V_OrderId but are not filled from it here.
        /// </summary>
        public DateTime OrderDate
        {
            get { return _OrderDate; }
            set { _OrderDate = value; }
        }

        public string OrderNo
        {
            get { return _OrderNo; }
            set { _OrderNo = value; }
        }

        /// <summary>
        /// Pcs and Qty are plain doubles with no link to any amount field.
        /// </summary>
        public double Pcs
        {
            get { return _Pcs; }
            set { _Pcs = value; }
        }

        public double Qty
        {
            get { return _Qty; }
            set { _Qty = value; }
        }

        /// <summary>
        /// DBName is only stored; nothing in this class reads it.
        /// </summary>
        public string DBName
        {
            get { return _DBName; }
            set { _DBName = value; }
        }
    }
}
