/*
 * Holds one employee's details on an AmiData object tied to employeedetail_master, each value in a
 * private field behind a plain get/set property. EmpDL fills these properties from the table's
 * columns in Read and ReadAll and passes the object itself to its writer in Save.
 */
using System;
using LorraTor;
namespace ABM6_Attendence.Defination
{
    public class Employee:AmiData 
    {
        #region Constructor
        /// <summary>
        /// Sets the same table name that EmpDL.Save assigns again before writing.
        /// </summary>
        public Employee()
        {
            this.TableName = "employeedetail_master";
        }
        #endregion
        /// <summary>
        /// Distinct from _Id__em_id; EmpDL reads and writes only Id__em_id.
        /// </summary>
        protected int Id;
         #region fields Declaration
        /// <summary>
        /// The text after the double underscore in each property name is the column EmpDL reads
        /// into it, e.g. Name__em_name from em_name.
        /// </summary>
        private int  _Id__em_id; 
        private string  _Name__em_name; 
        private string  _Designation__em_designation; 
        private string  _Address__em_address; 
        private string  _Gender__em_gender; 
        private string  _phoneno__em_phoneno; 
        private string  _mobileno__em_mobileno; 
        private string  _email_id__em_email_id; 
        private double  _Salary__em_salary; 
        /// <summary>
        /// Both dates are non-nullable; EmpDL leaves them at DateTime.MinValue when the column is
        /// NULL or empty, so that value means no date was stored.
        /// </summary>
        private DateTime  _hiringdate__em_hiringdate; 
        private DateTime  _Leavingdate__em_leavingdate; 
        private string  _Status__em_status; 
 
        #endregion

        #region Defining  Properties
        /// <summary>
        /// For a "New" save, EmpDL.Save overwrites this with the id from GetId, so any earlier
        /// value is discarded.
        /// </summary>
        public int Id__em_id
        {
            get { return this._Id__em_id; }
            set { this._Id__em_id = value; }
        }
        public string Name__em_name
        {
            get { return this._Name__em_name; }
            set { this._Name__em_name = value; }
        }
        public string Designation__em_designation
        {
            get { return this._Designation__em_designation; }
            set { this._Designation__em_designation = value; }
        }
        public string Address__em_address
        {
            get { return this._Address__em_address; }
            set { this._Address__em_address = value; }
        }
        public string Gender__em_gender
        {
            get { return this._Gender__em_gender; }
            set { this._Gender__em_gender = value; }
        }
        public string phoneno__em_phoneno
        {
            get { return this._phoneno__em_phoneno; }
            set { this._phoneno__em_phoneno = value; }
        }
        public string mobileno__em_mobileno
        {
            get { return this._mobileno__em_mobileno; }
            set { this._mobileno__em_mobileno = value; }
        }
        public string email_id__em_email_id
        {
            get { return this._email_id__em_email_id; }
            set { this._email_id__em_email_id = value; }
        }
        public double Salary__em_salary
        {
            get { return this._Salary__em_salary; }
            set { this._Salary__em_salary = value; }
        }
        public DateTime hiringdate__em_hiringdate
        {
            get { return this._hiringdate__em_hiringdate; }
            set { this._hiringdate__em_hiringdate = value; }
        }
        public DateTime Leavingdate__em_leavingdate
        {
            get { return this._Leavingdate__em_leavingdate; }
            set { this._Leavingdate__em_leavingdate = value; }
        }
        public string Status__em_status
        {
            get { return this._Status__em_status; }
            set { this._Status__em_status = value; }
        }

        #endregion
    }
}
