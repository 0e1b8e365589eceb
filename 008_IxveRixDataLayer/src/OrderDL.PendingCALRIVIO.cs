/*
 * Reads and writes order data in MySQL for the order screens, sharing the class-level connection
 * field cn, which each reader method reassigns through objCmp.ConnectForReader before running its
 * SQL. One reader lists open order lines with the quantity still to be invoiced. Two others list a
 * party's orders for a receipt or a payment, together with the amounts already settled by other
 * vouchers and the amount on the voucher being edited. Two save loops mark imported orders and
 * order lines as new and pass them one at a time to ObjAmiDL.Save. Most methods catch exceptions,
 * show and log them, and return without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using Weldano;
using LorraTor;
using MySql.Data.MySqlClient;
using IxveRix.Defination;
using IxveRix.DataLayer;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns one OrderTransaction per order line of the orders in SelectedIds, with Pcs
        /// reduced by the pieces already invoiced. Returns null if anything throws, so callers must
        /// check for null as well as for an empty list.
        /// </summary>
        public List<OrderTransaction> Read_InvoiceTransaction_ForDress(string SelectedIds, long InvoiceId, string ItemIds)
        {

            List<OrderTransaction> LstInvTr = new List<OrderTransaction>();
            try
            {
                // Later methods in this class reuse cn, so it points to the connection most
                // recently opened by any of them.
                cn = objCmp.ConnectForReader(0);

                string sSql = "";
                // The inner select uses inner joins, so a line is dropped if its item, its group
                // item, its current-year balance row, its HSN master row, or the haste or agent
                // account is missing.
                sSql = " SELECT * from ( select OT.*,IM.*,HM.*,I.IM_ItemName ItemName  ,I.IM_GrpNo, G.IM_ItemName GrpName,IB.IB_Closing Closing "
               + "   ,H.AM_AccName HasteName ,A.AM_AccName AgentName  "
                + "   from  order_transaction OT  ,items I ,items G "
                + "   ,items_balance IB,g_hsn_master HM ,order_master IM , account_master H , account_master A  "
                + "     where OT.IT_ItemId = I.IM_ItemId  and IM.IM_Id = OT.IT_Id and H.AM_AccId = IM.IM_HasteId and A.AM_AccId = IM.IM_AgentId";
                sSql += " and I.IM_GrpNo = G.IM_ItemId  and I.IM_HSNId =HM.HM_Id and IB.IB_AccId = I.IM_ItemId  and IB.IB_Year = '" + objCmp.CurrentYear + "' ";
                // Lines cancelled through Cancel_Order_GSM with Type "C" get IT_Manualcleared =
                // 'T' and are left out of this list.
                sSql += "  and  IT_Manualcleared != 'T' " ;
                // An empty ItemIds or the value "0" means no item filter, and every item on the
                // selected orders is read.
                if (ItemIds.Length > 0 && ItemIds != "0")
                {
                    sSql += "  and  IT_ItemId  in (" + ToIdList(ItemIds) + ")  ";
                }
                // The same id lists are applied again inside the invoice subquery, so the sums
                // only cover the orders and items that can appear in the result.
                sSql += " and OT.IT_Id in ("+ ToIdList(SelectedIds) +") ) OT ";
                sSql += " LEFT JOIN  ";
                // Invoiced pieces are summed per order and item, so several partial invoices
                // against one line count as a single quantity.
                sSql += " (select sum(IT_Pcs) InvQty , IT_OrderId ,IT_ItemId,IT_Desc4 InvRemarks from invoice_transaction ";
                sSql += "  where  IT_OrderId  in ("+ ToIdList(SelectedIds) +")  ";
				if (ItemIds.Length > 0 && ItemIds != "0")
                {
                    sSql += "  and  IT_ItemId  in (" + ToIdList(ItemIds) + ")  ";
                }
				sSql += "  Group by IT_OrderId,IT_ItemId) CT  ";
                // Because this is a left join, a line with no invoice still appears, with a NULL
                // InvQty.
                sSql += " on OT.IT_Id = CT.IT_OrderId AND OT.IT_ItemId = CT.IT_ItemId  " ;
                // Within each order, the lines with the most pieces still open come first. For
                // example, 10 ordered with 2 invoiced (8 open) sorts ahead of 5 ordered with none
                // invoiced (5 open). Ties are broken by item name.
                sSql += "   order by  OT.IT_Id, (OT.IT_Pcs - ifnull(CT.InvQty,0)) desc, OT.ItemName  ";
				  
                MySqlCommand cmd = new MySqlCommand(sSql, cn);
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    // RevdQty has to be reset for each row, or a line with no invoice would
                    // inherit the previous line's quantity.
                    double SalePcs = 0, RevdQty = 0;
                    OrderTransaction oInvTr = new OrderTransaction();
                    oInvTr.Id__IT_Id = Convert.ToInt64(dt["It_Id"].ToString());
                    oInvTr.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    oInvTr.ItemName = dt["Itemname"].ToString();
                    oInvTr.GrpName = dt["GrpName"].ToString();
                    oInvTr.HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    oInvTr.HasteName = dt["Hastename"].ToString();
                    oInvTr.AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    oInvTr.AgentName = dt["AgentName"].ToString();
                    SalePcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    oInvTr.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    oInvTr.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    oInvTr.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    oInvTr.RateType__IT_RateType = dt["IT_RateType"].ToString();
                    oInvTr.Color__IT_Color = dt["IT_Color"].ToString();
                    oInvTr.ColorIds__IT_ColorIds = dt["IT_ColorIds"].ToString();
                    oInvTr.Size__IT_Size = dt["IT_Size"].ToString();
                    oInvTr.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();
                    // int.Parse throws on an empty value, and the catch block then discards the
                    // whole list.
                    oInvTr.SrNo__IT_SrNo = int.Parse(dt["IT_SRNo"].ToString());
                    oInvTr.StockQty__IT_StockQty = Convert.ToDouble(dt["Closing"].ToString());

                    // A NULL from the left join comes back as DBNull, which is not null, so the
                    // empty-string test is what keeps RevdQty at 0.
                    if ((dt["InvQty"] != null) && (dt["InvQty"].ToString() != ""))
                    {
                        RevdQty = Convert.ToDouble(dt["InvQty"].ToString());

                    }
                    oInvTr.MRP__IT_MRP = SalePcs;

                    oInvTr.RcvdQty = RevdQty;
                    // Pcs holds the open quantity. For example, 10 ordered with 4 invoiced gives
                    // RcvdQty 4 and Pcs 6. If more was invoiced than ordered, the result is
                    // negative.
                    oInvTr.Pcs__IT_Pcs = SalePcs - RevdQty;
                    oInvTr.Total1__IT_Total1 = Convert.ToDouble(dt["IT_Total1"].ToString());
                    oInvTr.DisPer__IT_DisPer = Convert.ToDouble(dt["IT_DisPer"].ToString());
                    oInvTr.DisAmt__IT_DisAmt = Convert.ToDouble(dt["IT_DisAmt"].ToString());
                    oInvTr.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dt["IT_TaxablAmt"].ToString());
                    oInvTr.CGSTPer__IT_CGSTPer = Convert.ToDouble(dt["IT_CGSTPer"].ToString());
                    oInvTr.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dt["IT_CGSTAmt"].ToString());
                    oInvTr.SGSTPer__IT_SGSTPer = Convert.ToDouble(dt["IT_SGSTPer"].ToString());
                    oInvTr.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dt["IT_SGSTAmt"].ToString());
                    oInvTr.IGSTPer__IT_IGSTPer = Convert.ToDouble(dt["IT_IGSTPer"].ToString());
                    oInvTr.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dt["IT_IGSTAmt"].ToString());
                    oInvTr.TotalGST__IT_TotalGST = Convert.ToDouble(dt["IT_TotalGST"].ToString());
                    // For these optional columns, NULL or empty values leave the property at its
                    // default instead of making Convert throw.
                    if ((dt["IT_GSTPer"] != null) && (dt["IT_GSTPer"].ToString() != ""))
                    {
                        oInvTr.GSTPer__IT_GSTPer = Convert.ToDouble(dt["IT_GSTPer"].ToString());

                    }
                    if ((dt["IT_CessPer"] != null) && (dt["IT_CessPer"].ToString() != ""))
                    {
                        oInvTr.CessPer__IT_CessPer = Convert.ToDouble(dt["IT_CessPer"].ToString());

                    }
                    if ((dt["IT_CessAmt"] != null) && (dt["IT_CessAmt"].ToString() != ""))
                    {
                        oInvTr.CessAmt__IT_CessAmt = Convert.ToDouble(dt["IT_CessAmt"].ToString());

                    }
                    if ((dt["IT_HSNId"] != null) && (dt["IT_HSNId"].ToString() != ""))
                    {
                        oInvTr.HSNId__IT_HSNId = long.Parse(dt["IT_HSNId"].ToString());

                    }
                    // An HSN id stored on the order line has priority. The item's HSN master id
                    // is used only when the line has none; the code shown is the item's.
                    if (oInvTr.HSNId__IT_HSNId == 0)
                    {
                        if ((dt["HM_Id"] != null) && (dt["HM_Id"].ToString() != ""))
                        {
                            oInvTr.HSNId__IT_HSNId = long.Parse(dt["HM_Id"].ToString());

                        }
                    }
                    oInvTr.HSNCode = dt["HM_HSNCode"].ToString();
                    oInvTr.Packing__IT_Packing = Convert.ToDouble(dt["IT_Packing"].ToString());
                    oInvTr.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                    // This is empty when the line has no invoice, because the remark comes from
                    // the left-joined invoice subquery.
                    oInvTr.InvRemarks = dt["InvRemarks"].ToString();
                    LstInvTr.Add(oInvTr);

                }
                dt.Close();
                return LstInvTr;
            }
            catch (Exception ex)
            {
                // The message carries the class and method name, is shown to the user and is
                // written to the exception log. Any rows read before the failure are lost because
                // null is returned.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Each order is marked "New", stamped with this machine's id, given its bill amount in
        /// words, and saved on its own. An exception stops the loop, and orders already saved stay
        /// saved because there is no surrounding transaction here.
        /// </summary>
        public void SaveFromAccessToSql_OrderMaster(List<Order> LstInvoice)
        {
            try
            {
                for (int iList = 0; iList < LstInvoice.Count; iList++)
                {
                    AmiData ObjAmiData = new AmiData();
                    // These fields are set on the caller's objects, so the list shows the changes
                    // after the call.
                    LstInvoice[iList].SaveFlag = "New";
                    LstInvoice[iList].MacId__IM_MacId = oGlobal.MacId;

                    // Recomputes the amount in words from BillAmt, so any value carried in the
                    // imported data is replaced.
                    LstInvoice[iList].AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(LstInvoice[iList].BillAmt__IM_BillAmt,"");

                    // The assignment compiles only because Order derives from AmiData, and Save
                    // then receives the order object itself.
                    ObjAmiData = LstInvoice[iList];
                    int Id = ObjAmiDL.Save(ObjAmiData);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the order master loop, but only sets the save flag, with no machine id and no
        /// amount in words. A failure on one line stops the lines after it.
        /// </summary>
        public void SaveFromAccessToSql_OrderTansaction(List<OrderTransaction> LstInvoice)
        {
            try
            {
                for (int iList = 0; iList < LstInvoice.Count; iList++)
                {
                    AmiData ObjAmiData = new AmiData();
                    LstInvoice[iList].SaveFlag = "New";

                    ObjAmiData = LstInvoice[iList];
                    int Id = ObjAmiDL.Save(ObjAmiData);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills dt with the customer's orders that can take a receipt, adding the linked invoice
        /// numbers, the amount received on other receipts (RcvdAmt) and, when editing, the amount
        /// on this receipt (Current). Errors are shown and logged, and dt keeps whatever state it
        /// reached.
        /// </summary>
        public void Read_PendingOrderCALRIVIO_RCPT(ref DataTable dt, long CustId, long EditId, string StrType)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                string SSql = " ";
                SSql += "   select IM_Id,IM_InvoiceNo,IM_Date,IM_OrderNo,IM_OrderDate,IM_TransportId,IM_AgentId,IM_CustId,IM_Note1,IM_Note2,IM_Note3,IM_From,IM_DeliveryAt, " + Environment.NewLine
                    + "   IM_TotalAmt01,IM_TotalAmt02,IM_TotalAmt03,IM_TotalAmt04,IM_TotalAmt05,IM_Charges01Amt,IM_Charges03Amt " + Environment.NewLine
                    + "   ,AM.AM_AccName CustName,A.AM_AccName AgentName,V.V_No TrailorNo " + Environment.NewLine
                    + " from order_master IM,account_master AM,account_master A,vehicle V " + Environment.NewLine
                    + "  where   IM.IM_CustId = AM.AM_ACcId and IM.IM_AgentId = A.AM_AccId " + Environment.NewLine;
                    // The vehicle join is an inner join, so orders without a matching vehicle row
                    // are not listed.
                    SSql += " and IM.IM_TransportId = V.V_Id  ";

                SSql = SSql + " and IM.IM_CustId="+ CustId +" "+ Environment.NewLine;
                // With "ADVANCE", only orders not yet cleared are listed. With any other value,
                // only cleared orders are listed.
                if (StrType == "ADVANCE")
                {
                    SSql = SSql + " and  (  IM.IM_Cleared != 'T' " + Environment.NewLine;
                    // When editing, orders already referenced by this receipt stay in the list
                    // even if they are now flagged as cleared. This lets the receipt be reopened
                    // with its own lines.
                    if (EditId > 0)
                    {
                        SSql = SSql + "  or IM_Id in (select R_RefId from reference where R_Id = " + EditId + " and R_Type = 'RCPTO' ) " + Environment.NewLine;
                    }
                    SSql = SSql + " ) " + Environment.NewLine;
                }
                else
                {
                    SSql = SSql + " and   IM.IM_Cleared = 'T' " + Environment.NewLine;
                }


                // This applies on top of the type filter above, and it also keeps orders
                // referenced by the receipt being edited.
                SSql = SSql + " and  ( IM.IM_RClear != 'T' " + Environment.NewLine;
                if (EditId > 0)
                {
                    SSql = SSql + "  or IM_Id in (select R_RefId from reference where R_Id = " + EditId + " and R_Type = 'RCPTO' ) " + Environment.NewLine;
                }
                SSql = SSql + " ) " + Environment.NewLine;
                SSql += " Order By IM_Date,IM_InvoiceNo ";

                // A new table replaces the caller's, which is why dt is passed by ref.
                dt = new System.Data.DataTable();

                MySqlDataAdapter da = new MySqlDataAdapter(SSql, cn);
                da.Fill(dt);

                // These columns are added after the fill and filled row by row below. Current
                // stays DBNull when EditId is 0.
                dt.Columns.Add("InvNo");
                dt.Columns.Add("InvoiceNo");
                dt.Columns.Add("CustrefNo");

                dt.Columns.Add("RcvdAmt");
                dt.Columns.Add("Current");

                // Each order runs two or three further queries, so the number of round trips grows
                // with the number of listed orders.
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    string sOrderId = dt.Rows[j]["IM_Id"].ToString();

                    SSql = " select IM_InvNo InvNo,IM_InvoiceNo InvoiceNo,IM_CustrefNo CustrefNo " + Environment.NewLine;
                    SSql = SSql + "   from invoice_transaction IT,invoice_master IM where IM.IM_Id = IT.IT_Id and  IT_Orderid = " + sOrderId;

                    System.Data.DataTable dtq = new System.Data.DataTable();
                    MySqlDataAdapter da1 = new MySqlDataAdapter(SSql, cn);
                    da1.Fill(dtq);
                    // When an order appears on several invoice lines, only the first row returned
                    // is used.
                    if (dtq.Rows.Count > 0)
                    {
                        dt.Rows[j]["InvNo"] = dtq.Rows[0]["InvNo"].ToString();
                        dt.Rows[j]["InvoiceNo"] = dtq.Rows[0]["InvoiceNo"].ToString();
                        dt.Rows[j]["CustrefNo"] = dtq.Rows[0]["CustrefNo"].ToString();
                    }
                    // Leaving out R_Id = EditId keeps the edited receipt's own amount out of
                    // RcvdAmt. When EditId is 0, every receipt row counts.
                    SSql = "    select sum(R_Amt) RcvdAmt, R_RefId from reference " + Environment.NewLine;
                    SSql = SSql + "  where R_Type = 'RCPTO' and R_Flag= 'RECEIPT' and R_Id != " + EditId + " " + Environment.NewLine;
                    SSql = SSql + " and R_RefId = " + sOrderId;

                    System.Data.DataTable dt1 = new System.Data.DataTable();
                    MySqlDataAdapter da2 = new MySqlDataAdapter(SSql, cn);
                    da2.Fill(dt1);
                    // A sum without GROUP BY returns one row even when nothing matches, and its
                    // NULL turns into an empty string rather than "0".
                    if (dt1.Rows.Count > 0)
                    {
                        dt.Rows[j]["RcvdAmt"] = dt1.Rows[0]["RcvdAmt"].ToString();
                    }
                    else
                    {
                        dt.Rows[j]["RcvdAmt"] = "0";
                    }

                    if (EditId > 0)
                    {
                        // This is the amount this receipt already puts against the order. It is
                        // used to show the current allocation when the receipt is reopened.
                        SSql = " select sum(R_Amt) Current, R_RefId OrderId from reference  " + Environment.NewLine;
                        SSql = SSql + "   where R_Type = 'RCPTO'  and R_Id = " + EditId + "  " + Environment.NewLine;
                        SSql = SSql + " and R_RefId = " + sOrderId;

                        System.Data.DataTable dt2 = new System.Data.DataTable();
                        MySqlDataAdapter da3 = new MySqlDataAdapter(SSql, cn);
                        da3.Fill(dt2);
                        if (dt2.Rows.Count > 0)
                        {
                            dt.Rows[j]["Current"] = dt2.Rows[0]["Current"].ToString();
                        }
                        else
                        {
                            dt.Rows[j]["Current"] = "0";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one query for payment vouchers that returns each order with its purchase invoice
        /// numbers, the amount paid on other vouchers (RcvdAmt), Pending = IM_BillAmt minus
        /// RcvdAmt, and this voucher's amount (Current). For example, a bill of 1000 with 300 paid
        /// elsewhere gives Pending 700.
        /// </summary>
        public void Read_PendingOrderCALRIVIO_PYMT(ref DataTable dt, long CustId, long EditId, string StrType)
        {
                cn = objCmp.ConnectForReader(3);
                string SSql = " ";
                // ifnull turns orders with no payments into RcvdAmt 0, so Pending equals the full
                // bill amount.
                SSql += " select A.*,P.*,ifnull(B.RcvdAmt,0) RcvdAmt,(A.IM_BillAmt - ifnull(B.RcvdAmt,0))  Pending ,ifnull(C.Current,0) Current from ( " + Environment.NewLine
                    + "   select IM.*,AM.AM_AccName CustName,A.AM_AccName AgentName,D.AM_AccName SuppAgentName,V.V_No TrailorNo ,DD.AD_CtMob1 DriverNo  " + Environment.NewLine
                    + " from order_master IM,account_master AM,account_master A,account_master D,account_detail DD,vehicle V " + Environment.NewLine
                    + "  where   IM.IM_CustId = AM.AM_ACcId and IM.IM_AgentId = A.AM_AccId  and IM.IM_SubAgentId = D.AM_AccId " + Environment.NewLine;
                    // The sub-agent account and its detail row are inner-joined, so orders without
                    // a sub-agent detail record are left out.
                    SSql += " and IM.IM_TransportId = V.V_Id  and IM.IM_SubAgentId = DD.AD_AccId ";
                // CustId is matched against IM_AgentId, not IM_CustId.
                SSql = SSql + " and IM.IM_AgentId=" + CustId + " " + Environment.NewLine;
                // With "ADVANCE", only orders whose commission flag is not 'T' are listed, plus,
                // when editing, orders already on this payment. With any other value, only flagged
                // orders are listed.
                if (StrType == "ADVANCE")
                {
                    SSql = SSql + " and  (  IM.IM_CommFlag != 'T' " + Environment.NewLine;
                    if (EditId > 0)
                    {
                        SSql = SSql + "  or IM_Id in (select R_RefId from reference where R_Id = " + EditId + " and R_Type = 'PYMTO' ) " + Environment.NewLine;
                    }
                    SSql = SSql + " ) " + Environment.NewLine;
                }
                else
                {
                    SSql = SSql + " and   IM.IM_CommFlag = 'T' " + Environment.NewLine;
                }
                // IM_RMClear works like IM_RClear in the receipt read. Orders referenced by the
                // voucher being edited stay visible even when the flag is 'T'.
                SSql = SSql + " and  ( IM.IM_RMClear != 'T' " + Environment.NewLine;



                if (EditId > 0)
                {
                    SSql = SSql + "  or IM_Id in (select R_RefId from reference where R_Id = " + EditId + " and R_Type = 'PYMTO' ) " + Environment.NewLine;
                }
                SSql = SSql + " )) A  " + Environment.NewLine;

                // Grouping by order gives one purchase invoice row per order, so joining it cannot
                // duplicate the orders.
                SSql = SSql + "  left join " + Environment.NewLine
                             + "   (select IT_OrderId POrderId,IM_InvNo InvNo,IM_InvoiceNo InvoiceNo,IM_CustRefNo CustRefNo " + Environment.NewLine
                             + "   from purchase_transaction IT,purchase_master IM where IM.IM_Id = IT.IT_Id group by IT.IT_OrderId) P on A.IM_Id = P.POrderId " + Environment.NewLine;

                SSql = SSql + "  left join  " + Environment.NewLine
                            + " ( select sum(R_Amt) RcvdAmt, R_RefId from reference " + Environment.NewLine;
                // Only payment rows with R_RefType 'O' from other vouchers count toward RcvdAmt
                // and Pending.
                SSql = SSql + "  where R_Type = 'PYMTO' and R_Flag= 'PAYMENT' and R_RefType = 'O' and R_Id != " + EditId + " " + Environment.NewLine;
                SSql = SSql + "  group by R_RefId) B on A.IM_Id = B.R_RefId  " + Environment.NewLine;

                SSql = SSql + "    left join   " + Environment.NewLine;
                SSql = SSql + "    ( select sum(R_Amt) Current, R_RefId OrderId from reference  " + Environment.NewLine;
                // Current has no R_RefType filter and covers only the voucher being edited. With
                // EditId 0 it matches R_Id 0.
                SSql = SSql + "   where R_Type = 'PYMTO'  and R_Id = " + EditId + "  " + Environment.NewLine;
                SSql = SSql + "   group by R_RefId) C on A.IM_Id = C.OrderId  " + Environment.NewLine;
                SSql += " Order By A.IM_Date,A.IM_InvoiceNo ";

                // As in the receipt read, a new table replaces the caller's through the ref
                // parameter.
                dt = new System.Data.DataTable();
                MySqlDataAdapter da = new MySqlDataAdapter(SSql, cn);
                da.Fill(dt);
        }

        /// <summary>
        /// Adds the reference_transaction rows for one voucher id, type and referenced id to the
        /// table the caller passes in. The table must already exist, and existing rows are kept.
        /// </summary>
        public void Read_Transction_PYMT(long VRId, string StrType, long RefId, string RefType, ref System.Data.DataTable dt)
        {

            string SSql;
            try
            {
                cn = objCmp.ConnectForReader(2);

                SSql = "Select * from reference_transaction where R_Id=" + VRId + " and R_Type = @StrType ";
                SSql = SSql + " And R_RefId=" + RefId + " and R_RefType=@RefType";

                MySqlDataAdapter da = new MySqlDataAdapter(SSql, cn);
                // A null type is sent as an empty string, which matches only rows whose stored
                // type is empty.
                da.SelectCommand.Parameters.AddWithValue("@StrType", StrType ?? "");
                da.SelectCommand.Parameters.AddWithValue("@RefType", RefType ?? "");
                da.Fill(dt);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With Type "C", the order line for the item is marked cleared and manually cleared, which
        /// removes it from the open-line read. Any other Type resets only the manual flag and
        /// leaves IT_Cleared as it was.
        /// </summary>
        public void Cancel_Order_GSM(long ItemId, long CustId, long OrderId, string Type)
        {
            try
            {
                string sSql = "";
                if (Type == "C")
                {
                    sSql = "Update order_transaction set  IT_CLeared='T', IT_ManualCLeared ='T' where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + "  ";
                }
                else
                {
                    sSql = "Update order_transaction set  IT_ManualCLeared ='F' where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + "  ";
                }
                cn = objCmp.ConnectForReader(2);
                MySqlCommand cmd = new MySqlCommand(sSql, cn);
                cmd.ExecuteNonQuery();
                // After the line update, the order is passed to UpdateOrderClear_Dress with "New".
                // If the update above throws, this call is skipped.
                UpdateOrderClear_Dress(OrderId, "New");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
