/*
 * Builds, and can also run, MySQL queries for sales-order reporting and for editing invoice lines.
 * The summary method joins summed order lines with stock balances and invoiced totals, filtered by
 * the fields of an InvoiceFilter, and returns the SQL text as well as filling a DataTable. The
 * edit method reads the lines of one invoice into OrderTransaction objects, adding the summed
 * order pieces and the pieces already recorded on other invoices of the same order. Both methods
 * use the shared cn connection field and objCmp for the connection and the current year. On an
 * exception, both show a dialog, write to the exception log and return an empty result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using LorraTor;
using IxveRix;
using IxveRix.Defination;
using System.Linq;
using Weldano;


namespace IxveRix.DataLayer
{
   public partial class OrderDL
    {
        #region Procedures......

        #endregion

        #region methods

        /// <summary>
        /// Builds three nested parts: A sums ordered sizes and pieces per item, IB adds the current
        /// year's closing stock, and B adds invoiced totals, with the outer D filtering on stock.
        /// It returns the SQL text. When QueryFlag is false it also runs the query into dt. On any
        /// exception it returns "" after the dialog and log entry, and dt may not have been filled.
        /// </summary>
        public string ReadALL_SalesOrder_Status_Itemsummary(InvoiceFilter ObjInvoiceFilter, ref DataTable dt, bool QueryFlag)
        {
            string strReadAllInvoice;
            string FromDay, ToDay;
            try
            {
                strReadAllInvoice = " ";
                // Dates are formatted year-month-day so they compare correctly as quoted MySQL
                // date literals.
                FromDay = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDay = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strReadAllInvoice = " select * from  " + Environment.NewLine;
                // Pending is ordered pieces minus invoiced pieces, and a row with no B match
                // counts as 0 invoiced: IT_Pcs 50 with InvPcs 20 gives 30, and IT_Pcs 50 with no B
                // row gives 50.
                strReadAllInvoice = strReadAllInvoice + " ( select A.*,IB.*,ifnull(B.InvPcs,0)  InvPcs,(A.IT_Pcs - ifnull(B.InvPcs,0 )) Pending from  " + Environment.NewLine;
                // Rows of different colors merge when grouping is not color-wise, so ColorName
                // lists each distinct color of the group once.
                strReadAllInvoice = strReadAllInvoice + " (  select IM.*,I.IM_ItemName Itemname,I.IM_Status ItemStatus,date_format(I.IM_DeliveryDate,'%d-%m-%y') DelDate,AM.AM_AccName CustName,IT.IT_Itemid,IT.IT_ColorIds,Group_concat(distinct(CM.CM_ColorName)) ColorName, " + Environment.NewLine;
                strReadAllInvoice = strReadAllInvoice + "    I.IM_Extra1 Location,I.IM_Extra2 SubLocation,I.IM_ItemNumber RecNo, " + Environment.NewLine;
                strReadAllInvoice = strReadAllInvoice + "  sum(IT_S) IT_S,sum(IT_M) IT_M,sum(IT_L) IT_L,sum(IT_XL) IT_XL,sum(IT_2XL) IT_2XL, sum(IT_3XL) IT_3XL,sum(IT_4XL) IT_4XL,sum(IT_5XL) IT_5XL,sum(IT_Pcs) IT_Pcs " + Environment.NewLine;
                // These are inner joins, so an order line with no matching customer, account
                // detail, item or color row drops out of the summary.
                strReadAllInvoice = strReadAllInvoice + " from order_master IM ,order_transaction IT ,account_master AM,account_detail AD,Items I, color_master cm " + Environment.NewLine;
                strReadAllInvoice = strReadAllInvoice + " where IT.IT_Id = IM.IM_Id and AM.AM_AccId= IM.IM_CustId and AM.AM_AccId = AD.AD_AccId and  IT.IT_colorIds = CM.CM_Id" + Environment.NewLine;
                strReadAllInvoice = strReadAllInvoice + " and IT.IT_ItemId = I.IM_ItemId  " + Environment.NewLine;


                // Each filter is added only when its value is non-empty or non-zero. strItemIds,
                // StrIds, ItemsStatus, Location, SubLocation, RecNo and City are read without a
                // null check, so a null in any of them throws and ends in the catch.
                if (ObjInvoiceFilter.strItemIds.Length > 0) { strReadAllInvoice = strReadAllInvoice + " and IT.IT_ItemId in (" + ToIdList(ObjInvoiceFilter.strItemIds) + ")"; }
                if (ObjInvoiceFilter.StrIds.Length > 0) { strReadAllInvoice = strReadAllInvoice + " and IM.IM_Id in (" + ToIdList(ObjInvoiceFilter.StrIds) + ")"; }
                if (ObjInvoiceFilter.CustId != 0) { strReadAllInvoice = strReadAllInvoice + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId; }
                if (ObjInvoiceFilter.HasteId != 0) { strReadAllInvoice = strReadAllInvoice + " and IM.IM_HasteId=" + ObjInvoiceFilter.HasteId; }
                if (ObjInvoiceFilter.AgentId != 0) { strReadAllInvoice = strReadAllInvoice + " and IM.IM_AgentId=" + ObjInvoiceFilter.AgentId; }
                if (ObjInvoiceFilter.SalesManId != 0) { strReadAllInvoice = strReadAllInvoice + " and IM.IM_SalesManId=" + ObjInvoiceFilter.SalesManId; }
                // The ItemIds list takes precedence over the single ItemId. Because conditions are
                // ANDed, combining it with strItemIds keeps only the items present in both.
                if (ObjInvoiceFilter.ItemIds != null && ObjInvoiceFilter.ItemIds.Length > 0) { strReadAllInvoice = strReadAllInvoice + " and IT.IT_ItemId in (" + ToIdList(ObjInvoiceFilter.ItemIds) + ")"; }
                else { if (ObjInvoiceFilter.ItemId != 0) { strReadAllInvoice = strReadAllInvoice + " and IT.IT_ItemId =" + ObjInvoiceFilter.ItemId; } }
                // Status is a substring match. Every text value is passed through
                // MySqlHelper.EscapeString before it is placed inside quotes.
                if (ObjInvoiceFilter.ItemsStatus.Length > 0) { strReadAllInvoice = strReadAllInvoice + " and I.IM_Status   like '%" + MySqlHelper.EscapeString(ObjInvoiceFilter.ItemsStatus) + "%'"; }

                if (ObjInvoiceFilter.Location.Length > 0) { strReadAllInvoice = strReadAllInvoice + " and I.IM_Extra1   = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.Location) + "'"; }
                if (ObjInvoiceFilter.SubLocation.Length > 0) { strReadAllInvoice = strReadAllInvoice + " and I.IM_Extra2   = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.SubLocation) + "'"; }
                if (ObjInvoiceFilter.RecNo.Length > 0) { strReadAllInvoice = strReadAllInvoice + " and I.IM_ItemNumber   = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.RecNo) + "'"; }
                if (ObjInvoiceFilter.OrderNo.ToString() != "")
                {
                    // The bounds come from strStartNum and strEndNum, with a null bound turned
                    // into an empty string. BETWEEN includes both ends.
                    strReadAllInvoice = strReadAllInvoice + " and IM.IM_OrderNo between  ('" + MySqlHelper.EscapeString(ObjInvoiceFilter.strStartNum ?? "") + "') and ('" + MySqlHelper.EscapeString(ObjInvoiceFilter.strEndNum ?? "") + "')";
                }

                // City "null", in any casing, selects customers whose city is empty rather than
                // the literal text.
                if (ObjInvoiceFilter.City.ToLower() == "null") { strReadAllInvoice += " and AD.AD_City = ''"; }
                else
                    if (ObjInvoiceFilter.City.ToString() != "")
                    { strReadAllInvoice = strReadAllInvoice + " and AD.AD_City = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.City) + "'"; }

                if (ObjInvoiceFilter.Flag != "")
                {
                    // F keeps lines neither cleared nor manually cleared, T keeps cleared but not
                    // manually cleared lines, C drops only manually cleared lines, and R keeps
                    // only manually cleared lines. Any other Flag adds no condition.
                    if (ObjInvoiceFilter.Flag == "F") { strReadAllInvoice += " and IT.IT_Cleared != 'T' and IT.IT_ManualCleared != 'T'"; }
                    else if (ObjInvoiceFilter.Flag == "T") { strReadAllInvoice += " and IT.IT_Cleared = 'T' and IT.IT_ManualCleared != 'T'"; }
                    else if (ObjInvoiceFilter.Flag == "C") { strReadAllInvoice += "   and IT.IT_ManualCleared != 'T'"; }
                    else if (ObjInvoiceFilter.Flag == "R") { strReadAllInvoice += " and IT.IT_ManualCleared = 'T'"; }

                }
                // The year restriction is added only when the whole range lies inside the Company
                // period. A range that crosses it relies on the date condition alone.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    strReadAllInvoice = strReadAllInvoice + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                // date() drops the time part, so both end days are included in full.
                strReadAllInvoice = strReadAllInvoice + " and  date(IM.IM_Date) BETWEEN ('" + FromDay + "') and ('" + ToDay + "')";



                // Grouping is by item name, then by customer unless blFlag is set, then optionally
                // by color and order. The invoice subquery below must be grouped at the same customer,
                // color and order level so its sums line up with the rows of A.
                strReadAllInvoice += "   group by I.IM_ItemName ";
                if (ObjInvoiceFilter.blFlag==false ) { strReadAllInvoice += " ,AM.AM_AccName "; }
                if (ObjInvoiceFilter.ColorWiseFlag == "T") { strReadAllInvoice += " ,IT.IT_ColorIds "; }
                if (ObjInvoiceFilter.Orderwise == "T") { strReadAllInvoice += " ,IT.IT_Id "; }

                strReadAllInvoice += "  order by  ";
                // Order-wise output sorts by IM_InvNo and then by item. Otherwise it sorts by item
                // and then by customer.
                if (ObjInvoiceFilter.Orderwise == "T") { strReadAllInvoice += " IM.IM_InvNo, I.IM_Itemname "; }
                else { strReadAllInvoice += "  I.IM_Itemname,AM.AM_AccName "; }

               
                strReadAllInvoice = strReadAllInvoice + "   ) A " + Environment.NewLine;
                strReadAllInvoice = strReadAllInvoice + "  left join" + Environment.NewLine;
                // IB takes closing stock for the current year, matching IB_AccId to the item id.
                // An item with no balance row gets a null StockQty.
                strReadAllInvoice = strReadAllInvoice + "   (select IB_AccId , IB_Closing StockQty  from items_balance where IB_Year = '"+ objCmp.CurrentYear +"') IB "
                                        + Environment.NewLine;
                strReadAllInvoice = strReadAllInvoice + " on A.IT_ItemId = IB.IB_AccId " +Environment.NewLine;
                strReadAllInvoice = strReadAllInvoice + "  left join" + Environment.NewLine;




                strReadAllInvoice = strReadAllInvoice + "      (select sum(IT_S)  InvS,sum(IT_M)  InvM,sum(IT_L)  InvL,sum(IT_XL) InvXL,sum(IT_2XL) Inv2XL, sum(IT_3XL) Inv3XL, " + Environment.NewLine;
                strReadAllInvoice = strReadAllInvoice + "  sum(IT_4XL) Inv4XL,sum(IT_5XL) Inv5XL,sum(IT_Pcs) InvPcs , IT_OrderId OrderId ,IT_ItemId ItemId,IT_ColorIds ColorIds, OM.IM_CustId CustId " + Environment.NewLine;
                // Only invoice lines tied to an order (IT_OrderId > 0) with IT_Flag above zero
                // count as invoiced. In this SQL these totals are not limited by the date range
                // or other filters applied to A, but are split by customer when A is.
                strReadAllInvoice = strReadAllInvoice + " from invoice_transaction join order_master OM on OM.IM_Id = IT_OrderId where IT_OrderId > 0 and IT_Flag > 0 " + Environment.NewLine;
                strReadAllInvoice += "   group by IT_ItemId ";
                if (ObjInvoiceFilter.blFlag == false) { strReadAllInvoice += " ,OM.IM_CustId "; }
                if (ObjInvoiceFilter.ColorWiseFlag == "T") { strReadAllInvoice += " ,IT_ColorIds "; }
                if (ObjInvoiceFilter.Orderwise == "T") { strReadAllInvoice += " ,IT_OrderId "; }

                // The join always matches on item, and adds customer, order and color only when
                // those groupings are on.
                strReadAllInvoice = strReadAllInvoice + " ) B  on A.IT_ItemId = ItemId " + Environment.NewLine;
                if (ObjInvoiceFilter.blFlag == false) { strReadAllInvoice = strReadAllInvoice + "   and  A.IM_CustId = B.CustId   " + Environment.NewLine; }
                if (ObjInvoiceFilter.Orderwise == "T") { strReadAllInvoice = strReadAllInvoice + "   and  A.IM_Id = B.OrderId   " + Environment.NewLine; }
                if (ObjInvoiceFilter.ColorWiseFlag == "T") { strReadAllInvoice = strReadAllInvoice + "   AND  A.IT_ColorIds = B.ColorIds   " + Environment.NewLine; }


                strReadAllInvoice += "  )  D ";
                // P keeps stock that is positive but below the ordered pieces, 0 keeps zero stock,
                // and T keeps stock that covers the order. A null stockQty fails all three
                // conditions, so items without a balance row are dropped whenever Suffix is one of
                // these. Any other Suffix returns every row.
                if (ObjInvoiceFilter.Suffix == "P") { strReadAllInvoice += "  where  stockQty > 0 and stockQty < IT_Pcs"; }
                else if (ObjInvoiceFilter.Suffix == "0") { strReadAllInvoice += " where  stockQty = 0 and stockQty < IT_Pcs"; }
                else if (ObjInvoiceFilter.Suffix == "T") { strReadAllInvoice += " where stockQty >= IT_Pcs"; }
                // With QueryFlag true only the SQL text is returned, and dt is left untouched.
                if (QueryFlag == false)
                {
                    // cn is a shared field and is replaced on each call that runs the query.
                    cn = objCmp.ConnectForReader(3);

                    dt = new DataTable();
                    MySqlDataAdapter ad = new MySqlDataAdapter(strReadAllInvoice, cn);
                    ad.Fill(dt);
                }

                return strReadAllInvoice;
            }
            catch (Exception ex)
            {
                // The message joins the class name, the method name, the exception message and its
                // source, and the same text goes to the dialog and to the log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Reads the lines of invoice Id for editing. Each line gets the summed order pieces from
        /// order SelectedId and the pieces already recorded on that order's other invoices. Returns
        /// an empty list when the invoice has no lines and null on failure.
        /// </summary>
        public List<OrderTransaction> ReadTransactionForsjn_ForEdit(long SelectedId, long Id)
        {
            MySqlDataReader dr = null;
            try
            {
                List<OrderTransaction> lstRow = new List<OrderTransaction>();
	            cn = objCmp.ConnectForReader(0);
	            string sqlReadrowsForDoc = "";
	            // CT holds every line of invoice Id with its item name. The inner join drops a
	            // line whose item row is missing.
	            sqlReadrowsForDoc = "  select * from   (select CT.*,I.IM_ItemName ItemName from  invoice_transaction CT ,items I ";
	            sqlReadrowsForDoc += "  where CT.IT_ItemId = I.IM_ItemId and CT.IT_Id = " + Id + " ) CT LEFT JOIN  ";
	            // OT sums pieces of order SelectedId per serial number. It attaches by serial
	            // number and item only to CT lines with IT_FLAG 0, so other lines get no InvQty.
	            sqlReadrowsForDoc += " (select sum(IT_Pcs) InvQty ,IT_ItemId OTItemId, It_SRNo OTSRNo ,IT_ManualCLeared OTMANUAL from order_transaction  ";
	            sqlReadrowsForDoc += " where IT_Id = " + SelectedId + "   Group by IT_SrNO,IT_OrderId) OT  ";
	            sqlReadrowsForDoc += " ON CT.IT_SrNo = OT.OTSRNo  and  CT.IT_ItemId = OT.OTItemId AND CT.IT_FLAG = 0 ";
	            sqlReadrowsForDoc += " left join (SELECT SUM(IT_pcs) InvoiceRcvdPcs,IT_OrderId ITOrderId ,It_SrNo ITSrNo,it_ItemId ITItemId ,IT_FLAG , group_concat(it_extra1) InvManualClear  ";
	            sqlReadrowsForDoc += " FROM invoice_transaction where it_orderid =" + SelectedId + "  and IT_Flag = 0  and it_id !=" + Id + " ";//Filter only for the bill
	            sqlReadrowsForDoc += " group by IT_SrNo,IT_OrderId) IT1  ON IT1.ITOrderId = CT.IT_OrderId and     ";
	            sqlReadrowsForDoc += " IT1.ITsrno = CT.IT_SrnO AND CT.IT_FLAG = 0 AND IT1.ITItemId = CT.It_ItemId ";
	            MySqlCommand cmd = new MySqlCommand(sqlReadrowsForDoc, cn);
	            dr = cmd.ExecuteReader();
	            while (dr.Read())
	            {
                    OrderTransaction oSelect = new OrderTransaction();
		            double dblInvoiceRcvdPcs = 0;
		            double dblPcs = 0;
		            double dblSold = 0;
		            double dblMtrs = 0;
		            oSelect.Id__IT_Id = Convert.ToInt64(dr["It_Id"].ToString());
		            oSelect.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
		            oSelect.ItemName = dr["Itemname"].ToString();
		            dblPcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
		            oSelect.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
		            oSelect.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
		            oSelect.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
		            oSelect.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
		            oSelect.SrNo__IT_SrNo = int.Parse(dr["IT_SRNo"].ToString()); 
		            oSelect.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString(); 

		            oSelect.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString(); 
		            // A left-join miss yields DBNull, whose ToString is empty, so this check
		            // treats a missing value as zero.
		            if(dr["InvQty"] != null && dr["InvQty"].ToString() != "")
		            {
			            dblSold = Convert.ToDouble(dr["InvQty"].ToString());
		            }
                    else { dblSold = 0; }
		            if(dblSold != 0)
		            {
                        // The MRP field carries the summed order pieces and keeps its default when
                        // that sum is zero or missing.
                        oSelect.MRP__IT_MRP = dblSold;
		            }
		            if(dr["IT_Pcs"] != null && dr["IT_Pcs"].ToString() != "")
		            {
                        oSelect.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
		            }
		            if(dr["InvoiceRcvdPcs"] != null && dr["InvoiceRcvdPcs"].ToString() != "")
		            {
			            dblInvoiceRcvdPcs = Convert.ToDouble(dr["InvoiceRcvdPcs"].ToString());
		            }
                    
                    // The Mtrs field carries the pieces already invoiced elsewhere, or 0 when
                    // there are none.
                    dblMtrs = dblInvoiceRcvdPcs;
                    oSelect.Mtrs__IT_Mtrs = dblMtrs;
		            // When no other invoice matched, InvManualClear is set to an empty string
		            // rather than left unset.
		            if(dr["InvManualClear"] != null && dr["InvManualClear"].ToString() != "")
		            {
                        oSelect.InvManualClear = dr["InvManualClear"].ToString();
		            }
		            else
		            {
                        oSelect.InvManualClear = "";
		            }
                    
                    
		            oSelect.Flag__IT_Flag = Convert.ToInt16(dr["IT_Flag"].ToString());
                    oSelect.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
		            lstRow.Add(oSelect);
	            }
	            // The reader is closed here on success, and in the catch when a row fails to
	            // convert.
	            dr.Close();
	            return lstRow;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader is closed only if it was opened and is still open, and the null
                // return lets callers tell a failure from an empty list.
                if (dr != null && !dr.IsClosed) { dr.Close(); }
                return null;
            }
        }
        #endregion
 }
}
