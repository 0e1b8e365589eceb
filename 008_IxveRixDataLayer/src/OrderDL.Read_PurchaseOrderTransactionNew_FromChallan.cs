/*
 * Loads one order's header and its item lines from MySQL, with each item's ordered, received and
 * pending piece counts. The method builds one query that groups the order's lines by item and sums
 * their pieces. It left-joins the pieces summed from challan lines for the same order and item,
 * then subtracts the two. Each reader row is copied into the caller's order object through the ref
 * parameter and into a new transaction added to the returned list. It uses the class members cn,
 * objCmp, LogMessage and oGlobal, and on any exception it closes the reader, shows and logs a
 * message, and returns null.
 */
namespace IxveRix.DataLayer
{
    using LorraTor;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class OrderDL
    {

         /// <summary>
         /// Id is matched against P.IT_Id, which joins to M.IM_Id, so it is the order master id.
         /// Every row carries the same master columns, so ObjOrder ends up holding that one header.
         /// If no row matches, ObjOrder is left untouched and an empty list comes back. A null
         /// return means an exception occurred.
         /// </summary>
         public List<Defination.OrderTransaction> Read_PurchaseOrderTransactionNew_FromChallan(long Id, ref Defination.Order ObjOrder)
         {
             // The reader is declared outside the try block so that the catch block can still
             // close it.
             MySqlDataReader dt = null;
             try
             {
                 // The connection is stored in the class field cn, and this method never closes
                 // it.
                 cn = objCmp.ConnectForReader(0);
                 string SQL;
                 List<Defination.OrderTransaction> lstTrans = new List<Defination.OrderTransaction>();

                 // The outer query keeps every grouped order row and treats a missing receipt
                 // total as 0. For example, 10 pieces ordered with 4 received gives PendingQty 6.
                 // With no challan lines the row shows 0 received and 10 pending. If more pieces
                 // were received than ordered, PendingQty is negative.
                 SQL = @" select A.*,ifnull(B.RcvdQty,0) RcvdQty,( A.OrderQty - ifnull(B.RcvdQty,0))  PendingQty from ( ";
                 // OrderQty is the sum of IT_Pcs over the grouped lines. The other M and P columns
                 // are not aggregated, so within each group they take the values of a row MySQL
                 // picks from that group.
                 SQL += @" select M.*,sum(IT_Pcs) OrderQty, P.*,A.AM_AccName AgentName,I.IM_ItemName ItemName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName ,HM.HM_HSNCode HSNCode  ";
                 SQL += @" from   ";
                 SQL += @"order_master M inner join order_transaction P on M.IM_Id = P.IT_Id inner join account_master A on M.IM_AgentId = A.AM_AccId ";
                 SQL += @" inner join items I on P.IT_ItemId = I.IM_ItemId left join items G on I.IM_GrpNo = G.IM_ItemId left join g_hsn_master HM on HM.HM_Id = P.IT_HSNId ";
                 // The agent and item joins are inner joins, so an order line whose agent or item
                 // row is missing is left out. The group and HSN rows are left joins, so a line
                 // missing either is still returned with those fields blank.
                 // Id is concatenated into the SQL text; being a long it can only add digits and a
                 // sign.
                 SQL += @"where  P.IT_Id="+ Id +"  " ;
                 // IT_Id is fixed by the WHERE clause, so grouping yields one row per distinct
                 // item. For example, two lines of item 5 with 3 and 7 pieces become one row with
                 // OrderQty 10.
                 SQL += @" group by IT_Id,IT_ItemId ";
                 // The NewLine pieces only add whitespace between SQL fragments and do not change
                 // the query.
                 SQL = SQL + @" ) A left join " + System.Environment.NewLine;
                 SQL = SQL + @" ( " + System.Environment.NewLine;
                 // This subquery sums pieces over the whole challan_transaction table per order
                 // and item. The join below then keeps only the totals for this order, so receipts
                 // from every challan that names the order are added together.
                 SQL = SQL + @" select sum(IT_PCS) RcvdQty,IT_OrderId OrderId,IT_ItemId ItemId from challan_transaction group by IT_OrderId,IT_ItemId) " + System.Environment.NewLine;
                 // Both sides are keyed by order and item, so each grouped order row matches at
                 // most one receipt row and is never duplicated.
                 SQL = SQL + @" B on A.IM_Id =B.OrderId and A.IT_ITemId = B.ItemId " + System.Environment.NewLine;


                 // The command is built from the concatenated text with no parameters, and its
                 // reader runs on the connection in cn.
                 MySqlCommand cmd = new MySqlCommand(SQL, cn);
                 dt = cmd.ExecuteReader();
                 while (dt.Read())
                 {
                     // Numeric columns are parsed with no null check. A NULL turns into an empty
                     // string, which makes Convert throw, and the catch block then returns null
                     // for the whole call.
                     ObjOrder.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                     ObjOrder.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                     ObjOrder.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                     ObjOrder.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                     ObjOrder.Type__IM_Type = dt["IM_Type"].ToString();
                     ObjOrder.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                     ObjOrder.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                     ObjOrder.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                     ObjOrder.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                     // Each date is set only when the column is neither NULL nor empty. Otherwise
                     // the caller's ObjOrder keeps whatever date it already held, because it is
                     // the caller's own object.
                     if (dt["IM_Date"] != DBNull.Value && dt["IM_Date"].ToString() != "")
                     {
                         ObjOrder.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                     }
                     ObjOrder.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                     if (dt["IM_OrderDate"] != DBNull.Value && dt["IM_OrderDate"].ToString() != "")
                     {
                         ObjOrder.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                     }
                     ObjOrder.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                     if (dt["IM_ChallanDate"] != DBNull.Value && dt["IM_ChallanDate"].ToString() != "")
                     {
                         ObjOrder.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                     }
                     ObjOrder.AONo__IM_AONo = dt["IM_AONo"].ToString();
                     if (dt["IM_AODate"] != DBNull.Value && dt["IM_AODate"].ToString() != "")
                     {
                         ObjOrder.AODate__IM_AODate = Convert.ToDateTime(dt["IM_AODate"].ToString());
                     }
                     if (dt["IM_CustRefDate"] != DBNull.Value && dt["IM_CustRefDate"].ToString() != "")
                     {
                         ObjOrder.CustRefDate__IM_CustRefDate = Convert.ToDateTime(dt["IM_CustRefDate"].ToString());
                     }
                     ObjOrder.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                     if (dt["IM_LRDate"] != DBNull.Value && dt["IM_LRDate"].ToString() != "")
                     {
                         ObjOrder.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                     }
                     ObjOrder.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                     ObjOrder.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                     ObjOrder.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                     ObjOrder.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                     ObjOrder.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                     ObjOrder.Customer2Id__IM_Cust2Id = Convert.ToInt32(dt["IM_Cust2Id"].ToString());
                     ObjOrder.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                     ObjOrder.AgentName = dt["AgentName"].ToString();
                     ObjOrder.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                     ObjOrder.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                     ObjOrder.From__IM_From = dt["IM_From"].ToString();
                     ObjOrder.To__IM_To = dt["IM_To"].ToString();
                     ObjOrder.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                     ObjOrder.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                     ObjOrder.Freight__IM_Freight = dt["IM_Freight"].ToString();
                     ObjOrder.Weight__IM_Weight = dt["IM_Weight"].ToString();
                     ObjOrder.Courier__IM_Courier = dt["IM_Courier"].ToString();
                     ObjOrder.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                     ObjOrder.Rno__IM_RNo = dt["IM_Rno"].ToString();
                     ObjOrder.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                     ObjOrder.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                     ObjOrder.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                     ObjOrder.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                     ObjOrder.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                     ObjOrder.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                     ObjOrder.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                     ObjOrder.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                     // A fresh transaction object is created for every reader row, so each list
                     // entry stands for one distinct item of the order.
                     Defination.OrderTransaction ObjTrans = new Defination.OrderTransaction();

                     // IT_Id holds the order id here, so every entry in the list has the same Id.
                     ObjTrans.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                     ObjTrans.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                     ObjTrans.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                     ObjTrans.ItemId1__IT_ItemId1 = Convert.ToInt32(dt["IT_ItemId1"].ToString());
                     // Pcs takes the summed OrderQty rather than the raw IT_Pcs. Fields such as
                     // Mtrs, SubTotal and the tax amounts still come from a single row of the
                     // group and are not summed.
                     ObjTrans.Pcs__IT_Pcs = Convert.ToDouble(dt["OrderQty"].ToString());
                     // RcvdQty and PendingQty come straight from the outer query. RcvdQty is never
                     // null there because of its ifnull.
                     ObjTrans.RcvdQty = Convert.ToDouble(dt["RcvdQty"].ToString());
                     ObjTrans.PendingQty = Convert.ToDouble(dt["PendingQty"].ToString());
                     ObjTrans.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                     ObjTrans.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                     ObjTrans.RateType__IT_RateType = dt["IT_RateType"].ToString();
                     ObjTrans.InvQty__IT_InvQty = Convert.ToDouble(dt["IT_InvQty"].ToString());
                     ObjTrans.StockQty__IT_StockQty = Convert.ToDouble(dt["IT_StockQty"].ToString());
                     ObjTrans.FreeQty__IT_FreeQty = Convert.ToDouble(dt["IT_FreeQty"].ToString());
                     // long.Parse and int.Parse throw on an empty value in the same way Convert
                     // does, so IT_ChallanId and IT_Flag must not be NULL.
                     ObjTrans.ChallanId__IT_ChallanId = long.Parse(dt["IT_ChallanId"].ToString());
                     ObjTrans.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                     ObjTrans.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                     ObjTrans.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                     ObjTrans.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                     ObjTrans.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                     ObjTrans.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();
                     ObjTrans.Flag__IT_Flag = int.Parse(dt["IT_Flag"].ToString());
                     ObjTrans.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                     ObjTrans.Remark4__IT_Remark4 = dt["IT_Remark4"].ToString();
                     ObjTrans.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();
                     ObjTrans.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();
                     ObjTrans.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();
                     ObjTrans.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();
                     ObjTrans.Extra4__IT_Extra4 = dt["IT_Extra4"].ToString();
                     ObjTrans.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();
                     // This test is against null, not DBNull. A DBNull value still fails the
                     // empty-string check because DBNull.ToString() returns an empty string, so a
                     // NULL RefId is skipped.
                     if (dt["IT_RefId"] != null && dt["IT_RefId"].ToString() != "")
                     {
                         ObjTrans.RefId__IT_refId = Convert.ToInt64(dt["IT_RefId"].ToString());
                     }
                     ObjTrans.RefType__IT_RefType = dt["IT_RefType"].ToString();
                     ObjTrans.Cleared__IT_Cleared = dt["IT_CLeared"].ToString();
                     ObjTrans.ManualClear__IT_ManualCLeared = dt["IT_ManualCLeared"].ToString();
                     // The optional line fields follow the same guard as the header dates. When
                     // the column is empty, the property keeps the new object's default value.
                     if (dt["IT_MfgDate"] != DBNull.Value && dt["IT_MfgDate"].ToString() != "")
                     {
                         ObjTrans.MfgDate__IT_MfgDate = Convert.ToDateTime(dt["IT_MfgDate"].ToString());
                     }
                     if (dt["IT_ExpDate"] != DBNull.Value && dt["IT_ExpDate"].ToString() != "")
                     {
                         ObjTrans.ExpDate__IT_ExpDate = Convert.ToDateTime(dt["IT_ExpDate"].ToString());
                     }
                     if (dt["IT_CustRefDate"] != DBNull.Value && dt["IT_CustRefDate"].ToString() != "")
                     {
                         ObjTrans.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dt["IT_CustRefDate"].ToString());
                     }
                     ObjTrans.CustRefNo__IT_CustRefNo = dt["IT_CustRefNo"].ToString();
                     if (dt["IT_PTS"] != DBNull.Value && dt["IT_PTS"].ToString() != "")
                     {
                         ObjTrans.PTS__IT_PTS = Convert.ToDouble(dt["IT_PTS"].ToString());
                     }
                     if (dt["IT_PTR"] != DBNull.Value && dt["IT_PTR"].ToString() != "")
                     {
                         ObjTrans.PTR__IT_PTR = Convert.ToDouble(dt["IT_PTR"].ToString());
                     }
                     if (dt["IT_Packing"] != DBNull.Value && dt["IT_Packing"].ToString() != "")
                     {
                         ObjTrans.Packing__IT_Packing = Convert.ToDouble(dt["IT_Packing"].ToString());
                     }
                     // ItemName comes through an inner join, so it is present unless the item's
                     // name column itself is NULL.
                     if (dt["ItemName"] != DBNull.Value && dt["ItemName"].ToString() != "")
                     {
                         ObjTrans.ItemName = dt["ItemName"].ToString();
                     }
                     // GroupNo and GroupName come from the left join on the group item and are
                     // NULL when the item has no matching group row.
                     if (dt["GroupNo"] != DBNull.Value && dt["GroupNo"].ToString() != "")
                     {
                         ObjTrans.GroupNo = Convert.ToInt64(dt["GroupNo"].ToString());
                     }
                     if (dt["GroupName"] != DBNull.Value && dt["GroupName"].ToString() != "")
                     {
                         ObjTrans.GrpName = dt["GroupName"].ToString();
                     }
                     if (dt["IT_Size"] != DBNull.Value && dt["IT_Size"].ToString() != "")
                     {
                         ObjTrans.Size__IT_Size = dt["IT_Size"].ToString();
                     }
                     if (dt["IT_Color"] != DBNull.Value && dt["IT_Color"].ToString() != "")
                     {
                         ObjTrans.Color__IT_Color = dt["IT_Color"].ToString();
                     }
                     if (dt["IT_ColorIds"] != DBNull.Value && dt["IT_ColorIds"].ToString() != "")
                     {
                         ObjTrans.ColorIds__IT_ColorIds = dt["IT_ColorIds"].ToString();
                     }
                     // These totals and tax fields have no guard, so a NULL in any of them aborts
                     // the whole read through the catch block.
                     ObjTrans.Total1__IT_Total1 = Convert.ToDouble(dt["IT_Total1"].ToString());
                     ObjTrans.DisPer__IT_DisPer = Convert.ToDouble(dt["IT_DisPer"].ToString());
                     ObjTrans.DisAmt__IT_DisAmt = Convert.ToDouble(dt["IT_DisAmt"].ToString());
                     ObjTrans.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dt["IT_TaxablAmt"].ToString());
                     ObjTrans.CGSTPer__IT_CGSTPer = Convert.ToDouble(dt["IT_CGSTPer"].ToString());
                     ObjTrans.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dt["IT_CGSTAmt"].ToString());
                     ObjTrans.SGSTPer__IT_SGSTPer = Convert.ToDouble(dt["IT_SGSTPer"].ToString());
                     ObjTrans.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dt["IT_SGSTAmt"].ToString());
                     ObjTrans.IGSTPer__IT_IGSTPer = Convert.ToDouble(dt["IT_IGSTPer"].ToString());
                     ObjTrans.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dt["IT_IGSTAmt"].ToString());
                     ObjTrans.TotalGST__IT_TotalGST = Convert.ToDouble(dt["IT_TotalGST"].ToString());
                     if (dt["IT_GSTPer"] != DBNull.Value && dt["IT_GSTPer"].ToString() != "")
                     {
                         ObjTrans.GSTPer__IT_GSTPer = Convert.ToDouble(dt["IT_GSTPer"].ToString());
                     }
                     if (dt["IT_CessPer"] != DBNull.Value && dt["IT_CessPer"].ToString() != "")
                     {
                         ObjTrans.CessPer__IT_CessPer = Convert.ToDouble(dt["IT_CessPer"].ToString());
                     }
                     if (dt["IT_CessAmt"] != DBNull.Value && dt["IT_CessAmt"].ToString() != "")
                     {
                         ObjTrans.CessAmt__IT_CessAmt = Convert.ToDouble(dt["IT_CessAmt"].ToString());
                     }
                     // Unlike the other optional fields, a missing HSN id is set to 0 and a
                     // missing HSN code to an empty string. These two fields therefore always end
                     // up with a defined value.
                     if (dt["IT_HSNId"] != DBNull.Value && dt["IT_HSNId"].ToString() != "")
                     {
                         ObjTrans.HSNId__IT_HSNId = long.Parse(dt["IT_HSNId"].ToString());
                     }
                     else
                     {
                         ObjTrans.HSNId__IT_HSNId = 0;
                     }
                     // HSNCode is NULL when the left join to g_hsn_master finds no row for
                     // IT_HSNId.
                     if (dt["HSNCode"] != DBNull.Value && dt["HSNCode"].ToString() != "")
                     {
                         ObjTrans.HSNCode = dt["HSNCode"].ToString();
                     }
                     else
                     {
                         ObjTrans.HSNCode ="";
                     }
                     if (dt["IT_UnitId"] != DBNull.Value && dt["IT_UnitId"].ToString() != "")
                     {
                         ObjTrans.UnitId__IT_UnitId = Convert.ToInt32(dt["IT_UnitId"].ToString());
                     }


                     // These header fields are set after the line fields, but each row writes the
                     // same values to ObjOrder, so the order of the steps makes no difference.
                     ObjOrder.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                     if (dt["IM_PymtDays"] != DBNull.Value && dt["IM_PymtDays"].ToString() != "")
                     {
                         ObjOrder.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                     }

                     // One entry is added per reader row, so the list holds one transaction per
                     // distinct item in the order.
                     lstTrans.Add(ObjTrans);
                 }
                 // The reader is closed here on success; if a row fails to parse, the catch block
                 // closes it.
                 dt.Close();
                 // The list is returned only after the reader is closed, so the connection is free
                 // for the next reader.
                 return lstTrans;

             }
             catch (Exception ex)
             {
                 // The reader may still be null if the connection or ExecuteReader failed, so it
                 // is checked before Close is called.
                 if (dt != null && !dt.IsClosed) dt.Close();
                 // GetType() gives the runtime type, so the message names that class and this
                 // method. An example is "Err ~ OrderDL ~
                 // Read_PurchaseOrderTransactionNew_FromChallan()  :   message Source : source".
                 LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 // MessageBox.Show blocks this thread until the user closes the box, so the log
                 // entry is written only after that.
                 System.Windows.Forms.MessageBox.Show(LogMessage);
                 oGlobal.objLog.WriteExceptionLog(LogMessage);
                 // Returning null rather than an empty list lets callers tell a failed read apart
                 // from an order that has no lines.
                 return null;
             }
         }
     }
}
