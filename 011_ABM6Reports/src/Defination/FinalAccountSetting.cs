/*
 * Keeps per-group settings for the final account reports in the setting_finalacc table. Each row
 * holds a flag and a sequence number for each of four reports, chosen by the strings "Trial
 * Balance", "Balance Sheet", "Trading Balance" and "Profit & Loss". An instance serves both as the
 * service and as a row object: the read methods create one new instance per returned row and copy
 * every column into the matching property. duplicate and Delete switch a report's flag on or off
 * for a group in place, and duplicateRead counts a group's rows that are already on a report.
 * SaveFromGrid passes edited rows to the data layer as inserts or edits. Errors are shown in a
 * message box and returned as null or 0 instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;

namespace ABM6_Reports.Defination
{
    /// <summary>
    /// Derives from AmiData so that SaveFromGrid can assign a list element to an AmiData variable
    /// and hand it straight to ObjAmiDL.Save.
    /// </summary>
    public class FinalAccountSetting : AmiData
    {
        /// <summary>
        /// Source of every connection: index 0 is used for queries that read, and index 1 for the
        /// update commands in duplicate and Delete.
        /// </summary>
        private Company objCmp;
        /// <summary>
        /// Overwritten by each method call, so it only ever refers to the connection opened most
        /// recently.
        /// </summary>
        private MySqlConnection cn;
        /// <summary>
        /// A second connection, so an update can run while a reader on cn is still open, which one
        /// MySqlConnection does not allow.
        /// </summary>
        private MySqlConnection cn1;

        private ABM6_Global oGlobal;
        /// <summary>
        /// Data layer built from the same company and global objects, used only by SaveFromGrid.
        /// </summary>
        private AmiDataDL ObjAmiDL;

        public FinalAccountSetting(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        private int tId;
        /// <summary>
        /// The text after the double underscore in each property name is the column that the read
        /// methods copy into it, here T_Id.
        /// </summary>
        public int ID__T_Id { set { tId = value; } get { return tId; } }

        private long grpId;
        /// <summary>
        /// Held as long but filled through int.Parse, so group ids beyond the int range make the
        /// read methods fail.
        /// </summary>
        public long GrpID__T_GrpId { set { grpId = value; } get { return grpId; } }

        private string grpName;
        public string GrpName__T_GrpName { set { grpName = value; } get { return grpName; } }

        private string grpDisplayName;
        public string GrpDisplayName__T_GrpDisplayName { set { grpDisplayName = value; } get { return grpDisplayName; } }

        private string type;
        public string Type__T_Type { set { type = value; } get { return type; } }

        private int level;
        public int Level__T_Level { set { level = value; } get { return level; } }

        private string showGrpName;
        public string Showgrpname__T_ShowGrpName { set { showGrpName = value; } get { return showGrpName; } }

        private string showLedgers;
        public string ShowLedger__T_ShowLedgers { set { showLedgers = value; } get { return showLedgers; } }

        private string showLedgerClsgBal;
        public string ShowLedgerClsgBal__T_ShowLedgerClsgBal { set { showLedgerClsgBal = value; } get { return showLedgerClsgBal; } }

        /// <summary>
        /// One inclusion flag per report: TB is set for "Trial Balance", BL for "Balance Sheet", PL
        /// for "Profit &amp; Loss" and TA for "Trading Balance".
        /// </summary>
        private bool tbFlag;
        public bool TBFlag__T_TBFlag { set { tbFlag = value; } get { return tbFlag; } }

        private bool blFlag;
        public bool BLFlag__T_BLFlag { set { blFlag = value; } get { return blFlag; } }

        private bool plFlag;
        public bool PLFlag__T_PLFlag { set { plFlag = value; } get { return plFlag; } }

        private bool taFlag;
        public bool TAFlag__T_TAFlag { set { taFlag = value; } get { return taFlag; } }

        /// <summary>
        /// Ordering value per report, set to 0 by Delete when the group is taken off that report.
        /// </summary>
        private int tbSeq;
        public int TBSeq__T_TBSeq { set { tbSeq = value; } get { return tbSeq; } }

        private int blSeq;
        public int BLSeq__T_BLSeq { set { blSeq = value; } get { return blSeq; } }

        private int plSeq;
        public int PLSeq__T_PLSeq { set { plSeq = value; } get { return plSeq; } }

        private int taSeq;
        public int TASeq__T_TASeq { set { taSeq = value; } get { return taSeq; } }

        private string rowFlag;
        /// <summary>
        /// Row state for SaveFromGrid: "N" means insert, and any other value, null included, means
        /// edit.
        /// </summary>
        public string flag { set { rowFlag = value; } get { return rowFlag; } }



        /// <summary>
        /// Returns the rows whose flag is set for the named report, or every row when the name
        /// matches none of the four. Returns null on any error, which throws away rows already
        /// read.
        /// </summary>
        public List<FinalAccountSetting> ReadALLForAccountSetting(string AccSettingType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<FinalAccountSetting> ls = new List<FinalAccountSetting>();

                string qry = "";


                qry = "Select * from setting_finalacc ";

                // The checks are separate ifs, but the four names are all different, so at most
                // one where clause is added.
                if (AccSettingType == "Trial Balance")
                {
                    qry += " where  T_TBFlag ='1' ";
                }
                if (AccSettingType == "Balance Sheet")
                {
                    qry += " where  T_BLFlag = '1'";
                }
                if (AccSettingType == "Trading Balance")
                {
                    qry += " where T_TAFlag ='1'";
                }
                if (AccSettingType == "Profit & Loss")
                {
                    qry += " where T_PLFlag = '1' ";
                }
                MySqlCommand Cmd;
                Cmd = new MySqlCommand(qry, cn);
                MySqlDataReader dt;
                dt = Cmd.ExecuteReader();
                // Each value goes through ToString and then a parse. bool.Parse accepts only the
                // text True or False, so a flag column read back in any other form throws and the
                // catch returns null.
                while (dt.Read())
                {
                    FinalAccountSetting f = new FinalAccountSetting(objCmp, oGlobal);
                    f.ID__T_Id = int.Parse(dt["T_Id"].ToString());
                    f.GrpID__T_GrpId = int.Parse(dt["T_GrpId"].ToString());
                    f.GrpName__T_GrpName = dt["T_GrpName"].ToString();
                    f.GrpDisplayName__T_GrpDisplayName = dt["T_GrpDisplayName"].ToString();
                    f.Type__T_Type = dt["T_Type"].ToString();
                    f.Level__T_Level = int.Parse(dt["T_Level"].ToString());
                    f.Showgrpname__T_ShowGrpName = dt["T_ShowGrpName"].ToString();
                    f.ShowLedger__T_ShowLedgers = dt["T_ShowLedgers"].ToString();
                    f.ShowLedgerClsgBal__T_ShowLedgerClsgBal = dt["T_ShowLedgerClsgBal"].ToString();
                    f.TBFlag__T_TBFlag = bool.Parse(dt["T_TBFlag"].ToString());
                    f.TAFlag__T_TAFlag = bool.Parse(dt["T_TAFlag"].ToString());
                    f.BLFlag__T_BLFlag = bool.Parse(dt["T_BLFlag"].ToString());
                    f.PLFlag__T_PLFlag = bool.Parse(dt["T_PLFlag"].ToString());
                    f.TASeq__T_TASeq = int.Parse(dt["T_TASeq"].ToString());
                    f.TBSeq__T_TBSeq = int.Parse(dt["T_TBSeq"].ToString());
                    f.BLSeq__T_BLSeq = int.Parse(dt["T_BLSeq"].ToString());
                    f.PLSeq__T_PLSeq = int.Parse(dt["T_PLSeq"].ToString());
                    ls.Add(f);
                }
                dt.Close();

                return ls;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~FinalAccountSetting~ ReadAllAccountSetting() :" + ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Returns the next free T_Id as the current maximum plus one, so a maximum of 7 gives 8.
        /// Returns 0 if the query fails.
        /// </summary>
        public int getid()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                String qry = "";
                int nId = 0;
                int newid = 0;
                qry = "SELECT max(t_id) as t_id from setting_finalacc";
                MySqlCommand Cmd = new MySqlCommand(qry, cn);
                MySqlDataReader dt = Cmd.ExecuteReader();
                // MAX always returns one row, so the loop runs once. On an empty table that row is
                // NULL, which maps to 0 and gives 1.
                while (dt.Read())
                {
                    nId = dt["t_id"] == DBNull.Value ? 0 : int.Parse(dt["t_id"].ToString());
                    newid = nId + 1;
                }
                dt.Close();
                return newid;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~FinalAccountSetting~ GetID() :" + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Looks the row up by group id, not by T_Id. With no match it returns a fresh instance
        /// holding default values (ID 0 and null strings). With several matches the values of the
        /// last row read remain.
        /// </summary>
        public FinalAccountSetting Read(long id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                FinalAccountSetting ob = new FinalAccountSetting(objCmp, oGlobal);

                string qry = "";
                qry = "Select * from setting_finalacc where t_GrpId = " + id + " ";
                MySqlCommand Cmd = new MySqlCommand(qry, cn);
                MySqlDataReader dt = Cmd.ExecuteReader();
                while (dt.Read())
                {
                    ob.ID__T_Id = int.Parse(dt["T_Id"].ToString());
                    ob.GrpID__T_GrpId = int.Parse(dt["T_GrpId"].ToString());
                    ob.GrpName__T_GrpName = dt["T_GrpName"].ToString();
                    ob.GrpDisplayName__T_GrpDisplayName = dt["T_GrpDisplayName"].ToString();
                    ob.Type__T_Type = dt["T_Type"].ToString();
                    ob.Level__T_Level = int.Parse(dt["T_Level"].ToString());
                    ob.Showgrpname__T_ShowGrpName = dt["T_ShowGrpName"].ToString();
                    ob.ShowLedger__T_ShowLedgers = dt["T_ShowLedgers"].ToString();
                    ob.ShowLedgerClsgBal__T_ShowLedgerClsgBal = dt["T_ShowLedgerClsgBal"].ToString();
                    ob.TBFlag__T_TBFlag = bool.Parse(dt["T_TBFlag"].ToString());
                    ob.TAFlag__T_TAFlag = bool.Parse(dt["T_TAFlag"].ToString());
                    ob.BLFlag__T_BLFlag = bool.Parse(dt["T_BLFlag"].ToString());
                    ob.PLFlag__T_PLFlag = bool.Parse(dt["T_PLFlag"].ToString());
                    ob.TASeq__T_TASeq = int.Parse(dt["T_TASeq"].ToString());
                    ob.TBSeq__T_TBSeq = int.Parse(dt["T_TBSeq"].ToString());
                    ob.BLSeq__T_BLSeq = int.Parse(dt["T_BLSeq"].ToString());
                    ob.PLSeq__T_PLSeq = int.Parse(dt["T_PLSeq"].ToString());
                }
                dt.Close();
                return ob;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~FinalAccountSetting~ Read() : " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Counts the group's rows and, if there are any, sets the named report's flag to true on
        /// all of them. It returns that count, so 0 means the group has no row and nothing was
        /// changed. A failure also returns 0.
        /// </summary>
        public int duplicate(long GId, string accname)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int cnt = 0;
                string qry = "SELECT count(*) as id from setting_finalacc where  t_GrpId = " + GId + " ";

                MySqlCommand Cmd = new MySqlCommand(qry, cn);
                MySqlDataReader dt = Cmd.ExecuteReader();
                // COUNT(*) always returns exactly one row, so this check always passes and the
                // single Read gets the count.
                if (dt.HasRows)
                {
                    dt.Read();
                    cnt = int.Parse(dt["id"].ToString());

                    if (cnt > 0)
                    {
                        // The update runs on connection 1 because the reader on cn is still open
                        // at this point.
                        cn1 = objCmp.ConnectForReader(1);
                        string qry1 = "update setting_finalacc set";
                        // accname has to be one of the four report names, or no column follows
                        // set.
                        if (accname == "Trial Balance")
                        {
                            qry1 += "   T_TBFlag = true ";
                        }
                        if (accname == "Balance Sheet")
                        {
                            qry1 += "  T_BLFlag = true";
                        }
                        if (accname == "Trading Balance")
                        {
                            qry1 += "   T_TAFlag = true";
                        }
                        if (accname == "Profit & Loss")
                        {
                            qry1 += "  T_PLFlag = true ";
                        }


                        qry1 += "  where T_GrpId = " + GId + "";
                        MySqlCommand Cmd1 = new MySqlCommand(qry1, cn1);
                        Cmd1.ExecuteNonQuery();
                    }
                }
                dt.Close();
                return cnt;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ FinalAccountSetting ~ Duplicate :" + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Counts the group's rows that already carry the named report's flag, or all of the
        /// group's rows when accname matches none of the four names. An error also returns 0, which
        /// cannot be told apart from no match.
        /// </summary>
        public int duplicateRead(long GId, string accname)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int cnt = 0;
                string qry = "SELECT count(*) as id  from setting_finalacc where  t_GrpId = " + GId + " ";
                if (accname == "Trial Balance")
                {
                    qry += " and   T_TBFlag = true ";
                }
                if (accname == "Balance Sheet")
                {
                    qry += " and T_BLFlag = true";
                }
                if (accname == "Trading Balance")
                {
                    qry += "  and  T_TAFlag = true";
                }
                if (accname == "Profit & Loss")
                {
                    qry += " and T_PLFlag = true ";
                }

                MySqlCommand Cmd = new MySqlCommand(qry, cn);
                MySqlDataReader dt = Cmd.ExecuteReader();


                // Always true for a COUNT query, as in duplicate.
                if (dt.HasRows)
                {
                    dt.Read();
                    cnt = int.Parse(dt["id"].ToString());
                }
                dt.Close();
                return cnt;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ FinalAccountSetting ~ DuplicateRead :" + ex.Message);
                return 0;
            }
        }



        /// <summary>
        /// Saves each row in list order through ObjAmiDL.Save, as an insert when flag is "N" and as
        /// an edit otherwise. It returns only the result of the last Save, so an empty list returns
        /// 0.
        /// </summary>
        public int SaveFromGrid(List<FinalAccountSetting> lstfinalsetting)
        {
            try
            {
                AmiData objAmiData = new AmiData();
                int f = 0;
                for (int x = 0; x < lstfinalsetting.Count; x++)
                {
                    if (lstfinalsetting[x].flag == "N")
                    {
                        lstfinalsetting[x].ID__T_Id = int.Parse(lstfinalsetting[x].ID__T_Id.ToString());
                        objAmiData.SaveFlag = "New";
                        // From here objAmiData refers to the list element itself, so SaveFlag,
                        // TableName and WhereCondition are written onto the caller's objects.
                        objAmiData = lstfinalsetting[x];
                        objAmiData.SaveFlag = "New";
                        objAmiData.TableName = "setting_finalacc";
                        f = ObjAmiDL.Save(objAmiData);
                    }
                    else
                    {
                        objAmiData.SaveFlag = "Edit";
                        objAmiData = lstfinalsetting[x];
                        objAmiData.SaveFlag = "Edit";
                        // Edits are matched on the group id, not on T_Id, so every row with that
                        // T_GrpId is the target.
                        objAmiData.WhereCondition =" T_GrpId =" + lstfinalsetting[x].GrpID__T_GrpId;
                        objAmiData.TableName = "setting_finalacc";
                        f = ObjAmiDL.Save(objAmiData);
                    }
                }
                return f;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~FinalAccountSetting~ Save() :" + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Does not remove the row. It clears the named report's flag and sets that report's
        /// sequence to 0, which leaves the group's settings for the other reports as they were. It
        /// returns 1 once the command runs, whether or not any row matched, and 0 on error.
        /// </summary>
        public int Delete(long GId, string accname)
        {
            try
            {
                cn1 = objCmp.ConnectForReader(1);
                string qry1 = "update setting_finalacc set";
                if (accname == "Trial Balance")
                {
                    qry1 += "   T_TBFlag = false ,T_TBSeq = '0'  ";
                }
                if (accname == "Balance Sheet")
                {
                    qry1 += "  T_BLFlag = false,T_BLSeq = '0'  ";
                }
                if (accname == "Trading Balance")
                {
                    qry1 += "   T_TAFlag = false,T_TASeq = '0'  ";
                }
                if (accname == "Profit & Loss")
                {
                    qry1 += "  T_PLFlag = false,T_PLSeq = '0' ";
                }

                qry1 += "  where T_GrpId = " + GId + "";
                MySqlCommand Cmd1 = new MySqlCommand(qry1, cn1);
                Cmd1.ExecuteNonQuery();
                return 1;
            }
            catch(Exception ex)
            {
                MessageBox.Show("Err ~ FinalAccountSetting ~ Duplicate :" + ex.Message);
                return 0;
            }
        }

        


    }
}
