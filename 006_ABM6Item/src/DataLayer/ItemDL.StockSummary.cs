/*
 * Builds stock summaries for items by running MySQL queries over job-work, order, invoice and
 * stock tables and filling the caller's DataTable. ReadAll_StockSummaryMILEVIA runs six
 * single-item queries one after another against the same table, so their rows pile up in call
 * order. Each of those queries gets a fresh connection from objCmp.ConnectForReader(0), kept in
 * the shared cn field. ReadAll_Item_StockSummary runs one query over many items. It joins each
 * item with its group, its balance row for objCmp.CurrentYear and its inward and outward
 * stock_master totals from 1 April up to a given date. Both methods show and log any exception
 * instead of rethrowing it, and close cn in finally.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {
        /// <summary>
        /// Adds rows to dt for one item, one query per stage: JI-C net of JO-S, JO-S net of JI-S,
        /// JI-S net of JO-P, JO-P net of JI-P, JI-P net of invoices and open orders, and then the
        /// 'S' stock_master figures. Fill adds rows to dt, so rows already there stay. Later
        /// results line up with earlier ones by column name (Process, L, XL, XXL, XXXL, Damage,
        /// Total, Stock). If a query throws, rows from the earlier queries remain in dt.
        /// </summary>
        public void ReadAll_StockSummaryMILEVIA(ref DataTable dt, Int64 ItemId)
        {
            try
            {
                string strSQL = " ";

                // D holds the netted figures, and Stock is Total minus Damage. Example: 100 pieces
                // in on JI-C and 60 out on JO-S, with damage 5 and faint 3, give Damage 8, Total
                // 40 and Stock 32.
                strSQL = "   select D.*,(D.Total -D.Damage) Stock  from ( " + System.Environment.NewLine;
                strSQL += "   select A.IM_Prefix Process,  " + System.Environment.NewLine;
                // Each size column is the A-side sum minus the B-side sum. ifnull turns a missing
                // side into 0, so an item with no JO-S lines keeps its full JI-C figures.
                strSQL += "   (ifnull(A.InWordL,0)-ifnull(B.OutWordL,0)) L,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordXL,0)-ifnull(B.OutWordXL,0)) XL,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordXXL,0)-ifnull(B.OutWordXXL,0)) XXL,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordXXXL,0)-ifnull(B.OutWordXXXL,0)) XXXL,  " + System.Environment.NewLine;
                // Damage uses only A-side sums (IT_ToatalRare2 plus IT_ToatalRare3); the B side
                // has no damage term.
                strSQL += "   (ifnull(A.Damage,0)+ifnull(A.Faint,0)) Damage,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.Inword,0)-ifnull(B.OutWord,0)) Total  " + System.Environment.NewLine;
                // A sums this item's JI-C lines, matching jobwork_transaction to its master by
                // IT_Id = IM_Id and to Items by item id. Lines for an item missing from Items are
                // left out. The sums have no GROUP BY, so A collapses to a single row. When
                // nothing matches, AITtemId and IM_Prefix come back NULL, the left join finds no B
                // row, and Process is NULL.
                strSQL += "   from (   select IT.IT_ItemId AITtemId,IM.IM_Prefix,  " + System.Environment.NewLine;
                strSQL += "   sum(IT.IT_Pcs) Inword,sum(IT_DisAmt) InWordL,sum(IT_VatAmt) InWordXL,  " + System.Environment.NewLine;
                strSQL += "   sum(IT_AddTaxAmt) InWordXXL,sum(IT_ToatalRare1) InWordXXXL , " + System.Environment.NewLine;
                strSQL += "   sum(IT_ToatalRare2) Damage,sum(IT_ToatalRare3) Faint " + System.Environment.NewLine;
                strSQL += "   FROM jobwork_master IM,jobwork_transaction IT,Items I  " + System.Environment.NewLine;
                strSQL += "   where IM.IM_Prefix = 'JI-C' and IT.IT_Id =IM.IM_Id " + System.Environment.NewLine;
                strSQL += "    and I.IM_ItemId   = IT.IT_ItemId    and IT.IT_ItemId = " + ItemId + " ) A     " + System.Environment.NewLine;
                // B holds the matching outward sums over JO-S lines, joined back to A on the item
                // id; it has no Items join and no Damage or Faint sums.
                strSQL += "   left join (select IT.IT_ItemId BITtemId,   " + System.Environment.NewLine;
                strSQL += "   sum(IT_Pcs) OutWord , SUM(IT.IT_DisAmt) OutWordL,SUM(IT.IT_VatAmt) OutWordXL,  " + System.Environment.NewLine;
                strSQL += "   SUM(IT.IT_AddTaxAmt) OutWordXXL,SUM(IT.IT_ToatalRare1) OutWordXXXL   " + System.Environment.NewLine;
                strSQL += "   from   jobwork_master IM,jobwork_transaction IT where IM.IM_Prefix = 'JO-S'  " + System.Environment.NewLine;
                strSQL += "   and IT.IT_Id =IM.IM_Id    and IT.IT_ItemId = " + ItemId + "    ) B   " + System.Environment.NewLine;
                strSQL += "   on A.AITtemId = B.BITtemId  ) D " + System.Environment.NewLine;

                // Each query opens its own connection into cn and closes it right after Fill. The
                // finally block closes whatever cn holds last.
                cn = objCmp.ConnectForReader(0);
                MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(strSQL, cn);
                // The first Fill on an empty dt creates its columns from this result; later Fills
                // add rows under the same column names.
                da.Fill(dt);
                cn.Close(); 


                // Same shape as the first query, with the pair moved one stage on: JO-S lines net
                // of JI-S lines.
                strSQL = "   select D.*,(D.Total -D.Damage) Stock  from ( " + System.Environment.NewLine;
                strSQL += "   select A.IM_Prefix Process,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordL,0)-ifnull(B.OutWordL,0)) L,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordXL,0)-ifnull(B.OutWordXL,0)) XL,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordXXL,0)-ifnull(B.OutWordXXL,0)) XXL,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordXXXL,0)-ifnull(B.OutWordXXXL,0)) XXXL,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.Damage,0)+ifnull(A.Faint,0)) Damage,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.Inword,0)-ifnull(B.OutWord,0)) Total  " + System.Environment.NewLine;
                strSQL += "   from (   select IT.IT_ItemId AITtemId,IM.IM_Prefix,  " + System.Environment.NewLine;
                strSQL += "   sum(IT.IT_Pcs) Inword,sum(IT_DisAmt) InWordL,sum(IT_VatAmt) InWordXL,  " + System.Environment.NewLine;
                strSQL += "   sum(IT_AddTaxAmt) InWordXXL,sum(IT_ToatalRare1) InWordXXXL,  " + System.Environment.NewLine;
                strSQL += "   sum(IT_ToatalRare2) Damage,sum(IT_ToatalRare3) Faint " + System.Environment.NewLine;
                strSQL += "   FROM jobwork_master IM,jobwork_transaction IT,Items I  " + System.Environment.NewLine;
                strSQL += "   where IM.IM_Prefix = 'JO-S' and IT.IT_Id =IM.IM_Id   " + System.Environment.NewLine;
                strSQL += "    and I.IM_ItemId  = IT.IT_ItemId    and IT.IT_ItemId = " + ItemId + " ) A     " + System.Environment.NewLine;
                strSQL += "   left join (select IT.IT_ItemId BITtemId,   " + System.Environment.NewLine;
                strSQL += "   sum(IT_Pcs) OutWord , SUM(IT.IT_DisAmt) OutWordL,SUM(IT.IT_VatAmt) OutWordXL,  " + System.Environment.NewLine;
                strSQL += "   SUM(IT.IT_AddTaxAmt) OutWordXXL,SUM(IT.IT_ToatalRare1) OutWordXXXL   " + System.Environment.NewLine;
                strSQL += "   from   jobwork_master IM,jobwork_transaction IT where IM.IM_Prefix = 'JI-S'  " + System.Environment.NewLine;
                strSQL += "   and IT.IT_Id =IM.IM_Id    and IT.IT_ItemId = " + ItemId + "    ) B   " + System.Environment.NewLine;
                strSQL += "   on A.AITtemId = B.BITtemId  ) D " + System.Environment.NewLine;

                cn = objCmp.ConnectForReader(0);
                da = new MySql.Data.MySqlClient.MySqlDataAdapter(strSQL, cn);
                da.Fill(dt);
                cn.Close();

                // Next pair: JI-S lines net of JO-P lines.
                strSQL = "   select D.*,(D.Total -D.Damage) Stock  from ( " + System.Environment.NewLine;
                strSQL += "   select A.IM_Prefix Process,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordL,0)-ifnull(B.OutWordL,0)) L,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordXL,0)-ifnull(B.OutWordXL,0)) XL,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordXXL,0)-ifnull(B.OutWordXXL,0)) XXL,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordXXXL,0)-ifnull(B.OutWordXXXL,0)) XXXL,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.Damage,0)+ifnull(A.Faint,0)) Damage,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.Inword,0)-ifnull(B.OutWord,0)) Total  " + System.Environment.NewLine;
                strSQL += "   from (   select IT.IT_ItemId AITtemId,IM.IM_Prefix,  " + System.Environment.NewLine;
                strSQL += "   sum(IT.IT_Pcs) Inword,sum(IT_DisAmt) InWordL,sum(IT_VatAmt) InWordXL,  " + System.Environment.NewLine;
                strSQL += "   sum(IT_AddTaxAmt) InWordXXL,sum(IT_ToatalRare1) InWordXXXL,  " + System.Environment.NewLine;
                strSQL += "   sum(IT_ToatalRare2) Damage,sum(IT_ToatalRare3) Faint " + System.Environment.NewLine;
                strSQL += "   FROM jobwork_master IM,jobwork_transaction IT,Items I  " + System.Environment.NewLine;
                strSQL += "   where IM.IM_Prefix = 'JI-S' and IT.IT_Id =IM.IM_Id   " + System.Environment.NewLine;
                strSQL += "  and I.IM_ItemId  = IT.IT_ItemId    and IT.IT_ItemId = " + ItemId + " ) A     " + System.Environment.NewLine;
                strSQL += "   left join (select IT.IT_ItemId BITtemId,   " + System.Environment.NewLine;
                strSQL += "   sum(IT_Pcs) OutWord , SUM(IT.IT_DisAmt) OutWordL,SUM(IT.IT_VatAmt) OutWordXL,  " + System.Environment.NewLine;
                strSQL += "   SUM(IT.IT_AddTaxAmt) OutWordXXL,SUM(IT.IT_ToatalRare1) OutWordXXXL   " + System.Environment.NewLine;
                strSQL += "   from   jobwork_master IM,jobwork_transaction IT where IM.IM_Prefix = 'JO-P'  " + System.Environment.NewLine;
                strSQL += "   and IT.IT_Id =IM.IM_Id    and IT.IT_ItemId = " + ItemId + "    ) B   " + System.Environment.NewLine;
                strSQL += "   on A.AITtemId = B.BITtemId  ) D " + System.Environment.NewLine;

                cn = objCmp.ConnectForReader(0);
                da = new MySql.Data.MySqlClient.MySqlDataAdapter(strSQL, cn);
                da.Fill(dt);
                cn.Close();

                // Next pair: JO-P lines net of JI-P lines.
                strSQL = "   select D.*,(D.Total -D.Damage) Stock  from ( " + System.Environment.NewLine;
                strSQL += "   select A.IM_Prefix Process,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordL,0)-ifnull(B.OutWordL,0)) L,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordXL,0)-ifnull(B.OutWordXL,0)) XL,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordXXL,0)-ifnull(B.OutWordXXL,0)) XXL,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.InWordXXXL,0)-ifnull(B.OutWordXXXL,0)) XXXL,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.Damage,0)+ifnull(A.Faint,0)) Damage,  " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.Inword,0)-ifnull(B.OutWord,0)) Total  " + System.Environment.NewLine;
                strSQL += "   from (   select IT.IT_ItemId AITtemId,IM.IM_Prefix,  " + System.Environment.NewLine;
                strSQL += "   sum(IT.IT_Pcs) Inword,sum(IT_DisAmt) InWordL,sum(IT_VatAmt) InWordXL,  " + System.Environment.NewLine;
                strSQL += "   sum(IT_AddTaxAmt) InWordXXL,sum(IT_ToatalRare1) InWordXXXL,  " + System.Environment.NewLine;
                strSQL += "   sum(IT_ToatalRare2) Damage,sum(IT_ToatalRare3) Faint " + System.Environment.NewLine;
                strSQL += "   FROM jobwork_master IM,jobwork_transaction IT,Items I  " + System.Environment.NewLine;
                strSQL += "   where IM.IM_Prefix = 'JO-P' and IT.IT_Id =IM.IM_Id   " + System.Environment.NewLine;
                strSQL += "   and I.IM_ItemId  = IT.IT_ItemId    and IT.IT_ItemId = " + ItemId + " ) A     " + System.Environment.NewLine;
                strSQL += "   left join (select IT.IT_ItemId BITtemId,   " + System.Environment.NewLine;
                strSQL += "   sum(IT_Pcs) OutWord , SUM(IT.IT_DisAmt) OutWordL,SUM(IT.IT_VatAmt) OutWordXL,  " + System.Environment.NewLine;
                strSQL += "   SUM(IT.IT_AddTaxAmt) OutWordXXL,SUM(IT.IT_ToatalRare1) OutWordXXXL   " + System.Environment.NewLine;
                strSQL += "   from   jobwork_master IM,jobwork_transaction IT where IM.IM_Prefix = 'JI-P'  " + System.Environment.NewLine;
                strSQL += "   and IT.IT_Id =IM.IM_Id    and IT.IT_ItemId = " + ItemId + "    ) B   " + System.Environment.NewLine;
                strSQL += "   on A.AITtemId = B.BITtemId  ) D " + System.Environment.NewLine;

                cn = objCmp.ConnectForReader(0);
                da = new MySql.Data.MySqlClient.MySqlDataAdapter(strSQL, cn);
                da.Fill(dt);
                cn.Close(); 

                // Final job-work stage: JI-P lines minus two outflows, for each size and in total.
                // The outflows are the invoiced quantity (C) and the quantity on uncleared orders
                // (B). Example: 50 pieces in, 20 invoiced and 10 on open orders give Total 20,
                // before Damage is taken off for Stock.
                strSQL = "   select D.*,(D.Total -D.Damage) Stock  from ( " + System.Environment.NewLine;
                strSQL += "   select A.IM_Prefix Process,  " + System.Environment.NewLine;
                strSQL += "  (ifnull(A.InWordL,0)-ifnull(C.OutWordL,0)-ifnull(B.OutWordLO,0)) L,   " + System.Environment.NewLine;
                strSQL += "  (ifnull(A.InWordXL,0)-ifnull(C.OutWordXL,0)-ifnull(B.OutWordXLO,0)) XL,   " + System.Environment.NewLine;
                strSQL += "  (ifnull(A.InWordXXL,0)-ifnull(C.OutWordXXL,0)-ifnull(B.OutWordXXLO,0)) XXL,   " + System.Environment.NewLine;
                strSQL += "  (ifnull(A.InWordXXXL,0)-ifnull(C.OutWordXXXL,0)-ifnull(B.OutWordXXXLO,0)) XXXL,   " + System.Environment.NewLine;
                strSQL += "   (ifnull(A.Damage,0)+ifnull(A.Faint,0)) Damage,  " + System.Environment.NewLine;
                strSQL += "  (ifnull(A.Inword,0)-ifnull(C.OutWord,0)-ifnull(B.OutWordO,0)) Total    " + System.Environment.NewLine;
                strSQL += "   from (   select IT.IT_ItemId AITtemId,IM.IM_Prefix,  " + System.Environment.NewLine;
                strSQL += "   sum(IT.IT_Pcs) Inword,sum(IT_DisAmt) InWordL,sum(IT_VatAmt) InWordXL,  " + System.Environment.NewLine;
                strSQL += "   sum(IT_AddTaxAmt) InWordXXL,sum(IT_ToatalRare1) InWordXXXL,  " + System.Environment.NewLine;
                strSQL += "   sum(IT_ToatalRare2) Damage,sum(IT_ToatalRare3) Faint " + System.Environment.NewLine;
                strSQL += "   FROM jobwork_master IM,jobwork_transaction IT,Items I  " + System.Environment.NewLine;
                strSQL += "   where IM.IM_Prefix = 'JI-P' and IT.IT_Id =IM.IM_Id and I.IM_ItemId   " + System.Environment.NewLine;
                strSQL += "   = IT.IT_ItemId    and IT.IT_ItemId = " + ItemId + " ) A     " + System.Environment.NewLine;
                // B is a cross join of five single-row sums over order_transaction lines whose
                // IT_Cleared is not 'T'. There is one sum per size, picked by IT_Remark3, plus the
                // overall pieces. Only that last sum carries BITtemId. When the item has no open
                // order lines it is NULL, the join misses, and every B term counts as 0.
                strSQL += "  left join (select * from (SELECT sum(IT_Pcs) OutWordLO from order_transaction  " + System.Environment.NewLine;
                strSQL += " where it_ItemId = " + ItemId + "  and IT_Cleared != 'T' and IT_Remark3 = 'L') L join " + System.Environment.NewLine;
                strSQL += " (SELECT sum(IT_Pcs) OutWordXLO FROM order_transaction  " + System.Environment.NewLine;
                strSQL += " where it_ItemId = " + ItemId + "  and IT_Cleared != 'T' and IT_Remark3 = 'XL') XL join " + System.Environment.NewLine;
                strSQL += " (SELECT sum(IT_Pcs) OutWordXXLO FROM order_transaction  " + System.Environment.NewLine;
                strSQL += " where it_ItemId = " + ItemId + "  and IT_Cleared != 'T' and IT_Remark3 = 'XXL') XXL join " + System.Environment.NewLine;
                strSQL += " (SELECT sum(IT_Pcs) OutWordXXXLO FROM order_transaction  " + System.Environment.NewLine;
                strSQL += " where it_ItemId = " + ItemId + "  and IT_Cleared != 'T' and IT_Remark3 = 'XXXL') XXXL  JOIN " + System.Environment.NewLine;
                strSQL += " (SELECT sum(IT_Pcs) OutWordO, it_ItemId BITtemId FROM order_transaction  " + System.Environment.NewLine;
                strSQL += " where it_ItemId = " + ItemId + "  and IT_Cleared != 'T' ) T) B  on A.AITtemId = B.BITtemId  " + System.Environment.NewLine;
                // C is built the same way from invoice_transaction but has no cleared filter, so
                // every invoice line of the item counts.
                strSQL += " left join (select * from (SELECT sum(IT_Pcs) OutWordL from invoice_transaction  " + System.Environment.NewLine;
                strSQL += " where it_ItemId = " + ItemId + "   and IT_Remark3 = 'L') L join " + System.Environment.NewLine;
                strSQL += " (SELECT sum(IT_Pcs) OutWordXL FROM invoice_transaction  " + System.Environment.NewLine;
                strSQL += " where it_ItemId = " + ItemId + "   and IT_Remark3 = 'XL') XL join " + System.Environment.NewLine;
                strSQL += " (SELECT sum(IT_Pcs) OutWordXXL FROM invoice_transaction  " + System.Environment.NewLine;
                strSQL += " where it_ItemId = " + ItemId + "   and IT_Remark3 = 'XXL') XXL join " + System.Environment.NewLine;
                strSQL += " (SELECT sum(IT_Pcs) OutWordXXXL FROM invoice_transaction  " + System.Environment.NewLine;
                strSQL += " where it_ItemId = " + ItemId + "   and IT_Remark3 = 'XXXL') XXXL  JOIN " + System.Environment.NewLine;
                strSQL += " (SELECT sum(IT_Pcs) OutWord, it_ItemId BITtemId FROM invoice_transaction  " + System.Environment.NewLine;
                strSQL += " where it_ItemId = " + ItemId + "  ) T) C   " + System.Environment.NewLine;
                strSQL += "  on A.AITtemId = C.BITtemId  ) D " + System.Environment.NewLine;

                cn = objCmp.ConnectForReader(0);
                da = new MySql.Data.MySqlClient.MySqlDataAdapter(strSQL, cn);
                da.Fill(dt);
                cn.Close();


                // The last row comes straight from stock_master lines with voucher type 'S'.
                // Process is the literal 'S', Damage is the text '0', and there is no outward side
                // to net off.
                strSQL = "    select 'S' Process, ";
                strSQL += "  ifnull(A.InWordL,0)L,  ";
                strSQL += "  ifnull(A.InWordXL,0) XL,  ";
                strSQL += "  ifnull(A.InWordXXL,0) XXL,  ";
                strSQL += "  ifnull(A.InWordXXXL,0) XXXL,  ";
                strSQL += "  '0' Damage,   ";
                // Each size is wrapped in ifnull before adding, since one NULL sum would make the
                // whole addition NULL. With L 10, XL 5 and no XXL or XXXL figures, Total and Stock
                // are both 15.
                strSQL += "  ifnull((ifnull(InWordL,0)+ifnull(InWordXL,0)+ifnull(InWordXXL,0)+ifnull(InWordXXXL,0)),0) Total  ";
                strSQL += "  ,ifnull((ifnull(InWordL,0)+ifnull(InWordXL,0)+ifnull(InWordXXL,0)+ifnull(InWordXXXL,0)),0) Stock from(  ";
                strSQL += "  SELECT sum(S_Size) InWordL,sum(S_Extra1) InWordXL,   ";
                strSQL += "  sum(S_Extra2) InWordXXL,sum(S_Extra3) InWordXXXL  ";
                strSQL += "  FROM stock_master WHERE S_Itemid = " + ItemId + " and   S_VoucherType ='S')a  ";

                cn = objCmp.ConnectForReader(0);
                da = new MySql.Data.MySqlClient.MySqlDataAdapter(strSQL, cn);
                da.Fill(dt);
                cn.Close(); 
            }
            catch (Exception exp)
            {
                // Errors are reported, not rethrown. The message names the class and method, is
                // shown in a message box and written to the exception log, and the caller keeps dt
                // with whatever rows were already filled.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // cn may already be closed by the last step; calling Close on a closed connection
                // does nothing.
                if (cn != null)
                    cn.Close();
            }
        }



        /// <summary>
        /// Fills dt with one row per active item (IM_Flag 'I', not deleted), optionally limited to
        /// one item and/or one group. Each row carries the item's columns, its group name, its
        /// items_balance row for the current year, and its outward and inward stock_master
        /// quantities between 1 April of the financial year and SDate. An ItemId or GrpNo of 0 or
        /// below drops that filter.
        /// </summary>
        public void ReadAll_Item_StockSummary(ref DataTable dt, DateTime SDate, Int64 ItemId, string Flag, Int64 GrpNo)
        {
            string StartFinYear, StartDate, EndDate;
            
            try
            {
                // The connection is opened before the dates are worked out, so an error in that
                // step still reaches finally, which closes it.
                cn = objCmp.ConnectForReader(0);

                // The range starts on 1 April of the year formed by the first four characters of
                // CurrentYear's text. If that text begins with 2023 and SDate is 15 Jan 2024, the
                // range is 2023-04-01 to 2024-01-15. Text shorter than four characters makes
                // Substring throw, and the catch reports it.
                StartFinYear = objCmp.CurrentYear.ToString();
                StartFinYear = StartFinYear.Substring(0, 4);
                StartDate = StartFinYear + "-04-01";
                // SDate is cut to its date part and compared with date(S_Date), and BETWEEN
                // includes both ends, so every movement on SDate itself counts.
                EndDate = SDate.ToString("yyyy-MM-dd");  


                string strSQL = "";
                strSQL = " select * from  ";
                // A joins items to their group row through IM_GrpNo, so an item whose group id
                // matches no item row is left out.
                strSQL += " ( select I.*,  G.IM_ItemName GroupName    from items I, items G  ";
                strSQL += " where I.IM_GrpNo = G.IM_ItemId   and I.IM_Flag ='I'   AND  I.IM_DeleteFlag != 'T' ";
                // The item and group filters are added only for positive ids; with both at 0,
                // every active item is listed.
                if (ItemId > 0)
                    strSQL = strSQL + " and I.IM_ItemId = " + ItemId + " ";
                if (GrpNo > 0)
                    strSQL = strSQL + " and I.IM_GrpNo = " + GrpNo + " ";
                // The ORDER BY sits inside the derived table A. The outer select repeats it so
                // the order holds after the joins.
                strSQL = strSQL + " Order By I.IM_ItemName ) A  ";
                strSQL = strSQL + " LEFT JOIN ";
                // B is the balance row for the current year, matched on IB_AccId. An item with no
                // such row keeps null balance columns, and an item with several would appear once
                // per row.
                strSQL = strSQL + " (select * from items_balance WHERE IB_Year = '" + objCmp.CurrentYear + "')B ON A.IM_ItemId = B.IB_AccId ";
                strSQL = strSQL + " LEFT JOIN ";
                // C is the outward total per item, the sum of S_Qty over lines signed '-' in the
                // date range. The item filter is repeated here so only that item's lines are
                // summed.
                strSQL = strSQL + " (select sum(S_Qty)OutQty,S_QtySign,S_ItemID OutItemId from stock_master    "; 
                strSQL = strSQL + " where  date(S_Date) BETWEEN   ('" + StartDate + "') AND ('"+ EndDate + "')  ";
                if (ItemId > 0)
                    strSQL = strSQL + " and S_ItemID = " + ItemId + " ";
                strSQL = strSQL + " and S_QtySign  = '-'     group by S_ItemID ) C on A.IM_ItemId = C.OutItemId   ";
                strSQL = strSQL + " LEFT JOIN  ";
                // D is the inward total from '+' lines, built the same way.
                strSQL = strSQL + " (select sum(S_Qty)InQty,S_QtySign,S_ItemID InItemId from stock_master    ";
                strSQL = strSQL + " where  date(S_Date) BETWEEN   ('" + StartDate + "') AND ('" + EndDate + "')  ";
                if (ItemId > 0)
                    strSQL = strSQL + " and S_ItemID = " + ItemId + " ";
                // Because C and D are left joins, items with no movement in the range still
                // appear, with null OutQty or InQty.
                strSQL = strSQL + " and S_QtySign  = '+'     group by S_ItemID ) D on A.IM_ItemId = D.InItemId Order By A.IM_ItemName ";

                MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(strSQL, cn);
                // Rows are added to dt, keeping any it already held.
                da.Fill(dt);

            }
            catch (Exception exp)
            {
                // As in the other method, the error is shown and logged rather than rethrown, and
                // dt may come back empty.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                if (cn != null)
                    cn.Close();
            }
        }
    }
}
