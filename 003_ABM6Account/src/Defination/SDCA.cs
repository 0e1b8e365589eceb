/*
 * SDCA keeps named entries in table sdca, each tagged by a one-letter flag and a group number. It
 * reads and deletes them over objCmp.ConnectForReader(0) and adds them through AmiDataDL. Save
 * asks GetRecId for the next id within the entry's flag, which reports failure through the shared
 * RecIdFailed field, so Save must check it right after the call. Save, GetRecId, ReadSDCA and
 * Delete each catch their own exceptions, show them in a message box and return 0, null or
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient; 
using System.Data;
using LorraTor;

namespace ABM6_Account.Defination
{
    public class SDCA:AmiData
    {
        /// <summary>
        /// Sid holds the id handed out by the last Save on this instance, taken from whichever SDCA
        /// object was passed to it.
        /// </summary>
        public int Sid = 0;
        Company objCmp;
        MySqlConnection cn;
        AmiDataDL ObjAmiDL;
        ABM6_Global oGlobal;
        /// <summary>
        /// Reset at the start of each GetRecId and set to true only by its catch block.
        /// </summary>
        bool RecIdFailed = false;
       
        public SDCA(Company ObjC, ABM6_Global OG)
        {            
            objCmp = ObjC;
            TableName = "SDCA";
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, oGlobal);
        }

        #region Property

        int _Id__S_Id;
        public int Id__S_Id
        {
            get { return _Id__S_Id; }
            set { _Id__S_Id = value; }
        }

        string _Name__S_Name;
        public string Name__S_Name
        {
            get { return _Name__S_Name; }
            set { _Name__S_Name = value; }
        }

        string _Flag__S_Flag;
        public string Flag__S_Flag
        {
            get { return _Flag__S_Flag; }
            set { _Flag__S_Flag = value; }
        }

        int _GrpNo__S_GrpNo;
        public int GrpNo__S_GrpNo
        {
            get { return _GrpNo__S_GrpNo; }
            set { _GrpNo__S_GrpNo = value; }
        }
        #endregion

        public int Save(SDCA Obj)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int Res = 0;
                AmiData Aobj = new AmiData();
               
                // SaveFlag is forced to "New" here, so the branch below always runs and any
                // Id__S_Id already on Obj is replaced by a fresh one.
                Obj.SaveFlag = "New";
               
                if (Obj.SaveFlag == "New")
                {
                    int RecId = GetRecId(Obj.Flag__S_Flag);
                    if (RecIdFailed)
                    {
                        return 0;
                    }
                    Obj.Id__S_Id = RecId;
                    Sid = Obj.Id__S_Id;

                    Aobj = Obj;
                    Res = ObjAmiDL.Save(Aobj);
                    // The value from ObjAmiDL.Save is overwritten, so the caller receives the new
                    // id rather than the save result.
                    Res = Obj.Id__S_Id;
                }
               
                return Res;
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Err ~ SDCA ~ Save :" + ex.Message);
                return 0;
            }
        }

        public int GetRecId(string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                int RecId = 0;
                RecIdFailed = false;
                MySqlCommand cmd = new MySqlCommand("select max(S_Id) from sdca where S_Flag = @Flag ", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                MySqlDataReader dt = cmd.ExecuteReader();

                // max() always yields exactly one row, so a single Read is enough; when no row has
                // this flag that value is NULL.
                dt.Read();
                if (dt.GetValue(0) is DBNull)
                {
                    // Each flag starts its own id range: with no rows, S gives 10101, D 20101, C
                    // 30101 and A 40101; any other flag, null included, gives 0 without setting
                    // RecIdFailed, so Save goes on with id 0.
                    if (Flag == "S") //SpcialVoucher
                    {
                        RecId = 10101;
                    }
                    if (Flag == "D") //Document
                    {
                        RecId = 20101;
                    }
                    if (Flag == "C") //Category
                    {
                        RecId = 30101;
                    }
                    if (Flag == "A") //Addmission
                    {
                        RecId = 40101;
                    }
                }
                else
                {
                    // Otherwise the next id is the current maximum plus one, e.g. a highest D id
                    // of 20105 gives 20106.
                    RecId = int.Parse(dt.GetValue(0).ToString());
                    RecId = RecId + 1;
                }

                dt.Close();
                return RecId;
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Err ~ SDCA ~ GetRecId : " + Ex.Message);
                RecIdFailed = true;
                return 0;
            }
        }

        public List<SDCA> ReadSDCA(Int64 No, string Flag)
        {
            try
            {
             
                cn = objCmp.ConnectForReader(0);
                string SQuery;

                List<SDCA> ObjList = new List<SDCA>();
               
                SQuery = "select * from sdca where S_GrpNo = " + No + " and S_Flag = @Flag";

                MySqlCommand cmd = new MySqlCommand(SQuery, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                // The using statement takes the while loop as its body, so the reader is disposed
                // once the loop ends.
                using (MySqlDataReader dt = cmd.ExecuteReader())
                 
                while (dt.Read())
                {
                    SDCA OnSDCA = new SDCA(objCmp, oGlobal);
                    // A NULL in S_Id or S_GrpNo turns into an empty string that the parse rejects,
                    // and the catch then returns null for the whole call instead of a partial
                    // list.
                    OnSDCA.Id__S_Id = Convert.ToInt32(dt["S_Id"].ToString());
                    OnSDCA.GrpNo__S_GrpNo = int.Parse(dt["S_GrpNo"].ToString());
                    OnSDCA.Name__S_Name = dt["S_Name"].ToString();
                    OnSDCA.Flag__S_Flag = dt["S_Flag"].ToString();
                    ObjList.Add(OnSDCA);
                }

                return ObjList;

            }
            catch (Exception Ex)
            {
                MessageBox.Show("Err ~ sdca ~ ReadCompType" + Ex.Message);
                // Callers see null on error but an empty list when no row matches both No and
                // Flag, so both cases need handling.
                return null;
            }
        }

        public void Delete(Int64 Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SQuery;
                // Only a row matching both the id and the flag is removed; no count is returned,
                // so a missing row goes unnoticed.
                SQuery = "delete from sdca where S_Id = " + Id + " and S_Flag = @Flag";
                MySqlCommand cmd = new MySqlCommand(SQuery, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                cmd.ExecuteNonQuery();

            }
            catch (Exception Ex)
            {
                MessageBox.Show("Err ~ SDCA ~ Delete" + Ex.Message);
            }
            
        }
    }
}
