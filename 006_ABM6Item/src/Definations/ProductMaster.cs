/*
 * Maps rows of the processname_master table onto ProductMaster objects. Each property wraps one
 * private field, and the part of its name after the double underscore matches the column that
 * ReadAll copies into it. ReadAll takes a Company to open a reader connection, returns every row
 * ordered by Pd_SrNo as new instances, and reports any error in a message box instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using LorraTor;

namespace ABM6_Item.Defination
{
    public class ProductMaster : AmiData
    {
        MySqlConnection cn;

        private long id;
        private string name;
        private string remarks;
        private long srNo;

        public ProductMaster()
        {
            TableName = "processname_master";
        }
        public long Id__Pd_Id
        {
            get { return this.id; }
            set { this.id = value; }
        }//MYSQL Table Name of the Above Tables is  processname_master

        public string Name__Pd_Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Remarks__Pd_Remarks
        {
            get { return this.remarks; }
            set { this.remarks = value; }
        }
        public long SrNo__Pd_SrNo
        {
            get { return this.srNo; }
            set { this.srNo = value; }
        }

        public List<ProductMaster> ReadAll(Company ObjC)
        {
            MySqlDataReader reader = null;
            try
            {
                // The connection is stored in the shared cn field, so each call replaces whatever
                // connection the previous call left there.
                cn = ObjC.ConnectForReader(0L);
                List<ProductMaster> ls = new List<ProductMaster>();
                MySqlCommand cmd = new MySqlCommand("select * from processname_master Order By Pd_SrNo ", cn);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    ProductMaster oP = new ProductMaster();
                    oP.Id__Pd_Id = long.Parse(reader["Pd_Id"].ToString());
                    oP.Name__Pd_Name = reader["Pd_Name"].ToString();
                    oP.Remarks__Pd_Remarks = reader["Pd_Remarks"].ToString();
                    // short.Parse limits Pd_SrNo to -32768 through 32767; a stored 40000 throws,
                    // and the whole call then returns null.
                    oP.SrNo__Pd_SrNo = short.Parse(reader["Pd_SrNo"].ToString());
                    ls.Add(oP);

                }
                reader.Close();
                return ls;
            }
            catch (Exception ex)
            {
                // Rows already read are dropped, so callers get null rather than a partial list.
                if (reader != null) reader.Close();
                MessageBox.Show("Err ~  ProductMaster  ~ ReadAll:" + ex.Message + " Sorce   : " + ex.Source);
                return null;
            }

        }
    }
}
