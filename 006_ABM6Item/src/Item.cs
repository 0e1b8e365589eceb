/*
 * Defines an item type whose constructor presets IM_Flag to "I".
 */
using LorraTor;
using Weldano;

namespace ABM6_Item
{
    public class Item : baseItem
    {
        public Item()
        {
            this.IM_Flag = "I";
        }
    }
}
