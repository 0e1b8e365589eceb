/*
 * Loads every row of comp_category into comp_category objects. The C_Id, C_MacId, C_RecId,
 * C_CategoryName and C_Remarks columns go to the properties whose names end in those column names.
 * The constructor keeps the Company used for the connection and sets the inherited TableName.
 * ReadCategory returns an empty list when no rows exist and null after any failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
namespace ABM6_Complaint.Defination
{
    public class comp_category:AmiData
    {
        private Company objCmp;
        private MySqlConnection cn;

        public comp_category(Company ObjC)
        {
            base.TableName = "comp_category";
            this.objCmp = ObjC;

        }
        private long p_Id;
        public long Id__C_Id
        {
            get { return p_Id; }
            set { p_Id = value; }
        }
        private int p_MacId;
        public int MacId__C_MacId
        {
            get { return p_MacId; }
            set { p_MacId = value; }
        }
        private int p_RecId;
        public int RecId__C_RecId
        {
            get { return p_RecId; }
            set { p_RecId = value; }
        }
        private string p_CategoryName;
        public string CategoryName__C_CategoryName
        {
            get { return p_CategoryName; ; }
            set { p_CategoryName = value; }
        }
        private string p_Remarks;
        public string Remarks__C_Remarks
        {
            get { return p_Remarks; }
            set { p_Remarks = value; }
        }

        /// <summary>
        /// Each new item gets the same Company, so items can open their own connections the same
        /// way. The reader is closed on both the success path and the failure path before
        /// returning.
        /// </summary>
        public List<comp_category> ReadCategory()
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Qry;
                List<comp_category> Lst = new List<comp_category>();
               
              
                Qry = "select * from comp_category ";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    comp_category oCategory = new comp_category(objCmp);
                    oCategory.Id__C_Id = Convert.ToInt64(dr["C_Id"].ToString());
                    // C_MacId and C_RecId go through int.Parse, so a NULL or non-numeric value
                    // throws, and the catch below turns the whole call into a null result.
                    oCategory.MacId__C_MacId = int.Parse(dr["C_MacId"].ToString());
                    oCategory.RecId__C_RecId = int.Parse(dr["C_RecId"].ToString());
                    oCategory.CategoryName__C_CategoryName = dr["C_CategoryName"].ToString();
                    oCategory.Remarks__C_Remarks = dr["C_Remarks"].ToString();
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
