/*
 * Provides MySQL data access for godown records, plus plain record classes for units, sizes, HSN
 * codes and distances. Every GodownMasterDL method first opens a reader connection from the
 * Company object and keeps it in a shared field. New or edited godowns are written through
 * AmiDataDL, while reads, deletes and duplicate checks run direct SQL on godown_master. A failure
 * in any GodownMasterDL method is shown in a message box, written to the global exception log and
 * turned into a return of 0, null or false. UnitMaster, HSNMaster and DistanceMaster derive from
 * AmiData, set their table name and hold values, while SizeMaster loads its own rows from
 * size_master.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
using LorraTor;
using Weldano;

namespace ABM6_Item
{
    /// <summary>
    /// Reads, writes and checks godown_master rows for one company, and reports its own errors
    /// instead of throwing them to the caller.
    /// </summary>
    public class GodownMasterDL
    {
        Company objCmp;
        /// <summary>
        /// Reassigned at the start of every method from objCmp.ConnectForReader(0), so each call
        /// works on the connection it has just opened.
        /// </summary>
        MySqlConnection cn;
        public int GodownId;
        ABM6_Global oGlobal;
        public int Id;
        /// <summary>
        /// Built in the constructor from the same Company and global objects, and used only by Save
        /// to write the record.
        /// </summary>
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Reused by every catch block to build the text that is shown and logged.
        /// </summary>
        string LogMessage = "";
        #region Constructor
        public GodownMasterDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }
        #endregion

        /// <summary>
        /// Returns the value of ObjAmiDL.Save, or 0 when GetId fails, when SaveFlag is neither
        /// "New" nor "Edit", or when an exception is caught.
        /// </summary>
        public int Save(GodownMaster ObjGodown)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                AmiData ad = new AmiData();
                int Column = 0;
                // SaveFlag is compared case-sensitively, so any other spelling falls through both
                // branches and writes nothing.
                if (ObjGodown.SaveFlag == "New")
                {
                    // The new id is max(GM_Id)+1 read at this moment, so two machines saving at
                    // once can compute the same id. If GetId fails it returns 0, and nothing is
                    // saved.
                    long Id = GetId();
                    if (Id == 0)
                    {
                        return 0;
                    }
                    // A new record takes the machine id from the global object, and its record id
                    // equals its GM_Id. For example, if GetId returns 42, both Id__GM_Id and
                    // RecordId__GM_RecId become 42.
                    ObjGodown.MacId__GM_MacId = oGlobal.MacId;
                    // Convert.ToInt32 throws OverflowException for an id above int.MaxValue, and
                    // the catch block then turns that into a return of 0.
                    ObjGodown.Id__GM_Id = Convert.ToInt32(Id);
                    ObjGodown.RecordId__GM_RecId = Convert.ToInt32(ObjGodown.Id__GM_Id);
                    ad = ObjGodown;
                    Column = ObjAmiDL.Save(ad);
                }
                else if (ObjGodown.SaveFlag == "Edit")
                {
                    ad = ObjGodown;
                    Column = ObjAmiDL.Save(ad);
                }
                return Column;

            }
            catch (Exception e)
            {
                // Produces text such as "Err ~ GodownMasterDL ~  Save()  :   <message> Source :
                // <source>", which is shown first and then logged.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns the next free GM_Id, computed as max(GM_Id)+1. It returns 1 when the table has
        /// no ids and 0 on error, and Save treats 0 as failure.
        /// </summary>
        public long GetId()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int counter;
                MySqlCommand cmd = new MySqlCommand("select max(GM_Id) from godown_master", cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    // On an empty table, max() still returns one row whose value is DBNull, which
                    // is why the numbering starts at 1 here.
                    if (dr.GetValue(0) is System.DBNull)
                    {
                        counter = 1;
                    }
                    else
                    {
                        // For example, a maximum of 41 is read as the text "41", parsed, and
                        // incremented to 42.
                        counter = int.Parse(dr.GetValue(0).ToString());
                        counter++;
                    }

                }
                else
                {
                    counter = 1;
                }
                dr.Close();
                return counter;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// An empty TextFilter returns every godown, and any other text keeps only names that
        /// contain it. Returns null on error.
        /// </summary>
        public List<GodownMaster> ReadAll(string TextFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<GodownMaster> GList = new List<GodownMaster>();
                string sqtr = "";
                sqtr = "select * from godown_master ";
                // A null TextFilter is not equal to "", so it also adds the filter. The pattern
                // then becomes "%%", which matches every non-null name.
                if (TextFilter != "")
                {
                    sqtr = sqtr + "     where GM_Name like @TextFilter";
                }
                MySqlCommand cmd = new MySqlCommand(sqtr, cn);
                if (TextFilter != "")
                {
                    // The text is wrapped in wildcards and passed as a parameter, so "Main"
                    // becomes "%Main%" and matches a name such as "North Main Store".
                    cmd.Parameters.AddWithValue("@TextFilter", "%" + TextFilter + "%");
                }
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    GodownMaster G = new GodownMaster();
                    // Only the descriptive columns are copied here. MacId, RecId and UserId keep
                    // their defaults, and only Read fills them.
                    G.Id__GM_Id = Convert.ToInt32(dr["GM_Id"]);
                    G.Code__GM_Code = dr["GM_Code"].ToString();
                    G.Name__GM_Name = dr["GM_Name"].ToString();
                    G.Alias__GM_Alias = dr["GM_Alias"].ToString();
                    G.Address1__GM_Address1 = dr["GM_Address1"].ToString();
                    G.Address2__GM_Address2 = dr["GM_Address2"].ToString();
                    G.Address3__GM_Address3 = dr["GM_Address3"].ToString();
                    G.city__GM_city = dr["GM_City"].ToString();
                    G.Pin__GM_Pin = dr["GM_Pin"].ToString();
                    G.State__GM_State = dr["GM_State"].ToString();
                    G.PrintingAddress__GM_PrintingAddress = dr["GM_PrintingAddress"].ToString();
                    G.Description__GM_Desc = dr["GM_Desc"].ToString();
                    GList.Add(G);
                }
                dr.Close();
                return GList;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Loads one godown by GM_Id, including the machine, record and user ids that ReadAll
        /// leaves out.
        /// </summary>
        public GodownMaster Read(long GodownId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("select * from godown_master where GM_Id=" + GodownId, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                // When no row matches, the caller gets this empty object, not null; null comes
                // back only from the catch block.
                GodownMaster G = new GodownMaster();
                if (dr.HasRows)
                {
                    dr.Read();
                    // Each id is converted through its text, so a DBNull column becomes "" and
                    // Convert.ToInt32 throws. The whole read then returns null.
                    G.Id__GM_Id = Convert.ToInt32(dr["GM_Id"].ToString());
                    G.MacId__GM_MacId = Convert.ToInt32(dr["GM_MacId"].ToString());
                    G.RecordId__GM_RecId = Convert.ToInt32(dr["GM_RecId"].ToString());
                    G.UserId__GM_UserId = Convert.ToInt32(dr["GM_UserId"].ToString());

                    G.Code__GM_Code = dr["GM_Code"].ToString();
                    G.Name__GM_Name = dr["GM_Name"].ToString();
                    G.Alias__GM_Alias = dr["GM_Alias"].ToString();
                    G.Address1__GM_Address1 = dr["GM_Address1"].ToString();
                    G.Address2__GM_Address2 = dr["GM_Address2"].ToString();
                    G.Address3__GM_Address3 = dr["GM_Address3"].ToString();
                    G.city__GM_city = dr["GM_City"].ToString();
                    G.Pin__GM_Pin = dr["GM_Pin"].ToString();
                    G.State__GM_State = dr["GM_State"].ToString();
                    G.PrintingAddress__GM_PrintingAddress = dr["GM_PrintingAddress"].ToString();
                    G.Description__GM_Desc = dr["GM_Desc"].ToString();

                }
                dr.Close();
                return G;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Removes the row with the given GM_Id.
        /// </summary>
        public int Delete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("delete from godown_master where GM_Id='" + Id + "'", cn);
                cmd.ExecuteNonQuery();
                // Returns 0 whether one row, no row or an error occurred, so the caller cannot use
                // the result to tell these cases apart.
                return 0;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// True when another row already has this code; the row whose GM_Id equals GodownId is
        /// skipped, so an edited record does not match itself.
        /// </summary>
        public bool IsDuplicate_GodownCode(string GodownCode, long GodownId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // A new record can pass an id that no row has, for example 0, because GetId never
                // hands out ids below 1.
                MySqlCommand cmd = new MySqlCommand("select count(*) from godown_master where GM_Code=@GodownCode and GM_Id!=" + GodownId, cn);
                // A null code is searched as the empty string.
                cmd.Parameters.AddWithValue("@GodownCode", GodownCode ?? "");
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error the code is reported as not duplicated.
                return false;
            }
        }

        /// <summary>
        /// Same check as IsDuplicate_GodownCode but on GM_Name: same-id exclusion, null searched as
        /// empty, false on error.
        /// </summary>
        public bool IsDuplicate_GodownName(string GodownName, long GodownId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("select count(*) from godown_master where GM_Name=@GodownName and GM_Id!=" + GodownId, cn);
                cmd.Parameters.AddWithValue("@GodownName", GodownName ?? "");
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
    }

    /// <summary>
    /// Holds one unit row. Each property name ends, after the double underscore, with a
    /// column-style name in the same way as the GodownMaster properties filled above.
    /// </summary>
    public class UnitMaster : AmiData
    {
        private long UM_Id;
        private int UM_MacId;
        private int UM_RecId;
        private int UM_UserId;
        private string UM_UnitCode;
        private string UM_Unit;
        private string UM_Remarks;
        public UnitMaster()
        {
            // Sets the AmiData table name for this record type.
            this.TableName = "unit_master";
        }
        public long UnitID__UM_Id
        {
            set { UM_Id = value; }
            get { return UM_Id; }
        }
        public int MacId__UM_MacId
        {
            set { UM_MacId = value; }
            get { return UM_MacId; }
        }
        public int RecId__UM_RecId
        {
            set { UM_RecId = value; }
            get { return UM_RecId; }
        }
        public int UserId__UM_UserId
        {
            set { UM_UserId = value; }
            get { return UM_UserId; }
        }
        public string UnitCode__UM_UnitCode
        {
            set { UM_UnitCode = value; }
            get { return UM_UnitCode; }
        }
        public string Unit__UM_Unit
        {
            set { UM_Unit = value; }
            get { return UM_Unit; }
        }
        public string Remarks__UM_Remarks
        {
            set { UM_Remarks = value; }
            get { return UM_Remarks; }
        }
    }

    /// <summary>
    /// Holds one size row and also loads the whole size_master table using the Company it was built
    /// with.
    /// </summary>
    public class SizeMaster
    {
        Company objCmp;
        MySqlConnection cn;

        public SizeMaster(Company ObjC)
        {
            objCmp = ObjC;
        }

        long id;
        string sName;
        double dDV;
        string sType;

        public long ID__S_Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name__S_Name
        {
            get { return sName; }
            set { sName = value; }
        }

        public double DefaultValue__S_DefaultValue
        {
            get { return dDV; }
            set { dDV = value; }
        }

        public string Type__S_Type
        {
            get { return sType; }
            set { sType = value; }
        }

        /// <summary>
        /// Returns one SizeMaster per row of size_master, in the order the reader returns them, or
        /// null on error.
        /// </summary>
        public List<SizeMaster> ReadAll()
        {
            try
            {
                string sqry = " select * from size_master ";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(sqry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                List<SizeMaster> SList = new List<SizeMaster>();
                while (dr.Read())
                {
                    // Each row object receives the same Company, so it can call ReadAll itself.
                    SizeMaster S = new SizeMaster(objCmp);
                    S.ID__S_Id = long.Parse(dr["S_Id"].ToString());
                    S.Name__S_Name = dr["S_Name"].ToString();
                    // double.Parse throws when S_DefaultValue is DBNull, because its text is "".
                    // The catch then discards every row read so far.
                    S.DefaultValue__S_DefaultValue = double.Parse(dr["S_DefaultValue"].ToString());
                    S.Type__S_Type = dr["S_Type"].ToString();
                    SList.Add(S);
                }
                dr.Close();
                return SList;
            }
            catch (Exception e)
            {
                // Unlike GodownMasterDL, errors here are only shown and are not written to the
                // exception log.
                MessageBox.Show(e.Message);
                return null;
            }
        }
    }

    /// <summary>
    /// Holds one HSN row with separate domestic and export rate fields, plus a list of
    /// HSNTransaction entries.
    /// </summary>
    public class HSNMaster : AmiData
    {
        public HSNMaster()
        {
            this.TableName = "g_hsn_master";
            // The list starts empty, so callers can add entries without a null check unless the
            // property is later set to null.
            this.HSNTransaction = new List<HSNTransaction>();
        }
        /// <summary>
        /// Backing list for the HSNTransaction property.
        /// </summary>
        List<HSNTransaction> HT;

        public List<HSNTransaction> HSNTransaction
        {
            get { return HT; }
            set { HT = value; }
        }

        long id;
        long chapter;
        long heading;
        long subheading;
        string hsncode;
        string CessCalculateOn;
        string descr;
        double GSTPerc;
        double CGST;
        double SGST;
        double Cess;
        double IGST;
        double GSTPercExport;
        double CGSTExport;
        double SGSTExport;
        double IGSTExport;
        double CessExport;
        string remarks;
        string RateWiseSlabs;
        string DeleteFlag;

        public long Id__HM_Id
        {
            get { return id; }
            set { id = value; }
        }

        public long Chapter__HM_Chapter
        {
            get { return chapter; }
            set { chapter = value; }
        }

        public long Heading__HM_Heading
        {
            get { return heading; }
            set { heading = value; }
        }

        public long SubHeading__HM_SubHeading
        {
            get { return subheading; }
            set { subheading = value; }
        }

        public string HSNCode__HM_HSNCode
        {
            get { return hsncode; }
            set { hsncode = value; }
        }

        public string CessCalculateOn__HM_CessCalculateOn
        {
            get { return CessCalculateOn; }
            set { CessCalculateOn = value; }
        }

        public string Desc__HM_Desc
        {
            get { return descr; }
            set { descr = value; }
        }

        public double GSTPerc__HM_GSTPerc
        {
            get { return GSTPerc; }
            set { GSTPerc = value; }
        }

        public double CGST__HM_CGST
        {
            get { return CGST; }
            set { CGST = value; }
        }

        public double SGST__HM_SGST
        {
            get { return SGST; }
            set { SGST = value; }
        }

        public double Cess__HM_Cess
        {
            get { return Cess; }
            set { Cess = value; }
        }

        public double IGST__HM_IGST
        {
            get { return IGST; }
            set { IGST = value; }
        }

        public double GSTPercExport__HM_GSTPercExport
        {
            get { return GSTPercExport; }
            set { GSTPercExport = value; }
        }

        public double CGSTExport__HM_CGSTExport
        {
            get { return CGSTExport; }
            set { CGSTExport = value; }
        }

        public double SGSTExport__HM_SGSTExport
        {
            get { return SGSTExport; }
            set { SGSTExport = value; }
        }

        public double IGSTExport__HM_IGSTExport
        {
            get { return IGSTExport; }
            set { IGSTExport = value; }
        }

        public double CessExport__HM_CessExport
        {
            get { return CessExport; }
            set { CessExport = value; }
        }

        public string Remarks__HM_Remarks
        {
            get { return remarks; }
            set { remarks = value; }
        }

        public string RateWiseSlabs__HM_RateWiseSlabs
        {
            get { return RateWiseSlabs; }
            set { RateWiseSlabs = value; }
        }

        public string DeleteFlag__HM_DeleteFlag
        {
            get { return DeleteFlag; }
            set { DeleteFlag = value; }
        }
    }

    /// <summary>
    /// Holds one distance row between two cities, stored under the distance_master table name.
    /// </summary>
    public class DistanceMaster : AmiData
    {
        public DistanceMaster()
        {
            this.TableName = "distance_master";
        }
        long id;
        string FromCity;
        string ToCity;
        double KM;
        string remarks;

        public long Id__D_Id
        {
            get { return id; }
            set { id = value; }
        }

        public string FromCity__D_FromCity
        {
            get { return FromCity; }
            set { FromCity = value; }
        }

        public string ToCity__D_ToCity
        {
            get { return ToCity; }
            set { ToCity = value; }
        }

        public double KM__D_KM
        {
            get { return KM; }
            set { KM = value; }
        }

        public string Remarks__D_Remarks
        {
            get { return remarks; }
            set { remarks = value; }
        }
    }
}
