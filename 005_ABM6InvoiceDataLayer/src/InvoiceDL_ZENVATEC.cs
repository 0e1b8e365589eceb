/*
 * Loads one invoice_master row, chosen by its id, into a new Invoice object, along with the
 * display names of its linked accounts and a payment summary from the reference table.
 * Read_Invoice_ZENVATEC builds one SQL string and runs it on the connection held in the class
 * field cn. It then copies each result column into the matching Invoice property, converting each
 * value through its string form. The summed reference amounts for the given RefType decide the
 * ReceivedClear flag and PendingAmount. On any exception the reader is closed, the message is
 * shown in a dialog and written to the log, and null is returned instead of an invoice.
 */
using System;
using System.Linq;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;



namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region //  ZENVATEC ***** ZENVATEC ***** ZENVATEC ***** ZENVATEC ***** ZENVATEC ***** ZENVATEC ***** ZENVATEC ***** ZENVATEC ***** ZENVATEC ***** ZENVATEC ***** ZENVATEC ***** ZENVATEC ***** ZENVATEC ***** ZENVATEC ***** ZENVATEC ***** ZENVATEC 

        /// <summary>
        /// Returns the invoice whose IM_Id equals Id, and RefType selects which reference rows
        /// count as receipts. Callers see one of three outcomes: a filled Invoice when the query
        /// yields a row, a new Invoice holding only its own defaults when no row comes back, or
        /// null when any step throws. The no-row case can occur for an existing Id too. Every join
        /// in the inner select is an inner join written in the WHERE clause, so a missing linked
        /// account or a missing customer account_detail row also removes the row.
        /// </summary>
        public ABM6_Invoice.Defination.Invoice Read_Invoice_ZENVATEC(Int64 Id, string RefType)
        {
            // Declared outside the try so the catch block can close a reader that was already
            // opened when the failure happened; it stays null if the failure comes before
            // ExecuteReader.
            MySqlDataReader dr = null;
            try
            {
                // Stores the connection returned by ConnectForReader in the shared cn field. The
                // command below runs on it, and this method closes only the reader, never cn.
                cn =  objCmp.ConnectForReader(0); 
		
		
                string selqry = "";

                // Created before the query runs, so when no row matches the caller still receives
                // this object with the defaults a new Invoice carries, not null.
                ABM6_Invoice.Defination.Invoice objInv = new Defination.Invoice();


                // The joined select is wrapped as a derived table named A so the receipt totals
                // can be left-joined to it afterwards. The account alias A inside it is a
                // separate, inner-scope name for the agent account.
                selqry = " select * from ( ";
                // Each account_master alias supplies one linked account's name: C the customer, A
                // the agent, H haste, T transport, SM and SS the salesman and sub-salesman, M the
                // party in IM_CPartyId, and SA the sub-agent. City comes from the customer's
                // account_detail row, so a customer with two detail rows makes the query return
                // two rows.
                selqry += "select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName, T.AM_AccName TransportName , AD.AD_City City,  SM.AM_AccName SalesMan,M.AM_AccName MajorName,SA.AM_AccName SubAgentName,SS.AM_AccName SubSalesMan " + System.Environment.NewLine;
                // The tables are listed with commas, and the equality conditions in the WHERE
                // clause make each one an inner join. The same account_master table appears nine
                // times under different aliases, once for each account id on the invoice.
                selqry += "  from invoice_master IM , account_master C, account_master A, account_master H, account_master T ,  account_detail AD,account_master SM,account_master M,account_master SA,account_master SS  " + System.Environment.NewLine;
                selqry += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and M.AM_AccId = IM.IM_CPartyId  and IM.IM_SubAgentId = SA.AM_AccId and IM.IM_SubSalesManId = SS.AM_AccId" + System.Environment.NewLine;
                // Id is joined into the text rather than passed as a parameter, and being Int64 it
                // can only add digits and an optional minus sign. The same Id is also placed in
                // the reference subquery, so both halves filter on one invoice.
                selqry += " and IM.IM_HasteId = H.AM_AccId  and IM.IM_TransportId = T.AM_AccId  and IM.IM_SalesManId = SM.AM_AccId   and  IM.IM_Id=" + Id + " " + System.Environment.NewLine;
                // The sum is grouped by R_RefId. When no reference rows match, the left join
                // still keeps the invoice and the received columns read as DBNull. R_date is the
                // latest matching reference date.
                selqry += " ) A left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId=" + Id + " group by R_RefId ) B on B.R_RefId = A.IM_Id;  " + System.Environment.NewLine;



                // Only @RefType is bound as a parameter, and it is used once, in the reference
                // subquery's R_RefType filter.
                MySqlCommand cmd = new MySqlCommand(selqry, cn);
                cmd.Parameters.AddWithValue("@RefType", RefType);
                dr = cmd.ExecuteReader();

                // Every pass writes into the same objInv, so with several rows, such as two detail
                // rows for one customer, the last row's values win. With no rows the loop body
                // never runs and objInv keeps its defaults.
                while (dr.Read())
                {

                    // Each conversion goes through ToString. A SQL NULL arrives as DBNull.Value,
                    // whose string is empty, and converting an empty string to a number or date
                    // throws FormatException. That ends the method in the catch block with null,
                    // so every unguarded numeric or date column like this one must be non-NULL.
                    objInv.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objInv.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());

                    objInv.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objInv.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());

                    // Text columns are copied straight through ToString, so a NULL here becomes an
                    // empty string instead of an error.
                    objInv.Type__IM_Type = dr["IM_Type"].ToString();

                    // The reader returns DBNull.Value rather than null for a SQL NULL, so the
                    // empty-string test is what actually skips a NULL. A skipped column leaves the
                    // property at its Invoice default instead of failing the whole read, and each
                    // optional column below uses the same pattern.
                    if ((dr["IM_TaxTypeId"] != null) && (dr["IM_TaxTypeId"].ToString() != ""))
                    {
                        objInv.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if ((dr["IM_InvoiceTypeId"] != null) && (dr["IM_InvoiceTypeId"].ToString() != ""))
                    {
                        objInv.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    objInv.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objInv.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objInv.StrInvNo__IM_StrInvNo = dr["IM_StrInvNo"].ToString();
                    // IM_InvNo is parsed as Int32, while the formatted number, prefix and suffix
                    // above are kept as text.
                    objInv.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    {
                        objInv.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }

                    if ((dr["IM_DeliverDate"] != null) && (dr["IM_DeliverDate"].ToString() != ""))
                    {

                        objInv.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }

                    if ((dr["IM_CommFlag"] != null) && (dr["IM_CommFlag"].ToString() != ""))
                    {
                        // char.Parse accepts exactly one character, so a stored flag of two or
                        // more characters throws and the method returns null.
                        objInv.CommFlag__IM_CommFlag = char.Parse(dr["IM_CommFlag"].ToString());
                    }

                    objInv.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if ((dr["IM_EntryDate"] != null) && (dr["IM_EntryDate"].ToString() != ""))
                    {
                        objInv.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }

                    objInv.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    if ((dr["IM_OrderDate"] != null) && (dr["IM_OrderDate"].ToString() != ""))
                    {

                        objInv.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }

                    objInv.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    if ((dr["IM_ChallanDate"] != null) && (dr["IM_ChallanDate"].ToString() != ""))
                    {

                        objInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }

                    objInv.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();

                    if ((dr["IM_LRDate"] != null) && (dr["IM_LRDate"].ToString() != ""))
                    {
                        objInv.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    objInv.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();

                    objInv.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();

                    objInv.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();

                    // The bale count has no guard, so a NULL or non-integer value throws and the
                    // whole read fails.
                    objInv.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());

                    objInv.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();

                    objInv.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());

                    objInv.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    
                    if ((dr["IM_RndFlag"] != null) && (dr["IM_RndFlag"].ToString() != ""))
                    {
                        objInv.RndFlag__IM_RndFlag = dr["IM_RndFlag"].ToString();
                    }

                    // CustName comes from the C join, which must match for any row to exist, so it
                    // is copied without a check.
                    objInv.CustName = dr["CustName"].ToString();

                    // PartyNameCustomer is assigned only when the party's account name is
                    // non-empty; an empty name leaves the Invoice default in place.
                    if ((dr["MajorName"] != null) && (dr["MajorName"].ToString() != ""))
                    {
                        objInv.PartyNameCustomer = dr["MajorName"].ToString();
                    }

                    // City is read from the customer's account_detail row, not from the invoice
                    // row itself.
                    objInv.City = dr["City"].ToString();

                    // IM_CustAdd is the address text stored on the invoice row and is independent
                    // of the account_detail join.
                    objInv.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();

                    objInv.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());

                    objInv.RateListId__IM_RateListId = Convert.ToInt32(dr["IM_RateListId"].ToString());

                    objInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());

                    if ((dr["IM_Tax1AccId"] != null) && (dr["IM_Tax1AccId"].ToString() != ""))
                    {

                        objInv.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }

                    if ((dr["IM_Tax2AccId"] != null) && (dr["IM_Tax2AccId"].ToString() != ""))
                    {

                        objInv.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }

                    objInv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());

                    objInv.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());

                    objInv.AgentName = dr["AgentName"].ToString();

                    objInv.TransportId__IM_TransportId = Convert.ToInt32(dr["IM_TransportId"].ToString());

                    objInv.TransportName = dr["TransportName"].ToString();

                    objInv.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());

                    objInv.SubAgentName = dr["SubAgentName"].ToString();

                    objInv.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());

                    // HasteName is copied only for a positive haste id. For zero or negative ids
                    // it keeps the Invoice default, while SalesMan and SubSalesMan below are set
                    // to an empty string explicitly.
                    if (objInv.HasteId__IM_HasteId > 0)
                    {

                        objInv.HasteName = dr["HasteName"].ToString();
                    }

                    objInv.SalesManId__IM_SalesManId = Convert.ToInt32(dr["IM_SalesManId"].ToString());

                    objInv.SubSalesManId__IM_SubSalesManId = Convert.ToInt32(dr["IM_SubSalesManId"].ToString());

                    // A positive id copies the joined salesman name, and anything else stores an
                    // empty string. For example, an id of 0 gives SalesMan an empty value even if
                    // an account row with that id was joined.
                    if (objInv.SalesManId__IM_SalesManId > 0)
                    {
                        objInv.SalesMan = dr["SalesMan"].ToString();
                    }
                    else { objInv.SalesMan = ""; }
                    if (objInv.SubSalesManId__IM_SubSalesManId > 0)
                    {
                        objInv.SubSalesMan = dr["SubSalesMan"].ToString();
                    }
                    else { objInv.SubSalesMan = ""; }
                    // IM_Transport is free text on the invoice row and fills a separate property
                    // from TransportName, which holds the name of the account joined through
                    // IM_TransportId.
                    objInv.TransportName__IM_Transport = dr["IM_Transport"].ToString();

                    objInv.PackedBy__IM_PackedBy = dr["IM_PackedBy"].ToString();

                    objInv.From__IM_From = dr["IM_From"].ToString();

                    objInv.To__IM_To = dr["IM_To"].ToString();

                    objInv.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();

                    // Freight, Weight and Insurance are kept as text exactly as stored, with no
                    // numeric parsing.
                    objInv.Freight__IM_Freight = dr["IM_Freight"].ToString();

                    objInv.Weight__IM_Weight = dr["IM_Weight"].ToString();

                    objInv.Courier__IM_Courier = dr["IM_Courier"].ToString();

                    objInv.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();

                    objInv.Rno__IM_RNo = dr["IM_Rno"].ToString();

                    objInv.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();

                    objInv.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();

                    objInv.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();

                    objInv.Note1__IM_Note1 = dr["IM_Note1"].ToString();

                    objInv.Note2__IM_Note2 = dr["IM_Note2"].ToString();

                    objInv.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    objInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());


                    objInv.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    objInv.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objInv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());


                    objInv.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objInv.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objInv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());

                    objInv.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objInv.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objInv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());

                    objInv.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objInv.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objInv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());

                    objInv.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objInv.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());

                    // The running totals TotalAmt01 to TotalAmt06 are read between the groups of
                    // five charges or taxes exactly as stored. Nothing here recomputes them or
                    // checks them against the group amounts.
                    objInv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());

                    objInv.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objInv.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objInv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());


                    objInv.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objInv.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objInv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());

                    objInv.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objInv.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objInv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());

                    objInv.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objInv.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objInv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());

                    objInv.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objInv.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objInv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());

                    objInv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());

                    objInv.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objInv.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objInv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());

                    objInv.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objInv.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objInv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());

                    objInv.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objInv.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objInv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());

                    objInv.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objInv.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objInv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());

                    objInv.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objInv.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objInv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());

                    // Each total sits after five charge or tax entries, so TotalAmt04 follows
                    // Charges06 to Charges10, and TotalAmt05 follows Tax06 to Tax10.
                    objInv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());

                    objInv.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objInv.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objInv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());

                    objInv.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objInv.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objInv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());

                    objInv.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objInv.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objInv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());

                    objInv.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objInv.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objInv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());

                    objInv.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objInv.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objInv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());

                    objInv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());

                    objInv.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objInv.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objInv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());

                    objInv.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objInv.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objInv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());

                    objInv.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objInv.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objInv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());

                    objInv.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objInv.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objInv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());

                    objInv.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objInv.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objInv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());

                    objInv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());

                    // The round-off amount and the bill amount are unguarded doubles. BillAmt
                    // feeds the receipt comparison below, so it must be read before that step.
                    objInv.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());

                    // The round-off, charge and tax account ids are read as Int64 with no NULL
                    // guard, unlike the optional Int32 Tax1AccId and Tax2AccId read earlier.
                    objInv.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dr["IM_RndOffAccId"].ToString());

                    objInv.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    objInv.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dr["IM_Charges01AccId"].ToString());

                    objInv.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dr["IM_Charges02AccId"].ToString());

                    objInv.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dr["IM_Charges03AccId"].ToString());

                    objInv.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dr["IM_Charges04AccId"].ToString());

                    objInv.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dr["IM_Charges05AccId"].ToString());

                    objInv.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dr["IM_Charges06AccId"].ToString());

                    objInv.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dr["IM_Charges07AccId"].ToString());

                    objInv.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dr["IM_Charges08AccId"].ToString());

                    objInv.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dr["IM_Charges09AccId"].ToString());

                    objInv.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dr["IM_Charges10AccId"].ToString());

                    objInv.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dr["IM_Charges11AccId"].ToString());

                    objInv.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dr["IM_Charges12AccId"].ToString());

                    objInv.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dr["IM_Charges13AccId"].ToString());

                    objInv.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dr["IM_Charges14AccId"].ToString());

                    objInv.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dr["IM_Charges15AccId"].ToString());

                    // Tax01AccId to Tax10AccId are properties separate from Tax1AccId and
                    // Tax2AccId above, so setting one pair does not affect the other.
                    objInv.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dr["IM_Tax01AccId"].ToString());

                    objInv.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dr["IM_Tax02AccId"].ToString());

                    objInv.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dr["IM_Tax03AccId"].ToString());

                    objInv.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dr["IM_Tax04AccId"].ToString());

                    objInv.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dr["IM_Tax05AccId"].ToString());

                    objInv.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dr["IM_Tax06AccId"].ToString());

                    objInv.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dr["IM_Tax07AccId"].ToString());

                    objInv.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dr["IM_Tax08AccId"].ToString());

                    objInv.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dr["IM_Tax09AccId"].ToString());

                    objInv.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dr["IM_Tax10AccId"].ToString());

                    // Packing charges are read after all the charge and tax account ids and, like
                    // them, throw on NULL.
                    objInv.PackinCharges__IM_PackingCharges = Convert.ToDouble(dr["IM_PackingCharges"].ToString());

                    // RcvdAmt is DBNull when the left join found no reference rows of this RefType
                    // for the invoice. ReceivedAmount and ReceivedDate then keep their Invoice
                    // defaults, and ReceivedDate is looked at only when a sum exists.
                    if ((dr["RcvdAmt"] != null) && (dr["RcvdAmt"].ToString() != ""))
                    {
                        objInv.ReceivedAmount = Convert.ToDouble(dr["RcvdAmt"].ToString());
                        // R_date is the latest date among the matching reference rows, so it
                        // records when the last receipt was entered, not the first.
                        if ((dr["R_date"] != null) && (dr["R_date"].ToString() != ""))
                        {
                            objInv.ReceivedDate = Convert.ToDateTime(dr["R_date"].ToString());
                        }
                    }

                    // The two doubles are compared exactly, with no tolerance. A bill of 1000 with
                    // receipts summing to 1000 gives "T", receipts of 400 give "F", and receipts
                    // of 1200 also give "F".
                    if (objInv.BillAmt__IM_BillAmt == objInv.ReceivedAmount)
                    {
                        objInv.ReceivedClear = "T";
                    }
                    else
                    {
                        objInv.ReceivedClear = "F";
                    }

                    // PendingAmount is bill minus received, so in the examples above it is 0, 600
                    // or -200. With no receipts it depends on ReceivedAmount's default.
                    objInv.PendingAmount = (objInv.BillAmt__IM_BillAmt) - (objInv.ReceivedAmount);


                    // IM_AddInStock is kept as the stored text, with no flag parsing.
                    objInv.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();

                    // The voucher id and both payment-day counts are unguarded, so each must be a
                    // non-NULL whole number.
                    objInv.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());

                    objInv.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());

                    if ((dr["IM_Distance"] != null) && (dr["IM_Distance"].ToString() != ""))
                    {
                        objInv.Distance__IM_Distance = Convert.ToDouble(dr["IM_Distance"].ToString());
                    }

                    objInv.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());

                    objInv.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();

                    // The challan ids are kept as one string as stored and are not split or parsed
                    // here.
                    if ((dr["IM_ChallanIds"] != null) && (dr["IM_ChallanIds"].ToString() != ""))
                    {

                        objInv.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    // The commission values SComm and SSComm are optional doubles, while the
                    // commission type next to them is kept as plain text.
                    if ((dr["IM_SComm"] != null) && (dr["IM_SComm"].ToString() != ""))
                    {
                        objInv.SComm__IM_SComm = Convert.ToDouble(dr["IM_SComm"].ToString());
                    }

                    if ((dr["IM_SSComm"] != null) && (dr["IM_SSComm"].ToString() != ""))
                    {
                        objInv.SSComm__IM_SSComm = Convert.ToDouble(dr["IM_SSComm"].ToString());
                    }

                    objInv.SCommType__IM_SCommType = dr["IM_SCommType"].ToString();

                    objInv.Paid__IM_Paid = dr["IM_Paid"].ToString();

                    objInv.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // The agent and AS commission percentages are parsed as numbers when present,
                    // unlike the Perc columns of the charge and tax groups, which stay strings.
                    if ((dr["IM_AgentCommPer"] != null) && (dr["IM_AgentCommPer"].ToString() != ""))
                    {
                        objInv.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dr["IM_AgentCommPer"].ToString());
                    }

                    if ((dr["IM_ASCommPer"] != null) && (dr["IM_ASCommPer"].ToString() != ""))
                    {
                        objInv.ASCommPer__IM_ASCommPer = Convert.ToDouble(dr["IM_ASCommPer"].ToString());
                    }

                    objInv.DeliverdBy__IM_DeliverdBy = dr["IM_DeliverdBy"].ToString();

                    if ((dr["IM_DiscPer"] != null) && (dr["IM_DiscPer"].ToString() != ""))
                    {
                        objInv.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    }

                    // Chrg1Amt to Chrg9Amt are properties separate from the Charges01Amt to
                    // Charges15Amt group read earlier, and each throws on NULL.
                    objInv.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    objInv.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    objInv.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    objInv.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    objInv.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());

                    objInv.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                    objInv.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                    objInv.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                    objInv.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());


                    objInv.RcvdChallan__IM_RcvdChallan = dr["IM_RcvdChallan"].ToString();

                    // OrderId is optional and keeps its Invoice default when the column is NULL.
                    if ((dr["IM_OrderId"] != null) && (dr["IM_OrderId"].ToString() != ""))
                    {
                        objInv.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }


                }
                // The reader is closed on the success path before returning. The returned object
                // is the same whether the loop ran once, several times or not at all.
                dr.Close();

                return objInv;
            }
            catch (Exception ex)
            {
                // The reader may be null if the failure happened before ExecuteReader, or already
                // closed if it happened after the close above, so both cases are checked before
                // closing it.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The message contains the runtime class name and this method's name, followed by
                // the exception message and source, which identifies the failing reader in the
                // log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks the calling thread until the user closes the dialog, so
                // the log entry is written and null returned only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is how callers tell a failed read apart from an invoice that was simply not
                // found, which comes back as a default-filled object.
                return null;
            }

        }






        #endregion








    }
}
