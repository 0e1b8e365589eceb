/*
 * Holds one attendance and salary record for the attendencedetail_master table: the constructor
 * sets TableName, and each property only stores and returns its own backing field. In most
 * property names, the part after the double underscore follows the table's at_ column style, and
 * the at_mnid that MonthNewDL counts matches MNID__at_mnid. MonthName, YearName and EmployeeName
 * have no such suffix. No property checks or derives a value; for example, NETSALARY and
 * NETPRESENTDAYS are not computed from the other fields, so callers must set each one.
 */
using System;
using LorraTor;

namespace ABM6_Attendence.Defination
{
    public class Attendence : AmiData
    {

        #region Data

        /// <summary>
        /// Unset values keep their C# defaults: 0 for numbers, null for strings and
        /// DateTime.MinValue for _date.
        /// </summary>
        int _atid;
        /// <summary>
        /// The day counts, additions, deductions and salaries are double, so fractional values are
        /// kept; _leftmarks and _workingdays are int and hold whole numbers only.
        /// </summary>
        double _absdys;
        double _presentdys;
        int _leftmarks;
        double _lmdeduction;
        double _netpresentdys;
        double _add1;
        double _add2;
        double _ded1;
        double _ded2;
        double _growsal;
        double _netsal;
        int _empid;
        int _mnid;
        int _yrid;
        double _atsalary;
        int _workingdays;
        String _addname1;
        String _addname2;
        String _dedname1;
        String _dedname2;
        string _MonthName;
        string _yearName;
        string _EmpName;
        DateTime _date;
        string _remarks;
        string _salarydetailName;
        double _roundoff;

        #endregion
        #region Constructor
        /// <summary>
        /// TableName is set here, so a save of this object needs no table name from the caller.
        /// </summary>
        public Attendence()
        {
           this.TableName = "attendencedetail_master";
        }
        #endregion


        #region Interface Members

        public int ATID__at_id
        {
            get { return this._atid; }
            set { this._atid = value; }
        }

        public double ABSDYS__at_absdays
        {
            get { return this._absdys; }
            set { this._absdys = value; }

        }

        public double PRESENTDAYS__at_presentdays
        {
            get { return this._presentdys; }
            set { this._presentdys = value; }

        }

        public int LEFTMARKS__at_leftmark
        {
            get { return this._leftmarks; }
            set { this._leftmarks = value; }

        }

        public double LMDEDUCTION__at_lmdeduction
        {
            get { return this._lmdeduction; }
            set { this._lmdeduction = value; }

        }

        public double NETPRESENTDAYS__at_netpresentdays
        {
            get { return this._netpresentdys; }
            set { this._netpresentdys = value; }

        }


        public double ADD1__at_add1
        {
            get { return this._add1; }
            set { this._add1 = value; }

        }

        public double ADD2__at_add2
        {
            get { return this._add2; }
            set { this._add2 = value; }

        }

        public double DED1__at_ded1
        {
            get { return this._ded1; }
            set { this._ded1 = value; }

        }

        public double DED2__at_ded2
        {
            get { return this._ded2; }
            set { this._ded2 = value; }

        }

        public double GROWSALARY__at_growsalary
        {
            get { return this._growsal; }
            set { this._growsal = value; }

        }

        public double NETSALARY__at_netsalary
        {
            get { return this._netsal; }
            set { this._netsal = value; }

        }


        public int EMPID__at_empid
        {
            get { return this._empid; }
            set { this._empid = value; }

        }


        /// <summary>
        /// Holds a month_master mn_id; Is_Validation counts rows by the matching at_mnid column to
        /// decide whether a month is still in use.
        /// </summary>
        public int MNID__at_mnid
        {
            get { return this._mnid; }
            set { this._mnid = value; }

        }


        public int YRID__at_yrid
        {
            get { return this._yrid; }
            set { this._yrid = value; }

        }

        public double ATSALARY__at_salary
        {
            get { return this._atsalary; }
            set { this._atsalary = value; }
        }

        public int WORKINGDAYS__at_workingdays
        {
            get { return this._workingdays; }
            set { this._workingdays = value; }
        }

        public String Addname1__at_addname1
        {
            get { return this._addname1; }
            set { this._addname1 = value; }

        }

        public String Addname2__at_addname2
        {
            get { return this._addname2; }
            set { this._addname2 = value; }

        }

        public String Dedname1__at_dedname1
        {
            get { return this._dedname1; }
            set { this._dedname1 = value; }

        }

        public String Dedname2__at_dedname2
        {
            get { return this._dedname2; }
            set { this._dedname2 = value; }

        }
        public string MonthName
        {
            get { return this._MonthName; }
            set { this._MonthName = value; }
        }

        public string YearName
        {
            get { return this._yearName; }
            set { this._yearName = value; }
        }

        public string EmployeeName
        {
            get { return this._EmpName; }
            set { this._EmpName = value; }
        }

        /// <summary>
        /// Left unset, this stays DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Date__at_date
        {
            get { return this._date; }
            set { this._date = value; }
        }

        public string Remarks__at_remarks
        {
            get { return this._remarks; }
            set { this._remarks = value; }
        }

        public string SalaryDetail__at_salarydetail
        {
            get { return this._salarydetailName; }
            set { this._salarydetailName = value; }
        }

        public double Roundoff__at_roundoff
        {
            get { return this._roundoff; }
            set { this._roundoff = value; }
        }


        #endregion
    }
}
