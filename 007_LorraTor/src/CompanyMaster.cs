/*
 * Loads client details from the cmp_master table into a CompanyMaster object over the company's
 * connection slot 1. Each read builds a fresh instance sharing the same Company and ABM6_Global,
 * walks every row in descending cm_id order and keeps what the last row held. Exceptions are
 * caught, so callers get default values or null instead of an error.
 */
using System;
using System.Linq;
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
namespace LorraTor
{
    public class CompanyMaster : LorraTor.AmiData
    {
        private Company objCmp = null;
        private MySql.Data.MySqlClient.MySqlConnection cn;
        private ABM6_Global oGlobal = null;
        /// <summary>
        /// TableName is set after the AmiData constructor has emptied it.
        /// </summary>
        public CompanyMaster(Company ObjC, ABM6_Global OG)
        {
            this.objCmp = ObjC;
            this.oGlobal = OG;
            TableName = "cmp_master";
        }
        private long cm_id = 0;
        private string cm_clientid;
        private int cm_ewaybillwarning = 0;
        private int cm_ewaybillctr = 0;
        private string cm_ewayflag;
        private string cm_clientcode;
        private string cm_clientname;
        private DateTime cm_licensedate;
        private DateTime cm_purchasedate;
        private string cm_license;

        public long id__cm_id
        {
            get { return this.cm_id; }
            set { cm_id = value; }
        }

        public string clientid__cm_clientid
        {
            get { return cm_clientid; }
            set { cm_clientid = value; }
        }
        public int ewaybillwarning__cm_ewaybillwarning
        {
            get { return cm_ewaybillwarning; }
            set { this.cm_ewaybillwarning = value; }
        }

        public int ewaybillctr__cm_ewaybillctr
        {
            get { return this.cm_ewaybillctr; }
            set { this.cm_ewaybillctr = value; }
        }
        public string ewayflag__cm_ewayflag
        {
            get { return this.cm_ewayflag; }
            set { this.cm_ewayflag = value; }
        }


        public string clientcode__cm_clientcode
        {
            get { return this.cm_clientcode; }
            set
            {
                this.cm_clientcode = value;
            }
        }
        public string clientname__cm_clientname
        {
            get { return this.cm_clientname; }
            set
            {
                this.cm_clientname = value;
            }
        }
        public DateTime cm_licensedate__cm_licensedate
        {
            get { return this.cm_licensedate; }
            set { this.cm_licensedate = value; }
        }
        public DateTime purchasedate__cm_purchasedate
        {
            get { return this.cm_purchasedate; }
            set { this.cm_purchasedate = value; }
        }

        public string license__cm_license
        {
            get { return this.cm_license; }
            set { this.cm_license = value; }
        }



        /// <summary>
        /// Rows come in descending cm_id order and each row overwrites the previous values, so the
        /// result holds the row with the lowest cm_id: rows 3, 2, 1 leave the values of row 1. Only
        /// client id, code, name and the two e-way bill counters are filled; the other fields keep
        /// their defaults, and an empty table returns them all.
        /// </summary>
        public CompanyMaster Read()
        {
            CompanyMaster ocmp = new CompanyMaster(objCmp, this.oGlobal);
            try
            {
                string sqlf = "select * from  cmp_master order by cm_id desc ";
                // Reopening slot 1 ends any reader another caller still has open on cn1; if the
                // connection fails, ConnectForReader shows a message and returns null, and the
                // command then fails into the catch.
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand(sqlf, cn);
                MySqlDataReader drd = cmd.ExecuteReader();
                while (drd.Read())
                {
                    ocmp.clientid__cm_clientid = drd["cm_clientid"].ToString();
                    ocmp.clientcode__cm_clientcode = drd["cm_clientcode"].ToString();
                    ocmp.clientname__cm_clientname = drd["cm_clientname"].ToString();
                    // int.Parse throws on an empty or non-numeric value, such as a NULL column
                    // read as an empty string, and the catch then returns the object with only the
                    // fields set so far.
                    ocmp.ewaybillctr__cm_ewaybillctr = int.Parse(drd["cm_ewaybillctr"].ToString());
                    ocmp.ewaybillwarning__cm_ewaybillwarning = int.Parse(drd["cm_ewaybillwarning"].ToString());
                }
                return ocmp;
            }
            catch (Exception err)
            {
                return ocmp;
            }
        }
        /// <summary>
        /// Returns the client name of the lowest cm_id row, an empty string when the table has no
        /// rows, and null when any step throws.
        /// </summary>
        public string Read_Name()
        {
            try
            {
                string name = "";
                string sqlf = "select * from  cmp_master order by cm_id desc ";
               cn =objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand(sqlf, cn);
                MySqlDataReader drd = cmd.ExecuteReader();
                while (drd.Read())
                {
                    name = drd["cm_clientname"].ToString();
                }
                return name;
            }
            catch (Exception err)
            {
                return null;
            }
        }

    }
}
