/*
 * Loads rows of the bookticket_category table as objects. The class is both a row record, with one
 * property per column, and a loader. ReadBookTicketCategory gets a reader connection from the
 * Company given to the constructor and runs a parameterised select. It builds one new instance per
 * row, each sharing that Company. Any error is shown in a message box and yields null instead of
 * an exception.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;

namespace ABM6_Invoice.Defination
{
    public class BookTicket_Category : AmiData
    {
        /// <summary>
        /// Passed on to every row object the reader builds.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Replaced on each read call.
        /// </summary>
        MySqlConnection cn;

        public BookTicket_Category(Company ObjC)
        {
            TableName = "bookticket_category";
            objCmp = ObjC;
        }

        long _C_Id;
        public long Id__C_Id
        {
            get { return _C_Id; }
            set { _C_Id = value; }
        }

        int _C_MacId;
        public int MacId__C_MacId
        {
            get { return _C_MacId; }
            set { _C_MacId = value; }
        }

        string _C_Name;
        public string Name__C_Name
        {
            get { return _C_Name; }
            set { _C_Name = value; }
        }

        string _C_CtType;
        public string CtType__C_CtType
        {
            get { return _C_CtType; }
            set { _C_CtType = value; }
        }

        char _C_Type;
        public char Type__C_Type
        {
            get { return _C_Type; }
            set { _C_Type = value; }
        }

        /// <summary>
        /// Returns every row matching both filters, an empty list when none match, or null on any
        /// error.
        /// </summary>
        public List<BookTicket_Category> ReadBookTicketCategory(string flag, char Type)
        {
            try
            {
                cn = objCmp.ConnectForReader(0L);
                List<BookTicket_Category> oList = new List<BookTicket_Category>();

                string s = "select * from bookticket_category where C_CtType = @flag and C_Type = @type ";

                MySqlCommand cmd = new MySqlCommand(s, cn);
                cmd.Parameters.AddWithValue("@flag", flag);
                // The char is sent as a one-letter string, e.g. 'S' becomes "S".
                cmd.Parameters.AddWithValue("@type", Type.ToString());
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    BookTicket_Category objComp = new BookTicket_Category(objCmp);

                    // Each column is read as text and then parsed, so an empty or null value makes
                    // the parse throw and the call return null.
                    objComp.Id__C_Id = Convert.ToInt64(dr["C_Id"].ToString());
                    objComp.MacId__C_MacId = int.Parse(dr["C_MacId"].ToString());
                    objComp.Name__C_Name = dr["C_Name"].ToString();
                    objComp.CtType__C_CtType = dr["C_CtType"].ToString();
                    // Convert.ToChar accepts exactly one character, so longer text also throws.
                    objComp.Type__C_Type = Convert.ToChar(dr["C_Type"].ToString());

                    oList.Add(objComp);
                }
                return oList;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ comp_category ~ ReadCategory" + ex.Message);
                return null;
            }
        }
    }
}
