/*
 * Holds item grid column indexes as compile-time constants. The indexes skip numbers, so columns
 * such as 6, 8, 9 and 13 have no name here. The charges code in this namespace reads these same
 * positions as bare literals, so moving a column means updating both places.
 */
namespace ABM_6.Forms.GPurchaseR
{
    /// <summary>
    /// Column indexes of the purchase return item grid (the layout AddColumns reads from AMI.ini):
    /// each constant is named after its index and the field the column holds.
    /// </summary>
    public static class ClsPur_DataGridConstant
    {
        public const int Col_0_SNo = 0;
        public const int Col_1_Id_Pk = 1;
        public const int Col_2_ItemGroupId = 2;
        public const int Col_3_ItemGroup = 3;
        public const int Col_4_ItemId = 4;
        public const int Col_5_Item = 5;
        public const int Col_7_Design = 7;
        public const int Col_10_RecStatus = 10;
        public const int Col_11_HSNCode = 11;
        public const int Col_12_HSNCodeId = 12;
        public const int Col_21_Remarks = 21;
        public const int Col_23_BaleNo = 23;
        public const int Col_24_GoDown = 24;
        public const int Col_28_Pcs = 28;
        public const int Col_29_Mtr = 29;
        /// <summary>
        /// On charge and tax rows, SetChargesPerc reads this column as the flag that opens the
        /// packed Perc text.
        /// </summary>
        public const int Col_31_PMChk = 31;
        public const int Col_33_AccQty = 33;
        /// <summary>
        /// On charge rows, this cell holds amount text such as "5%", whose trailing operator is
        /// split off by SetChargesPerc.
        /// </summary>
        public const int Col_34_Rate = 34;
        public const int Col_35_Amt = 35;
        public const int Col_40_DiscPer = 40;
        public const int Col_41_DiscPerCal = 41;
        public const int Col_42_DiscAmt = 42;
        public const int Col_45_TaxableAmt = 45;
        public const int Col_46_CGSTPer = 46;
        public const int Col_47_CGSTAmt = 47;
        public const int Col_48_SGSTPer = 48;
        public const int Col_49_SGSTAmt = 49;
        public const int Col_50_IGSTPer = 50;
        public const int Col_51_IGSTAmt = 51;
        public const int Col_52_TaxAmt = 52;
        /// <summary>
        /// On the 33 summary rows, this column holds every charge, tax, subtotal, round-off and
        /// bill amount.
        /// </summary>
        public const int Col_55_NetAmt = 55;
        public const int Col_56_Trators_Gst = 56;
    }
}
