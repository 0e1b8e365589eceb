/*
 * Loads one invoice with its customer, agent, item and city names and the total received against
 * it, and separately totals the sales return amount recorded for an invoice. Both methods take a
 * connection from objCmp into the shared cn field, run a single query, read it through a
 * MySqlDataReader and close the reader before returning. The reading method copies each column
 * into a new Defination.Invoice, then derives the received-clear flag and the pending amount from
 * the bill amount and the received total. On an exception each method shows the error in a message
 * box, writes it through oGlobal.objLog and returns a fallback value (null or 0) instead of
 * rethrowing.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Reflection;
 
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        #region METHODS


        /// <summary>
        /// Returns the invoice whose IM_Id equals Id, with ReceivedAmount, ReceivedDate,
        /// ReceivedClear and PendingAmount computed from reference rows whose R_RefType equals
        /// RefType. When no row matches, including when a joined customer, agent, item or account
        /// detail row is absent, the loop never runs and the caller gets a fresh Invoice with no
        /// fields copied, not null; null only signals that an exception was caught.
        /// </summary>
        public Defination.Invoice Read_Invoice_RSH(Int64 Id, String RefType)
        {
            try
            {
                // The connection goes into the instance field cn rather than a local, so a second
                // call on the same InvoiceDL replaces the connection the first call used.
                cn = objCmp.ConnectForReader(0);                               
                // Created before the query runs so that it is returned as it is when the reader
                // yields no rows.
                Defination.Invoice loDefination = new Defination.Invoice();


               
                string qry = "";
                // The inner select is wrapped as derived table A so the outer query can left join
                // the receipt totals B to it. A exposes IM.* plus the aliases CustName, AgentName,
                // Quality and City, and the reader below asks for them by those names.
                qry = " select * from ( ";
                qry += "select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.IM_ItemName Quality , AD.AD_City City ";
                // account_master appears twice, as C for the customer and as A for the agent, so
                // the two names come back as separate columns.
                qry += "  from invoice_master IM , account_master C, account_master A, Items H ,  account_detail AD ";
                // The comma joins filtered in WHERE behave as inner joins: an invoice whose
                // customer, customer detail, agent or item row is missing produces no row at all,
                // and a customer with several account_detail rows produces one row per detail row.
                qry += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and";
                // Id is an Int64 concatenated into the text, so only its decimal digits and an
                // optional minus sign enter the query.
                qry += "  IM.IM_HasteId = H.IM_ItemId   and  IM.IM_Id=" + Id + "";
                // The right side is grouped by R_RefId, so it yields one row when reference rows
                // match and none otherwise; then RcvdAmt, R_date and R_RefId come back NULL on the
                // invoice row. R_date is the latest matched receipt date.
                qry += " ) A left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId=" + Id + " group by R_RefId ) B on B.R_RefId = A.IM_Id; ";

                MySqlCommand cmd = new MySqlCommand(qry, cn);
                // RefType is bound as a parameter; a null RefType becomes an empty string, so
                // R_RefType is then compared against an empty string.
                cmd.Parameters.AddWithValue("@RefType", RefType ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();

                // Every row overwrites the same object, so if the joins return several rows (for
                // example two account_detail rows for one customer), the values of the last row
                // read are the ones returned.
                while (dr.Read())
                {
                    // Columns read without a guard, such as this one, must be non-NULL. A NULL
                    // reads back as an empty string, Convert.ToInt64("") throws FormatException,
                    // and the catch then returns null for the whole invoice.
                    loDefination.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    loDefination.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    loDefination.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    loDefination.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    loDefination.Type__IM_Type = dr["IM_Type"].ToString();

                    // The guard relies on DBNull.Value.ToString() returning an empty string: a
                    // NULL column is skipped and the property keeps the value the new Invoice
                    // started with.
                    if (!(dr["IM_TaxTypeId"] == null || dr["IM_TaxTypeId"].ToString() == ""))
                    {
                        loDefination.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (!(dr["IM_InvoiceTypeId"] == null || dr["IM_InvoiceTypeId"].ToString() == ""))
                    {
                        loDefination.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    loDefination.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    loDefination.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    loDefination.StrInvNo__IM_StrInvNo = dr["IM_StrInvNo"].ToString();
                    loDefination.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                    if (!(dr["IM_Date"] == null || dr["IM_Date"].ToString() == ""))
                    {
                        // The date passes through its text form and is parsed back by
                        // Convert.ToDateTime; it is set only when the column is non-NULL.
                        loDefination.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    if (!(dr["IM_CommFlag"] == null || dr["IM_CommFlag"].ToString() == ""))
                    {
                        // Convert.ToChar accepts only a one-character string, so an IM_CommFlag
                        // longer than one character throws and the method returns null.
                        loDefination.CommFlag__IM_CommFlag = Convert.ToChar(dr["IM_CommFlag"].ToString());
                    }
                    loDefination.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (!(dr["IM_EntryDate"] == null || dr["IM_EntryDate"].ToString() == ""))
                    {
                        loDefination.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    loDefination.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    if (!(dr["IM_OrderDate"] == null || dr["IM_OrderDate"].ToString() == ""))
                    {
                        loDefination.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    loDefination.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    if (!(dr["IM_ChallanDate"] == null || dr["IM_ChallanDate"].ToString() == ""))
                    {
                        loDefination.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    loDefination.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();

                    if (!(dr["IM_LRDate"] == null || dr["IM_LRDate"].ToString() == ""))
                    {
                        loDefination.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    loDefination.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    loDefination.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    loDefination.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // NoOfBale, CPartyId, CustId and SuppId are converted without a guard, so each
                    // must hold an integer that fits in Int32.
                    loDefination.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    loDefination.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    loDefination.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    loDefination.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // CustName and City come from the customer's account_master and account_detail
                    // rows joined above, while IM_CustAdd is read from the invoice row itself.
                    loDefination.CustName = dr["CustName"].ToString();
                    loDefination.City = dr["City"].ToString();
                    loDefination.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    loDefination.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());

                    if (!(dr["IM_RndFlag"] == null || dr["IM_RndFlag"].ToString() == ""))
                    {
                        loDefination.RndFlag__IM_RndFlag = dr["IM_RndFlag"].ToString();
                    }
                    loDefination.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());

                    if (!(dr["IM_Tax1AccId"] == null || dr["IM_Tax1AccId"].ToString() == ""))
                    {
                        loDefination.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (!(dr["IM_Tax2AccId"] == null || dr["IM_Tax2AccId"].ToString() == ""))
                    {
                        loDefination.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    loDefination.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    loDefination.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    loDefination.AgentName = dr["AgentName"].ToString();
                    loDefination.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    loDefination.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    // Quality is copied into HasteName only for a positive HasteId. The inner join
                    // on Items already requires a matching item row for the invoice to be found at
                    // all.
                    if (loDefination.HasteId__IM_HasteId > 0)
                    {
                        loDefination.HasteName = dr["Quality"].ToString();
                    }
                    loDefination.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    loDefination.From__IM_From = dr["IM_From"].ToString();
                    loDefination.To__IM_To = dr["IM_To"].ToString();
                    loDefination.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    loDefination.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    loDefination.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    loDefination.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    loDefination.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    loDefination.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    loDefination.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    loDefination.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    loDefination.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    loDefination.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    loDefination.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    loDefination.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The charge and tax blocks share one shape: the description and percentage
                    // are kept as the text stored in the column, and only the amount is converted
                    // to double. A NULL amount therefore throws, while a NULL percentage becomes
                    // an empty string.
                    loDefination.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    loDefination.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    loDefination.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    loDefination.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    loDefination.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    loDefination.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    loDefination.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    loDefination.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    loDefination.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    loDefination.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    loDefination.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    loDefination.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    loDefination.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    loDefination.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    loDefination.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    loDefination.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    loDefination.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    loDefination.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    loDefination.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    loDefination.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    loDefination.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    loDefination.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    loDefination.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    loDefination.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    loDefination.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    loDefination.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    loDefination.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    loDefination.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    loDefination.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    loDefination.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    loDefination.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    loDefination.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    loDefination.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    loDefination.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    loDefination.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    loDefination.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    loDefination.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    loDefination.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    loDefination.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    loDefination.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    loDefination.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    loDefination.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    loDefination.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    loDefination.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    loDefination.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    loDefination.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    loDefination.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    loDefination.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    loDefination.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    loDefination.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    loDefination.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    loDefination.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    loDefination.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    loDefination.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    loDefination.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    loDefination.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    loDefination.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    loDefination.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    loDefination.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    loDefination.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    loDefination.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    loDefination.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    loDefination.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    loDefination.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    loDefination.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    loDefination.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    loDefination.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    loDefination.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    loDefination.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    loDefination.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    loDefination.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    loDefination.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    loDefination.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    loDefination.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    loDefination.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    loDefination.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    loDefination.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    loDefination.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    loDefination.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    loDefination.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    loDefination.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount must be read before the receipt fields, because
                    // ReceivedClear and PendingAmount below are derived from BillAmt.
                    loDefination.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    loDefination.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    // When no receipt matched, ReceivedAmount and ReceivedDate keep the values the
                    // new Invoice started with. A group where every R_Amt is NULL also sums to
                    // NULL and lands here.
                    if (!(dr["RcvdAmt"] == null || dr["RcvdAmt"].ToString() == ""))
                    {
                        loDefination.ReceivedAmount = Convert.ToDouble(dr["RcvdAmt"].ToString());

                        // ReceivedDate is set only inside the RcvdAmt branch, so a receipt date is
                        // never recorded without a received amount.
                        if (!(dr["R_date"] == null || dr["R_date"].ToString() == ""))
                        {
                            loDefination.ReceivedDate = Convert.ToDateTime(dr["R_date"].ToString());
                        }
                    }

                    // The comparison is exact double equality. Bill 1000 with receipts 600 + 400 =
                    // 1000 gives "T", but 999.99 or 1200 received gives "F", as can a sum of
                    // fractional receipts that differs from the bill only in the last binary
                    // digit.
                    if (loDefination.BillAmt__IM_BillAmt == loDefination.ReceivedAmount)
                    {
                        loDefination.ReceivedClear = "T";
                    }
                    else
                    {
                        loDefination.ReceivedClear = "F";
                    }

                    // Pending is bill minus received with no clamp: bill 1000 with 400 received
                    // gives 600, and 1200 received gives -200.
                    loDefination.PendingAmount = loDefination.BillAmt__IM_BillAmt - loDefination.ReceivedAmount;

                    loDefination.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // Besides IM_Id and IM_OrderId, VoucherId is the only id read as Int64. The
                    // other ids go through Convert.ToInt32 and throw above the Int32 range.
                    loDefination.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    loDefination.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    loDefination.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();

                    // IM_ChallanIds is copied as the raw text stored in the column; this method
                    // neither splits nor checks it.
                    if (!(dr["IM_ChallanIds"] == null || dr["IM_ChallanIds"].ToString() == ""))
                    {
                        loDefination.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    loDefination.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    loDefination.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    if (!(dr["IM_AgentCommPer"] == null || dr["IM_AgentCommPer"].ToString() == ""))
                    {
                        loDefination.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dr["IM_AgentCommPer"].ToString());
                    }
                    loDefination.DeliverdBy__IM_DeliverdBy = dr["IM_DeliverdBy"].ToString();

                    if (!(dr["IM_DiscPer"] == null || dr["IM_DiscPer"].ToString() == ""))
                    {
                        loDefination.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    }
                    // Chrg1Amt to Chrg9Amt are unguarded conversions, so each column must hold a
                    // number for the read to succeed.
                    loDefination.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    loDefination.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    loDefination.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    loDefination.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    loDefination.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    loDefination.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                    loDefination.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                    loDefination.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                    loDefination.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());

                    loDefination.RcvdChallan__IM_RcvdChallan = dr["IM_RcvdChallan"].ToString();

                    // IM_OrderId is guarded, so an invoice whose order id is NULL keeps the
                    // initial OrderId.
                    if (!(dr["IM_OrderId"] == null || dr["IM_OrderId"].ToString() == ""))
                    {
                        loDefination.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                }
                // Closing the reader before returning frees the connection for the next command
                // run on it, since a MySQL connection allows only one open reader at a time.
                dr.Close();

                return loDefination;
            }
            catch (System.Exception oErr)
            {
                // For a FormatException the message reads "Err ~ InvoiceDL ~  Read_Invoice_RSH()
                // :   <message> Source : <source>", where the class part is the runtime type name
                // of this instance.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr.Message + " Source : " + oErr.Source;
                // The message box is modal, so the method does not continue until the user
                // dismisses it, and the log write happens after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);               
                // Null is returned only from here, so callers can tell a failed read from a
                // not-found invoice, which comes back as an unfilled Invoice.
                return null;
            }           
        }

        /// <summary>
        /// Returns the sum of R_Amt over reference rows whose R_Type is 'SR' and whose R_RefId
        /// equals Id, or 0 when none match or an error occurs. Unlike the read above, it filters on
        /// R_Type rather than R_RefType and takes no type argument.
        /// </summary>
        public double Get_SalesReturnAmt(Int64 Id)
        {
            try
            {
                // Passes 1 where the invoice read passes 0, and stores the result in the same
                // shared cn field.
                cn = objCmp.ConnectForReader(1);
                // SUM without GROUP BY always yields exactly one row, whose SrAmt is NULL when no
                // reference row matches.
                string qry = "select  sum(R_Amt) SrAmt from reference where R_Type = 'SR'  and R_RefId = " + Id + " ";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                // Starts at 0 so that a NULL sum, meaning no matching rows, returns 0.
                double RAmt = 0;
                while (dr.Read())
                {
                    // This is the same DBNull-to-empty-string guard as in the invoice read: a
                    // matching total of 250.5 sets RAmt to 250.5, while NULL leaves it at 0.
                    if (!(dr["SrAmt"] == null || dr["SrAmt"].ToString() == ""))
                    {
                        RAmt = Convert.ToDouble(dr["SrAmt"].ToString());
                    }
                }
                dr.Close();
                return RAmt;
            }
            catch (System.Exception oErr)
            {
                // Same message format as the invoice read, with Get_SalesReturnAmt as the method
                // name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oErr.Message + " Source : " + oErr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);            
                // Returning 0 here means callers see a failed query the same way as an invoice
                // with no matching rows.
                return 0;
            }           
        }

        #endregion
    }
}
