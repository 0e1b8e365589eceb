/*
 * Loads one purchase invoice by its id into a Purchase object. A single MySQL query joins the
 * purchase master row with several things: the customer, sales account and agent names; the
 * customer's city; the summed metres and pieces of the invoice's transaction lines; and the summed
 * receipts recorded against it. Each column of the resulting row is then copied into the object,
 * but only some columns are checked for NULL first. The received quantity comes from
 * Read_RcvdMTrs, and the line items come from Read_Transaction_Data_Purchase, which runs after the
 * reader is closed. The connection field cn, the objCmp helper and the LogMessage and oGlobal
 * logging members belong to the wider partial class. Any exception is shown, logged and turned
 * into a null result.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Challan.Defination;
using ABM6_Item.Defination;
using ABM6_Account.Defination;
using LorraTor;  
using ABM6_Reference.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// There are three possible results. A populated object is returned when a row is found.
        /// The object as constructed is returned when no master row matches the id, and the
        /// transaction read still runs on it. Null is returned when anything inside the try block
        /// throws. Id is concatenated into the SQL text in three places; because it is a long, it
        /// appears there as a plain number.
        /// </summary>
        public ABM6_Invoice.Defination.Purchase Read_Purchase(long Id )
        {
            // The try block covers the connection, the query, the row mapping and both helper
            // calls, so a failure in any of them ends in the catch block below.
            try
            {
                
                // The connection comes from objCmp and is stored in the shared cn field, which the
                // command below runs on.
                cn = objCmp.ConnectForReader(0);
                ABM6_Invoice.Defination.Purchase objPurCmp = new ABM6_Invoice.Defination.Purchase();
                // Despite its name, strwhere ends up holding the whole SQL statement, not just a
                // where clause.
                string strwhere = "";

                // The inner select is wrapped as derived table A so that the receipt totals can be
                // left joined to it afterwards.
                strwhere = " select * from ( ";
                // CustName, SalesAccName and AgentName come from three separate aliases of
                // account_master, and City comes from the customer's account_detail row. The
                // reader fetches these aliases back by name, so renaming one here means renaming
                // it in the mapping below.
                strwhere +="  select M.*,Tb.*, A.Am_AccName CustName, B.Am_AccName SalesAccName ,  C.AM_AccName AgentName,D.AD_City City ";
                strwhere +="  from purchase_master M, account_master A , account_master B,account_master C,account_detail D, ";
                // Tb has no join condition, so its single aggregate row is cross joined onto the
                // invoice row. When the invoice has no transaction lines, both Mtrs and TotalPcs
                // are NULL rather than zero.
                strwhere +="  (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) TotalPcs from purchase_transaction where It_Id = " + Id + ") Tb  ";
                // These are inner joins. The invoice comes back only when its customer, sales
                // account and agent ids all exist in account_master and the customer has an
                // account_detail row. If the customer has more than one account_detail row, the
                // query returns more than one row.
                strwhere +=" where  M.IM_CustId=A.AM_AccId and M.IM_SalesAccId= B.AM_AccId  and M.IM_AgentId = C.AM_AccID  and A.Am_AccID = D.AD_AccId  ";
                strwhere +=" and M.IM_Id = " + Id + " ";
                // The outer select is left joined to the summed receipts, so an invoice with no
                // matching reference rows still comes back, with RcvdAmt and R_date as NULL.
                // Receipts only match when the reference type equals the invoice's IM_Type, so
                // only types 'P' and 'PO' can pick up a received amount. R_date is the latest date
                // of the grouped reference rows.
                strwhere +=" ) A left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId,R_RefType from reference where     R_RefType in ('P','PO')  and R_RefId=" + Id + " group by R_RefId,R_RefType) B on B.R_RefId = A.IM_Id and A.IM_Type = B.R_RefType; ";



                // The command text is the full statement built above, executed on cn.
                MySqlCommand cmd = new MySqlCommand(strwhere, cn);
                // The reader stays open through the whole loop, including the Read_RcvdMTrs call
                // made for each row.
                MySqlDataReader dr = cmd.ExecuteReader();
                // Every row writes into the same objPurCmp. When the joins produce several rows,
                // the values from the last row read are the ones returned.
                while (dr.Read())
                {
                    // The reader's indexer returns DBNull for a NULL column, and DBNull's ToString
                    // is an empty string, so the empty-string test is what actually skips NULLs. A
                    // guarded property that is skipped keeps whatever value the object already
                    // had.
                    if ((dr["IM_RndFlag"] != null) && (dr["IM_RndFlag"].ToString() != ""))
                    {
                        objPurCmp.RndFlag__IM_RndFlag = dr["IM_RndFlag"].ToString();
                    }

                    // Unguarded conversions like this one need a non-NULL, parseable value. A NULL
                    // column becomes an empty string, which Convert rejects with a
                    // FormatException; control then goes to the catch block and the whole read
                    // returns null.
                    objPurCmp.Id__IM_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    objPurCmp.MacId__IM_MacId = System.Convert.ToInt32(dr["IM_MacId"].ToString());
                    objPurCmp.RecordId__IM_RecId = System.Convert.ToInt32(dr["IM_RecId"].ToString());
                    objPurCmp.UserId__IM_UserId = System.Convert.ToInt32(dr["IM_UserId"].ToString());
                    // The type read here is the value the query already compared with R_RefType,
                    // so only invoices of type 'P' or 'PO' can carry a received amount.
                    objPurCmp.Type__IM_Type = dr["IM_Type"].ToString();
                    if ((dr["IM_TaxTypeId"] != null) && (dr["IM_TaxTypeId"].ToString() != ""))
                    {
                        objPurCmp.TaxTypeId__IM_TaxTypeId = System.Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if ((dr["IM_InvoiceTypeId"] != null) && (dr["IM_InvoiceTypeId"].ToString() != ""))
                    {
                        objPurCmp.InvoiceTypeId__IM_InvoiceTypeId = System.Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    // Prefix must be assigned before Read_RcvdMTrs is called further down, because
                    // that call passes it along with the id.
                    objPurCmp.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objPurCmp.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objPurCmp.InvNo__IM_InvNo = System.Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Dates are parsed from their string form with Convert.ToDateTime, which
                    // follows the current culture's date format.
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    {
                        objPurCmp.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objPurCmp.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if ((dr["IM_EntryDate"] != null) && (dr["IM_EntryDate"].ToString() != ""))
                    {
                        objPurCmp.EntryDate__IM_EntryDate = System.Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objPurCmp.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if ((dr["IM_OrderDate"] != null) && (dr["IM_OrderDate"].ToString() != ""))
                    {
                        objPurCmp.OrderDate__IM_OrderDate = System.Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    objPurCmp.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if ((dr["IM_ChallanDate"] != null) && (dr["IM_ChallanDate"].ToString() != ""))
                    {
                        objPurCmp.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objPurCmp.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if ((dr["IM_LRDate"] != null) && (dr["IM_LRDate"].ToString() != ""))
                    {
                        objPurCmp.LRDate__IM_LRDate = System.Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    // When the delivery-paid flag is NULL or empty, it defaults to "T" below
                    // instead of staying unset.
                    if ((dr["IM_DeliveryPaidFlag"] != null) && (dr["IM_DeliveryPaidFlag"].ToString() != ""))
                    {
                        objPurCmp.DeliveryPaidFlag__IM_DeliveryPaidFlag = dr["IM_DeliveryPaidFlag"].ToString();
                    }
                    else
                    {
                        objPurCmp.DeliveryPaidFlag__IM_DeliveryPaidFlag = "T";
                    }
                    objPurCmp.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objPurCmp.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objPurCmp.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // The bale count is unguarded, so a NULL here sends the whole read to the
                    // catch block.
                    objPurCmp.NoOFBale__IM_NoOfBale = System.Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    objPurCmp.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objPurCmp.PartyId__IM_CPartyId = System.Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    if ((dr["IM_CommFlag"] != null) && (dr["IM_CommFlag"].ToString() != ""))
                    {
                        // char.Parse accepts exactly one character. An empty value is skipped by
                        // the test above, but a stored flag of two or more characters throws and
                        // ends in the catch block.
                        objPurCmp.CommFlag__IM_CommFlag = char.Parse(dr["IM_CommFlag"].ToString());
                    }

                    objPurCmp.CustomerId__IM_CustId = System.Convert.ToInt32(dr["IM_CustId"].ToString());
                    // CustName is an alias produced by the query from the customer's
                    // account_master row, not a purchase_master column.
                    objPurCmp.CustName = dr["CustName"].ToString();
                    objPurCmp.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    objPurCmp.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objPurCmp.SuppId__IM_SuppId = System.Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objPurCmp.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    // SalesAccName is likewise an alias, taken from the account_master row matched
                    // on IM_SalesAccId.
                    objPurCmp.SalesAccName = dr["SalesAccName"].ToString();
                    if ((dr["IM_Tax1AccId"] != null) && (dr["IM_Tax1AccId"].ToString() != ""))
                    {
                        objPurCmp.Tax1AccId__IM_Tax1AccId = System.Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if ((dr["IM_Tax2AccId"] != null) && (dr["IM_Tax2AccId"].ToString() != ""))
                    {
                        objPurCmp.Tax2AccId__IM_Tax2AccId = System.Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    objPurCmp.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objPurCmp.AgentId__IM_AgentId = System.Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // AgentName comes from the account_master row matched on IM_AgentId; City
                    // comes from the customer's account_detail.
                    objPurCmp.AgentName = dr["AgentName"].ToString();
                    objPurCmp.City = dr["City"].ToString();
                    objPurCmp.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objPurCmp.HasteId__IM_HasteId = System.Convert.ToInt32(dr["IM_HasteId"].ToString());
                    // The transport column fills two properties with the same string.
                    objPurCmp.TransportName = dr["IM_Transport"].ToString();
                    objPurCmp.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objPurCmp.From__IM_From = dr["IM_From"].ToString();
                    objPurCmp.To__IM_To = dr["IM_To"].ToString();
                    objPurCmp.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objPurCmp.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objPurCmp.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objPurCmp.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objPurCmp.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objPurCmp.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objPurCmp.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objPurCmp.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objPurCmp.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objPurCmp.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objPurCmp.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objPurCmp.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Totals, charges and taxes are read in this sequence: TotalAmt01, charges 01
                    // to 05, TotalAmt02, taxes 01 to 05, TotalAmt03, charges 06 to 10, TotalAmt04,
                    // taxes 06 to 10, TotalAmt05, charges 11 to 15, TotalAmt06, then round-off and
                    // bill amount. Percentages stay strings, while every amount is converted to a
                    // double and must not be NULL.
                    objPurCmp.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objPurCmp.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    objPurCmp.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objPurCmp.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objPurCmp.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objPurCmp.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objPurCmp.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objPurCmp.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objPurCmp.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objPurCmp.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objPurCmp.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objPurCmp.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objPurCmp.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objPurCmp.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objPurCmp.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objPurCmp.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    objPurCmp.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    objPurCmp.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objPurCmp.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objPurCmp.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objPurCmp.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objPurCmp.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objPurCmp.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objPurCmp.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objPurCmp.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objPurCmp.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objPurCmp.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objPurCmp.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objPurCmp.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objPurCmp.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objPurCmp.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objPurCmp.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    objPurCmp.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    objPurCmp.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objPurCmp.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objPurCmp.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objPurCmp.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objPurCmp.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objPurCmp.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objPurCmp.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objPurCmp.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objPurCmp.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objPurCmp.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objPurCmp.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objPurCmp.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objPurCmp.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objPurCmp.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objPurCmp.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objPurCmp.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    objPurCmp.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objPurCmp.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objPurCmp.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objPurCmp.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objPurCmp.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objPurCmp.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objPurCmp.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objPurCmp.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objPurCmp.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objPurCmp.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objPurCmp.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objPurCmp.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objPurCmp.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objPurCmp.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objPurCmp.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objPurCmp.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    objPurCmp.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objPurCmp.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objPurCmp.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objPurCmp.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objPurCmp.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objPurCmp.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objPurCmp.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objPurCmp.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objPurCmp.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objPurCmp.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objPurCmp.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objPurCmp.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objPurCmp.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objPurCmp.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objPurCmp.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objPurCmp.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are unguarded doubles like the amounts above.
                    objPurCmp.RoundOff__IM_RndOff = System.Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objPurCmp.BillAmt__IM_BillAmt = System.Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // The received date stored on the master row is separate from R_date, which
                    // the query derives from the reference rows.
                    if ((dr["IM_RcvdDate"] != null) && (dr["IM_RcvdDate"].ToString() != ""))
                    {
                        objPurCmp.RcvdDate__IM_RcvdDate = System.Convert.ToDateTime(dr["IM_RcvdDate"].ToString());
                    }
                    objPurCmp.PendingAmount = objPurCmp.BillAmt__IM_BillAmt - objPurCmp.NetAmt__IM_NetAmt;
                    if (objPurCmp.BillAmt__IM_BillAmt == objPurCmp.NetAmt__IM_NetAmt)
                    {
                        objPurCmp.ReceivedClear = "T";
                    }
                    // RcvdAmt is NULL when the left join found no reference rows for this id and
                    // type, and the received amount then becomes 0. R_date is read only when an
                    // amount exists.
                    if ((dr["RcvdAmt"] != null) && (dr["RcvdAmt"].ToString() != ""))
                    {
                        objPurCmp.ReceivedAmount = System.Convert.ToDouble(dr["RcvdAmt"].ToString());

                        if ((dr["R_date"] != null) && (dr["R_date"].ToString() != ""))
                        {
                            objPurCmp.ReceivedDate = System.Convert.ToDateTime(dr["R_date"].ToString());
                        }

                    }
                    else
                    {
                        objPurCmp.ReceivedAmount = 0;
                    }
                    // This comparison always runs and sets ReceivedClear from the received total
                    // alone, using exact double equality. For example, a bill of 1000 with 1000
                    // received gives "T", while 600 received gives "F", and so would 999.999 left
                    // over from rounding.
                    if (objPurCmp.BillAmt__IM_BillAmt == objPurCmp.ReceivedAmount)
                    {
                        objPurCmp.ReceivedClear = "T";
                    }
                    else
                    {
                        objPurCmp.ReceivedClear = "F";
                    }
                    // The nine charge amounts and the net amount are read only when something has
                    // been received. With nothing received they are not touched here and keep the
                    // object's existing values.
                    if (objPurCmp.ReceivedAmount > 0)
                    {
                        objPurCmp.Chrg1Amt__IM_Chrg1Amt = System.Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        objPurCmp.Chrg2Amt__IM_Chrg2Amt = System.Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        objPurCmp.Chrg3Amt__IM_Chrg3Amt = System.Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        objPurCmp.Chrg4Amt__IM_Chrg4Amt = System.Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        objPurCmp.Chrg5Amt__IM_Chrg5Amt = System.Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        objPurCmp.Chrg6Amt__IM_Chrg6Amt = System.Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        objPurCmp.Chrg7Amt__IM_Chrg7Amt = System.Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        objPurCmp.Chrg8Amt__IM_Chrg8Amt = System.Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        objPurCmp.Chrg9Amt__IM_Chrg9Amt = System.Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        objPurCmp.NetAmt__IM_NetAmt = System.Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }
                    // TotalQty is the summed IT_Mtrs and InvQty is the summed IT_Pcs from Tb. With
                    // no transaction lines these sums are NULL, so the conversion throws and the
                    // read ends in the catch block.
                    objPurCmp.TotalQty = System.Convert.ToDouble(dr["Mtrs"].ToString());
                    objPurCmp.InvQty = System.Convert.ToDouble(dr["TotalPcs"].ToString());
                    // Called once per result row, with the id and prefix just read from that row.
                    objPurCmp.RcvdQty = this.Read_RcvdMTrs(objPurCmp.Id__IM_Id, objPurCmp.Prefix__IM_Prefix);
                    objPurCmp.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // The voucher id is read as a 64-bit value, matching the type of the invoice
                    // id.
                    objPurCmp.VoucherId__IM_VoucherId = System.Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objPurCmp.PymtDays__IM_PymtDays = System.Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objPurCmp.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    objPurCmp.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    objPurCmp.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objPurCmp.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // The agent commission percentage is left unset when the column is NULL or
                    // empty.
                    if ((dr["IM_AgentCommPer"] != null) && (dr["IM_AgentCommPer"].ToString() != ""))
                        objPurCmp.AgentCommPer__IM_AgentCommPer = System.Convert.ToDouble(dr["IM_AgentCommPer"].ToString());
                    // When the RM clear flag is missing, it defaults to "F" below, the opposite of
                    // the delivery-paid default.
                    if ((dr["IM_RMClear"] != null) && (dr["IM_RMClear"].ToString() != ""))
                    {
                        objPurCmp.RMClear__IM_RMClear = dr["IM_RMClear"].ToString();
                    }
                    else
                    {
                        objPurCmp.RMClear__IM_RMClear = "F";
                    }
                }
                // The reader is closed before the line items are loaded. This step and the call
                // below also run when the loop read no rows.
                dr.Close();
                // objPurCmp is passed by ref, so the callee may fill it or replace it. Whatever it
                // holds afterwards is what this method returns.
                Read_Transaction_Data_Purchase(ref objPurCmp, Id);
                return objPurCmp;
             
            }
            catch (Exception ex)
            {
                // The message names the runtime class and this method. For a PurchaseDL instance
                // it starts "Err ~ PurchaseDL ~  Read_Purchase()  :   ", followed by the exception
                // text and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log write below waits until the user dismisses
                // the box.
                MessageBox.Show(LogMessage);
                // The same text goes to the exception log through the shared oGlobal object.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers receive null for any failure, including a single unparseable column, so
                // they must check the result before using it.
                return null;
            }

        }
    }
}
