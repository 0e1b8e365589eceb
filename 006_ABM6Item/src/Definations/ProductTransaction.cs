/*
 * Holds one row's values for the item_transaction table as an AmiData subclass. The constructor
 * sets the inherited TableName, and each IM_ field is exposed through a get/set property named as
 * a label, a double underscore, then that field's name. The two group members at the end follow a
 * different pattern: their fields have no IM_ prefix and their properties carry no
 * double-underscore suffix.
 */
using LorraTor;

namespace ABM6_Item.Defination
{
    public class ProductTransaction : AmiData
    {
        /// <summary>
        /// The fields are protected, so a subclass can set them directly without going through the
        /// properties.
        /// </summary>
        protected long IM_ProductId;
        protected int IM_SrNo;
        protected long IM_ItemId;
        protected string IM_ItemName;
        protected double IM_Qty;
        /// <summary>
        /// The unit Id is stored as a double, while the product and item Ids are long.
        /// </summary>
        protected double IM_UnitId;
        protected double IM_Rate;
        protected string IM_Remarks;
        protected string IM_Extra1;
        protected string IM_Extra2;
        protected string IM_Extra3;
        public ProductTransaction()
        {
            // Set on every new instance, so code reading TableName through an AmiData reference
            // sees this table name.
            this.TableName = "item_transaction";
        }

        public long ID__IM_ProductId
        {
            get { return IM_ProductId; }
            set { IM_ProductId = value; }
        }

        public int SrNo__IM_SrNo
        {
            get { return IM_SrNo; }
            set { IM_SrNo = value; }
        }


        public long Id__IM_ItemId
        {
            get { return IM_ItemId; }
            set { IM_ItemId = value; }
        }

        public string ItemName
        {
            get { return IM_ItemName; }
            set { IM_ItemName = value; }
        }

        public double Qty__IM_Qty
        {
            get { return IM_Qty; }
            set { IM_Qty = value; }
        }

        public double UnitId__IM_UnitId
        {
            get { return IM_UnitId; }
            set { IM_UnitId = value; }
        }

        public double Rate__IM_Rate
        {
            get { return IM_Rate; }
            set { IM_Rate = value; }
        }

        public string Remarks__IM_Remarks
        {
            get { return IM_Remarks; }
            set { IM_Remarks = value; }
        }

        public string Extra1__IM_Extra1
        {
            get { return IM_Extra1; }
            set { IM_Extra1 = value; }
        }

        public string Extra2__IM_Extra2
        {
            get { return IM_Extra2; }
            set { IM_Extra2 = value; }
        }


        public string Extra3__IM_Extra3
        {
            get { return IM_Extra3; }
            set { IM_Extra3 = value; }
        }
        long groupId;
        public long GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        string groupName;
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }




    }
}
