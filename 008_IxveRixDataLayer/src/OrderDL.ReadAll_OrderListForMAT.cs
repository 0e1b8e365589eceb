/*
 * Builds and runs one MySQL query that returns order headers matching an invoice filter. Each
 * header comes with customer, sales-account, city and haste-account names, total ordered pieces,
 * and pieces received through challans and through invoices. The SQL text grows clause by clause:
 * numeric and date criteria are concatenated as literals, while text criteria use placeholders
 * whose parameters are collected in a list and attached just before execution. Each reader row is
 * copied field by field into an Order object and appended in query order. Any exception shows a
 * message box, writes the log and returns null instead of a list.
 */
using System;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns an empty list when no order matches and null when anything throws. It can also
        /// change the caller's filter: an LRNo of "null" is overwritten with an empty string.
        /// </summary>
        public System.Collections.Generic.List<IxveRix.Defination.Order> ReadAll_OrderListForMAT(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            string SqlStr, FromDate, ToDate;
            MySql.Data.MySqlClient.MySqlCommand cmdObj;
            MySql.Data.MySqlClient.MySqlDataReader mySqlDataReader;
            // Per-row piece totals read from the two left-joined sums. They are reset at the top
            // of every row so a NULL sum cannot inherit the previous order's value.
            double PCQty = 0, ChallanQty = 0;

            IxveRix.Defination.Order OrderItem;

            // Each placeholder added to SqlStr gets its parameter in the same branch, so the names
            // in the text and in this list always match.
            System.Collections.Generic.List<MySql.Data.MySqlClient.MySqlParameter> SqlParams = new System.Collections.Generic.List<MySql.Data.MySqlClient.MySqlParameter>();


            try
            {
                // The command below runs on whatever ConnectForReader returns, held in a field of
                // the class rather than a local.
                cn = objCmp.ConnectForReader();
                System.Collections.Generic.List<IxveRix.Defination.Order> OrderList = new System.Collections.Generic.List<IxveRix.Defination.Order>();

                SqlStr = "";
                // Both dates become yyyy-MM-dd text and are compared with date(M.IM_Date), so the
                // time of day is ignored and the whole ToDate day is included.
                FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // This inner select, aliased IM1 once the prefix clause closes it, uses comma
                // joins, which act as inner joins. An order missing its customer, sales account,
                // account_detail row or haste account is dropped, and one with several
                // account_detail rows appears several times. tb sums IT_PCs grouped by IT_Id and
                // matches that to IM_Id, so TotalQty is the piece total over the order's lines. An
                // order with no lines in order_transaction is excluded.
                SqlStr += "select * from " +
                "( " +
                "select M.*,tb.*, A.Am_AccName CustName ,B.AM_AccName SalesAccName, C.AD_City City,E.AM_AccName HasteName  " +
                "  from order_master M, account_master A, account_master B,account_detail C,account_master E ," +
                "  (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from order_transaction T group by T.IT_Id) tb " +
                " where  M.IM_CustId=A.AM_AccId  and M.IM_Id=tb.ItemId  and  M.IM_SalesAccId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   and E.AM_AccId = M.IM_HasteId";


                // A CustId of 0 means any customer; any other value, negative included, adds the
                // clause.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    SqlStr += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;

                }

                // Only a positive UserId narrows the result.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    SqlStr += " and M.IM_UserId=" + ObjInvoiceFilter.UserId;
                }

                // The test is on InvoiceNo, but the inclusive range bounds come from strStartNum
                // and strEndNum. How IM_InvoiceNo compares with them depends on the column's type.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    SqlStr += " and M.IM_InvoiceNo " +
                                  " between  (@StartNum) and (@EndNum)";
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }


                // The word "null", in any letter case, selects orders whose IM_OrderNo is empty.
                // The filter's LRNo is reset to "" first, so @LRNo binds an empty string and the
                // caller sees the change. LRNo is matched against IM_OrderNo, not IM_LRNo.
                if (ObjInvoiceFilter.LRNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.LRNo = "";
                    SqlStr = SqlStr + " and M.IM_OrderNo = @LRNo";
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                }
                else if ((ObjInvoiceFilter.LRNo != null) && (ObjInvoiceFilter.LRNo != ""))
                {
                    // This is a prefix match: "AB" finds "AB12" and "ABX". Because it goes through
                    // LIKE, a % or _ typed in the filter acts as a wildcard.
                    SqlStr = SqlStr + " and M.IM_OrderNo like concat(@LRNo, '%')";
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                }

                // This follows the same "null" convention as LRNo, but here the empty literal is
                // written straight into the SQL and the filter is left unchanged. An empty City
                // adds no clause.
                if (ObjInvoiceFilter.City.ToLower() == "null")
                {
                    SqlStr += " and C.AD_City = ''";
                }
                else if (ObjInvoiceFilter.City.ToString() != "")
                {
                    SqlStr = SqlStr + " and C.AD_City = @City";
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@City", ObjInvoiceFilter.City));
                }



                // "null" selects orders with an empty IM_DeliveryAt; any other non-empty value
                // must match exactly.
                if (ObjInvoiceFilter.DeliveryAt.ToLower() == "null")
                {
                    SqlStr += " and M.IM_DeliveryAt = '' ";
                }
                else if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    SqlStr = SqlStr + " and M.IM_DeliveryAt = @DeliveryAt";
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                }


                // The transport filter follows the same three cases: "null" matches an empty
                // IM_Transport, other text must match exactly, and an empty string adds nothing.
                if (ObjInvoiceFilter.TransportName.ToLower() == "null")
                {
                    SqlStr += " and M.IM_Transport = '' ";
                }
                else if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    SqlStr =SqlStr + " and M.IM_Transport = @Transport";
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }

                // -1 means no lower bound, and both bounds are inclusive. For example, AmountFrom
                // 1000 with AmountTo -1 keeps only orders whose IM_BillAmt is at least 1000.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    SqlStr += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    SqlStr += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }

                // An empty Flag leaves IM_Cleared unfiltered. "T" keeps only orders where
                // IM_Cleared is 'T'. Any other non-empty value keeps orders where it is not 'T',
                // so "F" and "X" give the same result.
                if (ObjInvoiceFilter.Flag != "")
                {
                    if (ObjInvoiceFilter.Flag != "T")
                    {
                        SqlStr += " and M.IM_Cleared != 'T'";
                    }
                    else
                    {
                        SqlStr = SqlStr + " and M.IM_Cleared = @Flag";
                        SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@Flag", ObjInvoiceFilter.Flag));
                    }
                }

                // OrderStatus is compared with the IM_Note3 column.
                if (ObjInvoiceFilter.OrderStatus != "")
                {
                    SqlStr = SqlStr + " and M.IM_Note3 = @OrderStatus";
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@OrderStatus", ObjInvoiceFilter.OrderStatus));
                }

                // A null LastYearFlag is handled like any value other than "T"; see the else
                // branch below.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {

                        // This opening parenthesis is closed by whichever month clause follows, so
                        // the date range and the month range form one OR group. Both branches must
                        // keep the closing parenthesis.
                        SqlStr += " And (date(M.IM_Date) BETWEEN('" + FromDate + "') and ('" + ToDate + "')";
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            // With AmiMonthId 0 the month range is 1 to 12, which every non-null
                            // IM_Date satisfies. The OR then stops the date range from narrowing
                            // anything.
                            SqlStr += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }

                        else
                        {
                            // Months match in any year. A filter running from March to May keeps
                            // every March, April or May order whatever its year, plus anything
                            // inside the exact date range. If the From month is later than the To
                            // month, BETWEEN matches no month and only the date range applies.
                            SqlStr += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";

                        }

                    }
                    else
                    {
                        // When the requested range lies wholly inside LorraTor.Company's period,
                        // orders are also limited to objCmp.CurrentYear. A range reaching past
                        // that period uses only the date bounds, so it can return orders stored
                        // under other years.
                        if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                        {
                            SqlStr = SqlStr + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";

                        }

                        SqlStr += "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')";
                    }
                }
                else
                {
                    // This is the same year-and-date logic as the non-"T" branch above, used when
                    // LastYearFlag is null.
                    if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                    {
                        SqlStr = SqlStr + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";

                    }

                    SqlStr += "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')";
                }




                // The closing parenthesis ends the IM1 derived table, so every per-order criterion
                // must be appended before this line. The prefix clause is unconditional: each
                // returned order has IM_Prefix equal to the filter's Type.
                SqlStr = SqlStr + " and M.IM_Prefix = @Prefix )IM1 ";
                SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@Prefix", ObjInvoiceFilter.Type));

                // Only a positive ItemId adds this join. It keeps orders having at least one line
                // for that item, and grouping by IT_Id gives one row per order, so an order with
                // several lines for the item is not repeated.
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    SqlStr += " inner join ";
                    SqlStr +=" (select IT_ID from order_transaction T WHERE IT_ITEMID =" + ObjInvoiceFilter.ItemId + "  group by T.IT_Id) IT ON IM1.IM_ID = IT.IT_ID ";
                }


                // cm1 sums challan pieces per order. As a left join it keeps orders with no
                // challan lines, and their RcvdPcs comes back NULL.
                SqlStr += "  left join (select sum(It_Pcs) RcvdPcs,It_OrderId OrderId from challan_transaction   group by It_OrderId) cm1 ";
                SqlStr += "on IM1.IM_Id = CM1.OrderId ";
                // Inv sums invoice pieces per order, counting only invoice lines whose
                // IT_CHALLANID is 0. Orders without such lines get NULL in RcvdInvPcs.
                SqlStr += "left join (select sum(It_Pcs) RcvdInvPcs,It_OrderId ,IT_CHALLANID from invoice_transaction where IT_CHALLANID = 0 group by It_OrderId) Inv on IM1.IM_ID = Inv.it_Orderid  ";

                // tb1 counts the order's lines marked 'T' in it_manualcleared. Orders with none
                // get NULL.
                SqlStr += "left join (select IT_Id ItemId1,count(IT_manualcleared) manualcleared from order_transaction where it_manualcleared = 'T' group by IT_Id) tb1 on IM1.IM_Id=tb1.ItemId1 ";

                // Rows come back ordered by date, with ties broken by invoice number as the
                // column's type sorts it.
                SqlStr += " Order by IM1.IM_Date, IM1.IM_InvoiceNo";

                cmdObj = new MySql.Data.MySqlClient.MySqlCommand(SqlStr, cn);
                // Parameters are attached only once the SQL text is complete, because each one was
                // added alongside its placeholder above.
                cmdObj.Parameters.AddRange(SqlParams.ToArray());
                mySqlDataReader= cmdObj.ExecuteReader();

                
                while (mySqlDataReader.Read() == true)
                {
                     // Resetting both totals here keeps a NULL left-join sum at 0 instead of
                     // reusing the last row's value.
                     PCQty = 0;
                     ChallanQty = 0;

                    OrderItem = new Defination.Order();
                    // Unguarded conversions like this one turn a NULL column into "" and then
                    // throw FormatException. That sends the whole call to the catch block, which
                    // returns null rather than a partial list.
                    OrderItem.Id__IM_Id =Convert.ToInt64( mySqlDataReader["IM_Id"].ToString());
                    OrderItem.MacId__IM_MacId =Convert.ToInt32( mySqlDataReader["IM_MacId"].ToString());
                    OrderItem.RecordId__IM_RecId =Convert.ToInt32( mySqlDataReader["IM_RecId"].ToString());
                    OrderItem.UserId__IM_UserId =Convert.ToInt32( mySqlDataReader["IM_UserId"].ToString());
                    OrderItem.Year__IM_Year = mySqlDataReader["IM_Year"].ToString();
                    OrderItem.Type__IM_Type = mySqlDataReader["IM_Type"].ToString();

                    // A NULL column is returned as DBNull, which is not null, so the "" check is
                    // what actually skips it. A skipped property keeps whatever value the new
                    // Order starts with.
                    if ((mySqlDataReader["IM_TaxTypeId"] != null) && (mySqlDataReader["IM_TaxTypeId"].ToString() != ""))
                    {
                        OrderItem.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(mySqlDataReader["IM_TaxTypeId"].ToString());
                    }
                    if ((mySqlDataReader["IM_InvoiceTypeId"] != null) && (mySqlDataReader["IM_InvoiceTypeId"].ToString() != ""))
                    {
                        OrderItem.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(mySqlDataReader["IM_InvoiceTypeId"].ToString());
                    }
                    
                    OrderItem.Prefix__IM_Prefix = mySqlDataReader["IM_Prefix"].ToString();
                    OrderItem.Suffix__IM_Suffix = mySqlDataReader["IM_Suffix"].ToString();
                    OrderItem.InvNo__IM_InvNo = Convert.ToInt32(mySqlDataReader["IM_InvNo"].ToString());

                    if ((mySqlDataReader["IM_Date"] != null) && (mySqlDataReader["IM_Date"].ToString() != ""))
                    {
                        // The date text produced by the reader is parsed back with
                        // Convert.ToDateTime, so it follows the current culture on both sides.
                        OrderItem.Date__IM_Date = Convert.ToDateTime(mySqlDataReader["IM_Date"].ToString());
                    }
                    OrderItem.InvoiceNumber__IM_InvoiceNo = mySqlDataReader["IM_InvoiceNo"].ToString();

                    if ((mySqlDataReader["IM_EntryDate"] != null) && (mySqlDataReader["IM_EntryDate"].ToString() != ""))
                    {
                        OrderItem.EntryDate__IM_EntryDate = Convert.ToDateTime(mySqlDataReader["IM_EntryDate"].ToString());
                    }

                    OrderItem.OrderNo__IM_OrderNo = mySqlDataReader["IM_OrderNo"].ToString();

                    if ((mySqlDataReader["IM_OrderDate"] != null) && (mySqlDataReader["IM_OrderDate"].ToString() != ""))
                    {
                        OrderItem.OrderDate__IM_OrderDate = Convert.ToDateTime(mySqlDataReader["IM_OrderDate"].ToString());
                    }

                    OrderItem.ChallanNo__IM_ChallanNo = mySqlDataReader["IM_ChallanNo"].ToString();

                    if ((mySqlDataReader["IM_ChallanDate"] != null) && (mySqlDataReader["IM_ChallanDate"].ToString() != ""))
                    {
                        OrderItem.ChallanDate__IM_ChallanDate = Convert.ToDateTime(mySqlDataReader["IM_ChallanDate"].ToString());
                    }
                    OrderItem.LRNo__IM_LRNo = mySqlDataReader["IM_LRNo"].ToString();

                    if ((mySqlDataReader["IM_LRDate"] != null) && (mySqlDataReader["IM_LRDate"].ToString() != ""))
                    {
                        OrderItem.LRDate__IM_LRDate = Convert.ToDateTime(mySqlDataReader["IM_LRDate"].ToString());
                    }
                    
                    OrderItem.CustRefNo__IM_CustRefNo = mySqlDataReader["IM_CustRefNo"].ToString();
                    OrderItem.OtherRef__IM_OtherRef = mySqlDataReader["IM_OtherRef"].ToString();
                    OrderItem.BaleNo__IM_BaleNo = mySqlDataReader["IM_BaleNo"].ToString();
                    // int.Parse fails on an empty or NULL value just as Convert does, ending the
                    // call through the catch block.
                    OrderItem.NoOFBale__IM_NoOfBale = int.Parse(mySqlDataReader["IM_NoOfBale"].ToString());
                    OrderItem.CashCredit__IM_CashCredit = mySqlDataReader["IM_CashCredit"].ToString();

                    OrderItem.PartyId__IM_CPartyId = Convert.ToInt32(mySqlDataReader["IM_CPartyId"].ToString()); 
                    OrderItem.CustomerAdd__IM_CustAdd = mySqlDataReader["IM_CustAdd"].ToString(); 
                    OrderItem.CustomerId__IM_CustId = int.Parse(mySqlDataReader["IM_CustId"].ToString());
                    // CustName, City, SalesAccName and HasteName come from the aliased columns of
                    // the joined account tables, not from order_master.
                    OrderItem.CustName = mySqlDataReader["CustName"].ToString();
                    OrderItem.City = mySqlDataReader["City"].ToString();

                    OrderItem.SuppPartyId__IM_SPartyId = Convert.ToInt32(mySqlDataReader["IM_SPartyId"].ToString());
                    OrderItem.SalesAccId__IM_SalesAccId = Convert.ToInt32(mySqlDataReader["IM_SalesAccId"].ToString());

                    if ((mySqlDataReader["IM_Tax1AccId"] != null) && (mySqlDataReader["IM_Tax1AccId"].ToString() != ""))
                    {
                        OrderItem.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(mySqlDataReader["IM_Tax1AccId"].ToString());
                    }
                    if ((mySqlDataReader["IM_Tax2AccId"] != null) && (mySqlDataReader["IM_Tax2AccId"].ToString() != ""))
                    {
                        OrderItem.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(mySqlDataReader["IM_Tax2AccId"].ToString());
                    }
                    

                    OrderItem.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(mySqlDataReader["IM_SalesDrAccId"].ToString());
                    OrderItem.AgentId__IM_AgentId =Convert.ToInt32( mySqlDataReader["IM_AgentId"].ToString());
                    OrderItem.SalesAccName = mySqlDataReader["SalesAccName"].ToString();
                    OrderItem.SubAgentId__IM_SubAgentId = Convert.ToInt32(mySqlDataReader["IM_SubAgentId"].ToString());

                    OrderItem.HasteId__IM_HasteId = Convert.ToInt32(mySqlDataReader["IM_HasteId"].ToString());
                    OrderItem.HasteName = mySqlDataReader["HasteName"].ToString();
                    OrderItem.TransportName__IM_Transport = mySqlDataReader["IM_Transport"].ToString();
                    OrderItem.From__IM_From = mySqlDataReader["IM_From"].ToString();
                    OrderItem.To__IM_To = mySqlDataReader["IM_To"].ToString();
                    OrderItem.DeliveryAt__IM_DeliveryAt = mySqlDataReader["IM_DeliveryAt"].ToString();
                    OrderItem.Freight__IM_Freight = mySqlDataReader["IM_Freight"].ToString();
                    OrderItem.Weight__IM_Weight = mySqlDataReader["IM_Weight"].ToString();
                    OrderItem.Courier__IM_Courier = mySqlDataReader["IM_Courier"].ToString();
                    OrderItem.Insurance__IM_Insurance = mySqlDataReader["IM_Insurance"].ToString();
                    OrderItem.Rno__IM_RNo = mySqlDataReader["IM_Rno"].ToString();
                    OrderItem.Remarks1__IM_Remarks1 = mySqlDataReader["IM_Remarks1"].ToString();
                    OrderItem.Remarks2__IM_Remarks2 = mySqlDataReader["IM_Remarks2"].ToString();
                    OrderItem.Remarks3__IM_Remarks3 = mySqlDataReader["IM_Remarks3"].ToString();
                    OrderItem.Note1__IM_Note1 = mySqlDataReader["IM_Note1"].ToString();
                    OrderItem.Note2__IM_Note2 = mySqlDataReader["IM_Note2"].ToString();
                    OrderItem.Note3__IM_Note3 = mySqlDataReader["IM_Note3"].ToString();
                    // Amount columns are parsed as doubles without a guard, so a NULL here also
                    // aborts the whole read.
                    OrderItem.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt01"].ToString());
                    OrderItem.Charges01Desc__IM_Charges01Desc = mySqlDataReader["IM_Charges01Desc"].ToString();
                    // Percentage columns are kept as text, unlike their amounts.
                    OrderItem.Charges01Perc__IM_Charges01Perc = mySqlDataReader["IM_Charges01Perc"].ToString();
                    OrderItem.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(mySqlDataReader["IM_Charges01Amt"].ToString());
                    OrderItem.Charges02Desc__IM_Charges02Desc = mySqlDataReader["IM_Charges02Desc"].ToString();
                    OrderItem.Charges02Perc__IM_Charges02Perc = mySqlDataReader["IM_Charges02Perc"].ToString();
                    OrderItem.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(mySqlDataReader["IM_Charges02Amt"].ToString());
                    OrderItem.Charges03Desc__IM_Charges03Desc = mySqlDataReader["IM_Charges03Desc"].ToString();
                    OrderItem.Charges03Perc__IM_Charges03Perc = mySqlDataReader["IM_Charges03Perc"].ToString();
                    OrderItem.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(mySqlDataReader["IM_Charges03Amt"].ToString());
                    OrderItem.Charges04Desc__IM_Charges04Desc = mySqlDataReader["IM_Charges04Desc"].ToString();
                    OrderItem.Charges04Perc__IM_Charges04Perc = mySqlDataReader["IM_Charges04Perc"].ToString();
                    OrderItem.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(mySqlDataReader["IM_Charges04Amt"].ToString());
                    OrderItem.Charges05Desc__IM_Charges05Desc = mySqlDataReader["IM_Charges05Desc"].ToString();
                    OrderItem.Charges05Perc__IM_Charges05Perc = mySqlDataReader["IM_Charges05Perc"].ToString();
                    OrderItem.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(mySqlDataReader["IM_Charges05Amt"].ToString());
                    OrderItem.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt02"].ToString());
                    OrderItem.Tax01Desc__IM_Tax01Desc = mySqlDataReader["IM_Tax01Desc"].ToString();
                    OrderItem.Tax01Perc__IM_Tax01Perc = mySqlDataReader["IM_Tax01Perc"].ToString();
                    OrderItem.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(mySqlDataReader["IM_Tax01Amt"].ToString());
                    OrderItem.Tax02Desc__IM_Tax02Desc = mySqlDataReader["IM_Tax02Desc"].ToString();
                    OrderItem.Tax02Perc__IM_Tax02Perc = mySqlDataReader["IM_Tax02Perc"].ToString();
                    OrderItem.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(mySqlDataReader["IM_Tax02Amt"].ToString());
                    OrderItem.Tax03Des__IM_Tax03Desc = mySqlDataReader["IM_Tax03Desc"].ToString();
                    OrderItem.Tax03Perc__IM_Tax03Perc = mySqlDataReader["IM_Tax03Perc"].ToString();
                    OrderItem.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(mySqlDataReader["IM_Tax03Amt"].ToString());
                    OrderItem.Tax04Desc__IM_Tax04Desc = mySqlDataReader["IM_Tax04Desc"].ToString();
                    OrderItem.Tax04Perc__IM_Tax04Perc = mySqlDataReader["IM_Tax04Perc"].ToString();
                    OrderItem.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(mySqlDataReader["IM_Tax04Amt"].ToString());
                    OrderItem.Tax05Desc__IM_Tax05Desc = mySqlDataReader["IM_Tax05Desc"].ToString();
                    OrderItem.Tax05Perc__IM_Tax05Perc = mySqlDataReader["IM_Tax05Perc"].ToString();
                    OrderItem.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(mySqlDataReader["IM_Tax05Amt"].ToString());
                    OrderItem.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt03"].ToString());
                    OrderItem.Charges06Desc__IM_Charges06Desc = mySqlDataReader["IM_Charges06Desc"].ToString();
                    OrderItem.Charges06Perc__IM_Charges06Perc = mySqlDataReader["IM_Charges06Perc"].ToString();
                    OrderItem.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(mySqlDataReader["IM_Charges06Amt"].ToString());
                    OrderItem.Charges07Desc__IM_Charges07Desc = mySqlDataReader["IM_Charges07Desc"].ToString();
                    OrderItem.Charges07Perc__IM_Charges07Perc = mySqlDataReader["IM_Charges07Perc"].ToString();
                    OrderItem.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(mySqlDataReader["IM_Charges07Amt"].ToString());
                    OrderItem.Charges08Desc__IM_Charges08Desc = mySqlDataReader["IM_Charges08Desc"].ToString();
                    OrderItem.Charges08Perc__IM_Charges08Perc = mySqlDataReader["IM_Charges08Perc"].ToString();
                    OrderItem.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(mySqlDataReader["IM_Charges08Amt"].ToString());
                    OrderItem.Charges09Desc__IM_Charges09Desc = mySqlDataReader["IM_Charges09Desc"].ToString();
                    OrderItem.Charges09Perc__IM_Charges09Perc = mySqlDataReader["IM_Charges09Perc"].ToString();
                    OrderItem.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(mySqlDataReader["IM_Charges09Amt"].ToString());
                    OrderItem.Charges10Desc__IM_Charges10Desc = mySqlDataReader["IM_Charges10Desc"].ToString();
                    OrderItem.Charges10Perc__IM_Charges10Perc = mySqlDataReader["IM_Charges10Perc"].ToString();
                    OrderItem.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(mySqlDataReader["IM_Charges10Amt"].ToString());
                    OrderItem.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt04"].ToString());
                    OrderItem.tax06Desc__IM_Tax06Desc = mySqlDataReader["IM_Tax06Desc"].ToString();
                    OrderItem.Tax06Perc__IM_Tax06Perc = mySqlDataReader["IM_Tax06Perc"].ToString();
                    OrderItem.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(mySqlDataReader["IM_Tax06Amt"].ToString());
                    OrderItem.tax07Desc__IM_Tax07Desc = mySqlDataReader["IM_Tax07Desc"].ToString();
                    OrderItem.Tax07Perc__IM_Tax07Perc = mySqlDataReader["IM_Tax07Perc"].ToString();
                    OrderItem.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(mySqlDataReader["IM_Tax07Amt"].ToString());
                    OrderItem.tax08Desc__IM_Tax08Desc = mySqlDataReader["IM_Tax08Desc"].ToString();
                    OrderItem.Tax08Perc__IM_Tax08Perc = mySqlDataReader["IM_Tax08Perc"].ToString();
                    OrderItem.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(mySqlDataReader["IM_Tax08Amt"].ToString());
                    OrderItem.tax09Desc__IM_Tax09Desc = mySqlDataReader["IM_Tax09Desc"].ToString();
                    OrderItem.Tax09Perc__IM_Tax09Perc = mySqlDataReader["IM_Tax09Perc"].ToString();
                    OrderItem.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(mySqlDataReader["IM_Tax09Amt"].ToString());
                    OrderItem.tax10Desc__IM_Tax10Desc = mySqlDataReader["IM_Tax10Desc"].ToString();
                    OrderItem.Tax10Perc__IM_Tax10Perc = mySqlDataReader["IM_Tax10Perc"].ToString();
                    OrderItem.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(mySqlDataReader["IM_Tax10Amt"].ToString());
                    OrderItem.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt05"].ToString());
                    OrderItem.Charges11Desc__IM_Charges11Desc = mySqlDataReader["IM_Charges11Desc"].ToString();
                    OrderItem.Charges11Perc__IM_Charges11Perc = mySqlDataReader["IM_Charges11Perc"].ToString();
                    OrderItem.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(mySqlDataReader["IM_Charges11Amt"].ToString());
                    OrderItem.Charges12Desc__IM_Charges12Desc = mySqlDataReader["IM_Charges12Desc"].ToString();
                    OrderItem.Charges12Perc__IM_Charges12Perc = mySqlDataReader["IM_Charges12Perc"].ToString();
                    OrderItem.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(mySqlDataReader["IM_Charges12Amt"].ToString());
                    OrderItem.Charges13Desc__IM_Charges13Desc = mySqlDataReader["IM_Charges13Desc"].ToString();
                    OrderItem.Charges13Perc__IM_Charges13Perc = mySqlDataReader["IM_Charges13Perc"].ToString();
                    OrderItem.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(mySqlDataReader["IM_Charges13Amt"].ToString());
                    OrderItem.Charges14Desc__IM_Charges14Desc = mySqlDataReader["IM_Charges14Desc"].ToString();
                    OrderItem.Charges14Perc__IM_Charges14Perc = mySqlDataReader["IM_Charges14Perc"].ToString();
                    OrderItem.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(mySqlDataReader["IM_Charges14Amt"].ToString());
                    OrderItem.Charges15Desc__IM_Charges15Desc = mySqlDataReader["IM_Charges15Desc"].ToString();
                    OrderItem.Charges15Perc__IM_Charges15Perc = mySqlDataReader["IM_Charges15Perc"].ToString();
                    OrderItem.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(mySqlDataReader["IM_Charges15Amt"].ToString());
                    OrderItem.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt06"].ToString());
                    OrderItem.RoundOff__IM_RndOff = Convert.ToDouble(mySqlDataReader["IM_RndOff"].ToString());
                    OrderItem.BillAmt__IM_BillAmt = Convert.ToDouble(mySqlDataReader["IM_BillAmt"].ToString());
                    // TotalQty is the summed IT_PCs from the tb subquery joined inside IM1.
                    OrderItem.TotalQuntityBill = Convert.ToDouble(mySqlDataReader["TotalQty"].ToString());
                    OrderItem.AddInStock__IM_AddInStock = mySqlDataReader["IM_AddInStock"].ToString();
                    OrderItem.VoucherId__IM_VoucherId =Convert.ToInt64( mySqlDataReader["IM_VoucherId"].ToString());
                    OrderItem.PymtDays__IM_PymtDays =Convert.ToInt32( mySqlDataReader["IM_PymtDays"].ToString());
                    OrderItem.PaymentRemarks__IM_PaymentRemarks = mySqlDataReader["IM_PaymentRemarks"].ToString();

                    // ChallanIds is set only when the column holds text; otherwise the Order's
                    // starting value remains.
                    if ((mySqlDataReader["IM_ChallanIds"] != null) && (mySqlDataReader["IM_ChallanIds"].ToString() != ""))
                    {
                        OrderItem.ChallanId__IM_ChallanIds = mySqlDataReader["IM_ChallanIds"].ToString();
                    }

                    OrderItem.Paid__IM_Paid = mySqlDataReader["IM_Paid"].ToString();
                    OrderItem.Cleared__IM_Cleared = mySqlDataReader["IM_Cleared"].ToString();

                    // RcvdPcs is the challan piece sum from cm1. When the order has no challan
                    // lines it stays 0.
                    if ((mySqlDataReader["RcvdPcs"] != null) && (mySqlDataReader["RcvdPcs"].ToString() != ""))
                    {
                        PCQty = double.Parse(mySqlDataReader["RcvdPcs"].ToString());
                    }

                    // Despite its name, ChallanQty receives RcvdInvPcs, the invoice piece sum from
                    // Inv. It stays 0 when Inv has no row for the order.
                    if ((mySqlDataReader["RcvdInvPcs"] != null) && (mySqlDataReader["RcvdInvPcs"].ToString() != ""))
                    {
                        ChallanQty = double.Parse(mySqlDataReader["RcvdInvPcs"].ToString());
                    }

                    // ManualCleared is set only when tb1 matched, that is, when at least one line
                    // is marked 'T'.
                    if ((mySqlDataReader["manualcleared"] != null) && (mySqlDataReader["manualcleared"].ToString() != ""))
                    {
                        OrderItem.ManualCleared = int.Parse(mySqlDataReader["manualcleared"].ToString());
                    }

                    
                    // An order with 40 challan pieces and 10 invoice pieces gets InvQty 50. An
                    // order with neither gets 0.
                    OrderItem.InvQty = PCQty + ChallanQty;
                                 

                    OrderList.Add(OrderItem);
                }

                // MySQL allows one open reader per connection, so closing it here frees the
                // connection for the next query.
                mySqlDataReader.Close();


                return OrderList;
            }
            catch (System.Exception ex)
            {
                // The message names the runtime class and this method, followed by the exception
                // text and source.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                      + " Source : " + ex.Source;
                // The message box blocks the calling thread until it is dismissed, and only then
                // is the log written.
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);

                // Callers must check for null, which stands for a failure here, while an empty
                // list means nothing matched.
                return null;
            }

        }

    }
}
