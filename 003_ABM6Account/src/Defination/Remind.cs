/*
 * Reminder record tied to the "reminder" table, with methods that replace, list and delete stored
 * reminders. Save calls Delete first, then numbers each item and inserts it through AmiDataDL.
 * ReadAll and Delete build their SQL from the same cleared-scope rule: Flag false means only
 * uncleared rows and true means all. Every method opens a connection from
 * Company.ConnectForReader(0) into the cn field. Errors in ReadAll and Delete are shown in a
 * message box and reported by null or 0.
 */
using System;
using System.Collections.Generic;
using System.Web;

using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MySql.Data.MySqlClient;

namespace ABM6_Account.Defination
{
    public class Remind : LorraTor.AmiData
    {
        LorraTor.Company objCmp;
        MySqlConnection cn;
        LorraTor.ABM6_Global oGlobal;
        LorraTor.AmiDataDL ObjAmiDL;
        /// <summary>
        /// Keeps the company and global objects so each row ReadAll builds gets its own AmiDataDL
        /// on the same company.
        /// </summary>
        public Remind(LorraTor.Company ObjC, LorraTor.ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            TableName = "reminder";
            ObjAmiDL = new LorraTor.AmiDataDL(ObjC, OG);
        }
        private Int32 _id;
        public Int32 Id__R_Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private Int32 _sr;
        public Int32 Sr__R_Sr
        {
            get { return _sr; }
            set { _sr = value; }
        }

        private DateTime _BirthDate;
        public DateTime BirthDate__R_BirthDate
        {
            get { return _BirthDate; }
            set { _BirthDate = value; }
        }
        private string _name;
        public string Name__R_Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _remind;
        public string Remind__R_Remind
        {
            get { return _remind; }
            set { _remind = value; }
        }

        private string _remarks;
        public string Remarks__R_Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }
        private bool _clear;
        public bool Clear__R_Cleared
        {
            get { return _clear; }
            set { _clear = value; }
        }



        /// <summary>
        /// Deletes first, then inserts the whole list. Flag false clears only uncleared rows, true
        /// clears every row. Ids go on from the current maximum, so they keep rising, e.g. max 7
        /// with three items gives 8, 9, 10. Returns the result of the last insert, or the delete
        /// result when the list is empty; a failed delete returns 0 before anything is inserted.
        /// </summary>
        public int Save(List<Remind> LstRemind, bool Flag)
        {
            LorraTor.AmiData AData = new LorraTor.AmiData();
            int i = Delete(0, Flag);
            if (i == 0)
            {
                return 0;
            }
            cn = objCmp.ConnectForReader(0);
            // The maximum covers every row left after the delete. With Flag false the kept cleared
            // rows still count, so new ids start above them.
            MySqlCommand cmdsel = new MySqlCommand("select Max(R_Id) Id from reminder", cn);
            MySqlDataReader drdsel = cmdsel.ExecuteReader();
            drdsel.Read();
            int id = 0;

            // An empty table gives DBNull, so numbering starts at 1.
            if (drdsel.GetValue(0) is System.DBNull)
            {
                id = 1;
            }
            else
            {
                // int.Parse reads the text form of the maximum. Save has no try block, so a parse
                // failure reaches the caller.
                id = int.Parse(drdsel.GetValue(0).ToString());
                id++;
            }
            drdsel.Close();
            for (int j = 0; j < LstRemind.Count; j++)
            {
                LstRemind[j].SaveFlag = "New";
                LstRemind[j].Id__R_Id = id;
                id++;

                AData.SaveFlag = "New";
                AData = LstRemind[j];
                i = ObjAmiDL.Save(AData);
            }

            return i;
        }
        public List<Remind> ReadAll(bool Flag, string RName, string Remind,string fromdate, string todate)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                List<Remind> lstRemind = new List<Remind>();
                string strQry = "select * from reminder";


                // The where clause is always present so later filters can start with "and". Flag
                // false adds "R_Cleared = False" from the bool's text form; true matches both
                // values.
                if (!Flag)
                {
                    strQry = strQry + " where R_Cleared = " + Flag + " ";
                }
                else
                {
                    strQry = strQry + " where R_Cleared in (true,false) ";
                }


                if (RName != "")
                {
                     // The name is matched as a substring because the parameter is wrapped in %
                     // below, e.g. "tax" matches "Pay tax now".
                     strQry = strQry + " and R_Name like @RName";

                }
                if (Remind != "")
                {
                    strQry = strQry + " and R_Remind = @Remind";

                }

                // The date range is applied only when fromdate is non-empty. todate is then used
                // as given, with "" + turning null into an empty string.
                if (fromdate != "")
                {
                    strQry = strQry + " And R_BirthDate BETWEEN (@fromdate) and (@todate)";
                }

                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                if (RName != "")
                {
                    cmd.Parameters.AddWithValue("@RName", "%" + RName + "%");
                }
                if (Remind != "")
                {
                    cmd.Parameters.AddWithValue("@Remind", Remind);
                }
                if (fromdate != "")
                {
                    cmd.Parameters.AddWithValue("@fromdate", fromdate);
                    cmd.Parameters.AddWithValue("@todate", "" + todate);
                }
                using (MySqlDataReader dr = cmd.ExecuteReader())
                {

                while (dr.Read())
                {
                    Remind ObjMe = new Remind(objCmp, oGlobal);

                    // Each column is converted through its text form. A value that doesn't parse
                    // throws and lands in the catch, losing every row read so far.
                    ObjMe.Id__R_Id = int.Parse(dr["R_Id"].ToString());
                    ObjMe.Sr__R_Sr = Convert.ToInt32(dr["R_Sr"].ToString());
                    ObjMe.BirthDate__R_BirthDate= Convert.ToDateTime(dr["R_BirthDate"].ToString());
                    ObjMe.Name__R_Name = dr["R_Name"].ToString();
                    ObjMe.Remind__R_Remind =dr["R_Remind"].ToString();
                    ObjMe.Remarks__R_Remarks = dr["R_Remarks"].ToString();
                    ObjMe.Clear__R_Cleared = Convert.ToBoolean(dr["R_Cleared"].ToString());
                    lstRemind.Add(ObjMe);
                }
                }
                return lstRemind;
            }
            catch (Exception ex)
            {
                // Any error shows a message and returns null, not an empty list, so callers must
                // test for null.
                System.Windows.Forms.MessageBox.Show("Err ~ TaxType_ReadAll:" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// An id above 0 restricts the delete to that id within the cleared scope; 0 or less
        /// deletes every row in scope. Example: Delete(5, false) runs "delete from reminder where
        /// R_Cleared = False  and R_Id = 5". It returns 1 even when no row matched.
        /// </summary>
        public int Delete(int id, bool Flag)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                string strQry = "delete from reminder";

                if (!Flag)
                {
                    strQry = strQry + " where R_Cleared = " + Flag + " ";
                }
                else
                {
                    strQry = strQry + " where R_Cleared in (true,false) ";
                }

                if ((id) > 0)
                {
                    strQry = strQry + " and R_Id = " + id + "";

                }


                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.ExecuteNonQuery();

                return 1;
            }

            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Err ~ TaxType_ReadAll:" + ex.Message);
                return 0;
            }
        }
    }
}
