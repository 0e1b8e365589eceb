using System;

namespace ABM6_Voucher
{
    /// <summary>
    /// An income voucher: the cash/bank account is debited and the income account credited with
    /// IncomeAmount.
    /// </summary>
    public class Income : Voucher
    {
        private long _incomeAccountId;
        private string _incomeAccountName;
        private double _incomeAmount;
        private long _cashBankAccountId;
        private string _cashBankAccountName;

        public long IncomeAccountId
        {
            get { return _incomeAccountId; }
            set { _incomeAccountId = value; }
        }

        public string IncomeAccountName
        {
            get { return _incomeAccountName; }
            set { _incomeAccountName = value; }
        }

        public double IncomeAmount
        {
            get { return _incomeAmount; }
            set { _incomeAmount = value; }
        }

        public long CashBankAccountId
        {
            get { return _cashBankAccountId; }
            set { _cashBankAccountId = value; }
        }

        public string CashBankAccountName
        {
            get { return _cashBankAccountName; }
            set { _cashBankAccountName = value; }
        }

        /// <summary>
        /// The header of this voucher as a Voucher carrying the income amount; see CloneHeader.
        /// </summary>
        public Voucher Clone()
        {
            return CloneHeader(_incomeAmount);
        }
    }
}
