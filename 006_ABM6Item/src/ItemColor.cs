/*
 * Maps an item-to-color link with a hide value. The constructor binds each instance to the
 * item_color table name.
 */
using LorraTor;

namespace ABM6_Item
{
    public class ItemColor : AmiData
    {
        private long _ItemId;
        private long _ColorId;
        private string _Hide;

        /// <summary>
        /// Sets the inherited TableName so every new instance starts with item_color.
        /// </summary>
        public ItemColor()
        {
            this.TableName = "item_color";
        }
        public long ItemId__IM_ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }
        public long ColorId__IM_ColorId
        {
            get { return _ColorId; }
            set { _ColorId = value; }
        }
        public string Hide__IM_Hide
        {
            get { return _Hide; }
            set { _Hide = value; }
        }
    }
}
