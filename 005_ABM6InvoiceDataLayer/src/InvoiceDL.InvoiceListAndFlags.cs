/*
 * Builds and runs MySQL queries over invoice_master and its related account, reference and item
 * tables. These feed an invoice list screen, a sales-return total, a form-received flag,
 * receipt-link deletion, an item-wise order summary and a commission list. Each method takes its
 * values from an InvoiceFilter or an id, appends SQL clauses to one string, then fills a
 * DataTable, reads rows or runs a non-query. Every method except UpdateFlag_FormRcvd catches its
 * own errors, shows the message in a MessageBox and writes it to the exception log. They all share
 * the partial class's cn field, which each call replaces through objCmp.ConnectForReader before
 * use.
 */
using System;
using LorraTor;
using Weldano;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Account;



namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Fills dt with one row per matching invoice, with customer, agent, city, sales account
        /// and haste names joined in. PendingAmt is also computed per row. The filter's fields turn
        /// into extra WHERE clauses, and the paid or unpaid choice becomes a HAVING clause. dt is
        /// replaced with a new empty table first, so if the query fails the caller gets that empty
        /// table back rather than its old contents.
        /// </summary>
        public void ReadAll_InvoiceList(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, Int64 EditId)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string strQry = "";
                // The local named ToDate holds the filter's FromDate and the local named FromDate
                // holds its ToDate, so the BETWEEN below still runs from the filter's start to its
                // end.
                string ToDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string FromDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The received-date range uses the same crossed naming, and it is only used when
                // LastYearFlagRcvdDate is "T".
                string RToDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string RFromDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                strQry = "  ";
                strQry += " select M.IM_ID,IM_InvoiceNo,IM_Prefix,IM_Year,IM_Date,IM_LRNO,IM_LRDate,IM_ChallanNo,IM_ChallanDate,IM_OrderNo,IM_OrderDate, IM_CommId,";
                strQry += " IM_BaleNo,IM_NoOfBale,IM_AgentCommPer,IM_Transport,IM_DeliveryAt,IM_CashCredit,IM_RcvdChallan,IM_Remarks1,IM_PymtDays, ";
                strQry += " IM_NetAmt,IM_Chrg1Amt,IM_Chrg2Amt,IM_Chrg3Amt,IM_Chrg4Amt,IM_Chrg5Amt,IM_Chrg6Amt,IM_Chrg7Amt,IM_Chrg8Amt,IM_Chrg9Amt,IM_Chrg10Amt,IM_Chrg11Amt,IM_Chrg12Amt ,IM_GRAmt,IM_VchNo,IM_GrNo,IM_RcvdDate,IM_RMClear,IM_RClear ,";
                strQry += " A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City, ";
                // PendingAmt is the bill amount less what has been received and returned. For
                // example, IM_BillAmt 1000, IM_NetAmt 600 and IM_GRAmt 100 give a PendingAmt of
                // 300.
                strQry += " D.AM_AccName SalesAcc,E.AM_AccName HasteName ,IM_BillAmt ,(IM_BillAmt - (IM_NetAmt+IM_GRAmt)) PendingAmt ";
                strQry += "  ";
                // The implicit inner joins keep only invoices whose customer, agent, sales account
                // and haste ids all exist in account_master and whose customer has an
                // account_detail row. An invoice missing any of these drops out of the list.
                strQry += "  from invoice_master M , account_master A, account_master B, ";
                strQry += " account_detail C,account_master D,account_master E";
                strQry += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  ";
                strQry += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_HasteId  ";


                strQry += " and date(M.IM_Date) BETWEEN ('" + ToDate + "') and ('" + FromDate + "')";

                // A non-zero EditId narrows the result to that single invoice, but the date range
                // and every other filter below still apply.
                if (EditId != 0)
                {
                    strQry += " and M.IM_Id = " + EditId + " ";
                }
                // FilterAccType decides which invoice column CustId is matched against: customer,
                // agent or haste. A CustId of 0 adds no clause for any type.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strQry += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }

                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strQry += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }

                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strQry += " and M.IM_HasteId=" + ObjInvoiceFilter.CustId;
                    }

                }
                // AgentId is applied on its own, so with FilterAccType "Agent" both conditions hit
                // IM_AgentId and both must match.
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strQry += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    strQry += " and M.IM_Prefix = @InvType";
                }

                // The range bounds come from strStartNum and strEndNum, bound further down. For
                // example, "10" and "20" keep invoices numbered 10 through 20 inclusive.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strQry += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                }
                if (ObjInvoiceFilter.LRNo != "")
                {
                    // The literal text "null" is used as a marker for invoices with no LR number,
                    // which are stored as a single space. Any other value is a prefix match,
                    // because "%" is appended when the parameter is bound.
                    if (ObjInvoiceFilter.LRNo == "null") // blank
                    {
                        strQry += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        strQry += " and M.IM_LRNo like @LRNo";
                    }
                }
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    // As with LRNo, "null" selects blank transport names stored as a single space.
                    // Any other value must match the column exactly.
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        strQry += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        strQry += " and M.IM_Transport = @Transport";
                    }
                }
                if (ObjInvoiceFilter.BaleNo != "")
                {
                    // The bale number is bound with "%" on both sides, so it matches anywhere in
                    // IM_BaleNo.
                    strQry += " and M.IM_BaleNo like @BaleNo";
                }

                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            strQry += " and M.IM_DeliveryAt  = ' ' ";
                        }
                        else
                        {
                            strQry += " and M.IM_DeliveryAt = @DeliveryAt";
                        }
                    }
                }
                // -1 means no bound. Each non-negative bound is inclusive, so AmountFrom 500 and
                // AmountTo 500 keep only bills of exactly 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strQry += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strQry += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                if (ObjInvoiceFilter.CashCredit != null)
                {
                    if (ObjInvoiceFilter.CashCredit != "")
                    {
                        strQry += " and M.IM_CashCredit = @CashCredit";
                    }
                }

                // City filters on the customer's account_detail row, with the same "null" marker
                // for a single-space city.
                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strQry += " and C.AD_City  = ' ' ";
                    }
                    else
                    {
                        strQry += " and C.AD_City = @City";
                    }
                }
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strQry += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strQry += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }

                // "Y" keeps invoices with the challan received. Any other non-empty value keeps
                // every invoice whose flag is not "Y".
                if (ObjInvoiceFilter.ChallanRcvd != null)
                {
                    if (ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                    {
                        if (ObjInvoiceFilter.ChallanRcvd == "Y")
                        {
                            strQry += " and M.IM_RcvdChallan = 'Y'";
                        }
                        else
                        {
                            strQry += " and M.IM_RcvdChallan != 'Y'";
                        }
                    }
                }

                if (ObjInvoiceFilter.BillType != null)
                {
                    if (ObjInvoiceFilter.BillType != "")
                    {
                        if (ObjInvoiceFilter.BillType == "Due Bills")
                        {
                            // An invoice is due on IM_Date plus IM_PymtDays days. For example,
                            // with 30 payment days it is listed once that day is on or before
                            // DueDate. "Due Bills" also falls under the unpaid HAVING clause
                            // further down.
                            strQry += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                        }
                        else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                        {
                            strQry += " and IM_RMClear = 'T' ";
                        }
                        else if (ObjInvoiceFilter.BillType == "SalesReturn Bill")
                        {
                            strQry += " and IM_GRAmt >0 ";
                        }
                    }
                }

                // Without a "T" or "F" flag the clause still keeps only rows with IM_CommId of 0
                // or more.
                if (ObjInvoiceFilter.CommFlag == "T")
                {
                    strQry += " AND M.IM_CommId > 0 ";
                }
                else if (ObjInvoiceFilter.CommFlag == "F")
                {
                    strQry += " AND M.IM_CommId= 0 ";
                }
                else
                {
                    strQry += " AND M.IM_CommId >= 0 ";
                }

                if (ObjInvoiceFilter.LastYearFlagRcvdDate == "T")
                {
                    strQry += "  AND M.IM_RcvdDate BETWEEN  ('" + RToDate + "') and ('" + RFromDate + "') ";
                }

                // HAVING is used here because MySQL does not allow a select alias such as
                // PendingAmt in WHERE. A bill counts as paid when nothing is pending, when it is a
                // cash bill, or when it was manually cleared.
                if (ObjInvoiceFilter.BillType == "Paid Bills")
                {
                    strQry += "  Having  (PendingAmt = 0 or M.IM_CashCredit = 'Cash' or M.IM_RMClear = 'T') ";
                }
                else if (ObjInvoiceFilter.BillType == "UnPaid Bills" || ObjInvoiceFilter.BillType == "Due Bills" || ObjInvoiceFilter.BillType == "Till Due")
                {
                    strQry += "  Having  (PendingAmt > 0 and M.IM_CashCredit <> 'Cash' and M.IM_RMClear <> 'T') ";
                }
                strQry += "   Order by IM_date, IM_InvoiceNo  ";
                // All nine parameters are bound on every call, with null strings replaced by "",
                // whether or not their placeholder was appended to the query.
                MySqlDataAdapter da = new MySqlDataAdapter(strQry, cn);
                da.SelectCommand.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType ?? "");
                da.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                da.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                da.SelectCommand.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                da.SelectCommand.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName ?? "");
                da.SelectCommand.Parameters.AddWithValue("@BaleNo", "%" + ObjInvoiceFilter.BaleNo + "%");
                da.SelectCommand.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt ?? "");
                da.SelectCommand.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit ?? "");
                da.SelectCommand.Parameters.AddWithValue("@City", ObjInvoiceFilter.City ?? "");
                da.Fill(dt);

            }
            catch (Exception ex)
            {

                //Error Message              
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        /// <summary>
        /// Totals the sales-return amounts recorded in reference for invoice Id and writes the
        /// total, the return numbers and the latest return date back onto that invoice.
        /// </summary>
        public void Update_salesReturnAmountIn_invoice_master(Int64 Id)
        {
            try
            {
                string strQry = "";
                DateTime dObjRDate = DateTime.Now;
                cn = objCmp.ConnectForReader(1);

                // Being an aggregate with no GROUP BY, this returns a single row even when no
                // references match. In that case R_Amt and R_Date come back as database nulls,
                // whose text is empty. GROUP_CONCAT lists each return number once, separated by
                // commas.
                strQry = " select sum(R_Amt) R_Amt ,GROUP_CONCAT(DISTINCT(R_No)) SrNo,max(R_Date)R_Date   from reference where R_RefId = " + Id + " and R_RefType not in ('IO','PO') AND R_Type = 'SR' and  R_Flag = 'SR'";

                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                MySqlDataReader myreader1 = cmd.ExecuteReader();
                while (myreader1.Read())
                {
                    double RAmt = 0;
                    string strGRNo = "";


                    if ((myreader1["R_Amt"] != null && myreader1["R_Amt"].ToString() != ""))
                    {
                        RAmt = Convert.ToDouble(myreader1["R_Amt"].ToString());

                    }
                    // The invoice is only updated when the summed return amount is positive. With
                    // no returns, IM_GRAmt keeps whatever value it already had.
                    if (RAmt > 0)
                    {
                        if ((myreader1["SrNo"] != null && myreader1["SrNo"].ToString() != ""))
                        {
                            strGRNo = myreader1["SrNo"].ToString();
                        }
                        if ((myreader1["R_Date"] != null && myreader1["R_Date"].ToString() != ""))
                        {
                            // The current time set at the start is kept only when no R_Date was
                            // found. Only its date part is written.
                            dObjRDate = Convert.ToDateTime(myreader1["R_Date"].ToString());
                        }
                        String GrDate = dObjRDate.ToString("yyyy/MM/dd");
                        // The reader keeps the connection it was opened on, and cn is replaced
                        // here with the connection from ConnectForReader(2) for the update.
                        cn = objCmp.ConnectForReader(2);

                        string strQry1 = "update invoice_master  set IM_GRAmt = " + RAmt + ",IM_GRNo = @GRNo , IM_GRDate = '" + GrDate + "'";
                        strQry1 += " where IM_Id = " + Id;

                        MySqlCommand cmd1 = new MySqlCommand(strQry1, cn);
                        cmd1.Parameters.AddWithValue("@GRNo", strGRNo);

                        cmd1.ExecuteNonQuery();
                    }
                }
                myreader1.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);                
            }

        }


        /// <summary>
        /// Reads invoice InvoiceId and returns a BaseInvoice carrying only its form-received flag
        /// and, when that flag is "T", the form number and date. On any error it returns null.
        /// </summary>
        public BaseInvoice Get_FormRvcdFlag(Int64 InvoiceId)
        {
            try
            {
                string strQry = "";
                cn = objCmp.ConnectForReader(0);
                BaseInvoice ObjInvoice = new BaseInvoice();
                strQry = " select * from invoice_master where IM_Id = " + InvoiceId + " ";
                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                using (MySqlDataReader myreader = cmd.ExecuteReader())
                while (myreader.Read())
                {
                    // A missing or null IM_RcvdForm is stored as "", so the comparison below is
                    // never made on a null string.
                    if ((myreader["IM_RcvdForm"] != null && myreader["IM_RcvdForm"].ToString() != ""))
                    {
                        ObjInvoice.RcvdForm__IM_RcvdForm = myreader["IM_RcvdForm"].ToString();
                    }
                    else
                    {
                        ObjInvoice.RcvdForm__IM_RcvdForm = "";
                    }
                    if (ObjInvoice.RcvdForm__IM_RcvdForm.ToString() == "T")
                    {
                        ObjInvoice.FormNo__IM_FormNo = myreader["IM_FormNo"].ToString();
                        // If the flag is "T" but the form date is null, its empty text makes
                        // Convert.ToDateTime throw, and the method reports the error and returns
                        // null.
                        ObjInvoice.FormDate__IM_FormDate = Convert.ToDateTime(myreader["IM_FormDate"].ToString());
                    }
                }
                // When no row matches the id, the new BaseInvoice comes back with none of its form
                // fields set.
                return ObjInvoice;
            }
            catch (Exception ex)
            {
                //Error Message              
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Writes the form-received flag, form number and form date onto invoice Id__IM_Id. It has
        /// no catch, so any database error reaches the caller. The date is written even when the
        /// flag is not "T".
        /// </summary>
        public void UpdateFlag_FormRcvd(BaseInvoice ObjInvoice)
        {
            string strQry = "";
            cn = objCmp.ConnectForReader(0);

            strQry = " update invoice_master set IM_RcvdForm = @RcvdForm , IM_FormNo = @FormNo";
            strQry += ",IM_FormDate = '" + ObjInvoice.FormDate__IM_FormDate.ToString("yyyy-MM-dd") + "'  where IM_Id = " + ObjInvoice.Id__IM_Id + " ";

            MySqlCommand cmd = new MySqlCommand(strQry, cn);
            cmd.Parameters.AddWithValue("@RcvdForm", ObjInvoice.RcvdForm__IM_RcvdForm ?? "");
            cmd.Parameters.AddWithValue("@FormNo", ObjInvoice.FormNo__IM_FormNo ?? "");
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes the receipt links of invoice RefId that carry an order id, together with their
        /// reference_transaction rows, in one command holding two statements.
        /// </summary>
        public void Delete_Reference(Int64 RefId)
        {
            try
            {

                // Transaction rows are deleted first because their subquery picks them out through
                // the reference rows. If the reference rows were deleted first, the subquery would
                // find nothing and the transaction rows would remain.
                string strQry = " Delete from reference_transaction where R_Type = 'RCPT' and R_RefType = 'I' and R_RefId = " + RefId + " ";
                strQry += " and R_Id in (select R_Id from reference where R_Type = 'RCPT' and R_RefType = 'I'  and  R_RefId = " + RefId + " and R_OrderId > 0); ";
                strQry += " delete from reference where  R_Type = 'RCPT' and R_RefType = 'I'  and  R_RefId = " + RefId + " and R_OrderId > 0 ; ";

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {

                //Error Message              
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Builds an item-wise summary of invoices with summed size quantities and a list of colour
        /// codes. When QueryFlag is true it returns the SQL without running it. When QueryFlag is
        /// false it also fills dt with a new table. On error it returns "".
        /// </summary>
        public string ReadALL_SalesOrder_Status_Itemsummary(InvoiceFilter ObjInvoiceFilter, ref DataTable dt, bool QueryFlag)
        {
            try
            {
                string strQry = " ";

                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strQry = "   select IM.*,I.IM_ItemName Itemname,I.IM_Status ItemStatus,date_format(I.IM_DeliveryDate,'%d-%m-%y') DelDate," + Environment.NewLine;
                strQry += "   AM.AM_AccName CustName,IT.IT_ItemId,IT.IT_ColorIds,Group_concat(distinct(CM.CM_ColorCode)) ColorName, " + Environment.NewLine;
                strQry += " AG.AM_AccName AgentName,SM.AM_AccName Salesman," + Environment.NewLine;
                strQry += "  sum(IT_S) IT_S,sum(IT_M) IT_M,sum(IT_L) IT_L,sum(IT_XL) IT_XL,sum(IT_2XL) IT_2XL, sum(IT_3XL) IT_3XL,sum(IT_4XL) IT_4XL,sum(IT_Pcs) IT_Pcs ";
                strQry += " from invoice_master IM ,invoice_transaction IT ,account_master AM,account_detail AD,items I, color_master cm, " + Environment.NewLine;
                strQry += " account_master AG,account_master SM" + Environment.NewLine;
                strQry += " where IT.IT_Id = IM.IM_Id and AM.AM_AccId= IM.IM_CustId and AM.AM_AccId = AD.AD_AccId and  IT.IT_colorIds = CM.CM_Id" + Environment.NewLine;
                strQry += " and AG.AM_AccId = IM.IM_AgentId and SM.AM_AccId = IM.IM_SalesManId " + Environment.NewLine;
                strQry += " and IT.IT_ItemId = I.IM_ItemId  " + Environment.NewLine;

                // StrIds and ItemIds are both applied when both are set, so an item must appear in
                // both lists. ItemId is used only when ItemIds is empty.
                if (ObjInvoiceFilter.StrIds.Length > 0)
                {
                    strQry += " and IT.IT_ItemId in (" + QuoteIdList(ObjInvoiceFilter.StrIds) + ")";
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strQry += " and IM.IM_CustId=" + ObjInvoiceFilter.CustId;

                }
                if (ObjInvoiceFilter.AgentId != 0)
                {
                    strQry += " and IM.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }
                if (ObjInvoiceFilter.SalesManId != 0)
                {
                    strQry += " and IM.IM_SalesManId=" + ObjInvoiceFilter.SalesManId;

                }
                if (ObjInvoiceFilter.ItemIds != null && ObjInvoiceFilter.ItemIds.Length > 0)
                {
                    strQry += " and IT.IT_ItemId in (" + QuoteIdList(ObjInvoiceFilter.ItemIds) + ")";
                }
                else if (ObjInvoiceFilter.ItemId != 0)
                {
                    strQry += " and IT.IT_ItemId =" + ObjInvoiceFilter.ItemId;

                }
                // OrderNo only decides whether a range is applied. The bounds come from
                // strStartNum and strEndNum.
                if (ObjInvoiceFilter.OrderNo.ToString() != "")
                {
                    strQry += " and IM.IM_InvoiceNo between  ('" + MySqlHelper.EscapeString(ObjInvoiceFilter.strStartNum ?? "") + "') and ('" + MySqlHelper.EscapeString(ObjInvoiceFilter.strEndNum ?? "") + "')";
                }
                // "null" in any case selects customers with an empty city. Any other non-empty
                // value must match exactly.
                if (ObjInvoiceFilter.City.ToLower() == "null")
                {
                    strQry += " and AD.AD_City = ''";
                }
                else if (ObjInvoiceFilter.City.ToString() != "")
                {
                    strQry += " and AD.AD_City = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.City) + "'";
                }

                // The year column is only checked when the whole requested range falls inside the
                // company's current year. A range that crosses a year boundary relies on the date
                // filter alone.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    strQry += " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                }


                strQry += " and date(IM.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";

                // Rows are always grouped per item name. They are split further by customer unless
                // blFlag is set, by colour when ColorWiseFlag is "T", and by invoice when
                // Orderwise is "T".
                strQry += "   group by I.IM_ItemName ";
                if (ObjInvoiceFilter.blFlag == false)
                {
                    strQry += " ,AM.AM_AccName ";
                }
                if (ObjInvoiceFilter.ColorWiseFlag == "T")
                {
                    strQry += " ,IT.IT_ColorIds ";
                }
                if (ObjInvoiceFilter.Orderwise == "T")
                {
                    strQry += " ,IT.IT_Id ";
                }

                strQry += "  order by  ";
                // Orderwise listing sorts by invoice and then by item name. Otherwise rows sort by
                // item and then by customer.
                if (ObjInvoiceFilter.Orderwise == "T")
                {
                    strQry += " IT.IT_Id, I.IM_Itemname ";
                }
                else
                {
                    strQry += "  I.IM_Itemname,AM.AM_AccName ";
                }


                if (QueryFlag == false)
                {
                    cn = objCmp.ConnectForReader(3);
                    dt = new System.Data.DataTable();

                    MySqlDataAdapter da = new MySqlDataAdapter(strQry, cn);
                    da.Fill(dt);
                }

                return strQry;

            }
            catch (Exception ex)
            {
                //Error Message              
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Turns a comma-separated id list into quoted, escaped SQL literals. Each part is trimmed
        /// of spaces and single quotes first, so " 5,'7'" becomes '5','7' and an empty string
        /// becomes ''.
        /// </summary>
        private static string QuoteIdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "'" + MySqlHelper.EscapeString(parts[i].Trim().Trim('\'')) + "'";
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Fills dt with invoices and their customer names, plus received receipts and the
        /// commission still pending for each. Pending is IM_CommAmt less RcvdAmt. For example, 500
        /// commission with 200 received leaves 300, and with no receipts leaves 500.
        /// </summary>
        public void ReadAll_InvoiceList_ZENRALOR(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, Int64 EditId)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string strQry = Environment.NewLine ?? "";
                string ToDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string FromDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strQry += " select M.*,ifnull(D.RcvdAmt,0) RcvdAmt,(M.IM_CommAmt - ifnull(D.RcvdAmt,0)) Pending from ( ";
                strQry += " select M.*,A.AM_AccName CustName from  " + Environment.NewLine;
                strQry += "   invoice_master M , account_master A " + Environment.NewLine;
                strQry += " where  M.IM_CustId=A.AM_AccId  " + Environment.NewLine;


                // A non-zero EditId selects that invoice alone and skips both the year and date
                // filters. The customer, invoice-number and sales-account filters still apply.
                if (EditId != 0)
                {
                    strQry += " and M.IM_Id = " + EditId + " " + Environment.NewLine;
                }
                else
                {
                    // The year check runs only when the requested range lies wholly inside the
                    // company's year, as in the item summary.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strQry += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strQry += " And date(M.IM_Date) BETWEEN ('" + ToDate + "') and ('" + FromDate + "')" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strQry += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                }

                // The invoice-number range is bound from strStartNum and strEndNum, and both
                // parameters are added even when this clause is not appended.
                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strQry += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strQry += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;
                }
                strQry += "  ) M left join " + Environment.NewLine;
                // Receipts are summed per invoice through each distinct order id on its transaction lines.
                // The left join keeps invoices with no receipts, and ifnull gives them 0 received.
                strQry += "  (  select IT_Id,sum(R_Amt) RcvdAmt  from (select distinct IT_Id,IT_OrderId from invoice_transaction) IT,reference R  " + Environment.NewLine;
                // Only reference rows with type "RCPTO" and flag "RECEIPT" count as received. They
                // are linked through the order ids on the invoice's transaction lines, not through
                // the invoice id.
                strQry += " where R.R_Type = 'RCPTO' and R.R_Flag = 'RECEIPT' and R.R_RefId = IT.IT_OrderId " + Environment.NewLine;
                strQry += " Group by IT_Id) D on M.IM_Id = D.IT_Id " + Environment.NewLine;
                strQry += "   Order by M.IM_date, M.IM_InvoiceNo  " + Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(strQry, cn);
                da.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                da.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                da.Fill(dt);

            }
            catch (Exception ex)
            {

                //Error Message              
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
    }
}
