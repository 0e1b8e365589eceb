namespace ABM6_Account.DataLayer
{
    #region NameSpace Referennces

    using System;
    using LorraTor;
    using System.Data;
    using MySql.Data.MySqlClient;

    #endregion

    /// <summary>
    /// Reads the trucks (truck_master: the truck's account id, number, engine and chassis numbers)
    /// that the memo (MF) entry screen lists and fills in.
    /// </summary>
    public class TruckDL
    {
        #region Private and Protected Declaraction

        private string LogMessage = "";
        private Company objCmp;
        private MySqlConnection cn = null;
        private ABM6_Global oGlobal;

        #endregion

        #region Constructors

        public TruckDL(Company ObjC, LorraTor.ABM6_Global OG)
        {
            this.objCmp = ObjC;
            oGlobal = OG;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds the truck rows to dt, sorted by truck number. AccId 0 reads every truck; any other
        /// id reads only the truck of that account.
        /// </summary>
        public void ReadAll_DataTable(ref DataTable dt, long AccId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string sql_str = "select T.* from truck_master T ";
                if (AccId != 0)
                {
                    sql_str += "  where T.TM_AccId = @AccId ";
                }
                sql_str += "  order by T.TM_TruckNo ";

                MySqlDataAdapter da = new MySqlDataAdapter(sql_str, cn);
                da.SelectCommand.Parameters.AddWithValue("@AccId", AccId);
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
