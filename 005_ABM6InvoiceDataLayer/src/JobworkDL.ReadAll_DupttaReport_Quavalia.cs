/*
 * Builds and runs one MySQL query that returns jobwork lines with the prefixes 'JO-D' or 'JIO-D'
 * and the suffix 'P2' inside a date range, and turns each result row into a Jobwork object. The
 * SQL is put together as text in steps. An inner derived table joins master rows, their
 * transaction lines and two item lookups, and optional year and customer filters are added to it.
 * An outer left join then adds a supplier name, and the rows are sorted by master date. The reader
 * loop copies every column into the Jobwork and its Item. Any failure shows a message box, writes
 * a log entry and returns null instead of a list.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.Common;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region Reports

        /// <summary>
        /// Returns one Jobwork for each transaction line that matches, not one for each master
        /// record. Sdate and Edate bound IM_Date inclusively. WorkerId narrows the rows to one
        /// customer only when it is positive. The result is an empty list when no rows match and
        /// null when any step throws, so callers must tell these two cases apart.
        /// </summary>
        public List<Jobwork> ReadAll_DupttaReport_Quavalia(DateTime Sdate, DateTime Edate, long WorkerId)
        {
            // Filled in query order. It stays empty, not null, when the query finds nothing.
            List<Jobwork> JobworkList = new List<Jobwork>();
            // Declared outside the try so the catch block can still see the reader and close it if
            // it was opened before the failure.
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                Jobwork objJobwork;
                string strSQL = "";
                int Index = 0;
                Index = strSQL.Length;
                Index = Index - 1;
                strSQL = " select * from ( ";
                strSQL += " select JM.*, JT.* ,I.IM_Itemname ItemName,I1.IM_Itemname DupttaQuality";
                strSQL += " from jobwork_master JM, jobwork_transaction JT ,items I,items I1  ";
                // JM.IM_Id = JT.IT_Id repeats a master row for each of its lines. The dates are
                // formatted as yyyy-MM-dd, so any time part of Sdate or Edate is dropped, and
                // BETWEEN keeps both end days. For example, a range from the first to the last day
                // of a month includes rows dated on either of those days.
                strSQL += " WHERE JM.IM_Id = JT.IT_Id AND JT.It_ItemId = I.IM_ItemId AND JM.IM_HasteId = I1.IM_ItemId and JM.im_prefix in('JO-D','JIO-D') AND JM.IM_Suffix = 'P2'  and JM.IM_Date Between ('" + Sdate.ToString("yyyy-MM-dd") + "') and ('" + Edate.ToString("yyyy-MM-dd") + "') ";

                // The year filter is added only when the requested range lies within the
                // company period, including a range exactly equal to it. In every other case,
                // entries from any year that fall within the dates are returned.
                if (LorraTor.Company.FromDate <= Sdate && LorraTor.Company.ToDate >= Edate)
                {
                    // The year is written as a quoted literal from objCmp.CurrentYear. It is
                    // compared against the master's IM_Year column.
                    strSQL = strSQL + " And JM.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

                // Zero or a negative WorkerId adds no customer filter, so a WorkerId of 0 returns
                // the lines of all customers.
                if (WorkerId > 0)
                {
                    strSQL = strSQL + " and  JM.IM_CustId = " + WorkerId + " ";
                }
                // This closes derived table A. Because the join is LEFT, a line with no matching
                // supplier reference is still returned, and its SuppName comes back as NULL.
                strSQL = strSQL + "  ) A  left join ";
                // Derived table B pairs account names with stock references of type 'P' only.
                strSQL = strSQL + "  (select AM.AM_AccName SuppName,SR_Id,SR_Type from account_master AM ,stock_reference SR where SR.SR_Type = 'P' and AM.AM_AccId = SR.SR_AccId) B ";
                // The match needs both the reference id and the type. A line whose IT_RefType is
                // anything other than 'P' therefore never gets a supplier name.
                strSQL = strSQL + "  on A.IT_RefId = B.SR_Id  and A.IT_RefType = B.SR_Type ";
                // Sorts by master date only. Rows that share a date have no order set by the
                // query.
                strSQL = strSQL + " Order By A.IM_Date ";
                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                // The reader is assigned to dr here, so from this point on the catch block can
                // close it.
                dr = cmd.ExecuteReader();
                // Each row read becomes a separate Jobwork, and the rows are added in the order
                // the ORDER BY gives.
                while (dr.Read())
                {

                    objJobwork = new Jobwork();
                    // Numeric columns are read as text and then converted. A NULL column reads as
                    // DBNull, whose text is empty, so the conversion throws. Control then goes to
                    // the catch block and the whole call returns null.
                    objJobwork.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objJobwork.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objJobwork.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objJobwork.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objJobwork.Type__IM_Type = dr["IM_Type"].ToString();
                    objJobwork.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objJobwork.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objJobwork.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The empty-text check is the part that skips NULL dates, because a NULL
                    // arrives as DBNull and not as a C# null. A skipped date leaves the property
                    // at whatever value Jobwork gives it by default.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        // The date is turned into text and parsed back, and both steps use the
                        // current culture.
                        objJobwork.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objJobwork.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objJobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objJobwork.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    objJobwork.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objJobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objJobwork.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objJobwork.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objJobwork.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objJobwork.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objJobwork.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse fails on empty text in the same way Convert does, so a NULL bale
                    // count also ends the read with null.
                    objJobwork.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    objJobwork.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objJobwork.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objJobwork.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    objJobwork.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    objJobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());

                    objJobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objJobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());

                    objJobwork.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    // SuppName comes from the outer join with B, not from jobwork_master. It is an
                    // empty string when no type 'P' reference matched.
                    objJobwork.SuppName = dr["SuppName"].ToString();
                    objJobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    // This is the same value that the query uses to look up DupttaQuality through
                    // alias I1.
                    objJobwork.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objJobwork.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objJobwork.From__IM_From = dr["IM_From"].ToString();
                    objJobwork.To__IM_To = dr["IM_To"].ToString();
                    objJobwork.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objJobwork.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objJobwork.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objJobwork.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objJobwork.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objJobwork.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objJobwork.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objJobwork.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objJobwork.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objJobwork.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objJobwork.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objJobwork.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Totals and amounts are parsed as doubles using the current culture. The
                    // percentage fields next to them are kept as plain strings.
                    objJobwork.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objJobwork.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    objJobwork.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objJobwork.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objJobwork.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objJobwork.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objJobwork.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objJobwork.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objJobwork.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objJobwork.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objJobwork.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objJobwork.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objJobwork.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objJobwork.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objJobwork.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objJobwork.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    objJobwork.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    objJobwork.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objJobwork.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objJobwork.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objJobwork.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objJobwork.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objJobwork.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objJobwork.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objJobwork.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objJobwork.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objJobwork.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objJobwork.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objJobwork.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objJobwork.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objJobwork.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objJobwork.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    // TotalAmt03 is read from its column as stored. No amount is recalculated from
                    // the charges or taxes here.
                    objJobwork.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    objJobwork.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objJobwork.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objJobwork.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objJobwork.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objJobwork.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objJobwork.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objJobwork.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objJobwork.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objJobwork.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objJobwork.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objJobwork.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objJobwork.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objJobwork.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objJobwork.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objJobwork.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objJobwork.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    objJobwork.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objJobwork.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objJobwork.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objJobwork.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objJobwork.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objJobwork.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objJobwork.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objJobwork.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objJobwork.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objJobwork.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objJobwork.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objJobwork.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objJobwork.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objJobwork.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objJobwork.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objJobwork.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    objJobwork.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objJobwork.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objJobwork.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objJobwork.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objJobwork.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objJobwork.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objJobwork.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objJobwork.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objJobwork.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objJobwork.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objJobwork.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objJobwork.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objJobwork.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objJobwork.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objJobwork.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objJobwork.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off and bill amount are also taken as stored, with no check that
                    // they match the totals above.
                    objJobwork.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objJobwork.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    objJobwork.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId and RefId are read as Int64, while most other ids in this loop are
                    // read as Int32.
                    objJobwork.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objJobwork.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objJobwork.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    objJobwork.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    objJobwork.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objJobwork.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    objJobwork.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    // From here on the JT columns fill objJobwork.Item. Each Jobwork therefore
                    // carries exactly the one line that came from this row.
                    objJobwork.Item.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objJobwork.Item.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    objJobwork.Item.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    objJobwork.Item.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                    objJobwork.Item.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    objJobwork.Item.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                    objJobwork.Item.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    objJobwork.Item.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                    objJobwork.Item.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                    objJobwork.Item.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                    // This is the item id that the query used to look up ItemName through alias I.
                    objJobwork.Item.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objJobwork.Item.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objJobwork.Item.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    objJobwork.Item.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objJobwork.Item.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    objJobwork.Item.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    objJobwork.Item.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objJobwork.Item.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    objJobwork.Item.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objJobwork.Item.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objJobwork.Item.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objJobwork.Item.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objJobwork.Item.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objJobwork.Item.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    objJobwork.Item.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objJobwork.Item.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objJobwork.Item.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objJobwork.Item.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    objJobwork.Item.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    objJobwork.Item.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    // IT_RefId and IT_RefType are the two columns the outer join matched against B
                    // to find SuppName.
                    objJobwork.Item.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    objJobwork.Item.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    objJobwork.Item.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    objJobwork.Item.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    objJobwork.Item.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    objJobwork.Item.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    objJobwork.Item.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    objJobwork.Item.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    objJobwork.Item.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    objJobwork.Item.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    objJobwork.Item.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    objJobwork.Item.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    objJobwork.Item.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    objJobwork.Item.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    objJobwork.Item.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    objJobwork.Item.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    objJobwork.Item.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // The manufacturing date follows the same rule as the master dates: NULL or
                    // empty leaves it unset.
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        objJobwork.Item.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }

                    // IT_Flag is parsed only when its text is not empty, so a NULL flag leaves
                    // Flag unset and does not throw.
                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    {
                        objJobwork.Item.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }
                    // ItemName comes from alias I. The guard leaves the Item's own value in place
                    // when the lookup gives nothing.
                    if (dr["ItemName"] != null && dr["ItemName"].ToString() != "")
                    {
                        objJobwork.Item.ItemName = dr["ItemName"].ToString();
                    }
                    // The quality name looked up through IM_HasteId is stored in Supp2Name. It is
                    // left unset when empty.
                    if (dr["DupttaQuality"] != null && dr["DupttaQuality"].ToString() != "")
                    {
                        objJobwork.Supp2Name = dr["DupttaQuality"].ToString();
                    }

                    // The object is added only after every conversion in this row has succeeded,
                    // so the list never holds a half-filled row.
                    JobworkList.Add(objJobwork);
                }
                // The reader is closed on both the success and the error path. The connection in
                // cn is not closed in this method.
                dr.Close();
                // The list returned may be empty, but it is never null on this path.
                return JobworkList;
            }
            catch (Exception Ex)
            {
                // dr is still null if the connection, the query building or ExecuteReader failed.
                // The IsClosed check also avoids closing a reader that is already closed.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The text has the form "Err ~ <runtime type name> ~  <method name>()  :
                // <exception message> Source : <source>". The same string goes both to the user
                // and to the log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show is modal, so the method does not return until the user closes
                // the dialog.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                // The message is written to the exception log after the dialog has been closed.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the only sign of failure that callers get back. The exception itself is
                // not rethrown.
                return null;
            }
        }

        #endregion
    }
}
