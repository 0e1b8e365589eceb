/*
 * Holds one line of a ledger report as a plain data object: voucher identity, dates, account,
 * particulars, debit and credit amounts, balances, free-form remark, flag and extra text slots,
 * and the report's date range and period. Every member is a private field behind a public property
 * that only reads and writes it, with no validation or derived values. The constructor sets the
 * inherited TableName to rpt_ledger, and each property name adds a second name after a double
 * underscore.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace ABM6_Reports.Defination
{
    /// <summary>
    /// Inherits from LorraTor.AmiData; the only base member this class touches is TableName.
    /// </summary>
    public class RptLedger : LorraTor.AmiData
    {
        /// <summary>
        /// Defaults to 0 until set; nothing in this class assigns or generates it.
        /// </summary>
        long _Id;
        public long Id__L_Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        int _MacId;
        public int MacId__L_MacId
        {
            get { return _MacId; }
            set { _MacId = value; }
        }
        /// <summary>
        /// An unset DateTime holds DateTime.MinValue, so a row never given a date reports that
        /// value rather than null; ClosingDate behaves the same way.
        /// </summary>
        DateTime _Date;
        public DateTime Date__L_Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        string _RefNo;
        public string RefNo__L_RefNo
        {
            get { return _RefNo; }
            set { _RefNo = value; }
        }
        string _VchNo;
        public string VchNo__L_VchNo
        {
            get { return _VchNo; }
            set { _VchNo = value; }
        }
        long _AccId;
        public long AccId__L_AccId
        {
            get { return _AccId; }
            set { _AccId = value; }
        }
        string _AccName;
        public string AccName__L_AccName
        {
            get { return _AccName; }
            set { _AccName = value; }
        }
        string _Particulars;
        public string Particulars__L_Particulars
        {
            get { return _Particulars; }
            set { _Particulars = value; }
        }
        string _Narration;
        public string Narration__L_Narration
        {
            get { return _Narration; }
            set { _Narration = value; }
        }
        string _Type;
        public string Type__L_Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        /// <summary>
        /// Debit and credit start at 0, so a row that records only one side still carries a numeric
        /// zero for the other.
        /// </summary>
        double _DebitAmt = 0;
        public double DebitAmt__L_DebitAmt
        {
            get { return _DebitAmt; }
            set { _DebitAmt = value; }
        }
        double _CreditAmt = 0;
        public double CreditAmt__L_CreditAmt
        {
            get { return _CreditAmt; }
            set { _CreditAmt = value; }
        }
        /// <summary>
        /// The balance is kept as text, unlike the double debit and credit amounts, so its
        /// formatting is decided by whoever sets it; it is null until assigned.
        /// </summary>
        string balAmt;
        public string BalAmt__L_BalAmt
        {
            get { return balAmt; }
            set { balAmt = value; }
        }
        /// <summary>
        /// Closing debit and closing credit are separate doubles starting at 0; GrandTotal has no
        /// initializer but also starts at 0 as a field default.
        /// </summary>
        double _ClosingDrBal = 0;
        public double ClosingDrBal__L_ClosingDrBal
        {
            get { return _ClosingDrBal; }
            set { _ClosingDrBal = value; }
        }
        double _ClosingCrBal = 0;
        public double ClosingCrBal__L_ClosingCrBal
        {
            get { return _ClosingCrBal; }
            set { _ClosingCrBal = value; }
        }
        double _GrandTotal;
        public double GrandTotal__L_GrandTotal
        {
            get { return _GrandTotal; }
            set { _GrandTotal = value; }
        }
        DateTime _ClosingDate;
        public DateTime ClosingDate__L_ClosingDate
        {
            get { return _ClosingDate; }
            set { _ClosingDate = value; }
        }
        /// <summary>
        /// A char field defaults to '\0', so Sign reads as the null character until set.
        /// </summary>
        char _sign;
        public char Sign__L_Sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
        string _Extra;
        public string Extra__L_Extra
        {
            get { return _Extra; }
            set { _Extra = value; }
        }
        string _Remarks;
        public string Remarks__L_Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }
        string _Remarks1;
        public string Remarks1__L_Remarks1
        {
            get { return _Remarks1; }
            set { _Remarks1 = value; }
        }
        string _Remarks2;
        public string Remarks2__L_Remarks2
        {
            get { return _Remarks2; }
            set { _Remarks2 = value; }
        }
        string _Remarks3;
        public string Remarks3__L_Remarks3
        {
            get { return _Remarks3; }
            set { _Remarks3 = value; }
        }
        string _Flag1;
        public string Flag1__L_Flag1
        {
            get { return _Flag1; }
            set { _Flag1 = value; }
        }
        string _Flag2;
        public string Flag2__L_Flag2
        {
            get { return _Flag2; }
            set { _Flag2 = value; }
        }
        string _Flag3;
        public string Flag3__L_Flag3
        {
            get { return _Flag3; }
            set { _Flag3 = value; }
        }
        string _Extra1;
        public string Extra1__L_Extra1
        {
            get { return _Extra1; }
            set { _Extra1 = value; }
        }
        string _Extra2;
        public string Extra2__L_Extra2
        {
            get { return _Extra2; }
            set { _Extra2 = value; }
        }
        string _Extra3;

        public string Extra3__L_Extra3
        {
            get { return _Extra3; }
            set { _Extra3 = value; }
        }
        string _Extra4;
        public string Extra4__L_Extra4
        {
            get { return _Extra4; }
            set { _Extra4 = value; }
        }
        /// <summary>
        /// The report range is held as strings rather than DateTime, so no parsing and no check
        /// that FromDate comes before Todate happens here.
        /// </summary>
        string _FromDate;
        public string FromDate__L_FromDate
        {
            get { return _FromDate; }
            set { _FromDate = value; }
        }
        string _Todate;
        public string Todate__L_Todate
        {
            get { return _Todate; }
            set { _Todate = value; }
        }
        /// <summary>
        /// Month and Year are text as well and stay null until assigned.
        /// </summary>
        string _Month;
        public string Month__L_Month
        {
            get { return _Month; }
            set { _Month = value; }
        }
        string _Year;
        public string Year__L_Year
        {
            get { return _Year; }
            set { _Year = value; }
        }
        /// <summary>
        /// Only TableName is set; every other member keeps its field default.
        /// </summary>
        public RptLedger()
        {
            this.TableName = "rpt_ledger";
        }
    }
}
