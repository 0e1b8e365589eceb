/*
 * Plain data holders with no logic of their own. ItemList groups one Itemmaster with four lists of
 * RateList, ItemColor, ItemCatalogue and ItemSize records. The only code beyond auto-properties is
 * in the two constructors, which prepare empty members. Nothing checks values, ranges or whether
 * rows in the lists refer to the same IM_ItemId as the Itemmaster, so callers must keep those
 * links consistent.
 */
using System;
using System.Collections.Generic;

namespace SyncModels
{
    /// <summary>
    /// Its five members are public fields with no setters in between, so a caller can assign null
    /// to any of them after construction; code reading them should not assume they stay non-null.
    /// </summary>
    public class ItemList
    {
        /// <summary>
        /// Flat rate record with no behaviour. R_FromQty and R_ToQty are independent doubles, and
        /// nothing ensures that R_FromQty is at most R_ToQty or that ranges in a list don't
        /// overlap.
        /// </summary>
        public class RateList
        {
            public long R_Id { get; set; }
            public int R_MacId { get; set; }
            public int R_RecId { get; set; }
            public int R_UserId { get; set; }
            public long R_CustId { get; set; }
            public long R_ItemId { get; set; }
            public double R_Rate { get; set; }
            public double R_Grate { get; set; }
            public long R_SizeId { get; set; }
            public string R_Size { get; set; }
            public double R_FromQty { get; set; }
            public double R_ToQty { get; set; }
            public double MRP { get; set; }
            public string R_Extra1 { get; set; }
            public string R_Extra2 { get; set; }
            public string R_Extra3 { get; set; }
            public double MasterRate { get; set; }
            public string ItemName { get; set; }
            public long HSNId { get; set; }
            public string HSNCode { get; set; }
        }
        /// <summary>
        /// One double slot per size label from IM_XS through IM_10XL, plus IM_Set. The 3XL slot is
        /// spelled _IM_3XL, so any code that names these properties must use that exact spelling.
        /// </summary>
        public class ItemCatalogue
        {
            public long IM_ItemId { get; set; }
            public string ItemName { get; set; }
            public long IM_LinkItemId { get; set; }
            public string IM_ColorIds { get; set; }
            public long IM_SrNo { get; set; }
            public double IM_Pcs { get; set; }
            public double IM_Rate { get; set; }
            public double IM_CRate { get; set; }
            public double IM_XS { get; set; }
            public double IM_S { get; set; }
            public double IM_M { get; set; }
            public double IM_L { get; set; }
            public double IM_XL { get; set; }
            public double IM_2XL { get; set; }
            public double _IM_3XL { get; set; }
            public double IM_4XL { get; set; }
            public double IM_5XL { get; set; }
            public double IM_6XL { get; set; }
            public double IM_7XL { get; set; }
            public double IM_8XL { get; set; }
            public double IM_9XL { get; set; }
            public double IM_10XL { get; set; }
            public double IM_Set { get; set; }
        }
        
        /// <summary>
        /// Each row pairs an IM_ItemId with an IM_SizeId and carries three independent rate values.
        /// Nothing prevents two rows with the same pair.
        /// </summary>
        public class ItemSize
        {
            public long IM_ItemId { get; set; }
            public long IM_SizeId { get; set; }
            public string IM_Size { get; set; }
            public double IM_SRate { get; set; }
            public double IM_SRate2 { get; set; }
            public double IM_PRate { get; set; }
        }
        /// <summary>
        /// IM_Hide is a string rather than a bool, so the class itself gives no rule for which
        /// values count as hidden.
        /// </summary>
        public class ItemColor
        {
            public long IM_ItemId { get; set; }
            public long IM_ColorId { get; set; }
            public string IM_Hide { get; set; }
        }

        public class Itemmaster
        {
            /// <summary>
            /// A DateTime? property is already null by default, so these assignments leave the
            /// object as it would be without them. IM_MfgDate and IM_ExpDate are not listed but
            /// also start as null.
            /// </summary>
            public Itemmaster()
            {
                Fromdate = null;
                IM_DeliveryDate = null;
                IM_EntryDate = null;
                IM_ModifiedDate = null;

               
            }

            /// <summary>
            /// Like the other properties here it starts at the type default: zero for numbers and
            /// null for strings, dates and the image array.
            /// </summary>
            public long IM_ItemId { get; set; }
            public DateTime? IM_DeliveryDate { get; set; }
            public DateTime? Fromdate { get; set; }
            public DateTime? IM_EntryDate { get; set; }
            public DateTime? IM_ModifiedDate { get; set; }
            public string IM_Remark2 { get; set; }
            public double MRP { get; set; }
            public string IM_Remark3 { get; set; }
            public string IM_Extra1 { get; set; }
            public string IM_Extra2 { get; set; }
            public string IM_Extra3 { get; set; }
            public string IM_Extra4 { get; set; }
            public string IM_Extra5 { get; set; }
            public DateTime? IM_MfgDate { get; set; }
            public DateTime? IM_ExpDate { get; set; }
            public long IM_BrandId { get; set; }
            public int IM_ItemNo { get; set; }
            public string IM_ItemNumber { get; set; }
            public double IM_Vat { get; set; }
            public double IM_AddTax { get; set; }
            public string IM_TFDisplay { get; set; }
            public string IM_Status { get; set; }
            public string IM_Composition { get; set; }
            public string BrandName { get; set; }
            /// <summary>
            /// InQty, OutQty, IM_Opening and IM_Closing are separate stored values. Setting one
            /// never updates another, so a closing figure stays whatever a caller wrote.
            /// </summary>
            public double InQty { get; set; }
            public double OutQty { get; set; }
            public string RollNo { get; set; }
            public string Category { get; set; }
            public string Godown { get; set; }
            public string LRNo { get; set; }
            public string InvoiceNo { get; set; }
            public string InvoiceId { get; set; }
            public string AccName { get; set; }
            public long AccId { get; set; }
            public string Shade { get; set; }
            /// <summary>
            /// TotalPcs, OZ and Width are strings, so any arithmetic on them needs parsing by the
            /// caller, and that parsing can fail.
            /// </summary>
            public string TotalPcs { get; set; }
            public string OZ { get; set; }
            public string Width { get; set; }
            public string IM_ItemDesc1 { get; set; }
            public string IM_ItemDesc2 { get; set; }
            public string IM_ItemDesc3 { get; set; }
            public double IM_MRP { get; set; }
            public double IM_ItemDiscPer { get; set; }
            public double RetailRate { get; set; }
            public double WholeSaleRate { get; set; }
            public int IM_MacId { get; set; }
            public int IM_RecId { get; set; }
            public int IM_UserId { get; set; }
            public string IM_Year { get; set; }
            public string IM_ItemCode { get; set; }
            public string IM_ItemName { get; set; }
            public string IM_ItemAlias { get; set; }
            public string IM_ItemDesc { get; set; }
            public string IM_Prefix { get; set; }
            public string IM_ImagesName { get; set; }
            public string IM_Flag { get; set; }
            public int IM_GrpNo { get; set; }
            public int IM_SubGrpNo { get; set; }
            public string GroupName { get; set; }
            public string SubGroupName { get; set; }
            public double IM_Opening { get; set; }
            public double IM_Closing { get; set; }
            public int IM_PcsPerCarton { get; set; }
            public double IM_ReOrderLevel { get; set; }
            public long IM_UnitId { get; set; }
            public string UnitName { get; set; }
            /// <summary>
            /// An auto-property keeps the array reference it is given, so later writes into that
            /// same array show up through IM_Image.
            /// </summary>
            public byte[] IM_Image { get; set; }
            public double IM_PRate1 { get; set; }
            public double IM_PRate2 { get; set; }
            public double IM_PRate3 { get; set; }
            public double IM_PRate4 { get; set; }
            public double IM_SRate1 { get; set; }
            /// <summary>
            /// StrItemIds and StrItemNames are plain strings. Any separator or pairing between ids
            /// and names is up to the code that fills them.
            /// </summary>
            public string StrItemIds { get; set; }
            public string StrItemNames { get; set; }
            public double IM_SRate2 { get; set; }
            public double IM_SRate3 { get; set; }
            public double IM_SRate4 { get; set; }
            /// <summary>
            /// IM_HSNCode, HSNCode and IM_HSNId are stored separately and are never kept in step,
            /// so changing one leaves the others as they were.
            /// </summary>
            public string IM_HSNCode { get; set; }
            public double GSTPerc { get; set; }
            public long IM_HSNId { get; set; }
            public string HSNCode { get; set; }
            public double IM_Tax1Perc { get; set; }
            public double IM_Tax2Perc { get; set; }
            public double IM_Tax3Perc { get; set; }
            public int IM_Grp1 { get; set; }
            public int IM_Grp2 { get; set; }
            public int IM_Grp3 { get; set; }
            public int IM_Grp4 { get; set; }
            public int IM_Grp5 { get; set; }
            public string IM_Packing { get; set; }
            public string IM_CutAvg { get; set; }
            public string IM_Remark1 { get; set; }

        }
        /// <summary>
        /// These are fields rather than properties, unlike every member of the nested classes.
        /// Tools that look only at properties will treat them differently.
        /// </summary>
        public List<RateList> RateListDetail;
        public Itemmaster itemmaster;
        public List<ItemColor> ColorDetail;
        
        public List<ItemCatalogue> CatalogueItems;
        public List<ItemSize> SizeDetail;
        /// <summary>
        /// Every member gets a fresh empty instance, so a new ItemList can be read right away. For
        /// example, new ItemList().RateListDetail.Count is 0 rather than throwing, and
        /// itemmaster.IM_ItemId is 0.
        /// </summary>
        public ItemList()
        {
            itemmaster = new Itemmaster();
            ColorDetail = new List<ItemColor>();
            SizeDetail = new List<ItemSize>();
            CatalogueItems = new List<ItemCatalogue>();
            RateListDetail = new List<RateList>();
        }
    }
}
