/*
 * Holds one month_master row: an id, a month name and a total day count. TableName is set in the
 * constructor, and MonthNewDL fills these properties from mn_id, mn_month and mn_totaldays.
 */
using LorraTor;

namespace ABM6_Attendence.Defination
{
     public class monthnew : AmiData
    {

         #region Data
         private int _id;
         private string _name;
         private int _totaldays;
         #endregion



         #region Constructor
         public monthnew()
         {
             this.TableName = "month_master";
         }
         #endregion

         


        
        
     #region Interface Members

        /// <summary>
        /// This is the key that MonthNewDL.save uses in its edit WhereCondition.
        /// </summary>
        public int id__mn_id
         {
             get { return this._id; }
             set { this._id = value; }
         }
        public string name__mn_month
         {
             get { return this._name; }
             set { this._name = value; }
         }

        public int tataldays__mn_totaldays
        {
            get { return this._totaldays; }
            set { this._totaldays = value; }
        }

    #endregion
    }
}
