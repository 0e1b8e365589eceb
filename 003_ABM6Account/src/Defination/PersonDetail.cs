/*
 * Plain data holder for one person's details, with date, address, contact and spare text fields,
 * tied to the "person_detail" table name through the AmiData base. Each property only reads or
 * writes its private field, with no checks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Windows.Forms;
using LorraTor;

namespace ABM6_Account.Defination
{
    public class PersonDetail : LorraTor.AmiData
    {
        /// <summary>
        /// Int64 backing field; the property exposing it is typed long, which is the same type.
        /// </summary>
        private Int64 _tId;
        /// <summary>
        /// DateTime fields default to DateTime.MinValue until set and string fields default to
        /// null, since the constructor assigns only the table name.
        /// </summary>
        private DateTime _tBirthDate;
        private string _tGender;
        private string _tAdd1;
        private string _tAdd2;
        private string _tAdd3;
        private string _tArea;
        private string _tCity;
        private string _tPin;
        private string _tState;
        /// <summary>
        /// The printable address is stored on its own, and nothing in this class rebuilds it when
        /// the address parts change. Customer.GetPrintAdd builds such text from the same kind of
        /// parts.
        /// </summary>
        private string _tPrintAdd;
        private string _tPhO1;
        private string _tPhO2;
        private string _tPhR;
        private string _tM1;
        private string _tM2;
        private string _tFax;
        private string _tEmail;
        private string _tFlag;
        private DateTime _tAnniDate;
        private string _tExt1;
        private string _tExt2;
        public PersonDetail()
        {
            TableName = "person_detail";
        }
        /// <summary>
        /// Every property name here ends with a PD_ name after a double underscore. This matches
        /// how Remind and syncHistory pair their properties with the column names their queries
        /// use.
        /// </summary>
        public long Id__PD_Id
        {
            get { return _tId; }
            set { _tId = value; }
        }
        public DateTime BirthDate__PD_BirthDate
        {
            get { return _tBirthDate; }
            set { _tBirthDate = value; }
        }
        public string Gender__PD_Gender
        {
            get { return _tGender; }
            set { _tGender = value; }
        }
        public string Address1__PD_Address1
        {
            get { return _tAdd1; }
            set { _tAdd1 = value; }
        }
        public string Address2__PD_Address2
        {
            get { return _tAdd2; }
            set { _tAdd2 = value; }
        }
        public string Address3__PD_Address3
        {
            get { return _tAdd3; }
            set { _tAdd3 = value; }
        }
        public string Area__PD_Area
        {
            get { return _tArea; }
            set { _tArea = value; }
        }
        public string City__PD_City
        {
            get { return _tCity; }
            set { _tCity = value; }
        }
        public string Pin__PD_Pin
        {
            get { return _tPin; }
            set { _tPin = value; }
        }
        /// <summary>
        /// State is plain text; GetPrintAdd skips a State equal to its dashed placeholder.
        /// </summary>
        public string State__PD_State
        {
            get { return _tState; }
            set { _tState = value; }
        }
        public string PrintingAddress__PD_PrintingAddress
        {
            get { return _tPrintAdd; }
            set { _tPrintAdd = value; }
        }
        public string Phone_O1__PD_Phone_O1
        {
            get { return _tPhO1; }
            set { _tPhO1 = value; }
        }
        public string Phone_O2__PD_Phone_O2
        {
            get { return _tPhO2; }
            set { _tPhO2 = value; }
        }
        public string Phone_R__PD_Phone_R
        {
            get { return _tPhR; }
            set { _tPhR = value; }
        }
        public string Mobile1__PD_Mobile1
        {
            get { return _tM1; }
            set { _tM1 = value; }
        }
        public string Mobile2__PD_Mobile2
        {
            get { return _tM2; }
            set { _tM2 = value; }
        }
        public string Fax__PD_Fax
        {
            get { return _tFax; }
            set { _tFax = value; }
        }
        public string Email__PD_Email
        {
            get { return _tEmail; }
            set { _tEmail = value; }
        }
        public string Flag__PD_Flag
        {
            get { return _tFlag; }
            set { _tFlag = value; }
        }
        /// <summary>
        /// Like the birth date, an unset anniversary date reads as DateTime.MinValue rather than
        /// null, so callers must test for that value.
        /// </summary>
        public DateTime AnniversaryDate__PD_AnniversaryDate
        {
            get { return _tAnniDate; }
            set { _tAnniDate = value; }
        }
        public string Extra1__PD_Extra1
        {
            get { return _tExt1; }
            set { _tExt1 = value; }
        }
        public string Extra2__PD_Extra2
        {
            get { return _tExt2; }
            set { _tExt2 = value; }
        }
    }
}
