/*
 * Holds one STATUS_MASTER row and loads every row of a given type. ReadStatus queries through the
 * Company passed to the constructor and wraps each row in a new Status_Master that holds the same
 * Company. Errors are reported in a message box, and the caller receives null instead of a list.
 */
using System;


using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ABM6_Complaint.Defination
{
   public class Status_Master:AmiData
    {
        private Company objCmp;
        MySqlConnection cn;
        private Int32 _Id;
        private string _Name;
        private char _Type;
        private string _Remarks;      
        public Int32 Id__S_Id
        {
            get
            {
                return _Id;
            }
            set
            {
                this._Id = value;
            }
        }
        public string Name__S_Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this._Name = value;
            }
        }
        public char Type__S_Type
        {
            get
            {
                return _Type;
            }
            set
            {
                this._Type = value;
            }
        }
        public string Remarks__S_Remarks
        {
            get
            {
                return _Remarks;
            }
            set
            {
                this._Remarks = value;
            }
        }
        /// <summary>
        /// The Company must be supplied here because ReadStatus opens its reader through it.
        /// </summary>
        public Status_Master(Company ObjC)
        {
            TableName = "STATUS_MASTER";
            objCmp = ObjC;
        }
        /// <summary>
        /// Returns the rows whose S_Type equals SType, in S_OrderNo order. Each result is filled
        /// only from S_Id, S_Name and S_Remarks. Returns an empty list when nothing matches and
        /// null after any error.
        /// </summary>
        public List<Status_Master> ReadStatus(char SType)
        {
            MySqlDataReader dr = null;
            try 
            {
                cn = objCmp.ConnectForReader();
                string sql;
                List<Status_Master> lstPT = new List<Status_Master>();
                sql = "select * from STATUS_MASTER where S_Type = @SType Order by S_OrderNo";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@SType", SType.ToString());
                dr = cmd.ExecuteReader();
                while (dr.Read())
                 {
                    Status_Master objPT = new Status_Master(objCmp);
                     // A NULL S_Id becomes an empty string, which Convert.ToInt32 rejects, so the
                     // call ends in the catch block and returns null.
                     objPT.Id__S_Id = Convert.ToInt32(dr["S_Id"].ToString());
                     objPT.Name__S_Name = dr["S_Name"].ToString();
                     objPT.Remarks__S_Remarks = dr["S_Remarks"].ToString();
                     lstPT.Add(objPT);
                 }  
                dr.Close();
                return lstPT;
            }
            catch (Exception ex)
            {
                if (dr != null) dr.Close();
                MessageBox.Show("Err ~ Status_Master ~ ReadCategory" + ex.Message);
                return null;
            }
        }
    }
}
