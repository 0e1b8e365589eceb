/*
 * Builds and runs MySQL queries that list purchase challan records matching an InvoiceFilter,
 * filling the caller's DataTable through a MySqlDataAdapter. Each query wraps a filtered inner
 * select as derived table A and left-joins it to per-record hamali totals summed from
 * purchasechallan_transaction1, adding LRHamali and an Amount column. The first method returns one
 * row per master record with customer, city, GST number and sales account details. The second
 * returns one row per transaction line, with the linked challan_master row's LR number, date,
 * vehicle and capacity. Filter values are appended as SQL text or bound as named parameters on the
 * same command.
 */
using System;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Lists master-level purchase challans. A nonzero EditId selects that one record by IM_Id
        /// and skips the date and year filters, but every other filter below is still applied.
        /// </summary>
        public void ReadAll_ChallanList_Costing_LR(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter, long EditId)
        {
            string selectCommand;
            MySqlDataAdapter da;
            MySqlCommand cmd = new MySqlCommand();
            try
            {
                // The caller's table is replaced before anything else, so on any later failure the
                // caller gets this new table and not the one it passed in.
                dt = new DataTable();
                cn = objCmp.ConnectForReader();
                selectCommand = Environment.NewLine ?? "";
                // Dates are formatted as yyyy-MM-dd so the text compares correctly against
                // date(M.IM_Date). BETWEEN includes both ends, so a record dated on ToDate is
                // included.
                var FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                var ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                var RFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                var RToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");
                // Amount adds the hamali to the bill only when HamaliPaidBy is 'Owner'. For
                // example, IM_BillAmt 5000 and Hamali 200 give 5200 for 'Owner' and 5000
                // otherwise. A record with no transaction1 rows gets LRHamali 0, and the NULL
                // comparison is not true, so Amount stays 5000.
                selectCommand += " select A.*,ifnull(B.Hamali,0) LRHamali,if(B.HamaliPaidBy='Owner',(A.IM_BillAmt + ifnull(B.Hamali,0)),A.IM_BillAmt ) Amount from ( " + Environment.NewLine;
                selectCommand += " select M.*, A.Am_AccName CustName , C.AD_City City,C.AD_CGSTNo CustGSTNo, D.BM_AccName SalesAcc " + Environment.NewLine;
                // These are inner joins written in the where clause. A master row with no matching
                // account_master, account_detail or branch_master row is left out of the result.
                selectCommand += " from purchasechallan_master M, account_master A,  " + Environment.NewLine;
                selectCommand += " account_detail C,branch_master D" + Environment.NewLine;
                selectCommand += " where    M.IM_CustId=A.AM_AccId  " + Environment.NewLine;
                selectCommand += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.BM_AccID " + Environment.NewLine;
                // Lets an edit screen reload a single record without the date range hiding it.
                if (EditId!=0)
                {
                    selectCommand +=" and M.IM_Id = "+ EditId +" "+ Environment.NewLine;
                }
                else
                {
                // The year condition is added only when the whole filter range lies inside
                // LorraTor.Company's FromDate..ToDate. A range that crosses either boundary is
                // matched by date alone, across all IM_Year values.
                if(LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    selectCommand +=" And M.IM_Year = @CurrentYear ";
                    // Bound as a string because Convert.ToString is applied to objCmp.CurrentYear
                    // before it is added.
                    cmd.Parameters.AddWithValue("@CurrentYear", Convert.ToString(objCmp.CurrentYear));
                }
                selectCommand +=" And  date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + Environment.NewLine;
                }
                // For the id filters, zero means no filter. CustId, HasteId and Cust2Id test for
                // nonzero, while AgentId, SalesId and UserId below need a positive value.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    selectCommand += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.HasteId != 0)
                {
                    selectCommand += " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    selectCommand += " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + Environment.NewLine;
                }
                // The discount filter needs a non-negative Discper and a DiscSign that, once
                // trimmed, is one of the seven listed comparison operators. Any other sign or a
                // negative Discper drops the condition entirely.
                if (ObjInvoiceFilter.Discper >= 0 && !((ObjInvoiceFilter.DiscSign) == null)
                    && Array.IndexOf(new[] { "=", "<", ">", "<=", ">=", "<>", "!=" }, Convert.ToString(ObjInvoiceFilter.DiscSign).Trim()) >= 0)
                {
                    // DiscSign "<=" with Discper 10 appends "and C.AD_Discount <= 10", comparing
                    // against the customer's account_detail row.
                    selectCommand += " and C.AD_Discount  " + ObjInvoiceFilter.DiscSign + " " + ObjInvoiceFilter.Discper + "" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    selectCommand += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                }
                // For text filters, null or empty means no filter. Otherwise the value is bound as
                // a parameter and the column must match it exactly.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    selectCommand += " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }
                if (ObjInvoiceFilter.From != null && ObjInvoiceFilter.From != "")
                {
                    selectCommand += " and M.IM_From = @From" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@From", ObjInvoiceFilter.From);
                }
                if (ObjInvoiceFilter.To != null && ObjInvoiceFilter.To != "")
                {
                    selectCommand += " and M.IM_To = @To" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@To", ObjInvoiceFilter.To);
                }
                if (ObjInvoiceFilter.TruckType != null && ObjInvoiceFilter.TruckType != "")
                {
                    selectCommand += " and M.IM_vehicleType = @TruckType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@TruckType", ObjInvoiceFilter.TruckType);
                }
                if (ObjInvoiceFilter.Note1 != null && ObjInvoiceFilter.Note1 != "")
                {
                    selectCommand += " and M.IM_Note1 = @Note1" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Note1", ObjInvoiceFilter.Note1);
                }
                // Always added, whatever the filter holds. Records whose IM_Suffix or IM_Prefix is
                // 'SR' never appear in this list.
                selectCommand += " and M.IM_Suffix != 'SR'  and M.IM_Prefix != 'SR'" + Environment.NewLine;
                // The range filter is triggered by InvoiceNo's string form being non-empty, but
                // the bounds come from strStartNum and strEndNum. Those must be set whenever
                // InvoiceNo is.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    selectCommand += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    // The literal text "null" selects records whose transport is a single space,
                    // not SQL NULL. Any other non-empty value is matched exactly. DeliveryAt,
                    // DeliveryBy and City below use the same convention.
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        selectCommand += " and M.IM_Transport  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        selectCommand += " and M.IM_Transport = @TransportName" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                    }
                }
                // "Yes" keeps records with a positive IM_Charges11Amt and "No" keeps those where
                // it is zero. Null or any other text adds no condition.
                if (ObjInvoiceFilter.TCSFlag != null)
                {
                    if (ObjInvoiceFilter.TCSFlag=="Yes")
                    {
                        selectCommand += " and M.IM_Charges11Amt > 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.TCSFlag=="No")
                    {
                        selectCommand += " and M.IM_Charges11Amt = 0" + Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    selectCommand += " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }
                // "L" keeps records with IM_GIGST of zero and "O" keeps records with a positive
                // IM_GIGST. Other values add nothing.
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        selectCommand += " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        selectCommand += " and M.IM_GIGST > 0" + Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if(ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if(ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            selectCommand += " and M.IM_DeliveryAt  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            selectCommand += " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString());
                        }
                    }
                }
                if (ObjInvoiceFilter.DeliveryBy != null)
                {
                    if (ObjInvoiceFilter.DeliveryBy.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryBy == "null")
                        {
                            selectCommand += " and M.IM_DeliverdBy  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            selectCommand += " and M.IM_DeliverdBy = @DeliveryBy" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@DeliveryBy", ObjInvoiceFilter.DeliveryBy.ToString());
                        }
                    }
                }
                // The value -1 means no bound. Both bounds are inclusive, so AmountFrom 1000 and
                // AmountTo 2000 keep bills from 1000 to 2000, including the endpoints.
                if(ObjInvoiceFilter.AmountFrom != -1)
                {
                    selectCommand += " and M.IM_BillAmt >= "+ ObjInvoiceFilter.AmountFrom +""+ Environment.NewLine;
                }
                if(ObjInvoiceFilter.AmountTo != -1)
                {
                    selectCommand += " and M.IM_BillAmt <= "+ ObjInvoiceFilter.AmountTo +""+ Environment.NewLine;
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    selectCommand += " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        selectCommand += " and C.AD_City  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        selectCommand += " and C.AD_City = @City" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }
                // The id is written as quoted text. MySQL converts it when comparing with the
                // column.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    selectCommand += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    selectCommand += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine;
                }
                // The sort is written inside derived table A, before the hamali join is applied.
                selectCommand += " Order by date(M.IM_date), M.IM_InvNo " + Environment.NewLine;
                selectCommand += "  )  A " + Environment.NewLine;
                selectCommand += "   left join " + Environment.NewLine;
                // Hamali totals are grouped per IT_Id, giving one B row per master record. This
                // prevents the left join from multiplying A's rows.
                selectCommand += "  ( SELECT sum(IT_Amount) Hamali,IT_Id ITId,IT_Remarks1 HamaliPaidBy FROM  purchasechallan_transaction1 group by IT_Id ) " + Environment.NewLine;
                selectCommand += "  B on A.IM_Id = B.ITId " + Environment.NewLine;
                // The command gets its text and connection only after every parameter has been
                // added to it, so each placeholder in the text has its parameter bound.
                cmd.CommandText = selectCommand;
                cmd.Connection = cn;
                da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                // The message records the class and method names with the exception text. It is
                // shown in a dialog and written to the exception log, and the exception is not
                // rethrown. The caller returns normally with whatever dt holds.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists purchase challans line by line, one row per purchasechallan_transaction line, each
        /// joined to the challan_master record it refers to. Filtering is always by the date range,
        /// with no year, discount, city or SR conditions. Some filters use partial matching here.
        /// </summary>
        public void ReadAll_ChallanList_Costing1_LR(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter, long EditId)
        {
            string selectCommand;
            MySqlDataAdapter da;
            MySqlCommand cmd = new MySqlCommand();
            try
            {
                // The caller's table is replaced first, as in the list method above.
                dt = new DataTable();
                cn = objCmp.ConnectForReader();
                selectCommand = Environment.NewLine ?? "";
                var FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                var ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // This outer select is the same as in the list method above. Because A has one row
                // per line, every line of a master record carries that record's full LRHamali and
                // Amount. Summing those columns over rows counts a record's hamali once for each
                // of its lines.
                selectCommand += " select A.*,ifnull(B.Hamali,0) LRHamali,if(B.HamaliPaidBy='Owner',(A.IM_BillAmt + ifnull(B.Hamali,0)),A.IM_BillAmt ) Amount from ( " + Environment.NewLine;
                selectCommand += " select M.*,IT.*,  A.Am_AccName CustName, D.BM_AccName SalesAcc, " + Environment.NewLine; 
                // The challan columns are aliased (LRNo, LRdate, VehicleType, Capacity,
                // DeliverDate, AODate). Otherwise they would share IM_ names with M's columns in
                // A.*.
                selectCommand += "  C.IM_InvNo LRNo,C.IM_Date LRdate,C.IM_vehicleType VehicleType,C.IM_PackingCharges Capacity,C.IM_DeliverDate DeliverDate,C.IM_AODate AODate " + Environment.NewLine;
                selectCommand += "  from purchasechallan_master M,purchasechallan_transaction IT,challan_master C, account_master A,  branch_master D " + Environment.NewLine;
                // All joins are inner. A master record without transaction lines, or a line whose
                // IT_ChallanId has no challan_master row, produces no output row.
                selectCommand += "  where M.IM_Id=  IT.IT_Id and   M.IM_CustId=A.AM_AccId  and IT.IT_ChallanId = C.IM_Id  and M.IM_SalesAccId = D.BM_AccID  " + Environment.NewLine;
                // The date range is applied unconditionally here. The EditId argument does not
                // change the query.
                selectCommand += " And  date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + Environment.NewLine;

                if (ObjInvoiceFilter.CustId != 0)
                {
                    selectCommand += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.HasteId != 0)
                {
                    selectCommand += " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    selectCommand += " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    selectCommand += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    selectCommand += " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }
                if (ObjInvoiceFilter.From != null && ObjInvoiceFilter.From != "")
                {
                    selectCommand += " and M.IM_From = @From" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@From", ObjInvoiceFilter.From);
                }
                if (ObjInvoiceFilter.To != null && ObjInvoiceFilter.To != "")
                {
                    selectCommand += " and M.IM_To = @To" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@To", ObjInvoiceFilter.To);
                }
                if (ObjInvoiceFilter.TruckType != null && ObjInvoiceFilter.TruckType != "")
                {
                    // Vehicle type is matched on the linked challan_master row, not on the
                    // purchase challan master as in the list method.
                    selectCommand += " and C.IM_vehicleType = @TruckType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@TruckType", ObjInvoiceFilter.TruckType);
                }
                // A positive TruckCapacity must equal the challan's IM_PackingCharges, the column
                // returned as Capacity. Zero or less means no capacity filter.
                if (ObjInvoiceFilter.TruckCapacity > 0)
                {
                    selectCommand += " and C.IM_PackingCharges = '" + ObjInvoiceFilter.TruckCapacity + "'" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.Note1 != null && ObjInvoiceFilter.Note1 != "")
                {
                    selectCommand += " and M.IM_Note1 = @Note1" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Note1", ObjInvoiceFilter.Note1);
                }
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    selectCommand += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    // This is a suffix match on the line's IT_Godown. LRNo "45" keeps lines whose
                    // value ends in 45, such as "A1045", but not "4510".
                    selectCommand += " and IT.IT_Godown like concat('%', @LRNo)" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        selectCommand += " and M.IM_Transport  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        selectCommand += " and M.IM_Transport = @TransportName" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                    }
                }
                if (ObjInvoiceFilter.TCSFlag != null)
                {
                    if (ObjInvoiceFilter.TCSFlag == "Yes")
                    {
                        selectCommand += " and M.IM_Charges11Amt > 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.TCSFlag == "No")
                    {
                        selectCommand += " and M.IM_Charges11Amt = 0" + Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    selectCommand += " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        selectCommand += " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        selectCommand += " and M.IM_GIGST > 0" + Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            selectCommand += " and M.IM_DeliveryAt  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            selectCommand += " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString());
                        }
                    }
                }
                if (ObjInvoiceFilter.DeliveryBy != null)
                {
                    if (ObjInvoiceFilter.DeliveryBy.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryBy == "null")
                        {
                            selectCommand += " and M.IM_DeliverdBy  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            // Unlike the list method, DeliveryBy is a prefix match. "Ram" also
                            // keeps "Ramesh". The "null" text still means a single space.
                            selectCommand += " and M.IM_DeliverdBy like concat(@DeliveryBy, '%')" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@DeliveryBy", ObjInvoiceFilter.DeliveryBy.ToString());
                        }
                    }
                }
                if (ObjInvoiceFilter.TruckNo != null && ObjInvoiceFilter.TruckNo != "")
                {
                    // Truck number is a prefix match on the master's IM_vehicleNo. "MH12" keeps
                    // every vehicle number starting with those characters.
                    selectCommand += " and M.IM_vehicleNo like concat(@TruckNo, '%')" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@TruckNo", ObjInvoiceFilter.TruckNo);
                }
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    selectCommand += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    selectCommand += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    selectCommand += " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    selectCommand += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    selectCommand += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine;
                }
                // IT_ChallanId is added to the sort so lines of the same master record appear in
                // challan order.
                selectCommand += " Order by date(M.IM_date), M.IM_InvNo,IT.IT_ChallanId " + Environment.NewLine;
                selectCommand += "  )  A " + Environment.NewLine;
                selectCommand += " left join  " + Environment.NewLine;
                // Hamali totals are grouped per master IT_Id, as in the list method. They join on
                // the master id carried in A, not on the individual line.
                selectCommand += "   ( SELECT sum(IT_Amount) Hamali,IT_Id ITId ,IT_Remarks1 HamaliPaidBy FROM  purchasechallan_transaction1 group by IT_Id )  " + Environment.NewLine;
                selectCommand += "   B on A.IM_Id = B.ITId  " + Environment.NewLine;
                cmd.CommandText = selectCommand;
                cmd.Connection = cn;
                da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                // Errors are reported and logged the same way as in the list method, and are not
                // passed to the caller.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
