/*
 * Loads one invoice header by id and copies its columns into a new Invoice object. A single MySQL
 * query pulls in the customer, the two party accounts, the customer's address detail, the HSN code
 * and the reference rows. The connection comes from objCmp and is stored in the shared cn field;
 * every row the reader returns is mapped onto the same Inst, so the last row read supplies the
 * values. After the columns are copied, the received amount, pending amount and clear flags are
 * worked out from the reference joins. Any exception is shown in a message box, written to the log
 * through oGlobal and turned into a null return; a query that matches no row instead returns an
 * Invoice with nothing copied into it.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
   public partial class InvoiceDL
   {
       #region [ Function to Read LR Invoice ]
       /// <summary>
       /// Id is matched against IM_Id and against R_RefId in the receipt sum, and RefType picks
       /// which reference rows count as receipts. Callers can get two results without data: null
       /// means an exception was caught, while a non-null Invoice with unset fields means no row
       /// passed the joins.
       /// </summary>
       public ABM6_Invoice.Defination.Invoice Read_Invoice_LR(long Id, string RefType)
       {
           try
           {
               // cn is a field of the class, not a local, so each call replaces it with the
               // connection opened here, and the command and reader below run on it.
               cn = objCmp.ConnectForReader();

               // Inst is created before the query runs, so when the reader yields no rows this
               // same unfilled object is what gets returned.
               ABM6_Invoice.Defination.Invoice Inst = new ABM6_Invoice.Defination.Invoice();
               string Query = "";


               // The invoice join is wrapped in a derived table aliased A, so that the outer left
               // joins can refer to A.IM_Id and A.IM_HasteId from IM.* by plain column name.
               Query = " select * from (  ";
               // The aliases CustName, ExpenseAcc1, ExpenseAcc2, City and Email are the names the
               // reader looks up later. Renaming one here means changing the matching Reader[...]
               // lookup too.
               Query += "select  IM.*, C.AM_AccName CustName ,A.AM_AccName ExpenseAcc1 , H.AM_AccName ExpenseAcc2 , AD.AD_City City,AD.AD_Email Email ";
               // account_master appears three times under different aliases: C for the customer, A
               // for IM_CPartyId and H for IM_SPartyId. Each alias gives a separate name column
               // for the same table.
               Query += "  from invoice_master IM , account_master C, account_master A, account_master H ,  account_detail AD ";
               // These comma joins are inner joins. The invoice comes back only if the customer
               // account, a customer account_detail row, and both party accounts all exist. If any
               // is missing there is no row, and Inst is returned unfilled. More than one
               // account_detail row for a customer gives more than one result row.
               Query += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_CPartyId = A.AM_AccId  and";
               // Id is a long, so it is written into the text as plain digits. For example, Id
               // 1234 gives "IM.IM_Id=1234".
               Query += "  IM.IM_SPartyId = H.AM_AccId   and  IM.IM_Id=" + Id + "";

               // The derived table takes the alias A. The inner A used for account_master only
               // exists inside the subquery, so the outer joins' A.IM_Id and A.IM_HasteId refer to
               // the invoice columns.
               Query += " ) A ";

               // R supplies R_Clear and R_ManualClear from references of type 'I' whose R_Id
               // equals the invoice id. Because this is a left join, the invoice row still comes
               // back when none match, with these columns NULL. They then fall back to "F" further
               // down.
               Query += "  left join (select R_ManualClear,R_Clear,R_Id from reference where   R_Type = 'I'  ) R on R.R_Id = A.IM_Id ";
               // The HSN master lookup is a left join as well, so an IM_HasteId with no
               // g_hsn_master row still returns the invoice. HM_HSNCode then arrives as NULL and
               // HasteName becomes an empty string.
               Query += "  left join (select HM_HSNCode,HM_Id from g_hsn_master  ) G on A.IM_HasteId = G.HM_Id ";
               // The sum is grouped by R_RefId. When no references match, the join finds nothing.
               // R_date is the latest of the summed rows' dates. For example, receipts of 400 and 600
               // give RcvdAmt 1000.
               Query += "  left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId="+Id+" group by R_RefId ) B on B.R_RefId = A.IM_Id ";

               // The command is built on the connection just stored in cn. Id is already part of
               // the text, so only @RefType needs to be bound.
               MySqlCommand cmd = new MySqlCommand(Query, cn);
               // A null RefType is sent as an empty string. The receipt sum then only counts
               // reference rows whose R_RefType is empty.
               cmd.Parameters.AddWithValue("@RefType", RefType ?? "");

               // The reader stays open on cn until it is closed after the loop.
               MySqlDataReader Reader = cmd.ExecuteReader();



               // Each pass writes into the same Inst, so if the joins produce several rows, the
               // fields hold the values of the last row read. Zero rows skips the loop completely.
               while (Reader.Read())
               {
                   // Every column is turned into text with ToString() and then parsed. A database
                   // NULL arrives as DBNull, whose ToString() is empty, so the unguarded
                   // conversions like this one throw FormatException on NULL. That lands in the
                   // catch and makes the method return null. Numbers and dates are parsed with the
                   // current culture's format rules.
                   Inst.Id__IM_Id = Convert.ToInt64(Reader["IM_Id"].ToString());
                   Inst.MacId__IM_MacId = Convert.ToInt32(Reader["IM_MacId"].ToString());
                   Inst.RecordId__IM_RecId = Convert.ToInt32(Reader["IM_RecId"].ToString());
                   Inst.UserId__IM_UserId = Convert.ToInt32(Reader["IM_UserId"].ToString());
                   Inst.Type__IM_Type = Reader["IM_Type"].ToString();
                   // Reader[...] gives DBNull rather than null for a NULL column, so the != null
                   // test passes for any column that exists. The empty-string test is what skips
                   // NULLs and leaves the property at its initial value instead of throwing.
                   if (Reader["IM_TaxTypeId"] != null && Reader["IM_TaxTypeId"].ToString() != "")
                   {
                       Inst.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(Reader["IM_TaxTypeId"].ToString());
                   }
                   if (Reader["IM_InvoiceTypeId"] != null && Reader["IM_InvoiceTypeId"].ToString() != "")
                   {
                       Inst.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(Reader["IM_InvoiceTypeId"].ToString());
                   }
                   Inst.Prefix__IM_Prefix = Reader["IM_Prefix"].ToString();
                   Inst.Suffix__IM_Suffix = Reader["IM_Suffix"].ToString();
                   Inst.StrInvNo__IM_StrInvNo = Reader["IM_StrInvNo"].ToString();
                   // InvNo has no guard, so a NULL invoice number makes the whole read fail and
                   // return null.
                   Inst.InvNo__IM_InvNo = Convert.ToInt32(Reader["IM_InvNo"].ToString());
                   // Dates go through their string form and Convert.ToDateTime, so the text must
                   // parse under the current culture. A NULL date is skipped and the property
                   // keeps its initial value.
                   if (Reader["IM_Date"] != null && Reader["IM_Date"].ToString() != "")
                   {
                       Inst.Date__IM_Date = Convert.ToDateTime(Reader["IM_Date"].ToString());
                   }

                   if (Reader["IM_Time"] != null && Reader["IM_Time"].ToString() != "")
                   {
                       Inst.Time__IM_Time = Convert.ToDateTime(Reader["IM_Time"].ToString());
                   }

                   if (Reader["IM_CommFlag"] != null && Reader["IM_CommFlag"].ToString() != "")
                   {
                       // char.Parse needs exactly one character. A flag stored as "T" parses, but
                       // a longer value such as "TF" throws and the method returns null.
                       Inst.CommFlag__IM_CommFlag = char.Parse(Reader["IM_CommFlag"].ToString());
                   }
                   Inst.InvoiceNumber__IM_InvoiceNo = Reader["IM_InvoiceNo"].ToString();

                   if (Reader["IM_EntryDate"] != null && Reader["IM_EntryDate"].ToString() != "")
                   {
                       Inst.EntryDate__IM_EntryDate = Convert.ToDateTime(Reader["IM_EntryDate"].ToString());
                   }

                   Inst.OrderNo__IM_OrderNo = Reader["IM_OrderNo"].ToString();


                   if (Reader["IM_OrderDate"] != null && Reader["IM_OrderDate"].ToString() != "")
                   {
                       Inst.OrderDate__IM_OrderDate = Convert.ToDateTime(Reader["IM_OrderDate"].ToString());
                   }

                   Inst.ChallanNo__IM_ChallanNo = Reader["IM_ChallanNo"].ToString();

                   if (Reader["IM_ChallanDate"] != null && Reader["IM_ChallanDate"].ToString() != "")
                   {
                       Inst.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Reader["IM_ChallanDate"].ToString());
                   }

                   Inst.LRNo__IM_LRNo = Reader["IM_LRNo"].ToString();

                   if (Reader["IM_LRDate"] != null && Reader["IM_LRDate"].ToString() != "")
                   {
                       Inst.LRDate__IM_LRDate = Convert.ToDateTime(Reader["IM_LRDate"].ToString());
                   }


                   Inst.CustRefNo__IM_CustRefNo = Reader["IM_CustRefNo"].ToString();
                   Inst.OtherRef__IM_OtherRef = Reader["IM_OtherRef"].ToString();
                   Inst.BaleNo__IM_BaleNo = Reader["IM_BaleNo"].ToString();
                   // NoOfBale, the party ids and the customer id below are all unguarded Int32
                   // conversions. Each of these columns must hold a whole number, or the read
                   // returns null.
                   Inst.NoOFBale__IM_NoOfBale = Convert.ToInt32(Reader["IM_NoOfBale"].ToString());
                   Inst.CashCredit__IM_CashCredit = Reader["IM_CashCredit"].ToString();
                   Inst.PartyId__IM_CPartyId = Convert.ToInt32(Reader["IM_CPartyId"].ToString());
                   Inst.CustomerId__IM_CustId = Convert.ToInt32(Reader["IM_CustId"].ToString());
                   // Convert.ToBoolean on text only accepts "True" or "False", ignoring case and
                   // surrounding spaces. Any other text, such as "1", throws.
                   Inst.IsExportIGST__IM_IsExportIGST = Convert.ToBoolean(Reader["IM_IsExportIGST"].ToString());
                   // CustName, City and Email come from the customer's account_master and
                   // account_detail rows joined in the inner query, not from invoice_master.
                   Inst.CustName = Reader["CustName"].ToString();
                   Inst.City = Reader["City"].ToString();
                   Inst.Email = Reader["Email"].ToString();
                   Inst.CustomerAdd__IM_CustAdd = Reader["IM_CustAdd"].ToString();
                   Inst.SuppPartyId__IM_SPartyId = Convert.ToInt32(Reader["IM_SPartyId"].ToString());
                   Inst.SuppId__IM_SuppId = Convert.ToInt32(Reader["IM_SuppId"].ToString());
                   // TransportId is set to 0 explicitly when the column is NULL or empty. Unlike
                   // most guarded fields, it does not keep its initial value.
                   if (Reader["IM_TransportId"] != null && Reader["IM_TransportId"].ToString() != "")
                   {
                       Inst.TransportId__IM_TransportId = Convert.ToInt32(Reader["IM_TransportId"].ToString());
                   }
                   else
                   {
                       Inst.TransportId__IM_TransportId = 0;
                   }


                   Inst.SalesAccId__IM_SalesAccId = Convert.ToInt32(Reader["IM_SalesAccId"].ToString());
                   if (Reader["IM_Tax1AccId"] != null && Reader["IM_Tax1AccId"].ToString() != "")
                   {
                       Inst.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(Reader["IM_Tax1AccId"].ToString());
                   }
                   if (Reader["IM_Tax2AccId"] != null && Reader["IM_Tax2AccId"].ToString() != "")
                   {
                       Inst.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(Reader["IM_Tax2AccId"].ToString());
                   }
                   Inst.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Reader["IM_SalesDrAccId"].ToString());
                   Inst.AgentId__IM_AgentId = Convert.ToInt32(Reader["IM_AgentId"].ToString());
                   if (Reader["IM_RateListId"] != null && Reader["IM_RateListId"].ToString() != "")
                   {
                       Inst.RateListId__IM_RateListId = Convert.ToInt64(Reader["IM_RateListId"].ToString());
                   }
                   Inst.PartyNameCustomer = Reader["ExpenseAcc1"].ToString();
                   Inst.SubAgentId__IM_SubAgentId=Convert.ToInt32(Reader["IM_SubAgentId"].ToString());
                   Inst.HasteId__IM_HasteId = Convert.ToInt32(Reader["IM_HasteId"].ToString());
                   // HM_HSNCode is NULL when the G left join found no HSN row. HasteName is then
                   // set to an empty string, while HasteId still holds the invoice's own
                   // IM_HasteId.
                   if (Reader["HM_HSNCode"] != null && Reader["HM_HSNCode"].ToString() != "")
                   {
                       Inst.HasteName = Reader["HM_HSNCode"].ToString();
                   }
                   else
                   {
                       Inst.HasteName = "";
                   }
                   Inst.PartyNameSupplier = Reader["ExpenseAcc2"].ToString();
                   // TransportId is assigned again with the same rule as above: an empty value,
                   // including a NULL, gives 0. Otherwise the text is parsed.
                   Inst.TransportId__IM_TransportId = Reader["IM_TransportId"].ToString() != "" ? Convert.ToInt32(Reader["IM_TransportId"].ToString()) : 0;
                   Inst.TransportName__IM_Transport = Reader["IM_Transport"].ToString();
                   // TransportName is always cleared here. The transport text read from the
                   // invoice goes into TransportName__IM_Transport on the line above.
                   Inst.TransportName = "";
                   // A NULL delivery-paid flag becomes an empty string, not "F" as with the clear
                   // flags further down.
                   if (Reader["IM_DeliveryPaidFlag"] != null && Reader["IM_DeliveryPaidFlag"].ToString() != "")
                   {
                       Inst.DeliveryPaidFlag__IM_DeliveryPaidFlag = Reader["IM_DeliveryPaidFlag"].ToString();
                   }
                   else
                   {
                       Inst.DeliveryPaidFlag__IM_DeliveryPaidFlag = "";
                   }
                   Inst.From__IM_From = Reader["IM_From"].ToString();
                   Inst.To__IM_To = Reader["IM_To"].ToString();
                   Inst.DeliveryAt__IM_DeliveryAt = Reader["IM_DeliveryAt"].ToString();
                   Inst.Freight__IM_Freight = Reader["IM_Freight"].ToString();
                   Inst.Weight__IM_Weight = Reader["IM_Weight"].ToString();
                   Inst.Courier__IM_Courier = Reader["IM_Courier"].ToString();
                   Inst.Insurance__IM_Insurance = Reader["IM_Insurance"].ToString();
                   Inst.Rno__IM_RNo = Reader["IM_Rno"].ToString();
                   Inst.Remarks1__IM_Remarks1 = Reader["IM_Remarks1"].ToString();
                   Inst.Remarks2__IM_Remarks2 = Reader["IM_Remarks2"].ToString();
                   Inst.Remarks3__IM_Remarks3 = Reader["IM_Remarks3"].ToString();
                   Inst.Note1__IM_Note1 = Reader["IM_Note1"].ToString();
                   Inst.Note2__IM_Note2 = Reader["IM_Note2"].ToString();
                   Inst.Note3__IM_Note3 = Reader["IM_Note3"].ToString();
                   // The charge and tax slots share one pattern. Desc and Perc are kept as raw
                   // text, while Amt and the TotalAmt subtotals are parsed as unguarded doubles. A
                   // NULL in any amount column makes the read return null.
                   Inst.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(Reader["IM_TotalAmt01"].ToString());
                   Inst.Charges01Desc__IM_Charges01Desc = Reader["IM_Charges01Desc"].ToString();
                   Inst.Charges01Perc__IM_Charges01Perc = Reader["IM_Charges01Perc"].ToString();
                   Inst.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(Reader["IM_Charges01Amt"].ToString());
                   Inst.Charges02Desc__IM_Charges02Desc = Reader["IM_Charges02Desc"].ToString();
                   Inst.Charges02Perc__IM_Charges02Perc = Reader["IM_Charges02Perc"].ToString();
                   Inst.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(Reader["IM_Charges02Amt"].ToString());
                   Inst.Charges03Desc__IM_Charges03Desc = Reader["IM_Charges03Desc"].ToString();
                   Inst.Charges03Perc__IM_Charges03Perc = Reader["IM_Charges03Perc"].ToString();
                   Inst.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(Reader["IM_Charges03Amt"].ToString());
                   Inst.Charges04Desc__IM_Charges04Desc = Reader["IM_Charges04Desc"].ToString();
                   Inst.Charges04Perc__IM_Charges04Perc = Reader["IM_Charges04Perc"].ToString();
                   Inst.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(Reader["IM_Charges04Amt"].ToString());
                   Inst.Charges05Desc__IM_Charges05Desc = Reader["IM_Charges05Desc"].ToString();
                   Inst.Charges05Perc__IM_Charges05Perc = Reader["IM_Charges05Perc"].ToString();
                   Inst.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(Reader["IM_Charges05Amt"].ToString());
                   Inst.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(Reader["IM_TotalAmt02"].ToString());
                   Inst.Tax01Desc__IM_Tax01Desc = Reader["IM_Tax01Desc"].ToString();
                   Inst.Tax01Perc__IM_Tax01Perc = Reader["IM_Tax01Perc"].ToString();
                   Inst.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(Reader["IM_Tax01Amt"].ToString());
                   Inst.Tax02Desc__IM_Tax02Desc = Reader["IM_Tax02Desc"].ToString();
                   Inst.Tax02Perc__IM_Tax02Perc = Reader["IM_Tax02Perc"].ToString();
                   Inst.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(Reader["IM_Tax02Amt"].ToString());
                   Inst.Tax03Des__IM_Tax03Desc = Reader["IM_Tax03Desc"].ToString();
                   Inst.Tax03Perc__IM_Tax03Perc = Reader["IM_Tax03Perc"].ToString();
                   Inst.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(Reader["IM_Tax03Amt"].ToString());
                   Inst.Tax04Desc__IM_Tax04Desc = Reader["IM_Tax04Desc"].ToString();
                   Inst.Tax04Perc__IM_Tax04Perc = Reader["IM_Tax04Perc"].ToString();
                   Inst.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(Reader["IM_Tax04Amt"].ToString());
                   Inst.Tax05Desc__IM_Tax05Desc = Reader["IM_Tax05Desc"].ToString();
                   Inst.Tax05Perc__IM_Tax05Perc = Reader["IM_Tax05Perc"].ToString();
                   Inst.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(Reader["IM_Tax05Amt"].ToString());
                   Inst.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(Reader["IM_TotalAmt03"].ToString());
                   Inst.Charges06Desc__IM_Charges06Desc = Reader["IM_Charges06Desc"].ToString();
                   Inst.Charges06Perc__IM_Charges06Perc = Reader["IM_Charges06Perc"].ToString();
                   Inst.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(Reader["IM_Charges06Amt"].ToString());
                   Inst.Charges07Desc__IM_Charges07Desc = Reader["IM_Charges07Desc"].ToString();
                   Inst.Charges07Perc__IM_Charges07Perc = Reader["IM_Charges07Perc"].ToString();
                   Inst.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(Reader["IM_Charges07Amt"].ToString());
                   Inst.Charges08Desc__IM_Charges08Desc = Reader["IM_Charges08Desc"].ToString();
                   Inst.Charges08Perc__IM_Charges08Perc = Reader["IM_Charges08Perc"].ToString();
                   Inst.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(Reader["IM_Charges08Amt"].ToString());
                   Inst.Charges09Desc__IM_Charges09Desc = Reader["IM_Charges09Desc"].ToString();
                   Inst.Charges09Perc__IM_Charges09Perc = Reader["IM_Charges09Perc"].ToString();
                   Inst.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(Reader["IM_Charges09Amt"].ToString());
                   Inst.Charges10Desc__IM_Charges10Desc = Reader["IM_Charges10Desc"].ToString();
                   Inst.Charges10Perc__IM_Charges10Perc = Reader["IM_Charges10Perc"].ToString();
                   Inst.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(Reader["IM_Charges10Amt"].ToString());
                   // Tax slots 06 to 10 and their TotalAmt04 subtotal follow the same
                   // text-and-double split as slots 01 to 05.
                   Inst.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(Reader["IM_TotalAmt04"].ToString());
                   Inst.tax06Desc__IM_Tax06Desc = Reader["IM_Tax06Desc"].ToString();
                   Inst.Tax06Perc__IM_Tax06Perc = Reader["IM_Tax06Perc"].ToString();
                   Inst.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(Reader["IM_Tax06Amt"].ToString());
                   Inst.tax07Desc__IM_Tax07Desc = Reader["IM_Tax07Desc"].ToString();
                   Inst.Tax07Perc__IM_Tax07Perc = Reader["IM_Tax07Perc"].ToString();
                   Inst.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(Reader["IM_Tax07Amt"].ToString());
                   Inst.tax08Desc__IM_Tax08Desc = Reader["IM_Tax08Desc"].ToString();
                   Inst.Tax08Perc__IM_Tax08Perc = Reader["IM_Tax08Perc"].ToString();
                   Inst.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(Reader["IM_Tax08Amt"].ToString());
                   Inst.tax09Desc__IM_Tax09Desc = Reader["IM_Tax09Desc"].ToString();
                   Inst.Tax09Perc__IM_Tax09Perc = Reader["IM_Tax09Perc"].ToString();
                   Inst.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(Reader["IM_Tax09Amt"].ToString());
                   Inst.tax10Desc__IM_Tax10Desc = Reader["IM_Tax10Desc"].ToString();
                   Inst.Tax10Perc__IM_Tax10Perc = Reader["IM_Tax10Perc"].ToString();
                   Inst.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(Reader["IM_Tax10Amt"].ToString());
                   Inst.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(Reader["IM_TotalAmt05"].ToString());
                   Inst.Charges11Desc__IM_Charges11Desc = Reader["IM_Charges11Desc"].ToString();
                   Inst.Charges11Perc__IM_Charges11Perc = Reader["IM_Charges11Perc"].ToString();
                   Inst.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(Reader["IM_Charges11Amt"].ToString());
                   Inst.Charges12Desc__IM_Charges12Desc = Reader["IM_Charges12Desc"].ToString();
                   Inst.Charges12Perc__IM_Charges12Perc = Reader["IM_Charges12Perc"].ToString();
                   Inst.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(Reader["IM_Charges12Amt"].ToString());
                   Inst.Charges13Desc__IM_Charges13Desc = Reader["IM_Charges13Desc"].ToString();
                   Inst.Charges13Perc__IM_Charges13Perc = Reader["IM_Charges13Perc"].ToString();
                   Inst.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(Reader["IM_Charges13Amt"].ToString());
                   Inst.Charges14Desc__IM_Charges14Desc = Reader["IM_Charges14Desc"].ToString();
                   Inst.Charges14Perc__IM_Charges14Perc = Reader["IM_Charges14Perc"].ToString();
                   Inst.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(Reader["IM_Charges14Amt"].ToString());
                   Inst.Charges15Desc__IM_Charges15Desc = Reader["IM_Charges15Desc"].ToString();
                   Inst.Charges15Perc__IM_Charges15Perc = Reader["IM_Charges15Perc"].ToString();
                   Inst.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(Reader["IM_Charges15Amt"].ToString());
                   Inst.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(Reader["IM_TotalAmt06"].ToString());
                   // Round-off, bill amount and reference amount are unguarded. BillAmt is used
                   // below for the received and pending calculation.
                   Inst.RoundOff__IM_RndOff = Convert.ToDouble(Reader["IM_RndOff"].ToString());
                   Inst.BillAmt__IM_BillAmt = Convert.ToDouble(Reader["IM_BillAmt"].ToString());
                   Inst.RefAmt__IM_RefAmt = Convert.ToDouble(Reader["IM_RefAmt"].ToString());
                   // The ledger account ids for all fifteen charge slots, ten tax slots and the
                   // round-off are parsed as Int64 without guards. Each column must hold a number.
                   Inst.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(Reader["IM_Charges01AccId"].ToString());
                   Inst.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(Reader["IM_Charges02AccId"].ToString());
                   Inst.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(Reader["IM_Charges03AccId"].ToString());
                   Inst.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(Reader["IM_Charges04AccId"].ToString());
                   Inst.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(Reader["IM_Charges05AccId"].ToString());
                   Inst.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(Reader["IM_Charges06AccId"].ToString());
                   Inst.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(Reader["IM_Charges07AccId"].ToString());
                   Inst.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(Reader["IM_Charges08AccId"].ToString());
                   Inst.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(Reader["IM_Charges09AccId"].ToString());
                   Inst.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(Reader["IM_Charges10AccId"].ToString());
                   Inst.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(Reader["IM_Charges11AccId"].ToString());
                   Inst.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(Reader["IM_Charges12AccId"].ToString());
                   Inst.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(Reader["IM_Charges13AccId"].ToString());
                   Inst.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(Reader["IM_Charges14AccId"].ToString());
                   Inst.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(Reader["IM_Charges15AccId"].ToString());
                   Inst.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(Reader["IM_Tax01AccId"].ToString());
                   Inst.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(Reader["IM_Tax02AccId"].ToString());
                   Inst.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(Reader["IM_Tax03AccId"].ToString());
                   Inst.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(Reader["IM_Tax04AccId"].ToString());
                   Inst.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(Reader["IM_Tax05AccId"].ToString());
                   Inst.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(Reader["IM_Tax06AccId"].ToString());
                   Inst.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(Reader["IM_Tax07AccId"].ToString());
                   Inst.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(Reader["IM_Tax08AccId"].ToString());
                   Inst.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(Reader["IM_Tax09AccId"].ToString());
                   Inst.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(Reader["IM_Tax10AccId"].ToString());
                   Inst.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(Reader["IM_RndOffAccId"].ToString());
                   // The GST totals from here down are guarded. A NULL skips the assignment, and
                   // the property keeps the value the new Invoice started with.
                   if (Reader["IM_Pcs"] != null && Reader["IM_Pcs"].ToString() != "")
                   {
                       Inst.Pcs__IM_Pcs = Convert.ToDouble(Reader["IM_Pcs"].ToString());
                   }
                   if (Reader["IM_Mtrs"] != null && Reader["IM_Mtrs"].ToString() != "")
                   {
                       Inst.Mtrs__IM_Mtrs = Convert.ToDouble(Reader["IM_Mtrs"].ToString());
                   }
                   if (Reader["IM_GTotalAmt01"] != null && Reader["IM_GTotalAmt01"].ToString() != "")
                   {
                       Inst.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(Reader["IM_GTotalAmt01"].ToString());
                   }
                   if (Reader["IM_GDiscAmt"] != null && Reader["IM_GDiscAmt"].ToString() != "")
                   {
                       Inst.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(Reader["IM_GDiscAmt"].ToString());
                   }
                   if (Reader["IM_GTaxable"] != null && Reader["IM_GTaxable"].ToString() != "")
                   {
                       Inst.GTaxable__IM_GTaxable = Convert.ToDouble(Reader["IM_GTaxable"].ToString());
                   }
                   if (Reader["IM_GIGST"] != null && Reader["IM_GIGST"].ToString() != "")
                   {
                       Inst.GIGST__IM_GIGST = Convert.ToDouble(Reader["IM_GIGST"].ToString());
                   }
                   if (Reader["IM_GSGST"] != null && Reader["IM_GSGST"].ToString() != "")
                   {
                       Inst.GSGST__IM_GSGST = Convert.ToDouble(Reader["IM_GSGST"].ToString());
                   }
                   if (Reader["IM_GCGST"] != null && Reader["IM_GCGST"].ToString() != "")
                   {
                       Inst.GCGST__IM_GCGST = Convert.ToDouble(Reader["IM_GCGST"].ToString());
                   }
                   if (Reader["IM_GST"] != null && Reader["IM_GST"].ToString() != "")
                   {
                       Inst.GST__IM_GST = Convert.ToDouble(Reader["IM_GST"].ToString());
                   }
                   if (Reader["IM_CessAmt"] != null && Reader["IM_CessAmt"].ToString() != "")
                   {
                       Inst.CessAmt__IM_CessAmt = Convert.ToDouble(Reader["IM_CessAmt"].ToString());
                   }
                   if (Reader["IM_GNetAmt"] != null && Reader["IM_GNetAmt"].ToString() != "")
                   {
                       Inst.GNetAmt__IM_GNetAmt = Convert.ToDouble(Reader["IM_GNetAmt"].ToString());
                   }
                   // A NULL reverse-charge flag is skipped, and the property keeps its initial
                   // value.
                   if (Reader["IM_ReverseCharge"] != null && Reader["IM_ReverseCharge"].ToString() != "")
                   {
                       Inst.ReverseCharge__IM_ReverseCharge = Reader["IM_ReverseCharge"].ToString();
                   }


                   Inst.VchNo__IM_VchNo = Reader["IM_VchNo"].ToString();
                   // GRAmt has no guard, while GRDate on the next line does. A NULL amount fails
                   // the read, but a NULL date is simply not copied.
                   Inst.GRAmt__IM_GRAmt = Convert.ToDouble(Reader["IM_GRAmt"].ToString());
                   if (Reader["IM_GRDate"] != null && Reader["IM_GRDate"].ToString() != "")
                   {
                       Inst.GRDate__IM_GRDate = Convert.ToDateTime(Reader["IM_GRDate"].ToString());
                   }
                   
                   Inst.GrNo__IM_GrNo = Reader["IM_GrNo"].ToString();
                   Inst.CommId__IM_CommId = Convert.ToInt64(Reader["IM_CommId"].ToString());
                   Inst.PackedBy__IM_PackedBy = Reader["IM_PackedBy"].ToString();

                   Inst.AddInStock__IM_AddInStock = Reader["IM_AddInStock"].ToString();
                   Inst.VoucherId__IM_VoucherId = Convert.ToInt64(Reader["IM_VoucherId"].ToString());
                   // PymtDays is an unguarded Int32, so the payment-days column must hold a whole
                   // number.
                   Inst.PymtDays__IM_PymtDays = Convert.ToInt32(Reader["IM_PymtDays"].ToString());
                   Inst.PaymentRemarks__IM_PaymentRemarks = Reader["IM_PaymentRemarks"].ToString();
                   // ChallanIds is copied as raw text without being split or parsed. A NULL leaves
                   // the property at its initial value.
                   if (Reader["IM_ChallanIds"] != null && Reader["IM_ChallanIds"].ToString() != "")
                   {
                       Inst.ChallanId__IM_ChallanIds = Reader["IM_ChallanIds"].ToString();
                   }
                   Inst.Paid__IM_Paid = Reader["IM_Paid"].ToString();
                   Inst.Cleared__IM_Cleared = Reader["IM_Cleared"].ToString();
                   if (Reader["IM_AgentCommPer"] != null && Reader["IM_AgentCommPer"].ToString() != "")
                   {
                       Inst.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(Reader["IM_AgentCommPer"].ToString());
                   }
                   Inst.DeliverdBy__IM_DeliverdBy = Reader["IM_DeliverdBy"].ToString();
                   if (Reader["IM_DiscPer"] != null && Reader["IM_DiscPer"].ToString() != "")
                   {
                       Inst.DiscPer__IM_DiscPer = Convert.ToDouble(Reader["IM_DiscPer"].ToString());
                   }
                   // The twelve Chrg amounts are unguarded doubles, separate from the Charges01 to
                   // Charges15 slots above.
                   Inst.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(Reader["IM_Chrg1Amt"].ToString());
                   Inst.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(Reader["IM_Chrg2Amt"].ToString());
                   Inst.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(Reader["IM_Chrg3Amt"].ToString());
                   Inst.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(Reader["IM_Chrg4Amt"].ToString());
                   Inst.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(Reader["IM_Chrg5Amt"].ToString());
                   Inst.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(Reader["IM_Chrg6Amt"].ToString());
                   Inst.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(Reader["IM_Chrg7Amt"].ToString());
                   Inst.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(Reader["IM_Chrg8Amt"].ToString());
                   Inst.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(Reader["IM_Chrg9Amt"].ToString());
                   Inst.Chrg10Amt__IM_Chrg10Amt = Convert.ToDouble(Reader["IM_Chrg10Amt"].ToString());
                   Inst.Chrg11Amt__IM_Chrg11Amt = Convert.ToDouble(Reader["IM_Chrg11Amt"].ToString());
                    Inst.Chrg12Amt__IM_Chrg12Amt = Convert.ToDouble(Reader["IM_Chrg12Amt"].ToString());
                   Inst.RcvdChallan__IM_RcvdChallan = Reader["IM_RcvdChallan"].ToString();
                   Inst.PackingPaidFlag__IM_PackingPaidFlag = Reader["IM_PackingPaidFlag"].ToString();
                   // Distance must parse as a double. An empty or NULL distance makes the method
                   // return null.
                   Inst.Distance__IM_Distance = Convert.ToDouble(Reader["IM_Distance"].ToString());
                   Inst.vehicleNo__IM_vehicleNo = Reader["IM_vehicleNo"].ToString();
                   if (Reader["IM_OrderId"] != null && Reader["IM_OrderId"].ToString() != "")
                   {
                       Inst.OrderId__IM_OrderId = Convert.ToInt64(Reader["IM_OrderId"].ToString());
                   }
                   // An empty or NULL e-way bill number is stored as an empty string.
                   if (Reader["IM_EwayBillNo"] != null && Reader["IM_EwayBillNo"].ToString() != "")
                   {
                       Inst.EwayBillNo__IM_EwayBillNo = Reader["IM_EwayBillNo"].ToString();
                   }
                   else
                   {
                       Inst.EwayBillNo__IM_EwayBillNo = "";
                   }
                   Inst.ManualCLeared__IM_ManualCLeared = Reader["IM_ManualCLeared"].ToString();
                   // IM_Cleared is read a second time from the same row, so this assignment gives
                   // the same value as the earlier one.
                   Inst.Cleared__IM_Cleared = Reader["IM_Cleared"].ToString();

                   // RcvdAmt is NULL when the B join found no receipts for this RefType. In that
                   // case neither ReceivedAmount nor the received dates are assigned. R_date is
                   // only read when a sum exists.
                   if (Reader["RcvdAmt"] != null && Reader["RcvdAmt"].ToString() != "")
                   {
                       Inst.ReceivedAmount = Convert.ToDouble(Reader["RcvdAmt"].ToString());
                       if (Reader["R_date"] != null && Reader["R_date"].ToString() != "")
                       {
                           // The date of the latest matching receipt goes into both ReceivedDate
                           // and RcvdDate__IM_RcvdDate.
                           Inst.ReceivedDate = Convert.ToDateTime(Reader["R_date"].ToString());
                             Inst.RcvdDate__IM_RcvdDate = Convert.ToDateTime(Reader["R_date"].ToString());
                       }
                   }

                   // The check uses exact double equality. A bill of 1000 with receipts totalling
                   // 1000 gives "T", while receipts of 400 give "F". Any fractional difference in
                   // the sum also gives "F".
                   if (Inst.BillAmt__IM_BillAmt == Inst.ReceivedAmount)
                   {
                       Inst.ReceivedClear = "T";
                   }
                   else
                   {
                       Inst.ReceivedClear = "F";
                   }

                   // The pending amount is the bill minus the receipts. For example, 1000 − 400
                   // gives 600, and overpaying with 1200 gives −200. With no receipts, the
                   // subtraction uses whatever ReceivedAmount held initially.
                   Inst.PendingAmount = Inst.BillAmt__IM_BillAmt - Inst.ReceivedAmount;


                   // Clear and ManualClear come from the R join on reference rows of type 'I'.
                   // When no such row exists, both columns are NULL and each flag defaults to "F".
                   if (Reader["R_Clear"] != null && Reader["R_Clear"].ToString() != "")
                   {
                       Inst.Clear = Reader["R_Clear"].ToString();
                   }
                   else
                   {
                       Inst.Clear = "F";
                   }
                   if (Reader["R_ManualClear"] != null && Reader["R_ManualClear"].ToString() != "")
                   {
                       Inst.ManualClear = Reader["R_ManualClear"].ToString();
                   }
                   else
                   {
                       Inst.ManualClear = "F";
                   }
                   // RMClear and RndFlag come from invoice_master itself and also default to "F"
                   // when NULL or empty.
                   if (Reader["IM_RMClear"] != null && Reader["IM_RMClear"].ToString() != "")
                   {
                       Inst.RMClear__IM_RMClear = Reader["IM_RMClear"].ToString();
                   }
                   else
                   {
                       Inst.RMClear__IM_RMClear = "F";
                   }

                   if (Reader["IM_RndFlag"] != null && Reader["IM_RndFlag"].ToString() != "")
                   {
                       Inst.RndFlag__IM_RndFlag = Reader["IM_RndFlag"].ToString();
                   }
                   else
                   {
                       Inst.RndFlag__IM_RndFlag = "F";
                   }
               }                              
               // The reader is closed after the last row, so the command's connection is free
               // before Inst is returned.
               Reader.Close();

               // Inst is returned whether or not the loop ran. An id with no matching row gives an
               // object with no columns copied, not null.
               return Inst;
           }
           catch (Exception Ex)
           {
               
               // The message joins the runtime class name and the current method name with the
               // exception text. For example: "Err ~ InvoiceDL ~  Read_Invoice_LR()  :   <message>
               // Source : <source>".
               LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
               // MessageBox.Show blocks until the user dismisses it, so the message is written to
               // the log only after that.
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               // Every exception, including a FormatException from any unguarded conversion, ends
               // here. Callers get null and no partly filled Invoice.
               return null;
           }
       }
       #endregion

   }
}
