/*
 * Holds one catalogue row as plain values: item and linked-item ids, a name, colour ids, a serial
 * number, a piece count, two rates, and one double for each size field from XS through TenXL plus
 * Set. Each public property reads and writes one private field directly, with no checks or
 * conversion. The constructor sets TableName to "item_catalogue".
 */
using LorraTor;

namespace ABM6_Item
{
    /// <summary>
    /// TableName is not declared here, so it comes from AmiData or a class above it.
    /// </summary>
    public class ItemCatalogue : AmiData
    {
        long ItemId, LinkItemId;
        string itemName, ColorIds;
        long SrNo;
        double Pcs, Rate, CRate, XS, S, M, L, XL, TwoXL, ThreeXL, FourXL, FiveXL, SixXL, SevenXL, EightXL, NineXL, TenXL, Set;
        public ItemCatalogue()
        {
            TableName = "item_catalogue";
        }
        public long ItemId__IM_ItemId { get => ItemId; set => ItemId = value; }
        /// <summary>
        /// ItemName is the only property here without a double-underscore suffix naming an IM_
        /// column.
        /// </summary>
        public string ItemName { get => itemName; set => itemName = value; }
        public long LinkItemId__IM_LinkItemId { get => LinkItemId; set => LinkItemId = value; }
        public string ColorIds__IM_ColorIds { get => ColorIds;set => ColorIds = value; }
        public long SrNo__IM_SrNo { get => SrNo; set => SrNo = value;}
        public double Pcs__IM_Pcs { get => Pcs; set => Pcs = value; }
        public double Rate__IM_Rate { get => Rate; set => Rate = value; }
        public double CRate__IM_CRate { get => CRate; set => CRate = value; }
        public double XS__IM_XS { get => XS; set => XS = value; }
        public double S__IM_S { get => S; set => S = value; }
        public double M__IM_M { get => M; set => M = value; }
        public double L__IM_L { get => L; set => L = value; }
        public double XL__IM_XL { get => XL; set => XL = value; }
        /// <summary>
        /// C# identifiers cannot start with a digit, so the fields are spelled TwoXL through TenXL,
        /// while the property suffixes keep IM_2XL through IM_10XL.
        /// </summary>
        public double TwoXL__IM_2XL { get => TwoXL; set => TwoXL = value; }
        public double ThreeXL__IM_3XL { get => ThreeXL; set => ThreeXL = value; }
        public double FourXL__IM_4XL { get => FourXL; set => FourXL = value; }
        public double FiveXL__IM_5XL { get => FiveXL; set => FiveXL = value; }
        public double SixXL__IM_6XL { get => SixXL; set => SixXL = value; }
        public double SevenXL__IM_7XL { get => SevenXL; set => SevenXL = value; }
        public double EightXL__IM_8XL { get => EightXL; set => EightXL = value; }
        public double NineXL__IM_9XL { get => NineXL; set => NineXL = value; }
        public double TenXL__IM_10XL { get => TenXL; set => TenXL = value; }
        public double Set__IM_Set { get => Set; set => Set = value; }
    }
}
