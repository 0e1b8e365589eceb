/*
 * Reads and writes hosiery job-work records in the process_hosiary table of a MySQL database,
 * where each job moves through cutting, two stitching stages and packing. The listing and
 * single-record reads join each job to its item, its item group and four account_master rows (one
 * worker per stage), then copy the columns into JobWork_hosiary objects. New records get a
 * per-machine RecId from GetRecId, and GetId turns that into a composite Id before the record is
 * handed to AmiDataDL for the actual write. Every public method opens its connection through the
 * Company object and stores it in the shared cn field. Any exception is shown in a message box and
 * written to the exception log, and the method then returns a fallback value instead of throwing.
 */
namespace ABM6_Invoice.DataLayer
{
    using ABM6_Invoice.Defination;
    using LorraTor;
    using Weldano;
    using ClassLibrary1;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Data-access class for hosiery job work; it holds no cache, so every call runs fresh SQL
    /// against the connection obtained at the start of that call.
    /// </summary>
    public class JobWork_hosiaryDL
    {
        /// <summary>
        /// Replaced at the start of every database method by a new ConnectForReader(0L) result, so
        /// it always refers to the connection from the most recent call.
        /// </summary>
        private MySqlConnection cn;
        /// <summary>
        /// Performs the insert or update for Save; it is built with the same company and global
        /// objects as this class.
        /// </summary>
        private AmiDataDL ObjAmiDL;
        private LorraTor.Company objCmp;
        private LorraTor.ABM6_Global oGlobal;
        /// <summary>
        /// Holds the text of the most recent error, built in each catch block before it is shown
        /// and logged.
        /// </summary>
        private string LogMessage = "";

        /// <summary>
        /// Only stores the company and global objects and builds the AmiDataDL writer; no database
        /// work happens here. A failure is reported and logged, and the object still exists
        /// afterwards.
        /// </summary>
        public JobWork_hosiaryDL(LorraTor.Company ObjC, LorraTor.ABM6_Global OG)
        {
            try
            {
                this.objCmp = ObjC;
                this.oGlobal = OG;
                this.ObjAmiDL = new AmiDataDL(ObjC, OG);
            }
            catch (Exception exception)
            {
                // Error text layout shared by every catch in this class: "Err ~ " then the class
                // name, the method name with "()", the exception message and its Source.
                object[] objArray1 = new object[] { "Err ~ ", base.GetType().Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source };
                this.LogMessage = string.Concat(objArray1);
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Returns true when a job with this JobNo1 and prefix already exists in the company's
        /// current year, and false when none does. The year comes from objCmp.CurrentYear, so the
        /// same number may be reused in another year.
        /// </summary>
        public bool Check_jobwork_Duplication(string No, string Prefix)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                string cmdText = "";
                // All three values are bound as parameters; No is passed as a string and compared
                // with PH_JobNo1 by the server.
                cmdText = "Select count(*) from process_hosiary where PH_JobNo1=@No and PH_Prefix = @Prefix and PH_Year = @Year ";
                MySqlCommand command = new MySqlCommand(cmdText, this.cn);
                command.Parameters.AddWithValue("@No", No);
                command.Parameters.AddWithValue("@Prefix", Prefix);
                command.Parameters.AddWithValue("@Year", this.objCmp.CurrentYear);
                // COUNT(*) always yields exactly one value, so ExecuteScalar does not return null
                // here; the text is parsed back to an int.
                int num2 = int.Parse(command.ExecuteScalar().ToString());
                if (num2 == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                object[] objArray1 = new object[] { "Err ~ ", base.GetType().Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source };
                this.LogMessage = string.Concat(objArray1);
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // On any failure the method reports a duplicate, so a caller that blocks
                // duplicates also blocks the save when the check itself could not run.
                return true;
            }
        }

        /// <summary>
        /// Removes the single row whose ph_id matches. Errors are only shown and logged; the caller
        /// gets no result and cannot tell whether a row was deleted.
        /// </summary>
        public void Delete(long id)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                // id is a long, so its decimal text is what is joined into the statement.
                string cmdText = "delete from process_hosiary where ph_id=" + id;
                new MySqlCommand(cmdText, this.cn).ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                object[] objArray1 = new object[] { "Err ~ ", base.GetType().Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source };
                this.LogMessage = string.Concat(objArray1);
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds the composite Id for a new record from the year, a machine code and RecId.
        /// Example: MacId 3 gives machine code 103, the default MasterIdDigits of 5 gives a
        /// multiplier of 100000, RecId 42 gives 10300042, and MyYear is then written in front as
        /// text. RecId must stay below 10^digits, or it spills into the machine code: with 5
        /// digits, RecId 100000 on machine 103 gives 10400000, the same value as RecId 0 on machine
        /// 104.
        /// </summary>
        public long GetId(long RecId)
        {
            try
            {
                int num2;
                int num3;
                int macId = this.oGlobal.MacId;
                // Builds a machine code that starts with 1, so a small MacId keeps a fixed width
                // in the Id. MacId 3 gives "10" + "3" = 103, MacId 9 gives 109, and MacId 12 gives
                // "1" + "12" = 112.
                if (macId < 10)
                {
                    num3 = int.Parse("10" + macId.ToString());
                }
                else
                {
                    num2 = 1;
                    num3 = int.Parse(num2.ToString() + macId.ToString());
                }
                string ini = this.oGlobal.CompanyIni;
                string section = "Common";
                string key = "MasterIdDigits";
                // The digit count is read from the Common section of the company INI file under
                // MasterIdDigits, with "5" used when the key is absent.
                int num1 = Convert.ToInt32(INIAccess.INIRead(ini, section, key, "5"));
                // 10 raised to the digit count; it leaves that many low decimal places free for
                // RecId.
                long num4 = Convert.ToInt64(Math.Pow(10.0, (double) num1));
                // The machine code fills the high places and RecId the low ones, e.g. 103 * 100000
                // + 42 = 10300042.
                long num5 = (num3 * num4) + RecId;
                // The year is joined as text rather than added, so the total digit count grows by
                // the length of MyYear; a result too long for a long makes long.Parse throw, and
                // the method then returns 0.
                string value = this.objCmp.MyYear.ToString() + num5.ToString();
                return long.Parse(value);
            }
            catch (Exception exception)
            {
                object[] objArray1 = new object[] { "Err ~ ", base.GetType().Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source };
                this.LogMessage = string.Concat(objArray1);
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // 0 is the failure value; Save does not test for it and would pass it on as the
                // new Id.
                return 0L;
            }
        }

        /// <summary>
        /// Returns the next sequence number, which is the current maximum plus one, or 1 when no
        /// matching row exists. An empty prefix means the RecId sequence of this machine in the
        /// current year; any other prefix means the highest JobNo1 used with that prefix in the
        /// current year. Returns 0 on error.
        /// </summary>
        public long GetRecId(string prefix)
        {
            long num2;
            try
            {
                object[] objArray1;
                MySqlCommand command;
                this.cn = this.objCmp.ConnectForReader(0L);
                long num1 = 0L;
                // Only the exact empty string picks the machine branch; a null prefix goes to the
                // prefix branch and is bound as the parameter value.
                if (prefix == "")
                {
                    // MacId is joined into the SQL as a number, while the year is bound as @Year
                    // in both branches.
                    objArray1 = new object[] { "select max(PH_RecId) from process_hosiary  where PH_MacId=", this.oGlobal.MacId, " and PH_Year = @Year" };
                    command = new MySqlCommand(string.Concat(objArray1), this.cn);
                }
                else
                {
                    // This branch ignores the machine, so job numbers for a prefix are shared by
                    // all machines in the year.
                    command = new MySqlCommand("select max(PH_jobno1) from process_hosiary where ph_prefix=@Prefix  and PH_Year = @Year", this.cn);
                    command.Parameters.AddWithValue("@Prefix", prefix);
                }
                // Added after the branch because both queries use @Year.
                command.Parameters.AddWithValue("@Year", this.objCmp.CurrentYear);
                MySqlDataReader reader = command.ExecuteReader();
                // MAX over an aggregate always returns one row, so Read is not checked; an empty
                // match shows up as a NULL value instead of a missing row.
                reader.Read();
                // NULL means no rows matched, which starts the sequence at 1.
                if (reader.GetValue(0) is DBNull)
                {
                    num1 = 1L;
                }
                else
                {
                    num1 = long.Parse(reader.GetValue(0).ToString());
                    num1 += 1L;
                }
                reader.Close();
                num2 = num1;
            }
            catch (Exception exception)
            {
                object[] objArray2 = new object[] { "Err ~ ", base.GetType().Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source };
                this.LogMessage = string.Concat(objArray2);
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // 0 is never a normal result, because a successful call returns at least 1.
                return 0L;
            }
            return num2;
        }

        /// <summary>
        /// Lists jobs in a date range with item, item group and the four stage workers' names,
        /// narrowed by the filter. AgentName chooses which date column the range applies to, one
        /// worker id chooses a stage account, and item group, item and colour filters can be added.
        /// Returns null on any error, including one failed parse in any row.
        /// </summary>
        public List<JobWork_hosiary> ReadAll(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                List<JobWork_hosiary> list1 = new List<JobWork_hosiary>();
                string str = "";
                str = " select ph.*,i.im_itemname Item ";
                str = str + "  ,  AM.am_accname cutWorker";
                // These are inner joins written as comma joins, so a job appears only when its
                // item, item group and all four account ids match existing rows.
                str = (((str + "  ,am1.am_accname S1Worker,am2.am_accname S2Worker,am3.am_accname PackWorker  ,i1.im_itemname GrpName") + " from process_hosiary PH,items I") + " ,account_master AM ,") + " account_master AM1 ,account_master AM2,account_master AM3 ,items I1";
                str = ((str + " where i.im_itemid=ph.ph_itemid ") + " and ph.ph_CutAccId=am.am_accid   and ph.ph_stich1AccId=am1.am_accid   and ph.ph_stich2AccId=am2.am_accid  ") + " and ph.ph_packAccId=am3.am_accid  ";
                // AgentName picks the date column for the range: "Cutting", "Stich1", "Stich2",
                // "Packing" or "JobDate". Any other value, including empty, falls to the last
                // branch and filters on the job date.
                if (ObjInvoiceFilter.AgentName == "Cutting")
                {
                    str = str + "  And PH_CutDate BETWEEN (@StartDate) and (@EndDate) and i1.im_itemid=ph.ph_itemgrpid ";
                }
                else if (ObjInvoiceFilter.AgentName == "Stich1")
                {
                    str = str + "  And PH_Stich1Date BETWEEN (@StartDate) and (@EndDate) and i1.im_itemid=ph.ph_itemgrpid ";
                }
                else if (ObjInvoiceFilter.AgentName == "Stich2")
                {
                    str = str + "  And PH_Stich2Date BETWEEN (@StartDate) and (@EndDate) and i1.im_itemid=ph.ph_itemgrpid ";
                }
                else if (ObjInvoiceFilter.AgentName == "Packing")
                {
                    str = str + "  And PH_PackDate BETWEEN (@StartDate) and (@EndDate) and i1.im_itemid=ph.ph_itemgrpid ";
                }
                else if (ObjInvoiceFilter.AgentName == "JobDate")
                {
                    str = str + "  And PH_jobDate BETWEEN (@StartDate) and (@EndDate) and i1.im_itemid=ph.ph_itemgrpid ";
                }
                else
                {
                    // Both this and the "JobDate" branch filter by job date; this one also repeats
                    // the item-group join condition.
                    str = str + "  And PH_jobDate BETWEEN (@StartDate) and (@EndDate) and i1.im_itemid=ph.ph_itemgrpid ";
                    str = str + "  And i1.im_itemid=ph.ph_itemgrpid ";
                }
                // Only the first positive id in the order AgentId, CustId, PartyId, SuppId is
                // applied, mapped to the cutting, stitch 1, stitch 2 and packing accounts.
                // Example: AgentId 0 and CustId 7 filters on PH_Stich1AccId = 7, and SuppId is
                // then ignored.
                if (ObjInvoiceFilter.AgentId > 0L)
                {
                    object[] textArray4 = new object[] { str, " and PH.PH_CutAccId=", ObjInvoiceFilter.AgentId };
                    str = string.Concat(textArray4);
                }
                else if (ObjInvoiceFilter.CustId > 0L)
                {
                    object[] textArray5 = new object[] { str, " and PH.PH_Stich1AccId=", ObjInvoiceFilter.CustId };
                    str = string.Concat(textArray5);
                }
                else if (ObjInvoiceFilter.PartyId > 0L)
                {
                    object[] textArray6 = new object[] { str, " and PH.PH_Stich2AccId=", ObjInvoiceFilter.PartyId };
                    str = string.Concat(textArray6);
                }
                else if (ObjInvoiceFilter.SuppId > 0L)
                {
                    object[] textArray7 = new object[] { str, " and PH.PH_PackAccId=", ObjInvoiceFilter.SuppId };
                    str = string.Concat(textArray7);
                }
                // Independent of the worker chain above; a positive value limits jobs to that item
                // group id.
                if (ObjInvoiceFilter.SuppPartyId > 0L)
                {
                    object[] textArray8 = new object[] { str, " and PH.PH_itemgrpid =", ObjInvoiceFilter.SuppPartyId };
                    str = string.Concat(textArray8);
                }
                // Also independent; a positive ItemId limits jobs to that item.
                if (ObjInvoiceFilter.ItemId > 0L)
                {
                    object[] textArray9 = new object[] { str, "  and ph.ph_itemid=", ObjInvoiceFilter.ItemId };
                    str = string.Concat(textArray9);
                }
                // The colour is matched with LIKE using the value exactly as given, so any % or _
                // wildcards must already be in it; empty and "None" mean no colour filter.
                if ((ObjInvoiceFilter.color != "") && (ObjInvoiceFilter.color != "None"))
                {
                    str = str + " and ph.ph_color like @Color";
                }
                // Rows come back sorted by job date, then by PH_JobNo2.
                str = str + " order by  PH_JobDate, PH_JobNo2";
                MySqlCommand command = new MySqlCommand(str, this.cn);
                command.Parameters.AddWithValue("@StartDate", ObjInvoiceFilter.StartDate);
                command.Parameters.AddWithValue("@EndDate", ObjInvoiceFilter.EndDate);
                // @Color is bound on every call, even when the colour clause was not added.
                command.Parameters.AddWithValue("@Color", ObjInvoiceFilter.color);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Every row becomes a new object; the result keeps the row order of the query.
                    JobWork_hosiary item = new JobWork_hosiary();
                    // Fills Id but not RecId, unlike Read, which fills RecId but not Id.
                    item.Prefix__PH_Prefix = reader["PH_Prefix"].ToString();
                    item.MacId__PH_MacId = long.Parse(reader["PH_MacId"].ToString());
                    item.Id__PH_Id = long.Parse(reader["PH_Id"].ToString());
                    item.UserId__PH_UserId = long.Parse(reader["PH_UserId"].ToString());
                    item.JobNo1__PH_JobNo1 = int.Parse(reader["PH_JobNo1"].ToString());
                    item.JobNo2__PH_JobNo2 = reader["PH_JobNo2"].ToString();
                    item.Year__PH_Year = reader["PH_Year"].ToString();
                    // The reader gives DBNull, not null, for an SQL NULL, and DBNull converts to
                    // "", so the second test is what leaves a null date at the property's default.
                    if ((reader["PH_JobDate"] != null) && (reader["PH_JobDate"].ToString() != ""))
                    {
                        item.JobDate__PH_JobDate = DateTime.Parse(reader["PH_JobDate"].ToString());
                    }
                    // Numeric columns are parsed from their text; a NULL becomes "", the parse
                    // throws, and the whole call returns null.
                    item.ItemId__PH_ItemId = long.Parse(reader["PH_ItemId"].ToString());
                    item.ItemName = reader["Item"].ToString();
                    item.ItemGrpId__PH_ItemGrpId = long.Parse(reader["PH_ItemGrpId"].ToString());
                    item.GroupName = reader["GrpName"].ToString();
                    item.Style__PH_Style = reader["PH_Style"].ToString();
                    item.Color__PH_Color = reader["PH_Color"].ToString();
                    item.Remarks__PH_Remarks = reader["PH_Remarks"].ToString();
                    item.CutQty1__PH_CutQty1 = double.Parse(reader["PH_CutQty1"].ToString());
                    item.CutQty2__PH_CutQty2 = double.Parse(reader["PH_CutQty2"].ToString());
                    if ((reader["PH_CutDate"] != null) && (reader["PH_CutDate"].ToString() != ""))
                    {
                        item.CutDate__PH_CutDate = DateTime.Parse(reader["PH_CutDate"].ToString());
                    }
                    item.CutAccId__PH_CutAccId = long.Parse(reader["PH_CutAccId"].ToString());
                    item.CutAccountName = reader["cutWorker"].ToString();
                    item.Stich1Qty1__PH_Stich1Qty1 = double.Parse(reader["PH_Stich1Qty1"].ToString());
                    item.Stich1Qty2__PH_Stich1Qty2 = double.Parse(reader["PH_Stich1Qty2"].ToString());
                    if ((reader["PH_Stich1Date"] != null) && (reader["PH_Stich1Date"].ToString() != ""))
                    {
                        item.Stich1Date__PH_Stich1Date = DateTime.Parse(reader["PH_Stich1Date"].ToString());
                    }
                    item.Stich1AccId__PH_Stich1AccId = long.Parse(reader["PH_Stich1AccId"].ToString());
                    item.S1AccountName = reader["S1Worker"].ToString();
                    item.Stich2Qty1__PH_Stich2Qty1 = double.Parse(reader["PH_Stich2Qty1"].ToString());
                    item.Stich2Qty2__PH_Stich2Qty2 = double.Parse(reader["PH_Stich2Qty2"].ToString());
                    if ((reader["PH_Stich2Date"] != null) && (reader["PH_Stich2Date"].ToString() != ""))
                    {
                        item.Stich2Date__PH_Stich2Date = DateTime.Parse(reader["PH_Stich2Date"].ToString());
                    }
                    item.Stich2AccId__PH_Stich2AccId = long.Parse(reader["PH_Stich2AccId"].ToString());
                    item.S2AccountName = reader["S2Worker"].ToString();
                    item.PackQty1__PH_PackQty1 = double.Parse(reader["PH_PackQty1"].ToString());
                    item.PackQty2__PH_PackQty2 = double.Parse(reader["PH_PackQty2"].ToString());
                    if ((reader["PH_PackDate"] != null) && (reader["PH_PackDate"].ToString() != ""))
                    {
                        item.PackDate__PH_PackDate = DateTime.Parse(reader["PH_PackDate"].ToString());
                    }
                    item.PackAccId__PH_PackAccId = long.Parse(reader["PH_PackAccId"].ToString());
                    item.PackAccountName = reader["PackWorker"].ToString();
                    // The four per-stage totals that follow are read here and in Read, but
                    // Fill_GroupCombo does not read them.
                    item.Weight__PH_Weight = double.Parse(reader["PH_Weight"].ToString());
                    item.CutQty__PH_CutQty = double.Parse(reader["PH_CutQty"].ToString());
                    item.S1Qty__PH_S1Qty = double.Parse(reader["PH_S1Qty"].ToString());
                    item.S2Qty__PH_S2Qty = double.Parse(reader["PH_S2Qty"].ToString());
                    item.PackQty__PH_PackQty = double.Parse(reader["PH_PackQty"].ToString());
                    list1.Add(item);
                }
                reader.Close();
                return list1;
            }
            catch (Exception exception)
            {
                object[] objArray10 = new object[] { "Err ~ ", base.GetType().Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source };
                this.LogMessage = string.Concat(objArray10);
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
            // Reached only after an exception, so null means failure, while an empty list means no
            // matching jobs.
            return null;
        }

        /// <summary>
        /// Returns one job row per value of Field among jobs whose job date is in the filter's
        /// range, for filling a grouping list. Only StartDate and EndDate of the filter are used.
        /// Field may be a comma-separated list of columns, optionally table-qualified.
        /// </summary>
        public List<JobWork_hosiary> Fill_GroupCombo(InvoiceFilter ObjInvoiceFilter, string Field)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                List<JobWork_hosiary> list1 = new List<JobWork_hosiary>();
                string str = "";
                // The Field text goes into the select list only as an escaped string literal, so
                // it adds a constant column; the grouping itself comes from the GROUP BY below.
                str = " select distinct( '" + MySqlHelper.EscapeString(Field) + "') ,  ph.*,i.im_itemname Item ";
                str = str + "  ,  AM.am_accname cutWorker";
                str = (((str + "  ,am1.am_accname S1Worker,am2.am_accname S2Worker,am3.am_accname PackWorker  ,i1.im_itemname GrpName") + " from process_hosiary PH,items I") + " ,account_master AM ,") + " account_master AM1 ,account_master AM2,account_master AM3 ,items I1";
                str = ((str + " where i.im_itemid=ph.ph_itemid ") + " and ph.ph_CutAccId=am.am_accid   and ph.ph_stich1AccId=am1.am_accid   and ph.ph_stich2AccId=am2.am_accid  ") + " and ph.ph_packAccId=am3.am_accid  ";
                // Unlike ReadAll, no worker, item, group or colour filter is applied here.
                str = str + "  And PH_jobDate BETWEEN (@StartDate) and (@EndDate) and i1.im_itemid=ph.ph_itemgrpid";
                // Field is quoted as identifiers, so each name given is used as a column
                // reference, e.g. "ph.PH_Color" becomes `ph`.`PH_Color`.
                str = str + "  group by  " + QuoteIdentifier(Field);
                MySqlCommand command = new MySqlCommand(str, this.cn);
                command.Parameters.AddWithValue("@StartDate", ObjInvoiceFilter.StartDate);
                command.Parameters.AddWithValue("@EndDate", ObjInvoiceFilter.EndDate);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    JobWork_hosiary item = new JobWork_hosiary();
                    item.Prefix__PH_Prefix = reader["PH_Prefix"].ToString();
                    item.MacId__PH_MacId = long.Parse(reader["PH_MacId"].ToString());
                    item.Id__PH_Id = long.Parse(reader["PH_Id"].ToString());
                    item.UserId__PH_UserId = long.Parse(reader["PH_UserId"].ToString());
                    item.JobNo1__PH_JobNo1 = int.Parse(reader["PH_JobNo1"].ToString());
                    item.JobNo2__PH_JobNo2 = reader["PH_JobNo2"].ToString();
                    item.Year__PH_Year = reader["PH_Year"].ToString();
                    if ((reader["PH_JobDate"] != null) && (reader["PH_JobDate"].ToString() != ""))
                    {
                        item.JobDate__PH_JobDate = DateTime.Parse(reader["PH_JobDate"].ToString());
                    }
                    item.ItemId__PH_ItemId = long.Parse(reader["PH_ItemId"].ToString());
                    item.ItemName = reader["Item"].ToString();
                    item.ItemGrpId__PH_ItemGrpId = long.Parse(reader["PH_ItemGrpId"].ToString());
                    item.GroupName = reader["GrpName"].ToString();
                    item.Style__PH_Style = reader["PH_Style"].ToString();
                    item.Color__PH_Color = reader["PH_Color"].ToString();
                    item.Remarks__PH_Remarks = reader["PH_Remarks"].ToString();
                    item.CutQty1__PH_CutQty1 = double.Parse(reader["PH_CutQty1"].ToString());
                    item.CutQty2__PH_CutQty2 = double.Parse(reader["PH_CutQty2"].ToString());
                    if ((reader["PH_CutDate"] != null) && (reader["PH_CutDate"].ToString() != ""))
                    {
                        item.CutDate__PH_CutDate = DateTime.Parse(reader["PH_CutDate"].ToString());
                    }
                    item.CutAccId__PH_CutAccId = long.Parse(reader["PH_CutAccId"].ToString());
                    item.CutAccountName = reader["cutWorker"].ToString();
                    item.Stich1Qty1__PH_Stich1Qty1 = double.Parse(reader["PH_Stich1Qty1"].ToString());
                    item.Stich1Qty2__PH_Stich1Qty2 = double.Parse(reader["PH_Stich1Qty2"].ToString());
                    if ((reader["PH_Stich1Date"] != null) && (reader["PH_Stich1Date"].ToString() != ""))
                    {
                        item.Stich1Date__PH_Stich1Date = DateTime.Parse(reader["PH_Stich1Date"].ToString());
                    }
                    item.Stich1AccId__PH_Stich1AccId = long.Parse(reader["PH_Stich1AccId"].ToString());
                    item.S1AccountName = reader["S1Worker"].ToString();
                    item.Stich2Qty1__PH_Stich2Qty1 = double.Parse(reader["PH_Stich2Qty1"].ToString());
                    item.Stich2Qty2__PH_Stich2Qty2 = double.Parse(reader["PH_Stich2Qty2"].ToString());
                    if ((reader["PH_Stich2Date"] != null) && (reader["PH_Stich2Date"].ToString() != ""))
                    {
                        item.Stich2Date__PH_Stich2Date = DateTime.Parse(reader["PH_Stich2Date"].ToString());
                    }
                    item.Stich2AccId__PH_Stich2AccId = long.Parse(reader["PH_Stich2AccId"].ToString());
                    item.S2AccountName = reader["S2Worker"].ToString();
                    item.PackQty1__PH_PackQty1 = double.Parse(reader["PH_PackQty1"].ToString());
                    item.PackQty2__PH_PackQty2 = double.Parse(reader["PH_PackQty2"].ToString());
                    if ((reader["PH_PackDate"] != null) && (reader["PH_PackDate"].ToString() != ""))
                    {
                        item.PackDate__PH_PackDate = DateTime.Parse(reader["PH_PackDate"].ToString());
                    }
                    item.PackAccId__PH_PackAccId = long.Parse(reader["PH_PackAccId"].ToString());
                    item.PackAccountName = reader["PackWorker"].ToString();
                    // The per-stage totals CutQty, S1Qty, S2Qty and PackQty are not read here, so
                    // they keep their defaults in these objects.
                    item.Weight__PH_Weight = double.Parse(reader["PH_Weight"].ToString());
                    list1.Add(item);
                }
                reader.Close();
                return list1;
            }
            catch (Exception exception)
            {
                object[] objArray3 = new object[] { "Err ~ ", base.GetType().Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source };
                this.LogMessage = string.Concat(objArray3);
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
            return null;
        }

        /// <summary>
        /// Turns a comma-separated list of possibly dotted names into backtick-quoted identifiers.
        /// Example: "ph.PH_Color, PH_Style" gives "`ph`.`PH_Color`, `PH_Style`". Spaces around each
        /// name and part are trimmed; an empty part becomes the empty identifier ``.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // The split is on plain commas, so a comma inside a name is also treated as a
            // separator.
            string[] columns = name.Split(',');
            for (int i = 0; i < columns.Length; i++)
            {
                string[] parts = columns[i].Trim().Split('.');
                for (int j = 0; j < parts.Length; j++)
                {
                    // A backtick inside a part is doubled so it stays part of the name rather than
                    // closing the quote.
                    parts[j] = "`" + parts[j].Trim().Replace("`", "``") + "`";
                }
                columns[i] = string.Join(".", parts);
            }
            return string.Join(", ", columns);
        }

        /// <summary>
        /// Returns every distinct colour in the whole table across all years and machines, sorted,
        /// each wrapped in an otherwise empty job object with only the colour set. Returns null on
        /// error.
        /// </summary>
        public List<JobWork_hosiary> ReadAll_Color()
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                List<JobWork_hosiary> list1 = new List<JobWork_hosiary>();
                string cmdText = "";
                // NULL colours, if present, form one distinct entry and convert to "" when read.
                cmdText = "select distinct(PH_Color) from process_hosiary order by PH_Color";
                MySqlCommand command = new MySqlCommand(cmdText, this.cn);
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    JobWork_hosiary item = new JobWork_hosiary();
                    item.Color__PH_Color = reader["PH_Color"].ToString();
                    list1.Add(item);
                }
                reader.Close();
                return list1;
            }
            catch (Exception exception)
            {
                object[] objArray1 = new object[] { "Err ~ ", base.GetType().Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source };
                this.LogMessage = string.Concat(objArray1);
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
            return null;
        }

        /// <summary>
        /// Loads one job by PH_Id, with item, group and worker names filled in. If no row matches,
        /// or a joined item or account is missing, the result is a default object rather than null;
        /// null comes back only after an exception.
        /// </summary>
        public JobWork_hosiary Read(long Id)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                JobWork_hosiary hosiary = new JobWork_hosiary();
                string cmdText = "";
                cmdText = " select ph.*,i.im_itemname Item ";
                cmdText = (cmdText + "   ,  AM.am_accname cutWorker") + "  ,am1.am_accname S1Worker,am2.am_accname S2Worker,am3.am_accname PackWorker  ,i1.im_itemname GrpName";
                // The Id is joined into the SQL as the decimal text of a long.
                cmdText = (((((cmdText + " from process_hosiary PH,items I") + "   ,account_master AM ,") + " account_master AM1 ,account_master AM2,account_master AM3 ,items I1") + " where i.im_itemid=ph.ph_itemid") + " and ph.ph_CutAccId=am.am_accid   and ph.ph_stich1AccId=am1.am_accid   and ph.ph_stich2AccId=am2.am_accid  ") + " and ph.ph_packAccId=am3.am_accid  and ph.ph_id=" + Id + "     and i1.im_itemid=ph.ph_itemgrpid";
                MySqlCommand command = new MySqlCommand(cmdText, this.cn);
                MySqlDataReader reader = command.ExecuteReader();
                // Each row overwrites the same object, so with a unique ph_id at most one row is
                // copied.
                while (reader.Read())
                {
                    hosiary.Prefix__PH_Prefix = reader["PH_Prefix"].ToString();
                    hosiary.MacId__PH_MacId = long.Parse(reader["PH_MacId"].ToString());
                    // RecId is read here, but Id is not, so the returned object's Id keeps its
                    // default and the caller still holds the Id it passed.
                    hosiary.RecId__PH_RecId = long.Parse(reader["PH_RecId"].ToString());
                    hosiary.UserId__PH_UserId = long.Parse(reader["PH_UserId"].ToString());
                    hosiary.JobNo1__PH_JobNo1 = int.Parse(reader["PH_JobNo1"].ToString());
                    hosiary.JobNo2__PH_JobNo2 = reader["PH_JobNo2"].ToString();
                    hosiary.Year__PH_Year = reader["PH_Year"].ToString();
                    if ((reader["PH_JobDate"] != null) && (reader["PH_JobDate"].ToString() != ""))
                    {
                        hosiary.JobDate__PH_JobDate = DateTime.Parse(reader["PH_JobDate"].ToString());
                    }
                    hosiary.ItemId__PH_ItemId = long.Parse(reader["PH_ItemId"].ToString());
                    hosiary.ItemName = reader["Item"].ToString();
                    hosiary.ItemGrpId__PH_ItemGrpId = long.Parse(reader["PH_ItemGrpId"].ToString());
                    hosiary.GroupName = reader["GrpName"].ToString();
                    hosiary.Style__PH_Style = reader["PH_Style"].ToString();
                    hosiary.Color__PH_Color = reader["PH_Color"].ToString();
                    hosiary.Remarks__PH_Remarks = reader["PH_Remarks"].ToString();
                    hosiary.CutQty1__PH_CutQty1 = double.Parse(reader["PH_CutQty1"].ToString());
                    hosiary.CutQty2__PH_CutQty2 = double.Parse(reader["PH_CutQty2"].ToString());
                    if ((reader["PH_CutDate"] != null) && (reader["PH_CutDate"].ToString() != ""))
                    {
                        hosiary.CutDate__PH_CutDate = DateTime.Parse(reader["PH_CutDate"].ToString());
                    }
                    hosiary.CutAccId__PH_CutAccId = long.Parse(reader["PH_CutAccId"].ToString());
                    hosiary.CutAccountName = reader["cutWorker"].ToString();
                    hosiary.CutQty__PH_CutQty = double.Parse(reader["PH_CutQty"].ToString());
                    // An account whose name is a single space is shown as blank; the same rule is
                    // applied to all four workers.
                    if (hosiary.CutAccountName == " ")
                    {
                        hosiary.CutAccountName = "";
                    }
                    hosiary.Stich1Qty1__PH_Stich1Qty1 = double.Parse(reader["PH_Stich1Qty1"].ToString());
                    hosiary.Stich1Qty2__PH_Stich1Qty2 = double.Parse(reader["PH_Stich1Qty2"].ToString());
                    if ((reader["PH_Stich1Date"] != null) && (reader["PH_Stich1Date"].ToString() != ""))
                    {
                        hosiary.Stich1Date__PH_Stich1Date = DateTime.Parse(reader["PH_Stich1Date"].ToString());
                    }
                    hosiary.Stich1AccId__PH_Stich1AccId = long.Parse(reader["PH_Stich1AccId"].ToString());
                    hosiary.S1AccountName = reader["S1Worker"].ToString();
                    if (hosiary.S1AccountName == " ")
                    {
                        hosiary.S1AccountName = "";
                    }
                    hosiary.S1Qty__PH_S1Qty = double.Parse(reader["PH_S1Qty"].ToString());
                    hosiary.Stich2Qty1__PH_Stich2Qty1 = double.Parse(reader["PH_Stich2Qty1"].ToString());
                    hosiary.Stich2Qty2__PH_Stich2Qty2 = double.Parse(reader["PH_Stich2Qty2"].ToString());
                    if ((reader["PH_Stich2Date"] != null) && (reader["PH_Stich2Date"].ToString() != ""))
                    {
                        hosiary.Stich2Date__PH_Stich2Date = DateTime.Parse(reader["PH_Stich2Date"].ToString());
                    }
                    hosiary.Stich2AccId__PH_Stich2AccId = long.Parse(reader["PH_Stich2AccId"].ToString());
                    hosiary.S2AccountName = reader["S2Worker"].ToString();
                    if (hosiary.S2AccountName == " ")
                    {
                        hosiary.S2AccountName = "";
                    }
                    hosiary.S2Qty__PH_S2Qty = double.Parse(reader["PH_S2Qty"].ToString());
                    hosiary.PackQty1__PH_PackQty1 = double.Parse(reader["PH_PackQty1"].ToString());
                    hosiary.PackQty2__PH_PackQty2 = double.Parse(reader["PH_PackQty2"].ToString());
                    if ((reader["PH_PackDate"] != null) && (reader["PH_PackDate"].ToString() != ""))
                    {
                        hosiary.PackDate__PH_PackDate = DateTime.Parse(reader["PH_PackDate"].ToString());
                    }
                    hosiary.PackAccId__PH_PackAccId = long.Parse(reader["PH_PackAccId"].ToString());
                    hosiary.PackAccountName = reader["PackWorker"].ToString();
                    hosiary.PackQty__PH_PackQty = double.Parse(reader["PH_PackQty"].ToString());
                    if (hosiary.PackAccountName == " ")
                    {
                        hosiary.PackAccountName = "";
                    }
                    hosiary.Weight__PH_Weight = double.Parse(reader["PH_Weight"].ToString());
                }
                reader.Close();
                // A successful call that found no row also returns this object, with every
                // property at its default.
                return hosiary;
            }
            catch (Exception exception)
            {
                object[] objArray2 = new object[] { "Err ~ ", base.GetType().Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source };
                this.LogMessage = string.Concat(objArray2);
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
            return null;
        }

        /// <summary>
        /// Sets the current year and passes the job to AmiDataDL.Save, returning that method's
        /// result or 0 on error. For a new record it first assigns RecId and then Id, in that
        /// order, because the Id embeds the RecId. Any other SaveFlag keeps the Id the record
        /// already has.
        /// </summary>
        public int Save(JobWork_hosiary ObjJob)
        {
            int num2;
            try
            {
                num2 = 0;
                AmiData data1 = new AmiData();
                // The flag must be exactly "New" to get fresh numbers; any other value, including
                // null, goes down the update path.
                if (ObjJob.SaveFlag == "New")
                {
                    ObjJob.Year__PH_Year = this.objCmp.CurrentYear;
                    // If GetRecId fails it returns 0, and that 0 still goes into GetId and into
                    // the saved record.
                    ObjJob.RecId__PH_RecId = this.GetRecId("");
                    ObjJob.Id__PH_Id = this.GetId(ObjJob.RecId__PH_RecId);
                    // The job object itself is passed as the AmiData record, so AmiDataDL writes
                    // whatever fields it takes from it.
                    data1 = ObjJob;
                    return this.ObjAmiDL.Save(data1);
                }
                // The update path also sets the year to the current one, so saving an existing
                // record stores it under the company's current year.
                ObjJob.Year__PH_Year = this.objCmp.CurrentYear;
                data1 = ObjJob;
                num2 = this.ObjAmiDL.Save(data1);
            }
            catch (Exception exception)
            {
                object[] objArray1 = new object[] { "Err ~ ", base.GetType().Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source };
                this.LogMessage = string.Concat(objArray1);
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // 0 is returned after the error is shown and logged, the same as a failed write
                // reported by AmiDataDL if that method uses 0 for failure.
                return 0;
            }
            return num2;
        }
    }
}
