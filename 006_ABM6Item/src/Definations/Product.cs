/*
 * A baseItem marked with IM_Flag "P" whose ProductDetail starts as an empty list held in PD, so it
 * is non-null unless a caller assigns null.
 */
using System.Collections.Generic;

namespace ABM6_Item.Defination
{
    public class Product : baseItem
    {
        public Product()
        {
            this.IM_Flag = "P";//Products
            this.ProductDetail = new List<ProductTransaction>();
        }
        List<ProductTransaction> PD;

        public List<ProductTransaction> ProductDetail
        {
            get
            {
                return this.PD;
            }
            set
            {
                this.PD = value;
            }
        }

    }
}
