/*
 * Two MySQL reads for the partial OrderDL class. The first loads one order by id, copies its
 * header columns into the caller's Order passed by ref, and returns one OrderTransaction per item.
 * Each of those carries the ordered, received-by-challan and pending quantities, all worked out in
 * SQL. The second returns a stock figure for one item: an opening value, plus the summed
 * stock_master quantities not signed '-', minus those signed '-'. Both open their reader through
 * objCmp.ConnectForReader(0) into the shared cn field; on any exception both show a message box,
 * write the exception log and return null or 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using LorraTor;
using IxveRix.Defination;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns an empty list and leaves ObjOrder untouched when the order has no matching rows,
        /// and null when anything throws, so callers must tell the two apart. ObjOrder is filled
        /// from header columns that every row repeats, so the values on the last row read are the
        /// ones that stand.
        /// </summary>
        public List<OrderTransaction> Read_PurchaseOrderTransactionNew_FromPurchaseChallan(long Id, ref Order ObjOrder)
        {            

            // Declared before the try so the catch block can reach it and close it.
            MySqlDataReader dt = null;
            try
            {
                // The connection is kept in the class field cn, which the command below is built
                // on.
                cn = objCmp.ConnectForReader(0);

                string strSQL;

                List<OrderTransaction> objList = new List<OrderTransaction>();

                // The outer query takes the per-item order totals as A, joins the challan receipts
                // B, and derives PendingQty as OrderQty minus RcvdQty; ifnull turns a missing B
                // row into 0. For example, lines of 10 and 5 pieces of one item with 4 received
                // give OrderQty 15, RcvdQty 4 and PendingQty 11. With no challan yet, the values
                // are 0 received and 15 pending.
                strSQL = " select A.*,ifnull(B.RcvdQty,0) RcvdQty,( A.OrderQty - ifnull(B.RcvdQty,0))  PendingQty from ( ";

                // Selecting M.* and P.* puts header and line columns on every row, which is why
                // the loop reads both the Order and the OrderTransaction from the same record.
                strSQL += " select M.*,sum(IT_Pcs) OrderQty, P.*,A.AM_AccName AgentName,I.IM_ItemName ItemName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName ,HM.HM_HSNCode HSNCode  ";
                strSQL += " from   ";
                // The agent and item joins are inner joins, so an item line whose agent or item
                // row is missing is left out. The group and HSN rows are left joins, so a line
                // missing either is still returned with those fields blank.
                strSQL += "order_master M inner join order_transaction P on M.IM_Id = P.IT_Id inner join account_master A on M.IM_AgentId = A.AM_AccId ";
                strSQL += " inner join items I on P.IT_ItemId = I.IM_ItemId ";


                // The group name comes from a second join to items on IM_GrpNo.
                strSQL += " left join items G on I.IM_GrpNo = G.IM_ItemId left join g_hsn_master HM on HM.HM_Id = P.IT_HSNId  where  P.IT_Id=@Id  ";
                // Grouping by IT_Id and IT_ItemId merges every line of the same item in the order
                // into one row, with OrderQty as the sum of their IT_Pcs; the other line columns
                // on that row come from one of the merged lines.
                strSQL += " group by IT_Id,IT_ItemId ";
                strSQL = strSQL + " ) A left join " + System.Environment.NewLine;
                strSQL = strSQL + " ( " + System.Environment.NewLine;
                // B sums received pieces over the whole purchasechallan_transaction table per
                // order and item, so receipts from every challan against the order count. Nothing
                // here keeps RcvdQty at or below OrderQty, so receiving more than was ordered
                // yields a negative PendingQty.
                strSQL = strSQL + " select sum(IT_PCS) RcvdQty,IT_OrderId OrderId,IT_ItemId ItemId from purchasechallan_transaction group by IT_OrderId,IT_ItemId) " + System.Environment.NewLine;
                // The join pairs the order's IM_Id with the challan line's IT_OrderId and matches
                // item ids, so receipts for an item that is not on the order never appear in the
                // result.
                strSQL = strSQL + " B on A.IM_Id =B.OrderId and A.IT_ITemId = B.ItemId " + System.Environment.NewLine;


                MySqlCommand cmd;
                cmd = new MySqlCommand(strSQL, cn);
                // The id is bound as a parameter rather than concatenated into the SQL text.
                cmd.Parameters.AddWithValue("@Id", Id);

                dt = cmd.ExecuteReader();

                while (dt.Read())
                {

                    // Numeric fields go through ToString and Convert. A NULL column reads as an
                    // empty string, which these conversions reject with a FormatException, ending
                    // the read in the catch with a null result.
                    ObjOrder.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    ObjOrder.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    ObjOrder.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    ObjOrder.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    ObjOrder.Type__IM_Type = dt["IM_Type"].ToString();
                    ObjOrder.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    ObjOrder.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    ObjOrder.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    ObjOrder.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();



                    // A NULL column arrives as DBNull, which is not null, so the empty-string test
                    // is the one that actually skips it; the property then keeps whatever value it
                    // had before.
                    if (dt["IM_Date"] != null && (dt["IM_Date"].ToString() != ""))
                    {
                        ObjOrder.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    ObjOrder.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    if (dt["IM_OrderDate"] != null && (dt["IM_OrderDate"].ToString() != ""))
                    {
                        ObjOrder.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                    }
                    ObjOrder.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && (dt["IM_ChallanDate"].ToString() != ""))
                    {
                        ObjOrder.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    ObjOrder.AONo__IM_AONo = dt["IM_AONo"].ToString();
                    if (dt["IM_AODate"] != null && (dt["IM_AODate"].ToString() != ""))
                    {
                        ObjOrder.AODate__IM_AODate = Convert.ToDateTime(dt["IM_AODate"].ToString());
                    }
                    if (dt["IM_CustRefDate"] != null && (dt["IM_CustRefDate"].ToString() != ""))
                    {
                        ObjOrder.CustRefDate__IM_CustRefDate = Convert.ToDateTime(dt["IM_CustRefDate"].ToString());
                    }
                    ObjOrder.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && (dt["IM_LRDate"].ToString() != ""))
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






                    #region TransactionGRID
                    OrderTransaction clsGrid = new OrderTransaction();
                    clsGrid.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                    clsGrid.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                    clsGrid.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    clsGrid.ItemId1__IT_ItemId1 = Convert.ToInt32(dt["IT_ItemId1"].ToString());
                    // Pcs takes the summed OrderQty of all merged lines for the item, not the
                    // IT_Pcs of a single line.
                    clsGrid.Pcs__IT_Pcs = Convert.ToDouble(dt["OrderQty"].ToString());

                    // RcvdQty and PendingQty cannot be NULL here, because the SQL has already
                    // replaced a missing receipt total with 0.
                    clsGrid.RcvdQty = Convert.ToDouble(dt["RcvdQty"].ToString());
                    clsGrid.PendingQty = Convert.ToDouble(dt["PendingQty"].ToString());


                    clsGrid.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                    clsGrid.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                    clsGrid.RateType__IT_RateType = dt["IT_RateType"].ToString();
                    clsGrid.InvQty__IT_InvQty = Convert.ToDouble(dt["IT_InvQty"].ToString());
                    clsGrid.StockQty__IT_StockQty = Convert.ToDouble(dt["IT_StockQty"].ToString());
                    clsGrid.FreeQty__IT_FreeQty = Convert.ToDouble(dt["IT_FreeQty"].ToString());
                    // long.Parse, like Convert, throws on the empty string that a NULL column
                    // yields.
                    clsGrid.ChallanId__IT_ChallanId = long.Parse(dt["IT_ChallanId"].ToString());
                    clsGrid.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    clsGrid.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());

                    clsGrid.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                    clsGrid.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    clsGrid.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    clsGrid.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();
                    clsGrid.Flag__IT_Flag = int.Parse(dt["IT_Flag"].ToString());
                    clsGrid.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    clsGrid.Remark4__IT_Remark4 = dt["IT_Remark4"].ToString();
                    clsGrid.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();
                    clsGrid.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();
                    clsGrid.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();
                    clsGrid.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();
                    clsGrid.Extra4__IT_Extra4 = dt["IT_Extra4"].ToString();
                    clsGrid.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();
                    clsGrid.RefId__IT_refId = Convert.ToInt64(dt["IT_RefId"].ToString());
                    clsGrid.RefType__IT_RefType = dt["IT_RefType"].ToString();
                    clsGrid.Cleared__IT_Cleared = dt["IT_CLeared"].ToString();
                    clsGrid.ManualClear__IT_ManualCLeared = dt["IT_ManualCLeared"].ToString();

                    if (dt["IT_MfgDate"] != null && (dt["IT_MfgDate"].ToString() != ""))
                    {
                        clsGrid.MfgDate__IT_MfgDate = Convert.ToDateTime(dt["IT_MfgDate"].ToString());
                    }
                    if (dt["IT_ExpDate"] != null && (dt["IT_ExpDate"].ToString() != ""))
                    {
                        clsGrid.ExpDate__IT_ExpDate = Convert.ToDateTime(dt["IT_ExpDate"].ToString());
                    }
                    if (dt["IT_CustRefDate"] != null && (dt["IT_CustRefDate"].ToString() != ""))
                    {
                        clsGrid.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dt["IT_CustRefDate"].ToString());
                    }
                    clsGrid.CustRefNo__IT_CustRefNo = dt["IT_CustRefNo"].ToString();
                    if (dt["IT_PTS"] != null && (dt["IT_PTS"].ToString() != ""))
                    {
                        clsGrid.PTS__IT_PTS = Convert.ToDouble(dt["IT_PTS"].ToString());
                    }
                    if (dt["IT_PTR"] != null && (dt["IT_PTR"].ToString() != ""))
                    {
                        clsGrid.PTR__IT_PTR = Convert.ToDouble(dt["IT_PTR"].ToString());


                    }
                    if (dt["IT_Packing"] != null && (dt["IT_Packing"].ToString() != ""))
                    {
                        clsGrid.Packing__IT_Packing = Convert.ToDouble(dt["IT_Packing"].ToString());
                    }
                    // ItemName, the group fields, size and colors keep their OrderTransaction
                    // defaults when blank. The group fields are blank whenever the left join to
                    // the group row finds nothing.
                    if (dt["ItemName"] != null && (dt["ItemName"].ToString() != ""))
                    {
                        clsGrid.ItemName = dt["ItemName"].ToString();
                    }

                    if (dt["GroupNo"] != null && (dt["GroupNo"].ToString() != ""))
                    {
                        clsGrid.GroupNo = Convert.ToInt64(dt["GroupNo"].ToString());
                    }
                    if (dt["GroupName"] != null && (dt["GroupName"].ToString() != ""))
                    {

                        clsGrid.GrpName = dt["GroupName"].ToString();
                    }
                    if (dt["IT_Size"] != null && (dt["IT_Size"].ToString() != ""))
                    {
                        clsGrid.Size__IT_Size = dt["IT_Size"].ToString();
                    }
                    if (dt["IT_Color"] != null && (dt["IT_Color"].ToString() != ""))
                    {
                        clsGrid.Color__IT_Color = dt["IT_Color"].ToString();
                    }
                    if (dt["IT_ColorIds"] != null && (dt["IT_ColorIds"].ToString() != ""))
                    {
                        clsGrid.ColorIds__IT_ColorIds = dt["IT_ColorIds"].ToString();
                    }

                    clsGrid.Total1__IT_Total1 = Convert.ToDouble(dt["IT_Total1"].ToString());
                    clsGrid.DisPer__IT_DisPer = Convert.ToDouble(dt["IT_DisPer"].ToString());
                    clsGrid.DisAmt__IT_DisAmt = Convert.ToDouble(dt["IT_DisAmt"].ToString());
                    clsGrid.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dt["IT_TaxablAmt"].ToString());
                    clsGrid.CGSTPer__IT_CGSTPer = Convert.ToDouble(dt["IT_CGSTPer"].ToString());
                    clsGrid.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dt["IT_CGSTAmt"].ToString());
                    clsGrid.SGSTPer__IT_SGSTPer = Convert.ToDouble(dt["IT_SGSTPer"].ToString());
                    clsGrid.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dt["IT_SGSTAmt"].ToString());
                    clsGrid.IGSTPer__IT_IGSTPer = Convert.ToDouble(dt["IT_IGSTPer"].ToString());
                    clsGrid.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dt["IT_IGSTAmt"].ToString());
                    clsGrid.TotalGST__IT_TotalGST = Convert.ToDouble(dt["IT_TotalGST"].ToString());

                    if (dt["IT_GSTPer"] != null && (dt["IT_GSTPer"].ToString() != ""))
                    {
                        clsGrid.GSTPer__IT_GSTPer = Convert.ToDouble(dt["IT_GSTPer"].ToString());
                    }
                    if (dt["IT_CessPer"] != null && (dt["IT_CessPer"].ToString() != ""))
                    {
                        clsGrid.CessPer__IT_CessPer = Convert.ToDouble(dt["IT_CessPer"].ToString());
                    }
                    if (dt["IT_CessAmt"] != null && (dt["IT_CessAmt"].ToString() != ""))
                    {
                        clsGrid.CessAmt__IT_CessAmt = Convert.ToDouble(dt["IT_CessAmt"].ToString());
                    }
                    // Unlike the guarded fields above, the HSN id and code are set explicitly to 0
                    // and an empty string when missing. The left join to g_hsn_master can leave
                    // HSNCode blank even when IT_HSNId is set.
                    if (dt["IT_HSNId"] != null && (dt["IT_HSNId"].ToString() != ""))
                    {
                        clsGrid.HSNId__IT_HSNId = long.Parse(dt["IT_HSNId"].ToString());
                    }
                    else
                    {
                        clsGrid.HSNId__IT_HSNId = 0;
                    }
                    if (dt["HSNCode"] != null && (dt["HSNCode"].ToString() != ""))
                    {
                        clsGrid.HSNCode = dt["HSNCode"].ToString();
                    }
                    else
                    {
                        clsGrid.HSNCode = "";
                    }
                    if (dt["IT_UnitId"] != null && (dt["IT_UnitId"].ToString() != ""))
                    {
                        clsGrid.UnitId__IT_UnitId = Convert.ToInt32(dt["IT_UnitId"].ToString());
                    }






                    //Order Payment Terms
                   

                    ObjOrder.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();

                    // Payment days are set only when present, so a blank column leaves the earlier
                    // value on ObjOrder. These header fields are rewritten on every row, like the
                    // ones above.
                    if (dt["IM_PymtDays"] != null && (dt["IM_PymtDays"].ToString() != ""))
                    {
                        ObjOrder.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    }

                   
                    // Each result row becomes one list entry, so the list holds one entry per
                    // distinct item on the order, in the order the reader returns them.
                    objList.Add(clsGrid);
                    #endregion
                }
                // The reader is closed here on success and in the catch block on an exception.
                dt.Close();
                return objList;

            }// End of try block
            catch (Exception ex)
            {
                // The message names the class and the running method via reflection, followed by
                // the exception text and its source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks until it is dismissed, so the log write and the reader
                // close below run only after the user closes it.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // dt is still null when the failure comes before ExecuteReader, hence the null
                // check.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                // Null signals failure. ObjOrder may already hold values from rows read before the
                // exception.
                return null;
            }

        }



        /// <summary>
        /// Works on the item whose IM_ItemId equals AccId. For example, an opening of 100 with 40
        /// signed otherwise and 25 signed '-' gives 115. Returns 0 on any exception, which callers
        /// cannot tell apart from a real zero balance.
        /// </summary>
        public double GetOpeningStockSummary(int AccId)
        {
            try
            {
                // As in the order read, the connection goes into the shared cn field, and both
                // queries below run on it in turn.
                cn = objCmp.ConnectForReader(0);

                double OpeningBalance = 0;

                double OpeningStockSummary = 0;
                double ClosingStockSummary = 0;




                string strSQLBP;
                strSQLBP = "select * from (";
                strSQLBP = strSQLBP + " select * from items where IM_ItemId = @AccId";
                // The balance join is limited to the company's current year, but only the
                // IM_Opening column of the result is read. The stock_master sums below carry no
                // year filter.
                strSQLBP = strSQLBP + " ) A left join (select * from items_balance  ) B on  A.IM_ItemId = B.IB_AccId and B.IB_Year = @Year ";
                MySqlCommand cmdBP = new MySqlCommand(strSQLBP, cn);
                cmdBP.Parameters.AddWithValue("@AccId", AccId);
                cmdBP.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dtBP = cmdBP.ExecuteReader();
                // When no item matches, HasRows is false and the opening stays 0.
                if (dtBP.HasRows == true)
                {

                    dtBP.Read();

                    // The empty-string test comes first and catches a NULL IM_Opening, since
                    // DBNull reads as an empty string; that case counts as 0.
                    if (dtBP["IM_Opening"].ToString() != "" && dtBP["IM_Opening"] != null)
                    {
                        OpeningStockSummary = Convert.ToDouble(dtBP["IM_Opening"]);
                    }
                    else
                    {
                        OpeningStockSummary = 0;
                    }

                }

                // This reader must be closed before the next ExecuteReader on the same connection,
                // as a MySqlConnection allows only one open reader at a time.
                dtBP.Close();


                string strSQL;

                MySqlConnection cn1;
                cn1 = (MySqlConnection)cn.Clone();



                // Grouping by S_QtySign yields one total per distinct sign value for the item.
                strSQL = "select sum(S_Qty)OpngQty,S_QtySign  from stock_master where S_ItemID = @AccId";

                strSQL += "  group by S_QtySign ";
                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.Parameters.AddWithValue("@AccId", AccId);
                MySqlDataReader dt;
                dt = cmd.ExecuteReader();
                if (dt.HasRows == true)
                {
                    while (dt.Read())
                    {

                        String strSign = "";

                        strSign = dt["S_QtySign"].ToString();


                        // The '-' total goes into OpeningBalance and any other sign's total into
                        // ClosingStockSummary. Both are plain assignments, so if several signs
                        // other than '-' exist, only the last one read is kept.
                        if (strSign == "-")
                        {
                            OpeningBalance = Convert.ToDouble(dt["OpngQty"].ToString());
                        }
                        else
                        {
                            ClosingStockSummary = Convert.ToDouble(dt["OpngQty"].ToString());
                        }
                    }
                }

                dt.Close();

                // With no stock rows, both totals stay 0 and the result is the opening value
                // alone.
                OpeningStockSummary = OpeningStockSummary + ClosingStockSummary - OpeningBalance;
                return OpeningStockSummary;







            }// End of try block
            catch (Exception ex)
            {
                // Same report as the order read: a message box, then the exception log, then 0 as
                // the result.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            } // End of Catch block
        }
    }//End Of Class OrderDL
}
