/*
 * Stores and queries city-to-city distance rows in the distance_master table. Save gives a new row
 * the next free D_Id from GetId and then passes it to an AmiDataDL; rows not flagged "New" go to
 * that saver unchanged. ReadAll fills a DataTable filtered by id and by from and to city, while
 * ReadAll_KM returns one D_KM value for a city pair, skipping one id. Each method opens its reader
 * connection into the shared cn field and handles its own exceptions by showing, logging and
 * returning 0.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Reflection;

namespace ABM6_Item
{
    public class DistanceMasterDL
    {
        Company objCmp;
        MySqlConnection cn;
        AmiDataDL ObjAmiDL;
        ABM6_Global oGlobal;
        private string LogMessage = "";

        public DistanceMasterDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        /// <summary>
        /// Returns the count from AmiDataDL.Save, or 0 when no id could be assigned or an exception
        /// was caught.
        /// </summary>
        public Int32 Save(DistanceMaster ObjUnit)
        {
            try
            {
                AmiData objAmiData = new AmiData();
                Int32 rec = 0;

                if (ObjUnit.SaveFlag == "New")
                {
                    ObjUnit.Id__D_Id = GetId();
                    // GetId returns 0 only after a caught error, because ids it computes start at
                    // 1. The row is then not saved.
                    if (ObjUnit.Id__D_Id == 0)
                    {
                        return 0;
                    }
                    objAmiData = ObjUnit;
                    rec = ObjAmiDL.Save(objAmiData);
                }
                else
                {
                    objAmiData = ObjUnit;
                    rec = ObjAmiDL.Save(objAmiData);
                }
                return rec;

            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Computes the next id as MAX(D_Id) + 1: a maximum of 7 gives 8. An empty table makes MAX
        /// return a single NULL row, which gives 1.
        /// </summary>
        public long GetId()
        {

            MySqlDataReader drd = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                int Id;
                MySqlCommand cm = new MySqlCommand("select max(D_Id) from distance_master", cn);
                drd = cm.ExecuteReader();
                if (drd.HasRows)
                {
                    drd.Read();
                    if ((drd.GetValue(0) is DBNull))
                    {
                        Id = 1;
                    }
                    else
                    {
                        Id = int.Parse(drd.GetValue(0).ToString());
                        Id++;
                    }
                }


                else
                {
                    Id = 1;
                }
                drd.Close();
                return Id;
            }
            catch (Exception exc)
            {
                if (drd != null) drd.Close();

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }


        /// <summary>
        /// Returns 0 whether the delete ran or failed.
        /// </summary>
        public Int32 Delete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cm = new MySqlCommand("delete from distance_master where d_Id='" + Id + "'", cn);
                cm.ExecuteNonQuery();
                return 0;
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        public void ReadAll(ref System.Data.DataTable dt, long id, string FromCity, string ToCity)
        {
            try
            {
                dt = new System.Data.DataTable();
                cn = objCmp.ConnectForReader(0);
                String Criteria = "";
                Criteria = "select * from distance_master where d_id > 0";
                if (id > 0)
                {
                    Criteria = Criteria + " and d_id = " + id;
                }
                // FromCity is read through Length, so a null FromCity throws and ends in the
                // catch. ToCity is tested with IsNullOrEmpty, so it may be null.
                if (FromCity.Length > 0)
                {

                    Criteria = Criteria + " and D_FromCity  = @FromCity";
                }
                if (!string.IsNullOrEmpty(ToCity))
                {

                    Criteria = Criteria + " and D_ToCity  = @ToCity";
                }


                MySqlDataAdapter da = new MySqlDataAdapter(Criteria, cn);
                // Both parameters are added even when the SQL has no placeholder for one of them.
                da.SelectCommand.Parameters.AddWithValue("@FromCity", FromCity);
                da.SelectCommand.Parameters.AddWithValue("@ToCity", ToCity);
                da.Fill(dt);


            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Matches the city pair among rows whose d_id differs from Id. It returns the D_KM of the
        /// last row read, or 0 when nothing matches, and also 0 after an error.
        /// </summary>
        public double ReadAll_KM(long Id, string FromCity, string ToCity)
        {
            try
            {
                double dist = 0;

                cn = objCmp.ConnectForReader(0);
                String Criteria = "";
                Criteria = "select * from distance_master where  d_id != " + Id;

                if (FromCity.Length > 0)
                {

                    Criteria = Criteria + " and D_FromCity  = @FromCity";
                }
                if (!string.IsNullOrEmpty(ToCity))
                {

                    Criteria = Criteria + " and D_ToCity  = @ToCity";
                }


                MySqlCommand cm = new MySqlCommand(Criteria, cn);
                cm.Parameters.AddWithValue("@FromCity", FromCity);
                cm.Parameters.AddWithValue("@ToCity", ToCity);
                MySqlDataReader drd = cm.ExecuteReader();
                while (drd.Read())
                {

                    dist = double.Parse(drd["D_KM"].ToString());
                    
                }
                drd.Close();
                return dist;

            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }



    }// Class
}// Namespace
