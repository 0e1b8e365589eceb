using System;

namespace ABM6_Voucher
{
    /// <summary>
    /// A job work voucher with TDS: the job work account is debited, the worker and the TDS account
    /// are credited. Receivedamount and PendingAmount tell how much of the worker amount is settled.
    /// </summary>
    public class TDSVoucher : Voucher
    {
        private long _workerAccountId;
        private string _workerAccName;
        private double _workerAmount;
        private long _tDSAccountId;
        private string _tDSAccName;
        private double _tDSAmount;
        private long _jobworkAccountId;
        private string _jobworkAccName;
        private double _jobworkAmount;
        private double _receivedamount;
        private double _pendingAmount;
        private DateTime _receivedDate;

        public long WorkerAccountId
        {
            get { return _workerAccountId; }
            set { _workerAccountId = value; }
        }

        public string WorkerAccName
        {
            get { return _workerAccName; }
            set { _workerAccName = value; }
        }

        public double WorkerAmount
        {
            get { return _workerAmount; }
            set { _workerAmount = value; }
        }

        public long TDSAccountId
        {
            get { return _tDSAccountId; }
            set { _tDSAccountId = value; }
        }

        public string TDSAccName
        {
            get { return _tDSAccName; }
            set { _tDSAccName = value; }
        }

        public double TDSAmount
        {
            get { return _tDSAmount; }
            set { _tDSAmount = value; }
        }

        public long jobworkAccountId
        {
            get { return _jobworkAccountId; }
            set { _jobworkAccountId = value; }
        }

        public string jobworkAccName
        {
            get { return _jobworkAccName; }
            set { _jobworkAccName = value; }
        }

        public double jobworkAmount
        {
            get { return _jobworkAmount; }
            set { _jobworkAmount = value; }
        }

        public double Receivedamount
        {
            get { return _receivedamount; }
            set { _receivedamount = value; }
        }

        public double PendingAmount
        {
            get { return _pendingAmount; }
            set { _pendingAmount = value; }
        }

        public DateTime ReceivedDate
        {
            get { return _receivedDate; }
            set { _receivedDate = value; }
        }

        /// <summary>
        /// The header of this voucher as a Voucher carrying the voucher amount; see CloneHeader.
        /// </summary>
        public Voucher Clone()
        {
            return CloneHeader(V_Amt);
        }
    }
}
