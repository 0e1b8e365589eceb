/*
 * Loads one invoice header for a given id into an Invoice object and then hands that object on to
 * Read_Transaction_Data_Invoice_ForFactory to be filled further. A single MySQL query joins the
 * invoice_master row to account_master four times (customer, agent, haste and the IM_cPartyId
 * account exposed as DriverName) and to account_detail for the customer's city. It then left-joins
 * a one-row sum of the invoice's 'I' and 'IO' entries in the reference table. While copying the
 * columns it works out PendingAmount, ReceivedAmount and ReceivedClear. Any exception is shown in
 * a message box, written to the log, and turned into a null return.
 */
using System;
using System.Linq;
using LorraTor;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns a fresh Invoice even when no row matches Id: the read loop simply does not run
        /// and the fields keep their defaults. Null is returned only when an exception is caught.
        /// </summary>
        public ABM6_Invoice.Defination.Invoice Read_Invoice_ForFactory(Int64 Id)
        {

            try
            {
                // The connection goes into the class-level cn field rather than a local, so the
                // command below and other members of this partial class share it.
                cn = objCmp.ConnectForReader(0);

                ABM6_Invoice.Defination.Invoice Result = new ABM6_Invoice.Defination.Invoice();
                string Query = "";
                // The inner select is wrapped as derived table A so that the reference sum can be
                // left-joined onto it. Its comma joins behave as inner joins, so the invoice row
                // appears only if the customer, the customer's account_detail row, the agent, the
                // haste and the cParty accounts all exist.
                Query =" select * from ( ";
                Query +="select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName DriverName , AD.AD_City City ,T.AM_AccName HasteName";
                Query +="  from invoice_master IM , account_master C, account_master A, account_master H ,   account_detail AD ,account_master T  ";
                Query +=" where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and  IM.IM_HasteId = T.AM_AccId and";
                Query +="  IM.IM_cPartyId = H.AM_AccId   and  IM.IM_Id=" + Id;

                // Derived table B has an aggregate and no GROUP BY, so it always yields one row.
                // If no reference rows exist, SUM and R_RefId are NULL, the join condition fails,
                // and the left join supplies NULL for RcvdAmt, R_date, R_Clear and R_ManualClear.
                // The same Id is put into both the outer and the inner filter.
                Query += " ) A left join (select sum(R_Amt) RcvdAmt,R_date,R_RefId,R_Clear,R_ManualClear from reference where  R_RefType in ('I','IO')and R_RefId=" + Id + " ) B on B.R_RefId = A.IM_Id; ";


                // The command runs on the shared cn connection opened above.
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                MySqlDataReader rdr = cmd.ExecuteReader();
                
                // Every pass overwrites the same Result. If the joins produce several rows, for
                // example several account_detail rows for one customer, the last row read wins.
                while (rdr.Read())
                {
                    // Each value is turned into text and then parsed. A DBNull becomes an empty
                    // string, and Convert.ToInt64("") throws FormatException, which lands in the
                    // catch. So every column read this way without a guard must be non-null.
                    Result.Id__IM_Id = Convert.ToInt64(rdr["IM_Id"].ToString());
                    Result.MacId__IM_MacId = Convert.ToInt32(rdr["IM_MacId"].ToString());
                    Result.RecordId__IM_RecId = Convert.ToInt32(rdr["IM_RecId"].ToString());
                    Result.UserId__IM_UserId = Convert.ToInt32(rdr["IM_UserId"].ToString());
                    Result.Type__IM_Type = rdr["IM_Type"].ToString();
                    // Guarded columns are skipped when they are DBNull or empty, so the Invoice
                    // property keeps its default instead of throwing.
                    if (!(rdr["IM_TaxTypeId"] is DBNull) && rdr["IM_TaxTypeId"].ToString() != "")
                    {
                        Result.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(rdr["IM_TaxTypeId"].ToString());
                    }
                    if (!(rdr["IM_InvoiceTypeId"] is DBNull) && rdr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        Result.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(rdr["IM_InvoiceTypeId"].ToString());
                    }
                    Result.Prefix__IM_Prefix = rdr["IM_Prefix"].ToString();
                    Result.Suffix__IM_Suffix = rdr["IM_Suffix"].ToString();
                    Result.InvNo__IM_InvNo = Convert.ToInt32(rdr["IM_InvNo"].ToString());
                    if (!(rdr["IM_Date"] is DBNull) && rdr["IM_Date"].ToString() != "")
                    {
                        // Dates make a round trip through ToString and Convert.ToDateTime, so both
                        // steps use the current culture's date format.
                        Result.Date__IM_Date = Convert.ToDateTime(rdr["IM_Date"].ToString());
                    }
                    Result.InvoiceNumber__IM_InvoiceNo = rdr["IM_InvoiceNo"].ToString();
                    if (!(rdr["IM_EntryDate"] is DBNull) && rdr["IM_EntryDate"].ToString() != "")
                    {
                        Result.EntryDate__IM_EntryDate = Convert.ToDateTime(rdr["IM_EntryDate"].ToString());
                    }
                    Result.OrderNo__IM_OrderNo = rdr["IM_OrderNo"].ToString();
                    if (!(rdr["IM_OrderDate"] is DBNull) && rdr["IM_OrderDate"].ToString() != "")
                    {
                        Result.OrderDate__IM_OrderDate = Convert.ToDateTime(rdr["IM_OrderDate"].ToString());
                    }
                    Result.ChallanNo__IM_ChallanNo = rdr["IM_ChallanNo"].ToString();
                    if (!(rdr["IM_ChallanDate"] is DBNull) && rdr["IM_ChallanDate"].ToString() != "")
                    {
                        Result.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rdr["IM_ChallanDate"].ToString());
                    }
                    Result.LRNo__IM_LRNo = rdr["IM_LRNo"].ToString();
                    if (!(rdr["IM_LRDate"] is DBNull) && rdr["IM_LRDate"].ToString() != "")
                    {
                        Result.LRDate__IM_LRDate = Convert.ToDateTime(rdr["IM_LRDate"].ToString());
                    }
                    Result.CustRefNo__IM_CustRefNo = rdr["IM_CustRefNo"].ToString();
                    Result.OtherRef__IM_OtherRef = rdr["IM_OtherRef"].ToString();
                    Result.BaleNo__IM_BaleNo = rdr["IM_BaleNo"].ToString();
                    Result.NoOFBale__IM_NoOfBale = Convert.ToInt32(rdr["IM_NoOfBale"].ToString());
                    Result.CashCredit__IM_CashCredit = rdr["IM_CashCredit"].ToString();
                    Result.PartyId__IM_CPartyId = Convert.ToInt32(rdr["IM_CPartyId"].ToString());
                    Result.CustomerId__IM_CustId = Convert.ToInt32(rdr["IM_CustId"].ToString());
                    // CustName comes from the C alias and City from account_detail, both matched
                    // through IM_CustId.
                    Result.CustName = rdr["CustName"].ToString();
                    Result.City = rdr["City"].ToString();
                    Result.CustomerAdd__IM_CustAdd = rdr["IM_CustAdd"].ToString();
                    Result.PartyId__IM_CPartyId = Convert.ToInt32(rdr["IM_CPartyId"].ToString());
                    Result.SuppPartyId__IM_SPartyId = Convert.ToInt32(rdr["IM_SPartyId"].ToString());
                    Result.SuppId__IM_SuppId = Convert.ToInt32(rdr["IM_SuppId"].ToString());
                    Result.SalesAccId__IM_SalesAccId = Convert.ToInt32(rdr["IM_SalesAccId"].ToString());
                    if (!(rdr["IM_Tax1AccId"] is DBNull) && rdr["IM_Tax1AccId"].ToString() != "")
                        Result.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(rdr["IM_Tax1AccId"].ToString());
                    if (!(rdr["IM_Tax2AccId"] is DBNull) && rdr["IM_Tax2AccId"].ToString() != "")
                        Result.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(rdr["IM_Tax2AccId"].ToString());
                    Result.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rdr["IM_SalesDrAccId"].ToString());
                    // Agent and haste names come from the A and T aliases of account_master. The
                    // ids themselves are read from invoice_master and must be non-null.
                    Result.AgentId__IM_AgentId = Convert.ToInt32(rdr["IM_AgentId"].ToString());//add Agent name
                    Result.AgentName = rdr["AgentName"].ToString();
                    Result.SubAgentId__IM_SubAgentId = Convert.ToInt32(rdr["IM_SubAgentId"].ToString());
                    Result.HasteId__IM_HasteId = Convert.ToInt32(rdr["IM_HasteId"].ToString());
                    Result.HasteName = rdr["HasteName"].ToString();
                    // DriverName is the account name of the IM_cPartyId account (alias H), not a
                    // separate driver column.
                    Result.DriverName = rdr["DriverName"].ToString();
                    Result.TransportName__IM_Transport = rdr["IM_Transport"].ToString();
                    Result.DeliverdBy__IM_DeliverdBy = rdr["IM_DeliverdBy"].ToString();
                    Result.From__IM_From = rdr["IM_From"].ToString();
                    Result.To__IM_To = rdr["IM_To"].ToString();
                    Result.DeliveryAt__IM_DeliveryAt = rdr["IM_DeliveryAt"].ToString();
                    Result.Freight__IM_Freight = rdr["IM_Freight"].ToString();
                    Result.Weight__IM_Weight = rdr["IM_Weight"].ToString();
                    Result.Courier__IM_Courier = rdr["IM_Courier"].ToString();
                    Result.Insurance__IM_Insurance = rdr["IM_Insurance"].ToString();
                    Result.Rno__IM_RNo = rdr["IM_Rno"].ToString();
                    Result.Remarks1__IM_Remarks1 = rdr["IM_Remarks1"].ToString();
                    Result.Remarks2__IM_Remarks2 = rdr["IM_Remarks2"].ToString();
                    Result.Remarks3__IM_Remarks3 = rdr["IM_Remarks3"].ToString();
                    Result.Note1__IM_Note1 = rdr["IM_Note1"].ToString();
                    Result.Note2__IM_Note2 = rdr["IM_Note2"].ToString();
                    Result.Note3__IM_Note3 = rdr["IM_Note3"].ToString();
                    // Totals and charge or tax amounts are parsed as doubles and throw on NULL.
                    // The matching Desc and Perc columns are kept as the raw strings read.
                    Result.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rdr["IM_TotalAmt01"].ToString());
                    Result.Charges01Desc__IM_Charges01Desc = rdr["IM_Charges01Desc"].ToString();
                    Result.Charges01Perc__IM_Charges01Perc = rdr["IM_Charges01Perc"].ToString();
                    Result.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rdr["IM_Charges01Amt"].ToString());
                    Result.Charges02Desc__IM_Charges02Desc = rdr["IM_Charges02Desc"].ToString();
                    Result.Charges02Perc__IM_Charges02Perc = rdr["IM_Charges02Perc"].ToString();
                    Result.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rdr["IM_Charges02Amt"].ToString());
                    Result.Charges03Desc__IM_Charges03Desc = rdr["IM_Charges03Desc"].ToString();
                    Result.Charges03Perc__IM_Charges03Perc = rdr["IM_Charges03Perc"].ToString();
                    Result.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rdr["IM_Charges03Amt"].ToString());
                    Result.Charges04Desc__IM_Charges04Desc = rdr["IM_Charges04Desc"].ToString();
                    Result.Charges04Perc__IM_Charges04Perc = rdr["IM_Charges04Perc"].ToString();
                    Result.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rdr["IM_Charges04Amt"].ToString());
                    Result.Charges05Desc__IM_Charges05Desc = rdr["IM_Charges05Desc"].ToString();
                    Result.Charges05Perc__IM_Charges05Perc = rdr["IM_Charges05Perc"].ToString();
                    Result.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rdr["IM_Charges05Amt"].ToString());
                    Result.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rdr["IM_TotalAmt02"].ToString());
                    Result.Tax01Desc__IM_Tax01Desc = rdr["IM_Tax01Desc"].ToString();
                    Result.Tax01Perc__IM_Tax01Perc = rdr["IM_Tax01Perc"].ToString();
                    Result.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rdr["IM_Tax01Amt"].ToString());
                    Result.Tax02Desc__IM_Tax02Desc = rdr["IM_Tax02Desc"].ToString();
                    Result.Tax02Perc__IM_Tax02Perc = rdr["IM_Tax02Perc"].ToString();
                    Result.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rdr["IM_Tax02Amt"].ToString());
                    Result.Tax03Des__IM_Tax03Desc = rdr["IM_Tax03Desc"].ToString();
                    Result.Tax03Perc__IM_Tax03Perc = rdr["IM_Tax03Perc"].ToString();
                    Result.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rdr["IM_Tax03Amt"].ToString());
                    Result.Tax04Desc__IM_Tax04Desc = rdr["IM_Tax04Desc"].ToString();
                    Result.Tax04Perc__IM_Tax04Perc = rdr["IM_Tax04Perc"].ToString();
                    Result.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rdr["IM_Tax04Amt"].ToString());
                    Result.Tax05Desc__IM_Tax05Desc = rdr["IM_Tax05Desc"].ToString();
                    Result.Tax05Perc__IM_Tax05Perc = rdr["IM_Tax05Perc"].ToString();
                    Result.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rdr["IM_Tax05Amt"].ToString());
                    Result.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rdr["IM_TotalAmt03"].ToString());
                    Result.Charges06Desc__IM_Charges06Desc = rdr["IM_Charges06Desc"].ToString();
                    Result.Charges06Perc__IM_Charges06Perc = rdr["IM_Charges06Perc"].ToString();
                    Result.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rdr["IM_Charges06Amt"].ToString());
                    Result.Charges07Desc__IM_Charges07Desc = rdr["IM_Charges07Desc"].ToString();
                    Result.Charges07Perc__IM_Charges07Perc = rdr["IM_Charges07Perc"].ToString();
                    Result.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rdr["IM_Charges07Amt"].ToString());
                    Result.Charges08Desc__IM_Charges08Desc = rdr["IM_Charges08Desc"].ToString();
                    Result.Charges08Perc__IM_Charges08Perc = rdr["IM_Charges08Perc"].ToString();
                    Result.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rdr["IM_Charges08Amt"].ToString());
                    Result.Charges09Desc__IM_Charges09Desc = rdr["IM_Charges09Desc"].ToString();
                    Result.Charges09Perc__IM_Charges09Perc = rdr["IM_Charges09Perc"].ToString();
                    Result.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rdr["IM_Charges09Amt"].ToString());
                    Result.Charges10Desc__IM_Charges10Desc = rdr["IM_Charges10Desc"].ToString();
                    Result.Charges10Perc__IM_Charges10Perc = rdr["IM_Charges10Perc"].ToString();
                    Result.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rdr["IM_Charges10Amt"].ToString());
                    Result.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rdr["IM_TotalAmt04"].ToString());
                    Result.tax06Desc__IM_Tax06Desc = rdr["IM_Tax06Desc"].ToString();
                    Result.Tax06Perc__IM_Tax06Perc = rdr["IM_Tax06Perc"].ToString();
                    Result.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rdr["IM_Tax06Amt"].ToString());
                    Result.tax07Desc__IM_Tax07Desc = rdr["IM_Tax07Desc"].ToString();
                    Result.Tax07Perc__IM_Tax07Perc = rdr["IM_Tax07Perc"].ToString();
                    Result.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rdr["IM_Tax07Amt"].ToString());
                    Result.tax08Desc__IM_Tax08Desc = rdr["IM_Tax08Desc"].ToString();
                    Result.Tax08Perc__IM_Tax08Perc = rdr["IM_Tax08Perc"].ToString();
                    Result.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rdr["IM_Tax08Amt"].ToString());
                    Result.tax09Desc__IM_Tax09Desc = rdr["IM_Tax09Desc"].ToString();
                    Result.Tax09Perc__IM_Tax09Perc = rdr["IM_Tax09Perc"].ToString();
                    Result.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rdr["IM_Tax09Amt"].ToString());
                    Result.tax10Desc__IM_Tax10Desc = rdr["IM_Tax10Desc"].ToString();
                    Result.Tax10Perc__IM_Tax10Perc = rdr["IM_Tax10Perc"].ToString();
                    Result.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rdr["IM_Tax10Amt"].ToString());
                    Result.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rdr["IM_TotalAmt05"].ToString());
                    Result.Charges11Desc__IM_Charges11Desc = rdr["IM_Charges11Desc"].ToString();
                    Result.Charges11Perc__IM_Charges11Perc = rdr["IM_Charges11Perc"].ToString();
                    Result.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rdr["IM_Charges11Amt"].ToString());
                    Result.Charges12Desc__IM_Charges12Desc = rdr["IM_Charges12Desc"].ToString();
                    Result.Charges12Perc__IM_Charges12Perc = rdr["IM_Charges12Perc"].ToString();
                    Result.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rdr["IM_Charges12Amt"].ToString());
                    Result.Charges13Desc__IM_Charges13Desc = rdr["IM_Charges13Desc"].ToString();
                    Result.Charges13Perc__IM_Charges13Perc = rdr["IM_Charges13Perc"].ToString();
                    Result.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rdr["IM_Charges13Amt"].ToString());
                    Result.Charges14Desc__IM_Charges14Desc = rdr["IM_Charges14Desc"].ToString();
                    Result.Charges14Perc__IM_Charges14Perc = rdr["IM_Charges14Perc"].ToString();
                    Result.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rdr["IM_Charges14Amt"].ToString());
                    Result.Charges15Desc__IM_Charges15Desc = rdr["IM_Charges15Desc"].ToString();
                    Result.Charges15Perc__IM_Charges15Perc = rdr["IM_Charges15Perc"].ToString();
                    Result.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rdr["IM_Charges15Amt"].ToString());
                    Result.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rdr["IM_TotalAmt06"].ToString());
                    // RndOff, BillAmt, the nine Chrg amounts and NetAmt are all unguarded, so a
                    // NULL in any of them aborts the whole read.
                    Result.RoundOff__IM_RndOff = Convert.ToDouble(rdr["IM_RndOff"].ToString());
                    Result.BillAmt__IM_BillAmt = Convert.ToDouble(rdr["IM_BillAmt"].ToString());
                    Result.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(rdr["IM_Chrg1Amt"].ToString());
                    Result.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(rdr["IM_Chrg2Amt"].ToString());
                    Result.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(rdr["IM_Chrg3Amt"].ToString());
                    Result.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(rdr["IM_Chrg4Amt"].ToString());
                    Result.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(rdr["IM_Chrg5Amt"].ToString());
                    Result.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(rdr["IM_Chrg6Amt"].ToString());
                    Result.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(rdr["IM_Chrg7Amt"].ToString());
                    Result.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(rdr["IM_Chrg8Amt"].ToString());
                    Result.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(rdr["IM_Chrg9Amt"].ToString());
                    Result.NetAmt__IM_NetAmt = Convert.ToDouble(rdr["IM_NetAmt"].ToString());
                    // ReceivedAmount starts as NetAmt. It keeps that value only when the reference
                    // join supplies no RcvdAmt.
                    Result.ReceivedAmount = Convert.ToDouble(rdr["IM_NetAmt"].ToString());

                    if (!(rdr["IM_RcvdDate"] is DBNull) && rdr["IM_RcvdDate"].ToString() != "")
                    {
                        Result.RcvdDate__IM_RcvdDate = Convert.ToDateTime(rdr["IM_RcvdDate"].ToString());
                    }

                    // PendingAmount is set only when NetAmt is non-zero. For example, BillAmt 1000
                    // and NetAmt 400 give a PendingAmount of 600. A NetAmt of 0 leaves
                    // PendingAmount at its default.
                    if (Result.NetAmt__IM_NetAmt != 0) { Result.PendingAmount = Result.BillAmt__IM_BillAmt - Result.NetAmt__IM_NetAmt; }
                    // This is a provisional flag. Its final value is decided below, after any
                    // reference sum has replaced ReceivedAmount.
                    if (Result.BillAmt__IM_BillAmt == Result.NetAmt__IM_NetAmt) { Result.ReceivedClear = "T"; }

                    // Received Amount and received Date
                    if (!(rdr["RcvdAmt"] is DBNull) && rdr["RcvdAmt"].ToString() != "")
                    {
                        // The summed R_Amt of the invoice's 'I' and 'IO' reference rows replaces
                        // the NetAmt fallback.
                        Result.ReceivedAmount = Convert.ToDouble(rdr["RcvdAmt"].ToString());

                        // R_date is read only when a sum exists. It is whichever row's date MySQL
                        // returns alongside the aggregate, not a computed latest date.
                        if (!(rdr["R_date"] is DBNull) && rdr["R_date"].ToString() != "")
                        {
                            Result.ReceivedDate = Convert.ToDateTime(rdr["R_date"].ToString());
                        }
                    }

                    // ReceivedClear is always set here, using exact double equality. With BillAmt
                    // 1000, a reference sum of 1000 gives "T" and 999.99 gives "F". With no
                    // reference rows, the test compares BillAmt with NetAmt.
                    if (Result.BillAmt__IM_BillAmt == Result.ReceivedAmount) { Result.ReceivedClear = "T"; } else { Result.ReceivedClear = "F"; }
                    // R_Clear and R_ManualClear come from the reference join; with no reference row
                    // they are DBNull, which ToString turns into an empty string.
                    Result.Clear = rdr["R_Clear"].ToString();
                    Result.ManualClear = rdr["R_ManualClear"].ToString();

                    // AddInStock is kept as the raw column text.
                    Result.AddInStock__IM_AddInStock = rdr["IM_AddInStock"].ToString();

                    // VoucherId is unguarded and parsed as Int64, so a NULL voucher id throws.
                    Result.VoucherId__IM_VoucherId = Convert.ToInt64(rdr["IM_VoucherId"].ToString());

                    // PymtDays is unguarded and must be non-null.
                    Result.PymtDays__IM_PymtDays = Convert.ToInt32(rdr["IM_PymtDays"].ToString());
                    Result.PaymentRemarks__IM_PaymentRemarks = rdr["IM_PaymentRemarks"].ToString();
                    // ChallanIds stays at its default when the column is NULL or empty. Otherwise
                    // the stored text is copied as is, without parsing.
                    if (!(rdr["IM_ChallanIds"] is DBNull) && rdr["IM_ChallanIds"].ToString() != "")
                    {
                        Result.ChallanId__IM_ChallanIds = rdr["IM_ChallanIds"].ToString();
                    }
                    Result.Paid__IM_Paid = rdr["IM_Paid"].ToString();
                    Result.Cleared__IM_Cleared = rdr["IM_Cleared"].ToString();

                    // A DBNull value turns into an empty string, so the first test skips it and
                    // DiscPer keeps its default.
                    if (((rdr["IM_DiscPer"].ToString() != "") && rdr["IM_DiscPer"] != null))
                        Result.DiscPer__IM_DiscPer = Convert.ToDouble(rdr["IM_DiscPer"].ToString());

                    // AgentCommPer has no guard, so a NULL here throws and the whole read returns
                    // null through the catch.
                    Result.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(rdr["IM_AgentCommPer"].ToString());

                }
                // Closing the reader frees cn, since a MySqlConnection allows only one open data
                // reader at a time.
                rdr.Close();

                // The follow-up read gets the same Id and the Result by ref. It runs even when no
                // header row matched, in which case Result still holds its defaults.
                Read_Transaction_Data_Invoice_ForFactory(ref Result, Id);

                // The returned object carries both the header fields read above and whatever the
                // transaction read added.
                return Result;
            }
            catch (Exception ex)
            {
                // The message takes the form "Err ~ <runtime class name> ~
                // Read_Invoice_ForFactory()  :   <exception message> Source : <exception source>",
                // with the spacing given by the literals.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the calling thread waits until it is dismissed.
                // Only then is the text written to the exception log and null returned, so callers
                // must check for null.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
