/*
 * Stores and queries keyword records in the MySQL table z_keywords. Rows flagged 'G' and rows
 * flagged 'I' are kept apart by Z_Flag, and 'I' rows are further filtered by Z_GrpNo. Save gives
 * new rows a RecId and an Id through GetRecId and GetId, then hands the record to the shared
 * AmiDataDL writer, optionally repeating the write for each database listed in the company's
 * dtCmpName table. The read methods build Keyword lists, a DataTable or a single Keyword from
 * reader columns, and the filters that take comma-separated input expand it into bound parameters
 * through AddInParameters. Every method reassigns the shared cn field before querying, and every
 * public query method except Get_KeywordName catches exceptions, shows and logs them, then returns
 * 0, false or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;


namespace ABM6_Item.DataLayer
{
    public class KeywordDL
    {
        /// <summary>
        /// Company context that supplies the connection through ConnectForReader and the dtCmpName
        /// table of databases that Save can replicate to.
        /// </summary>
        private LorraTor.Company objCmp;
        /// <summary>
        /// Connection shared by all methods; each one overwrites it with a fresh
        /// ConnectForReader(0) result before running its command, so no method relies on a value
        /// left by another.
        /// </summary>
        private MySqlConnection cn;
        /// <summary>
        /// Global context that provides the machine id stamped on new records and the exception log
        /// used by the catch blocks.
        /// </summary>
        private LorraTor.ABM6_Global oGlobal;
        /// <summary>
        /// Generic writer that performs the actual write in Save; it is built once in the
        /// constructor from the same company and global objects.
        /// </summary>
        private LorraTor.AmiDataDL ObjAmiDL;
        Keyword objKeyWord = new Keyword();
        /// <summary>
        /// Holds the last formatted error text; each catch block overwrites it before showing and
        /// logging it.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Id generated by the most recent Save of a new record, which the caller can read
        /// afterwards; Edit saves leave it unchanged.
        /// </summary>
        public long KeyId = 0;
  
        /// <summary>
        /// Keeps the company and global objects and builds the AmiDataDL writer that Save delegates
        /// to; no database work happens here.
        /// </summary>
        public KeywordDL(LorraTor.Company ObjC, LorraTor.ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new LorraTor.AmiDataDL(ObjC, OG);
        }

        /// <summary>
        /// Dispatches on SaveFlag: "New" generates identifiers and then writes, "Edit" writes the
        /// record as given, and any other value writes nothing and returns 0. The result is
        /// whatever the last AmiDataDL.Save call returned, so with SaveAllFlag "Y" it reflects only
        /// the final database in dtCmpName.
        /// </summary>
        public int Save(Keyword objKeyWord)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                int i = 0;
                LorraTor.AmiData objAmiData = new LorraTor.AmiData();
                if (objKeyWord.SaveFlag == "New")
                {
                    // New records are stamped with this machine's id before the identifiers are
                    // generated.
                    objKeyWord.MacId__Z_MacId = oGlobal.MacId;
                    // RecId is one past the highest Z_RecId among rows with the same flag; the Id
                    // generated next depends on the flag and, for the first 'I' row, on this
                    // RecId.
                    objKeyWord.RecId__Z_RecId = GetRecId(objKeyWord.Flag__Z_Flag);
                    KeyId = GetId(objKeyWord.Flag__Z_Flag, objKeyWord.GrpNo__Z_GrpNo, objKeyWord.RecId__Z_RecId);
                    // Aborts without writing when RecId is 0, or when the Id for a 'G' or 'I' row
                    // is 0, since GetRecId and GetId return 0 from their catch blocks. For any
                    // other flag GetId always returns 0, which is accepted and stored as the Id.
                    if (objKeyWord.RecId__Z_RecId == 0 || (KeyId == 0 && (objKeyWord.Flag__Z_Flag == "G" || objKeyWord.Flag__Z_Flag == "I")))
                        return 0;
                    objKeyWord.Id__Z_Id = KeyId;
                    // The Keyword is passed to the generic writer as AmiData; the same object is
                    // reused for every database in the loop below.
                    objAmiData = objKeyWord;
                    i = ObjAmiDL.Save(objAmiData);
                    // With SaveAllFlag "Y" the record is written again to each database named in
                    // the DBName column of dtCmpName, after the first write to the current
                    // database; the Id generated above is reused unchanged in every database.
                    if (objKeyWord.SaveAllFlag == "Y")
                    {
                        for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                        {
                            string DbName = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                            i = ObjAmiDL.Save(objAmiData, DbName);
                        }
                    }
                }
                else if (objKeyWord.SaveFlag == "Edit")
                {
                    // Edit writes the record with the identifiers it already carries; no RecId or
                    // Id is generated.
                    objAmiData = objKeyWord;
                    i = ObjAmiDL.Save(objAmiData);
                    if (objKeyWord.SaveAllFlag == "Y")
                    {
                        for (int j = 0; j < objCmp.dtCmpName.Rows.Count; j++)
                        {
                            string DbName = objCmp.dtCmpName.Rows[j]["DBName"].ToString();
                            i = ObjAmiDL.Save(objAmiData, DbName);
                        }
                    }

                }
                return i;
            }
            catch (Exception ex)
            {

                // The error text takes the form "Err ~ KeywordDL ~  Save()  :   message Source :
                // source". It is shown in a message box and written to the exception log, and Save
                // returns 0, the same value as an aborted or unrecognised save.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns the next Z_Id for a new row. For 'G' it is one past the highest 'G' Id, or 1
        /// when none exist. For 'I' it is one past the highest 'I' Id across all groups, or
        /// RecId*10000+1 when no 'I' rows exist. Any other flag yields 0.
        /// </summary>
        public int GetId(String KeyFlag, int GrpNo, int RecId)
        {
            try
            {

                int Id = 0;
                if (KeyFlag == "G")
                {
                    
                    cn = objCmp.ConnectForReader(0);
                    string Query = "";
                    Query = "select max(Z_Id) from z_keywords where Z_Flag='G'";
                    MySqlCommand cmd = new MySqlCommand(Query, cn);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    // An aggregate query always returns one row, so HasRows holds even on an empty
                    // table; the empty case shows up as a DBNull maximum instead.
                    if (dr.HasRows)
                    {
                        dr.Read();
                        if (dr.GetValue(0) is System.DBNull)
                            Id = 1;
                        else
                        {
                            // Parsing into int means a maximum beyond int.MaxValue throws, and the
                            // catch turns that into a return of 0. Example: a highest 'G' Id of 7
                            // gives 8.
                            Id = int.Parse(dr.GetValue(0).ToString());
                            Id = Id + 1;
                        }
                    }
                    dr.Close();
                }
                else if (KeyFlag == "I")
                {
                    
                    cn = objCmp.ConnectForReader(0);
                    string Query = "";
                    Query = "select max(Z_Id) from z_keywords where Z_Flag='I' ;" ;
                    MySqlCommand cmd = new MySqlCommand(Query, cn);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        dr.Read();
                        // No 'I' rows yet, so the first item Id is derived from RecId: RecId 3
                        // gives 3*10000+1 = 30001. Later items continue from the table maximum, so
                        // 30001 is followed by 30002.
                        if (dr.GetValue(0) is System.DBNull)
                        {
                            Id = (GrpNo * 10000) + 1;
                            Id = (RecId * 10000) + 1;
                        }
                        else
                        {
                            Id = int.Parse(dr.GetValue(0).ToString());
                            Id = Id + 1;
                        }
                    }
                    dr.Close();
                }
                // Flags other than 'G' and 'I' fall through with Id still 0.
                return Id;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        

        /// <summary>
        /// Returns one past the highest Z_RecId among rows with the given flag, or 1 when none
        /// exist, so RecIds count separately per flag. Example: 'I' rows with RecIds up to 12 give
        /// 13. The flag is bound as a parameter.
        /// </summary>
        public int GetRecId(string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int RecId = 0;
                MySqlCommand cmd = new MySqlCommand("select max(Z_RecId) from z_keywords where  Z_Flag=@Flag", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                MySqlDataReader dr = cmd.ExecuteReader();
                // The aggregate always yields exactly one row, so Read is called without checking
                // its result.
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                    RecId = 1;
                else
                {
                    RecId = int.Parse(dr.GetValue(0).ToString());
                    RecId = RecId + 1;
                }
                dr.Close();
                return RecId;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Lists the 'G' rows in Z_Id order with only Id and KeyWord filled; it returns an empty
        /// list when there are none and null on error.
        /// </summary>
        public List<Keyword> comboKeyWrdGrp()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<Keyword> list = new List<Keyword>();
                string Query = "";
                Query = "select * from z_keywords where Z_Flag='G' order by Z_Id";
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    Keyword objKey = new Keyword();
                    objKey.Id__Z_Id = System.Convert.ToInt32(dr["Z_Id"]);
                    objKey.KeyWord__Z_KeyWord = dr["Z_KeyWord"].ToString();
                    
                    list.Add(objKey);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Lists 'I' rows ordered by Z_GrpNo; a GrpNo of 0 or below returns every group, and a
        /// positive one restricts the list to that group.
        /// </summary>
        public List<Keyword> ReadAll(long GrpNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Keyword> list = new List<Keyword>();
                string Query = "";
                Query = "select * from z_keywords where Z_Flag='I' order By Z_GrpNo";
                if (GrpNo > 0)
                {
                    Query = "select * from z_keywords where Z_Flag='I' and Z_GrpNo =" + GrpNo + "  order By Z_GrpNo";
                }
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    Keyword objKey = new Keyword();
                    objKey.Id__Z_Id = System.Convert.ToInt32(dr["Z_Id"]);
                    objKey.GrpNo__Z_GrpNo = System.Convert.ToInt32(dr["Z_GrpNo"].ToString()); ;
                    objKey.KeyWord__Z_KeyWord = dr["Z_KeyWord"].ToString();
                    objKey.KeyValue__Z_KeyValue = dr["Z_KeyValue"].ToString();
                    objKey.Remarks__Z_Remarks = dr["Z_Remarks"].ToString();
                    
                    list.Add(objKey);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns 'I' rows as a DataTable ordered by Z_Remarks, then Z_KeyValue. It adds a Z_GrpNo
        /// filter when GrpNo is positive and an exact Z_Remarks match when GrpName is non-empty. A
        /// null GrpName throws on Length, and the method then returns null.
        /// </summary>
        public DataTable ReadAll_Datatable(long GrpNo,string GrpName)
        {
            try
            {
                
                DataTable dtbl = new DataTable();
                cn = objCmp.ConnectForReader(0);
                List<Keyword> list = new List<Keyword>();
                string Query = "";
                Query = "select * from z_keywords where Z_Flag='I' ";
                if (GrpNo > 0)
                {
                    Query = Query+"  and Z_GrpNo =" + GrpNo + "  ";
                }
                if (GrpName.Length > 0)
                {
                    Query = Query + "  and Z_Remarks =@GrpName  ";
                }
                Query = Query + " order By Z_Remarks,Z_keyvalue ";
                 MySqlDataAdapter da;
                da = new MySqlDataAdapter(Query, cn);
                // The parameter is bound only when the matching check above added @GrpName to the
                // text, so both checks must stay in step.
                if (GrpName.Length > 0)
                {
                    da.SelectCommand.Parameters.AddWithValue("@GrpName", GrpName);
                }
                da.Fill(dtbl);
                return dtbl;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Loads one 'I' row by Z_Id. When no row matches, it returns a new Keyword with default
        /// field values rather than null, so callers must check the fields; null means an error
        /// occurred.
        /// </summary>
        public Keyword Read(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Keyword objKey = new Keyword();
                string Query = "";
                Query = "select * from z_keywords where Z_Flag='I' and Z_Id=" + Id ;
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                // Z_Id is expected to match at most one row; if several match, the last row read
                // wins.
                while (dr.Read())
                {
                    objKey.Id__Z_Id = System.Convert.ToInt32(dr["Z_Id"]);

                    objKey.MacId__Z_MacId = System.Convert.ToInt32(dr["Z_MacId"].ToString()); ;
                    objKey.RecId__Z_RecId = System.Convert.ToInt32(dr["Z_RecId"].ToString());
                    objKey.UserId__Z_UserId = System.Convert.ToInt32(dr["Z_UserId"].ToString());
                    objKey.GrpNo__Z_GrpNo = System.Convert.ToInt32(dr["Z_GrpNo"].ToString()); ;
                    objKey.KeyWord__Z_KeyWord = dr["Z_KeyWord"].ToString();
                    objKey.KeyValue__Z_KeyValue = dr["Z_KeyValue"].ToString();
                    objKey.Remarks__Z_Remarks = dr["Z_Remarks"].ToString();
                }
                dr.Close();
                return objKey;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Removes the row with this Z_Id regardless of flag. It returns 0 both after success and
        /// after a logged error, so the result can't tell them apart.
        /// </summary>
        public int Delete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("delete from z_keywords where Z_Id='" + Id +"'", cn);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Removes every row, of any flag, whose Z_KeyValue equals the empty string; rows holding
        /// NULL don't match the equality test and stay. Returns 0 in every case.
        /// </summary>
        public int Delete()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("delete from z_keywords where Z_KeyValue=''", cn);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns true when any row of any flag has this Z_Id, and false when none does or when
        /// the query fails. Inside this method the parameter hides the KeyId field.
        /// </summary>
        public Boolean Validate_KeyWrdBeforeDelete(long KeyId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string query = "select count(*) from z_keywords where Z_Id='" + KeyId + "' ";
                MySqlCommand cmd = new MySqlCommand(query, cn);
                int Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        
        /// <summary>
        /// Returns true when another row has the same Z_KeyValue and Z_KeyWord. The row with the
        /// given Id is excluded so an edited record doesn't match itself; for a new record, pass an
        /// Id that no existing row carries. On error it returns false, the same as "not a
        /// duplicate".
        /// </summary>
        public Boolean IsDuplicate_Name(string KeyValue, string  KeyWord,long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("select count(*) from z_keywords where Z_KeyValue=@KeyValue and Z_KeyWord=@KeyWord and Z_Id!="+Id, cn);
                cmd.Parameters.AddWithValue("@KeyValue", KeyValue);
                cmd.Parameters.AddWithValue("@KeyWord", KeyWord);
                int Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }


        /// <summary>
        /// Lists the 'I' rows of one group ordered by Z_KeyValue, filling Id, KeyWord, KeyValue and
        /// Remarks.
        /// </summary>
        public List<Keyword> FillList(long GrpNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Keyword> list = new List<Keyword>();
                string Query = "";
                Query = "select * from z_keywords where Z_Flag='I' and Z_GrpNo=" + GrpNo + " order by Z_KeyValue";
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    Keyword objKey = new Keyword();
                    objKey.Id__Z_Id = System.Convert.ToInt32(dr["Z_Id"].ToString()); ;
                    objKey.KeyWord__Z_KeyWord = dr["Z_KeyWord"].ToString();
                    objKey.KeyValue__Z_KeyValue = dr["Z_KeyValue"].ToString();
                    objKey.Remarks__Z_Remarks = dr["Z_Remarks"].ToString();
                    list.Add(objKey);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        public List<Keyword> FillListbyAccount(long GrpNo,string AccountId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Keyword> list = new List<Keyword>();
                MySqlCommand cmd = new MySqlCommand();
                string Query = "";
                Query = "select * from z_keywords where Z_Flag='I' and Z_GrpNo=" + GrpNo;
                if (AccountId.Length > 0 && AccountId!="0")
                {
                    // AddInParameters adds the parameters to cmd while returning their names, so
                    // cmd must be the command that later runs this text; the connection and text
                    // are attached afterwards.
                    Query = Query+"   and Z_AccountId in (" + AddInParameters(cmd, "AccountId", AccountId) + ") ";
                }
                Query = Query+"   order by Z_KeyValue ";
                cmd.Connection = cn;
                cmd.CommandText = Query;
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    Keyword objKey = new Keyword();
                    objKey.Id__Z_Id = System.Convert.ToInt32(dr["Z_Id"].ToString()); ;
                    objKey.KeyWord__Z_KeyWord = dr["Z_KeyWord"].ToString();
                    objKey.KeyValue__Z_KeyValue = dr["Z_KeyValue"].ToString();
                    objKey.Remarks__Z_Remarks = dr["Z_Remarks"].ToString();
                    list.Add(objKey);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        
        /// <summary>
        /// Lists a group's 'I' rows, optionally limited to a comma-separated list of Z_KeyValue
        /// entries and to Z_Remarks matching GrpName with LIKE, so GrpName may carry % or _
        /// wildcards. Empty strings skip a filter. A null Size passes the check and throws inside
        /// AddInParameters, so the method returns null.
        /// </summary>
        public List<Keyword> FillList(long GrpNo, string Size, string GrpName)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Keyword> list = new List<Keyword>();
                MySqlCommand cmd = new MySqlCommand();
                string Query = "";
                Query = "select * from z_keywords where Z_Flag='I' and Z_GrpNo=" + GrpNo;
                if (Size != "")
                {
                    Query = Query + " and Z_KeyValue in (" + AddInParameters(cmd, "Size", Size) + ") ";
                }
                if (GrpName != "")
                {
                    Query = Query + " and Z_Remarks like (@GrpName) ";
                }
                Query = Query + " order by Z_KeyValue";
                cmd.Connection = cn;
                cmd.CommandText = Query;
                if (GrpName != "")
                {
                    // Parameters are matched by name, so adding @GrpName after the text is set
                    // works; it must be added only when the LIKE clause was appended.
                    cmd.Parameters.AddWithValue("@GrpName", GrpName);
                }
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    Keyword objKey = new Keyword();
                    objKey.Id__Z_Id = System.Convert.ToInt32(dr["Z_Id"].ToString()); ;
                    objKey.KeyWord__Z_KeyWord = dr["Z_KeyWord"].ToString();
                    objKey.KeyValue__Z_KeyValue = dr["Z_KeyValue"].ToString();
                    objKey.Remarks__Z_Remarks = dr["Z_Remarks"].ToString();
                    list.Add(objKey);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        public List<Keyword> FillList_MIS(long GrpNo, string Size, string GrpName)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Keyword> list = new List<Keyword>();
                MySqlCommand cmd = new MySqlCommand();
                string Query = "";
                Query = "select * from z_keywords where Z_Flag='I' and Z_GrpNo=" + GrpNo;
                if (Size != "")
                {
                    Query = Query + " and Z_KeyValue in (" + AddInParameters(cmd, "Size", Size) + ") ";
                }
                if (GrpName != "")
                {
                    Query = Query + " and Z_Remarks in (" + AddInParameters(cmd, "GrpName", GrpName) + ") ";
                }
                Query = Query + " order by Z_KeyValue";
                cmd.Connection = cn;
                cmd.CommandText = Query;
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    Keyword objKey = new Keyword();
                    objKey.Id__Z_Id = System.Convert.ToInt32(dr["Z_Id"].ToString()); ;
                    objKey.KeyWord__Z_KeyWord = dr["Z_KeyWord"].ToString();
                    objKey.KeyValue__Z_KeyValue = dr["Z_KeyValue"].ToString();
                    objKey.Remarks__Z_Remarks = dr["Z_Remarks"].ToString();
                    list.Add(objKey);
                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works in two steps: it finds the Z_Id of the 'G' row whose Z_KeyWord equals GrpName,
        /// then returns the 'I' rows whose Z_Id equals that value, filling only Id, KeyWord and
        /// KeyValue. With no matching group, GId stays 0 and the second query looks for Z_Id 0;
        /// with several matches, the last one read is used.
        /// </summary>
        public List<Keyword> FillList(string GrpName)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Keyword> list = new List<Keyword>();
                string Query = "select * from z_keywords where Z_Flag='G' and Z_KeyWord=@GrpName";
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.Parameters.AddWithValue("@GrpName", GrpName);
                int GId = 0;
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    GId = System.Convert.ToInt32(dr["Z_Id"].ToString());
                }
                dr.Close();


                

                // The item query runs on a second ConnectForReader result; the first reader is
                // already closed at this point.
                cn = objCmp.ConnectForReader(0);

                Query = "select * from z_keywords where Z_Flag='I' and Z_Id='" + GId + "'";
                MySqlCommand cmd2 = new MySqlCommand(Query, cn);
                MySqlDataReader dr2 = cmd2.ExecuteReader();

                while (dr2.Read())
                {
                    Keyword objKey = new Keyword();
                    objKey.Id__Z_Id = System.Convert.ToInt32(dr2["Z_Id"].ToString()); ;
                    objKey.KeyWord__Z_KeyWord = dr2["Z_KeyWord"].ToString();
                    objKey.KeyValue__Z_KeyValue = dr2["Z_KeyValue"].ToString();
                    list.Add(objKey);
                }
                dr2.Close();
                return list;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private string AddInParameters(MySqlCommand cmd, string prefix, string values)
        {
            List<string> names = new List<string>();
            int i = 0;
            while (i < values.Length)
            {
                char c = values[i];
                // Commas and whitespace between items are skipped, so empty entries such as the
                // one in "1,,2" produce no parameter.
                if (c == ',' || char.IsWhiteSpace(c)) { i++; continue; }
                StringBuilder value = new StringBuilder();
                // The name is numbered by how many items were already bound, which keeps names
                // unique within one prefix.
                string name = "@" + prefix + names.Count;
                // For a quoted item, the quote character that opened it must close it, a backslash
                // takes the next character literally, and a doubled quote yields one quote
                // character; a missing closing quote takes the rest of the input. Quoted text is
                // always bound as a string, even when it looks like a number.
                if (c == '\'' || c == '"')
                {
                    for (i++; i < values.Length; i++)
                    {
                        if (values[i] == '\\' && i + 1 < values.Length) { value.Append(values[++i]); continue; }
                        if (values[i] == c)
                        {
                            if (i + 1 < values.Length && values[i + 1] == c) { value.Append(c); i++; continue; }
                            i++;
                            break;
                        }
                        value.Append(values[i]);
                    }
                    cmd.Parameters.AddWithValue(name, value.ToString());
                }
                else
                {
                    // An unquoted item runs to the next comma and is trimmed. Text that parses as
                    // a long is bound as a number and anything else as a string, so 007 binds as
                    // 7.
                    for (; i < values.Length && values[i] != ','; i++) value.Append(values[i]);
                    string text = value.ToString().Trim();
                    long number;
                    if (long.TryParse(text, out number))
                        cmd.Parameters.AddWithValue(name, number);
                    else
                        cmd.Parameters.AddWithValue(name, text);
                }
                names.Add(name);
            }
            // When values holds no items, the result is an empty string.
            return string.Join(",", names);
        }

        /// <summary>
        /// Returns the Z_KeyValue of the row with this Z_Id, of any flag, or an empty string when
        /// none matches. Unlike the other methods it has no catch block, so database errors reach
        /// the caller.
        /// </summary>
        public string Get_KeywordName(int Id)
        {
            cn = objCmp.ConnectForReader(0);
            string Name = "";
            MySqlCommand cmd = new MySqlCommand("select Z_KeyValue from z_keywords where  Z_Id ='" + Id + "'", cn);
            MySqlDataReader Dr = cmd.ExecuteReader();
            while (Dr.Read())
            {
                Name = Dr["Z_KeyValue"].ToString();
            }         
            Dr.Close();
            return Name;
        }
    }
}
