/*
 * Sums piece counts and MRP totals of one worker's jobwork transactions, from the company start
 * date up to a given date, in two passes: one over masters with prefix 'JO-D' and one over
 * 'JIO-D', both with suffix 'P2'. The first pass gives the returned value and FaintOut, and the
 * second fills Closingbal and FaintIn through ref. Each pass reassigns the shared field cn. Any
 * exception is shown, logged, and turned into a return of 0.
 */
using System;
using System.Linq;

namespace ABM6_Invoice.DataLayer
{
    using LorraTor;
    using MySql.Data.MySqlClient;
    using System.Windows.Forms;
    
    public partial class JobworkDL
    {
        
        


        /// <summary>
        /// When a sum comes back empty, the matching ref argument keeps the caller's value, so
        /// callers should initialise all three.
        /// </summary>
        public double Get_OpenngStock_DupttaProcess_Quavalia(DateTime toDate, long workerId, ref double Closingbal, ref double FaintOut, ref double FaintIn)
        {
            try
            {
                double OpeningBal = 0;             
                cn = objCmp.ConnectForReader(0);
                string strOpenQry = "";

                // SUM adds every transaction line whose IT_ID belongs to a qualifying master; for
                // example, lines of 10 and 5 pieces give Opening 15.
                strOpenQry = " SELECT SUM(IT_PCS)Opening ,Sum(IT_MRP) FAINT FROM jobwork_transaction  ";
                strOpenQry += " WHERE  IT_ID IN (SELECT IM_id from jobwork_master JM where JM.im_prefix = 'JO-D'  "; 
                strOpenQry += " AND JM.IM_Suffix = 'P2'   and  JM.IM_CustId = @workerId  ";
                strOpenQry += " and JM.IM_Date Between (@fromDate) and (@toDate)  ) ";               
                MySqlCommand cmd = new MySqlCommand(strOpenQry, cn);
                cmd.Parameters.AddWithValue("@workerId", workerId);
                // Only the date part is passed, as yyyy-MM-dd, and BETWEEN includes both end
                // dates.
                cmd.Parameters.AddWithValue("@fromDate", Company.FromDate.ToString("yyyy-MM-dd"));
                cmd.Parameters.AddWithValue("@toDate", toDate.ToString("yyyy-MM-dd"));
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // With no matching rows SUM yields NULL, read as DBNull rather than null; its
                    // ToString is empty, so this check leaves the value unchanged.
                    if (dr["Opening"] != null && dr["Opening"].ToString() != "")
                    {
                        OpeningBal = Convert.ToDouble(dr["Opening"].ToString());
                    }
                    if (dr["FAINT"] != null && dr["FAINT"].ToString() != "")
                    {
                        FaintOut = Convert.ToDouble(dr["FAINT"].ToString());
                    }
                }//WHILE CLOSE.
                dr.Close();    
                // This query has the same shape as the opening pass; only the master prefix
                // differs.
                cn = objCmp.ConnectForReader(1);
                string strClosingQry = "";

                strClosingQry = " SELECT SUM(IT_PCS)Closing,Sum(IT_MRP) FAINT  FROM jobwork_transaction  ";
                strClosingQry += " WHERE  IT_ID IN (SELECT IM_id from jobwork_master JM where JM.im_prefix = 'JIO-D'  "; 
                strClosingQry += " AND JM.IM_Suffix = 'P2'   and  JM.IM_CustId = @workerId  ";
                strClosingQry += " and JM.IM_Date Between (@fromDate) and (@toDate)  ) ";               
                MySqlCommand cmdClosing = new MySqlCommand(strClosingQry, cn);
                cmdClosing.Parameters.AddWithValue("@workerId", workerId);
                cmdClosing.Parameters.AddWithValue("@fromDate", Company.FromDate.ToString("yyyy-MM-dd"));
                cmdClosing.Parameters.AddWithValue("@toDate", toDate.ToString("yyyy-MM-dd"));
                MySqlDataReader drClosing = cmdClosing.ExecuteReader();
                while (drClosing.Read())
                {
                    if (drClosing["Closing"] != null && drClosing["Closing"].ToString() != "")
                    {
                        Closingbal = Convert.ToDouble(drClosing["Closing"].ToString());
                    }
                    if (drClosing["FAINT"] != null && drClosing["FAINT"].ToString() != "")
                    {
                        FaintIn = Convert.ToDouble(drClosing["FAINT"].ToString());
                    }
                }//WHILE CLOSE.
                // The second reader is closed before return.
                drClosing.Close();
                // This is only the first pass's piece sum; the other three results return through
                // ref.
                return OpeningBal;
            }//TRY CLOSE.
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            // Reached only after the catch block, so 0 also marks a failed call.
            return 0;
        }
    }
}
