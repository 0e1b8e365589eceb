using System;

namespace ABM6_Voucher
{
    /// <summary>
    /// An expense voucher: the expense account is debited and the cash/bank account credited with
    /// ExpenseAmount.
    /// </summary>
    public class Expense : Voucher
    {
        private long _expenseAccountId;
        private string _expenseAccountName;
        private double _expenseAmount;
        private long _cashBankAccountId;
        private string _cashBankAccountName;
        private string _trailorNo;

        public long ExpenseAccountId
        {
            get { return _expenseAccountId; }
            set { _expenseAccountId = value; }
        }

        public string ExpenseAccountName
        {
            get { return _expenseAccountName; }
            set { _expenseAccountName = value; }
        }

        public double ExpenseAmount
        {
            get { return _expenseAmount; }
            set { _expenseAmount = value; }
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

        public string TrailorNo
        {
            get { return _trailorNo; }
            set { _trailorNo = value; }
        }

        /// <summary>
        /// The header of this voucher as a Voucher carrying the expense amount; see CloneHeader.
        /// </summary>
        public Voucher Clone()
        {
            return CloneHeader(_expenseAmount);
        }
    }
}
