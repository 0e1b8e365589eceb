/*
 * Holds one row of item-ledger report data in private fields, each exposed through a public
 * property whose getter returns the field and whose setter stores the value unchanged. The class
 * derives from AmiData, and its only behaviour beyond storage is the constructor, which assigns
 * the string "rpt_itemledger" to the inherited TableName member. Nothing here computes, validates
 * or links one value to another. Every quantity, total, balance and date must be filled in by
 * whichever code creates the object. Any field that is never set keeps its C# default: zero for
 * numbers, null for strings and DateTime.MinValue for dates.
 */
namespace ABM6_Reports.Defination
{
    using System;
    using LorraTor;

    /// <summary>
    /// Every public property name here has the form Name__L_Name, for example RefNo__L_RefNo. Keep
    /// that exact form when adding a member so it matches its neighbours, because renaming any
    /// property changes the public surface that callers bind to.
    /// </summary>
    public class RptItemLedger : AmiData
    {
        /// <summary>
        /// id and accId are long while macId is int, so only the first two can hold values above
        /// Int32.MaxValue.
        /// </summary>
        private long id;
        private int macId;
        /// <summary>
        /// date is a DateTime and reads as DateTime.MinValue until assigned, unlike fromDate and
        /// toDate further down, which are kept as plain strings.
        /// </summary>
        private DateTime date;
        /// <summary>
        /// refNo and vchNo are free text and stay null until set; no uniqueness or format is
        /// checked here.
        /// </summary>
        private string refNo;
        private string vchNo;
        private long accId;
        private string accName;
        private string particulars;
        private string narration;
        private string type;
        /// <summary>
        /// Inward and outward quantities are doubles, but balQty below is a string. The class
        /// therefore never derives a balance from them: whoever fills the row must format and store
        /// the balance, and a reader who needs a number must parse it back.
        /// </summary>
        private double inwordQty;
        private double outwordQty;
        private string balQty;
        /// <summary>
        /// The two closing quantities are separate doubles that both default to 0. Nothing here
        /// stops both from being non-zero at once, or keeps either in step with the inward and
        /// outward figures.
        /// </summary>
        private double closingDrQty;
        private double closingCrQty;
        /// <summary>
        /// grandTotal is stored exactly as given and is not summed from any other field or row.
        /// </summary>
        private double grandTotal;
        private DateTime closingDate;
        /// <summary>
        /// sign is a string, with no restriction on its length or content.
        /// </summary>
        private string sign;
        /// <summary>
        /// Five free string slots (extra to extra4) whose content this class gives no meaning; each
        /// stays null unless set.
        /// </summary>
        private string extra;
        private string extra1;
        private string extra2;
        private string extra3;
        private string extra4;
        /// <summary>
        /// The period and calendar fields are strings with no parsing or range check, so a fromDate
        /// later than toDate, or a month such as "13", is stored as given.
        /// </summary>
        private string fromDate;
        private string toDate;
        private string month;
        private string year;
        private string itemName;
        private string batchName;
        private string groupName;
        /// <summary>
        /// exDate and mfgDate default to DateTime.MinValue, and no rule ties one to the other; an
        /// exDate earlier than mfgDate is accepted.
        /// </summary>
        private DateTime exDate;
        private DateTime mfgDate;
        /// <summary>
        /// Five price and rate figures stored as doubles; they default to 0 and accept negative
        /// values unchanged.
        /// </summary>
        private double mrp;
        private double pts;
        private double ptr;
        private double sRate;
        private double pRate;

        /// <summary>
        /// AmiData's constructor runs first, and then TableName is assigned. Every instance
        /// therefore carries the same literal, so editing it affects all RptItemLedger objects.
        /// </summary>
        public RptItemLedger()
        {
            base.TableName = "rpt_itemledger";
        }

        /// <summary>
        /// Like every property in this class, the getter returns the field and the setter stores
        /// the value with no validation or change notification.
        /// </summary>
        public long Id__L_Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public int MacId__L_MacId
        {
            get
            {
                return this.macId;
            }
            set
            {
                this.macId = value;
            }
        }

        /// <summary>
        /// Because DateTime is a value type, reading this before it is set returns
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Date__L_Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }

        public string RefNo__L_RefNo
        {
            get
            {
                return this.refNo;
            }
            set
            {
                this.refNo = value;
            }
        }

        public string VchNo__L_VchNo
        {
            get
            {
                return this.vchNo;
            }
            set
            {
                this.vchNo = value;
            }
        }

        public long AccId__L_AccId
        {
            get
            {
                return this.accId;
            }
            set
            {
                this.accId = value;
            }
        }

        public string AccName__L_AccName
        {
            get
            {
                return this.accName;
            }
            set
            {
                this.accName = value;
            }
        }

        public string Particulars__L_Particulars
        {
            get
            {
                return this.particulars;
            }
            set
            {
                this.particulars = value;
            }
        }

        public string Narration__L_Narration
        {
            get
            {
                return this.narration;
            }
            set
            {
                this.narration = value;
            }
        }

        public string Type__L_Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public double InwordQty__L_InwordQty
        {
            get
            {
                return this.inwordQty;
            }
            set
            {
                this.inwordQty = value;
            }
        }

        public double OutwordQty__L_OutwordQty
        {
            get
            {
                return this.outwordQty;
            }
            set
            {
                this.outwordQty = value;
            }
        }

        /// <summary>
        /// Returns the balance text exactly as stored; it may be null, and it is never recalculated
        /// from the inward and outward quantities.
        /// </summary>
        public string BalQty__L_BalQty
        {
            get
            {
                return this.balQty;
            }
            set
            {
                this.balQty = value;
            }
        }

        public double ClosingDrQty__L_ClosingDrQty
        {
            get
            {
                return this.closingDrQty;
            }
            set
            {
                this.closingDrQty = value;
            }
        }

        public double ClosingCrQty__L_ClosingCrQty
        {
            get
            {
                return this.closingCrQty;
            }
            set
            {
                this.closingCrQty = value;
            }
        }

        public double GrandTotal__L_GrandTotal
        {
            get
            {
                return this.grandTotal;
            }
            set
            {
                this.grandTotal = value;
            }
        }

        public DateTime ClosingDate__L_ClosingDate
        {
            get
            {
                return this.closingDate;
            }
            set
            {
                this.closingDate = value;
            }
        }

        public string Sign__L_Sign
        {
            get
            {
                return this.sign;
            }
            set
            {
                this.sign = value;
            }
        }

        public string Extra__L_Extra
        {
            get
            {
                return this.extra;
            }
            set
            {
                this.extra = value;
            }
        }

        public string Extra1__L_Extra1
        {
            get
            {
                return this.extra1;
            }
            set
            {
                this.extra1 = value;
            }
        }

        public string Extra2__L_Extra2
        {
            get
            {
                return this.extra2;
            }
            set
            {
                this.extra2 = value;
            }
        }

        public string Extra3__L_Extra3
        {
            get
            {
                return this.extra3;
            }
            set
            {
                this.extra3 = value;
            }
        }

        public string Extra4__L_Extra4
        {
            get
            {
                return this.extra4;
            }
            set
            {
                this.extra4 = value;
            }
        }

        public string FromDate__L_FromDate
        {
            get
            {
                return this.fromDate;
            }
            set
            {
                this.fromDate = value;
            }
        }

        /// <summary>
        /// This property is spelled Todate and backs the toDate field.
        /// </summary>
        public string Todate__L_Todate
        {
            get
            {
                return this.toDate;
            }
            set
            {
                this.toDate = value;
            }
        }

        public string Month__L_Month
        {
            get
            {
                return this.month;
            }
            set
            {
                this.month = value;
            }
        }

        public string Year__L_Year
        {
            get
            {
                return this.year;
            }
            set
            {
                this.year = value;
            }
        }

        public string ItemName__L_ItemName
        {
            get
            {
                return this.itemName;
            }
            set
            {
                this.itemName = value;
            }
        }

        public string BatchName__L_BatchName
        {
            get
            {
                return this.batchName;
            }
            set
            {
                this.batchName = value;
            }
        }

        public string GroupName__L_GroupName
        {
            get
            {
                return this.groupName;
            }
            set
            {
                this.groupName = value;
            }
        }

        public DateTime ExDate__L_ExDate
        {
            get
            {
                return this.exDate;
            }
            set
            {
                this.exDate = value;
            }
        }

        public DateTime MfgDate__L_MfgDate
        {
            get
            {
                return this.mfgDate;
            }
            set
            {
                this.mfgDate = value;
            }
        }

        /// <summary>
        /// MRP__L_MRP backs mrp. It and the four rate properties after it accept any double,
        /// including NaN or negative values.
        /// </summary>
        public double MRP__L_MRP
        {
            get
            {
                return this.mrp;
            }
            set
            {
                this.mrp = value;
            }
        }

        public double PTS__L_PTS
        {
            get
            {
                return this.pts;
            }
            set
            {
                this.pts = value;
            }
        }

        public double PTR__L_PTR
        {
            get
            {
                return this.ptr;
            }
            set
            {
                this.ptr = value;
            }
        }

        public double SRate__L_SRate
        {
            get
            {
                return this.sRate;
            }
            set
            {
                this.sRate = value;
            }
        }

        public double PRate__L_PRate
        {
            get
            {
                return this.pRate;
            }
            set
            {
                this.pRate = value;
            }
        }
    }
}
