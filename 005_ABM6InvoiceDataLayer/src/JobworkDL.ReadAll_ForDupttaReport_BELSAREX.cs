/*
 * Returns jobwork entries with prefix DP or DO whose date falls between two dates, joined to their
 * transaction lines and item names, as a list of Jobwork objects ordered by entry date. The method
 * builds a SQL string piece by piece, runs it through the shared connection field cn obtained from
 * objCmp, and copies each row's master columns onto a new Jobwork and its transaction columns onto
 * that object's Item. A year filter from objCmp.CurrentYear is added only when the range lies
 * within the Company period, and a customer filter only for a positive WorkerId. Any exception is
 * shown in a message box, written to the exception log through oGlobal.objLog, and turned into a
 * null return after the reader is closed, so callers must treat null as failure and an empty list
 * as no matching rows.
 */
using ABM6_Invoice.Defination;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;

using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {




        /// <summary>
        /// Both dates are formatted as yyyy-MM-dd, so any time of day in Sdate or Edate is dropped
        /// before the comparison. A WorkerId of zero or below means no customer filter. The result
        /// holds one element per joined transaction row, not one per jobwork document.
        /// </summary>
        public List<Jobwork> ReadAll_ForDupttaReport_BELSAREX(DateTime Sdate, DateTime Edate, long WorkerId, long DuptaId)
        {
            // Declared outside the try block so the catch block can still see the reader and close
            // it if the failure happened after it was opened.
            MySqlDataReader dt = null;
            try
            {

                // The connection is stored in the shared field cn, which the command built below
                // uses, so this call must come before the command is created.
                cn = objCmp.ConnectForReader(0L);
                // Stays empty when no rows match, and is then returned as an empty list rather
                // than null.
                var ds = new List<Jobwork>();

                string query = "" ;
     
                int ix = 0;
                ix = query.Length;
                ix = ix - 1;
                // This assignment replaces the query string outright. Selecting JM.* and JT.* lets
                // the loop read every IM_ and IT_ column by name, and the ItemName alias is the
                // name the loop reads further down.
                query = " select JM.*, JT.* ";
          
                query += " ,I.IM_Itemname ItemName";
               

                // A comma join whose conditions are in the WHERE clause, so it acts as an inner
                // join: a master with no transaction rows, or a line whose item id is not in
                // items, is left out of the result.
                query += " from jobwork_master JM, jobwork_transaction JT ";
                query += "  ";

              
                    // The items table must be appended while the string is still in its FROM list,
                    // before the WHERE clause is added; moving this after the WHERE text would
                    // produce invalid SQL.
                    query +=" ,items I  ";
                

                // Links each master row to its transaction lines; a master with several lines
                // appears once per line.
                query += " WHERE JM.IM_Id = JT.IT_Id";
                // Supplies the item name for the ItemName alias selected above.
                query += " AND JT.It_ItemId = I.IM_ItemId ";

                // Only DP and DO prefixes are read. BETWEEN includes both ends, so entries dated
                // exactly on Sdate or Edate are returned. The dates go into the SQL as quoted
                // literals built from the formatted strings.
                query += " and JM.im_prefix in('DP','DO') and JM.IM_Date Between ('" + Sdate.ToString("yyyy-MM-dd") + "') and";
                query += " ('" + Edate.ToString("yyyy-MM-dd") + "') ";

                // The current-year filter applies only when the requested range lies within the
                // company period, including a range exactly equal to it. Otherwise entries from
                // any year that fall within the dates are returned.
                if (Company.FromDate <= Sdate && Edate <= Company.ToDate)
                {
                    // The year is compared as a quoted string against IM_Year.
                    query += " And JM.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

              

                    // Example: a WorkerId of 15 appends " and  JM.IM_CustId = 15 ", so only that
                    // customer's entries are kept. The same column is later copied into
                    // CustomerId__IM_CustId.
                    if (WorkerId > 0)
                    {
                        query += " and  JM.IM_CustId = " + WorkerId + " ";
                    }
               

                // Rows that share a date come back in no guaranteed order among themselves.
                query += " Order By JM.IM_Date ";

                MySqlCommand cmd = new MySqlCommand(query, cn);

                // The reader is forward-only, so each column must be read while its row is current
                // inside the loop.
                dt = cmd.ExecuteReader();

                // Each call moves to the next joined row and returns false when none remain,
                // ending the loop.
                while (dt.Read())
                {
                    // The transaction columns are written straight into _with1.Item, so this code
                    // relies on a new Jobwork exposing a non-null Item.
                    var _with1 = new Jobwork();
                    // Numeric columns are converted by parsing their string form. A NULL column
                    // arrives as DBNull, whose string form is empty, and converting an empty
                    // string throws FormatException. That exception goes to the catch block and
                    // the whole call returns null instead of skipping the row.
                    _with1.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    _with1.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    _with1.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    _with1.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    _with1.Type__IM_Type = dt["IM_Type"].ToString();
                    _with1.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    _with1.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    _with1.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());

                    // The indexer returns DBNull rather than null for a NULL column, so the inner
                    // empty-string test is what skips NULL dates. A skipped date keeps whatever
                    // value the new Jobwork already held.
                    if (dt["IM_Date"] != null)
                    {
                        if (dt["IM_Date"].ToString() != "")
                        {
                            // The date is turned into a string and parsed back, so both steps use
                            // the current culture's date format.
                            _with1.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                        }
                    }

                    // Text columns take the string form directly, so a NULL becomes an empty
                    // string and never throws.
                    _with1.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();

                    if (dt["IM_EntryDate"] != null)
                    {
                        if (dt["IM_EntryDate"].ToString() != "")
                        {
                            _with1.EntryDate__IM_EntryDate =
                                Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                        }
                    }

                    _with1.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    _with1.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();

                    if (dt["IM_ChallanDate"] != null)
                    {
                        if (dt["IM_ChallanDate"].ToString() != "")
                        {
                            _with1.ChallanDate__IM_ChallanDate =
                                Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                        }
                    }

                    _with1.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();

                    if (dt["IM_LRDate"] != null)
                    {
                        if (dt["IM_LRDate"].ToString() != "")
                        {
                            _with1.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                        }
                    }

                    _with1.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    _with1.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    _with1.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    // int.Parse behaves like Convert.ToInt32 here. Because the value always passes
                    // through ToString first, a NULL gives an empty string and throws
                    // FormatException.
                    _with1.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    _with1.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    _with1.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    _with1.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    _with1.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    _with1.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    _with1.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    _with1.SalesDrAccId__IM_SalesDrAccId =
                        Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    _with1.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    _with1.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    _with1.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    _with1.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    _with1.From__IM_From = dt["IM_From"].ToString();
                    _with1.To__IM_To = dt["IM_To"].ToString();
                    _with1.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    _with1.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    _with1.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    _with1.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    _with1.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    _with1.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    _with1.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    _with1.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    _with1.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    _with1.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    _with1.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    _with1.Note3__IM_Note3 = dt["IM_Note3"].ToString();

                    // Amounts are parsed as double from their string form using the current
                    // culture's decimal separator. A NULL amount throws, just like the integer
                    // columns.
                    _with1.TotalAmt01__IM_TotalAmt01 =
                        Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    _with1.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    // Percentage columns are kept as unparsed strings, unlike the amount columns,
                    // so NULL or free text here never fails.
                    _with1.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    _with1.Charges01Amt__IM_Charges01Amt =
                        Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    _with1.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    _with1.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    _with1.Charges02Amt__IM_Charges02Amt =
                        Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    _with1.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    _with1.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    _with1.Charges03Amt__IM_Charges03Amt =
                        Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    _with1.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    _with1.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    _with1.Charges04Amt__IM_Charges04Amt =
                        Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    _with1.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    _with1.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    _with1.Charges05Amt__IM_Charges05Amt =
                        Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    _with1.TotalAmt02__IM_TotalAmt02 =
                        Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    // The tax blocks follow the same layout as the charge blocks: the description
                    // and percentage stay as text and the amount is parsed as double.
                    _with1.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    _with1.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    _with1.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    _with1.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    _with1.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    _with1.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    _with1.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    _with1.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    _with1.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    _with1.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    _with1.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    _with1.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    _with1.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    _with1.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    _with1.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    _with1.TotalAmt03__IM_TotalAmt03 =
                        Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    _with1.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    _with1.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    _with1.Charges06Amt__IM_Charges06Amt =
                        Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    _with1.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    _with1.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    _with1.Charges07Amt__IM_Charges07Amt =
                        Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    _with1.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    _with1.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    _with1.Charges08Amt__IM_Charges08Amt =
                        Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    _with1.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    _with1.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    _with1.Charges09Amt__IM_Charges09Amt =
                        Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    _with1.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    _with1.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    _with1.Charges10Amt__IM_Charges10Amt =
                        Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    _with1.TotalAmt04__IM_TotalAmt04 =
                        Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    _with1.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    _with1.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    _with1.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    _with1.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    _with1.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    _with1.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    _with1.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    _with1.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    _with1.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    _with1.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    _with1.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    _with1.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    _with1.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    _with1.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    _with1.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    _with1.TotalAmt05__IM_TotalAmt05 =
                        Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    _with1.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    _with1.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    _with1.Charges11Amt__IM_Charges11Amt =
                        Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    _with1.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    _with1.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    _with1.Charges12Amt__IM_Charges12Amt =
                        Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    _with1.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    _with1.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    _with1.Charges13Amt__IM_Charges13Amt =
                        Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    _with1.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    _with1.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    _with1.Charges14Amt__IM_Charges14Amt =
                        Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    _with1.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    _with1.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    _with1.Charges15Amt__IM_Charges15Amt =
                        Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    _with1.TotalAmt06__IM_TotalAmt06 =
                        Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    // The round-off and bill amount follow the same double parsing, so a NULL here
                    // also aborts the whole read.
                    _with1.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    _with1.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    _with1.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    // VoucherId and RefId are read as 64-bit values, while most other ids are read
                    // as 32-bit and would overflow and throw if a stored value exceeded the Int32
                    // range.
                    _with1.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    _with1.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    _with1.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    _with1.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    _with1.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    _with1.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    _with1.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());

                    // From here on the transaction columns fill the nested Item. Because of the
                    // join, IT_Id always equals the IM_Id read above for the same row.
                    _with1.Item.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                    _with1.Item.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                    _with1.Item.RMItemId__IT_RMItemId = Convert.ToInt32(dt["IT_RMItemId"].ToString());
                    _with1.Item.RMCut__IT_RMCut = Convert.ToDouble(dt["IT_RMCut"].ToString());
                    _with1.Item.RMPcs__IT_RMPcs = Convert.ToDouble(dt["IT_RMPcs"].ToString());
                    _with1.Item.RMPacking__IT_RMPacking =
                        Convert.ToDouble(dt["IT_RMPacking"].ToString());
                    _with1.Item.RMMtrs__IT_RMMtrs = Convert.ToDouble(dt["IT_RMMtrs"].ToString());
                    _with1.Item.RMExtra1__IT_RMExtra1 = dt["IT_RMExtra1"].ToString();
                    _with1.Item.RMExtra2__IT_RMExtra2 = dt["IT_RMExtra2"].ToString();
                    _with1.Item.RMExtra3__IT_RMExtra3 = dt["IT_RMExtra3"].ToString();
                    _with1.Item.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    _with1.Item.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    _with1.Item.Packing__IT_Packing = Convert.ToDouble(dt["IT_Packing"].ToString());
                    _with1.Item.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                    _with1.Item.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                    _with1.Item.RateType__IT_RateType = dt["IT_RateType"].ToString();
                    _with1.Item.InvQty__IT_InvQty = Convert.ToDouble(dt["IT_InvQty"].ToString());
                    _with1.Item.StockQty__IT_StockQty = Convert.ToDouble(dt["IT_StockQty"].ToString());
                    _with1.Item.DamagedPCS__IT_DamagedPCS =
                        Convert.ToDouble(dt["IT_DamagedPCS"].ToString());
                    _with1.Item.SortedPcs__IT_SortedPcs = Convert.ToDouble(dt["IT_SortedPcs"].ToString());
                    _with1.Item.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dt["IT_RcvdPcs"].ToString());
                    _with1.Item.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    _with1.Item.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    _with1.Item.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                    _with1.Item.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    _with1.Item.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    _with1.Item.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();
                    _with1.Item.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    _with1.Item.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();
                    _with1.Item.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();
                    _with1.Item.Extra4__IT_Extra4 = dt["IT_Extra4"].ToString();
                    _with1.Item.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();
                    _with1.Item.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();
                    // The reference id is parsed as Int64 and the reference type kept as text, so
                    // a NULL id throws while a NULL type becomes empty.
                    _with1.Item.RefId__IT_refId = Convert.ToInt64(dt["IT_RefId"].ToString());
                    _with1.Item.RefType__IT_RefType = dt["IT_RefType"].ToString();
                    _with1.Item.Cleared__IT_Cleared = dt["IT_CLeared"].ToString();
                    _with1.Item.ManualClear__IT_ManualCLeared = dt["IT_ManualCLeared"].ToString();
                    _with1.Item.DiscPer__IT_DisPer = Convert.ToDouble(dt["IT_DisPer"].ToString());
                    _with1.Item.VatPer__IT_VatPer = Convert.ToDouble(dt["IT_VatPer"].ToString());
                    _with1.Item.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dt["IT_AddTaxPer"].ToString());
                    _with1.Item.DisAmt__IT_DisAmt = Convert.ToDouble(dt["IT_DisAmt"].ToString());
                    _with1.Item.VatAmt__IT_VatAmt = Convert.ToDouble(dt["IT_VatAmt"].ToString());
                    _with1.Item.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dt["IT_AddtaxAmt"].ToString());
                    _with1.Item.ToatalRare1__IT_ToatalRare1 =
                        Convert.ToDouble(dt["IT_ToatalRare1"].ToString());
                    _with1.Item.ToatalRare2__IT_ToatalRare2 =
                        Convert.ToDouble(dt["IT_ToatalRare2"].ToString());
                    _with1.Item.ToatalRare3__IT_ToatalRare3 =
                        Convert.ToDouble(dt["IT_ToatalRare3"].ToString());
                    // MRP, PTS, PTR and free quantity are parsed like the other numeric line
                    // columns, so each must be non-NULL for the row to load.
                    _with1.Item.MRP__IT_MRP = Convert.ToDouble(dt["IT_MRP"].ToString());
                    _with1.Item.PTS__IT_PTS = Convert.ToDouble(dt["IT_PTS"].ToString());
                    _with1.Item.PTR__IT_PTR = Convert.ToDouble(dt["IT_PTR"].ToString());
                    _with1.Item.FreeQty__IT_FreeQty = Convert.ToDouble(dt["IT_FreeQty"].ToString());
                    // Same NULL-skipping pattern as the master dates: an empty string form leaves
                    // MfgDate unset instead of throwing.
                    if (dt["IT_MfgDate"] != null)
                    {
                        if (dt["IT_MfgDate"].ToString() != "")
                        {
                            _with1.Item.MfgDate__IT_MfgDate =
                                Convert.ToDateTime(dt["IT_MfgDate"].ToString());
                        }
                    }
                    // The left operand converts the value to a string first, so an empty or NULL
                    // flag is skipped and Flag keeps its default. A non-integer text value still
                    // makes Int32.Parse throw.
                    if (dt["IT_Flag"].ToString() != "" && dt["IT_Flag"] != null)
                    {
                        _with1.Item.Flag__IT_Flag = Int32.Parse(dt["IT_Flag"].ToString());
                    }

                    // ItemName comes from the alias in the SELECT list and is assigned only when
                    // non-empty. Since the join keeps only lines with a matching item, it is
                    // normally present.
                    if (dt["ItemName"] != null)
                    {
                        if (dt["ItemName"].ToString() != "")
                        {
                            _with1.Item.ItemName = dt["ItemName"].ToString();
                        }
                    }



                   
                        // One object is added per joined row. For example, a document with three
                        // transaction lines yields three Jobwork objects that repeat the same
                        // master values, each with a different Item.
                        ds.Add(_with1);
                    
                   
                }

                // On the success path the reader is closed here before the list is handed back. If
                // an exception occurs mid-loop, the catch block closes it instead.
                dt.Close();
                return ds;
            }
            catch (Exception ex)
            {
                // GetType().Name gives the runtime class name, and the message combines it with
                // this method's name, the exception message and its source, for example "Err ~
                // JobworkDL ~  ReadAll_ForDupttaReport_BELSAREX()  :   <message> Source :
                // <source>".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the exception log entry below is written only after
                // the user dismisses it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader is still null if the failure came before ExecuteReader, for example
                // while connecting or building the command. It is open if a row conversion threw
                // inside the loop.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                // Null is returned only on failure, and any rows already read are discarded.
                // Callers must check for null before iterating.
                return null;
            }
        }

    }
}
