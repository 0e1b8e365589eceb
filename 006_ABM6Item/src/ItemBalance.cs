/*
 * Holds one row of the items_balance table as an AmiData subclass. The constructor sets the
 * inherited TableName, and each IB_ field has a plain get/set property named as a label, a double
 * underscore, then the field name.
 */
using LorraTor;

namespace ABM6_Item
{
    public class ItemBalance : AmiData
    {
        long IB_Id;
        /// <summary>
        /// Three year strings are kept side by side, and the class neither relates them nor checks
        /// them against each other.
        /// </summary>
        string IB_Year1;
        string IB_Year2;
        string IB_Year;
        long IB_AccId;
        /// <summary>
        /// The amounts are doubles, and the OpeningSign and ClosingSign strings are stored
        /// separately alongside them.
        /// </summary>
        double IB_Opening;
        double IB_Closing;
        string IB_OpeningSign;
        string IB_ClosingSign;
        public ItemBalance()
        {
            this.TableName = "items_balance";
        }

        public long Id__IB_Id
        {
            get { return IB_Id; }
            set { this.IB_Id = value; }
        }

        public string Year1__IB_Year1
        {
            get { return IB_Year1; }
            set { this.IB_Year1 = value; }
        }

        public string Year2__IB_Year2
        {
            get { return IB_Year2; }
            set { this.IB_Year2 = value; }
        }

        public string Year__IB_Year
        {
            get { return IB_Year; }
            set { this.IB_Year = value; }
        }

        public long AccId__IB_AccId
        {
            get { return IB_AccId; }
            set { this.IB_AccId = value; }
        }

        public double Opening__IB_Opening
        {
            get { return IB_Opening; }
            set { this.IB_Opening = value; }
        }

        public double Closing__IB_Closing
        {
            get { return IB_Closing; }
            set { this.IB_Closing = value; }
        }

        public string OpeningSign__IB_OpeningSign
        {
            get { return IB_OpeningSign; }
            set { this.IB_OpeningSign = value; }
        }

        public string ClosingSign__IB_ClosingSign
        {
            get { return IB_ClosingSign; }
            set { this.IB_ClosingSign = value; }
        }

        /// <summary>
        /// accName has no IB_ prefix, and its property has no double-underscore suffix.
        /// </summary>
        string accName;
        public string AccName
        {
            get { return accName; }
            set { accName = value; }
        }
       

    }

}
