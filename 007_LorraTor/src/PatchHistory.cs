/*
 * Records and reads patch-history and executable-update history rows in a MySQL database for the
 * current company and machine. Each method opens its connection through the Company object, stores
 * it in the shared cn field and runs its own SQL. The CheckTable methods and CreateTable let a
 * caller test for the z_patch_history tables and create the base one. The MaxCount methods return
 * the highest P_Id already recorded so a caller can tell which patches are applied. Save and
 * Save_1617 either insert a new row through AmiDataDL or append a tag to an existing row.
 * insertinto_exe and MaxCount_exe write and read exe-update rows in z_update_history.
 */
using System;
using System.Linq;
using LorraTor;
using Weldano;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace LorraTor
{
   public  class PatchHistory :AmiData
    {

       #region "Global"

       /// <summary>
       /// Source of every connection; the methods call ConnectForReader(0) for the default database
       /// or ConnectForNewConnection(DBName) for a named one.
       /// </summary>
       Company objCmp;

       /// <summary>
       /// Each method overwrites this field with a fresh connection, so it holds only the
       /// connection of the last call.
       /// </summary>
       MySqlConnection cn;
       ABM6_Global oGlobal = null;

       AmiDataDL ObjAmiDL = null;
       #endregion


       #region Constructor
       public PatchHistory(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            // The data layer gets the same company and global objects, so inserts made by Save
            // reach the same server as the queries here.
            ObjAmiDL = new AmiDataDL(ObjC, OG);
            // TableName is inherited from AmiData; because Save hands this object to ObjAmiDL as
            // an AmiData, the table name travels with it.
            this.TableName = "z_patch_history";
        }
        #endregion

       #region Properties
       private long id;
       private string versionNo;
       private string shortDesc;
       private string description;
       private string develope;
       private DateTime createdDate;
       private DateTime implementDate;
       private string extra1;
       private string extra2;
       private string extra3;

        /// <summary>
        /// The text after the double underscore in each property name matches a column created in
        /// CreateTable, for example P_Id and P_VersionNO.
        /// </summary>
        public long Id__P_Id
        {
            get { return id; }
            set { id = value; }
        }

        public string VersionNO__P_VersionNO
        {
            get { return versionNo; }
            set { versionNo = value; }
        }

        public string ShortDesc__P_ShortDesc
        {
            get { return shortDesc; }
            set { shortDesc = value; }
        }

        public string Description__P_Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Develope__P_Develope
        {
            get { return develope; }
            set { develope = value; }
        }

        public DateTime CreatedDate__P_CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }

        public DateTime ImplementDate__P_ImplementDate
        {
            get { return implementDate; }
            set { implementDate = value; }
        }


        public string Extra1__P_Extra1
        {
            get { return extra1; }
            set { extra1 = value; }
        }

        public string Extra2__P_Extra2
        {
            get { return extra2; }
            set { extra2 = value; }
        }

        public string Extra3__P_Extra3
        {
            get { return extra3; }
            set { extra3 = value; }
        }
      


        #endregion




       /// <summary>
       /// Counts tables named z_patch_history in information_schema with no schema filter, so the
       /// result can exceed 1 when other databases on the same server have such a table; 0 means
       /// none was found or the query failed after showing a message box.
       /// </summary>
       public int CheckTable()
       {
           try
           {
               cn = objCmp.ConnectForReader(0);
               MySqlCommand cmdTable = new MySqlCommand("SELECT count(*) FROM information_schema.tables WHERE table_name = 'z_patch_history'", cn);
               int t = int.Parse(cmdTable.ExecuteScalar().ToString());

               return t;

           }

           catch (Exception ex)
           {
               MessageBox.Show("Err ~ PatchHistory ~ CheckTable  :" + ex.Message);
               return 0;
           }

       }

       public int CheckTableNew()
       {
           try
           {
               cn = objCmp.ConnectForReader(0);
               // Unlike CheckTable, this restricts the count to the connection's current database
               // by passing cn.Database as the schema, so it returns 0 or 1.
               MySqlCommand cmdTable = new MySqlCommand("SELECT count(*) FROM information_schema.tables WHERE table_name = 'z_patch_history_1617' and Table_Schema = @schema", cn);
               cmdTable.Parameters.AddWithValue("@schema", cn.Database);
               int t = int.Parse(cmdTable.ExecuteScalar().ToString());

               return t;

           }

           catch (Exception ex)
           {
               MessageBox.Show("Err ~ PatchHistory ~ CheckTable  :" + ex.Message);
               return 0;
           }

       }

       /// <summary>
       /// Writes one exe-update row for this machine into z_update_history, which is a different
       /// table from z_patch_history. Any exception is swallowed with no message, so a caller
       /// cannot tell whether the row was written.
       /// </summary>
       public void insertinto_exe(long intVersion, string strVersion)
       {
           try
           {
               cn = objCmp.ConnectForReader(0);
               DateTime cd = Convert.ToDateTime(DateTime.Now);
               string dy = "";
               string mt = "";
               string yr = "";
               string mn = "";
               string s = "";
               string h = "";
               dy = cd.Day.ToString();
               mt = cd.Minute.ToString();
               yr = cd.Year.ToString();
               mn = cd.Month.ToString();
               s = cd.Second.ToString();
               h = cd.Hour.ToString();
               string dt = "";
               // The timestamp is assembled by hand as year/month/day hour:minute:second with no
               // zero padding, so minute 5 is written as 5 rather than 05.
               dt = yr + "/" + mn + "/" + dy + " " + h + ":" + mt + ":" + s;

               string v_for_d = "";
               // The literal 'T' in P_Extra3 marks the row as an exe update; MaxCount_exe filters
               // on that same value.
               v_for_d = " INSERT INTO `z_update_history` (`P_Id`, `P_MacId`, `P_VersionNo`, `P_ImplementDate`, `P_ShortDesc`, `P_Description`,P_Extra3) VALUES (@id, @macId, @version, @date, 'exe update', @machine,'T');";

               MySqlCommand cmd = new MySqlCommand(v_for_d, cn);
               // The numeric version becomes the row's P_Id, so MaxCount_exe later returns the
               // highest version number recorded.
               cmd.Parameters.AddWithValue("@id", intVersion.ToString());
               cmd.Parameters.AddWithValue("@macId", oGlobal.MacId);
               cmd.Parameters.AddWithValue("@version", strVersion);
               cmd.Parameters.AddWithValue("@date", dt);
               cmd.Parameters.AddWithValue("@machine", Environment.MachineName);
               cmd.ExecuteNonQuery();
           }

           catch (Exception ex)
           {
           }
       }

       /// <summary>
       /// Returns the highest P_Id among rows tagged 'T' in z_update_history, or 0 when there are
       /// none or on any error, with no message shown.
       /// </summary>
       public int MaxCount_exe()
       {
           try
           {
               cn = objCmp.ConnectForReader(0);
               int Max = 0;
               MySqlCommand cmdForMax = new MySqlCommand("SELECT max(P_Id)Max FROM z_update_history where P_Extra3 = 'T'", cn);
               MySqlDataReader oSqlDataReader;
               oSqlDataReader = cmdForMax.ExecuteReader();
               if (oSqlDataReader.HasRows)
               {
                   oSqlDataReader.Read();
                   // MAX over no rows yields SQL NULL, which reads back as DBNull and converts to
                   // an empty string, so Max stays 0 for an empty table.
                   if (oSqlDataReader["Max"] != null)
                       if (oSqlDataReader["Max"].ToString() != "")
                       {
                           // int.Parse throws for a value outside the int range; the catch then
                           // turns that into 0.
                           Max = int.Parse(oSqlDataReader["Max"].ToString());
                       }
               }

               return Max;
           }

           catch (Exception ex)
           {
               return 0;
           }
       }

       /// <summary>
       /// Same pattern as MaxCount_exe but scoped to the current machine's MacId in
       /// z_patch_history_1617, so each machine tracks its own highest patch.
       /// </summary>
       public int MaxCount_1617()
       {
           try
           {
               cn = objCmp.ConnectForReader(0);
               int Max = 0;
               MySqlCommand cmdForMax = new MySqlCommand("SELECT max(P_Id)Max FROM z_patch_history_1617  where P_MacId = @macId", cn);
               cmdForMax.Parameters.AddWithValue("@macId", oGlobal.MacId);
               MySqlDataReader oSqlDataReader;
               oSqlDataReader = cmdForMax.ExecuteReader();
               if (oSqlDataReader.HasRows)
               {
                   oSqlDataReader.Read();
                   if (oSqlDataReader["Max"] != null)
                       if (oSqlDataReader["Max"].ToString() != "")
                       {
                           Max = int.Parse(oSqlDataReader["Max"].ToString());
                       }
               }

               return Max;
           }

           catch (Exception ex)
           {
               MessageBox.Show("Err ~ PatchHistory ~ CheckTable  :" + ex.Message);
               return 0;
           }
       }

       /// <summary>
       /// Flag reports whether a maximum exists: it is set to "F" and becomes "T" only when a
       /// non-null P_Id is read, so an empty table gives 0 with "F" while a stored id of 0 gives 0
       /// with "T".
       /// </summary>
       public int MaxCount(ref string Flag)
       {
           try
           {
               cn = objCmp.ConnectForReader(0);
               int Max = 0;
               // Flag is assigned after the connection opens, so a failure to connect leaves the
               // caller's Flag value unchanged.
               Flag = "F";
               MySqlCommand cmdForMax = new MySqlCommand("SELECT max(P_Id)Max FROM z_patch_history", cn);
               MySqlDataReader oSqlDataReader;
               oSqlDataReader = cmdForMax.ExecuteReader();
               if (oSqlDataReader.HasRows)
               {
                   oSqlDataReader.Read();
                   if (oSqlDataReader["Max"] != null)
                       if (oSqlDataReader["Max"].ToString() != "")
                       {
                           Flag = "T";
                           Max = int.Parse(oSqlDataReader["Max"].ToString());
                       }
               }

               return Max;
           }

           catch (Exception ex)
           {
               MessageBox.Show("Err ~ PatchHistory ~ CheckTable  :" + ex.Message);
               return 0;
           }
       }

       
       /// <summary>
       /// Inserts the patch row when its P_Id is not yet stored, otherwise appends Obj's Extra3 to
       /// the stored P_Extra3. An empty DBName selects the default connection; any other value
       /// opens a connection to that database. Returns the data layer's result for an insert, 1 for
       /// an update, and 0 after showing a message on error.
       /// </summary>
       public int Save(PatchHistory Obj,string DBName)
       {

           try
           {

               if (DBName == "")
               {
                   cn = objCmp.ConnectForReader(0);
               }
               else
               {
                   cn = objCmp.ConnectForNewConnection(DBName);
               }
               string str;
               // Id is a long, so concatenating it into the SQL text only ever adds a number.
               str = "select count(*) from z_patch_history where P_Id = " + Obj.Id__P_Id;
               MySqlCommand objsqlforSerialReader = new MySqlCommand(str, cn);
               int count = int.Parse(objsqlforSerialReader.ExecuteScalar().ToString());
               if (count == 0)
               {
                   AmiData amiDataObj = new AmiData();

                   // SaveFlag "New" is set on Obj before it is passed to ObjAmiDL.Save as an
                   // AmiData, so the flag travels with the object.
                   Obj.SaveFlag = "New";
                   amiDataObj = Obj;
                   int i = 0;
                   if (DBName == "")
                   {
                       // The same DBName test as above picks the matching overload, so the insert
                       // goes to the database that was just checked.
                       i = ObjAmiDL.Save(amiDataObj);
                   }
                   else
                   {
                       i = ObjAmiDL.Save(amiDataObj, DBName);
                   }

                   return i;
               }
               else
               {
                   // A leading comma separates tags: a stored "A" with Extra3 "B" becomes "A,B"
                   // after the concat below.
                   string str1 = "," + Obj.Extra3__P_Extra3;
                   // TRIM removes only leading and trailing spaces, not the commas.
                   str = "update z_patch_history set P_Extra3 = trim(concat(P_Extra3,@extra3))  where P_Id = " + Obj.Id__P_Id;
                   if (DBName == "")
                   {
                       cn = objCmp.ConnectForReader(0);
                       objsqlforSerialReader = new MySqlCommand(str, cn);
                       objsqlforSerialReader.Parameters.AddWithValue("@extra3", str1);
                       objsqlforSerialReader.ExecuteNonQuery();
                   }
                   else
                   {
                       cn = objCmp.ConnectForNewConnection(DBName);
                       objsqlforSerialReader = new MySqlCommand(str, cn);
                       objsqlforSerialReader.Parameters.AddWithValue("@extra3", str1);
                       objsqlforSerialReader.ExecuteNonQuery();
                   }
               }

               

               return 1;
           }

           catch (Exception ex)
           {
               MessageBox.Show("eRR ~ PatchHistory ~ Save :" + ex.Message);

               return 0;
           }


       }
        
       /// <summary>
       /// Mirrors Save for z_patch_history_1617, but both the existence check and the update match
       /// on P_Id together with the current MacId, so the same patch id can be stored once per
       /// machine.
       /// </summary>
       public int Save_1617(PatchHistory1617 Obj, string DBName)
       {

           try
           {

               if (DBName == "")
               {
                   cn = objCmp.ConnectForReader(0);
               }
               else
               {
                   cn = objCmp.ConnectForNewConnection(DBName);
               }
               string str;
               str = "select count(*) from z_patch_history_1617 where P_Id = " + Obj.Id__P_Id + " and P_MacId = @macId";
               MySqlCommand objsqlforSerialReader = new MySqlCommand(str, cn);
               // The MacId comes from the global object, not from Obj, so rows are always checked
               // and tagged for the machine running the code.
               objsqlforSerialReader.Parameters.AddWithValue("@macId", oGlobal.MacId);
               int count = int.Parse(objsqlforSerialReader.ExecuteScalar().ToString());
               if (count == 0)
               {
                   AmiData amiDataObj = new AmiData();

                   Obj.SaveFlag = "New";
                   amiDataObj = Obj;
                   int i = 0;
                   if (DBName == "")
                   {
                       i = ObjAmiDL.Save(amiDataObj);
                   }
                   else
                   {
                       i = ObjAmiDL.Save(amiDataObj, DBName);
                   }

                   return i;
               }
               else
               {
                   string str1 = "," + Obj.Extra3__P_Extra3;
                   str = "update z_patch_history_1617 set P_Extra3 = trim(concat(P_Extra3,@extra3))  where P_Id = " + Obj.Id__P_Id + " and P_MacId = @macId";
                   if (DBName == "")
                   {
                       cn = objCmp.ConnectForReader(0);
                       objsqlforSerialReader = new MySqlCommand(str, cn);
                       objsqlforSerialReader.Parameters.AddWithValue("@extra3", str1);
                       objsqlforSerialReader.Parameters.AddWithValue("@macId", oGlobal.MacId);
                       objsqlforSerialReader.ExecuteNonQuery();
                   }
                   else
                   {
                       cn = objCmp.ConnectForNewConnection(DBName);
                       objsqlforSerialReader = new MySqlCommand(str, cn);
                       objsqlforSerialReader.Parameters.AddWithValue("@extra3", str1);
                       objsqlforSerialReader.Parameters.AddWithValue("@macId", oGlobal.MacId);
                       objsqlforSerialReader.ExecuteNonQuery();
                   }
               }



               return 1;
           }

           catch (Exception ex)
           {
               MessageBox.Show("eRR ~ PatchHistory ~ Save :" + ex.Message);

               return 0;
           }


       }

       /// <summary>
       /// Creates z_patch_history with one column per property of this class, keyed on P_Id. The
       /// statement has no IF NOT EXISTS, so calling it when the table already exists raises an
       /// error that is shown in a message box; callers can run CheckTable first.
       /// </summary>
       public void CreateTable()
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
       
                string qry = "";

                qry = "CREATE TABLE `z_patch_history` ( ";
                // P_Id is decimal(18,0), while the MaxCount methods parse the maximum with
                // int.Parse, so ids beyond the int range come back as 0.
                qry += "  `P_Id` decimal(18,0) NOT NULL, ";
                qry += "  `P_VersionNO` varchar(200) DEFAULT NULL,";
                qry += "  `P_ShortDesc` varchar(200) DEFAULT NULL,";
                qry += "  `P_Description` varchar(500) DEFAULT NULL,";
                qry += "  `P_Develope` varchar(200) DEFAULT NULL,";
                qry += "  `P_CreatedDate` datetime DEFAULT NULL,";
                qry += "  `P_ImplementDate` datetime DEFAULT NULL,";
                qry += "   `P_Extra1` varchar(200) DEFAULT NULL,";
                qry += "  `P_Extra2` varchar(200) DEFAULT NULL,";
                qry += "  `P_Extra3` varchar(200) DEFAULT NULL,";
                qry += "  PRIMARY KEY (`P_Id`), ";
                // A separate BTREE index named P_Id is declared on the same column that already
                // carries the primary key.
                qry += "  KEY `P_Id` (`P_Id`) USING BTREE  )";

                MySqlCommand objsql = new MySqlCommand(qry, cn);
                objsql.ExecuteNonQuery();
       
             
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ PatchHistory ~ CheckTable  :" + ex.Message);
            }
        }


    }
}
