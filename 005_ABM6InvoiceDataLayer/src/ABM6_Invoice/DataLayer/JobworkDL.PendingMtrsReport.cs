/*
 * Reads and clears jobwork data in MySQL for reports. One method nets the raw-material metres
 * against the finished metres recorded for one item across a worker's jobwork entries of one
 * suffix, leaving out the entry being edited. The other clears this machine's invoice report rows.
 * On any exception both show and log the message, then return 0.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        public double Get_PendingMtrs_WorkerWise(long ItemId, long WorkerId, long Id, string Flag)
        {
            try
            {
                double PendingMtrs = 0;
                cn = objCmp.ConnectForReader(0);
                // Leaving out Id keeps the entry being edited out of its own balance; SUM over no
                // matching rows gives NULL, not 0.
                string cmd = " select sum(IT_RMMtrs) RmMtrs,sum(IT_Mtrs) Mtrs from jobwork_transaction where IT_Id in " +
                    "(select IM_Id from jobwork_master where  IM_CustId  = " + WorkerId +
                        " and IM_Suffix = @Flag and IM_Id != " + Id + ") and IT_RMItemId = " + ItemId + " ";
                MySqlCommand Mycommand = new MySqlCommand(cmd, cn);
                // A null Flag is sent as an empty string, so it matches only blank suffixes.
                Mycommand.Parameters.AddWithValue("@Flag", Flag ?? "");
                using (MySqlDataReader dr = Mycommand.ExecuteReader())
                {

                if (dr.HasRows)
                {
                    dr.Read();
                    double RmMtrs = 0;
                    double Mtrs = 0;
                    // A NULL sum comes back as DBNull, whose ToString is empty, so these checks
                    // leave that total at 0.
                    if (dr["RMMtrs"] != null && dr["RMMtrs"].ToString() != "")
                    {
                        RmMtrs = Convert.ToDouble(dr["RMMtrs"].ToString());
                    }
                    if (dr["Mtrs"] != null && dr["Mtrs"].ToString() != "")
                    {
                        Mtrs = Convert.ToDouble(dr["Mtrs"].ToString());
                    }

                    // For example 120 raw and 85 finished gives 35 pending; a negative result is
                    // returned as is.
                    PendingMtrs = RmMtrs - Mtrs;
                }
                }
                
                return PendingMtrs;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers cannot tell a failure from zero pending.
                return 0;
            }
        }
        public int Delete_rpt_invoice()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int MacId=oGlobal.MacId;
                // Only rows tagged with this machine's MacId are removed.
                MySqlCommand cmd = new MySqlCommand("delete from rpt_invoice where IM_MacId=" + MacId , cn);
                cmd.ExecuteNonQuery();    
                // 1 is returned whatever number of rows was deleted, including none.
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);   
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
