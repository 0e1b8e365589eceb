/*
 * Loads one invoice by its id from invoice_master into an Invoice definition object, together with
 * the customer, agent and haste account names, the customer's city and the summed amount from the
 * reference table for the given reference type. One SQL statement does all of this: an
 * inner-joined invoice row, left-joined to one aggregated receipt row. Each column is copied by
 * hand onto a property, and received, pending and cleared values are worked out from the bill
 * amount and the receipt total. Once the reader is closed, Read_Transaction_Data_Invoice fills in
 * more of the same object. Any exception closes the reader, shows and logs a message and returns
 * null. The connection field cn and the members objCmp, LogMessage and oGlobal belong to the class
 * and are only used here.
 */
using System;
using System.Linq;





using MySql.Data;
using MySql.Data.MySqlClient;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns a filled Invoice for IM_Id = Id, or null if anything throws. If no row matches,
        /// the loop never runs, so the caller gets a new Invoice with default property values and
        /// not null. Read_Transaction_Data_Invoice still runs on that object. Callers must
        /// therefore tell "not found" apart from "failed" by checking the properties, not only by
        /// checking for null.
        /// </summary>
        public ABM6_Invoice.Defination .Invoice  Read_Invoice_Pharma(long Id, string RefType)
        {



            // Declared outside the try so the catch block can still reach the reader and close it.
            MySqlDataReader dr = null;
            try
            {
                // Opens the connection through objCmp and stores it in the class-level cn, which
                // the command below uses. The argument is passed through unchanged.
                cn = objCmp.ConnectForReader(0);


                // Created before the query runs, so an empty result still gives back a usable
                // object.
                ABM6_Invoice.Defination.Invoice  objDef = new ABM6_Invoice.Defination.Invoice ();


                string sql = "";




                // The invoice join is wrapped as derived table A so the receipt totals in B can be
                // left-joined onto it by invoice id.
                sql = " select * from ( ";
                sql = sql + "select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
                // These are inner joins written in the WHERE clause. The invoice row comes back
                // only if a customer account, a customer account_detail row, an agent account and
                // a haste account all exist. One missing record makes the whole query return
                // nothing.
                sql = sql + "  from invoice_master IM , account_master C, account_master A, account_master H ,  account_detail AD ";
                sql = sql + " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and";
                // Id is a long, so only digits go into the SQL text. If account_detail holds
                // several rows for the customer, several result rows come back. The loop below
                // then keeps the values of the last one.
                sql = sql + "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=" + Id;
                // Sum without GROUP BY always yields exactly one row for B. When no reference
                // matches, RcvdAmt is NULL. Because of the left join, the invoice row is still
                // returned in that case, just with empty receipt columns.
                sql = sql + " ) A left join (select sum(R_Amt) RcvdAmt,R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId=" + Id + " ) B on B.R_RefId = A.IM_Id; ";


                MySqlCommand Cmd = new MySqlCommand(sql, cn);
                // RefType is bound as a parameter, not concatenated. A null RefType becomes an
                // empty string, so then only reference rows whose type is empty would be summed.
                Cmd.Parameters.AddWithValue("@RefType", RefType ?? "");
                dr = Cmd.ExecuteReader();

                // Each row overwrites every property set inside the loop. With several rows, the
                // last row wins. Properties set only under a guard keep their earlier value when a
                // later row has NULL there.
                while (dr.Read())
                {

                    // Every read goes through ToString first. A NULL column gives DBNull, whose
                    // ToString is empty, and Convert.ToInt64 of an empty string throws
                    // FormatException, which lands in the catch block. So every column converted
                    // without a guard must be non-NULL in the database, or the whole read returns
                    // null.
                    objDef.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objDef.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objDef.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objDef.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objDef.Type__IM_Type = dr["IM_Type"].ToString();
                    // The guard skips NULL columns: the indexer returns DBNull, not null, so the
                    // real test is the empty-string check. A skipped column leaves the property at
                    // its default instead of throwing.
                    if ((dr["IM_TaxTypeId"] != null) && (dr["IM_TaxTypeId"].ToString() != ""))
                    {
                        objDef.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }

                    if ((dr["IM_InvoiceTypeId"] != null) && (dr["IM_InvoiceTypeId"].ToString() != ""))
                    {
                        objDef.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }


                    objDef.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objDef.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objDef.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    {
                        // The date is turned into text and parsed back in the current culture, so
                        // the value comes back the same only when both steps use the same culture
                        // settings.
                        objDef.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }

                    if ((dr["IM_CommFlag"] != null) && (dr["IM_CommFlag"].ToString() != ""))
                    {
                        // char.Parse needs exactly one character. A longer stored value throws and
                        // makes the method return null.
                        objDef.CommFlag__IM_CommFlag = char.Parse(dr["IM_CommFlag"].ToString());
                    }

                    // Plain string columns never throw: NULL simply becomes an empty string.
                    objDef.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
   
                    if ((dr["IM_EntryDate"] != null) && (dr["IM_EntryDate"].ToString() != ""))
                    {
                        objDef.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objDef.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    if ((dr["IM_OrderDate"] != null) && (dr["IM_OrderDate"].ToString() != ""))
                    {
                        objDef.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    objDef.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    if ((dr["IM_ChallanDate"] != null) && (dr["IM_ChallanDate"].ToString() != ""))
                    {
                        objDef.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }


                    objDef.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if ((dr["IM_LRDate"] != null) && (dr["IM_LRDate"].ToString() != ""))
                    {
                        objDef.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    objDef.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objDef.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objDef.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // Bale count and the account ids below are parsed without a guard, so each
                    // must hold a non-NULL integer.
                    objDef.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    objDef.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objDef.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objDef.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // CustName, City, AgentName and HasteName are the column aliases from the
                    // joined account tables, not invoice_master columns.
                    objDef.CustName = dr["CustName"].ToString();
                    objDef.City =  dr["City"].ToString();
                    objDef.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    objDef.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objDef.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());

                    if ((dr["IM_Tax1AccId"] != null) && (dr["IM_Tax1AccId"].ToString() != ""))
                    {
                        objDef.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if ((dr["IM_Tax2AccId"] != null) && (dr["IM_Tax2AccId"].ToString() != ""))
                    {
                        objDef.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }

                    objDef.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());

                    objDef.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());

                    objDef.AgentName =  dr["AgentName"].ToString();
                    objDef.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objDef.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());

                    objDef.HasteName = dr["HasteName"].ToString();
                    objDef.TransportName__IM_Transport = dr["IM_Transport"].ToString();

                    objDef.From__IM_From = dr["IM_From"].ToString();
                    objDef.To__IM_To = dr["IM_To"].ToString();




                    objDef.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objDef.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objDef.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objDef.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objDef.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objDef.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objDef.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objDef.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objDef.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objDef.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objDef.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objDef.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    objDef.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objDef.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // Percentage columns are kept as raw strings and never parsed, unlike the
                    // amount columns beside them.
                    objDef.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objDef.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objDef.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objDef.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objDef.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objDef.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objDef.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objDef.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objDef.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objDef.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objDef.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objDef.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objDef.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objDef.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    objDef.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    objDef.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objDef.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objDef.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objDef.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objDef.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objDef.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objDef.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objDef.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objDef.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objDef.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objDef.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objDef.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objDef.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objDef.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objDef.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    objDef.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    objDef.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objDef.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objDef.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objDef.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objDef.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objDef.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objDef.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objDef.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objDef.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objDef.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objDef.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objDef.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objDef.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objDef.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objDef.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objDef.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    // These properties are spelled with a lowercase "tax", unlike the Perc and Amt
                    // properties for the same tax rows. The names must match the Invoice
                    // definition exactly.
                    objDef.tax06Desc__IM_Tax06Desc =  dr["IM_Tax06Desc"].ToString();
                    objDef.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objDef.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objDef.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objDef.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objDef.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objDef.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objDef.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objDef.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objDef.tax09Desc__IM_Tax09Desc =  dr["IM_Tax09Desc"].ToString();
                    objDef.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objDef.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objDef.tax10Desc__IM_Tax10Desc =  dr["IM_Tax10Desc"].ToString();
                    objDef.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objDef.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objDef.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    objDef.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objDef.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objDef.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objDef.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objDef.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objDef.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objDef.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objDef.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objDef.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objDef.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objDef.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objDef.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objDef.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objDef.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objDef.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objDef.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off and bill amounts are required numbers. BillAmt is also the
                    // base for the received and pending values worked out below.
                    objDef.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objDef.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    // RcvdAmt is empty when no reference row matched. ReceivedAmount then stays at
                    // its Invoice default, and the date is read only when an amount exists.
                    if ((dr["RcvdAmt"] != null) && (dr["RcvdAmt"].ToString() != ""))
                    {
                        objDef.ReceivedAmount = Convert.ToDouble(dr["RcvdAmt"].ToString());
                        if ((dr["R_date"] != null) && (dr["R_date"].ToString() != ""))
                        {
                            objDef.ReceivedDate = Convert.ToDateTime(dr["R_date"].ToString());
                        }
                    }
                    // This is an exact double comparison. Bill 1200 with received 1200 gives "T".
                    // Received 800 gives "F". Overpayment such as 1300 also gives "F", since only
                    // equality counts as cleared. Sums that differ only by floating-point rounding
                    // also give "F".
                    if (objDef.BillAmt__IM_BillAmt == objDef.ReceivedAmount)
                    {
                        objDef.ReceivedClear = "T";
                    }
                    else
                    {
                        objDef.ReceivedClear = "F";
                    }



                    // Traced with the same numbers: bill 1200 and received 800 give 400 pending.
                    // Bill 1200 and received 1300 give -100, so the value can be negative.
                    objDef.PendingAmount = objDef.BillAmt__IM_BillAmt - objDef.ReceivedAmount;



                    objDef.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // The voucher id is read as a 64-bit value and must not be NULL.
                    objDef.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());

                    objDef.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objDef.PaymentRemarks__IM_PaymentRemarks  =dr["IM_PaymentRemarks"].ToString();


                     // The challan id list is kept as raw text and only assigned when present.
                     // Otherwise the property keeps its default.
                     if ((dr["IM_ChallanIds"] != null) && (dr["IM_ChallanIds"].ToString() != ""))
                    {
                        objDef.ChallanId__IM_ChallanIds = (dr["IM_ChallanIds"].ToString());
                    }
                    objDef.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objDef.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // Commission and discount percentages are optional and parsed as doubles,
                    // unlike the string Perc fields above.
                    if ((dr["IM_AgentCommPer"] != null) && (dr["IM_AgentCommPer"].ToString() != ""))
                    {
                        objDef.AgentCommPer__IM_AgentCommPer = (Convert.ToDouble(dr["IM_AgentCommPer"].ToString()));
                    }
                    objDef.DeliverdBy__IM_DeliverdBy = (dr["IM_DeliverdBy"].ToString());

                    if ((dr["IM_DiscPer"] != null) && (dr["IM_DiscPer"].ToString() != ""))
                    {
                        objDef.DiscPer__IM_DiscPer = (Convert.ToDouble(dr["IM_DiscPer"].ToString()));
                    }

                    // The nine short charge amounts are all parsed without a guard, so each column
                    // must hold a number.
                    objDef.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    objDef.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    objDef.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    objDef.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    objDef.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    objDef.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                    objDef.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                    objDef.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                    objDef.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());

                    objDef.RcvdChallan__IM_RcvdChallan = (dr["IM_RcvdChallan"].ToString());
                    // OrderId is optional and parsed as a 64-bit value only when the column is not
                    // NULL.
                    if ((dr["IM_OrderId"] != null) && (dr["IM_OrderId"].ToString() != ""))
                    {
                        objDef.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }


                }

                // Connector/NET allows only one open data reader per connection. So the reader is
                // closed before more work is done that may use the same connection.
                dr.Close();


                // Passes the same object by ref along with the invoice id, so that method adds its
                // data onto this invoice. It runs even when no invoice row was found.
                Read_Transaction_Data_Invoice(ref objDef, Id);
                
                // Reached only if both the read and Read_Transaction_Data_Invoice finish without
                // throwing.
                return objDef;
            }
            catch (Exception ex)
            {
                // The reader may still be open if a conversion inside the loop threw, so it is
                // closed here before reporting.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // Builds a line of the form "Err ~ <runtime class name> ~ Read_Invoice_Pharma() :
                // <message> Source : <source>" and stores it in the shared LogMessage member.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                //write log
                System.Windows.Forms.MessageBox.Show(LogMessage);
                // The message box blocks until the user dismisses it, so the log entry is written
                // only after that.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is returned only on failure, while an invoice that was not found comes back
                // as a default object.
                return null;
            }
        }













    }
}
