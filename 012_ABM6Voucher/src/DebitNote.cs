namespace ABM6_Voucher
{
    /// <summary>
    /// A debit note: the credit account and accounts 2 to 5 take their own amounts and the debit
    /// (customer) account takes CustomerAmount, each as one vouchers row. It carries the same
    /// fields as a credit note.
    /// </summary>
    public class DebitNote : CreditNote
    {
    }
}
