/*
 * Loads one invoice header by its id into an Invoice object, along with the customer, agent and
 * haste account names, the customer's city and the clear flags from a matching reference row. A
 * single SQL query is built as text and run through a MySqlDataReader on the shared connection.
 * Each column is then copied into the object: numbers, dates and a char are converted from the
 * column's text form, and nullable columns are skipped when they come back empty. Received amount,
 * pending amount and a received-clear flag are computed from the stored totals. Errors are shown
 * to the user, written to the log and reported to the caller as a null result.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using System.Data.Sql;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Id selects the invoice_master row through IM_Id. The caller can get two different
        /// results that must be told apart. When no row matches, the loop never runs and an Invoice
        /// holding only its default values is returned. When any exception is thrown while
        /// connecting, querying or converting, the result is null.
        /// </summary>
        public Invoice Read_Invoice_MCF(long Id, string RefType)
        {
            try
            {
                // cn is the connection field shared by members of this partial class. It is
                // obtained here from objCmp before the command is built, because the command and
                // reader below are bound to it.
                cn = objCmp.ConnectForReader(0);

                // The object is created before the query runs so that it can be returned even when
                // zero rows match. Every property that a guarded branch below skips keeps whatever
                // default the Invoice type gives it.
                Invoice mProp = new Invoice();

                string sql = "";

                // The inner select is wrapped as derived table A so that the reference left join
                // applies to the already-joined invoice row. The inner joins to C, A, H and AD
                // mean an invoice drops out entirely if its customer, agent or haste account is
                // missing, or if the customer has no account_detail row.
                sql = " select * from ( ";
                sql = sql + "select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
                sql = sql + "  from invoice_master IM , account_master C, account_master A, account_master H ,  account_detail AD ";
                // IM_CustId is joined twice: to account_master C for the customer name and to
                // account_detail AD for the city. If AD holds several rows for that customer, the
                // query returns several rows for the same invoice.
                sql = sql + " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId  and";
                // Id is appended as its decimal text form. For example, Id 42 produces
                // "IM.IM_Id=42" inside the inner query.
                sql = sql + "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=" + Id + "";
                sql = sql + " ) A ";
                // The left join keeps the invoice even when no reference row with R_Type 'I' has
                // R_Id equal to IM_Id. In that case R_Clear and R_ManualClear arrive as NULL and
                // are defaulted near the end. Only these three reference columns are selected, so
                // the outer * adds no other names beside the IM columns.
                sql = sql + "  left join (select R_ManualClear,R_Clear,R_Id from reference where   R_Type = 'I'  ) R on R.R_Id = A.IM_Id ";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // Columns are read below by name. The aliases CustName, AgentName, HasteName and
                // City in the select list must therefore match the indexer strings exactly.
                MySqlDataReader Rdr = cmd.ExecuteReader();

                // One row is expected. If the joins produce more, each extra row overwrites every
                // property again, so the values of the last row read are the ones returned.
                while (Rdr.Read())
                {
                    // This is the first of the unguarded conversions. A SQL NULL is read as
                    // DBNull, whose ToString is "". Convert.ToInt64("") throws FormatException,
                    // which lands in the catch block and makes the whole read return null. The
                    // same holds for every Convert call below that has no guard.
                    mProp.Id__IM_Id = Convert.ToInt64(Rdr["IM_Id"].ToString());
                    mProp.MacId__IM_MacId = Convert.ToInt32(Rdr["IM_MacId"].ToString());
                    mProp.RecordId__IM_RecId = Convert.ToInt32(Rdr["IM_RecId"].ToString());
                    mProp.UserId__IM_UserId = Convert.ToInt32(Rdr["IM_UserId"].ToString());
                    mProp.Type__IM_Type = Rdr["IM_Type"].ToString();
                    // In the guard pattern, the indexer returns DBNull.Value rather than null for
                    // a SQL NULL. It is the test against "" that actually detects a NULL column.
                    // When the test fails, the property is left at its default instead of
                    // throwing.
                    if ((Rdr["IM_TaxTypeId"] != null) && (Rdr["IM_TaxTypeId"].ToString() != ""))
                    {
                        mProp.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(Rdr["IM_TaxTypeId"].ToString());
                    }
                    if ((Rdr["IM_InvoiceTypeId"] != null) && (Rdr["IM_InvoiceTypeId"].ToString() != ""))
                    {
                        mProp.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(Rdr["IM_InvoiceTypeId"].ToString());
                    }

                    mProp.Prefix__IM_Prefix = Rdr["IM_Prefix"].ToString();
                    mProp.Suffix__IM_Suffix = Rdr["IM_Suffix"].ToString();
                    mProp.InvNo__IM_InvNo = Convert.ToInt32(Rdr["IM_InvNo"].ToString());


                    // Convert.ToDateTime parses the column's text form using the current culture.
                    // The date is read through a string rather than taken directly from the
                    // reader.
                    if ((Rdr["IM_Date"] != null) && (Rdr["IM_Date"].ToString() != ""))
                    {
                        mProp.Date__IM_Date = Convert.ToDateTime(Rdr["IM_Date"].ToString());
                    }

                    if ((Rdr["IM_CommFlag"] != null) && (Rdr["IM_CommFlag"].ToString() != ""))
                    {
                        // char.Parse accepts exactly one character. A stored value such as "TX"
                        // throws, and the catch block then returns null for the whole invoice.
                        mProp.CommFlag__IM_CommFlag = char.Parse(Rdr["IM_CommFlag"].ToString());
                    }

                    mProp.InvoiceNumber__IM_InvoiceNo = Rdr["IM_InvoiceNo"].ToString();
                    if ((Rdr["IM_EntryDate"] != null) && (Rdr["IM_EntryDate"].ToString() != ""))
                    {
                        mProp.EntryDate__IM_EntryDate = Convert.ToDateTime(Rdr["IM_EntryDate"].ToString());
                    }
                    mProp.OrderNo__IM_OrderNo = Rdr["IM_OrderNo"].ToString();
                    if ((Rdr["IM_OrderDate"] != null) && (Rdr["IM_OrderDate"].ToString() != ""))
                    {
                        mProp.OrderDate__IM_OrderDate = Convert.ToDateTime(Rdr["IM_OrderDate"].ToString());
                    }

                    mProp.ChallanNo__IM_ChallanNo = Rdr["IM_ChallanNo"].ToString();

                    if ((Rdr["IM_ChallanDate"] != null) && (Rdr["IM_ChallanDate"].ToString() != ""))
                    {
                        mProp.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Rdr["IM_ChallanDate"].ToString());
                    }

                    mProp.LRNo__IM_LRNo = Rdr["IM_LRNo"].ToString();

                    if ((Rdr["IM_LRDate"] != null) && (Rdr["IM_LRDate"].ToString() != ""))
                    {
                        mProp.LRDate__IM_LRDate = Convert.ToDateTime(Rdr["IM_LRDate"].ToString());
                    }

                    mProp.CustRefNo__IM_CustRefNo = Rdr["IM_CustRefNo"].ToString();
                    mProp.OtherRef__IM_OtherRef = Rdr["IM_OtherRef"].ToString();
                    mProp.BaleNo__IM_BaleNo = Rdr["IM_BaleNo"].ToString();
                    // IM_NoOfBale has no guard, so a NULL bale count fails the whole read, as
                    // described above.
                    mProp.NoOFBale__IM_NoOfBale = Convert.ToInt32(Rdr["IM_NoOfBale"].ToString());
                    mProp.CashCredit__IM_CashCredit = Rdr["IM_CashCredit"].ToString();

                    mProp.PartyId__IM_CPartyId = Convert.ToInt32(Rdr["IM_CPartyId"].ToString());
                    mProp.CustomerId__IM_CustId = Convert.ToInt32(Rdr["IM_CustId"].ToString());
                    mProp.CustName = Rdr["CustName"].ToString();
                    mProp.City = Rdr["City"].ToString();
                    mProp.CustomerAdd__IM_CustAdd = Rdr["IM_CustAdd"].ToString();

                    mProp.SuppId__IM_SuppId = Convert.ToInt32(Rdr["IM_SuppId"].ToString());
                    mProp.SalesAccId__IM_SalesAccId = Convert.ToInt32(Rdr["IM_SalesAccId"].ToString());

                    if ((Rdr["IM_Tax1AccId"] != null) && (Rdr["IM_Tax1AccId"].ToString() != ""))
                    {
                        mProp.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(Rdr["IM_Tax1AccId"].ToString());
                    }

                    if ((Rdr["IM_Tax2AccId"] != null) && (Rdr["IM_Tax2AccId"].ToString() != ""))
                    {
                        mProp.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(Rdr["IM_Tax2AccId"].ToString());
                    }
                    mProp.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Rdr["IM_SalesDrAccId"].ToString());
                    mProp.AgentId__IM_AgentId = Convert.ToInt32(Rdr["IM_AgentId"].ToString());
                    if ((Rdr["IM_RateListId"] != null) && (Rdr["IM_RateListId"].ToString() != ""))
                    {
                        // The rate list id is read as a 64-bit value, while the account ids around
                        // it are read as 32-bit.
                        mProp.RateListId__IM_RateListId = Convert.ToInt64(Rdr["IM_RateListId"].ToString());

                    }
                    mProp.AgentName = Rdr["AgentName"].ToString();
                    mProp.SubAgentId__IM_SubAgentId = Convert.ToInt32(Rdr["IM_SubAgentId"].ToString());
                    mProp.HasteId__IM_HasteId = Convert.ToInt32(Rdr["IM_HasteId"].ToString());
                    mProp.HasteName = Rdr["HasteName"].ToString();
                    mProp.TransportName = Rdr["IM_Transport"].ToString();

                    mProp.From__IM_From = Rdr["IM_From"].ToString();
                    mProp.To__IM_To = Rdr["IM_To"].ToString();
                    mProp.DeliveryAt__IM_DeliveryAt = Rdr["IM_DeliveryAt"].ToString();
                    mProp.Freight__IM_Freight = Rdr["IM_Freight"].ToString();
                    mProp.Weight__IM_Weight = Rdr["IM_Weight"].ToString();
                    mProp.Courier__IM_Courier = Rdr["IM_Courier"].ToString();
                    mProp.Insurance__IM_Insurance = Rdr["IM_Insurance"].ToString();
                    mProp.Rno__IM_RNo = Rdr["IM_Rno"].ToString();
                    mProp.Remarks1__IM_Remarks1 = Rdr["IM_Remarks1"].ToString();
                    mProp.Remarks2__IM_Remarks2 = Rdr["IM_Remarks2"].ToString();
                    mProp.Remarks3__IM_Remarks3 = Rdr["IM_Remarks3"].ToString();
                    mProp.Note1__IM_Note1 = Rdr["IM_Note1"].ToString();
                    mProp.Note2__IM_Note2 = Rdr["IM_Note2"].ToString();
                    mProp.Note3__IM_Note3 = Rdr["IM_Note3"].ToString();

                    // Amount columns are parsed to double from text using the current culture. The
                    // matching percentage columns are kept as raw strings.
                    mProp.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(Rdr["IM_TotalAmt01"].ToString());
                    mProp.Charges01Desc__IM_Charges01Desc = Rdr["IM_Charges01Desc"].ToString();
                    // Because the percentage is stored as text, a NULL or empty value simply
                    // becomes "" without throwing. The Amt column next to it would throw in that
                    // case.
                    mProp.Charges01Perc__IM_Charges01Perc = Rdr["IM_Charges01Perc"].ToString();
                    mProp.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(Rdr["IM_Charges01Amt"].ToString());

                    mProp.Charges02Desc__IM_Charges02Desc = Rdr["IM_Charges02Desc"].ToString();
                    mProp.Charges02Perc__IM_Charges02Perc = Rdr["IM_Charges02Perc"].ToString();
                    mProp.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(Rdr["IM_Charges02Amt"].ToString());

                    mProp.Charges03Desc__IM_Charges03Desc = Rdr["IM_Charges03Desc"].ToString();
                    mProp.Charges03Perc__IM_Charges03Perc = Rdr["IM_Charges03Perc"].ToString();
                    mProp.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(Rdr["IM_Charges03Amt"].ToString());

                    mProp.Charges04Desc__IM_Charges04Desc = Rdr["IM_Charges04Desc"].ToString();
                    mProp.Charges04Perc__IM_Charges04Perc = Rdr["IM_Charges04Perc"].ToString();
                    mProp.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(Rdr["IM_Charges04Amt"].ToString());

                    mProp.Charges05Desc__IM_Charges05Desc = Rdr["IM_Charges05Desc"].ToString();
                    mProp.Charges05Perc__IM_Charges05Perc = Rdr["IM_Charges05Perc"].ToString();
                    mProp.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(Rdr["IM_Charges05Amt"].ToString());

                    // Each TotalAmt column is taken as stored. Nothing here recomputes it from the
                    // charge or tax amounts read before it.
                    mProp.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(Rdr["IM_TotalAmt02"].ToString());

                    mProp.Tax01Desc__IM_Tax01Desc = Rdr["IM_Tax01Desc"].ToString();
                    mProp.Tax01Perc__IM_Tax01Perc = Rdr["IM_Tax01Perc"].ToString();
                    mProp.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(Rdr["IM_Tax01Amt"].ToString());

                    mProp.Tax02Desc__IM_Tax02Desc = Rdr["IM_Tax02Desc"].ToString();
                    mProp.Tax02Perc__IM_Tax02Perc = Rdr["IM_Tax02Perc"].ToString();
                    mProp.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(Rdr["IM_Tax02Amt"].ToString());

                    mProp.Tax03Des__IM_Tax03Desc = Rdr["IM_Tax03Desc"].ToString();
                    mProp.Tax03Perc__IM_Tax03Perc = Rdr["IM_Tax03Perc"].ToString();
                    mProp.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(Rdr["IM_Tax03Amt"].ToString());

                    mProp.Tax04Desc__IM_Tax04Desc = Rdr["IM_Tax04Desc"].ToString();
                    mProp.Tax04Perc__IM_Tax04Perc = Rdr["IM_Tax04Perc"].ToString();
                    mProp.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(Rdr["IM_Tax04Amt"].ToString());

                    mProp.Tax05Desc__IM_Tax05Desc = Rdr["IM_Tax05Desc"].ToString();
                    mProp.Tax05Perc__IM_Tax05Perc = Rdr["IM_Tax05Perc"].ToString();
                    mProp.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(Rdr["IM_Tax05Amt"].ToString());

                    mProp.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(Rdr["IM_TotalAmt03"].ToString());

                    mProp.Charges06Desc__IM_Charges06Desc = Rdr["IM_Charges06Desc"].ToString();
                    mProp.Charges06Perc__IM_Charges06Perc = Rdr["IM_Charges06Perc"].ToString();
                    mProp.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(Rdr["IM_Charges06Amt"].ToString());

                    mProp.Charges07Desc__IM_Charges07Desc = Rdr["IM_Charges07Desc"].ToString();
                    mProp.Charges07Perc__IM_Charges07Perc = Rdr["IM_Charges07Perc"].ToString();
                    mProp.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(Rdr["IM_Charges07Amt"].ToString());

                    mProp.Charges08Desc__IM_Charges08Desc = Rdr["IM_Charges08Desc"].ToString();
                    mProp.Charges08Perc__IM_Charges08Perc = Rdr["IM_Charges08Perc"].ToString();
                    mProp.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(Rdr["IM_Charges08Amt"].ToString());

                    mProp.Charges09Desc__IM_Charges09Desc = Rdr["IM_Charges09Desc"].ToString();
                    mProp.Charges09Perc__IM_Charges09Perc = Rdr["IM_Charges09Perc"].ToString();
                    mProp.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(Rdr["IM_Charges09Amt"].ToString());

                    mProp.Charges10Desc__IM_Charges10Desc = Rdr["IM_Charges10Desc"].ToString();
                    mProp.Charges10Perc__IM_Charges10Perc = Rdr["IM_Charges10Perc"].ToString();
                    mProp.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(Rdr["IM_Charges10Amt"].ToString());

                    mProp.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(Rdr["IM_TotalAmt04"].ToString());

                    // The tax 06 to 10 description properties begin with a lowercase "tax", unlike
                    // the other properties, and they must be referenced with that exact casing.
                    mProp.tax06Desc__IM_Tax06Desc = Rdr["IM_Tax06Desc"].ToString();
                    mProp.Tax06Perc__IM_Tax06Perc = Rdr["IM_Tax06Perc"].ToString();
                    mProp.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(Rdr["IM_Tax06Amt"].ToString());

                    mProp.tax07Desc__IM_Tax07Desc = Rdr["IM_Tax07Desc"].ToString();
                    mProp.Tax07Perc__IM_Tax07Perc = Rdr["IM_Tax07Perc"].ToString();
                    mProp.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(Rdr["IM_Tax07Amt"].ToString());

                    mProp.tax08Desc__IM_Tax08Desc = Rdr["IM_Tax08Desc"].ToString();
                    mProp.Tax08Perc__IM_Tax08Perc = Rdr["IM_Tax08Perc"].ToString();
                    mProp.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(Rdr["IM_Tax08Amt"].ToString());

                    mProp.tax09Desc__IM_Tax09Desc = Rdr["IM_Tax09Desc"].ToString();
                    mProp.Tax09Perc__IM_Tax09Perc = Rdr["IM_Tax09Perc"].ToString();
                    mProp.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(Rdr["IM_Tax09Amt"].ToString());

                    mProp.tax10Desc__IM_Tax10Desc = Rdr["IM_Tax10Desc"].ToString();
                    mProp.Tax10Perc__IM_Tax10Perc = Rdr["IM_Tax10Perc"].ToString();
                    mProp.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(Rdr["IM_Tax10Amt"].ToString());

                    mProp.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(Rdr["IM_TotalAmt05"].ToString());

                    mProp.Charges11Desc__IM_Charges11Desc = Rdr["IM_Charges11Desc"].ToString();
                    mProp.Charges11Perc__IM_Charges11Perc = Rdr["IM_Charges11Perc"].ToString();
                    mProp.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(Rdr["IM_Charges11Amt"].ToString());

                    mProp.Charges12Desc__IM_Charges12Desc = Rdr["IM_Charges12Desc"].ToString();
                    mProp.Charges12Perc__IM_Charges12Perc = Rdr["IM_Charges12Perc"].ToString();
                    mProp.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(Rdr["IM_Charges12Amt"].ToString());

                    mProp.Charges13Desc__IM_Charges13Desc = Rdr["IM_Charges13Desc"].ToString();
                    mProp.Charges13Perc__IM_Charges13Perc = Rdr["IM_Charges13Perc"].ToString();
                    mProp.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(Rdr["IM_Charges13Amt"].ToString());

                    mProp.Charges14Desc__IM_Charges14Desc = Rdr["IM_Charges14Desc"].ToString();
                    mProp.Charges14Perc__IM_Charges14Perc = Rdr["IM_Charges14Perc"].ToString();
                    mProp.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(Rdr["IM_Charges14Amt"].ToString());

                    mProp.Charges15Desc__IM_Charges15Desc = Rdr["IM_Charges15Desc"].ToString();
                    mProp.Charges15Perc__IM_Charges15Perc = Rdr["IM_Charges15Perc"].ToString();
                    mProp.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(Rdr["IM_Charges15Amt"].ToString());

                    mProp.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(Rdr["IM_TotalAmt06"].ToString());

                    // The round-off and bill amount are also taken as stored. BillAmt is the base
                    // for the received and pending figures computed below.
                    mProp.RoundOff__IM_RndOff = Convert.ToDouble(Rdr["IM_RndOff"].ToString());

                    mProp.BillAmt__IM_BillAmt = Convert.ToDouble(Rdr["IM_BillAmt"].ToString());

                    mProp.VchNo__IM_VchNo = Rdr["IM_VchNo"].ToString();

                    mProp.GRAmt__IM_GRAmt = Convert.ToDouble(Rdr["IM_GRAmt"].ToString());
                    if ((Rdr["IM_GRDate"] != null) && (Rdr["IM_GRDate"].ToString() != ""))
                    {
                        mProp.GRDate__IM_GRDate = Convert.ToDateTime(Rdr["IM_GRDate"].ToString());
                    }
                    mProp.GrNo__IM_GrNo = Rdr["IM_GrNo"].ToString();
                    mProp.CommId__IM_CommId = Convert.ToInt64(Rdr["IM_CommId"].ToString());

                    mProp.NetAmt__IM_NetAmt = Convert.ToDouble(Rdr["IM_NetAmt"].ToString());
                    // The received amount is derived as net plus GR. For example, NetAmt 950 and
                    // GRAmt 50 give a ReceivedAmount of 1000.
                    mProp.ReceivedAmount = mProp.NetAmt__IM_NetAmt + mProp.GRAmt__IM_GRAmt;

                    // ReceivedDate and RcvdDate__IM_RcvdDate are both filled from the same column.
                    // When that column is empty, both keep their defaults.
                    if ((Rdr["IM_RcvdDate"] != null) && (Rdr["IM_RcvdDate"].ToString() != ""))
                    {
                        mProp.ReceivedDate = Convert.ToDateTime(Rdr["IM_RcvdDate"].ToString());
                        mProp.RcvdDate__IM_RcvdDate = Convert.ToDateTime(Rdr["IM_RcvdDate"].ToString());
                    }
                    // The two doubles are compared exactly, with no tolerance. BillAmt 1000
                    // against a ReceivedAmount of 1000 gives "T", while a ReceivedAmount of
                    // 999.995 gives "F".
                    if (mProp.BillAmt__IM_BillAmt == mProp.ReceivedAmount)
                    {
                        mProp.ReceivedClear = "T";
                    }
                    else
                    {
                        mProp.ReceivedClear = "F";
                    }
                    // Pending is the bill amount minus the received amount. For example, 1000 −
                    // 950 = 50. If more was received than billed, the value turns negative: 1000 −
                    // 1020 = −20, and ReceivedClear is "F" in that case as well.
                    mProp.PendingAmount = mProp.BillAmt__IM_BillAmt - mProp.ReceivedAmount;
                    mProp.AddInStock__IM_AddInStock = Rdr["IM_AddInStock"].ToString();
                    mProp.VoucherId__IM_VoucherId = Convert.ToInt64(Rdr["IM_VoucherId"].ToString());

                    mProp.PymtDays__IM_PymtDays = Convert.ToInt32(Rdr["IM_PymtDays"].ToString());

                    mProp.PaymentRemarks__IM_PaymentRemarks = Rdr["IM_PaymentRemarks"].ToString();
                    // The challan ids stay as one raw string. When the column is empty, the
                    // property keeps its default instead of being set to "".
                    if ((Rdr["IM_ChallanIds"] != null) && (Rdr["IM_ChallanIds"].ToString() != ""))
                    {
                        mProp.ChallanId__IM_ChallanIds = Rdr["IM_ChallanIds"].ToString();
                    }

                    mProp.Paid__IM_Paid = Rdr["IM_Paid"].ToString();
                    mProp.Cleared__IM_Cleared = Rdr["IM_Cleared"].ToString();

                    if ((Rdr["IM_AgentCommPer"] != null) && (Rdr["IM_AgentCommPer"].ToString() != ""))
                    {
                        mProp.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(Rdr["IM_AgentCommPer"].ToString());
                    }

                    mProp.DeliverdBy__IM_DeliverdBy = Rdr["IM_DeliverdBy"].ToString();

                    if ((Rdr["IM_DiscPer"] != null) && (Rdr["IM_DiscPer"].ToString() != ""))
                    {
                        mProp.DiscPer__IM_DiscPer = Convert.ToDouble(Rdr["IM_DiscPer"].ToString());
                    }

                    // The nine Chrg amounts are unguarded. A NULL in any of them sends the read
                    // into the catch block.
                    mProp.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(Rdr["IM_Chrg1Amt"].ToString());
                    mProp.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(Rdr["IM_Chrg2Amt"].ToString());
                    mProp.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(Rdr["IM_Chrg3Amt"].ToString());
                    mProp.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(Rdr["IM_Chrg4Amt"].ToString());
                    mProp.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(Rdr["IM_Chrg5Amt"].ToString());
                    mProp.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(Rdr["IM_Chrg6Amt"].ToString());
                    mProp.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(Rdr["IM_Chrg7Amt"].ToString());
                    mProp.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(Rdr["IM_Chrg8Amt"].ToString());
                    mProp.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(Rdr["IM_Chrg9Amt"].ToString());

                    mProp.RcvdChallan__IM_RcvdChallan = Rdr["IM_RcvdChallan"].ToString();


                    if ((Rdr["IM_OrderId"] != null) && (Rdr["IM_OrderId"].ToString() != ""))
                    {
                        mProp.OrderId__IM_OrderId = Convert.ToInt64(Rdr["IM_OrderId"].ToString());
                    }

                    // IM_ManualCLeared is the invoice's own flag, copied as raw text. The
                    // reference table's R_ManualClear is a separate value handled just below.
                    mProp.ManualCLeared__IM_ManualCLeared = Rdr["IM_ManualCLeared"].ToString();
                    mProp.Cleared__IM_Cleared = Rdr["IM_Cleared"].ToString();
                    // R_Clear comes from the left-joined reference row. It is NULL when no such
                    // row exists, so Clear falls back to "F" both then and when the stored value
                    // is empty.
                    if ((Rdr["R_Clear"] != null) && (Rdr["R_Clear"].ToString() != ""))
                    {
                        mProp.Clear = Rdr["R_Clear"].ToString();
                    }
                    else
                    {
                        mProp.Clear = "F";
                    }
                    // ManualClear uses the same fallback. It is "F" when there is no reference row
                    // or when R_ManualClear is empty.
                    if ((Rdr["R_ManualClear"] != null) && (Rdr["R_ManualClear"].ToString() != ""))
                    {
                        mProp.ManualClear = Rdr["R_ManualClear"].ToString();
                    }
                    else
                    {
                        mProp.ManualClear = "F";
                    }

                    // Unlike the other guarded invoice columns, an empty IM_RMClear is replaced
                    // with "F" rather than being left at its default.
                    if ((Rdr["IM_RMClear"] != null) && (Rdr["IM_RMClear"].ToString() != ""))
                    {
                        mProp.RMClear__IM_RMClear = Rdr["IM_RMClear"].ToString();
                    }
                    else
                    {
                        mProp.RMClear__IM_RMClear = "F";
                    }

                }


                // The reader is closed before returning because a MySqlConnection allows only one
                // open reader at a time.
                Rdr.Close();
                // mProp is returned whether the loop filled it or no row matched at all.
                return mProp;

            }
            catch (Exception ex)
            {
                // The message combines the runtime class name and this method's name with the
                // exception text and source. For example: "Err ~ InvoiceDL ~  Read_Invoice_MCF()
                // :   <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                // MessageBox.Show is modal and blocks the calling thread. The log entry below is
                // written only after the user closes the dialog.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Null reports a failure. This is distinct from the default-valued Invoice
                // returned when the query matches no row.
                return null;
            }
        }

    }
}
