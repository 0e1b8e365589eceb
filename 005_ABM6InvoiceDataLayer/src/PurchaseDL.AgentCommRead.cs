/*
 * Loads one purchase record with the names of its customer, agent and haste accounts, the
 * customer's city and the sum of matching reference amounts, then works out whether the bill is
 * fully received and how much is still pending. A second method counts the reference rows of type
 * SC that point at a record id and reports whether any exist. Both methods open a reader
 * connection through objCmp into the shared field cn before they run their SQL. Both catch every
 * exception, show it in a message box, write it to the exception log and return a fallback value
 * instead of throwing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
   public partial class PurchaseDL
    {

        #region
        /// <summary>
        /// Returns a Purchase filled from the row whose IM_Id equals Id, and RefType selects which
        /// reference rows are summed into the received amount. If the query returns no row, the
        /// caller still gets a new Purchase with no field read from the database. Null comes back
        /// only when an exception was caught, so callers must tell these two outcomes apart.
        /// </summary>
        public ABM6_Invoice.Defination.Purchase Read_AgentComm(Int64 Id,string RefType )
        {
            try
            {
                // The reader connection is stored in the class field cn, which the command below
                // is built on, so this call must come before the command is created.
                cn = objCmp.ConnectForReader(0);
                // The object is created before the loop, so an empty result still yields an object
                // rather than null.
                ABM6_Invoice.Defination.Purchase objPur = new ABM6_Invoice.Defination.Purchase();

                string qry;
                qry = " select * from ( ";
                qry += "select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
                qry += "  from purchase_master IM , account_master C, account_master A, account_master H ,  account_detail AD ";
                // The join conditions sit in the WHERE clause, so they act as inner joins. A
                // purchase whose customer, agent, haste or customer detail row is missing returns
                // no row at all. account_master is joined three times under the aliases C, A and H
                // to supply three different names, and account_detail is matched on the customer
                // id to supply City. A customer with several account_detail rows produces several
                // rows for the same purchase.
                qry += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and";
                qry +="  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id="+Id ;
                // The derived table B sums R_Amt without a GROUP BY, so it always yields exactly
                // one row. When no reference rows match, R_RefId in that row is NULL, the join
                // condition fails, and RcvdAmt and R_date come back NULL. Example: two references
                // of 300 and 200 for Id 15 with the given type give RcvdAmt 500.
                qry +=" ) A left join (select sum(R_Amt) RcvdAmt,R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId="+Id+" ) B on B.R_RefId = A.IM_Id; ";

                MySqlCommand cmdRcd = new MySqlCommand(qry, cn);
                // Only RefType goes through a parameter. A null RefType is sent as an empty
                // string, which matches only reference rows whose R_RefType is empty.
                cmdRcd.Parameters.AddWithValue("@RefType", RefType ?? "");
                MySqlDataReader obRcd = cmdRcd.ExecuteReader();
                // Each row overwrites the same objPur, so when several rows come back the last row
                // read decides every field.
                while (obRcd.Read())
                {

                    // Each value is turned into a string and then converted. A database NULL
                    // becomes an empty string, so any unguarded Convert call on a NULL column
                    // throws a FormatException. That sends the whole read to the catch block, and
                    // the method returns null.
                    objPur.Id__IM_Id = Convert.ToInt64(obRcd["IM_Id"].ToString());
                    objPur.MacId__IM_MacId = Convert.ToInt32(obRcd["IM_MacId"].ToString());


                    objPur.RecordId__IM_RecId = Convert.ToInt32(obRcd["IM_RecId"].ToString());
                    objPur.UserId__IM_UserId = Convert.ToInt32(obRcd["IM_UserId"].ToString());
                    objPur.Type__IM_Type = obRcd["IM_Type"].ToString();
                    // DBNull.Value is not null, so a database NULL is caught by the empty-string
                    // test, not the null test. The assignment is then skipped and the property
                    // keeps its initial value.
                    if (!(obRcd["IM_TaxTypeId"] == null || obRcd["IM_TaxTypeId"].ToString() == ""))
                    {
                        objPur.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(obRcd["IM_TaxTypeId"].ToString());
                    }
                    if (!(obRcd["IM_InvoiceTypeId"] == null || obRcd["IM_InvoiceTypeId"].ToString() == ""))
                    {
                        objPur.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(obRcd["IM_InvoiceTypeId"].ToString());
                    }

                   
                  

                    objPur.Prefix__IM_Prefix = obRcd["IM_Prefix"].ToString();
                    objPur.Suffix__IM_Suffix = obRcd["IM_Suffix"].ToString();
                    objPur.InvNo__IM_InvNo = Convert.ToInt32(obRcd["IM_InvNo"].ToString());
                    // Dates travel through their string form, so Convert.ToDateTime parses them
                    // with the current culture's date format.
                    if (!(obRcd["IM_Date"] == null || obRcd["IM_Date"].ToString() == ""))
                    {
                        objPur.Date__IM_Date = Convert.ToDateTime(obRcd["IM_Date"].ToString());
                    }
                    objPur.InvoiceNumber__IM_InvoiceNo = obRcd["IM_InvoiceNo"].ToString();
                    if (!(obRcd["IM_EntryDate"] == null || obRcd["IM_EntryDate"].ToString() == ""))
                    {
                        objPur.EntryDate__IM_EntryDate = Convert.ToDateTime(obRcd["IM_EntryDate"].ToString());
                    }

                    objPur.OrderNo__IM_OrderNo = obRcd["IM_OrderNo"].ToString();
                    if (!(obRcd["IM_OrderDate"] == null || obRcd["IM_OrderDate"].ToString() == ""))
                    {
                        objPur.OrderDate__IM_OrderDate = Convert.ToDateTime(obRcd["IM_OrderDate"].ToString());
                    }

                    objPur.ChallanNo__IM_ChallanNo = obRcd["IM_ChallanNo"].ToString();
                    if (!(obRcd["IM_ChallanDate"] == null || obRcd["IM_ChallanDate"].ToString() == ""))
                    {
                        objPur.ChallanDate__IM_ChallanDate = Convert.ToDateTime(obRcd["IM_ChallanDate"].ToString());
                    }

                    objPur.LRNo__IM_LRNo = obRcd["IM_LRNo"].ToString();
                    if (!(obRcd["IM_LRDate"] == null || obRcd["IM_LRDate"].ToString() == ""))
                    {
                        objPur.LRDate__IM_LRDate = Convert.ToDateTime(obRcd["IM_LRDate"].ToString());
                    }

                    objPur.CustRefNo__IM_CustRefNo = obRcd["IM_CustRefNo"].ToString();
                    objPur.OtherRef__IM_OtherRef = obRcd["IM_OtherRef"].ToString();
                    objPur.BaleNo__IM_BaleNo = obRcd["IM_BaleNo"].ToString();
                    // The bale count, party, customer and supplier ids below are read without a
                    // guard and must never be NULL.
                    objPur.NoOFBale__IM_NoOfBale = Convert.ToInt32(obRcd["IM_NoOfBale"].ToString());
                    objPur.CashCredit__IM_CashCredit = obRcd["IM_CashCredit"].ToString();
                    objPur.PartyId__IM_CPartyId = Convert.ToInt32(obRcd["IM_CPartyId"].ToString());
                    objPur.CustomerId__IM_CustId = Convert.ToInt32(obRcd["IM_CustId"].ToString());
                    // CustName and City come from the aliased columns of the select list, not from
                    // purchase_master.
                    objPur.CustName = obRcd["CustName"].ToString();
                    objPur.City = obRcd["City"].ToString();
                    objPur.CustomerAdd__IM_CustAdd = obRcd["IM_CustAdd"].ToString();
                    objPur.SuppId__IM_SuppId = Convert.ToInt32(obRcd["IM_SuppId"].ToString());


                    objPur.SalesAccId__IM_SalesAccId = Convert.ToInt32(obRcd["IM_SalesAccId"].ToString());
                    // The two tax account ids are optional. When a column is NULL or empty the
                    // property is left untouched, while the sales and debit account ids around
                    // them must be present.
                    if (!(obRcd["IM_Tax1AccId"] == null || obRcd["IM_Tax1AccId"].ToString() == ""))
                    {
                        objPur.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(obRcd["IM_Tax1AccId"].ToString());
                    }
                    if (!(obRcd["IM_Tax2AccId"] == null || obRcd["IM_Tax2AccId"].ToString() == ""))
                    {
                        objPur.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(obRcd["IM_Tax2AccId"].ToString());
                    }

                    objPur.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(obRcd["IM_SalesDrAccId"].ToString());
                    objPur.AgentId__IM_AgentId = Convert.ToInt32(obRcd["IM_AgentId"].ToString());
                    // AgentName and HasteName are the names fetched through aliases A and H for
                    // IM_AgentId and IM_HasteId.
                    objPur.AgentName = obRcd["AgentName"].ToString();
                    objPur.SubAgentId__IM_SubAgentId = Convert.ToInt32(obRcd["IM_SubAgentId"].ToString());
                    objPur.HasteId__IM_HasteId = Convert.ToInt32(obRcd["IM_HasteId"].ToString());
                    objPur.HasteName = obRcd["HasteName"].ToString();

                    objPur.TransportName__IM_Transport = obRcd["IM_Transport"].ToString();
                    objPur.From__IM_From = obRcd["IM_From"].ToString();
                    objPur.To__IM_To = obRcd["IM_To"].ToString();
                    objPur.DeliveryAt__IM_DeliveryAt = obRcd["IM_DeliveryAt"].ToString();
                    objPur.Freight__IM_Freight = obRcd["IM_Freight"].ToString();
                    objPur.Weight__IM_Weight = obRcd["IM_Weight"].ToString();
                    objPur.Courier__IM_Courier = obRcd["IM_Courier"].ToString();
                    objPur.Insurance__IM_Insurance = obRcd["IM_Insurance"].ToString();
                    objPur.Rno__IM_RNo = obRcd["IM_Rno"].ToString();
                    objPur.Remarks1__IM_Remarks1 = obRcd["IM_Remarks1"].ToString();
                    objPur.Remarks2__IM_Remarks2 = obRcd["IM_Remarks2"].ToString();
                    objPur.Remarks3__IM_Remarks3 = obRcd["IM_Remarks3"].ToString();
                    objPur.Note1__IM_Note1 = obRcd["IM_Note1"].ToString();
                    objPur.Note2__IM_Note2 = obRcd["IM_Note2"].ToString();
                    objPur.Note3__IM_Note3 = obRcd["IM_Note3"].ToString();
                    objPur.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(obRcd["IM_TotalAmt01"].ToString());
                    objPur.Charges01Desc__IM_Charges01Desc = obRcd["IM_Charges01Desc"].ToString();
                    objPur.Charges01Perc__IM_Charges01Perc = obRcd["IM_Charges01Perc"].ToString();
                    objPur.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(obRcd["IM_Charges01Amt"].ToString());
                    objPur.Charges02Desc__IM_Charges02Desc = obRcd["IM_Charges02Desc"].ToString();
                    objPur.Charges02Perc__IM_Charges02Perc = obRcd["IM_Charges02Perc"].ToString();
                    objPur.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(obRcd["IM_Charges02Amt"].ToString());
                    objPur.Charges03Desc__IM_Charges03Desc = obRcd["IM_Charges03Desc"].ToString();
                    objPur.Charges03Perc__IM_Charges03Perc = obRcd["IM_Charges03Perc"].ToString();
                    objPur.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(obRcd["IM_Charges03Amt"].ToString());
                    objPur.Charges04Desc__IM_Charges04Desc = obRcd["IM_Charges04Desc"].ToString();
                    objPur.Charges04Perc__IM_Charges04Perc = obRcd["IM_Charges04Perc"].ToString();
                    objPur.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(obRcd["IM_Charges04Amt"].ToString());
                    objPur.Charges05Desc__IM_Charges05Desc = obRcd["IM_Charges05Desc"].ToString();
                    objPur.Charges05Perc__IM_Charges05Perc = obRcd["IM_Charges05Perc"].ToString();
                    objPur.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(obRcd["IM_Charges05Amt"].ToString());
                    objPur.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(obRcd["IM_TotalAmt02"].ToString());
                    objPur.Tax01Desc__IM_Tax01Desc = obRcd["IM_Tax01Desc"].ToString();
                    objPur.Tax01Perc__IM_Tax01Perc = obRcd["IM_Tax01Perc"].ToString();
                    objPur.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(obRcd["IM_Tax01Amt"].ToString());
                    objPur.Tax02Desc__IM_Tax02Desc = obRcd["IM_Tax02Desc"].ToString();
                    objPur.Tax02Perc__IM_Tax02Perc = obRcd["IM_Tax02Perc"].ToString();
                    objPur.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(obRcd["IM_Tax02Amt"].ToString());
                    objPur.Tax03Des__IM_Tax03Desc = obRcd["IM_Tax03Desc"].ToString();
                    objPur.Tax03Perc__IM_Tax03Perc = obRcd["IM_Tax03Perc"].ToString();
                    objPur.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(obRcd["IM_Tax03Amt"].ToString());
                    objPur.Tax04Desc__IM_Tax04Desc = obRcd["IM_Tax04Desc"].ToString();
                    objPur.Tax04Perc__IM_Tax04Perc = obRcd["IM_Tax04Perc"].ToString();
                    objPur.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(obRcd["IM_Tax04Amt"].ToString());
                    objPur.Tax05Desc__IM_Tax05Desc = obRcd["IM_Tax05Desc"].ToString();
                    objPur.Tax05Perc__IM_Tax05Perc = obRcd["IM_Tax05Perc"].ToString();
                    objPur.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(obRcd["IM_Tax05Amt"].ToString());
                    objPur.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(obRcd["IM_TotalAmt03"].ToString());

                    // The second group of charges (06 to 10) and its total follow the same rule:
                    // descriptions and percentages stay as strings, and only the amounts are
                    // parsed.
                    objPur.Charges06Desc__IM_Charges06Desc = obRcd["IM_Charges06Desc"].ToString();
                    objPur.Charges06Perc__IM_Charges06Perc = obRcd["IM_Charges06Perc"].ToString();
                    objPur.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(obRcd["IM_Charges06Amt"].ToString());
                    objPur.Charges07Desc__IM_Charges07Desc = obRcd["IM_Charges07Desc"].ToString();
                    objPur.Charges07Perc__IM_Charges07Perc = obRcd["IM_Charges07Perc"].ToString();
                    objPur.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(obRcd["IM_Charges07Amt"].ToString());
                    objPur.Charges08Desc__IM_Charges08Desc = obRcd["IM_Charges08Desc"].ToString();
                    objPur.Charges08Perc__IM_Charges08Perc = obRcd["IM_Charges08Perc"].ToString();
                    objPur.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(obRcd["IM_Charges08Amt"].ToString());
                    objPur.Charges09Desc__IM_Charges09Desc = obRcd["IM_Charges09Desc"].ToString();
                    objPur.Charges09Perc__IM_Charges09Perc = obRcd["IM_Charges09Perc"].ToString();
                    objPur.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(obRcd["IM_Charges09Amt"].ToString());
                    objPur.Charges10Desc__IM_Charges10Desc = obRcd["IM_Charges10Desc"].ToString();
                    objPur.Charges10Perc__IM_Charges10Perc = obRcd["IM_Charges10Perc"].ToString();
                    objPur.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(obRcd["IM_Charges10Amt"].ToString());
                    objPur.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(obRcd["IM_TotalAmt04"].ToString());
                    objPur.tax06Desc__IM_Tax06Desc = obRcd["IM_Tax06Desc"].ToString();
                    objPur.Tax06Perc__IM_Tax06Perc = obRcd["IM_Tax06Perc"].ToString();
                    objPur.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(obRcd["IM_Tax06Amt"].ToString());
                    objPur.tax07Desc__IM_Tax07Desc = obRcd["IM_Tax07Desc"].ToString();
                    objPur.Tax07Perc__IM_Tax07Perc = obRcd["IM_Tax07Perc"].ToString();
                    objPur.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(obRcd["IM_Tax07Amt"].ToString());
                    objPur.tax08Desc__IM_Tax08Desc = obRcd["IM_Tax08Desc"].ToString();
                    objPur.Tax08Perc__IM_Tax08Perc = obRcd["IM_Tax08Perc"].ToString();
                    objPur.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(obRcd["IM_Tax08Amt"].ToString());
                    objPur.tax09Desc__IM_Tax09Desc = obRcd["IM_Tax09Desc"].ToString();
                    objPur.Tax09Perc__IM_Tax09Perc = obRcd["IM_Tax09Perc"].ToString();
                    objPur.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(obRcd["IM_Tax09Amt"].ToString());
                    objPur.tax10Desc__IM_Tax10Desc = obRcd["IM_Tax10Desc"].ToString();
                    objPur.Tax10Perc__IM_Tax10Perc = obRcd["IM_Tax10Perc"].ToString();
                    objPur.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(obRcd["IM_Tax10Amt"].ToString());
                    objPur.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(obRcd["IM_TotalAmt05"].ToString());
                    objPur.Charges11Desc__IM_Charges11Desc = obRcd["IM_Charges11Desc"].ToString();
                    objPur.Charges11Perc__IM_Charges11Perc = obRcd["IM_Charges11Perc"].ToString();
                    objPur.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(obRcd["IM_Charges11Amt"].ToString());
                    objPur.Charges12Desc__IM_Charges12Desc = obRcd["IM_Charges12Desc"].ToString();
                    objPur.Charges12Perc__IM_Charges12Perc = obRcd["IM_Charges12Perc"].ToString();
                    objPur.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(obRcd["IM_Charges12Amt"].ToString());
                    objPur.Charges13Desc__IM_Charges13Desc = obRcd["IM_Charges13Desc"].ToString();
                    objPur.Charges13Perc__IM_Charges13Perc = obRcd["IM_Charges13Perc"].ToString();
                    objPur.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(obRcd["IM_Charges13Amt"].ToString());
                    objPur.Charges14Desc__IM_Charges14Desc = obRcd["IM_Charges14Desc"].ToString();
                    objPur.Charges14Perc__IM_Charges14Perc = obRcd["IM_Charges14Perc"].ToString();
                    objPur.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(obRcd["IM_Charges14Amt"].ToString());
                    objPur.Charges15Desc__IM_Charges15Desc = obRcd["IM_Charges15Desc"].ToString();
                    objPur.Charges15Perc__IM_Charges15Perc = obRcd["IM_Charges15Perc"].ToString();
                    objPur.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(obRcd["IM_Charges15Amt"].ToString());
                    objPur.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(obRcd["IM_TotalAmt06"].ToString());
                    // RndOff and BillAmt are read unguarded, and BillAmt also feeds ReceivedClear
                    // and PendingAmount below.
                    objPur.RoundOff__IM_RndOff = Convert.ToDouble(obRcd["IM_RndOff"].ToString());
                    objPur.BillAmt__IM_BillAmt = Convert.ToDouble(obRcd["IM_BillAmt"].ToString());

                    // RcvdAmt is NULL whenever the left join found no match. ReceivedAmount is
                    // therefore set only when at least one reference row of the given type exists
                    // for this id.
                    if (!(obRcd["RcvdAmt"] == null || obRcd["RcvdAmt"].ToString() == ""))
                    {
                        objPur.ReceivedAmount = Convert.ToDouble(obRcd["RcvdAmt"].ToString());

                        // R_date is read only inside the received branch, so a date without a
                        // summed amount is never assigned.
                        if (!(obRcd["R_date"] == null || obRcd["R_date"].ToString() == ""))
                        {

                            objPur.ReceivedDate = Convert.ToDateTime(obRcd["R_date"].ToString());
                        }
                    }

                    // This is an exact comparison of two doubles. A bill of 1000 with references
                    // totalling 1000 gives "T", while references totalling 999.99 give "F". When
                    // no references matched, ReceivedAmount keeps whatever value the new Purchase
                    // started with.
                    if (objPur.BillAmt__IM_BillAmt == objPur.ReceivedAmount)
                    {
                        objPur.ReceivedClear = "T";
                    }
                    else
                    { objPur.ReceivedClear = "F"; }

                    // Example: a BillAmt of 1000 and a ReceivedAmount of 400 give a PendingAmount
                    // of 600. A received sum above the bill gives a negative pending amount, which
                    // is stored as it is.
                    objPur.PendingAmount =  objPur.BillAmt__IM_BillAmt - objPur.ReceivedAmount;
                    objPur.AddInStock__IM_AddInStock = obRcd["IM_AddInStock"].ToString();
                    // VoucherId is parsed as a 64-bit integer with no guard, so a NULL voucher id
                    // ends the read in the catch block.
                    objPur.VoucherId__IM_VoucherId = Convert.ToInt64(obRcd["IM_VoucherId"].ToString());
                    objPur.PymtDays__IM_PymtDays = Convert.ToInt32(obRcd["IM_PymtDays"].ToString());

                    objPur.PaymentRemarks__IM_PaymentRemarks = obRcd["IM_PaymentRemarks"].ToString();

                    // The challan ids are kept exactly as stored, as one string. When the column
                    // is NULL or empty the property is left untouched.
                    if (!(obRcd["IM_ChallanIds"] == null || obRcd["IM_ChallanIds"].ToString() == ""))
                    {
                        objPur.ChallanId__IM_ChallanIds = obRcd["IM_ChallanIds"].ToString();
                    }

                    objPur.Paid__IM_Paid = obRcd["IM_Paid"].ToString();
                    objPur.Cleared__IM_Cleared = obRcd["IM_Cleared"].ToString();

                    // The commission and discount percentages are optional. The guard keeps a NULL
                    // from aborting the read and leaves the property at its initial value.
                    if (!(obRcd["IM_AgentCommPer"] == null || obRcd["IM_AgentCommPer"].ToString() == ""))
                    {
                        objPur.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(obRcd["IM_AgentCommPer"].ToString());
                        
                    }

                    objPur.DeliverdBy__IM_DeliverdBy = obRcd["IM_DeliverdBy"].ToString();
                    if (!(obRcd["IM_DiscPer"] == null || obRcd["IM_DiscPer"].ToString() == ""))
                    {
                        objPur.DiscPer__IM_DiscPer = Convert.ToDouble(obRcd["IM_DiscPer"].ToString());
                        
                    }

                    // The nine Chrg amounts are required numeric columns, read in the same
                    // unguarded way as the totals above.
                    objPur.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(obRcd["IM_Chrg1Amt"].ToString());
                    objPur.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(obRcd["IM_Chrg2Amt"].ToString());
                    objPur.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(obRcd["IM_Chrg3Amt"].ToString());
                    objPur.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(obRcd["IM_Chrg4Amt"].ToString());
                    objPur.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(obRcd["IM_Chrg5Amt"].ToString());
                    objPur.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(obRcd["IM_Chrg6Amt"].ToString());
                    objPur.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(obRcd["IM_Chrg7Amt"].ToString());
                    objPur.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(obRcd["IM_Chrg8Amt"].ToString());
                    objPur.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(obRcd["IM_Chrg9Amt"].ToString());
                    objPur.RcvdChallan__IM_RcvdChallan = obRcd["IM_RcvdChallan"].ToString();
                    // OrderId is optional and parsed as a 64-bit integer only when a value is
                    // present.
                    if (!(obRcd["IM_OrderId"] == null || obRcd["IM_OrderId"].ToString() == ""))
                    {
                        objPur.OrderId__IM_OrderId = Convert.ToInt64(obRcd["IM_OrderId"].ToString());
                    }

                }
                obRcd.Close();
                // Reached after the loop whether it ran zero, one or more times, so the object
                // reflects the last row read, if any.
                return objPur;

            }
            catch (Exception Ex)
            {

                // The message records the runtime type name and the name of the executing method,
                // followed by the exception message and source, so log entries can be traced back
                // to this read.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The message box blocks the calling thread until the user dismisses it, so the
                // log write and the return happen only after that.
                MessageBox.Show(LogMessage);
		oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is returned only here, so callers can tell a failed read apart from a read
                // that found no row.
                return null;
            }
        }

        #endregion


        #region
        /// <summary>
        /// Returns true when at least one reference row of type SC points at Id and false when none
        /// do. The reference type is fixed in the query, unlike Read_AgentComm, which takes it as a
        /// parameter.
        /// </summary>
        public bool Validate_InvoiceDeleteEdit_ForComm(Int64 Id)
        {
            try
            {
                // The same shared connection field cn is set before the command is built, just as
                // in the read above.
                cn = objCmp.ConnectForReader(0);
                string qry = "select count(*) from reference where R_RefType = 'SC' and R_RefId = " + Id;
                MySqlCommand ObjRecords = new MySqlCommand(qry, cn);
                // COUNT(*) always returns one value, so ExecuteScalar yields a number even when
                // nothing matches, and int.Parse of its string form gives a count such as 0 or 3.
                int res = int.Parse(ObjRecords.ExecuteScalar().ToString());
                // Example: two matching reference rows give res 2 and the method returns true,
                // while zero rows give false.
                if (res == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception Ex)
            {

                // The log message uses the same format as the read above, so entries from both
                // methods can be searched the same way.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
		oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On any error the method returns true, the same answer as "references found", so
                // an invoice is not treated as free to edit or delete when the check could not run.
                return true;
            }
        }

        #endregion
    }
}
