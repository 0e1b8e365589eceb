/*
 * Holds 32 stored values, each in a private field behind a plain get/set property, on an AmiData
 * object whose TableName the constructor sets to "rpt_Emp". No property validates its input or
 * derives its value from another. Every value is therefore exactly what the filling code assigned,
 * or the type's default if it was never assigned.
 */
using System;
using System.Data.SqlClient;
using LorraTor;


namespace ABM6_Attendence.DataLayer
{
    /// <summary>
    /// Deriving from AmiData supplies the TableName member set below and lets an instance be passed
    /// wherever an AmiData is expected, as EmpDL.Save does with Employee.
    /// </summary>
    public class rptEmp : AmiData
    {
        #region Constructor

        /// <summary>
        /// Sets TableName for each new instance; the member remains assignable afterwards, as EmpDL
        /// does on Employee.
        /// </summary>
        public rptEmp()
        {
            this.TableName = "rpt_Emp";
        }
        #endregion
        /// <summary>
        /// Separate from _Id__EM_id; setting Id__EM_id does not change it.
        /// </summary>
        protected int Id;
         #region fields Declaration
        /// <summary>
        /// Until assigned, int and double fields hold 0, string fields hold null and the DateTime
        /// holds DateTime.MinValue, so an unset number cannot be told apart from a real zero.
        /// </summary>
        private int  _Id__EM_id; 
        private string  _Name__EM_empNmae; 
        /// <summary>
        /// Present and absent days are double, so fractional counts such as 12.5 fit, while the
        /// Sundays, holiday, working-day and total-day counts below are int.
        /// </summary>
        private double  _PresentDays__EM_preDays; 
        private double  _AbsDays__EM_absDays; 
        /// <summary>
        /// The two additions and two deductions hold whole numbers only; assigning a double needs a
        /// cast, which truncates, e.g. (int)150.75 gives 150.
        /// </summary>
        private int  _Add1__EM_add1; 
        private int  _Add2__EM_add2; 
        private int  _Ded1__EM_ded1; 
        private int  _Ded2__EM_ded2; 
        /// <summary>
        /// Net and gross salary are stored separately. Nothing here derives the net figure from
        /// gross, additions, deductions, late deduction or round-off, so keeping them consistent
        /// rests with the code that fills the object.
        /// </summary>
        private double  _Salary__EM_NetSalary; 
        private string  _Designation__EM_designation; 
        /// <summary>
        /// Month and year each appear twice, as int ids here and as strings further down; the class
        /// does not keep each pair in step.
        /// </summary>
        private int  _Month__EM_mnid; 
        private int  _Year__EM_yrid; 
        private double  _Salary__EM_slary; 
        private string  _Month__EM_monthname; 
        private string  _Year__EM_yearname; 
        private int  _Leftmark__EM_leftmark; 
        private int  _Workdays__EM_workingdays; 
        private double  _Gros__EM_growsalary; 
        /// <summary>
        /// Amount is a string, unlike the double salary fields, so it must be parsed before any
        /// arithmetic and may hold text that is not a number.
        /// </summary>
        private string  _Amount__EM_amount; 
        private string  _mobile__EM_mobile; 
        /// <summary>
        /// Each reason string matches its addition or deduction only by name; a null or empty
        /// reason is accepted alongside a nonzero amount.
        /// </summary>
        private string  _Addresaon1__EM_addreason1; 
        private string  _Addreason2__EM_addreason2; 
        private string  _Dedreason1__EM_dedreason1; 
        private string  _Dedreason2__EM_dedreason2; 
        /// <summary>
        /// Not nullable, so an unset date reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime  _Date__EM_date; 
        private string  _Salarydetail__EM_salarydetail; 
        private string  _Remark__EM_remarks; 
        private int  _Sundays__EM_sundays; 
        private int  _otherholidays__EM_otherholidays; 
        private double  _roundoff__EM_roundoff; 
        private double  _Latededuction__EM_latededuction; 
        private int  _Totaldays__Em_totaldays; 
 
        #endregion

        #region Defining  Properties
        public int Id__EM_id
        {
            get { return this._Id__EM_id; }
            set { this._Id__EM_id = value; }
        }
        public string Name__EM_empNmae
        {
            get { return this._Name__EM_empNmae; }
            set { this._Name__EM_empNmae = value; }
        }
        public double PresentDays__EM_preDays
        {
            get { return this._PresentDays__EM_preDays; }
            set { this._PresentDays__EM_preDays = value; }
        }
        public double AbsDays__EM_absDays
        {
            get { return this._AbsDays__EM_absDays; }
            set { this._AbsDays__EM_absDays = value; }
        }
        public int Add1__EM_add1
        {
            get { return this._Add1__EM_add1; }
            set { this._Add1__EM_add1 = value; }
        }
        public int Add2__EM_add2
        {
            get { return this._Add2__EM_add2; }
            set { this._Add2__EM_add2 = value; }
        }
        public int Ded1__EM_ded1
        {
            get { return this._Ded1__EM_ded1; }
            set { this._Ded1__EM_ded1 = value; }
        }
        public int Ded2__EM_ded2
        {
            get { return this._Ded2__EM_ded2; }
            set { this._Ded2__EM_ded2 = value; }
        }
        /// <summary>
        /// Like every property here, it stores whatever it is given, so negative values or NaN pass
        /// through unchanged.
        /// </summary>
        public double Salary__EM_NetSalary
        {
            get { return this._Salary__EM_NetSalary; }
            set { this._Salary__EM_NetSalary = value; }
        }
        public string Designation__EM_designation
        {
            get { return this._Designation__EM_designation; }
            set { this._Designation__EM_designation = value; }
        }
        public int Month__EM_mnid
        {
            get { return this._Month__EM_mnid; }
            set { this._Month__EM_mnid = value; }
        }
        public int Year__EM_yrid
        {
            get { return this._Year__EM_yrid; }
            set { this._Year__EM_yrid = value; }
        }
        public double Salary__EM_slary
        {
            get { return this._Salary__EM_slary; }
            set { this._Salary__EM_slary = value; }
        }
        public string Month__EM_monthname
        {
            get { return this._Month__EM_monthname; }
            set { this._Month__EM_monthname = value; }
        }
        public string Year__EM_yearname
        {
            get { return this._Year__EM_yearname; }
            set { this._Year__EM_yearname = value; }
        }

        public int Leftmark__EM_leftmark
        {
            get { return this._Leftmark__EM_leftmark; }
            set { this._Leftmark__EM_leftmark = value; }
        }

        public int Workdays__EM_workingdays
        {
            get { return this._Workdays__EM_workingdays; }
            set { this._Workdays__EM_workingdays = value; }
        }
        public double Gros__EM_growsalary
        {
            get { return this._Gros__EM_growsalary; }
            set { this._Gros__EM_growsalary = value; }
        }
        public string Amount__EM_amount 
        {
            get { return this._Amount__EM_amount; }
            set { this._Amount__EM_amount = value; }
        }

        public string mobile__EM_mobile
        {
            get { return this._mobile__EM_mobile; }
            set { this._mobile__EM_mobile = value; }
        }
        public string Addresaon1__EM_addreason1
        {
            get { return this._Addresaon1__EM_addreason1; }
            set { this._Addresaon1__EM_addreason1 = value; }
        }
        public string Addreason2__EM_addreason2
        {
            get { return this._Addreason2__EM_addreason2; }
            set { this._Addreason2__EM_addreason2 = value; }
        }
        public string Dedreason1__EM_dedreason1
        {
            get { return this._Dedreason1__EM_dedreason1; }
            set { this._Dedreason1__EM_dedreason1 = value; }
        }

        public string Dedreason2__EM_dedreason2
        {
            get { return this._Dedreason2__EM_dedreason2; }
            set { this._Dedreason2__EM_dedreason2 = value; }
        }
        public DateTime Date__EM_date
        {
            get { return this._Date__EM_date; }
            set { this._Date__EM_date = value; }
        }
        public string Salarydetail__EM_salarydetail 
        {
            get { return this._Salarydetail__EM_salarydetail; }
            set { this._Salarydetail__EM_salarydetail = value; }
        }
        public string Remark__EM_remarks
        {
            get { return this._Remark__EM_remarks; }
            set { this._Remark__EM_remarks = value; }
        }
        public int Sundays__EM_sundays
        {
            get { return this._Sundays__EM_sundays; }
            set { this._Sundays__EM_sundays = value; }
        }
        public int otherholidays__EM_otherholidays
        {
        get { return this._otherholidays__EM_otherholidays; }
        set { this._otherholidays__EM_otherholidays = value; }
        }

        public double roundoff__EM_roundoff
        {
            get { return this._roundoff__EM_roundoff; }
            set { this._roundoff__EM_roundoff = value; }
        }

        public double Latededuction__EM_latededuction
        {
            get { return this._Latededuction__EM_latededuction; }
            set { this._Latededuction__EM_latededuction = value; }
        }
        public int  Totaldays__Em_totaldays
        {
            get { return this._Totaldays__Em_totaldays; }
            set { this._Totaldays__Em_totaldays = value; }
        }

        #endregion
    }
}
