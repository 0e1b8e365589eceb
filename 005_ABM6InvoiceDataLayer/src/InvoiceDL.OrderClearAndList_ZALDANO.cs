/*
 * Keeps order clearing flags in step with invoices and builds a filtered invoice list.
 * UpdateOrderClear_ZALDANO walks the invoice's item rows and counts matching challan and invoice
 * rows that have it_extra1 'T' to pick a manual-cleared flag. It writes the item flags onto
 * order_transaction, then sets order_master IM_Cleared from whether any order rows are still
 * uncleared. When DeleteFLag is "T" on an edited invoice, a second pass recomputes every row of
 * the order from delivered quantity. ReadAll_InvoiceList_ZALDANO builds one SELECT from the
 * filter, adds receipt and sales-return totals to get a pending amount, and fills the caller's
 * DataTable; both methods report errors instead of throwing.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Reflection;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
   public partial class InvoiceDL
    {
       #region UpdateOrderClear
       /// <summary>
       /// ObjInvoice must actually be a Defination.Invoice; a failed cast, like any other
       /// exception, goes to the catch block, and the method then returns without telling the
       /// caller.
       /// </summary>
       public void UpdateOrderClear_ZALDANO(BaseInvoice ObjInvoice, string DeleteFLag)
       {
           string strQuery;
           string e;
           MySqlCommand query, query1;
           Defination.Invoice Obj_Invoice;
           int a;
           //Invoice Details
           string strRid, strRefId, item_id, odr_id, Clear, ManualCleared, Extra2;
           //Order Details
           int challan_Count;
           int invoice_Count;
           int Count;
           
           try
           {
               strQuery = "";
               Obj_Invoice = (Defination.Invoice)ObjInvoice;
               cn = objCmp.ConnectForReader(0);
                   // Each invoice item row is handled on its own, and only rows whose Extra2 is
                   // "0" touch the order tables.
                   for (a = 0; a < Obj_Invoice.InvoiceItemDetail.Count; a++)
                   {
                       strRid =Obj_Invoice.InvoiceItemDetail[a].SrNo__IT_SrNo.ToString();
                       strRefId = Obj_Invoice.InvoiceItemDetail[a].Id__IT_Id.ToString();
                       item_id = Obj_Invoice.InvoiceItemDetail[a].ItemId__IT_ItemId.ToString();
                       odr_id = Obj_Invoice.InvoiceItemDetail[a].OrderId__IT_OrderId.ToString();
                       Clear = Obj_Invoice.InvoiceItemDetail[a].Cleard;
                       ManualCleared = Obj_Invoice.InvoiceItemDetail[a].ManualCleared;
                       Extra2 = Obj_Invoice.InvoiceItemDetail[a].Extra2__IT_Extra2;

                       // The counters are reset for each row so that a row whose count query
                       // returns nothing does not inherit the previous row's totals.
                       challan_Count = 0;
                       invoice_Count = 0;
                       Count = 0;
                       //Update Order Cleared NO
                       if (Extra2 == "0")
                       {
                           // Each count(*) subquery always returns exactly one row, so the cross
                           // join gives one row with both counts. Only rows with it_extra1 'T' and
                           // it_flag 0 for the same order, item and serial number are counted.
                           e = " SELECT * FROM (SELECT count(*) challan from challan_transaction where "
                            + " it_extra1= 'T' "
                            + "  and it_orderid = " + odr_id + " and it_flag = 0 and "
                            + "  IT_ItemId = " + item_id + " and IT_SRNo = " + strRid + ")CT cross join "
                            + "  (SELECT count(*) invoice from invoice_transaction where "
                            + " it_extra1= 'T' "
                            + "  and it_orderid = " + odr_id + " and it_flag = 0 and "
                            + "   IT_ItemId = " + item_id + " and IT_SRNo = " + strRid + ")IT  ";
                            
                           query = new MySqlCommand(e, cn);
                           MySqlDataReader dr = query.ExecuteReader();
                           if (dr.HasRows)
                           {
                               dr.Read();
                               challan_Count = int.Parse(dr["challan"].ToString());
                               invoice_Count = int.Parse(dr["invoice"].ToString());
                               Count = challan_Count + invoice_Count;
                           }
                           // The reader is closed before the next command runs on the same
                           // connection, because MySQL Connector allows only one open reader per
                           // connection.
                           dr.Close();

                           // For example, one matching challan row and no invoice rows gives Count
                           // 1, which forces ManualCleared to "T". With zero matches, the value
                           // carried by the invoice item is kept.
                           if (Count > 0)
                           {
                               ManualCleared = "T";

                           }
                           // The order row is located by the item's order id as IT_Id plus item id
                           // and serial number, and IT_ChallanId is set to the invoice's own id.
                           e = "Update  order_transaction set IT_Cleared = @Cleared"
                          + "," +"IT_ManualCleared = @ManualCleared,IT_ChallanId = @ChallanId where IT_Id = " + odr_id + " and IT_ItemId = " + item_id + " "
                          + "  and  IT_SRNo = " + strRid + " ";

                           
                           query = new MySqlCommand(e, cn);
                           query.Parameters.AddWithValue("@Cleared", Clear ?? "");
                           query.Parameters.AddWithValue("@ManualCleared", ManualCleared ?? "");
                           query.Parameters.AddWithValue("@ChallanId", Convert.ToString(ObjInvoice.Id__IM_Id) ?? "");
                           query.ExecuteNonQuery();
                           #region Order Clear Module
                           //Clearing
                           cn = objCmp.ConnectForReader(0);
                           // This count uses the invoice header's order id, not the row's odr_id,
                           // and includes only rows that are neither cleared nor manually cleared.
                           e = "select count(*) from order_transaction where IT_Id= " + Obj_Invoice.OrderId__IM_OrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";


                           query1 = new MySqlCommand(e, cn);
                           int a1 = int.Parse(query1.ExecuteScalar().ToString());
                           // Zero uncleared rows marks the whole order 'T', otherwise 'F'. Because
                           // this runs after each item row, the final flag reflects the state
                           // after the last processed row.
                           if (a1 == 0)
                           {
                               e = "Update  order_master set IM_Cleared ='T' where IM_Id = " + Obj_Invoice.OrderId__IM_OrderId + " ";

                               query = new MySqlCommand(e, cn);
                               query.ExecuteNonQuery();
                           }
                           else
                           {
                               e = "Update  order_master set IM_Cleared ='F' where IM_Id = " + Obj_Invoice.OrderId__IM_OrderId + " ";

                               query = new MySqlCommand(e, cn);
                               query.ExecuteNonQuery();
                           }
                       #endregion
                   }
               }

               // The recalculation pass runs only when the call is a delete on an invoice that is
               // being edited.
               if (DeleteFLag == "T" && ObjInvoice.SaveFlag == "Edit")
               {
                   // Restore Order Cleared No After Deletion
                   cn = objCmp.ConnectForReader(0);
                   e = "";
                   // Every row of the order is reread, not only the rows present on this invoice.
                   e = "Select * from  order_transaction where  IT_Id = " + Obj_Invoice.OrderId__IM_OrderId;
                   MySqlCommand Q1 = new MySqlCommand(e, cn);
                   MySqlDataReader dr1 = Q1.ExecuteReader();
                   double qty = 0;
                   int sr_no = 0;
                   long ItId = 0;
                   while (dr1.Read())
                   {
                       challan_Count = 0;
                       invoice_Count = 0;
                       Count =0;
                       ManualCleared = "";
                       ManualCleared = "F";
                       Clear = "";
                       ItId = Convert.ToInt64(dr1["IT_ItemId"].ToString());
                       qty = Convert.ToDouble(dr1["IT_Pcs"].ToString());
                       // Convert.ToInt16 throws for serial numbers outside the short range, and
                       // that stops the pass through the catch block.
                       sr_no = Convert.ToInt16(dr1["IT_SrNo"].ToString());
                       ManualCleared = dr1["IT_ManualCleared"].ToString();
                       // A different connection index is requested here while dr1 is still
                       // reading.
                       cn = objCmp.ConnectForReader(1);
                       
                               // Five single-row subqueries are cross-joined. They give ordered
                               // pieces, counts of challan and invoice rows flagged it_extra1 'T'
                               // (no it_flag filter), challan pieces with it_flag 0, and invoice
                               // pieces with it_flag 0, it_extra2 0 and it_challanid 0.
                               strQuery = " select * from   (select sum(it_pcs) OrderQty  from order_transaction where it_id = " + Obj_Invoice.OrderId__IM_OrderId + " and IT_ItemId = " + ItId + "  and IT_SrNo = " + sr_no + ")OT  "
                               + " CROSS  JOIN   (select count(*)  Challan from challan_transaction where     IT_OrderId =  " + Obj_Invoice.OrderId__IM_OrderId + " and IT_ItemId = " + ItId + "  and IT_SrNo = " + sr_no + " and it_extra1 = 'T')CT "
                               + " cross join    (select count(*) Invoice from invoice_transaction where      IT_OrderId =  " + Obj_Invoice.OrderId__IM_OrderId + " and IT_ItemId = " + ItId + "  and IT_SrNo = " + sr_no + " and it_extra1 = 'T')IT "
                               + " Cross Join   (select sum(it_pcs) ChallanQty from challan_transaction where     IT_OrderId =  " + Obj_Invoice.OrderId__IM_OrderId + " and IT_ItemId = " + ItId + "  and IT_SrNo = " + sr_no + " and  it_flag = 0 )CT1 "
                               + " cross join    (select  sum(it_pcs) InvoiceQty from invoice_transaction where      IT_OrderId =  " + Obj_Invoice.OrderId__IM_OrderId + " and IT_ItemId = " + ItId + "  and IT_SrNo = " + sr_no + " and it_flag = 0  and it_extra2 = 0 and it_challanid = 0 )IT1   "; 
                               

                           query = new MySqlCommand(strQuery, cn);
                           MySqlDataReader dr2 = query.ExecuteReader();
                               while(dr2.Read())
                               {
                                   double challanqty=0;
                                   double invoiceqty=0;
                                   double total=0;
                                   string manf = "F";
                                   string mancl = "F";
                                   challan_Count = int.Parse(dr2["Challan"].ToString());
                                   invoice_Count = int.Parse(dr2["Invoice"].ToString());
                                   Count = challan_Count + invoice_Count;
                                   // SUM returns NULL when no rows match, and a DBNull value
                                   // prints as an empty string, so that quantity stays 0.
                                   if (dr2["ChallanQty"].ToString() != "" && dr2["ChallanQty"] != null)
                                   {
                                       challanqty = Convert.ToDouble(dr2["ChallanQty"].ToString());
                                   }
                                   if (dr2["InvoiceQty"].ToString() != "" && dr2["InvoiceQty"] != null)
                                   {
                                       invoiceqty = Convert.ToDouble(dr2["InvoiceQty"].ToString());
                                   }
                                   // For example, an order row of 10 pieces with 6 on challans and
                                   // 4 on invoices totals 10, and 10 <= 10 sets cleared 'T'. With
                                   // 3 on invoices the total is 9, and the row becomes 'F'.
                                   total = challanqty + invoiceqty;
                                   if (qty <= total)
                                   {
                                       mancl = "T";
                                   }
                                   else
                                   {
                                       mancl = "F";
                                   }
                                 // Unlike the first pass, the manual flag is rewritten to 'F' when
                                 // no flagged challan or invoice row exists.
                                 if (Count > 0)
                                   {
                                       manf = "T";
                                   }
                                 
                                   
                               
                                   // The update is issued on index 2 while dr1 and dr2 are both
                                   // still open on other connections.
                                   cn = objCmp.ConnectForReader(2);
                                   // mancl and manf can only be 'T' or 'F' at this point, so the
                                   // concatenated values stay within those two letters.
                                   strQuery = "Update  order_transaction set It_Cleared ='" + mancl + "' , IT_manualCleared = '" + manf + "' where It_Id = " + Obj_Invoice.OrderId__IM_OrderId + " and it_srno = " + sr_no + " and IT_ItemId = " + ItId + " ";

                                   query = new MySqlCommand(strQuery, cn);
                                   query.ExecuteNonQuery();


                                   #region Order Clear Module
                                   //Clearing
                                   cn = objCmp.ConnectForReader(2);
                                   // The order_master flag is recomputed after every row, so its
                                   // final value is the one left after the last row of dr2.
                                   strQuery = "select count(*) from order_transaction where IT_Id= " + Obj_Invoice.OrderId__IM_OrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                                   query1 = new MySqlCommand(strQuery, cn);
                                   int a1 = int.Parse(query1.ExecuteScalar().ToString());
                                   if (a1 == 0)
                                   {
                                       strQuery = "Update  order_master set IM_Cleared ='T' where IM_Id = " + Obj_Invoice.OrderId__IM_OrderId + " ";

                                       query = new MySqlCommand(strQuery, cn);
                                       query.ExecuteNonQuery();
                                   }
                                   else
                                   {
                                       strQuery = "Update  order_master set IM_Cleared ='F' where IM_Id = " + Obj_Invoice.OrderId__IM_OrderId + " ";

                                       query = new MySqlCommand(strQuery, cn);
                                       query.ExecuteNonQuery();
                                   }
                                   #endregion
                               }
 
                   }
               }

               
           }

           catch (Exception exc)
           {
               // The log text combines class name, method name, message and source. It is shown in
               // a message box and written to the exception log, and the exception is not
               // rethrown.
               LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source + "";
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }
       #endregion UpadteOrderClear

    /// <summary>
    /// Rows are added to whatever dt already holds; the filter object may be changed, because
    /// "null" text fields are reset to empty strings.
    /// </summary>
    public void ReadAll_InvoiceList_ZALDANO(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
       {
           try
           {
               cn = objCmp.ConnectForReader(0);
               string e = "";
               int lngRid = 0;
               lngRid = e.Length;
               lngRid--;
               DateTime TodayDate = System.DateTime.Today;
               // The range bounds use the yyyy-MM-dd form, which MySQL compares correctly as
               // dates.
               string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
               string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
               // The command is created first so that parameters can be attached while conditions
               // are appended.
               MySqlCommand cmd = new MySqlCommand();

               // PendingAmt is the bill amount minus receipts minus sales returns, with missing
               // totals treated as 0. For example, a bill of 1000 with 600 received and 100
               // returned leaves 300.
               e= " select M.*,InvoiceNo,IT.IT_RefId CommId,B.VchNo,B.R_Clear,ifnull(B.RcvdAmount,0) RcvdAmount,ifnull(C.SRAmt,0) SRAmt ,(M.IM_BillAmt- ifnull(B.RcvdAmount,0) - ifnull(C.SRAmt,0)) PendingAmt from ";
               e += " (select  IM.*,concat(IM.IM_Prefix,'-',IM.IM_InvoiceNo)InvoiceNo ,IT.* , A.Am_AccName CustName ,AG.Am_AccName AgentName,H.Am_AccName HasteName,B.AM_AccName SalesAccName, C.AD_City City  ";
               // The comma joins are inner joins, so an invoice lacking any transaction rows, any
               // of its four account links or an account_detail row is left out.
               e += " from invoice_master IM  ,(select sum(It_Pcs)OrderQty ,IT_ID  from invoice_transaction group by it_id)IT, ";
               e += " account_master A, account_master B,account_detail C ,account_master AG,account_master H ";
               e += " WHERE  IM_CustId=A.AM_AccId AND IM_AgentId=AG.AM_AccId AND IM_HasteId=H.AM_AccId and  ";
               e += " IM.IM_ID = IT.IT_ID  and  IM.IM_SalesAccId= B.Am_AccId and  IM.IM_CustId = C.AD_AccId ";
               // Invoices with suffix SR or prefix AC are excluded from the list.
               e += " and IM.IM_Suffix != 'SR' and IM.IM_Prefix != 'AC' ";
                        
               // A null CashCredit also passes this test, and then it is bound as an empty string.
               if (ObjInvoiceFilter.CashCredit != "")
               {
                   e = e + " AND  IM.IM_CashCredit = @CashCredit";
                   cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit ?? "");
               }
               // With Flag "D", the due date is the invoice date plus its payment days and must
               // fall on or before DueDate. The later pending filter also applies to "D".
               if (ObjInvoiceFilter.Flag == "D")
               {
                   e = e + " AND date_add(IM.im_date,interval  IM.im_Pymtdays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "'  ";
               }
               if (ObjInvoiceFilter.LastYearFlag != null)
               {
                   if (ObjInvoiceFilter.LastYearFlag == "T")
                   {
                       // With LastYearFlag "T", the date range is OR-ed with a month test.
                       // AmiMonthId 0 gives months 1 to 12, which matches any dated row.
                       // Otherwise, April to June gives months 4 to 6 of any year.
                       e = e + " And (IM.IM_Date BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";

                       if (ObjInvoiceFilter.AmiMonthId == 0)
                       {
                           e = e + "  or month(IM.IM_Date)  between ('1') and ('12')  ) ";
                       }
                       else
                       {
                           e = e + "  or month(IM.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                       }
                   }
                   else
                   {
                       // The current-year filter is added only when the requested range lies
                       // inside the company period, so ranges reaching outside it rely on the date
                       // test alone.
                       if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                       {
                           e = e + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                       }
                       // date() drops any time part, so invoices on ToDate itself are included.
                       e = e + " and date(IM.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                   }
               }
               else
               {
                   if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                   {
                       e = e + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                   }
                   e = e + " and date(IM.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
               }

               // For the id filters, 0 means no restriction.
               if (ObjInvoiceFilter.CustId != 0)
               {
                   e = e + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId + "";
               }

               if (ObjInvoiceFilter.AgentId != 0)
               {
                   e = e + " and IM.IM_AgentId=" + ObjInvoiceFilter.AgentId + "";
               }

               if (ObjInvoiceFilter.HasteId != 0)
               {
                   e = e + " and IM.IM_HasteId=" + ObjInvoiceFilter.HasteId + "";
               }

               if (ObjInvoiceFilter.SalesId != 0)
               {
                   e = e + " and IM_SalesAccId=" + ObjInvoiceFilter.SalesId + "";
               }
               // The test reads InvoiceNo, but the bounds bound to the query come from strStartNum
               // and strEndNum.
               if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
               {
                   e = e + " and IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                   cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                   cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
               }
               // The text "null", in any letter case, selects invoices with an empty LR number.
               // Any other non-empty value is a prefix match through LIKE with a trailing %.
               if (ObjInvoiceFilter.LRNo.ToLower() == "null")
               {
                   ObjInvoiceFilter.LRNo = "";
                   e = e + " and IM.IM_LRNo = '" + ObjInvoiceFilter.LRNo + "'";
               }
               else if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
               {
                   e = e + " and IM.IM_LRNo like @LRNo";
                   cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
               }
               // For city the same "null" rule applies, but a real value must match exactly rather
               // than by prefix.
               if (ObjInvoiceFilter.City.ToLower() == "null")
               {
                   e += " and C.AD_City = '' ";
               }
               else if (ObjInvoiceFilter.City.ToString() != "")
               {
                   e = e + " and C.AD_City = @City";
                   cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
               }

               if (ObjInvoiceFilter.OrderNo.ToLower() == "null")
               {
                   ObjInvoiceFilter.OrderNo = "";
                   e = e + " and IM.IM_OrderNo = '" + ObjInvoiceFilter.OrderNo + "'";
               }
               else if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo != "")
               {
                   e = e + " and IM.IM_OrderNo like @OrderNo";
                   cmd.Parameters.AddWithValue("@OrderNo", ObjInvoiceFilter.OrderNo + "%");
               }
               // TransportName alone is checked for null before ToLower, so a null transport name
               // simply adds no condition.
               if (ObjInvoiceFilter.TransportName != null)
               {
                   if (ObjInvoiceFilter.TransportName.ToLower() == "null")
                   {
                       e += " and IM.im_transport = '' ";
                   }
                   else if (ObjInvoiceFilter.TransportName.ToString() != "")
                   {
                       e = e + " and IM.im_transport = @TransportName";
                       cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName);
                   }
               }
               // -1 is the marker for an open bound on either side of the bill amount range.
               if (ObjInvoiceFilter.AmountFrom != -1)
               {
                   e = e + " and IM.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
               }
               if (ObjInvoiceFilter.AmountTo != -1)
               {
                   e = e + " and IM.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
               }

               // The customer reference number is matched against IM_ChallanNo, with the same
               // "null" and prefix rules as the LR number.
               if (ObjInvoiceFilter.CustRefNo.ToLower() == "null")
               {
                   ObjInvoiceFilter.CustRefNo = "";
                   e = e + " AND IM.IM_ChallanNo = '" + ObjInvoiceFilter.CustRefNo + "'";
               }
               else if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo != "")
               {
                   e = e + " AND IM.IM_ChallanNo like @CustRefNo";
                   cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo + "%");
               }
               if (ObjInvoiceFilter.UserId > 0)
               {
                   e = e + " and IM.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
               }

               // "Y" requires a received challan; any other non-empty value requires
               // IM_RcvdChallan to be something other than 'Y'.
               if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
               {
                   if (ObjInvoiceFilter.ChallanRcvd == "Y")
                   {
                       e = e + " and IM.IM_RcvdChallan = 'Y'";
                   }
                   else
                   {
                       e = e + " and IM.IM_RcvdChallan != 'Y'";
                   }
               }

               // This closes the derived table M. The grouped left join gives CommId, at most one
               // row per invoice, for invoices referenced by transaction rows of type AC.
               e += "   ) M  left join (select IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT on  M.IM_Id = IT.IT_RefId ";
               // Receipts are summed per invoice, leaving out SR rows. The explicit "is null"
               // keeps rows with no flag, because NOT IN is not true for a NULL value.
               e += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'I' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B on M.IM_Id = B.R_REfId";
               e += " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where  R_RefType = 'I' and R_Flag= 'SR' group by R_RefId) C on M.IM_Id = C.R_REfId";

               // "T" lists fully settled or cash invoices, "F" and "D" list credit invoices still
               // owing, and any other flag applies no pending filter.
               if (ObjInvoiceFilter.Flag == "T")
               {
                  e += " where  (M.IM_BillAmt- ifnull(B.RcvdAmount,0) - ifnull(C.SRAmt,0))  = 0 ";
                  e += " or M.IM_CashCredit = 'Cash'";
               }
               if (ObjInvoiceFilter.Flag == "F" || ObjInvoiceFilter.Flag == "D")
               {
                   e += " where (M.IM_BillAmt- ifnull(B.RcvdAmount,0) - ifnull(C.SRAmt,0))   > 0     ";
                   e += " and  M.IM_CashCredit != 'Cash'";
               }
              
               
               // Results are sorted by invoice date, then by invoice number within a date.
               e += " Order by  M.IM_Date ,M.IM_InvoiceNo ";
              
               MySqlDataAdapter dtap;
               cmd.CommandText = e;
               cmd.Connection = cn;
               dtap = new MySqlDataAdapter(cmd);
               
                 // Fill opens and closes the connection itself if it is closed, and appends the
                 // result rows to dt.
                 dtap.Fill(dt);
              
           }

           catch (Exception exc)
           {
               // On failure, dt keeps whatever it held before plus any rows already filled, and
               // the error is only shown and logged.
               LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source + "";
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
           }

       }

    }

}
