/*
 * Stores an id and an integer year value as plain get/set properties, and the constructor assigns
 * the inherited TableName "year_master" so every instance carries it.
 */
using LorraTor;

namespace ABM6_Attendence.Defination
{
    public class year:AmiData
    {
         public year()
        {
            TableName = "year_master";
        }

         #region properties
          int yearid;
        public int YRID__yr_id
        {
            get { return yearid; }
            set { yearid = value; }

        }

        int yearvalue;
        public int YEAR__yr_year 
        {
            get { return yearvalue; }
            set { yearvalue = value; }

        }
        #endregion
    }
}
