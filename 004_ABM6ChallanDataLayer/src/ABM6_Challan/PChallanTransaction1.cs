/*
 * Carries one set of purchasechallan_transaction1 values as read-write properties on an AmiData
 * subclass, with the same members as ChallanTransaction1 plus two extra amounts and two extra
 * remarks. The constructor writes this table name into the base class, so instances of the two
 * classes differ in table name even where their properties match. Each property only reads or
 * writes its own private field, with no checks, so any number, null string or date is stored as
 * given, and nothing ties the extra amounts or remarks to the first ones.
 */
using System;
using LorraTor;
namespace ABM6_Challan
{

    public class PChallanTransaction1: AmiData
    {
        public PChallanTransaction1()
        {
            // Set on construction, so each new instance starts with this table name before any
            // property is assigned.
            base.TableName = "purchasechallan_transaction1";
        }

        long id = 0;
        public long Id__IT_Id
        {
            get { return id; }
            set { id = value; }
        }

        int srNo = 0;
        public int SrNo__IT_SrNo
        {
            get { return srNo; }
            set { srNo = value; }
        }

        long serialNo = 0;
        public long SerialNo__IT_SerialNo
        {
            get { return serialNo; }
            set { serialNo = value; }
        }

        long challanId = 0;
        public long ChallanId__IT_ChallanId
        {
            get { return challanId; }
            set { challanId = value; }
        }

        long orderId = 0;
        public long OrderId__IT_OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }

        int itemId = 0;
        public int ItemId__IT_ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }

        double amount = 0.0;
        public double Amount__IT_Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        /// <summary>
        /// Independent of amount and amount2: no property here computes or checks one from the
        /// others, so callers must keep them consistent.
        /// </summary>
        double amount1 = 0.0;
        public double Amount1__IT_Amount1
        {
            get { return amount1; }
            set { amount1 = value; }
        }

        double amount2 = 0.0;
        public double Amount2__IT_Amount2
        {
            get { return amount2; }
            set { amount2 = value; }
        }

        string billNo = null;
        public string BillNo__IT_BillNo
        {
            get { return billNo; }
            set { billNo = value; }
        }

        /// <summary>
        /// All three dates default to DateTime.MinValue, so an unset date and a stored MinValue
        /// look the same to readers.
        /// </summary>
        DateTime billDate = DateTime.MinValue;
        public DateTime BillDate__IT_BillDate
        {
            get { return billDate; }
            set { billDate = value; }
        }

        string ewayBillNo = null;
        public string EwayBillNo__IT_EwayBillNo
        {
            get { return ewayBillNo; }
            set { ewayBillNo = value; }
        }

        DateTime ewayBillDate = DateTime.MinValue;
        public DateTime EwayBillDate__IT_EwayBillDate
        {
            get { return ewayBillDate; }
            set { ewayBillDate = value; }
        }

        DateTime ewayBillValidateDate = DateTime.MinValue;
        public DateTime EwayBillValidateDate__IT_EwayBillValidateDate
        {
            get { return ewayBillValidateDate; }
            set { ewayBillValidateDate = value; }
        }

        string ewayBillRemarks = null;
        public string EwayBillRemarks__IT_EwayBillRemarks
        {
            get { return ewayBillRemarks; }
            set { ewayBillRemarks = value; }
        }

        string remarks = null;
        public string Remarks__IT_Remarks
        {
            get { return remarks; }
            set { remarks = value; }
        }

        /// <summary>
        /// Like remarks and remarks2, null until a caller assigns it.
        /// </summary>
        string remarks1 = null;
        public string Remarks1__IT_Remarks1
        {
            get { return remarks1; }
            set { remarks1 = value; }
        }

        string remarks2 = null;
        public string Remarks2__IT_Remarks2
        {
            get { return remarks2; }
            set { remarks2 = value; }
        }

    }
}
