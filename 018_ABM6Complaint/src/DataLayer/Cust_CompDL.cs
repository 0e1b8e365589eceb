/*
 * Reads and writes Comp_Master records, told apart by a one-character type, together with the
 * chain of Solution_Master rows hanging off each record, plus a few account-detail and
 * report-table helpers, all over MySQL. Each method that runs SQL gets its connection from the
 * Company object, and each catch shows the error in a dialog, logs it and returns 0, null, false
 * or nothing. New keys come from max-plus-one queries: GetRecId and GetId build a record id from
 * the machine number, GetSId and GetSrNo number solution rows, and GetCompNo numbers records
 * within a month. Whole objects are written through AmiDataDL.Save and targeted changes through
 * direct SQL. After a solution row changes, CheckStaus copies the latest solution's status and
 * engineer back onto its Comp_Master row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MySql.Data.MySqlClient;
using System.Windows;
using System.Data;
using System.Windows.Forms;
using LorraTor;
using ABM6_Complaint.Defination;
using System.Runtime.ConstrainedExecution;
using System.Reflection;
using System.Diagnostics.Eventing.Reader;
using ClassLibrary1;
using ABM6_Account;
using System.Data.Common;


namespace ABM6_Complaint.DataLayer
{
    /// <summary>
    /// Keeps no record data between calls beyond the last connection and last error text. Each
    /// method fetches a connection, runs its SQL and maps the rows onto Cust_Comp, Solution_Master,
    /// Account or RPTComplainList objects.
    /// </summary>
    public class Cust_CompDL
    {
        /// <summary>
        /// Source of connections through ConnectForReader with index 0 or 1, and of CurrentYear,
        /// which scopes record numbering in GetCompNo and Validate_CompNo.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Shared connection slot. Each method that runs SQL assigns it just before building its
        /// command, so no method relies on a value another method left here.
        /// </summary>
        MySqlConnection cn;

        /// <summary>
        /// Supplies MacId for new ids and record numbers, CompanyIni for the id width read in
        /// GetId, and objLog, the exception log each catch writes to.
        /// </summary>
        ABM6_Global oGlobal;
        /// <summary>
        /// Created once in the constructor and reused by Save, Save_SolutionMaster, UpdateRecord
        /// and UpdateRecordInq, which hand it complaint or solution objects whose SaveFlag is "New"
        /// or "Edit".
        /// </summary>
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Error text built in each catch from class name, method name, exception message and
        /// source. It keeps the last error until the next one replaces it.
        /// </summary>
        String LogMessage = "";


        /// <summary>
        /// The AmiDataDL is built from the same Company and ABM6_Global objects passed in here, so
        /// the direct SQL in this class and the object saves share one company context.
        /// </summary>
        public Cust_CompDL(Company ObjC, ABM6_Global OG)
        {
            this.objCmp = ObjC;
            this.oGlobal = OG;
            this.ObjAmiDL = new AmiDataDL(ObjC, OG);

        }

        private static string InPlaceholders(string prefix, int count)
        {
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
                names[i] = "@" + prefix + i;
            return string.Join(",", names);
        }
        //  ------------ START FOR COMPLAIN REGISTER  ------------




        public int GetSrNo(long CompId, char SType)
        {
            // Returns the next solution serial within one record and type: the highest SL_SrNo
            // plus one, or 1 when the record has no solution yet. Example: stored serials 1, 2 and
            // 4 give 5, so gaps are not reused. On error it returns 0. Save_SolutionMaster,
            // UpdateRecord and UpdateRecordInq assign the result straight to SL_SrNo.
            try
            {
                cn = objCmp.ConnectForReader(0);
                int SrNo = 0;
                // max() over no matching rows still returns one row holding NULL. So the single
                // Read below always finds a row, and a record without solutions shows up as DBNull
                // rather than as an empty result.
                MySqlCommand cmd = new MySqlCommand("select max(SL_SrNo) from SOLUTION_MASTER where SL_Type = '" + SType + "' and SL_CompId=" + CompId, cn);
                MySqlDataReader dr1 = cmd.ExecuteReader();
                dr1.Read();
                if (dr1.GetValue(0) is DBNull)
                    SrNo = 1;
                else
                {
                    // The maximum comes back as an object of the column's type, so it goes through
                    // ToString and int.Parse before the increment.
                    SrNo = int.Parse(dr1.GetValue(0).ToString());
                    SrNo++;
                }
                // The reader is closed before returning so the same connection can run the next
                // command.
                dr1.Close();
                return SrNo;
            }
            catch (Exception e)
            {
                // MessageBox.Show is modal, so the dialog holds this thread until it is dismissed,
                // and only then is the text written to the exception log and 0 returned.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Returns the next solution id for a type. The id is counted across all records of that
        /// type, not per record. With no rows of that type, the first id is 20100001 for 'I' and
        /// 10100001 for any other type. After that it is the stored maximum plus one, so 10100057
        /// gives 10100058. It returns 0 on error.
        /// </summary>
        public long GetSId(char SType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int SId = 0;
                // Unlike GetSrNo there is no SL_CompId filter, so SL_Id is unique within a type
                // across all records. GetSrNo's serial only orders rows inside one record.
                MySqlCommand cmd = new MySqlCommand("select max(SL_Id) from SOLUTION_MASTER  where SL_Type = '" + SType + "'", cn);
                MySqlDataReader dr1 = cmd.ExecuteReader();
                dr1.Read();
                if (dr1.GetValue(0) is System.DBNull)
                {
                    if (SType == 'I')
                        SId = 20100001;
                    else SId = 10100001;
                }
                else
                {
                    // The maximum is parsed as int, although the method returns long. A stored
                    // maximum above 2147483647 makes int.Parse throw, and the catch returns 0.
                    SId = int.Parse(dr1.GetValue(0).ToString());
                    SId++;
                }

                dr1.Close();
                return SId;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
              System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Returns the next per-machine record number for a type: the highest CM_RecId among
        /// Comp_Master rows with this type and CM_MacId, plus one, or 1 when the machine has none
        /// yet. Two machines can reach the same record number, and GetId keeps their ids apart with
        /// the machine digits. Save treats a 0 result, which only the catch produces, as failure.
        /// </summary>
        public int GetRecId(long MacId, char SType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int RecId = 0;
                // Only rows with the same CM_Type count, so types keep separate record number
                // sequences on the same machine.
                MySqlCommand cmd = new MySqlCommand("select max(CM_RecId) from Comp_Master where CM_Type = '" + SType + "' and CM_MacId=" + MacId, cn);
                MySqlDataReader dr1 = cmd.ExecuteReader();
                dr1.Read();
                if (dr1.GetValue(0) is DBNull)
                    RecId = 1;
                else
                {
                    RecId = int.Parse(dr1.GetValue(0).ToString());
                    RecId++;
                }
                dr1.Close();
                return RecId;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        //included dos to fix recid and id distinct for 4 computers/2digit
        public long GetId(long RecId, char SType)
        {
            // Builds an id as a machine prefix followed by the record number, padded to a fixed
            // width read from the company INI. With width 4, prefix 103 and RecId 25 give 103 *
            // 10000 + 25 = 1030025. A RecId with more digits than the width spills into the
            // prefix: RecId 12345 with width 4 gives 1030000 + 12345 = 1042345. It returns 0 on
            // error.
            try
            {
                long Id;
                int MacDos = 0;
                // The machine number comes from the global settings rather than from a parameter,
                // so the prefix is always this workstation's MacId.
                int MacId = oGlobal.MacId;
                // Type 'C' uses leading digit 1 and every other type uses 2. A machine number
                // below 10 is padded with "0": MacId 3 gives "103" and MacId 9 gives "109".
                // Otherwise it is appended directly: MacId 12 gives "112".
                if (SType == 'C')
                {
                    // Numbers from 10 upward take the else branch with no padding, so a
                    // three-digit MacId gives a longer prefix: MacId 123 gives 1123.
                    if (MacId < 10)
                        MacDos = int.Parse("10" + MacId.ToString());
                    else MacDos = int.Parse("1" + MacId.ToString());
                }
                else
                {
                    if (MacId < 10)
                        MacDos = int.Parse("20" + MacId.ToString());
                    else MacDos = int.Parse("2" + MacId.ToString());
                }

                Id = MacDos * 1000 + RecId;

                //added for constant record size 
                int RecordLength = Convert.ToInt32(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "4"));
                // Math.Pow works in double. Powers of ten are exact there for any sensible width,
                // so 10 to the 4th casts cleanly to 10000.
                long divider = (long)Math.Pow(10, RecordLength);
                // divider is long, so MacDos is widened and the product is computed in long.
                // Prefix 103 with width 9 gives 103000000000, which is beyond int range, without
                // wrapping.
                Id = MacDos * divider + RecId;
                return Id;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Lists the accounts of one group whose AM_Flag is 'A' and whose AM_DeleteFlag is not 'T',
        /// sorted by name. Each Account carries only its Id and Name. An unknown group gives an
        /// empty list and an error gives null.
        /// </summary>
        public List<Account> ReadAccountNameByGroup(long GrpNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Account> Lst = new List<Account>();

                string sqry = "select * from account_master " +
           " where AM_Flag='A' " +
           "    and AM_DeleteFlag !='T' " +
           "    and AM_GrpNo in(" + GrpNo + ") order by AM_AccName";
                MySqlCommand da = new MySqlCommand(sqry, cn);
                MySqlDataReader dr = da.ExecuteReader();
                while (dr.Read())
                {

                    Account ObjAcc = new Account();
                    // The id goes through Convert.ToInt32, so an AM_AccId above 2147483647 throws
                    // and the whole call returns null.
                    ObjAcc.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    ObjAcc.Name__AM_AccName = dr["AM_AccName"].ToString();
                    Lst.Add(ObjAcc);
                }
                dr.Close();
                return Lst;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Reads one account's code, contact names, mobiles, check flags, office phone and ECC
        /// number by joining account_master to account_detail on the account id. If no row matches,
        /// the new Account is returned with its default values. If several detail rows match, each
        /// field ends with the value from the last row read.
        /// </summary>
        public Account ReadAccount(long AccId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                String Str = "select AD.*,AM.* from  account_detail AD ,account_master AM where AM.AM_AccId=AD.AD_AccId " +
                            "and AM.AM_AccId='" + AccId + "'";
                MySqlCommand da = new MySqlCommand(Str, cn);
                MySqlDataReader dr = da.ExecuteReader();
                Account Acc = new Account();
                while (dr.Read())
                {
                    Acc.Code__AM_AccCode = dr["AM_AccCode"].ToString();
                    // Contact names, mobiles and check flags are the same columns
                    // Update_ContactDetail writes, so values saved there are read back here.
                    Acc.AccDetails.ContactPerson1__AD_CtPerson1 = dr["AD_CtPerson1"].ToString();
                    Acc.AccDetails.ContactPerson2__AD_CtPerson2 = dr["AD_CtPerson2"].ToString();
                    Acc.AccDetails.ContactPerson3__AD_CtPerson3 = dr["AD_CtPerson3"].ToString();
                    Acc.AccDetails.CtMob1__AD_CtMob1 = dr["AD_CtMob1"].ToString();
                    Acc.AccDetails.CtMob2__AD_CtMob2 = dr["AD_CtMob2"].ToString();
                    Acc.AccDetails.CtMob3__AD_CtMob3 = dr["AD_CtMob3"].ToString();
                    // An empty (NULL) check flag is left unset. A longer value throws, and the
                    // method then returns null.
                    if (dr["AD_CtChk1"].ToString() != "") { Acc.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(dr["AD_CtChk1"].ToString()); }
                    if (dr["AD_CtChk2"].ToString() != "") { Acc.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(dr["AD_CtChk2"].ToString()); }
                    if (dr["AD_CtChk3"].ToString() != "") { Acc.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(dr["AD_CtChk3"].ToString()); }
                    Acc.AccDetails.Phone01__AD_Phone_O1 = dr["AD_Phone_O1"].ToString();
                    Acc.AccDetails.EccNo__AD_ECCNo = dr["AD_ECCNo"].ToString();

                }
                return Acc;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Lists Comp_Master rows of one type with the names of customer, complaint type, category
        /// and referrer, plus the customer's area. Only the filters that are set are applied: ids
        /// above zero, strings that are not empty, and the date range only when both ends are
        /// given. For each row a second query fetches the latest solution and, when one exists, its
        /// engineer, priority, comment, allocation date, status and report number replace the
        /// record's. Any error, including one in a per-row lookup, returns null.
        /// </summary>
        public List<Cust_Comp> ReadAllInquiry(long CustId, int CompNo, long CategoryId, long CTypeId, long EnggId, string Status, string Sdate, string Edate, char SType,
            string RefBy, string Manual,string area
            )
        {
            List<Cust_Comp> Lst;
            string sqry;
            MySqlCommand da;
            MySqlDataReader dr;
            Cust_Comp Comp;
            MySqlCommand da1;
            MySqlDataReader dr1;
            // Starts empty so that the binding loop below adds nothing when no status filter was
            // given.
            string[] StatusList = new string[0];
            try
            {
                cn = objCmp.ConnectForReader(0);

                Lst = new List<Cust_Comp>();

                sqry = "";
               
                sqry += "select CM.*,  AM.AM_AccName CustName,  AD.AD_Area Area,AME.AM_AccName EnggName, CT.CT_CompType CompType ,C.C_CategoryName CategoryName,AMR.AM_AccName RefBy ";
            sqry += "  from Comp_Master CM,account_master AM ,account_detail AD , account_master AME,Comp_Type CT,comp_category C, account_master AMR";
            // All seven tables are inner-joined. A record whose customer, detail row, engineer,
            // type, category or referrer account is missing drops out of the list.
            sqry += "  where CM.CM_CustId = AM.AM_AccId and CM.CM_CategoryId = C.C_Id and CM.CM_CompTypeId = CT.CT_Id and CM.CM_CustId= AD.AD_AccId and CM.CM_EnggId = AME.AM_AccId and AMR.AM_AccID = CM.CM_RefId";
            sqry += " and CM.CM_Type = '" + SType + "'";
                if (CustId > 0)
                    sqry += " and CM.CM_CustId = " + CustId + " ";
                // CompNo is matched as a substring of CM_CompNo: 12 matches 12, 112 and 1205
                // alike.
                if (CompNo > 0)
                    sqry += "  and CM.CM_CompNo like '%" + CompNo + "%'";
                if (CategoryId > 0)
                    sqry += "  and CM.CM_CategoryId = " + CategoryId;
                if (CTypeId > 0)
                    sqry += " and CM.CM_CompTypeId = " + CTypeId;
                if (EnggId > 0)
                    sqry += " and CM.CM_EnggId = " + EnggId;
                // RefBy and Manual are wrapped in % when bound below, so each matches anywhere in
                // its column. Area must match AD_Area exactly.
                if (RefBy != ""){
                    sqry += " and CM.CM_RefBy  like @RefBy";
                }
                if (Manual != "")
                {
                    sqry += " and CM.CM_Manual like @Manual";
                }
                if (area != "")
                {
                    sqry += " and AD.AD_Area = @Area";
                }
                if (Status != "")
                {
                    // Status holds several values joined by ',' without outer quotes, for example
                    // A','B. Splitting on that separator gives A and B, which produces
                    // placeholders @Status0,@Status1 that the loop below binds one by one. A value
                    // without the separator yields a single placeholder.
                    StatusList = Status.Split(new string[] { "','" }, StringSplitOptions.None);
                    sqry += "  and CM.CM_Status in (" + InPlaceholders("Status", StatusList.Length) + ")";
                }
                // The range is used only when both ends are given; with one end empty, no date
                // filter is applied. BETWEEN includes both ends.
                if (Sdate != "" && Edate != "")
                    sqry += " and CM.CM_Date BETWEEN (@Sdate) and (@Edate)";
			        sqry += " order by CM_CompNo";
                da = new MySqlCommand(sqry, cn);
                // Each parameter is added under the same condition that put its placeholder into
                // the text, so every placeholder gets exactly one value.
                if (RefBy != "")
                    da.Parameters.AddWithValue("@RefBy", "%" + RefBy + "%");
                if (Manual != "")
                    da.Parameters.AddWithValue("@Manual", "%" + Manual + "%");
                if (area != "")
                    da.Parameters.AddWithValue("@Area", area);
                for (int i = 0; i < StatusList.Length; i++)
                    da.Parameters.AddWithValue("@Status" + i, StatusList[i]);
                if (Sdate != "" && Edate != "")
                {
                    da.Parameters.AddWithValue("@Sdate", Sdate);
                    da.Parameters.AddWithValue("@Edate", Edate);
                }
                dr = da.ExecuteReader();
                while (dr.Read())
                {
                    Comp = new Cust_Comp();
                    // Numeric columns go through their text into Convert or int.Parse, so a NULL
                    // in any of them throws and the whole call returns null.
                    Comp.Id__CM_Id = Convert.ToInt64(dr["CM_Id"].ToString());
                    Comp.MacId__CM_MacId = int.Parse(dr["CM_MacId"].ToString());
                    Comp.RecId__CM_RecId = int.Parse(dr["CM_RecId"].ToString());
                    Comp.UserId__CM_UserId = int.Parse(dr["CM_UserId"].ToString());
                    Comp.No__CM_No = Convert.ToInt32(dr["CM_No"].ToString());
                    Comp.CompNo__CM_CompNo = dr["CM_CompNo"].ToString();
                    Comp.ComplainNo__CM_ComplainNo = dr["CM_ComplainNo"].ToString();
                    Comp.CustId__CM_CustId = Convert.ToInt64(dr["CM_CustId"].ToString());
                    Comp.CategoryId__CM_CategoryId = Convert.ToInt64(dr["CM_CategoryId"].ToString());
                    Comp.CompTypeId__CM_CompTypeId = Convert.ToInt64(dr["CM_CompTypeId"].ToString());
                    Comp.ReportBy__CM_ReportBy = dr["CM_ReportBy"].ToString();
                    Comp.MobNo__CM_MobNo = dr["CM_MobNo"].ToString();
                    Comp.MobNo2__CM_MobNo2 = dr["CM_MobNo2"].ToString();
                    Comp.MobNo3__CM_MobNo3 = dr["CM_MobNo3"].ToString();
                    Comp.PhoneNo__CM_PhoneNo = dr["CM_PhoneNo"].ToString();
                    Comp.Remarks__CM_Remarks = dr["CM_Remarks"].ToString();
                    Comp.RefId__CM_RefId = Convert.ToInt64(dr["CM_RefId"].ToString());
                    Comp.Status__CM_Status = dr["CM_Status"].ToString();
                    Comp.Custname = dr["CustName"].ToString();
                    Comp.CategoryName = dr["CategoryName"].ToString();
                    Comp.CompType = dr["CompType"].ToString();
                    // Area comes from account_detail, not from Comp_Master, so it is the
                    // customer's current area.
                    Comp.Area = dr["Area"].ToString();
                    Comp.RefName = dr["RefBy"].ToString();
                    Comp.Manual__CM_Manual = dr["CM_Manual"].ToString();
                    Comp.RefBy__CM_RefBy = dr["CM_RefBy"].ToString();
                    // The outer reader on the first connection is still open here, and MySql.Data
                    // allows one open reader per connection. The per-row query is therefore issued
                    // through ConnectForReader(1).
                    cn = objCmp.ConnectForReader(1);
                    // The latest solution is the row with this record's highest SL_SrNo. The
                    // engineer join is inner, so a latest solution whose engineer account is
                    // missing counts as no solution.
                    sqry = "select SM.*,  AM.AM_AccName EnggName  from Solution_Master SM, account_master AM" +
            "  where SM.SL_SRNO in (select max(Sl_SRNO) from Solution_Master where SL_CompId = " + Comp.Id__CM_Id + "  ) and" +
            "  SM.SL_CompId = " + Comp.Id__CM_Id + " and AM.AM_AccID = SM.SL_EnggId ";
                    //Comp has single entry
                    da1 = new MySqlCommand(sqry, cn);
                    dr1 = da1.ExecuteReader();
                    // Without a solution row, the record keeps the values read from Comp_Master.
                    // Its date is then left at the Cust_Comp default, because only the solution's
                    // allocation date is copied here.
                    if (dr1.HasRows)
                    {
                        dr1.Read();
                        Comp.EnggName = dr1["EnggName"].ToString();
                        Comp.EnggId__CM_EnggId = Convert.ToInt64(dr1["SL_EnggId"].ToString());
                        Comp.Priority__CM_Priority = dr1["SL_Priority"].ToString();
                        Comp.CompReport__CM_CompReport = dr1["SL_Comment"].ToString();
                        // A NULL allocation date reads as "" and leaves the date untouched.
                        if (dr1["SL_AllocateDate"] != null && dr1["SL_AllocateDate"].ToString() != "")
                        {
                            Comp.Date__CM_Date = Convert.ToDateTime(dr1["SL_AllocateDate"].ToString());
                        }
                        // The solution's master status overrides CM_Status, so the list shows the
                        // state of the latest solution.
                        Comp.Status__CM_Status = dr1["SL_MasterStatus"].ToString();
                        Comp.Report = dr1["SL_ReportNo"].ToString();
                    }

                    Lst.Add(Comp);

                }
                return Lst;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Lists Comp_Master rows of one type with customer code and name, area, engineer,
        /// complaint type and category. Only the filters that are set are applied, and the rows are
        /// ordered by date and then number. Unlike ReadAllInquiry, it fetches each record's latest
        /// solution inside the same query, so no second connection is opened per row. Solution
        /// values, when present, replace engineer, priority, comment, status, report number and
        /// version. Any error returns null.
        /// </summary>
        public List<Cust_Comp> ReadAllComplain(long CustId, int CompNo, long CategoryId, long CTypeId, long EnggId, string Status, string Sdate, string Edate, char SType,
            string Area,string Version,string Product,string EnggId1
            )
        {
            List<Cust_Comp> Lst;
            string sqry;
            MySqlCommand da;
            MySqlDataReader dr;
            Cust_Comp Comp;
            try
            {
                cn = objCmp.ConnectForReader(0);
                Lst = new List<Cust_Comp>();
                sqry = System.Environment.NewLine??"";
                string[] StatusList = new string[0];
                // The query nests derived tables. A is the filtered record list and B holds the
                // highest serial per record; D is A left-joined to B. M holds every solution with
                // its engineer's name. Joining D to M on record id and serial picks each record's
                // latest solution.
                sqry = "select * from (select * from ( "+System.Environment.NewLine;
                sqry += "select CM.*,  AM.AM_AccName CustName,  AM.Am_AccCode CustCode,  AD.AD_Area Area,AME.AM_AccName EnggName, CT.CT_CompType CompType ,C.C_CategoryName CategoryName "+System.Environment.NewLine;
                sqry += "  from Comp_Master CM,account_master AM ,account_detail AD , account_master AME, Comp_Type CT,comp_category C" + System.Environment.NewLine;
                // These joins are inner, so a record whose CM_EnggId, customer, detail row, type
                // or category has no match is not listed.
                sqry += "  where CM.CM_CustId = AM.AM_AccId and CM.CM_CategoryId = C.C_Id and CM.CM_CompTypeId = CT.CT_Id and CM.CM_CustId= AD.AD_AccId and CM.CM_EnggId = AME.AM_AccId  " + System.Environment.NewLine;
                sqry += " and CM.CM_Type = '" + SType + "'" + System.Environment.NewLine;
                if (CustId > 0)
                    sqry += " and CM.CM_CustId = " + CustId + " " + System.Environment.NewLine;
                if (CompNo > 0)
                    sqry += "  and CM.CM_CompNo like '%" + CompNo + "%'" + System.Environment.NewLine;
                if (CategoryId > 0)
                    sqry += "  and CM.CM_CategoryId = " + CategoryId + System.Environment.NewLine;
                if (CTypeId > 0)
                    sqry += " and CM.CM_CompTypeId = " + CTypeId + System.Environment.NewLine;
                if (EnggId > 0)
                    sqry += " and CM.CM_EnggId = " + EnggId + System.Environment.NewLine;
                // EnggId1 is compared as text with CM_EngId1. It is separate from the numeric
                // EnggId filter on CM_EnggId, and both can apply together.
                if (EnggId1 !="")
                    sqry += " and CM.CM_EngId1 = @EngId1" + System.Environment.NewLine;
                if (Area != "")
                    sqry += " and AD.AD_Area = @Area" + System.Environment.NewLine;
                // Version is a substring match because it is wrapped in % when bound. Product and
                // Area must match exactly.
                if (Version != "")
                    sqry += " and CM.CM_Version Like @Version" + System.Environment.NewLine;
                if (Product != "")
                    sqry += " and CM.CM_Product  = @Product" + System.Environment.NewLine;
                if (Status != "")
                {
                    // Status uses the same ',' separated form as in ReadAllInquiry, bound through
                    // numbered placeholders.
                    StatusList = Status.Split(new string[] { "','" }, StringSplitOptions.None);
                    sqry += "  and CM.CM_Status in (" + InPlaceholders("Status", StatusList.Length) + ")" + System.Environment.NewLine;
                }
                if (Sdate != "" && Edate != "")
                    sqry += " and CM.CM_Date BETWEEN (@Sdate) and (@Edate)" + System.Environment.NewLine;
                // B and M are left joins, so a record without solutions, or whose latest
                // solution's engineer account is missing, still returns one row whose solution
                // columns are NULL.
                sqry += " )A  left join (select max(Sl_SRNO) SrNo,SL_CompId from Solution_Master group by SL_CompId) B on B.SL_CompId =  A.CM_Id ) D left join " + System.Environment.NewLine;
                sqry += "(select SM.*,  AM.AM_AccName EnggName  from Solution_Master SM, account_master AM" + System.Environment.NewLine;
                sqry += "  where  AM.AM_AccID = SM.SL_EnggId )M " + System.Environment.NewLine;
                sqry += " on  M.SL_CompId = D.CM_Id and M.SL_SrNo = D.srNo " + System.Environment.NewLine;
                // Records sort by CM_Date first, and CM_CompNo only orders records from the same
                // date.
                sqry += " order by D.CM_Date, D.CM_CompNo" + System.Environment.NewLine;
                da = new MySqlCommand(sqry, cn);
                if (EnggId1 != "")
                    da.Parameters.AddWithValue("@EngId1", EnggId1);
                if (Area != "")
                    da.Parameters.AddWithValue("@Area", Area);
                if (Version != "")
                    da.Parameters.AddWithValue("@Version", "%" + Version + "%");
                if (Product != "")
                    da.Parameters.AddWithValue("@Product", Product);
                for (int i = 0; i < StatusList.Length; i++)
                    da.Parameters.AddWithValue("@Status" + i, StatusList[i]);
                if (Sdate != "" && Edate != "")
                {
                    da.Parameters.AddWithValue("@Sdate", Sdate);
                    da.Parameters.AddWithValue("@Edate", Edate);
                }
                dr = da.ExecuteReader();
                while (dr.Read())
                {
                    Comp = new Cust_Comp();
                    Comp.Id__CM_Id = Convert.ToInt64(dr["CM_Id"].ToString());
                    Comp.MacId__CM_MacId = int.Parse(dr["CM_MacId"].ToString());
                    Comp.RecId__CM_RecId = int.Parse(dr["CM_RecId"].ToString());
                    Comp.UserId__CM_UserId = int.Parse(dr["CM_UserId"].ToString());
                    Comp.No__CM_No = Convert.ToInt32(dr["CM_No"].ToString());
                    Comp.CompNo__CM_CompNo = dr["CM_CompNo"].ToString();
                    Comp.ComplainNo__CM_ComplainNo = dr["CM_ComplainNo"].ToString();
                    // A NULL date reads as "", and the check leaves Date at its default instead of
                    // failing the whole list.
                    if (dr["CM_Date"] != null && dr["CM_Date"].ToString() != "")
                    {
                        Comp.Date__CM_Date = Convert.ToDateTime(dr["CM_Date"].ToString());
                    }
                    Comp.CustId__CM_CustId = Convert.ToInt64(dr["CM_CustId"].ToString());
                    Comp.CategoryId__CM_CategoryId = Convert.ToInt64(dr["CM_CategoryId"].ToString());
                    Comp.CompTypeId__CM_CompTypeId = Convert.ToInt64(dr["CM_CompTypeId"].ToString());
                    Comp.ReportBy__CM_ReportBy = dr["CM_ReportBy"].ToString();
                    Comp.ReportBy2__CM_ReportBy2 = dr["CM_ReportBy2"].ToString();
                    Comp.ReportBy3__CM_ReportBy3 = dr["CM_ReportBy3"].ToString();
                    Comp.MobNo__CM_MobNo = dr["CM_MobNo"].ToString();
                    Comp.MobNo2__CM_MobNo2 = dr["CM_MobNo2"].ToString();
                    Comp.MobNo3__CM_MobNo3 = dr["CM_MobNo3"].ToString();
                    Comp.PhoneNo__CM_PhoneNo = dr["CM_PhoneNo"].ToString();
                    Comp.Remarks__CM_Remarks = dr["CM_Remarks"].ToString();
                    Comp.Status__CM_Status = dr["CM_Status"].ToString();
                    Comp.Priority__CM_Priority = dr["CM_Priority"].ToString();
                    Comp.Custname = dr["CustName"].ToString();
                    Comp.CustCode = dr["CustCode"].ToString();
                    Comp.CategoryName = dr["CategoryName"].ToString();
                    Comp.CompType = dr["CompType"].ToString();
                    Comp.Area = dr["Area"].ToString();
                    if (dr["CM_Version"] != null && dr["CM_Version"].ToString() != "")
                    {
                        Comp.Version__CM_Version = dr["CM_Version"].ToString();
                    }
                    if (dr["CM_DBPath"] != null && dr["CM_DBPath"].ToString() != "")
                    {
                        Comp.DBPath__CM_DBPath = dr["CM_DBPath"].ToString();
                    }
                    if (dr["CM_Product"] != null && dr["CM_Product"].ToString() != "")
                    {
                        Comp.Product__CM_Product = dr["CM_Product"].ToString();
                    }
                    Comp.EngId1__CM_EngId1 = dr["CM_EngId1"].ToString();
                    Comp.Amount__CM_Amount = Convert.ToDouble(dr["CM_Amount"].ToString());
                    Comp.RefBy__CM_RefBy = dr["CM_RefBy"].ToString();
                    Comp.Manual__CM_Manual = dr["CM_Manual"].ToString();
                    // The record's own engineer id is set first. The block below replaces it when
                    // a latest solution exists.
                    Comp.EnggId__CM_EnggId  = Convert.ToInt64(dr["CM_EnggId"].ToString());
                    Comp.EnggName = dr["EnggName"].ToString();
                    // SL_EnggId is empty only when M matched nothing, so this test separates
                    // records that have a latest solution from those that do not.
                    if (dr["SL_EnggId"] != null && dr["SL_EnggId"].ToString() != "")
                    {
                        Comp.EnggId__CM_EnggId = Convert.ToInt64(dr["SL_EnggId"].ToString());
                        Comp.Priority__CM_Priority = dr["SL_Priority"].ToString();
                        Comp.CompReport__CM_CompReport = dr["SL_Comment"].ToString();
                        Comp.Status__CM_Status = dr["SL_MasterStatus"].ToString();
                        Comp.Report = dr["SL_ReportNo"].ToString();
                        // The solution's version replaces the CM_Version copied above, even when
                        // the solution's version is empty.
                        Comp.Version__CM_Version = dr["SL_Version"].ToString();
                    }
                    // Here Extra1 is filled from CM_CompReport, while ReadComplain fills it from
                    // cm_Extra1.
                    Comp.Extra1__cm_Extra1 = dr["CM_CompReport"].ToString();
                    Comp.CustName__CM_CustomerName  = dr["CM_CustomerName"].ToString(); 
                      Comp.CustAmount__CM_CustAmount    = Convert.ToDouble(dr["CM_CustAmount"].ToString());
                      // Convert.ToChar needs exactly one character, so an empty or longer payment
                      // flag throws and the whole list is lost to the catch.
                      Comp.ChkCustPymt__CM_ChkCustPymt    = Convert.ToChar(dr["CM_ChkCustPymt"].ToString()); 
                      Comp.ChkSuppPymt__CM_ChkSuppPymt    = Convert.ToChar(dr["CM_ChkSuppPymt"].ToString()); 
                      if (dr["CM_SPDate"] != null && dr["CM_SPDate"].ToString() != "")
                    {
                        Comp.SPDate__CM_SPDate = Convert.ToDateTime(dr["CM_SPDate"].ToString());
                    }
                    if (dr["CM_CPDate"] != null && dr["CM_CPDate"].ToString() != "")
                    {
                        Comp.CPDate__CM_CPDate = Convert.ToDateTime(dr["CM_CPDate"].ToString());
                    }
                    Lst.Add(Comp);

                }
                return Lst;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Loads the records whose ids are listed in SelectedId, each with its customer account. It
        /// returns the records and appends the matching accounts to LstAcc in the same order, so
        /// index i in both lists describes one row. LstAcc is added to, not cleared. On error it
        /// returns null, after possibly having appended some accounts already.
        /// </summary>
        public List<Cust_Comp> ReadAll_SelectedCustomerNum(ref List<Account> LstAcc, string SelectedId )
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Cust_Comp> Lst = new List<Cust_Comp>();
                string sqry = "";

                sqry = " select AM.*,  AD.*, IM.*,CC.* from account_master AM , " +
                        " account_detail AD , comp_master IM,comp_category CC";
            sqry += " where  IM.CM_CustId = AM.AM_AccId and " +
                    " IM.CM_CustId = AD.AD_AccID and CC.C_Id =  IM.CM_CategoryId";
            // SelectedId is split on commas, and each piece is trimmed of spaces and then of
            // single quotes, so "'101', '102'" becomes 101 and 102, each bound as its own
            // parameter. An empty string still gives one placeholder, bound to an empty value.
            string[] IdList = SelectedId.Split(',');
            sqry += "  and  IM.CM_Id in (" + InPlaceholders("Id", IdList.Length) + ")";
                MySqlCommand da = new MySqlCommand(sqry, cn);
                for (int i = 0; i < IdList.Length; i++)
                    da.Parameters.AddWithValue("@Id" + i, IdList[i].Trim().Trim('\''));
                MySqlDataReader dr = da.ExecuteReader();
                while (dr.Read())
                {
                    Cust_Comp ObjCom = new Cust_Comp();
                    Account objAcc = new Account();
                    // CM_Id and the account numbers are read with Convert.ToInt32, so any of them
                    // above 2147483647 throws and the call returns null.
                    ObjCom.Id__CM_Id = Convert.ToInt32(dr["CM_Id"].ToString());
                    ObjCom.Prefix__CM_Prefix = dr["CM_Prefix"].ToString();
                    ObjCom.CategoryName = dr["C_CategoryName"].ToString();
                    ObjCom.MobNo__CM_MobNo = dr["CM_MobNo"].ToString();
                    ObjCom.MobNo2__CM_MobNo2 = dr["CM_MobNo2"].ToString();
                    ObjCom.MobNo3__CM_MobNo3 = dr["CM_MobNo3"].ToString();
                    ObjCom.No__CM_No = Convert.ToInt32(dr["CM_No"].ToString());
                    ObjCom.CompNo__CM_CompNo = dr["CM_CompNo"].ToString();
                    if (dr["CM_Date"] != null && dr["CM_Date"].ToString() != "")
                    {
                        ObjCom.Date__CM_Date = Convert.ToDateTime(dr["CM_Date"].ToString());
                    }
                    ObjCom.ComplainNo__CM_ComplainNo = dr["CM_ComplainNo"].ToString();
                    objAcc.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    objAcc.MacId__AM_MacId = Convert.ToInt32(dr["AM_MacId"].ToString());
                    objAcc.recordId__AM_RecId = Convert.ToInt32(dr["AM_RecId"].ToString());
                    objAcc.UserId__AM_UserId  = Convert.ToInt32(dr["AM_UserId"].ToString());
                    objAcc.Code__AM_AccCode = dr["AM_AccCode"].ToString();
                    objAcc.Name__AM_AccName = dr["AM_AccName"].ToString();
                    objAcc.DisplayName__AM_AccAlias = dr["AM_AccAlias"].ToString();
                    objAcc.AccType__AM_AccType = dr["AM_AccType"].ToString();
                    objAcc.GroupNo__AM_GrpNo  = Convert.ToInt32(dr["AM_GrpNo"].ToString());
                    // Besides the three contact names and three mobiles, this method also reads
                    // mobiles 4 and 5, which ReadAccount does not.
                    objAcc.AccDetails.ContactPerson1__AD_CtPerson1  = dr["AD_CtPerson1"].ToString();
                    objAcc.AccDetails.ContactPerson2__AD_CtPerson2  = dr["AD_CtPerson2"].ToString();
                    objAcc.AccDetails.ContactPerson3__AD_CtPerson3  = dr["AD_CtPerson3"].ToString();
                    objAcc.AccDetails.CtMob1__AD_CtMob1  = dr["AD_CtMob1"].ToString();
                    objAcc.AccDetails.CtMob2__AD_CtMob2  = dr["AD_CtMob2"].ToString();
                    objAcc.AccDetails.CtMob3__AD_CtMob3  = dr["AD_CtMob3"].ToString();
                    objAcc.AccDetails.CtMob4__AD_CtMob4 = dr["AD_CtMob4"].ToString();
                    objAcc.AccDetails.CtMob5__AD_CtMob5 = dr["AD_CtMob5"].ToString();
                    if (dr["AD_CtChk1"].ToString() != "") { objAcc.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(dr["AD_CtChk1"].ToString()); }
                    if (dr["AD_CtChk2"].ToString() != "") { objAcc.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(dr["AD_CtChk2"].ToString()); }
                    if (dr["AD_CtChk3"].ToString() != "") { objAcc.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(dr["AD_CtChk3"].ToString()); }
                    // Both lists grow in the same iteration, which keeps them aligned.
                    Lst.Add(ObjCom);
                    LstAcc.Add(objAcc);
                }
                dr.Close();
                return Lst;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Lists solution rows of one type that have a non-empty report number, each joined to its
        /// record, engineer and customer, ordered by record and then serial. The allocation-date
        /// range is always applied, so both Sdate and Edate must be supplied; empty strings are
        /// bound as empty values rather than dropping the filter. The other filters apply only when
        /// set. Error returns null.
        /// </summary>
        public List<Solution_Master> ReadAllSolution(long CustId, int CompNo, long EngId, string Priority, string Status,
            string Sdate, string Edate, char SType, ref DataGridView dataGridView1)
        {
            List<Solution_Master> Lst;
            string sqry;
            MySqlCommand da;
            MySqlDataReader dr;
            Solution_Master Sol;
            try
            {
                cn = objCmp.ConnectForReader(0);

                Lst = new List<Solution_Master>();

                sqry = "";
                
                sqry = "select SL.*,CM.*,  AM.AM_AccName EngName,AMC.AM_AccName CustName";
            sqry += "  from Solution_MAster SL, account_master AM ,Comp_Master CM,account_master AMC";
            // SL_Type must equal both the record's CM_Type and SType, so a solution whose type
            // differs from its record's type is never listed.
            sqry += " where  AM.Am_AccId = SL.SL_EnggId and SL.SL_CompId = CM.CM_ID and CM.CM_CustId = AMC.AM_AccId and SL.SL_ReportNo !='' "
            +" and SL.SL_Type = CM.CM_Type and SL.SL_Type = '" + SType + "' ";
                if (CustId > 0)
                    sqry += " and CM.CM_CustId = " + CustId + " ";
                if (CompNo > 0)
                    sqry += "  and CM.CM_CompNo like '%" + CompNo + "%'";
                if (EngId > 0)
                    sqry += " and SL.SL_EnggId = " + EngId + "";
                // Priority and Status are exact matches against the solution's own SL_Priority and
                // SL_MasterStatus, not the record's.
                if (Priority != "")
                    sqry += " and SL.SL_Priority = @Priority";
                if (Status != "")
                    sqry += "  and SL.SL_MasterStatus = @Status";
                sqry += " And SL.SL_AllocateDate BETWEEN (@Sdate) and (@Edate)";
                sqry += "  Order By SL.SL_CompId,SL.SL_SrNo";
                da = new MySqlCommand(sqry, cn);
                if (Priority != "")
                    da.Parameters.AddWithValue("@Priority", Priority);
                if (Status != "")
                    da.Parameters.AddWithValue("@Status", Status);
                da.Parameters.AddWithValue("@Sdate", Sdate);
                da.Parameters.AddWithValue("@Edate", Edate);
                dr = da.ExecuteReader();
                while (dr.Read())
                {
                    Sol = new Solution_Master();
                    Sol.Id__SL_Id   = Convert.ToInt64(dr["SL_Id"].ToString());
                    Sol.SrNo__SL_SrNo = int.Parse(dr["SL_SrNo"].ToString());
                    Sol.CompId__SL_CompId = Convert.ToInt64(dr["SL_CompId"].ToString());
                    Sol.EnggId__SL_EnggId= Convert.ToInt64(dr["SL_EnggId"].ToString());
                    if (dr["SL_AllocateDate"] != null && dr["SL_AllocateDate"].ToString() != "")
                    {
                        Sol.AllocateDate__SL_AllocateDate= Convert.ToDateTime(dr["SL_AllocateDate"].ToString());
                    }
                    Sol.Comment__SL_Comment = dr["SL_Comment"].ToString();
                    Sol.ReportNo__SL_ReportNo = dr["SL_ReportNo"].ToString();
                    if (dr["SL_SolvedDate"] != null && dr["SL_SolvedDate"].ToString() != "")
                    {
                        Sol.SolvedDate__SL_SolvedDate= Convert.ToDateTime(dr["SL_SolvedDate"].ToString());
                    }
                    Sol.TaskDone__SL_TaskDone  = dr["SL_TaskDone"].ToString();
                    Sol.Enggreport__SL_Enggreport = dr["SL_Enggreport"].ToString();
                    Sol.Priority__SL_Priority = dr["SL_Priority"].ToString();
                    Sol.TaskStatus__SL_TaskStatus  = dr["SL_TaskStatus"].ToString();
                    Sol.MasterStatus__SL_MasterStatus  = dr["SL_MasterStatus"].ToString();
                    Sol.Version__SL_Version = dr["SL_Version"].ToString();
                    Sol.EngName = dr["EngName"].ToString();
                    // CustComp is filled with the record's fields on every solution row, so a
                    // record with several solutions appears once per solution, each time with the
                    // same record data.
                    Sol.CustComp.Id__CM_Id = Convert.ToInt64(dr["CM_Id"].ToString());
                    Sol.CustComp.MacId__CM_MacId = int.Parse(dr["CM_MacId"].ToString());
                    Sol.CustComp.UserId__CM_UserId = int.Parse(dr["CM_UserId"].ToString());
                    Sol.CustComp.RecId__CM_RecId = int.Parse(dr["CM_RecId"].ToString());
                    Sol.CustComp.No__CM_No = int.Parse(dr["CM_No"].ToString());
                    Sol.CustComp.CompNo__CM_CompNo = dr["CM_CompNo"].ToString();
                    Sol.CustComp.ComplainNo__CM_ComplainNo = dr["CM_ComplainNo"].ToString();
                    if (dr["CM_Date"] != null && dr["CM_Date"].ToString() != "")
                    {
                        Sol.CustComp.Date__CM_Date = Convert.ToDateTime(dr["CM_Date"].ToString());
                    }
                    Sol.CustComp.CustId__CM_CustId = Convert.ToInt64(dr["CM_CustId"].ToString());
                    Sol.CustComp.CategoryId__CM_CategoryId = Convert.ToInt64(dr["CM_CategoryId"].ToString());
                    Sol.CustComp.CompTypeId__CM_CompTypeId = Convert.ToInt64(dr["CM_CompTypeId"].ToString());
                    Sol.CustComp.CompReport__CM_CompReport = dr["CM_CompReport"].ToString();
                    Sol.CustComp.ReportBy__CM_ReportBy = dr["CM_ReportBy"].ToString();
                    Sol.CustComp.MobNo__CM_MobNo = dr["CM_MobNo"].ToString();
                    Sol.CustComp.MobNo2__CM_MobNo2 = dr["CM_MobNo2"].ToString();
                    Sol.CustComp.MobNo3__CM_MobNo3 = dr["CM_MobNo3"].ToString();
                    Sol.CustComp.PhoneNo__CM_PhoneNo = dr["CM_PhoneNo"].ToString();
                    Sol.CustComp.Remarks__CM_Remarks = dr["CM_Remarks"].ToString();
                    Sol.CustComp.EnggId__CM_EnggId = Convert.ToInt64(dr["CM_EnggId"].ToString());
                    Sol.CustComp.Priority__CM_Priority = dr["CM_Priority"].ToString();
                    Sol.CustComp.Status__CM_Status = dr["CM_Status"].ToString();
                    Sol.CustComp.Custname = dr["CustName"].ToString();
                    Lst.Add(Sol);

                }
                return Lst;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
       
        /// <summary>
        /// Lists the reported solutions of the one record given by Id, with engineer, customer and
        /// second-engineer names, ordered by serial. The second engineer is inner-joined on
        /// SL_Engg2Id, so a solution whose second engineer has no account is left out. Error
        /// returns null.
        /// </summary>
        public List<Solution_Master> ReadAllSolutionNew(long CustId, int CompNo, long EngId, string Priority, string Status,
          string Sdate, string Edate, char SType,long Id )
        {

            try
            {
                cn = objCmp.ConnectForReader(0);

                List<Solution_Master> Lst = new List<Solution_Master>();

                string sqry = "";

                sqry = "select SL.*,CM.*,  AM.AM_AccName EngName,AMC.AM_AccName CustName,E.AM_AccName Eng2Name";
                sqry += "  from Solution_MAster SL, account_master AM ,Comp_Master CM,account_master AMC,account_master E";
                sqry += " where  AM.Am_AccId = SL.SL_EnggId and SL.SL_Engg2Id = E.AM_AccId and SL.SL_CompId = CM.CM_ID and CM.CM_CustId = AMC.AM_AccId and SL.SL_ReportNo !='' "
                + " and SL.SL_Type = CM.CM_Type and SL.SL_Type = '" + SType + "' and SL_CompId = "+ Id +" ";
                // CompNo narrows by substring as in the other lists. With one record fixed by Id,
                // this either keeps all its solutions or none.
                if (CompNo > 0)
                    sqry += "  and CM.CM_CompNo like '%" + CompNo + "%'";
           
                sqry += "  Order By SL.SL_CompId,SL.SL_SrNo";
                MySqlCommand da = new MySqlCommand(sqry, cn);
                MySqlDataReader dr = da.ExecuteReader();
                while (dr.Read())
                {
                    Solution_Master Sol = new Solution_Master();
                    Sol.Id__SL_Id = Convert.ToInt64(dr["SL_Id"].ToString());
                    Sol.SrNo__SL_SrNo = int.Parse(dr["SL_SrNo"].ToString());
                    Sol.CompId__SL_CompId = Convert.ToInt64(dr["SL_CompId"].ToString());
                    Sol.EnggId__SL_EnggId = Convert.ToInt64(dr["SL_EnggId"].ToString());
                    if (dr["SL_AllocateDate"] != null && dr["SL_AllocateDate"].ToString() != "")
                    {
                        Sol.AllocateDate__SL_AllocateDate = Convert.ToDateTime(dr["SL_AllocateDate"].ToString());
                    }
                    Sol.Comment__SL_Comment = dr["SL_Comment"].ToString();
                    Sol.ReportNo__SL_ReportNo = dr["SL_ReportNo"].ToString();
                    if (dr["SL_SolvedDate"] != null && dr["SL_SolvedDate"].ToString() != "")
                    {
                        Sol.SolvedDate__SL_SolvedDate = Convert.ToDateTime(dr["SL_SolvedDate"].ToString());
                    }
                    Sol.TaskDone__SL_TaskDone = dr["SL_TaskDone"].ToString();
                    Sol.Enggreport__SL_Enggreport = dr["SL_Enggreport"].ToString();
                    Sol.Priority__SL_Priority = dr["SL_Priority"].ToString();
                    Sol.TaskStatus__SL_TaskStatus = dr["SL_TaskStatus"].ToString();
                    Sol.MasterStatus__SL_MasterStatus = dr["SL_MasterStatus"].ToString();
                    Sol.Version__SL_Version = dr["SL_Version"].ToString();
                    Sol.EngName = dr["EngName"].ToString();
                    Sol.CustComp.Id__CM_Id = Convert.ToInt64(dr["CM_Id"].ToString());
                    Sol.CustComp.MacId__CM_MacId = int.Parse(dr["CM_MacId"].ToString());
                    Sol.CustComp.UserId__CM_UserId = int.Parse(dr["CM_UserId"].ToString());
                    Sol.CustComp.RecId__CM_RecId = int.Parse(dr["CM_RecId"].ToString());
                    Sol.CustComp.No__CM_No = int.Parse(dr["CM_No"].ToString());
                    Sol.CustComp.CompNo__CM_CompNo = dr["CM_CompNo"].ToString();
                    Sol.CustComp.ComplainNo__CM_ComplainNo = dr["CM_ComplainNo"].ToString();
                    if (dr["CM_Date"] != null && dr["CM_Date"].ToString() != "")
                    {
                        Sol.CustComp.Date__CM_Date = Convert.ToDateTime(dr["CM_Date"].ToString());
                    }
                    Sol.CustComp.CustId__CM_CustId = Convert.ToInt64(dr["CM_CustId"].ToString());
                    Sol.CustComp.CategoryId__CM_CategoryId = Convert.ToInt64(dr["CM_CategoryId"].ToString());
                    Sol.CustComp.CompTypeId__CM_CompTypeId = Convert.ToInt64(dr["CM_CompTypeId"].ToString());
                    Sol.CustComp.CompReport__CM_CompReport = dr["CM_CompReport"].ToString();
                    Sol.CustComp.ReportBy__CM_ReportBy = dr["CM_ReportBy"].ToString();
                    Sol.CustComp.MobNo__CM_MobNo = dr["CM_MobNo"].ToString();
                    Sol.CustComp.MobNo2__CM_MobNo2 = dr["CM_MobNo2"].ToString();
                    Sol.CustComp.MobNo3__CM_MobNo3 = dr["CM_MobNo3"].ToString();
                    Sol.CustComp.PhoneNo__CM_PhoneNo = dr["CM_PhoneNo"].ToString();
                    Sol.CustComp.Remarks__CM_Remarks = dr["CM_Remarks"].ToString();
                    Sol.CustComp.EnggId__CM_EnggId = Convert.ToInt64(dr["CM_EnggId"].ToString());
                    Sol.CustComp.Priority__CM_Priority = dr["CM_Priority"].ToString();
                    Sol.CustComp.Status__CM_Status = dr["CM_Status"].ToString();
                    Sol.CustComp.Custname = dr["CustName"].ToString();
                    // Eng2Name is the only field this method adds beyond ReadAllSolution's
                    // mapping.
                    Sol.Eng2Name = dr["Eng2Name"].ToString();
                    Lst.Add(Sol);

                }
                return Lst;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Reads one solution by SL_Id and type, together with its record and the engineer and
        /// customer names. No match returns an empty Solution_Master and an error returns null. The
        /// solution must also have the same type as the record's CM_Type, because the join links
        /// them by id only and the type filter is applied to SL_Type.
        /// </summary>
        public Solution_Master ReadSolution(long Id, char SType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                Solution_Master Sol = new Solution_Master();
                String Str = "";

                Str = "select SL.*,CM.*,  AM.AM_AccName EngName,AMC.AM_AccName CustName";
            Str += "  from Solution_MAster SL, account_master AM ,Comp_Master CM,account_master AMC";
            Str += " where  AM.Am_AccId = SL.SL_EnggId and SL.SL_CompId = CM.CM_ID and CM.CM_CustId = AMC.AM_AccId";
            Str += " and SL.SL_Id= " + Id + " and SL.SL_Type = '" + SType + "'";
                MySqlCommand da = new MySqlCommand(Str, cn);
                MySqlDataReader dr = da.ExecuteReader();
                while (dr.Read())
                {
                          Sol.Id__SL_Id = Convert.ToInt64(dr["SL_Id"].ToString());
                          Sol.SrNo__SL_SrNo = int.Parse(dr["SL_SrNo"].ToString());
                          Sol.CompId__SL_CompId = Convert.ToInt64(dr["SL_CompId"].ToString());
                          Sol.EnggId__SL_EnggId = Convert.ToInt64(dr["SL_EnggId"].ToString());
                          if (dr["SL_AllocateDate"] != null && dr["SL_AllocateDate"].ToString() != "")
                          {
                              Sol.AllocateDate__SL_AllocateDate = Convert.ToDateTime(dr["SL_AllocateDate"].ToString());
                          }
                          Sol.Comment__SL_Comment = dr["SL_Comment"].ToString();
                          Sol.ReportNo__SL_ReportNo = dr["SL_ReportNo"].ToString();
                          if (dr["SL_SolvedDate"] != null && dr["SL_SolvedDate"].ToString() != "")
                          {
                              Sol.SolvedDate__SL_SolvedDate = Convert.ToDateTime(dr["SL_SolvedDate"].ToString());
                          }
                          Sol.TaskDone__SL_TaskDone = dr["SL_TaskDone"].ToString();
                          Sol.Enggreport__SL_Enggreport = dr["SL_Enggreport"].ToString();
                          Sol.Priority__SL_Priority = dr["SL_Priority"].ToString();
                          Sol.TaskStatus__SL_TaskStatus = dr["SL_TaskStatus"].ToString();
                          Sol.MasterStatus__SL_MasterStatus = dr["SL_MasterStatus"].ToString();
                          Sol.EngName = dr["EngName"].ToString();
                          Sol.CustComp.Id__CM_Id = Convert.ToInt64(dr["CM_Id"].ToString());
                          Sol.CustComp.MacId__CM_MacId = int.Parse(dr["CM_MacId"].ToString());
                          Sol.CustComp.UserId__CM_UserId = int.Parse(dr["CM_UserId"].ToString());
                          Sol.CustComp.RecId__CM_RecId = int.Parse(dr["CM_RecId"].ToString());
                          Sol.CustComp.No__CM_No = int.Parse(dr["CM_No"].ToString());
                          Sol.CustComp.CompNo__CM_CompNo = dr["CM_CompNo"].ToString();
                          Sol.CustComp.ComplainNo__CM_ComplainNo = dr["CM_ComplainNo"].ToString();
                          if (dr["CM_Date"] != null && dr["CM_Date"].ToString() != "")
                          {
                              Sol.CustComp.Date__CM_Date = Convert.ToDateTime(dr["CM_Date"].ToString());
                          }
                          Sol.CustComp.CustId__CM_CustId = Convert.ToInt64(dr["CM_CustId"].ToString());
                          Sol.CustComp.CategoryId__CM_CategoryId = Convert.ToInt64(dr["CM_CategoryId"].ToString());
                          Sol.CustComp.CompTypeId__CM_CompTypeId = Convert.ToInt64(dr["CM_CompTypeId"].ToString());
                          Sol.CustComp.CompReport__CM_CompReport = dr["CM_CompReport"].ToString();
                          Sol.CustComp.ReportBy__CM_ReportBy = dr["CM_ReportBy"].ToString();
                          Sol.CustComp.MobNo__CM_MobNo = dr["CM_MobNo"].ToString();
                          Sol.CustComp.MobNo2__CM_MobNo2 = dr["CM_MobNo2"].ToString();
                          Sol.CustComp.MobNo3__CM_MobNo3 = dr["CM_MobNo3"].ToString();
                          Sol.CustComp.PhoneNo__CM_PhoneNo = dr["CM_PhoneNo"].ToString();
                          Sol.CustComp.Remarks__CM_Remarks = dr["CM_Remarks"].ToString();
                          Sol.CustComp.EnggId__CM_EnggId = Convert.ToInt64(dr["CM_EnggId"].ToString());
                          Sol.CustComp.Priority__CM_Priority = dr["CM_Priority"].ToString();
                          Sol.CustComp.Status__CM_Status = dr["CM_Status"].ToString();
                          Sol.CustComp.Custname = dr["CustName"].ToString();
                }
                    return Sol;
                }
                catch (Exception e)
                {
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                    System.Windows.Forms.MessageBox.Show(LogMessage);
                    oGlobal.objLog.WriteExceptionLog(LogMessage);
                    return null;
                }
            }
        /// <summary>
        /// Reads one record by id and type, with customer code and name, area, category and type,
        /// and left-joins its latest solution together with that solution's second engineer. When a
        /// latest solution is found, its second engineer, solved date and master status replace the
        /// record's engineer, date and status. Otherwise the record's own engineer, date and status
        /// are used. No match returns an empty Cust_Comp and an error returns null.
        /// </summary>
        public Cust_Comp ReadComplain(long CompId, char SType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                Cust_Comp Comp = new Cust_Comp();
                String Str = "select * from ( ";
                Str += "select CM.*,  AM.AM_AccName CustName,  AM.AM_AccCode CustCode,  AD.AD_Area Area,AME.AM_AccName EnggName, CT.CT_CompType CompType ,C.C_CategoryName CategoryName";
            Str += "  from Comp_Master CM,account_master AM ,account_detail AD , account_master AME,Comp_Type CT,comp_category C";
            Str += "  where CM.CM_CustId = AM.AM_AccId and CM.CM_CategoryId = C.C_Id and CM.CM_CompTypeId = CT.CT_Id and CM.CM_CustId= AD.AD_AccId and CM.CM_EnggId = AME.AM_AccId   and CM.Cm_Type = '" + SType + "' ";
            Str = Str + " and CM_Id =" + CompId;
            Str += " ) A left join ";
            // B requires an account for SL_Engg2Id, so a latest solution without one leaves B
            // empty, and the record is returned as if it had no solution.
            Str += " (select S.*,A.AM_AccName Engg2Name from Solution_Master S,account_master A where A.AM_AccId = S.Sl_Engg2Id  " +
                " and  S.SL_CompId = " + CompId + " and S.SL_SrNo in (select Max(Sl_SrNo) from Solution_Master where SL_CompId = " + CompId + ") ";
            Str += " ) B on A.CM_Id = B.SL_CompId ";

            MySqlCommand da = new MySqlCommand(Str, cn);
                MySqlDataReader dr = da.ExecuteReader();
                while (dr.Read())
                {
                    Comp.Id__CM_Id = Convert.ToInt64(dr["CM_Id"].ToString());
                    Comp.MacId__CM_MacId = int.Parse(dr["CM_MacId"].ToString());
                    Comp.RecId__CM_RecId = int.Parse(dr["CM_RecId"].ToString());
                    Comp.UserId__CM_UserId = int.Parse(dr["CM_UserId"].ToString());
                    Comp.Year__CM_Year = dr["CM_Year"].ToString();
                    Comp.Prefix__CM_Prefix = dr["CM_Prefix"].ToString();
                    Comp.No__CM_No = Convert.ToInt32(dr["CM_No"].ToString());
                    Comp.CompNo__CM_CompNo = dr["CM_CompNo"].ToString();
                    Comp.ComplainNo__CM_ComplainNo = dr["CM_ComplainNo"].ToString();
                    if (dr["CM_Date"] != null && dr["CM_Date"].ToString() != "")
                    {
                        Comp.Date__CM_Date = Convert.ToDateTime(dr["CM_Date"].ToString());
                    }
                    Comp.CustId__CM_CustId = Convert.ToInt64(dr["CM_CustId"].ToString());
                    Comp.CategoryId__CM_CategoryId = Convert.ToInt64(dr["CM_CategoryId"].ToString());
                    Comp.CompTypeId__CM_CompTypeId = Convert.ToInt64(dr["CM_CompTypeId"].ToString());
                    // Report takes CM_CompReport here, while ReadAllComplain puts the latest
                    // solution's report number into Report.
                    Comp.Report = dr["CM_CompReport"].ToString();
                    Comp.ReportBy__CM_ReportBy = dr["CM_ReportBy"].ToString();
                    Comp.ReportBy2__CM_ReportBy2 = dr["CM_ReportBy2"].ToString();
                    Comp.ReportBy3__CM_ReportBy3 = dr["CM_ReportBy3"].ToString();
                    Comp.MobNo__CM_MobNo = dr["CM_MobNo"].ToString();
                    Comp.MobNo2__CM_MobNo2 = dr["CM_MobNo2"].ToString();
                    Comp.MobNo3__CM_MobNo3 = dr["CM_MobNo3"].ToString();
                    Comp.PhoneNo__CM_PhoneNo = dr["CM_PhoneNo"].ToString();
                    Comp.Remarks__CM_Remarks = dr["CM_Remarks"].ToString();
                    Comp.Priority__CM_Priority  = dr["CM_Priority"].ToString();
                    // CM_MainEngId is read as a number with Convert.ToInt64, so a NULL there
                    // throws and the method returns null.
                    Comp.MainEngId__CM_MainEngId = Convert.ToInt64(dr["CM_MainEngId"].ToString());
                    Comp.RefBy__CM_RefBy = dr["CM_RefBy"].ToString();
                    Comp.Manual__CM_Manual = dr["CM_Manual"].ToString();
                    Comp.Custname = dr["CustName"].ToString();
                    Comp.CustCode = dr["CustCode"].ToString();
                    Comp.CategoryName = dr["CategoryName"].ToString();
                    Comp.CompType = dr["CompType"].ToString();
                    Comp.Area = dr["Area"].ToString();
                    if (dr["CM_Version"] != null && dr["CM_Version"].ToString() != "")
                    {
                        Comp.Version__CM_Version = dr["CM_Version"].ToString();
                    }
                    if (dr["CM_DBPath"] != null && dr["CM_DBPath"].ToString() != "")
                    {
                        Comp.DBPath__CM_DBPath = dr["CM_DBPath"].ToString();
                    }
                    if (dr["CM_Product"] != null && dr["CM_Product"].ToString() != "")
                    {
                        Comp.Product__CM_Product = dr["CM_Product"].ToString();
                    }
                    Comp.EngId1__CM_EngId1 = dr["CM_EngId1"].ToString();
                    Comp.Amount__CM_Amount = Convert.ToDouble(dr["CM_Amount"].ToString());
                    Comp.Extra1__cm_Extra1 = dr["cm_Extra1"].ToString();
                    Comp.CustName__CM_CustomerName = dr["CM_CustomerName"].ToString(); 
                    Comp.CustAmount__CM_CustAmount = Convert.ToDouble(dr["CM_CustAmount"].ToString());
                    Comp.ChkCustPymt__CM_ChkCustPymt = Convert.ToChar(dr["CM_ChkCustPymt"].ToString());
                    Comp.ChkSuppPymt__CM_ChkSuppPymt = Convert.ToChar(dr["CM_ChkSuppPymt"].ToString()); 
                    if (dr["CM_SPDate"] != null && dr["CM_SPDate"].ToString() != "")
                    {
                        Comp.SPDate__CM_SPDate = Convert.ToDateTime(dr["CM_SPDate"].ToString());
                    }
                    if (dr["CM_CPDate"] != null && dr["CM_CPDate"].ToString() != "")
                    {
                        Comp.CPDate__CM_CPDate = Convert.ToDateTime(dr["CM_CPDate"].ToString());
                    }
                    // SL_Id comes from the left-joined part B, so it is empty exactly when no
                    // latest solution matched.
                    if(dr["SL_Id"] != null && dr["SL_Id"].ToString() != "")
                    {      
                        Comp.EnggName = dr["Engg2Name"].ToString();
                        Comp.EnggId__CM_EnggId = Convert.ToInt64(dr["SL_Engg2Id"].ToString());
                        // A latest solution without a solved date keeps the record date read
                        // above.
                        if (dr["SL_SolvedDate"] != null && dr["SL_SolvedDate"].ToString() != "")
                        {
                            Comp.Date__CM_Date = Convert.ToDateTime(dr["SL_SolvedDate"].ToString());
                        }
                        // The solution's master status replaces CM_Status, mirroring what
                        // CheckStaus writes back to Comp_Master.
                        Comp.Status__CM_Status = dr["SL_MasterStatus"].ToString();
                    }
                    else
                    {
                    Comp.EnggName = dr["EnggName"].ToString();
                    Comp.EnggId__CM_EnggId = Convert.ToInt64(dr["CM_EnggId"].ToString());
                    Comp.Date__CM_Date = Convert.ToDateTime(dr["CM_Date"].ToString());
                    Comp.Status__CM_Status = dr["CM_Status"].ToString();
                    }

                }
                return Comp;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Reads one inquiry by id and type with customer, area, category, type and referrer names.
        /// The engineer name here is joined through CM_MainEngId instead of CM_EnggId. It then
        /// overlays the latest solution's engineer, comment, allocation date and status, as
        /// ReadAllInquiry does for each row of its list. No match returns an empty Cust_Comp and an
        /// error returns null.
        /// </summary>
        public Cust_Comp ReadInquiry(long CompId, char SType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                Cust_Comp Comp = new Cust_Comp();
                string Str = "";
                Str += "select CM.*,  AM.AM_AccName CustName,  AD.AD_Area Area,AME.AM_AccName EnggName, CT.CT_CompType CompType ,C.C_CategoryName CategoryName,AMR.Am_AccName RefBy ";
            Str += "  from Comp_Master CM,account_master AM ,account_detail AD , account_master AME,Comp_Type CT,comp_category C,account_master AMR";
            // Every join is inner, so a missing referrer account on CM_RefId or a missing
            // main-engineer account makes the record not found at all.
            Str += "  where CM.CM_CustId = AM.AM_AccId and CM.CM_CategoryId = C.C_Id and CM.CM_CompTypeId = CT.CT_Id and CM.CM_CustId= AD.AD_AccId and CM.CM_MainEngId = AME.AM_AccId and CM.CM_RefId  = AMR.Am_AccId and CM.Cm_Type = '" + SType + "' ";
            Str = Str + " and CM_Id =" + CompId;
            MySqlCommand da = new MySqlCommand(Str, cn);
                MySqlDataReader dr = da.ExecuteReader();
                while (dr.Read())
                {
                    Comp.Id__CM_Id = Convert.ToInt64(dr["CM_Id"].ToString());
                    Comp.MacId__CM_MacId = int.Parse(dr["CM_MacId"].ToString());
                    Comp.RecId__CM_RecId = int.Parse(dr["CM_RecId"].ToString());
                    Comp.UserId__CM_UserId = int.Parse(dr["CM_UserId"].ToString());
                    Comp.No__CM_No = Convert.ToInt32(dr["CM_No"].ToString());
                    Comp.CompNo__CM_CompNo = dr["CM_CompNo"].ToString();
                    Comp.ComplainNo__CM_ComplainNo = dr["CM_ComplainNo"].ToString();
                    Comp.CustId__CM_CustId = Convert.ToInt64(dr["CM_CustId"].ToString());
                    Comp.CategoryId__CM_CategoryId = Convert.ToInt64(dr["CM_CategoryId"].ToString());
                    Comp.CompTypeId__CM_CompTypeId = Convert.ToInt64(dr["CM_CompTypeId"].ToString());
                    Comp.RefId__CM_RefId = Convert.ToInt64(dr["CM_RefId"].ToString());
                    Comp.RefBy__CM_RefBy = dr["CM_RefBy"].ToString();
                    Comp.Manual__CM_Manual = dr["CM_Manual"].ToString();
                    // CM_CompReport fills Report, while CompReport__CM_CompReport is filled below
                    // from the latest solution's comment.
                    Comp.Report = dr["CM_CompReport"].ToString();
                    Comp.ReportBy__CM_ReportBy = dr["CM_ReportBy"].ToString();
                    Comp.MobNo__CM_MobNo = dr["CM_MobNo"].ToString();
                    Comp.MobNo2__CM_MobNo2 = dr["CM_MobNo2"].ToString();
                    Comp.MobNo3__CM_MobNo3 = dr["CM_MobNo3"].ToString();
                    Comp.PhoneNo__CM_PhoneNo = dr["CM_PhoneNo"].ToString();
                    Comp.Remarks__CM_Remarks = dr["CM_Remarks"].ToString();
                    Comp.MainEngId__CM_MainEngId = Convert.ToInt64(dr["CM_MainEngId"].ToString());
                    Comp.Priority__CM_Priority = dr["CM_Priority"].ToString();
                    Comp.Prefix__CM_Prefix = dr["CM_Prefix"].ToString();
                    Comp.Custname = dr["CustName"].ToString();
                    Comp.CategoryName = dr["CategoryName"].ToString();
                    Comp.CompType = dr["CompType"].ToString();
                    Comp.Area = dr["Area"].ToString();
                    Comp.RefName = dr["RefBy"].ToString();
                    // The first reader is still open, so the latest-solution query goes through
                    // ConnectForReader(1), as in ReadAllInquiry.
                    cn = objCmp.ConnectForReader(1);
                    //added for updated detail
                     Str = "select SM.*,  AM.AM_AccName EnggName  from Solution_Master SM, account_master AM" +
            "  where SM.SL_SRNO in (select max(Sl_SRNO) from Solution_Master where SL_CompId = " + Comp.Id__CM_Id + "  ) and" +
            "  SM.SL_CompId = " + Comp.Id__CM_Id + " and AM.AM_AccID = SM.SL_EnggId";
                    MySqlCommand da2 = new MySqlCommand(Str, cn);
                    MySqlDataReader dr1 = da2.ExecuteReader();
                    // Without a solution row, EnggName stays the main engineer's name from the
                    // first query and the record's own status is kept.
                    if (dr1.HasRows)
                    {
                        dr1.Read();
                        Comp.EnggName = dr1["EnggName"].ToString();
                        Comp.EnggId__CM_EnggId  = Convert.ToInt64(dr1["SL_EnggId"].ToString());
                        Comp.CompReport__CM_CompReport = dr1["SL_Comment"].ToString();
                        if (dr1["SL_AllocateDate"] != null && dr1["SL_AllocateDate"].ToString() != "")
                        {
                            Comp.Date__CM_Date = Convert.ToDateTime(dr1["SL_AllocateDate"].ToString());
                        }
                        Comp.Status__CM_Status = dr1["SL_MasterStatus"].ToString();
                    }
                }
                return Comp;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Fills one Solution_Master from three reads. The record CompId goes into CustComp. The
        /// record's latest solution provides Id, SrNo, EngId, TaskDone, Priority and EngName. The
        /// solution GvId provides engineer, dates, comment, report number, engineer report and
        /// status. So Id and SrNo describe the latest solution even when GvId names an earlier one.
        /// Error returns null.
        /// </summary>
        public Solution_Master ReadSolutionComplain(long CompId, long GvId, char SType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                Solution_Master Sol = new Solution_Master();
                String Str = "";
                Str += "select CM.*,  AM.AM_AccName CustName,  AD.AD_Area Area,AME.AM_AccName EnggName, CT.CT_CompType CompType ,C.C_CategoryName CategoryName,AMR.AM_AccName RefName ";
            Str += "  from Comp_Master CM,account_master AM ,account_detail AD , account_master AME,Comp_Type CT,comp_category C,account_master AMR";
            // Every join is inner, including the one on CM_EnggId and the referrer join, so a
            // record missing any of those accounts yields an empty result.
            Str += "  where CM.CM_CustId = AM.AM_AccId and CM.CM_CategoryId = C.C_Id and CM.CM_CompTypeId = CT.CT_Id and CM.CM_CustId= AD.AD_AccId and CM.CM_EnggId = AME.AM_AccId and CM.CM_RefId = AMR.AM_AccId  and CM.CM_Type = '" + SType + "'";
            Str = Str + " and CM_Id =" + CompId;
            MySqlCommand da = new MySqlCommand(Str, cn);
                MySqlDataReader dr = da.ExecuteReader();
                while (dr.Read())
                {
                    Sol.CustComp.Id__CM_Id = Convert.ToInt64(dr["CM_Id"].ToString());
                    Sol.CustComp.MacId__CM_MacId = int.Parse(dr["CM_MacId"].ToString());
                    Sol.CustComp.RecId__CM_RecId = int.Parse(dr["CM_RecId"].ToString());
                    Sol.CustComp.UserId__CM_UserId = int.Parse(dr["CM_UserId"].ToString());
                    Sol.CustComp.No__CM_No = int.Parse(dr["CM_No"].ToString());
                    Sol.CustComp.CompNo__CM_CompNo = dr["CM_CompNo"].ToString();
                    Sol.CustComp.ComplainNo__CM_ComplainNo = dr["CM_ComplainNo"].ToString();
                    if (dr["CM_Date"] != null && dr["CM_Date"].ToString() != "")
                    {
                        Sol.CustComp.Date__CM_Date = Convert.ToDateTime(dr["CM_Date"].ToString());
                    }
                    Sol.CustComp.CustId__CM_CustId = Convert.ToInt64(dr["CM_CustId"].ToString());
                    Sol.CustComp.CategoryId__CM_CategoryId = Convert.ToInt64(dr["CM_CategoryId"].ToString());
                    Sol.CustComp.CompTypeId__CM_CompTypeId = Convert.ToInt64(dr["CM_CompTypeId"].ToString());
                    Sol.CustComp.RefId__CM_RefId = Convert.ToInt64(dr["CM_RefId"].ToString());
                    Sol.CustComp.CompReport__CM_CompReport = dr["CM_CompReport"].ToString();
                    Sol.CustComp.ReportBy__CM_ReportBy = dr["CM_ReportBy"].ToString();
                    Sol.CustComp.MobNo__CM_MobNo = dr["CM_MobNo"].ToString();
                    Sol.CustComp.MobNo2__CM_MobNo2 = dr["CM_MobNo2"].ToString();
                    Sol.CustComp.MobNo3__CM_MobNo3 = dr["CM_MobNo3"].ToString();
                    Sol.CustComp.PhoneNo__CM_PhoneNo = dr["CM_PhoneNo"].ToString();
                    Sol.CustComp.Remarks__CM_Remarks = dr["CM_Remarks"].ToString();
                    Sol.CustComp.Priority__CM_Priority = dr["CM_Priority"].ToString();
                    Sol.CustComp.Status__CM_Status = dr["CM_Status"].ToString();
                    Sol.CustComp.Custname = dr["CustName"].ToString();
                    Sol.CustComp.CategoryName = dr["CategoryName"].ToString();
                    Sol.CustComp.CompType = dr["CompType"].ToString();
                    Sol.CustComp.Area = dr["Area"].ToString();
                    Sol.CustComp.RefName = dr["RefName"].ToString();
                    // The record's reader is still open, so the second and third queries go
                    // through ConnectForReader(1).
                    cn = objCmp.ConnectForReader(1);

                     Str = "select SM.*,  AM.AM_AccName EnggName  from Solution_Master SM, account_master AM" +
            "  where SM.SL_SRNO in (select max(Sl_SRNO) from Solution_Master where SL_CompId = " + Sol.CustComp.Id__CM_Id + "  ) and" +
            "  SM.SL_CompId = " + Sol.CustComp.Id__CM_Id + " and AM.AM_AccID = SM.SL_EnggId";
                    MySqlCommand da2 = new MySqlCommand(Str, cn);
                    MySqlDataReader dr1 = da2.ExecuteReader();
                    if (dr1.HasRows)
                    {
                        dr1.Read();
                        Sol.EngId = Convert.ToInt64(dr1["SL_EnggId"].ToString());
                        Sol.SrNo__SL_SrNo = int.Parse(dr1["SL_SrNo"].ToString());
                        Sol.Id__SL_Id = Convert.ToInt64(dr1["SL_Id"].ToString());
                        // The latest solution's SL_Comment goes into TaskDone, not Comment.
                        // Comment is filled from the GvId row below.
                        Sol.TaskDone__SL_TaskDone = dr1["SL_Comment"].ToString();
                        Sol.Priority__SL_Priority = dr1["SL_Priority"].ToString();
                        Sol.EngName = dr1["EnggName"].ToString();
                    }
                    // The GvId query filters only by SL_Id, not by CompId, so the row it reads is
                    // taken as given even if it belongs to another record.
                    cn = objCmp.ConnectForReader(1);
                     Str = "Select SL.*,  AM.AM_AccName EngName from Solution_Master SL, account_master AM" +
            " where  SL.SL_EnggId = AM.AM_AccId and SL.SL_Id = " + GvId + "";
                    MySqlCommand da3 = new MySqlCommand(Str, cn);
                    MySqlDataReader dr2 = da3.ExecuteReader();
                    if (dr2.HasRows)
                    {
                        dr2.Read();
                        Sol.EnggId__SL_EnggId = Convert.ToInt64(dr2["SL_EnggId"].ToString());
                        if (dr2["SL_AllocateDate"] != null && dr2["SL_AllocateDate"].ToString() != "")
                        {
                            Sol.AllocateDate__SL_AllocateDate = Convert.ToDateTime(dr2["SL_AllocateDate"].ToString());
                        }
                        Sol.Comment__SL_Comment = dr2["SL_Comment"].ToString();
                        Sol.ReportNo__SL_ReportNo = dr2["SL_ReportNo"].ToString();
                        if (dr2["SL_SolvedDate"] != null && dr2["SL_SolvedDate"].ToString() != "")
                        {
                            Sol.SolvedDate__SL_SolvedDate = Convert.ToDateTime(dr2["SL_SolvedDate"].ToString());
                        }
                        Sol.Enggreport__SL_Enggreport = dr2["SL_Enggreport"].ToString();
                        Sol.MasterStatus__SL_MasterStatus = dr2["SL_MasterStatus"].ToString();
                        // EngName is set a second time here, so it ends with GvId's engineer
                        // whenever that row exists.
                        Sol.EngName = dr2["EngName"].ToString();
                    }

                }
                return Sol;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Reports whether CompNo is already taken. It returns true when a Comp_Master row other
        /// than Id has the same number, type, prefix, current company year and month of CM_Date.
        /// Pass the record's own id when editing so it is not counted against itself. An error also
        /// returns false, the same value as "not taken".
        /// </summary>
        public bool Validate_CompNo(long CompNo, long Id, char SType,string Prifix,int Month)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                 bool Flag = true;
                 string Qry = "select count(*) from Comp_Master where CM_No=" + CompNo
                                + " and CM_Id != " + Id + " and CM_Type = '" + SType + "'";
                 // The scope matches GetCompNo's, so a number handed out there for a month passes
                 // here unless another row took it in between.
                 Qry += " and CM_Prefix = @Prefix and CM_Year = '" + objCmp.CurrentYear + "' and month(CM_Date) = " + Month;
                 MySqlCommand cmd = new MySqlCommand(Qry, cn);
                 cmd.Parameters.AddWithValue("@Prefix", Prifix);
                 // count(*) always returns exactly one row, so ExecuteScalar has a value to parse.
                 int Count = int.Parse(cmd.ExecuteScalar().ToString());
                 if (Count == 0)
                 {
                       Flag = false;
                 }
                 else
                 {
                       Flag = true;
                 }
                 return Flag;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        /// <summary>
        /// Saves a record through AmiDataDL according to SaveFlag and returns its CM_Id. For "New",
        /// it first stamps this machine's MacId, the next RecId and the id built from them. For
        /// "Edit", the object is saved as it stands, and any other flag saves nothing. The value
        /// returned is the object's own CM_Id. A result of 0 means GetRecId failed or an error was
        /// caught.
        /// </summary>
        public long Save(Cust_Comp ObjComp, char SType)
        {
            try
            {
                long Id = 0; ;
               
                AmiData ObjAmi = new AmiData();
                if (ObjComp.SaveFlag == "New")
                {
                    ObjComp.MacId__CM_MacId = oGlobal.MacId;
                    ObjComp.RecId__CM_RecId = GetRecId(oGlobal.MacId, SType);
                    // GetRecId returns 0 only from its catch, because a real record number starts
                    // at 1. So 0 stops the save before an id is built.
                    if (ObjComp.RecId__CM_RecId == 0)
                        return 0;
                    // The id depends on the RecId just read. Example: MacId 3, type 'C', highest
                    // existing RecId 24 and width 4 give RecId 25 and id 1030025.
                    ObjComp.Id__CM_Id = GetId(ObjComp.RecId__CM_RecId, SType);
                    ObjAmi = ObjComp;
                    Id = ObjAmiDL.Save(ObjAmi);
                }
              
                if (ObjComp.SaveFlag == "Edit")
                {
                    ObjAmi = ObjComp;
                    Id = ObjAmiDL.Save(ObjAmi);
                }


                // This replaces the AmiDataDL result, so the caller gets the id stored on the
                // object. ObjComp keeps the MacId, RecId and Id set above.
                Id = ObjComp.Id__CM_Id;
                return Id;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Appends a new solution row to a record, built from the record's current engineer, date,
        /// comment, priority and status. It then lets CheckStaus copy the latest solution's state
        /// back onto Comp_Master. Errors are shown and logged and the method returns without a
        /// result, so the caller gets no signal.
        /// </summary>
        public void Save_SolutionMaster(ref Cust_Comp  ObjComp, char SType)
        {
            try
            {
                Solution_Master ObjSL = new Solution_Master();
                // Id and serial are taken as max-plus-one before the insert. The new row therefore
                // becomes the record's latest solution, and CheckStaus below reads it.
                ObjSL.Id__SL_Id = GetSId(SType);
                ObjSL.SrNo__SL_SrNo = GetSrNo(ObjComp.Id__CM_Id, SType);
                ObjSL.CompId__SL_CompId = ObjComp.Id__CM_Id;
                // Year__CM_Year is dereferenced with ToString, so a null year throws before
                // anything is saved.
                ObjSL.Year__SL_Year = ObjComp.Year__CM_Year.ToString();
                if (ObjComp.SaveFlag == "New")
                {
                    // A new record is assigned to its main engineer, and an edited one to its
                    // current CM_EnggId.
                    ObjSL.EnggId__SL_EnggId = ObjComp.MainEngId__CM_MainEngId;
                }
                else
                {
                    ObjSL.EnggId__SL_EnggId = ObjComp.EnggId__CM_EnggId;
                }
                ObjSL.AllocateDate__SL_AllocateDate = ObjComp.Date__CM_Date;
                ObjSL.Comment__SL_Comment = ObjComp.CompReport__CM_CompReport;
                ObjSL.Priority__SL_Priority = ObjComp.Priority__CM_Priority;
                // New solution rows start with TaskStatus "F". UpdateRecordInq later sets it to
                // 'T' on the rows it closes.
                ObjSL.TaskStatus__SL_TaskStatus  = "F";
                ObjSL.Type__SL_Type = SType;
                // The record's status is copied into the solution. CheckStaus reads it back from
                // the latest solution, so the record ends with the same status it was saved with.
                ObjSL.MasterStatus__SL_MasterStatus= ObjComp.Status__CM_Status;
                ObjSL.SaveFlag = "New";
                long id = 0;
                AmiData Ob = new AmiData();
                Ob = ObjSL;
                id = ObjAmiDL.Save(Ob);
                // This must run after the insert. Otherwise CheckStaus would read the previous
                // latest solution.
                CheckStaus(ObjComp.Id__CM_Id, SType);

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }          
        /// <summary>
        /// Copies the state of a record's latest solution, the one with the highest SL_SrNo, back
        /// onto Comp_Master. CM_Status becomes SL_MasterStatus, and CM_EnggId becomes SL_EnggId
        /// when that status is "Solved" and SL_Engg2Id otherwise. With no solution rows, the record
        /// gets status "Unsolved" and engineer 0. The update also requires CM_Type to equal Stype,
        /// so a wrong type changes nothing.
        /// </summary>
        public void CheckStaus(long Id, char Stype)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Str = "";
                string SMS = "Unsolved";
                string Engid = "0";
                Str = "select * from SOLUTION_MASTER " +
                      " where SL_CompId=" + Id +
                      " and SL_SrNo IN " +
                      "  (SELECT MAX(SL_SrNo) from SOLUTION_MASTER where SL_CompId = " + Id + ") ";
                MySqlCommand cmd = new MySqlCommand(Str, cn);

                MySqlDataReader dr = cmd.ExecuteReader();
                
                // If several rows share the highest serial, the last one read decides.
                while (dr.Read())
                {
                    SMS = dr["SL_MasterStatus"].ToString();
                    // The comparison is exact and case-sensitive. Example: a latest row with
                    // status "Solved", engineer 501 and second engineer 502 sets engineer 501,
                    // while any other status sets 502.
                    if (SMS == "Solved")
                    {
                        Engid = dr["SL_EnggId"].ToString();
                    }
                    else
                    { Engid = dr["SL_Engg2Id"].ToString(); }
                }
               

            cn = objCmp.ConnectForReader(0);
            // The status and engineer read above are written in one statement, so the record never
            // holds one without the other.
            Str = "update Comp_Master set CM_Status = '" + SMS + "' ,CM_EnggId = "+ Engid +"  where CM_Id = " + Id + 
                    " and CM_Type = '" + Stype + "'";
                MySqlCommand cmd1 = new MySqlCommand(Str, cn);
                cmd1.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
             
        }
        /// <summary>
        /// Adds a solution row when SaveFlag is "New", with a fresh id, the next serial, TaskStatus
        /// "F" and the link to CompId. It then copies a non-empty version onto the customer's
        /// account_detail AD_ESICNo and refreshes the record through CheckStaus. With "Edit", no
        /// solution row is written here. Returns 1, or 0 on error.
        /// </summary>
        public int UpdateRecord(Solution_Master ObjSL, long CompId, int SRNo, long EnggId, string SFlag, long GvId, char SType)
        {
            try
            {
                AmiData ObjAmi = new AmiData();
                if (ObjSL.SaveFlag == "New")
                {
                    ObjSL.SaveFlag = "New";
                    ObjSL.Id__SL_Id = GetSId(SType);
                    ObjSL.SrNo__SL_SrNo = GetSrNo(CompId, SType);
                    ObjSL.TaskStatus__SL_TaskStatus = "F";
                    ObjSL.CompId__SL_CompId = CompId;
                    ObjAmi = ObjSL;
                    int id = ObjAmiDL.Save(ObjAmi);
                }
                // The version must not be null. A null value throws on Length, and the method
                // returns 0 before CheckStaus runs.
                if (ObjSL.Version__SL_Version.Length > 0 && ObjSL.Version__SL_Version != "")
                {
                    cn = objCmp.ConnectForReader(0);
                    // The customer is found through the record id stored on ObjSL, which for a
                    // "New" row was set to CompId just above. Every account_detail row of that
                    // customer gets the version.
                    string Qry = " Update account_detail set AD_ESICNo = @Version" +
                        " where AD_AccId in( " +
                        " SELECT CM_CustId FROM comp_master where CM_Id in("+ ObjSL.CompId__SL_CompId +")) ";
                    MySqlCommand cmd1 = new MySqlCommand(Qry, cn);
                    cmd1.Parameters.AddWithValue("@Version", ObjSL.Version__SL_Version);
                    cmd1.ExecuteNonQuery();
                }
                // Runs after the insert so the new row, now the latest, decides the record's
                // status and engineer.
                CheckStaus(CompId, SType);
                return 1;
            }

            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Closes the solution rows of one record and engineer, then optionally writes or removes a
        /// follow-up row, and finally brings Comp_Master in line. SFlag "T" writes the follow-up
        /// and SFlag "F" with an "Edit" object deletes it. Returns 1, or 0 on error. An error
        /// part-way through leaves the earlier statements applied.
        /// </summary>
        public int UpdateRecordInq(Solution_Master ObjSL, long CompId, long EnggId, string SFlag, long GvId, char SType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                AmiData ObjAmi = new AmiData();
                // Every solution row of this record assigned to EnggId is updated, not just one.
                // Each gets the report number, the solved date from ObjSL.Date and TaskStatus 'T'.
                // The other values are taken crosswise: SL_TaskDone from Comment, SL_Enggreport
                // from TaskDone and SL_MasterStatus from TaskStatus.
                string Str = "update Solution_Master set SL_ReportNo = @ReportNo" +
                             ",SL_SolvedDate = @SolvedDate, " +
                             " SL_TaskDone = @TaskDone,SL_Enggreport = @Enggreport" +
                             ",SL_TaskStatus = 'T',SL_MasterStatus = @MasterStatus " +

                             "  where SL_CompId = " + CompId + " and SL_EnggId = " + EnggId + " ";
                MySqlCommand cmd = new MySqlCommand(Str, cn);
                cmd.Parameters.AddWithValue("@ReportNo", ObjSL.ReportNo__SL_ReportNo);
                cmd.Parameters.AddWithValue("@SolvedDate", ObjSL.Date);
                cmd.Parameters.AddWithValue("@TaskDone", ObjSL.Comment__SL_Comment);
                cmd.Parameters.AddWithValue("@Enggreport", ObjSL.TaskDone__SL_TaskDone);
                // TaskStatus is read here, before the branches below reset it to "F" for the
                // follow-up row. Swapping the order would store "F" as the master status.
                cmd.Parameters.AddWithValue("@MasterStatus", ObjSL.TaskStatus__SL_TaskStatus);
                cmd.ExecuteNonQuery();
                // "New" inserts the follow-up with a fresh id and the next serial. "Edit" rewrites
                // the row named by its SL_Id and SL_SrNo through WhereCondition.
                if (SFlag == "T")
                {
                    if (ObjSL.SaveFlag == "New")
                    {
                        ObjSL.SaveFlag = "New";
                        ObjSL.Id__SL_Id = GetSId(SType);
                        ObjSL.SrNo__SL_SrNo = GetSrNo(CompId, SType);
                        ObjSL.TaskStatus__SL_TaskStatus = "F";
                        ObjSL.CompId__SL_CompId = CompId;
                        ObjAmi = ObjSL;
                        int id = ObjAmiDL.Save(ObjAmi);
                    }

                    if (ObjSL.SaveFlag == "Edit")
                    {
                        ObjSL.WhereCondition = " SL_Id = " + ObjSL.Id__SL_Id + "  and SL_SrNo = " + ObjSL.SrNo__SL_SrNo;
                        ObjSL.SaveFlag = "Edit";
                        ObjSL.TaskStatus__SL_TaskStatus = "F";
                        ObjSL.CompId__SL_CompId = CompId;
                        ObjAmi = ObjSL;
                        int id = ObjAmiDL.Save(ObjAmi);

                    }
                }
                // This removes the follow-up row an earlier "T" call saved, matched by the same id
                // and serial.
                if (SFlag == "F" && ObjSL.SaveFlag == "Edit")
                {
                    cn = objCmp.ConnectForReader(0);
                    Str = "delete from Solution_Master where SL_Id = " + ObjSL.Id__SL_Id + "  and SL_SrNo = " + ObjSL.SrNo__SL_SrNo;
                    MySqlCommand cmd1 = new MySqlCommand(Str, cn);
                    cmd1.ExecuteNonQuery();
                }
                cn = objCmp.ConnectForReader(0);
                // This direct update has no type filter. CheckStaus right after overwrites status
                // and engineer from the latest solution whenever its own update matches the
                // record.
                Str = "update Comp_Master set CM_Status = @Status, CM_EnggId = " + ObjSL.EnggId__SL_EnggId + " where CM_Id = " + CompId + " ";

                MySqlCommand cmd11 = new MySqlCommand(Str, cn);
                cmd11.Parameters.AddWithValue("@Status", ObjSL.MasterStatus__SL_MasterStatus);
                cmd11.ExecuteNonQuery();
                CheckStaus(CompId, SType);

                return 1;

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Removes the RPT_ComplainList rows whose CM_MacId equals MacId. Returns 1 whether or not
        /// any row matched, and 0 on error.
        /// </summary>
        public int DeleteRPTCompList(long MacId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand da = new MySqlCommand("delete from RPT_ComplainList where CM_MacId=" + MacId, cn);
                da.ExecuteNonQuery();
                return 1;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Copies the selected records, with customer name, engineer name, area and printing
        /// address, into RPTComplainList objects stamped with Flag. The whole list is handed to
        /// SaveIntoRPTCompList in one call. The id list is split and trimmed as in
        /// ReadAll_SelectedCustomerNum. Ids that match nothing still pass an empty list to the
        /// save. Returns 1, or 0 on error.
        /// </summary>
        public int InsertdataToRPTCompList(string SelectedCompId, char Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                List<RPTComplainList> Lst = new List<RPTComplainList>();

                string sqry = "";
                sqry += "select CM.*,AMC.Am_AccName CustName, AME.AM_AccName EngName,  AD.AD_Area Area,ADP.AD_PrintingAddress Address";
                // account_detail is joined twice on the same customer, as AD for the area and ADP
                // for the printing address.
                sqry += "  from Comp_master CM, account_master AMC,account_master AME,  account_detail AD ,account_detail ADP  ";
                sqry += "  where CM.Cm_CustId = AMC.AM_AccId and CM.CM_CustId = AD.Ad_AccId and CM.CM_EnggId = AME.Am_AccId and CM.CM_CustId = ADP.AD_AccId";
                string[] IdList = SelectedCompId.Split(',');
                sqry += "   and  CM.CM_Id in (" + InPlaceholders("Id", IdList.Length) + ")";

                MySqlCommand da = new MySqlCommand(sqry, cn);
                for (int i = 0; i < IdList.Length; i++)
                    da.Parameters.AddWithValue("@Id" + i, IdList[i].Trim().Trim('\''));
                MySqlDataReader dr = da.ExecuteReader();

                while (dr.Read())
                {
                    RPTComplainList RPTlist = new RPTComplainList(objCmp, oGlobal);
                    RPTlist.Id__CM_Id = Convert.ToInt64(dr["CM_Id"].ToString());
                    RPTlist.MacId__CM_MacId = Convert.ToInt32(dr["CM_MacId"].ToString());
                    RPTlist.CustId__CM_CustId = Convert.ToInt64(dr["CM_CustId"].ToString());
                    RPTlist.EnggId__CM_EnggId = Convert.ToInt64(dr["CM_EnggId"].ToString());
                    if (dr["CM_Date"] != null && dr["CM_Date"].ToString() != "")
                    {
                        RPTlist.Date__CM_Date = Convert.ToDateTime(dr["CM_Date"].ToString());
                    }
                    RPTlist.CompReport__CM_CompReport = dr["CM_CompReport"].ToString();
                    // Every row of one call gets the same Flag, taken from the caller.
                    RPTlist.Flag__CM_Flag = Flag;
                    RPTlist.Area__CM_Area = dr["Area"].ToString();
                    RPTlist.CM_CustName__CM_CustName = dr["CustName"].ToString();
                    RPTlist.EnggName__CM_EnggName = dr["EngName"].ToString();
                    RPTlist.CustAdd__CM_CustAdd = dr["Address"].ToString();
                    Lst.Add(RPTlist);
                }
                // A fresh RPTComplainList object performs the save. The objects in Lst only carry
                // data.
                RPTComplainList RPTCL = new RPTComplainList(objCmp, oGlobal);
                RPTCL.SaveIntoRPTCompList(Lst);
                return 1;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Deletes one solution by SL_Id and then recomputes the record's status and engineer from
        /// whichever solution is now latest. Deleting the only one leaves the record "Unsolved"
        /// with engineer 0. CheckStaus is called with type 'C', so a Comp_Master row of another
        /// type is not updated.
        /// </summary>
        public int Delete_Solution(string GvId,long CompId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand da = new MySqlCommand("delete from SOLUTION_MASTER where SL_Id=@Id", cn);
                da.Parameters.AddWithValue("@Id", GvId);
                da.ExecuteNonQuery();
                CheckStaus(CompId, 'C');
                return 1;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Deletes the record and then all its solution rows as two separate statements. If the
        /// second fails after the first succeeded, the record is gone, its solutions remain and 0
        /// is returned. No type filter is used, so the id alone decides.
        /// </summary>
        public int Delete(long GvId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand da = new MySqlCommand("delete from Comp_Master where CM_Id=" + GvId, cn);
                da.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand da1 = new MySqlCommand("delete from SOLUTION_MASTER where SL_CompId=" + GvId, cn);
                da1.ExecuteNonQuery();
                return 1;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Runs the same two deletes as Delete: the record first, then its solutions.
        /// </summary>
        public int Delete_Inquiry(long GvId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand da = new MySqlCommand("delete from Comp_Master where CM_Id=" + GvId, cn);
                da.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0); 
                MySqlCommand da1 = new MySqlCommand("delete from SOLUTION_MASTER where SL_CompId=" + GvId, cn);
                da1.ExecuteNonQuery();
                return 1;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        //  ------------ END FOR COMPLAIN REGISTER  ------------

        //  ------------ START FOR BALANCE CONFIRMATION  -----------

        public int Update_ContactDetail(long UpdateId, string CtPerson1, string CtPerson2, string CtPerson3, string Mobile1, string Mobile2, string Mobile3)
        {
            // Rewrites the three contact names and three mobiles of one account_detail row. Each
            // non-empty value is bound as a parameter and each empty one is set to NULL. A mobile
            // also sets its check flag, 'T' when given and 'F' when empty; ReadAccount reads these
            // flags back as single characters. Returns 1 even when no row matched, and 0 on error.
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Str = "update account_detail set ";

                if (CtPerson1 != "")
                {
                    // AD_CtPerson1 is always the first assignment, written either as a parameter
                    // or as null, so every later clause can start with a comma.
                    Str = Str + "  AD_CtPerson1 = @CtPerson1 ";
                }
                else
                {
                    Str = Str + "  AD_CtPerson1 = null ";
                }
                if (CtPerson2 != "")
                {
                    Str = Str + " ,AD_CtPerson2 = @CtPerson2  ";
                }
                else
                {
                    Str = Str + "  ,AD_CtPerson2 = null ";
                }
                if (CtPerson3 != "")
                {
                    Str = Str + " , AD_CtPerson3 = @CtPerson3  ";
                }
                else
                {
                    Str = Str + " , AD_CtPerson3 = null ";
                }


                if (Mobile1 != "")
                {
                    // A mobile and its check flag change together. Example: Mobile2 "" writes
                    // AD_CtMob2 = null and AD_CtChk2 = 'F', while "98" writes the bound value and
                    // 'T'.
                    Str = Str + " , AD_CtMob1 = @Mobile1 , AD_CtChk1 = 'T'  ";
                }
                else
                {
                    Str = Str + " , AD_CtMob1 = null  , AD_CtChk1 = 'F'";
                }
                if (Mobile2 != "")
                {
                    Str = Str + " , AD_CtMob2 = @Mobile2 , AD_CtChk2 = 'T'  ";
                }
                else
                {
                    Str = Str + " , AD_CtMob2 = null  , AD_CtChk2 = 'F' ";
                }
                if (Mobile3 != "")
                {
                    Str = Str + " , AD_CtMob3 = @Mobile3  , AD_CtChk3 = 'T' ";
                }
                else
                {
                    Str = Str + " , AD_CtMob3 = null , AD_CtChk3 = 'F' ";
                }

                // Only the account id selects the row, so every account_detail row of that account
                // gets the same values.
                Str = Str + " where AD_AccId = " + UpdateId + " ";
                MySqlCommand da = new MySqlCommand(Str, cn);
                // Parameters are added only where their placeholder was written, so the null
                // branches carry no unused values.
                if (CtPerson1 != "")
                    da.Parameters.AddWithValue("@CtPerson1", CtPerson1);
                if (CtPerson2 != "")
                    da.Parameters.AddWithValue("@CtPerson2", CtPerson2);
                if (CtPerson3 != "")
                    da.Parameters.AddWithValue("@CtPerson3", CtPerson3);
                if (Mobile1 != "")
                    da.Parameters.AddWithValue("@Mobile1", Mobile1);
                if (Mobile2 != "")
                    da.Parameters.AddWithValue("@Mobile2", Mobile2);
                if (Mobile3 != "")
                    da.Parameters.AddWithValue("@Mobile3", Mobile3);
                da.ExecuteNonQuery();
                return 1;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        //  ------------ END FOR BALANCE CONFIRMATION  ------------
        public int GetCompNo(int Month,char SType,string Prifix)
        {
            // Returns the next record number for a type, prefix and month of the company's current
            // year: the highest CM_No in that scope plus one, or 1 when the month has none yet.
            // Example: numbers 1 to 7 in March give 8, and April starts again at 1. Month is
            // compared with MySQL month(), so it ranges from 1 to 12. Returns 0 on error.
            try
            {
                int CompNo = 0;
                cn = objCmp.ConnectForReader(0);
                string Qry = " select max(CM_No) from Comp_Master where CM_Type = '" + SType + "' and CM_Prefix = @Prefix and " +
                                "   month(cm_date) =" + Month + " and CM_Year = '" + objCmp.CurrentYear + "'";
                MySqlCommand da = new MySqlCommand(Qry, cn);
                da.Parameters.AddWithValue("@Prefix", Prifix);
                MySqlDataReader dr2 = da.ExecuteReader();
                dr2.Read();
                // max() over no rows gives one NULL row, so a month with no records reaches the
                // DBNull branch rather than failing the Read.
                if (dr2.GetValue(0) is DBNull)
                    CompNo = 1;
                else
                {
                    CompNo = int.Parse(dr2.GetValue(0).ToString());
                    CompNo++;
                }

                return CompNo;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


    }
}
