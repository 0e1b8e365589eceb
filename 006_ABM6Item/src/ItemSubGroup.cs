/*
 * Item subtype whose constructor sets the inherited flag to "SG".
 */
using LorraTor;

namespace ABM6_Item
{
    public class ItemSubGroup : baseItem
    {
        public ItemSubGroup()
        {
            this.IM_Flag = "SG";
        }
    }
}
