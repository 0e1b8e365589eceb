/*
 * Builds a challan master object that extends baseChallan. Its constructor sets the inherited type
 * marker to "C" and TableName to challan_master, and starts it with empty item lists and fresh
 * single-transaction holders for both ChallanTransaction and ChallanTransaction1.
 */
using Weldano;
using LorraTor;
using System.Collections.Generic;
using ABM6_Utilites;

namespace ABM6_Challan.Defination
{
    public class Challan : baseChallan
    {
        /// <summary>
        /// These field initializers, like the one for _invoiceItemDetail1, run before the
        /// constructor body, which then replaces both lists with new empty ones. A new Challan
        /// therefore never starts with null lists.
        /// </summary>
        List<ChallanTransaction> _invoiceItemDetail = new List<ChallanTransaction>();
        ChallanTransaction _challanTran;

        public Challan()
        {
            Type__IM_Type = "C";
            ItemDetail = new List<ChallanTransaction>();
            ItemDetail1 = new List<ChallanTransaction1>();
            ChallanTran = new ChallanTransaction();
            ChallanTran1 = new ChallanTransaction1();
            _invoiceItemDetail1 = new List<ChallanTransaction1>();
            _invoiceItemDetail = new List<ChallanTransaction>();
            TableName = "challan_master";
        }
        /// <summary>
        /// The setter stores the given list reference without copying it. Later changes to the
        /// caller's list show here, and assigning null leaves the property null.
        /// </summary>
        public List<ChallanTransaction> InvoiceItemDetail
        {
            get
            {
                return _invoiceItemDetail;
            }
            set
            {
                _invoiceItemDetail = value;
            }
        }
        public ChallanTransaction ChallanTran
        {
            get { return _challanTran; }
            set { _challanTran = value; }
        }

        List<ChallanTransaction1> _invoiceItemDetail1 = new List<ChallanTransaction1>();
        ChallanTransaction1 _challanTran1;
        public List<ChallanTransaction1> InvoiceItemDetail1
        {
            get
            {
                return _invoiceItemDetail1;
            }
            set
            {
                _invoiceItemDetail1 = value;
            }
        }
        public ChallanTransaction1 ChallanTran1
        {
            get { return _challanTran1; }
            set { _challanTran1 = value; }
        }

    }
}
