/*
 * Saves and lists GSM jobwork jobs in MySQL through members shared across the partial class
 * (ObjAmiDL, objCmp, cn, InvoiceId, LogMessage). Both public save entry points lead to one private
 * routine: it writes the master row through ObjAmiDL.Save, then writes each line stamped with the
 * master id. The list method builds a parameterised SELECT piece by piece. It joins the filtered
 * jobs to sums of the lines that refer to them and to counts of cleared jobs that point back to
 * them, then fills the caller's table. Errors on either path are shown in a message box and logged
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using Weldano;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    /// <summary>
    /// The GSM process jobs: process 1 (suffix "P1") sends an item group to a worker, process 2
    /// (suffix "P2", IM_To "JO") takes the next step. Each job is one jobwork_master row with its
    /// jobwork_transaction lines; like Delete_Process1_GSM and Delete_Process2_GSM, these saves
    /// touch no stock or reference rows.
    /// </summary>
    public partial class JobworkDL
    {
        /// <summary>
        /// Saves a process 1 job: "New" draws fresh ids and inserts the master and its lines,
        /// "Edit" rewrites the master and replaces its lines. Returns the job id, or 0 on error.
        /// </summary>
        public long SaveProcess1_GSM(BaseInvoice ObjInvoice)
        {
            // Save_Process_GSM treats both processes alike; nothing here sets the suffix, so the
            // process is carried on ObjInvoice itself.
            return Save_Process_GSM(ObjInvoice);
        }

        /// <summary>
        /// Saves a process 2 job the same way as SaveProcess1_GSM. Returns the job id, or 0 on
        /// error.
        /// </summary>
        public long SaveProcess2_GSM(BaseInvoice ObjInvoice)
        {
            return Save_Process_GSM(ObjInvoice);
        }

        /// <summary>
        /// Returns the master id when the master saves and every line saves. If any line fails it
        /// returns 0, but nothing here removes rows already written.
        /// </summary>
        private long Save_Process_GSM(BaseInvoice ObjInvoice)
        {
            try
            {
                // A BaseInvoice that is not a Jobwork throws here, and the catch below turns that
                // into a return of 0.
                Jobwork ObjBase = (Jobwork)ObjInvoice;
                AmiData ObjD = new AmiData();
                long Ret = 0;
                long Id = 0;

                // The record id must be drawn before GetId, because GetId takes it as an argument.
                // The new id is also kept in the shared InvoiceId field.
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                }
                else if (ObjInvoice.SaveFlag != "Edit")
                {
                    // Any SaveFlag other than "New" or "Edit" leaves without writing anything.
                    return 0;
                }
                // Read after the "New" branch, so Id holds the freshly drawn id for new jobs and
                // the stored id for edits.
                Id = ObjInvoice.Id__IM_Id;

                // The amount in words is rebuilt on every save, so it follows any change to
                // BillAmt.
                ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                ObjD = ObjInvoice;
                Ret = ObjAmiDL.Save(ObjD);
                // A save result of 1 is replaced by the job id (1 becomes 1024 when Id is 1024).
                // Any other positive value passes through unchanged.
                if (Ret == 1)
                {
                    Ret = Id;
                }
                if (Ret > 0)
                {
                    if (ObjInvoice.SaveFlag == "Edit")
                    {
                        // On edit, every existing line of this job is deleted before the current
                        // lines are inserted, so lines removed by the user do not survive.
                        cn = objCmp.ConnectForReader(0);
                        MySqlCommand cmd = new MySqlCommand("Delete from jobwork_transaction where IT_Id = @Id", cn);
                        cmd.Parameters.AddWithValue("@Id", Id);
                        cmd.ExecuteNonQuery();
                    }
                    for (int i = 0; i < ObjBase.InvoiceItemDetail.Count; i++)
                    {
                        ObjBase.InvoiceItemDetail[i].Id__IT_Id = Id;
                        // Forced to "New" because, on edit, the old line rows were just deleted.
                        ObjBase.InvoiceItemDetail[i].SaveFlag = "New";
                        ObjD = ObjBase.InvoiceItemDetail[i];
                        if (ObjAmiDL.Save(ObjD) <= 0)
                        {
                            // A single failed line zeroes the result, but the loop still goes on
                            // to save the remaining lines.
                            Ret = 0;
                        }
                    }
                }
                return Ret;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Fills dt with the process 1 jobs (suffix "P1"), with the worker (CustName) and item
        /// (ItemName) names and, as ReadAll_JobList_Process2_GSM does, the pieces received against
        /// each job (NetRCVD, RcvdPcs, DamagePcs, SortedPcs, Pcs), the count of cleared jobs made
        /// from it (ctr) and Pending = IM_CommAmt - NetRCVD. EditId selects one job; else the
        /// worker, item, number, cleared and date filters apply as set. Flag "D" lists the newest
        /// first.
        /// </summary>
        public void ReadAll_JobList_Process1_GSM(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";
                List<MySqlParameter> parameters = new List<MySqlParameter>();

                // ifnull turns jobs with no matching line sums or cleared count into zeros. For
                // example, IM_CommAmt 500 with referencing lines totalling 320 gives Pending 180;
                // with no lines, Pending is 500.
                strQuery = strQuery + " select A.*,ifnull(JI.ctr,0) ctr ,ifnull(NetRCVD,0) NetRCVD,ifnull(DamagePcs,0) DamagePcs,ifnull( Pcs ,0)  Pcs, " + Environment.NewLine;
                strQuery = strQuery + " ifnull(SortedPcs,0) SortedPcs,ifnull(RcvdPcs,0) RcvdPcs , (A.IM_CommAmt - ifnull(B.NetRCVD,0) ) Pending  " + Environment.NewLine;
                strQuery = strQuery + " from ( " + Environment.NewLine;
                strQuery = strQuery + " select IM.*,AM_AccName CustName,I.IM_Itemname ItemName from  jobwork_master IM ,account_master AM,items I " + Environment.NewLine;
                // These are inner-join conditions, so a job whose worker or item row is missing is
                // not listed.
                strQuery = strQuery + " where IM.IM_CustId = AM.AM_AccId  and IM.IM_HasteId = I.IM_ItemId  " + Environment.NewLine;
                strQuery = strQuery + " and IM.IM_Suffix = 'P1' " + Environment.NewLine;
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strQuery = strQuery + " and IM.IM_CustId = @CustId ";
                    parameters.Add(new MySqlParameter("@CustId", ObjInvoiceFilter.CustId));
                }
                if (ObjInvoiceFilter.HasteId > 0)
                {
                    strQuery = strQuery + " and IM.IM_HasteId = @HasteId ";
                    parameters.Add(new MySqlParameter("@HasteId", ObjInvoiceFilter.HasteId));
                }
                if ((ObjInvoiceFilter.InvoiceNo != null) && (ObjInvoiceFilter.InvoiceNo.ToString() != ""))
                {
                    // The range comes from strStartNum and strEndNum, while InvoiceNo only
                    // switches the filter on. A null end is sent as an empty string.
                    strQuery = strQuery + " and IM.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strQuery = strQuery + " and IM.IM_Cleared = 'T'";
                }
                if (ObjInvoiceFilter.Cleared == 'P')
                {
                    // 'P' keeps jobs not marked 'T'; in SQL, rows with a NULL IM_Cleared fail this
                    // test too. Any other Cleared value applies no filter.
                    strQuery = strQuery + " and IM.IM_Cleared != 'T'";
                }
                // EditId replaces only the date filter; the worker, item, number and cleared
                // filters above still apply.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    strQuery = strQuery + " and IM.IM_Id = @EditId ";
                    parameters.Add(new MySqlParameter("@EditId", ObjInvoiceFilter.EditId));
                }
                else if (ObjInvoiceFilter.FromDate != DateTime.MinValue)
                {
                    // The year filter is added only when the whole range lies inside the company
                    // period. A range reaching outside it matches jobs from any year.
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                    {
                        strQuery = strQuery + " And IM.IM_Year = @Year ";
                        parameters.Add(new MySqlParameter("@Year", objCmp.CurrentYear));
                    }
                    // date() drops the time part, so jobs timed during ToDate itself are included.
                    strQuery = strQuery + " and  date(IM.IM_Date) BETWEEN (@FDate) and (@TDate)";
                    parameters.Add(new MySqlParameter("@FDate", ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd")));
                    parameters.Add(new MySqlParameter("@TDate", ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd")));
                }
                strQuery = strQuery + " ) A left join ";
                // B sums, per referenced job, only the lines whose IT_RefId is positive, keyed by
                // the job they point to.
                strQuery = strQuery + " (select IT_RefId,sum(IT_TotalPCS) NetRCVD,sum(IT_RcvdPcs) RcvdPcs ,sum(IT_DamagedPCS) DamagePcs,sum(IT_SortedPcs) SortedPcs,sum(IT_Pcs) Pcs  from jobwork_transaction where IT_RefId > 0 " + Environment.NewLine;
                strQuery = strQuery + " Group by IT_RefId ) B " + Environment.NewLine;
                strQuery = strQuery + " on A.IM_Id = B.IT_RefId  " + Environment.NewLine;
                strQuery = strQuery + " left join" + Environment.NewLine;
                // JI counts the cleared masters whose IM_RefId equals this job's id.
                strQuery = strQuery + " (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  JI on A.IM_Id = JI.IM_RefId " + Environment.NewLine;

                if (ObjInvoiceFilter.Flag == "D")
                {
                    strQuery = strQuery + " Order by A.IM_Id Desc   ";
                }
                else
                {
                    // Without "D", jobs are sorted by date and then by IM_InvNo.
                    strQuery = strQuery + " Order by A.IM_Date,A.IM_InvNo   ";
                }

                MySqlDataAdapter adapter = new MySqlDataAdapter(strQuery, cn);
                adapter.SelectCommand.Parameters.AddRange(parameters.ToArray());
                adapter.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                // The error is not rethrown, so the caller gets dt with whatever rows were filled
                // before the failure.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
