/*
 * Loads one purchase record by its id into a Purchase object and returns it, or returns null if
 * anything throws. It builds one SQL query: purchase_master is joined to account_master four times
 * (customer, sales account, supplier, agent) and to account_detail for the customer's city, then
 * left-joined to totals from the reference table for rows of type 'P' or 'PO'. Each row's columns
 * are copied into the object and the received, pending and cleared status is worked out.
 * Read_RcvdMTrs is called while the reader is still open. After the reader closes,
 * Read_Transaction_Data_Purchase adds more data to the same object by ref. The method relies on
 * the shared fields cn, objCmp, LogMessage and oGlobal from the rest of the partial class.
 */
using System;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using ABM6_Item;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Voucher;
using ABM6_Account;
using ABM6_Reference;
using ABM6_Account.DataLayer;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Takes the purchase_master IM_Id to load. If the inner joins match no row, the loop never
        /// runs and the caller gets a fresh Purchase holding only its defaults plus whatever
        /// Read_Transaction_Data_Purchase adds.
        /// </summary>
        public ABM6_Invoice.Defination.Purchase Read_Jobwork(long Id)
        {
            // Declared outside the try so the catch block can still close a reader that was left
            // open when an exception struck mid-row.
            MySqlDataReader dr = null;
            try
            {
                // Stores the connection in the shared cn field, so the command below and any later
                // use of cn in this class work on the same connection.
                cn = objCmp.ConnectForReader(0);
                ABM6_Invoice.Defination.Purchase objInv = new ABM6_Invoice.Defination.Purchase();
                string strSql = "";

                // The outer select wraps a derived table aliased A, which is the purchase row with
                // account names, and left-joins derived table B, the reference totals. A purchase
                // with no matching reference rows still comes back, with RcvdAmt and R_date as
                // NULL.
                strSql = "select * from (";
                strSql += "  select M.*, A.Am_AccName CustName, B.Am_AccName SalesAccName,AS1.AM_AccName SuppName,C.AM_AccName AgentName,D.AD_City City ";
                // account_master appears four times under separate aliases, so each id column on
                // the purchase resolves to its own account name: A for the customer, B for the
                // sales account, AS1 for the supplier and C for the agent.
                strSql += "  from purchase_master M, account_master A , account_master B,account_master C,account_detail D,account_master AS1";
                // These are all inner joins. The customer, supplier, sales account and agent ids
                // must each match an account, and the customer must have an account_detail row, or
                // the purchase is not returned at all.
                strSql += " where  M.IM_CustId=A.AM_AccId and AS1.AM_AccID = M.IM_SuppId  and M.IM_SalesAccId= B.AM_AccId  and M.IM_AgentId = C.AM_AccID  and A.Am_AccID = D.AD_AccId  ";
                // Id is a long, so only digits and an optional minus sign can enter the SQL text
                // here and in the subquery filter below.
                strSql += " and M.IM_Id = " + Id + " ";
                // Sums R_Amt and takes the latest R_date over all reference rows for this id.
                // Because the subquery filters on a single R_RefId and groups by it, it yields at
                // most one row.
                strSql += " ) A left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId from reference where     R_RefType in ('P','PO') ";
                strSql += " and R_RefId=" + Id + " group by R_RefId ) B on B.R_RefId = A.IM_Id; ";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                dr = cmd.ExecuteReader();
                // If the joins produce more than one row, for example several account_detail rows
                // for the customer, each later row overwrites the values set by the one before.
                // The object ends up holding the last row's data.
                while (dr.Read())
                {
                    // Each value goes through ToString and is then parsed. An SQL NULL becomes an
                    // empty string, and parsing that into a number throws. That sends control to
                    // the catch block, and the method returns null.
                    objInv.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objInv.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objInv.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objInv.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objInv.Type__IM_Type = dr["IM_Type"].ToString();
                    // This reads as "not null and not empty". DBNull.Value.ToString() is an empty
                    // string, so an SQL NULL skips the assignment and the property keeps its
                    // default instead of making the parse throw.
                    if (!(dr["IM_TaxTypeId"] == null || !(dr["IM_TaxTypeId"].ToString() != "")))
                    {
                        objInv.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (!(dr["IM_InvoiceTypeId"] == null || !(dr["IM_InvoiceTypeId"].ToString() != "")))
                    { 
                    objInv.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    objInv.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objInv.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    // IM_InvNo is parsed with no NULL guard, unlike the tax-type and invoice-type
                    // ids above it.
                    objInv.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (!(dr["IM_Date"] == null || !(dr["IM_Date"].ToString() != "")))
                    {
                        // The date is turned to text and parsed back with Convert.ToDateTime, so
                        // both steps use the current culture's date format.
                        objInv.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objInv.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (!(dr["IM_EntryDate"] == null || !(dr["IM_EntryDate"].ToString() != "")))
                    {
                        objInv.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objInv.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (!(dr["IM_OrderDate"] == null || !(dr["IM_OrderDate"].ToString() != "")))
                    {
                        objInv.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    objInv.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (!(dr["IM_ChallanDate"] == null || !(dr["IM_ChallanDate"].ToString() != "")))
                    {
                        objInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objInv.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (!(dr["IM_LRDate"] == null || !(dr["IM_LRDate"].ToString() != "")))
                    {
                        objInv.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    // The only guarded field with an explicit fallback. A NULL or empty
                    // IM_DeliveryPaidFlag is stored as "T" rather than being left at the object's
                    // default.
                    if (!(dr["IM_DeliveryPaidFlag"] == null || !(dr["IM_DeliveryPaidFlag"].ToString() != "")))
                    {
                        objInv.DeliveryPaidFlag__IM_DeliveryPaidFlag = dr["IM_DeliveryPaidFlag"].ToString();
                    }
                    else
                    {
                        objInv.DeliveryPaidFlag__IM_DeliveryPaidFlag = "T";
                    }
                    objInv.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objInv.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objInv.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // The bale count and the party, customer, supplier and order ids below all
                    // have no NULL guard, so any of them being NULL aborts the whole read.
                    objInv.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    objInv.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objInv.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objInv.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // CustName, SuppName, SalesAccName, AgentName and City come from the joined
                    // account tables through the aliases set in the SELECT, not from
                    // purchase_master columns.
                    objInv.CustName = dr["CustName"].ToString();
                    objInv.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString(); 
                    objInv.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objInv.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objInv.OrderId__IM_OrderId = Convert.ToInt64 (dr["IM_OrderId"].ToString());
                    objInv.SuppName = dr["SuppName"].ToString();
                    objInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objInv.SalesAccName = dr["SalesAccName"].ToString();
                    if (!(dr["IM_Tax1AccId"] == null || !(dr["IM_Tax1AccId"].ToString() != "")))
                    {
                        objInv.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (!(dr["IM_Tax2AccId"] == null || !(dr["IM_Tax2AccId"].ToString() != "")))
                    {
                        objInv.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    objInv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objInv.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objInv.AgentName = dr["AgentName"].ToString();
                    objInv.City = dr["City"].ToString();
                    objInv.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objInv.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objInv.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objInv.From__IM_From = dr["IM_From"].ToString();
                    objInv.To__IM_To = dr["IM_To"].ToString();
                    objInv.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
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
                    // The amount columns come in a fixed order. First come TotalAmt01 and charges
                    // 01–05, then TotalAmt02 and taxes 01–05, TotalAmt03 and charges 06–10,
                    // TotalAmt04 and taxes 06–10, and TotalAmt05 and charges 11–15. TotalAmt06,
                    // round-off and bill amount close the list. Percentages are kept as strings
                    // and amounts as doubles.
                    objInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objInv.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // Percentage fields are copied as raw text with no parsing, so a NULL
                    // percentage simply becomes an empty string.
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
                    objInv.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objInv.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // The charge and tax account ids are read as 64-bit values with no NULL guard.
                    // Tax01AccId through Tax10AccId here are separate columns from the guarded
                    // Tax1AccId and Tax2AccId read earlier.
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
                    // Any value set here is replaced further down, because the received-amount
                    // test after the reference block assigns ReceivedClear on every row.
                    if (objInv.BillAmt__IM_BillAmt == objInv.NetAmt__IM_NetAmt)
                    {
                        objInv.ReceivedClear = "T";
                    }
                    // RcvdAmt is NULL when the left join found no reference rows. In that case
                    // this whole block is skipped, and ReceivedAmount, ReceivedDate, the nine Chrg
                    // amounts and NetAmt keep whatever the Purchase object already held.
                    if (!(dr["RcvdAmt"] == null || !(dr["RcvdAmt"].ToString() != "")))
                    {
                        objInv.ReceivedAmount = Convert.ToDouble(dr["RcvdAmt"].ToString());
                        if (!(dr["R_date"] == null || !(dr["R_date"].ToString() != "")))
                        {
                            objInv.ReceivedDate = Convert.ToDateTime(dr["R_date"].ToString());
                        }
                        // The nine Chrg amounts and IM_NetAmt are read only inside this block, so
                        // they are loaded only when at least one 'P' or 'PO' reference row exists.
                        objInv.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        objInv.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        objInv.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        objInv.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        objInv.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        objInv.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        objInv.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        objInv.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        objInv.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        objInv.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                        // ReceivedAmount ends up as IM_NetAmt, which replaces the summed reference
                        // amount assigned at the top of this block.
                        objInv.ReceivedAmount = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }
                    // This block runs after IM_NetAmt is read from the row, so it uses the value
                    // loaded above when a received amount exists.
                    if (objInv.NetAmt__IM_NetAmt != 0)
                    {
                        // For example, BillAmt 1000 and NetAmt 400 give a PendingAmount of 600.
                        // When NetAmt is 0, PendingAmount is not assigned and keeps its prior
                        // value.
                        objInv.PendingAmount = objInv.BillAmt__IM_BillAmt - objInv.NetAmt__IM_NetAmt;
                    }
                    // This is an exact double comparison. BillAmt 1000 against ReceivedAmount 1000
                    // gives "T", while 999.99 against 1000 gives "F".
                    if (objInv.BillAmt__IM_BillAmt == objInv.ReceivedAmount)
                    {
                        objInv.ReceivedClear = "T";
                    }
                    else
                    {
                        objInv.ReceivedClear = "F";
                    }
                    // Called once per row while dr is still open on cn. It receives the id and
                    // prefix already read from this row.
                    objInv.RcvdQty = Read_RcvdMTrs(objInv.Id__IM_Id, objInv.Prefix__IM_Prefix);

                    // These last fields are still read from the current row after the helper call
                    // returns. IM_VoucherId and IM_PymtDays are parsed with no NULL guard.
                    objInv.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    objInv.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objInv.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objInv.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    objInv.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    objInv.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objInv.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                }
                // The reader is closed before Read_Transaction_Data_Purchase runs, so that method
                // does not meet an open reader from this query.
                dr.Close();

                // Passes objInv by ref along with the requested Id rather than the IM_Id read from
                // the row. This runs even when no row matched.
                Read_Transaction_Data_Purchase(ref objInv,Id);

                return objInv;
            }
            catch (Exception ex)
            {
                // The message holds the runtime class name, this method's name, the exception text
                // and its source, separated by "~" and ":".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the exception log is written only after the user
                // dismisses the message.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader may already be closed if the exception came from
                // Read_Transaction_Data_Purchase, and it is null if ConnectForReader or
                // ExecuteReader failed.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // Every failure, including a single NULL in an unguarded column, ends here.
                // Callers must check for null rather than expect a partly filled object.
                return null;
            }
        }
    }
}
