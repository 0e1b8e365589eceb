/*
 * Holds one cheque report record for the table rpt_cheque, inheriting from AmiData; its state is a
 * set of plain fields, each read and written through a property with no checks, and every property
 * name ends in a double-underscore suffix such as Chq_Date.
 */
using System;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ABM6_Utilites.Defination;

namespace ABM6_Utilites.Defination
{
     public class Cheque_RPT:AmiData
    {
        #region <<<<=====__ENCAPSULATION__=======>>>>
         /// <summary>
         /// Sets TableName so the record points at rpt_cheque as soon as it is built; all other
         /// fields start at their type defaults.
         /// </summary>
         public Cheque_RPT()
        {
            this.TableName = "rpt_cheque";
        }
        private int _ChqId, _ChqMacId;
        /// <summary>
        /// Left unset, the date stays DateTime.MinValue and the amount stays 0.
        /// </summary>
        private DateTime _Chq_Date;
        private string _Chq_PayToName;
        private Double _Chq_Amount;
        private string _Chq_AmtInWords;
        /// <summary>
        /// The two amount-in-words strings and the account payee text are independent values;
        /// nothing here derives them from the amount.
        /// </summary>
        private string _Chq_AmtInWords1, _Chq_AccPayee;
        private string _Remarks1;
        private string _Remarks2;

        public int Id__Chq_Id
        {
            get { return _ChqId; }
            set { _ChqId = value; }
        }
        public int MacId__Chq_MacId
        {
            get { return _ChqMacId; }
            set { _ChqMacId = value; }
        }
        public DateTime Date__Chq_Date
        {
            get { return _Chq_Date; }
            set { _Chq_Date = value; }
        }
        public string PayToName__Chq_PayToName
        {
            get { return _Chq_PayToName; }
            set { _Chq_PayToName = value; }
        }
        public Double Amount__Chq_Amount
        {
            get { return _Chq_Amount; }
            set { _Chq_Amount = value; }
        }
        public string AmountInWords__Chq_AmtInWords
        {
            get { return _Chq_AmtInWords; }
            set { _Chq_AmtInWords = value; }
        }
        public string AmountInWords1__Chq_AmtInWords1
        {
            get { return _Chq_AmtInWords1; }
            set { _Chq_AmtInWords1 = value; }
        }
        public string AccPayee__Chq_AccPayee
        {
            get { return _Chq_AccPayee; }
            set { _Chq_AccPayee = value; }
        }
        public string Remarks1__Chq_Remarks1
        {
            get { return _Remarks1; }
            set { _Remarks1 = value; }
        }
        public string Remarks2__Chq_Remarks2
        {
            get { return _Remarks2; }
            set { _Remarks2 = value; }
        }
        #endregion
    }
}
