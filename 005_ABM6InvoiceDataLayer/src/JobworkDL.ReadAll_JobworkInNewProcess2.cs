/*
 * Reads jobwork invoice headers from MySQL that match an InvoiceFilter and returns them as Jobwork
 * objects. The SQL text is built step by step: a fixed inner join of jobwork_master with three
 * account_master rows, account_detail and per-invoice sums of jobwork_transaction, then optional
 * filter clauses, then an outer left join to summed stock_reference metres. Text filters go in as
 * MySqlParameters, while ids, amounts, dates and the year are written straight into the SQL text.
 * Each result row is mapped column by column into a Jobwork. Any exception is shown in a message
 * box and logged, and the method returns null.
 */
using System;
using System.Collections.Generic;
using LorraTor;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using MySql.Data;
using MySql.Data.MySqlClient;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
public partial class JobworkDL
{



    /// <summary>
    /// Results are ordered by invoice date, then IM_InvNo, then IM_InvoiceNo. No matching rows
    /// gives an empty list, while any error gives null, so callers must tell the two apart.
    /// </summary>
    public List<Jobwork> ReadAll_JobworkInNewProcess2(InvoiceFilter ObjInvoiceFilter)
    {

        List<Jobwork> Jws;
        string strQuery = "", strFrmDate, strToDate;
        MySqlCommand cmd;
        MySqlDataReader dr = null;
        Jobwork objJw;
        List<MySqlParameter> parameters = new List<MySqlParameter>();

        try
        {
            // The command below runs on this connection, which is stored in the class field cn.
            cn = objCmp.ConnectForReader();
            Jws = new List<Jobwork>();
            strQuery = "";

            // Only the calendar day is kept, so the dates compare with date(M.IM_Date). A ToDate
            // that carries a time of day still includes that whole day.
            strFrmDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
            strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

            // The inner join is wrapped as derived table M so that the stock left join is applied
            // only after all filters. The aliases WorkerName, SuppName and SalesAcc are read back
            // by name in the loop.
            strQuery = "select * from (  select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
            // account_master is joined three times: A is matched on IM_CustId, B on IM_SuppId and
            // D on IM_SalesAccId. C is account_detail, matched on IM_CustId.
            strQuery += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D , ";
            // The derived table is grouped by IT_ID, so each invoice joins to exactly one row of
            // summed transaction quantities; totalQty is the sum of IT_Mtrs over the invoice's
            // transaction rows.
            strQuery += "  (select sum(IT_Mtrs) totalQty,sum(IT_RMmtrs) working,sum(IT_RMcut) InvQty,sum(IT_Cut) Shrinkage,  sum(IT_Packing) ShinPer, Sum(IT_InvQty) Fold, IT_Id  from jobwork_transaction group by IT_ID) TB   ";
            // These are inner joins, so an invoice with no transaction rows or a missing account
            // row is left out. Each account_detail row for the customer yields its own result row.
            strQuery += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id     ";
            strQuery += "  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

            // FilterAccType decides which column CustId filters. "Worker" filters IM_CustId and
            // "Supplier" filters IM_SuppId. Any other value, or a CustId of 0, adds no account
            // filter.
            if (ObjInvoiceFilter.FilterAccType != null)
            {
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strQuery = strQuery + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strQuery = strQuery + " and M.IM_SuppId=" + ObjInvoiceFilter.CustId + "";
                    }
                }
            }

            // Having an InvoiceNo turns on the range, but the bounds come from strStartNum and
            // strEndNum. A null bound is sent as an empty string.
            if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
            {
                strQuery = strQuery + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
            }

            if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
            {
                // This is a prefix match: "AB" becomes "AB%" and matches every reference starting
                // with AB. Any % or _ typed by the user also acts as a LIKE wildcard.
                strQuery = strQuery + " and IM_CustRefNo like @CustRefNo";
                parameters.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString() + "%"));
            }


            if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
            {
                strQuery = strQuery + " and M.IM_Prefix = @InvType";
                parameters.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
            }

            if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
            {
                strQuery = strQuery + " and M.IM_Suffix = @Suffix";
                parameters.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
            }


            // -1 means no bound, and both bounds are inclusive. An AmountFrom of 0 still adds ">=
            // 0".
            if (ObjInvoiceFilter.AmountFrom != -1)
            {
                strQuery = strQuery + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
            }

            if (ObjInvoiceFilter.AmountTo != -1)
            {
                strQuery = strQuery + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
            }

            // SalesId and UserId filter only when they are positive. Zero or a negative value
            // leaves all rows in.
            if (ObjInvoiceFilter.SalesId > 0)
            {
                strQuery = strQuery + " and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
            }

            if (ObjInvoiceFilter.UserId > 0)
            {
                strQuery = strQuery + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
            }


            #region LastYear Flag
            // For "T", the date range is OR-ed with a month range inside one pair of brackets,
            // which is closed on the month line.
            if (ObjInvoiceFilter.LastYearFlag != null)
            {

                if (ObjInvoiceFilter.LastYearFlag == "T")
                {

                    strQuery = strQuery + " And (date(M.IM_Date) BETWEEN('" + strFrmDate + "') and ('" + strToDate + "')";
                    // With AmiMonthId 0, the month between 1 and 12 holds for every non-null date,
                    // so no row is dropped by date. Otherwise the months of FromDate and ToDate
                    // are used across every year. For example, months 4 to 6 match April to June
                    // of any year. Months 11 to 2 match no month, which leaves only the exact date
                    // range.
                    if (ObjInvoiceFilter.AmiMonthId == 0)
                    {
                        strQuery += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                    }
                    else
                    {
                        strQuery = strQuery + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                    }
                }
                else if (ObjInvoiceFilter.LastYearFlag == "F")
                {
                    // The year filter (IM_Year = objCmp.CurrentYear) is added only when the whole
                    // requested range lies inside Company.FromDate..Company.ToDate. The date range
                    // is added either way. A LastYearFlag other than null, "T" or "F" adds no date
                    // clause at all.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strQuery = strQuery + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strQuery = strQuery + "  and  date(M.IM_Date) BETWEEN  ('" + strFrmDate + "') and ('" + strToDate + "')";
                }
            }
            else
            {
                // A null LastYearFlag is treated the same as "F".
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    strQuery = strQuery + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                strQuery = strQuery + "  and  date(M.IM_Date) BETWEEN  ('" + strFrmDate + "') and ('" + strToDate + "')";
            }

            // This closes derived table M. The left join keeps invoices with no stock references,
            // and for them OutMtrs is NULL.
            strQuery += "  ) M left join";
            // Only rows with SR_RefType 'JI' are summed, one total per SR_RefId, and each total is
            // matched to the invoice through IM_Id.
            strQuery += "  (select sum(SR_Mtrs) OutMtrs,SR_RefId from stock_reference where SR_RefType = 'JI' group by SR_RefId) D on";
            strQuery += " M.IM_Id = D.SR_RefId";


            #endregion
            strQuery += "  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo";
            cmd = new MySqlCommand(strQuery, cn);
            // Only the values queued in the parameters list are bound here. Every other filter
            // value is already part of the SQL text.
            cmd.Parameters.AddRange(parameters.ToArray());
            dr = cmd.ExecuteReader();

            while (dr.Read())
            {

                objJw = new Jobwork();
                // Every column goes through ToString before conversion, and a database NULL
                // becomes "". Convert.ToInt64("") throws a FormatException, which the catch block
                // turns into a null result for the whole call.
                objJw.Id__IM_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                objJw.MacId__IM_MacId = System.Convert.ToInt32(dr["IM_MacId"].ToString());
                objJw.RecordId__IM_RecId = System.Convert.ToInt32(dr["IM_RecId"].ToString());
                objJw.UserId__IM_UserId = System.Convert.ToInt32(dr["IM_UserId"].ToString());
                objJw.Type__IM_Type = dr["IM_Type"].ToString();
                objJw.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                objJw.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                objJw.InvNo__IM_InvNo = System.Convert.ToInt32(dr["IM_InvNo"].ToString());
                objJw.Year__IM_Year = dr["IM_Year"].ToString();

                // Date columns are checked for an empty string first, so a NULL date leaves the
                // property at its default instead of throwing.
                if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                {
                    objJw.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                }

                objJw.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();


                if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                {
                    objJw.EntryDate__IM_EntryDate = System.Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                }
                objJw.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                objJw.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                {
                    objJw.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                }

                objJw.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();

                if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                {
                    objJw.LRDate__IM_LRDate = System.Convert.ToDateTime(dr["IM_LRDate"].ToString());
                }

                objJw.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                objJw.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                objJw.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                // int.Parse behaves like the Convert calls: an empty or non-numeric value throws
                // and ends the whole read.
                objJw.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());

                objJw.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                objJw.PartyId__IM_CPartyId = System.Convert.ToInt32(dr["IM_CPartyId"].ToString());
                objJw.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                objJw.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                // CustName comes from account A, which is joined on IM_CustId.
                objJw.CustName = dr["WorkerName"].ToString();


                objJw.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(dr["IM_SPartyId"].ToString());
                objJw.SalesAccName = dr["SalesAcc"].ToString();
                objJw.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                objJw.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());

                objJw.SuppId__IM_SuppId = System.Convert.ToInt32(dr["IM_SuppId"].ToString());
                objJw.SuppName = dr["SuppName"].ToString();
                objJw.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                objJw.HasteId__IM_HasteId = System.Convert.ToInt32(dr["IM_HasteId"].ToString());
                objJw.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                objJw.From__IM_From = dr["IM_From"].ToString();
                objJw.To__IM_To = dr["IM_To"].ToString();
                objJw.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                objJw.Freight__IM_Freight = dr["IM_Freight"].ToString();
                objJw.Weight__IM_Weight = dr["IM_Weight"].ToString();
                objJw.Courier__IM_Courier = dr["IM_Courier"].ToString();
                objJw.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                objJw.Rno__IM_RNo = dr["IM_Rno"].ToString();
                objJw.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                objJw.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                objJw.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                objJw.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                objJw.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                objJw.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                objJw.BillAmt__IM_BillAmt = System.Convert.ToDouble(dr["IM_BillAmt"].ToString());
                objJw.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                objJw.VoucherId__IM_VoucherId = System.Convert.ToInt64(dr["IM_VoucherId"].ToString());
                objJw.PymtDays__IM_PymtDays = System.Convert.ToInt32(dr["IM_PymtDays"].ToString());
                objJw.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                objJw.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                objJw.Paid__IM_Paid = dr["IM_Paid"].ToString();
                objJw.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                objJw.RefId__IM_RefId = System.Convert.ToInt64(dr["IM_RefId"].ToString());
                objJw.CommId__IM_CommId = System.Convert.ToInt64(dr["IM_CommId"].ToString());

                // These values are the TB sums. WorkingQty sums IT_RMmtrs, InvQty sums IT_RMcut,
                // Shrinkage sums IT_Cut, ShrinkagePer sums IT_Packing and FoldQty sums IT_InvQty.
                objJw.TotalQty = System.Convert.ToDouble(dr["totalQty"].ToString());
                objJw.WorkingQty = System.Convert.ToDouble(dr["working"].ToString());
                objJw.InvQty = System.Convert.ToDouble(dr["InvQty"].ToString());
                objJw.Shrinkage = System.Convert.ToDouble(dr["Shrinkage"].ToString());
                objJw.ShrinkagePer = System.Convert.ToDouble(dr["ShinPer"].ToString());
                objJw.FoldQty = System.Convert.ToDouble(dr["Fold"].ToString());
                // OutMtrs is NULL when the invoice has no 'JI' stock references, and Mtrs then
                // keeps its default.
                if (dr["OutMtrs"] != null && dr["OutMtrs"].ToString() != "")
                {
                    objJw.Mtrs = System.Convert.ToDouble(dr["OutMtrs"].ToString());
                }
                Jws.Add(objJw);
            }
            // The reader is closed here on success; if a row throws, the finally block closes it.
            dr.Close();
            return Jws;
        }
        catch (Exception ex)
        {
            // The message has the form "Err ~ <runtime type> ~ <method>() : <message> Source :
            // <source>". MessageBox.Show blocks the calling thread until the user dismisses it,
            // and only then is the log written.
            LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            oGlobal.objLog.WriteExceptionLog(LogMessage);
            return null;
        }
        finally
        {
            // This closes the reader when an exception skipped the Close above. The IsClosed check
            // avoids a second close after a successful read.
            if (dr != null && !dr.IsClosed)
            {
                dr.Close();
            }
        }

    }
}
}
