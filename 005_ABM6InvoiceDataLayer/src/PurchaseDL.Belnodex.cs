// The order and bill line reads of the Lornelio purchase bill (frmPurchaseInvoiceNewForLornelio).
// Its bill lines are those of the Ballagee bills: the same tables, quantities and pending rule (the gate pass
// reads of both, Read_GatePassTransactionForBelnodexEdit and ..DirectInvoiceBallageeEdit, are one query).
// The ZENVATEC purchase bill (frmPurchaseInvoiceZENVATECNew), a copy of the Lornelio one, reads its gate pass
// lines as ...Ballagee(Edit) where the Lornelio bill calls Read_GatePassTransactionForBelnodex(Edit).
using System;
using System.Collections.Generic;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>The lines of order Id still pending for a new bill.</summary>
        public List<PurchaseTransaction> Read_OrderTransactionForBelnodex(Int64 Id)
        {
            return Read_OrderTransactionForBallagee(Id);
        }

        /// <summary>The lines of order Id that bill EditId holds.</summary>
        public List<PurchaseTransaction> Read_OrderTransactionForBelnodexEdit(Int64 Id, Int64 EditId)
        {
            return Read_OrderTransactionForBallageeEdit(Id, EditId);
        }

        /// <summary>The lines of bill EditId with their gate pass and order quantities of order Id.</summary>
        public List<PurchaseTransaction> Read_GatePassTransactionForDirectInvoiceBelnodexEdit(Int64 Id, Int64 EditId)
        {
            return Read_GatePassTransactionForDirectInvoiceBallageeEdit(Id, EditId);
        }

        /// <summary>The lines of bill EditId as saved.</summary>
        public List<PurchaseTransaction> Read_InvoiceTransactionForBelnodexEdit(Int64 EditId)
        {
            return Read_InvoiceTransactionForBallageeEdit(EditId);
        }

        /// <summary>The lines of gate pass GPID (of order Id) still to bill.</summary>
        public List<PurchaseTransaction> Read_GatePassTransactionForBallagee(long Id, long GPID)
        {
            return Read_GatePassTransactionForBelnodex(Id, GPID);
        }

        /// <summary>The lines of bill EditId with their gate pass GPID and order Id quantities.</summary>
        public List<PurchaseTransaction> Read_GatePassTransactionForBallageeEdit(long Id, long GPID, long EditId)
        {
            return Read_GatePassTransactionForBelnodexEdit(Id, GPID, EditId);
        }
    }
}
