/*
 * Loads one invoice together with what has been received against it. A single MySQL query joins
 * the invoice_master row to account_master four times, giving the customer, agent, haste and
 * rate-list names, and to account_detail for the customer's city. It then left-joins the total and
 * latest date of the reference rows that match the given reference type. Each column of the result
 * is copied into a new Invoice, and the paid-in-full flag and the pending amount are then worked
 * out from the bill amount and the received sum. The method uses the class members cn, objCmp,
 * LogMessage and oGlobal. On any exception it closes the reader, shows and logs the error, and
 * returns null.
 */
using System;
using System.Linq;
using ABM6_Invoice.Defination;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using MySql.Data.MySqlClient;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {


        #region Speacial Reading Methods
        /// <summary>
        /// Returns the Invoice whose IM_Id equals Id, with received figures taken only from
        /// reference rows whose R_RefType equals RefType. If no row comes back, the caller gets the
        /// freshly constructed Invoice with none of its properties set from the database, not null.
        /// Null is returned only from the catch block. Callers can therefore tell "not found"
        /// (default values) apart from "failed" (null).
        /// </summary>
        public Invoice Read_Invoice_BELLEVIO(long Id, string RefType)
        {
            // Declared outside the try block so the catch block can still see the reader and close
            // it if the failure happened after ExecuteReader.
            MySqlDataReader SQLReader = null;
            try
            {
                // The connection is stored in the shared field cn rather than in a local, so any
                // other member of this partial class that uses cn sees this connection after the
                // call.
                cn = objCmp.ConnectForReader();

                Invoice Obj;
                // Created before the query runs, so a query that matches nothing still returns an
                // Invoice object.
                Obj = new Invoice();
                string SQL;
                // The master row and its joined names are wrapped as derived table A, so the
                // receipt totals in B can be attached with a left join without filtering out
                // invoices that have no receipts.
                SQL = " select * from ( ";
                // account_master is aliased four times because the customer, agent, haste and rate
                // list are all accounts. The aliases CustName, AgentName, HasteName and
                // RateListName are the column names the reader looks up below, so renaming them
                // here requires the same change in the reads.
                SQL +="select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City, RL.AM_AccName RateListName  ";
                // These are comma joins with their conditions in the WHERE clause, so they behave
                // as inner joins. If the customer, agent, haste or rate-list account is missing,
                // or the customer has no account_detail row, no row is returned at all.
                SQL += "  from invoice_master IM , account_master C, account_master A, account_master H ,  account_detail AD,account_master RL ";
                // account_detail is matched only on the customer id. If that customer has several
                // account_detail rows, the query returns several rows for the same invoice, and
                // the loop below keeps the values of the last one.
                SQL += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and IM.IM_RateListId = RL.AM_AccId and";
                // Id is a long, so the concatenation appends its decimal digits: for Id 125 the
                // clause reads "IM.IM_Id=125". The same value is appended again inside subquery B
                // to filter R_RefId.
                SQL += "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id="+ Id;
                // B sums the reference rows grouped by R_RefId. When none match, the join pairs nothing
                // and the received columns come back NULL rather than 0. R_date is the latest receipt's
                // date.
                SQL += " ) A left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId="+Id+" group by R_RefId ) B on B.R_RefId = A.IM_Id; ";

                // The command runs on the connection held in cn, which must already be open when
                // ExecuteReader is called.
                MySqlCommand cmd = null;
                cmd = new MySqlCommand(SQL, cn);
                // RefType is the only bound parameter. It is used only in subquery B, so it
                // changes the received figures but never which invoice row is returned.
                cmd.Parameters.AddWithValue("@RefType", RefType);
                // The MySQL connector allows one open reader per connection, so this reader has to
                // be closed before cn can run another command.
                SQLReader = cmd.ExecuteReader();

                // For a unique IM_Id this loop normally runs at most once. If several rows come
                // back, every pass writes into the same Obj, and the received-state calculation
                // below is repeated with the later row's values.
                while (SQLReader.Read())
                {
                    // Each column value is turned into text with ToString and then parsed. Numbers
                    // and dates therefore go through the current culture's formatting on the way
                    // out and its parsing on the way back.
                    if (SQLReader["IM_Id"] != null || SQLReader["IM_Id"].ToString() != "")
                    { Obj.Id__IM_Id = Convert.ToInt64(SQLReader["IM_Id"].ToString()); }

                    // Convert.ToInt32 throws OverflowException for text outside the int range.
                    // That exception sends control to the catch block, which discards the whole
                    // Invoice and returns null.
                    if (SQLReader["IM_MacId"] != null || SQLReader["IM_MacId"].ToString() != "")
                    { Obj.MacId__IM_MacId = Convert.ToInt32(SQLReader["IM_MacId"].ToString()); }

                    if (SQLReader["IM_RecId"] != null || SQLReader["IM_RecId"].ToString() != "")
                    { Obj.RecordId__IM_RecId = Convert.ToInt32(SQLReader["IM_RecId"].ToString()); }

                    if (SQLReader["IM_UserId"] != null || SQLReader["IM_UserId"].ToString() != "")
                    { Obj.UserId__IM_UserId = Convert.ToInt32(SQLReader["IM_UserId"].ToString()); }

                    if (SQLReader["IM_Type"] != null || SQLReader["IM_Type"].ToString() != "")
                    { Obj.Type__IM_Type = (SQLReader["IM_Type"].ToString()); }

                    // This check uses &&. A SQL NULL arrives as DBNull, whose ToString is the
                    // empty string, so a NULL IM_TaxTypeId skips the assignment and the property
                    // keeps its initial value instead of reaching Convert.ToInt32.
                    if (SQLReader["IM_TaxTypeId"] != null && SQLReader["IM_TaxTypeId"].ToString() != "")
                    { Obj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(SQLReader["IM_TaxTypeId"].ToString()); }

                    // Same &&-guarded pattern as the tax type: a NULL invoice type leaves the
                    // property as it was.
                    if (SQLReader["IM_InvoiceTypeId"] != null && SQLReader["IM_InvoiceTypeId"].ToString() != "")
                    { Obj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(SQLReader["IM_InvoiceTypeId"].ToString()); }

                    // The rate list id is read as a long. Because the query inner-joins
                    // IM_RateListId to account_master, a row only reaches here when that id
                    // matched an account.
                    if (SQLReader["IM_RateListId"] != null && SQLReader["IM_RateListId"].ToString() != "")
                    { Obj.RateListId__IM_RateListId = Convert.ToInt64(SQLReader["IM_RateListId"].ToString()); }

                    if (SQLReader["IM_Prefix"] != null || SQLReader["IM_Prefix"].ToString() != "")
                    { Obj.Prefix__IM_Prefix = (SQLReader["IM_Prefix"].ToString()); }

                    if (SQLReader["IM_Suffix"] != null || SQLReader["IM_Suffix"].ToString() != "")
                    { Obj.Suffix__IM_Suffix = (SQLReader["IM_Suffix"].ToString()); }

                    // The invoice number is parsed as an int, while IM_InvoiceNo below is kept as
                    // text; the two are separate columns.
                    if (SQLReader["IM_InvNo"] != null || SQLReader["IM_InvNo"].ToString() != "")
                    { Obj.InvNo__IM_InvNo = Convert.ToInt32(SQLReader["IM_InvNo"].ToString()); }

                    // Dates are parsed from the text the reader produces. A NULL IM_Date fails the
                    // && guard, so Date__IM_Date keeps its initial value.
                    if (SQLReader["IM_Date"] != null && SQLReader["IM_Date"].ToString() != "")
                    { Obj.Date__IM_Date = Convert.ToDateTime(SQLReader["IM_Date"].ToString()); }

                    // char.Parse accepts exactly one character. A stored flag of two or more
                    // characters throws FormatException, and the method then returns null. An
                    // empty value is skipped by the guard.
                    if (SQLReader["IM_CommFlag"] != null && SQLReader["IM_CommFlag"].ToString() != "")
                    { Obj.CommFlag__IM_CommFlag = char.Parse(SQLReader["IM_CommFlag"].ToString()); }


                    if (SQLReader["IM_InvoiceNo"] != null || SQLReader["IM_InvoiceNo"].ToString() != "")
                    { Obj.InvoiceNumber__IM_InvoiceNo = (SQLReader["IM_InvoiceNo"].ToString()); }

                    // The entry date uses the same &&-guarded conversion, so a NULL stays unset
                    // rather than being parsed.
                    if (SQLReader["IM_EntryDate"] != null && SQLReader["IM_EntryDate"].ToString() != "")
                    { Obj.EntryDate__IM_EntryDate = Convert.ToDateTime(SQLReader["IM_EntryDate"].ToString()); }

                    if (SQLReader["IM_OrderNo"] != null || SQLReader["IM_OrderNo"].ToString() != "")
                    { Obj.OrderNo__IM_OrderNo = (SQLReader["IM_OrderNo"].ToString()); }

                    // As with the invoice date, only a non-empty order date is parsed.
                    if (SQLReader["IM_OrderDate"] != null && SQLReader["IM_OrderDate"].ToString() != "")
                    { Obj.OrderDate__IM_OrderDate = Convert.ToDateTime(SQLReader["IM_OrderDate"].ToString()); }

                    if (SQLReader["IM_ChallanNo"] != null || SQLReader["IM_ChallanNo"].ToString() != "")
                    { Obj.ChallanNo__IM_ChallanNo = (SQLReader["IM_ChallanNo"].ToString()); }

                    // As with the invoice date, only a non-empty challan date is parsed.
                    if (SQLReader["IM_ChallanDate"] != null && SQLReader["IM_ChallanDate"].ToString() != "")
                    { Obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(SQLReader["IM_ChallanDate"].ToString()); }

                    if (SQLReader["IM_LRNo"] != null || SQLReader["IM_LRNo"].ToString() != "")
                    { Obj.LRNo__IM_LRNo = (SQLReader["IM_LRNo"].ToString()); }

                    // As with the invoice date, only a non-empty LR date is parsed.
                    if (SQLReader["IM_LRDate"] != null && SQLReader["IM_LRDate"].ToString() != "")
                    { Obj.LRDate__IM_LRDate = Convert.ToDateTime(SQLReader["IM_LRDate"].ToString()); }

                    if (SQLReader["IM_CustRefNo"] != null || SQLReader["IM_CustRefNo"].ToString() != "")
                    { Obj.CustRefNo__IM_CustRefNo = (SQLReader["IM_CustRefNo"].ToString()); }

                    if (SQLReader["IM_OtherRef"] != null || SQLReader["IM_OtherRef"].ToString() != "")
                    { Obj.OtherRef__IM_OtherRef = (SQLReader["IM_OtherRef"].ToString()); }

                    if (SQLReader["IM_BaleNo"] != null || SQLReader["IM_BaleNo"].ToString() != "")
                    { Obj.BaleNo__IM_BaleNo = (SQLReader["IM_BaleNo"].ToString()); }

                    // The bale count is parsed as an int, while the bale number above is kept as a
                    // plain string.
                    if (SQLReader["IM_NoOfBale"] != null || SQLReader["IM_NoOfBale"].ToString() != "")
                    { Obj.NoOFBale__IM_NoOfBale = Convert.ToInt32(SQLReader["IM_NoOfBale"].ToString()); }

                    if (SQLReader["IM_CashCredit"] != null || SQLReader["IM_CashCredit"].ToString() != "")
                    { Obj.CashCredit__IM_CashCredit = (SQLReader["IM_CashCredit"].ToString()); }

                    if (SQLReader["IM_CPartyId"] != null || SQLReader["IM_CPartyId"].ToString() != "")
                    { Obj.PartyId__IM_CPartyId = Convert.ToInt32(SQLReader["IM_CPartyId"].ToString()); }
                    
                    // The customer id is parsed as an int even though the rate list and voucher
                    // ids are read as long. A customer id above int.MaxValue would throw here and
                    // end in the catch block.
                    if (SQLReader["IM_CustId"] != null || SQLReader["IM_CustId"].ToString() != "")
                    { Obj.CustomerId__IM_CustId = Convert.ToInt32(SQLReader["IM_CustId"].ToString()); }

                    // CustName is the alias of the customer's account_master name from C, joined
                    // through IM_CustId.
                    if (SQLReader["CustName"] != null || SQLReader["CustName"].ToString() != "")
                    { Obj.CustName = (SQLReader["CustName"].ToString()); }

                    // City comes from account_detail, joined on the same customer id as CustName.
                    if (SQLReader["City"] != null || SQLReader["City"].ToString() != "")
                    { Obj.City = (SQLReader["City"].ToString()); }

                    if (SQLReader["IM_CustAdd"] != null || SQLReader["IM_CustAdd"].ToString() != "")
                    { Obj.CustomerAdd__IM_CustAdd = (SQLReader["IM_CustAdd"].ToString()); }

                    if (SQLReader["IM_SuppId"] != null || SQLReader["IM_SuppId"].ToString() != "")
                    { Obj.SuppId__IM_SuppId = Convert.ToInt32(SQLReader["IM_SuppId"].ToString()); }

                    if (SQLReader["IM_SalesAccId"] != null || SQLReader["IM_SalesAccId"].ToString() != "")
                    { Obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(SQLReader["IM_SalesAccId"].ToString()); }

                    // The two tax account ids use && guards, so NULL columns leave them unset.
                    if (SQLReader["IM_Tax1AccId"] != null && SQLReader["IM_Tax1AccId"].ToString() != "")
                    { Obj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(SQLReader["IM_Tax1AccId"].ToString()); }

                    if (SQLReader["IM_Tax2AccId"] != null && SQLReader["IM_Tax2AccId"].ToString() != "")
                    { Obj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(SQLReader["IM_Tax2AccId"].ToString()); }

                    if (SQLReader["IM_SalesDrAccId"] != null || SQLReader["IM_SalesDrAccId"].ToString() != "")
                    { Obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(SQLReader["IM_SalesDrAccId"].ToString()); }

                    if (SQLReader["IM_AgentId"] != null || SQLReader["IM_AgentId"].ToString() != "")
                    { Obj.AgentId__IM_AgentId = Convert.ToInt32(SQLReader["IM_AgentId"].ToString()); }

                    // RateListName is the rate-list account's name, alias RL. It is stored in the
                    // property RateName, and only when the text is non-empty.
                    if (SQLReader["RateListName"] != null && SQLReader["RateListName"].ToString() != "")
                    { Obj.RateName = (SQLReader["RateListName"].ToString()); }

                    // AgentName comes from alias A, joined through IM_AgentId.
                    if (SQLReader["AgentName"] != null || SQLReader["AgentName"].ToString() != "")
                    { Obj.AgentName = (SQLReader["AgentName"].ToString()); }

                    if (SQLReader["IM_SubAgentId"] != null || SQLReader["IM_SubAgentId"].ToString() != "")
                    { Obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(SQLReader["IM_SubAgentId"].ToString()); }

                    if (SQLReader["IM_HasteId"] != null || SQLReader["IM_HasteId"].ToString() != "")
                    { Obj.HasteId__IM_HasteId = Convert.ToInt32(SQLReader["IM_HasteId"].ToString()); }

                    // HasteName comes from alias H, joined through IM_HasteId.
                    if (SQLReader["HasteName"] != null || SQLReader["HasteName"].ToString() != "")
                    { Obj.HasteName = (SQLReader["HasteName"].ToString()); }
                    
                    if (SQLReader["IM_Transport"] != null || SQLReader["IM_Transport"].ToString() != "")
                    { Obj.TransportName__IM_Transport = (SQLReader["IM_Transport"].ToString()); }

                    if (SQLReader["IM_From"] != null || SQLReader["IM_From"].ToString() != "")
                    { Obj.From__IM_From = (SQLReader["IM_From"].ToString()); }

                    if (SQLReader["IM_To"] != null || SQLReader["IM_To"].ToString() != "")
                    { Obj.To__IM_To = (SQLReader["IM_To"].ToString()); }

                    if (SQLReader["IM_DeliveryAt"] != null || SQLReader["IM_DeliveryAt"].ToString() != "")
                    { Obj.DeliveryAt__IM_DeliveryAt = (SQLReader["IM_DeliveryAt"].ToString()); }

                    if (SQLReader["IM_Freight"] != null || SQLReader["IM_Freight"].ToString() != "")
                    { Obj.Freight__IM_Freight = (SQLReader["IM_Freight"].ToString()); }

                    if (SQLReader["IM_Weight"] != null || SQLReader["IM_Weight"].ToString() != "")
                    { Obj.Weight__IM_Weight = (SQLReader["IM_Weight"].ToString()); }

                    if (SQLReader["IM_Courier"] != null || SQLReader["IM_Courier"].ToString() != "")
                    { Obj.Courier__IM_Courier = (SQLReader["IM_Courier"].ToString()); }


                    if (SQLReader["IM_Insurance"] != null || SQLReader["IM_Insurance"].ToString() != "")
                    { Obj.Insurance__IM_Insurance = (SQLReader["IM_Insurance"].ToString()); }

                    if (SQLReader["IM_Rno"] != null || SQLReader["IM_Rno"].ToString() != "")
                    { Obj.Rno__IM_RNo = (SQLReader["IM_Rno"].ToString()); }

                    if (SQLReader["IM_Remarks1"] != null || SQLReader["IM_Remarks1"].ToString() != "")
                    { Obj.Remarks1__IM_Remarks1 = (SQLReader["IM_Remarks1"].ToString()); }

                    if (SQLReader["IM_Remarks2"] != null || SQLReader["IM_Remarks2"].ToString() != "")
                    { Obj.Remarks2__IM_Remarks2 = (SQLReader["IM_Remarks2"].ToString()); }

                    if (SQLReader["IM_Remarks3"] != null || SQLReader["IM_Remarks3"].ToString() != "")
                    { Obj.Remarks3__IM_Remarks3 = (SQLReader["IM_Remarks3"].ToString()); }

                    if (SQLReader["IM_Note1"] != null || SQLReader["IM_Note1"].ToString() != "")
                    { Obj.Note1__IM_Note1 = (SQLReader["IM_Note1"].ToString()); }

                    if (SQLReader["IM_Note2"] != null || SQLReader["IM_Note2"].ToString() != "")
                    { Obj.Note2__IM_Note2 = (SQLReader["IM_Note2"].ToString()); }

                    if (SQLReader["IM_Note3"] != null || SQLReader["IM_Note3"].ToString() != "")
                    { Obj.Note3__IM_Note3 = (SQLReader["IM_Note3"].ToString()); }

                    // TotalAmt01 through TotalAmt06 and every ChargesNNAmt and TaxNNAmt are parsed
                    // as double. The matching Desc and Perc columns are copied as strings without
                    // any numeric parsing.
                    if (SQLReader["IM_TotalAmt01"] != null || SQLReader["IM_TotalAmt01"].ToString() != "")
                    { Obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(SQLReader["IM_TotalAmt01"].ToString()); }

                    if (SQLReader["IM_Charges01Desc"] != null || SQLReader["IM_Charges01Desc"].ToString() != "")
                    { Obj.Charges01Desc__IM_Charges01Desc = (SQLReader["IM_Charges01Desc"].ToString()); }

                    // The percentage is kept as the reader's text, so any arithmetic with it
                    // happens elsewhere after the caller parses it.
                    if (SQLReader["IM_Charges01Perc"] != null || SQLReader["IM_Charges01Perc"].ToString() != "")
                    { Obj.Charges01Perc__IM_Charges01Perc = (SQLReader["IM_Charges01Perc"].ToString()); }

                    if (SQLReader["IM_Charges01Amt"] != null || SQLReader["IM_Charges01Amt"].ToString() != "")
                    { Obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(SQLReader["IM_Charges01Amt"].ToString()); }

                    if (SQLReader["IM_Charges02Desc"] != null || SQLReader["IM_Charges02Desc"].ToString() != "")
                    { Obj.Charges02Desc__IM_Charges02Desc = (SQLReader["IM_Charges02Desc"].ToString()); }

                    if (SQLReader["IM_Charges02Perc"] != null || SQLReader["IM_Charges02Perc"].ToString() != "")
                    { Obj.Charges02Perc__IM_Charges02Perc = (SQLReader["IM_Charges02Perc"].ToString()); }

                    if (SQLReader["IM_Charges02Amt"] != null || SQLReader["IM_Charges02Amt"].ToString() != "")
                    { Obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(SQLReader["IM_Charges02Amt"].ToString()); }

                    if (SQLReader["IM_Charges03Desc"] != null || SQLReader["IM_Charges03Desc"].ToString() != "")
                    { Obj.Charges03Desc__IM_Charges03Desc = (SQLReader["IM_Charges03Desc"].ToString()); }

                    if (SQLReader["IM_Charges03Perc"] != null || SQLReader["IM_Charges03Perc"].ToString() != "")
                    { Obj.Charges03Perc__IM_Charges03Perc = (SQLReader["IM_Charges03Perc"].ToString()); }

                    if (SQLReader["IM_Charges03Amt"] != null || SQLReader["IM_Charges03Amt"].ToString() != "")
                    { Obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(SQLReader["IM_Charges03Amt"].ToString()); }

                    if (SQLReader["IM_Charges04Desc"] != null || SQLReader["IM_Charges04Desc"].ToString() != "")
                    { Obj.Charges04Desc__IM_Charges04Desc = (SQLReader["IM_Charges04Desc"].ToString()); }

                    if (SQLReader["IM_Charges04Perc"] != null || SQLReader["IM_Charges04Perc"].ToString() != "")
                    { Obj.Charges04Perc__IM_Charges04Perc = (SQLReader["IM_Charges04Perc"].ToString()); }

                    if (SQLReader["IM_Charges04Amt"] != null || SQLReader["IM_Charges04Amt"].ToString() != "")
                    { Obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(SQLReader["IM_Charges04Amt"].ToString()); }

                    if (SQLReader["IM_Charges05Desc"] != null || SQLReader["IM_Charges05Desc"].ToString() != "")
                    { Obj.Charges05Desc__IM_Charges05Desc = (SQLReader["IM_Charges05Desc"].ToString()); }

                    if (SQLReader["IM_Charges05Perc"] != null || SQLReader["IM_Charges05Perc"].ToString() != "")
                    { Obj.Charges05Perc__IM_Charges05Perc = (SQLReader["IM_Charges05Perc"].ToString()); }

                    if (SQLReader["IM_Charges05Amt"] != null || SQLReader["IM_Charges05Amt"].ToString() != "")
                    { Obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(SQLReader["IM_Charges05Amt"].ToString()); }

                    if (SQLReader["IM_TotalAmt02"] != null || SQLReader["IM_TotalAmt02"].ToString() != "")
                    { Obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(SQLReader["IM_TotalAmt02"].ToString()); }

                    // The tax blocks follow the same Desc / Perc / Amt triple as the charges: ten
                    // taxes in two groups of five, each group followed by a running total column.
                    if (SQLReader["IM_Tax01Desc"] != null || SQLReader["IM_Tax01Desc"].ToString() != "")
                    { Obj.Tax01Desc__IM_Tax01Desc = (SQLReader["IM_Tax01Desc"].ToString()); }

                    if (SQLReader["IM_Tax01Perc"] != null || SQLReader["IM_Tax01Perc"].ToString() != "")
                    { Obj.Tax01Perc__IM_Tax01Perc = (SQLReader["IM_Tax01Perc"].ToString()); }

                    if (SQLReader["IM_Tax01Amt"] != null || SQLReader["IM_Tax01Amt"].ToString() != "")
                    { Obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(SQLReader["IM_Tax01Amt"].ToString()); }

                    if (SQLReader["IM_Tax02Desc"] != null || SQLReader["IM_Tax02Desc"].ToString() != "")
                    { Obj.Tax02Desc__IM_Tax02Desc = (SQLReader["IM_Tax02Desc"].ToString()); }

                    if (SQLReader["IM_Tax02Perc"] != null || SQLReader["IM_Tax02Perc"].ToString() != "")
                    { Obj.Tax02Perc__IM_Tax02Perc = (SQLReader["IM_Tax02Perc"].ToString()); }

                    if (SQLReader["IM_Tax02Amt"] != null || SQLReader["IM_Tax02Amt"].ToString() != "")
                    { Obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(SQLReader["IM_Tax02Amt"].ToString()); }

                    if (SQLReader["IM_Tax03Desc"] != null || SQLReader["IM_Tax03Desc"].ToString() != "")
                    { Obj.Tax03Des__IM_Tax03Desc = (SQLReader["IM_Tax03Desc"].ToString()); }

                    if (SQLReader["IM_Tax03Perc"] != null || SQLReader["IM_Tax03Perc"].ToString() != "")
                    { Obj.Tax03Perc__IM_Tax03Perc = (SQLReader["IM_Tax03Perc"].ToString()); }

                    if (SQLReader["IM_Tax03Amt"] != null || SQLReader["IM_Tax03Amt"].ToString() != "")
                    { Obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(SQLReader["IM_Tax03Amt"].ToString()); }

                    if (SQLReader["IM_Tax04Desc"] != null || SQLReader["IM_Tax04Desc"].ToString() != "")
                    { Obj.Tax04Desc__IM_Tax04Desc = (SQLReader["IM_Tax04Desc"].ToString()); }

                    if (SQLReader["IM_Tax04Perc"] != null || SQLReader["IM_Tax04Perc"].ToString() != "")
                    { Obj.Tax04Perc__IM_Tax04Perc = (SQLReader["IM_Tax04Perc"].ToString()); }

                    if (SQLReader["IM_Tax04Amt"] != null || SQLReader["IM_Tax04Amt"].ToString() != "")
                    { Obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(SQLReader["IM_Tax04Amt"].ToString()); }

                    if (SQLReader["IM_Tax05Desc"] != null || SQLReader["IM_Tax05Desc"].ToString() != "")
                    { Obj.Tax05Desc__IM_Tax05Desc = (SQLReader["IM_Tax05Desc"].ToString()); }

                    if (SQLReader["IM_Tax05Perc"] != null || SQLReader["IM_Tax05Perc"].ToString() != "")
                    { Obj.Tax05Perc__IM_Tax05Perc = (SQLReader["IM_Tax05Perc"].ToString()); }

                    if (SQLReader["IM_Tax05Amt"] != null || SQLReader["IM_Tax05Amt"].ToString() != "")
                    { Obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(SQLReader["IM_Tax05Amt"].ToString()); }

                    if (SQLReader["IM_TotalAmt03"] != null || SQLReader["IM_TotalAmt03"].ToString() != "")
                    { Obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(SQLReader["IM_TotalAmt03"].ToString()); }

                    // Charges 06 to 10 come after TotalAmt03, and Charges 11 to 15 come after
                    // TotalAmt05. That keeps the column order charges, total, tax, total across
                    // the invoice footer.
                    if (SQLReader["IM_Charges06Desc"] != null || SQLReader["IM_Charges06Desc"].ToString() != "")
                    { Obj.Charges06Desc__IM_Charges06Desc = (SQLReader["IM_Charges06Desc"].ToString()); }

                    if (SQLReader["IM_Charges06Perc"] != null || SQLReader["IM_Charges06Perc"].ToString() != "")
                    { Obj.Charges06Perc__IM_Charges06Perc = (SQLReader["IM_Charges06Perc"].ToString()); }

                    if (SQLReader["IM_Charges06Amt"] != null || SQLReader["IM_Charges06Amt"].ToString() != "")
                    { Obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(SQLReader["IM_Charges06Amt"].ToString()); }

                    if (SQLReader["IM_Charges07Desc"] != null || SQLReader["IM_Charges07Desc"].ToString() != "")
                    { Obj.Charges07Desc__IM_Charges07Desc = (SQLReader["IM_Charges07Desc"].ToString()); }

                    if (SQLReader["IM_Charges07Perc"] != null || SQLReader["IM_Charges07Perc"].ToString() != "")
                    { Obj.Charges07Perc__IM_Charges07Perc = (SQLReader["IM_Charges07Perc"].ToString()); }

                    if (SQLReader["IM_Charges07Amt"] != null || SQLReader["IM_Charges07Amt"].ToString() != "")
                    { Obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(SQLReader["IM_Charges07Amt"].ToString()); }

                    if (SQLReader["IM_Charges08Desc"] != null || SQLReader["IM_Charges08Desc"].ToString() != "")
                    { Obj.Charges08Desc__IM_Charges08Desc = (SQLReader["IM_Charges08Desc"].ToString()); }

                    if (SQLReader["IM_Charges08Perc"] != null || SQLReader["IM_Charges08Perc"].ToString() != "")
                    { Obj.Charges08Perc__IM_Charges08Perc = (SQLReader["IM_Charges08Perc"].ToString()); }

                    if (SQLReader["IM_Charges08Amt"] != null || SQLReader["IM_Charges08Amt"].ToString() != "")
                    { Obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(SQLReader["IM_Charges08Amt"].ToString()); }

                    if (SQLReader["IM_Charges09Desc"] != null || SQLReader["IM_Charges09Desc"].ToString() != "")
                    { Obj.Charges09Desc__IM_Charges09Desc = (SQLReader["IM_Charges09Desc"].ToString()); }

                    if (SQLReader["IM_Charges09Perc"] != null || SQLReader["IM_Charges09Perc"].ToString() != "")
                    { Obj.Charges09Perc__IM_Charges09Perc = (SQLReader["IM_Charges09Perc"].ToString()); }

                    if (SQLReader["IM_Charges09Amt"] != null || SQLReader["IM_Charges09Amt"].ToString() != "")
                    { Obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(SQLReader["IM_Charges09Amt"].ToString()); }

                    if (SQLReader["IM_Charges10Desc"] != null || SQLReader["IM_Charges10Desc"].ToString() != "")
                    { Obj.Charges10Desc__IM_Charges10Desc = (SQLReader["IM_Charges10Desc"].ToString()); }

                    if (SQLReader["IM_Charges10Perc"] != null || SQLReader["IM_Charges10Perc"].ToString() != "")
                    { Obj.Charges10Perc__IM_Charges10Perc = (SQLReader["IM_Charges10Perc"].ToString()); }

                    if (SQLReader["IM_Charges10Amt"] != null || SQLReader["IM_Charges10Amt"].ToString() != "")
                    { Obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(SQLReader["IM_Charges10Amt"].ToString()); }

                    if (SQLReader["IM_TotalAmt04"] != null || SQLReader["IM_TotalAmt04"].ToString() != "")
                    { Obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(SQLReader["IM_TotalAmt04"].ToString()); }

                    // Tax 06 to 10 descriptions go into properties spelled with a lowercase "tax"
                    // prefix. The Perc and Amt values go into properties with the capitalised
                    // prefix.
                    if (SQLReader["IM_Tax06Desc"] != null || SQLReader["IM_Tax06Desc"].ToString() != "")
                    { Obj.tax06Desc__IM_Tax06Desc = (SQLReader["IM_Tax06Desc"].ToString()); }

                    if (SQLReader["IM_Tax06Perc"] != null || SQLReader["IM_Tax06Perc"].ToString() != "")
                    { Obj.Tax06Perc__IM_Tax06Perc = (SQLReader["IM_Tax06Perc"].ToString()); }

                    if (SQLReader["IM_Tax06Amt"] != null || SQLReader["IM_Tax06Amt"].ToString() != "")
                    { Obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(SQLReader["IM_Tax06Amt"].ToString()); }

                    if (SQLReader["IM_Tax07Desc"] != null || SQLReader["IM_Tax07Desc"].ToString() != "")
                    { Obj.tax07Desc__IM_Tax07Desc = (SQLReader["IM_Tax07Desc"].ToString()); }

                    if (SQLReader["IM_Tax07Perc"] != null || SQLReader["IM_Tax07Perc"].ToString() != "")
                    { Obj.Tax07Perc__IM_Tax07Perc = (SQLReader["IM_Tax07Perc"].ToString()); }

                    if (SQLReader["IM_Tax07Amt"] != null || SQLReader["IM_Tax07Amt"].ToString() != "")
                    { Obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(SQLReader["IM_Tax07Amt"].ToString()); }

                    if (SQLReader["IM_Tax08Desc"] != null || SQLReader["IM_Tax08Desc"].ToString() != "")
                    { Obj.tax08Desc__IM_Tax08Desc = (SQLReader["IM_Tax08Desc"].ToString()); }

                    if (SQLReader["IM_Tax08Perc"] != null || SQLReader["IM_Tax08Perc"].ToString() != "")
                    { Obj.Tax08Perc__IM_Tax08Perc = (SQLReader["IM_Tax08Perc"].ToString()); }

                    if (SQLReader["IM_Tax08Amt"] != null || SQLReader["IM_Tax08Amt"].ToString() != "")
                    { Obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(SQLReader["IM_Tax08Amt"].ToString()); }

                    if (SQLReader["IM_Tax09Desc"] != null || SQLReader["IM_Tax09Desc"].ToString() != "")
                    { Obj.tax09Desc__IM_Tax09Desc = (SQLReader["IM_Tax09Desc"].ToString()); }

                    if (SQLReader["IM_Tax09Perc"] != null || SQLReader["IM_Tax09Perc"].ToString() != "")
                    { Obj.Tax09Perc__IM_Tax09Perc = (SQLReader["IM_Tax09Perc"].ToString()); }

                    if (SQLReader["IM_Tax09Amt"] != null || SQLReader["IM_Tax09Amt"].ToString() != "")
                    { Obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(SQLReader["IM_Tax09Amt"].ToString()); }

                    if (SQLReader["IM_Tax10Desc"] != null || SQLReader["IM_Tax10Desc"].ToString() != "")
                    { Obj.tax10Desc__IM_Tax10Desc = (SQLReader["IM_Tax10Desc"].ToString()); }

                    if (SQLReader["IM_Tax10Perc"] != null || SQLReader["IM_Tax10Perc"].ToString() != "")
                    { Obj.Tax10Perc__IM_Tax10Perc = (SQLReader["IM_Tax10Perc"].ToString()); }

                    if (SQLReader["IM_Tax10Amt"] != null || SQLReader["IM_Tax10Amt"].ToString() != "")
                    { Obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(SQLReader["IM_Tax10Amt"].ToString()); }

                    if (SQLReader["IM_TotalAmt05"] != null || SQLReader["IM_TotalAmt05"].ToString() != "")
                    { Obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(SQLReader["IM_TotalAmt05"].ToString()); }

                    if (SQLReader["IM_Charges11Desc"] != null || SQLReader["IM_Charges11Desc"].ToString() != "")
                    { Obj.Charges11Desc__IM_Charges11Desc = (SQLReader["IM_Charges11Desc"].ToString()); }

                    if (SQLReader["IM_Charges11Perc"] != null || SQLReader["IM_Charges11Perc"].ToString() != "")
                    { Obj.Charges11Perc__IM_Charges11Perc = (SQLReader["IM_Charges11Perc"].ToString()); }

                    if (SQLReader["IM_Charges11Amt"] != null || SQLReader["IM_Charges11Amt"].ToString() != "")
                    { Obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(SQLReader["IM_Charges11Amt"].ToString()); }

                    if (SQLReader["IM_Charges12Desc"] != null || SQLReader["IM_Charges12Desc"].ToString() != "")
                    { Obj.Charges12Desc__IM_Charges12Desc = (SQLReader["IM_Charges12Desc"].ToString()); }

                    if (SQLReader["IM_Charges12Perc"] != null || SQLReader["IM_Charges12Perc"].ToString() != "")
                    { Obj.Charges12Perc__IM_Charges12Perc = (SQLReader["IM_Charges12Perc"].ToString()); }

                    if (SQLReader["IM_Charges12Amt"] != null || SQLReader["IM_Charges12Amt"].ToString() != "")
                    { Obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(SQLReader["IM_Charges12Amt"].ToString()); }

                    if (SQLReader["IM_Charges13Desc"] != null || SQLReader["IM_Charges13Desc"].ToString() != "")
                    { Obj.Charges13Desc__IM_Charges13Desc = (SQLReader["IM_Charges13Desc"].ToString()); }

                    if (SQLReader["IM_Charges13Perc"] != null || SQLReader["IM_Charges13Perc"].ToString() != "")
                    { Obj.Charges13Perc__IM_Charges13Perc = (SQLReader["IM_Charges13Perc"].ToString()); }

                    if (SQLReader["IM_Charges13Amt"] != null || SQLReader["IM_Charges13Amt"].ToString() != "")
                    { Obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(SQLReader["IM_Charges13Amt"].ToString()); }

                    if (SQLReader["IM_Charges14Desc"] != null || SQLReader["IM_Charges14Desc"].ToString() != "")
                    { Obj.Charges14Desc__IM_Charges14Desc = (SQLReader["IM_Charges14Desc"].ToString()); }

                    if (SQLReader["IM_Charges14Perc"] != null || SQLReader["IM_Charges14Perc"].ToString() != "")
                    { Obj.Charges14Perc__IM_Charges14Perc = (SQLReader["IM_Charges14Perc"].ToString()); }

                    if (SQLReader["IM_Charges14Amt"] != null || SQLReader["IM_Charges14Amt"].ToString() != "")
                    { Obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(SQLReader["IM_Charges14Amt"].ToString()); }

                    if (SQLReader["IM_Charges15Desc"] != null || SQLReader["IM_Charges15Desc"].ToString() != "")
                    { Obj.Charges15Desc__IM_Charges15Desc = (SQLReader["IM_Charges15Desc"].ToString()); }

                    if (SQLReader["IM_Charges15Perc"] != null || SQLReader["IM_Charges15Perc"].ToString() != "")
                    { Obj.Charges15Perc__IM_Charges15Perc = (SQLReader["IM_Charges15Perc"].ToString()); }

                    if (SQLReader["IM_Charges15Amt"] != null || SQLReader["IM_Charges15Amt"].ToString() != "")
                    { Obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(SQLReader["IM_Charges15Amt"].ToString()); }

                    if (SQLReader["IM_TotalAmt06"] != null || SQLReader["IM_TotalAmt06"].ToString() != "")
                    { Obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(SQLReader["IM_TotalAmt06"].ToString()); }

                    // The round-off amount is parsed as a double, like the totals.
                    if (SQLReader["IM_RndOff"] != null || SQLReader["IM_RndOff"].ToString() != "")
                    { Obj.RoundOff__IM_RndOff = Convert.ToDouble(SQLReader["IM_RndOff"].ToString()); }

                    // BillAmt must be set before the received-state comparison below, because it
                    // is the left side of both the equality test and the subtraction.
                    if (SQLReader["IM_BillAmt"] != null || SQLReader["IM_BillAmt"].ToString() != "")
                    { Obj.BillAmt__IM_BillAmt = Convert.ToDouble(SQLReader["IM_BillAmt"].ToString()); }

                    // RcvdAmt comes from subquery B. When no reference row matches Id and RefType,
                    // the left join yields NULL, the && guard fails, and ReceivedAmount keeps the
                    // new Invoice's initial value.
                    if (SQLReader["RcvdAmt"] != null && SQLReader["RcvdAmt"].ToString() != "")
                    {
                        Obj.ReceivedAmount = Convert.ToDouble(SQLReader["RcvdAmt"].ToString());

                        // R_date is read only inside the RcvdAmt branch, so ReceivedDate is set
                        // only when there is a received total.
                        if (SQLReader["R_date"] != null && SQLReader["R_date"].ToString() != "")
                        { Obj.ReceivedDate = Convert.ToDateTime(SQLReader["R_date"].ToString()); }

                    }

                    // The comparison is exact double equality. A bill of 1000 with 1000 received
                    // gives "T", and 1000 against 999.99 gives "F". Overpayment also gives "F",
                    // because only equality counts.
                    if (Obj.BillAmt__IM_BillAmt == Obj.ReceivedAmount)
                    {
                        Obj.ReceivedClear = "T";
                    }
                    else
                    {
                        Obj.ReceivedClear = "F";
                    }
                    // Pending is bill minus received. For example, 1000 − 400 gives 600, and an
                    // overpayment of 1050 against 1000 gives −50.
                    Obj.PendingAmount = Obj.BillAmt__IM_BillAmt - Obj.ReceivedAmount;

                    if (SQLReader["IM_AddInStock"] != null || SQLReader["IM_AddInStock"].ToString() != "")
                    { Obj.AddInStock__IM_AddInStock = (SQLReader["IM_AddInStock"].ToString()); }

                    // The voucher id is read as a long, matching the width of IM_Id.
                    if (SQLReader["IM_VoucherId"] != null || SQLReader["IM_VoucherId"].ToString() != "")
                    { Obj.VoucherId__IM_VoucherId = Convert.ToInt64(SQLReader["IM_VoucherId"].ToString()); }


                    if (SQLReader["IM_PymtDays"] != null || SQLReader["IM_PymtDays"].ToString() != "")
                    { Obj.PymtDays__IM_PymtDays = Convert.ToInt32(SQLReader["IM_PymtDays"].ToString()); }

                    if (SQLReader["IM_PaymentRemarks"] != null || SQLReader["IM_PaymentRemarks"].ToString() != "")
                    { Obj.PaymentRemarks__IM_PaymentRemarks = (SQLReader["IM_PaymentRemarks"].ToString()); }

                    // Challan ids are kept as one raw string. The && guard leaves the property
                    // untouched when the column is NULL.
                    if (SQLReader["IM_ChallanIds"] != null && SQLReader["IM_ChallanIds"].ToString() != "")
                    { Obj.ChallanId__IM_ChallanIds = (SQLReader["IM_ChallanIds"].ToString()); }

                    if (SQLReader["IM_Paid"] != null || SQLReader["IM_Paid"].ToString() != "")
                    { Obj.Paid__IM_Paid = (SQLReader["IM_Paid"].ToString()); }

                    if (SQLReader["IM_Cleared"] != null || SQLReader["IM_Cleared"].ToString() != "")
                    { Obj.Cleared__IM_Cleared = (SQLReader["IM_Cleared"].ToString()); }

                    // The agent commission percent is parsed to double only when present. This
                    // differs from the Perc columns above, which stay strings.
                    if (SQLReader["IM_AgentCommPer"] != null && SQLReader["IM_AgentCommPer"].ToString() != "")
                    { Obj.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(SQLReader["IM_AgentCommPer"].ToString()); }


                    if (SQLReader["IM_DeliverdBy"] != null || SQLReader["IM_DeliverdBy"].ToString() != "")
                    { Obj.DeliverdBy__IM_DeliverdBy = (SQLReader["IM_DeliverdBy"].ToString()); }

                    // The discount percent is likewise parsed to double under an && guard.
                    if (SQLReader["IM_DiscPer"] != null && SQLReader["IM_DiscPer"].ToString() != "")
                    { Obj.DiscPer__IM_DiscPer = Convert.ToDouble(SQLReader["IM_DiscPer"].ToString()); }

                    // Chrg1Amt through Chrg9Amt are a separate set of nine double columns from the
                    // fifteen ChargesNN groups above.
                    if (SQLReader["IM_Chrg1Amt"] != null || SQLReader["IM_Chrg1Amt"].ToString() != "")
                    { Obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(SQLReader["IM_Chrg1Amt"].ToString()); }

                    if (SQLReader["IM_Chrg2Amt"] != null || SQLReader["IM_Chrg2Amt"].ToString() != "")
                    { Obj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(SQLReader["IM_Chrg2Amt"].ToString()); }


                    if (SQLReader["IM_Chrg3Amt"] != null || SQLReader["IM_Chrg3Amt"].ToString() != "")
                    { Obj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(SQLReader["IM_Chrg3Amt"].ToString()); }

                    if (SQLReader["IM_Chrg4Amt"] != null || SQLReader["IM_Chrg4Amt"].ToString() != "")
                    { Obj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(SQLReader["IM_Chrg4Amt"].ToString()); }

                    if (SQLReader["IM_Chrg5Amt"] != null || SQLReader["IM_Chrg5Amt"].ToString() != "")
                    { Obj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(SQLReader["IM_Chrg5Amt"].ToString()); }

                    if (SQLReader["IM_Chrg6Amt"] != null || SQLReader["IM_Chrg6Amt"].ToString() != "")
                    { Obj.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(SQLReader["IM_Chrg6Amt"].ToString()); }

                    if (SQLReader["IM_Chrg7Amt"] != null || SQLReader["IM_Chrg7Amt"].ToString() != "")
                    { Obj.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(SQLReader["IM_Chrg7Amt"].ToString()); }

                    if (SQLReader["IM_Chrg8Amt"] != null || SQLReader["IM_Chrg8Amt"].ToString() != "")
                    { Obj.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(SQLReader["IM_Chrg8Amt"].ToString()); }

                    if (SQLReader["IM_Chrg9Amt"] != null || SQLReader["IM_Chrg9Amt"].ToString() != "")
                    { Obj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(SQLReader["IM_Chrg9Amt"].ToString()); }

                    if (SQLReader["IM_RcvdChallan"] != null || SQLReader["IM_RcvdChallan"].ToString() != "")
                    { Obj.RcvdChallan__IM_RcvdChallan = (SQLReader["IM_RcvdChallan"].ToString()); }

                    // The order id is a long read under an && guard, so an invoice with a NULL
                    // IM_OrderId keeps its initial OrderId.
                    if (SQLReader["IM_OrderId"] != null && SQLReader["IM_OrderId"].ToString() != "")
                    { Obj.OrderId__IM_OrderId = Convert.ToInt64(SQLReader["IM_OrderId"].ToString()); }

                }

                // Closing the reader frees cn for the next command, since the connector allows
                // only one open reader per connection.
                SQLReader.Close();
                // Obj is returned whether or not the loop ran, so an unmatched Id produces an
                // Invoice with initial values.
                return Obj;


            }
            catch (Exception ex)
            {
                // The reader is null if the failure came before ExecuteReader. It is already
                // closed if the failure came after the Close call above, so both cases are
                // checked.
                if (SQLReader != null && !SQLReader.IsClosed)
                {
                    SQLReader.Close();
                }
                // LogMessage is a shared member and is overwritten here. GetType().Name gives the
                // runtime class name, so the text reads "Err ~ InvoiceDL ~
                // Read_Invoice_BELLEVIO()  :   " followed by the exception message and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user dismisses the box, so the log entry is
                // written only after that.
                MessageBox.Show(LogMessage.ToString());
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null here, versus an Invoice with initial values for a missing row, is how
                // callers tell a failed read from an invoice that does not exist.
                return null;
            }
        }
        #endregion
    }//Main Class
}
