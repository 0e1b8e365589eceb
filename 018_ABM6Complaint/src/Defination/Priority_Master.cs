/*
 * Reads every row of PRIORITY_MASTER into a list of Priority_Master objects, one per row, each
 * holding the id, name and remarks columns. The constructor stores the Company whose
 * ConnectForReader supplies the connection and sets the TableName inherited from AmiData.
 * ReadCategory returns an empty list for an empty table and null when any step fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
namespace ABM6_Complaint.Defination
{
    public class Priority_Master:AmiData
    {
        private Company objCmp;
        /// <summary>
        /// Holds the connection from the latest ReadCategory call; each call replaces it.
        /// </summary>
        private MySqlConnection cn;
        public Priority_Master(Company ObjC)
        {
            base.TableName = "PRIORITY_MASTER";
            this.objCmp = ObjC;
        }
        private int p_Id;
        public int Id__P_Id
        {
            get { return p_Id; }
            set { p_Id = value; }
        }
        private string p_Name;
        public string Name__P_Name
        {
            get { return p_Name; }
            set { p_Name = value; }
        }
        private string p_Remarks;
        public string Remarks__P_Remarks
        {
            get { return p_Remarks; }
            set { p_Remarks = value; }
        }
        public List<Priority_Master> ReadCategory()
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Qry;
                List<Priority_Master> Lst = new List<Priority_Master>();
                Qry = "select * from PRIORITY_MASTER";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Priority_Master oCategory = new Priority_Master(objCmp);
                    // A NULL P_Id becomes an empty string here, which Convert.ToInt32 rejects, so
                    // the whole read fails and the method returns null rather than a partial list.
                    oCategory.Id__P_Id = Convert.ToInt32(dr["P_Id"].ToString());
                    oCategory.Name__P_Name = dr["P_Name"].ToString();
                    oCategory.Remarks__P_Remarks = dr["P_Remarks"].ToString();
                    Lst.Add(oCategory);
                }
                dr.Close();
                return Lst;
            }
            catch (Exception ex)
            {
                if (dr != null) dr.Close();
                MessageBox.Show("Err ~ comp_category ~ ReadCategory" + ex.Message);
                return null;
            }
        }
    }
}
