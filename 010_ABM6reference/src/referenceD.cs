/*
 * Maps rows of the reference_details table to referenceD objects and sends them back for saving.
 * Each instance carries one row's values in its properties, plus the company, global context and
 * AmiDataDL helper given to or built by the constructor. ReadAll and ReadAllAdvPymt open a reader
 * connection from the company, select rows by RD_Id and either RD_Type or RD_RefType, and build a
 * new referenceD per row that shares the same company and global objects. ReadAllAmt and ReadCount
 * return single aggregates for an Id. Save and the two list readers show errors in a message box
 * and write them to the global exception log, while the aggregate methods log and rethrow.
 */
using LorraTor;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_reference
{
    public class referenceD : AmiData
    {
        /// <summary>
        /// Reassigned by every read method, so it holds whichever connection ConnectForReader
        /// returned most recently.
        /// </summary>
        MySqlConnection cn = default(MySqlConnection);
        Company objCmp = null;
        ABM6_Global oGlobal = null;
        AmiDataDL ObjAmiDL = null;

        /// <summary>
        /// Rebuilt in each catch block, for example "Err ~ referenceD ~  ReadAll()  :
        /// &lt;message&gt; Source : &lt;source&gt;".
        /// </summary>
        private string LogMessage = "";

        private long bd;
        private int be;
        private string bf;
        private long bg;
        private string bh;
        private DateTime bi;
        private long bj;
        private string bk;
        private string bl;
        private string bm;
        private double bn;
        private double bo;
        private double bp;
        private string bq;

        /// <summary>
        /// Each property name pairs the value with the RD_ column that ReadAll fills it from.
        /// </summary>
        public long Id__RD_Id { get => bd; set => bd = value; }
        public int SrNo__RD_SrNo { get => be; set => be = value; }
        public string Type__RD_Type { get => bf; set => bf = value; }
        public long RefId__RD_RefId { get => bg; set => bg = value; }
        public string RefType__RD_RefType { get => bh; set => bh = value; }
        public DateTime Date__RD_Date { get => bi; set => bi = value; }
        public long AccId__RD_AccId { get => bj; set => bj = value; }
        public string DrawnOn__RD_DrawnOn { get => bk; set => bk = value; }
        public string Branch__RD_Branch { get => bl; set => bl = value; }
        public string ChqNo__RD_ChqNo { get => bm; set => bm = value; }
        public double Amt1__RD_Amt1 { get => bn; set => bn = value; }
        public double Amt2__RD_Amt2 { get => bo; set => bo = value; }
        public double Amt__RD_Amt { get => bp; set => bp = value; }
        public string Remarks__RD_Remarks { get => bq; set => bq = value; }
        /// <summary>
        /// TableName, inherited from AmiData, is set to the same table that the read methods query.
        /// </summary>
        public referenceD(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            this.TableName = "reference_details";
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }
        /// <summary>
        /// Persists the passed object, not this instance, through the AmiDataDL helper built in the
        /// constructor. This instance only supplies that helper and the logger.
        /// </summary>
        public void Save(referenceD ObjRefD)
        {

            try
            {
                AmiData ObjAData = new AmiData();
                ObjAData.SaveFlag = "New";
                ObjAData = ObjRefD;
                int Result = ObjAmiDL.Save(ObjAData);

            }
            catch (Exception Ex)
            {
                // The exception is not rethrown, so after the message box the caller gets no sign
                // that the save failed.
                LogMessage = @"Err ~ " + this.GetType().Name + @" ~  " + MethodBase.GetCurrentMethod().Name + @"()  :   " + Ex.Message + @" Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);


            }
        }

        /// <summary>
        /// Returns the rows whose RD_Id equals Id and whose RD_Type equals Flag. For example,
        /// ReadAll(15, "OA") returns every type-OA row for 15. The list is empty when nothing
        /// matches and is null when any row fails to load.
        /// </summary>
        public List<referenceD> ReadAll(long Id, string Flag)
        {
            MySqlDataReader dr = null;

            try
            {
                cn = objCmp.ConnectForReader(0);
                List<referenceD> objlst = new List<referenceD>();
                string sql = "Select * from reference_details where RD_Id = @Id and RD_Type = @Flag ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    referenceD objRD = new referenceD(objCmp, oGlobal);
                    objRD.Id__RD_Id = Convert.ToInt64(Id.ToString());
                    // Type is not read from the row. It is copied from Flag, which the WHERE
                    // clause already matched.
                    objRD.Type__RD_Type = Flag.ToString();
                    // A NULL RD_SrNo becomes "" through ToString, so int.Parse throws here, and
                    // the catch below turns the whole call into null.
                    objRD.SrNo__RD_SrNo = int.Parse(dr["RD_SrNo"].ToString());
                    objRD.Id__RD_Id = Convert.ToInt64(dr["RD_Id"].ToString());
                    // A NULL column comes back as DBNull, not null, and its ToString is "". The
                    // empty-string test therefore leaves Date at DateTime's default value for such
                    // rows.
                    if (dr["RD_Date"] != null && dr["RD_Date"].ToString() != "")
                    {
                        objRD.Date__RD_Date = DateTime.Parse(dr["RD_Date"].ToString());
                    }
                    objRD.DrawnOn__RD_DrawnOn = dr["RD_DrawnOn"].ToString();
                    objRD.Branch__RD_Branch = dr["RD_Branch"].ToString();
                    objRD.ChqNo__RD_ChqNo = dr["RD_ChqNo"].ToString();
                    // The amounts parse with the current culture. A NULL in any of the three
                    // columns throws, which makes the whole call return null.
                    objRD.Amt__RD_Amt = double.Parse(dr["RD_Amt"].ToString());
                    objRD.Amt1__RD_Amt1 = double.Parse(dr["RD_Amt1"].ToString());
                    objRD.Amt2__RD_Amt2 = double.Parse(dr["RD_Amt2"].ToString());
                    objRD.Remarks__RD_Remarks = dr["RD_Remarks"].ToString();
                    objRD.RefType__RD_RefType = dr["RD_RefType"].ToString();
                    objlst.Add(objRD);

                }
                dr.Close();
                return objlst;
            }
            catch (Exception Ex)
            {
                // Closes the reader on the error path too, since the close in the try block is
                // skipped once an exception is thrown.
                if (dr != null) dr.Close();
                LogMessage = @"Err ~ " + this.GetType().Name + @" ~  " + MethodBase.GetCurrentMethod().Name + @"()  :   " + Ex.Message + @" Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Same loading as ReadAll, but it filters on RD_RefType instead of RD_Type. Type and
        /// RefType are left unset on the returned objects.
        /// </summary>
        public List<referenceD> ReadAllAdvPymt(long Id, string Flag)
        {
            MySqlDataReader dr = null;

            try
            {
                cn = objCmp.ConnectForReader(0);
                List<referenceD> objlst = new List<referenceD>();
                string sql = "Select * from reference_details where RD_Id = @Id and RD_RefType = @Flag ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    referenceD objRD = new referenceD(objCmp, oGlobal);
                    objRD.SrNo__RD_SrNo = int.Parse(dr["RD_SrNo"].ToString());
                    objRD.Id__RD_Id = Convert.ToInt64(dr["RD_Id"].ToString());
                    if (dr["RD_Date"] != null && dr["RD_Date"].ToString() != "")
                    {
                        objRD.Date__RD_Date = DateTime.Parse(dr["RD_Date"].ToString());
                    }
                    objRD.DrawnOn__RD_DrawnOn = dr["RD_DrawnOn"].ToString();
                    objRD.Branch__RD_Branch = dr["RD_Branch"].ToString();
                    objRD.ChqNo__RD_ChqNo = dr["RD_ChqNo"].ToString();
                    objRD.Amt__RD_Amt = double.Parse(dr["RD_Amt"].ToString());
                    objRD.Amt1__RD_Amt1 = double.Parse(dr["RD_Amt1"].ToString());
                    objRD.Amt2__RD_Amt2 = double.Parse(dr["RD_Amt2"].ToString());
                    objRD.Remarks__RD_Remarks = dr["RD_Remarks"].ToString();
                    objlst.Add(objRD);

                }
                dr.Close();
                return objlst;
            }
            catch (Exception Ex)
            {
                if (dr != null) dr.Close();
                LogMessage = @"Err ~ " + this.GetType().Name + @" ~  " + MethodBase.GetCurrentMethod().Name + @"()  :   " + Ex.Message + @" Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns 0 when no rows match. When the query fails the error is logged and rethrown,
        /// and the caller shows it.
        /// </summary>
        public double ReadAllAmt(long Id, string Flag)
        {

            try
            {
                cn = objCmp.ConnectForReader(3);
                double Total = 0;

                // SUM over no matching rows still yields one row whose Amt is NULL. For example,
                // amounts 500 and 250.5 give 750.5.
                string sql = "Select Sum(RD_Amt)Amt from reference_details where RD_Id = @Id and RD_RefType = @Flag";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@Flag", Flag);

                MySqlDataReader dr = cmd.ExecuteReader();
                // Because of that NULL row, HasRows is true even when nothing matches. The
                // empty-string test on the next check then keeps Total at 0.
                if (dr.HasRows)
                {
                    dr.Read();
                    if (dr["Amt"].ToString() != "" && dr["Amt"] != null)
                    {
                        Total = Convert.ToDouble(dr["Amt"].ToString());
                    }
                }
                dr.Close();
                return Total;
            }
            catch (Exception Ex)
            {
                LogMessage = @"Err ~ " + this.GetType().Name + @" ~  " + MethodBase.GetCurrentMethod().Name + @"()  :   " + Ex.Message + @" Source : " + Ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Counts only rows with RD_Type 'OA' for this Id. On failure the error is logged and
        /// rethrown.
        /// </summary>
        public int ReadCount(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd = new MySqlCommand("Select count(*) from reference_details where RD_Id = " + Id + " and RD_Type = 'OA'", cn);
                // ExecuteScalar returns the count as a 64-bit number, and it is converted here
                // through its text form with int.Parse.
                int Count = int.Parse(cmd.ExecuteScalar().ToString());
                return Count;
            }
            catch (Exception Ex)
            {
                LogMessage = @"Err ~ " + this.GetType().Name + @" ~  " + MethodBase.GetCurrentMethod().Name + @"()  :   " + Ex.Message + @" Source : " + Ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }


    }
}
