/*
 * Loads one purchase invoice by its id into a Purchase object, using one SQL query and two further
 * reads. The query takes the purchase_master row and adds four names from account_master, the
 * customer's city from account_detail, the summed metres of the invoice's purchase_transaction
 * rows, and the total and latest date of its 'P'/'PO' reference rows. Each result row is copied
 * field by field into the object, and the received amount, pending amount and a T/F cleared flag
 * are worked out from the bill, net and reference amounts. After the reader closes,
 * Read_Transaction_Data_PurchaseForFactory gets the object by ref. Any exception is shown in a
 * message box, logged, and turned into a null return.
 */
#region NAMESPACE LIST

using System;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using System.Reflection;
using ABM6_Account;
using ABM6_Voucher;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using Microsoft.Office.Interop.Excel;

#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region DECLARATION

        #endregion DECLARATION


        /// <summary>
        /// Returns the filled Purchase for invoice Id, or null if any step throws. When no row
        /// matches, the loop body never runs. The object then keeps its default values but still
        /// goes through the transaction read at the end.
        /// </summary>
        public Purchase Read_PurchaseForFactory(long Id)
        {
            // Every database or conversion failure below, including a NULL in an unguarded column,
            // lands in the single catch block at the end.
            try
            {
                // **************************************************************
                // DESC : TO READ PURCHASE DETAIL
                // OUT  : RETURNS PURCHASE OBJECT
                // ***************************************************************

                cn = objCmp.ConnectForReader(0);

                // Created before the query, so an object exists even when no row is read. The loop
                // fills this one instance in place.
                Purchase oInvoice = new Purchase();

                string strSQl = "";
                // The whole invoice query is wrapped as derived table A so that the reference
                // totals in B can be left-joined onto it by IM_Id.
                strSQl = " select * from ( ";
                // M.* and Tb.* bring every purchase_master column plus Mtrs. The four
                // account_master aliases differ only in the id column they match, which gives four
                // separate names from one table.
                strSQl += "  select M.*,Tb.*, A.Am_AccName CustName, B.Am_AccName SalesAccName ,  C.AM_AccName AgentName,D.AD_City City,E.AM_AccName DriverName ";
                strSQl += "  from purchase_master M, account_master A , account_master B,account_master C,account_detail D, account_master E,";
                // Tb is a one-row derived table, so the comma join adds its Mtrs column to the
                // invoice row without multiplying rows. SUM over no matching rows yields NULL, not
                // 0.
                strSQl += "  (select sum(IT_Mtrs) Mtrs from purchase_transaction where It_Id = " + Id + ") Tb  ";
                // With comma joins, each condition in this where clause acts as an inner join. The
                // invoice row comes back only if its customer, sales account, agent and
                // counterparty all exist in account_master and the customer has an account_detail
                // row.
                strSQl += " where  M.IM_CustId=A.AM_AccId and M.IM_SalesAccId= B.AM_AccId  and M.IM_AgentId = C.AM_AccID and M.IM_CpartyId = E.AM_AccId and A.Am_AccID = D.AD_AccId  ";
                strSQl += " and M.IM_Id = " + Id + " ";
                // The derived table B sums R_Amt across every reference row of type 'P' or 'PO'
                // for this invoice. R_date is the latest of their dates. The left join keeps the
                // invoice when it has no references at all.
                strSQl += " ) A left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId from reference where     R_RefType in ('P','PO')  and R_RefId=" + Id + " group by R_RefId ) B on B.R_RefId = A.IM_Id; ";

                // The statement returns the inner invoice columns plus RcvdAmt, R_date and R_RefId
                // from the outer left join. These are the column names the reads below use.
                MySqlCommand cmd = new MySqlCommand(strSQl, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                // Usually one row at most. If the customer has several account_detail rows,
                // several rows come back, each pass overwrites the same fields, and the last row
                // wins.
                while (dr.Read())
                {
                    oInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    oInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    oInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    oInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    oInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    // For a NULL column the indexer returns DBNull.Value rather than null, so the
                    // != null test does not catch NULLs; the empty-string test is what skips them.
                    // A skipped column leaves the property at its default. The same pattern guards
                    // the dates and the optional tax account ids below.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        oInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        oInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    oInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    oInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    oInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The date is turned into a string and parsed back with Convert.ToDateTime.
                    // Both steps use the current culture.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        oInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    oInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        oInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    oInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        oInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    oInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        oInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    oInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        oInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    oInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    oInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    oInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    oInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    oInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    oInvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // CustName here, and SalesAccName, AgentName, City and DriverName further
                    // down, are the aliased columns from the joined account tables, not
                    // purchase_master fields.
                    oInvoice.CustName = dr["CustName"].ToString();
                    oInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    oInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    oInvoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());

                    // DriverName comes from account_master E, which is joined on IM_CpartyId, the
                    // same column read into PartyId above.
                    oInvoice.DriverName = dr["DriverName"].ToString();

                    oInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    oInvoice.SalesAccName = dr["SalesAccName"].ToString();
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        oInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        oInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    oInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    oInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    oInvoice.AgentName = dr["AgentName"].ToString();
                    // City belongs to the customer, because account_detail D is joined on the
                    // customer account A.
                    oInvoice.City = dr["City"].ToString();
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
                    // The amount columns are parsed into doubles. The Perc columns are kept as the
                    // raw strings the reader returns.
                    oInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    oInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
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
                    // RndOff, BillAmt and the Chrg amounts are parsed the same way. BillAmt feeds
                    // the pending and cleared logic below.
                    oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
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
                    oInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    // ReceivedAmount starts as the net amount. It is replaced below only when
                    // reference rows exist.
                    oInvoice.ReceivedAmount = Convert.ToDouble(dr["IM_NetAmt"].ToString());

                    if (dr["IM_RcvdDate"] != null && dr["IM_RcvdDate"].ToString() != "")
                    {
                        oInvoice.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dr["IM_RcvdDate"].ToString());
                    }
                    // PendingAmount is set only for a nonzero net amount; otherwise it keeps its
                    // default. Example: BillAmt 1000 and NetAmt 400 give PendingAmount 600.
                    if (oInvoice.NetAmt__IM_NetAmt != 0)
                    {
                        oInvoice.PendingAmount = oInvoice.BillAmt__IM_BillAmt - oInvoice.NetAmt__IM_NetAmt;
                    }

                    if (oInvoice.BillAmt__IM_BillAmt == oInvoice.NetAmt__IM_NetAmt)
                    {
                        oInvoice.ReceivedClear = "T";
                    }

                    // RcvdAmt and R_date are NULL when the left join found no 'P' or 'PO'
                    // reference rows. In that case ReceivedAmount stays at the net amount and
                    // ReceivedDate keeps its default.
                    if ((dr["RcvdAmt"] != null) && (dr["RcvdAmt"].ToString() != ""))
                    {
                        oInvoice.ReceivedAmount = Convert.ToDouble(dr["RcvdAmt"].ToString());
                        if ((dr["R_date"] != null) && (dr["R_date"].ToString() != ""))
                        {
                            oInvoice.ReceivedDate = Convert.ToDateTime(dr["R_date"].ToString());
                        }

                    }

                    // This comparison decides the final ReceivedClear and replaces any earlier
                    // value. Example: BillAmt 1000 with references summing to 1000 gives "T". With
                    // no references and NetAmt 400, ReceivedAmount is 400 and the flag is "F". The
                    // test is exact double equality, so totals that differ only by rounding give
                    // "F".
                    if (oInvoice.BillAmt__IM_BillAmt == oInvoice.ReceivedAmount )
                    {
                        oInvoice.ReceivedClear = "T";
                    }
                    else
                    {
                        oInvoice.ReceivedClear = "F";
                    }

                    // Mtrs is the Tb sum. When the invoice has no purchase_transaction rows it is
                    // NULL, this conversion throws, and the whole read returns null.
                    oInvoice.TotalQty = Convert.ToDouble(dr["Mtrs"].ToString());
                    // Read_RcvdMTrs is called once per result row with the invoice id and prefix,
                    // while dr is still open.
                    oInvoice.RcvdQty = Read_RcvdMTrs(oInvoice.Id__IM_Id, oInvoice.Prefix__IM_Prefix);


                    oInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId is parsed as Int64, like the invoice Id, while the other ids in
                    // this method are parsed as Int32.
                    oInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    oInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    oInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is stored as the raw string; it is not split or parsed here.
                    oInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    oInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    oInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    oInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dr["IM_AgentCommPer"].ToString());
                }

                // Closed before the transaction read. MySql Connector/NET allows only one open
                // reader per connection at a time, so an open dr would block further commands on
                // cn.
                dr.Close();

                // oInvoice is passed by ref, so the call can fill it or replace it, and the method
                // returns whatever the variable holds afterwards. This runs even when no invoice
                // row was read.
                Read_Transaction_Data_PurchaseForFactory(ref oInvoice, Id);

                return oInvoice;
            }
            catch (Exception ex)
            {
                // The message combines the runtime class name, the method name taken through
                // reflection, and the exception's message and source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The dialog blocks until it is dismissed, and only then is the message written to
                // the exception log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Callers get null for any failure and must check for it. The cause is recorded
                // only in the dialog and the log.
                return null;
            }
        }
    }
}
