using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;

namespace ABM6_Account.DataLayer
{
    /// <summary>
    /// Company creation for the new-company screen: a database named by the company code, the
    /// table script run in it, and the checks that name and code are not taken.
    /// </summary>
    public class CmpDL
    {
        Company objCmp = null;
        MySqlConnection cn;
        ABM6_Global oGlobal;
        string LogMessage = "";

        public CmpDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
        }

        public void CreateDataBase(string DBName)
        {
            cn = objCmp.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand("CREATE DATABASE IF NOT EXISTS `" + DBName.Replace("`", "``") + "`", cn);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs the whole script (its statements each end with ';') as one batch.
        /// </summary>
        public void CreateTable(string Script)
        {
            cn = objCmp.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand(Script, cn);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// True when another company (another Cmp_Id) of company_master has the name.
        /// </summary>
        public bool Validate_Name(string CmpName, int CmpId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("select count(*) from company_master where Cmp_Name = @Name and Cmp_Id != @Id", cn);
                cmd.Parameters.AddWithValue("@Name", CmpName ?? "");
                cmd.Parameters.AddWithValue("@Id", CmpId);
                return int.Parse(cmd.ExecuteScalar().ToString()) > 0;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// True when the code is taken: another company of company_master has it, or, for a new
        /// company (CmpId 0), a database of that name is already on the server.
        /// </summary>
        public bool Validate_CodeCheck(string CmpCode, int CmpId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("select count(*) from company_master where Cmp_Code = @Code and Cmp_Id != @Id", cn);
                cmd.Parameters.AddWithValue("@Code", CmpCode ?? "");
                cmd.Parameters.AddWithValue("@Id", CmpId);
                int TotRec = int.Parse(cmd.ExecuteScalar().ToString());
                if (CmpId == 0)
                {
                    cmd = new MySqlCommand("select count(*) from information_schema.schemata where schema_name = @Code", cn);
                    cmd.Parameters.AddWithValue("@Code", CmpCode ?? "");
                    TotRec = TotRec + int.Parse(cmd.ExecuteScalar().ToString());
                }
                return TotRec > 0;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
    }
}
