/*
 * Reads and writes complaint headers in complaint_master and their solution rows in
 * complaints_master over MySQL, taking a connection from the Company object in each query method.
 * A new header's ids are built here: GetRecId takes the next record number for the machine, GetId
 * puts a branch prefix derived from the machine id in front of it, and Save then stores the object
 * through AmiDataDL. GetCompNo and Validate_CompNo number complaints per branch and calendar day
 * within the company's current year. The two read methods fill a caller-supplied DataTable from a
 * joined query shaped by an InvoiceFilter. Each query method catches its own exceptions, shows and
 * logs the message, and then returns a fallback value, or simply returns for the void readers.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Complaint.Defination;
using Weldano;
using System.Data;

namespace ABM6_Complaint.DataLayer
{
    public class ComplaintDL
    {
        /// <summary>
        /// Source of connections (ConnectForReader) and of CurrentYear, which scopes complaint
        /// numbering and validation.
        /// </summary>
        private Company objCmp;
        /// <summary>
        /// Shared by all methods: each query method replaces it with a fresh connection before
        /// running its command.
        /// </summary>
        private MySqlConnection cn;
        /// <summary>
        /// Supplies MacId for id building, CompanyIni for the id digit setting, and objLog for
        /// exception logging.
        /// </summary>
        private ABM6_Global oGlobal;
        private AmiDataDL ObjAmiDL;
        /// <summary>
        /// Holds the text of the most recent caught exception, rebuilt in every catch block before
        /// it is shown and logged.
        /// </summary>
        string LogMessage = "";
        public ComplaintDL(Company ObjC, ABM6_Global OG)
        {
            this.objCmp = ObjC;
            this.oGlobal = OG;
            // The save methods hand their objects to this helper, which is built with the same
            // company and global objects.
            this.ObjAmiDL = new AmiDataDL(ObjC,OG);
        }


        /// <summary>
        /// Saves a complaint header. "New" assigns the machine, record and complaint ids first;
        /// "Edit" saves the object as it is. Returns 0 when the record id lookup fails or when
        /// an exception is caught.
        /// </summary>
        public Int64 Save(CompMaster ObjComp)
        {
            try
            {
                Int64 RetValue = 0;

                if (ObjComp.SaveFlag == "New")
                {
                    ObjComp.macid__cm_macid = oGlobal.MacId;
                    // A new record number depends on the machine id assigned just above, so these
                    // two lines must stay in this order.
                    ObjComp.recid__cm_recid = GetRecId(oGlobal.MacId);
                    if (ObjComp.recid__cm_recid == 0)
                        return 0;
                    // The complaint id embeds the record number, so it can only be computed after
                    // GetRecId has succeeded.
                    ObjComp.id__cm_id = GetId(ObjComp.recid__cm_recid);

                    AmiData ObjAmi = new AmiData();
                    // CompMaster is assignable to AmiData, so the object itself, with the ids set
                    // above, is what gets saved.
                    ObjAmi = ObjComp;

                    RetValue = ObjAmiDL.Save(ObjAmi);
                }
                if (ObjComp.SaveFlag == "Edit")
                {
                    AmiData ObjAmi = new AmiData();
                    ObjAmi = ObjComp;

                    RetValue = ObjAmiDL.Save(ObjAmi);
                }
                // The value returned is the complaint id held on the object, whichever flag was
                // used; if SaveFlag is neither "New" nor "Edit", nothing is saved but that id is
                // still returned.
                RetValue = ObjComp.id__cm_id;

                return RetValue;
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }

        /// <summary>
        /// Saves one solution row. Unlike Save, it returns whatever ObjAmiDL.Save returns, or 0 on
        /// an exception or when SaveFlag is neither "New" nor "Edit".
        /// </summary>
        public Int64 SaveS(CompSMaster ObjComp)
        {
            try
            {
                Int64 RetValue = 0;

                if (ObjComp.SaveFlag == "New")
                {
                    // For "New", any existing complaints_master row with the same sm_id and
                    // sm_srno is deleted first, so saving that pair again replaces the row instead
                    // of adding a second one.
                    cn=this.objCmp.ConnectForReader(0);
                    string strscr = "delete from complaints_master where sm_id = " + ObjComp.id__sm_id + " and sm_srno = " + ObjComp.srno__sm_srno;
                    MySqlCommand cmd = new MySqlCommand(strscr, cn);
                    cmd.ExecuteNonQuery();

                    AmiData ObjAmi = new AmiData();
                    ObjAmi = ObjComp;

                    RetValue = ObjAmiDL.Save(ObjAmi);
                }
                if (ObjComp.SaveFlag == "Edit")
                {
                    AmiData ObjAmi = new AmiData();
                    ObjAmi = ObjComp;

                    RetValue = ObjAmiDL.Save(ObjAmi);
                }
                

                return RetValue;
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }

        #region WhereToGetRecId
        /// <summary>
        /// Returns the next record number for the given machine: one more than the highest cm_recid
        /// stored for it. Save treats the 0 returned on error as a failure and stops.
        /// </summary>
        public int GetRecId(long MacId)
        {
            try
            {
                cn = this.objCmp.ConnectForReader(0);
                int GetRecId = 0;
                MySqlCommand objCmd = new MySqlCommand("select max(cm_recid) from complaint_master where  cm_macid =" + MacId, cn);
                MySqlDataReader ObjMRead = objCmd.ExecuteReader();
                ObjMRead.Read();

                // MAX over no rows yields NULL, so the first record for a machine is numbered 1;
                // with an existing maximum of 41 the result is 42.
                if (ObjMRead.GetValue(0) is System.DBNull)
                {
                    GetRecId = 1;
                }
                else
                {
                    GetRecId = int.Parse(ObjMRead.GetValue(0).ToString());
                    GetRecId = GetRecId + 1;
                }
                ObjMRead.Close();

                return GetRecId;
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region WhereToGetId
        /// <summary>
        /// Builds a complaint id as branch prefix followed by the record number padded to a
        /// configured digit width. RecId must stay below 10^MasterIdDigits, otherwise its digits
        /// spill into the branch prefix.
        /// </summary>
        public Int64 GetId(long RecId)
        {
            try
            {
                Int64 GetId;
                int BranchId = 0;
                int MacId = oGlobal.MacId;
                // The prefix is "10" before a one-digit machine id and "1" before a longer one:
                // MacId 3 gives 103, MacId 12 gives 112.
                if (MacId < 10)
                    BranchId = int.Parse("10" + MacId.ToString());
                else
                    BranchId = int.Parse("1" + MacId.ToString());
                // This value is replaced below, where the multiplier comes from the INI setting
                // instead of the fixed 1000.
                GetId = BranchId * 1000 + RecId;

                // Reads MasterIdDigits from the Common section of the company INI file, passing
                // "4" as the default.
                int MasterIdDigits = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "4"));
                Int64 MasterIdDigitsMultiValue = Convert.ToInt64(Math.Pow(10, MasterIdDigits));
                // With the value 4 the multiplier is 10000, so BranchId 103 and RecId 5 give
                // 1030005. BranchId is widened to Int64 here, so the product cannot overflow an
                // int.
                GetId = BranchId * MasterIdDigitsMultiValue + RecId;

                return GetId;
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion
        
        /// <summary>
        /// Returns the next complaint number for one branch on one calendar day of the current
        /// year: the highest cm_no so far plus 1, 1 when the day has none yet, and 0 on error.
        /// </summary>
        public int GetCompNo(int Month, int date, long BranchId)
        {
            try
            {
                int CompNo = 0;
                cn = this.objCmp.ConnectForReader(0);
                // Only month and day are taken from cm_date; the year comes from cm_year compared
                // with the company's CurrentYear, so numbering restarts for each date.
                string sql = " select max(cm_no) from complaint_master where  cm_branchid = " + BranchId + " and    month(cm_date) =" + Month + " and day(cm_date) = " + date + " and cm_year = @CurrentYear";
                MySqlCommand ObjMCmd = new MySqlCommand(sql, cn);
                ObjMCmd.Parameters.AddWithValue("@CurrentYear", this.objCmp.CurrentYear);
                MySqlDataReader ObjMRead = ObjMCmd.ExecuteReader();
                ObjMRead.Read();
                if (ObjMRead.GetValue(0) is System.DBNull)
                {
                    CompNo = 1;
                }
                else
                {
                    CompNo = int.Parse(ObjMRead.GetValue(0).ToString());
                    CompNo = CompNo + 1;
                }
                ObjMRead.Close();
                return CompNo;
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns true when another complaint (a different cm_id) in the same branch, day and year
        /// already uses this number, so true means a duplicate. Excluding Id lets a record being
        /// edited keep its own number. On error it returns true, so a failed check counts as a duplicate.
        /// </summary>
        public bool Validate_CompNo(long CompNo, long Id, long branchid, int Month, int date)
        {
            try
            {
                cn = this.objCmp.ConnectForReader(0);
                bool RetValue = true;
                string ssql;
                // Uses the same branch, month, day and year scope as GetCompNo, so a number handed
                // out there passes this check unless another record has taken it meanwhile.
                ssql = "select count(*) from complaint_master where cm_no =" + CompNo + " and cm_id != " + Id + " and  cm_branchid = '" + branchid + "'"
                     + " and CM_Year = @CurrentYear and month(CM_Date) = " + Month + " and day(CM_Date) = " + date + "";

                MySqlCommand ObjMCmd = new MySqlCommand(ssql, cn);
                ObjMCmd.Parameters.AddWithValue("@CurrentYear", this.objCmp.CurrentYear);
                // The count is converted through its string form before being parsed to an int.
                int GetCount = (int.Parse(ObjMCmd.ExecuteScalar().ToString()));
                if (GetCount == 0)
                {
                    RetValue = false;
                }
                else
                {
                    RetValue = true;
                }
                return RetValue;
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
       
        #region DeleteMethod
        /// <summary>
        /// Deletes the complaint header with this cm_id only; solution rows in complaints_master
        /// are left alone. Returns 1 whenever the command runs, even if no row matched, and 0 on an
        /// exception.
        /// </summary>
        public int Delete(long GvId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd = new MySqlCommand("delete from complaint_master where cm_id=" + GvId, cn);
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                 MessageBox.Show(this.LogMessage);
                 this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// Deletes one solution row identified by complaint id and serial number, with the same 1
        /// or 0 result as Delete.
        /// </summary>
        public int Delete_Solution(long GvId, int SrNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd = new MySqlCommand("delete from complaints_master where sm_id=" + GvId + " and sm_srno = " + SrNo, cn);
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        
        /// <summary>
        /// Fills dt with complaints joined to customer name, branch alias and item name, plus the
        /// invoice id and any solution row. Rows are appended to the table the caller passes in.
        /// </summary>
        public void ReadAllComplain(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = this.objCmp.ConnectForReader(0);
                // Parameters are added to this command as the SQL text grows; the text and the
                // connection are attached only once the query is complete.
                MySqlCommand cmdFilter = new MySqlCommand();
                string ssql;

                ssql = " select A.*,B.*,ifnull(IM.IM_Id,0) InvoiceId from (" + Environment.NewLine;
                ssql = ssql + " select CM.*, AM.am_accname CustName,  B.am_accalias Branch , M.IM_ItemName ModelNo " + Environment.NewLine;
                ssql = ssql + "  from complaint_master CM,account_master AM ,account_master B , items M " + Environment.NewLine;
                ssql = ssql + "  where CM.cm_custid = AM.am_accid and CM.cm_branchid = B.am_accid  and CM.cm_itemid = M.im_itemid    " + Environment.NewLine ;
                // An EditId selects that single complaint and skips every other header filter, the
                // date range included.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    ssql = ssql + " and CM.cm_id = " + ObjInvoiceFilter.EditId + " " + Environment.NewLine;

                }
                else
                {
                    if (ObjInvoiceFilter.CustId > 0)
                    {
                        ssql = ssql + " and CM.cm_custid = " + ObjInvoiceFilter.CustId + " " + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.ItemId > 0)
                    {
                        ssql = ssql + " and CM.cm_itemid = " + ObjInvoiceFilter.ItemId + " " + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.ServiceType != null && ObjInvoiceFilter.ServiceType != "")
                    {
                        ssql = ssql + " and CM.cm_servicetype = @ServiceType " + Environment.NewLine;
                        cmdFilter.Parameters.AddWithValue("@ServiceType", ObjInvoiceFilter.ServiceType);
                    }
                    if (ObjInvoiceFilter.BranchId > 0)
                    {
                        ssql = ssql + " and CM.cm_branchid = " + ObjInvoiceFilter.BranchId + " " + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.InvoiceNo != "")
                    {
                        // The number is wrapped in % on both sides, so "12" also matches "A-1234".
                        ssql = ssql + "  and CM.cm_compno like @InvoiceNo" + Environment.NewLine;
                        cmdFilter.Parameters.AddWithValue("@InvoiceNo", "%" + ObjInvoiceFilter.InvoiceNo + "%");
                    }
                    if (ObjInvoiceFilter.RollNo != "")
                    {
                        ssql = ssql + "  and CM.cm_productseriolno = @RollNo" + Environment.NewLine;
                        cmdFilter.Parameters.AddWithValue("@RollNo", ObjInvoiceFilter.RollNo ?? "");
                    }
                    if (ObjInvoiceFilter.MobileNo != "")
                    {
                        ssql = ssql + "  and CM.cm_mobno = @MobileNo" + Environment.NewLine;
                        cmdFilter.Parameters.AddWithValue("@MobileNo", ObjInvoiceFilter.MobileNo ?? "");
                    }
                    // The date range compares only the date part and is inclusive at both ends, so
                    // equal FromDate and ToDate select that one day.
                    ssql = ssql + " and date(CM.cm_date) BETWEEN ('" + ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd") + "')" + Environment.NewLine;
                }
                ssql = ssql + " order by date(CM.cm_date), time(CM.cm_date), CM.cm_no" + Environment.NewLine;
                ssql = ssql + " ) A " + Environment.NewLine;
                ssql = ssql + " left join" + Environment.NewLine;
                ssql = ssql + " ( SELECT IM_Id,IM_ChallanIds FROM invoice_master ) IM " + Environment.NewLine;
                // Left join, so a complaint without an invoice still appears, with InvoiceId 0
                // from the ifnull above.
                ssql = ssql + " on A.cm_id = IM.IM_ChallanIds " + Environment.NewLine;
                // With a Status filter the join becomes an inner join, so only complaints that
                // have a solution row with that sm_process remain; without it the left join keeps
                // every complaint.
                if (ObjInvoiceFilter.Status != null && ObjInvoiceFilter.Status.ToString() != "")
                {
                    ssql = ssql + " join" + Environment.NewLine;
                }
                else
                {
                    ssql = ssql + " left join" + Environment.NewLine;
                }
                ssql = ssql + " ( SELECT * FROM complaints_master   ";
                if (ObjInvoiceFilter.Status != null && ObjInvoiceFilter.Status.ToString() != "")
                {
                    ssql = ssql + " where sm_process = @Status";
                    cmdFilter.Parameters.AddWithValue("@Status", ObjInvoiceFilter.Status.ToString());
                }
                // The solution subquery is grouped by sm_id, giving at most one solution row per
                // complaint in the join.
                ssql = ssql + "  group by sm_id desc  ) B " + Environment.NewLine;
                ssql = ssql + " on A.cm_id = B.sm_id " + Environment.NewLine;
                // Cleared 'T' keeps only complaints with an invoice and 'F' only those without
                // one; any other value adds no filter.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    ssql = ssql + " where ifnull(IM.IM_Id,0) > 0" + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.Cleared == 'F')
                {
                    ssql = ssql + " where ifnull(IM.IM_Id,0) = 0 " + Environment.NewLine;
                }
                
                cmdFilter.CommandText = ssql;
                cmdFilter.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmdFilter);
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                 MessageBox.Show(this.LogMessage);
                 this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills dt with solution rows and their complaint header, customer and item. The comma
        /// joins keep only complaints that have at least one solution row, and here Branch is the
        /// branch account name, not its alias.
        /// </summary>
        public void ReadAllComplainSolution(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = this.objCmp.ConnectForReader(0);
                string ssql = Environment.NewLine;
                ssql = ssql + " select CM.*,S.*, AM.am_accname CustName,  B.am_accname Branch , M.IM_ItemName ModelNo " + Environment.NewLine;
                ssql = ssql + "  from complaint_master CM,complaints_master S,account_master AM ,account_master B , items M " + Environment.NewLine;
                ssql = ssql + "  where CM.cm_id = S.sm_id and CM.cm_custid = AM.am_accid and CM.cm_branchid = B.am_accid  and CM.cm_itemid = M.im_itemid    " + Environment.NewLine;
                // EditId limits the result to one complaint's solutions; otherwise SrNo limits it
                // to that serial number across all complaints, and with neither every solution row
                // is returned.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    ssql = ssql + " and S.sm_id = " + ObjInvoiceFilter.EditId + " " + Environment.NewLine;
                }
                else
                {
                    if (ObjInvoiceFilter.SrNo > 0)
                    {
                        ssql = ssql + " and S.sm_srno = " + ObjInvoiceFilter.SrNo + " " + Environment.NewLine;
                    }
                   
                }
                ssql = ssql + " order by  S.sm_srno" + Environment.NewLine;
              
                MySqlDataAdapter da = new MySqlDataAdapter(ssql, cn);
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
