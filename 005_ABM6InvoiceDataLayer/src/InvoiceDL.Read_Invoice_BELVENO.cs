/*
 * Reads a single invoice header by its id and turns it into a Defination.Invoice, including the
 * names of the linked accounts, the customer's city, the transport account name, received-payment
 * totals and clear flags. One SQL statement does all the lookups. It wraps the joined invoice row
 * in a derived table and left-joins three lookups onto it: reference rows of type 'I' for the
 * clear flags, the summed receipts filtered by the caller's RefType, and the transport account
 * name. The reader loop copies each column onto the object, then derives the received-clear flag
 * and the pending amount from the bill amount and the receipts. The class members cn and
 * LogMessage are written as side effects. Any exception is shown to the user and logged, and the
 * method then returns null, which callers can tell apart from the default object returned when no
 * row matches.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
   public partial class InvoiceDL
    {
        #region Invoice_BELVENO
            /// <summary>
            /// Id is the invoice_master IM_Id to load. RefType is matched against
            /// reference.R_RefType, so it decides which reference rows count as receipts toward
            /// RcvdAmt. When the query yields no row, the result is the freshly constructed Invoice
            /// with every property at its initial value, not null. Null comes back only through the
            /// catch block. Callers therefore need to handle both outcomes: null for a failure and
            /// a default object for a missing invoice.
            /// </summary>
            public Defination.Invoice Read_Invoice_BELVENO(Int64 Id, string RefType)
            {
                // Created before the try so that the method still returns an object when the
                // reader produces no rows. Each row read overwrites the same instance, so if the
                // joins ever return several rows, the values from the last row win.
                Defination.Invoice oInvMaster = new Defination.Invoice();
                // Starts as null so the catch block can tell whether a failure happened before
                // ExecuteReader returned a reader.
                MySqlDataReader oDataReader = null;
                try
                {
                    // Assigns the shared class member cn rather than a local, so the connection
                    // this command runs on is the one the class holds after the call.
                    cn = objCmp.ConnectForReader(0);
                    string strSQL = "";
                    // The invoice join is wrapped in a derived table aliased A, so the outer left
                    // joins below can refer to its columns, such as A.IM_Id and A.IM_TransportId.
                    // The alias A inside the subquery, used for the agent account, is a separate
                    // scope and does not clash with it.
                    strSQL = " select * from ( ";
                    // Four aliases read the same account_master table (C for the customer, A for
                    // the agent, H for the haste id, C2 for the second customer) and expose their
                    // names under distinct column aliases. AD supplies the customer's city.
                    strSQL += "select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName, C2.AM_AccName Cust2Name , AD.AD_City City ";
                    // These are old-style comma joins, so every condition in the WHERE clause acts
                    // as an inner join. If any of the customer, agent, haste or second-customer
                    // ids has no matching account_master row, or the customer has no
                    // account_detail row, the invoice row disappears and the method returns a
                    // default Invoice.
                    strSQL += "  from invoice_master IM , account_master C, account_master A, account_master H, account_master C2 ,  account_detail AD ";
                    // The city comes from the account_detail row of the customer (IM_CustId), not
                    // from the second customer. If the customer has more than one account_detail
                    // row, the query returns one row per detail row, and the last one read decides
                    // City.
                    strSQL += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId  and";
                    // Id is an Int64, so it is written into the SQL text as plain digits. It is
                    // the only filter on invoice_master, which limits the derived table to that
                    // single invoice.
                    strSQL += "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Cust2Id = C2.AM_AccId and IM.IM_Id=" + Id;
                    strSQL += " ) A ";
                    // This left join attaches the clear flags from reference rows whose R_Type is
                    // 'I' and whose R_Id equals the invoice id. When there is no such row, R_Clear
                    // and R_ManualClear come back as NULL and are defaulted to "F" further down.
                    // When there are several, the invoice row is repeated once per match.
                    strSQL += "  left join (select R_ManualClear,R_Clear,R_Id from reference where   R_Type = 'I'  ) R on R.R_Id = A.IM_Id ";
                    // Sums R_Amt and takes the latest R_date over the reference rows that point at
                    // this invoice with the caller's RefType. The subquery also filters on R_RefId
                    // = Id and groups by R_RefId, so it yields at most one row and never
                    // duplicates the invoice row. With no receipts, RcvdAmt and R_date are NULL.
                    strSQL += "  left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId=" + Id + " group by R_RefId ) B on B.R_RefId = A.IM_Id ";
                    // Looks up the transport's account name by IM_TransportId. It is a left join,
                    // so a transport id with no matching account gives a NULL TransportName while
                    // the invoice row is kept.
                    strSQL += "  left join (select AM_AccName TransportName,AM_AccId TransportId from account_master ) T on T.TransportId = A.IM_TransportId; ";
                    MySqlCommand oCmd;
                    oCmd = new MySqlCommand(strSQL, cn);
                    // Only the receipts subquery uses @RefType. A null RefType is bound as an
                    // empty string, so the comparison then matches reference rows whose R_RefType
                    // is '' instead of comparing against SQL NULL.
                    oCmd.Parameters.AddWithValue("@RefType", RefType ?? "");
                    // From here on, any exception in execution or in a conversion jumps to the
                    // catch block, so a single bad column makes the whole call return null.
                    oDataReader = oCmd.ExecuteReader();

                    // Under normal data the query yields one row. The loop copes with zero rows,
                    // leaving the defaults in place, and with duplicated rows, where the last row
                    // wins.
                    while (oDataReader.Read())
                    {
                        // Columns read without a guard go through ToString and Convert. A SQL NULL
                        // arrives as DBNull.Value, and its ToString is "", so Convert.ToInt64("")
                        // throws a FormatException and the method returns null. Any column read
                        // this way must be non-NULL in the database.
                        oInvMaster.Id__IM_Id = Convert.ToInt64(oDataReader["IM_Id"].ToString());
                        oInvMaster.MacId__IM_MacId = Convert.ToInt32(oDataReader["IM_MacId"].ToString());
                        oInvMaster.RecordId__IM_RecId = Convert.ToInt32(oDataReader["IM_RecId"].ToString());
                        oInvMaster.UserId__IM_UserId = Convert.ToInt32(oDataReader["IM_UserId"].ToString());
                        oInvMaster.Type__IM_Type = oDataReader["IM_Type"].ToString();
                        // The != null test does not catch SQL NULL, because the reader returns
                        // DBNull.Value rather than null. The != "" test is the one that catches
                        // it, since DBNull prints as an empty string. A NULL tax type id therefore
                        // leaves the property at its initial value.
                        if (oDataReader["IM_TaxTypeId"] != null && oDataReader["IM_TaxTypeId"].ToString() != "")
                        { oInvMaster.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(oDataReader["IM_TaxTypeId"].ToString()); }
                        if (oDataReader["IM_InvoiceTypeId"] != null && oDataReader["IM_InvoiceTypeId"].ToString() != "")
                        { oInvMaster.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(oDataReader["IM_InvoiceTypeId"].ToString()); }
                        oInvMaster.Prefix__IM_Prefix = oDataReader["IM_Prefix"].ToString();
                        oInvMaster.Suffix__IM_Suffix = oDataReader["IM_Suffix"].ToString();
                        oInvMaster.StrInvNo__IM_StrInvNo = oDataReader["IM_StrInvNo"].ToString();
                        // Convert.ToInt32 on text accepts only integer digits. A NULL invoice
                        // number, or a value printed with a decimal point, throws and ends the
                        // read with null.
                        oInvMaster.InvNo__IM_InvNo = Convert.ToInt32(oDataReader["IM_InvNo"].ToString());
                        if (oDataReader["IM_Date"] != null && oDataReader["IM_Date"].ToString() != "")
                        { oInvMaster.Date__IM_Date = Convert.ToDateTime(oDataReader["IM_Date"].ToString()); }
                        if (oDataReader["IM_Time"] != null && oDataReader["IM_Time"].ToString() != "")
                        { oInvMaster.Time__IM_Time = Convert.ToDateTime(oDataReader["IM_Time"].ToString()); }
                        // char.Parse demands exactly one character. A NULL flag is skipped by the
                        // guard, but stored text longer than one character throws.
                        if (oDataReader["IM_CommFlag"] != null && oDataReader["IM_CommFlag"].ToString() != "")
                        { oInvMaster.CommFlag__IM_CommFlag = char.Parse(oDataReader["IM_CommFlag"].ToString()); }
                        oInvMaster.InvoiceNumber__IM_InvoiceNo = oDataReader["IM_InvoiceNo"].ToString();
                        if (oDataReader["IM_EntryDate"] != null && oDataReader["IM_EntryDate"].ToString() != "")
                        { oInvMaster.EntryDate__IM_EntryDate = Convert.ToDateTime(oDataReader["IM_EntryDate"].ToString()); }
                        oInvMaster.OrderNo__IM_OrderNo = oDataReader["IM_OrderNo"].ToString();
                        if (oDataReader["IM_OrderDate"] != null && oDataReader["IM_OrderDate"].ToString() != "")
                        { oInvMaster.OrderDate__IM_OrderDate = Convert.ToDateTime(oDataReader["IM_OrderDate"].ToString()); }
                        oInvMaster.ChallanNo__IM_ChallanNo = oDataReader["IM_ChallanNo"].ToString();
                        if (oDataReader["IM_ChallanDate"] != null && oDataReader["IM_ChallanDate"].ToString() != "")
                        { oInvMaster.ChallanDate__IM_ChallanDate = Convert.ToDateTime(oDataReader["IM_ChallanDate"].ToString()); }
                        oInvMaster.LRNo__IM_LRNo = oDataReader["IM_LRNo"].ToString();
                        if (oDataReader["IM_LRDate"] != null && oDataReader["IM_LRDate"].ToString() != "")
                        { oInvMaster.LRDate__IM_LRDate = Convert.ToDateTime(oDataReader["IM_LRDate"].ToString()); }
                        oInvMaster.CustRefNo__IM_CustRefNo = oDataReader["IM_CustRefNo"].ToString();
                        oInvMaster.OtherRef__IM_OtherRef = oDataReader["IM_OtherRef"].ToString();
                        oInvMaster.BaleNo__IM_BaleNo = oDataReader["IM_BaleNo"].ToString();
                        // The bale count has no guard, so a NULL IM_NoOfBale sends the whole call
                        // to the catch block.
                        oInvMaster.NoOFBale__IM_NoOfBale = Convert.ToInt32(oDataReader["IM_NoOfBale"].ToString());
                        oInvMaster.CashCredit__IM_CashCredit = oDataReader["IM_CashCredit"].ToString();
                        oInvMaster.PartyId__IM_CPartyId = Convert.ToInt32(oDataReader["IM_CPartyId"].ToString());

                        // Convert.ToBoolean on a string accepts only "True" or "False", ignoring
                        // case and surrounding whitespace. Any other text, including "", throws.
                        oInvMaster.IsExportIGST__IM_IsExportIGST = Convert.ToBoolean(oDataReader["IM_IsExportIGST"].ToString());
                        oInvMaster.CustomerId__IM_CustId = Convert.ToInt32(oDataReader["IM_CustId"].ToString());
                        // CustName comes from the inner-joined customer account, so the row always
                        // has this column. A NULL AM_AccName still reads as "" through ToString.
                        oInvMaster.CustName = oDataReader["CustName"].ToString();
                        oInvMaster.Customer2Id__IM_Cust2Id = Convert.ToInt32(oDataReader["IM_Cust2Id"].ToString());
                        oInvMaster.Customer2Name = oDataReader["Cust2Name"].ToString();
                       

                        // This city belongs to the first customer's account_detail row, as
                        // explained at the join above.
                        oInvMaster.City = oDataReader["City"].ToString();
                        
                        oInvMaster.CustomerAdd__IM_CustAdd = oDataReader["IM_CustAdd"].ToString();
                        oInvMaster.SuppId__IM_SuppId = Convert.ToInt32(oDataReader["IM_SuppId"].ToString());
                        // A NULL or empty transport id is stored as 0 instead of leaving the
                        // property at its initial value. In that case the transport left join also
                        // finds no name.
                        if (oDataReader["IM_TransportId"] != null && oDataReader["IM_TransportId"].ToString() != "")
                        { oInvMaster.TransportId__IM_TransportId = Convert.ToInt32(oDataReader["IM_TransportId"].ToString()); }
                        else { oInvMaster.TransportId__IM_TransportId = 0; }
                        oInvMaster.SalesAccId__IM_SalesAccId = Convert.ToInt32(oDataReader["IM_SalesAccId"].ToString());
                        if (oDataReader["IM_Tax1AccId"] != null && oDataReader["IM_Tax1AccId"].ToString() != "") { oInvMaster.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(oDataReader["IM_Tax1AccId"].ToString()); }
                        if (oDataReader["IM_Tax2AccId"] != null && oDataReader["IM_Tax2AccId"].ToString() != "") { oInvMaster.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(oDataReader["IM_Tax2AccId"].ToString()); }

                        oInvMaster.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(oDataReader["IM_SalesDrAccId"].ToString());
                        oInvMaster.AgentId__IM_AgentId = Convert.ToInt32(oDataReader["IM_AgentId"].ToString());

                        if (oDataReader["IM_RateListId"] != null && oDataReader["IM_RateListId"].ToString() != "") { oInvMaster.RateListId__IM_RateListId = Convert.ToInt64(oDataReader["IM_RateListId"].ToString()); }

                        // AgentName and HasteName come from the inner joins on IM_AgentId and
                        // IM_HasteId, so they are present whenever a row came back at all.
                        oInvMaster.AgentName = oDataReader["AgentName"].ToString();
                        oInvMaster.SubAgentId__IM_SubAgentId = Convert.ToInt32(oDataReader["IM_SubAgentId"].ToString());
                        oInvMaster.HasteId__IM_HasteId = Convert.ToInt32(oDataReader["IM_HasteId"].ToString());
                        oInvMaster.HasteName = oDataReader["HasteName"].ToString();
                        if (oDataReader["IM_TransportId"] != null && oDataReader["IM_TransportId"].ToString() != "")
                        { oInvMaster.TransportId__IM_TransportId = Convert.ToInt32(oDataReader["IM_TransportId"].ToString()); }
                        // Two different transport texts are kept. TransportName__IM_Transport is
                        // the text stored on the invoice itself, while TransportName is the
                        // account name found through the left join on IM_TransportId.
                        oInvMaster.TransportName__IM_Transport = oDataReader["IM_Transport"].ToString();
                        // TransportName is pre-set to "". A NULL from the left join also reads as
                        // "" through ToString, so the property ends up "" whenever no transport
                        // account matched.
                        oInvMaster.TransportName = "";
                        if (oDataReader["TransportName"] != null) oInvMaster.TransportName = oDataReader["TransportName"].ToString();
                        // A NULL or empty delivery-paid flag becomes "", so callers always get a
                        // string here rather than the property's initial value.
                        if (oDataReader["IM_DeliveryPaidFlag"] != null && oDataReader["IM_DeliveryPaidFlag"].ToString() != "") { oInvMaster.DeliveryPaidFlag__IM_DeliveryPaidFlag = oDataReader["IM_DeliveryPaidFlag"].ToString(); }
                        else { oInvMaster.DeliveryPaidFlag__IM_DeliveryPaidFlag = ""; }
                        oInvMaster.From__IM_From = oDataReader["IM_From"].ToString();
                        oInvMaster.To__IM_To = oDataReader["IM_To"].ToString();
                        oInvMaster.DeliveryAt__IM_DeliveryAt = oDataReader["IM_DeliveryAt"].ToString();
                        oInvMaster.Freight__IM_Freight = oDataReader["IM_Freight"].ToString();
                        oInvMaster.Weight__IM_Weight = oDataReader["IM_Weight"].ToString();
                        oInvMaster.Courier__IM_Courier = oDataReader["IM_Courier"].ToString();
                        oInvMaster.Insurance__IM_Insurance = oDataReader["IM_Insurance"].ToString();
                        oInvMaster.Rno__IM_RNo = oDataReader["IM_Rno"].ToString();
                        oInvMaster.Remarks1__IM_Remarks1 = oDataReader["IM_Remarks1"].ToString();
                        oInvMaster.Remarks2__IM_Remarks2 = oDataReader["IM_Remarks2"].ToString();
                        oInvMaster.Remarks3__IM_Remarks3 = oDataReader["IM_Remarks3"].ToString();
                        oInvMaster.Note1__IM_Note1 = oDataReader["IM_Note1"].ToString();
                        oInvMaster.Note2__IM_Note2 = oDataReader["IM_Note2"].ToString();
                        oInvMaster.Note3__IM_Note3 = oDataReader["IM_Note3"].ToString();
                        oInvMaster.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(oDataReader["IM_TotalAmt01"].ToString());
                        oInvMaster.Charges01Desc__IM_Charges01Desc = oDataReader["IM_Charges01Desc"].ToString();
                        // Percentages are kept as raw strings and never parsed, so blank or
                        // non-numeric text passes through unchanged and cannot make the read fail.
                        oInvMaster.Charges01Perc__IM_Charges01Perc = oDataReader["IM_Charges01Perc"].ToString();
                        oInvMaster.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(oDataReader["IM_Charges01Amt"].ToString());
                        oInvMaster.Charges02Desc__IM_Charges02Desc = oDataReader["IM_Charges02Desc"].ToString();
                        oInvMaster.Charges02Perc__IM_Charges02Perc = oDataReader["IM_Charges02Perc"].ToString();
                        oInvMaster.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(oDataReader["IM_Charges02Amt"].ToString());
                        oInvMaster.Charges03Desc__IM_Charges03Desc = oDataReader["IM_Charges03Desc"].ToString();
                        oInvMaster.Charges03Perc__IM_Charges03Perc = oDataReader["IM_Charges03Perc"].ToString();
                        oInvMaster.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(oDataReader["IM_Charges03Amt"].ToString());
                        oInvMaster.Charges04Desc__IM_Charges04Desc = oDataReader["IM_Charges04Desc"].ToString();
                        oInvMaster.Charges04Perc__IM_Charges04Perc = oDataReader["IM_Charges04Perc"].ToString();
                        oInvMaster.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(oDataReader["IM_Charges04Amt"].ToString());
                        oInvMaster.Charges05Desc__IM_Charges05Desc = oDataReader["IM_Charges05Desc"].ToString();
                        oInvMaster.Charges05Perc__IM_Charges05Perc = oDataReader["IM_Charges05Perc"].ToString();
                        oInvMaster.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(oDataReader["IM_Charges05Amt"].ToString());
                        // The subtotal follows the same pattern as the first charge group: it is
                        // unguarded, so it must be non-NULL.
                        oInvMaster.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(oDataReader["IM_TotalAmt02"].ToString());
                        oInvMaster.Tax01Desc__IM_Tax01Desc = oDataReader["IM_Tax01Desc"].ToString();
                        oInvMaster.Tax01Perc__IM_Tax01Perc = oDataReader["IM_Tax01Perc"].ToString();
                        oInvMaster.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(oDataReader["IM_Tax01Amt"].ToString());
                        oInvMaster.Tax02Desc__IM_Tax02Desc = oDataReader["IM_Tax02Desc"].ToString();
                        oInvMaster.Tax02Perc__IM_Tax02Perc = oDataReader["IM_Tax02Perc"].ToString();
                        oInvMaster.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(oDataReader["IM_Tax02Amt"].ToString());
                        oInvMaster.Tax03Des__IM_Tax03Desc = oDataReader["IM_Tax03Desc"].ToString();
                        oInvMaster.Tax03Perc__IM_Tax03Perc = oDataReader["IM_Tax03Perc"].ToString();
                        oInvMaster.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(oDataReader["IM_Tax03Amt"].ToString());
                        oInvMaster.Tax04Desc__IM_Tax04Desc = oDataReader["IM_Tax04Desc"].ToString();
                        oInvMaster.Tax04Perc__IM_Tax04Perc = oDataReader["IM_Tax04Perc"].ToString();
                        oInvMaster.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(oDataReader["IM_Tax04Amt"].ToString());
                        oInvMaster.Tax05Desc__IM_Tax05Desc = oDataReader["IM_Tax05Desc"].ToString();
                        oInvMaster.Tax05Perc__IM_Tax05Perc = oDataReader["IM_Tax05Perc"].ToString();
                        oInvMaster.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(oDataReader["IM_Tax05Amt"].ToString());
                        // The third running total sits between tax slots 01–05 and charge slots
                        // 06–10, and is read like the other totals.
                        oInvMaster.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(oDataReader["IM_TotalAmt03"].ToString());
                        oInvMaster.Charges06Desc__IM_Charges06Desc = oDataReader["IM_Charges06Desc"].ToString();
                        oInvMaster.Charges06Perc__IM_Charges06Perc = oDataReader["IM_Charges06Perc"].ToString();
                        oInvMaster.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(oDataReader["IM_Charges06Amt"].ToString());
                        oInvMaster.Charges07Desc__IM_Charges07Desc = oDataReader["IM_Charges07Desc"].ToString();
                        oInvMaster.Charges07Perc__IM_Charges07Perc = oDataReader["IM_Charges07Perc"].ToString();
                        oInvMaster.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(oDataReader["IM_Charges07Amt"].ToString());
                        oInvMaster.Charges08Desc__IM_Charges08Desc = oDataReader["IM_Charges08Desc"].ToString();
                        oInvMaster.Charges08Perc__IM_Charges08Perc = oDataReader["IM_Charges08Perc"].ToString();
                        oInvMaster.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(oDataReader["IM_Charges08Amt"].ToString());
                        oInvMaster.Charges09Desc__IM_Charges09Desc = oDataReader["IM_Charges09Desc"].ToString();
                        oInvMaster.Charges09Perc__IM_Charges09Perc = oDataReader["IM_Charges09Perc"].ToString();
                        oInvMaster.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(oDataReader["IM_Charges09Amt"].ToString());
                        oInvMaster.Charges10Desc__IM_Charges10Desc = oDataReader["IM_Charges10Desc"].ToString();
                        oInvMaster.Charges10Perc__IM_Charges10Perc = oDataReader["IM_Charges10Perc"].ToString();
                        oInvMaster.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(oDataReader["IM_Charges10Amt"].ToString());
                        // The fourth total is followed by tax slots 06–10, whose description
                        // properties start with a lowercase "tax" while the column names keep
                        // "Tax".
                        oInvMaster.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(oDataReader["IM_TotalAmt04"].ToString());
                        oInvMaster.tax06Desc__IM_Tax06Desc = oDataReader["IM_Tax06Desc"].ToString();
                        oInvMaster.Tax06Perc__IM_Tax06Perc = oDataReader["IM_Tax06Perc"].ToString();
                        oInvMaster.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(oDataReader["IM_Tax06Amt"].ToString());
                        oInvMaster.tax07Desc__IM_Tax07Desc = oDataReader["IM_Tax07Desc"].ToString();
                        oInvMaster.Tax07Perc__IM_Tax07Perc = oDataReader["IM_Tax07Perc"].ToString();
                        oInvMaster.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(oDataReader["IM_Tax07Amt"].ToString());
                        oInvMaster.tax08Desc__IM_Tax08Desc = oDataReader["IM_Tax08Desc"].ToString();
                        oInvMaster.Tax08Perc__IM_Tax08Perc = oDataReader["IM_Tax08Perc"].ToString();
                        oInvMaster.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(oDataReader["IM_Tax08Amt"].ToString());
                        oInvMaster.tax09Desc__IM_Tax09Desc = oDataReader["IM_Tax09Desc"].ToString();
                        oInvMaster.Tax09Perc__IM_Tax09Perc = oDataReader["IM_Tax09Perc"].ToString();
                        oInvMaster.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(oDataReader["IM_Tax09Amt"].ToString());
                        oInvMaster.tax10Desc__IM_Tax10Desc = oDataReader["IM_Tax10Desc"].ToString();
                        oInvMaster.Tax10Perc__IM_Tax10Perc = oDataReader["IM_Tax10Perc"].ToString();
                        oInvMaster.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(oDataReader["IM_Tax10Amt"].ToString());
                        // The fifth total precedes charge slots 11–15, which complete the fifteen
                        // charge slots read here.
                        oInvMaster.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(oDataReader["IM_TotalAmt05"].ToString());
                        oInvMaster.Charges11Desc__IM_Charges11Desc = oDataReader["IM_Charges11Desc"].ToString();
                        oInvMaster.Charges11Perc__IM_Charges11Perc = oDataReader["IM_Charges11Perc"].ToString();
                        oInvMaster.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(oDataReader["IM_Charges11Amt"].ToString());
                        oInvMaster.Charges12Desc__IM_Charges12Desc = oDataReader["IM_Charges12Desc"].ToString();
                        oInvMaster.Charges12Perc__IM_Charges12Perc = oDataReader["IM_Charges12Perc"].ToString();
                        oInvMaster.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(oDataReader["IM_Charges12Amt"].ToString());
                        oInvMaster.Charges13Desc__IM_Charges13Desc = oDataReader["IM_Charges13Desc"].ToString();
                        oInvMaster.Charges13Perc__IM_Charges13Perc = oDataReader["IM_Charges13Perc"].ToString();
                        oInvMaster.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(oDataReader["IM_Charges13Amt"].ToString());
                        oInvMaster.Charges14Desc__IM_Charges14Desc = oDataReader["IM_Charges14Desc"].ToString();
                        oInvMaster.Charges14Perc__IM_Charges14Perc = oDataReader["IM_Charges14Perc"].ToString();
                        oInvMaster.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(oDataReader["IM_Charges14Amt"].ToString());
                        oInvMaster.Charges15Desc__IM_Charges15Desc = oDataReader["IM_Charges15Desc"].ToString();
                        oInvMaster.Charges15Perc__IM_Charges15Perc = oDataReader["IM_Charges15Perc"].ToString();
                        oInvMaster.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(oDataReader["IM_Charges15Amt"].ToString());
                        // The sixth total is followed by round-off and the bill amount.
                        // BillAmt__IM_BillAmt feeds the received-clear and pending-amount
                        // calculations later in the loop.
                        oInvMaster.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(oDataReader["IM_TotalAmt06"].ToString());
                        oInvMaster.RoundOff__IM_RndOff = Convert.ToDouble(oDataReader["IM_RndOff"].ToString());
                        // Because IM_BillAmt is read without a guard, a NULL bill amount throws
                        // here before the payment comparison is reached.
                        oInvMaster.BillAmt__IM_BillAmt = Convert.ToDouble(oDataReader["IM_BillAmt"].ToString());
                        // The reference amount is stored on the invoice row. It is separate from
                        // the receipts summed by the B subquery.
                        oInvMaster.RefAmt__IM_RefAmt = Convert.ToDouble(oDataReader["IM_RefAmt"].ToString());
                        // Account ids for all fifteen charge slots, and for the ten tax slots
                        // after them, are read as Int64 without guards. Every one of these columns
                        // needs a non-NULL integer, or the read returns null.
                        oInvMaster.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(oDataReader["IM_Charges01AccId"].ToString());
                        oInvMaster.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(oDataReader["IM_Charges02AccId"].ToString());
                        oInvMaster.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(oDataReader["IM_Charges03AccId"].ToString());
                        oInvMaster.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(oDataReader["IM_Charges04AccId"].ToString());
                        oInvMaster.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(oDataReader["IM_Charges05AccId"].ToString());
                        oInvMaster.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(oDataReader["IM_Charges06AccId"].ToString());
                        oInvMaster.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(oDataReader["IM_Charges07AccId"].ToString());
                        oInvMaster.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(oDataReader["IM_Charges08AccId"].ToString());
                        oInvMaster.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(oDataReader["IM_Charges09AccId"].ToString());
                        oInvMaster.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(oDataReader["IM_Charges10AccId"].ToString());
                        oInvMaster.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(oDataReader["IM_Charges11AccId"].ToString());
                        oInvMaster.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(oDataReader["IM_Charges12AccId"].ToString());
                        oInvMaster.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(oDataReader["IM_Charges13AccId"].ToString());
                        oInvMaster.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(oDataReader["IM_Charges14AccId"].ToString());
                        oInvMaster.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(oDataReader["IM_Charges15AccId"].ToString());
                        // The tax account ids cover slots 01 to 10, matching the ten tax
                        // description, percentage and amount groups read above.
                        oInvMaster.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(oDataReader["IM_Tax01AccId"].ToString());
                        oInvMaster.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(oDataReader["IM_Tax02AccId"].ToString());
                        oInvMaster.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(oDataReader["IM_Tax03AccId"].ToString());
                        oInvMaster.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(oDataReader["IM_Tax04AccId"].ToString());
                        oInvMaster.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(oDataReader["IM_Tax05AccId"].ToString());
                        oInvMaster.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(oDataReader["IM_Tax06AccId"].ToString());
                        oInvMaster.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(oDataReader["IM_Tax07AccId"].ToString());
                        oInvMaster.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(oDataReader["IM_Tax08AccId"].ToString());
                        oInvMaster.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(oDataReader["IM_Tax09AccId"].ToString());
                        oInvMaster.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(oDataReader["IM_Tax10AccId"].ToString());
                        oInvMaster.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(oDataReader["IM_RndOffAccId"].ToString());
                        // The piece and metre totals and the GST summary amounts after them are
                        // guarded. When a column is NULL, its property simply keeps its initial
                        // value instead of failing.
                        if (oDataReader["IM_Pcs"] != null && oDataReader["IM_Pcs"].ToString() != "")
                        { oInvMaster.Pcs__IM_Pcs = Convert.ToDouble(oDataReader["IM_Pcs"].ToString()); }
                        if (oDataReader["IM_Mtrs"] != null && oDataReader["IM_Mtrs"].ToString() != "")
                        { oInvMaster.Mtrs__IM_Mtrs = Convert.ToDouble(oDataReader["IM_Mtrs"].ToString()); }
                        if (oDataReader["IM_GTotalAmt01"] != null && oDataReader["IM_GTotalAmt01"].ToString() != "")
                        { oInvMaster.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(oDataReader["IM_GTotalAmt01"].ToString()); }
                        if (oDataReader["IM_GDiscAmt"] != null && oDataReader["IM_GDiscAmt"].ToString() != "")
                        { oInvMaster.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(oDataReader["IM_GDiscAmt"].ToString()); }
                        if (oDataReader["IM_GTaxable"] != null && oDataReader["IM_GTaxable"].ToString() != "")
                        { oInvMaster.GTaxable__IM_GTaxable = Convert.ToDouble(oDataReader["IM_GTaxable"].ToString()); }
                        if (oDataReader["IM_GIGST"] != null && oDataReader["IM_GIGST"].ToString() != "")
                        { oInvMaster.GIGST__IM_GIGST = Convert.ToDouble(oDataReader["IM_GIGST"].ToString()); }
                        if (oDataReader["IM_GSGST"] != null && oDataReader["IM_GSGST"].ToString() != "")
                        { oInvMaster.GSGST__IM_GSGST = Convert.ToDouble(oDataReader["IM_GSGST"].ToString()); }
                        if (oDataReader["IM_GCGST"] != null && oDataReader["IM_GCGST"].ToString() != "")
                        { oInvMaster.GCGST__IM_GCGST = Convert.ToDouble(oDataReader["IM_GCGST"].ToString()); }
                        if (oDataReader["IM_GST"] != null && oDataReader["IM_GST"].ToString() != "")
                        { oInvMaster.GST__IM_GST = Convert.ToDouble(oDataReader["IM_GST"].ToString()); }
                        if (oDataReader["IM_CessAmt"] != null && oDataReader["IM_CessAmt"].ToString() != "")
                        { oInvMaster.CessAmt__IM_CessAmt = Convert.ToDouble(oDataReader["IM_CessAmt"].ToString()); }
                        if (oDataReader["IM_GNetAmt"] != null && oDataReader["IM_GNetAmt"].ToString() != "")
                        { oInvMaster.GNetAmt__IM_GNetAmt = Convert.ToDouble(oDataReader["IM_GNetAmt"].ToString()); }
                        if (oDataReader["IM_RndOff"] != null && oDataReader["IM_RndOff"].ToString() != "")
                        { oInvMaster.RoundOff__IM_RndOff = Convert.ToDouble(oDataReader["IM_RndOff"].ToString()); }
                        if (oDataReader["IM_ReverseCharge"] != null && oDataReader["IM_ReverseCharge"].ToString() != "")
                        { oInvMaster.ReverseCharge__IM_ReverseCharge = oDataReader["IM_ReverseCharge"].ToString(); }

                        // The voucher number is copied as text, so a NULL becomes "".
                        oInvMaster.VchNo__IM_VchNo = oDataReader["IM_VchNo"].ToString();
                        // The GR amount has no guard, unlike the GR date below it, so a NULL
                        // amount fails the read while a NULL date is skipped.
                        oInvMaster.GRAmt__IM_GRAmt = Convert.ToDouble(oDataReader["IM_GRAmt"].ToString());
                        if (oDataReader["IM_GRDate"] != null && oDataReader["IM_GRDate"].ToString() != "")
                        { oInvMaster.GRDate__IM_GRDate = Convert.ToDateTime(oDataReader["IM_GRDate"].ToString()); }
                        oInvMaster.GrNo__IM_GrNo = oDataReader["IM_GrNo"].ToString();
                        // The commission id is another unguarded Int64 conversion.
                        oInvMaster.CommId__IM_CommId = Convert.ToInt64(oDataReader["IM_CommId"].ToString());
                        // RcvdAmt is non-NULL only when the receipts subquery matched at least one
                        // reference row. With no receipts, ReceivedAmount keeps the value the new
                        // Invoice started with, and so do both received dates.
                        if (oDataReader["RcvdAmt"] != null && oDataReader["RcvdAmt"].ToString() != "")
                        {
                            oInvMaster.ReceivedAmount = Convert.ToDouble(oDataReader["RcvdAmt"].ToString());
                            // The date is nested under the amount check, so a receipt date is
                            // recorded only when an amount was also found.
                            if (oDataReader["R_date"] != null && oDataReader["R_date"].ToString() != "")
                            {
                                oInvMaster.ReceivedDate = Convert.ToDateTime(oDataReader["R_date"].ToString());
                                // RcvdDate__IM_RcvdDate is filled from the latest reference date
                                // (MAX of R_date), not from an invoice_master column, so it always
                                // equals ReceivedDate.
                                oInvMaster.RcvdDate__IM_RcvdDate = Convert.ToDateTime(oDataReader["R_date"].ToString());

                            }
                        }

                        oInvMaster.PackedBy__IM_PackedBy = oDataReader["IM_PackedBy"].ToString();


                        // This is exact double equality. For example, a bill of 1180 with 1180
                        // received gives "T". With 1000 received it gives "F" and a pending amount
                        // of 180, and with 1200 received it also gives "F", with a pending amount
                        // of -20.
                        if (oInvMaster.BillAmt__IM_BillAmt == oInvMaster.ReceivedAmount)
                        {
                            oInvMaster.ReceivedClear = "T";
                        }
                        else
                        {
                            oInvMaster.ReceivedClear = "F";
                        }
                        // Computed after ReceivedAmount is final for this row, so pending amount
                        // equals bill amount minus received amount. With no receipts it is
                        // measured against ReceivedAmount's initial value.
                        oInvMaster.PendingAmount = oInvMaster.BillAmt__IM_BillAmt - oInvMaster.ReceivedAmount;
                        oInvMaster.AddInStock__IM_AddInStock = oDataReader["IM_AddInStock"].ToString();
                        // The voucher id and the payment days that follow are unguarded integer
                        // conversions, so both columns must be non-NULL.
                        oInvMaster.VoucherId__IM_VoucherId = Convert.ToInt64(oDataReader["IM_VoucherId"].ToString());
                        oInvMaster.PymtDays__IM_PymtDays = Convert.ToInt32(oDataReader["IM_PymtDays"].ToString());
                        oInvMaster.PaymentRemarks__IM_PaymentRemarks = oDataReader["IM_PaymentRemarks"].ToString();
                        // A NULL or empty challan id list leaves ChallanId__IM_ChallanIds at its
                        // initial value rather than setting it to "".
                        if (oDataReader["IM_ChallanIds"] != null && oDataReader["IM_ChallanIds"].ToString() != "")
                        { oInvMaster.ChallanId__IM_ChallanIds = oDataReader["IM_ChallanIds"].ToString(); }
                        oInvMaster.Paid__IM_Paid = oDataReader["IM_Paid"].ToString();
                        oInvMaster.Cleared__IM_Cleared = oDataReader["IM_Cleared"].ToString();
                        if (oDataReader["IM_AgentCommPer"] != null && oDataReader["IM_AgentCommPer"].ToString() != "")
                        { oInvMaster.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(oDataReader["IM_AgentCommPer"].ToString()); }
                        oInvMaster.DeliverdBy__IM_DeliverdBy = oDataReader["IM_DeliverdBy"].ToString();
                        if (oDataReader["IM_DiscPer"] != null && oDataReader["IM_DiscPer"].ToString() != "")
                        { oInvMaster.DiscPer__IM_DiscPer = Convert.ToDouble(oDataReader["IM_DiscPer"].ToString()); }
                        // The nine Chrg amounts are read without guards, so each column must hold
                        // a number.
                        oInvMaster.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(oDataReader["IM_Chrg1Amt"].ToString());
                        oInvMaster.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(oDataReader["IM_Chrg2Amt"].ToString());
                        oInvMaster.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(oDataReader["IM_Chrg3Amt"].ToString());
                        oInvMaster.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(oDataReader["IM_Chrg4Amt"].ToString());
                        oInvMaster.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(oDataReader["IM_Chrg5Amt"].ToString());
                        oInvMaster.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(oDataReader["IM_Chrg6Amt"].ToString());
                        oInvMaster.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(oDataReader["IM_Chrg7Amt"].ToString());
                        oInvMaster.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(oDataReader["IM_Chrg8Amt"].ToString());
                        oInvMaster.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(oDataReader["IM_Chrg9Amt"].ToString());
                        oInvMaster.RcvdChallan__IM_RcvdChallan = oDataReader["IM_RcvdChallan"].ToString();
                        oInvMaster.PackingPaidFlag__IM_PackingPaidFlag = oDataReader["IM_PackingPaidFlag"].ToString();
                        // Distance is parsed as a double with no guard. A NULL distance fails the
                        // read, while the vehicle number that follows is plain text.
                        oInvMaster.Distance__IM_Distance = Convert.ToDouble(oDataReader["IM_Distance"].ToString());
                        oInvMaster.vehicleNo__IM_vehicleNo = oDataReader["IM_vehicleNo"].ToString();
                        // The order id is optional: a NULL leaves the property untouched.
                        if (oDataReader["IM_OrderId"] != null && oDataReader["IM_OrderId"].ToString() != "")
                        { oInvMaster.OrderId__IM_OrderId = Convert.ToInt64(oDataReader["IM_OrderId"].ToString()); }

                        // An absent e-way bill number becomes "", so callers always see a string
                        // here.
                        if (oDataReader["IM_EwayBillNo"] != null && oDataReader["IM_EwayBillNo"].ToString() != "")
                        { oInvMaster.EwayBillNo__IM_EwayBillNo = oDataReader["IM_EwayBillNo"].ToString(); }
                        else { oInvMaster.EwayBillNo__IM_EwayBillNo = ""; }
                        oInvMaster.ManualCLeared__IM_ManualCLeared = oDataReader["IM_ManualCLeared"].ToString();
                        oInvMaster.Cleared__IM_Cleared = oDataReader["IM_Cleared"].ToString();
                        // R_Clear comes from the left-joined reference row of type 'I'. When no
                        // such row exists, the flag defaults to "F".
                        if (oDataReader["R_Clear"] != null && oDataReader["R_Clear"].ToString() != "")
                        { oInvMaster.Clear = oDataReader["R_Clear"].ToString(); }
                        else
                        { oInvMaster.Clear = "F"; }

                        // R_ManualClear follows the same rule: it is the reference row's value, or
                        // "F" when there is no row.
                        if (oDataReader["R_ManualClear"] != null && oDataReader["R_ManualClear"].ToString() != "")
                        { oInvMaster.ManualClear = oDataReader["R_ManualClear"].ToString(); }
                        else
                        { oInvMaster.ManualClear = "F"; }
                        // The invoice's own RM clear flag also falls back to "F" when it is NULL
                        // or empty.
                        if (oDataReader["IM_RMClear"] != null && oDataReader["IM_RMClear"].ToString() != "")
                        { oInvMaster.RMClear__IM_RMClear = oDataReader["IM_RMClear"].ToString(); }
                        else { oInvMaster.RMClear__IM_RMClear = "F"; }
                       

                        // The round flag is the last value copied. Like the other clear flags, it
                        // falls back to "F".
                        if (oDataReader["IM_RndFlag"] != null && oDataReader["IM_RndFlag"].ToString() != "")
                        { oInvMaster.RndFlag__IM_RndFlag = oDataReader["IM_RndFlag"].ToString(); }
                        else { oInvMaster.RndFlag__IM_RndFlag = "F"; }
                    }

                    // The reader is closed before returning so that it does not stay open on the
                    // shared connection.
                    oDataReader.Close();
                    // Reaching this line means every unguarded conversion succeeded for every row
                    // read, or that there were no rows at all.
                    return oInvMaster;
                }
                catch (Exception ex)
                {
                    // The reader is null if the failure happened before ExecuteReader returned,
                    // for example while connecting or executing. In that case there is nothing to
                    // close.
                    if (oDataReader != null && !oDataReader.IsClosed) oDataReader.Close();
                    // The log line takes the form "Err ~ InvoiceDL ~  Read_Invoice_BELVENO()  :
                    // <message> Source : <source>".
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    // MessageBox.Show blocks the calling thread until the user dismisses the
                    // dialog, so the log entry on the next line is written only after that.
                    MessageBox.Show(LogMessage);
                    // The same text that was shown to the user is written to the exception log
                    // held by oGlobal.
                    oGlobal.objLog.WriteExceptionLog(LogMessage);

                    // Null signals failure. A missing invoice instead returns the default object
                    // created at the start of the method.
                    return null;
                }
            }
        #endregion

    }
}
