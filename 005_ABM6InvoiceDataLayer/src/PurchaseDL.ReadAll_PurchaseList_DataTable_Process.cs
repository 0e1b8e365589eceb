/*
 * Builds and runs one MySQL query that lists purchase bills matching an invoice filter, and adds
 * the resulting rows to the caller's DataTable. The SQL text is assembled piece by piece. It
 * starts with a fixed inner select over purchase_master joined to two account_master rows and
 * account_detail. One optional condition is then appended for each filter field that is set. An
 * outer left join adds received metres from stock_reference. Some filter values are written
 * straight into the text and others are bound as named parameters on the same command, so each
 * appended clause and its parameter must be kept in step. Exceptions are caught here rather than
 * passed on: they are shown in a message box and written to the exception log.
 */
using System;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// DataAdapter.Fill adds rows to dt rather than replacing its contents, so pass an empty
        /// table to get only this result. In the filter, numeric fields count as unset when they
        /// are 0 or less (EditId when exactly 0, the amounts when -1.0), and text fields count as
        /// unset when null or empty.
        /// </summary>
        public void ReadAll_PurchaseList_DataTable_Process(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // cn and objCmp are class fields shared with other methods of PurchaseDL; the
                // connection taken here is closed at the end of the try block after the fill.
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand();
                string SQ = Environment.NewLine;
                // Both dates are formatted as yyyy-MM-dd text so they can be quoted directly into
                // the date conditions below as MySQL date literals.
                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The bill query is wrapped as derived table A so that the stock join and the
                // ordering apply after all filtering and grouping; RcvdMtrs becomes 0 through
                // ifnull when a bill has no matching stock row.
                SQ = " select A.*,ifnull(J.TotalQty,0) RcvdMtrs from ( " + Environment.NewLine;
                SQ += " select M.IM_EntryDate,M.IM_NetAmt RcvdAmount,IM_VchNo VchNo, IM_RcvdDate RcvdDate, M.IM_Id,M.IM_BillAmt,M.IM_Date,M.IM_InvNo,M.IM_CustId, M.IM_CommId AgentCommId,M.IM_AgentCommPer, " + Environment.NewLine;
                // PendingAmt is the bill amount less net received and goods-return amount; for
                // example bill 10000, net 7000 and return 500 give 2500.
                SQ += " (IM_BillAmt - IM_NetAmt - IM_GrAmt ) PendingAmt,IM_GrNo PrNo ,IM_GrAmt PrAmt ,IM_GrDate PrDate, " + Environment.NewLine;
                SQ += " IM_CommAmt,IM_GSTApproved ,M.IM_InvoiceNo ,M.IM_OtherRef, M.IM_ChallanNo,M.IM_ChallanDate,M.IM_AgentId,M.IM_CustRefNo,M.IM_LRNo, M.IM_LRDate, " + Environment.NewLine;
                SQ += " M.IM_GTotalAmt01, M.IM_GDiscAmt,M.IM_GTaxable,M.IM_GCGST,M.IM_GSGST, M.IM_GIGST, " + Environment.NewLine;
                SQ += " M.IM_GST,M.IM_Transport,M.IM_BaleNo,M.IM_NoOfBale, M.IM_CashCredit, " + Environment.NewLine;
                SQ += " M.IM_Chrg1Amt,M.IM_Chrg2Amt,M.IM_Chrg3Amt,M.IM_Chrg4Amt, M.IM_GrAmt, " + Environment.NewLine;
                SQ += " M.IM_DeliveryAt,M.IM_Remarks1,M.IM_Remarks2,M.IM_Remarks3,M.IM_RcvdChallan,M.IM_PymtDays, M.IM_OrderNo, " + Environment.NewLine;
                SQ += " M.IM_Year,M.IM_TaxTypeId,M.IM_RMClear,M.IM_Charges11Amt TcsAmt, " + Environment.NewLine;
                // InvoiceNo joins prefix and number with a hyphen, so prefix P and number 45 give
                // P-45; IM_Mtrs and IM_Pcs appear both aliased and unaliased, so callers can read
                // either column name.
                SQ += "  concat(IM_Prefix,'-',IM_InvoiceNo) InvoiceNo,IM_Mtrs Mtrs,IM_Pcs Pcs,IM_Mtrs ,IM_Pcs , " + Environment.NewLine;
                SQ += "  A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City" + Environment.NewLine;
                // These are comma joins whose matching conditions sit in the where clause;
                // customer and agent both come from account_master under aliases A and B, and a
                // bill is dropped if either account or the customer's detail row has no match.
                SQ += "  from purchase_master M, account_master A, account_master B,account_detail C " + Environment.NewLine;
                // The transaction table joins only when an item, design or unit filter is set; the
                // same three-way test is repeated for the join condition and the group by, so all
                // three places must change together.
                if (ObjInvoiceFilter.ItemId > 0)
                    SQ += " ,purchase_transaction IT " + Environment.NewLine;
                else if (ObjInvoiceFilter.DesignNo != null && ObjInvoiceFilter.DesignNo.Length > 0)
                    SQ += " ,purchase_transaction IT " + Environment.NewLine;
                else if (ObjInvoiceFilter.Unit != null && ObjInvoiceFilter.Unit != "")
                    SQ += " ,purchase_transaction IT " + Environment.NewLine;
                SQ += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   " + Environment.NewLine;
                if (ObjInvoiceFilter.ItemId > 0)
                    SQ += " and M.IM_Id = IT.IT_Id " + Environment.NewLine;
                else if (ObjInvoiceFilter.DesignNo != null && ObjInvoiceFilter.DesignNo.Length > 0)
                    SQ += " and M.IM_Id = IT.IT_Id " + Environment.NewLine;
                else if (ObjInvoiceFilter.Unit != null && ObjInvoiceFilter.Unit != "")
                    SQ += " and M.IM_Id = IT.IT_Id " + Environment.NewLine;
                // Bills with these suffix and prefix codes never appear in this list, whatever the
                // filter.
                SQ += " and M.IM_Suffix not in ('PR','JR')" + Environment.NewLine;
                SQ += " and M.IM_Prefix not  in ('PR','JR','JP','J','E','AC')" + Environment.NewLine;
                // A nonzero EditId narrows to one bill, but every other filter, including the date
                // range, still applies to it.
                if (ObjInvoiceFilter.EditId != 0)
                    SQ += " and M.IM_Id = " + ObjInvoiceFilter.EditId + " " + Environment.NewLine;
                if (ObjInvoiceFilter.CustId > 0)
                    SQ += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                if (ObjInvoiceFilter.ItemId > 0)
                    SQ += " and IT.IT_ItemId=" + ObjInvoiceFilter.ItemId + Environment.NewLine;
                if (ObjInvoiceFilter.DesignNo != null && ObjInvoiceFilter.DesignNo.Length > 0)
                {
                    // Text filters such as this are bound as parameters, while numeric IDs are
                    // appended to the SQL as literal numbers.
                    SQ += " and IT.IT_Desc2 = @DesignNo" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@DesignNo", ObjInvoiceFilter.DesignNo);
                }
                if (ObjInvoiceFilter.Unit != null && ObjInvoiceFilter.Unit != "")
                {
                    SQ += " and IT.IT_RateType = @Unit";
                    cmd.Parameters.AddWithValue("@Unit", ObjInvoiceFilter.Unit);
                }
                if (ObjInvoiceFilter.AgentId > 0)
                    SQ += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                // When InvoiceNo gives any text, the range is bound from strStartNum and
                // strEndNum, and either one is replaced by an empty string if null.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    SQ += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    // This is a prefix match on IM_CustRefNo: LRNo "AB" becomes "AB%", which
                    // matches every reference starting with AB.
                    SQ += " and M.IM_CustRefNo like @LRNo" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                }
                if (ObjInvoiceFilter.TaxTypeId > 0)
                    SQ += " and M.IM_TaxTypeId ='" + ObjInvoiceFilter.TaxTypeId + "'" + Environment.NewLine;
                // CommFlag "T" keeps bills with a commission id above zero and "F" keeps those
                // with zero; any other value adds no condition.
                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "T")
                    SQ += " and M.IM_CommId > 0 " + Environment.NewLine;
                else if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "F")
                    SQ += " and M.IM_CommId = 0 " + Environment.NewLine;
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    SQ += " and M.IM_Transport = @Transport" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                }
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    SQ += " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }
                // TCSFlag "Yes" or "No" tests whether the amount selected as TcsAmt is positive or
                // zero; other values add nothing.
                if (ObjInvoiceFilter.TCSFlag != null)
                    if (ObjInvoiceFilter.TCSFlag == "Yes")
                        SQ += " and M.IM_Charges11Amt > 0" + Environment.NewLine;
                    else if (ObjInvoiceFilter.TCSFlag == "No")
                        SQ += " and M.IM_Charges11Amt = 0" + Environment.NewLine;
                if (ObjInvoiceFilter.GSTApproved != null && ObjInvoiceFilter.GSTApproved != "")
                {
                    SQ += " and M.IM_GSTApproved = @GSTApproved" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GSTApproved", ObjInvoiceFilter.GSTApproved);
                }
                // "L" keeps bills with no IGST and "O" keeps bills with IGST above zero; other
                // values add nothing.
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                        SQ += " and M.IM_GIGST = 0" + Environment.NewLine;
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                        SQ += " and M.IM_GIGST > 0" + Environment.NewLine;
                // The text "null" is a marker that matches stored single-space values, not SQL
                // NULL; City and AccSubType below use the same convention.
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                        SQ += " and M.IM_DeliveryAt   = ' ' " + Environment.NewLine;
                    else
                    {
                        SQ += " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                    }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    SQ += " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }
                // -1.0 marks an open bound; any other value, including 0, adds that bound on the
                // bill amount.
                if (ObjInvoiceFilter.AmountFrom != -1.0)
                    SQ += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;

                if (ObjInvoiceFilter.AmountTo != -1.0)
                    SQ += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    SQ += " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                    if (ObjInvoiceFilter.City == "null")
                        SQ += " and C.AD_City   = ' ' " + Environment.NewLine;
                    else
                    {
                        SQ += " and C.AD_City = @City" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                if (ObjInvoiceFilter.AccSubType != null && ObjInvoiceFilter.AccSubType.ToString() != "")
                    if (ObjInvoiceFilter.AccSubType == "null")
                        SQ += " and A.AM_SubType   = ' ' " + Environment.NewLine;
                    else
                    {
                        SQ += " and A.AM_SubType = @AccSubType" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@AccSubType", ObjInvoiceFilter.AccSubType);
                    }
                if (ObjInvoiceFilter.UserId > 0)
                    SQ += " and M.IM_UserId =" + ObjInvoiceFilter.UserId + Environment.NewLine;
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // A bill is due when its date plus IM_PymtDays is on or before DueDate; a bill
                    // with 30 payment days is included once DueDate is at least 30 days after the
                    // bill date. BillType values other than these two add nothing.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        SQ += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                    {
                        SQ += " and M.IM_RMClear = 'T' " + Environment.NewLine;
                    }
                }
                // DateType "E" filters on entry date; any other value, null included, filters on
                // bill date.
                if (ObjInvoiceFilter.DateType == "E")
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // With LastYearFlag "T" there is no lower date bound. A nonzero AmiMonthId
                        // also limits the month number, so From month 4 and To month 6 keep months
                        // April to June of every year up to ToDate.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            SQ += " And (M.IM_EntryDate <= ('" + strToDate + "')) " + Environment.NewLine;
                        }
                        else
                        {
                            SQ += "  And ( month(M.IM_EntryDate)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_EntryDate <= ('" + strToDate + "')  ) " + Environment.NewLine;
                        }
                    }
                    else
                    {
                        SQ += "  and  date(M.IM_EntryDate) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')" + Environment.NewLine;
                    }
                }
                else
                {
                    // A null LastYearFlag takes the same path as any value other than "T".
                    if (ObjInvoiceFilter.LastYearFlag != null)
                        if (ObjInvoiceFilter.LastYearFlag == "T")
                        {
                            if (ObjInvoiceFilter.AmiMonthId == 0)
                            {
                                SQ += " And (M.IM_Date <= ('" + strToDate + "')) " + Environment.NewLine;
                            }
                            else
                            {
                                SQ += "  And ( month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_Date <= ('" + strToDate + "')  ) " + Environment.NewLine;
                            }
                        }
                        else
                        {
                            // The IM_Year condition is added only when the filter range lies
                            // inside the company year; a range reaching outside it skips that
                            // condition so bills booked under other years can match. The next
                            // clause starts with spaces, so no line break is needed between them.
                            if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                                SQ += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                            SQ += "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')" + Environment.NewLine;
                        }
                    else
                    {
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                            SQ += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        SQ += "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')" + Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.SalesId > 0)
                    SQ += "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + " " + Environment.NewLine;
                // 'T' keeps bills that are fully received, cash or manually cleared; with bill
                // 10000, net 9500 and return 500 the bill counts as cleared. 'P' keeps credit
                // bills still short and not manually cleared; other values add nothing.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    SQ += "  and   ((M.IM_NetAmt + M.IM_GrAmt) >= IM_BillAmt or M.IM_CashCredit = 'Cash' or IM_RMClear = 'T') " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.Cleared == 'P')
                {
                    SQ += "  and  ((M.IM_NetAmt + M.IM_GrAmt) < IM_BillAmt and M.IM_CashCredit <> 'Cash'  and IM_RMClear != 'T') " + Environment.NewLine;
                }
                // One bill can have several transaction lines; grouping on IT_Id, which the join
                // sets equal to IM_Id, brings it back to one row per bill.
                if (ObjInvoiceFilter.ItemId > 0)
                    SQ += " group by IT.IT_Id " + Environment.NewLine;
                else if (ObjInvoiceFilter.DesignNo != null && ObjInvoiceFilter.DesignNo.Length > 0)
                    SQ += " group by IT.IT_Id " + Environment.NewLine;
                else if (ObjInvoiceFilter.Unit != null && ObjInvoiceFilter.Unit != "")
                    SQ += " group by IT.IT_Id " + Environment.NewLine;
                SQ += "   ) A  " + Environment.NewLine;
                // Stock rows of type JO with reference type P are summed per reference id to give
                // the received metres for each bill.
                SQ += " left join (select SR_RefId,sum(SR_Mtrs) TotalQty,SR_Year CYear from stock_reference where SR_Type = 'JO' and SR_RefType = 'P' group by SR_RefId )J on J.SR_REfId = A.IM_Id  ";
                // Rows come back sorted by bill date and then by IM_InvNo within the same date.
                SQ += " Order by A.IM_Date,A.IM_InvNo " + Environment.NewLine;
                cmd.CommandText = SQ;
                cmd.Connection = cn;
                // The adapter runs the assembled command on the open connection and adds every
                // result row to dt.
                MySqlDataAdapter da = new MySqlDataAdapter(cmd); da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                // The log text names the class and method so the message box and the log entry
                // show where the error arose.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
