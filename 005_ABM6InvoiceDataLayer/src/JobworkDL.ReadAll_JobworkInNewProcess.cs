/*
 * Runs one MySQL query that returns jobwork master rows matching an invoice filter. Each row is
 * joined with the worker, supplier, city and sales account names, per-record quantity totals from
 * jobwork_transaction, and, through a left join, the metres summed from stock_reference under type
 * 'JI'. The filter's fields decide which conditions are appended to the inner select: some values
 * are bound as parameters and others are written straight into the SQL text. Each reader row is
 * then copied field by field into a Jobwork object. On any exception the message is shown in a
 * dialog and written to the exception log, the reader is closed and null is returned instead of a
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Returns the matching masters ordered by date, InvNo and InvoiceNo. The list is empty
        /// when no row matches and null when anything throws, so callers must treat the two cases
        /// differently.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkInNewProcess(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close a reader that was opened
            // before the failure.
            MySqlDataReader dt = null;
            try
            {
                // If this call throws, control reaches the catch while dt is still null, so
                // nothing is closed there.
                cn = objCmp.ConnectForReader(0);
                List<Jobwork> objCheckQCMaster = new List<Jobwork>();
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                string strSql = "";
                // The yyyy-MM-dd format drops the time of day, so a FromDate at 3 p.m. still
                // matches its whole day against date(M.IM_Date).
                string fromD = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string toD = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The inner select is aliased M again further down, so the outer query sees M.*,
                // TB.* and the name columns under the alias M.
                strSql = "select * from (  select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                strSql += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // The per-master totals are renamed here, and the reader below reads only these
                // aliases: InvQty is the sum of IT_RMcut, Shrinkage of IT_Cut, ShinPer of
                // IT_Packing and Fold of IT_InvQty.
                strSql += "  (select sum(IT_Mtrs) totalQty,sum(IT_RMmtrs) working,sum(IT_RMcut) InvQty,sum(IT_Cut) Shrinkage,  sum(IT_Packing) ShinPer, Sum(IT_InvQty) Fold, IT_Id  from jobwork_transaction group by IT_ID) TB   ";
                // These are inner joins, so a master lacking a transaction row, a customer,
                // supplier or sales account, or an account_detail row for its customer, is left
                // out.
                strSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id     ";
                strSql += "  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

                // FilterAccType chooses the column that CustId restricts: "Worker" uses IM_CustId
                // and "Supplier" uses IM_SuppId. Any other value, or a CustId of 0, adds no
                // account condition.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql += " and M.IM_SuppId=" + ObjInvoiceFilter.CustId + "";
                        }
                    }
                }

                // Only the non-empty text of InvoiceNo is tested. The range itself comes from
                // strStartNum and strEndNum, and a null bound is bound as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    parameters.Add(new MySqlParameter("@StartNum", (object)ObjInvoiceFilter.strStartNum ?? ""));
                    parameters.Add(new MySqlParameter("@EndNum", (object)ObjInvoiceFilter.strEndNum ?? ""));
                }
                // This is a prefix match: a CustRefNo of "AB" is bound as "AB%".
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    strSql += " and IM_CustRefNo like @CustRefNo";
                    parameters.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo + "%"));
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strSql += " and M.IM_Prefix = @InvType";
                    parameters.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    strSql += " and M.IM_Suffix = @Suffix";
                    parameters.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }
                // -1 means no bound, so 0 still works as a real lower or upper amount limit.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }
                // SalesId and UserId restrict the result only when they are positive.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSql += " and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + "";
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql += " and M.IM_UserId =" + ObjInvoiceFilter.UserId + "";
                }
                // With LastYearFlag "T", a row passes if its date is in range or its month is in a
                // month range. With AmiMonthId 0 that range is 1 to 12, so every row with a date
                // passes. Otherwise the months of FromDate and ToDate are used: April to June
                // matches those months in any year. November to February gives BETWEEN 11 and 2,
                // which matches no month, so only the date range applies.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The parenthesis opened here is closed by whichever month clause is
                        // appended next.
                        strSql += " And (date(M.IM_Date) BETWEEN('" + fromD + "') and ('" + toD + "')";

                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            strSql += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            strSql += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // Any flag other than "T" behaves like a null flag. IM_Year is pinned to
                        // objCmp.CurrentYear only when the whole filter range lies inside
                        // Company.FromDate to Company.ToDate. A range reaching outside it is
                        // limited by dates alone.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strSql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strSql += "  and  date(M.IM_Date) BETWEEN  ('" + fromD + "') and ('" + toD + "')";
                    }
                }
                else
                {
                    // Same rule as the non-"T" branch: the year condition applies only when the
                    // filter range sits inside Company.FromDate to Company.ToDate, and the date
                    // range is always appended.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSql += "  and  date(M.IM_Date) BETWEEN  ('" + fromD + "') and ('" + toD + "')";
                }
                // The left join keeps masters that have no 'JI' stock reference. Their OutMtrs
                // comes back as NULL.
                strSql += "  ) M left join";
                strSql += "  (select sum(SR_Mtrs) OutMtrs,SR_RefId from stock_reference where SR_RefType = 'JI' group by SR_RefId) D on";
                strSql += " M.IM_Id = D.SR_RefId";
                strSql += "  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // Only the parameters for conditions that were actually appended are added, so
                // each placeholder in the SQL has exactly one value.
                cmd.Parameters.AddRange(parameters.ToArray());
                dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    Jobwork objMast = new Jobwork();
                    // Numeric columns go through ToString and then Convert. A NULL value becomes
                    // an empty string, Convert throws, and the whole call returns null.
                    objMast.Id__IM_Id = System.Convert.ToInt64(dt["IM_Id"].ToString());
                    objMast.MacId__IM_MacId = System.Convert.ToInt32(dt["IM_MacId"].ToString());
                    objMast.RecordId__IM_RecId = System.Convert.ToInt32(dt["IM_RecId"].ToString());
                    objMast.UserId__IM_UserId = System.Convert.ToInt32(dt["IM_UserId"].ToString());
                    objMast.Type__IM_Type = dt["IM_Type"].ToString();
                    objMast.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    objMast.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    objMast.InvNo__IM_InvNo = System.Convert.ToInt32(dt["IM_InvNo"].ToString());
                    objMast.Year__IM_Year = dt["IM_Year"].ToString();
                    // The optional dates are assigned only when non-empty. Otherwise the property
                    // keeps whatever value a new Jobwork gives it.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                        objMast.Date__IM_Date = System.Convert.ToDateTime(dt["IM_Date"].ToString());
                    objMast.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                        objMast.EntryDate__IM_EntryDate = System.Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    objMast.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    objMast.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                        objMast.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    objMast.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                        objMast.LRDate__IM_LRDate = System.Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    objMast.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    objMast.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    objMast.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    objMast.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    objMast.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    objMast.PartyId__IM_CPartyId = System.Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    objMast.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    objMast.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    // WorkerName is the name from account_master A, joined on IM_CustId.
                    objMast.CustName = dt["WorkerName"].ToString();
                    objMast.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    objMast.SalesAccName = dt["SalesAcc"].ToString();
                    objMast.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    objMast.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    objMast.SuppId__IM_SuppId = System.Convert.ToInt32(dt["IM_SuppId"].ToString());
                    objMast.SuppName = dt["SuppName"].ToString();
                    objMast.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    objMast.HasteId__IM_HasteId = System.Convert.ToInt32(dt["IM_HasteId"].ToString());
                    objMast.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    objMast.From__IM_From = dt["IM_From"].ToString();
                    objMast.To__IM_To = dt["IM_To"].ToString();
                    objMast.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    objMast.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    objMast.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    objMast.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    objMast.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    objMast.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    objMast.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    objMast.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    objMast.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    objMast.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    objMast.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    objMast.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    objMast.BillAmt__IM_BillAmt = System.Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    objMast.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    objMast.VoucherId__IM_VoucherId = System.Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    objMast.PymtDays__IM_PymtDays = System.Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    objMast.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    objMast.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    objMast.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    objMast.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    objMast.RefId__IM_RefId = System.Convert.ToInt64(dt["IM_RefId"].ToString());
                    objMast.CommId__IM_CommId = System.Convert.ToInt64(dt["IM_CommId"].ToString());
                    // These come from the TB aliases, so each total covers every
                    // jobwork_transaction row whose IT_Id equals this master's IM_Id.
                    objMast.TotalQty = System.Convert.ToDouble(dt["totalQty"].ToString());
                    objMast.WorkingQty = System.Convert.ToDouble(dt["working"].ToString());
                    objMast.InvQty = System.Convert.ToDouble(dt["InvQty"].ToString());
                    objMast.Shrinkage = System.Convert.ToDouble(dt["Shrinkage"].ToString());
                    // ShrinkagePer is filled from ShinPer, which is the summed IT_Packing.
                    objMast.ShrinkagePer = System.Convert.ToDouble(dt["ShinPer"].ToString());
                    objMast.FoldQty = System.Convert.ToDouble(dt["Fold"].ToString());
                    // OutMtrs is NULL when the left join found no stock reference, and Mtrs is
                    // then left unset.
                    if (dt["OutMtrs"] != null && dt["OutMtrs"].ToString() != "")
                        objMast.Mtrs = System.Convert.ToDouble(dt["OutMtrs"].ToString());
                    objCheckQCMaster.Add(objMast);

                }
                // Closing the reader here keeps an open reader from staying behind after a
                // successful read.
                dt.Close();
                return objCheckQCMaster;
            }
            catch (Exception e1)
            {
                // For example: "Err ~ JobworkDL ~  ReadAll_JobworkInNewProcess()  :   <message>
                // Source : <source>". GetType() gives the runtime type name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                // The dialog blocks until it is dismissed, so the log entry is written only after
                // the user closes it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader is closed only if it was created and is still open, since the failure
                // may come before ExecuteReader or after Close.
                if (dt != null && !dt.IsClosed)
                    dt.Close();
                // Returns null rather than a partial list, so any rows read before the failure are
                // dropped.
                return null;
            }
        }

    }
}
