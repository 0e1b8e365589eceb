/*
 * Carries one row of job-work costing for the jobwork_costing table, built on the AmiData base
 * type. Every value lives in its own private field behind a get/set property that stores exactly
 * what it is given, with no validation and no link between fields, so a caller must fill each
 * value itself and keep related ones consistent.
 */
namespace ABM6_Invoice.Defination
{
    public class JobworkCosting : global::LorraTor.AmiData
    {
        /// <summary>
        /// Defaults after construction are zero for the numeric fields and null for the strings,
        /// since nothing but the table name is set up.
        /// </summary>
        private long id;
        private int srNo;
        private string level;
        private string level1;
        private long itemId;
        private long fItemId;
        private string itemName;
        private long accId;
        private string accName;
        private string desc1;
        private string desc2;
        private string desc3;
        private string extra1;
        private string extra2;
        private string extra3;
        private string extra4;
        private double qty;
        private double cut;
        private double mtrs;
        private double rate;
        private double subTotal;
        private string remarks;

        public JobworkCosting()
        {
            // TableName is inherited from AmiData and set once here; each new instance starts
            // pointed at jobwork_costing.
            base.TableName = "jobwork_costing";
        }

        /// <summary>
        /// Id is a long while SrNo is an int, so SrNo holds values only up to Int32.MaxValue;
        /// setting one never touches the other.
        /// </summary>
        public long Id__IM_Id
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

        public int SrNo__IM_SrNo
        {
            get
            {
                return this.srNo;
            }
            set
            {
                this.srNo = value;
            }
        }

        /// <summary>
        /// Level and Level1 are free strings with no set of allowed values enforced here.
        /// </summary>
        public string Level__IM_Level
        {
            get
            {
                return this.level;
            }
            set
            {
                this.level = value;
            }
        }

        public string Level1__IM_Level1
        {
            get
            {
                return this.level1;
            }
            set
            {
                this.level1 = value;
            }
        }

        /// <summary>
        /// ItemId and FItemId are separate longs; nothing here ties one to the other or to
        /// ItemName.
        /// </summary>
        public long ItemId__IM_ItemId
        {
            get
            {
                return this.itemId;
            }
            set
            {
                this.itemId = value;
            }
        }

        public long FItemId__IM_FItemId
        {
            get
            {
                return this.fItemId;
            }
            set
            {
                this.fItemId = value;
            }
        }

        public string ItemName__IM_ItemName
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

        /// <summary>
        /// AccName is not looked up from AccId; both are stored as given, so a caller that changes
        /// one should update the other.
        /// </summary>
        public long AccId__IM_AccId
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

        public string AccName__IM_AccName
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

        public string Desc1__IM_Desc1
        {
            get
            {
                return this.desc1;
            }
            set
            {
                this.desc1 = value;
            }
        }

        public string Desc2__IM_Desc2
        {
            get
            {
                return this.desc2;
            }
            set
            {
                this.desc2 = value;
            }
        }

        public string Desc3__IM_Desc3
        {
            get
            {
                return this.desc3;
            }
            set
            {
                this.desc3 = value;
            }
        }

        /// <summary>
        /// The Extra fields are four untyped text slots stored as given.
        /// </summary>
        public string Extra1__IM_Extra1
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

        public string Extra2__IM_Extra2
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

        public string Extra3__IM_Extra3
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

        public string Extra4__IM_Extra4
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

        /// <summary>
        /// Qty, Cut and Mtrs are held independently; Mtrs is not derived from Qty and Cut here, so
        /// setting Qty to 10 and Cut to 5 leaves Mtrs at its prior value.
        /// </summary>
        public double Qty__IM_Qty
        {
            get
            {
                return this.qty;
            }
            set
            {
                this.qty = value;
            }
        }

        public double Cut__IM_Cut
        {
            get
            {
                return this.cut;
            }
            set
            {
                this.cut = value;
            }
        }

        public double Mtrs__IM_Mtrs
        {
            get
            {
                return this.mtrs;
            }
            set
            {
                this.mtrs = value;
            }
        }

        /// <summary>
        /// Rate is stored as a double and is not read by any other property here.
        /// </summary>
        public double Rate__IM_Rate
        {
            get
            {
                return this.rate;
            }
            set
            {
                this.rate = value;
            }
        }

        /// <summary>
        /// SubTotal is a stored value, not computed: with Mtrs 20 and Rate 15 it stays 0 until a
        /// caller assigns 300 or another figure.
        /// </summary>
        public double SubTotal__IM_SubTotal
        {
            get
            {
                return this.subTotal;
            }
            set
            {
                this.subTotal = value;
            }
        }

        /// <summary>
        /// Remarks is null until set, as with every string here.
        /// </summary>
        public string Remarks__IM_Remarks
        {
            get
            {
                return this.remarks;
            }
            set
            {
                this.remarks = value;
            }
        }
    }
}
