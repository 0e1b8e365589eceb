/*
 * CustomerBillDetail is a plain data holder derived from AmiData for rows of the table named
 * Customer_billdetail. Its constructor only sets the inherited TableName, and each property reads
 * and writes its own private field with no checks or conversion. Property names pair a label with
 * a CD_-prefixed name after a double underscore, and Category is the one property outside that
 * pattern.
 */
using System;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using LorraTor;

namespace ABM6_Account
{
    public class CustomerBillDetail : AmiData
    {
        public CustomerBillDetail()
        {
            // Nothing else is set here, so until a caller assigns them the Int64 and Double values
            // are 0, the strings null and the date DateTime.MinValue.
            TableName = "Customer_billdetail";
        }

        #region Property

        Int64 _Id__CD_Id;
        public Int64 Id__CD_Id
        {
            get { return _Id__CD_Id; }
            set { _Id__CD_Id = value; }
        }
        Int64 _CategoryId__CD_CategoryId;
        /// <summary>
        /// The public name is Category__CD_CategoryId while its backing field is
        /// _CategoryId__CD_CategoryId; the part after the double underscore is the same in both.
        /// </summary>
        public Int64 Category__CD_CategoryId
        {
            get { return _CategoryId__CD_CategoryId; }
            set { _CategoryId__CD_CategoryId = value; }
        }
        String _Year__CD_Year;
        public String Year__CD_Year
        {
            get { return _Year__CD_Year; }
            set { _Year__CD_Year = value; }
        }
        String _InvNo__CD_InvNo;
        public String InvNo__CD_InvNo
        {
            get { return _InvNo__CD_InvNo; }
            set { _InvNo__CD_InvNo = value; }
        }
        DateTime _Date__CD_InvDate;
        public DateTime Date__CD_InvDate
        {
            get { return _Date__CD_InvDate; }
            set { _Date__CD_InvDate = value; }
        }
        Double _Amount__CD_Amount;
        public Double Amount__CD_Amount
        {
            get { return _Amount__CD_Amount; }
            set { _Amount__CD_Amount = value; }
        }
        Double _Pymt__CD_PymtAmt;
        public Double Pymt__CD_PymtAmt
        {
            get { return _Pymt__CD_PymtAmt; }
            set { _Pymt__CD_PymtAmt = value; }
        }
        String _PymentRemarks__CD_PymentRemarks;
        public String PymentRemarks__CD_PymentRemarks
        {
            get { return _PymentRemarks__CD_PymentRemarks; }
            set { _PymentRemarks__CD_PymentRemarks = value; }
        }
        String _Extra1__CD_Extra1;
        public String Extra1__CD_Extra1
        {
            get { return _Extra1__CD_Extra1; }
            set { _Extra1__CD_Extra1 = value; }
        }
        String _Extra2__CD_Extra2;
        public String Extra2__CD_Extra2
        {
            get { return _Extra2__CD_Extra2; }
            set { _Extra2__CD_Extra2 = value; }
        }
        String _Extra3__CD_Extra3;
        public String Extra3__CD_Extra3
        {
            get { return _Extra3__CD_Extra3; }
            set { _Extra3__CD_Extra3 = value; }
        }

        /// <summary>
        /// Category is backed by a field named _Trans and holds a string, while
        /// Category__CD_CategoryId holds an Int64; they are separate values that nothing here keeps
        /// in step.
        /// </summary>
        string _Trans;
        public string Category
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        #endregion
    }
}
