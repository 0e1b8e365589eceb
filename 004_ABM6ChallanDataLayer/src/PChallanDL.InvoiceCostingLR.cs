/*
 * Reads invoice and challan data from MySQL into DataTables for costing screens, and resolves
 * order and challan id lists from purchase challan rows. Each reader method builds its SQL text
 * piece by piece, opens a reader connection through objCmp into the shared cn field, and fills a
 * fresh table handed back by ref. Comma-separated id lists are bound as numbered command
 * parameters by AddIdListParameters, so the command must exist before the SQL that names those
 * parameters is built. Errors are not rethrown: each method shows the message in a message box and
 * writes it to the exception log.
 */
using LorraTor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Joins invoice headers, their lines and the billing account, optionally narrowed to the
        /// selected orders and challans, then left joins lines of the selected orders that have
        /// IT_ChallanId 0 on the same invoice id, so each row gains that invoice's Rate
        /// (IT_SubTotal) or null when the invoice has no such line; an invoice with several such
        /// lines yields one row per line and rate pair.
        /// </summary>
        public void ReadAll_InvoiceList_Costing1_LR(ref System.Data.DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter, long EditId)
        {
            try
            {

                // The ref table is replaced before the query runs, so if the query fails the
                // caller receives an empty table, not its previous contents.
                dt = new System.Data.DataTable();
                cn = objCmp.ConnectForReader(0);
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("", cn);

                string strnewline = System.Environment.NewLine ?? "";
                string fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string enddate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // This assignment replaces the newline set above, so the text starts directly with
                // the derived table A.
                strnewline = " select * from ( ";
                strnewline += " select M.*,IT.*,  A.Am_AccName Billparty" + System.Environment.NewLine;
                strnewline += " from invoice_master M ,invoice_transaction IT, account_master A  " + System.Environment.NewLine;
                strnewline += " where  M.IM_Id = IT.IT_Id and  M.IM_CustId=A.AM_AccId  " + System.Environment.NewLine;
                // With SelectedOrderIds "5, 9" this appends "in (@OrderId0,@OrderId1)" and binds
                // the values "5" and "9".
                if (ObjInvoiceFilter.SelectedOrderIds != "")
                    strnewline += " and IT.IT_OrderId in (" + AddIdListParameters(cmd, "OrderId", ObjInvoiceFilter.SelectedOrderIds) + ") " + System.Environment.NewLine;
                if (ObjInvoiceFilter.SelectedChallanIds != "")
                    strnewline += " and IT.IT_ChallanId in (" + AddIdListParameters(cmd, "ChallanId", ObjInvoiceFilter.SelectedChallanIds) + ") " + System.Environment.NewLine;
                strnewline += " Order by date(M.IM_date), M.IM_InvNo ,IT.IT_ChallanId,IT.IT_OrderId,IT.IT_SrNo   " + System.Environment.NewLine;
                strnewline += " ) A  left join " + System.Environment.NewLine;
                // The same order list is bound a second time under the prefix RateOrderId, so its
                // parameter names do not clash with the @OrderId names already on this command.
                strnewline += "  (select IT_SubTotal Rate,IT_Id,IT_SrNo from invoice_transaction where IT_OrderId in ("+ AddIdListParameters(cmd, "RateOrderId", ObjInvoiceFilter.SelectedOrderIds) + ")and IT_ChallanId = 0 ) B " + System.Environment.NewLine;
                strnewline += "  on A.IM_Id = B.IT_Id  " + System.Environment.NewLine;
                // The ordering is repeated on the outer query because the order inside the derived
                // table is not guaranteed to survive the join.
                strnewline += " Order by date(A.IM_Date), A.IM_InvNo, A.IT_ChallanId, A.IT_OrderId, A.IT_SrNo " + System.Environment.NewLine;

                cmd.CommandText = strnewline;
                MySql.Data.MySqlClient.MySqlDataAdapter sda = new MySql.Data.MySqlClient.MySqlDataAdapter(cmd);
                sda.Fill(dt);
            }
            catch (Exception ex)
            {
                // The message records the class name, the method name, the error text and its
                // source, and is both shown to the user and logged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the challan- and order-linked lines of invoices whose checked challan id has no
        /// row in purchasechallan_transaction, ordered by invoice date, number, challan, order and
        /// serial number.
        /// </summary>
        public void ReadAll_InvoiceList_Costing1_PendingBill_LR(ref System.Data.DataTable dt, long EditId)
        {
            try
            {

                dt = new System.Data.DataTable();
                cn = objCmp.ConnectForReader(0);

                string strnewline = "";
                strnewline += "  select M.*,IT.*,  A.Am_AccName Billparty " + System.Environment.NewLine;
                strnewline += "  from invoice_master M ,invoice_transaction IT, account_master A   " + System.Environment.NewLine;
                strnewline += "  where  M.IM_Id = IT.IT_Id and  M.IM_CustId=A.AM_AccId   " + System.Environment.NewLine;
                strnewline += " and M.IM_Id in (select IM_Id from ( " + System.Environment.NewLine;
                // Grouping by IM_Id keeps a single IT_ChallanId per invoice, so only that one
                // challan id per invoice is tested against the purchase challan rows.
                strnewline += " select  IT_ChallanId IChallanId,IM_Id " + System.Environment.NewLine;
                strnewline += "  from invoice_master M ,invoice_transaction IT, account_master A   " + System.Environment.NewLine;
                strnewline += "  where  M.IM_Id = IT.IT_Id and  M.IM_CustId=A.AM_AccId   and IT_ChallanId >0 group by IM_Id) " + System.Environment.NewLine;
                strnewline += "  A left join " + System.Environment.NewLine;
                strnewline += "  (select IT_ChallanId MChallanId from purchasechallan_transaction group by IT_ChallanId) B " + System.Environment.NewLine;
                strnewline += "  on A.IChallanId =B.MChallanId " + System.Environment.NewLine;
                // After the left join, a null MChallanId means no purchase challan row matched, so
                // this keeps only invoices whose challan has not been taken into a purchase
                // challan.
                strnewline += "  where isnull(B.MChallanId) " + System.Environment.NewLine;
                strnewline += " ) " + System.Environment.NewLine;
                // Even for a qualifying invoice, only lines carrying both a challan id and an
                // order id are returned.
                strnewline += " and IT.IT_ChallanId > 0 and IT.IT_OrderId >0" + System.Environment.NewLine;
                strnewline += "  Order by date(M.IM_date), M.IM_InvNo ,IT.IT_ChallanId,IT.IT_OrderId,IT.IT_SrNo  " + System.Environment.NewLine;

                // This query binds no parameters, so the adapter is built straight from the text
                // and the shared connection.
                MySql.Data.MySqlClient.MySqlDataAdapter sda = new MySql.Data.MySqlClient.MySqlDataAdapter(strnewline, cn);
                sda.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Takes a comma-separated list of purchase challan ids and writes the concatenated order
        /// ids and challan ids of their transaction rows into the two ref strings. An aggregate
        /// without GROUP BY returns one row, and when nothing matches group_concat yields NULL,
        /// which ToString turns into an empty string; MySQL also cuts group_concat output at its
        /// group_concat_max_len setting.
        /// </summary>
        public void Get_ChallanIdOrderId_fromMF(string Id,ref string ChallanIds, ref string OrderIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("", cn);
                var strQuery = "select group_Concat(IT_OrderId) OrderIds from purchasechallan_transaction where IT_Id in (" + AddIdListParameters(cmd, "Id", Id) + ")";
                cmd.CommandText = strQuery;
                // The loop runs once for the single aggregate row; the reader is closed before the
                // second query so the next reader can be opened.
                MySql.Data.MySqlClient.MySqlDataReader aReader = cmd.ExecuteReader();
                while (aReader.Read())
                {
                    OrderIds = aReader["OrderIds"].ToString();
                }
                aReader.Close();

                // A new command is created for the second query, so reusing the prefix "Id" adds
                // no duplicate parameter names.
                cn = objCmp.ConnectForReader(0);
                cmd = new MySql.Data.MySqlClient.MySqlCommand("", cn);
                strQuery = "select group_Concat(IT_ChallanId) ChallanIds from purchasechallan_transaction where IT_Id in (" + AddIdListParameters(cmd, "Id", Id) + ")";
                cmd.CommandText = strQuery;
                aReader = cmd.ExecuteReader();
                while (aReader.Read())
                {
                    ChallanIds = aReader["ChallanIds"].ToString();
                }
                aReader.Close();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds the full costing list: each invoice line with header totals, customer name, city
        /// and GST number, and the sales account name. The joins to account_detail and
        /// branch_master are inner joins, so an invoice without a matching detail or branch row is
        /// left out.
        /// </summary>
        public void ReadAll_InvoiceList_Costing_LR(ref System.Data.DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter, long EditId)
        {
            try
            {

                dt = new System.Data.DataTable();
                cn = objCmp.ConnectForReader(0);
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("", cn);

                string strnewline = System.Environment.NewLine ?? "";
                string fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string enddate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string Rfromdate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string Renddate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");
                strnewline += " select * from ( " + System.Environment.NewLine;
                strnewline += " select M.*,IT.*,M.IM_RMClear R_ManualClear,M.IM_RClear R_Clear, M.IM_CommId AgentCommId,M.IM_Pcs Pcs,M.IM_Mtrs Mtrs,  " + System.Environment.NewLine;
                // Amount adds IT_Total1 and IT_SubTotal per line; null gross and net amounts are
                // read as 0 so they do not null out the sums below.
                strnewline += " (IT_Total1 + IT_SubTotal) Amount,  IFNULL(M.IM_GrAmt,0) SRAmt,IFNULL(M.IM_NetAMT,0)   RcvdAmount,M.IM_VchNo VchNo,M.IM_RcvdDate R_Date,  " + System.Environment.NewLine;
                // With a bill of 1000, gross amount 100 and net amount 600, PendingAmt is 1000 -
                // (100 + 600) = 300, and with commission 50 FPending is 250; IM_CommAMt is not
                // wrapped in IFNULL, so a null commission makes FPending null.
                strnewline += " M.IM_BillAmt BillAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0)) - IM_CommAMt) FPending,IM_Charges11Amt TcsAmt," + System.Environment.NewLine;
                strnewline += " ifnull(M.IM_Chrg2Amt,0) GRAmt,ifnull(M.IM_Chrg2Amt,0) DiscAmt,ifnull(M.IM_Chrg3Amt,0) RDAmt,ifnull(M.IM_Chrg1Amt,0) BankCashAmt, " + System.Environment.NewLine;
                strnewline += " A.Am_AccName CustName , C.AD_City City,C.AD_CGSTNo CustGSTNo, " + System.Environment.NewLine;
                strnewline += " D.BM_AccName SalesAcc " + System.Environment.NewLine;
                strnewline += " from invoice_master M ,invoice_transaction IT, account_master A,  " + System.Environment.NewLine;
                strnewline += " account_detail C,branch_master D" + System.Environment.NewLine;
                strnewline += " where  M.IM_Id = IT.IT_Id and  M.IM_CustId=A.AM_AccId  " + System.Environment.NewLine;
                strnewline += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesDrAccId = D.BM_AccID " + System.Environment.NewLine;
                if (ObjInvoiceFilter.SelectedOrderIds != "")
                    strnewline += " and IT.IT_OrderId in (" + AddIdListParameters(cmd, "OrderId", ObjInvoiceFilter.SelectedOrderIds) + ") " + System.Environment.NewLine;
                if (ObjInvoiceFilter.SelectedChallanIds != "")
                    strnewline += " and IT.IT_ChallanId in (" + AddIdListParameters(cmd, "ChallanId", ObjInvoiceFilter.SelectedChallanIds) + ") " + System.Environment.NewLine;

                strnewline += " Order by date(M.IM_date), M.IM_InvNo,IT.IT_OrderId ,IT.IT_ChallanId,IT.IT_SrNo " + System.Environment.NewLine;
                strnewline += "  )  A " + System.Environment.NewLine;
                cmd.CommandText = strnewline;
                MySql.Data.MySqlClient.MySqlDataAdapter sda = new MySql.Data.MySqlClient.MySqlDataAdapter(cmd);
                sda.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits the comma-separated ids, binds each trimmed piece as a string parameter named @
        /// plus the prefix plus its index, and returns the names joined by commas. Null or empty
        /// input binds nothing and returns an empty string, and an empty piece such as the middle
        /// of "1,,2" is bound as an empty string. Each prefix must be used once per command,
        /// because a second call with the same prefix would try to add the same names again.
        /// </summary>
        private static string AddIdListParameters(MySql.Data.MySqlClient.MySqlCommand cmd, string prefix, string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return "";
            string[] parts = ids.Split(',');
            List<string> names = new List<string>();
            for (int i = 0; i < parts.Length; i++)
            {
                string name = "@" + prefix + i;
                cmd.Parameters.AddWithValue(name, parts[i].Trim());
                names.Add(name);
            }
            // For the prefix "ChallanId" and the ids "3,7,8" the result is
            // "@ChallanId0,@ChallanId1,@ChallanId2".
            return string.Join(",", names);
        }
    }
}
