/*
 * Loads one invoice by its id with a single query, copies the row into a new Defination.Invoice,
 * then passes that object by reference to Read_Transaction_Data_InvoiceForLornelio with the same
 * id and returns it. The query joins invoice_master to account_master twice (customer name via
 * IM_CustId, sales account name via IM_SalesAccId) and to account_detail (city via IM_CustId). It
 * also left-joins a subquery that sums IT_PCs over the invoice's transaction rows. Each column is
 * read as a string and converted, with empty-value guards only on dates, the tax and invoice type
 * ids and the summed quantity. Any exception is shown in a message box, written to the exception
 * log, and turned into a null return.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Data.Common;
using System.Net.NetworkInformation;
using MySql.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Reference.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Insert-Update Methods

        //ForLornelio

        public Defination.Invoice Read_DirectInvoice_ForLornelio(long Id)
        {
            // Everything below runs inside this try, including the follow-up transaction read, so
            // a failure at any step, whether connecting, querying, converting a column or in the
            // called method, ends in the catch and a null result.
            try
            {
                // The connection goes into the class field cn rather than a local, so the command
                // below runs on whatever connection objCmp hands back for this argument.
                cn = objCmp.ConnectForReader(3);
                // Created before the query so that when no row matches, the loop never runs and a
                // default Invoice is still passed on and returned; callers therefore get a
                // non-null object for an unknown id and null only on error.
                Defination.Invoice oInvoice = new Defination.Invoice();

                string sql = "";
                // The comma joins with WHERE conditions behave as inner joins, so an invoice whose
                // customer lacks an account_detail row, or whose customer or sales account has no
                // account_master row, yields no row at all. Id is a long, so for Id = 42 the text
                // reads "IM.IM_Id = 42". The subquery has an aggregate and no GROUP BY, so it
                // returns exactly one row. With no transaction lines its IT_Id is NULL, the ON
                // test fails, and the LEFT JOIN still keeps the invoice row with TotalQty NULL.
                sql = "select * from ( " +
                    " select  IM.*,  AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, AD.AD_City City " +
                    "   from invoice_master IM  ,account_master AM , account_master AM2 ,account_detail AD " +
             "  where  IM.IM_CustId = AD.AD_AccId and " +
             "  IM.IM_CustId = AM.AM_AccId " +
             "  and  IM.IM_SalesAccId = AM2.AM_AccId " +
             "  and IM.IM_Id = "+Id+" ) CM LEFT JOIN   " +
             "  (select  sum(IT_PCs) TotalQty,IT_Id from invoice_transaction   " +
             "  where IT_Id = " + Id + " ) CT ON CM.IM_Id = CT.IT_Id ";
                

                MySqlCommand oCmd = new MySqlCommand(sql, cn);
                // The reader returns the columns of both derived tables, so TotalQty and IT_Id sit
                // beside every IM_ column and the three joined names.
                MySqlDataReader oread = oCmd.ExecuteReader();

                // If the joins produce more than one row for this id, each pass overwrites the
                // same object and the last row's values are the ones returned.
                while (oread.Read())
                {

                    // Columns are converted through ToString. A NULL column arrives as DBNull,
                    // whose string is empty, and Convert.ToInt64("") throws a FormatException that
                    // lands in the catch. Every unguarded numeric column here must therefore be
                    // non-null for the read to succeed.
                    oInvoice.Id__IM_Id = Convert.ToInt64(oread["IM_Id"].ToString());
                    oInvoice.MacId__IM_MacId = Convert.ToInt32(oread["IM_MacId"].ToString());

                    oInvoice.RecordId__IM_RecId = Convert.ToInt32(oread["IM_RecId"].ToString());
                    oInvoice.UserId__IM_UserId = Convert.ToInt32(oread["IM_UserId"].ToString());
                    oInvoice.Type__IM_Type = oread["IM_Type"].ToString();
                    oInvoice.Prefix__IM_Prefix = oread["IM_Prefix"].ToString();
                    oInvoice.Suffix__IM_Suffix = oread["IM_Suffix"].ToString();

                    oInvoice.InvNo__IM_InvNo = Convert.ToInt32(oread["IM_InvNo"].ToString());
                    // The null test never fires for a database NULL because the reader yields
                    // DBNull, not null; the empty-string test is what skips the assignment and
                    // leaves Date at its default. ToString and Convert.ToDateTime both use the
                    // current culture, so the round trip parses the text it produced.
                    if (oread["IM_Date"] != null && oread["IM_Date"].ToString() != "")
                        oInvoice.Date__IM_Date = Convert.ToDateTime(oread["IM_Date"].ToString());
                    oInvoice.InvoiceNumber__IM_InvoiceNo = oread["IM_InvoiceNo"].ToString();
                    if (oread["IM_EntryDate"] != null && oread["IM_EntryDate"].ToString() != "")
                        oInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(oread["IM_EntryDate"].ToString());
                    oInvoice.OrderNo__IM_OrderNo = oread["IM_OrderNo"].ToString();
                    if (oread["IM_OrderDate"] != null && oread["IM_OrderDate"].ToString() != "")
                        oInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(oread["IM_OrderDate"].ToString());
                    // The lowercase name still resolves, because the reader's lookup by column
                    // name falls back to a case-insensitive match.
                    oInvoice.ChallanNo__IM_ChallanNo = oread["im_challanno"].ToString();
                    if (oread["IM_ChallanDate"] != null && oread["IM_ChallanDate"].ToString() != "")
                        oInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(oread["IM_ChallanDate"].ToString());
                    oInvoice.LRNo__IM_LRNo = oread["IM_LRNo"].ToString();
                    if (oread["IM_LRDate"] != null && oread["IM_LRDate"].ToString() != "")
                        oInvoice.LRDate__IM_LRDate = Convert.ToDateTime(oread["IM_LRDate"].ToString());
                    oInvoice.CustRefNo__IM_CustRefNo = oread["IM_CustRefNo"].ToString();
                    oInvoice.OtherRef__IM_OtherRef = oread["IM_OtherRef"].ToString();


                    oInvoice.BaleNo__IM_BaleNo = oread["IM_BaleNo"].ToString();
                    // Unlike the dates, the bale count has no guard, so a NULL here fails the
                    // whole read.
                    oInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(oread["IM_NoOfBale"].ToString());
                    oInvoice.CashCredit__IM_CashCredit = oread["IM_CashCredit"].ToString();

                    oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(oread["IM_CPartyId"].ToString());
                    oInvoice.CustomerId__IM_CustId = Convert.ToInt32(oread["IM_CustId"].ToString());
                    // CustName comes from the AM alias, which the query joins on IM_CustId, so it
                    // is the customer's account name.
                    oInvoice.CustName = oread["CustName"].ToString();

                    // long.Parse behaves like the Convert calls for this purpose: an empty string
                    // throws, so IM_OrderId must be present.
                    oInvoice.OrderId__IM_OrderId = long.Parse(oread["IM_OrderId"].ToString());
                    oInvoice.CustomerAdd__IM_CustAdd = oread["IM_CustAdd"].ToString();

                    
                    oInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(oread["IM_SPartyId"].ToString());
                    oInvoice.SuppId__IM_SuppId = Convert.ToInt32(oread["IM_SuppId"].ToString());


                    // SalesAccName is the AM2 alias, the account_master row matched on
                    // IM_SalesAccId rather than on the customer.
                    oInvoice.SalesAccName = oread["SalesAccName"].ToString();

                    // These type and tax-account ids are the only id columns guarded against NULL.
                    // When one is empty, the property keeps whatever default the Invoice
                    // constructor gave it.
                    if (oread["IM_TaxTypeId"] != null && oread["IM_TaxTypeId"].ToString() != "")
                        oInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(oread["IM_TaxTypeId"].ToString());

                    if (oread["IM_InvoiceTypeId"] != null && oread["IM_InvoiceTypeId"].ToString() != "")
                        oInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(oread["IM_InvoiceTypeId"].ToString());

                    if (oread["IM_Tax1AccId"] != null && oread["IM_Tax1AccId"].ToString() != "")
                        oInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(oread["IM_Tax1AccId"].ToString());

                    if (oread["IM_Tax2AccId"] != null && oread["IM_Tax2AccId"].ToString() != "")
                        oInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(oread["IM_Tax2AccId"].ToString());

                    if (oread["IM_Tax3AccId"] != null && oread["IM_Tax3AccId"].ToString() != "")
                        oInvoice.Tax3AccId__IM_Tax3AccId = Convert.ToInt32(oread["IM_Tax3AccId"].ToString());

                    oInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(oread["IM_SalesDrAccId"].ToString());
                    oInvoice.AgentId__IM_AgentId = Convert.ToInt32(oread["IM_AgentId"].ToString());
                    // City comes from account_detail joined on the customer id, not from any
                    // invoice column.
                    oInvoice.City = oread["City"].ToString();
                    oInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(oread["IM_SubAgentId"].ToString());
                    oInvoice.HasteId__IM_HasteId = Convert.ToInt32(oread["IM_HasteId"].ToString());
                    oInvoice.TransportName__IM_Transport = oread["IM_Transport"].ToString();
                    oInvoice.From__IM_From = oread["IM_From"].ToString();
                    oInvoice.To__IM_To = oread["IM_To"].ToString();
                    oInvoice.DeliveryAt__IM_DeliveryAt = oread["IM_DeliveryAt"].ToString();
                    oInvoice.Freight__IM_Freight = oread["IM_Freight"].ToString();
                    oInvoice.Weight__IM_Weight = oread["IM_Weight"].ToString();
                    oInvoice.Courier__IM_Courier = oread["IM_Courier"].ToString();
                    oInvoice.Insurance__IM_Insurance = oread["IM_Insurance"].ToString();
                    oInvoice.Rno__IM_RNo = oread["IM_Rno"].ToString();

                    oInvoice.Remarks1__IM_Remarks1 = oread["IM_Remarks1"].ToString();
                    oInvoice.Remarks2__IM_Remarks2 = oread["IM_Remarks2"].ToString();
                    oInvoice.Remarks3__IM_Remarks3 = oread["IM_Remarks3"].ToString();
                    oInvoice.Note1__IM_Note1 = oread["IM_Note1"].ToString();
                    oInvoice.Note2__IM_Note2 = oread["IM_Note2"].ToString();
                    oInvoice.Note3__IM_Note3 = oread["IM_Note3"].ToString();

                    oInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(oread["IM_TotalAmt01"].ToString());

                    oInvoice.Charges01Desc__IM_Charges01Desc = oread["IM_Charges01Desc"].ToString();
                    // Percent fields are copied as text with no conversion, so a NULL or
                    // non-numeric percent reads as an empty or raw string instead of failing.
                    oInvoice.Charges01Perc__IM_Charges01Perc = oread["IM_Charges01Perc"].ToString();
                    oInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(oread["IM_Charges01Amt"].ToString());
                    oInvoice.Charges02Desc__IM_Charges02Desc = oread["IM_Charges02Desc"].ToString();
                    oInvoice.Charges02Perc__IM_Charges02Perc = oread["IM_Charges02Perc"].ToString();
                    oInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(oread["IM_Charges02Amt"].ToString());
                    oInvoice.Charges03Desc__IM_Charges03Desc = oread["IM_Charges03Desc"].ToString();
                    oInvoice.Charges03Perc__IM_Charges03Perc = oread["IM_Charges03Perc"].ToString();
                    oInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(oread["IM_Charges03Amt"].ToString());
                    oInvoice.Charges04Desc__IM_Charges04Desc = oread["IM_Charges04Desc"].ToString();
                    oInvoice.Charges04Perc__IM_Charges04Perc = oread["IM_Charges04Perc"].ToString();
                    oInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(oread["IM_Charges04Amt"].ToString());
                    oInvoice.Charges05Desc__IM_Charges05Desc = oread["IM_Charges05Desc"].ToString();
                    oInvoice.Charges05Perc__IM_Charges05Perc = oread["IM_Charges05Perc"].ToString();
                    oInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(oread["IM_Charges05Amt"].ToString());
                    // Each TotalAmt column is read as stored; this method never recomputes a
                    // subtotal from the charge or tax amounts before it.
                    oInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(oread["IM_TotalAmt02"].ToString());


                    oInvoice.Tax01Desc__IM_Tax01Desc = oread["IM_Tax01Desc"].ToString();
                    oInvoice.Tax01Perc__IM_Tax01Perc = oread["IM_Tax01Perc"].ToString();
                    oInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(oread["IM_Tax01Amt"].ToString());
                    oInvoice.Tax02Desc__IM_Tax02Desc = oread["IM_Tax02Desc"].ToString();
                    oInvoice.Tax02Perc__IM_Tax02Perc = oread["IM_Tax02Perc"].ToString();
                    oInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(oread["IM_Tax02Amt"].ToString());
                    oInvoice.Tax03Des__IM_Tax03Desc = oread["IM_Tax03Desc"].ToString();
                    oInvoice.Tax03Perc__IM_Tax03Perc = oread["IM_Tax03Perc"].ToString();
                    oInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(oread["IM_Tax03Amt"].ToString());
                    oInvoice.Tax04Desc__IM_Tax04Desc = oread["IM_Tax04Desc"].ToString();
                    oInvoice.Tax04Perc__IM_Tax04Perc = oread["IM_Tax04Perc"].ToString();
                    oInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(oread["IM_Tax04Amt"].ToString());
                    oInvoice.Tax05Desc__IM_Tax05Desc = oread["IM_Tax05Desc"].ToString();
                    oInvoice.Tax05Perc__IM_Tax05Perc = oread["IM_Tax05Perc"].ToString();
                    oInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(oread["IM_Tax05Amt"].ToString());
                    // The same pattern as the first tax block: descriptions and percents stay
                    // strings, and only the amount and the running total must parse as numbers.
                    oInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(oread["IM_TotalAmt03"].ToString());


                    oInvoice.Charges06Desc__IM_Charges06Desc = oread["IM_Charges06Desc"].ToString();
                    oInvoice.Charges06Perc__IM_Charges06Perc = oread["IM_Charges06Perc"].ToString();
                    oInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(oread["IM_Charges06Amt"].ToString());
                    oInvoice.Charges07Desc__IM_Charges07Desc = oread["IM_Charges07Desc"].ToString();
                    oInvoice.Charges07Perc__IM_Charges07Perc = oread["IM_Charges07Perc"].ToString();
                    oInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(oread["IM_Charges07Amt"].ToString());
                    oInvoice.Charges08Desc__IM_Charges08Desc = oread["IM_Charges08Desc"].ToString();
                    oInvoice.Charges08Perc__IM_Charges08Perc = oread["IM_Charges08Perc"].ToString();
                    oInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(oread["IM_Charges08Amt"].ToString());
                    oInvoice.Charges09Desc__IM_Charges09Desc = oread["IM_Charges09Desc"].ToString();
                    oInvoice.Charges09Perc__IM_Charges09Perc = oread["IM_Charges09Perc"].ToString();
                    oInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(oread["IM_Charges09Amt"].ToString());
                    oInvoice.Charges10Desc__IM_Charges10Desc = oread["IM_Charges10Desc"].ToString();
                    oInvoice.Charges10Perc__IM_Charges10Perc = oread["IM_Charges10Perc"].ToString();
                    oInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(oread["IM_Charges10Amt"].ToString());
                    // TotalAmt04 closes the second charges block and, like the others, is taken
                    // from the row without any check against the amounts above.
                    oInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(oread["IM_TotalAmt04"].ToString());

                    oInvoice.tax06Desc__IM_Tax06Desc = oread["IM_Tax06Desc"].ToString();
                    oInvoice.Tax06Perc__IM_Tax06Perc = oread["IM_Tax06Perc"].ToString();
                    oInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(oread["IM_Tax06Amt"].ToString());
                    oInvoice.tax07Desc__IM_Tax07Desc = oread["IM_Tax07Desc"].ToString();
                    oInvoice.Tax07Perc__IM_Tax07Perc = oread["IM_Tax07Perc"].ToString();
                    oInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(oread["IM_Tax07Amt"].ToString());
                    oInvoice.tax08Desc__IM_Tax08Desc = oread["IM_Tax08Desc"].ToString();
                    oInvoice.Tax08Perc__IM_Tax08Perc = oread["IM_Tax08Perc"].ToString();
                    oInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(oread["IM_Tax08Amt"].ToString());
                    oInvoice.tax09Desc__IM_Tax09Desc = oread["IM_Tax09Desc"].ToString();
                    oInvoice.Tax09Perc__IM_Tax09Perc = oread["IM_Tax09Perc"].ToString();
                    oInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(oread["IM_Tax09Amt"].ToString());
                    oInvoice.tax10Desc__IM_Tax10Desc = oread["IM_Tax10Desc"].ToString();
                    oInvoice.Tax10Perc__IM_Tax10Perc = oread["IM_Tax10Perc"].ToString();
                    oInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(oread["IM_Tax10Amt"].ToString());
                    // TotalAmt05 is read the same way as the other subtotals, straight from the
                    // stored column.
                    oInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(oread["IM_TotalAmt05"].ToString());


                    oInvoice.Charges11Desc__IM_Charges11Desc = oread["IM_Charges11Desc"].ToString();
                    oInvoice.Charges11Perc__IM_Charges11Perc = oread["IM_Charges11Perc"].ToString();
                    oInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(oread["IM_Charges11Amt"].ToString());
                    oInvoice.Charges12Desc__IM_Charges12Desc = oread["IM_Charges12Desc"].ToString();
                    oInvoice.Charges12Perc__IM_Charges12Perc = oread["IM_Charges12Perc"].ToString();
                    oInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(oread["IM_Charges12Amt"].ToString());
                    oInvoice.Charges13Desc__IM_Charges13Desc = oread["IM_Charges13Desc"].ToString();
                    oInvoice.Charges13Perc__IM_Charges13Perc = oread["IM_Charges13Perc"].ToString();
                    oInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(oread["IM_Charges13Amt"].ToString());
                    oInvoice.Charges14Desc__IM_Charges14Desc = oread["IM_Charges14Desc"].ToString();
                    oInvoice.Charges14Perc__IM_Charges14Perc = oread["IM_Charges14Perc"].ToString();
                    oInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(oread["IM_Charges14Amt"].ToString());
                    oInvoice.Charges15Desc__IM_Charges15Desc = oread["IM_Charges15Desc"].ToString();
                    oInvoice.Charges15Perc__IM_Charges15Perc = oread["IM_Charges15Perc"].ToString();
                    oInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(oread["IM_Charges15Amt"].ToString());
                    oInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(oread["IM_TotalAmt06"].ToString());
                    // The round-off, bill and net amounts are also trusted as stored, so any
                    // mismatch with the subtotals in the row passes through unchanged.
                    oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(oread["IM_RndOff"].ToString());
                    oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(oread["IM_BillAmt"].ToString());
                    oInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(oread["IM_NetAmt"].ToString());

                    // TotalQty is the sum of IT_PCs over this invoice's lines. For lines of 10, 5
                    // and 2.5 pieces it reads 17.5. For an invoice with no lines it is DBNull, and
                    // the property then keeps its default.
                    if (oread["TotalQty"] != null && oread["TotalQty"].ToString() != "")
                        oInvoice.TotalQuntityBill = Convert.ToDouble(oread["TotalQty"].ToString());
                    // AddInStock is kept as its raw text, so whatever flag values the column holds
                    // are compared by callers, not here.
                    oInvoice.AddInStock__IM_AddInStock = oread["IM_AddInStock"].ToString();
                    // VoucherId is unguarded, so an invoice row with a NULL voucher makes the read
                    // fail and return null.
                    oInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(oread["IM_VoucherId"].ToString());

                    // Both day counts are unguarded Int32 conversions; a value beyond the Int32
                    // range would throw an OverflowException instead of a FormatException.
                    oInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(oread["IM_PymtDays"].ToString());
                    oInvoice.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(oread["IM_NetPymtDays"].ToString());                  
                    oInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(oread["IM_DiscPer"].ToString());
                    oInvoice.PaymentRemarks__IM_PaymentRemarks = oread["IM_PaymentRemarks"].ToString();

                    // ChallanIds is stored as a single string and is not split or validated here.
                    oInvoice.ChallanId__IM_ChallanIds = oread["IM_ChallanIds"].ToString();

                    // Paid and Cleared are copied as text, so their meaning depends on the values
                    // callers test for.
                    oInvoice.Paid__IM_Paid = oread["IM_Paid"].ToString();
                    oInvoice.Cleared__IM_Cleared = oread["IM_Cleared"].ToString();




                }
                // A MySqlConnection can have only one open data reader, so the reader has to be
                // closed before any further command can run on the same connection.
                oread.Close();

                // This runs even when no header row was found, so it receives the default Invoice
                // and the requested id. Passing by ref lets the callee update or replace the
                // object that is then returned.
                Read_Transaction_Data_InvoiceForLornelio(ref oInvoice, Id);
                return oInvoice;
            }
            catch (Exception b)
            {
                // GetType().Name is the runtime class name, so a failure here logs text such as
                // "Err ~ InvoiceDL ~  Read_DirectInvoice_ForLornelio()  :   <message> Source :
                // <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + b.Message + " Source : " + b.Source + "";
                // MessageBox.Show blocks until the user closes the dialog, so the exception log is
                // written only after that.
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null signals an error, while a missing invoice comes back as a default object,
                // so callers must check for null and for an unfilled Invoice separately.
                return null;
            }

        }
        #endregion
    }
}
