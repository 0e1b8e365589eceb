/*
 * Holds one receipt header for the table u_reciept_master together with its detail lines, kept as
 * a list of Reciept_Transaction objects. Every value is a plain field behind a property, and
 * nothing here checks or computes any of them.
 */
using System;
using System.Collections.Generic;
using LorraTor;

namespace ABM6_Utilites
{
    public class Reciept_Master : AmiData
    {

       #region <<<------------------ConstructorContinue-->
        /// <summary>
        /// Starts RecieptDetail as an empty list so lines can be added at once; the setter can
        /// still replace it, even with null.
        /// </summary>
        public Reciept_Master()
        {
            TableName = "u_reciept_master";
            this.RecieptDetail = new List<Reciept_Transaction>();
        }
        #endregion

        #region <<<------------------Variable-->

        /// <summary>
        /// PnNo__RM_PhNo keeps its value as a long, so leading zeros or symbols in a number cannot
        /// be stored.
        /// </summary>
        private long _ID, _MacID, _RecID, _BankID, _pnno;
        /// <summary>
        /// An unset date stays DateTime.MinValue.
        /// </summary>
        private DateTime _Date;
        private string _BankAccNo;
        private string _AccName;
        private string _BankName;
        private string _BankAdd1;
        private string _BankAdd2;
        private string _BankAdd3;
        /// <summary>
        /// TotalAmt is set on its own: nothing keeps it equal to the sum of the detail amounts, and
        /// AmtInWords is likewise not derived from it.
        /// </summary>
        private double _TotalAmt;
        private string _AmtInWords;
        private string _Remarks,_DepositeType;

        /// <summary>
        /// Each line carries its own table name, u_reciept_transaction, set in its constructor.
        /// </summary>
        List<Reciept_Transaction> _RecieptDetail;
        #endregion
        #region <<<------------------Encasulation-->
        public List<Reciept_Transaction> RecieptDetail
        {
            get { return _RecieptDetail; }
            set { _RecieptDetail = value; }
        }
        public long Id__RM_Id
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public long MacId__RM_MacId
        {
            get { return _MacID; }
            set { _MacID = value; }
        }
        public long RecId__RM_RecId
        {
            get { return _RecID; }
            set { _RecID = value; }
        }
        public DateTime Date__RM_Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        public string BankAccNo__RM_BankAccNo
        {
            get { return _BankAccNo; }
            set { _BankAccNo = value; }
        }
        public long BankId__RM_BankId
        {
            get { return _BankID; }
            set { _BankID = value; }
        }
        public string AccName__RM_AccoutName
        {
            get { return _AccName; }
            set { _AccName = value; }
        }
        public long PnNo__RM_PhNo
        {
            get { return _pnno; }
            set { _pnno = value; }
        }
        public string BankName__RM_BankName
        {
            get { return _BankName; }
            set { _BankName = value; }
        }
        public string BankAdd1__RM_Add1
        {
            get { return _BankAdd1; }
            set { _BankAdd1 = value; }
        }
        public string BankAdd2__RM_Add2
        {
            get { return _BankAdd2; }
            set { _BankAdd2 = value; }
        }
        public string BankAdd3__RM_Add3
        {
            get { return _BankAdd3; }
            set { _BankAdd3 = value; }
        }
        public double TotalAmt__RM_TotalAmt
        {
            get { return _TotalAmt; }
            set { _TotalAmt = value; }
        }
        public string AmtInWord__RM_AmtInWords
        {
            get { return _AmtInWords; }
            set { _AmtInWords = value; }
        }
        public string Remarks__RM_Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }
        /// <summary>
        /// DepositeType is free text; no set of values is enforced here.
        /// </summary>
        public string DepositeType__RM_DepositeType
        {
            get { return _DepositeType; }
            set { _DepositeType = value; }
        }
        #endregion

    }
}
