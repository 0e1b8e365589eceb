/*
 * Loads one challan header row by its Id into a Challan object, along with four looked-up names:
 * customer, consignee and haste names from account_master joined three times, and the sales name
 * from branch_master. The method opens a reader through objCmp and runs a parameterized query. It
 * copies each column into the matching Challan property using string-based conversions, then
 * derives PendingAmount from BillAmt. Optional columns are tested for an empty string before
 * conversion, so database NULLs leave the property at its default, while the other numeric columns
 * are converted directly. Any exception closes the reader, is shown in a message box and written
 * to the exception log, and makes the method return null.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Three outcomes reach the caller: a filled Challan when the joined row is found, an
        /// unfilled Challan with default values when no row comes back, and null when any step
        /// throws. Callers need to tell the last two apart.
        /// </summary>
        public ABM6_Challan.Defination.Challan Read_Challan_LR(Int64 Id)
        {
            // Declared outside the try block so the catch block can still see it and close it if
            // the failure happens after the reader was opened.
            MySqlDataReader dr = null;
            try
            {
                // cn is a class member rather than a local, so this method replaces whatever
                // connection it held before; the command and reader below run on it.
                cn = objCmp.ConnectForReader(0);
                // Created before the query runs, so if the reader returns no rows this same
                // default-valued object is returned rather than null.
                ABM6_Challan.Defination.Challan obj = new ABM6_Challan.Defination.Challan();

                string Sql = "";
                // IM.* brings in every challan_master column, and the four aliases give the joined
                // names distinct column names so they can be read by alias below, since all three
                // account_master joins share the AM_AccName column.
                Sql = " select  IM.*, C.AM_AccName CustName ,A.AM_AccName Consignee , H.AM_AccName HasteName , S.BM_AccName SalesAccName  ";
                // The comma joins with equality tests in the where clause behave as inner joins,
                // so a row comes back only when IM_CustId, IM_Cust2Id, IM_HasteId and
                // IM_SalesAccId all find matching rows. For example, a challan whose IM_HasteId
                // has no account_master row yields zero rows and a default Challan.
                Sql += " from challan_master IM, account_master C, account_master A, account_master H, branch_master S" +
                       " where    IM.IM_Id=@Id and  IM.IM_CustId = C.AM_AccId and  IM.IM_Cust2Id = A.AM_AccId ";
                Sql += " and  IM.IM_HasteId = H.AM_AccId  and  IM.IM_SalesAccId = S.BM_AccId ";

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                // The Id is bound as the @Id parameter rather than concatenated into the SQL text,
                // so the query text stays the same for every Id.
                cmd.Parameters.AddWithValue("@Id", Id);
                dr = cmd.ExecuteReader();
                // Every row returned overwrites the same obj, so if several rows came back the
                // last one read would win, and zero rows leave obj untouched.
                while (dr.Read())
                {
                    // Unguarded conversions like this one go through ToString. A NULL column comes
                    // back as DBNull.Value, whose ToString is empty, so Convert.ToInt64("") throws
                    // FormatException, which the catch block turns into a null result.
                    obj.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    obj.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    obj.Type__IM_Type = dr["IM_Type"].ToString();

                    // The empty-string test is what filters database NULLs, because DBNull.Value's
                    // ToString is empty. When it matches, OrderId keeps whatever default the
                    // Challan object already had.
                    if (dr["IM_OrderId"].ToString() != "" && dr["IM_OrderId"] != null)
                    {
                        obj.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        obj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        obj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    // Plain string columns need no guard: a NULL arrives as an empty string
                    // through DBNull's ToString.
                    obj.DeliveryPaidFlag__IM_DeliveryPaidFlag = dr["IM_DeliveryPaidFlag"].ToString();
                    obj.AONo__IM_AONo = dr["IM_AONo"].ToString();
                    obj.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    // InvNo has no empty check, so a NULL invoice number throws and the whole read
                    // returns null.
                    obj.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        // The date goes through ToString and back through Convert.ToDateTime, so
                        // formatting and parsing both use the current culture; a NULL date is
                        // skipped by the guard and the property keeps its default.
                        obj.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    if (dr["IM_Time"] != null && dr["IM_Time"].ToString() != "")
                    {
                        obj.Time__IM_Time = Convert.ToDateTime(dr["IM_Time"].ToString());
                    }
                    obj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    obj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        obj.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    obj.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    obj.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    obj.StrInvNo__IM_StrInvNo = dr["IM_StrInvNo"].ToString();
                    obj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // NoOfBale, PartyId, Cust2Id, CustId, SuppId and the other unguarded integer
                    // ids below must be non-NULL and integral; a NULL or a non-integer text value
                    // throws.
                    obj.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    obj.Customer2Id__IM_Cust2Id = Convert.ToInt32(dr["IM_Cust2Id"].ToString());
                    obj.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // CustName comes from the account_master row aliased C, matched on IM_CustId.
                    obj.CustName = dr["CustName"].ToString();
                    obj.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    obj.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    obj.EwayBillNo__IM_EwayBillNo = dr["IM_EwayBillNo"].ToString();
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        obj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        obj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    obj.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // Customer2Name is filled from the Consignee alias, the account_master row
                    // matched on IM_Cust2Id.
                    obj.Customer2Name = dr["Consignee"].ToString();
                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    // HasteName comes from the account_master row aliased H, matched on
                    // IM_HasteId.
                    obj.HasteName = dr["HasteName"].ToString();
                    obj.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    obj.From__IM_From = dr["IM_From"].ToString();
                    obj.To__IM_To = dr["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    // Freight and Weight are kept as the stored text, with no numeric parsing, so
                    // any format in the column passes through unchanged.
                    obj.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // The charges and taxes follow a fixed pattern in groups of five, each
                    // preceded by a running TotalAmt column. Each entry has a Desc and a Perc
                    // copied as strings and an Amt converted to double. No Amt column is guarded,
                    // so any NULL amount throws.
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    obj.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    obj.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());

                    obj.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    obj.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());

                    obj.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    obj.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());

                    obj.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    obj.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());

                    obj.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    obj.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());

                    // Totals are taken as stored; this method does not add the preceding amounts
                    // to check or rebuild them.
                    obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());

                    obj.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    obj.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());

                    obj.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());

                    obj.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());

                    obj.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());

                    obj.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());

                    // TotalAmt03 is read as stored, like the other totals, and is not recomputed
                    // from the tax amounts above.
                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());

                    obj.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    obj.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());

                    obj.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    obj.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());

                    obj.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    obj.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());

                    obj.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    obj.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());

                    obj.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    obj.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());

                    // TotalAmt04 is read as stored, following charges 06 to 10.
                    obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());

                    // Taxes 06 to 10 repeat the Desc, Perc and Amt pattern; the Desc property
                    // names here start with a lowercase "tax", unlike their Perc and Amt siblings.
                    obj.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());

                    obj.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());

                    obj.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());

                    obj.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());

                    obj.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());

                    // TotalAmt05 is read as stored and opens the charges 11 to 15 group.
                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());

                    obj.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    obj.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());

                    obj.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    obj.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());

                    obj.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    obj.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());

                    obj.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    obj.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());

                    obj.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    obj.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());

                    // TotalAmt06 is the last running total before the round-off and bill amount.
                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());

                    // RoundOff and BillAmt are both unguarded doubles, so NULL in either column
                    // fails the whole read.
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // ReceivedAmount is not read from the row in this method, so the subtraction
                    // uses whatever value obj already holds. For example, with BillAmt 1500 and
                    // ReceivedAmount 0, PendingAmount becomes 1500.
                    obj.PendingAmount = obj.BillAmt__IM_BillAmt - obj.ReceivedAmount;
                    obj.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId is read as Int64 like the challan Id, while most other ids here
                    // are read as Int32.
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // ChallanIds is kept as a single string with no splitting; a NULL leaves the
                    // property at its default instead of an empty string.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        obj.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    obj.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // DiscPer is optional: a NULL discount is skipped and the property keeps its
                    // default.
                    if (dr["IM_DiscPer"].ToString() != "" && dr["IM_DiscPer"] != null)
                    {
                        obj.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    }
                    obj.RcvdChallan__IM_RcvdChallan = dr["IM_RcvdChallan"].ToString();
                    obj.From__IM_From = dr["IM_From"].ToString();
                    obj.To__IM_To = dr["IM_To"].ToString();
                    obj.vehicleType__IM_vehicleType = dr["IM_vehicleType"].ToString();
                    // Distance is converted only when the column text is non-empty, so a NULL or
                    // empty value leaves the default.
                    if (dr["IM_Distance"].ToString() != "")
                    {
                        obj.Distance__IM_Distance = Convert.ToDouble(dr["IM_Distance"].ToString());
                    }
                    obj.TransMode__IM_TransMode = dr["IM_TransMode"].ToString();
                    if (dr["IM_IsExportIGST"].ToString() != "")
                    {
                        // The raw column value goes straight to Convert.ToBoolean without
                        // ToString. A numeric value maps to true when non-zero and false when
                        // zero; for example, 1 gives true and 0 gives false.
                        obj.IsExportIGST__IM_IsExportIGST = Convert.ToBoolean(dr["IM_IsExportIGST"]);
                    }
                    // Chrg1Amt through Chrg12Amt each use the same empty-string guard, so any NULL
                    // among them is skipped independently and leaves its own property at its
                    // default.
                    if (dr["IM_Chrg1Amt"].ToString() != "" && dr["IM_Chrg1Amt"] != null)
                    {
                        obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    }
                    if (dr["IM_Chrg2Amt"].ToString() != "" && dr["IM_Chrg2Amt"] != null)
                    {
                        obj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    }
                    if (dr["IM_Chrg3Amt"].ToString() != "" && dr["IM_Chrg3Amt"] != null)
                    {
                        obj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    }
                    if (dr["IM_Chrg4Amt"].ToString() != "" && dr["IM_Chrg4Amt"] != null)
                    {
                        obj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    }
                    if (dr["IM_Chrg5Amt"].ToString() != "" && dr["IM_Chrg5Amt"] != null)
                    {
                        obj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    }
                    if (dr["IM_Chrg6Amt"].ToString() != "" && dr["IM_Chrg6Amt"] != null)
                    {
                        obj.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                    }
                    if (dr["IM_Chrg7Amt"].ToString() != "" && dr["IM_Chrg7Amt"] != null)
                    {
                        obj.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                    }
                    if (dr["IM_Chrg8Amt"].ToString() != "" && dr["IM_Chrg8Amt"] != null)
                    {
                        obj.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                    }
                    if (dr["IM_Chrg9Amt"].ToString() != "" && dr["IM_Chrg9Amt"] != null)
                    {
                        obj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                    }
                    if (dr["IM_Chrg10Amt"].ToString() != "" && dr["IM_Chrg10Amt"] != null)
                    {
                        obj.Chrg10Amt__IM_Chrg10Amt = Convert.ToDouble(dr["IM_Chrg10Amt"].ToString());
                    }
                    if (dr["IM_Chrg11Amt"].ToString() != "" && dr["IM_Chrg11Amt"] != null)
                    {
                        obj.Chrg11Amt__IM_Chrg11Amt = Convert.ToDouble(dr["IM_Chrg11Amt"].ToString());
                    }
                    if (dr["IM_Chrg12Amt"].ToString() != "" && dr["IM_Chrg12Amt"] != null)
                    {
                        obj.Chrg12Amt__IM_Chrg12Amt = Convert.ToDouble(dr["IM_Chrg12Amt"].ToString());
                    }
                    // DeliverDate and AODate are optional dates, parsed only when the column text
                    // is non-empty.
                    if (dr["IM_DeliverDate"].ToString() != "" && dr["IM_DeliverDate"] != null)
                    {
                        obj.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    if (dr["IM_AODate"].ToString() != "" && dr["IM_AODate"] != null)
                    {
                        obj.AODate__IM_AODate = Convert.ToDateTime(dr["IM_AODate"].ToString());
                    }
                    // PackingCharges is unguarded, so a NULL value throws even though the
                    // neighbouring optional fields are guarded.
                    obj.PackinCharges__IM_PackingCharges = Convert.ToDouble(dr["IM_PackingCharges"].ToString());
                    // Either branch leaves PackedBy holding a string: the column text, or an
                    // explicit empty string when the column is NULL or empty.
                    if (dr["IM_PackedBy"].ToString() != "" && dr["IM_PackedBy"] != null)
                    {
                        obj.PackedBy__IM_PackedBy = dr["IM_PackedBy"].ToString();
                    }
                    else
                    {
                        obj.PackedBy__IM_PackedBy = "";
                    }

                    // These four account ids cover charges 11 to 14 only and are unguarded, so
                    // each must hold an integer or the read fails.
                    obj.Charges11AccId__IM_Charges11AccId = Convert.ToInt32(dr["IM_Charges11AccId"].ToString());
                    obj.Charges12AccId__IM_Charges12AccId = Convert.ToInt32(dr["IM_Charges12AccId"].ToString());
                    obj.Charges13AccId__IM_Charges13AccId = Convert.ToInt32(dr["IM_Charges13AccId"].ToString());
                    obj.Charges14AccId__IM_Charges14AccId = Convert.ToInt32(dr["IM_Charges14AccId"].ToString());
                }
                // The reader is closed here on success and in the catch on failure.
                dr.Close();
                // Reached after the loop whether or not a row was read, so a missing or unmatched
                // Id still returns a non-null Challan.
                return obj;
            }
            catch (Exception ex)
            {
                // dr is still null when the failure happens before ExecuteReader returns, such as
                // in ConnectForReader, so both checks are needed before closing.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The message combines the class name, the method name, the exception message and
                // its source; for example, "Err ~ ChallanDL ~  Read_Challan_LR()  :   " followed
                // by the exception text.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log write below happens only after the user
                // dismisses the box.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null here is the only failure signal this method gives its caller, since the
                // exception itself is not rethrown.
                return null;
            }
        }
    }
}
