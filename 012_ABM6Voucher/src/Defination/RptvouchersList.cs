/*
 * Holds one record of voucher report data in memory, with the record's table name set to
 * "rpt_voucherslist" when the object is built. Each private field has one public property whose
 * getter returns the field and whose setter stores the value as given, with no checks, conversion
 * or side effects. Each property name has the form Name__V_Name, such as Id__V_Id. The class holds
 * no state besides these fields and whatever it gets from AmiData, and its properties need no set
 * order.
 */
using System;
using ClassLibrary1;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace ABM6_Voucher.Defination
{
    /// <summary>
    /// Inherits from AmiData, so the TableName member that the constructor sets comes from that
    /// base class rather than from this file.
    /// </summary>
    public class RptvouchersList :  AmiData
    {
        #region Feilds
        /// <summary>
        /// The record id is a long, while the machine, record and user ids below are ints, so
        /// values here can go past the int range.
        /// </summary>
        long id;
        int macId;
        int recId;
        int userId;
        string entryType;
        /// <summary>
        /// A DateTime field that is never assigned holds DateTime.MinValue, so a record whose date
        /// was never set reads back as that value rather than as null.
        /// </summary>
        DateTime date;
        /// <summary>
        /// The account name and its numeric id are stored separately, so nothing here keeps debitAC
        /// and debitAccId in agreement; the same holds for the credit pair below.
        /// </summary>
        string debitAC;
        long debitAccId;
        string creditAC;
        long creditAccId;
        /// <summary>
        /// The amounts are doubles, so values such as 0.1 and 0.2 are stored in binary and may not
        /// add up to an exact decimal total; nothing here requires debit and credit to match.
        /// </summary>
        double debitAmt;
        double creditAmt;
        double amt;
        /// <summary>
        /// amt, amt1, amt2 and amt3 are separate values, and no code here derives one from another.
        /// </summary>
        double amt1;
        double amt2;
        double amt3;
        string type;
        int vchNo;
        /// <summary>
        /// A string kept apart from the int vchNo, so the two can hold different values.
        /// </summary>
        string vouchersNo;
        string flag;
        string period;
        string extra1;
        string extra2;
        string chqNo;
        /// <summary>
        /// Like date, the cheque date reads as DateTime.MinValue when never assigned, for example
        /// on a record with no cheque.
        /// </summary>
        DateTime chqDate;
        string drawnOn;
        string branch;
        #endregion Feilds
        #region Properties

        #region Property Forms
        /// <summary>
        /// Only the table name is set here, so on a new instance numeric fields start at zero,
        /// string fields at null and dates at DateTime.MinValue.
        /// </summary>
        public RptvouchersList()
        {
            this.TableName = "rpt_voucherslist";
        }
        #endregion Property Forms

        /// <summary>
        /// Setters store the value exactly, so a null string or a negative number is kept as given.
        /// </summary>
        public long Id__V_Id
        {
            get { return this.id; }
            set
            {
                this.id = value;
            }
        }

        public int MacId__V_MacId
        {
            get { return this.macId; }
            set
            {
                this.macId = value;
            }
        }

        public int RecId__V_RecId
        {
            get { return this.recId; }
            set
            {
                this.recId = value;
            }
        }

        public int UserId__V_UserId
        {
            get { return this.userId; }
            set
            {
                this.userId = value;
            }
        }

        public String EntryType__V_EntryType
        {
            get { return this.entryType; }
            set
            {
                this.entryType = value;
            }
        }

        public DateTime Date__V_Date
        {
            get { return this.date; }
            set
            {
                this.date = value;
            }
        }

        public String DebitAC__V_DebitAC
        {
            get { return this.debitAC; }
            set
            {
                this.debitAC = value;
            }
        }

        public long DebitAccId__V_DebitAccId
        {
            get { return this.debitAccId; }
            set
            {
                this.debitAccId = value;
            }
        }

        public String CreditAC__V_CreditAC
        {
            get { return this.creditAC; }
            set
            {
                this.creditAC = value;
            }
        }

        public long CreditAccId__V_CreditAccId
        {
            get { return this.creditAccId; }
            set
            {
                this.creditAccId = value;
            }
        }

        public double DebitAmt__V_DebitAmt
        {
            get { return this.debitAmt; }
            set
            {
                this.debitAmt = value;
            }
        }

        public double CreditAmt__V_CreditAmt
        {
            get { return this.creditAmt; }
            set
            {
                this.creditAmt = value;
            }
        }

        public double Amt__V_Amt
        {
            get { return this.amt; }
            set
            {
                this.amt = value;
            }
        }

        public double Amt1__V_Amt1
        {
            get { return this.amt1; }
            set
            {
                this.amt1 = value;
            }
        }

        public double Amt2__V_Amt2
        {
            get { return this.amt2; }
            set
            {
                this.amt2 = value;
            }
        }

        public double Amt3__V_Amt3
        {
            get { return this.amt3; }
            set
            {
                this.amt3 = value;
            }
        }

        public String Type__V_Type
        {
            get { return this.type; }
            set
            {
                this.type = value;
            }
        }

        public int VchNo__V_VchNo
        {
            get { return this.vchNo; }
            set
            {
                this.vchNo = value;
            }
        }

        /// <summary>
        /// Unlike the other properties, this name starts with a lowercase letter, matching its
        /// field; code that looks up properties by name must use this exact casing.
        /// </summary>
        public String vouchersNo__V_vouchersNo
        {
            get { return this.vouchersNo; }
            set
            {
                this.vouchersNo = value;
            }
        }

        public String Flag__V_Flag
        {
            get { return this.flag; }
            set
            {
                this.flag = value;
            }
        }

        public String Period__V_Period
        {
            get { return this.period; }
            set
            {
                this.period = value;
            }
        }

        public String Extra1__V_Extra1
        {
            get { return this.extra1; }
            set
            {
                this.extra1 = value;
            }
        }

        public String Extra2__V_Extra2
        {
            get { return this.extra2; }
            set
            {
                this.extra2 = value;
            }
        }

        public String ChqNo__V_ChqNo
        {
            get { return this.chqNo; }
            set
            {
                this.chqNo = value;
            }
        }

        /// <summary>
        /// Reading this on an object whose date was never set returns DateTime.MinValue, not an
        /// error.
        /// </summary>
        public DateTime ChqDate__V_ChqDate
        {
            get { return this.chqDate; }
            set
            {
                this.chqDate = value;
            }
        }

        public String DrawnOn__V_DrawnOn
        {
            get { return this.drawnOn; }
            set
            {
                this.drawnOn = value;
            }
        }

        /// <summary>
        /// Like the other string properties, this returns null until a value is assigned.
        /// </summary>
        public String Branch__V_Branch
        {
            get { return this.branch; }
            set
            {
                this.branch = value;
            }
        }
        #endregion Properties
    }
}
