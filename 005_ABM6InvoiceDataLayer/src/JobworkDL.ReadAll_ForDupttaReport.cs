/*
 * Reads job-work entries for a date range and returns them as a flat list of Jobwork objects
 * sorted by entry date. Only entries with prefix JO-D or JIO-D and suffix P2 are read, each joined
 * to its transaction lines and to two item-name lookups. The SQL text is built step by step: the
 * company-year, worker and Duptta-party filters are appended only when their conditions hold,
 * while all five parameters are bound every time. Each reader row becomes one Jobwork that carries
 * the master columns, one transaction line in its Item, and the two looked-up names. On any
 * exception the method closes the reader, shows and logs the message through LogMessage and
 * oGlobal, and returns null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using Weldano;
using System.Reflection;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Returns one entry per transaction line, not per master record. For example, a master
        /// with three lines yields three Jobwork objects that repeat the same master fields, each
        /// with a different Item. A WorkerId or DuptaId of zero or less turns that filter off. The
        /// result is an empty list when nothing matches and null when any step throws, so callers
        /// must tell these two cases apart.
        /// </summary>
        public List<Jobwork> ReadAll_ForDupttaReport(DateTime Sdate, DateTime Edate, long WorkerId, long DuptaId)
        {
            // Declared outside the try so that the catch block can close a reader left open by a
            // failure inside the row loop.
            MySqlDataReader dr = null;
            try
            {
                // Stores the reader connection in the class field cn, which the command below is
                // bound to.
                cn = objCmp.ConnectForReader(0);

                // Filled row by row and returned whole, so nothing reaches the caller until every
                // row has been read and converted.
                List<Jobwork>Details_List=new List<Jobwork>();
                string cmdStr = "";
                int Iindex = 0;
                Iindex = cmdStr.Length;
                Iindex = Iindex - 1;

                    // JM.* and JT.* bring every master and transaction column into one row. The
                    // two item-table aliases are read back below by the names ItemName and
                    // DupttaQuality.
                    cmdStr = " select JM.*, JT.* ,I.IM_Itemname ItemName,I1.IM_Itemname DupttaQuality";
                    cmdStr += " from jobwork_master JM, jobwork_transaction JT ,items I,items I1  ";
                    // The joins are written as WHERE conditions, so a master is left out entirely
                    // if it has no transaction line, or if its item id or Duptta party id has no
                    // match in items. BETWEEN includes both end dates.
                    cmdStr += " WHERE JM.IM_Id = JT.IT_Id AND JT.It_ItemId = I.IM_ItemId AND JM.IM_SPartyId = I1.IM_ItemId and JM.im_prefix in('JO-D','JIO-D') AND JM.IM_Suffix = 'P2'" +
                               "  and JM.IM_Date Between (@Sdate) and (@Edate) ";

                    // The year filter is added only when the requested range lies within the
                    // company period; otherwise entries are matched on the date range alone,
                    // across every year. For example, a period of 1 April to 31 March with a
                    // request of 5 April to 10 April adds it, while a request starting
                    // before the period start does not.
                    if (Company.FromDate <= Sdate && Company.ToDate >= Edate)
                    {
                        cmdStr += " And JM.IM_Year = @CurrentYear ";
                    }

                // A WorkerId of zero or less adds no customer filter, so every worker in the range
                // is returned. A positive id keeps only masters whose IM_CustId equals it.
                if (WorkerId > 0)
                        cmdStr += " and  JM.IM_CustId = @WorkerId ";
                // The same rule applies to the Duptta party: a positive DuptaId keeps only masters
                // with that IM_SPartyId, which is also the id the I1 join uses to look up
                // DupttaQuality.
                if (DuptaId > 0)
                        cmdStr += " and  JM.IM_SPartyId = @DuptaId ";
                        // Appended last so that it follows every optional filter. Rows therefore
                        // come back in ascending entry date, and the list keeps that order.
                        cmdStr += " Order By JM.IM_Date ";

                // The command runs on the cn connection opened above, with the SQL text exactly as
                // the appends assembled it.
                MySqlCommand cmd = new MySqlCommand(cmdStr, cn);
                // Dates are sent as yyyy-MM-dd text, so any time part of Sdate and Edate is
                // dropped. For example, a start of 5 April at 10:30 is sent as the plain date 5
                // April.
                cmd.Parameters.AddWithValue("@Sdate", Sdate.ToString("yyyy-MM-dd"));
                cmd.Parameters.AddWithValue("@Edate", Edate.ToString("yyyy-MM-dd"));
                // All five parameters are bound every time, including those whose condition was
                // not appended to the text above.
                cmd.Parameters.AddWithValue("@CurrentYear", Convert.ToString(objCmp.CurrentYear));
                cmd.Parameters.AddWithValue("@WorkerId", WorkerId);
                cmd.Parameters.AddWithValue("@DuptaId", DuptaId);
                // The reader holds the connection from ConnectForReader, and it is closed below
                // on the normal path and in the catch block on failure.
                dr = cmd.ExecuteReader();
                // A new Jobwork is created for each row, so no two entries in the list share an
                // instance.
                Jobwork dt = null;

                // Each Read moves to the next joined row. Rows that share a date arrive in
                // whatever order the database returns them, since the ORDER BY uses only the date.
                while (dr.Read())
                {
                    dt = new Jobwork();
                    dt.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    dt.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    dt.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    dt.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    dt.Type__IM_Type = dr["IM_Type"].ToString();
                    dt.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    dt.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    dt.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // For nullable date columns, the empty-string test is what skips a NULL,
                    // because the reader returns DBNull, whose text is empty, rather than a null
                    // reference. A skipped date keeps whatever default the Jobwork property has.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        dt.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    // Text columns are copied as strings, and a NULL one becomes an empty string
                    // instead of failing.
                    dt.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        dt.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    dt.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    dt.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        dt.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    dt.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        dt.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    dt.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    dt.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    dt.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // IM_NoOfBale and IM_CustId go through int.Parse instead of Convert.ToInt32,
                    // which behaves the same for the text produced here: an empty value throws.
                    dt.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    dt.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    dt.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    dt.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    dt.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    dt.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    dt.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    dt.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    dt.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    dt.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    dt.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    dt.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    dt.From__IM_From = dr["IM_From"].ToString();
                    dt.To__IM_To = dr["IM_To"].ToString();
                    dt.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    dt.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    dt.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    dt.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    dt.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    dt.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    dt.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    dt.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    dt.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    dt.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    dt.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    dt.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    dt.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    dt.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    dt.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    dt.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    dt.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    dt.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    dt.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    dt.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    dt.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    dt.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    dt.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    dt.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    dt.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    dt.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    dt.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    dt.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    dt.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    dt.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    dt.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    dt.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    dt.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    dt.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    dt.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    dt.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    dt.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    dt.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    dt.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    dt.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    dt.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    dt.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    dt.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    dt.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    dt.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    dt.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    dt.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    dt.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    dt.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    dt.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    dt.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    dt.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    dt.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    dt.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    dt.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    dt.Charges09Perc__IM_Charges09Perc =dr["IM_Charges09Perc"].ToString();
                    dt.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    dt.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    dt.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    dt.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    dt.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    dt.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    dt.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    dt.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    dt.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    dt.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    dt.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    dt.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    dt.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    dt.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    dt.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    dt.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    dt.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    dt.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    dt.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    dt.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    dt.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    dt.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    dt.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    dt.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    dt.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    dt.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    dt.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    dt.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    dt.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    dt.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    dt.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    dt.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    dt.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    dt.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    dt.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    dt.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    dt.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    dt.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    dt.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    dt.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // Voucher and reference ids are read as 64-bit values, like the master id,
                    // while most other ids use 32-bit conversions.
                    dt.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    dt.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    dt.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    dt.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    dt.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    dt.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    dt.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                // From here on, the transaction-line columns are written into dt.Item, which must
                // already exist on a new Jobwork for these assignments to succeed.
                dt.Item.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                dt.Item.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                dt.Item.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                dt.Item.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                dt.Item.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                dt.Item.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                dt.Item.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                dt.Item.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                dt.Item.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                dt.Item.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                dt.Item.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                dt.Item.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                dt.Item.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                dt.Item.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                dt.Item.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                dt.Item.RateType__IT_RateType = dr["IT_RateType"].ToString();
                dt.Item.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                dt.Item.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                dt.Item.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                dt.Item.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                dt.Item.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                dt.Item.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                dt.Item.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                dt.Item.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                dt.Item.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                dt.Item.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                dt.Item.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                dt.Item.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                dt.Item.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                dt.Item.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                dt.Item.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                dt.Item.RefType__IT_RefType = dr["IT_RefType"].ToString();
                dt.Item.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                dt.Item.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                dt.Item.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                dt.Item.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                dt.Item.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                dt.Item.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                dt.Item.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                dt.Item.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                dt.Item.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                dt.Item.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                dt.Item.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                dt.Item.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                dt.Item.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                dt.Item.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                dt.Item.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                // The manufacturing date follows the same rule as the master dates: an empty value
                // leaves the property unset.
                if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                {
                    dt.Item.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                }
                // IT_Flag is optional. When it is empty, Flag keeps its default instead of being
                // parsed, and a non-empty value must be a whole number for int.Parse.
                if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                {
                    dt.Item.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                }

                // ItemName comes from items alias I, matched on the line's IT_ItemId. An empty
                // name leaves Item.ItemName at its default.
                if (dr["ItemName"] != null && dr["ItemName"].ToString() != "")
                {
                    dt.Item.ItemName = dr["ItemName"].ToString();
                }

                // DupttaQuality is the item name found by matching the master's IM_SPartyId
                // against items. It is stored in Supp2Name on the entry, not on the Item.
                if (dr["DupttaQuality"] != null && dr["DupttaQuality"].ToString() != "")
                {
                    dt.Supp2Name = dr["DupttaQuality"].ToString();
                }
                // The entry is added only after every column conversion above has succeeded, so
                // the list never holds a half-filled Jobwork.
                Details_List.Add(dt);
                }
                // Closed only after the loop has consumed every row, and the list is returned once
                // the reader is closed.
                dr.Close();

                return Details_List;
            }
            catch (Exception ex)
            {
                // The reader may still be null if the failure came before ExecuteReader, or it may
                // already be closed, so both cases are checked before closing it.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                // The message names the class and this method. For an instance of JobworkDL it
                // begins Err ~ JobworkDL ~ ReadAll_ForDupttaReport() and is followed by the
                // exception text and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The user sees the error in a modal message box before it is written to the
                // exception log, so this call waits until the box is dismissed.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Returning null rather than an empty list is how failure reaches the caller,
                // because the exception is not rethrown.
                return null;
            }
        }

    }
}
