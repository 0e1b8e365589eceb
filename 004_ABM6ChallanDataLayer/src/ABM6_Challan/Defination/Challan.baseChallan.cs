/*
 * Holds one challan header as plain data. Each private field is paired with one public property
 * whose get returns the field and whose set stores the value, so code that fills the object and
 * code that reads it see exactly the same values, with no conversion in between. The class derives
 * from LorraTor.AmiData. Unset members keep the C# defaults: 0 for numbers, null for strings and
 * DateTime.MinValue for dates. The using of System is needed only for DateTime.
 */
using System;

namespace ABM6_Challan
{
   /// <summary>
   /// Header of a challan, one row of the challan list (the rest is in ../baseChallan.cs). Every
   /// accessor is a plain get and set, so nothing is checked, trimmed or derived on assignment. A
   /// property named Something__IM_Column holds the
   /// challan_master column IM_Column as ChallanDL.ReadAll_ChallanList_WELNEFEN reads it. Properties
   /// without the IM_ part (CustName, City, SalesAccName, AgentName, HasteName, InvQty, RcvdQty)
   /// come from joins or sums in that query rather than from challan_master.
   /// </summary>
   public partial class baseChallan : LorraTor.AmiData
    {
        /// <summary>
        /// Key of the challan. The list query matches it to challan_transaction.IT_Id for the
        /// invoiced quantity and to invoice_transaction.IT_OrderId for the received quantity, so
        /// both sums depend on this value.
        /// </summary>
        private long _IM_Id;
        /// <summary>
        /// This and the other account and record ids are int, while the challan key, voucher id and
        /// offer id are long. Copying a long into one of these needs an explicit cast, and an
        /// unchecked cast of a value above int.MaxValue wraps to a wrong number.
        /// </summary>
        private int _IM_MacId;
        private int _IM_RecId;
        private int _IM_UserId;
        private string _IM_Type;
        /// <summary>
        /// TaxTypeId and InvoiceTypeId stay 0 when their column is empty, because the reader
        /// assigns them only when the value has text.
        /// </summary>
        private int _IM_TaxTypeId;
        private int _IM_InvoiceTypeId;
        /// <summary>
        /// Prefix and suffix are stored apart from the number, so a displayed number has to be
        /// joined from them. C# string concatenation treats a null prefix as empty, but calling a
        /// method such as Trim on a null prefix throws.
        /// </summary>
        private string _IM_Prefix;
        private string _IM_Suffix;
        /// <summary>
        /// The reader parses this with Convert.ToInt32 and no emptiness check, so a blank column
        /// aborts the whole list rather than leaving 0 here.
        /// </summary>
        private int _IM_InvNo;
        /// <summary>
        /// This and the other DateTime fields stay DateTime.MinValue when the column is empty,
        /// because the reader only assigns dates that have text.
        /// </summary>
        private DateTime _IM_Date;
        /// <summary>
        /// Kept as text. The list is ordered by IM_Prefix and then this column. The invoice-number
        /// filter compares this column against an inclusive BETWEEN range.
        /// </summary>
        private string _IM_InvoiceNo;
        /// <summary>
        /// The entry date, the challan date, the consignment note date and IM_Date each keep their
        /// own value, and this class never copies one into another.
        /// </summary>
        private DateTime _IM_EntryDate;
        /// <summary>
        /// The order-number filter matches anywhere inside this value (LIKE %text%), so a short
        /// search text can return many challans.
        /// </summary>
        private string _IM_OrderNo;
        private string _IM_ChallanNo;
        private DateTime _IM_ChallanDate;
        /// <summary>
        /// The consignment note filter matches this value by prefix (LIKE text%). The filter value
        /// "null" instead selects records whose column is exactly one space.
        /// </summary>
        private string _IM_LRNo;
        private DateTime _IM_LRDate;
        private string _IM_CustRefNo;
        private string _IM_OtherRef;
        /// <summary>
        /// BaleNo is text while NoOfBale is an int count; the two are not checked against each
        /// other, so a bale list and a count of a different size can sit side by side.
        /// </summary>
        private string _IM_BaleNo;
        private int _IM_NoOfBale;
        /// <summary>
        /// Compared by exact equality when a cash or credit filter is given, so the stored text
        /// must match the filter text exactly.
        /// </summary>
        private string _IM_CashCredit;
        private int _IM_CPartyId;
        /// <summary>
        /// The customer address is a single string, so any line breaks or separators in it are kept
        /// exactly as assigned.
        /// </summary>
        private string _IM_CustAdd;
        /// <summary>
        /// Joined to account_master for CustName and to account_detail for City. Both joins are
        /// inner, so a challan whose customer lacks either row is left out of the list.
        /// </summary>
        private int _IM_CustId;
        private int _IM_SPartyId;
        /// <summary>
        /// Joined to account_master for the sales account name. The SalesId filter applies only
        /// when it is above 0.
        /// </summary>
        private int _IM_SalesAccId;
        private int _IM_Tax1AccId;
        private int _IM_Tax2AccId;
        private int _IM_SalesDrAccId;
        /// <summary>
        /// Joined to account_master for AgentName through an inner join. With the Agent filter
        /// type, the filter's CustId value is compared against this column instead of the customer.
        /// </summary>
        private int _IM_AgentId;
        /// <summary>
        /// Unlike AgentId, the sub-agent id has no matching name field in this class, so showing
        /// its name needs a separate lookup.
        /// </summary>
        private int _IM_SubAgentId;
        /// <summary>
        /// Joined to account_master for HasteName through an inner join, so a challan whose id has
        /// no account row does not appear in the list. The filter applies only when its id is not
        /// 0.
        /// </summary>
        private int _IM_HasteId;
        /// <summary>
        /// Matched by exact equality. The filter value "null" selects records whose column is
        /// exactly one space.
        /// </summary>
        private string _IM_Transport;
        private string _IM_From;
        private string _IM_To;
        /// <summary>
        /// Same rule as transport: exact match, and the filter value "null" selects a single-space
        /// value.
        /// </summary>
        private string _IM_DeliveryAt;
        /// <summary>
        /// Freight, Weight, Courier and Insurance are strings, not numbers, so arithmetic on them
        /// needs parsing first; the numeric freight figures are the separate double fields
        /// _IM_AdvanceFrt and _IM_FreightAmt.
        /// </summary>
        private string _IM_Freight;
        private string _IM_Weight;
        private string _IM_Courier;
        private string _IM_Insurance;
        private string _IM_Rno;
        /// <summary>
        /// The three remark lines and the three note lines are six independent strings; assigning
        /// one leaves the other five unchanged.
        /// </summary>
        private string _IM_Remarks1;
        private string _IM_Remarks2;
        private string _IM_Remarks3;
        private string _IM_Note1;
        private string _IM_Note2;
        private string _IM_Note3;
        /// <summary>
        /// The charge and tax fields follow the order the reader fills them in. The order is:
        /// TotalAmt01, charges 01 to 05, TotalAmt02, taxes 01 to 05, TotalAmt03, charges 06 to 10,
        /// TotalAmt04, taxes 06 to 10, TotalAmt05, charges 11 to 15, TotalAmt06, round-off, then
        /// the bill amount.
        /// </summary>
        private double _IM_TotalAmt01;
        /// <summary>
        /// Each charge and tax slot is a triple of description, percent text and amount, numbered
        /// 01 to 15 for charges and 01 to 10 for taxes.
        /// </summary>
        private string _IM_Charges01Desc;
        /// <summary>
        /// Percent fields are strings copied as text from the column, so they can be empty and must
        /// be parsed before any arithmetic. The matching Amt fields are already doubles.
        /// </summary>
        private string _IM_Charges01Perc;
        /// <summary>
        /// Amounts are double, so sums over several slots can carry binary rounding: 0.1 + 0.2
        /// gives 0.30000000000000004. Comparing such a sum with an expected total therefore needs a
        /// small tolerance.
        /// </summary>
        private double _IM_Charges01Amt;
        private string _IM_Charges02Desc;
        private string _IM_Charges02Perc;
        private double _IM_Charges02Amt;
        private string _IM_Charges03Desc;
        private string _IM_Charges03Perc;
        private double _IM_Charges03Amt;
        private string _IM_Charges04Desc;
        private string _IM_Charges04Perc;
        private double _IM_Charges04Amt;
        private string _IM_Charges05Desc;
        /// <summary>
        /// This percent field is named IM_Charges05Perc, without the leading underscore the other
        /// fields use, and Charges05Perc__IM_Charges05Perc reads and writes it.
        /// </summary>
        private string IM_Charges05Perc;
        private double _IM_Charges05Amt;
        /// <summary>
        /// The subtotal fields are not computed by this class; each holds whatever was last
        /// assigned, even if the charge or tax amounts change afterwards.
        /// </summary>
        private double _IM_TotalAmt02;
        private string _IM_Tax01Desc;
        private string _IM_Tax01Perc;
        private double _IM_Tax01Amt;
        private string _IM_Tax02Desc;
        private string _IM_Tax02Perc;
        private double _IM_Tax02Amt;
        private string _IM_Tax03Desc;
        private string _IM_Tax03Perc;
        private double _IM_Tax03Amt;
        private string _IM_Tax04Desc;
        private string _IM_Tax04Perc;
        private double _IM_Tax04Amt;
        private string _IM_Tax05Desc;
        private string _IM_Tax05Perc;
        private double _IM_Tax05Amt;
        private double _IM_TotalAmt03;
        private string _IM_Charges06Desc;
        private string _IM_Charges06Perc;
        private double _IM_Charges06Amt;
        private string _IM_Charges07Desc;
        private string _IM_Charges07Perc;
        private double _IM_Charges07Amt;
        private string _IM_Charges08Desc;
        private string _IM_Charges08Perc;
        private double _IM_Charges08Amt;
        private string _IM_Charges09Desc;
        private string _IM_Charges09Perc;
        private double _IM_Charges09Amt;
        private string _IM_Charges10Desc;
        private string _IM_Charges10Perc;
        private double _IM_Charges10Amt;
        private double _IM_TotalAmt04;
        private string _IM_Tax06Desc;
        private string _IM_Tax06Perc;
        private double _IM_Tax06Amt;
        private string _IM_Tax07Desc;
        /// <summary>
        /// Backing field of Tax07Perc__IM_Tax07Perc.
        /// </summary>
        private string _IM_Tax07Prec;
        private double _IM_Tax07Amt;
        private string _IM_Tax08Desc;
        private string _IM_Tax08Perc;
        private double _IM_Tax08Amt;
        private string _IM_Tax09Desc;
        private string _IM_Tax09Perc;
        private double _IM_Tax09Amt;
        private string _IM_Tax10Desc;
        private string _IM_Tax10Perc;
        private double _IM_Tax10Amt;
        private double _IM_TotalAmt05;
        private string _IM_Charges11Desc;
        private string _IM_Charges11Perc;
        private double _IM_Charges11Amt;
        private string _IM_Charges12Desc;
        private string _IM_Charges12Perc;
        private double _IM_Charges12Amt;
        private string _IM_Charges13Desc;
        private string _IM_Charges13Perc;
        private double _IM_Charges13Amt;
        private string _IM_Charges14Desc;
        private string _IM_Charges14Perc;
        private double _IM_Charges14Amt;
        private string _IM_Charges15Desc;
        /// <summary>
        /// Backing field of Charges15Perc__IM_Charges15Perc.
        /// </summary>
        private string Im_Charges15Perc;
        private double _IM_Charges15Amt;
        private double _IM_TotalAmt06;
        /// <summary>
        /// The round-off is a separate double kept exactly as assigned, positive or negative, and
        /// is not recalculated from the bill amount.
        /// </summary>
        private double _IM_RndOff;
        /// <summary>
        /// The AmountFrom and AmountTo filters are inclusive bounds on this value. For example,
        /// 1000 and 5000 keep bills from 1000 up to and including 5000.
        /// </summary>
        private double _IM_BillAmt;
        /// <summary>
        /// Kept as a string rather than a bool, so any text, including null, is accepted, and a
        /// test on it must compare the exact text.
        /// </summary>
        private string _IM_AddInStock;
        /// <summary>
        /// A long like the challan key; 0 is its unset value.
        /// </summary>
        private long _IM_VoucherId;
        /// <summary>
        /// An int count of days; nothing here turns it into a date, so a due date has to be worked
        /// out by the caller, for example Date__IM_Date.AddDays(30) for 30 days.
        /// </summary>
        private int _IM_PymtDays;
        private string _IM_PaymentRemarks;
        /// <summary>
        /// Stays null, not empty, when the column is empty, because the reader assigns it only when
        /// the value has text.
        /// </summary>
        private string _IM_ChallanIds;
        /// <summary>
        /// Paid and Cleared are strings as well, so they hold whatever text was assigned; the class
        /// enforces no fixed set of values.
        /// </summary>
        private string _IM_Paid;
        private string _IM_Cleared;
        /// <summary>
        /// The received-status filter "Y" keeps rows where this is exactly 'Y'. Any other filter
        /// value keeps rows where it is not 'Y'. Under SQL comparison rules, a NULL value matches
        /// neither choice.
        /// </summary>
        private string _IM_RcvdChallan;
        /// <summary>
        /// The five name fields below come from account_master and account_detail joins, not from
        /// challan_master. They change only when the list is reloaded.
        /// </summary>
        private string _CustName;
        private string _City;
        private string _SalesAccName;
        private string _AgentName;
        private string _HasteName;
        /// <summary>
        /// The received and pending amounts have no column part in their names, and nothing in this
        /// class derives them from the bill amount, so they hold only what is assigned.
        /// </summary>
        private double _ReceivedAmount;
        private double _PendingAmount;
        /// <summary>
        /// Sum of IT_Mtrs over challan_transaction rows whose IT_Id equals the challan key. That
        /// subquery is inner-joined, so every listed challan has at least one such row.
        /// </summary>
        private double _InvQty;
        /// <summary>
        /// Sum of IT_Mtrs over invoice_transaction rows whose IT_OrderId equals the challan key. It
        /// comes through a left join, so it stays 0 when nothing has been invoiced against the
        /// challan.
        /// </summary>
        private double _RcvdQty;
        /// <summary>
        /// The offer id is a long like the challan key, so it does not need the cast that the int
        /// ids do.
        /// </summary>
        private long _IM_OfferId;
        private double _IM_AdvanceFrt;
        private double _IM_FreightAmt;
        private string _IM_SalesC;

        /// <summary>
        /// Used as the join key for both quantity sums.
        /// </summary>
        public long Id__IM_Id
        {
            get
            {
                return _IM_Id;
            }

            set
            {
                // Changing the key after the list is loaded leaves InvQty and RcvdQty as they
                // were; those sums do not follow a new key.
                _IM_Id = value;
            }
        }

        public int MacId__IM_MacId
        {
            get
            {
                return _IM_MacId;
            }

            set
            {
                _IM_MacId = value;
            }
        }

        /// <summary>
        /// The property part says RecordId while the column part is IM_RecId, so a search by either
        /// name finds this member.
        /// </summary>
        public int RecordId__IM_RecId
        {
            get
            {
                return _IM_RecId;
            }

            set
            {
                _IM_RecId = value;
            }
        }

        /// <summary>
        /// Stored as int with 0 as the unset value; nothing here checks that the user id exists.
        /// </summary>
        public int UserId__IM_UserId
        {
            get
            {
                return _IM_UserId;
            }

            set
            {
                _IM_UserId = value;
            }
        }

        /// <summary>
        /// Compared as a C# string, so an equality test on it is case-sensitive: "S" and "s" are
        /// different values.
        /// </summary>
        public string Type__IM_Type
        {
            get
            {
                return _IM_Type;
            }

            set
            {
                _IM_Type = value;
            }
        }

        /// <summary>
        /// A 0 here can mean either that the type was never set or that its column was empty, and
        /// the value alone cannot tell the two cases apart; the same holds for InvoiceTypeId.
        /// </summary>
        public int TaxTypeId__IM_TaxTypeId
        {
            get
            {
                return _IM_TaxTypeId;
            }

            set
            {
                _IM_TaxTypeId = value;
            }
        }

        public int InvoiceTypeId__IM_InvoiceTypeId
        {
            get
            {
                return _IM_InvoiceTypeId;
            }

            set
            {
                _IM_InvoiceTypeId = value;
            }
        }

        public string Prefix__IM_Prefix
        {
            get
            {
                return _IM_Prefix;
            }

            set
            {
                _IM_Prefix = value;
            }
        }

        public string Suffix__IM_Suffix
        {
            get
            {
                return _IM_Suffix;
            }

            set
            {
                _IM_Suffix = value;
            }
        }

        /// <summary>
        /// Holds the number as int, so numeric order works here and 9 comes before 10, whereas
        /// ordinal comparison of the text InvoiceNumber puts "10" before "9".
        /// </summary>
        public int InvNo__IM_InvNo
        {
            get
            {
                return _IM_InvNo;
            }

            set
            {
                _IM_InvNo = value;
            }
        }

        /// <summary>
        /// A full DateTime, so a comparison against a day boundary should use the Date part to
        /// ignore any time of day.
        /// </summary>
        public DateTime Date__IM_Date
        {
            get
            {
                return _IM_Date;
            }

            set
            {
                _IM_Date = value;
            }
        }

        /// <summary>
        /// Because the value is text, a range from "1" to "5" compared as text also covers "10" and
        /// "4999", since text compares character by character.
        /// </summary>
        public string InvoiceNumber__IM_InvoiceNo
        {
            get
            {
                return _IM_InvoiceNo;
            }

            set
            {
                _IM_InvoiceNo = value;
            }
        }

        /// <summary>
        /// EntryDate and Date are independent, so ordering challans by one does not order them by
        /// the other.
        /// </summary>
        public DateTime EntryDate__IM_EntryDate
        {
            get
            {
                return _IM_EntryDate;
            }

            set
            {
                _IM_EntryDate = value;
            }
        }

        /// <summary>
        /// For example, the search text 5 matches the order numbers 5, 15 and 501.
        /// </summary>
        public string OrderNo__IM_OrderNo
        {
            get
            {
                return _IM_OrderNo;
            }

            set
            {
                _IM_OrderNo = value;
            }
        }

        /// <summary>
        /// ChallanNo is text and independent of InvNo and InvoiceNumber; nothing here keeps the
        /// three in step, so changing one leaves the others as they were.
        /// </summary>
        public string ChallanNo__IM_ChallanNo
        {
            get
            {
                return _IM_ChallanNo;
            }

            set
            {
                _IM_ChallanNo = value;
            }
        }

        /// <summary>
        /// DateTime.MinValue formatted as dd-MM-yyyy prints 01-01-0001, so a missing date should be
        /// tested against DateTime.MinValue before display; a DateTime can never be null.
        /// </summary>
        public DateTime ChallanDate__IM_ChallanDate
        {
            get
            {
                return _IM_ChallanDate;
            }

            set
            {
                _IM_ChallanDate = value;
            }
        }

        /// <summary>
        /// For example, the filter text 12 matches 12, 123 and 12A but not 312. The "null" filter
        /// looks for a single stored space, so an empty string here is not found by it.
        /// </summary>
        public string LRNo__IM_LRNo
        {
            get
            {
                return _IM_LRNo;
            }

            set
            {
                _IM_LRNo = value;
            }
        }

        public DateTime LRDate__IM_LRDate
        {
            get
            {
                return _IM_LRDate;
            }

            set
            {
                _IM_LRDate = value;
            }
        }

        /// <summary>
        /// The customer reference and other reference are free texts, stored and returned exactly
        /// as given, including any leading or trailing spaces.
        /// </summary>
        public string CustRefNo__IM_CustRefNo
        {
            get
            {
                return _IM_CustRefNo;
            }

            set
            {
                _IM_CustRefNo = value;
            }
        }

        public string OtherRef__IM_OtherRef
        {
            get
            {
                return _IM_OtherRef;
            }

            set
            {
                _IM_OtherRef = value;
            }
        }

        public string BaleNo__IM_BaleNo
        {
            get
            {
                return _IM_BaleNo;
            }

            set
            {
                _IM_BaleNo = value;
            }
        }

        public int NoOFBale__IM_NoOfBale
        {
            get
            {
                return _IM_NoOfBale;
            }

            set
            {
                _IM_NoOfBale = value;
            }
        }

        /// <summary>
        /// Holds the text used by the cash or credit filter's equality test.
        /// </summary>
        public string CashCredit__IM_CashCredit
        {
            get
            {
                return _IM_CashCredit;
            }

            set
            {
                _IM_CashCredit = value;
            }
        }

        /// <summary>
        /// The property part says PartyId while the column part is IM_CPartyId; like SuppPartyId,
        /// it is an int whose unset value is 0.
        /// </summary>
        public int PartyId__IM_CPartyId
        {
            get
            {
                return _IM_CPartyId;
            }

            set
            {
                _IM_CPartyId = value;
            }
        }

        /// <summary>
        /// The address is stored apart from City, so editing it does not change the city shown for
        /// the challan.
        /// </summary>
        public string CustomerAdd__IM_CustAdd
        {
            get
            {
                return _IM_CustAdd;
            }

            set
            {
                _IM_CustAdd = value;
            }
        }

        /// <summary>
        /// CustName and City are separate fields, so after a new customer id is set here they still
        /// describe the previous customer until the object is filled again.
        /// </summary>
        public int CustomerId__IM_CustId
        {
            get
            {
                return _IM_CustId;
            }

            set
            {
                _IM_CustId = value;
            }
        }

        public int SuppPartyId__IM_SPartyId
        {
            get
            {
                return _IM_SPartyId;
            }

            set
            {
                _IM_SPartyId = value;
            }
        }

        /// <summary>
        /// Setting a new sales account id does not change SalesAccName, which keeps the name of the
        /// account it was read with.
        /// </summary>
        public int SalesAccId__IM_SalesAccId
        {
            get
            {
                return _IM_SalesAccId;
            }

            set
            {
                _IM_SalesAccId = value;
            }
        }

        /// <summary>
        /// The two tax account ids start at 0 like every int field, so 0 means no tax account has
        /// been set on this object.
        /// </summary>
        public int Tax1AccId__IM_Tax1AccId
        {
            get
            {
                return _IM_Tax1AccId;
            }

            set
            {
                _IM_Tax1AccId = value;
            }
        }

        public int Tax2AccId__IM_Tax2AccId
        {
            get
            {
                return _IM_Tax2AccId;
            }

            set
            {
                _IM_Tax2AccId = value;
            }
        }

        /// <summary>
        /// The sales debit account id is independent of the sales account id; setting one never
        /// changes the other.
        /// </summary>
        public int SalesDrAccId__IM_SalesDrAccId
        {
            get
            {
                return _IM_SalesDrAccId;
            }

            set
            {
                _IM_SalesDrAccId = value;
            }
        }

        public int AgentId__IM_AgentId
        {
            get
            {
                return _IM_AgentId;
            }

            set
            {
                _IM_AgentId = value;
            }
        }

        /// <summary>
        /// Stored as int with 0 as the unset value; no name or join is tied to it in this class.
        /// </summary>
        public int SubAgentId__IM_SubAgentId
        {
            get
            {
                return _IM_SubAgentId;
            }

            set
            {
                _IM_SubAgentId = value;
            }
        }

        /// <summary>
        /// Because the filter is skipped when its id is 0, a filter id of 0 lists the challans of
        /// every haste account.
        /// </summary>
        public int HasteId__IM_HasteId
        {
            get
            {
                return _IM_HasteId;
            }

            set
            {
                _IM_HasteId = value;
            }
        }

        /// <summary>
        /// For example, a challan stored with a transport of one space is found by the filter value
        /// "null", while one stored with an empty string is not.
        /// </summary>
        public string TransportName__IM_Transport
        {
            get
            {
                return _IM_Transport;
            }

            set
            {
                _IM_Transport = value;
            }
        }

        /// <summary>
        /// From and To are plain place texts with no link to City, so changing the destination here
        /// does not change the city shown.
        /// </summary>
        public string From__IM_From
        {
            get
            {
                return _IM_From;
            }

            set
            {
                _IM_From = value;
            }
        }

        public string To__IM_To
        {
            get
            {
                return _IM_To;
            }

            set
            {
                _IM_To = value;
            }
        }

        public string DeliveryAt__IM_DeliveryAt
        {
            get
            {
                return _IM_DeliveryAt;
            }

            set
            {
                _IM_DeliveryAt = value;
            }
        }

        /// <summary>
        /// A string, so "500" and "500.00" are different values here even though both parse to 500.
        /// </summary>
        public string Freight__IM_Freight
        {
            get
            {
                return _IM_Freight;
            }

            set
            {
                _IM_Freight = value;
            }
        }

        public string Weight__IM_Weight
        {
            get
            {
                return _IM_Weight;
            }

            set
            {
                _IM_Weight = value;
            }
        }

        public string Courier__IM_Courier
        {
            get
            {
                return _IM_Courier;
            }

            set
            {
                _IM_Courier = value;
            }
        }

        public string Insurance__IM_Insurance
        {
            get
            {
                return _IM_Insurance;
            }

            set
            {
                _IM_Insurance = value;
            }
        }

        public string Rno__IM_RNo
        {
            get
            {
                return _IM_Rno;
            }

            set
            {
                _IM_Rno = value;
            }
        }

        /// <summary>
        /// Remarks are kept as plain strings with no length check in this class; any length limit
        /// comes from the column they are saved to.
        /// </summary>
        public string Remarks1__IM_Remarks1
        {
            get
            {
                return _IM_Remarks1;
            }

            set
            {
                _IM_Remarks1 = value;
            }
        }

        public string Remarks2__IM_Remarks2
        {
            get
            {
                return _IM_Remarks2;
            }

            set
            {
                _IM_Remarks2 = value;
            }
        }

        public string Remarks3__IM_Remarks3
        {
            get
            {
                return _IM_Remarks3;
            }

            set
            {
                _IM_Remarks3 = value;
            }
        }

        /// <summary>
        /// Notes, like remarks, start as null rather than an empty string when never assigned.
        /// </summary>
        public string Note1__IM_Note1
        {
            get
            {
                return _IM_Note1;
            }

            set
            {
                _IM_Note1 = value;
            }
        }

        public string Note2__IM_Note2
        {
            get
            {
                return _IM_Note2;
            }

            set
            {
                _IM_Note2 = value;
            }
        }

        public string Note3__IM_Note3
        {
            get
            {
                return _IM_Note3;
            }

            set
            {
                _IM_Note3 = value;
            }
        }

        /// <summary>
        /// The getter returns the stored subtotal as it is; it is not checked against the charge
        /// amounts that follow it, so a stale subtotal stays until it is reassigned.
        /// </summary>
        public double TotalAmt01__IM_TotalAmt01
        {
            get
            {
                return _IM_TotalAmt01;
            }

            set
            {
                _IM_TotalAmt01 = value;
            }
        }

        /// <summary>
        /// The setter does not tie the three members of a slot together, so a null description with
        /// a non-zero amount is accepted.
        /// </summary>
        public string Charges01Desc__IM_Charges01Desc
        {
            get
            {
                return _IM_Charges01Desc;
            }

            set
            {
                _IM_Charges01Desc = value;
            }
        }

        /// <summary>
        /// double.Parse throws on null or empty text, so the percent text must be checked first;
        /// for example "18" parses to 18 while "" has no number.
        /// </summary>
        public string Charges01Perc__IM_Charges01Perc
        {
            get
            {
                return _IM_Charges01Perc;
            }

            set
            {
                _IM_Charges01Perc = value;
            }
        }

        /// <summary>
        /// The amount is stored independently of the percent text, so changing the percent here
        /// does not recompute the amount.
        /// </summary>
        public double Charges01Amt__IM_Charges01Amt
        {
            get
            {
                return _IM_Charges01Amt;
            }

            set
            {
                _IM_Charges01Amt = value;
            }
        }

        public string Charges02Desc__IM_Charges02Desc
        {
            get
            {
                return _IM_Charges02Desc;
            }

            set
            {
                _IM_Charges02Desc = value;
            }
        }

        public string Charges02Perc__IM_Charges02Perc
        {
            get
            {
                return _IM_Charges02Perc;
            }

            set
            {
                _IM_Charges02Perc = value;
            }
        }

        public double Charges02Amt__IM_Charges02Amt
        {
            get
            {
                return _IM_Charges02Amt;
            }

            set
            {
                _IM_Charges02Amt = value;
            }
        }

        public string Charges03Desc__IM_Charges03Desc
        {
            get
            {
                return _IM_Charges03Desc;
            }

            set
            {
                _IM_Charges03Desc = value;
            }
        }

        public string Charges03Perc__IM_Charges03Perc
        {
            get
            {
                return _IM_Charges03Perc;
            }

            set
            {
                _IM_Charges03Perc = value;
            }
        }

        public double Charges03Amt__IM_Charges03Amt
        {
            get
            {
                return _IM_Charges03Amt;
            }

            set
            {
                _IM_Charges03Amt = value;
            }
        }

        public string Charges04Desc__IM_Charges04Desc
        {
            get
            {
                return _IM_Charges04Desc;
            }

            set
            {
                _IM_Charges04Desc = value;
            }
        }

        public string Charges04Perc__IM_Charges04Perc
        {
            get
            {
                return _IM_Charges04Perc;
            }

            set
            {
                _IM_Charges04Perc = value;
            }
        }

        public double Charges04Amt__IM_Charges04Amt
        {
            get
            {
                return _IM_Charges04Amt;
            }

            set
            {
                _IM_Charges04Amt = value;
            }
        }

        public string Charges05Desc__IM_Charges05Desc
        {
            get
            {
                return _IM_Charges05Desc;
            }

            set
            {
                _IM_Charges05Desc = value;
            }
        }

        public string Charges05Perc__IM_Charges05Perc
        {
            get
            {
                return IM_Charges05Perc;
            }

            set
            {
                IM_Charges05Perc = value;
            }
        }

        public double Charges05Amt__IM_Charges05Amt
        {
            get
            {
                return _IM_Charges05Amt;
            }

            set
            {
                _IM_Charges05Amt = value;
            }
        }

        /// <summary>
        /// The getter returns the stored subtotal; this class has no code that adds the first five
        /// charges into it.
        /// </summary>
        public double TotalAmt02__IM_TotalAmt02
        {
            get
            {
                return _IM_TotalAmt02;
            }

            set
            {
                _IM_TotalAmt02 = value;
            }
        }

        public string Tax01Desc__IM_Tax01Desc
        {
            get
            {
                return _IM_Tax01Desc;
            }

            set
            {
                _IM_Tax01Desc = value;
            }
        }

        /// <summary>
        /// Comparing percent texts as strings treats "9" and "9.00" as different, even though both
        /// parse to 9, so a numeric comparison needs parsing first.
        /// </summary>
        public string Tax01Perc__IM_Tax01Perc
        {
            get
            {
                return _IM_Tax01Perc;
            }

            set
            {
                _IM_Tax01Perc = value;
            }
        }

        public double Tax01Amt__IM_Tax01Amt
        {
            get
            {
                return _IM_Tax01Amt;
            }

            set
            {
                _IM_Tax01Amt = value;
            }
        }

        public string Tax02Desc__IM_Tax02Desc
        {
            get
            {
                return _IM_Tax02Desc;
            }

            set
            {
                _IM_Tax02Desc = value;
            }
        }

        public string Tax02Perc__IM_Tax02Perc
        {
            get
            {
                return _IM_Tax02Perc;
            }

            set
            {
                _IM_Tax02Perc = value;
            }
        }

        public double Tax02Amt__IM_Tax02Amt
        {
            get
            {
                return _IM_Tax02Amt;
            }

            set
            {
                _IM_Tax02Amt = value;
            }
        }

        /// <summary>
        /// The first part of this property name ends in Des rather than Desc, so code that looks it
        /// up by name must use Tax03Des__IM_Tax03Desc.
        /// </summary>
        public string Tax03Des__IM_Tax03Desc
        {
            get
            {
                return _IM_Tax03Desc;
            }

            set
            {
                _IM_Tax03Desc = value;
            }
        }

        public string Tax03Perc__IM_Tax03Perc
        {
            get
            {
                return _IM_Tax03Perc;
            }

            set
            {
                _IM_Tax03Perc = value;
            }
        }

        public double Tax03Amt__IM_Tax03Amt
        {
            get
            {
                return _IM_Tax03Amt;
            }

            set
            {
                _IM_Tax03Amt = value;
            }
        }

        public string Tax04Desc__IM_Tax04Desc
        {
            get
            {
                return _IM_Tax04Desc;
            }

            set
            {
                _IM_Tax04Desc = value;
            }
        }

        public string Tax04Perc__IM_Tax04Perc
        {
            get
            {
                return _IM_Tax04Perc;
            }

            set
            {
                _IM_Tax04Perc = value;
            }
        }

        public double Tax04Amt__IM_Tax04Amt
        {
            get
            {
                return _IM_Tax04Amt;
            }

            set
            {
                _IM_Tax04Amt = value;
            }
        }

        public string Tax05Desc__IM_Tax05Desc
        {
            get
            {
                return _IM_Tax05Desc;
            }

            set
            {
                _IM_Tax05Desc = value;
            }
        }

        public string Tax05Perc__IM_Tax05Perc
        {
            get
            {
                return _IM_Tax05Perc;
            }

            set
            {
                _IM_Tax05Perc = value;
            }
        }

        public double Tax05Amt__IM_Tax05Amt
        {
            get
            {
                return _IM_Tax05Amt;
            }

            set
            {
                _IM_Tax05Amt = value;
            }
        }

        /// <summary>
        /// Another stored subtotal with no calculation behind it in this class.
        /// </summary>
        public double TotalAmt03__IM_TotalAmt03
        {
            get
            {
                return _IM_TotalAmt03;
            }

            set
            {
                _IM_TotalAmt03 = value;
            }
        }

        public string Charges06Desc__IM_Charges06Desc
        {
            get
            {
                return _IM_Charges06Desc;
            }

            set
            {
                _IM_Charges06Desc = value;
            }
        }

        public string Charges06Perc__IM_Charges06Perc
        {
            get
            {
                return _IM_Charges06Perc;
            }

            set
            {
                _IM_Charges06Perc = value;
            }
        }

        public double Charges06Amt__IM_Charges06Amt
        {
            get
            {
                return _IM_Charges06Amt;
            }

            set
            {
                _IM_Charges06Amt = value;
            }
        }

        public string Charges07Desc__IM_Charges07Desc
        {
            get
            {
                return _IM_Charges07Desc;
            }

            set
            {
                _IM_Charges07Desc = value;
            }
        }

        public string Charges07Perc__IM_Charges07Perc
        {
            get
            {
                return _IM_Charges07Perc;
            }

            set
            {
                _IM_Charges07Perc = value;
            }
        }

        public double Charges07Amt__IM_Charges07Amt
        {
            get
            {
                return _IM_Charges07Amt;
            }

            set
            {
                _IM_Charges07Amt = value;
            }
        }

        public string Charges08Desc__IM_Charges08Desc
        {
            get
            {
                return _IM_Charges08Desc;
            }

            set
            {
                _IM_Charges08Desc = value;
            }
        }

        public string Charges08Perc__IM_Charges08Perc
        {
            get
            {
                return _IM_Charges08Perc;
            }

            set
            {
                _IM_Charges08Perc = value;
            }
        }

        public double Charges08Amt__IM_Charges08Amt
        {
            get
            {
                return _IM_Charges08Amt;
            }

            set
            {
                _IM_Charges08Amt = value;
            }
        }

        public string Charges09Desc__IM_Charges09Desc
        {
            get
            {
                return _IM_Charges09Desc;
            }

            set
            {
                _IM_Charges09Desc = value;
            }
        }

        public string Charges09Perc__IM_Charges09Perc
        {
            get
            {
                return _IM_Charges09Perc;
            }

            set
            {
                _IM_Charges09Perc = value;
            }
        }

        public double Charges09Amt__IM_Charges09Amt
        {
            get
            {
                return _IM_Charges09Amt;
            }

            set
            {
                _IM_Charges09Amt = value;
            }
        }

        public string Charges10Desc__IM_Charges10Desc
        {
            get
            {
                return _IM_Charges10Desc;
            }

            set
            {
                _IM_Charges10Desc = value;
            }
        }

        public string Charges10Perc__IM_Charges10Perc
        {
            get
            {
                return _IM_Charges10Perc;
            }

            set
            {
                _IM_Charges10Perc = value;
            }
        }

        public double Charges10Amt__IM_Charges10Amt
        {
            get
            {
                return _IM_Charges10Amt;
            }

            set
            {
                _IM_Charges10Amt = value;
            }
        }

        public double TotalAmt04__IM_TotalAmt04
        {
            get
            {
                return _IM_TotalAmt04;
            }

            set
            {
                _IM_TotalAmt04 = value;
            }
        }

        /// <summary>
        /// The description properties for taxes 06 to 10 start with a lower-case t, and C# names
        /// are case-sensitive, so Tax06Desc__IM_Tax06Desc does not exist.
        /// </summary>
        public string tax06Desc__IM_Tax06Desc
        {
            get
            {
                return _IM_Tax06Desc;
            }

            set
            {
                _IM_Tax06Desc = value;
            }
        }

        public string Tax06Perc__IM_Tax06Perc
        {
            get
            {
                return _IM_Tax06Perc;
            }

            set
            {
                _IM_Tax06Perc = value;
            }
        }

        public double Tax06Amt__IM_Tax06Amt
        {
            get
            {
                return _IM_Tax06Amt;
            }

            set
            {
                _IM_Tax06Amt = value;
            }
        }

        public string tax07Desc__IM_Tax07Desc
        {
            get
            {
                return _IM_Tax07Desc;
            }

            set
            {
                _IM_Tax07Desc = value;
            }
        }

        public string Tax07Perc__IM_Tax07Perc
        {
            get
            {
                return _IM_Tax07Prec;
            }

            set
            {
                _IM_Tax07Prec = value;
            }
        }

        public double Tax07Amt__IM_Tax07Amt
        {
            get
            {
                return _IM_Tax07Amt;
            }

            set
            {
                _IM_Tax07Amt = value;
            }
        }

        public string tax08Desc__IM_Tax08Desc
        {
            get
            {
                return _IM_Tax08Desc;
            }

            set
            {
                _IM_Tax08Desc = value;
            }
        }

        public string Tax08Perc__IM_Tax08Perc
        {
            get
            {
                return _IM_Tax08Perc;
            }

            set
            {
                _IM_Tax08Perc = value;
            }
        }

        public double Tax08Amt__IM_Tax08Amt
        {
            get
            {
                return _IM_Tax08Amt;
            }

            set
            {
                _IM_Tax08Amt = value;
            }
        }

        public string tax09Desc__IM_Tax09Desc
        {
            get
            {
                return _IM_Tax09Desc;
            }

            set
            {
                _IM_Tax09Desc = value;
            }
        }

        public string Tax09Perc__IM_Tax09Perc
        {
            get
            {
                return _IM_Tax09Perc;
            }

            set
            {
                _IM_Tax09Perc = value;
            }
        }

        public double Tax09Amt__IM_Tax09Amt
        {
            get
            {
                return _IM_Tax09Amt;
            }

            set
            {
                _IM_Tax09Amt = value;
            }
        }

        public string tax10Desc__IM_Tax10Desc
        {
            get
            {
                return _IM_Tax10Desc;
            }

            set
            {
                _IM_Tax10Desc = value;
            }
        }

        public string Tax10Perc__IM_Tax10Perc
        {
            get
            {
                return _IM_Tax10Perc;
            }

            set
            {
                _IM_Tax10Perc = value;
            }
        }

        public double Tax10Amt__IM_Tax10Amt
        {
            get
            {
                return _IM_Tax10Amt;
            }

            set
            {
                _IM_Tax10Amt = value;
            }
        }

        /// <summary>
        /// Like the other subtotals, this value is returned exactly as last set.
        /// </summary>
        public double TotalAmt05__IM_TotalAmt05
        {
            get
            {
                return _IM_TotalAmt05;
            }

            set
            {
                _IM_TotalAmt05 = value;
            }
        }

        public string Charges11Desc__IM_Charges11Desc
        {
            get
            {
                return _IM_Charges11Desc;
            }

            set
            {
                _IM_Charges11Desc = value;
            }
        }

        public string Charges11Perc__IM_Charges11Perc
        {
            get
            {
                return _IM_Charges11Perc;
            }

            set
            {
                _IM_Charges11Perc = value;
            }
        }

        public double Charges11Amt__IM_Charges11Amt
        {
            get
            {
                return _IM_Charges11Amt;
            }

            set
            {
                _IM_Charges11Amt = value;
            }
        }

        public string Charges12Desc__IM_Charges12Desc
        {
            get
            {
                return _IM_Charges12Desc;
            }

            set
            {
                _IM_Charges12Desc = value;
            }
        }

        public string Charges12Perc__IM_Charges12Perc
        {
            get
            {
                return _IM_Charges12Perc;
            }

            set
            {
                _IM_Charges12Perc = value;
            }
        }

        public double Charges12Amt__IM_Charges12Amt
        {
            get
            {
                return _IM_Charges12Amt;
            }

            set
            {
                _IM_Charges12Amt = value;
            }
        }

        public string Charges13Desc__IM_Charges13Desc
        {
            get
            {
                return _IM_Charges13Desc;
            }

            set
            {
                _IM_Charges13Desc = value;
            }
        }

        public string Charges13Perc__IM_Charges13Perc
        {
            get
            {
                return _IM_Charges13Perc;
            }

            set
            {
                _IM_Charges13Perc = value;
            }
        }

        public double Charges13Amt__IM_Charges13Amt
        {
            get
            {
                return _IM_Charges13Amt;
            }

            set
            {
                _IM_Charges13Amt = value;
            }
        }

        public string Charges14Desc__IM_Charges14Desc
        {
            get
            {
                return _IM_Charges14Desc;
            }

            set
            {
                _IM_Charges14Desc = value;
            }
        }

        public string Charges14Perc__IM_Charges14Perc
        {
            get
            {
                return _IM_Charges14Perc;
            }

            set
            {
                _IM_Charges14Perc = value;
            }
        }

        public double Charges14Amt__IM_Charges14Amt
        {
            get
            {
                return _IM_Charges14Amt;
            }

            set
            {
                _IM_Charges14Amt = value;
            }
        }

        public string Charges15Desc__IM_Charges15Desc
        {
            get
            {
                return _IM_Charges15Desc;
            }

            set
            {
                _IM_Charges15Desc = value;
            }
        }

        public string Charges15Perc__IM_Charges15Perc
        {
            get
            {
                return Im_Charges15Perc;
            }

            set
            {
                Im_Charges15Perc = value;
            }
        }

        public double Charges15Amt__IM_Charges15Amt
        {
            get
            {
                return _IM_Charges15Amt;
            }

            set
            {
                _IM_Charges15Amt = value;
            }
        }

        /// <summary>
        /// The last subtotal before the round-off; nothing here adds the round-off to it to form
        /// the bill amount.
        /// </summary>
        public double TotalAmt06__IM_TotalAmt06
        {
            get
            {
                return _IM_TotalAmt06;
            }

            set
            {
                _IM_TotalAmt06 = value;
            }
        }

        /// <summary>
        /// The property part says RoundOff while the column part is IM_RndOff.
        /// </summary>
        public double RoundOff__IM_RndOff
        {
            get
            {
                return _IM_RndOff;
            }

            set
            {
                _IM_RndOff = value;
            }
        }

        /// <summary>
        /// Final bill amount read from IM_BillAmt. The amount range filter is applied to this
        /// column in SQL, not to this property.
        /// </summary>
        public double BillAmt__IM_BillAmt
        {
            get
            {
                return _IM_BillAmt;
            }

            set
            {
                // For example, setting 4500 here after the list is read does not move the challan
                // into or out of a 1000 to 5000 range, because that range was applied when the
                // rows were selected.
                _IM_BillAmt = value;
            }
        }

        /// <summary>
        /// Any text is accepted, so code that treats this as a yes or no choice must compare the
        /// exact string.
        /// </summary>
        public string AddInStock__IM_AddInStock
        {
            get
            {
                return _IM_AddInStock;
            }

            set
            {
                _IM_AddInStock = value;
            }
        }

        public long VoucherId__IM_VoucherId
        {
            get
            {
                return _IM_VoucherId;
            }

            set
            {
                _IM_VoucherId = value;
            }
        }

        public int PymtDays__IM_PymtDays
        {
            get
            {
                return _IM_PymtDays;
            }

            set
            {
                _IM_PymtDays = value;
            }
        }

        /// <summary>
        /// Free text kept as assigned, independent of PymtDays.
        /// </summary>
        public string PaymentRemarks__IM_PaymentRemarks
        {
            get
            {
                return _IM_PaymentRemarks;
            }

            set
            {
                _IM_PaymentRemarks = value;
            }
        }

        /// <summary>
        /// Null when IM_ChallanIds is empty; otherwise the column text unchanged.
        /// </summary>
        public string ChallanId__IM_ChallanIds
        {
            get
            {
                return _IM_ChallanIds;
            }

            set
            {
                // string.IsNullOrEmpty covers both the null left when the column was empty and an
                // empty value set later; calling Split on null throws.
                _IM_ChallanIds = value;
            }
        }

        public string Paid__IM_Paid
        {
            get
            {
                return _IM_Paid;
            }

            set
            {
                _IM_Paid = value;
            }
        }

        /// <summary>
        /// Cleared and Paid are separate strings, so setting one never changes the other.
        /// </summary>
        public string Cleared__IM_Cleared
        {
            get
            {
                return _IM_Cleared;
            }

            set
            {
                _IM_Cleared = value;
            }
        }

        /// <summary>
        /// Compared against 'Y' by the received-status filter.
        /// </summary>
        public string RcvdChallan__IM_RcvdChallan
        {
            get
            {
                return _IM_RcvdChallan;
            }

            set
            {
                // For example, in C# code a value of "y" in lower case is not equal to "Y".
                _IM_RcvdChallan = value;
            }
        }

        /// <summary>
        /// Taken from the CustName alias in the list query.
        /// </summary>
        public string CustName
        {
            get
            {
                return _CustName;
            }

            set
            {
                _CustName = value;
            }
        }

        /// <summary>
        /// Taken from account_detail.AD_City through the customer id. The City filter compares that
        /// same column.
        /// </summary>
        public string City
        {
            get
            {
                return _City;
            }

            set
            {
                _City = value;
            }
        }

        /// <summary>
        /// Filled from the query alias SalesName, not from a column called SalesAccName.
        /// </summary>
        public string SalesAccName
        {
            get
            {
                return _SalesAccName;
            }

            set
            {
                _SalesAccName = value;
            }
        }

        /// <summary>
        /// Because the agent join is inner, every listed challan has an agent row, yet the name
        /// taken from that row can still be empty.
        /// </summary>
        public string AgentName
        {
            get
            {
                return _AgentName;
            }

            set
            {
                _AgentName = value;
            }
        }

        public string HasteName
        {
            get
            {
                return _HasteName;
            }

            set
            {
                _HasteName = value;
            }
        }

     
        /// <summary>
        /// Nothing here keeps PendingAmount equal to BillAmt minus ReceivedAmount: with 5000 and
        /// 1200 it holds 3800 only if that value is assigned.
        /// </summary>
        public double PendingAmount
        {
            get
            {
                return _PendingAmount;
            }

            set
            {
                _PendingAmount = value;
            }
        }

        /// <summary>
        /// Summed metres from challan_transaction for this challan. It is left at 0 if the sum
        /// comes back empty.
        /// </summary>
        public double InvQty
        {
            get
            {
                return _InvQty;
            }

            set
            {
                // InvQty and RcvdQty are set independently; for example 120 and 80 leave a
                // difference of 40 that no property here stores.
                _InvQty = value;
            }
        }

        /// <summary>
        /// Summed metres from invoice_transaction for this challan. It is 0 when the left join
        /// finds no rows.
        /// </summary>
        public double RcvdQty
        {
            get
            {
                return _RcvdQty;
            }

            set
            {
                _RcvdQty = value;
            }
        }

        /// <summary>
        /// A plain stored double; assigning it does not update PendingAmount.
        /// </summary>
        public double ReceivedAmount
        {
            get
            {
                return _ReceivedAmount;
            }

            set
            {
                _ReceivedAmount = value;
            }
        }

        public long OfferId__IM_OfferId
        {
            get
            {
                return _IM_OfferId;
            }

            set
            {
                _IM_OfferId = value;
            }
        }

        /// <summary>
        /// Both freight amounts are doubles and independent of the text Freight field, so editing
        /// one leaves the others unchanged.
        /// </summary>
        public double AdvanceFrt__IM_AdvanceFrt
        {
            get
            {
                return _IM_AdvanceFrt;
            }

            set
            {
                _IM_AdvanceFrt = value;
            }
        }

        public double FreightAmt__IM_FreightAmt
        {
            get
            {
                return _IM_FreightAmt;
            }

            set
            {
                _IM_FreightAmt = value;
            }
        }

        public string SalesC__IM_SalesC
        {
            get
            {
                return _IM_SalesC;
            }

            set
            {
                _IM_SalesC = value;
            }
        }
    }
}
