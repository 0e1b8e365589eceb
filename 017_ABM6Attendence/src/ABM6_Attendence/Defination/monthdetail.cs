/*
 * Stores integer counts and ids plus two name strings as plain get/set properties over private
 * fields. The constructor assigns the inherited TableName "monthdetail_master", so every new
 * instance carries that value before any property is set. No property validates, derives or
 * cross-checks its value, and the integers start at 0 until assigned.
 */
using LorraTor;

namespace ABM6_Attendence.Defination
{
   public class monthdetail:AmiData
    {
       public monthdetail()
        {
            TableName = "monthdetail_master";
        }
        #region properties
        int id;
        public int ID__md_id
        {
            get { return id; }
            set { id = value; }

        }

        int totaldays;
        public int TOTALDAYS__md_totaldays 
        {
            get { return totaldays; }
            set { totaldays = value; }

        }

        int sundays;
        public int SUNDAYS__md_sundays
        {
            get { return sundays; }
            set { sundays = value; }
        }

        int otherholidays;
        public int OTHERHOLIDAYS__md_otherholidays
        {
            get { return otherholidays; }
            set { otherholidays = value; }
        }

        /// <summary>
        /// Stored as given rather than summed from SUNDAYS__md_sundays and
        /// OTHERHOLIDAYS__md_otherholidays, so whoever sets these values must keep the totals
        /// consistent.
        /// </summary>
        int totalholidays;
        public int TOTALHOLIDAYS__md_totalholidays
        {
            get { return totalholidays; }
            set { totalholidays = value; }

        }

        int workingdays;
        public int WORKINGDAYS__md_workingdays
        {
            get { return workingdays; }
            set { workingdays = value; }

        }

        int yearid;
        public int YEARID__md_yr_id
        {
            get { return yearid; }
            set { yearid = value; }

        }

        int mnid;
        public int MNID__md_mn_id
        {
            get { return mnid; }
            set { mnid = value; }

        }

        /// <summary>
        /// MonthName and yearName lack the double-underscore suffix the other properties carry, and
        /// both stay null until assigned.
        /// </summary>
        string monthname;
        public string MonthName
        {
            get { return monthname; }
            set { monthname= value; }

        }
        string yearname;
        public string yearName
        {
            get { return yearname; }
            set { yearname = value; }

        }

        #endregion
    }
}
