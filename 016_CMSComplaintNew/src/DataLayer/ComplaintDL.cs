/*
 * Stores and queries complaint, proposal and inquiry records in MySQL. It keeps their solution or
 * follow-up rows alongside and reads the lookup tables that the screens use for filtering. Save
 * assigns a new record its per-machine record number and composite id, writes it through
 * AmiDataDL, and adds a solution row with serial 0. Save_Solution adds further solution rows
 * numbered from GetSrNo. The list readers build one SQL string from an InvoiceFilter and fill a
 * caller-supplied DataTable. Every method first refreshes the shared cn field from the company
 * object, and every failure is shown, logged and turned into a sentinel return value.
 */
using System;
using System.Collections.Generic;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using CMS_ComplaintNew.Defination;
using Weldano;
using ClassLibrary1;
using System.Reflection;

namespace CMS_ComplaintNew.DataLayer
{
    /// <summary>
    /// Each public method catches its own exceptions, so callers must check the returned 0, null or
    /// false, or an unfilled table, rather than expect an exception.
    /// </summary>
    public class ComplaintDL
    {
        /// <summary>
        /// Supplies the database connection through ConnectForReader(0) and the CurrentYear value
        /// used to scope complaint numbers.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Shared connection; each method overwrites it before use, and Save's New path executes on
        /// whatever connection GetRecId left here.
        /// </summary>
        MySqlConnection cn;
        /// <summary>
        /// Source of the current machine id, the company INI path and the exception logger.
        /// </summary>
        ABM6_Global oGlobal;
        /// <summary>
        /// Generic persister for AmiData-shaped objects; both complaint and solution rows are
        /// written through it.
        /// </summary>
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Holds the text of the most recent error; it is rebuilt in each catch block before being
        /// shown and logged.
        /// </summary>
        string LogMessage = "";
        
        #region Constructor

        /// <summary>
        /// The AmiDataDL helper is built from the same company and global objects, so both classes
        /// work against the same database.
        /// </summary>
        public ComplaintDL(Company ObjC, ABM6_Global OG)
            {
                objCmp = ObjC;
                oGlobal = OG;
                ObjAmiDL = new AmiDataDL(ObjC, OG);
            }

        #endregion

        #region Id List

        /// <summary>
        /// Keeps only the comma-separated parts that parse as 64-bit integers and rejoins them in
        /// their canonical form. For example, " 12, x,7,,09" becomes "12,7,9". Spaces are trimmed,
        /// and a null or all-invalid input returns an empty string.
        /// </summary>
        private string SafeIdList(string Ids)
        {
            List<string> LstIds = new List<string>();
            foreach (string Part in (Ids ?? "").Split(','))
            {
                long Value;
                if (long.TryParse(Part.Trim(), out Value))
                {
                    LstIds.Add(Value.ToString());
                }
            }
            // The result contains only digits, an optional minus sign and commas, so it can be
            // pasted straight into an IN (...) clause.
            return string.Join(",", LstIds);
        }

        #endregion

        #region Get Unique Id

        /// <summary>
        /// Returns the next record number for one machine, which is the highest cm_recid stored
        /// with that cm_macid plus one. A machine with no rows yet starts at 1, and a failure
        /// returns 0, which Save treats as an abort.
        /// </summary>
        public int GetRecId(long MacId, string SType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int RecId = 0;
                MySqlCommand cmd = new MySqlCommand("select max(cm_recid) from comp_master where  cm_macid=" + MacId, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                // MAX over zero rows yields a single NULL row rather than no row, which is why
                // Read is called unconditionally and NULL is tested here.
                if (dr.GetValue(0) is System.DBNull)
                {
                    RecId = 1;
                }
                else
                {
                    RecId = int.Parse(dr.GetValue(0).ToString());
                    RecId++;
                }
                dr.Close();
                return RecId;
            }
            catch (Exception ex)
            {
                // Same pattern in every catch: the class and method name plus the exception
                // message and source are shown in a dialog and written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Builds a record id as a type prefix followed by the machine id and then the record
        /// number padded to a configurable width. The machine id comes from oGlobal, not from a
        /// parameter. Only SType "C" gets the 1 prefix; every other value gets 2. A failure returns
        /// 0.
        /// </summary>
        public long GetId(long RecId, string SType)
        {
            // Id : Combination of MacId and RecId.
            try
            {
                long Id;
                int FactorId = 0;
                int LastId = oGlobal.MacId;
                if (SType == "C")
                {
                    // MacIds below 10 get a padding zero, so 5 becomes 105. Larger ones are
                    // prefixed directly, so 12 becomes 112.
                    if (LastId < 10) { FactorId = int.Parse("10" + LastId.ToString()); }
                    else FactorId = int.Parse("1" + LastId.ToString());
                }
                else
                {
                    // Non-"C" types use a leading 2, so machine 5 becomes 205 and machine 12
                    // becomes 212.
                    if (LastId < 10) { FactorId = int.Parse("20" + LastId.ToString()); }
                    else FactorId = int.Parse("2" + LastId.ToString());
                }
                Id = FactorId * 1000 + RecId;
                // MasterIdDigits under [Common] in the company INI sets how many decimal places
                // RecId occupies, and it defaults to 4 when the key is absent.
                int Digit = Convert.ToInt32( INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "4"));
                long val = Convert.ToInt64(Math.Pow(10, Digit));
                // Worked example: machine 5, type "C", 4 digits and RecId 23 give 105 * 10000 + 23
                // = 1050023. A RecId with more digits than configured spills into the prefix part.
                Id = FactorId * val + RecId;
                return Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns the next complaint number within one type, prefix, calendar month of cm_date and
        /// the company's current year. The first number in a new month or prefix is 1, and 0
        /// signals an error.
        /// </summary>
        public int GetCompNo(int Month, string SType, string Prifix)
        {
            try
            {
                int iCompNo = 0;
                cn = objCmp.ConnectForReader(0);
                // Month and CurrentYear are concatenated, while type and prefix go in as
                // parameters. The numbering therefore restarts for each month and prefix
                // combination.
                MySqlCommand cmd = new MySqlCommand(" select max(cm_no) from comp_master where cm_type = @SType and cm_prefix = @Prifix" + " and    month(cm_date) =" + Month + " and cm_year = '" + objCmp.CurrentYear + "'", cn);
                cmd.Parameters.AddWithValue("@SType", SType);
                cmd.Parameters.AddWithValue("@Prifix", Prifix);
                MySqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    iCompNo = 1;
                }
                else
                {
                    iCompNo = int.Parse(dr.GetValue(0).ToString());
                    iCompNo++;
                }
                return iCompNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// Writes a complaint together with its serial-0 solution row and returns the complaint's
        /// cm_id. Any value other than "New" or "Edit" in SaveFlag writes nothing and just returns
        /// the existing id. The ids returned by the inner AmiDataDL saves are discarded in favour
        /// of the complaint id.
        /// </summary>
        public long Save(Cust_Comp ObjCompMaster, solution_master ObjSolutionMaster, string SType)
        {
            try
            {
                long Id = 0;
                AmiData Ami = new AmiData();
                if (ObjCompMaster.SaveFlag == "New")
                {
                    // Machine id, record number and composite id must be set in this order,
                    // because GetId consumes the record number just fetched.
                    ObjCompMaster.MacId__cm_macid = oGlobal.MacId;
                    ObjCompMaster.RecId__cm_recid = GetRecId(oGlobal.MacId, SType);
                    // A zero record number means GetRecId failed and already reported the error,
                    // so nothing is written.
                    if (ObjCompMaster.RecId__cm_recid == 0) return 0;
                    ObjCompMaster.Id__cm_id = GetId(ObjCompMaster.RecId__cm_recid, SType);

                    Ami = ObjCompMaster;
                    Id = ObjAmiDL.Save(Ami);

                    // Serial 0 marks the solution row created with the complaint itself.
                    // Save_Solution's later rows start at 1, and ReadAllSolution's "Complaint"
                    // filter selects on this 0.
                    ObjSolutionMaster.SrNo__sl_srno = 0;
                    ObjSolutionMaster.SaveFlag = "New";
                    ObjSolutionMaster.Id__sl_id = ObjCompMaster.Id__cm_id;
                    Ami = ObjSolutionMaster;
                    Id = ObjAmiDL.Save(Ami);

                    // Links the record named by RefId back to the new one by storing the new id in
                    // its cm_refid. ReadAllInquiry's PP join later reads this link. When RefId
                    // matches no row, the update changes nothing.
                    string SQL = "update comp_master set cm_refid = " + ObjCompMaster.Id__cm_id + " where cm_id = " + ObjCompMaster.RefId__cm_RefId + "  ";
                    MySqlCommand cmd = new MySqlCommand(SQL, cn);
                    cmd.ExecuteNonQuery();
                }
                if (ObjCompMaster.SaveFlag == "Edit")
                {

                    Ami = ObjCompMaster;
                    Id = ObjAmiDL.Save(Ami);

                    // On edit, the serial-0 solution row is replaced rather than updated. It is
                    // deleted first and then re-inserted with SaveFlag forced to "New". Solution
                    // rows with higher serials are left alone.
                    ObjSolutionMaster.SrNo__sl_srno = 0;

                    ObjSolutionMaster.Id__sl_id = ObjCompMaster.Id__cm_id;
                    // A fresh connection is taken here because the Edit path has not opened one
                    // earlier in this call.
                    cn = objCmp.ConnectForReader(0);
                    string SQL = "Delete from solution_master where sl_id = " + ObjSolutionMaster.Id__sl_id + " and sl_srno = " + ObjSolutionMaster.SrNo__sl_srno;
                    MySqlCommand cmd = new MySqlCommand(SQL, cn);
                    cmd.ExecuteNonQuery();
                    ObjSolutionMaster.SaveFlag = "New";
                    Ami = ObjSolutionMaster;
                    Id = ObjAmiDL.Save(Ami);

                }

                Id = ObjCompMaster.Id__cm_id;
                return Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion

        #region Read

        /// <summary>
        /// Loads one record of the given type by cm_id, with customer, area, engineer, type,
        /// category and product names joined in. When no row matches, an empty Cust_Comp with
        /// default values is returned; null is returned only on error.
        /// </summary>
        public Cust_Comp ReadComplain(long CompId, string SType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Cust_Comp ObjList = new Cust_Comp();
                string SQL = Environment.NewLine ?? "";
                // Derived table A holds the single record with its lookup names. The inner joins
                // mean a missing customer, detail, engineer, type, category or item row makes the
                // record unreadable here.
                SQL = " select * from ( " + Environment.NewLine;
                SQL += "select CM.*,AM.am_accname CustName,  AM.am_acccode CustCode,  AD.ad_area Area,AME.am_accname MainEnggName, CT.ct_comptype CompType ,C.c_categoryname CategoryName,I.IM_ItemName ItemName " + Environment.NewLine;
                SQL += "  from comp_master CM,account_master AM ,account_detail AD , account_master AME, comp_type CT,comp_category C ,items I " + Environment.NewLine;
                SQL += "  where CM.cm_custid = AM.am_accid and CM.cm_categoryid = C.c_id and CM.cm_comptypeid = CT.ct_id and CM.cm_custid= AD.ad_accid and CM.cm_enggid = AME.am_accid and I.IM_ItemId = CM.cm_productiid  " + Environment.NewLine;
                SQL += " and CM.cm_type = @SType" + Environment.NewLine;
                SQL += " and CM.cm_id = " + CompId + " " + Environment.NewLine;
                SQL += " )  A  " + Environment.NewLine;
                SQL += "  left join " + Environment.NewLine;

                // B reduces solution_master to one row per sl_id and adds the engineer's name. The
                // left join keeps the record even when it has no solution row, in which case the
                // sl_ columns come back empty.
                SQL += "  (select S.*,am_accname SLEnggName from solution_master S,account_master E where S.sl_enggid = E.am_accid group by sl_id Desc) B on A.cm_id = B.sl_id   " + Environment.NewLine;
                SQL += "  order by A.cm_date, A.cm_compno ; " + Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                cmd.Parameters.AddWithValue("@SType", SType);
                MySqlDataReader dr = cmd.ExecuteReader();
                // The cm_id filter leaves at most one row; if several came back, the last one read
                // would overwrite the earlier values.
                while (dr.Read())
                {
                    ObjList.Id__cm_id = Convert.ToInt64(dr["cm_id"].ToString());
                    ObjList.MacId__cm_macid = int.Parse(dr["cm_macid"].ToString());
                    ObjList.RecId__cm_recid = int.Parse(dr["cm_recid"].ToString());
                    ObjList.UserId__cm_userid = int.Parse(dr["cm_userid"].ToString());
                    ObjList.Year__cm_year = dr["cm_year"].ToString();
                    ObjList.Prefix__cm_prefix = dr["cm_prefix"].ToString();
                    ObjList.No__cm_no = Convert.ToInt32(dr["cm_no"].ToString());
                    ObjList.CompNo__cm_compno = dr["cm_compno"].ToString();
                    ObjList.ComplainNo__cm_complainno = dr["cm_complainno"].ToString();
                    // The date columns are converted only when non-empty, so a NULL date leaves
                    // the object's default in place instead of throwing.
                    if ((dr["cm_date"] != null) && (dr["cm_date"].ToString() != ""))
                    {
                        ObjList.Date__cm_date = Convert.ToDateTime(dr["cm_date"].ToString());
                    }
                    if ((dr["cm_entrydate"] != null) && (dr["cm_entrydate"].ToString() != ""))
                    {
                        ObjList.entrydate__cm_entrydate = Convert.ToDateTime(dr["cm_entrydate"].ToString());
                    }
                    ObjList.CustId__cm_custid = Convert.ToInt64(dr["cm_custid"].ToString());
                    ObjList.CategoryId__cm_categoryid = Convert.ToInt64(dr["cm_categoryid"].ToString());

                    ObjList.CompTypeId__cm_comptypeid = Convert.ToInt64(dr["cm_comptypeid"].ToString());

                    ObjList.Report = dr["cm_compreport"].ToString();
                    ObjList.ProductName = dr["ItemName"].ToString();
                    ObjList.productiid__cm_productiid = Convert.ToInt32(dr["cm_productiid"].ToString());
                    ObjList.ReportBy__cm_reportby = dr["cm_reportby"].ToString();
                    ObjList.ReportBy2__cm_reportby2 = dr["cm_reportby2"].ToString();
                    ObjList.ReportBy3__cm_reportby3 = dr["cm_reportby3"].ToString();
                    ObjList.MobNo__cm_mobno = dr["cm_mobno"].ToString();
                    ObjList.MobNo2__cm_mobno2 = dr["cm_mobno2"].ToString();
                    ObjList.MobNo3__cm_mobno3 = dr["cm_mobno3"].ToString();
                    ObjList.MobNo4__cm_mobno4 = dr["cm_mobno4"].ToString();
                    ObjList.MobNo4__cm_mobno4 = dr["cm_mobno4"].ToString();
                    ObjList.callbackno__cm_callbackno = dr["cm_callbackno"].ToString();
                    ObjList.Remarks__cm_remarks = dr["cm_remarks"].ToString();
                    ObjList.CompReport__cm_compreport = dr["cm_compreport"].ToString();
                    ObjList.reportno__cm_reportno = dr["cm_reportno"].ToString();

                    ObjList.cmpflag__cm_cmpflag = dr["cm_cmpflag"].ToString();
                    ObjList.Priority__cm_priority = dr["cm_priority"].ToString();
                    ObjList.Status__cm_status = dr["cm_status"].ToString();

                    ObjList.MainEngId__cm_mainengid = Convert.ToInt64(dr["cm_mainengid"].ToString());

                    ObjList.EnggId__cm_enggid = Convert.ToInt64(dr["cm_enggid"].ToString());

                    ObjList.MainEng = dr["MainEnggName"].ToString();

                    ObjList.Custname = dr["CustName"].ToString();
                    ObjList.CustCode = dr["CustCode"].ToString();
                    ObjList.CategoryName = dr["CategoryName"].ToString();
                    ObjList.CompType = dr["CompType"].ToString();
                    ObjList.Area = dr["Area"].ToString();
                    if ((dr["cm_version"] != null) && (dr["cm_version"].ToString() != ""))
                    {
                        ObjList.Version__cm_version = dr["cm_version"].ToString();
                    }
                    if ((dr["cm_dBPath"] != null) && (dr["cm_dBPath"].ToString() != ""))
                    {
                        ObjList.DBPath__cm_dBPath = dr["cm_dBPath"].ToString();
                    }
                    if ((dr["cm_product"] != null) && (dr["cm_product"].ToString() != ""))
                    {
                        ObjList.Product__cm_product = dr["cm_product"].ToString();
                    }
                    // The solution engineer id and name are set only when the joined name is
                    // present, that is, when the left join found a solution row.
                    if ((dr["SLEnggName"] != null) && (dr["SLEnggName"].ToString() != ""))
                    {
                        ObjList.SLEnggId = Convert.ToInt64(dr["sl_enggid"].ToString());
                        ObjList.SLEnggName = dr["SLEnggName"].ToString();
                    }
                    // The estimated solution date falls back to the complaint date and is replaced
                    // only when the solution row supplies its own estimate.
                    ObjList.estcompsolndate = ObjList.Date__cm_date;

                    if ((dr["sl_estcompsolndate"] != null) && (dr["sl_estcompsolndate"].ToString() != ""))
                    {
                        ObjList.estcompsolndate = Convert.ToDateTime(dr["sl_estcompsolndate"].ToString());
                    }
                }
                return ObjList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the records whose ids appear in the comma list and, through the ref parameter,
        /// appends one Account per record to LstAcc. Both lists grow in the same loop, so index i
        /// of the result belongs to index i of the accounts added by this call.
        /// </summary>
        public List<Cust_Comp> ReadAll_SelectedCustomerNum(ref List<ABM6_Account.Account> LstAcc, string SelectedId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Cust_Comp> LstItem = new List<Cust_Comp>();
                string SQL = "";
                SQL = " select AM.*,  AD.*, IM.*,CC.* from account_master AM ,  account_detail AD , comp_master IM,comp_category CC";
                SQL += " where  IM.cm_custid = AM.am_accid and  IM.cm_custid = AD.ad_accid and CC.c_id =  IM.cm_categoryid";
                // The id list is filtered through SafeIdList first. If nothing in it parses, the
                // clause becomes IN (), which MySQL rejects, so the catch returns null.
                SQL += "  and  IM.cm_id in ("+ SafeIdList(SelectedId) +")";
                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Cust_Comp List = new Cust_Comp();

                    ABM6_Account.Account OAcc = new ABM6_Account.Account();
                    // This id is read as a 32-bit value here, while ReadComplain reads the same
                    // column as 64-bit.
                    List.Id__cm_id = Convert.ToInt32(dr["cm_id"].ToString());

                    List.Prefix__cm_prefix = dr["cm_prefix"].ToString();

                    List.CategoryName = dr["c_categoryname"].ToString();


                    List.MobNo__cm_mobno = dr["cm_mobno"].ToString();
                    List.MobNo2__cm_mobno2 = dr["cm_mobno2"].ToString();
                    List.MobNo3__cm_mobno3 = dr["cm_mobno3"].ToString();

                    List.No__cm_no = Convert.ToInt32(dr["cm_no"].ToString());
                    List.CompNo__cm_compno = dr["cm_compno"].ToString();

                    if ((dr["cm_date"] != null) && (dr["cm_date"].ToString() != ""))
                    {
                        List.Date__cm_date = Convert.ToDateTime(dr["cm_date"].ToString());
                    }


                    List.ComplainNo__cm_complainno = dr["cm_complainno"].ToString();

                    OAcc.Id__AM_AccId = Convert.ToInt32(dr["am_accid"].ToString());
                    OAcc.MacId__AM_MacId = Convert.ToInt32(dr["am_macid"].ToString());
                    OAcc.recordId__AM_RecId = Convert.ToInt32(dr["am_recid"].ToString());
                    OAcc.UserId__AM_UserId = Convert.ToInt32(dr["am_userid"].ToString());
                    OAcc.Code__AM_AccCode = dr["am_acccode"].ToString();
                    OAcc.Name__AM_AccName = dr["am_accname"].ToString();
                    OAcc.DisplayName__AM_AccAlias = dr["am_accalias"].ToString();

                    OAcc.AccType__AM_AccType = dr["am_acctype"].ToString();
                    OAcc.GroupNo__AM_GrpNo = Convert.ToInt32(dr["am_grpno"].ToString());

                    //Account Details
                    ///Contact person details
                    OAcc.AccDetails.ContactPerson1__AD_CtPerson1 = dr["ad_ctperson1"].ToString();
                    OAcc.AccDetails.ContactPerson2__AD_CtPerson2 = dr["ad_ctperson2"].ToString();
                    OAcc.AccDetails.ContactPerson3__AD_CtPerson3 = dr["ad_ctperson3"].ToString();

                    OAcc.AccDetails.CtMob1__AD_CtMob1 = dr["ad_ctmob1"].ToString();
                    OAcc.AccDetails.CtMob2__AD_CtMob2 = dr["ad_ctmob2"].ToString();
                    OAcc.AccDetails.CtMob3__AD_CtMob3 = dr["ad_ctmob3"].ToString();

                    // Convert.ToChar needs a string of exactly one character; an empty or longer
                    // flag value throws and sends the whole call to the catch, returning null.
                    OAcc.AccDetails.CtChk1__AD_CtChk1 = Convert.ToChar(dr["ad_ctchk1"].ToString());
                    OAcc.AccDetails.CtChk2__AD_CtChk2 = Convert.ToChar(dr["ad_ctchk2"].ToString());
                    OAcc.AccDetails.CtChk3__AD_CtChk3 = Convert.ToChar(dr["ad_ctchk3"].ToString());
                    LstItem.Add(List);
                    LstAcc.Add(OAcc);

                }
                dr.Close();
                return LstItem;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Fills dt with type "C" complaints joined to one solution row each plus lookup names and
        /// a slnDays column. slnDays counts the days from today to the estimated solution date and
        /// is negative once that date has passed. Records with no solution row are excluded because
        /// S is inner-joined.
        /// </summary>
        public void ReadAllComplain(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SQL = Environment.NewLine ?? "";
                
                SQL += "select CM.*,S.*,DATEDIFF(sl_estcompsolndate,CURDATE()) slnDays,  AM.am_username Userid,  AM.am_accname CustName,  AM.am_acccode CustCode,  AD.ad_area Area,AME.am_accname EnggName, CT.ct_comptype CompType ,C.c_categoryname CategoryName " + Environment.NewLine;
                SQL += "  from comp_master CM,account_master AM ,account_detail AD , account_master AME, comp_type CT,comp_category C ," + Environment.NewLine;
                SQL += "   (select * from solution_master Group by sl_id Desc) S";
                SQL += "  where CM.cm_custid = AM.am_accid and CM.cm_categoryid = C.c_id and CM.cm_comptypeid = CT.ct_id and CM.cm_custid= AD.ad_accid and  S.sl_enggid = AME.am_accid  and S.sl_id = CM.cm_id " + Environment.NewLine;
                SQL += " and CM.cm_type = 'C'" + Environment.NewLine;
                // A positive EditId selects that one record and skips every other filter,
                // including the date range.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    SQL += " and CM.cm_id = " + ObjInvoiceFilter.EditId + " " + Environment.NewLine;
                }
                else
                {
                    if (ObjInvoiceFilter.CallingNo != "")
                    {
                        // CallingNo is bound as a prefix pattern, so "98" matches any cm_mobno4
                        // that begins with 98.
                        SQL += " and CM.cm_mobno4  like @CallingNo" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CustId > 0)
                    {
                        SQL += " and CM.cm_custid = " + ObjInvoiceFilter.CustId + " " + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.InvoiceNo != "")
                    {
                        SQL += "  and CM.cm_compno like @InvoiceNo" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CategoryId > 0)
                    {
                        SQL += "  and CM.cm_categoryid = " + ObjInvoiceFilter.CategoryId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CTypeId > 0)
                    {
                        SQL += " and CM.cm_comptypeid = " + ObjInvoiceFilter.CTypeId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.EnggId > 0)
                    {
                        SQL += " and S.sl_enggid = " + ObjInvoiceFilter.EnggId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Area != "")
                    {
                        SQL += " and AD.ad_area = @Area" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Version != "")
                    {
                        SQL += " and CM.cm_version Like @Version" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Product != "")
                    {
                        SQL += " and CM.cm_product  = @Product" + Environment.NewLine;
                    }

                    if (ObjInvoiceFilter.Priority != "")
                    {
                        SQL += " and S.sl_priority  = @Priority" + Environment.NewLine;
                    }
                    // "Pending" means any task status other than Solved. Any other non-empty value
                    // is bound as a single string, so IN (@Status) matches exactly one status.
                    if (ObjInvoiceFilter.Status == "Pending")
                    {
                        SQL += "  and S.sl_taskstatus not in ('Solved')" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.Status != "")
                    {
                        SQL += "  and S.sl_taskstatus in (@Status)" + Environment.NewLine;
                    }
                    // AssignStatus "C" keeps records that have been given a sequence number by
                    // Set_Sequence, and "P" keeps those still at 0. Clear_Sequence returns records
                    // to the "P" set.
                    if (ObjInvoiceFilter.AssignStatus == "C")
                    {
                        SQL += "  and CM.cm_tempsrno  > 0" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.AssignStatus == "P")
                    {
                        SQL += "  and CM.cm_tempsrno  =  0" + Environment.NewLine;
                    }
                    // Both dates are formatted as yyyy-MM-dd and compared against date(cm_date),
                    // so BETWEEN includes the whole of the end day.
                    SQL += " and date(CM.cm_date) BETWEEN ('" + ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd") + "')" + Environment.NewLine;
                }

                // Sequenced lists are ordered by their assigned sequence first, even when EditId
                // selected a single row.
                if (ObjInvoiceFilter.AssignStatus == "C")
                {
                    SQL += " order by CM.cm_tempsrno ,CM.cm_date, CM.cm_compno" + Environment.NewLine;
                }
                else
                {
                   
                    SQL += " order by CM.cm_date, CM.cm_compno" + Environment.NewLine;
                }



                // All seven parameters are added regardless of which placeholders the filter
                // branches actually put into the SQL.
                MySqlDataAdapter dap = new MySqlDataAdapter(SQL, cn);
                dap.SelectCommand.Parameters.AddWithValue("@CallingNo", ObjInvoiceFilter.CallingNo + "%");
                dap.SelectCommand.Parameters.AddWithValue("@InvoiceNo", "%" + ObjInvoiceFilter.InvoiceNo + "%");
                dap.SelectCommand.Parameters.AddWithValue("@Area", ObjInvoiceFilter.Area);
                dap.SelectCommand.Parameters.AddWithValue("@Version", "%" + ObjInvoiceFilter.Version + "%");
                dap.SelectCommand.Parameters.AddWithValue("@Product", ObjInvoiceFilter.Product);
                dap.SelectCommand.Parameters.AddWithValue("@Priority", ObjInvoiceFilter.Priority);
                dap.SelectCommand.Parameters.AddWithValue("@Status", ObjInvoiceFilter.Status);
                dap.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unlike ReadAllComplain, this joins solution_master directly. The result therefore has
        /// one row per solution entry, and a complaint with several entries appears several times.
        /// The date range applies to the allocation date of each entry.
        /// </summary>
        public void ReadAllSolution(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SQL = Environment.NewLine ?? "";
                
                SQL += "select CM.*,S.*,DATEDIFF(sl_estcompsolndate,CURDATE()) slnDays,  AM.am_username Userid,  AM.am_accname CustName,  AM.am_acccode CustCode,  AD.ad_area Area,AME.am_accname EnggName, CT.ct_comptype CompType ,C.c_categoryname CategoryName " + Environment.NewLine;
                SQL += "  from comp_master CM,solution_master S,account_master AM ,account_detail AD , account_master AME, comp_type CT,comp_category C " + Environment.NewLine;
                SQL += "  where CM.cm_custid = AM.am_accid and CM.cm_categoryid = C.c_id and CM.cm_comptypeid = CT.ct_id and CM.cm_custid= AD.ad_accid and  S.sl_enggid = AME.am_accid  and S.sl_id = CM.cm_id " + Environment.NewLine;
                SQL += " and CM.cm_type = 'C'" + Environment.NewLine;
                if (ObjInvoiceFilter.EditId > 0)
                {
                    SQL += " and CM.cm_id = " + ObjInvoiceFilter.EditId + " " + Environment.NewLine;
                }
                else
                {
                    if (ObjInvoiceFilter.CallingNo != "")
                    {
                        SQL += " and CM.cm_mobno4  like @CallingNo" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CustId > 0)
                    {
                        SQL += " and CM.cm_custid = " + ObjInvoiceFilter.CustId + " " + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.InvoiceNo != "")
                    {
                        SQL += "  and CM.cm_compno like @InvoiceNo" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CategoryId > 0)
                    {
                        SQL += "  and CM.cm_categoryid = " + ObjInvoiceFilter.CategoryId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CTypeId > 0)
                    {
                        SQL += " and CM.cm_comptypeid = " + ObjInvoiceFilter.CTypeId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.EnggId > 0)
                    {
                        SQL += " and S.sl_enggid = " + ObjInvoiceFilter.EnggId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Area != "")
                    {
                        SQL += " and AD.ad_area = @Area" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Version != "")
                    {
                        SQL += " and CM.cm_version Like @Version" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Product != "")
                    {
                        SQL += " and CM.cm_product  = @Product" + Environment.NewLine;
                    }

                    if (ObjInvoiceFilter.Priority != "")
                    {
                        SQL += " and S.sl_priority  = @Priority" + Environment.NewLine;
                    }
                    
                    if (ObjInvoiceFilter.Status == "Pending")
                    {
                        SQL += "  and S.sl_taskstatus not in ('Solved')" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.Status != "")
                    {
                        SQL += "  and S.sl_taskstatus in (@Status)" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.AssignStatus == "C")
                    {
                        SQL += "  and CM.cm_tempsrno  > 0" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.AssignStatus == "P")
                    {
                        SQL += "  and CM.cm_tempsrno  =  0" + Environment.NewLine;
                    }
                    // "Complaint" keeps only the serial-0 row written by Save, and "Transaction"
                    // keeps the rows numbered from 1 that Save_Solution adds.
                    if (ObjInvoiceFilter.CompType == "Complaint")
                    {
                        SQL += "  and S.sl_srno  =  0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.CompType == "Transaction")
                    {
                        SQL += "  and S.sl_srno  >  0" + Environment.NewLine;
                    }



                    SQL += " and date(S.sl_allocateddate) BETWEEN ('" + ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd") + "')" + Environment.NewLine;
                }
                    // This ordering is applied in every case, including the EditId branch.
                    SQL += " order by sl_allocateddate,sl_srno, CM.cm_compno,CM.cm_date" + Environment.NewLine;

                MySqlDataAdapter dap = new MySqlDataAdapter(SQL, cn);
                dap.SelectCommand.Parameters.AddWithValue("@CallingNo", ObjInvoiceFilter.CallingNo + "%");
                dap.SelectCommand.Parameters.AddWithValue("@InvoiceNo", "%" + ObjInvoiceFilter.InvoiceNo + "%");
                dap.SelectCommand.Parameters.AddWithValue("@Area", ObjInvoiceFilter.Area);
                dap.SelectCommand.Parameters.AddWithValue("@Version", "%" + ObjInvoiceFilter.Version + "%");
                dap.SelectCommand.Parameters.AddWithValue("@Product", ObjInvoiceFilter.Product);
                dap.SelectCommand.Parameters.AddWithValue("@Priority", ObjInvoiceFilter.Priority);
                dap.SelectCommand.Parameters.AddWithValue("@Status", ObjInvoiceFilter.Status);
                dap.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
       

        /// <summary>
        /// Lists records of the caller's type, filtered like ReadAllComplain but with a product
        /// filter instead of phone, product-name and status-phone filters. Each row is extended
        /// with the date and number of any record that points back to it.
        /// </summary>
        public void ReadAllInquiry(ref DataTable dt, string strType, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SQL = " select * from (" + Environment.NewLine;
                
                SQL += "select CM.*,S.*,DATEDIFF(sl_estcompsolndate,CURDATE()) slnDays,  AM.am_accname CustName,  AM.am_acccode CustCode,  AD.ad_area Area,AME.am_accname EnggName, CT.ct_comptype CompType ,C.c_categoryname CategoryName, I.IM_ItemName ItemName " + Environment.NewLine;
                // The items join makes a record whose product id has no item row drop out of the
                // list.
                SQL += "  from comp_master CM,account_master AM ,account_detail AD , account_master AME, comp_type CT,comp_category C , items I,  " + Environment.NewLine;
                SQL += "   (select * from solution_master Group by sl_id Desc) S";
                SQL += "  where CM.cm_custid = AM.am_accid and CM.cm_categoryid = C.c_id and CM.cm_comptypeid = CT.ct_id and CM.cm_custid= AD.ad_accid and  S.sl_enggid = AME.am_accid  and S.sl_id = CM.cm_id and CM.cm_productiid = I.IM_ItemId" + Environment.NewLine;
                SQL += " and CM.cm_type = @strType" + Environment.NewLine;
                if (ObjInvoiceFilter.EditId > 0)
                {
                    SQL += " and CM.cm_id = " + ObjInvoiceFilter.EditId + " " + Environment.NewLine;
                }
                else
                {
                    if (ObjInvoiceFilter.ProductId > 0)
                    {
                        SQL += " and CM.cm_productiid = " + ObjInvoiceFilter.ProductId + " " + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CustId > 0)
                    {
                        SQL += " and CM.cm_custid = " + ObjInvoiceFilter.CustId + " " + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.InvoiceNo != "")
                    {
                        SQL += "  and CM.cm_compno like @InvoiceNo" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CategoryId > 0)
                    {
                        SQL += "  and CM.cm_categoryid = " + ObjInvoiceFilter.CategoryId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CTypeId > 0)
                    {
                        SQL += " and CM.cm_comptypeid = " + ObjInvoiceFilter.CTypeId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.EnggId > 0)
                    {
                        SQL += " and S.sl_enggid = " + ObjInvoiceFilter.EnggId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Area != "")
                    {
                        SQL += " and AD.ad_area = @Area" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Version != "")
                    {
                        SQL += " and CM.cm_version Like @Version" + Environment.NewLine;
                    }

                    if (ObjInvoiceFilter.Priority != "")
                    {
                        SQL += " and S.sl_priority  = @Priority" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Status == "Pending")
                    {
                        SQL += "  and S.sl_taskstatus not in ('Solved')" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.Status != "")
                    {
                        SQL += "  and S.sl_taskstatus in (@Status)" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.AssignStatus == "C")
                    {
                        SQL += "  and CM.cm_tempsrno  > 0" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.AssignStatus == "P")
                    {
                        SQL += "  and CM.cm_tempsrno  =  0" + Environment.NewLine;
                    }
                    SQL += " and date(CM.cm_date) BETWEEN ('" + ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd") + "')" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AssignStatus == "C")
                {
                    SQL += " order by CM.cm_tempsrno ,CM.cm_date, CM.cm_compno" + Environment.NewLine;
                }
                else
                {
                    SQL += " order by CM.cm_date, CM.cm_compno" + Environment.NewLine;
                }
                // The filtered list is wrapped as a derived table so that PP can be left-joined
                // onto it. PP exposes, for each record, the cm_refid that other records stored via
                // Save. Rows with no referring record keep null Pdate and PcmpNo, and a row
                // referenced by two records appears twice.
                SQL += " ) CM left join ";
                SQL += " (select cm_refid RefId,date(cm_date) Pdate,cm_complainno PcmpNo from comp_master) PP on CM.CM_Id = PP.RefId";


                MySqlDataAdapter dap = new MySqlDataAdapter(SQL, cn);
                dap.SelectCommand.Parameters.AddWithValue("@strType", strType);
                dap.SelectCommand.Parameters.AddWithValue("@InvoiceNo", "%" + ObjInvoiceFilter.InvoiceNo + "%");
                dap.SelectCommand.Parameters.AddWithValue("@Area", ObjInvoiceFilter.Area);
                dap.SelectCommand.Parameters.AddWithValue("@Version", "%" + ObjInvoiceFilter.Version + "%");
                dap.SelectCommand.Parameters.AddWithValue("@Priority", ObjInvoiceFilter.Priority);
                dap.SelectCommand.Parameters.AddWithValue("@Status", ObjInvoiceFilter.Status);
                dap.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Set & Clear Seq

        /// <summary>
        /// Writes each item's Value2 into cm_tempsrno of the record whose cm_id is the item's
        /// Value, with one update per item. The return value is 1 once all are done. If an update
        /// throws part-way, the earlier ones stay applied and 0 is returned.
        /// </summary>
        public int Set_Sequence(List<AmisysItem> lstitem)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                for (int i = 0; i < lstitem.Count; i++)
                {
                    MySqlCommand mySqlCommand = new MySqlCommand("update   comp_master set  cm_tempsrno = @SrNo  where cm_id = @Id", cn);
                    mySqlCommand.Parameters.AddWithValue("@SrNo", lstitem[i].Value2);
                    mySqlCommand.Parameters.AddWithValue("@Id", lstitem[i].Value);
                    mySqlCommand.ExecuteNonQuery();
                }
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Resets cm_tempsrno to 0 for every listed id, which moves those records back into the
        /// AssignStatus "P" set.
        /// </summary>
        public int Clear_Sequence(string StrIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand mySqlCommand = new MySqlCommand("update   comp_master set  cm_tempsrno =0 where cm_id in (" + SafeIdList(StrIds) + ") ", cn);
                mySqlCommand.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// Removes the record and then all of its solution rows. If the first delete throws, the
        /// solution rows are kept, and the method returns 0 either way on failure.
        /// </summary>
        public int Delete(long GvId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd = new MySqlCommand("delete from comp_master where cm_id=" + GvId, cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd1 = new MySqlCommand("delete from solution_master where sl_id=" + GvId, cn);
                cmd1.ExecuteNonQuery();

                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region Solution

        /// <summary>
        /// Deletes exactly one solution entry, identified by record id and serial number.
        /// </summary>
        public int Delete_Solution(int SrNo, long CompId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd = new MySqlCommand("delete from solution_master where sl_id=" + CompId + " and sl_srno = " + SrNo, cn);
                cmd.ExecuteNonQuery();

                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// For a New entry, attaches the solution to CompId with the next serial from GetSrNo and
        /// saves it. Whenever the entry carries a version, the version is then copied to the
        /// account detail of the record's customer. The method returns 1 on success rather than the
        /// saved id.
        /// </summary>
        public int Save_Solution(solution_master ObjSL, long CompId, string strType)
        {
            try
            {
                AmiData Ami = new AmiData();
                int Id = 0;
                if (ObjSL.SaveFlag == "New")
                {
                    ObjSL.Id__sl_id = CompId;
                    ObjSL.SaveFlag = "New";
                    ObjSL.SrNo__sl_srno = GetSrNo(CompId, strType);
                    // A zero serial means GetSrNo failed and already reported it, so the save is
                    // abandoned.
                    if (ObjSL.SrNo__sl_srno == 0) return 0;
                    Ami = ObjSL;
                    Id = ObjAmiDL.Save(Ami);
                }
                // This runs for any SaveFlag, so a non-New entry triggers only the version update,
                // keyed by the sl_id it already holds. A null version throws here and returns 0.
                if (ObjSL.Version__sl_version.Length > 0 && ObjSL.Version__sl_version != "")
                {
                    cn = objCmp.ConnectForReader(0);
                    string SQl = " Update account_detail set ad_version = @Version where ad_accid in( ";
                    SQl += " SELECT cm_custid FROM comp_master where cm_id in(" + ObjSL.Id__sl_id + ")) ";
                    MySqlCommand cmd = new MySqlCommand(SQl, cn);
                    cmd.Parameters.AddWithValue("@Version", ObjSL.Version__sl_version);
                    cmd.ExecuteNonQuery();



                }
                return 1;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Next serial for one record's solution rows of the given type is the highest sl_srno plus
        /// one. With only Save's serial-0 row present, the next serial is 1. With no rows of that
        /// type, it is also 1, and 0 signals an error.
        /// </summary>
        public int GetSrNo(long CompId, string SType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int SrNo = 0;
                MySqlCommand cmd = new MySqlCommand("select max(sl_srno) from solution_master where sl_type = @SType and sl_id=" + CompId, cn);
                cmd.Parameters.AddWithValue("@SType", SType);
                MySqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    SrNo = 1;
                }
                else
                {
                    SrNo = int.Parse(dr.GetValue(0).ToString());
                    SrNo++;
                }
                dr.Close();
                return SrNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Lists every solution entry of one record in serial order with both engineer names. An
        /// entry whose second engineer id matches no account row is left out by the inner join.
        /// </summary>
        public void ReadAllSolutionNew(ref DataTable dt, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SQL = "";

                SQL = "select SL.*,DATEDIFF(sl_estcompsolndate,CURDATE()) slnDays, AM.am_accname EngName,E.am_accname Eng2Name";
                SQL += "  from solution_master SL, account_master AM ,account_master E";
                SQL += " where  AM.am_accid = SL.sl_enggid and SL.sl_engg2id = E.am_accid and sl_id = " + Id + " ";
                SQL += "  Order By SL.sl_id,SL.sl_srno";

                MySqlDataAdapter dap = new MySqlDataAdapter(SQL, cn);
                dap.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion



        #region validation

        /// <summary>
        /// Returns true when some other record (cm_id different from Id) already uses CompNo within
        /// the same type, prefix, current year and month. True therefore means the number is taken.
        /// An error returns false, which callers cannot tell apart from "free".
        /// </summary>
        public Boolean Validate_CompNo(long CompNo, long Id, string SType, string Prifix, int Month)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Boolean Result = true;

                string SQL = "select count(*) from comp_master where cm_no=" + CompNo + " and cm_id != " + Id + " and cm_type = @SType and cm_prefix" +
                             " = @Prifix and cm_year = '" + objCmp.CurrentYear + "' and month(cm_date) = " + Month;

                MySqlCommand sqlCmd = new MySqlCommand(SQL, cn);
                sqlCmd.Parameters.AddWithValue("@SType", SType);
                sqlCmd.Parameters.AddWithValue("@Prifix", Prifix);
                int count = int.Parse(sqlCmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    Result = false;
                }
                else
                {
                    Result = true;
                }



                return Result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }


        #endregion

        #region Category
        public void ReadCategory(ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SQL = "select * from comp_category ";
                MySqlDataAdapter dap = new MySqlDataAdapter(SQL, cn);
                dap.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Statuses are filtered by type and ordered by s_orderno, so the table's order field
        /// controls the display order.
        /// </summary>
        public void ReadStatus(ref DataTable dt, string SType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SQL = "select * from status_master where s_type = @SType Order by s_orderno";
                MySqlDataAdapter dap = new MySqlDataAdapter(SQL, cn);
                dap.SelectCommand.Parameters.AddWithValue("@SType", SType);
                dap.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Problem Type
        /// <summary>
        /// Returns problem types of the given type sorted by name. A positive Id narrows them to
        /// one category, and zero or a negative Id returns all categories.
        /// </summary>
        public void ReadCompType(ref DataTable dt, long Id, string SType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SQL = "";
                List<Com_Type> LstPType = new List<Com_Type>();
                SQL = "select * from comp_type where  ct_Type = @SType ";
                if (Id > 0)
                {
                    SQL += " and ct_categoryId = " + Id + "  ";
                }
                SQL += "  order by ct_comptype";
                MySqlDataAdapter dap = new MySqlDataAdapter(SQL, cn);
                dap.SelectCommand.Parameters.AddWithValue("@SType", SType);
                dap.Fill(dt);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void ReadPriority(ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SQL = "select * from priority_master";
                MySqlDataAdapter dap = new MySqlDataAdapter(SQL, cn);
                dap.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region SMS
       /// <summary>
        /// use for the SMS send seq 
       /// </summary>
        /// <param name="dt"></param>
        /// <param name="StrIds"></param>
       public void ReadAllComplain_SMS(ref DataTable dt, string StrIds)
        {
            // Each row becomes a single Message string of sequence number, a dot, the customer
            // alias and AD_Fax in brackets. For example, sequence 3 and alias North give "3.North
            // (...)". Only records already sequenced are listed, in sequence order, so unsequenced
            // ids in StrIds are silently skipped.
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SQL = Environment.NewLine ?? "";
                SQL += " select concat(cm_tempsrno,'.', AM.am_accalias,' (',AD_Fax,')') Message   from comp_master cm ,Account_Master AM,Account_Detail AD " + Environment.NewLine;
                SQL += " where cm.Cm_custId = Am.AM_AccId and AM.AM_AccId = AD.AD_AccId and cm_tempsrno  > 0 " + Environment.NewLine;
                SQL += " and cm.cm_id in (" + SafeIdList(StrIds) + ")";
                SQL += " order by cm_tempsrno " + Environment.NewLine;

                MySqlDataAdapter dap = new MySqlDataAdapter(SQL, cn);
                dap.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion




        /// <summary>
        /// Proposal list: the same joins and filters as ReadAllInquiry with the type fixed to "P"
        /// and without the back-reference join. EditId again overrides every other filter.
        /// </summary>
        public void ReadAllProposal(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SQL = Environment.NewLine ?? "";

                SQL += "select CM.*,S.*,DATEDIFF(sl_estcompsolndate,CURDATE()) slnDays,  AM.am_accname CustName,  AM.am_acccode CustCode,  AD.ad_area Area,AME.am_accname EnggName, CT.ct_comptype CompType ,C.c_categoryname CategoryName, I.IM_ItemName ItemName " + Environment.NewLine;
                SQL += "  from comp_master CM,account_master AM ,account_detail AD , account_master AME, comp_type CT,comp_category C , items I,  " + Environment.NewLine;
                SQL += "   (select * from solution_master Group by sl_id Desc) S";
                SQL += "  where CM.cm_custid = AM.am_accid and CM.cm_categoryid = C.c_id and CM.cm_comptypeid = CT.ct_id and CM.cm_custid= AD.ad_accid and  S.sl_enggid = AME.am_accid  and S.sl_id = CM.cm_id and CM.cm_productiid = I.IM_ItemId" + Environment.NewLine;
                SQL += " and CM.cm_type = 'P'" + Environment.NewLine;
                if (ObjInvoiceFilter.EditId > 0)
                {
                    SQL += " and CM.cm_id = " + ObjInvoiceFilter.EditId + " " + Environment.NewLine;
                }
                else
                {
                    if (ObjInvoiceFilter.ProductId > 0)
                    {
                        SQL += " and CM.cm_productiid = " + ObjInvoiceFilter.ProductId + " " + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CustId > 0)
                    {
                        SQL += " and CM.cm_custid = " + ObjInvoiceFilter.CustId + " " + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.InvoiceNo != "")
                    {
                        SQL += "  and CM.cm_compno like @InvoiceNo" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CategoryId > 0)
                    {
                        SQL += "  and CM.cm_categoryid = " + ObjInvoiceFilter.CategoryId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CTypeId > 0)
                    {
                        SQL += " and CM.cm_comptypeid = " + ObjInvoiceFilter.CTypeId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.EnggId > 0)
                    {
                        SQL += " and S.sl_enggid = " + ObjInvoiceFilter.EnggId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Area != "")
                    {
                        SQL += " and AD.ad_area = @Area" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Version != "")
                    {
                        SQL += " and CM.cm_version Like @Version" + Environment.NewLine;
                    }

                    if (ObjInvoiceFilter.Priority != "")
                    {
                        SQL += " and S.sl_priority  = @Priority" + Environment.NewLine;
                    }

                    if (ObjInvoiceFilter.Status == "Pending")
                    {
                        SQL += "  and S.sl_taskstatus not in ('Solved')" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.Status != "")
                    {
                        SQL += "  and S.sl_taskstatus in (@Status)" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.AssignStatus == "C")
                    {
                        SQL += "  and CM.cm_tempsrno  > 0" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.AssignStatus == "P")
                    {
                        SQL += "  and CM.cm_tempsrno  =  0" + Environment.NewLine;
                    }



                    // The date range is applied to the record date, not to the solution allocation
                    // date used by ReadAllSolution.
                    SQL += " and date(CM.cm_date) BETWEEN ('" + ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd") + "')" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AssignStatus == "C")
                {
                    SQL += " order by CM.cm_tempsrno ,CM.cm_date, CM.cm_compno" + Environment.NewLine;
                }
                else
                {
                    SQL += " order by CM.cm_date, CM.cm_compno" + Environment.NewLine;
                }

                MySqlDataAdapter dap = new MySqlDataAdapter(SQL, cn);
                dap.SelectCommand.Parameters.AddWithValue("@InvoiceNo", "%" + ObjInvoiceFilter.InvoiceNo + "%");
                dap.SelectCommand.Parameters.AddWithValue("@Area", ObjInvoiceFilter.Area);
                dap.SelectCommand.Parameters.AddWithValue("@Version", "%" + ObjInvoiceFilter.Version + "%");
                dap.SelectCommand.Parameters.AddWithValue("@Priority", ObjInvoiceFilter.Priority);
                dap.SelectCommand.Parameters.AddWithValue("@Status", ObjInvoiceFilter.Status);
                dap.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
