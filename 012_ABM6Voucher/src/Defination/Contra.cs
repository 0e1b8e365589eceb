using System;

namespace ABM6_Voucher.Defination
{
    /// <summary>
    /// A contra voucher between a cash account and a bank account for one amount. Deposit_Withdrawal
    /// ("CD" or "CW") is stored as V_Type2 and decides which side is debited.
    /// </summary>
    public class Contra : Voucher
    {
        private long _bankAccountId;
        private string _bankAccountName;
        private long _cashAccountId;
        private string _cashAccountName;
        private double _contraAmount;
        private string _deposit_Withdrawal;

        public long BankAccountId
        {
            get { return _bankAccountId; }
            set { _bankAccountId = value; }
        }

        public string BankAccountName
        {
            get { return _bankAccountName; }
            set { _bankAccountName = value; }
        }

        public long CashAccountId
        {
            get { return _cashAccountId; }
            set { _cashAccountId = value; }
        }

        public string CashAccountName
        {
            get { return _cashAccountName; }
            set { _cashAccountName = value; }
        }

        public double ContraAmount
        {
            get { return _contraAmount; }
            set { _contraAmount = value; }
        }

        public string Deposit_Withdrawal
        {
            get { return _deposit_Withdrawal; }
            set { _deposit_Withdrawal = value; }
        }

        /// <summary>
        /// The header of this voucher as a Voucher carrying the contra amount; see CloneHeader.
        /// </summary>
        public Voucher Clone()
        {
            return CloneHeader(_contraAmount);
        }
    }
}
