/*
 * Loads one customer's invoice header rows for a date range from a table whose name the caller
 * supplies, and maps each row to an Invoice with a pending amount and a cleared flag worked out
 * from it. The method opens a reader connection through objCmp, builds the query, reads the rows
 * in date order, copies each column into a new Invoice and collects them in a list. On any failure
 * it closes the reader, builds a message in the class's LogMessage field, shows that message in a
 * dialog, writes it to the exception log and returns null.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Voucher;
using LorraTor;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        /// <summary>
        /// Returns an empty list when no rows match and null when anything fails, so callers must
        /// test for null before using the result. TypeC is placed into the query text as the table
        /// name, AccId is matched against IM_CustId, and StrDate and EndDate bound the bill date.
        /// </summary>
        public List<Invoice> ReadDueBill_ForSales(long AccId, String StrDate, String EndDate,String TypeC)
        {
            // The reader is declared outside the try so the catch block can close it if the loop
            // fails partway.
            MySqlDataReader dr = null;
            try
            {
                
                // The connection is stored in the class field cn and is the one the command below
                // runs on.
                cn = objCmp.ConnectForReader(0);
                List<Invoice> lstInvoice = new List<Invoice>();
                String mySqlSelect = "";
                // BETWEEN includes both bounds. Because date() drops the time of day, a bill
                // stamped late on EndDate is still included. Rows whose IM_Prefix is SR, PR or AC
                // are left out whatever their date.
                mySqlSelect = " select * from  " + TypeC + "  where IM_CustId = " + AccId + "  and date(IM_Date) BETWEEN   (@StrDate) AND  (@EndDate) And IM_Prefix not in ('SR','PR','AC') ";
                // Sorting by IM_Id after IM_Date keeps bills that share a date in a fixed order
                // from one run to the next.
                mySqlSelect += "  order by IM_Date,IM_Id  ";
                MySqlCommand cmd = new MySqlCommand(mySqlSelect, cn);
                // The dates are bound as string parameters, so they must be in a form MySQL can
                // compare with the DATE value that date() returns.
                cmd.Parameters.AddWithValue("@StrDate", StrDate);
                cmd.Parameters.AddWithValue("@EndDate", EndDate);
                // The reader is forward-only, so each column is read once into the Invoice as its
                // row is visited.
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Each row gets its own Invoice. Properties whose column is skipped by a guard
                    // below keep the default the Invoice type gives them.
                    Invoice oInvoice = new Invoice();
                    // Every column is read as a string and then parsed. A NULL column becomes an
                    // empty string, so any unguarded Convert call such as this one throws
                    // FormatException on NULL. That sends control to the catch and discards the
                    // whole list, not just the bad row.
                    oInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    oInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    oInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    oInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    oInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    // The empty-string test catches NULL columns. When it matches, the conversion
                    // is skipped and the property keeps its default instead of throwing.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                        oInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                        oInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    oInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    oInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    // IM_InvNo is parsed as an integer, while the full invoice number string is
                    // copied separately from IM_InvoiceNo a few lines below.
                    oInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Convert.ToDateTime parses the text form of the column with the current
                    // culture, so the date format must be one the running culture can read.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        oInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    oInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                        oInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    oInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                        oInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    oInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                        oInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    oInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                        oInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    oInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    oInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    oInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // The bale count has no NULL guard, unlike the optional dates and tax ids
                    // around it.
                    oInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    oInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    // The party, customer, supplier and account ids are parsed as 32-bit integers,
                    // although the customer is selected by a long AccId.
                    oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    oInvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    oInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    oInvoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    oInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                        oInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                        oInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    oInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    oInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    oInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    oInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    oInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    oInvoice.From__IM_From = dr["IM_From"].ToString();
                    oInvoice.To__IM_To = dr["IM_To"].ToString();
                    oInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    oInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    oInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    oInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    oInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    oInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    oInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    oInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    oInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    oInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    oInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    oInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    oInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    oInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // Percentage columns are copied as strings and are not parsed, so no numeric
                    // check is applied to them here.
                    oInvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    oInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    oInvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    oInvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    oInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    oInvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    oInvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    oInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    oInvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    oInvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    oInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    oInvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    oInvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    oInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    // The charge, tax and subtotal groups are copied as stored; none of these
                    // totals is recalculated from the lines before it.
                    oInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    oInvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    oInvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    oInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    oInvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    oInvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    oInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    oInvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    oInvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    oInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    oInvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    oInvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    oInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    oInvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    oInvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    oInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    oInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    oInvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    oInvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    oInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    oInvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    oInvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    oInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    oInvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    oInvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    oInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    oInvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    oInvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    oInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    oInvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    oInvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    oInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    oInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    // These tax description properties start with a lowercase t, unlike the
                    // matching Perc and Amt properties, so the exact names matter when the Invoice
                    // type is changed.
                    oInvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    oInvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    oInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    oInvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    oInvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    oInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    oInvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    oInvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    oInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    oInvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    oInvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    oInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    oInvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    oInvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    oInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    oInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    oInvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    oInvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    oInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    oInvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    oInvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    oInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    oInvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    oInvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    oInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    oInvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    oInvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    oInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    oInvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    oInvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    oInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    oInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off amount is copied as stored and takes no part in the pending
                    // calculation.
                    oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    // BillAmt is the amount the pending calculation starts from.
                    oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    oInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    oInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    oInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    oInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    oInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    oInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                    oInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                    oInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                    oInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                    // NetAmt must be assigned before the branch below, because both the pending
                    // amount and the cleared flag read it from the Invoice.
                    oInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    // PendingAmount is worked out from NetAmt when it is non-zero. A bill with
                    // NetAmt 0 shows the full bill as pending.
                    if (oInvoice.NetAmt__IM_NetAmt != 0)
                    {
                        // For example, BillAmt 1000 and NetAmt 400 give a pending amount of 600.
                        // If NetAmt is larger than BillAmt, the result is negative.
                        oInvoice.PendingAmount = oInvoice.BillAmt__IM_BillAmt - oInvoice.NetAmt__IM_NetAmt;
                    }
                    else
                    {
                        // For example, BillAmt 750 and NetAmt 0 give a pending amount of 750.
                        oInvoice.PendingAmount = oInvoice.BillAmt__IM_BillAmt;
                    }
                    // This is an exact double comparison, so values that differ by a tiny fraction
                    // do not count as cleared. When both are 0 the bill is marked "T" and its
                    // pending amount above is 0.
                    if (oInvoice.BillAmt__IM_BillAmt == oInvoice.NetAmt__IM_NetAmt)
                    {
                        // ReceivedClear is only ever set to "T" here and is not reset otherwise.
                        // For example, BillAmt 500 and NetAmt 500 give a pending amount of 0 and
                        // "T", while 500 and 499 leave the flag at its default.
                        oInvoice.ReceivedClear = "T";
                    }
                    // The columns after the pending logic are still parsed, so a NULL in
                    // IM_VoucherId or IM_PymtDays throws even though this row's pending amount has
                    // already been computed.
                    oInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // The voucher id is parsed as a 64-bit integer, matching the width of the
                    // invoice id.
                    oInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    oInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    oInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // The challan id list is copied as raw text and is not split here. It is only
                    // assigned when the column is not empty.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                        oInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    // Paid and Cleared are copied as stored strings. They are separate from the
                    // ReceivedClear flag computed above, and the two can disagree.
                    oInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    oInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // Rows are added in the order the query returns them, so the list stays in
                    // date and id order.
                    lstInvoice.Add(oInvoice);
                }
                // The reader is closed before returning because a MySQL connection allows only one
                // open reader at a time. The connection in cn is not closed here.
                dr.Close();
                // The list holds one Invoice per matching row and is empty, not null, when nothing
                // matched.
                return lstInvoice;
            }
            catch (Exception ex)
            {
                // dr is still null if the failure came before ExecuteReader returned, for example
                // while opening the connection or running the query.
                if (dr != null) dr.Close();
                // The message has the form "Err ~ TypeName ~ ReadDueBill_ForSales() : message
                // Source : source". GetType() gives the runtime type, so a derived class's name
                // would appear in place of LedgerDL.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the method waits here until the user closes the
                // dialog, and only then is the log written.
                MessageBox.Show(LogMessage);
                // The same text shown to the user is stored in the exception log, including the
                // exception source.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null rather than an empty list is how callers can tell a failure apart
                // from a customer with no bills in the range.
                return null;
            }
        }

    } 
}
