/*
 * Holds one receipt as plain values: numbering, date, donor name and address parts, phone, an
 * amount with a separate text field, purpose, payment mode, cheque details and remarks. The
 * constructor sets only the inherited TableName. Every other value goes in and out through
 * pass-through properties with no checks or conversion, so a caller's assignment is what later
 * code sees. Unassigned strings read as null, numbers as 0 and dates as DateTime.MinValue.
 */
using System;
using LorraTor;

namespace ABM6_Account
{
    public class ReceiptMaster : AmiData
    {
      
        /// <summary>
        /// The receipt keeps a long id, a long number and a string number side by side; nothing in
        /// this class derives one from another, so callers must keep them consistent.
        /// </summary>
        long _R_Id;
        long _R_No;
        string _R_Number;
        DateTime _R_Date;
        string _R_DonorName;
        string _R_Address1;
        string _R_Area;
        string _R_City;
        string _R_Pin;
        string _R_State;
        string _R_PrintingAddress;
        string _R_Phone;
        /// <summary>
        /// The amount is a double and _R_Rupees a separate string, and assigning one never changes
        /// the other: setting Amont__R_Amont to 1500 leaves Rupees__R_Rupees as whatever was last
        /// assigned, null on a new instance.
        /// </summary>
        double _R_Amont;
        string _R_Rupees;
        string _R_Purpose;
        string _R_BankCash;
        string _R_ChqNo;
        /// <summary>
        /// The cheque date reads back as DateTime.MinValue whenever no cheque details have been
        /// assigned, because DateTime cannot be null.
        /// </summary>
        DateTime _R_ChqDate;
        string _R_Branch;
        string _R_bank;
        string _R_Remarks;


        /// <summary>
        /// The base constructor runs first, so this assignment replaces any TableName it set; no
        /// other field gets a starting value here.
        /// </summary>
        public ReceiptMaster()
        {
            TableName = "Receip_Master";
        }


        public long Id__R_Id
        {
            set { _R_Id = value; }
            get { return _R_Id; }
        }
        public long No__R_No
        {
            set { _R_No = value; }
            get { return _R_No; }
        }
        public string Number__R_Number
        {
            set { _R_Number = value; }
            get { return _R_Number; }
        }
        public DateTime Date__R_Date
        {
            set { _R_Date = value; }
            get { return _R_Date; }
        }
        public string DonorName__R_DonorName
        {
            set { _R_DonorName = value; }
            get { return _R_DonorName; }
        }
        public string Address1__R_Address1
        {
            set { _R_Address1 = value; }
            get { return _R_Address1; }
        }
        public string Area__R_Area
        {
            set { _R_Area = value; }
            get { return _R_Area; }
        }
        public string City__R_City
        {
            set { _R_City = value; }
            get { return _R_City; }
        }
        public string Pin__R_Pin
        {
            set { _R_Pin = value; }
            get { return _R_Pin; }
        }
        public string State__R_State
        {
            set { _R_State = value; }
            get { return _R_State; }
        }
        public string PrintingAddress__R_PrintingAddress
        {
            set { _R_PrintingAddress = value; }
            get { return _R_PrintingAddress; }
        }
        public string Phone__R_Phone
        {
            set { _R_Phone = value; }
            get { return _R_Phone; }
        }
        public double Amont__R_Amont
        {
            set { _R_Amont = value; }
            get { return _R_Amont; }
        }
        public string Rupees__R_Rupees
        {
            set { _R_Rupees = value; }
            get { return _R_Rupees; }
        }
        public string Purpose__R_Purpose
        {
            set { _R_Purpose = value; }
            get { return _R_Purpose; }
        }
        public string BankCash__R_BankCash
        {
            set { _R_BankCash = value; }
            get { return _R_BankCash; }
        }
        public string ChqNo__R_ChqNo
        {
            set { _R_ChqNo = value; }
            get { return _R_ChqNo; }
        }
        public DateTime ChqDate__R_ChqDate
        {
            set { _R_ChqDate = value; }
            get { return _R_ChqDate; }
        }

        public string Branch__R_Branch
        {
            set { _R_Branch = value; }
            get { return _R_Branch; }
        }
        public string bank__R_bank
        {
            set { _R_bank = value; }
            get { return _R_bank; }
        }
        public string Remarks__R_Remarks
        {
            set { _R_Remarks = value; }
            get { return _R_Remarks; }
        }
    }
}
