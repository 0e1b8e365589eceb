/*
 * Loads one purchase invoice header, selected by its id, from MySQL into a new Purchase object.
 * The query joins purchase_master to seven copies of account_master and to account_detail, which
 * supplies the account names for the customer, both parties, the supplier, the agent, the rate
 * list and the haste, plus the customer's city. A left join adds the transport account's name.
 * Each column is read through its string form and converted to the property's type, and optional
 * columns are set only when they are not empty. After the header is read,
 * Read_TotalReceived_AmountBy_InvoiceId supplies the received figures used to work out the pending
 * amount, and Read_Transaction_Data_Invoice then fills in transaction data on the same object. On
 * any exception the error is shown, logged through oGlobal.objLog, and null is returned.
 */
using System;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ABM6_Account.Defination;
using LorraTor;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region method
        #region Read_Invoice
        /// <summary>
        /// Returns a populated Purchase for the given id, or null if anything throws. If no header
        /// row matches, the loop never runs, so the caller gets a Purchase with default values, and
        /// Read_Transaction_Data_Invoice still runs for the id. The method relies on the class
        /// fields objCmp, oGlobal, cn and LogMessage, so it shares their state with other members
        /// of PurchaseDL.
        /// </summary>
        public ABM6_Invoice.Defination.Purchase Read_Invoice(Int64 Id)
        {
            // Everything from opening the connection to the final return sits inside one try, so a
            // failure at any step ends in the single catch below.
            try
            {
                // The connection goes into the shared field cn, which the command below uses.
                cn = objCmp.ConnectForReader(0);

                // The object is created before the query runs, so it exists and can be returned
                // even when the reader yields no rows.
                ABM6_Invoice.Defination.Purchase nInvoice = new ABM6_Invoice.Defination.Purchase();

                // The outer select wraps the filtered inner query as A, so the transport left join
                // applies only to the row already chosen by id.
                string strQry = " select * from (";

                // Each account_master alias takes its own column alias, such as CustName or
                // SuppName, and the reader later looks these names up. Renaming any alias here
                // means changing the matching dr[...] lookup below as well.
                strQry += " select IM.*,AM.AM_AccName CustName,AM1.AM_AccName CPartyName,AM2.AM_AccName SuppName,AM3.AM_AccName SPartyName ,AM4.AM_AccName AgentName " + System.Environment.NewLine;

                strQry += " ,AM5.AM_AccName RateName,AM6.AM_AccName HasteName,AD.AD_City CustCity " + System.Environment.NewLine;

                // These are comma-style inner joins. If the customer, customer party, supplier,
                // supplier party, agent, rate list or haste id has no matching account_master row,
                // the header row is dropped and the method falls back to the default object.
                strQry += " from purchase_master IM , account_master AM,account_master AM1,account_master AM2,account_master AM3,account_master AM4,account_master AM5, " + System.Environment.NewLine;

                // account_detail is joined on the customer id. If the customer has more than one
                // detail row, several rows come back, and the loop keeps the values from the last
                // one.
                strQry += " account_master AM6,account_detail AD " + System.Environment.NewLine;

                strQry += " where IM.IM_CustId = AM.AM_AccId and IM.IM_CPartyId = AM1.AM_AccId and IM.IM_SuppId = AM2.AM_AccId and IM.IM_SPartyId = AM3.AM_AccId " + System.Environment.NewLine;

                // The rate list and haste ids are matched against AM_AccId, so both are stored as
                // account ids in account_master.
                strQry += " and IM.IM_AgentId = AM4.AM_AccId and IM.IM_RateListId =  AM5.AM_AccId and IM.IM_HasteId =  AM6.AM_AccId  and AD.AD_AccId = IM.IM_CustId " + System.Environment.NewLine;

                // The id is passed as a parameter rather than spliced into the SQL text.
                strQry += " and IM.IM_Id = @Id";

                strQry += " ) A ";

                // This is a left join, so a transport id with no account row still keeps the
                // invoice row, and TransportName comes back as a database null.
                strQry += "  left join (select AM_AccName TransportName,AM_AccId TransportId from account_master ) T on T.TransportId = A.IM_TransportId; ";



                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                // AddWithValue infers the MySQL parameter type from the Int64 value passed in.
                cmd.Parameters.AddWithValue("@Id", Id);

                MySqlDataReader dr = cmd.ExecuteReader();
                // Each row overwrites the same nInvoice object. With a unique IM_Id and a single
                // detail row, this is one pass.
                while (dr.Read())
                {
                    // The unguarded conversions assume the column is never null. A database null
                    // turns into an empty string through ToString, Convert.ToInt64 throws
                    // FormatException on it, and control jumps to the catch, which returns null.
                    nInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    nInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    nInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    nInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    nInvoice.Type__IM_Type = dr["IM_Type"].ToString();

                    // dr[...] is DBNull.Value rather than null for a database null, and
                    // DBNull.ToString() gives an empty string. So the empty-string test is the one
                    // that skips null columns, and a skipped property keeps the default value set
                    // by Purchase.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        nInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        nInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    if (dr["IM_Supp2Id"] != null && dr["IM_Supp2Id"].ToString() != "")
                    {
                        nInvoice.Supp2Id__IM_Supp2Id = Convert.ToInt32(dr["IM_Supp2Id"].ToString());
                    }
                    // The order number is copied only when the order date is present. Without a
                    // date, AONo__IM_AONo keeps its default even if the column holds text.
                    if (dr["IM_AODate"] != null && dr["IM_AODate"].ToString() != "")
                    {
                        // The date is turned into a string and parsed back with
                        // Convert.ToDateTime. Both steps use the current culture, so they agree on
                        // the format.
                        nInvoice.AODate__IM_AODate = Convert.ToDateTime(dr["IM_AODate"].ToString());
                        nInvoice.AONo__IM_AONo = dr["IM_AONo"].ToString();
                    }
                    nInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    nInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    // IM_InvNo is a required column here. A null in it fails the whole read.
                    nInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        // Date__IM_Date has to be set before the customer reference date fallback
                        // further down, which copies it.
                        nInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }

                    nInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        nInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }

                    nInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    // IM_OrderId is converted unguarded, so a header with no order is expected to
                    // hold a number such as 0 rather than null.
                    nInvoice.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());

                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        nInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }


                    nInvoice.StrInvNo__IM_StrInvNo = dr["IM_StrInvNo"].ToString();
                    nInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        nInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }

                    // If the customer reference date is empty, it falls back to the invoice date
                    // read above. If that date was also empty, the Purchase default for
                    // Date__IM_Date is copied instead.
                    if (dr["IM_CustRefDate"] != null && dr["IM_CustRefDate"].ToString() != "")
                    {
                        nInvoice.CustRefDate__IM_CustRefDate = Convert.ToDateTime(dr["IM_CustRefDate"].ToString());
                    }
                    else
                    {
                        nInvoice.CustRefDate__IM_CustRefDate = nInvoice.Date__IM_Date;
                    }



                    // An empty delivery paid flag is read as "T", so the property always holds
                    // some flag text after this step.
                    if (dr["IM_DeliveryPaidFlag"] != null && dr["IM_DeliveryPaidFlag"].ToString() != "")
                    {
                        nInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = dr["IM_DeliveryPaidFlag"].ToString();
                    }
                    else
                    {
                        nInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = "T";
                    }



                    nInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();

                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        nInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    nInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    nInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    nInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // IM_NoOfBale is converted unguarded and must hold a whole number.
                    nInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    nInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    // The party id comes from purchase_master, while the name beside it comes from
                    // the joined AM1 alias. The inner join guarantees that a name exists.
                    nInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    nInvoice.PartyNameCustomer = dr["CPartyName"].ToString();

                    nInvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    nInvoice.CustName = dr["CustName"].ToString();
                    // The city comes from account_detail for the customer id, not from the stored
                    // customer address text below.
                    nInvoice.City = dr["CustCity"].ToString();


                    nInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    // The supplier-side party and the supplier use aliases AM3 and AM2, which
                    // mirror the customer-side pair above.
                    nInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    nInvoice.PartyNameSupplier = dr["SPartyName"].ToString();
                    nInvoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    nInvoice.SuppName = dr["SuppName"].ToString();

                    // The sub salesman and the first two tax accounts are optional, so their
                    // properties keep their defaults when the columns are empty.
                    if (dr["IM_SubSalesManId"] != null && dr["IM_SubSalesManId"].ToString() != "")
                    {
                        nInvoice.SubSalesManId__IM_SubSalesManId = Convert.ToInt32(dr["IM_SubSalesManId"].ToString());
                    }

                    nInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());

                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        nInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }

                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        nInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }

                    nInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    nInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());

                    nInvoice.AgentName = dr["AgentName"].ToString();
                    // IM_SubAgentId is not joined and is converted unguarded, so it must hold a
                    // number.
                    nInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    nInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    nInvoice.HasteName = dr["HasteName"].ToString();
                    // IM_Transport is the transport text stored on the invoice. The joined account
                    // name goes into the separate TransportName property below.
                    nInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    nInvoice.TransportId__IM_TransportId = Convert.ToInt32(dr["IM_TransportId"].ToString());
                    // The name starts as an empty string. An unmatched left join yields DBNull,
                    // and its ToString also gives an empty string, so the property ends up empty
                    // in both cases.
                    nInvoice.TransportName = "";
                    if (dr["TransportName"] != null)
                    {
                        nInvoice.TransportName = dr["TransportName"].ToString();
                    }

                    nInvoice.RateListId__IM_RateListId = Convert.ToInt32(dr["IM_RateListId"].ToString());
                    nInvoice.RateName = dr["RateName"].ToString();
                    nInvoice.PackedBy__IM_PackedBy = dr["IM_PackedBy"].ToString();
                    nInvoice.DeliverdBy__IM_DeliverdBy = dr["IM_DeliverdBy"].ToString();
                    nInvoice.From__IM_From = dr["IM_From"].ToString();
                    nInvoice.To__IM_To = dr["IM_To"].ToString();
                    nInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    nInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    nInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    nInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    nInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();

                    nInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();

                    nInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    nInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    nInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    nInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    nInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    nInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Amounts are parsed as double from their string form, and the decimal
                    // separator follows the current culture on both sides of the round trip. A
                    // null amount fails the read, so amount columns are expected to hold 0 when
                    // unused.
                    nInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    nInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // Percentage columns are kept as raw strings and never parsed. They can
                    // therefore hold text that is not numeric without causing an error here.
                    nInvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    nInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    nInvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    nInvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    nInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    nInvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    nInvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    nInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    nInvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    nInvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    nInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    nInvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    nInvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    nInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    // The row holds the charge and tax lines in blocks. Charges 1–5 come before
                    // TotalAmt02, taxes 1–5 before TotalAmt03, charges 6–10 before TotalAmt04,
                    // taxes 6–10 before TotalAmt05, and charges 11–15 before TotalAmt06. The
                    // totals are copied as stored and not recomputed.
                    nInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    nInvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    nInvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    nInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    nInvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    nInvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    nInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    nInvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    nInvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    nInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    nInvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    nInvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    nInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    nInvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    nInvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    nInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    nInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    nInvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    nInvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    nInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    nInvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    nInvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    nInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    nInvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    nInvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    nInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    nInvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    nInvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    nInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    nInvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    nInvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    nInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    nInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    nInvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    nInvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    nInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    nInvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    nInvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    nInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    nInvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    nInvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    nInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    nInvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    nInvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    nInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    nInvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    nInvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    nInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    nInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    nInvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    nInvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    nInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    nInvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    nInvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    nInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    nInvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    nInvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    nInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    nInvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    nInvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    nInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    nInvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    nInvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    nInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    nInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off amount is copied as stored, separately from the IM_RndFlag
                    // text read later.
                    nInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());

                    nInvoice.TDSRndFlag__IM_TDSRndFlag = dr["IM_TDSRndFlag"].ToString();

                    // Each charge and tax line has a linked account id, read as Int64 and
                    // unguarded, so unused lines must store a number such as 0.
                    nInvoice.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dr["IM_Charges01AccId"].ToString());
                    nInvoice.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dr["IM_Charges02AccId"].ToString());
                    nInvoice.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dr["IM_Charges03AccId"].ToString());
                    nInvoice.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dr["IM_Charges04AccId"].ToString());
                    nInvoice.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dr["IM_Charges05AccId"].ToString());
                    nInvoice.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dr["IM_Charges06AccId"].ToString());
                    nInvoice.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dr["IM_Charges07AccId"].ToString());
                    nInvoice.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dr["IM_Charges08AccId"].ToString());
                    nInvoice.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dr["IM_Charges09AccId"].ToString());
                    nInvoice.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dr["IM_Charges10AccId"].ToString());
                    nInvoice.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dr["IM_Charges11AccId"].ToString());
                    nInvoice.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dr["IM_Charges12AccId"].ToString());
                    nInvoice.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dr["IM_Charges13AccId"].ToString());
                    nInvoice.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dr["IM_Charges14AccId"].ToString());
                    nInvoice.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dr["IM_Charges15AccId"].ToString());
                    nInvoice.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dr["IM_Tax01AccId"].ToString());
                    nInvoice.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dr["IM_Tax02AccId"].ToString());
                    nInvoice.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dr["IM_Tax03AccId"].ToString());
                    nInvoice.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dr["IM_Tax04AccId"].ToString());
                    nInvoice.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dr["IM_Tax05AccId"].ToString());
                    nInvoice.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dr["IM_Tax06AccId"].ToString());
                    nInvoice.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dr["IM_Tax07AccId"].ToString());
                    nInvoice.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dr["IM_Tax08AccId"].ToString());
                    nInvoice.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dr["IM_Tax09AccId"].ToString());
                    nInvoice.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dr["IM_Tax10AccId"].ToString());

                    // The bill amount has to be read before the pending amount is worked out
                    // below.
                    nInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    ABM6_reference.referenceM rm = new ABM6_reference.referenceM(objCmp, oGlobal);
                    // This fetches the total received so far for this invoice id and type. It
                    // depends on Id__IM_Id and Type__IM_Type from this same row, so it must stay
                    // after those assignments. It is called while the reader is still open.
                    rm = Read_TotalReceived_AmountBy_InvoiceId(nInvoice.Id__IM_Id, nInvoice.Type__IM_Type);

                    nInvoice.ReceivedAmount = rm.Amount__R_Amt;
                    nInvoice.ReceivedDate = rm.Date__R_Date;
                    nInvoice.ReceivedClear = rm.Clear__R_Clear;

                    // The pending amount is the bill amount minus the amount received. For
                    // example, 1000 billed with 400 received leaves 600, and overpayment gives a
                    // negative value.
                    nInvoice.PendingAmount = nInvoice.BillAmt__IM_BillAmt - nInvoice.ReceivedAmount;

                    nInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    nInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());

                    nInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());

                    nInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dr["IM_AgentCommPer"].ToString());
                    nInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    nInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();

                    // IM_ChallanIds is kept as one string and not split into separate ids here.
                    nInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();

                    nInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    nInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    if (dr["IM_ReverseCharge"] != null && dr["IM_ReverseCharge"].ToString() != "")
                    {
                        nInvoice.ReverseCharge__IM_ReverseCharge = dr["IM_ReverseCharge"].ToString();
                    }

                    // When the rounding flag is empty, it is left unchanged here, and the second
                    // check further down supplies the default.
                    if (dr["IM_RndFlag"] != null && dr["IM_RndFlag"].ToString() != "")
                    {
                        nInvoice.RndFlag__IM_RndFlag = dr["IM_RndFlag"].ToString();

                    }

                    nInvoice.VchNo__IM_VchNo = dr["IM_VchNo"].ToString();

                    if (dr["IM_RcvdDate"] != null && dr["IM_RcvdDate"].ToString() != "")
                    {
                        nInvoice.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dr["IM_RcvdDate"].ToString());
                    }

                    // The goods return amount is converted unguarded, while its date below is
                    // optional.
                    nInvoice.GRAmt__IM_GRAmt = Convert.ToDouble(dr["IM_GRAmt"].ToString());

                    if (dr["IM_GRDate"] != null && dr["IM_GRDate"].ToString() != "")
                    {
                        nInvoice.GRDate__IM_GRDate = Convert.ToDateTime(dr["IM_GRDate"].ToString());
                    }

                    nInvoice.GrNo__IM_GrNo = dr["IM_GrNo"].ToString();

                    // Chrg1Amt through Chrg9Amt are separate columns from the ChargesNNAmt lines
                    // above and are converted the same way.
                    nInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    nInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    nInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    nInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    nInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    nInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                    nInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                    nInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                    nInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());



                    // An empty RMClear value defaults to "F".
                    if (dr["IM_RMClear"] != null && dr["IM_RMClear"].ToString() != "")
                    {
                        nInvoice.RMClear__IM_RMClear = dr["IM_RMClear"].ToString();
                    }
                    else
                    {
                        nInvoice.RMClear__IM_RMClear = "F";                        
                    }

                    // After this step, RndFlag__IM_RndFlag holds either the stored text or "F". An
                    // empty column never leaves the property at its default.
                    if (dr["IM_RndFlag"] != null && dr["IM_RndFlag"].ToString() != "")
                    {
                        nInvoice.RndFlag__IM_RndFlag = dr["IM_RndFlag"].ToString();
                    }
                    else
                    {
                        nInvoice.RndFlag__IM_RndFlag = "F";
                    }
                    
                    nInvoice.SubCategory__IM_SubCategory = dr["IM_SubCategory"].ToString();

                    nInvoice.Category__IM_Category = dr["IM_Category"].ToString();

                }
                // The reader is closed once every row is consumed and before the transaction data
                // is loaded.
                dr.Close();

                // The object is passed by ref, so Read_Transaction_Data_Invoice may fill it or
                // replace it. It receives the requested Id, not Id__IM_Id, so it works the same
                // whether or not a header row matched.
                Read_Transaction_Data_Invoice(ref nInvoice, Id);

                return nInvoice;
            }
            catch (Exception exc)
            {
                // The log text combines the runtime class name, this method's name obtained
                // through reflection, the exception message and its source. The text is stored in
                // the shared LogMessage field.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                // The message box blocks the calling thread until the user dismisses it, so the
                // log write below happens only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Callers must check for null, which is returned for every failure: connection,
                // query, and every conversion of a null or non-numeric column.
                return null;
            }

        }
        #endregion
        #endregion
    }
}
