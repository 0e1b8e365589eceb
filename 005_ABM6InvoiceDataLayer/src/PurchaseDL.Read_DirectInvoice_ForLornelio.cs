/*
 * Loads one purchase invoice by its id and returns it as a filled Purchase object. A single MySQL
 * query joins the invoice header to the customer's account name, the sales account's name and the
 * customer's city. The same query left-joins the summed piece count of the invoice's transaction
 * lines. Each column is copied onto the object, mostly by converting its string form. After the
 * reader closes, the transaction lines are read into the same object by
 * Read_Transaction_Data_InvoiceForLornelio. Any exception is shown to the user, written to the
 * exception log and turned into a null result.
 */
using System;
using LorraTor;
using ABM6_Account;
using ABM6_Voucher;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using Microsoft.Office.Interop.Excel;
using ABM6_Item.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region For Purchase Lornelio

        /// <summary>
        /// Returns the header and line items of the purchase invoice whose IM_Id equals Id. If no
        /// header row matches, it returns a Purchase with default property values rather than null,
        /// after still running the transaction read. It returns null only when an exception is
        /// raised, for example a conversion failure on an unguarded NULL column.
        /// </summary>
        public Purchase Read_DirectInvoice_ForLornelio(long Id)
        {
            try
            {
                // Stores the reader connection in the class field cn, which the command below runs
                // on.
                cn = objCmp.ConnectForReader(3);

                // The object is created before the query, so an id that matches no row still
                // yields a non-null, default-filled Purchase.
                Purchase _objPurchaseInfo = new Purchase();

                string strSQL = "";
                // Inner joins are used for the header part, so the header row appears only when
                // the customer has both an account_master and an account_detail row and the sales
                // account exists in account_master. account_master is joined twice: AM through
                // IM_CustId gives CustName, and AM2 through IM_SalesAccId gives SalesAccName. The
                // CT subquery aggregates without GROUP BY, so it yields a single row. Its WHERE
                // limits it to this invoice, so IT_Id equals Id whenever lines exist. When there
                // are no lines, TotalQty is NULL and the left join keeps the header with NULL CT
                // columns.
                strSQL = "select * from ( select  IM.*,  AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, AD.AD_City City  " +
                           "  from purchase_master IM " +
                           "  ,account_master AM" +
                           "  , account_master AM2" +
                           "  ,account_detail AD" +
                           "   where  IM.IM_CustId = AD.AD_AccId and " +
                           "  IM.IM_CustId = AM.AM_AccId  " +
                           "  and  IM.IM_SalesAccId = AM2.AM_AccId  " +
                           "  and IM.IM_Id = @Id" +
                           ") CM LEFT JOIN   (select  sum(IT_PCs) TotalQty,IT_Id from purchase_transaction " +
                           "  where IT_Id = @Id " +
                           " ) CT ON CM.IM_Id = CT.IT_Id ";


                MySqlCommand mcm = new MySqlCommand(strSQL, cn);
                // One binding serves both occurrences of @Id in the statement, the header filter
                // and the transaction filter.
                mcm.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader mReader;
                mReader = mcm.ExecuteReader();
                // Normally runs once. If the joins produce several rows, for example several
                // account_detail rows for one customer, each row overwrites the same properties
                // and the last one read wins.
                while (mReader.Read())
                {
                    // Most columns are converted through their string form. A NULL column arrives
                    // as DBNull, whose string is empty, so Convert.ToInt64 or Convert.ToInt32
                    // throws a FormatException here. The catch block then makes the whole method
                    // return null.
                    _objPurchaseInfo.Id__IM_Id = Convert.ToInt64(mReader["IM_Id"].ToString());
                    _objPurchaseInfo.MacId__IM_MacId = Convert.ToInt32(mReader["IM_MacId"].ToString());
                    _objPurchaseInfo.RecordId__IM_RecId = Convert.ToInt32(mReader["IM_RecId"].ToString());
                    _objPurchaseInfo.UserId__IM_UserId = Convert.ToInt32(mReader["IM_UserId"].ToString());
                    _objPurchaseInfo.Type__IM_Type = mReader["IM_Type"].ToString();
                    _objPurchaseInfo.Prefix__IM_Prefix = mReader["IM_Prefix"].ToString();
                    _objPurchaseInfo.Suffix__IM_Suffix = mReader["IM_Suffix"].ToString();
                    _objPurchaseInfo.InvNo__IM_InvNo = Convert.ToInt32(mReader["IM_InvNo"].ToString());

                    // The empty-string test is what detects a NULL date, since DBNull's string is
                    // empty. In that case the date property keeps the Purchase default instead of
                    // throwing.
                    if (!(mReader["IM_Date"] == null) && mReader["IM_Date"].ToString() != "")
                    {
                        // The value goes through DateTime's string form and back, so both steps
                        // use the current culture's date format.
                        _objPurchaseInfo.Date__IM_Date = Convert.ToDateTime(mReader["IM_Date"].ToString());
                    }

                    _objPurchaseInfo.InvoiceNumber__IM_InvoiceNo = mReader["IM_InvoiceNo"].ToString();

                    if (!(mReader["IM_EntryDate"] == null) && mReader["IM_EntryDate"].ToString() != "")
                    {
                        _objPurchaseInfo.EntryDate__IM_EntryDate = Convert.ToDateTime(mReader["IM_EntryDate"].ToString());
                    }
                    _objPurchaseInfo.OrderNo__IM_OrderNo = mReader["IM_OrderNo"].ToString();

                    if (!(mReader["IM_OrderDate"] == null) && mReader["IM_OrderDate"].ToString() != "")
                    {
                        _objPurchaseInfo.OrderDate__IM_OrderDate = Convert.ToDateTime(mReader["IM_OrderDate"].ToString());
                    }
                    // This column name is written in lower case. The reader's lookup by name still
                    // finds IM_ChallanNo, because it falls back to a case-insensitive match.
                    _objPurchaseInfo.ChallanNo__IM_ChallanNo = mReader["im_challanno"].ToString();

                    if (!(mReader["IM_ChallanDate"] == null) && mReader["IM_ChallanDate"].ToString() != "")
                    {
                        _objPurchaseInfo.ChallanDate__IM_ChallanDate = Convert.ToDateTime(mReader["IM_ChallanDate"].ToString());
                    }
                    _objPurchaseInfo.LRNo__IM_LRNo = mReader["IM_LRNo"].ToString();

                    if (!(mReader["IM_LRDate"] == null) && mReader["IM_LRDate"].ToString() != "")
                    {
                        _objPurchaseInfo.LRDate__IM_LRDate = Convert.ToDateTime(mReader["IM_LRDate"].ToString());
                    }

                    _objPurchaseInfo.CustRefNo__IM_CustRefNo = mReader["IM_CustRefNo"].ToString();
                    _objPurchaseInfo.OtherRef__IM_OtherRef = mReader["IM_OtherRef"].ToString();
                    _objPurchaseInfo.BaleNo__IM_BaleNo = mReader["IM_BaleNo"].ToString();
                    // Bale count, party and customer ids are converted without a NULL guard, so
                    // any of them being NULL aborts the read.
                    _objPurchaseInfo.NoOFBale__IM_NoOfBale = Convert.ToInt32(mReader["IM_NoOfBale"].ToString());
                    _objPurchaseInfo.CashCredit__IM_CashCredit = mReader["IM_CashCredit"].ToString();
                    _objPurchaseInfo.PartyId__IM_CPartyId = Convert.ToInt32(mReader["IM_CPartyId"].ToString());
                    _objPurchaseInfo.CustomerId__IM_CustId = Convert.ToInt32(mReader["IM_CustId"].ToString());
                    // CustName comes from the AM alias, the account_master row matched on
                    // IM_CustId.
                    _objPurchaseInfo.CustName = mReader["CustName"].ToString();
                    // long.Parse throws on an empty string just as Convert does, so a NULL order
                    // id also ends in the catch block.
                    _objPurchaseInfo.OrderId__IM_OrderId = long.Parse(mReader["IM_OrderId"].ToString());
                    _objPurchaseInfo.CustomerAdd__IM_CustAdd = mReader["IM_CustAdd"].ToString();
                    _objPurchaseInfo.SuppPartyId__IM_SPartyId = Convert.ToInt32(mReader["IM_SPartyId"].ToString());
                    _objPurchaseInfo.SuppId__IM_SuppId = Convert.ToInt32(mReader["IM_SuppId"].ToString());
                    // SalesAccName comes from the AM2 alias, the account_master row matched on
                    // IM_SalesAccId.
                    _objPurchaseInfo.SalesAccName = mReader["SalesAccName"].ToString();

                    // The tax type, invoice type and three tax account ids are guarded the same
                    // way as the dates. Each is left at its default when NULL, unlike the
                    // surrounding id columns.
                    if (!(mReader["IM_TaxTypeId"] == null) && mReader["IM_TaxTypeId"].ToString() != "")
                    {
                        _objPurchaseInfo.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(mReader["IM_TaxTypeId"].ToString());
                    }

                    if (!(mReader["IM_InvoiceTypeId"] == null) && mReader["IM_InvoiceTypeId"].ToString() != "")
                    {
                        _objPurchaseInfo.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(mReader["IM_InvoiceTypeId"].ToString());
                    }

                    if (!(mReader["IM_Tax1AccId"] == null) && mReader["IM_Tax1AccId"].ToString() != "")
                    {
                        _objPurchaseInfo.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(mReader["IM_Tax1AccId"].ToString());
                    }

                    if (!(mReader["IM_Tax2AccId"] == null) && mReader["IM_Tax2AccId"].ToString() != "")
                    {
                        _objPurchaseInfo.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(mReader["IM_Tax2AccId"].ToString());
                    }

                    if (!(mReader["IM_Tax3AccId"] == null) && mReader["IM_Tax3AccId"].ToString() != "")
                    {
                        _objPurchaseInfo.Tax3AccId__IM_Tax3AccId = Convert.ToInt32(mReader["IM_Tax3AccId"].ToString());
                    }
                    // Debit account, agent, sub-agent and haste ids have no guard and must be
                    // non-NULL for the read to succeed.
                    _objPurchaseInfo.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(mReader["IM_SalesDrAccId"].ToString());
                    _objPurchaseInfo.AgentId__IM_AgentId = Convert.ToInt32(mReader["IM_AgentId"].ToString());
                    // City is the AD_City of the customer's account_detail row from the inner
                    // join.
                    _objPurchaseInfo.City = mReader["City"].ToString();
                    _objPurchaseInfo.SubAgentId__IM_SubAgentId = Convert.ToInt32(mReader["IM_SubAgentId"].ToString());
                    _objPurchaseInfo.HasteId__IM_HasteId = Convert.ToInt32(mReader["IM_HasteId"].ToString());
                    // Transport, place, freight, weight and remark fields are copied as plain
                    // strings. A NULL in any of them becomes an empty string, not an exception.
                    _objPurchaseInfo.TransportName__IM_Transport = mReader["IM_Transport"].ToString();
                    _objPurchaseInfo.From__IM_From = mReader["IM_From"].ToString();
                    _objPurchaseInfo.To__IM_To = mReader["IM_To"].ToString();
                    _objPurchaseInfo.DeliveryAt__IM_DeliveryAt = mReader["IM_DeliveryAt"].ToString();
                    _objPurchaseInfo.Freight__IM_Freight = mReader["IM_Freight"].ToString();
                    _objPurchaseInfo.Weight__IM_Weight = mReader["IM_Weight"].ToString();
                    _objPurchaseInfo.Courier__IM_Courier = mReader["IM_Courier"].ToString();
                    _objPurchaseInfo.Insurance__IM_Insurance = mReader["IM_Insurance"].ToString();
                    _objPurchaseInfo.Rno__IM_RNo = mReader["IM_Rno"].ToString();
                    _objPurchaseInfo.Remarks1__IM_Remarks1 = mReader["IM_Remarks1"].ToString();
                    _objPurchaseInfo.Remarks2__IM_Remarks2 = mReader["IM_Remarks2"].ToString();
                    _objPurchaseInfo.Remarks3__IM_Remarks3 = mReader["IM_Remarks3"].ToString();
                    _objPurchaseInfo.Note1__IM_Note1 = mReader["IM_Note1"].ToString();
                    _objPurchaseInfo.Note2__IM_Note2 = mReader["IM_Note2"].ToString();
                    _objPurchaseInfo.Note3__IM_Note3 = mReader["IM_Note3"].ToString();

                    // The amounts form an ordered chain of blocks: TotalAmt01, then charges 01 to
                    // 05 and TotalAmt02. Next come taxes 01 to 05 and TotalAmt03, then charges 06
                    // to 10 and TotalAmt04. After that come taxes 06 to 10 and TotalAmt05, and
                    // charges 11 to 15 and TotalAmt06. Each block has a description, a percentage
                    // and an amount.
                    _objPurchaseInfo.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(mReader["IM_TotalAmt01"].ToString());
                    _objPurchaseInfo.Charges01Desc__IM_Charges01Desc = mReader["IM_Charges01Desc"].ToString();
                    _objPurchaseInfo.Charges01Perc__IM_Charges01Perc = mReader["IM_Charges01Perc"].ToString();
                    _objPurchaseInfo.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(mReader["IM_Charges01Amt"].ToString());
                    _objPurchaseInfo.Charges02Desc__IM_Charges02Desc = mReader["IM_Charges02Desc"].ToString();
                    _objPurchaseInfo.Charges02Perc__IM_Charges02Perc = mReader["IM_Charges02Perc"].ToString();
                    _objPurchaseInfo.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(mReader["IM_Charges02Amt"].ToString());
                    _objPurchaseInfo.Charges03Desc__IM_Charges03Desc = mReader["IM_Charges03Desc"].ToString();
                    _objPurchaseInfo.Charges03Perc__IM_Charges03Perc = mReader["IM_Charges03Perc"].ToString();
                    _objPurchaseInfo.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(mReader["IM_Charges03Amt"].ToString());
                    _objPurchaseInfo.Charges04Desc__IM_Charges04Desc = mReader["IM_Charges04Desc"].ToString();
                    _objPurchaseInfo.Charges04Perc__IM_Charges04Perc = mReader["IM_Charges04Perc"].ToString();
                    _objPurchaseInfo.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(mReader["IM_Charges04Amt"].ToString());
                    _objPurchaseInfo.Charges05Desc__IM_Charges05Desc = mReader["IM_Charges05Desc"].ToString();
                    _objPurchaseInfo.Charges05Perc__IM_Charges05Perc = mReader["IM_Charges05Perc"].ToString();
                    _objPurchaseInfo.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(mReader["IM_Charges05Amt"].ToString());
                    _objPurchaseInfo.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(mReader["IM_TotalAmt02"].ToString());
                    // Tax descriptions and percentages are read as text, in the same three-field
                    // pattern as the charge blocks.
                    _objPurchaseInfo.Tax01Desc__IM_Tax01Desc = mReader["IM_Tax01Desc"].ToString();
                    _objPurchaseInfo.Tax01Perc__IM_Tax01Perc = mReader["IM_Tax01Perc"].ToString();
                    _objPurchaseInfo.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(mReader["IM_Tax01Amt"].ToString());
                    _objPurchaseInfo.Tax02Desc__IM_Tax02Desc = mReader["IM_Tax02Desc"].ToString();
                    _objPurchaseInfo.Tax02Perc__IM_Tax02Perc = mReader["IM_Tax02Perc"].ToString();
                    _objPurchaseInfo.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(mReader["IM_Tax02Amt"].ToString());
                    _objPurchaseInfo.Tax03Des__IM_Tax03Desc = mReader["IM_Tax03Desc"].ToString();
                    _objPurchaseInfo.Tax03Perc__IM_Tax03Perc = mReader["IM_Tax03Perc"].ToString();
                    _objPurchaseInfo.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(mReader["IM_Tax03Amt"].ToString());
                    _objPurchaseInfo.Tax04Desc__IM_Tax04Desc = mReader["IM_Tax04Desc"].ToString();
                    _objPurchaseInfo.Tax04Perc__IM_Tax04Perc = mReader["IM_Tax04Perc"].ToString();
                    _objPurchaseInfo.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(mReader["IM_Tax04Amt"].ToString());
                    _objPurchaseInfo.Tax05Desc__IM_Tax05Desc = mReader["IM_Tax05Desc"].ToString();
                    _objPurchaseInfo.Tax05Perc__IM_Tax05Perc = mReader["IM_Tax05Perc"].ToString();
                    _objPurchaseInfo.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(mReader["IM_Tax05Amt"].ToString());
                    _objPurchaseInfo.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(mReader["IM_TotalAmt03"].ToString());
                    _objPurchaseInfo.Charges06Desc__IM_Charges06Desc = mReader["IM_Charges06Desc"].ToString();
                    _objPurchaseInfo.Charges06Perc__IM_Charges06Perc = mReader["IM_Charges06Perc"].ToString();
                    _objPurchaseInfo.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(mReader["IM_Charges06Amt"].ToString());
                    _objPurchaseInfo.Charges07Desc__IM_Charges07Desc = mReader["IM_Charges07Desc"].ToString();
                    _objPurchaseInfo.Charges07Perc__IM_Charges07Perc = mReader["IM_Charges07Perc"].ToString();
                    _objPurchaseInfo.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(mReader["IM_Charges07Amt"].ToString());
                    _objPurchaseInfo.Charges08Desc__IM_Charges08Desc = mReader["IM_Charges08Desc"].ToString();
                    _objPurchaseInfo.Charges08Perc__IM_Charges08Perc = mReader["IM_Charges08Perc"].ToString();
                    _objPurchaseInfo.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(mReader["IM_Charges08Amt"].ToString());
                    _objPurchaseInfo.Charges09Desc__IM_Charges09Desc = mReader["IM_Charges09Desc"].ToString();
                    _objPurchaseInfo.Charges09Perc__IM_Charges09Perc = mReader["IM_Charges09Perc"].ToString();
                    _objPurchaseInfo.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(mReader["IM_Charges09Amt"].ToString());
                    _objPurchaseInfo.Charges10Desc__IM_Charges10Desc = mReader["IM_Charges10Desc"].ToString();
                    _objPurchaseInfo.Charges10Perc__IM_Charges10Perc = mReader["IM_Charges10Perc"].ToString();
                    _objPurchaseInfo.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(mReader["IM_Charges10Amt"].ToString());
                    _objPurchaseInfo.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(mReader["IM_TotalAmt04"].ToString());
                    // These tax description properties are named with a lower-case prefix, unlike
                    // the Perc and Amt properties beside them.
                    _objPurchaseInfo.tax06Desc__IM_Tax06Desc = mReader["IM_Tax06Desc"].ToString();
                    _objPurchaseInfo.Tax06Perc__IM_Tax06Perc = mReader["IM_Tax06Perc"].ToString();
                    _objPurchaseInfo.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(mReader["IM_Tax06Amt"].ToString());
                    _objPurchaseInfo.tax07Desc__IM_Tax07Desc = mReader["IM_Tax07Desc"].ToString();
                    _objPurchaseInfo.Tax07Perc__IM_Tax07Perc = mReader["IM_Tax07Perc"].ToString();
                    _objPurchaseInfo.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(mReader["IM_Tax07Amt"].ToString());
                    _objPurchaseInfo.tax08Desc__IM_Tax08Desc = mReader["IM_Tax08Desc"].ToString();
                    _objPurchaseInfo.Tax08Perc__IM_Tax08Perc = mReader["IM_Tax08Perc"].ToString();
                    _objPurchaseInfo.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(mReader["IM_Tax08Amt"].ToString());
                    _objPurchaseInfo.tax09Desc__IM_Tax09Desc = mReader["IM_Tax09Desc"].ToString();
                    _objPurchaseInfo.Tax09Perc__IM_Tax09Perc = mReader["IM_Tax09Perc"].ToString();
                    _objPurchaseInfo.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(mReader["IM_Tax09Amt"].ToString());
                    _objPurchaseInfo.tax10Desc__IM_Tax10Desc = mReader["IM_Tax10Desc"].ToString();
                    _objPurchaseInfo.Tax10Perc__IM_Tax10Perc = mReader["IM_Tax10Perc"].ToString();
                    _objPurchaseInfo.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(mReader["IM_Tax10Amt"].ToString());
                    _objPurchaseInfo.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(mReader["IM_TotalAmt05"].ToString());
                    _objPurchaseInfo.Charges11Desc__IM_Charges11Desc = mReader["IM_Charges11Desc"].ToString();
                    _objPurchaseInfo.Charges11Perc__IM_Charges11Perc = mReader["IM_Charges11Perc"].ToString();
                    _objPurchaseInfo.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(mReader["IM_Charges11Amt"].ToString());
                    _objPurchaseInfo.Charges12Desc__IM_Charges12Desc = mReader["IM_Charges12Desc"].ToString();
                    _objPurchaseInfo.Charges12Perc__IM_Charges12Perc = mReader["IM_Charges12Perc"].ToString();
                    _objPurchaseInfo.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(mReader["IM_Charges12Amt"].ToString());
                    _objPurchaseInfo.Charges13Desc__IM_Charges13Desc = mReader["IM_Charges13Desc"].ToString();
                    _objPurchaseInfo.Charges13Perc__IM_Charges13Perc = mReader["IM_Charges13Perc"].ToString();
                    _objPurchaseInfo.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(mReader["IM_Charges13Amt"].ToString());
                    _objPurchaseInfo.Charges14Desc__IM_Charges14Desc = mReader["IM_Charges14Desc"].ToString();
                    _objPurchaseInfo.Charges14Perc__IM_Charges14Perc = mReader["IM_Charges14Perc"].ToString();
                    _objPurchaseInfo.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(mReader["IM_Charges14Amt"].ToString());
                    _objPurchaseInfo.Charges15Desc__IM_Charges15Desc = mReader["IM_Charges15Desc"].ToString();
                    _objPurchaseInfo.Charges15Perc__IM_Charges15Perc = mReader["IM_Charges15Perc"].ToString();
                    _objPurchaseInfo.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(mReader["IM_Charges15Amt"].ToString());
                    _objPurchaseInfo.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(mReader["IM_TotalAmt06"].ToString());
                    // Round-off, bill amount and net amount close the chain of totals and are all
                    // required to be non-NULL.
                    _objPurchaseInfo.RoundOff__IM_RndOff = Convert.ToDouble(mReader["IM_RndOff"].ToString());
                    _objPurchaseInfo.BillAmt__IM_BillAmt = Convert.ToDouble(mReader["IM_BillAmt"].ToString());
                    _objPurchaseInfo.NetAmt__IM_NetAmt = Convert.ToDouble(mReader["IM_NetAmt"].ToString());
                    // TotalQty is the sum of IT_PCs across all line items of this invoice. For
                    // example, three lines of 10, 5 and 2.5 pieces give 17.5. When the invoice
                    // has no lines the sum is NULL, and the property keeps its default.
                    if (mReader["TotalQty"] != null && mReader["TotalQty"].ToString() != "")
                        _objPurchaseInfo.TotalQuntityBill = Convert.ToDouble(mReader["TotalQty"].ToString());

                    // Stock, paid and cleared flags are carried as the column's text, with no
                    // conversion to bool.
                    _objPurchaseInfo.AddInStock__IM_AddInStock = mReader["IM_AddInStock"].ToString();
                    // The linked voucher id is converted with Convert.ToInt64 and must be
                    // non-NULL.
                    _objPurchaseInfo.VoucherId__IM_VoucherId = Convert.ToInt64(mReader["IM_VoucherId"].ToString());
                    // Payment days, net payment days and discount percentage are numeric and
                    // unguarded, so a NULL in any of them ends in the catch block.
                    _objPurchaseInfo.PymtDays__IM_PymtDays = Convert.ToInt32(mReader["IM_PymtDays"].ToString());
                    _objPurchaseInfo.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(mReader["IM_NetPymtDays"].ToString());
                    _objPurchaseInfo.DiscPer__IM_DiscPer = Convert.ToDouble(mReader["IM_DiscPer"].ToString());
                    _objPurchaseInfo.PaymentRemarks__IM_PaymentRemarks = mReader["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is kept as a single raw string. Any list it holds is not split
                    // here.
                    _objPurchaseInfo.ChallanId__IM_ChallanIds = mReader["IM_ChallanIds"].ToString();
                    _objPurchaseInfo.Paid__IM_Paid = mReader["IM_Paid"].ToString();
                    _objPurchaseInfo.Cleared__IM_Cleared = mReader["IM_Cleared"].ToString();




                }

                // The reader is closed before the next step because a MySQL connection allows only
                // one open reader at a time. Further commands on cn cannot run while it is open.
                mReader.Close();

                // The same Purchase is passed by reference with the invoice id so the line items
                // are added to it. This also happens when no header row was found.
                Read_Transaction_Data_InvoiceForLornelio(ref _objPurchaseInfo, Id);
                return _objPurchaseInfo;
            }
            catch (Exception ex)
            {
                // Builds text such as "Err ~ PurchaseDL ~  Read_DirectInvoice_ForLornelio()  :
                // <message> Source : <source>". GetType().Name reports the runtime class name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                // The message box is modal, so the exception is written to the log only after the
                // user dismisses it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null return is the only failure signal, so callers must check for it before
                // using the result.
                return null;

            }
        }
        #endregion
    }
}
