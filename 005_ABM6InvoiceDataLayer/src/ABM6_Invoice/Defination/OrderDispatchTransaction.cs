/*
 * Holds one row of order dispatch transaction data as plain typed values, on top of the AmiData
 * base, with the table name orderdispatch_transaction set at construction. Each private field
 * backs the public property of the same name without the leading underscore. No member derives one
 * value from another, so callers must keep related values consistent themselves.
 */
using LorraTor;
using Weldano;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.Defination
{
    public class OrderDispatchTransaction : AmiData
    {
        /// <summary>
        /// Every instance built here carries the table name; all other fields keep their C#
        /// defaults, zero for numbers and null for strings, until assigned.
        /// </summary>
        public OrderDispatchTransaction()
        {
            this.TableName = "orderdispatch_transaction";
        }

        /// <summary>
        /// Id, InvoiceId and InvNo are long while the other ids are int, so values above
        /// 2,147,483,647 fit only in the long fields.
        /// </summary>
        private long _Id__IT_Id;
        private int _SrNo__IT_SrNo;
        private int _SerialNo__IT_SerialNo;
        private int _ItemId__IT_ItemId;
        private string _ItemName__IT_ItemName;
        private string _Color__IT_Color;
        private int _UnitId__IT_UnitId;
        private string _UnitName__IT_UnitName;
        private long _InvoiceId__IT_InvoiceId;
        private long _InvNo__IT_InvNo;
        /// <summary>
        /// Quantities, rate and subtotal are double, so a value such as 0.1 is held as a binary
        /// approximation and sums can show tiny rounding differences.
        /// </summary>
        private double _OrderQty__IT_OrderQty;
        private double _InvQty__IT_InvQty;
        private double _StockQty__IT_StockQty;
        private double _Rate__IT_Rate;
        /// <summary>
        /// SubTotal is stored as given: with Rate 10 and InvQty 3 it stays at whatever was last
        /// assigned, not 30, because nothing recalculates it.
        /// </summary>
        private double _SubTotal__IT_SubTotal;
        private string _RateType__IT_RateType;
        private string _Remark1__IT_Remark1;
        private string _Remark2__IT_Remark2;
        private string _Remark3__IT_Remark3;
        private string _Remark4__IT_Remark4;
        private int _CustId__IT_CustId;
        private string _CustName__IT_CustName;
        private int _HasteId__IT_HasteId;
        private string _HasteName__IT_HasteName;

        /// <summary>
        /// Every property follows this pattern: the getter returns the field and the setter stores
        /// the value unchanged, so nulls, zeros and negatives pass through.
        /// </summary>
        public long Id__IT_Id
        {
            get { return this._Id__IT_Id; }
            set { this._Id__IT_Id = value;}
        }      
        public int SrNo__IT_SrNo
        {
            get { return this._SrNo__IT_SrNo; }
            set { this._SrNo__IT_SrNo = value;}
        }      
        public int SerialNo__IT_SerialNo
        {
            get { return this._SerialNo__IT_SerialNo; }
            set { this._SerialNo__IT_SerialNo = value;}
        }      
        /// <summary>
        /// Id and name pairs such as ItemId and ItemName are separate fields; setting an id neither
        /// looks up nor clears its name, so the two can disagree.
        /// </summary>
        public int ItemId__IT_ItemId
        {
            get { return this._ItemId__IT_ItemId; }
            set { this._ItemId__IT_ItemId = value;}
        }      
        public string ItemName__IT_ItemName
        {
            get { return this._ItemName__IT_ItemName; }
            set { this._ItemName__IT_ItemName = value;}
        }      
        public string Color__IT_Color
        {
            get { return this._Color__IT_Color; }
            set { this._Color__IT_Color = value;}
        }      
        public int UnitId__IT_UnitId
        {
            get { return this._UnitId__IT_UnitId; }
            set { this._UnitId__IT_UnitId = value;}
        }      
        public string UnitName__IT_UnitName
        {
            get { return this._UnitName__IT_UnitName; }
            set { this._UnitName__IT_UnitName = value;}
        }      
        public long InvoiceId__IT_InvoiceId
        {
            get { return this._InvoiceId__IT_InvoiceId; }
            set { this._InvoiceId__IT_InvoiceId = value;}
        }      
        public long InvNo__IT_InvNo
        {
            get { return this._InvNo__IT_InvNo; }
            set { this._InvNo__IT_InvNo = value;}
        }      
        /// <summary>
        /// OrderQty, InvQty and StockQty are independent, and no property relates or limits one
        /// against another.
        /// </summary>
        public double OrderQty__IT_OrderQty
        {
            get { return this._OrderQty__IT_OrderQty; }
            set { this._OrderQty__IT_OrderQty = value;}
        }      
        public double InvQty__IT_InvQty
        {
            get { return this._InvQty__IT_InvQty; }
            set { this._InvQty__IT_InvQty = value;}
        }      
        public double StockQty__IT_StockQty
        {
            get { return this._StockQty__IT_StockQty; }
            set { this._StockQty__IT_StockQty = value;}
        }      
        public double Rate__IT_Rate
        {
            get { return this._Rate__IT_Rate; }
            set { this._Rate__IT_Rate = value;}
        }      
        public double SubTotal__IT_SubTotal
        {
            get { return this._SubTotal__IT_SubTotal; }
            set { this._SubTotal__IT_SubTotal = value;}
        }      
        public string RateType__IT_RateType
        {
            get { return this._RateType__IT_RateType; }
            set { this._RateType__IT_RateType = value;}
        }      
        public string Remark1__IT_Remark1
        {
            get { return this._Remark1__IT_Remark1; }
            set { this._Remark1__IT_Remark1 = value;}
        }      
        public string Remark2__IT_Remark2
        {
            get { return this._Remark2__IT_Remark2; }
            set { this._Remark2__IT_Remark2 = value;}
        }      
        public string Remark3__IT_Remark3
        {
            get { return this._Remark3__IT_Remark3; }
            set { this._Remark3__IT_Remark3 = value;}
        }      
        public string Remark4__IT_Remark4
        {
            get { return this._Remark4__IT_Remark4; }
            set { this._Remark4__IT_Remark4 = value;}
        }      
        /// <summary>
        /// CustId and CustName, like HasteId and HasteName, are kept in step only by the caller.
        /// </summary>
        public int CustId__IT_CustId
        {
            get { return this._CustId__IT_CustId; }
            set { this._CustId__IT_CustId = value;}
        }      
        public string CustName__IT_CustName
        {
            get { return this._CustName__IT_CustName; }
            set { this._CustName__IT_CustName = value;}
        }      
        public int HasteId__IT_HasteId
        {
            get { return this._HasteId__IT_HasteId; }
            set { this._HasteId__IT_HasteId = value;}
        }      
        /// <summary>
        /// As with the other string fields, HasteName is null until assigned.
        /// </summary>
        public string HasteName__IT_HasteName
        {
            get { return this._HasteName__IT_HasteName; }
            set { this._HasteName__IT_HasteName = value;}
        }      
    }
}
