/*
 * Loads one invoice master record by its Id, together with the names of its customer, agent and
 * haste accounts, the customer's city, the reference clear flags and the total already received
 * against it, and copies every column into a new Invoice. A single SQL statement inner-joins
 * invoice_master to three aliases of account_master, to account_detail and to a reference row of
 * the given type, then left-joins a one-row sum of reference amounts. The method opens a reader on
 * the class-level cn connection obtained from objCmp and maps each row into the same Invoice. It
 * then closes the reader and derives the received-clear flag and the pending amount from the bill
 * and received totals. Any exception is shown in a message box, written to the exception log and
 * turned into a null return.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using LorraTor;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        /// <summary>
        /// Returns the filled Invoice when the query succeeds. When no row matches Id, it returns
        /// an Invoice with no columns copied, so callers cannot treat null as "not found". It
        /// returns null only when something throws. RefType both picks the reference row joined by
        /// R_Id and selects which reference rows are summed as received by R_RefId.
        /// </summary>
        public Invoice Read_Invoice_AgentComm(Int64 Id, string RefType)
        {
            try
            {
                #region << cn, rs,variables >>

                // Assigns the class-level cn field; the reader is closed in the finally below, but
                // this method does not close the connection itself.
                cn = objCmp.ConnectForReader();
                // Created before the query so that a zero-row result still yields a non-null
                // Invoice holding its default values.
                Invoice obj = new Invoice();

                #endregion

                 string CmdText = "";
               
                #region << Data Fetch >>

                // The outer select wraps the inner join as derived table A so that the
                // received-amount summary B can be left-joined to it by invoice id.
                CmdText = " select * from ( ";
                // IM.* supplies every IM_ column read below. The aliases CustName, AgentName,
                // HasteName and City are the exact names the mapping code looks up, so renaming
                // one here makes its read fail.
                CmdText +="select  IM.*,R.R_Clear,R.R_ManualClear, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
               // The comma joins act as inner joins. An invoice returns no row at all if its
               // customer, agent or haste id has no account_master row, if its customer has no
               // account_detail row, or if no reference row of RefType has R_Id equal to its id.
               CmdText +="  from invoice_master IM , account_master C, account_master A, account_master H ,  account_detail AD,reference R ";
                // account_master appears three times, under aliases C, A and H, so each role gets
                // its own name column. If the customer has more than one account_detail row, the
                // query returns several rows and the loop below keeps the values of the last one.
                CmdText += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and  R.R_Id = IM.IM_Id and R.R_Type = @RefType and";
                // Id is a long, so it is appended as its decimal text; only RefType goes through a
                // parameter.
                CmdText += "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=" + Id;
                // A sum without GROUP BY always yields exactly one row. When no reference rows
                // match, RcvdAmt and R_RefId are NULL, the join condition below fails, and the
                // left join leaves RcvdAmt and R_date NULL in the result. R_date is a single value
                // taken from that summary row, not a list of payment dates.
                CmdText += " ) A left join (select sum(R_Amt) RcvdAmt,R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId="+Id;
                // Joining on R_RefId = IM_Id attaches the summary only when at least one matching
                // reference row exists, as traced above.
                CmdText += " ) B on B.R_RefId = A.IM_Id; ";
                   
                    MySqlCommand cmd = new MySqlCommand(CmdText, cn);
                    // The same @RefType parameter fills both placeholders, the one in the inner
                    // join and the one in the summary subquery.
                    cmd.Parameters.AddWithValue("@RefType", RefType);
                    // Any SQL error raised here lands in the outer catch and produces a null
                    // result.
                    MySqlDataReader rd = cmd.ExecuteReader();
                    // The inner try/finally closes the reader even when a conversion in the
                    // mapping throws; the exception still propagates to the outer catch.
                    try
                    {
                    // Each row is written into the same obj, so with several rows the final values
                    // are those of the last row read.
                    while (rd.Read())
                    {
                     
                        #region << Master >>

                        // Unguarded conversions parse the column's text. A NULL column reads as
                        // DBNull, whose text is empty, and Convert.ToInt64 or ToInt32 of an empty
                        // string throws FormatException. So any NULL in an unguarded column makes
                        // the whole read return null.
                        obj.Id__IM_Id = Convert.ToInt64(rd["IM_Id"].ToString());
                        obj.MacId__IM_MacId = Convert.ToInt32(rd["IM_MacId"].ToString());
                        obj.RecordId__IM_RecId = Convert.ToInt32(rd["IM_RecId"].ToString());
                        obj.UserId__IM_UserId = Convert.ToInt32(rd["IM_UserId"].ToString());
                        obj.Type__IM_Type = rd["IM_Type"].ToString();

                        // The empty-string test is what screens out NULL here, since DBNull's text
                        // is empty. Only columns guarded this way may be NULL without failing the
                        // read; when a column is skipped, the property keeps the value the Invoice
                        // constructor gave it.
                        if ((rd["IM_TaxTypeId"] != null) && (rd["IM_TaxTypeId"].ToString() != ""))
                        {
                            obj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(rd["IM_TaxTypeId"].ToString());
                        }
                        if ((rd["IM_InvoiceTypeId"] != null) && (rd["IM_InvoiceTypeId"].ToString() != ""))
                        {
                            obj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(rd["IM_InvoiceTypeId"].ToString());
                        }

                        obj.Prefix__IM_Prefix = rd["IM_Prefix"].ToString();
                        obj.Suffix__IM_Suffix = rd["IM_Suffix"].ToString();
                        // The text form is parsed, so "125" gives 125, while a text with a
                        // fraction such as "125.5" throws in ToInt32.
                        obj.InvNo__IM_InvNo = Convert.ToInt32(rd["IM_InvNo"].ToString());
                        if ((rd["IM_Date"] != null) && (rd["IM_Date"].ToString() != ""))
                        {
                            // The DateTime is turned into text and parsed back, both with the
                            // current culture, so both steps use the same format.
                            obj.Date__IM_Date = Convert.ToDateTime(rd["IM_Date"].ToString());
                        }

                        if ((rd["IM_CommFlag"] != null) && (rd["IM_CommFlag"].ToString() != ""))
                        {
                            // char.Parse needs exactly one character. A stored value of "Y"
                            // becomes 'Y', while a longer string throws and makes the method
                            // return null.
                            obj.CommFlag__IM_CommFlag = char.Parse(rd["IM_CommFlag"].ToString());
                        }
                        obj.InvoiceNumber__IM_InvoiceNo = rd["IM_InvoiceNo"].ToString();
                        if ((rd["IM_EntryDate"] != null) && (rd["IM_EntryDate"].ToString() != ""))
                        {
                            obj.EntryDate__IM_EntryDate = Convert.ToDateTime(rd["IM_EntryDate"].ToString());
                        }

                        obj.OrderNo__IM_OrderNo = rd["IM_OrderNo"].ToString();
                        if ((rd["IM_OrderDate"] != null) && (rd["IM_OrderDate"].ToString() != ""))
                        {
                            obj.OrderDate__IM_OrderDate = Convert.ToDateTime(rd["IM_OrderDate"].ToString());
                        }

                        obj.ChallanNo__IM_ChallanNo = rd["IM_ChallanNo"].ToString();
                        if ((rd["IM_ChallanDate"] != null) && (rd["IM_ChallanDate"].ToString() != ""))
                        {
                            obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rd["IM_ChallanDate"].ToString());
                        }

                        obj.LRNo__IM_LRNo = rd["IM_LRNo"].ToString();

                        if ((rd["IM_LRDate"] != null) && (rd["IM_LRDate"].ToString() != ""))
                        {
                            obj.LRDate__IM_LRDate = Convert.ToDateTime(rd["IM_LRDate"].ToString());
                        }

                        obj.CustRefNo__IM_CustRefNo = rd["IM_CustRefNo"].ToString();
                        obj.OtherRef__IM_OtherRef = rd["IM_OtherRef"].ToString();
                        obj.BaleNo__IM_BaleNo = rd["IM_BaleNo"].ToString();
                        obj.NoOFBale__IM_NoOfBale = Convert.ToInt32(rd["IM_NoOfBale"].ToString());
                        obj.CashCredit__IM_CashCredit = rd["IM_CashCredit"].ToString();
                        obj.PartyId__IM_CPartyId = Convert.ToInt32(rd["IM_CPartyId"].ToString());
                        obj.CustomerId__IM_CustId = Convert.ToInt32(rd["IM_CustId"].ToString());
                        // CustName and City come from the aliased join columns, not from
                        // invoice_master.
                        obj.CustName = rd["CustName"].ToString();
                        obj.City = rd["City"].ToString();
                        obj.CustomerAdd__IM_CustAdd = rd["IM_CustAdd"].ToString();
                        obj.SuppId__IM_SuppId = Convert.ToInt32(rd["IM_SuppId"].ToString());
                        obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(rd["IM_SalesAccId"].ToString());

                        if ((rd["IM_Tax1AccId"] != null) && (rd["IM_Tax1AccId"].ToString() != ""))
                        {
                            obj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(rd["IM_Tax1AccId"].ToString());
                        }
                        if ((rd["IM_Tax2AccId"] != null) && (rd["IM_Tax2AccId"].ToString() != ""))
                        {
                            obj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(rd["IM_Tax2AccId"].ToString());
                        }

                        obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rd["IM_SalesDrAccId"].ToString());
                        obj.AgentId__IM_AgentId = Convert.ToInt32(rd["IM_AgentId"].ToString());
                        if ((rd["IM_RateListId"] != null) && (rd["IM_RateListId"].ToString() != ""))
                        {
                            obj.RateListId__IM_RateListId = Convert.ToInt64(rd["IM_RateListId"].ToString());
                        }

                        // AgentName comes from the A alias of account_master, matched on
                        // IM_AgentId.
                        obj.AgentName = rd["AgentName"].ToString();
                        obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(rd["IM_SubAgentId"].ToString());
                        obj.HasteId__IM_HasteId = Convert.ToInt32(rd["IM_HasteId"].ToString());
                        // HasteName comes from the H alias of account_master, matched on
                        // IM_HasteId.
                        obj.HasteName = rd["HasteName"].ToString();
                        obj.TransportName__IM_Transport = rd["IM_Transport"].ToString();
                        obj.From__IM_From = rd["IM_From"].ToString();
                        obj.To__IM_To = rd["IM_To"].ToString();
                        obj.DeliveryAt__IM_DeliveryAt = rd["IM_DeliveryAt"].ToString();
                        obj.Freight__IM_Freight = rd["IM_Freight"].ToString();
                        obj.Weight__IM_Weight = rd["IM_Weight"].ToString();
                        obj.Courier__IM_Courier = rd["IM_Courier"].ToString();
                        obj.Insurance__IM_Insurance = rd["IM_Insurance"].ToString();
                        obj.Rno__IM_RNo = rd["IM_Rno"].ToString();
                        obj.Remarks1__IM_Remarks1 = rd["IM_Remarks1"].ToString();
                        obj.Remarks2__IM_Remarks2 = rd["IM_Remarks2"].ToString();
                        obj.Remarks3__IM_Remarks3 = rd["IM_Remarks3"].ToString();
                        obj.Note1__IM_Note1 = rd["IM_Note1"].ToString();
                        obj.Note2__IM_Note2 = rd["IM_Note2"].ToString();
                        obj.Note3__IM_Note3 = rd["IM_Note3"].ToString();
                        // Amount columns are parsed as double from their text in the current
                        // culture; a NULL amount throws, just like the unguarded integer fields.
                        obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rd["IM_TotalAmt01"].ToString());
                        obj.Charges01Desc__IM_Charges01Desc = rd["IM_Charges01Desc"].ToString();
                        // Percent columns are copied as strings with no parsing, so a NULL percent
                        // becomes an empty string rather than failing the read.
                        obj.Charges01Perc__IM_Charges01Perc = rd["IM_Charges01Perc"].ToString();
                        obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rd["IM_Charges01Amt"].ToString());
                        obj.Charges02Desc__IM_Charges02Desc = rd["IM_Charges02Desc"].ToString();
                        obj.Charges02Perc__IM_Charges02Perc = rd["IM_Charges02Perc"].ToString();
                        obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rd["IM_Charges02Amt"].ToString());
                        obj.Charges03Desc__IM_Charges03Desc = rd["IM_Charges03Desc"].ToString();
                        obj.Charges03Perc__IM_Charges03Perc = rd["IM_Charges03Perc"].ToString();
                        obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rd["IM_Charges03Amt"].ToString());
                        obj.Charges04Desc__IM_Charges04Desc = rd["IM_Charges04Desc"].ToString();
                        obj.Charges04Perc__IM_Charges04Perc = rd["IM_Charges04Perc"].ToString();
                        obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rd["IM_Charges04Amt"].ToString());
                        obj.Charges05Desc__IM_Charges05Desc = rd["IM_Charges05Desc"].ToString();
                        obj.Charges05Perc__IM_Charges05Perc = rd["IM_Charges05Perc"].ToString();
                        obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rd["IM_Charges05Amt"].ToString());
                        obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rd["IM_TotalAmt02"].ToString());
                        obj.Tax01Desc__IM_Tax01Desc = rd["IM_Tax01Desc"].ToString();
                        obj.Tax01Perc__IM_Tax01Perc = rd["IM_Tax01Perc"].ToString();
                        obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rd["IM_Tax01Amt"].ToString());
                        obj.Tax02Desc__IM_Tax02Desc = rd["IM_Tax02Desc"].ToString();
                        obj.Tax02Perc__IM_Tax02Perc = rd["IM_Tax02Perc"].ToString();
                        obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rd["IM_Tax02Amt"].ToString());
                        obj.Tax03Des__IM_Tax03Desc = rd["IM_Tax03Desc"].ToString();
                        obj.Tax03Perc__IM_Tax03Perc = rd["IM_Tax03Perc"].ToString();
                        obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rd["IM_Tax03Amt"].ToString());
                        obj.Tax04Desc__IM_Tax04Desc = rd["IM_Tax04Desc"].ToString();
                        obj.Tax04Perc__IM_Tax04Perc = rd["IM_Tax04Perc"].ToString();
                        obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rd["IM_Tax04Amt"].ToString());
                        obj.Tax05Desc__IM_Tax05Desc = rd["IM_Tax05Desc"].ToString();
                        obj.Tax05Perc__IM_Tax05Perc = rd["IM_Tax05Perc"].ToString();
                        obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rd["IM_Tax05Amt"].ToString());
                        obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rd["IM_TotalAmt03"].ToString());
                        obj.Charges06Desc__IM_Charges06Desc = rd["IM_Charges06Desc"].ToString();
                        obj.Charges06Perc__IM_Charges06Perc = rd["IM_Charges06Perc"].ToString();
                        obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rd["IM_Charges06Amt"].ToString());
                        obj.Charges07Desc__IM_Charges07Desc = rd["IM_Charges07Desc"].ToString();
                        obj.Charges07Perc__IM_Charges07Perc = rd["IM_Charges07Perc"].ToString();
                        obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rd["IM_Charges07Amt"].ToString());
                        obj.Charges08Desc__IM_Charges08Desc = rd["IM_Charges08Desc"].ToString();
                        obj.Charges08Perc__IM_Charges08Perc = rd["IM_Charges08Perc"].ToString();
                        obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rd["IM_Charges08Amt"].ToString());
                        obj.Charges09Desc__IM_Charges09Desc = rd["IM_Charges09Desc"].ToString();
                        obj.Charges09Perc__IM_Charges09Perc = rd["IM_Charges09Perc"].ToString();
                        obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rd["IM_Charges09Amt"].ToString());
                        obj.Charges10Desc__IM_Charges10Desc = rd["IM_Charges10Desc"].ToString();
                        obj.Charges10Perc__IM_Charges10Perc = rd["IM_Charges10Perc"].ToString();
                        obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rd["IM_Charges10Amt"].ToString());
                        obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rd["IM_TotalAmt04"].ToString());
                        obj.tax06Desc__IM_Tax06Desc = rd["IM_Tax06Desc"].ToString();
                        obj.Tax06Perc__IM_Tax06Perc = rd["IM_Tax06Perc"].ToString();
                        obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rd["IM_Tax06Amt"].ToString());
                        obj.tax07Desc__IM_Tax07Desc = rd["IM_Tax07Desc"].ToString();
                        obj.Tax07Perc__IM_Tax07Perc = rd["IM_Tax07Perc"].ToString();
                        obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rd["IM_Tax07Amt"].ToString());
                        obj.tax08Desc__IM_Tax08Desc = rd["IM_Tax08Desc"].ToString();
                        obj.Tax08Perc__IM_Tax08Perc = rd["IM_Tax08Perc"].ToString();
                        obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rd["IM_Tax08Amt"].ToString());
                        obj.tax09Desc__IM_Tax09Desc = rd["IM_Tax09Desc"].ToString();
                        obj.Tax09Perc__IM_Tax09Perc = rd["IM_Tax09Perc"].ToString();
                        obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rd["IM_Tax09Amt"].ToString());
                        obj.tax10Desc__IM_Tax10Desc = rd["IM_Tax10Desc"].ToString();
                        obj.Tax10Perc__IM_Tax10Perc = rd["IM_Tax10Perc"].ToString();
                        obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rd["IM_Tax10Amt"].ToString());
                        obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rd["IM_TotalAmt05"].ToString());
                        obj.Charges11Desc__IM_Charges11Desc = rd["IM_Charges11Desc"].ToString();
                        obj.Charges11Perc__IM_Charges11Perc = rd["IM_Charges11Perc"].ToString();
                        obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rd["IM_Charges11Amt"].ToString());
                        obj.Charges12Desc__IM_Charges12Desc = rd["IM_Charges12Desc"].ToString();
                        obj.Charges12Perc__IM_Charges12Perc = rd["IM_Charges12Perc"].ToString();
                        obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rd["IM_Charges12Amt"].ToString());
                        obj.Charges13Desc__IM_Charges13Desc = rd["IM_Charges13Desc"].ToString();
                        obj.Charges13Perc__IM_Charges13Perc = rd["IM_Charges13Perc"].ToString();
                        obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rd["IM_Charges13Amt"].ToString());
                        obj.Charges14Desc__IM_Charges14Desc = rd["IM_Charges14Desc"].ToString();
                        obj.Charges14Perc__IM_Charges14Perc = rd["IM_Charges14Perc"].ToString();
                        obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rd["IM_Charges14Amt"].ToString());
                        obj.Charges15Desc__IM_Charges15Desc = rd["IM_Charges15Desc"].ToString();
                        obj.Charges15Perc__IM_Charges15Perc = rd["IM_Charges15Perc"].ToString();
                        obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rd["IM_Charges15Amt"].ToString());
                        obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rd["IM_TotalAmt06"].ToString());
                        obj.RoundOff__IM_RndOff = Convert.ToDouble(rd["IM_RndOff"].ToString());
                        obj.BillAmt__IM_BillAmt = Convert.ToDouble(rd["IM_BillAmt"].ToString());

                        // RcvdAmt is NULL when the invoice has no reference rows of RefType. In
                        // that case ReceivedAmount and ReceivedDate keep the values the Invoice
                        // constructor gave them.
                        if ((rd["RcvdAmt"] != null) && (rd["RcvdAmt"].ToString() != ""))
                        {
                            obj.ReceivedAmount = Convert.ToDouble(rd["RcvdAmt"].ToString());

                            // The received date is read only when a received sum exists.
                            if ((rd["R_date"] != null) && (rd["R_date"].ToString() != ""))
                            {
                                obj.ReceivedDate = Convert.ToDateTime(rd["R_date"].ToString());
                            }
                        }

                        // This is an exact double comparison. A bill of 1000 with 1000 received
                        // gives "T", while 1000 against 999.99 gives "F". Partial and excess
                        // receipts both give "F".
                        if (obj.BillAmt__IM_BillAmt == obj.ReceivedAmount)
                        {
                            obj.ReceivedClear = "T";
                        }
                        else
                        {
                            obj.ReceivedClear = "F";
                        }

                        // A bill of 1000 with 400 received gives 600, and an overpayment of 1100
                        // gives -100. When nothing was received, the result uses whatever default
                        // ReceivedAmount holds.
                        obj.PendingAmount = obj.BillAmt__IM_BillAmt - obj.ReceivedAmount;

                        obj.AddInStock__IM_AddInStock = rd["IM_AddInStock"].ToString();
                        // IM_VoucherId and IM_PymtDays are unguarded, so a NULL in either fails
                        // the read.
                        obj.VoucherId__IM_VoucherId = Convert.ToInt64(rd["IM_VoucherId"].ToString());
                        obj.PymtDays__IM_PymtDays = Convert.ToInt32(rd["IM_PymtDays"].ToString());
                        obj.PaymentRemarks__IM_PaymentRemarks = rd["IM_PaymentRemarks"].ToString();

                        // When the column is NULL, ChallanId keeps its default rather than
                        // becoming an empty string.
                        if ((rd["IM_ChallanIds"] != null) && (rd["IM_ChallanIds"].ToString() != ""))
                        {
                            obj.ChallanId__IM_ChallanIds = rd["IM_ChallanIds"].ToString();
                        }
                        obj.Paid__IM_Paid = rd["IM_Paid"].ToString();
                        obj.Cleared__IM_Cleared = rd["IM_Cleared"].ToString();
                        if ((rd["IM_AgentCommPer"] != null) && (rd["IM_AgentCommPer"].ToString() != ""))
                        {
                            obj.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(rd["IM_AgentCommPer"].ToString());
                        }
                        obj.DeliverdBy__IM_DeliverdBy = rd["IM_DeliverdBy"].ToString();

                        if ((rd["IM_DiscPer"] != null) && (rd["IM_DiscPer"].ToString() != ""))
                        {
                            obj.DiscPer__IM_DiscPer = Convert.ToDouble(rd["IM_DiscPer"].ToString());
                        }
                        // All nine Chrg amounts are unguarded, so each must be non-NULL for the
                        // read to succeed.
                        obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(rd["IM_Chrg1Amt"].ToString());
                        obj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(rd["IM_Chrg2Amt"].ToString());
                        obj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(rd["IM_Chrg3Amt"].ToString());
                        obj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(rd["IM_Chrg4Amt"].ToString());
                        obj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(rd["IM_Chrg5Amt"].ToString());
                        obj.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(rd["IM_Chrg6Amt"].ToString());
                        obj.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(rd["IM_Chrg7Amt"].ToString());
                        obj.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(rd["IM_Chrg8Amt"].ToString());
                        obj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(rd["IM_Chrg9Amt"].ToString());
                        obj.RcvdChallan__IM_RcvdChallan = rd["IM_RcvdChallan"].ToString();

                        if ((rd["IM_OrderId"] != null) && (rd["IM_OrderId"].ToString() != ""))
                        {
                            obj.OrderId__IM_OrderId = Convert.ToInt64(rd["IM_OrderId"].ToString());
                        }

                        // R_Clear and R_ManualClear come from the reference row R joined by R_Id,
                        // not from the received summary B.
                        if ((rd["R_Clear"] != null) && (rd["R_Clear"].ToString() != ""))
                        {
                            obj.Clear = rd["R_Clear"].ToString();
                        }

                        if ((rd["R_ManualClear"] != null) && (rd["R_ManualClear"].ToString() != ""))
                        {
                            obj.ManualClear = rd["R_ManualClear"].ToString();
                        }
                        #endregion


                    }
                    }
                    finally
                    {
                        // Closing the reader lets the connection run its next command; this runs
                        // whether the mapping finished or threw.
                        rd.Close();
                    }

                #endregion
   
                // Reached after all rows are mapped, or straight after a zero-row result with obj
                // still at its defaults.
                return obj;
 
            }
            catch (Exception ex)
            {
                // The message gets the class name and this method's name through reflection,
                // followed by the exception text and its source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal on the calling thread, so the log write below waits
                // until the user dismisses the box.
                MessageBox.Show(LogMessage);
                // Writes the same text to the exception log reached through oGlobal.objLog.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must test for null, which here means the read failed, not that the
                // invoice is missing.
                return null;
            }
        }




    }
}
