/*
 * Builds one Jobwork object for a packing entry identified by Id, using two queries run through
 * connections from objCmp. The first query reads the entry's supplier id and a comma-joined list
 * of its challan ids. The second query uses both values to select matching master and transaction
 * rows, joined to account and item names. It also left-joins two per-item piece totals, one summed
 * over all matching receipt records and one summed only over the entry Id itself. Any exception is
 * logged and shown in a message box, and the method then returns null.
 */
namespace ABM6_Invoice.DataLayer
{
    using MySql.Data.MySqlClient;
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class JobworkDL
    {
        /// <summary>
        /// Returns a populated Jobwork when both queries succeed, including when no rows match,
        /// where the result is a freshly constructed Jobwork with default field values; it returns
        /// null only when an exception is caught, so callers must tell these two results apart.
        /// </summary>
        public ABM6_Invoice.Defination.Jobwork Read_Jobwork_PackingNew(long Id)
        {
            ABM6_Invoice.Defination.Jobwork _def;
            MySqlCommand command;
            // The reader starts as null so the catch block can tell whether the second query ever
            // opened it before the failure.
            MySqlDataReader reader = null;

            try
            {
                // num and challanId keep these defaults when the first query returns no usable
                // value; both defaults are later spliced into the second query's text, so they
                // must stay valid SQL fragments.
                long num = 0L;
                string challanId = "";

                // The first query runs on the connection returned for argument 1 and the second on
                // the one returned for argument 0; the two lookups depend on using these
                // connections in this order.
                cn = objCmp.ConnectForReader(1L);

                // GROUP_CONCAT with no GROUP BY yields a single row; when no transaction matches,
                // that row holds NULLs, and these read back as DBNull, whose ToString() is empty,
                // so the guards below skip them.
                string sqltext1 = "select JM.IM_SUPPID,GROUP_CONCAT(JT.IT_CHALLANID) ChallanId from jobwork_master JM,jobwork_transaction JT where JM.IM_ID = JT.IT_ID AND JM.im_id = @Id";
                MySqlCommand  cmd = new MySqlCommand(sqltext1, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr=cmd.ExecuteReader();
                // The loop runs at most once for this aggregate query, so num and challanId come
                // from that single row.
                while (dr.Read())
                {
                    // The null test alone would not catch a database NULL, because the indexer
                    // returns DBNull rather than null; the empty-string test is what filters it.
                    // Convert.ToInt64 still throws on a non-numeric supplier id, which lands in
                    // the catch.
                    if (!((dr["IM_SUPPID"] == null) || (dr["IM_SUPPID"].ToString() == "")))
                    {
                        num = Convert.ToInt64(dr["IM_SUPPID"].ToString());
                    }
                    if (!((dr["ChallanId"] == null) || (dr["ChallanId"].ToString() == "")))
                    {
                        // challanId keeps the comma-joined text as MySQL returns it, for example
                        // "12,15", and is pasted directly into an IN list later.
                        challanId = dr["ChallanId"].ToString();
                    }
                }
                // dr must be closed on this path because the catch block only closes reader, not
                // dr.
                dr.Close();

                // cn is replaced here, so the first query's connection is no longer referenced by
                // this method after this point.
                cn = objCmp.ConnectForReader(0L);
                string sqltext = "";
                // _def is created before the read loop, so when zero rows come back the method
                // still returns this empty object rather than null.
                _def = new ABM6_Invoice.Defination.Jobwork();
                sqltext = sqltext + "     SELECT * FROM       ";
                // Subquery A pairs each master row with its transaction rows and adds the worker,
                // item, raw-material item, supplier, city and sales-account names through inner
                // joins, so a row missing any of these lookups is dropped.
                sqltext = sqltext + " (  select M.*,IT.*, A.Am_AccName WorkerName ,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ,      ";
                sqltext = sqltext + "  B.IM_ItemName SuppName, C.AD_City City,D.AM_AccName SalesAcc      ";
                sqltext = sqltext + " from jobwork_master M,jobwork_transaction IT, account_master A, items B,account_detail C  ";
                sqltext = sqltext + " ,account_master D ,items I,items I1   where  M.IM_CustId=A.AM_AccId     ";
                sqltext = sqltext + " and M.IM_SpartyId= B.IM_ItemId  and M.IM_CustId = C.AD_AccId    ";
                sqltext = sqltext + " and M.IM_SalesAccId = D.AM_AccID AND  M.IM_ID = IT.IT_ID ";
                sqltext = sqltext + " and IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId  ";
                // num is concatenated as digits; with the default 0 the filter becomes
                // "M.IM_CustId in (0)", comparing customer ids against the supplier id read
                // earlier.
                sqltext = sqltext + " and M.IM_CustId  in (" + num + ")    ";
                // An empty challanId is replaced with NULL because "in()" is a syntax error, while
                // "in(NULL)" is valid and matches no row, leaving only the IT_CLEARED test. For
                // example, challanId "12,15" gives "it.it_id in(12,15)", so rows of those challans
                // are kept even when cleared.
                sqltext = sqltext + " and (IT.IT_CLEARED != 'T' or it.it_id in("+ (challanId == "" ? "NULL" : challanId) +")) AND M.IM_Prefix = 'JI' AND M.IM_Suffix = 'P1'  ) A     ";
                // Subquery B sums IT_PCS per item, serial number and challan over every record
                // with the given prefix and suffix, with no restriction on Id, giving
                // TotalRcvdPcs.
                sqltext = sqltext + " left join (SELECT SUM(JT.IT_PCS) TotalRcvdPcs,JT.IT_challanID,JM.IM_ID  ";
                sqltext = sqltext + " , JT.IT_ID , JT.it_itemid,JT.it_srno FROM   ";
                sqltext = sqltext + " jobwork_transaction JT, jobwork_master JM WHERE JM.IM_ID = JT.IT_ID AND   ";
                sqltext = sqltext + " JM.IM_SUFFIX = 'p3'    and jm.im_prefix = 'jo-p'  ";
                sqltext = sqltext + " GROUP BY JT.it_itemid,JT.it_srno,JT.it_CHALLANID)B ON   ";
                // B joins to A on challan id equal to A's transaction id and on matching item and
                // serial number; as a left join, A rows with no match get NULL totals.
                sqltext = sqltext + " B.IT_challanID = A.IT_ID and B.it_itemid = A.IT_ItemId and B.it_srno = A.IT_SrNo left join  ";
                // Subquery C repeats B's sum but limits it to transactions of this entry, so
                // RcvdPcs counts only the pieces recorded under Id.
                sqltext = sqltext + " (SELECT SUM(JT.IT_PCS) RcvdPcs,JT.IT_challanID,JM.IM_ID,JT.it_itemid,JT.it_srno  FROM  ";
                sqltext = sqltext + " jobwork_transaction JT, jobwork_master JM WHERE JM.IM_ID = JT.IT_ID AND  ";
                // Id is a long, so concatenation inserts only digits into this IN list.
                sqltext = sqltext + " JM.IM_SUFFIX = 'p3'    and jm.im_prefix = 'jo-p' and JT.IT_ID IN(" + Id + ") ";
                sqltext = sqltext + " GROUP BY JT.it_itemid,JT.it_srno,JT.it_CHALLANID)C ON  ";
                sqltext = sqltext + " C.IT_challanID = A.IT_ID and C.it_itemid = A.IT_ItemId and C.it_srno = A.IT_SrNo  ";
                
                command = new MySqlCommand(sqltext, cn);
                // The command carries no parameters; every filter value is already inside the SQL
                // text.
                reader = command.ExecuteReader();
                // Every row read assigns the same fields of the same _def and _def.Item, so after
                // the loop each field holds the value from the last row read.
                while (reader.Read())
                {
                    // Numeric columns are converted through ToString(), so a NULL becomes an empty
                    // string and Convert throws FormatException, ending in the catch and a null
                    // result; only the columns wrapped in empty checks tolerate NULL.
                    _def.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    _def.MacId__IM_MacId = Convert.ToInt32(reader["IM_MacId"].ToString());
                    _def.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    _def.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    _def.Type__IM_Type = reader["IM_Type"].ToString();
                    _def.Prefix__IM_Prefix = reader["IM_Prefix"].ToString();
                    _def.Suffix__IM_Suffix = reader["IM_Suffix"].ToString();
                    _def.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
                    // When a date column is NULL the assignment is skipped and the property keeps
                    // whatever value it had, either from an earlier row or from construction.
                    if (!((reader["IM_Date"] == null) || (reader["IM_Date"].ToString() == "")))
                    {
                        _def.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                    }
                    _def.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();
                    if (!((reader["IM_EntryDate"] == null) || (reader["IM_EntryDate"].ToString() == "")))
                    {
                        _def.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                    }
                    _def.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
                    _def.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                    if (!((reader["IM_ChallanDate"] == null) || (reader["IM_ChallanDate"].ToString() == "")))
                    {
                        _def.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                    }
                    _def.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                    if (!((reader["IM_LRDate"] == null) || (reader["IM_LRDate"].ToString() == "")))
                    {
                        _def.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    }
                    _def.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    _def.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                    _def.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                    // int.Parse and Convert.ToInt32 behave the same on these strings, throwing on
                    // empty or non-numeric text and on values outside the Int32 range.
                    _def.NoOFBale__IM_NoOfBale = int.Parse(reader["IM_NoOfBale"].ToString());
                    _def.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                    _def.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    _def.CustomerAdd__IM_CustAdd = reader["IM_CustAdd"].ToString();
                    // The customer id is read as Int32 here, although it was compared in SQL with
                    // num, a long.
                    _def.CustomerId__IM_CustId = int.Parse(reader["IM_CustId"].ToString());
                    // CustName comes from the account_master alias joined on IM_CustId, exposed in
                    // subquery A as WorkerName.
                    _def.CustName = reader["WorkerName"].ToString();
                    // OrderId is guarded because an unset order id comes back NULL; without the
                    // check Convert.ToInt64 would throw on the empty string.
                    if (!((reader["IM_OrderId"] == null) || (reader["IM_OrderId"].ToString() == "")))
                    {
                        _def.OrderId__IM_OrderId = Convert.ToInt64(reader["IM_OrderId"].ToString());
                    }
                    _def.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader["IM_SPartyId"].ToString());
                    _def.SalesAccName = reader["SalesAcc"].ToString();
                    _def.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());
                    _def.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    // SuppId is re-read from the row here as Int32, separate from the long num
                    // found by the first query.
                    _def.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
                    // SuppName comes from the items table joined on IM_SpartyId, not from an
                    // account table.
                    _def.SuppName = reader["SuppName"].ToString();
                    _def.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                    _def.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    _def.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                    _def.From__IM_From = reader["IM_From"].ToString();
                    _def.To__IM_To = reader["IM_To"].ToString();
                    _def.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                    _def.Freight__IM_Freight = reader["IM_Freight"].ToString();
                    _def.Weight__IM_Weight = reader["IM_Weight"].ToString();
                    _def.Courier__IM_Courier = reader["IM_Courier"].ToString();
                    _def.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                    _def.Rno__IM_RNo = reader["IM_Rno"].ToString();
                    _def.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                    _def.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                    _def.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
                    _def.Note1__IM_Note1 = reader["IM_Note1"].ToString();
                    _def.Note2__IM_Note2 = reader["IM_Note2"].ToString();
                    _def.Note3__IM_Note3 = reader["IM_Note3"].ToString();
                    // The amount blocks run in the sequence total, charges 01 to 05, total, taxes
                    // 01 to 05, total, charges 06 to 10, total, taxes 06 to 10, total, charges 11
                    // to 15, total, with each Perc field kept as text and each Amt field parsed as
                    // a double.
                    _def.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(reader["IM_TotalAmt01"].ToString());
                    _def.Charges01Desc__IM_Charges01Desc = reader["IM_Charges01Desc"].ToString();
                    _def.Charges01Perc__IM_Charges01Perc = reader["IM_Charges01Perc"].ToString();
                    _def.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(reader["IM_Charges01Amt"].ToString());
                    _def.Charges02Desc__IM_Charges02Desc = reader["IM_Charges02Desc"].ToString();
                    _def.Charges02Perc__IM_Charges02Perc = reader["IM_Charges02Perc"].ToString();
                    _def.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(reader["IM_Charges02Amt"].ToString());
                    _def.Charges03Desc__IM_Charges03Desc = reader["IM_Charges03Desc"].ToString();
                    _def.Charges03Perc__IM_Charges03Perc = reader["IM_Charges03Perc"].ToString();
                    _def.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(reader["IM_Charges03Amt"].ToString());
                    _def.Charges04Desc__IM_Charges04Desc = reader["IM_Charges04Desc"].ToString();
                    _def.Charges04Perc__IM_Charges04Perc = reader["IM_Charges04Perc"].ToString();
                    _def.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(reader["IM_Charges04Amt"].ToString());
                    _def.Charges05Desc__IM_Charges05Desc = reader["IM_Charges05Desc"].ToString();
                    _def.Charges05Perc__IM_Charges05Perc = reader["IM_Charges05Perc"].ToString();
                    _def.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(reader["IM_Charges05Amt"].ToString());
                    _def.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(reader["IM_TotalAmt02"].ToString());
                    _def.Tax01Desc__IM_Tax01Desc = reader["IM_Tax01Desc"].ToString();
                    _def.Tax01Perc__IM_Tax01Perc = reader["IM_Tax01Perc"].ToString();
                    _def.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(reader["IM_Tax01Amt"].ToString());
                    _def.Tax02Desc__IM_Tax02Desc = reader["IM_Tax02Desc"].ToString();
                    _def.Tax02Perc__IM_Tax02Perc = reader["IM_Tax02Perc"].ToString();
                    _def.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(reader["IM_Tax02Amt"].ToString());
                    _def.Tax03Des__IM_Tax03Desc = reader["IM_Tax03Desc"].ToString();
                    _def.Tax03Perc__IM_Tax03Perc = reader["IM_Tax03Perc"].ToString();
                    _def.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader["IM_Tax03Amt"].ToString());
                    _def.Tax04Desc__IM_Tax04Desc = reader["IM_Tax04Desc"].ToString();
                    _def.Tax04Perc__IM_Tax04Perc = reader["IM_Tax04Perc"].ToString();
                    _def.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(reader["IM_Tax04Amt"].ToString());
                    _def.Tax05Desc__IM_Tax05Desc = reader["IM_Tax05Desc"].ToString();
                    _def.Tax05Perc__IM_Tax05Perc = reader["IM_Tax05Perc"].ToString();
                    _def.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(reader["IM_Tax05Amt"].ToString());
                    _def.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(reader["IM_TotalAmt03"].ToString());
                    _def.Charges06Desc__IM_Charges06Desc = reader["IM_Charges06Desc"].ToString();
                    _def.Charges06Perc__IM_Charges06Perc = reader["IM_Charges06Perc"].ToString();
                    _def.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader["IM_Charges06Amt"].ToString());
                    _def.Charges07Desc__IM_Charges07Desc = reader["IM_Charges07Desc"].ToString();
                    _def.Charges07Perc__IM_Charges07Perc = reader["IM_Charges07Perc"].ToString();
                    _def.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader["IM_Charges07Amt"].ToString());
                    _def.Charges08Desc__IM_Charges08Desc = reader["IM_Charges08Desc"].ToString();
                    _def.Charges08Perc__IM_Charges08Perc = reader["IM_Charges08Perc"].ToString();
                    _def.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader["IM_Charges08Amt"].ToString());
                    _def.Charges09Desc__IM_Charges09Desc = reader["IM_Charges09Desc"].ToString();
                    _def.Charges09Perc__IM_Charges09Perc = reader["IM_Charges09Perc"].ToString();
                    _def.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader["IM_Charges09Amt"].ToString());
                    _def.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
                    _def.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
                    _def.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader["IM_Charges10Amt"].ToString());
                    _def.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader["IM_TotalAmt04"].ToString());
                    _def.tax06Desc__IM_Tax06Desc = reader["IM_Tax06Desc"].ToString();
                    _def.Tax06Perc__IM_Tax06Perc = reader["IM_Tax06Perc"].ToString();
                    _def.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(reader["IM_Tax06Amt"].ToString());
                    _def.tax07Desc__IM_Tax07Desc = reader["IM_Tax07Desc"].ToString();
                    _def.Tax07Perc__IM_Tax07Perc = reader["IM_Tax07Perc"].ToString();
                    _def.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(reader["IM_Tax07Amt"].ToString());
                    _def.tax08Desc__IM_Tax08Desc = reader["IM_Tax08Desc"].ToString();
                    _def.Tax08Perc__IM_Tax08Perc = reader["IM_Tax08Perc"].ToString();
                    _def.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(reader["IM_Tax08Amt"].ToString());
                    _def.tax09Desc__IM_Tax09Desc = reader["IM_Tax09Desc"].ToString();
                    _def.Tax09Perc__IM_Tax09Perc = reader["IM_Tax09Perc"].ToString();
                    _def.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(reader["IM_Tax09Amt"].ToString());
                    _def.tax10Desc__IM_Tax10Desc = reader["IM_Tax10Desc"].ToString();
                    _def.Tax10Perc__IM_Tax10Perc = reader["IM_Tax10Perc"].ToString();
                    _def.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(reader["IM_Tax10Amt"].ToString());
                    _def.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(reader["IM_TotalAmt05"].ToString());
                    _def.Charges11Desc__IM_Charges11Desc = reader["IM_Charges11Desc"].ToString();
                    _def.Charges11Perc__IM_Charges11Perc = reader["IM_Charges11Perc"].ToString();
                    _def.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(reader["IM_Charges11Amt"].ToString());
                    _def.Charges12Desc__IM_Charges12Desc = reader["IM_Charges12Desc"].ToString();
                    _def.Charges12Perc__IM_Charges12Perc = reader["IM_Charges12Perc"].ToString();
                    _def.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(reader["IM_Charges12Amt"].ToString());
                    _def.Charges13Desc__IM_Charges13Desc = reader["IM_Charges13Desc"].ToString();
                    _def.Charges13Perc__IM_Charges13Perc = reader["IM_Charges13Perc"].ToString();
                    _def.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(reader["IM_Charges13Amt"].ToString());
                    _def.Charges14Desc__IM_Charges14Desc = reader["IM_Charges14Desc"].ToString();
                    _def.Charges14Perc__IM_Charges14Perc = reader["IM_Charges14Perc"].ToString();
                    _def.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(reader["IM_Charges14Amt"].ToString());
                    _def.Charges15Desc__IM_Charges15Desc = reader["IM_Charges15Desc"].ToString();
                    _def.Charges15Perc__IM_Charges15Perc = reader["IM_Charges15Perc"].ToString();
                    _def.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(reader["IM_Charges15Amt"].ToString());
                    _def.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(reader["IM_TotalAmt06"].ToString());
                    _def.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                    _def.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());
                    _def.RefId__IM_RefId = Convert.ToInt64(reader["IM_RefId"].ToString());
                    _def.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
                    _def.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    _def.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    _def.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is copied as raw text and is not split or checked here.
                    _def.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                    _def.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();
                    // Item fields come from the transaction alias IT and the item-name join;
                    // whatever _def.Item holds when the loop starts is reused for every row.
                    _def.Item.ItemId__IT_ItemId = Convert.ToInt64(reader["IT_ItemId"].ToString());
                    _def.Item.ItemName = reader["ItemName"].ToString();
                    _def.Item.StockQty__IT_StockQty = Convert.ToDouble(reader["IT_StockQty"].ToString());
                    _def.NetAmt__IM_NetAmt = Convert.ToDouble(reader["IM_NetAmt"].ToString());
                    _def.Item.Rate__IT_Rate = Convert.ToDouble(reader["IT_Rate"].ToString());
                    _def.Item.SrNo__IT_SrNo = int.Parse(reader["IT_SrNo"].ToString());
                    // TotalRcvdPcs is NULL when left join B finds no receipt for this item and
                    // serial number; the guard then leaves InvQty unchanged.
                    if (!((reader["TotalRcvdPcs"] == null) || (reader["TotalRcvdPcs"].ToString() == "")))
                    {
                        _def.Item.InvQty__IT_InvQty = Convert.ToDouble(reader["TotalRcvdPcs"].ToString());
                    }
                    // RCVDPcs is the alias RcvdPcs from subquery C, and it is NULL when this entry
                    // has no receipt rows for the item; in that case RcvdPcs keeps its previous
                    // value.
                    if (!((reader["RCVDPcs"] == null) || (reader["RCVDPcs"].ToString() == "")))
                    {
                        _def.Item.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(reader["RCVDPcs"].ToString());
                    }
                }
                // Closing here on success leaves the catch block to close the reader only when an
                // exception is thrown mid-read.
                reader.Close();
                return _def;
            }
            catch (Exception exception)
            {
                // The reader is closed only if the second query got far enough to open it; a
                // failure during the first query leaves reader null.
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
                // The message joins the runtime type name, the current method's name, the
                // exception text and its source, so log lines can be traced to this method.
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log write and the
                // null return wait for that click.
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null after logging means the exception never reaches the caller; a
                // null result is the only sign that the read failed.
                return null;
            }
        }
    }
}
