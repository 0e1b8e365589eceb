/*
 * Holds one detail line of a receipt for the table u_reciept_transaction: a cheque's drawn-on
 * details, number and date, the customer, an amount, a currency value with its quantity, and a
 * voucher id. All fields are plain values behind properties with no checks.
 */
using System;
using LorraTor;

namespace ABM6_Utilites
{
    public class Reciept_Transaction : AmiData
    {
        #region <<<------------------ConstructorContinue-->
        /// <summary>
        /// Only sets the table name; every field starts at its type default, such as 0 amounts and
        /// DateTime.MinValue for the cheque date.
        /// </summary>
        public Reciept_Transaction()
        {
            TableName = "u_reciept_transaction";
        }
        #endregion

        #region <<<------------------Variable-->
        /// <summary>
        /// Currency and CurrencyQty are separate longs; nothing here multiplies them or compares
        /// the result with Amt.
        /// </summary>
        private long _ID, _SNo, _Currency, _CurrencyQty, _VoucherId;
        private string _DrawnOn, _DrawnOnName, _bankName, _CheckNo, _CustName, _Remarks;
        private DateTime _CheckDate;
        private long _CustId;
        private double _Amt;
        private int _UserId;
        private string _CurrentYear;
        
        #endregion

        #region <<<------------------Encasulation-->
        public long Id__RT_Id
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public long SrNo__RT_SrNo
        {
            get { return _SNo; }
            set { _SNo = value; }
        }
        public string DrawnOn__RT_DrawnOn
        {
            get { return _DrawnOn; }
            set { _DrawnOn = value; }
        }
        /// <summary>
        /// DrwanName, like UserId and CurrentYear, has no double-underscore suffix, unlike the
        /// other properties.
        /// </summary>
        public string DrwanName
        {
            get { return _DrawnOnName; }
            set { _DrawnOnName = value; }
        }
        /// <summary>
        /// Branch__RT_BranchName reads and writes the field _bankName.
        /// </summary>
        public string Branch__RT_BranchName
        {
            get { return _bankName; }
            set { _bankName = value; }
        }
        /// <summary>
        /// The cheque number is a string, so leading zeros are kept.
        /// </summary>
        public string ChqNO__RT_ChqNo
        {
            get { return _CheckNo; }
            set { _CheckNo = value; }
        }
        public DateTime ChqDate__RT_ChqDate
        {
            get { return _CheckDate; }
            set { _CheckDate = value; }
        }
        public long CustId__RT_CustId
        {
            get { return _CustId; }
            set { _CustId = value; }
        }
        public string Customer__RT_CustName
        {
            get { return _CustName; }
            set { _CustName = value; }
        }
        public double Amt__RT_Amt
        {
            get { return _Amt; }
            set { _Amt = value; }
        }
        public string Remarks__RT_Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }
        public long Currency__RT_Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }
        public long CurrencyQty__RT_CurrencyQty
        {
            get { return _CurrencyQty; }
            set { _CurrencyQty = value; }
        }
        public long VoucherId__RT_VoucherId
        {
            get { return _VoucherId; }
            set { _VoucherId = value; }
        }
        public int UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        public string CurrentYear
        {
            get { return _CurrentYear; }
            set { _CurrentYear = value; }
        }
        #endregion
    }
}
