/*
 * Reads and writes monthly attendance and salary records in a MySQL database, and fills the month,
 * year and employee lists used for picking values. Most methods get a connection from the Company
 * object's ConnectForReader(0), build their SQL text, and read rows through a MySqlDataReader into
 * Defination objects. On error they show and log a message, then return 0 or null. Inserts and
 * updates go through an AmiDataDL built from the same Company and global object, after SAVE or
 * SaveFromGrid picks a "New" or "Edit" flag and, for new rows, a next id from GetIdAtId.
 * InsertData_InRptEmp must run before Save(List<rptEmp>), since Save reuses the connection field
 * set there and empties rpt_Emp before refilling it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data;
using MySql.Data.MySqlClient;
using ABM6_Attendence.Defination;
using LorraTor;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_Attendence.DataLayer
{
    /// <summary>
    /// Keeps no record data between calls; the only state is the connection field, which each
    /// reading method overwrites, and the text of the last logged error.
    /// </summary>
    public class attendenceDL
    {
        /// <summary>
        /// Used for every query here; the constructor also hands it to AmiDataDL, so the reads in
        /// this class and the saves through ObjAmiDL start from the same Company object.
        /// </summary>
        private Company objCmp;
        private MySqlConnection cn;
        /// <summary>
        /// Receives the AmiData records built by SAVE, Save and SaveFromGrid; this class only sets
        /// the flag, table name and where condition on each record before the call.
        /// </summary>
        private AmiDataDL ObjAmiDL;
        /// <summary>
        /// Supplies objLog, which every catch block writes the error text to after showing it in a
        /// message box.
        /// </summary>
        private ABM6_Global oGlobal;
        /// <summary>
        /// Rebuilt in each catch block before it is shown and logged, so it holds only the most
        /// recent error text.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Passed as the argument to GetIdAtId, but that method's parameter has the same name and
        /// hides this field, so the assignments there never reach it and it stays 0.
        /// </summary>
        int at_id = 0;

        /// <summary>
        /// Builds the AmiDataDL from the same two objects, so saves share this instance's company
        /// and logging set-up.
        /// </summary>
        public attendenceDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(objCmp, oGlobal);
        }
        #region Function
        /// <summary>
        /// Removes the attendance row with the given at_id and returns 1, or returns 0 after
        /// showing and logging an error. The success message appears whenever the command runs,
        /// even if no row had that id, because the affected-row count is not checked.
        /// </summary>
        public int delete(long Id)
        {
            try
            {
                // Each method asks for a connection anew and stores it in the field; the reading
                // methods and Save all use that field.
                this.cn = this.objCmp.ConnectForReader(0);
                String q = " delete  from attendencedetail_master where at_id= '" + Id + "'";
                MySqlCommand cmd = new MySqlCommand(q, this.cn);
                cmd.ExecuteNonQuery();
                MessageBox.Show("Delete Successfully");
                return 1;
            }
            catch (Exception ex)
            {
                // Every catch block in this class builds this same text. GetType() gives the
                // runtime class name and GetCurrentMethod() gives the method that caught the
                // error, so a failure here reads "Err ~ attendenceDL ~  delete()  :   " followed
                // by the exception message and source.
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }



        /// <summary>
        /// Returns every month_master row as a monthnew with its id, name and total days, in the
        /// order the database returns them. An empty table gives an empty list; null means an error
        /// was shown and logged.
        /// </summary>
        public List<Defination.monthnew> ReadAllForMonthcombo()
        {
            MySqlDataReader dr = null;
            try
            {

                this.cn = this.objCmp.ConnectForReader(0);
                String q;
                List<Defination.monthnew> lst = new List<Defination.monthnew>();
                q = "select * from month_master";
                MySqlCommand cmd = new MySqlCommand(q, this.cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    monthnew objmonth = new monthnew();
                    // A NULL column comes back as DBNull, whose ToString is an empty string, so
                    // Convert.ToInt32 throws and the catch returns null for the whole list.
                    objmonth.id__mn_id = Convert.ToInt32(dr["mn_id"].ToString());
                    objmonth.name__mn_month = dr["mn_month"].ToString();
                    objmonth.tataldays__mn_totaldays = Convert.ToInt32(dr["mn_totaldays"].ToString());
                    lst.Add(objmonth);
                }
                dr.Close();
                return lst;
            }
            catch (Exception ex)
            {
                // dr is still null if the failure happened before ExecuteReader returned;
                // otherwise the reader is closed here as well as on the normal path.
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        public List<Defination.Employee> ReadAllForEmpname()
        {
            MySqlDataReader dr = null;
            try
            {

                this.cn = this.objCmp.ConnectForReader(0);
                String q;
                List<Defination.Employee> lst = new List<Defination.Employee>();
                q = "select * from employeedetail_master";
                MySqlCommand cmd = new MySqlCommand(q, this.cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Employee objemp = new Employee();
                    objemp.Id__em_id = Convert.ToInt32(dr["em_id"].ToString());
                    objemp.Name__em_name = dr["em_name"].ToString();
                    objemp.Salary__em_salary = Convert.ToDouble(dr["em_salary"].ToString());
                    lst.Add(objemp);
                }
                dr.Close();
                return lst;
            }
            catch (Exception ex)
            {
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Loads Year_master rows with their id and calendar year. The other methods here take the
        /// id, not the calendar year, as their year argument, and ReadAllForGridview takes both.
        /// </summary>
        public List<Defination.year> ReadAllForYearcombo()
        {
            MySqlDataReader dr = null;
            try
            {

                this.cn = this.objCmp.ConnectForReader(0);
                String q;
                List<Defination.year> lst = new List<Defination.year>();
                q = "select * from Year_master";
                MySqlCommand cmd = new MySqlCommand(q, this.cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    year objyear = new year();
                    objyear.YRID__yr_id = Convert.ToInt32(dr["yr_id"].ToString());
                    objyear.YEAR__yr_year = Convert.ToInt32(dr["yr_year"].ToString());
                    lst.Add(objyear);
                }
                dr.Close();
                return lst;
            }
            catch (Exception ex)
            {
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Builds one row for each employee on the payroll for the chosen month, joined with any
        /// attendance already saved for that month and year, so a grid can show and edit them
        /// together. month and year are month_master and year_master ids used in the joins;
        /// YearName is the calendar year, used only for the hiring and leaving date bounds.
        /// </summary>
        public List<Defination.Attendence> ReadAllForGridview(int month, int year,int YearName)
        {
            MySqlDataReader dr = null;
            try
            {
                this.cn = this.objCmp.ConnectForReader(0);

                List<Defination.Attendence> lstframe = new List<Defination.Attendence>();


                String q = "";

                // The leaving-date test compares YEAR_MONTH of em_leavingdate with YearName * 100
                // + month, so March 2024 compares against 2024 * 100 + 3 = 202403. The loop below
                // reads columns by name, so the at_ columns are empty for employees with no saved
                // row.
                q = "select em.em_id,em.em_name,em.em_salary,  AD.*,mm.*,yr.*,md.* from ";
                // This keeps employees who were hired by day 31 of that month and who have not
                // left or left in or after the chosen month. For example, month 2 and YearName
                // 2024 give the bound '2024-2-31'.
                q = q + "(select * from employeedetail_master where (EXTRACT(YEAR_MONTH FROM em_leavingdate) >= " + (YearName * 100 + month) + " or em_leavingdate is null) and  em_hiringdate between ('0001-01-01') and ('" + YearName + "-" + month + "-31')) em ";
                // The month and year conditions sit in the left join's ON clause, not the WHERE,
                // so an employee with no attendance row for that month still appears, with every
                // at_ column NULL. Two saved rows for the same employee, month and year give two
                // grid rows.
                q = q + "left join attendencedetail_master ad on em.em_id = AD.at_empid and AD.at_mnid ='" + month + "' and AD.at_yrid = '" + year + "' cross join month_master mm left join monthdetail_master md on mm.mn_id = md.md_mn_id ";
                // month_master and year_master are cross joined but cut to one row each by the
                // WHERE, so each employee yields one row; if either id is missing from its table,
                // the result is empty. monthdetail is left joined on both ids, so without a
                // matching row md_workingdays is NULL.
                q = q + "and md.md_yr_id ='" + year + "' and md.md_mn_id ='" + month + "'  cross join year_master yr where mm.mn_id ='" + month + "' and yr.yr_id ='" + year + "'  order by em.em_name";
                MySqlCommand cmd = new MySqlCommand(q, this.cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Defination.Attendence obj = new Defination.Attendence();
                    // A NULL column reads as DBNull, which is not null but whose ToString is
                    // empty, so the empty-string test is what detects an unsaved value. Rows
                    // without at_id keep the Attendence default id, which SaveFromGrid's
                    // ATID__at_id > 0 test sends to insert when it is not positive.
                    if (dr["at_id"] != null && dr["at_id"].ToString() != "")
                    {
                        obj.ATID__at_id = Convert.ToInt32(dr["at_id"].ToString());
                    }
                    obj.EMPID__at_empid = Convert.ToInt32(dr["em_id"].ToString());
                    obj.MNID__at_mnid = Convert.ToInt32(dr["mn_id"].ToString());
                    obj.YRID__at_yrid = Convert.ToInt32(dr["yr_id"].ToString());
                    // Unsaved rows are seeded from the masters. Salary, gross salary and net
                    // salary fall back to em_salary, and present and net present days fall back to
                    // the month's working days. For example, a month with 26 working days and an
                    // em_salary of 15000 starts a new row at 26 days and 15000 net.
                    if (dr["at_salary"] != null && dr["at_salary"].ToString() != "")
                    {
                        obj.ATSALARY__at_salary = double.Parse(dr["at_salary"].ToString());
                    }
                    else
                    {
                        obj.ATSALARY__at_salary = double.Parse(dr["em_salary"].ToString());
                    }
                    // Working days always come from monthdetail, never from at_workingdays. With
                    // no monthdetail row the value is empty, Convert.ToInt32 throws, and the
                    // method returns null for the whole grid.
                    obj.WORKINGDAYS__at_workingdays = Convert.ToInt32(dr["md_workingdays"].ToString());
                    if (dr["at_presentdays"] != null && dr["at_presentdays"].ToString() != "")
                    {
                        obj.PRESENTDAYS__at_presentdays = Convert.ToDouble(dr["at_presentdays"].ToString());
                    }
                    else
                    {
                        obj.PRESENTDAYS__at_presentdays = Convert.ToDouble(dr["md_workingdays"].ToString());
                    }
                    // Absent days, late marks, late-mark deduction and the two additions and
                    // deductions have no fallback, so unsaved rows keep the Attendence defaults
                    // for them.
                    if (dr["at_absdays"] != null && dr["at_absdays"].ToString() != "")
                    {
                        obj.ABSDYS__at_absdays = Convert.ToDouble(dr["at_absdays"].ToString());
                    }
                    if (dr["at_leftmark"] != null && dr["at_leftmark"].ToString() != "")
                    {
                        obj.LEFTMARKS__at_leftmark = Convert.ToInt32(dr["at_leftmark"].ToString());
                    }
                    if (dr["at_lmdeduction"] != null && dr["at_lmdeduction"].ToString() != "")
                    {
                        obj.LMDEDUCTION__at_lmdeduction = double.Parse(dr["at_lmdeduction"].ToString());
                    }
                    if (dr["at_netpresentdays"] != null && dr["at_netpresentdays"].ToString() != "")
                    {
                        obj.NETPRESENTDAYS__at_netpresentdays = double.Parse(dr["at_netpresentdays"].ToString());
                    }
                    else
                    {
                        obj.NETPRESENTDAYS__at_netpresentdays = double.Parse(dr["md_workingdays"].ToString());
                    }
                    if (dr["at_growsalary"] != null && dr["at_growsalary"].ToString() != "")
                    {
                        obj.GROWSALARY__at_growsalary = double.Parse(dr["at_growsalary"].ToString());
                    }
                    else
                    {
                        obj.GROWSALARY__at_growsalary = double.Parse(dr["em_salary"].ToString());
                    }
                    if (dr["at_add1"] != null && dr["at_add1"].ToString() != "")
                    {
                        obj.ADD1__at_add1 = double.Parse(dr["at_add1"].ToString());
                    }
                    if (dr["at_add2"] != null && dr["at_add2"].ToString() != "")
                    {
                        obj.ADD2__at_add2 = double.Parse(dr["at_add2"].ToString());
                    }
                    if (dr["at_ded1"] != null && dr["at_ded1"].ToString() != "")
                    {
                        obj.DED1__at_ded1 = double.Parse(dr["at_ded1"].ToString());
                    }
                    if (dr["at_ded2"] != null && dr["at_ded2"].ToString() != "")
                    {
                        obj.DED2__at_ded2 = double.Parse(dr["at_ded2"].ToString());
                    }
                    if (dr["at_netsalary"] != null && dr["at_netsalary"].ToString() != "")
                    {
                        obj.NETSALARY__at_netsalary = double.Parse(dr["at_netsalary"].ToString());
                    }
                    else
                    {
                        obj.NETSALARY__at_netsalary = double.Parse(dr["em_salary"].ToString());
                    }
                    // Text columns are read without checks because ToString on a NULL column gives
                    // an empty string rather than throwing.
                    obj.MonthName = dr["mn_month"].ToString();
                    obj.YearName = dr["yr_year"].ToString();
                    obj.EmployeeName = dr["em_name"].ToString();
                    obj.Addname1__at_addname1 = dr["at_addname1"].ToString();
                    obj.Addname2__at_addname2 = dr["at_addname2"].ToString();
                    obj.Dedname1__at_dedname1 = dr["at_dedname1"].ToString();
                    obj.Dedname2__at_dedname2 = dr["at_dedname2"].ToString();
                    // The date passes through its string form, so both ToString and
                    // Convert.ToDateTime use the current culture's date format.
                    if (dr["at_date"] != null && dr["at_date"].ToString() != "")
                    {
                        obj.Date__at_date = Convert.ToDateTime(dr["at_date"].ToString());
                    }
                    obj.Remarks__at_remarks = dr["at_remarks"].ToString();
                    obj.SalaryDetail__at_salarydetail = dr["at_salarydetail"].ToString();
                    if (dr["at_roundoff"] != null && dr["at_roundoff"].ToString() != "")
                    {
                        obj.Roundoff__at_roundoff = Convert.ToDouble(dr["at_roundoff"].ToString());
                    }
                    lstframe.Add(obj);
                }
                dr.Close();
                return lstframe;
            }
            catch (Exception ex)
            {
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Returns the monthdetail for one month id and year id. With no match the result is a
        /// fresh monthdetail with default values, not null; with several matches the last row read
        /// wins. null comes back only after an error.
        /// </summary>
        public Defination.monthdetail read(long monid, int yearid)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0);
                Defination.monthdetail obj = new Defination.monthdetail();
                String q = "select * from monthdetail_master where  md_mn_id= '" + monid + "' and md_yr_id ='" + yearid + "' ";
                MySqlCommand cmd = new MySqlCommand(q, this.cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    obj.ID__md_id = int.Parse(dr["md_id"].ToString());
                    obj.MNID__md_mn_id = int.Parse(dr["md_mn_id"].ToString());
                    obj.YEARID__md_yr_id = int.Parse(dr["md_yr_id"].ToString());

                    obj.WORKINGDAYS__md_workingdays = int.Parse(dr["md_workingdays"].ToString());
                    obj.TOTALDAYS__md_totaldays = int.Parse(dr["md_totaldays"].ToString());
                }
                dr.Close();
                return obj;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Loads one attendance record with its employee, month and year names through inner joins.
        /// A record whose employee, month or year row is missing gives the same empty default
        /// object as an unknown id. Every numeric column is parsed without a NULL check, so any
        /// NULL there throws and the method returns null.
        /// </summary>
        public Defination.Attendence read(long Id)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0);
                Defination.Attendence obj = new Defination.Attendence();
                String q = "select AM.*,em.em_name EmpName,mm.mn_month MonthName,ym.yr_year YearName from  attendencedetail_master am, employeedetail_master em , month_master mm,year_master ym where AM.at_empid = em.em_id and AM.at_yrid = ym.yr_id and AM.at_mnid = mm.mn_id and AM.at_id='" + Id + "'";
                MySqlCommand cmd = new MySqlCommand(q, this.cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    obj.ATID__at_id = int.Parse(dr["at_id"].ToString());
                    obj.EMPID__at_empid = int.Parse(dr["at_empid"].ToString());
                    obj.MNID__at_mnid = int.Parse(dr["at_mnid"].ToString());
                    obj.YRID__at_yrid = int.Parse(dr["at_yrid"].ToString());
                    obj.ATSALARY__at_salary = double.Parse(dr["at_salary"].ToString());
                    obj.ABSDYS__at_absdays = double.Parse(dr["at_absdays"].ToString());
                    obj.PRESENTDAYS__at_presentdays = double.Parse(dr["at_presentdays"].ToString());
                    obj.LEFTMARKS__at_leftmark = int.Parse(dr["at_leftmark"].ToString());
                    obj.LMDEDUCTION__at_lmdeduction = double.Parse(dr["at_lmdeduction"].ToString());
                    obj.GROWSALARY__at_growsalary = double.Parse(dr["at_growsalary"].ToString());
                    // The additions and deductions are parsed as double, as the grid and report
                    // reads parse them.
                    obj.ADD1__at_add1 = double.Parse(dr["at_add1"].ToString());
                    obj.ADD2__at_add2 = double.Parse(dr["at_add2"].ToString());
                    obj.DED1__at_ded1 = double.Parse(dr["at_ded1"].ToString());
                    obj.DED2__at_ded2 = double.Parse(dr["at_ded2"].ToString());
                    obj.NETSALARY__at_netsalary = double.Parse(dr["at_netsalary"].ToString());
                    obj.WORKINGDAYS__at_workingdays = int.Parse(dr["at_workingdays"].ToString());
                    obj.NETPRESENTDAYS__at_netpresentdays = double.Parse(dr["at_netpresentdays"].ToString());
                    obj.MonthName = dr["monthname"].ToString();
                    obj.YearName = dr["yearname"].ToString();
                    obj.EmployeeName = dr["empname"].ToString();
                    obj.Addname1__at_addname1 = dr["at_addname1"].ToString();
                    obj.Addname2__at_addname2 = dr["at_addname2"].ToString();
                    obj.Dedname1__at_dedname1 = dr["at_dedname1"].ToString();
                    obj.Dedname2__at_dedname2 = dr["at_dedname2"].ToString();
                    if (dr["at_date"] != null && dr["at_date"].ToString() != "")
                    {
                        obj.Date__at_date = Convert.ToDateTime(dr["at_date"].ToString());
                    }
                    obj.Remarks__at_remarks = dr["at_remarks"].ToString();
                    obj.SalaryDetail__at_salarydetail = dr["at_salarydetail"].ToString();
                    obj.Roundoff__at_roundoff = Convert.ToDouble(dr["at_roundoff"].ToString());
                }
                dr.Close();
                return obj;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Gives the next attendance id: one more than the largest at_id, or 1 for an empty table,
        /// because MAX over no rows returns a single NULL. For example, a largest id of 41 gives
        /// 42. The argument's value is overwritten before it is returned, so callers' input does
        /// not matter. An error returns 0.
        /// </summary>
        public long GetIdAtId(long at_id)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0);

                String q = "select max(at_id)  from attendencedetail_master";
                MySqlCommand cmd = new MySqlCommand(q, this.cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    if (dr.GetValue(0) is DBNull)
                    {
                        at_id = 1;
                    }
                    else
                    {
                        at_id = int.Parse(dr.GetValue(0).ToString());
                        at_id++;
                    }
                }
                dr.Close();
                return at_id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Writes one attendance record through AmiDataDL. A SaveFlag of exactly "New" gives the
        /// record a fresh id from GetIdAtId and inserts it. Any other value, including null,
        /// updates the row whose at_id equals the record's current id. Returns 1 unless an
        /// exception reaches the catch, then 0.
        /// </summary>
        public int SAVE(Defination.Attendence objattenence, String SaveFlag)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0);

                // This new AmiData is replaced by objattenence in both branches, so the flag,
                // table name and condition are set on the object that ObjAmiDL.Save receives.
                AmiData AmiDRecData = new AmiData();
                if (SaveFlag == "New")
                {
                    // If GetIdAtId fails, it shows its own message and returns 0, and the insert
                    // still goes ahead with id 0.
                    objattenence.ATID__at_id = Convert.ToInt32(GetIdAtId(at_id));
                    AmiDRecData = objattenence;
                    AmiDRecData.SaveFlag = "New";
                    AmiDRecData.TableName = "attendencedetail_master";
                    ObjAmiDL.Save(AmiDRecData);
                }
                else
                {
                    AmiDRecData = objattenence;
                    AmiDRecData.SaveFlag = "Edit";
                    // For a record with id 17 this gives the condition "at_id = 17".
                    AmiDRecData.WhereCondition = "at_id = " + objattenence.ATID__at_id;
                    AmiDRecData.TableName = "attendencedetail_master";
                    ObjAmiDL.Save(AmiDRecData);
                }
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Fills rpt_Emp with one report row for each requested attendance id. id is a
        /// comma-separated list; each part is trimmed and kept only if it parses as a long, so "12,
        /// 15,x" becomes "12,15", and a null or blank input leaves the list empty.
        /// </summary>
        public void InsertData_InRptEmp(String id)
        {
            MySqlDataReader dr = null;
            try
            {
                this.cn = this.objCmp.ConnectForReader(0);
                List<String> ids = new List<String>();
                foreach (String part in (id ?? "").Split(','))
                {
                    long value;
                    if (long.TryParse(part.Trim(), out value))
                    {
                        ids.Add(value.ToString());
                    }
                }
                // The inner joins also need a monthdetail row for the record's month and year, so
                // records without one are left out. If no part parsed, the IN list is empty, which
                // MySQL rejects as a syntax error, and the error is shown and logged.
                String q = "select em.*,  AM.*,ym.yr_year yearname,mm.mn_month monthname,mm.mn_totaldays totaldays , md.* from attendencedetail_master am, employeedetail_master em , month_master mm,year_master ym ,monthdetail_master md where AM.at_empid = em.em_id and AM.at_yrid = ym.yr_id and AM.at_mnid = mm.mn_id and AM.at_mnid = md.md_mn_id and AM.at_yrid = md.md_yr_id and AM.at_id in (" + String.Join(",", ids) + ") ";

                List<rptEmp> lstrpt = new List<rptEmp>();

                MySqlCommand cmd = new MySqlCommand(q, this.cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    rptEmp objrpt = new rptEmp();

                    objrpt.Id__EM_id = int.Parse(dr["em_id"].ToString());
                    objrpt.Name__EM_empNmae = dr["em_name"].ToString();
                    // The report's present days come from net present days, not from
                    // at_presentdays.
                    objrpt.PresentDays__EM_preDays = double.Parse(dr["at_netpresentdays"].ToString());
                    objrpt.AbsDays__EM_absDays = double.Parse(dr["at_absdays"].ToString());
                    objrpt.Salary__EM_NetSalary = double.Parse(dr["at_netsalary"].ToString());
                    // The additions and deductions are parsed as int here but as double in the
                    // grid and single-record reads. A stored value with a fractional part, such as
                    // 150.5, therefore throws and stops the whole report fill.
                    objrpt.Add1__EM_add1 = int.Parse(dr["at_add1"].ToString());
                    objrpt.Add2__EM_add2 = int.Parse(dr["at_add2"].ToString());
                    objrpt.Ded1__EM_ded1 = int.Parse(dr["at_ded1"].ToString());
                    objrpt.Ded2__EM_ded2 = int.Parse(dr["at_ded2"].ToString());
                    objrpt.Designation__EM_designation = dr["em_designation"].ToString();
                    objrpt.Salary__EM_slary = double.Parse(dr["at_salary"].ToString());
                    objrpt.Month__EM_mnid = int.Parse(dr["at_mnid"].ToString());
                    objrpt.Year__EM_yrid = int.Parse(dr["at_yrid"].ToString());
                    objrpt.Year__EM_yearname = dr["yearname"].ToString();
                    objrpt.Month__EM_monthname = dr["monthname"].ToString();
                    objrpt.Workdays__EM_workingdays = int.Parse(dr["at_workingdays"].ToString());
                    objrpt.Leftmark__EM_leftmark = int.Parse(dr["at_leftmark"].ToString());
                    objrpt.Gros__EM_growsalary = double.Parse(dr["at_growsalary"].ToString());
                    objrpt.mobile__EM_mobile = dr["em_mobileno"].ToString();
                    objrpt.Addresaon1__EM_addreason1 = dr["at_addname1"].ToString();
                    objrpt.Addreason2__EM_addreason2 = dr["at_addname2"].ToString();
                    objrpt.Dedreason1__EM_dedreason1 = dr["at_dedname1"].ToString();
                    objrpt.Dedreason2__EM_dedreason2 = dr["at_dedname2"].ToString();
                    objrpt.Remark__EM_remarks = dr["at_remarks"].ToString();
                        if (dr["at_date"] != null && dr["at_date"].ToString() != "")
                        {
                            objrpt.Date__EM_date = Convert.ToDateTime(dr["at_date"].ToString());
                        }
                    objrpt.Salarydetail__EM_salarydetail = dr["at_salarydetail"].ToString();
                    objrpt.Sundays__EM_sundays = int.Parse(dr["md_sundays"].ToString());
                    objrpt.otherholidays__EM_otherholidays = int.Parse(dr["md_otherholidays"].ToString());
                    objrpt.roundoff__EM_roundoff = Convert.ToDouble(dr["at_roundoff"].ToString());
                    objrpt.Latededuction__EM_latededuction = Convert.ToDouble(dr["at_lmdeduction"].ToString());
                    objrpt.Totaldays__Em_totaldays = int.Parse(dr["totaldays"].ToString());
                    // The amount in words comes from CurrencyToWord, called with the net salary
                    // and an empty string, with " Only " appended.
                    String Amt = (Weldano.AmiGridView.CurrencyToWord(objrpt.Salary__EM_NetSalary,"")) + " Only ";
                    objrpt.Amount__EM_amount = Amt;
                    lstrpt.Add(objrpt);
                }
                // The reader is closed before Save because Save runs its DELETE on the same
                // connection field, and MySQL Connector refuses a second command while a reader is
                // open on a connection.
                dr.Close();
                // Save runs even when the list is empty, which leaves rpt_Emp with no rows.
                Save(lstrpt);
                
            }
            catch (Exception ex)
            {
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Replaces the whole contents of rpt_Emp with the given rows. The DELETE removes every
        /// earlier report row, then each rptEmp goes to ObjAmiDL.Save as a new record. It uses the
        /// connection field as last set, so it depends on a call such as InsertData_InRptEmp having
        /// set it first. Nothing is returned, so callers cannot tell whether it failed.
        /// </summary>
        public void Save(List<rptEmp> lstrpt)
        {
            try
            {
                String q = "DELETE FROM rpt_Emp";

                MySqlCommand cmd = new MySqlCommand(q, this.cn);
                cmd.ExecuteNonQuery();

                AmiData AmiDRecData = new AmiData();

                for (int i = 0; i < lstrpt.Count; i++)
                {
                    // Of the flag and table name lines, only the SaveFlag set after the assignment
                    // lands on the rptEmp itself; the two lines before the assignment act on the
                    // object the variable held from the previous pass.
                    AmiDRecData.SaveFlag = "New";
                    AmiDRecData.TableName = "rpt_Emp";
                    AmiDRecData = lstrpt[i];
                    AmiDRecData.SaveFlag = "New";
                    ObjAmiDL.Save(AmiDRecData);

                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Counts other attendance rows for the same employee, month id and year id, leaving out
        /// the row whose at_id is Id so that an edit does not count itself. For a new record, an Id
        /// no row has, such as 0, excludes nothing, since GetIdAtId never hands out an id below 1
        /// on success. A count above 0 marks a duplicate; an error also returns 0.
        /// </summary>
        public int duplicate(long monid, int yearid,int empid,long Id)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0);
                int attendence = 0;
                String q = " select count(*) as attendence from attendencedetail_master where at_mnid =" + monid + " and at_yrid =" + yearid + " and at_id !=" + Id + " and at_empid =" + empid + " ";
                MySqlCommand cmd = new MySqlCommand(q, this.cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    attendence = int.Parse(dr["attendence"].ToString());
                }
                dr.Close();
                return attendence;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Saves every grid row. Rows with a positive at_id are updated by that id; the others get
        /// a next id from GetIdAtId and are inserted. The next id is read again for each new row
        /// rather than counted up locally. Because the catch is outside the loop, an error stops it
        /// and leaves the remaining rows unsaved, with nothing returned.
        /// </summary>
        public void SaveFromGrid(List<Defination.Attendence> lstatt)
        {
            try
            {
                AmiData AmiDRecData = new AmiData();

                for (int i = 0; i < lstatt.Count; i++)
                {
                    if (lstatt[i].ATID__at_id > 0)
                    {
                        // As in Save, the flag set before the assignment lands on the object held
                        // from the previous pass; the flag and condition set after it are the ones
                        // this row carries.
                        AmiDRecData.SaveFlag = "Edit";
                        AmiDRecData = lstatt[i];
                        AmiDRecData.SaveFlag = "Edit";
                        AmiDRecData.WhereCondition = "at_id =" + lstatt[i].ATID__at_id;
                        ObjAmiDL.Save(AmiDRecData);
                    }
                    else
                    {
                        lstatt[i].ATID__at_id = Convert.ToInt32(GetIdAtId(at_id));
                        AmiDRecData.SaveFlag = "New";
                        AmiDRecData = lstatt[i];
                        AmiDRecData.SaveFlag = "New";
                        ObjAmiDL.Save(AmiDRecData);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion



        /// <summary>
        /// Lists saved attendance records with employee, month and year names, narrowed by employee
        /// id, month id and year id whenever each is above 0, and ordered by employee name, then
        /// month id. For filter 5, month 0 and year 3, the WHERE gains only "and em.EM_Id = 5" and
        /// "and ym.yr_Id = 3".
        /// </summary>
        public List<Defination.Attendence> ReadAllForEmployeeReport(long filter,int month, int year)
        {
            // Unlike the other reads, this method has no catch, so connection, query and parse
            // errors reach the caller instead of being shown and logged here.
            this.cn = this.objCmp.ConnectForReader(0);

            String q = "";
            List<Defination.Attendence> lstframe = new List<Defination.Attendence>();


            // Inner joins on the employee, month and year tables leave out any record whose
            // matching row is missing.
            q = "select AM.*,em.em_name EmpName,mm.mn_month MonthName,ym.yr_year YearName from  attendencedetail_master am, employeedetail_master em , month_master mm,year_master ym where AM.at_empid = em.em_id and AM.at_yrid = ym.yr_id and AM.at_mnid = mm.mn_id ";
            if (filter > 0)
            {
                q += " and em.EM_Id = " + filter;

            }
            if (month > 0)
            {
                q += " and mm.mn_Id = " + month;

            }
            if (year > 0)
            {
                q += " and ym.yr_Id = " + year;
            }
            q = q + "    order by em.em_name,mm.mn_id";
            MySqlCommand cmd = new MySqlCommand(q, this.cn);
            MySqlDataReader dr = cmd.ExecuteReader();
            try
            {
            // Every numeric column is parsed without a NULL check, so one NULL value throws out of
            // the method; the finally still closes the reader first.
            while (dr.Read())
            {
                Defination.Attendence obj = new Defination.Attendence();
                obj.ATID__at_id = Convert.ToInt32(dr["at_id"].ToString());
                obj.EMPID__at_empid = Convert.ToInt32(dr["at_empid"].ToString());
                obj.MNID__at_mnid = Convert.ToInt32(dr["at_mnid"].ToString());
                obj.YRID__at_yrid = Convert.ToInt32(dr["at_yrid"].ToString());
                obj.ATSALARY__at_salary = double.Parse(dr["at_salary"].ToString());
                obj.WORKINGDAYS__at_workingdays = Convert.ToInt32(dr["at_workingdays"].ToString());
                obj.PRESENTDAYS__at_presentdays = Convert.ToDouble(dr["at_presentdays"].ToString());
                obj.ABSDYS__at_absdays = Convert.ToDouble(dr["at_absdays"].ToString());
                obj.LEFTMARKS__at_leftmark = Convert.ToInt32(dr["at_leftmark"].ToString());
                obj.LMDEDUCTION__at_lmdeduction = double.Parse(dr["at_lmdeduction"].ToString());
                obj.NETPRESENTDAYS__at_netpresentdays = double.Parse(dr["at_netpresentdays"].ToString());
                obj.GROWSALARY__at_growsalary = double.Parse(dr["at_growsalary"].ToString());
                obj.ADD1__at_add1 = double.Parse(dr["at_add1"].ToString());
                obj.ADD2__at_add2 = double.Parse(dr["at_add2"].ToString());
                obj.DED1__at_ded1 = double.Parse(dr["at_ded1"].ToString());
                obj.DED2__at_ded2 = double.Parse(dr["at_ded2"].ToString());
                obj.NETSALARY__at_netsalary = double.Parse(dr["at_netsalary"].ToString());
                obj.MonthName = dr["MonthName"].ToString();
                obj.YearName = dr["YearName"].ToString();
                obj.EmployeeName = dr["EmpName"].ToString();
                obj.Addname1__at_addname1 = dr["at_addname1"].ToString();
                obj.Addname2__at_addname2 = dr["at_addname2"].ToString();
                obj.Dedname1__at_dedname1 = dr["at_dedname1"].ToString();
                obj.Dedname2__at_dedname2 = dr["at_dedname2"].ToString();
                if (dr["at_date"] != null && dr["at_date"].ToString() != "")
                {
                    obj.Date__at_date = Convert.ToDateTime(dr["at_date"].ToString());
                }
                obj.Remarks__at_remarks = dr["at_remarks"].ToString();
                obj.SalaryDetail__at_salarydetail = dr["at_salarydetail"].ToString();
                obj.Roundoff__at_roundoff = Convert.ToDouble(dr["at_roundoff"].ToString());
                lstframe.Add(obj);
            }
            
            }
            finally
            {
                dr.Close();
            }
            return lstframe;
        }



    }
}
