/*
 * Carries one set of challan_transaction1 values (ids, serial numbers, an amount, bill and e-way
 * bill numbers and dates, remarks) as read-write properties on an AmiData subclass. The
 * constructor writes the table name into the base class, so each instance holds it before any
 * value is assigned. Every property only reads or writes its own private field, with no checks or
 * conversions, so negative numbers, null strings and any date are stored exactly as given.
 */
using System;
using LorraTor;
namespace ABM6_Challan
{

    public class ChallanTransaction1: AmiData
    {
        public ChallanTransaction1()
        {
            // Assigned on construction, so callers never need to set the table name themselves.
            base.TableName = "challan_transaction1";
        }

        /// <summary>
        /// Zero until assigned; nothing in this class generates or validates it.
        /// </summary>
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
        /// Strings start as null, not empty, and stay null unless a caller sets them.
        /// </summary>
        string billNo = null;
        public string BillNo__IT_BillNo
        {
            get { return billNo; }
            set { billNo = value; }
        }

        /// <summary>
        /// DateTime.MinValue marks an unassigned date, so a reader can't tell it apart from an
        /// explicitly stored MinValue.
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

    }
}
