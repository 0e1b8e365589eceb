using System;
using System.Collections.Generic;

namespace ABM6_Voucher
{
    /// <summary>
    /// A journal voucher: a debit and a credit account for one amount (VoucherAmount), or, for a
    /// journal of many lines, the rows in VoucherDetail.
    /// </summary>
    public class Journal : Voucher
    {
        private long _creditAccountId;
        private string _creditAccountName;
        private long _debitAccountId;
        private string _debitAccountName;
        private double _voucherAmount;
        private List<Voucher> _voucherDetail = new List<Voucher>();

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

        public double VoucherAmount
        {
            get { return _voucherAmount; }
            set { _voucherAmount = value; }
        }

        public List<Voucher> VoucherDetail
        {
            get { return _voucherDetail; }
            set { _voucherDetail = value; }
        }

        /// <summary>
        /// The header of this voucher as a Voucher carrying the journal amount; see CloneHeader.
        /// </summary>
        public Voucher Clone()
        {
            return CloneHeader(_voucherAmount);
        }
    }
}
