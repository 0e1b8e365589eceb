/*
 * Reads and writes employee rows in employeedetail_master and counts attendencedetail_master rows
 * that refer to an employee. Every method gets a connection from objCmp.ConnectForReader(0) and
 * stores it in the shared cn field. It then runs one command and turns the result into an
 * Employee, a list, a count or a flag. Save passes the Employee itself to the AmiDataDL built in
 * the constructor, after first asking GetId for the next id when SaveFlag is "New". No method here
 * calls duplicate or Is_Validation, so their checks take effect only if a caller runs them before
 * Save or delete.
 */
using System;
using System.Data;
using MySql.Data;
using LorraTor;
using ABM6_Attendence.Defination;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Collections.Generic;
namespace ABM6_Attendence.DataLayer
{
    /// <summary>
    /// Data access for employeedetail_master. Each method opens its own reader connection through
    /// the company object, and on any error it shows a message box, writes an exception log entry,
    /// and returns a failure value of 0, false or null. The duplicate check instead returns 1 on
    /// failure, so the name is treated as already taken.
    /// </summary>
    public class EmpDL
    {
        /// <summary>
        /// Supplies the connection for each query; every method asks it for a new one rather than
        /// reusing cn.
        /// </summary>
        private Company objCmp;
        /// <summary>
        /// Reassigned by every method, so after a call it refers only to the connection of the
        /// latest query.
        /// </summary>
        private MySqlConnection cn;
        /// <summary>
        /// Save passes this field to GetId, but GetId sets its parameter to 0 before reading, so
        /// the field's value never changes the id produced.
        /// </summary>
        public int emp_id;
        private ABM6_Global oGlobal;
        /// <summary>
        /// Writer that performs the insert or update in Save; it is built once here from the same
        /// company and global objects.
        /// </summary>
        private AmiDataDL ObjAmiDL;
        /// <summary>
        /// Shared by every catch block to build text of the form "Err ~ class ~ method()  :
        /// message Source : source", which is both shown and logged.
        /// </summary>
        private string LogMessage = "";
        public EmpDL(LorraTor.Company ObjC, LorraTor.ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);

        }
         

        /// <summary>
        /// Counts rows whose em_name equals name and whose em_id differs from Id, so editing a
        /// record does not count that record against itself. For a new record, pass an id that no
        /// row has, such as 0, which GetId never hands out. Example: rows named A with ids 3 and 7
        /// give duplicate("A", 3) = 1 and duplicate("A", 9) = 2. A result of 0 means the name is
        /// free.
        /// </summary>
        public int duplicate(string name, long Id)
        {
            
            try
            {
                string sql;
                int qty_in_hand = 0;
                cn = objCmp.ConnectForReader(0);
                
                sql = "select count(*) as emp_name from employeedetail_master where em_name = @name and em_id != " + Id + " ";
                MySqlCommand cm = new MySqlCommand(sql, cn);
                cm.Parameters.AddWithValue("@name", name);
                MySqlDataReader oDataReader = cm.ExecuteReader();
                // count(*) returns exactly one row, so this loop runs once; the alias emp_name
                // holds the count, not a name.
                while (oDataReader.Read())
                {
                    qty_in_hand = Int32.Parse(oDataReader["emp_name"].ToString());
                }
                
                oDataReader.Close();
                
                
                return qty_in_hand;
            }
            catch (Exception ep)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ep.Message + " Source : " + ep.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failure returns 1, so the name is treated as a duplicate and is not saved.
                return 1;
            }
        }
        /// <summary>
        /// Returns max(em_id) + 1, or 1 when the table has no rows; the argument is overwritten and
        /// plays no part. Example: ids 1, 2 and 5 give 6, because gaps are not reused.
        /// </summary>
        public long GetId(long emp_id)
        {
            
            try
            {
                
                cn = objCmp.ConnectForReader(0);
                 
                emp_id = 0;
                string sql = "select max(em_id)  from employeedetail_master";
                MySqlCommand cm = new MySqlCommand(sql, cn);
                MySqlDataReader oDataReader = cm.ExecuteReader();
                while (oDataReader.Read())
                {
                    // MAX over an empty table yields SQL NULL, which the reader returns as DBNull.
                    if (oDataReader.GetValue(0) is System.DBNull)
                    {
                        emp_id = 1;
                    }
                    else
                    {
                        // The maximum is parsed as a 32-bit int and then widened into the long; a
                        // value outside the Int32 range throws here, and the method returns 0.
                        emp_id = Int32.Parse(oDataReader.GetValue(0).ToString());
                        emp_id++;
                    }
                }
                oDataReader.Close();
                return emp_id;
            }
            catch (Exception ep)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ep.Message + " Source : " + ep.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Only the exact string "New" takes the insert path; any other value, null included, is
        /// saved as an edit of the record with objemp.Id__em_id. Returns 1 once ObjAmiDL.Save
        /// returns without throwing, and 0 if GetId failed or anything threw. Nothing returned by
        /// ObjAmiDL.Save is used.
        /// </summary>
        public int Save(Employee objemp, String SaveFlag)
        {
            try
            {
                AmiData result = new AmiData();
                if (SaveFlag == "New")
                {
                    // GetId returns 0 only when its query fails, and it has already reported the
                    // error, so the record is not saved.
                    long newId = GetId(emp_id);
                    if (newId == 0)
                    {
                        return 0;
                    }
                    // Convert.ToInt32 throws OverflowException when newId exceeds Int32.MaxValue,
                    // so the catch below returns 0 and nothing is saved.
                    objemp.Id__em_id = Convert.ToInt32(newId);
                    // result refers to the same object as objemp, so SaveFlag and TableName are
                    // set on the caller's Employee, and the caller can still see the id assigned
                    // above after the call.
                    result = objemp;
                    result.SaveFlag = "New";
                    result.TableName = "employeedetail_master";
                    ObjAmiDL.Save(result);
                }
                else
                {
                    result = objemp;
                    result.SaveFlag = "Edit";
                    // Builds the filter from the id; for example, Id__em_id 12 gives " em_Id =
                    // 12".
                    result.WhereCondition = " em_Id = " + objemp.Id__em_id;
                    result.TableName = "employeedetail_master";
                    ObjAmiDL.Save(result);
                }
                return 1;
            }
            catch (Exception ep)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ep.Message + " Source : " + ep.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Deletes the row whose em_id equals Id and shows a confirmation box. It returns 1 and
        /// shows the box even when no row matched, because the row count from ExecuteNonQuery is
        /// not checked. Attendance rows for the id are left as they are.
        /// </summary>
        public int delete(long Id)
        {
           
            try
            {
                 
                cn = objCmp.ConnectForReader(0);
                string sql = " delete  from employeedetail_master where em_id= '" + Id + "'";
                MySqlCommand cm = new MySqlCommand(sql, cn);
                cm.ExecuteNonQuery();
                MessageBox.Show("Delete Successfully");
                return 1;
            }
            catch (Exception ep)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ep.Message + " Source : " + ep.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Returns true when at least one attendencedetail_master row has at_empid equal to Id. A
        /// failed query also yields false, which is the same answer as for an employee with no
        /// attendance.
        /// </summary>
        public bool Is_Validation(long Id)
        {
           
            try
            {
                
                cn = objCmp.ConnectForReader(0);
                
                bool result = false;
                int ctr = 0;
                string sql = " select count(*) ctr from attendencedetail_master where at_empid = " + Id + " ";
                MySqlCommand cm = new MySqlCommand(sql,cn);
                ctr = Convert.ToInt32(cm.ExecuteScalar());
                if (ctr > 0) //TO CHECK WHETHER DATA IS PRESENT IN TABLE , COLUMN
                {
                    result = true;
                }


                return result;
            }
            catch (Exception ep)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ep.Message + " Source : " + ep.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Returns a new Employee filled from the row whose em_id equals Editid. When no row
        /// matches, the loop never runs and the Employee keeps its defaults: Id__em_id 0, null
        /// strings and DateTime.MinValue dates. A caller therefore detects "not found" by an id of
        /// 0, because null comes back only after an error.
        /// </summary>
        public Employee Read(long Editid)
        {
            
            try
            {
                Employee objemp = new Employee();
                 
                cn = objCmp.ConnectForReader(0);
                string sql = "select * from Employeedetail_master where  em_id= '" + Editid + "'";
                MySqlCommand cm = new MySqlCommand(sql, cn);
                MySqlDataReader oDataReader = cm.ExecuteReader();
                while (oDataReader.Read())
                {
                    objemp.Id__em_id = Convert.ToInt32(oDataReader["em_id"].ToString());
                    objemp.Address__em_address = oDataReader["em_address"].ToString();
                    objemp.Name__em_name = oDataReader["em_name"].ToString();
                    objemp.mobileno__em_mobileno = oDataReader["em_mobileno"].ToString();
                    objemp.phoneno__em_phoneno = oDataReader["em_phoneno"].ToString();
                    objemp.Salary__em_salary = Convert.ToDouble(oDataReader["em_salary"].ToString());
                    objemp.email_id__em_email_id = oDataReader["em_email_id"].ToString();
                    objemp.Designation__em_designation = oDataReader["em_designation"].ToString();
                    objemp.Gender__em_gender = oDataReader["em_gender"].ToString();
                    // Dates are parsed only when the column is neither NULL nor empty; otherwise
                    // the property keeps DateTime.MinValue. The round trip through ToString and
                    // Convert.ToDateTime uses the current culture's date format on both sides.
                    if (oDataReader["em_hiringdate"] != System.DBNull.Value && oDataReader["em_hiringdate"].ToString() != "")
                    {
                        objemp.hiringdate__em_hiringdate = Convert.ToDateTime(oDataReader["em_hiringdate"].ToString());
                    }
                    if (oDataReader["em_leavingdate"] != System.DBNull.Value && oDataReader["em_leavingdate"].ToString() != "")
                    {
                        objemp.Leavingdate__em_leavingdate = Convert.ToDateTime(oDataReader["em_leavingdate"].ToString());

                    }
                    // Status stays null when the column is NULL or empty, while the other text
                    // columns turn NULL into an empty string.
                    if (oDataReader["em_status"] != System.DBNull.Value && oDataReader["em_status"].ToString() != "")
                    {
                        
                        objemp.Status__em_status = oDataReader["em_status"].ToString();
                    }
                    
                }
                
                
                oDataReader.Close();
                
                return objemp;
            }
            catch (Exception ep)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ep.Message + " Source : " + ep.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns every employee ordered by name when filter is empty; otherwise it returns those
        /// whose name starts with filter. Example: filter "Ra" binds "Ra%", and any % or _ inside
        /// filter keeps its LIKE meaning. A null filter takes the LIKE branch and binds just "%",
        /// which matches every non-NULL name. No matches give an empty list; null is returned only
        /// after an error.
        /// </summary>
        public List<Employee> ReadAll(string filter)
        {
           
            try
            {
                 
                cn = objCmp.ConnectForReader(0);
                
                string sql;
                

                List<Employee> emplist = new List<Employee>();
                if (filter == "")
                {
                    sql = "select * from Employeedetail_master order by em_name ";
                }
                else
                {
                    sql = "select * from Employeedetail_master where em_name  like @filter  order by em_name";
                }
                MySqlCommand cm = new MySqlCommand(sql, cn);
                if (filter != "")
                {
                    cm.Parameters.AddWithValue("@filter", filter + "%");
                }
                MySqlDataReader oDataReader = cm.ExecuteReader();
                while (oDataReader.Read())
                {
                    Employee objemp = new Employee();
                    objemp.Address__em_address = oDataReader["em_address"].ToString();
                    objemp.Name__em_name = oDataReader["em_name"].ToString();
                    objemp.mobileno__em_mobileno = oDataReader["em_mobileno"].ToString();
                    objemp.phoneno__em_phoneno = oDataReader["em_phoneno"].ToString();
                    objemp.Salary__em_salary = Convert.ToDouble(oDataReader["em_salary"].ToString());
                    objemp.email_id__em_email_id = oDataReader["em_email_id"].ToString();
                    objemp.Designation__em_designation = oDataReader["em_designation"].ToString();
                    objemp.Gender__em_gender = oDataReader["em_gender"].ToString();
                    // A conversion failure on any row, such as a NULL em_salary, abandons the
                    // whole list and returns null.
                    objemp.Id__em_id = Int32.Parse(oDataReader["em_id"].ToString());
                    if (oDataReader["em_hiringdate"] != System.DBNull.Value && oDataReader["em_hiringdate"].ToString() != "")
                    {
                        objemp.hiringdate__em_hiringdate = Convert.ToDateTime(oDataReader["em_hiringdate"].ToString());
                    }
                    if (oDataReader["em_leavingdate"] != System.DBNull.Value && oDataReader["em_leavingdate"].ToString() != "")
                    {
                        objemp.Leavingdate__em_leavingdate = Convert.ToDateTime(oDataReader["em_leavingdate"].ToString());

                    }
                    if (oDataReader["em_status"] != System.DBNull.Value && oDataReader["em_status"].ToString() != "")
                    {

                        objemp.Status__em_status = oDataReader["em_status"].ToString();
                    }

                    emplist.Add(objemp);
                }
                 

                oDataReader.Close();
                
                return emplist;
            }
            catch (Exception ep)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ep.Message + " Source : " + ep.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
