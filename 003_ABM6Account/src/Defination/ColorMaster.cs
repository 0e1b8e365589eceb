/*
 * Holds one color_master row as properties and reads and writes that table in MySQL. A new save
 * takes a record number from GetRecId, which is the highest CM_RecId for this machine plus one. It
 * then builds the full id in GetId from a machine prefix and that number, and hands the object
 * itself to AmiDataDL.Save. When SaveAllFlag is "Y", the save is repeated in every database listed
 * in the company table. Deleting only sets CM_DeleteFlag to 'T', and the read methods return only
 * rows flagged 'F'; the duplicate checks and Save_ColorName_Retrive let a caller find and revive a
 * deleted row. Each data method catches its own exceptions, shows and logs the message, and
 * returns 0, false or nothing instead of throwing.
 */
using System;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;

namespace ABM6_Account.Defination
{
    public class ColorMaster : AmiData
    {
        /// <summary>
        /// Company object that supplies the connections, the dtCmpName list of databases and
        /// CurrentYear.
        /// </summary>
        private Company objCmp;
        /// <summary>
        /// Shared connection field; every method reassigns it before running its command, so no
        /// method relies on the one set by another.
        /// </summary>
        private MySqlConnection cn;
        private ABM6_Global oGlobal;
        private AmiDataDL ObjAmiDL;
        /// <summary>
        /// Filled only in the catch blocks, in the form "Err ~ class ~ method() : message Source :
        /// source", before it is shown and logged.
        /// </summary>
        private string LogMessage = "";

        /// <summary>
        /// TableName is set on the AmiData base because Save passes this same object to the data
        /// layer typed as AmiData.
        /// </summary>
        public ColorMaster(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            base.TableName = "color_master";
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        /* public variables */

          private long lId;
          /// <summary>
          /// Full id produced by GetId; Delete, Read and both duplicate checks select on CM_Id with
          /// this value.
          /// </summary>
          public long Id__CM_Id
          {
              get { return lId; }
              set { lId = value; }
          }

          private long lMacId;
          /// <summary>
          /// Save overwrites this with oGlobal.MacId for new records, so any earlier value is
          /// ignored.
          /// </summary>
          public long MacId__CM_MacId
          {
              get { return lMacId; }
              set { lMacId = value; }
          }

          private long lRecId;
          /// <summary>
          /// Per-machine counter from GetRecId, kept in the low digits of Id.
          /// </summary>
          public long RecId__CM_RecId
          {
              get { return lRecId; }
              set { lRecId = value; }
          }

          private long lUserId;
          public long UserId__CM_UserId
          {
              get { return lUserId; }
              set { lUserId = value; }
          }

          private string sYear;
          /// <summary>
          /// Save_ColorName_Retrive sets the stored CM_Year of a revived row to the company's
          /// CurrentYear.
          /// </summary>
          public string Year__CM_Year
          {
              get { return sYear; }
              set { sYear = value; }
          }

          private string sColorName;
          public string ColorName__CM_ColorName
          {
              get { return sColorName; }
              set { sColorName = value; }
          }

          private string sColorCode;
          public string ColorCode__CM_ColorCode
          {
              get { return sColorCode; }
              set { sColorCode = value; }
          }

          private string sShade;
          public string Shade__CM_Shade
          {
              get { return sShade; }
              set { sShade = value; }
          }

          private string sExtra1;
          public string Extra1__CM_Extra1
          {
              get { return sExtra1; }
              set { sExtra1 = value; }
          }

          private string sExtra2;
          public string Extra2__CM_Extra2
          {
              get { return sExtra2; }
              set { sExtra2 = value; }
          }

          private string sDBName;
          /// <summary>
          /// When non-empty, GetRecId opens a separate connection to this database instead of
          /// reader connection 1, so the record number is counted there.
          /// </summary>
          public string DBName
          {
              get { return sDBName; }
              set { sDBName = value; }
          }
        /* public variables */

        /* public methods */

        public long GetRecId(string DBName)
        {
            try
            {

                int iRecId;
                if (DBName != null && DBName.ToString() != "")
                {
                    cn = objCmp.ConnectForNewConnection(DBName);
                }
                else
                {
                    cn = objCmp.ConnectForReader(1);
                }
                iRecId = 0;
                MySqlCommand command = new MySqlCommand("select max(CM_RecId) from color_master where  CM_MacId="+ oGlobal.MacId, cn);
                MySqlDataReader reader = command.ExecuteReader();
                reader.Read();
                // MAX over zero matching rows gives NULL, which the reader returns as DBNull; that
                // is the case that starts numbering at 1.
                if (!(reader.GetValue(0) is DBNull))
                {
                    iRecId = int.Parse(reader.GetValue(0).ToString());
                    iRecId++;
                }
                else
                {
                    iRecId = 1;
                }

                reader.Close();
                return iRecId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Joins a machine prefix and the record number into one id. Example: machine 3, SFlag
        /// empty, RecId 42 and the default 5 digits give prefix 103 and pow 100000, so the id is
        /// 103 × 100000 + 42 = 10300042. Save passes SaveAllFlag as SFlag, so "Y" selects the 8
        /// prefix.
        /// </summary>
        public long GetId(long RecId, string SFlag)
        {
            try
            {
                long lId;
                int MacId = 0;
                int iMC = oGlobal.MacId;
                if (SFlag != null && SFlag.ToString() != "")
                {
                    // Machines below 10 get a zero pad, so machine 3 becomes 803 with the flag set
                    // and 103 without; machine 10 and up takes no pad (12 gives 812 or 112).
                    if (iMC < 10)
                        MacId = int.Parse("80" + iMC.ToString());
                    else
                        MacId = int.Parse("8" + iMC.ToString());

                }
                else
                {
                    if (iMC < 10)
                        MacId = int.Parse("10" + iMC.ToString());
                    else
                        MacId = int.Parse("1" + iMC.ToString());
                }

                lId = MacId * 10000000 + RecId;

                // Digits comes from MasterIdDigits in the Common section of the company INI and
                // defaults to "5". The record number uses the low Digits decimal places, so it
                // stays apart from the prefix only while it is below 10^Digits.
                int Digits = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                long pow = Convert.ToInt64(Math.Pow(10, Digits));

                // MacId is an int but pow is a long, so the product is computed in long.
                lId = MacId * pow + RecId;
                return lId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Dispatches on SaveFlag: "New" assigns MacId, RecId and Id first, "Edit" saves with the
        /// values already held, and any other value saves nothing and returns 0. A data-layer
        /// result of 1 is replaced by the record's Id. Otherwise that result itself is returned,
        /// and with SaveAllFlag "Y" it is the result of the last database in the loop.
        /// </summary>
        public long Save(ColorMaster objColorMaster)
        {
            try
            {
                long lId = 0;
                AmiData objAmiData = new AmiData();
                if (objColorMaster.SaveFlag == "New")
                {
                    objColorMaster.MacId__CM_MacId = oGlobal.MacId;
                    // GetRecId receives DBName, so a set DBName makes the record number come from
                    // that database rather than the default one.
                    objColorMaster.RecId__CM_RecId = GetRecId(objColorMaster.DBName);
                    objColorMaster.Id__CM_Id = GetId(objColorMaster.RecId__CM_RecId, objColorMaster.SaveAllFlag);
                    // objAmiData now refers to the same object, so setting its SaveFlag also sets
                    // objColorMaster.SaveFlag.
                    objAmiData = objColorMaster;
                    objAmiData.SaveFlag = "New";
                    lId = ObjAmiDL.Save(objAmiData);

                    if (objColorMaster.SaveAllFlag == "Y")
                    {
                        // Saves the same object, with the same Id, once into each DBName listed in
                        // dtCmpName, after the default save above.
                        for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                        {
                            string DatabaseName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                            lId = ObjAmiDL.Save(objAmiData, DatabaseName.ToString());
                        }
                    }
                    if (lId == 1)
                    {
                        lId = objColorMaster.Id__CM_Id;
                    }
                }
                else if (objColorMaster.SaveFlag == "Edit")
                {

                    objAmiData = objColorMaster;
                    objAmiData.SaveFlag = "Edit";
                    lId = ObjAmiDL.Save(objAmiData);

                    if (objColorMaster.SaveAllFlag == "Y")
                    {
                        for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                        {
                            string DatabaseName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                            lId = ObjAmiDL.Save(objAmiData, DatabaseName.ToString());
                        }
                    }
                    if (lId == 1)
                    {
                        lId = objColorMaster.Id__CM_Id;
                    }
                }

                return lId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Counts color_master rows with this name other than the row whose CM_Id equals Id, so an
        /// edited record does not match itself. Deleted rows count too. The MIN of CM_DeleteFlag is
        /// 'F' if any match is live and 'T' only if every match is deleted. With no match the MIN
        /// is NULL, DeleteFlag keeps its incoming value and the result is false. An error also
        /// returns false.
        /// </summary>
        public bool IsDuplicate_ColorName(string Name, long Id, ref string DeleteFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                int ctr = 0;
                string srt = "";
                srt = "select count(*) ctr ,min(CM_DeleteFlag) CM_DeleteFlag from color_master where CM_ColorName=@Name and CM_Id!=" + Id;
                MySqlCommand cmd2 = new MySqlCommand(srt, cn);
                cmd2.Parameters.AddWithValue("@Name", Name);
                MySqlDataReader readr2 = cmd2.ExecuteReader();
                while (readr2.Read())
                {
                    ctr = int.Parse(readr2["ctr"].ToString());

                    if (readr2["CM_DeleteFlag"] != null && readr2["CM_DeleteFlag"].ToString() != "")
                    {
                        DeleteFlag = readr2["CM_DeleteFlag"].ToString();
                    }
                }
                readr2.Close();

                if (ctr == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Same check as IsDuplicate_ColorName, applied to CM_ColorCode.
        /// </summary>
        public bool IsDuplicate_ColorCode(string Code, long Id, ref string DeleteFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                int ctr = 0;
                string srt = "";
                srt = "select count(*) ctr ,min(CM_DeleteFlag) CM_DeleteFlag from color_master where CM_ColorCode=@Code and CM_Id !=" + Id;
                MySqlCommand cmd2 = new MySqlCommand(srt, cn);
                cmd2.Parameters.AddWithValue("@Code", Code);
                MySqlDataReader readr2 = cmd2.ExecuteReader();
                while (readr2.Read())
                {
                    ctr = int.Parse(readr2["ctr"].ToString());

                    if (readr2["CM_DeleteFlag"] != null && readr2["CM_DeleteFlag"].ToString() != "")
                    {
                        DeleteFlag = readr2["CM_DeleteFlag"].ToString();
                    }
                }
                readr2.Close();

                if (ctr == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Revives a soft-deleted row with the given name: setting its flag back to 'F' and its
        /// year to the current year. When SaveFlag is "Edit", the record being edited is
        /// soft-deleted first, so the revived row takes its place. Returns 1 after the update and 0
        /// on error.
        /// </summary>
        public int Save_ColorName_Retrive(string Name, string SaveFlag, long EditId)
        {
            try
            {
                int i;
                if (SaveFlag == "Edit")
                {
                    i = Delete(EditId);
                }

                cn = objCmp.ConnectForReader(1);
                string srt = "";

                // id of the deleted record with this name, restored below
                long k = 0;
                srt = "select CM_Id from color_master where CM_ColorName=@Name  AND CM_DeleteFlag ='T'";
                MySqlCommand cmd2 = new MySqlCommand(srt, cn);
                cmd2.Parameters.AddWithValue("@Name", Name);
                MySqlDataReader readr2 = cmd2.ExecuteReader();

                // If several deleted rows share the name, k ends on the last one read. If there
                // are none, k stays 0 and the update targets CM_Id 0.
                while (readr2.Read())
                {
                    k = long.Parse(readr2["CM_Id"].ToString());
                }
                readr2.Close();

                // Reads above use reader connection 1, while this update, like Delete, runs on
                // connection 0.
                cn = objCmp.ConnectForReader(0);
                srt = "Update   color_master Set CM_DeleteFlag = 'F',CM_Year = @Year  where CM_Id=" + k;
                MySqlCommand cm = new MySqlCommand(srt, cn);
                cm.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cm.ExecuteNonQuery();

                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Soft delete: the row stays in the table with CM_DeleteFlag 'T' and drops out of ReadAll
        /// and Read. The result is 0 both after success and after an error.
        /// </summary>
        public int Delete(long GrpId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "Update   color_master Set CM_DeleteFlag = 'T'  where CM_Id=" + GrpId + "";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// dt is replaced before the query runs, so on an error the caller gets an empty table
        /// rather than its old one.
        /// </summary>
        public void ReadAll(ref DataTable dt)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string sql = " select * from color_master where CM_DeleteFlag = 'F' ";
                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
                da.Fill(dt);
                return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }

        }

        /// <summary>
        /// Returns an empty table when the id does not exist or the row is soft-deleted.
        /// </summary>
        public void Read(ref DataTable dt, long Id)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string sql = " select * from color_master WHERE CM_DeleteFlag = 'F' and CM_ID = " + Id + " ";
                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
                da.Fill(dt);
                return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /* public methods */
    }
}
