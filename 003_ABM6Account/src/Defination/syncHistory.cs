/*
 * Records sync events in the "sync_history" table, each with a name, a type and a modified date.
 * Save inserts a row through AmiDataDL, and ReadSDCA fetches the newest modified date stored for
 * one type. Errors are shown in a message box.
 */
using System;
using System.Web;

using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MySql.Data.MySqlClient;

using LorraTor;
using System.Windows.Forms;

namespace ABM6_Account.Defination
{
    public class syncHistory : LorraTor.AmiData
    {
        Company objCmp;
        MySqlConnection cn;
        AmiDataDL ObjAmiDL;
        LorraTor.ABM6_Global oGlobal;
        public syncHistory(Company ObjC, LorraTor.ABM6_Global OG)
        {
            objCmp = ObjC;
            base.TableName = "sync_history";
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, oGlobal);
        }


        private string _name;
        public string name__sd_name
        {
            get { return _name; }
            set { _name = value; }
        }
        private DateTime _modifieddate;
        public DateTime modifieddate__sd_modifieddate
        {
            get { return _modifieddate; }
            set { _modifieddate = value; }
        }

        private string _type;
        public string type__sd_type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Forces SaveFlag to "New" before the check, so the check always passes and every call
        /// inserts a new row. Returns the AmiDataDL result, or 0 after an error message.
        /// </summary>
        public int Save(syncHistory Obj)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int i = 0;

                AmiData ObjData = new AmiData();
                Obj.SaveFlag = "New";

                if (Obj.SaveFlag == "New")
                {
                    i = ObjAmiDL.Save(Obj);
                }
                return i;
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Err ~ SDCA ~ Save :" + ex.Message);
                return 0;
            }

        }

        /// <summary>
        /// Returns a fresh object with only the modified date filled in; name and type are not
        /// read. With no row for the type the date stays DateTime.MinValue, and null is returned
        /// only when an exception occurs.
        /// </summary>
        public syncHistory ReadSDCA(string strtype)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // Ordering by date descending with LIMIT 1 yields the latest row, so the loop runs
                // at most once.
                string query = "select * from sync_history where sd_type = @type order by sd_modifieddate desc  LIMIT   1 ";


                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@type", strtype);
                MySqlDataReader dr = cmd.ExecuteReader();

                syncHistory ObjMe = new syncHistory(objCmp, oGlobal);

                while (dr.Read())
                {
                    ObjMe.modifieddate__sd_modifieddate = Convert.ToDateTime(dr["sd_modifieddate"].ToString());
                }
                dr.Close();
                return ObjMe;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ sdca ~ ReadCompType" + ex.Message);
                return null;
            }
        }

    }
}
