/*
 * Loads one invoice by its id into an Invoice object, along with its customer, agent and haste
 * account names, the customer city, a joined list of bale values from its transaction rows, and
 * the received total and latest receipt date for one reference type. A single MySQL query builds
 * this from three derived tables, read through the shared connection field cn. Each column is
 * converted from its string form into the type of its Invoice property. After the stored columns
 * are copied, ReceivedClear and PendingAmount are worked out in code from the bill amount and the
 * received total. Any exception on the way ends in a message box, a log entry and a null result.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns a new Invoice filled from the single matching row. If no row matches, the
        /// Invoice keeps its default values and is not null. Null comes back only after an
        /// exception has been shown to the user and logged.
        /// </summary>
        public Invoice Read_Invoice_UpdateLrNo_VALVIVEL(Int64 Id, string RefType)
        {
            // Every step sits in this one try, from opening the connection to the last column
            // conversion. A failure anywhere, even one bad column value, discards the partly
            // filled Invoice and leads to the null return.
            try
            {
                // cn is a field of this class, so the connection is shared with other methods of
                // InvoiceDL.
                cn = objCmp.ConnectForReader(0);
                // Created once before the query runs and filled in place by the loop, so the same
                // instance is returned whether zero, one or several rows come back.
                Invoice objInv = new Invoice();

                string SS1 = "";
                // The outer select * returns every column of derived table A together with those
                // of B and C. That is what lets the reader look up the IM_ columns, the joined
                // names, RcvdAmt, R_date and BaleNo by name further down.
                SS1 = " select * from ( ";
                // CustName, AgentName, HasteName and City are the aliases read back by name later.
                // If any is renamed here, the matching reader lookup throws
                // IndexOutOfRangeException and the method returns null.
                SS1 = SS1 + "select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
                // account_master appears three times under C, A and H, so one row carries the
                // customer, agent and haste names together. These aliases exist only inside the
                // derived table; the outer A and C further on name the derived tables and do not
                // refer to them.
                SS1 = SS1 + "  from invoice_master IM , account_master C, account_master A, account_master H ,  account_detail AD ";
                // These are inner joins. The invoice is returned only when the customer, agent and
                // haste accounts and a customer account_detail row all exist. Otherwise the reader
                // yields nothing and the caller gets the empty Invoice.
                SS1 = SS1 + " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and";
                // Derived table B sums the reference rows for this invoice id and the given
                // RefType and keeps their latest R_date. Grouped by R_RefId, it holds at most one
                // row; rows of 300 and 100 give RcvdAmt 400. The left join keeps the invoice when
                // nothing matches, leaving RcvdAmt and R_date NULL.
                SS1 = SS1 + "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=" + Id + "" +
                "  ) A left join" +
                "  (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId=" + Id + "" +
                " group by R_RefId ) B on B.R_RefId = A.IM_Id ";

                // to add query for bale number is taken as e.g 1,2\4
                SS1 = SS1 + "  left join (SELECT group_Concat(IT_Desc4) BaleNo,IT_ID FROM " +
                "invoice_transaction  " +
                " GROUP BY IT_ID ) C on C.IT_ID  = A.IM_Id; ";

                // By this point SS1 ends with derived table C, which groups invoice_transaction
                // rows by IT_ID and concatenates their IT_Desc4 values. Its left join means an
                // invoice with no transaction rows still comes back, with BaleNo NULL. The command
                // runs on cn, opened at the top of the try.
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(SS1, cn);
                // Only RefType is bound as a parameter. Id is an Int64, so the concatenation above
                // always inserts plain digits.
                cmd.Parameters.AddWithValue("@RefType", RefType);
                // ExecuteReader runs the whole query at once. The using disposes the reader when
                // the block ends, whether the loop finishes or throws, and any exception still
                // reaches the catch below.
                using (MySql.Data.MySqlClient.MySqlDataReader reader = cmd.ExecuteReader())
                {

                // If the customer has more than one account_detail row, the join produces several
                // rows for the same invoice. Each pass overwrites objInv, so the last row read
                // wins.
                while (reader.Read())
                {
                    // Each value is read by column name and turned into text with ToString before
                    // conversion, so the parse works on text whatever type the provider gives the
                    // column. For example, an IM_Id of 42 becomes "42" and then 42.
                    objInv.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    // This and the later unguarded integer reads need a non-NULL value within
                    // Int32 range. A value above 2147483647 makes Convert.ToInt32 throw
                    // OverflowException, which also ends in the catch.
                    objInv.MacId__IM_MacId = Convert.ToInt32(reader["IM_MacId"].ToString());
                    objInv.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    objInv.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    // Text columns are copied through ToString, so a NULL there arrives as an
                    // empty string rather than null.
                    objInv.Type__IM_Type = reader["IM_Type"].ToString();
                    // A database NULL arrives as DBNull, not null, so the "== null" test does not
                    // catch it. The ToString() == "" test does, because DBNull converts to an
                    // empty string. Fields without this guard throw FormatException on NULL, and
                    // that sends the whole read into the catch block.
                    if (!(reader["IM_TaxTypeId"] == null || reader["IM_TaxTypeId"].ToString() == ""))
                    {
                        // Reached only when the column holds a value; otherwise TaxTypeId keeps
                        // the default of a new Invoice.
                        objInv.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(reader["IM_TaxTypeId"].ToString());
                    }
                    
                    if (!(reader["IM_InvoiceTypeId"] == null || reader["IM_InvoiceTypeId"].ToString() == ""))
                    {
                        objInv.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(reader["IM_InvoiceTypeId"].ToString());
                    }

                    objInv.Prefix__IM_Prefix = reader["IM_Prefix"].ToString();
                    objInv.Suffix__IM_Suffix = reader["IM_Suffix"].ToString();
                    // Unlike the type ids just above, IM_InvNo has no NULL guard, so it must be
                    // filled for the read to succeed.
                    objInv.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());

                    // The invoice, entry, order, challan and LR dates are all optional. A NULL in
                    // any of them leaves that date at the default of a new Invoice.
                    if (!(reader["IM_Date"] == null || reader["IM_Date"].ToString() == ""))
                    {
                        // Convert.ToDateTime parses the string form of the value using the current
                        // culture.
                        objInv.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                    }
                    // IM_InvoiceNo is kept as text and is a separate column from the numeric
                    // IM_InvNo read above.
                    objInv.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();

                    if (!(reader["IM_EntryDate"] == null || reader["IM_EntryDate"].ToString() == ""))
                    {
                        objInv.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                    }
                    objInv.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();

                    if (!(reader["IM_OrderDate"] == null || reader["IM_OrderDate"].ToString() == ""))
                    {
                        objInv.OrderDate__IM_OrderDate = Convert.ToDateTime(reader["IM_OrderDate"].ToString());
                    }
                    objInv.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();

                    if (!(reader["IM_ChallanDate"] == null || reader["IM_ChallanDate"].ToString() == ""))
                    {
                        objInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                    }

                    objInv.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();

                    if (!(reader["IM_LRDate"] == null || reader["IM_LRDate"].ToString() == ""))
                    {
                        objInv.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    }

                    objInv.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    objInv.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();

                    // An invoice without transaction rows gets an empty string rather than null,
                    // so callers can display the value directly.
                    if (!(reader["BaleNo"] == null || reader["BaleNo"].ToString() == ""))
                    {
                        // BaleNo comes from derived table C, not from invoice_master, even though
                        // the property name follows the IM_ pattern.
                        objInv.BaleNo__IM_BaleNo = reader["BaleNo"].ToString();
                    }
                    else
                    {
                        objInv.BaleNo__IM_BaleNo = "";
                    }

                    // NoOfBale is the stored count. It is read separately from the BaleNo list
                    // built by the query and is not derived from it.
                    objInv.NoOFBale__IM_NoOfBale = Convert.ToInt32(reader["IM_NoOfBale"].ToString());
                    objInv.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                    objInv.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    objInv.CustomerId__IM_CustId = Convert.ToInt32(reader["IM_CustId"].ToString());
                    objInv.CustName = reader["CustName"].ToString();
                    // City comes from account_detail, the one joined table that can supply several
                    // rows per customer. When it does, the City of the last row read is the one
                    // kept.
                    objInv.City = reader["City"].ToString();
                    objInv.CustomerAdd__IM_CustAdd = reader["IM_CustAdd"].ToString();
                    objInv.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
                    objInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());

                    // The Tax1 and Tax2 account ids are optional, so a NULL leaves the default.
                    // The SalesAccId and SalesDrAccId reads around them have no guard.
                    if (!(reader["IM_Tax1AccId"] == null || reader["IM_Tax1AccId"].ToString() == ""))
                    {
                        objInv.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(reader["IM_Tax1AccId"].ToString());
                    }

                    if (!(reader["IM_Tax2AccId"] == null || reader["IM_Tax2AccId"].ToString() == ""))
                    {
                        objInv.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(reader["IM_Tax2AccId"].ToString());
                    }
                    objInv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    // AgentId is read from invoice_master, while AgentName comes from the account
                    // row the join matched on that same id.
                    objInv.AgentId__IM_AgentId = Convert.ToInt32(reader["IM_AgentId"].ToString());
                    objInv.AgentName = reader["AgentName"].ToString();
                    // SubAgentId is not joined to any account in the query, so only its id is
                    // available here, with no name.
                    objInv.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                    objInv.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    objInv.HasteName = reader["HasteName"].ToString();
                    // The transport, route, freight, weight, courier and insurance values are
                    // stored as text and copied without parsing, so whatever format the row holds
                    // reaches the Invoice unchanged.
                    objInv.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                    objInv.From__IM_From = reader["IM_From"].ToString();
                    objInv.To__IM_To = reader["IM_To"].ToString();
                    objInv.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                    objInv.Freight__IM_Freight = reader["IM_Freight"].ToString();
                    objInv.Weight__IM_Weight = reader["IM_Weight"].ToString();
                    objInv.Courier__IM_Courier = reader["IM_Courier"].ToString();
                    objInv.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                    objInv.Rno__IM_RNo = reader["IM_Rno"].ToString();
                    objInv.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                    objInv.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                    objInv.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
                    objInv.Note1__IM_Note1 = reader["IM_Note1"].ToString();
                    objInv.Note2__IM_Note2 = reader["IM_Note2"].ToString();
                    objInv.Note3__IM_Note3 = reader["IM_Note3"].ToString();
                    objInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(reader["IM_TotalAmt01"].ToString());
                    objInv.Charges01Desc__IM_Charges01Desc = reader["IM_Charges01Desc"].ToString();
                    // The percentage columns stay strings and are not parsed. An empty or
                    // non-numeric percentage therefore does not stop the read, unlike the amount
                    // on the next line.
                    objInv.Charges01Perc__IM_Charges01Perc = reader["IM_Charges01Perc"].ToString();
                    objInv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(reader["IM_Charges01Amt"].ToString());
                    objInv.Charges02Desc__IM_Charges02Desc = reader["IM_Charges02Desc"].ToString();
                    objInv.Charges02Perc__IM_Charges02Perc = reader["IM_Charges02Perc"].ToString();
                    objInv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(reader["IM_Charges02Amt"].ToString());
                    objInv.Charges03Desc__IM_Charges03Desc = reader["IM_Charges03Desc"].ToString();
                    objInv.Charges03Perc__IM_Charges03Perc = reader["IM_Charges03Perc"].ToString();
                    objInv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(reader["IM_Charges03Amt"].ToString());
                    objInv.Charges04Desc__IM_Charges04Desc = reader["IM_Charges04Desc"].ToString();
                    objInv.Charges04Perc__IM_Charges04Perc = reader["IM_Charges04Perc"].ToString();
                    objInv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(reader["IM_Charges04Amt"].ToString());
                    objInv.Charges05Desc__IM_Charges05Desc = reader["IM_Charges05Desc"].ToString();
                    objInv.Charges05Perc__IM_Charges05Perc = reader["IM_Charges05Perc"].ToString();
                    objInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(reader["IM_Charges05Amt"].ToString());
                    // TotalAmt02 is read as stored; it is not recomputed from TotalAmt01 and the
                    // charges before it.
                    objInv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(reader["IM_TotalAmt02"].ToString());
                    objInv.Tax01Desc__IM_Tax01Desc = reader["IM_Tax01Desc"].ToString();
                    objInv.Tax01Perc__IM_Tax01Perc = reader["IM_Tax01Perc"].ToString();
                    objInv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(reader["IM_Tax01Amt"].ToString());
                    objInv.Tax02Desc__IM_Tax02Desc = reader["IM_Tax02Desc"].ToString();
                    objInv.Tax02Perc__IM_Tax02Perc = reader["IM_Tax02Perc"].ToString();
                    objInv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(reader["IM_Tax02Amt"].ToString());
                    objInv.Tax03Des__IM_Tax03Desc = reader["IM_Tax03Desc"].ToString();
                    objInv.Tax03Perc__IM_Tax03Perc = reader["IM_Tax03Perc"].ToString();
                    objInv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader["IM_Tax03Amt"].ToString());
                    objInv.Tax04Desc__IM_Tax04Desc = reader["IM_Tax04Desc"].ToString();
                    objInv.Tax04Perc__IM_Tax04Perc = reader["IM_Tax04Perc"].ToString();
                    objInv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(reader["IM_Tax04Amt"].ToString());
                    objInv.Tax05Desc__IM_Tax05Desc = reader["IM_Tax05Desc"].ToString();
                    objInv.Tax05Perc__IM_Tax05Perc = reader["IM_Tax05Perc"].ToString();
                    objInv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(reader["IM_Tax05Amt"].ToString());
                    objInv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(reader["IM_TotalAmt03"].ToString());
                    objInv.Charges06Desc__IM_Charges06Desc = reader["IM_Charges06Desc"].ToString();
                    objInv.Charges06Perc__IM_Charges06Perc = reader["IM_Charges06Perc"].ToString();
                    objInv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader["IM_Charges06Amt"].ToString());
                    objInv.Charges07Desc__IM_Charges07Desc = reader["IM_Charges07Desc"].ToString();
                    objInv.Charges07Perc__IM_Charges07Perc = reader["IM_Charges07Perc"].ToString();
                    objInv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader["IM_Charges07Amt"].ToString());
                    objInv.Charges08Desc__IM_Charges08Desc = reader["IM_Charges08Desc"].ToString();
                    objInv.Charges08Perc__IM_Charges08Perc = reader["IM_Charges08Perc"].ToString();
                    objInv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader["IM_Charges08Amt"].ToString());
                    objInv.Charges09Desc__IM_Charges09Desc = reader["IM_Charges09Desc"].ToString();
                    objInv.Charges09Perc__IM_Charges09Perc = reader["IM_Charges09Perc"].ToString();
                    objInv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader["IM_Charges09Amt"].ToString());
                    objInv.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
                    objInv.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
                    objInv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader["IM_Charges10Amt"].ToString());
                    objInv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader["IM_TotalAmt04"].ToString());
                    objInv.tax06Desc__IM_Tax06Desc = reader["IM_Tax06Desc"].ToString();
                    objInv.Tax06Perc__IM_Tax06Perc = reader["IM_Tax06Perc"].ToString();
                    objInv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(reader["IM_Tax06Amt"].ToString());
                    objInv.tax07Desc__IM_Tax07Desc = reader["IM_Tax07Desc"].ToString();
                    objInv.Tax07Perc__IM_Tax07Perc = reader["IM_Tax07Perc"].ToString();
                    objInv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(reader["IM_Tax07Amt"].ToString());
                    objInv.tax08Desc__IM_Tax08Desc = reader["IM_Tax08Desc"].ToString();
                    objInv.Tax08Perc__IM_Tax08Perc = reader["IM_Tax08Perc"].ToString();
                    objInv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(reader["IM_Tax08Amt"].ToString());
                    objInv.tax09Desc__IM_Tax09Desc = reader["IM_Tax09Desc"].ToString();
                    objInv.Tax09Perc__IM_Tax09Perc = reader["IM_Tax09Perc"].ToString();
                    objInv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(reader["IM_Tax09Amt"].ToString());
                    objInv.tax10Desc__IM_Tax10Desc = reader["IM_Tax10Desc"].ToString();
                    objInv.Tax10Perc__IM_Tax10Perc = reader["IM_Tax10Perc"].ToString();
                    objInv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(reader["IM_Tax10Amt"].ToString());
                    objInv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(reader["IM_TotalAmt05"].ToString());
                    objInv.Charges11Desc__IM_Charges11Desc = reader["IM_Charges11Desc"].ToString();
                    objInv.Charges11Perc__IM_Charges11Perc = reader["IM_Charges11Perc"].ToString();
                    objInv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(reader["IM_Charges11Amt"].ToString());
                    objInv.Charges12Desc__IM_Charges12Desc = reader["IM_Charges12Desc"].ToString();
                    objInv.Charges12Perc__IM_Charges12Perc = reader["IM_Charges12Perc"].ToString();
                    objInv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(reader["IM_Charges12Amt"].ToString());
                    objInv.Charges13Desc__IM_Charges13Desc = reader["IM_Charges13Desc"].ToString();
                    objInv.Charges13Perc__IM_Charges13Perc = reader["IM_Charges13Perc"].ToString();
                    objInv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(reader["IM_Charges13Amt"].ToString());
                    objInv.Charges14Desc__IM_Charges14Desc = reader["IM_Charges14Desc"].ToString();
                    objInv.Charges14Perc__IM_Charges14Perc = reader["IM_Charges14Perc"].ToString();
                    objInv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(reader["IM_Charges14Amt"].ToString());
                    objInv.Charges15Desc__IM_Charges15Desc = reader["IM_Charges15Desc"].ToString();
                    objInv.Charges15Perc__IM_Charges15Perc = reader["IM_Charges15Perc"].ToString();
                    objInv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(reader["IM_Charges15Amt"].ToString());
                    objInv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(reader["IM_TotalAmt06"].ToString());
                    // RoundOff and BillAmt are read as stored. BillAmt is the value the received
                    // total is compared with below.
                    objInv.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                    objInv.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());

                    // When nothing has been received, ReceivedAmount and ReceivedDate keep
                    // whatever value a new Invoice holds.
                    if (!(reader["RcvdAmt"] == null || reader["RcvdAmt"].ToString() == ""))
                    {
                        // Whatever numeric type the SUM yields, it passes through its text form
                        // into a double.
                        objInv.ReceivedAmount = Convert.ToDouble(reader["RcvdAmt"].ToString());
                        // R_date is read only when a received total exists, so a receipt date is
                        // never set without an amount.
                        if (!(reader["R_date"] == null || reader["R_date"].ToString() == ""))
                        {
                            objInv.ReceivedDate = Convert.ToDateTime(reader["R_date"].ToString());
                        }
                    }

                    // This is an exact comparison of doubles. For example, BillAmt 1000 and
                    // received 1000 gives "T". Received 400 gives "F". Any rounding difference in
                    // the summed amounts also gives "F".
                    if (objInv.BillAmt__IM_BillAmt == objInv.ReceivedAmount)
                    {
                        // "T" and "F" are the only two values this method gives ReceivedClear.
                        objInv.ReceivedClear = "T";
                    }
                    else
                    {
                        objInv.ReceivedClear = "F";
                    }
                  
                    // This can be negative when more has been received than billed. For example,
                    // 1000 billed and 400 received leaves 600.
                    objInv.PendingAmount = objInv.BillAmt__IM_BillAmt - objInv.ReceivedAmount;

                    objInv.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
                    // VoucherId is read as Int64, unlike most ids here, and has no NULL guard.
                    objInv.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    // PymtDays must be a non-NULL integer within Int32 range for the read to
                    // complete.
                    objInv.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    objInv.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();

                    // ChallanIds is left unassigned when empty, so the Invoice default applies.
                    if (!(reader["IM_ChallanIds"] == null || reader["IM_ChallanIds"].ToString() == ""))
                    {
                        objInv.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                    }
                    
                    // IM_Paid and IM_Cleared are copied as stored. They are not tied to
                    // ReceivedClear, which is worked out above from the reference total.
                    objInv.Paid__IM_Paid = reader["IM_Paid"].ToString();
                    objInv.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();

                    // AgentCommPer and DiscPer are the only percentage values parsed as numbers.
                    // Both are guarded, so a NULL leaves the defaults of a new Invoice.
                    if (!(reader["IM_AgentCommPer"] == null || reader["IM_AgentCommPer"].ToString() == ""))
                    {
                        objInv.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(reader["IM_AgentCommPer"].ToString());
                    }

                    objInv.DeliverdBy__IM_DeliverdBy = reader["IM_DeliverdBy"].ToString();

                    if (!(reader["IM_DiscPer"] == null || reader["IM_DiscPer"].ToString() == ""))
                    {
                        objInv.DiscPer__IM_DiscPer = Convert.ToDouble(reader["IM_DiscPer"].ToString());
                    }

                    // The nine Chrg amounts are unguarded doubles, like the charge amounts above,
                    // so each needs a value in every row.
                    objInv.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(reader["IM_Chrg1Amt"].ToString());
                    objInv.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(reader["IM_Chrg2Amt"].ToString());
                    objInv.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(reader["IM_Chrg3Amt"].ToString());
                    objInv.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(reader["IM_Chrg4Amt"].ToString());
                    objInv.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(reader["IM_Chrg5Amt"].ToString());
                    objInv.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(reader["IM_Chrg6Amt"].ToString());
                    objInv.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(reader["IM_Chrg7Amt"].ToString());
                    objInv.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(reader["IM_Chrg8Amt"].ToString());
                    objInv.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(reader["IM_Chrg9Amt"].ToString());
                    if (!(reader["IM_OrderId"] == null || reader["IM_OrderId"].ToString() == ""))
                    {
                        // OrderId is an optional Int64 and the last column read. A row that gets
                        // this far has converted every earlier field.
                        objInv.OrderId__IM_OrderId = Convert.ToInt64(reader["IM_OrderId"].ToString());
                    }

                }// end of while reader.read
                // The reader is closed here, and the using block also closes it if the loop
                // throws. The connection object cn is kept as it is.
                reader.Close();
                }

                return objInv;
            }
            catch (Exception ex)
            {
                // The message records the class and method name along with the exception text and
                // source, so the log entry shows which read failed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the exception log is written only after the user
                // closes the dialog; the same text goes to both.
                MessageBox.Show(LogMessage);
                // This call has no try of its own. If it throws, that exception leaves the method
                // in place of the null return.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must check for null. It is the only signal that the read failed.
                return null;
            }
        }// function Read_Invoice_UpdateLrNo_VALVIVEL(long Id ,string RefType)
    }
}
