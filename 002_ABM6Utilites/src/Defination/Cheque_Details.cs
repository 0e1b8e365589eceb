/*
 * Holds one cheque record as plain typed values, and its constructor sets the TableName member
 * inherited from LorraTor.AmiData to "z_cheque_details". Each public property reads and writes its
 * own private field directly, with no checks, conversion or change tracking, so whatever is
 * assigned is stored exactly as given. Fields that are never set keep their C# defaults: zero for
 * numbers, null for strings, '\0' for the char and DateTime.MinValue for the three dates.
 */
using System;

namespace ABM6_Utilites.Defination
{
    public class Cheque_Details : LorraTor.AmiData
    {
        public Cheque_Details()
        {
            // Runs on every construction, so each instance carries this fixed table name before
            // any property is assigned; the name is a literal, not taken from a parameter.
            this.TableName = "z_cheque_details";
        }

        /// <summary>
        /// Every property from here through VoucherId has a two-part name joined by a double
        /// underscore, with the second part starting with CD_; the last four properties have no
        /// such suffix.
        /// </summary>
        public int Id__CD_Id
        {
            get => this.id;
            set => this.id = value;
        }

        public string BookNo__CD_BookNo
        {
            get => this.bookNo;
            set => this.bookNo = value;
        }

        public int MacId__CD_MacId
        {
            get => this.macId;
            set => this.macId = value;
        }

        public int RecId__CD_RecId
        {
            get => this.recId;
            set => this.recId = value;
        }

        /// <summary>
        /// ChequeNo and VoucherId are long while Id, MacId and RecId are int, so a value above
        /// int.MaxValue, such as 3000000000, fits only in the long properties.
        /// </summary>
        public long ChequeNo__CD_ChequeNo
        {
            get => this.chequeNo;
            set => this.chequeNo = value;
        }

        public DateTime Date__CD_Date
        {
            get => this.date;
            set => this.date = value;
        }

        public DateTime EntryDate__CD_EntryDate
        {
            get => this.entryDate;
            set => this.entryDate = value;
        }

        public DateTime ModifiedDate__CD_ModifiedDate
        {
            get => this.modifiedDate;
            set => this.modifiedDate = value;
        }

        public int PayToId__CD_PayToId
        {
            get => this.payToId;
            set => this.payToId = value;
        }

        public string PayToName__CD_PayToName
        {
            get => this.payToName;
            set => this.payToName = value;
        }

        public double Amount__CD_Amount
        {
            get => this.amount;
            set => this.amount = value;
        }

        public string AmountInWords__CD_AmountInWords
        {
            get => this.amountInWords;
            set => this.amountInWords = value;
        }

        /// <summary>
        /// Stored as a single char, so a record whose flag was never set holds '\0'; nothing in
        /// this class gives any particular character a meaning.
        /// </summary>
        public char Cancelled__CD_Cancelled
        {
            get => this.cancelled;
            set => this.cancelled = value;
        }

        public string AcPayee__CD_AcPayee
        {
            get => this.acPayee;
            set => this.acPayee = value;
        }

        public string Extra1__CD_Extra1
        {
            get => this.extra1;
            set => this.extra1 = value;
        }

        public string Extra2__CD_Extra2
        {
            get => this.extra2;
            set => this.extra2 = value;
        }

        public string Extra3__CD_Extra3
        {
            get => this.extra3;
            set => this.extra3 = value;
        }

        public long VoucherId__CD_VoucherId
        {
            get => this.voucherId;
            set => this.voucherId = value;
        }

        public string CurrentYear
        {
            get => this.currentYear;
            set => this.currentYear = value;
        }

        public int UserId
        {
            get => this.userId;
            set => this.userId = value;
        }

        public long BankId
        {
            get => this.bankId;
            set => this.bankId = value;
        }

        public string BankName
        {
            get => this.bankName;
            set => this.bankName = value;
        }

        /// <summary>
        /// Each private field backs exactly one property and is read or written nowhere else in
        /// this class, so the properties are the only way to reach these values.
        /// </summary>
        private int id;

        private string bookNo;

        private int macId;

        private int recId;

        private long chequeNo;

        private DateTime date;

        private DateTime entryDate;

        private DateTime modifiedDate;

        private int payToId;

        private string payToName;

        private double amount;

        private string amountInWords;

        private char cancelled;

        private string acPayee;

        private string extra1;

        private string extra2;

        private string extra3;

        private long voucherId;

        private string currentYear;

        private int userId;

        private long bankId;

        private string bankName;
    }
}
