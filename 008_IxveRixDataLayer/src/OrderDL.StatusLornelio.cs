/*
 * Builds and runs MySQL queries that report order status per order line, comparing ordered pieces
 * with pieces on challan lines and on invoice lines whose IT_ChallanId is 0.
 * ReadOrder_ForStatusLornelio returns one row per order line for a filtered range, with totals per
 * order. The two detail methods take an order id, item id and serial number from such a row and
 * list the individual challan or invoice entries. Each method assigns the shared cn field from
 * objCmp.ConnectForReader(0) before running its reader. Each reports a failure through a message
 * box and the exception log, then returns null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using IxveRix.Defination;
using Weldano;
using MySql.Data.MySqlClient;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {




        /// <summary>
        /// Returns one Order per order line, with OrderTrn filled from the line, and a result of
        /// null if anything throws.
        /// </summary>
        public  List<Order> ReadOrder_ForStatusLornelio(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close a reader left open by an
            // exception.
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Order> list = new List<Order>();

                // The dates are formatted as yyyy-MM-dd so MySQL can compare them as date literals
                // inside the SQL text.
                string datefrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string dateto = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The filtered order rows are wrapped in subquery A so the challan and invoice
                // totals can be left-joined onto them afterwards.
                string Qry = " select *  from (";
                Qry += " select IM.*,IT.*,TB.*,AM.AM_AccName CustName, I.IM_ItemName ItemName";
                Qry += " from order_transaction IT,order_master IM,account_master AM,items I,";
                // TB sums IT_Pcs over all lines of each order, so every line of an order carries
                // the same OrderQty. For example, lines of 10 and 5 pieces give OrderQty 15 on
                // both rows.
                Qry += " (select sum(It_Pcs) OrderQty,IT_Id TBID from order_transaction  group by IT_Id) TB  ";
                Qry += " where IM.IM_Id =IT.IT_Id and IT.IT_ItemId = I.IM_ItemId  and IM.IM_CustId = AM.AM_AccId  and TB.TBID = IM.IM_Id";

                // An ItemId of 0 or less means no item filter.
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    Qry += "   and IT.IT_ItemId = " + ObjInvoiceFilter.ItemId + "  ";
                }

                // Any nonzero CustId restricts the result to that customer; 0 means all customers.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    Qry += " and IM.IM_CustId=" + ObjInvoiceFilter.CustId + " ";
                }


                // A range from @InvoiceNo to @InvoiceNo matches only that one value. The clause is
                // added whenever InvoiceNo renders as a non-empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    Qry += " and IM.IM_InvoiceNo between  (@InvoiceNo) and (@InvoiceNo)";
                }



                // An empty Flag adds no cleared-status filter.
                if (ObjInvoiceFilter.Flag != "")
                {
                    // Flag "T" selects orders whose IM_Cleared is anything other than 'T'.
                    if (ObjInvoiceFilter.Flag == "T")
                    {
                        Qry += " and IM.IM_Cleared != 'T'";
                    }
                    else
                    {
                        // Any other Flag must match IM_Cleared exactly. A null Flag also lands
                        // here, because null is not equal to "", and is bound as "" below.
                        Qry += " and IM.IM_Cleared = @Flag";
                    }
                }


                

                // A null LastYearFlag takes the same year and date filtering as any value other
                // than "T".
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // With "T", the date range is OR-ed with a month test, so rows from other
                        // years can also match.
                        Qry += " And (IM.IM_Date BETWEEN ('" + datefrom + "') and ('" + dateto + "')";
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            // With AmiMonthId 0 the month test accepts months 1 to 12, so every
                            // row with a date passes and the date range adds no restriction.
                            Qry += "  or month(IM.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Otherwise any year's rows in the filter's month span match. For
                            // example, a FromDate in month 4 and a ToDate in month 6 accept months
                            // 4 to 6 of every year.
                            Qry += "  or month(IM.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // The IM_Year restriction is added only when the whole filter range lies
                        // inside the Company date range; a range reaching outside it is limited by
                        // date alone.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            Qry += " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        Qry += " and  date(IM.IM_Date) BETWEEN ('" + datefrom + "') and ('" + dateto + "')";
                    }
                }
                else
                {
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        Qry += " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    
                    Qry += " and  date(IM.IM_Date) BETWEEN ('" + datefrom + "') and ('" + dateto + "')";
                }



                // The prefix filter is always applied and takes its value from the filter's
                // Suffix, using "" when Suffix is null.
                Qry += " and IM.IM_Prefix = @Prefix ";

                Qry += "  order by IM.IM_Date,IM.IM_InvNo,IT.IT_SrNo";
                Qry += "  ) A left join ";
                // B totals challan pieces per order id and joins on A.IT_Id, the order id. Every
                // line of the same order therefore gets the same ChallanQty, not a per-line
                // figure.
                Qry += "  (select sum(It_Pcs) ChallanQty,IT_OrderId,IT_ItemId,IT_SrNo from challan_transaction group by IT_OrderId ) ";
                Qry += "  B on B.IT_OrderId = A.IT_Id   ";
                // C counts only invoice lines with IT_ChallanId 0 and totals them per order id, in
                // the same way as B.
                Qry += "  left join (select sum(It_Pcs) InvQty,IT_OrderId,IT_ItemId,IT_SrNo from invoice_transaction where IT_ChallanId = 0 group by IT_OrderId )  ";
                Qry += "  C on C.IT_OrderId = A.IT_Id   ";
                // This outer ordering decides the final row order; the ORDER BY inside A does not
                // carry over to the joined result.
                Qry += "  order by A.IM_InvNo,A.IM_Date,A.IT_SrNo";
                MySqlCommand objCmd = new MySqlCommand(Qry, cn);
                // Only these three values go in as parameters; the ids, dates, months and year are
                // written into the SQL text.
                objCmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                objCmd.Parameters.AddWithValue("@Flag", ObjInvoiceFilter.Flag ?? "");
                objCmd.Parameters.AddWithValue("@Prefix", ObjInvoiceFilter.Suffix ?? "");
                dr = objCmd.ExecuteReader();
                while (dr.Read())
                {
                    Order objItem = new Order();
                     // A database NULL reads as DBNull, whose ToString() is "", so these guards
                     // leave the property at its default for NULL columns.
                     if (dr["IM_Id"] != null && dr["IM_Id"].ToString() != "")
                         objItem.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                     if (dr["IM_Year"] != null && dr["IM_Year"].ToString() != "")
                         objItem.Year__IM_Year = dr["IM_Year"].ToString();

                     // MacId comes from the running session in oGlobal, not from the stored row.
                     objItem.MacId__IM_MacId = oGlobal.MacId;
                     if (dr["IM_RecId"] != null && dr["IM_RecId"].ToString() != "")
                         objItem.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                     if (dr["IM_UserId"] != null && dr["IM_UserId"].ToString() != "")
                         objItem.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                     if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                         objItem.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                     objItem.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                     objItem.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                   
                     if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                         objItem.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());

                     objItem.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                     // IM_CustId and IT_ItemId are parsed without a NULL guard, so a NULL in
                     // either column makes int.Parse throw and sends the call to the catch.
                     objItem.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                     objItem.CustName = dr["CustName"].ToString();
                     objItem.OrderTrn.ItemName = dr["ItemName"].ToString();

                     objItem.OrderTrn.ItemId__IT_ItemId = int.Parse(dr["IT_ItemId"].ToString());
                     if (dr["IT_Pcs"] != null && dr["IT_Pcs"].ToString() != "")
                         objItem.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());

                     objItem.OrderTrn.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                     // The order-wide challan total goes into StockQty, and the direct-invoice
                     // total goes into the line's InvQty.
                     if (dr["ChallanQty"] != null && dr["ChallanQty"].ToString() != "")
                         objItem.OrderTrn.StockQty__IT_StockQty = Convert.ToDouble(dr["ChallanQty"].ToString());
                     if (dr["InvQty"] != null && dr["InvQty"].ToString() != "")
                         objItem.OrderTrn.InvQty__IT_InvQty = Convert.ToDouble(dr["InvQty"].ToString());

                     // The header-level InvQty holds the order-wide total from TB, not an invoice
                     // quantity.
                     if (dr["OrderQty"] != null && dr["OrderQty"].ToString() != "")
                     {
                         objItem.InvQty  = Convert.ToDouble(dr["OrderQty"].ToString());
                     }

                     // The cleared and manually cleared flags fall back to "" so callers can
                     // compare them without null checks.
                     if (dr["IM_Cleared"] != null && dr["IM_Cleared"].ToString() != "") objItem.Cleared__IM_Cleared = dr["IM_Cleared"].ToString(); else objItem.Cleared__IM_Cleared = "";
                     if (dr["IM_ManualCLeared"] != null && dr["IM_ManualCLeared"].ToString() != "") objItem.ManualCLeared__IM_ManualCLeared = dr["IM_ManualCLeared"].ToString(); else objItem.ManualCLeared__IM_ManualCLeared = "";
                     if (dr["IT_Cleared"] != null && dr["IT_Cleared"].ToString() != "") objItem.OrderTrn.Cleared__IT_Cleared = dr["IT_Cleared"].ToString(); else objItem.OrderTrn.Cleared__IT_Cleared = "";
                     if (dr["IT_ManualCLeared"] != null && dr["IT_ManualCLeared"].ToString() != "") objItem.OrderTrn.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString(); else objItem.OrderTrn.ManualClear__IT_ManualCLeared = "";


                     list.Add(objItem);

                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {
                // The reader may already be closed if the exception came after the loop, hence the
                // IsClosed test.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The error is shown to the user before it is logged, so the log entry is written
                // after the message box is dismissed.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers have to tell null, meaning failure, from an empty list, meaning no
                // matching rows.
                return null;
            }
        }

       

        /// <summary>
        /// Lists the challan and direct-invoice entries for one order line, identified by order id,
        /// item id and serial number, one Order per joined row.
        /// </summary>
        public List<Order> ReadOrderChallan_ForStatusLornelio(long Id, long ItemId, int SrNo)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Order> list = new List<Order>();

               string Qry = " select * from  ";
               // A is the order line itself, and its IT_Pcs later becomes the ordered quantity on
               // each result.
               Qry += "  (select * from order_transaction  where IT_Id = " + Id + " and IT_SrNo = " + SrNo + " and  IT_ItemId = " + ItemId + "  ) A ";
               // B lists each challan line for the same order line, together with its challan
               // number, date and CustRefNo from challan_master.
               Qry += " left join   (select IT.IT_OrderId CId,IT.IT_SrNo,IT.IT_ItemId,IT.IT_Pcs ChallanQty,IM.IM_InvoiceNo ChallanNo,IM.IM_Date ChallanDate, IM.IM_CustRefNo ChallanGPNo ";
               Qry += " from challan_transaction IT,challan_master IM where IM.IM_Id = IT.IT_Id and";
               Qry += "  IT.IT_OrderId  = " + Id + " and IT.IT_SrNo = " + SrNo + " and  IT.IT_ItemId = " + ItemId + " ) B on A.IT_Id = B.CId   ";
               // C lists each invoice line with IT_ChallanId 0 for the same order line, together
               // with its invoice number and date.
               Qry += "left join   ( select IT.IT_Orderid OId,IT.IT_Id,IT.IT_SrNo,IT.IT_ItemId,IT.IT_Pcs InvQty ,IM.IM_InvoiceNo InvNo,IM.IM_Date InvDate ";
               Qry += " from invoice_transaction  IT ,invoice_master IM where  IM.IM_Id = IT.IT_Id and IT.IT_ChallanId = 0 and  ";
               // B and C both join to A on the order id, so challan and invoice rows multiply. For
               // example, 2 challan lines and 3 invoice lines give 6 rows, and with neither there
               // is one row of NULLs.
               Qry += " IT.IT_OrderId  = " + Id + "  and  IT.IT_SrNo = " + SrNo + " and  IT.IT_ItemId  =" + ItemId + " ) C on A.IT_Id = C.OId    ";
               MySqlCommand objCmd = new MySqlCommand(Qry, cn);
                dr = objCmd.ExecuteReader();
                while (dr.Read())
                {
                    Order objItem = new Order();
                    // Challan and invoice columns are NULL wherever the left joins found no match,
                    // so each is copied only when present.
                    if (dr["ChallanQty"] != null && dr["ChallanQty"].ToString() != "")
                        objItem.OrderTrn.StockQty__IT_StockQty = Convert.ToDouble(dr["ChallanQty"].ToString());
                    if (dr["ChallanNo"] != null && dr["ChallanNo"].ToString() != "")
                        objItem.ChallanNo__IM_ChallanNo = dr["ChallanNo"].ToString();
                    if (dr["ChallanDate"] != null && dr["ChallanDate"].ToString() != "")
                        objItem.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["ChallanDate"].ToString());
                    if (dr["ChallanGPNo"] != null && dr["ChallanGPNo"].ToString() != "")
                    objItem.CustRefNo__IM_CustRefNo = dr["ChallanGPNo"].ToString();
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "")
                        objItem.OrderTrn.InvQty__IT_InvQty  = Convert.ToDouble(dr["InvQty"].ToString());
                    if (dr["InvNo"] != null && dr["InvNo"].ToString() != "")
                        objItem.InvNo   = dr["InvNo"].ToString();
                    if (dr["InvDate"] != null && dr["InvDate"].ToString() != "")
                        objItem.InvDate = Convert.ToDateTime(dr["InvDate" ].ToString());

                    // IT_Pcs comes only from A, because B and C alias their piece columns. Its
                    // value is copied to InvQty without a NULL guard.
                    objItem.InvQty =Convert.ToDouble( dr["IT_Pcs"].ToString()) ;
                    list.Add(objItem);

                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // As in the other readers, failure yields null rather than an empty list.
                return null;
            }
        }



        /// <summary>
        /// Reads the invoice lines with IT_ChallanId 0 for one order line, identified by order id,
        /// item id and serial number.
        /// </summary>
        public List<Order> ReadOrderInvoice_ForStatusLornelio(long Id, long ItemId, int SrNo)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Order> list = new List<Order>();

                string Qry = "";
                // The selected columns are OId, IT_Id, IT_SrNo, IT_ItemId, InvQty, InvNo and
                // InvDate, aliased as they appear here.
                Qry += " select IT.IT_Orderid OId,IT.IT_Id,IT.IT_SrNo,IT.IT_ItemId,IT.IT_Pcs InvQty ,IM.IM_InvoiceNo InvNo,IM.IM_Date InvDate ";
                Qry += " from invoice_transaction  IT ,invoice_master IM where  IM.IM_Id = IT.IT_Id and IT.IT_ChallanId = 0 and  ";
                Qry += " IT.IT_OrderId  = " + Id + "  and  IT.IT_SrNo = " + SrNo + " and  IT.IT_ItemId  =" + ItemId + " ";

                MySqlCommand objCmd = new MySqlCommand(Qry, cn);
                dr = objCmd.ExecuteReader();
                while (dr.Read())
                {
                    Order objItem = new Order();
                    if (dr["IM_Id"] != null && dr["IM_Id"].ToString() != "")
                        objItem.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());

                    // MacId is taken from the session, as in ReadOrder_ForStatusLornelio.
                    objItem.MacId__IM_MacId = oGlobal.MacId;
                    if (dr["IM_RecId"] != null && dr["IM_RecId"].ToString() != "")
                        objItem.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    if (dr["IM_UserId"] != null && dr["IM_UserId"].ToString() != "")
                        objItem.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        objItem.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    objItem.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objItem.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        objItem.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());

                    objItem.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    objItem.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    objItem.CustName = dr["CustName"].ToString();
                    objItem.OrderTrn.ItemName = dr["ItemName"].ToString();

                    objItem.OrderTrn.ItemId__IT_ItemId = int.Parse(dr["IT_ItemId"].ToString());
                    if (dr["IT_Pcs"] != null && dr["IT_Pcs"].ToString() != "")
                        objItem.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());

                    objItem.OrderTrn.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    if (dr["ChallanQty"] != null && dr["ChallanQty"].ToString() != "")
                        objItem.OrderTrn.StockQty__IT_StockQty = Convert.ToDouble(dr["ChallanQty"].ToString());
                    if (dr["ChallanNo"] != null && dr["ChallanNo"].ToString() != "")
                        objItem.ChallanNo__IM_ChallanNo = dr["ChallanNo"].ToString();
                    if (dr["ChallanDate"] != null && dr["ChallanDate"].ToString() != "")
                        objItem.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["ChallanDate"].ToString());
                    if (dr["ChallanGPNo"] != null && dr["ChallanGPNo"].ToString() != "")
                        objItem.CustRefNo__IM_CustRefNo = dr["ChallanGPNo"].ToString();
                    // InvQty, InvNo and InvDate are the names this query's aliases produce for
                    // each invoice line's pieces, number and date.
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "")
                        objItem.OrderTrn.InvQty__IT_InvQty = Convert.ToDouble(dr["InvQty"].ToString());
                    if (dr["InvNo"] != null && dr["InvNo"].ToString() != "")
                        objItem.InvNo = dr["InvNo"].ToString();
                    if (dr["InvDate"] != null && dr["InvDate"].ToString() != "")
                        objItem.InvDate = Convert.ToDateTime(dr["InvDate"].ToString());

                    if (dr["IM_Cleared"] != null && dr["IM_Cleared"].ToString() != "")
                        objItem.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // The line-level IT_Cleared value is stored in Note1, and IT_ManualCLeared
                    // goes into the header-level ManualCLeared field.
                    if (dr["IT_Cleared"] != null && dr["IT_Cleared"].ToString() != "")
                        objItem.Note1__IM_Note1 = dr["IT_Cleared"].ToString();
                    if (dr["IT_ManualCLeared"] != null && dr["IT_ManualCLeared"].ToString() != "")
                        objItem.ManualCLeared__IM_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    list.Add(objItem);

                }
                dr.Close();
                return list;
            }
            catch (Exception ex)
            {
                // Any column lookup or conversion that throws inside the loop ends here, with the
                // reader closed and the error shown and logged.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returns null on failure, matching the other two readers.
                return null;
            }
        }








    }
}
