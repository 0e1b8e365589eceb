/*
 * Holds one size entry of an item: the item and size ids, the size text, an opening stock and
 * three rates, as an AmiData bound to the item_size table.
 */
using LorraTor;

namespace ABM6_Item
{
    public class ItemSize :AmiData
    {
        private long _IM_ItemId;
        private long _IM_SizeId;
        private string _IM_Size;
        private double _OpStock;
        private double _IM_SRate;
        private double _IM_SRate2;
        private double _IM_PRate;

        /// <summary>
        /// TableName is set here, so every instance names item_size from construction on.
        /// </summary>
        public ItemSize()
        {

            TableName = "item_size";

        }

        public long ItemId__IM_ItemId
        {
            get { return _IM_ItemId; }
            set { _IM_ItemId = value; }
        }

        public long SizeId__IM_SizeId
        {
            get { return _IM_SizeId; }
            set { _IM_SizeId = value; }
        }
        public string Size__IM_Size
        {
            get { return _IM_Size; }
            set { _IM_Size = value; }
        }

        /// <summary>
        /// Unlike the other properties, OpStock has no column-style part after a double underscore.
        /// </summary>
        public double OpStock
        {
            get { return _OpStock; }
            set { _OpStock = value; }
        }
        

        public double SRate__IM_SRate
        {
            get { return _IM_SRate; }
            set { _IM_SRate = value; }
        }

        public double SRate2__IM_SRate2
        {
            get { return _IM_SRate2; }
            set { _IM_SRate2 = value; }
        }

        public double PRate__IM_PRate
        {
            get { return _IM_PRate; }
            set { _IM_PRate = value; }
        }


       



    }//class
}// namespace
