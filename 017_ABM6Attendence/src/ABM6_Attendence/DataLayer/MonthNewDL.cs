/*
 * Stores, finds and checks month records in month_master. getid gives the next id as the highest
 * mn_id plus one. save passes a monthnew to AmiDataDL as either a new row or an edit. duplicate,
 * readall and read query the table and turn rows into monthnew objects; delete removes a row;
 * Is_Validation reports whether monthdetail_master or attendencedetail_master rows still point at
 * a month. Each query method gets a connection from objCmp and keeps it in the shared cn field,
 * which holds only the latest one. On an exception, every data method shows a message box, writes
 * the same text to the exception log and returns a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;


namespace ABM6_Attendence.DataLayer
{
    public class MonthNewDL
    {
        /// <summary>
        /// Gives every query its connection through ConnectForReader(0).
        /// </summary>
        Company objCmp;
        MySqlConnection cn;
        /// <summary>
        /// Holds the objLog that every catch block writes to.
        /// </summary>
        ABM6_Global oGlobal;
        /// <summary>
        /// Built in the constructor from the same company and global objects; in this class only
        /// save uses it.
        /// </summary>
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// save passes this to getid, but getid's parameter has the same name and hides the field,
        /// so getid never writes back to it.
        /// </summary>
        public int eid = 0;



        public MonthNewDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        /// <summary>
        /// Shared by all methods and overwritten by whichever catch block runs last.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// An empty table makes max return NULL, which gives 1; otherwise the result is max plus
        /// one, so a highest mn_id of 7 returns 8. The passed value comes back unchanged only if
        /// the reader yields no row. Returns 0 on error.
        /// </summary>
        public long getid(long eid)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sq = " select max(mn_id) from month_master";
                MySqlCommand cmd = new MySqlCommand(sq, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    if (dr.GetValue(0) is System.DBNull)
                    {
                        eid = 1;
                    }
                    else
                    {
                        // The value is read as text and parsed into an int, then widened into the
                        // long parameter.
                        eid = int.Parse(dr.GetValue(0).ToString());
                        eid++;
                    }
                }
                dr.Close();
                return eid;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return 0;

            }

        }

        /// <summary>
        /// A flag of exactly "New" inserts; any other value, null included, is handled as an edit
        /// of the row with the object's id.
        /// </summary>
        public int save(Defination.monthnew objmonthdetail1, string flag)
        {
            try
            {
                AmiData am = new AmiData();
                if (flag == "New")
                {
                    // Convert.ToInt16 throws OverflowException for ids above 32767; the catch then
                    // returns 0 and nothing is saved.
                    objmonthdetail1.id__mn_id = Convert.ToInt16(getid(eid));
                    // am points to the caller's object itself, so SaveFlag, TableName and
                    // WhereCondition stay set on that object after save returns.
                    am = objmonthdetail1;
                    am.SaveFlag = "New";
                    am.TableName = "month_master";
                    ObjAmiDL.Save(am);
                }
                else
                {
                    am = objmonthdetail1;
                    am.SaveFlag = "Edit";
                    am.TableName = "month_master";
                    // Limits the edit to one row; an id of 5 gives "mn_id = 5".
                    am.WhereCondition = "mn_id = " + objmonthdetail1.id__mn_id;
                    ObjAmiDL.Save(am);
                }
                // 1 means only that no exception was thrown, not that a row changed.
                return 1;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return 0;
            }
        }

        /// <summary>
        /// Counts other months with the same name, leaving out the row with this id so an edited
        /// month does not match itself. Pass 0 or an unused id for a new month. Returns 1 on error,
        /// so the name is treated as already taken.
        /// </summary>
        public int duplicate(String name, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int ct = 0;
                string sq = "select count(*) as month from month_master where mn_month = @name and mn_id!=@id ";
                MySqlCommand cmd = new MySqlCommand(sq, cn);
                cmd.Parameters.AddWithValue("@name", name);
                cmd.Parameters.AddWithValue("@id", Id);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // count(*) always returns one row, so this runs once and ct becomes that
                    // count.
                    ct = int.Parse(dr["month"].ToString());
                }
                dr.Close();
                return ct;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return 1;
            }

        }

        /// <summary>
        /// Reads every row ordered by mn_id. An empty table gives an empty list, but an error gives
        /// null, so callers must check for both.
        /// </summary>
        public List<Defination.monthnew> readall()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                var l = new List<Defination.monthnew>();
                string sq = "select * from  month_master order by mn_id";
                MySqlCommand cmd = new MySqlCommand(sq, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Defination.monthnew m = new Defination.monthnew();
                    // A SQL NULL comes back as DBNull, whose ToString is empty, so the parse is
                    // skipped and the property stays 0.
                    if (dr["mn_id"] != null && dr["mn_id"].ToString() != "")
                        m.id__mn_id = int.Parse(dr["mn_id"].ToString());
                    m.name__mn_month = dr["mn_month"].ToString();
                    if (dr["mn_totaldays"] != null && dr["mn_totaldays"].ToString() != "")
                        m.tataldays__mn_totaldays = int.Parse(dr["mn_totaldays"].ToString());
                    l.Add(m);
                }
                dr.Close();
                return l;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return null;
            }

        }

        /// <summary>
        /// Returns 1 even when no row has the id, because the affected-row count from
        /// ExecuteNonQuery is ignored.
        /// </summary>
        public int delete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string query = " delete  from month_master where mn_id= @id";
                MySqlCommand cmd1 = new MySqlCommand(query, cn);
                cmd1.Parameters.AddWithValue("@id", Id);
                cmd1.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return 0;
            }

        }

        /// <summary>
        /// Returns true if monthdetail_master or attendencedetail_master has any row for this month
        /// id. Both counts always run; for example, 0 detail rows and 3 attendance rows give true.
        /// An error returns false.
        /// </summary>
        public bool Is_Validation(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                bool flag = false;
                int count = 0;
                string query = " select count(*) ctr from monthdetail_master md where md.md_mn_id = @id ";
                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@id", Id);
                // count(*) comes back from ExecuteScalar as a boxed number, which Convert.ToInt32
                // unboxes.
                count = Convert.ToInt32(cmd.ExecuteScalar());
                if (count > 0)
                    flag = true;
                query = " select count(*) ctr from attendencedetail_master md where md.at_mnid = @id ";
                cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@id", Id);
                count = Convert.ToInt32(cmd.ExecuteScalar());
                if (count > 0)
                    flag = true;
                return flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return false;
            }
        }

        /// <summary>
        /// If no row matches, this returns a fresh object with id 0, null name and 0 days. Unlike
        /// readall, it parses with no null checks, so a NULL mn_totaldays makes int.Parse throw and
        /// the method returns null.
        /// </summary>
        public Defination.monthnew read(long Id)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                Defination.monthnew m = new Defination.monthnew();
                string sq = "select * from month_master where  mn_id= @id";
                MySqlCommand cmd = new MySqlCommand(sq, cn);
                cmd.Parameters.AddWithValue("@id", Id);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    m.id__mn_id = int.Parse(dr["mn_id"].ToString());
                    m.name__mn_month = dr["mn_month"].ToString();
                    m.tataldays__mn_totaldays = int.Parse(dr["mn_totaldays"].ToString());
                }
                dr.Close();
                return m;
            }
            catch (Exception ex)
            {
                // The Close call inside try is skipped when parsing throws, so the reader is
                // closed here.
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return null;
            }
        }



    }
}
