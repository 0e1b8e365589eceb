/*
 * A baseItem whose IM_Flag is set to "G" on construction.
 */
using LorraTor;
using Weldano;
using System.Windows.Forms;


namespace ABM6_Item
{
    public class ItemGroup : baseItem
    {
        public ItemGroup() : base()
        {
            IM_Flag = "G";
        }
    }


   

}
