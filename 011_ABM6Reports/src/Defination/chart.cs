/*
 * Stores a report chart image in the rpt_chart table over MySQL. The constructor keeps the company
 * object, which supplies connections through ConnectForReader(1), and the global object, which
 * supplies the MacId written with each row. Delete removes every row from the table and Save
 * inserts one row holding the image bytes; both report failures in a message box instead of
 * throwing.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using MySql.Data;
using LorraTor;
 
namespace ABM6_Reports.Defination
{
    public class chart : AmiData
    {
        Company objCmp;
        /// <summary>
        /// Reassigned on each Delete and Save call and kept in this field after the call returns.
        /// </summary>
        MySqlConnection cn;
        ABM6_Global oGlobal;
         long _Id;
        public long  Id__C_Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        int _MacId;
        public int  MacId__C_MacId
        {
            get { return _MacId; }
            set { _MacId = value; }
        }
        byte [] _Img;
        public byte [] chartImage__C_Image
        {
            get { return _Img; }
            set { _Img = value; }
        }
        string _Visible;
        public string Visible__C_Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }
        public chart(Company ObjC,ABM6_Global OG)
        {
            this.TableName = "rpt_chart";
            objCmp = ObjC;
            oGlobal = OG;
        }
        public void Delete()
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                // No WHERE clause, so this clears the whole table, rows of every MacId included.
                MySqlCommand cmd = new MySqlCommand("delete from rpt_chart ", cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception Ex)
            {
                // Errors are only shown, not rethrown, so the caller cannot tell the delete
                // failed.
                MessageBox.Show("Err ~Chart~ Delete() :" + Ex.Message);
            }
        }
        public void  Save(byte [] Bt)
        {
           
            try
            {
                cn=objCmp.ConnectForReader (1);
                string strsql = "";
                  // C_Id is always 1 and C_Visible always 'Y'; only MacId and the image vary.
                  strsql = strsql + "  Insert into rpt_chart(C_Id,C_MacId,C_Images,C_Visible) Values (1,@MacId,@Image,'Y')";

                MySqlCommand cmd1 = new MySqlCommand(strsql, cn);
                cmd1.Parameters.AddWithValue("@MacId", oGlobal.MacId);
                // Typed explicitly as LongBlob so the byte array is sent as binary rather than
                // having its type inferred from the value.
                cmd1.Parameters.Add("@Image", MySqlDbType.LongBlob);
                cmd1.Parameters["@Image"].Value = Bt;
                cmd1.ExecuteNonQuery();

            }
            catch (Exception Ex)
            {
                // As with Delete, a failed insert is only shown to the user and the caller
                // continues as if it succeeded.
                MessageBox.Show("Err ~ chart ~ Save :" + Ex.Message);
            }
        }
    }
}
