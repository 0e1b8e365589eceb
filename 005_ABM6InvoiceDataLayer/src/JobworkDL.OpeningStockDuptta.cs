/*
 * Sums jobwork transaction quantities for one worker over a date window, split into two groups of
 * master records chosen by prefix. Each balance method runs two aggregate queries in turn, on
 * reader connections 0 and 1. It returns the first sum and passes the second, plus any extra sums,
 * back through ref parameters. The first variant counts pieces and sums IT_MRP from the company
 * start date, while the second counts metres from 1 April of the current year. A third method
 * saves a list of report rows one by one, and every method reports errors by message box and log.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account.Defination;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
using System.Reflection;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the IT_PCS sum of 'JO-D'/'P2' masters and sets Closingbal to the IT_PCS sum of
        /// 'JIO-D'/'P2' masters. FaintOut and FaintIn get the matching IT_MRP sums. The window runs
        /// from Company.FromDate to toDate, both ends included by BETWEEN. A ref value is left as
        /// the caller passed it when its sum is NULL.
        /// </summary>
        public double Get_OpenngStock_DupttaProcess(DateTime toDate, long workerId, ref double Closingbal, ref double FaintOut, ref double FaintIn, long DuptaId)
        {
            double Openingbal = 0;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string selectsqlq;
                selectsqlq = "";

                selectsqlq = " SELECT SUM(IT_PCS)Opening ,Sum(IT_MRP) FAINT FROM jobwork_transaction  ";
                selectsqlq += " WHERE  IT_ID IN (SELECT IM_id from jobwork_master JM where JM.im_prefix = 'JO-D'  "
                           + " AND JM.IM_Suffix = 'P2'   and  JM.IM_CustId = @workerId  ";

                // A DuptaId of zero or less drops the party filter, so every party for the worker
                // is summed; @duptaId is still added below but then goes unused.
                if (DuptaId > 0)
                {
                    selectsqlq += " and  JM.IM_SPartyId = @duptaId ";

                }


                selectsqlq += " and JM.IM_Date Between (@fromDate) and (@toDate)  ) ";

                MySqlCommand cmddo;
                cmddo = new MySqlCommand(selectsqlq, cn);
                cmddo.Parameters.AddWithValue("@workerId", workerId);
                cmddo.Parameters.AddWithValue("@duptaId", DuptaId);
                // Dates are sent as yyyy-MM-dd strings, so any time of day on toDate is ignored.
                cmddo.Parameters.AddWithValue("@fromDate", Company.FromDate.ToString("yyyy-MM-dd"));
                cmddo.Parameters.AddWithValue("@toDate", toDate.ToString("yyyy-MM-dd"));

                MySqlDataReader odrdo;
                odrdo = cmddo.ExecuteReader();
                // SUM without GROUP BY yields exactly one row, so this loop body runs once.
                while (odrdo.Read())
                {
                    // SUM over no matching rows gives NULL, which reads as DBNull and prints as an
                    // empty string, so this test keeps Openingbal at 0 in that case.
                    if (odrdo["Opening"] != null && odrdo["Opening"].ToString() != "")
                    {
                        Openingbal = Convert.ToDouble(odrdo["Opening"].ToString());
                    }

                    if (odrdo["FAINT"] != null && odrdo["FAINT"].ToString() != "")
                    {
                        FaintOut = Convert.ToDouble(odrdo["FAINT"].ToString());
                    }


                }
                odrdo.Close();

                // The first reader is closed above before connection 1 is taken for the second
                // query, and cn now refers to the new connection.
                cn = objCmp.ConnectForReader(1);
                string selectsql;
                selectsql = "";

                // Same filter shape as the first query; only the master prefix differs, so both
                // sums cover the same worker, party and dates.
                selectsql = " SELECT SUM(IT_PCS)Closing,Sum(IT_MRP) FAINT  FROM jobwork_transaction  ";
                selectsql += " WHERE  IT_ID IN (SELECT IM_id from jobwork_master JM where JM.im_prefix = 'JIO-D'  "
                           + " AND JM.IM_Suffix = 'P2'   and  JM.IM_CustId = @workerId  ";

                if (DuptaId > 0)
                {
                    selectsql += " and  JM.IM_SPartyId = @duptaId ";

                }


                selectsql += " and JM.IM_Date Between (@fromDate) and (@toDate)  ) ";

                MySqlCommand cmd;
                cmd = new MySqlCommand(selectsql, cn);
                cmd.Parameters.AddWithValue("@workerId", workerId);
                cmd.Parameters.AddWithValue("@duptaId", DuptaId);
                cmd.Parameters.AddWithValue("@fromDate", Company.FromDate.ToString("yyyy-MM-dd"));
                cmd.Parameters.AddWithValue("@toDate", toDate.ToString("yyyy-MM-dd"));

                MySqlDataReader odr;
                odr = cmd.ExecuteReader();
                while (odr.Read())
                {
                    if (odr["Closing"] != null && odr["Closing"].ToString() != "")
                    {
                        Closingbal = Convert.ToDouble(odr["Closing"].ToString());
                    }

                    if (odr["FAINT"] != null && odr["FAINT"].ToString() != "")
                    {
                        FaintIn = Convert.ToDouble(odr["FAINT"].ToString());
                    }

                }

                // The opening sum is the return value, while the closing and IT_MRP sums reach the
                // caller only through the ref parameters.
                return Openingbal;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failure in the second query still returns 0, but FaintOut may already hold the
                // first query's value.
                return 0;
            }
            finally
            {

            }

        }

        /// <summary>
        /// Returns the IT_Mtrs sum of 'DP' masters and sets Closingbal to the IT_Mtrs sum of 'DO'
        /// masters, with no suffix filter. FaintOut and FaintIn are never assigned here.
        /// </summary>
        public double Get_OpenngStock_DupttaProcess_BELSAREX(DateTime toDate, long workerId, ref double Closingbal, ref double FaintOut, ref double FaintIn, long DuptaId)
        {
            double Openingbal = 0;
            try
            {
                DateTime StartDate = System.DateTime.Now;
                string strYr = objCmp.CurrentYear;
                // Only the first four characters of CurrentYear are used, so a value starting
                // "2023" yields "01-04-2023"; a string shorter than four characters throws and the
                // method returns 0.
                strYr = strYr.Substring(0, 4);
                string str_Date = "01-04-" + strYr;
                // Convert.ToDateTime parses this text under the current culture's date rules.
                StartDate = System.Convert.ToDateTime(str_Date);

                cn = objCmp.ConnectForReader(0);
                string selectsqlq;
                selectsqlq = "";

                selectsqlq = " SELECT SUM(IT_Mtrs)Opening FROM jobwork_transaction  ";
                selectsqlq += " WHERE  IT_ID IN (SELECT IM_id from jobwork_master JM where JM.im_prefix = 'DP'  "
                           + "  and  JM.IM_CustId = @workerId  ";


                // As in the first method, a DuptaId of zero or less sums every party for the
                // worker.
                if (DuptaId > 0)
                {
                    selectsqlq += " and  JM.IM_SPartyId = @duptaId ";

                }


                selectsqlq += " and JM.IM_Date Between (@fromDate) and (@toDate)  ) ";

                MySqlCommand cmddo;
                cmddo = new MySqlCommand(selectsqlq, cn);
                cmddo.Parameters.AddWithValue("@workerId", workerId);
                cmddo.Parameters.AddWithValue("@duptaId", DuptaId);
                // This window starts at the 1 April date built above, not at Company.FromDate as
                // the first method does.
                cmddo.Parameters.AddWithValue("@fromDate", StartDate.ToString("yyyy-MM-dd"));
                cmddo.Parameters.AddWithValue("@toDate", toDate.ToString("yyyy-MM-dd"));

                MySqlDataReader odrdo;
                odrdo = cmddo.ExecuteReader();
                while (odrdo.Read())
                {
                    if (odrdo["Opening"] != null && odrdo["Opening"].ToString() != "")
                    {
                        Openingbal = Convert.ToDouble(odrdo["Opening"].ToString());
                    }


                }
                odrdo.Close();

                cn = objCmp.ConnectForReader(1);
                string selectsql;
                selectsql = "";

                // Closingbal stays at the caller's value when no 'DO' rows match, since the NULL
                // sum is skipped below.
                selectsql = " SELECT SUM(IT_Mtrs)Closing FROM jobwork_transaction  ";
                selectsql += " WHERE  IT_ID IN (SELECT IM_id from jobwork_master JM where JM.im_prefix = 'DO'  "
                            + "   and  JM.IM_CustId = @workerId  ";

                if (DuptaId > 0)
                {
                    selectsql += " and  JM.IM_SPartyId = @duptaId ";

                }


                selectsql += " and JM.IM_Date Between (@fromDate) and (@toDate)  ) ";

                MySqlCommand cmd;
                cmd = new MySqlCommand(selectsql, cn);
                cmd.Parameters.AddWithValue("@workerId", workerId);
                cmd.Parameters.AddWithValue("@duptaId", DuptaId);
                cmd.Parameters.AddWithValue("@fromDate", StartDate.ToString("yyyy-MM-dd"));
                cmd.Parameters.AddWithValue("@toDate", toDate.ToString("yyyy-MM-dd"));

                MySqlDataReader odr;
                odr = cmd.ExecuteReader();
                while (odr.Read())
                {

                    if (odr["Closing"] != null && odr["Closing"].ToString() != "")
                    {
                        Closingbal = Convert.ToDouble(odr["Closing"].ToString());
                    }
                }
                odr.Close();

                // Only the 'DP' sum is returned; the 'DO' sum reaches the caller only through
                // Closingbal.
                return Openingbal;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
            finally
            {

            }

        }

        /// <summary>
        /// Passes each list element to ObjAmiDL.Save in list order, one call per row; the status
        /// each call returns is not checked.
        /// </summary>
        public void Save_DuptaListRpt_RptInvoice(List<rpt_invoice> lstDuptaList)
        {

            try
            {
                var ObjAmi = new AmiData();

                for (int i = 0; i < lstDuptaList.Count; i++)
                {
                    long savestatus = 0;

                    ObjAmi = lstDuptaList[i];
                    // Every row is flagged "New" before saving, whatever flag it carried.
                    ObjAmi.SaveFlag = "New";

                    savestatus = ObjAmiDL.Save(ObjAmi);

                }
            }
            catch (Exception ex)
            {
                // The try encloses the whole loop, so one failed save stops the rest; rows saved
                // before it remain, and the caller is not told.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
            finally
            {
            }
        }



    }
}
