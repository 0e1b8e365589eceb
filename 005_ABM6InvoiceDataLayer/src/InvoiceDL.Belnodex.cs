// The bill line reads of the Lornelio sales bill (frmInvoiceNewForLornelio), as its purchase twin's in
// PurchaseDL.Belnodex.cs: its bill lines are those of the Ballagee bills (the same tables and quantities).
using System;
using System.Collections.Generic;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>The lines of bill EditId with their challan and order quantities of order Id.</summary>
        public List<InvoiceTransaction> Read_GatePassTransactionForDirectInvoiceBelnodexEdit(Int64 Id, Int64 EditId)
        {
            return Read_GatePassTransactionForDirectInvoiceBallageeEdit(Id, EditId);
        }

        /// <summary>The lines of bill EditId as saved.</summary>
        public List<InvoiceTransaction> Read_InvoiceTransactionForBelnodexEdit(Int64 EditId)
        {
            return Read_InvoiceTransactionForBallageeEdit(EditId);
        }
    }
}
