/*
 * Loads order lists and order quantities from MySQL for screens that pick or report orders. The
 * two DataTable readers build one SELECT step by step: a fixed join of each order with its account
 * names and transaction total, one AND clause per filter value that is set, and a LEFT JOIN to
 * what was later invoiced or challaned against each order. The scalar readers sum what was billed
 * against one order, and the ReadOrderNo overloads turn query rows into Defination.Order objects
 * for selection lists. All methods store their connection in the shared cn field before running
 * their command. On any exception they show and log the message and return an empty, 0 or null
 * result instead of throwing.
 */
using LorraTor;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {

        #region Loading Data
        /// <summary>
        /// Fills dt with one row per matching order, carrying the order's columns, its party names,
        /// its total ordered pieces (TotalQty), the pieces invoiced so far (InvQty), the
        /// comma-joined invoice numbers (InvNo) and the remainder (PendingQty). DateType selects
        /// which date column the FromDate/ToDate range applies to, and a non-empty Flag restricts
        /// IM_Cleared to that value.
        /// </summary>
        public void ReadAll_OrderListAgency_DataTable(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter, string DateType, string Flag)
        {
            try
            {
                // The connection goes into the shared cn field, so another method on this instance
                // that reassigns cn before this one closes it would swap the connection out from
                // under it.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();

                string FromDate = "", ToDate = "", SQuery = "";
                // Dates are sent as yyyy-MM-dd text so they can be compared with date(M.IM_Date)
                // and IM_EntryDate without any time part.
                FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // Orders with no invoice lines get NULL from the LEFT JOIN, and IFNULL turns that
                // into 0. For example, TotalQty 100 with no invoices gives InvQty 0 and PendingQty
                // 100, while 30 invoiced pieces give InvQty 30 and PendingQty 70.
                SQuery = "select *,IFNULL(Inv,0) InvQty,IFNULL(B.InvNo1,'') InvNo,(TotalQty - IFNULL(Inv,0))PendingQty ";
                SQuery += " from ( select M.*, tb.*, A.Am_AccName CustMain, B.Am_AccName CustName ,C.Am_AccName SuppMain ,D.Am_AccName SuppName,E.Am_AccName AgentName,  AD.AD_City  City,AD.AD_CGSTNo GSTNo  ,F.AM_AccName Cust2Name ";
                // These are comma (inner) joins, so an order appears only if all six account
                // roles, the customer's account_detail row and at least one order_transaction row
                // exist. An order missing any of them is silently left out of the list.
                SQuery += " from order_master M, account_master A, account_master B,  account_master C,account_master D,account_master E,account_master F,  account_detail AD , ";
                // tb totals IT_PCs per order, because order_transaction rows point at their order
                // through IT_Id, and M.IM_Id=tb.ItemId joins that total back to the order.
                SQuery += " (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from order_transaction T group by T.IT_Id) tb ";
                SQuery += " where  M.IM_CustId = AD.AD_AccId and M.IM_Id=tb.ItemId and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId = E.AM_AccId and M.IM_Cust2Id = F.AM_AccId ";


                // The year clause is added only when the whole filter range lies inside the
                // company's period. A range that reaches outside that period is matched on dates
                // alone, across every IM_Year.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    SQuery = SQuery + " And M.IM_Year = @CurrentYear ";
                    cmd.Parameters.AddWithValue("@CurrentYear", Convert.ToString(objCmp.CurrentYear));
                }

                // The two DateType checks are independent. Any value other than "OrderDate" or
                // "EntryDate" adds no date condition, so the whole range is ignored.
                if (DateType.ToString() == "OrderDate")
                {
                    SQuery = SQuery + "  and  date(M.IM_Date) BETWEEN  (@FromDate) and (@ToDate)";
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@ToDate", ToDate);
                }

                if (DateType.ToString() == "EntryDate")
                {
                    SQuery = SQuery + " and M.IM_EntryDate BETWEEN (@EntryFromDate) and (@EntryToDate)";
                    cmd.Parameters.AddWithValue("@EntryFromDate", FromDate);
                    cmd.Parameters.AddWithValue("@EntryToDate", ToDate);
                }

                // An id of 0 means no filter for that role. Each parameter is added only together
                // with its clause, so the command never holds a parameter that the SQL does not
                // name.
                if (ObjInvoiceFilter.PartyId != 0)
                {
                    SQuery = SQuery + " and M.IM_CPartyId=@PartyId";
                    cmd.Parameters.AddWithValue("@PartyId", ObjInvoiceFilter.PartyId);
                }

                if (ObjInvoiceFilter.CustId != 0)
                {
                    SQuery = SQuery + " and M.IM_CustId=@CustId";
                    cmd.Parameters.AddWithValue("@CustId", ObjInvoiceFilter.CustId);
                }

                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    SQuery = SQuery + " and M.IM_Cust2Id=@Cust2Id";
                    cmd.Parameters.AddWithValue("@Cust2Id", ObjInvoiceFilter.Cust2Id);
                }

                if (ObjInvoiceFilter.SuppId != 0)
                {
                    SQuery = SQuery + " and M.IM_SuppId=@SuppId";
                    cmd.Parameters.AddWithValue("@SuppId", ObjInvoiceFilter.SuppId);
                }

                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    SQuery = SQuery + " and M.IM_SPartyId=@SuppPartyId";
                    cmd.Parameters.AddWithValue("@SuppPartyId", ObjInvoiceFilter.SuppPartyId);
                }

                // "--All--" is the value that turns the IM_Remarks2 filter off. Any other text
                // must match IM_Remarks2 exactly.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    SQuery = SQuery + " and M.IM_Remarks2=@StationType";
                    cmd.Parameters.AddWithValue("@StationType", ObjInvoiceFilter.StationType.ToString());
                }


                if (ObjInvoiceFilter.AgentId != 0)
                {
                    SQuery = SQuery + " and M.IM_AgentId=@AgentId";
                    cmd.Parameters.AddWithValue("@AgentId", ObjInvoiceFilter.AgentId);
                }

                // Empty strings disable the text filters. A null string here is not equal to ""
                // and would add a clause comparing the column with NULL, which matches no rows.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    SQuery = SQuery + " and M.IM_InvNo=@InvoiceNo";
                    cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                }

                if (ObjInvoiceFilter.LRNo != "")
                {
                    // The LR number filter is a prefix match: "12" matches "12", "123" and "12A".
                    SQuery = SQuery + " and M.IM_LRNo Like CONCAT(@LRNo, '%')";
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                }

                if (ObjInvoiceFilter.TransportName != "")
                {
                    SQuery = SQuery + " and M.IM_Transport = @TransportName";
                    cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName);
                }

                // -1 means no bound, so 0 is a real lower or upper limit. Both bounds together
                // form an inclusive range on IM_BillAmt.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    SQuery = SQuery + " and M.IM_BillAmt >= @AmountFrom";
                    cmd.Parameters.AddWithValue("@AmountFrom", ObjInvoiceFilter.AmountFrom);
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    SQuery = SQuery + " and M.IM_BillAmt <= @AmountTo";
                    cmd.Parameters.AddWithValue("@AmountTo", ObjInvoiceFilter.AmountTo);
                }

                if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    SQuery = SQuery + " and M.IM_CustRefNo=@CustRefNo";
                    cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo);
                }

                if (ObjInvoiceFilter.City != "")
                {
                    // The literal text "null" selects customers whose city is stored as a single
                    // space. No parameter is added on this branch because the value is written
                    // into the SQL.
                    if (ObjInvoiceFilter.City.ToString() == "null")
                    {
                        SQuery += " and AD.AD_City  = ' ' ";

                    }
                    else
                    {
                        SQuery = SQuery + " and AD.AD_City  = @City";
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }

                // Flag is compared with IM_Cleared as given, and an empty Flag lists cleared and
                // uncleared orders alike.
                if (Flag != "")
                {
                    SQuery = SQuery + "  and M.IM_Cleared = @Flag";
                    cmd.Parameters.AddWithValue("@Flag", Flag);
                }


                // Only a positive UserId filters, so 0 and negative ids both mean all users.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    SQuery = SQuery + " and M.IM_UserId=@UserId";
                    cmd.Parameters.AddWithValue("@UserId", ObjInvoiceFilter.UserId);
                }

                // This closes the filtered order set as derived table A. The invoice totals are
                // then left-joined onto it so that orders with nothing invoiced still appear.
                SQuery += " Order By M.IM_EntryDate,M.IM_InvNo  ) A LEFT JOIN ";
                // B has one row per order id, with the summed invoiced pieces and the distinct
                // invoice numbers joined by commas. For example, invoices 7 and 9 against the same
                // order give "7,9".
                SQuery += " (select sum(IT_Pcs) Inv ,IM_OrderId,group_concat(distinct(IM_InvNo)) InvNo1 from invoice_transaction IT,invoice_master IM where IT.IT_Id = IM.IM_Id  GROUP BY IM_OrderId)B  ";
                SQuery += "  ON B.IM_OrderId = A.IM_Id ";

                // The outer ORDER BY sets the order of the rows returned. The one inside A does
                // not carry through the join.
                SQuery += " Order By A.IM_EntryDate,A.IM_InvNo";


                cmd.CommandText = SQuery;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                // Fill adds rows to the caller's table rather than replacing it, so a reused table
                // keeps earlier rows unless the caller clears it first.
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                // Errors are shown and logged here, not rethrown. On failure dt keeps whatever
                // rows it had, and the caller gets no other signal.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Same filter pipeline as ReadAll_OrderListAgency_DataTable, with these differences:
        /// quantities are IT_Mtrs rather than pieces, the sixth party is the Haste account
        /// (HasteName) instead of the second customer, CustRefNo is matched against IM_OrderNo, and
        /// progress is measured against challans instead of invoices. The result has no invoice
        /// number column.
        /// </summary>
        public void ReadAll_OrderList_WELNEFEN_DataTable(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter, string DateType, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();

                string FromDate = "", ToDate = "", SQuery = "";
                FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                SQuery = "select *,IFNULL(Inv,0) InvQty,(TotalQty - IFNULL(Inv,0))PendingQty from ( select M.*, tb.*, A.Am_AccName CustMain, B.Am_AccName CustName ,C.Am_AccName SuppMain ,D.Am_AccName SuppName,E.Am_AccName AgentName,  AD.AD_City  City  ,F.AM_AccName HasteName ";
                SQuery += " from order_master M, account_master A, account_master B,  account_master C,account_master D,account_master E,account_master F,  account_detail AD , ";
                // TotalQty here is the summed IT_Mtrs of the order's lines, so PendingQty is in
                // metres.
                SQuery += " (select T.IT_Id ItemId,sum(T.IT_Mtrs) TotalQty from order_transaction T group by T.IT_Id) tb ";
                // The inner join on IM_HasteId drops any order whose Haste account is missing from
                // account_master.
                SQuery += " where  M.IM_CustId = AD.AD_AccId and M.IM_Id=tb.ItemId and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId = E.AM_AccId and M.IM_HasteId = F.AM_AccId ";

                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    SQuery = SQuery + " And M.IM_Year = @CurrentYear ";
                    cmd.Parameters.AddWithValue("@CurrentYear", Convert.ToString(objCmp.CurrentYear));
                }

                if (DateType.ToString() == "OrderDate")
                {
                    SQuery = SQuery + "  and  date(M.IM_Date) BETWEEN  (@FromDate) and (@ToDate)";
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@ToDate", ToDate);
                }

                if (DateType.ToString() == "EntryDate")
                {
                    SQuery = SQuery + " and M.IM_EntryDate BETWEEN (@EntryFromDate) and (@EntryToDate)";
                    cmd.Parameters.AddWithValue("@EntryFromDate", FromDate);
                    cmd.Parameters.AddWithValue("@EntryToDate", ToDate);
                }

                if (ObjInvoiceFilter.PartyId != 0)
                {
                    SQuery = SQuery + " and M.IM_CPartyId=@PartyId";
                    cmd.Parameters.AddWithValue("@PartyId", ObjInvoiceFilter.PartyId);
                }

                if (ObjInvoiceFilter.CustId != 0)
                {
                    SQuery = SQuery + " and M.IM_CustId=@CustId";
                    cmd.Parameters.AddWithValue("@CustId", ObjInvoiceFilter.CustId);
                }

                // This still filters IM_Cust2Id even though this query does not join or return the
                // Cust2 account name.
                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    SQuery = SQuery + " and M.IM_Cust2Id=@Cust2Id";
                    cmd.Parameters.AddWithValue("@Cust2Id", ObjInvoiceFilter.Cust2Id);
                }

                if (ObjInvoiceFilter.SuppId != 0)
                {
                    SQuery = SQuery + " and M.IM_SuppId=@SuppId";
                    cmd.Parameters.AddWithValue("@SuppId", ObjInvoiceFilter.SuppId);
                }

                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    SQuery = SQuery + " and M.IM_SPartyId=@SuppPartyId";
                    cmd.Parameters.AddWithValue("@SuppPartyId", ObjInvoiceFilter.SuppPartyId);
                }

                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    SQuery = SQuery + " and M.IM_Remarks2=@StationType";
                    cmd.Parameters.AddWithValue("@StationType", ObjInvoiceFilter.StationType.ToString());
                }


                if (ObjInvoiceFilter.AgentId != 0)
                {
                    SQuery = SQuery + " and M.IM_AgentId=@AgentId";
                    cmd.Parameters.AddWithValue("@AgentId", ObjInvoiceFilter.AgentId);
                }

                // A HasteId of 0 leaves the Haste party unfiltered.
                if (ObjInvoiceFilter.HasteId != 0)
                {
                    SQuery = SQuery + " and M.IM_HasteId=@HasteId";
                    cmd.Parameters.AddWithValue("@HasteId", ObjInvoiceFilter.HasteId);
                }

                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    SQuery = SQuery + " and M.IM_InvNo=@InvoiceNo";
                    cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                }

                if (ObjInvoiceFilter.LRNo != "")
                {
                    SQuery = SQuery + " and M.IM_LRNo Like CONCAT(@LRNo, '%')";
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                }

                if (ObjInvoiceFilter.TransportName != "")
                {
                    SQuery = SQuery + " and M.IM_Transport = @TransportName";
                    cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName);
                }

                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    SQuery = SQuery + " and M.IM_BillAmt >= @AmountFrom";
                    cmd.Parameters.AddWithValue("@AmountFrom", ObjInvoiceFilter.AmountFrom);
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    SQuery = SQuery + " and M.IM_BillAmt <= @AmountTo";
                    cmd.Parameters.AddWithValue("@AmountTo", ObjInvoiceFilter.AmountTo);
                }

                if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    // In this list the customer reference text is compared with IM_OrderNo, not
                    // IM_CustRefNo.
                    SQuery = SQuery + " and M.IM_OrderNo=@CustRefNo";
                    cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo);
                }

                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City.ToString() == "null")
                    {
                        SQuery += " and AD.AD_City  = ' ' ";

                    }
                    else
                    {
                        SQuery = SQuery + " and AD.AD_City  = @City";
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }

                if (Flag != "")
                {
                    SQuery = SQuery + "  and M.IM_Cleared = @Flag";
                    cmd.Parameters.AddWithValue("@Flag", Flag);
                }


                if (ObjInvoiceFilter.UserId > 0)
                {
                    SQuery = SQuery + " and M.IM_UserId=@UserId";
                    cmd.Parameters.AddWithValue("@UserId", ObjInvoiceFilter.UserId);
                }

                SQuery += " Order By M.IM_EntryDate,M.IM_InvNo  ) A LEFT JOIN ";
                // Summed challan metres per order form Inv. An order with no challan lines gets
                // InvQty 0 and PendingQty equal to TotalQty.
                SQuery += " (select sum(IT_Mtrs) Inv ,IM_OrderId from challan_transaction IT,challan_master IM where IT.IT_Id = IM.IM_Id  GROUP BY IM_OrderId)B  ";
                SQuery += "  ON B.IM_OrderId = A.IM_Id ";

                SQuery += " Order By A.IM_EntryDate,A.IM_InvNo";


                cmd.CommandText = SQuery;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        // To Get Order Pending Qty and Received Qty
        public double ReadInvoiceOrderQty(long OrderId)
        {
            // Returns the total pieces on all invoices whose IM_OrderId is OrderId.
            try
            {
                cn = objCmp.ConnectForReader(2);
                string SQuery = "";
                // An aggregate with no GROUP BY always returns exactly one row. When nothing
                // matches, InvQty is NULL, its ToString is "", and Qty stays 0.
                SQuery = "select sum(It_Pcs) InvQty from invoice_transaction where IT_Id in  (select IM_Id from invoice_master "
                         + " where IM_OrderId = @OrderId)";
                MySqlCommand cmd = new MySqlCommand(SQuery, cn);
                cmd.Parameters.AddWithValue("@OrderId", OrderId);
                MySqlDataReader dr = cmd.ExecuteReader();

                double Qty = 0;

                if (dr.HasRows)
                {
                    dr.Read();
                    if (dr["InvQty"].ToString() != "" && dr["InvQty"] != null)
                    {
                        // The sum is parsed from its text form, so a decimal value goes through
                        // the current culture's number format both ways.
                        Qty = Convert.ToDouble(dr["InvQty"].ToString());
                    }
                }

                dr.Close();
                return Qty;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failure also returns 0, which the caller cannot tell apart from an order with
                // nothing invoiced.
                return 0;
            }
        }

        // To Get Order Pending Qty and Received Qty
        public double ReadChallanOrderQty(long OrderId)
        {
            // Same as ReadInvoiceOrderQty but sums pieces on challans linked to OrderId. No
            // challans and any error both give 0.
            try
            {
                cn = objCmp.ConnectForReader(2);
                string SQuery = "";
                SQuery = "select sum(It_Pcs) InvQty from challan_transaction where IT_Id in  (select IM_Id from challan_master"
                         + " where IM_OrderId = @OrderId)";
                MySqlCommand cmd = new MySqlCommand(SQuery, cn);
                cmd.Parameters.AddWithValue("@OrderId", OrderId);
                MySqlDataReader dr = cmd.ExecuteReader();

                double Qty = 0;

                if (dr.HasRows)
                {
                    dr.Read();
                    if (dr["InvQty"].ToString() != "" && dr["InvQty"] != null)
                    {
                        Qty = Convert.ToDouble(dr["InvQty"].ToString());
                    }
                }

                dr.Close();
                return Qty;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Lists the open orders between the counter-party pair, one entry per order. Each entry
        /// holds its line count, total pieces, and the pieces already invoiced. Returns an empty
        /// list when nothing matches and null when the query or a conversion fails.
        /// </summary>
        public List<Defination.Order> ReadOrderNo(long CustId, long SuppId)
        {

            try
            {
                List<Defination.Order> oList = new List<Defination.Order>();
                cn = objCmp.ConnectForReader(0);
                string SQuery = "";
                SQuery = SQuery + " select * from ( " + Environment.NewLine;
                SQuery = SQuery + "  select  IM_Id,IM_InvoiceNo,IM_Date,IM_CustId,IM_SuppId, " + Environment.NewLine;
                SQuery = SQuery + "   count(*) items, sum(IT_Pcs) Qty, " + Environment.NewLine;
                SQuery = SQuery + "   AMC.AM_AccName CustName ,AMS.AM_AccName SuppName   " + Environment.NewLine;
                SQuery = SQuery + "   from  order_master IM   ,account_master AMC,account_master AMS, order_transaction IT " + Environment.NewLine;
                SQuery = SQuery + "   where  IM.IM_CustId = AMC.AM_AccID and   IM.IM_SuppId = AMS.AM_AccId and IM.IM_Id = IT.IT_Id " + Environment.NewLine;
                // CustId is matched against IM_CPartyId and SuppId against IM_SPartyId, not
                // against IM_CustId or IM_SuppId. Orders with IM_Cleared 'T' are left out.
                SQuery = SQuery + "  and IM.IM_CPartyId = @CustId and IM.IM_SPartyId = @SuppId and IM.IM_Cleared != 'T'   " + Environment.NewLine;
                // Grouping by IT.IT_Id, which equals IM.IM_Id, gives one row per order. items
                // counts its transaction lines and Qty sums their pieces.
                SQuery = SQuery + "   group by IT.IT_Id " + Environment.NewLine;
                SQuery = SQuery + " ) A " + Environment.NewLine;
                SQuery = SQuery + " left join " + Environment.NewLine;
                SQuery = SQuery + " ( select   sum(IT_Pcs) InvQty, IM_OrderId from invoice_transaction IT,invoice_master IM  " + Environment.NewLine;
                // Invoices not tied to an order (IM_OrderId 0 or less) are left out of the
                // invoiced totals.
                SQuery = SQuery + "   where IM.IM_ID = IT.IT_Id  and IM.IM_OrderId > 0 " + Environment.NewLine;
                SQuery = SQuery + "   group by IM.IM_OrderId) B " + Environment.NewLine;
                SQuery = SQuery + "   on A.IM_Id = B.IM_OrderId " + Environment.NewLine;
                SQuery = SQuery + "   ORDER BY A.IM_Id ; " + Environment.NewLine;
                MySqlCommand cmd = new MySqlCommand(SQuery, cn);
                cmd.Parameters.AddWithValue("@CustId", CustId);
                cmd.Parameters.AddWithValue("@SuppId", SuppId);

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    Defination.Order oItem = new Defination.Order();
                    oItem.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    oItem.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        oItem.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }

                    // Convert.ToInt32 throws for ids outside the int range. The catch then returns
                    // null for the whole list.
                    oItem.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    oItem.CustName = dr["CustName"].ToString();

                    oItem.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    oItem.SupplierName = dr["SuppName"].ToString();

                    if (dr["Qty"].ToString() != "" && dr["Qty"].ToString() != "")
                    {
                        oItem.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dr["Qty"].ToString());
                    }

                    // The number of transaction lines is stored in SrNo__IT_SrNo, not a serial
                    // number.
                    oItem.OrderTrn.SrNo__IT_SrNo = int.Parse(dr["items"].ToString());

                    // InvQty is left at its default when the order has no invoices, because the
                    // left-joined value is DBNull and ToString gives "".
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "")
                    {
                        oItem.OrderTrn.InvQty__IT_InvQty = Convert.ToDouble(dr["InvQty"].ToString());
                    }


                    oList.Add(oItem);

                }
                dr.Close();
                return oList;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Lists the given customer's uncleared orders plus the order OrderId whatever its state or
        /// customer, so an already-linked order stays selectable. Each entry carries ordered
        /// pieces, line count and the pieces received on other challans. Returns null on failure.
        /// </summary>
        public List<Defination.Order> ReadOrderNo(long CustId, long InvoiceId, long OrderId)
        {

            try
            {
                List<Defination.Order> oList = new List<Defination.Order>();
                cn = objCmp.ConnectForReader(0);
                string SQuery = "";

                // AND binds tighter than OR, so the condition reads (customer matches and not
                // cleared) or id equals OrderId. An OrderId of 0 adds nothing unless an order has
                // id 0.
                SQuery = SQuery + "  SELECT * FROM (select   OM.* from order_master OM  where   OM.IM_CustId = @CustId  and   OM.IM_Cleared != 'T'  ";
                // OT1 gives each order's total pieces and line count. As a LEFT JOIN, orders with
                // no lines still appear with empty Qty and items.
                SQuery = SQuery + "  or   OM.IM_Id = @OrderId order by IM_Prefix,IM_InvNo )OM1 LEFT JOIN (select sum(It_Pcs) Qty ,Count(*) items,IT_Id ,IT_OrderId  ";
                SQuery = SQuery + "  from order_transaction group by IT_Id) OT1 ON OT1.IT_ID = OM1.IM_ID LEFT JOIN   ";
                // Challan lines marked cleared and lines of the challan InvoiceId are left out of
                // RcvdQty. For example, an order with 25 pieces on challan 7 and 40 on challan 9
                // gives RcvdQty 25 when InvoiceId is 9.
                SQuery = SQuery + "  (select sum(It_Pcs) RcvdQty, IT_OrderId,IT_ID from challan_transaction  where IT_Cleared !='T' ";
                // Challan totals are grouped by the order they reference (IT_OrderId) and joined
                // to that order's transaction total.
                SQuery = SQuery + "  AND IT_Id != @InvoiceId  group by IT_OrderId) CT1  ON  OT1.IT_Id = CT1.it_OrderId  ";

                MySqlCommand cmd = new MySqlCommand(SQuery, cn);
                cmd.Parameters.AddWithValue("@CustId", CustId);
                cmd.Parameters.AddWithValue("@OrderId", OrderId);
                cmd.Parameters.AddWithValue("@InvoiceId", InvoiceId);

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    Defination.Order oItem = new Defination.Order();
                    oItem.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    oItem.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    oItem.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();


                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        oItem.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }


                    oItem.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();


                    if (dr["Qty"] != null && dr["Qty"].ToString() != "")
                    {
                        oItem.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dr["Qty"].ToString());
                    }

                    if (dr["items"] != null && dr["items"].ToString() != "")
                    {
                        oItem.OrderTrn.SrNo__IT_SrNo = int.Parse(dr["items"].ToString());
                    }

                    // The received quantity goes into both InvQty fields, so either can be read as
                    // received quantity. Both stay at their defaults when nothing else has been
                    // received.
                    if (dr["RcvdQty"] != null && dr["RcvdQty"].ToString() != "")
                    {
                        oItem.InvQty = Convert.ToDouble(dr["RcvdQty"].ToString());
                        oItem.OrderTrn.InvQty__IT_InvQty = Convert.ToDouble(dr["RcvdQty"].ToString());
                    }


                    oList.Add(oItem);

                }
                dr.Close();
                return oList;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // null signals a failure here, while an empty list means no order matched.
                return null;
            }
        }


        #endregion

    }
}
