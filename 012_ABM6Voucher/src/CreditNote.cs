/*
 * Holds a credit note's data as a Voucher subclass: an id and amount for a credit account, a debit
 * account and four more account slots, plus a name for the credit and debit sides and an HSNName.
 * Each property reads and writes its backing field with no check, so zero ids or any amounts pass
 * through unchanged. Clone passes only the cash/bank amount to the inherited CloneHeader.
 */
using System;

namespace ABM6_Voucher
{
    /// <summary>
    /// A credit note: the debit account takes CashBankAmount, accounts 2 to 5 take their own amounts
    /// and the credit (customer) account takes CustomerAmount, each as one vouchers row.
    /// </summary>
    public class CreditNote : Voucher
    {
        /// <summary>
        /// Ids and names are separate fields; nothing here keeps a name in step with its id.
        /// </summary>
        private long _creditAccountId;
        private string _creditAccountName;
        private long _debitAccountId;
        private string _debitAccountName;
        /// <summary>
        /// Every amount is set on its own; no code here compares CustomerAmount with CashBankAmount
        /// plus the amounts of accounts 2 to 5.
        /// </summary>
        private double _customerAmount;
        private double _cashBankAmount;
        /// <summary>
        /// Accounts 2 to 5 are fixed slots, each an id with its own amount, so a credit note holds
        /// at most four such extra accounts.
        /// </summary>
        private long _account2Id;
        private double _account2Amt;
        private long _account3Id;
        private double _account3Amt;
        private long _account4Id;
        private double _account4Amt;
        private long _account5Id;
        private double _account5Amt;
        /// <summary>
        /// Plain text with no tie to any account slot.
        /// </summary>
        private string _hSNName;

        public long CreditAccountId
        {
            get { return _creditAccountId; }
            set { _creditAccountId = value; }
        }

        public string CreditAccountName
        {
            get { return _creditAccountName; }
            set { _creditAccountName = value; }
        }

        public long DebitAccountId
        {
            get { return _debitAccountId; }
            set { _debitAccountId = value; }
        }

        public string DebitAccountName
        {
            get { return _debitAccountName; }
            set { _debitAccountName = value; }
        }

        public double CustomerAmount
        {
            get { return _customerAmount; }
            set { _customerAmount = value; }
        }

        public double CashBankAmount
        {
            get { return _cashBankAmount; }
            set { _cashBankAmount = value; }
        }

        public long Account2Id
        {
            get { return _account2Id; }
            set { _account2Id = value; }
        }

        public double Account2Amt
        {
            get { return _account2Amt; }
            set { _account2Amt = value; }
        }

        public long Account3Id
        {
            get { return _account3Id; }
            set { _account3Id = value; }
        }

        public double Account3Amt
        {
            get { return _account3Amt; }
            set { _account3Amt = value; }
        }

        public long Account4Id
        {
            get { return _account4Id; }
            set { _account4Id = value; }
        }

        public double Account4Amt
        {
            get { return _account4Amt; }
            set { _account4Amt = value; }
        }

        public long Account5Id
        {
            get { return _account5Id; }
            set { _account5Id = value; }
        }

        public double Account5Amt
        {
            get { return _account5Amt; }
            set { _account5Amt = value; }
        }

        public string HSNName
        {
            get { return _hSNName; }
            set { _hSNName = value; }
        }

        /// <summary>
        /// The header of this voucher as a Voucher carrying the cash/bank amount; see CloneHeader.
        /// </summary>
        public Voucher Clone()
        {
            // Only _cashBankAmount is handed over; the ids, names and other amounts of this class
            // are not passed to CloneHeader by this call.
            return CloneHeader(_cashBankAmount);
        }
    }
}
