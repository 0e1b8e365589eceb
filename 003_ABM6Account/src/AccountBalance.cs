/*
 * Holds one account balance record: an Int64 id and account id, three year strings, opening and
 * closing amounts as doubles, each with its own sign string, plus an account name. The constructor
 * sets the inherited TableName to "account_balance", so each instance carries that table name
 * before any property is set. Every property only stores and returns its backing field, with no
 * checks, so null strings and any double value pass through unchanged.
 */
using System;
using System.Windows.Forms;
using LorraTor;
using System.Data.SqlClient;
using System.Data.Sql;
using MySql.Data.MySqlClient;
using ABM6_Account.DataLayer;



namespace ABM6_Account
{
    public class AccountBalance : LorraTor.AmiData
    {


        /// <summary>
        /// TableName is set here, so callers need no separate setup step; until assigned, ids and
        /// amounts stay zero and strings stay null.
        /// </summary>
        public AccountBalance()
        {
            base.TableName = "account_balance";

        }
        private Int64 _id;
        public Int64 Id__AB_Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        private string _year1;
        public string Year1__AB_Year1
        {
            get
            {
                return _year1;
            }
            set
            {
                _year1 = value;
            }
        }
        private string _year2;
        public string Year2__AB_Year2
        {
            get
            {
                return _year2;
            }
            set
            {
                _year2 = value;
            }
        }
        private string _year;
        public string Year__AB_Year
        {
            get
            {
                return _year;
            }
            set
            {
                _year = value;
            }
        }
        private Int64 _accId;
        public Int64 AccId__AB_AccId
        {
            get
            {
                return _accId;
            }
            set
            {
                _accId = value;
            }
        }
        /// <summary>
        /// The amounts are kept apart from their sign strings, and nothing here keeps an amount's
        /// own sign consistent with OpeningSign or ClosingSign, so a negative Opening can sit
        /// beside any sign text.
        /// </summary>
        private double _opening;
        public double Opening__AB_Opening
        {
            get
            {
                return _opening;
            }
            set
            {
                _opening = value;
            }
        }
        private double _closing;
        public double Closing__AB_Closing
        {
            get
            {
                return _closing;
            }
            set
            {
                _closing = value;
            }
        }
        private string _openingSign;
        public string OpeningSign__AB_OpeningSign
        {
            get
            {
                return _openingSign;
            }
            set
            {
                _openingSign = value;
            }
        }
        private string _closingSign;
        public string ClosingSign__AB_ClosingSign
        {
            get
            {
                return _closingSign;
            }
            set
            {
                _closingSign = value;
            }
        }

        private string _accName;
        /// <summary>
        /// Unlike every other property here, this name has no double-underscore suffix.
        /// </summary>
        public string AccName
        {
            get
            {
                return _accName;
            }
            set
            {
                _accName = value;
            }
        }
        
    }
}
