/*
 * Reads and writes month detail rows (per month and year: total days, Sundays, other holidays,
 * total holidays, working days) and reads the month and year master lists. Reads go through a
 * MySQL connection that each method gets from the Company object and stores in a shared field.
 * Inserts and updates are built as AmiData objects and handed to an AmiDataDL writer made in the
 * constructor. New rows get a key built from the year and a two-digit month, so Save and
 * SaveFromGrid both need a numeric yearName on each new row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Attendence.Defination;
namespace ABM6_Attendence.DataLayer
{
    /// <summary>
    /// Data access for month detail rows in monthdetail_master, plus the month and year lists used
    /// to fill combo boxes. Every method catches its own exceptions, shows and logs the message,
    /// and returns null, 0 or false, so callers must check for those values instead of expecting an
    /// exception. The duplicate check instead returns 1 on failure, so the month is treated as
    /// already entered.
    /// </summary>
    public class monthdetailDL
    {
        /// <summary>
        /// Company that hands out the connections used by every query here; it is also passed to
        /// the AmiDataDL writer.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Overwritten by each method with a fresh ConnectForReader(0) result, so it only holds the
        /// connection from the most recent call.
        /// </summary>
        MySqlConnection cn;
        ABM6_Global oGlobal;
        /// <summary>
        /// Writer that does the actual INSERT or UPDATE for Save and SaveFromGrid, driven by the
        /// SaveFlag, TableName and WhereCondition set on the object passed in.
        /// </summary>
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Built in each catch block as "Err ~ class ~ method() : message Source : source", then
        /// shown in a message box and written to the exception log.
        /// </summary>
        string LogMessage = "";

        public monthdetailDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        /// <summary>
        /// Returns one entry per month_master row with its id, name and fixed total days, in
        /// whatever order the database returns them.
        /// </summary>
        public List<monthnew> ReadAllForMonthcombo()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str;
                List<monthnew> obj = new List<monthnew>();
                str = "select * from month_master";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader dr;
                for (dr = cmd.ExecuteReader();dr.Read(); )
                {
                    monthnew obj1 = new monthnew();
                    // Values go through ToString before conversion, so a NULL column becomes an
                    // empty string and makes Convert.ToInt32 throw, which sends the method to the
                    // catch block.
                    obj1.id__mn_id = Convert.ToInt32(dr["mn_id"].ToString());
                    obj1.name__mn_month = dr["mn_month"].ToString();
                    obj1.tataldays__mn_totaldays = Convert.ToInt32(dr["mn_totaldays"].ToString());
                    obj.Add(obj1);
                }
                dr.Close();
                return obj;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns one entry per Year_master row with its id and numeric year.
        /// </summary>
        public List<year> ReadAllForYearcombo()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str;
                List<year> obj = new List<year>();
                str = "select * from Year_master";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader dr;
                for (dr = cmd.ExecuteReader();dr.Read(); )
                {
                    year obj1 = new year();
                    obj1.YRID__yr_id = Convert.ToInt32(dr["yr_id"].ToString());
                    obj1.YEAR__yr_year = Convert.ToInt32(dr["yr_year"].ToString());
                    obj.Add(obj1);
                }
                dr.Close();
                return obj;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Computes the next md_id as the current maximum plus one, or 1 when the table is empty.
        /// MAX without GROUP BY always yields one row, so the incoming md_id is overwritten on
        /// success and works only as a placeholder. Example: highest md_id 202403 gives 202404.
        /// </summary>
        public long GetId(long md_id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str = "select max(md_id)  from monthdetail_master";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader dr;
                for (dr = cmd.ExecuteReader();dr.Read(); )
                {
                    // MAX over an empty table returns NULL, which the reader exposes as DBNull.
                    if (dr.GetValue(0) is System.DBNull)
                        md_id = 1;
                    else
                    {
                        md_id = int.Parse(dr.GetValue(0).ToString());
                        md_id++;
                    }
                }
                dr.Close();
                return md_id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Loads one month detail by md_id, adding the month name and year from the joined masters.
        /// When no row matches, including when the month or year master row is missing because of
        /// the inner join, the result is an empty monthdetail with default fields, not null.
        /// </summary>
        public monthdetail Read(long Editid)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                monthdetail obj = new monthdetail();
                string str = "select mm.*,mn.mn_month month1,ym.yr_year year1  from monthdetail_master mm,month_master mn,year_master ym  where mm.md_mn_id = mn.mn_id and mm.md_yr_id = ym.yr_id  and mm.md_id= @Editid ";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                cmd.Parameters.AddWithValue("@Editid", Editid);
                MySqlDataReader dr;
                for (dr = cmd.ExecuteReader();dr.Read(); )
                {
                    obj.ID__md_id = int.Parse(dr["md_id"].ToString());
                    obj.MNID__md_mn_id = int.Parse(dr["md_mn_id"].ToString());
                    obj.YEARID__md_yr_id = int.Parse(dr["md_yr_id"].ToString());
                    obj.TOTALDAYS__md_totaldays = int.Parse(dr["md_totaldays"].ToString());
                    obj.SUNDAYS__md_sundays = int.Parse(dr["md_sundays"].ToString());
                    obj.OTHERHOLIDAYS__md_otherholidays = int.Parse(dr["md_otherholidays"].ToString());
                    obj.TOTALHOLIDAYS__md_totalholidays = int.Parse(dr["md_totalholidays"].ToString());
                    obj.WORKINGDAYS__md_workingdays = int.Parse(dr["md_workingdays"].ToString());
                    obj.MonthName = dr["month1"].ToString();
                    obj.yearName = dr["year1"].ToString();
                }
                dr.Close();
                return obj;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns how many other rows already use this month and year, leaving out the row whose
        /// md_id equals Id so a record being edited does not count itself. Example: editing 202403
        /// with no other March 2024 row gives 0. A non-zero result, including the 1 returned on
        /// error, means the month is taken.
        /// </summary>
        public int duplicate(long monid, int yearid, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int result = 0;
                string _recDupli = " select count(*) as month from monthdetail_master where md_mn_id =@monid and md_yr_id =@yearid and md_id !=@Id ";
                MySqlCommand cmd = new MySqlCommand(_recDupli, cn);
                cmd.Parameters.AddWithValue("@monid", monid);
                cmd.Parameters.AddWithValue("@yearid", yearid);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr;
                for (dr = cmd.ExecuteReader();dr.Read(); )
                {
                    result = int.Parse(dr["month"].ToString());
                }
                dr.Close();
                return result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 1;
            }
        }
        /// <summary>
        /// True when at least one attendencedetail_master row points at this id through at_mnid.
        /// False on no match and also on error, so an error reads the same as no attendance rows.
        /// </summary>
        public bool Is_Validation(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                bool result = false;
                Int32 cnt = 0;
                string strSQL = " select count(*) from attendencedetail_master where at_mnid =@Id ";
                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                // COUNT(*) always returns one row, so ExecuteScalar yields a number even when
                // nothing matches.
                cnt = Convert.ToInt32(cmd.ExecuteScalar());
                if (cnt > 0)
                {
                    result = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        /// <summary>
        /// Deletes by md_id and returns 1 whenever the statement runs without an exception. The
        /// affected row count is not checked, so a missing id still shows the success message and
        /// returns 1.
        /// </summary>
        public int delete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string _str1 = " delete  from monthdetail_master where md_id= @Id";
                MySqlCommand cmd1 = new MySqlCommand(_str1, cn);
                cmd1.Parameters.AddWithValue("@Id", Id);
                cmd1.ExecuteNonQuery();
                MessageBox.Show("Delete Successfully");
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
        /// <summary>
        /// SaveFlag "New" inserts and any other value updates. The return is 1 after the writer
        /// call completes, whatever row count the writer reports.
        /// </summary>
        public int Save(monthdetail objmon, string SaveFlag)
        {
            try
            {
                AmiData objData = new AmiData();
                if (SaveFlag == "New")
                {
                    string myda;
                    string yeardet;
                    // The key comes from the year text followed by the two-digit month id.
                    // Example: yearName "2024" with month id 3 gives "2024"+"03" = 202403, and
                    // month id 11 gives 202411. A yearName that is empty or not numeric makes
                    // Convert.ToInt32 throw, so Save returns 0.
                    myda = objmon.yearName;
                    yeardet = objmon.MNID__md_mn_id.ToString();
                    // Padding keeps single-digit months at two characters, so the key stays
                    // year*100+month and March 2024 (202403) does not collapse to 20243.
                    if (yeardet.Length == 1)
                    {
                        yeardet = "0" + yeardet;
                    }
                    objmon.ID__md_id = Convert.ToInt32(myda + yeardet);
                    // The monthdetail itself is passed on as the AmiData, so the flag and table
                    // name set next are set on the caller's object too.
                    objData = objmon;
                    objData.SaveFlag = "New";
                    objData.TableName = "monthdetail_master";
                    int noOfRows = ObjAmiDL.Save(objData);
                }
                else
                {
                    objData = objmon;
                    objData.SaveFlag = "Edit";
                    // Updates match on the existing md_id. The condition is built as text from the
                    // integer id.
                    objData.WhereCondition = "md_id =" + objmon.ID__md_id;
                    objData.TableName = "monthdetail_master";
                    int noOfRows = ObjAmiDL.Save(objData);
                }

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

        /// <summary>
        /// Lists every month_master row joined to its detail rows. With yrid &gt; 0 the year filter
        /// joins the ON clause, so months with no detail for that year still appear, with their
        /// detail fields left at defaults. With yrid &lt;= 0 every year's details join, so a month
        /// can appear once per year it has, plus once with no detail if it has none.
        /// </summary>
        public List<monthdetail> ReadAllMonthDetail(long yrid)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str;
                List<monthdetail> obj = new List<monthdetail>();
                str = " select mn.*,md.* from   month_master mn left join monthdetail_master md on Mn_Id = md.md_mn_id ";
                if(yrid > 0 )
                {
                    // Appended before ORDER BY, so this "and" extends the LEFT JOIN condition
                    // instead of filtering the result, which keeps unmatched months in the list.
                    str = str + " and md.md_yr_id =@yrid ";
                }
                str = str + "   order by  mn.mn_id";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                if (yrid > 0)
                {
                    cmd.Parameters.AddWithValue("@yrid", yrid);
                }
                MySqlDataReader dr;
                for (dr = cmd.ExecuteReader();dr.Read(); )
                {
                    monthdetail obj1 = new monthdetail();
                    // For months with no matching detail the reader gives DBNull, whose ToString
                    // is empty, so the empty-string test skips parsing and md_id stays at its
                    // default. The null test never fires for DBNull.
                    if (dr["md_id"] != null && dr["md_id"].ToString() != "")
                    {
                        obj1.ID__md_id = int.Parse(dr["md_id"].ToString());
                    }
                    obj1.MNID__md_mn_id = int.Parse(dr["mn_id"].ToString());
                    obj1.MonthName = dr["mn_month"].ToString();
                    // Total days come from month_master, not from the saved detail, so the grid
                    // always shows the month's standard length. Year id and yearName are not
                    // filled here.
                    obj1.TOTALDAYS__md_totaldays = int.Parse(dr["mn_totaldays"].ToString());
                    if (dr["md_sundays"] != null && dr["md_sundays"].ToString() != "")
                    {
                        obj1.SUNDAYS__md_sundays = int.Parse(dr["md_sundays"].ToString());
                    }
                    if (dr["md_otherholidays"] != null && dr["md_otherholidays"].ToString() != "")
                    {
                        obj1.OTHERHOLIDAYS__md_otherholidays = int.Parse(dr["md_otherholidays"].ToString());
                    }
                    if (dr["md_totalholidays"] != null && dr["md_totalholidays"].ToString() != "")
                    {
                        obj1.TOTALHOLIDAYS__md_totalholidays = int.Parse(dr["md_totalholidays"].ToString());
                    }
                    if (dr["md_workingdays"] != null && dr["md_workingdays"].ToString() != "")
                    {
                        obj1.WORKINGDAYS__md_workingdays = int.Parse(dr["md_workingdays"].ToString());
                    }
                    obj.Add(obj1);
                }
                dr.Close();
                return obj;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Loads the detail for one month and year. With no match it returns an empty monthdetail
        /// with default fields, not null. If several rows matched, the last row read would
        /// overwrite the earlier ones.
        /// </summary>
        public monthdetail ReadMonthDetail(long monid, int yrid)   
        {
            try
            {
                monthdetail obj = new monthdetail();
                cn = objCmp.ConnectForReader(0);
                string str = "select * from monthdetail_master where md_mn_id =@monid and md_yr_id =@yrid";
                str = str + "  order by md_yr_id , md_mn_id";
                MySqlCommand cmd = new MySqlCommand(str, cn);    
                cmd.Parameters.AddWithValue("@monid", monid);
                cmd.Parameters.AddWithValue("@yrid", yrid);
                MySqlDataReader dr;
                for (dr = cmd.ExecuteReader();dr.Read(); )
                {
                    obj.ID__md_id = int.Parse(dr["md_id"].ToString());
                    obj.MNID__md_mn_id = int.Parse(dr["md_mn_id"].ToString());
                    obj.YEARID__md_yr_id = int.Parse(dr["md_yr_id"].ToString());
                    obj.TOTALDAYS__md_totaldays = int.Parse(dr["md_totaldays"].ToString());
                    obj.SUNDAYS__md_sundays = int.Parse(dr["md_sundays"].ToString());
                    obj.OTHERHOLIDAYS__md_otherholidays = int.Parse(dr["md_otherholidays"].ToString());
                    obj.TOTALHOLIDAYS__md_totalholidays = int.Parse(dr["md_totalholidays"].ToString());
                    obj.WORKINGDAYS__md_workingdays = int.Parse(dr["md_workingdays"].ToString());
                }
                dr.Close();
                return obj;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Saves grid rows one at a time: rows with md_id &gt; 0 are updated by that id, and the
        /// others are inserted under a year+month key built as in Save. The return is only the
        /// count from the last writer call, and 0 for an empty list.
        /// </summary>
        public int SaveFromGrid(List<monthdetail> lstDetail)
        {
            try
            {
                AmiData objData = new AmiData();
                int noOf = 0;

                for (int i = 0; i < lstDetail.Count; i++)
                {
                    // A positive id marks a row that already exists in the table. Rows left at the
                    // default 0 by ReadAllMonthDetail are treated as new.
                    if (lstDetail[i].ID__md_id > 0)
                    {
                        objData.SaveFlag = "Edit";
                        objData = lstDetail[i];
                        objData.SaveFlag = "Edit";
                        objData.WhereCondition = "md_id =" + lstDetail[i].ID__md_id;
                        noOf = ObjAmiDL.Save(objData);
                    }
                    else
                    {
                        string yeardet;
                        yeardet = lstDetail[i].MNID__md_mn_id.ToString();
                        if (yeardet.Length == 1)
                        {
                            yeardet = "0" + yeardet;
                        }
                        // Writes the new key back onto the list item, so the caller's list holds
                        // the ids after saving. yearName must be numeric here, because
                        // ReadAllMonthDetail does not set it. Example: "2024" and month 7 give
                        // 202407.
                        lstDetail[i].ID__md_id = int.Parse(lstDetail[i].yearName + yeardet.ToString());
                        objData.SaveFlag = "New";
                        objData = lstDetail[i];
                        objData.SaveFlag = "New";
                        // An exception on any row stops the loop and returns 0, and rows saved
                        // before it stay saved.
                        noOf = ObjAmiDL.Save(objData);

                    }
                }

                return noOf;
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
