/*
 * Reads and updates order, challan, invoice and purchase-challan rows in MySQL for the challan
 * screens, building SQL by joining ids into the text and sending free-text filter values as
 * parameters. Order clearing works per item: the pieces on challans raised against an order are
 * compared with the pieces ordered, then a flag is written on each order line and on the order
 * master. The order list and the challan report then filter on those cleared and manually cleared
 * flags. Each method takes its connection from objCmp.ConnectForReader into the shared field cn.
 * On any exception a method shows and logs a message instead of throwing, and the list readers
 * then return null.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Challan;
using Weldano;
using Defination = ABM6_Challan.Defination;

using Entity=ABM6_Challan.Defination.Challan;

using ABM6_Voucher.DataLayer;


namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Recomputes the cleared flag of every line of order OrderId and then of its master,
        /// writing InvoiceId into each line's IT_OrderId along the way. Nothing runs when OrderId
        /// is 0 or negative.
        /// </summary>
        public void UpdateOrderClear_Quadalio(Int64 OrderId, Int64 InvoiceId,String Flag)
        {
            try
            {
                String query="";
                if (OrderId > 0)
                {
                    cn = objCmp.ConnectForReader(1);						
				
					// The outer reader walks the order's lines. Each line gives the item id, the
					// pieces ordered and its current manual-clear flag.
					query = "Select * from  order_transaction where IT_Id = " + OrderId + "  ";
					MySqlCommand cmd = new MySqlCommand(query, cn);
                    MySqlDataReader objRdr = cmd.ExecuteReader();
                    double InQty=0,Qty=0;
                    string ManualClr = "";
                    Int64 ItemId = 0;
                    while (objRdr.Read())
                    {
                        ItemId=Convert.ToInt64(objRdr["IT_ItemId"].ToString());
                        InQty=Convert.ToDouble(objRdr["IT_Pcs"].ToString());
                        ManualClr = objRdr["IT_ManualCleared"].ToString();

                        cn = objCmp.ConnectForReader(0);
                        // Delivered pieces for this item are summed over the lines of every
                        // challan whose master points back to this order through IM_OrderId, not
                        // only the challan being saved.
                        query = "select sum(IT_Pcs)Qty from challan_transaction where IT_Id in " +
                        " (select IM_Id from challan_master where IM_OrderId = " + OrderId + " ) and IT_ItemId = "+ItemId+"   ";
                        MySqlCommand cmd1 = new MySqlCommand(query, cn);
                        MySqlDataReader objRdr1 = cmd1.ExecuteReader();
                        if ( objRdr1.HasRows)
                            {                          
                            objRdr1.Read();
                            // SUM over no matching rows yields NULL, which reads as an empty
                            // string, so Qty becomes 0 and the line stays open.
                            if (objRdr1["Qty"].ToString() != "" && objRdr1["Qty"] != null)
                            {
                                Qty = Convert.ToDouble(objRdr1["Qty"].ToString());
                            }
                            else
                            {
                                Qty = 0;
                            }
                        }
                        objRdr1.Close();
                        cn = objCmp.ConnectForReader(0);

                        // A line clears once deliveries meet or pass the order. With 10 ordered,
                        // 10 or 12 delivered gives 'T', while 7 delivered gives 'F'.
                        if (InQty <= Qty)
                        {
                            query = "Update order_transaction set IT_Cleared ='T',IT_OrderId = " + InvoiceId +
                                " where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + "   ";

                             cmd = new MySqlCommand(query, cn);
                            cmd.ExecuteNonQuery();
                            Qty = 0;
                        }
                        else
                        {
                            cn = objCmp.ConnectForReader(0);

                            // The open branch writes back the IT_ManualCleared value just read
                            // from the same row, so a manual clearance set earlier survives while
                            // IT_Cleared is reset to 'F'.
                            query = "Update order_transaction set IT_Cleared ='F',IT_ManualCleared = @ManualClr,IT_OrderId = " + InvoiceId +
                                " where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + " ";  

                             cmd = new MySqlCommand(query, cn);
                            cmd.Parameters.AddWithValue("@ManualClr", ManualClr);
                            cmd.ExecuteNonQuery();
                        }
                      
                    }
                    objRdr.Close();
                    
                    cn = objCmp.ConnectForReader(0);

                    // Pending lines are those neither cleared nor manually cleared. In SQL a NULL
                    // IT_ManualCleared fails != 'T', so such a line is not counted. For two lines,
                    // one 'T' and one 'F' with manual 'T', the count is 0 and the master clears.
                    query = "select count(*) from order_transaction where IT_Id= " + OrderId + " and IT_Cleared ='F' and IT_ManualCleared != 'T'";

                    MySqlCommand cmdcnt = new MySqlCommand(query, cn);
                    int count = int.Parse(cmdcnt.ExecuteScalar().ToString());
                    // The master flag is rewritten in both directions, so an order cleared earlier
                    // is reopened when a later recount finds a pending line.
                    if (count == 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        query = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderId + " ";                       
                        MySqlCommand cmd4 = new MySqlCommand(query, cn);
                        cmd4.ExecuteNonQuery();

                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(0);
                        query = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderId + " ";                       
                        MySqlCommand cmd4 = new MySqlCommand(query, cn);
                        cmd4.ExecuteNonQuery();

                    }
                }
            }                
            catch (Exception err)
            {
                // The catch undoes nothing, so updates that ran before the failure stay written,
                // and the caller gets no signal beyond the message box and log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


           

        }

        /// <summary>
        /// Returns the customer's orders still open for selection, plus order EditId when editing,
        /// so a record already tied to a cleared order can still show it.
        /// </summary>
        public List<baseChallan> Read_OrderNo_Quadalio(Int64 CustId, Int64 EditId)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                List<baseChallan> ObjList = new List<baseChallan>();
                string query = "";

                query = "select * from order_master where im_cleared != 'T' and IM_ManualCleared !='T' and im_CustId = " + CustId + " ";
                if (EditId > 0)
                {
                    // AND binds tighter than OR, so the whole condition reads (open orders of
                    // CustId) OR (order EditId of CustId). The second part admits EditId even when
                    // cleared.
                    query = query + "or im_Id = " + EditId + "   and im_CustId = " + CustId + " ";
                }

                MySqlCommand cmd = new MySqlCommand(query, cn);
                MySqlDataReader objRdr = cmd.ExecuteReader();

                baseChallan ObjItem;

                while (objRdr.Read())
                {
                    ObjItem = new baseChallan();
                    ObjItem.Id__IM_Id = Int64.Parse(objRdr["IM_Id"].ToString());
                    ObjItem.Prefix__IM_Prefix = objRdr["IM_Prefix"].ToString();
                    ObjItem.Suffix__IM_Suffix = objRdr["IM_Suffix"].ToString();
                    ObjItem.InvoiceNumber__IM_InvoiceNo = objRdr["IM_InvoiceNo"].ToString();
                    // Int64.Parse on a NULL column, which reads as "", throws. The whole call then
                    // falls to the catch and returns null rather than a partial list.
                    ObjItem.OrderId__IM_OrderId = Int64.Parse(objRdr["IM_OrderId"].ToString());

                    // Dates are optional. A NULL or empty date leaves the property at its default
                    // value.
                    if (objRdr["IM_OrderDate"] != null && objRdr["IM_OrderDate"].ToString() != "")
                    {
                        ObjItem.OrderDate__IM_OrderDate = Convert.ToDateTime(objRdr["IM_OrderDate"].ToString());
                    }
                    if (objRdr["IM_Date"] != null && objRdr["IM_Date"].ToString() != "")
                    {
                        ObjItem.Date__IM_Date = Convert.ToDateTime(objRdr["IM_Date"].ToString());
                    }
                    ObjItem.Cleared__IM_Cleared = objRdr["IM_Cleared"].ToString();
                    ObjItem.ManualCLeared__IM_ManualCLeared = objRdr["IM_ManualCLeared"].ToString();

                    ObjList.Add(ObjItem);


                }
                return ObjList;





            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null here is the only failure signal, distinct from an empty list when no order
                // matches.
                return null;
            }
        }
     
        /// <summary>
        /// Returns one entity per challan line matching the filter, joined with the pieces invoiced
        /// against it and the challan and invoice totals.
        /// </summary>
        public List<Entity> ReadAll_ChallanAgainOrderChallan(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Entity> ObjLstPurchaseInvoice = new List<Entity>();
                string query = "";

                // Only the date part is kept, in yyyy-MM-dd, so BETWEEN compares whole days
                // inclusively.
                String FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");


                query = " select * from  ";
                // Subquery A joins challan lines to their master, item name and customer account.
                // The filters below all land inside A before it is closed.
                query += " (select OT.*,OM.IM_ID,OM.IM_CustId,OM.IM_InvoiceNo,OM.IM_Year,OM.IM_Date,OM.IM_CustrefNo ,OM.IM_Cleared,OM.IM_ManualCLeared ,I.IM_ItemName ItemName , ";
                query += "  OM.IM_LRNo, AC.AM_ACCNAME CustomerName  from challan_master OM ,challan_transaction OT ,items I  ,account_master AC ";

                query += " where OT.IT_Id =   OM.IM_id   and OT.IT_ItemId = I.IM_ItemId And  AC.AM_ACCID = OM.IM_CustId  ";

                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        query = query + " And (OM.IM_Date BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";

                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            // With LastYearFlag "T" the date range is ORed with a month range.
                            // AmiMonthId 0 gives months 1 to 12, which every dated row meets, so
                            // the date bounds no longer narrow the result.
                            query = query + "  or month(OM.IM_Date)  between ('" + "1" + "') and ('" + "12" + "')  ) ";
                        }
                        else
                        {
                            // Otherwise the months of FromDate and ToDate bound the match in any
                            // year, so a filter from month 4 to month 6 admits April to June rows
                            // of every year. A range that wraps the year end, such as 11 to 2,
                            // matches no month and leaves only the date range.
                            query = query + "  or month(OM.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // IM_Year is pinned to objCmp.CurrentYear only when the filter lies wholly
                        // inside the company period. A range reaching outside it searches all
                        // years.
                        if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                        {
                            query = query + " And OM.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        query = query + " And OM.IM_Date BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                    }
                }
                else
                {
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        query = query + " And OM.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    query = query + " And OM.IM_Date BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                }

                if (ObjInvoiceFilter.CustId != 0)
                {
                    query = query + " and   OM.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }

                if (ObjInvoiceFilter.ItemId > 0)
                {
                    query = query + " and OT.IT_ItemId  = " + ObjInvoiceFilter.ItemId + "";

                }
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // BETWEEN the same value twice amounts to equality on IM_InvoiceNo.
                    query = query + " and OM.IM_InvoiceNo between  (@InvoiceNo) and (@InvoiceNo)";
                }
                // An empty Flag applies no cleared filter, "T" keeps only cleared challans, and
                // any other value keeps only uncleared ones.
                if (ObjInvoiceFilter.Flag != "")
                {
                    if (ObjInvoiceFilter.Flag != "T")
                    {
                        query = query + " and OM.IM_Cleared != 'T'";
                    }
                    else
                    {
                        query = query + " and OM.IM_Cleared = '" + ObjInvoiceFilter.Flag + "'";
                    }
                }
                if (ObjInvoiceFilter.CustRefNo != "")
                {
                    query = query + " and OM.IM_CustrefNo = @CustRefNo";
                }





                // The left joins keep challan lines that have no invoice. Their B, C and D columns
                // come back NULL, and the empty checks in the loop below skip them.
                query += "   order by OT.IT_Id,OT.IT_SrNo  ) A Left join    ";

                // B sums invoiced pieces per invoice, challan, item and serial number. Because the
                // grouping includes the invoice's IT_Id, a challan line split across two invoices
                // yields two result rows, one per invoice number.
                query += "  (select sum(IT_Pcs) RcvdPcs,IT_challanId InvChallanId,IT_ItemId,IT_SRNo,IT_Id ,IT_Extra1 InvManualClr from invoice_transaction   ";
                query += "  group by IT_Id,InvChallanId, IT_ItemId,IT_SRNO) B    ";
                // Joining on challan id, item and serial number ties each invoice sum to the exact
                // challan line it came from.
                query += "  on B.InvChallanId = A.IM_ID   and A.IT_ItemId = B.IT_ItemId  AND A.IT_SRNO = B.IT_SRNO  LEFT JOIN  ";
                query += "  (SELECT IM_ID INID, IM_InvoiceNo InvNo from invoice_master)C ON B.IT_ID = C.INID  ";
                query += "  Left Join    ";
                // E totals the pieces on the whole challan, and D totals the pieces invoiced
                // against that challan across all invoices.
                query += "  (select sum(IT_Pcs) TotalChnRcvdPcs,IT_Id  ";
                query += "  from challan_transaction group by IT_Id)E ";
                query += "  ON E.IT_Id = A.IT_Id  ";
                query += "   Left Join   ";
                query += "  (select sum(IT_Pcs) TotalInvRcvdPcs,IT_challanId ";
                query += "  from invoice_transaction group by IT_challanId)D   ";
                query += "  ON D.IT_challanId = A.IT_Id  ";


                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo ?? "");
                cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo ?? "");
                MySqlDataReader objRdr = cmd.ExecuteReader();
                while (objRdr.Read())
                {
                    Entity ObjChallan = new Entity();

                    // By the join OT.IT_Id equals OM.IM_id, so this Id holds the challan master
                    // id.
                    ObjChallan.Id__IM_Id = Convert.ToInt64(objRdr["IT_Id"].ToString());
                    ObjChallan.InvoiceNumber__IM_InvoiceNo = objRdr["IM_InvoiceNo"].ToString();
                    ObjChallan.Year__IM_Year = objRdr["IM_Year"].ToString();
                    ObjChallan.Date__IM_Date = Convert.ToDateTime(objRdr["IM_Date"].ToString());
                    ObjChallan.CustRefNo__IM_CustRefNo = (objRdr["IM_CustRefNo"].ToString());
                    ObjChallan.CustomerId__IM_CustId = int.Parse(objRdr["IM_CustId"].ToString());
                    if (objRdr["CustomerName"] != null && objRdr["CustomerName"].ToString() != "")
                    {
                        ObjChallan.CustName = objRdr["CustomerName"].ToString();
                    }
                    if (objRdr["IT_ItemId"] != null && objRdr["IT_ItemId"].ToString() != "")
                    {
                        ObjChallan.ChallanTran.ItemId__IT_ItemId = int.Parse(objRdr["IT_ItemId"].ToString());
                    }
                    if (objRdr["ItemName"] != null && objRdr["ItemName"].ToString() != "")
                    {
                        ObjChallan.ChallanTran.ItemName = objRdr["ItemName"].ToString();
                    }
                    if (objRdr["IT_Pcs"] != null && objRdr["IT_Pcs"].ToString() != "")
                    {
                        ObjChallan.ChallanTran.Pcs__IT_Pcs = Convert.ToDouble(objRdr["IT_Pcs"].ToString());
                    }
                    if (objRdr["IT_Cleared"] != null && objRdr["IT_Cleared"].ToString() != "")
                    {
                        // The line-level cleared and manual flags go into master-named properties,
                        // while the master IM_Cleared is read further down into
                        // ChallanTran.Cleared.
                        ObjChallan.Cleared__IM_Cleared = objRdr["IT_Cleared"].ToString();
                    }
                    if (objRdr["IT_ManualCLeared"] != null && objRdr["IT_ManualCLeared"].ToString() != "")
                    {
                        ObjChallan.ManualCLeared__IM_ManualCLeared = objRdr["IT_ManualCLeared"].ToString();
                    }
                    if (objRdr["IT_SrNo"] != null && objRdr["IT_SrNo"].ToString() != "")
                    {
                        ObjChallan.ChallanTran.SrNo__IT_SrNo = int.Parse(objRdr["IT_SrNo"].ToString());
                    }
                    if (objRdr["InvNo"] != null && objRdr["InvNo"].ToString() != "")
                    {
                        // From here several values sit in differently named properties: the
                        // invoice number in Extra1, per-invoice pieces in InvQty, the challan's
                        // invoiced total in Mtrs, the challan total in MRP, and the invoice id in
                        // ChallanTran's Id.
                        ObjChallan.ChallanTran.Extra1__IT_Extra1 = (objRdr["InvNo"].ToString());
                    }
                    if (objRdr["RcvdPcs"] != null && objRdr["RcvdPcs"].ToString() != "")
                    {
                        ObjChallan.ChallanTran.InvQty__IT_InvQty = Convert.ToDouble(objRdr["RcvdPcs"].ToString()); 
                    }
                    if (objRdr["TotalInvRcvdPcs"] != null && objRdr["TotalInvRcvdPcs"].ToString() != "")
                    {
                        ObjChallan.ChallanTran.Mtrs__IT_Mtrs = Convert.ToDouble(objRdr["TotalInvRcvdPcs"].ToString());
                    }
                    if (objRdr["TotalChnRcvdPcs"] != null && objRdr["TotalChnRcvdPcs"].ToString() != "")
                    {
                        ObjChallan.ChallanTran.MRP__IT_MRP = Convert.ToDouble(objRdr["TotalChnRcvdPcs"].ToString());
                    }
                    if (objRdr["INID"] != null && objRdr["INID"].ToString() != "")
                    {
                        ObjChallan.ChallanTran.Id__IT_Id=Convert.ToInt64( objRdr["INID"].ToString());
                    }
                    if (objRdr["InvManualClr"] != null && objRdr["InvManualClr"].ToString() != "")
                    {
                        ObjChallan.ChallanTran.ManualClear__IT_ManualCLeared = objRdr["InvManualClr"].ToString();
                    }
                    if (objRdr["IM_Cleared"] != null && objRdr["IM_Cleared"].ToString() != "")
                    {
                        ObjChallan.ChallanTran.Cleared__IT_Cleared = objRdr["IM_Cleared"].ToString();
                    }
                    if (objRdr["InvChallanId"] != null && objRdr["InvChallanId"].ToString() != "")
                    {
                        ObjChallan.ChallanTran.ChallanId__IT_ChallanId = Convert.ToInt64( objRdr["InvChallanId"].ToString());
                    }

                    ObjLstPurchaseInvoice.Add(ObjChallan);
                }
                objRdr.Close();
                return ObjLstPurchaseInvoice;

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }


        /// <summary>
        /// Lists the cases for cut number CutNo in godown Godown for item ItemId: first
        /// purchase-challan lines, then, through the overload, invoice lines whose master prefix is
        /// 'SR'.
        /// </summary>
        public List<ChallanTransaction> ReadAll_CaseNo(Int64 ItemId, string CutNo, string Godown, Int64 GvId)
        {
            try
            {
                List<ChallanTransaction> ObjLstChallan = new List<ChallanTransaction>();
                cn = objCmp.ConnectForReader(0);
                string query;
                query = "select * from purchasechallan_transaction  where IT_Desc1 =@CutNo and IT_Desc2 = @Godown" +
                    " and IT_ItemId= " + ItemId + " and  ( IT_Cleared != 'T'";

                // The OR brings back lines already used by challan GvId with the same cut, godown
                // and item. Editing that challan therefore still shows its own picks after they
                // were cleared.
                query = query + " or  IT_Id in (select IT_ChallanId from challan_transaction where IT_Id = " + GvId + " and IT_Desc1 =@CutNo and IT_Desc2 = @Godown" +
                    " and IT_ItemId= " + ItemId + "))";                
                query += " Order by IT_Desc3,IT_SrNo,IT_Id";

                MySqlCommand cmd = new MySqlCommand(query, cn);
                // A null CutNo or Godown is sent as "", which matches only empty columns.
                cmd.Parameters.AddWithValue("@CutNo", CutNo ?? "");
                cmd.Parameters.AddWithValue("@Godown", Godown ?? "");
                MySqlDataReader objRdr = cmd.ExecuteReader();
                while (objRdr.Read())
                {
                    ChallanTransaction ObjChallanTran = new ChallanTransaction();
                    ObjChallanTran.Id__IT_Id = Int64.Parse(objRdr["IT_Id"].ToString());
                    ObjChallanTran.Mtrs__IT_Mtrs = Convert.ToDouble(objRdr["IT_Mtrs"].ToString());
                    ObjChallanTran.Rate__IT_Rate = Convert.ToDouble(objRdr["IT_Rate"].ToString());
                    ObjChallanTran.Desc3__IT_Desc3 = (objRdr["IT_Desc3"].ToString());
                    // An empty Remark4 marks a row from purchase challans, against "SR" for rows
                    // added by the overload.
                    ObjChallanTran.Remark4__IT_Remark4 = "";
                    ObjLstChallan.Add(ObjChallanTran);


                }
                // Rows are appended after the purchase rows and nothing re-sorts the list, so each
                // source keeps its own Desc3, SrNo, Id order.
                ReadAll_CaseNo(ItemId, CutNo, Godown, GvId, ref ObjLstChallan);

                return ObjLstChallan;

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Adds 'SR' invoice lines to the caller's list. On failure it shows and logs the error and
        /// keeps the rows already added, so the caller still returns its purchase rows.
        /// </summary>
        public void ReadAll_CaseNo(Int64 ItemId, string CutNo, string Godown, Int64 GvId, ref List<ChallanTransaction> ObjLstChallan)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string query;

                // The master join limits rows to invoices whose IM_Prefix is 'SR'.
                query = "select * from invoice_transaction IT,invoice_master IM where IM.IM_Id = IT.IT_Id and IM_Prefix = 'SR' ";

                query = query + "  and IT_Desc1 =@CutNo and IT_Desc2 = @Godown" +
                    " and IT_ItemId= " + ItemId + " and  ( IT_Cleared != 'T'";
                // This mirrors the purchase query's OR, readmitting lines that challan GvId
                // already references through IT_ChallanId even when they are cleared.
                query = query + " or  IT_Id in (select IT_ChallanId from challan_transaction where IT_Id = " + GvId + " and IT_Desc1 =@CutNo and IT_Desc2 = @Godown" +
                    " and IT_ItemId= " + ItemId + "))";

                query += " Order by IT_Desc3,IT_SrNo,IT_Id";

                MySqlCommand cmd = new MySqlCommand(query, cn);
                cmd.Parameters.AddWithValue("@CutNo", CutNo ?? "");
                cmd.Parameters.AddWithValue("@Godown", Godown ?? "");
                MySqlDataReader objRdr = cmd.ExecuteReader();
                while (objRdr.Read())
                {
                    ChallanTransaction ObjChallanTran = new ChallanTransaction();
                    ObjChallanTran.Id__IT_Id = Int64.Parse(objRdr["IT_Id"].ToString());
                    ObjChallanTran.Mtrs__IT_Mtrs = Convert.ToDouble(objRdr["IT_Mtrs"].ToString());
                    ObjChallanTran.Rate__IT_Rate = Convert.ToDouble(objRdr["IT_Rate"].ToString());
                    ObjChallanTran.Desc3__IT_Desc3 = (objRdr["IT_Desc3"].ToString());
                    // "SR" lets a consumer of the merged list tell these rows from
                    // purchase-challan rows, which carry an empty Remark4.
                    ObjChallanTran.Remark4__IT_Remark4 = "SR";
                    ObjLstChallan.Add(ObjChallanTran);


                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }
}
