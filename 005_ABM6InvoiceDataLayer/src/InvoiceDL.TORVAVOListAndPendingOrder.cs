/*
 * Builds and runs MySQL statements for invoices and the orders they draw on.
 * ReadAll_InvoiceList_TORVAVO assembles a filtered invoice list in which each row carries its
 * received amount, sales-return amount and pending balance. Clear_PendingOrder_ZENVATEC compares
 * ordered pieces with invoiced pieces and then rewrites the cleared flags on order lines and order
 * headers. Validate_AgentCommGenerateAgainstInvoice counts the commission rows that point at one
 * invoice. Each method catches its own exceptions, shows the message in a box and writes it to the
 * exception log instead of rethrowing, so the caller goes on with whatever state was reached
 * before the error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using MySql.Data.MySqlClient;

//-----------------------------------------------------------
 namespace ABM6_Invoice.DataLayer
//-----------------------------------------------------------
{
    //-----------------------------------------------------------
    public partial class InvoiceDL 
    //-----------------------------------------------------------
    {
        #region ---------------- INVOICE Details ------------------

        #region Variables...
        #endregion

        #region Invoice List----------------------------------------------

        /// <summary>
        /// To Get the List of Invoice
        /// </summary>
        /// <param name="dt">Datatable to Fill the Output</param>
        /// <param name="ObjInvoiceFilter">class to Hold the Filter Values</param>
        public void ReadAll_InvoiceList_TORVAVO(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = Environment.NewLine;
                int NewLinelength = 0;
                NewLinelength = strSql.Length;
                NewLinelength = NewLinelength - 1;
                // Text filters go through MySqlParameter objects collected here, while numeric ids
                // and amounts are written straight into the SQL text.
                List<MySqlParameter> lstParams = new List<MySqlParameter>();

                string strFromDate, strToDate;
                // Both bounds are formatted as yyyy-MM-dd so MySQL reads them as date literals.
                // Any time of day in the filter values is dropped.
                strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // PendingAmt is the bill amount minus received minus sales returns, with a missing
                // join row counted as 0. For example, a bill of 1000 with 600 received and 100
                // returned gives 300. AgentCommId is 0 when no commission row matches.
                strSql = " SELECT A.*,IFNULL(IT_Id,0) AgentCommId ,IFNULL(B.Rcvd1,0) RcvdAmount,B.R_Date,B.VchNo,IFNULL(C.SRAmt,0)SRAmt, " + Environment.NewLine;
                strSql = strSql + " (A.IM_BillAmt-(IFNULL(B.Rcvd1,0)+IFNULL(C.SRAmt,0)))PendingAmt " + Environment.NewLine;
                // Derived table A joins invoice_master to account_master four times (customer,
                // agent, haste and sales account) and to account_detail for the city. These are
                // inner joins, so an invoice lacking any one of those rows does not appear.
                // InvoiceNo is shown as prefix, dash, number.
                strSql = strSql + " FROM (select IM_Id,IM_SalesAccId,IM_CustId,IM_AgentId,IM_HasteId,concat(IM_Prefix,'-',IM_InvoiceNo) InvoiceNo,IM_InvoiceNO,IM_Date,IM_LRNo,IM_LRDate, " + Environment.NewLine;
                strSql = strSql + " IM_ChallanNo,IM_ChallanDate,IM_BillAmt,IM_PymtDays,IM_BaleNo,IM_NoofBale,IM_Transport,IM_DeliveryAt,IM_CashCredit,IM_Remarks1,IM_OtherRef, " + Environment.NewLine;
                strSql = strSql + " IM_CustRefNo,IM_OrderNo,IM_OrderDate,C.AM_ACCName CustName,A.AM_ACCName AgentName,IM_AgentCommPer,H.AM_ACCName HasteName,S.AM_AccName SalesAcc,CD.AD_City City, " + Environment.NewLine;
                // An empty IM_RcvdChallan is reported as 'N', so the grid never shows a blank
                // value.
                strSql = strSql + " if(IM_RcvdChallan ='','N',IM_RcvdChallan) IM_RcvdChallan,IM_Year " + Environment.NewLine;
                strSql = strSql + " from invoice_master IM,account_master C, account_master A, account_master H,account_master S,account_detail CD " + Environment.NewLine;
                strSql = strSql + " WHERE IM.IM_SalesAccId = S.AM_ACCId and IM.IM_CustId =C.AM_ACCId  and IM.IM_AgentId =A.AM_ACCId AND  IM.IM_HasteId =H.AM_ACCId " + Environment.NewLine;
                strSql = strSql + " and IM.IM_CustId =CD.AD_AccId  and IM.IM_Prefix not in ('AC','SR') " + Environment.NewLine;

                // LastYearFlag "T" opens a parenthesised OR group that one of the two branches
                // below must close. Null or any other value gives a plain range on the date part
                // of IM_Date.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        strSql = strSql + " And (IM.IM_Date BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')" + Environment.NewLine;
                        // AmiMonthId 0 adds months 1 to 12, which matches every dated row, so the
                        // date range stops limiting the result. Any other AmiMonthId also admits
                        // rows of any year whose month lies between the FromDate and ToDate
                        // months.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            strSql = strSql + "  or month(IM.IM_Date)  between ('1') and ('12')  ) " + Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + "  or month(IM.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) " + Environment.NewLine;
                        }
                    }
                    else
                    {
                        strSql = strSql + " and date(IM.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')" + Environment.NewLine;
                    }
                }
                else
                {
                    strSql = strSql + " and date(IM.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')" + Environment.NewLine;
                }

                // A CustId of 0 means no customer filter, and HasteId and AgentId must be greater
                // than 0 to filter at all.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSql = strSql + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId + "" + Environment.NewLine;
                }

                // The bale number matches as a substring. A null BaleNo still passes the check and
                // binds "", so like '%%' keeps every row whose bale number is not null.
                if (ObjInvoiceFilter.BaleNo != "")
                {
                    strSql = strSql + " and IM.IM_BaleNo like concat('%',@BaleNo,'%')" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@BaleNo", ObjInvoiceFilter.BaleNo ?? ""));
                }

                if (ObjInvoiceFilter.HasteId > 0)
                {
                    strSql = strSql + " and IM.IM_HasteId=" + ObjInvoiceFilter.HasteId + "" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strSql = strSql + " and IM.IM_AgentId=" + ObjInvoiceFilter.AgentId + "" + Environment.NewLine;
                }

                // InvoiceNo only decides whether the range filter is added. The bounds themselves
                // come from strStartNum and strEndNum.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql = strSql + " and IM.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                // The literal text "null" selects rows whose column holds a single space, not SQL
                // NULL. Otherwise LRNo is a prefix match, challan and order numbers are substring
                // matches, and transport and city are exact matches.
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        strSql = strSql + " and IM.IM_LRNo  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and IM.IM_LRNo like concat(@LRNo,'%')" + Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo ?? ""));
                    }
                }

                if (ObjInvoiceFilter.ChallanNo != "" && ObjInvoiceFilter.ChallanNo != null)
                {
                    if (ObjInvoiceFilter.ChallanNo == "null")
                    {
                        strSql = strSql + " and IM.IM_ChallanNo  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and IM.IM_ChallanNo like concat('%',@ChallanNo,'%')" + Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@ChallanNo", ObjInvoiceFilter.ChallanNo));
                    }
                }

                if (ObjInvoiceFilter.OrderNo != "" && ObjInvoiceFilter.OrderNo != null)
                {
                    if (ObjInvoiceFilter.OrderNo == "null")
                    {
                        strSql = strSql + " and IM.IM_OrderNo  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and IM.IM_OrderNo like concat('%',@OrderNo,'%')" + Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.OrderNo));
                    }
                }

                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        strSql = strSql + " and IM.IM_Transport  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and IM.IM_Transport = @Transport" + Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }

                // -1 means no bound. Both bounds are inclusive, so AmountFrom 500 with AmountTo
                // 500 keeps only bills of exactly 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql = strSql + " and IM.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql = strSql + " and IM.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "" + Environment.NewLine;
                }

                // CashCredit filters only when it is neither null nor empty, and then it is
                // compared for equality through a parameter.
                if (ObjInvoiceFilter.CashCredit != null)
                {
                    if (ObjInvoiceFilter.CashCredit != "")
                    {                        
                        strSql = strSql + " and IM.IM_CashCredit = @CashCredit" + Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                    }
                }

                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSql = strSql + " and CD.AD_City  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and CD.AD_City = @City" + Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City ?? ""));
                    }
                }

                // SalesId and UserId are quoted as strings in the SQL but only added when greater
                // than 0.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSql = strSql + " and IM.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql = strSql + " and IM.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine;
                }

                // "Y" keeps invoices whose challan is marked received. Any other non-empty value
                // keeps every invoice not marked 'Y'.
                if (ObjInvoiceFilter.ChallanRcvd != null)
                {
                    if (ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                    {
                        if (ObjInvoiceFilter.ChallanRcvd == "Y")
                        {
                            strSql = strSql + " and IM.IM_RcvdChallan = 'Y'" + Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + " and IM.IM_RcvdChallan != 'Y'" + Environment.NewLine;
                        }
                    }
                }

                // For "Due Bills" the due date is IM_Date plus IM_PymtDays days. With 30 payment
                // days, an invoice is kept once its date plus 30 days is on or before DueDate. The
                // pending-balance half of this filter is added after the joins.
                if (ObjInvoiceFilter.BillType != null)
                {
                    if (ObjInvoiceFilter.BillType != "")
                    {
                        if (ObjInvoiceFilter.BillType == "Due Bills")
                        {
                            strSql = strSql + " and date_Add(IM.IM_Date,interval IM.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + Environment.NewLine;
                        }
                    }
                }

                // This closes derived table A. Subquery IT groups the 'AC' rows of
                // invoice_transaction by IT_RefId, so each invoice joins at most one commission
                // row and its amounts are not multiplied.
                strSql = strSql + "   )A left join (select IT_Id,IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT on ";
                strSql = strSql + " A.IM_Id = IT.IT_RefId " + Environment.NewLine;

                // B sums the type 'I' reference amounts for each invoice, excluding flag 'SR'. The
                // explicit "is null" keeps unflagged rows, which NOT IN alone would drop. R_Date
                // and VchNo are taken from the grouped rows without aggregation.
                strSql = strSql + " left join (Select sum(R_Amt) Rcvd1,R_Clear,R_Date,R_REfId,R_No VchNo,R_Year RYear from reference where ";
                strSql = strSql + " R_RefType = 'I'  " + Environment.NewLine;
                strSql = strSql + "  and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B on A.IM_Id = B.R_REfId" + Environment.NewLine;

                // C sums only the 'SR'-flagged reference amounts per invoice, and these are
                // subtracted separately as SRAmt.
                strSql = strSql + " left join (Select sum(R_Amt) SRAmt,R_RefId,R_Year SRYear from reference where ";
                strSql = strSql + " R_RefType = 'I' and R_Flag= 'SR' group by R_RefId) C on A.IM_Id = C.R_REfId" + Environment.NewLine;

                // These balance filters sit on the outer query because the balance needs B and C.
                // At most one of them applies, since BillType holds one value. An overpaid
                // invoice, with a negative balance, falls into neither set.
                if (ObjInvoiceFilter.BillType == "Paid Bills")
                {
                    strSql = strSql + " where   (A.IM_BillAmt -(IFNULL(B.Rcvd1,0)+IFNULL(C.SRAmt,0))) = 0 " + Environment.NewLine;
                }

                if (ObjInvoiceFilter.BillType == "UnPaid Bills" || ObjInvoiceFilter.BillType == "Due Bills")
                {
                    strSql = strSql + " where (A.IM_BillAmt -(IFNULL(B.Rcvd1,0)+IFNULL(C.SRAmt,0))) > 0 " + Environment.NewLine;
                }

                strSql = strSql + " order by A.IM_Date,A.IM_InvoiceNO  " + Environment.NewLine;


                // The collected parameters must be attached before Fill because the SQL text
                // refers to them by name. dt is replaced by a new table, so if an exception occurs
                // earlier the caller keeps its original table.
                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.SelectCommand.Parameters.AddRange(lstParams.ToArray());
                dt = new DataTable();
                da.Fill(dt);
            }
            catch (Exception ex)
            {

                // Every method in this class reports errors in this same way, with class name,
                // method name, message and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clear_PendingOrder_ZENVATEC
        /// </summary>
        /// <param name="RefId">Order Id's of the invoice being saved</param>
        /// <param name="OldStrOrderId">Old Stored Order Id's</param>
        /// <param name="CustId">customer Id</param>
        public void Clear_PendingOrder_ZENVATEC(string RefId, string OldStrOrderId, long CustId)
        {
            try
            {
                string strOrderId = "";
                string strSql = "";
                string strMsg = "";

                // The old and new order-id lists are joined with a comma so that orders removed
                // from the invoice are also re-evaluated.
                if (OldStrOrderId == null)
                {
                    OldStrOrderId = "";
                }

                if (OldStrOrderId != null && OldStrOrderId.Length > 0)
                {
                    strOrderId = OldStrOrderId + ",";
                }

                if (RefId != null && RefId.Length > 0)
                {
                    strOrderId += RefId;
                }

                List<string> lstIds = new List<string>();
                // Only parts that parse as long survive. For example "12, 15,,x" becomes "12,15",
                // and duplicates are kept. If nothing survives, every IN () below is rejected by
                // MySQL, the error is caught and logged, and no flag changes.
                foreach (string strPart in strOrderId.Split(','))
                {
                    long lngId;
                    if (long.TryParse(strPart.Trim(), out lngId))
                    {
                        lstIds.Add(lngId.ToString());
                    }
                }
                strOrderId = string.Join(",", lstIds);

                cn = objCmp.ConnectForReader(0);

                // if All Pcs Cleared then Clear The Whole Order, Else Keep It Pending  
                strSql = "  select A.IT_Id,A.IT_ItemId,A.IT_SrNo,A.IT_ItemId1, " + Environment.NewLine;
                strSql = strSql + "  A.InvQty, ifnull(B.RcvdQty,0) RcvdQty, (A.InvQty-ifnull(B.RcvdQty,0)) Pending from    " + Environment.NewLine;
                strSql = strSql + "  (  select IT_Id,sum(IT.IT_Pcs) InvQty,IT_ItemId,IT_SrNo  ,IT_ItemId1  " + Environment.NewLine;
                strSql = strSql + "  FROM order_transaction IT   where IT_Id in (" + strOrderId + ")  " + Environment.NewLine;

                strSql = strSql + "  group by IT_Id,IT_ItemId ,IT_SrNo,IT_ItemId1  " + Environment.NewLine;
                strSql = strSql + "  ) A   left join     " + Environment.NewLine;

                strSql = strSql + "  (select sum(IT_Pcs) RcvdQty, IT_OrderId,IT_Flag,IT_ItemId,IT_ItemId1  " + Environment.NewLine;
                strSql = strSql + "  from invoice_transaction where IT_OrderId > 0 " + Environment.NewLine;
                strSql = strSql + "  Group by  IT_OrderId,IT_Flag,IT_ItemId,IT_ItemId1 ) B  " + Environment.NewLine;
                strSql = strSql + "  on A.IT_Id = B.IT_OrderId   And A.IT_SrNo = B.IT_Flag " + Environment.NewLine;
                strSql = strSql + "  and A.IT_ItemId = B.IT_ItemId   And A.IT_ItemId1 = B.IT_ItemId1 " + Environment.NewLine;

                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                DataTable dt = new DataTable();
                da.Fill(dt);

                strSql = "";
                // One UPDATE is built for each order line and all of them run as one batch. A line
                // is marked cleared when Pending is 0 or less, and every line gets its manual flag
                // reset to 'F'. The key values are written unquoted, so they must be numeric.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string IT_OrderId = ""; string IT_ItemId = ""; string IT_SrNo = ""; string IT_ItemId1 = "";
                    IT_OrderId = dt.Rows[i]["IT_Id"].ToString();
                    IT_ItemId = dt.Rows[i]["IT_ItemId"].ToString();
                    IT_SrNo = dt.Rows[i]["IT_SrNo"].ToString();
                    IT_ItemId1 = dt.Rows[i]["IT_ItemId1"].ToString();
                    if (Convert.ToDouble(dt.Rows[i]["Pending"].ToString()) <= 0)
                    {
                        strMsg = "T";
                    }
                    else
                    {
                        strMsg = "F";
                    }

                    strSql = strSql + " Update  order_transaction set  IT_Cleared ='" + strMsg + "',IT_ManualClearEd = 'F'";
                    strSql = strSql + " where IT_Id = " + IT_OrderId + "  And IT_ItemId = " + IT_ItemId + " ";
                    strSql = strSql + " and IT_SrNo = " + IT_SrNo + "  And IT_ItemId1 = " + IT_ItemId1 + " ;" + Environment.NewLine;
                }
                // The batch runs only when the first query returned rows, so an empty command is
                // never executed.
                if (strSql.Length > 0)
                {
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand myCommand1 = new MySqlCommand(strSql, cn);
                    myCommand1.ExecuteNonQuery();
                }
                cn = objCmp.ConnectForReader(2);
                strSql = "";
                DataTable dt2 = new DataTable();
                // This second pass finds invoice lines marked IT_Extra1 = 'T' for these orders.
                // Their matching order lines are forced to cleared and manually cleared whatever
                // their pending quantity. Because it runs after the first batch, it overrides the
                // 'F' values written there.
                strSql = " SELECT IT_OrderId,IT_ItemId,IT_Flag,IT_ItemId1 FROM invoice_transaction WHERE IT_OrderId in(" + strOrderId + ") and  IT_Extra1 = 'T' ";

                da = new MySqlDataAdapter(strSql, cn);
                da.Fill(dt2);

                strSql = "";
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    string IT_OrderId = ""; string IT_ItemId = ""; string IT_SrNo = ""; string IT_ItemId1 = "";
                    strMsg = "T";

                    IT_OrderId = dt2.Rows[i]["IT_OrderId"].ToString();
                    IT_ItemId = dt2.Rows[i]["IT_ItemId"].ToString();
                    IT_SrNo = dt2.Rows[i]["IT_Flag"].ToString();
                    IT_ItemId1 = dt2.Rows[i]["IT_ItemId1"].ToString();


                    strSql = strSql + " Update  order_transaction set IT_Cleared ='" + strMsg + "',IT_ManualCleared = '" + strMsg + "'";
                    strSql = strSql + " where IT_Id = " + IT_OrderId + "  And IT_ItemId = " + IT_ItemId + " ";
                    strSql = strSql + " and IT_SrNo = " + IT_SrNo + "  And IT_ItemId1 = " + IT_ItemId1 + " ;" + Environment.NewLine;
                }
                if (strSql.Length > 0)
                {
                    cn = objCmp.ConnectForReader(3);
                    MySqlCommand myCommand2 = new MySqlCommand(strSql, cn);
                    myCommand2.ExecuteNonQuery();
                }


                // Order lines whose own IT_Extra1 is 'T' are also forced cleared. This runs
                // regardless of the earlier passes.
                strSql = " update order_transaction set IT_Cleared='T', IT_ManualCleared ='T'    where IT_Id in  (" + strOrderId + ") and IT_Extra1 = 'T'; ";
                cn = objCmp.ConnectForReader(1);
                MySqlCommand myCommand3 = new MySqlCommand(strSql, cn);
                myCommand3.ExecuteNonQuery();

                //Checking All Item Cleared at Order Level
                cn = objCmp.ConnectForReader(0);
                strSql = "";
                // Each returned row is an order that still has at least one line not cleared. An
                // order absent from the result has all of its lines cleared.
                strSql = strSql + "select count(*) ctr ,IT_Id from order_transaction where  IT_Id in (" + strOrderId + " ) and IT_Cleared != 'T' group by IT_Id ";
                DataTable dt1 = new DataTable();
                da = new MySqlDataAdapter(strSql, cn);
                da.Fill(dt1);
                strSql = "";
                // Both branches first mark every listed order cleared and, when CustId is greater
                // than 0, write that customer onto the header. The else branch then appends an 'F'
                // update for each open order, and since the batch runs in order, the later 'F'
                // wins.
                if (dt1.Rows.Count == 0)
                {
                    strSql = strSql + " Update  order_master set  IM_Cleared ='T' ";
                    if (CustId > 0)
                    {
                        strSql = strSql + ", IM_CustId = " + CustId + " ";
                    }
                    strSql = strSql + "  where IM_Id in  (" + strOrderId + " ) ; ";
                }
                else //Else If Not All Cleared Then Keep It Pending
                {
                    strSql = strSql + " Update  order_master set  IM_Cleared ='T' ";
                    if (CustId > 0)
                    {
                        strSql = strSql + ", IM_CustId = " + CustId + " ";
                    }
                    strSql = strSql + "  where IM_Id in  (" + strOrderId + " ) ; ";
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        // strOrderId is overwritten with each open order id. Orders that do not
                        // appear in dt1 stay closed by the statement above this loop.
                        strOrderId = dt1.Rows[i]["IT_Id"].ToString();
                        strSql = strSql + " Update  order_master set   IM_Cleared ='F' ";
                        if (CustId > 0)
                        {
                            strSql = strSql + ", IM_CustId = " + CustId + " ";
                        }
                        strSql = strSql + " where IM_Id =  " + strOrderId + "  ; ";
                    }
                }
                // All header updates run as one batch command, so an error part-way stops the
                // remaining statements.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand myCommand4 = new MySqlCommand(strSql, cn);
                myCommand4.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //----------------------------
        public int Validate_AgentCommGenerateAgainstInvoice(long Id)
        //----------------------------
        {
            try
            {
                int Cnt = 0;
                cn = objCmp.ConnectForReader(0);

                string strSql = "";
                // This counts commission rows of type 'AC' whose IT_RefId is the given invoice.
                // The invoice list uses the same link to fill AgentCommId.
                strSql = "select count(*) cnt from invoice_transaction where IT_RefType = 'AC' AND IT_RefId = " + Id + " ";

                DataTable dt = new DataTable();               
     
                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.Fill(dt);
                // count(*) always returns one row, and this check only guards the parse.
                if ((dt.Rows[0]["cnt"] != null && dt.Rows[0]["cnt"].ToString() != ""))
                {
                    Cnt = int.Parse(dt.Rows[0]["cnt"].ToString());
                }

                return Cnt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error the method returns 1, so a caller that treats a non-zero count as
                // existing commission behaves as though one exists.
                return 1;

            }
        }




        #endregion
        #endregion
    }
    //-----------------------------------------------------------
}
//-----------------------------------------------------------
