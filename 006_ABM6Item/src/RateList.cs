/*
 * Holds one rate_list entry: record, machine, user, customer, item and size ids, two rates, a
 * FromQty to ToQty pair, MRP and three free-text extras. It also carries MasterRate, ItemName,
 * HSNId and HSNCode, which, unlike the R_-prefixed values, have no column-style part in their
 * property names. All members are plain get/set pairs with no checks, so any value, including
 * FromQty greater than ToQty or negative rates, is stored as given.
 */
using System;
using LorraTor;

namespace ABM6_Item
{
    public class RateList : LorraTor.AmiData
    {
        /// <summary>
        /// The long fields hold ids; the Int32 fields hold the machine, record and user numbers.
        /// </summary>
        private long _R_Id;
        private Int32 _R_MacId;
        private Int32 _R_RecId;
        private Int32 _R_UserId;
        private long _R_CustId;
        private long _R_ItemId;
        private double _R_Rate;
        private double _R_Grate;
        private long _R_SizeId;
        private string _R_Size;
        /// <summary>
        /// Both bounds are doubles, so fractional quantities can be stored.
        /// </summary>
        private double _R_FromQty;
        private double _R_ToQty;
        private double _MRP;
        private string _R_Extra1;
        private string _R_Extra2;
        private string _R_Extra3;
        /// <summary>
        /// These four fields have no R_ prefix, unlike the fields above them.
        /// </summary>
        private double _MasterRate;
        private string _ItemName ;
        private long _HSNId;
        private string _HSNCode;



        /// <summary>
        /// TableName is set in the constructor, so every instance names rate_list from construction
        /// on.
        /// </summary>
        public RateList()
        {

            TableName = "rate_list";

        }

        public long Id__R_Id
        {
            get { return _R_Id; }
            set { _R_Id = value; }
        }

        public Int32 MacId__R_MacId
        {
            get { return _R_MacId; }
            set { _R_MacId = value; }
        }

        public Int32 RecId__R_RecId
        {
            get { return _R_RecId; }
            set { _R_RecId = value; }
        }
        public Int32 UserId__R_UserId
        {
            get { return _R_UserId; }
            set { _R_UserId = value; }
        }

        public long CustId__R_CustId
        {
            get { return _R_CustId; }
            set { _R_CustId = value; }
        }

        public long ItemId__R_ItemId
        {
            get { return _R_ItemId; }
            set { _R_ItemId = value; }
        }

        public double Rate__R_Rate
        {
            get { return _R_Rate; }
            set { _R_Rate = value; }
        }

        public double Grate__R_Grate
        {
            get { return _R_Grate; }
            set { _R_Grate = value; }
        }
        public long SizeId__R_SizeId
        {
            get { return _R_SizeId; }
            set { _R_SizeId = value; }
        }
        public string Size__R_Size
        {
            get { return _R_Size; }
            set { _R_Size = value; }
        }

        /// <summary>
        /// Nothing here keeps FromQty at or below ToQty.
        /// </summary>
        public double FromQty__R_FromQty
        {
            get { return _R_FromQty; }
            set { _R_FromQty = value; }
        }

        public double ToQty__R_ToQty
        {
            get { return _R_ToQty; }
            set { _R_ToQty = value; }
        }

        public double MRP
        {
            get { return _MRP; }
            set { _MRP = value; }
        }

        
        public string Extra1__R_Extra1
        {
            get { return _R_Extra1; }
            set { _R_Extra1 = value; }
        }
        public string Extra2__R_Extra2
        {
            get { return _R_Extra2; }
            set { _R_Extra2 = value; }
        }
        public string Extra3__R_Extra3
        {
            get { return _R_Extra3; }
            set { _R_Extra3 = value; }
        }

        public double MasterRate
        {
            get { return _MasterRate; }
            set { _MasterRate = value; }
        }


        /// <summary>
        /// ItemName, HSNId and HSNCode are filled by whatever code loads this object; this class
        /// never sets them itself.
        /// </summary>
        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; }
        }

        public long HSNId
        {
            get { return _HSNId; }
            set { _HSNId = value; }
        }
        public string HSNCode
        {
            get { return _HSNCode; }
            set { _HSNCode = value; }
        }

    }// Class
}// Namespace
