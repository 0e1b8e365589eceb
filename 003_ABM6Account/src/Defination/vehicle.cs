/*
 * vehicle is a data holder derived from AmiData for the table named vehicle, holding one record's
 * identifiers, name, number, type, model and make text, insurance and permit details, several
 * dates, owner and driver links, weight and further numeric and text values. Its constructor only
 * sets the inherited TableName, and each property reads and writes its own private field with no
 * checks. Apart from DBName, every property name pairs a label with a V_-prefixed name after a
 * double underscore.
 */
using System;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account;
using ABM6_Account.Defination;

namespace ABM6_Account.Defination
{
    public class vehicle:AmiData
    {
        public vehicle()
        {
            // Only TableName is set here; the Int64 and double values start at 0, the strings at
            // null and every DateTime at DateTime.MinValue until a caller assigns them.
            TableName = "vehicle";
        }

        #region Property

        /// <summary>
        /// DBName is the one property without a double-underscore suffix, and nothing in this class
        /// sets or reads it.
        /// </summary>
        string _DBName;
        public string DBName
        {
            get { return _DBName; }
            set { _DBName = value; }
        }

        /// <summary>
        /// Four Int64 identifiers come first (Id, MacId, RecId, UserId); this class assigns none of
        /// them, so each is 0 until a caller sets it.
        /// </summary>
        Int64 _Id__V_Id;
        public Int64 Id__V_Id
        {
            get { return _Id__V_Id; }
            set { _Id__V_Id = value; }
        }

        Int64 _MacId__V_MacId;
        public Int64 MacId__V_MacId
        {
            get { return _MacId__V_MacId; }
            set { _MacId__V_MacId = value; }
        }

        Int64 _RecId__V_RecId;
        public Int64 RecId__V_RecId
        {
            get { return _RecId__V_RecId; }
            set { _RecId__V_RecId = value; }
        }

        Int64 _UserId__V_UserId;
        public Int64 UserId__V_UserId
        {
            get { return _UserId__V_UserId; }
            set { _UserId__V_UserId = value; }
        }

        /// <summary>
        /// Year is kept as a string, not a number, so any text is accepted.
        /// </summary>
        string _Year__V_Year;
        public string Year__V_Year
        {
            get { return _Year__V_Year; }
            set { _Year__V_Year = value; }
        }

        string _Name__V_Name;
        public string Name__V_Name
        {
            get { return _Name__V_Name; }
            set { _Name__V_Name = value; }
        }

        string _No__V_No;
        public string No__V_No
        {
            get { return _No__V_No; }
            set { _No__V_No = value; }
        }

        string _Type__V_Type;
        public string Type__V_Type
        {
            get { return _Type__V_Type; }
            set { _Type__V_Type = value; }
        }

        string _ModelNo__V_ModelNo;
        public string ModelNo__V_ModelNo
        {
            get { return _ModelNo__V_ModelNo; }
            set { _ModelNo__V_ModelNo = value; }
        }

        string _Make__V_Make;
        public string Make__V_Make
        {
            get { return _Make__V_Make; }
            set { _Make__V_Make = value; }
        }

        /// <summary>
        /// Outside is a free string; no fixed set of values is checked here.
        /// </summary>
        string _Outside__V_Outside;
        public string Outside__V_Outside
        {
            get { return _Outside__V_Outside; }
            set { _Outside__V_Outside = value; }
        }

        string _InsuranceNo__V_InsuranceNo;
        public string InsuranceNo__V_InsuranceNo
        {
            get { return _InsuranceNo__V_InsuranceNo; }
            set { _InsuranceNo__V_InsuranceNo = value; }
        }

        string _InsuranceCompany__V_InsuranceCompany;
        public string InsuranceCompany__V_InsuranceCompany
        {
            get { return _InsuranceCompany__V_InsuranceCompany; }
            set { _InsuranceCompany__V_InsuranceCompany = value; }
        }

        /// <summary>
        /// InsuranceDate is a non-nullable DateTime, so a record with no insurance still carries a
        /// date value, DateTime.MinValue unless set.
        /// </summary>
        DateTime _InsuranceDate__V_InsuranceDate;
        public DateTime InsuranceDate__V_InsuranceDate
        {
            get { return _InsuranceDate__V_InsuranceDate; }
            set { _InsuranceDate__V_InsuranceDate = value; }
        }

        /// <summary>
        /// Permit has no matching date, while LPermit and NPermit each pair with LPermitDate and
        /// NPermitDate below.
        /// </summary>
        string _Permit__V_Permit;
        public string Permit__V_Permit
        {
            get { return _Permit__V_Permit; }
            set { _Permit__V_Permit = value; }
        }

        string _LPermit__V_LPermit;
        public string LPermit__V_LPermit
        {
            get { return _LPermit__V_LPermit; }
            set { _LPermit__V_LPermit = value; }
        }

        string _NPermit__V_NPermit;
        public string NPermit__V_NPermit
        {
            get { return _NPermit__V_NPermit; }
            set { _NPermit__V_NPermit = value; }
        }

        DateTime _LPermitDate__V_LPermitDate;
        public DateTime LPermitDate__V_LPermitDate
        {
            get { return _LPermitDate__V_LPermitDate; }
            set { _LPermitDate__V_LPermitDate = value; }
        }

        DateTime _NPermitDate__V_NPermitDate;
        public DateTime NPermitDate__V_NPermitDate
        {
            get { return _NPermitDate__V_NPermitDate; }
            set { _NPermitDate__V_NPermitDate = value; }
        }

        /// <summary>
        /// FitnessDate, TaxDate and PUCDate are independent DateTime values; none is derived from
        /// another or checked against the permit dates.
        /// </summary>
        DateTime _FitnessDate__V_FitnessDate;
        public DateTime FitnessDate__V_FitnessDate
        {
            get { return _FitnessDate__V_FitnessDate; }
            set { _FitnessDate__V_FitnessDate = value; }
        }

        DateTime _TaxDate__V_TaxDate;
        public DateTime TaxDate__V_TaxDate
        {
            get { return _TaxDate__V_TaxDate; }
            set { _TaxDate__V_TaxDate = value; }
        }

        DateTime _PUCDate__V_PUCDate;
        public DateTime PUCDate__V_PUCDate
        {
            get { return _PUCDate__V_PUCDate; }
            set { _PUCDate__V_PUCDate = value; }
        }

        /// <summary>
        /// OwnerId and DriverId are numeric links, while Owner and OwnerCompany below are separate
        /// strings; nothing here keeps an id and its name in step.
        /// </summary>
        Int64 _OwnerId__V_OwnerId;
        public Int64 OwnerId__V_OwnerId
        {
            get { return _OwnerId__V_OwnerId; }
            set { _OwnerId__V_OwnerId = value; }
        }

        Int64 _DriverId__V_DriverId;
        public Int64 DriverId__V_DriverId
        {
            get { return _DriverId__V_DriverId; }
            set { _DriverId__V_DriverId = value; }
        }

        string _Owner__V_Owner;
        public string Owner__V_Owner
        {
            get { return _Owner__V_Owner; }
            set { _Owner__V_Owner = value; }
        }

        string _OwnerCompany__V_OwnerCompany;
        public string OwnerCompany__V_OwnerCompany
        {
            get { return _OwnerCompany__V_OwnerCompany; }
            set { _OwnerCompany__V_OwnerCompany = value; }
        }

        string _Remarks__V_Remarks;
        public string Remarks__V_Remarks
        {
            get { return _Remarks__V_Remarks; }
            set { _Remarks__V_Remarks = value; }
        }

        /// <summary>
        /// Weight is a double with no unit or range fixed here, so zero and negative values are
        /// stored as given.
        /// </summary>
        double _Weight__V_Weight;
        public double Weight__V_Weight
        {
            get { return _Weight__V_Weight; }
            set { _Weight__V_Weight = value; }
        }
        
        /// <summary>
        /// TDSPer is a double and TdsApp a string; this class neither computes one from the other
        /// nor uses either.
        /// </summary>
        double _TDSPer__V_TDSPer;

        public double TDSPer__V_TDSPer
        {
            get { return _TDSPer__V_TDSPer; }
            set { _TDSPer__V_TDSPer = value; }
        }

        string _TdsApp__V_TdsApp;
        public string TdsApp__V_TdsApp
        {
            get { return _TdsApp__V_TdsApp; }
            set { _TdsApp__V_TdsApp = value; }
        }

        string _PanNo__V_PanNo;
        /// <summary>
        /// The public name is Pan__V_PanNo while the backing field is _PanNo__V_PanNo; the part
        /// after the double underscore is the same in both.
        /// </summary>
        public string Pan__V_PanNo
        {
            get { return _PanNo__V_PanNo; }
            set { _PanNo__V_PanNo = value; }
        }

        /// <summary>
        /// AgentId is an Int64 like OwnerId and DriverId and is 0 until set.
        /// </summary>
        Int64 _AgentId__V_AgentId;
        public Int64 AgentId__V_AgentId
        {
            get { return _AgentId__V_AgentId; }
            set { _AgentId__V_AgentId = value; }
        }
        #endregion
    }
}
