/*
 * Loads one invoice master row, selected by its numeric id and joined to account_master for the
 * customer's account name, and copies its columns into a new Invoice object. The method gets a
 * value from objCmp.ConnectForReader, builds the SELECT by string concatenation, runs it through a
 * MySqlDataReader and assigns each column in the read loop. Some columns fall back to other values
 * when empty, and ReceivedClear and PendingAmount are computed from BillAmt and ReceivedAmount. If
 * a query runs without error but matches no row, the result is a default Invoice; if anything
 * throws, the error is shown, logged, and null is returned.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using ABM6_Invoice.Defination;
using Weldano;



namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Invoice /////////////////////////////////////////////////////////////////////////////////
        //Get Invoice Master
        public Invoice Read_Invoice_CALRIVIO(long Id, string RefType)
        {
            // Declared outside the try block so the catch block can still see the reader and close
            // it if it was opened before the failure.
            MySqlDataReader mysqlRdr = null;

            try
            {

                // The value returned by objCmp.ConnectForReader(0) is stored in cn and handed to
                // the MySqlCommand below.
                cn = objCmp.ConnectForReader(0);
                // Created before the query runs, so a query that matches no row returns this
                // object with only its constructor defaults, not null.
                Invoice id = new Invoice();
                string strSQL = "";

                // Selects every invoice_master column plus the account name under the alias
                // CustName. The reader reads columns by name, so column order does not matter, but
                // a name that is not in the result set throws and ends in the catch block.
                strSQL = "select  IM.*, C.AM_AccName CustName";


                strSQL = strSQL + "  from invoice_master IM ";
                // Each fragment starts with spaces so the concatenated words stay apart, e.g.
                // "...CustName  from invoice_master IM  , account_master C ...".
                strSQL = strSQL + " , account_master C ";

                // A comma join with this WHERE condition acts as an inner join: an invoice whose
                // IM_CustId has no matching AM_AccId produces no row, so the empty Invoice from
                // above is returned.
                strSQL = strSQL + " where  IM.IM_CustId = C.AM_AccId ";

                // Id is a long, so it is appended as plain digits; Id 1024 gives "and
                // IM.IM_Id=1024".
                strSQL = strSQL + "   and  IM.IM_Id=" + Id;
                
                MySqlCommand mySqlCmd = new MySqlCommand(strSQL, cn);
                mysqlRdr = mySqlCmd.ExecuteReader();

                // Every row is written into the same Invoice object, so if more than one row came
                // back, the last row read decides the result.
                while (mysqlRdr.Read())
                {

                    // Unguarded columns go through ToString() and then Convert. A SQL NULL comes
                    // back as DBNull, whose ToString() is "", so Convert.ToInt64("") throws
                    // FormatException and the whole method returns null through the catch.
                    id.Id__IM_Id = Convert.ToInt64(mysqlRdr["IM_Id"].ToString());
                    id.MacId__IM_MacId = Convert.ToInt32(mysqlRdr["IM_MacId"].ToString());
                    id.RecordId__IM_RecId = Convert.ToInt32(mysqlRdr["IM_RecId"].ToString());
                    id.UserId__IM_UserId = Convert.ToInt32(mysqlRdr["IM_UserId"].ToString());
                    id.Type__IM_Type = mysqlRdr["IM_Type"].ToString();
                    // Guard pattern used for optional columns: the null test is always true for
                    // the indexer, and the "" comparison is what detects a SQL NULL (DBNull). When
                    // the column is empty, the Invoice property keeps its initial value instead of
                    // throwing.
                    if (mysqlRdr["IM_TaxTypeId"] != null && mysqlRdr["IM_TaxTypeId"].ToString() != "")
                    {
                        id.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(mysqlRdr["IM_TaxTypeId"].ToString());
                    }
                    if (mysqlRdr["IM_InvoiceTypeId"] != null && mysqlRdr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        id.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(mysqlRdr["IM_InvoiceTypeId"].ToString());
                    }
                    // Text columns are copied with ToString() alone, so a NULL becomes an empty
                    // string rather than an error.
                    id.Prefix__IM_Prefix = mysqlRdr["IM_Prefix"].ToString();
                    id.Suffix__IM_Suffix = mysqlRdr["IM_Suffix"].ToString();
                    // InvNo has no guard, so a NULL or non-numeric invoice number makes the read
                    // fail and return null.
                    id.InvNo__IM_InvNo = Convert.ToInt32(mysqlRdr["IM_InvNo"].ToString());
                    if (mysqlRdr["IM_Date"] != null && mysqlRdr["IM_Date"].ToString() != "")
                    {
                        // Convert.ToDateTime parses the string form with the current culture, so
                        // the date text produced by ToString() must be readable in that same
                        // culture.
                        id.Date__IM_Date = Convert.ToDateTime(mysqlRdr["IM_Date"].ToString());
                    }
                    if (mysqlRdr["IM_CommFlag"] != null && mysqlRdr["IM_CommFlag"].ToString() != "")
                    {
                        // Char.Parse needs exactly one character; a stored value such as "TF"
                        // throws FormatException even though the empty case is guarded.
                        id.CommFlag__IM_CommFlag = Char.Parse(mysqlRdr["IM_CommFlag"].ToString());
                    }
                    id.InvoiceNumber__IM_InvoiceNo = mysqlRdr["IM_InvoiceNo"].ToString();
                    if (mysqlRdr["IM_EntryDate"] != null && mysqlRdr["IM_EntryDate"].ToString() != "")
                    {
                        id.EntryDate__IM_EntryDate = Convert.ToDateTime(mysqlRdr["IM_EntryDate"].ToString());
                    }
                    else
                    {
                        // Falls back to the invoice date. This depends on Date__IM_Date having
                        // been set earlier in this loop; if IM_Date was also NULL, the value
                        // copied is whatever Date__IM_Date held initially.
                        id.EntryDate__IM_EntryDate = id.Date__IM_Date;
                    }

                    id.OrderNo__IM_OrderNo = mysqlRdr["IM_OrderNo"].ToString();

                    if (mysqlRdr["IM_OrderDate"] != null && mysqlRdr["IM_OrderDate"].ToString() != "")
                    {
                        id.OrderDate__IM_OrderDate = Convert.ToDateTime(mysqlRdr["IM_OrderDate"].ToString());
                    }

                    id.ChallanNo__IM_ChallanNo = mysqlRdr["IM_ChallanNo"].ToString();
                    if (mysqlRdr["IM_ChallanDate"] != null && mysqlRdr["IM_ChallanDate"].ToString() != "")
                    {
                        id.ChallanDate__IM_ChallanDate = Convert.ToDateTime(mysqlRdr["IM_ChallanDate"].ToString());
                    }
                    id.LRNo__IM_LRNo = mysqlRdr["IM_LRNo"].ToString();
                    if (mysqlRdr["IM_DeliverDate"] != null && mysqlRdr["IM_DeliverDate"].ToString() != "")
                    {
                        id.DeliverDate__IM_DeliverDate = Convert.ToDateTime(mysqlRdr["IM_DeliverDate"].ToString());
                    }
                    else
                    {
                        // Same fallback as EntryDate: a missing delivery date takes the value
                        // already in Date__IM_Date.
                        id.DeliverDate__IM_DeliverDate = id.Date__IM_Date;
                    }
                    if (mysqlRdr["IM_LRDate"] != null && mysqlRdr["IM_LRDate"].ToString() != "")
                    {
                        id.LRDate__IM_LRDate = Convert.ToDateTime(mysqlRdr["IM_LRDate"].ToString());
                    }

                    id.CustRefNo__IM_CustRefNo = mysqlRdr["IM_CustRefNo"].ToString();
                    id.OtherRef__IM_OtherRef = mysqlRdr["IM_OtherRef"].ToString();
                    id.BaleNo__IM_BaleNo = mysqlRdr["IM_BaleNo"].ToString();
                    // NoOfBale is parsed with no guard, so the column must hold an integer for the
                    // read to succeed.
                    id.NoOFBale__IM_NoOfBale = Convert.ToInt32(mysqlRdr["IM_NoOfBale"].ToString());

                    id.CashCredit__IM_CashCredit = mysqlRdr["IM_CashCredit"].ToString();

                    id.PartyId__IM_CPartyId = Convert.ToInt32(mysqlRdr["IM_CPartyId"].ToString());
                    id.CustomerId__IM_CustId = Convert.ToInt32(mysqlRdr["IM_CustId"].ToString());
                    // CustName comes from the joined account_master row through the alias in the
                    // SELECT, not from invoice_master.
                    id.CustName = mysqlRdr["CustName"].ToString();
                    id.CustomerAdd__IM_CustAdd = mysqlRdr["IM_CustAdd"].ToString();
                    // SuppId, SalesAccId and the other unguarded account ids below must be
                    // non-NULL integers; Tax1AccId and Tax2AccId are the optional ones.
                    id.SuppId__IM_SuppId = Convert.ToInt32(mysqlRdr["IM_SuppId"].ToString());
                    id.SalesAccId__IM_SalesAccId = Convert.ToInt32(mysqlRdr["IM_SalesAccId"].ToString());
                    if (mysqlRdr["IM_Tax1AccId"] != null && mysqlRdr["IM_Tax1AccId"].ToString() != "")
                    {
                        id.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(mysqlRdr["IM_Tax1AccId"].ToString());
                    }
                    if (mysqlRdr["IM_Tax2AccId"] != null && mysqlRdr["IM_Tax2AccId"].ToString() != "")
                    {
                        id.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(mysqlRdr["IM_Tax2AccId"].ToString());
                    }
                    id.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(mysqlRdr["IM_SalesDrAccId"].ToString());
                    id.AgentId__IM_AgentId = Convert.ToInt32(mysqlRdr["IM_AgentId"].ToString());
                    if (mysqlRdr["IM_RateListId"] != null && mysqlRdr["IM_RateListId"].ToString() != "")
                    {
                        // RateListId is read as Int64 while most other ids here are Int32. A value
                        // that is too large for Int32 throws OverflowException in those
                        // Convert.ToInt32 calls.
                        id.RateListId__IM_RateListId = Convert.ToInt64(mysqlRdr["IM_RateListId"].ToString());
                    }
                    id.SubAgentId__IM_SubAgentId = Convert.ToInt32(mysqlRdr["IM_SubAgentId"].ToString());
                    id.HasteId__IM_HasteId = Convert.ToInt32(mysqlRdr["IM_HasteId"].ToString());
                    id.TransportId__IM_TransportId = Convert.ToInt32(mysqlRdr["IM_TransportId"].ToString());
                    id.TransportName__IM_Transport = mysqlRdr["IM_Transport"].ToString();
                    id.From__IM_From = mysqlRdr["IM_From"].ToString();
                    id.To__IM_To = mysqlRdr["IM_To"].ToString();
                    id.DeliveryAt__IM_DeliveryAt = mysqlRdr["IM_DeliveryAt"].ToString();

                    // Freight, Weight, Courier and Insurance are kept as raw strings with no
                    // numeric parsing.
                    id.Freight__IM_Freight = mysqlRdr["IM_Freight"].ToString();
                    id.Weight__IM_Weight = mysqlRdr["IM_Weight"].ToString();
                    id.Courier__IM_Courier = mysqlRdr["IM_Courier"].ToString();
                    id.Insurance__IM_Insurance = mysqlRdr["IM_Insurance"].ToString();
                    id.Rno__IM_RNo = mysqlRdr["IM_Rno"].ToString();
                    id.Remarks1__IM_Remarks1 = mysqlRdr["IM_Remarks1"].ToString();
                    id.Remarks2__IM_Remarks2 = mysqlRdr["IM_Remarks2"].ToString();
                    id.Remarks3__IM_Remarks3 = mysqlRdr["IM_Remarks3"].ToString();
                    id.Note1__IM_Note1 = mysqlRdr["IM_Note1"].ToString();
                    id.Note2__IM_Note2 = mysqlRdr["IM_Note2"].ToString();
                    id.Note3__IM_Note3 = mysqlRdr["IM_Note3"].ToString();

                    // From here the columns repeat a block pattern: a TotalAmt followed by five
                    // Desc/Perc/Amt triples. Amounts are parsed to double, while Perc values stay
                    // strings, e.g. "2.5" is stored as "2.5", not 2.5.
                    id.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(mysqlRdr["IM_TotalAmt01"].ToString());
                    id.Charges01Desc__IM_Charges01Desc = mysqlRdr["IM_Charges01Desc"].ToString();
                    id.Charges01Perc__IM_Charges01Perc = mysqlRdr["IM_Charges01Perc"].ToString();
                    id.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(mysqlRdr["IM_Charges01Amt"].ToString());
                    id.Charges02Desc__IM_Charges02Desc = mysqlRdr["IM_Charges02Desc"].ToString();
                    id.Charges02Perc__IM_Charges02Perc = mysqlRdr["IM_Charges02Perc"].ToString();
                    id.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(mysqlRdr["IM_Charges02Amt"].ToString());
                    id.Charges03Desc__IM_Charges03Desc = mysqlRdr["IM_Charges03Desc"].ToString();
                    id.Charges03Perc__IM_Charges03Perc = mysqlRdr["IM_Charges03Perc"].ToString();
                    id.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(mysqlRdr["IM_Charges03Amt"].ToString());
                    id.Charges04Desc__IM_Charges04Desc = mysqlRdr["IM_Charges04Desc"].ToString();
                    id.Charges04Perc__IM_Charges04Perc = mysqlRdr["IM_Charges04Perc"].ToString();
                    id.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(mysqlRdr["IM_Charges04Amt"].ToString());
                    id.Charges05Desc__IM_Charges05Desc = mysqlRdr["IM_Charges05Desc"].ToString();
                    id.Charges05Perc__IM_Charges05Perc = mysqlRdr["IM_Charges05Perc"].ToString();
                    id.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(mysqlRdr["IM_Charges05Amt"].ToString());

                    // Second block: subtotal TotalAmt02 followed by tax slots 01 to 05. Every Amt
                    // is unguarded, so a NULL in any of them fails the read.
                    id.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(mysqlRdr["IM_TotalAmt02"].ToString());
                    id.Tax01Desc__IM_Tax01Desc = mysqlRdr["IM_Tax01Desc"].ToString();
                    id.Tax01Perc__IM_Tax01Perc = mysqlRdr["IM_Tax01Perc"].ToString();
                    id.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(mysqlRdr["IM_Tax01Amt"].ToString());
                    id.Tax02Desc__IM_Tax02Desc = mysqlRdr["IM_Tax02Desc"].ToString();
                    id.Tax02Perc__IM_Tax02Perc = mysqlRdr["IM_Tax02Perc"].ToString();
                    id.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(mysqlRdr["IM_Tax02Amt"].ToString());
                    id.Tax03Des__IM_Tax03Desc = mysqlRdr["IM_Tax03Desc"].ToString();
                    id.Tax03Perc__IM_Tax03Perc = mysqlRdr["IM_Tax03Perc"].ToString();
                    id.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(mysqlRdr["IM_Tax03Amt"].ToString());
                    id.Tax04Desc__IM_Tax04Desc = mysqlRdr["IM_Tax04Desc"].ToString();
                    id.Tax04Perc__IM_Tax04Perc = mysqlRdr["IM_Tax04Perc"].ToString();
                    id.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(mysqlRdr["IM_Tax04Amt"].ToString());
                    id.Tax05Desc__IM_Tax05Desc = mysqlRdr["IM_Tax05Desc"].ToString();
                    id.Tax05Perc__IM_Tax05Perc = mysqlRdr["IM_Tax05Perc"].ToString();
                    id.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(mysqlRdr["IM_Tax05Amt"].ToString());

                    // Third block: TotalAmt03 followed by charge slots 06 to 10.
                    id.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(mysqlRdr["IM_TotalAmt03"].ToString());
                    id.Charges06Desc__IM_Charges06Desc = mysqlRdr["IM_Charges06Desc"].ToString();
                    id.Charges06Perc__IM_Charges06Perc = mysqlRdr["IM_Charges06Perc"].ToString();
                    id.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(mysqlRdr["IM_Charges06Amt"].ToString());
                    id.Charges07Desc__IM_Charges07Desc = mysqlRdr["IM_Charges07Desc"].ToString();
                    id.Charges07Perc__IM_Charges07Perc = mysqlRdr["IM_Charges07Perc"].ToString();
                    id.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(mysqlRdr["IM_Charges07Amt"].ToString());
                    id.Charges08Desc__IM_Charges08Desc = mysqlRdr["IM_Charges08Desc"].ToString();
                    id.Charges08Perc__IM_Charges08Perc = mysqlRdr["IM_Charges08Perc"].ToString();
                    id.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(mysqlRdr["IM_Charges08Amt"].ToString());
                    id.Charges09Desc__IM_Charges09Desc = mysqlRdr["IM_Charges09Desc"].ToString();
                    id.Charges09Perc__IM_Charges09Perc = mysqlRdr["IM_Charges09Perc"].ToString();
                    id.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(mysqlRdr["IM_Charges09Amt"].ToString());
                    id.Charges10Desc__IM_Charges10Desc = mysqlRdr["IM_Charges10Desc"].ToString();
                    id.Charges10Perc__IM_Charges10Perc = mysqlRdr["IM_Charges10Perc"].ToString();
                    id.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(mysqlRdr["IM_Charges10Amt"].ToString());

                    // Fourth block: TotalAmt04 followed by tax slots 06 to 10.
                    id.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(mysqlRdr["IM_TotalAmt04"].ToString());
                    id.tax06Desc__IM_Tax06Desc = mysqlRdr["IM_Tax06Desc"].ToString();
                    id.Tax06Perc__IM_Tax06Perc = mysqlRdr["IM_Tax06Perc"].ToString();
                    id.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(mysqlRdr["IM_Tax06Amt"].ToString());
                    id.tax07Desc__IM_Tax07Desc = mysqlRdr["IM_Tax07Desc"].ToString();
                    id.Tax07Perc__IM_Tax07Perc = mysqlRdr["IM_Tax07Perc"].ToString();
                    id.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(mysqlRdr["IM_Tax07Amt"].ToString());
                    id.tax08Desc__IM_Tax08Desc = mysqlRdr["IM_Tax08Desc"].ToString();
                    id.Tax08Perc__IM_Tax08Perc = mysqlRdr["IM_Tax08Perc"].ToString();
                    id.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(mysqlRdr["IM_Tax08Amt"].ToString());
                    id.tax09Desc__IM_Tax09Desc = mysqlRdr["IM_Tax09Desc"].ToString();
                    id.Tax09Perc__IM_Tax09Perc = mysqlRdr["IM_Tax09Perc"].ToString();
                    id.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(mysqlRdr["IM_Tax09Amt"].ToString());
                    id.tax10Desc__IM_Tax10Desc = mysqlRdr["IM_Tax10Desc"].ToString();
                    id.Tax10Perc__IM_Tax10Perc = mysqlRdr["IM_Tax10Perc"].ToString();
                    id.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(mysqlRdr["IM_Tax10Amt"].ToString());

                    // Fifth block: TotalAmt05 followed by charge slots 11 to 15.
                    id.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(mysqlRdr["IM_TotalAmt05"].ToString());
                    id.Charges11Desc__IM_Charges11Desc = mysqlRdr["IM_Charges11Desc"].ToString();
                    id.Charges11Perc__IM_Charges11Perc = mysqlRdr["IM_Charges11Perc"].ToString();
                    id.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(mysqlRdr["IM_Charges11Amt"].ToString());
                    id.Charges12Desc__IM_Charges12Desc = mysqlRdr["IM_Charges12Desc"].ToString();
                    id.Charges12Perc__IM_Charges12Perc = mysqlRdr["IM_Charges12Perc"].ToString();
                    id.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(mysqlRdr["IM_Charges12Amt"].ToString());
                    id.Charges13Desc__IM_Charges13Desc = mysqlRdr["IM_Charges13Desc"].ToString();
                    id.Charges13Perc__IM_Charges13Perc = mysqlRdr["IM_Charges13Perc"].ToString();
                    id.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(mysqlRdr["IM_Charges13Amt"].ToString());
                    id.Charges14Desc__IM_Charges14Desc = mysqlRdr["IM_Charges14Desc"].ToString();
                    id.Charges14Perc__IM_Charges14Perc = mysqlRdr["IM_Charges14Perc"].ToString();
                    id.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(mysqlRdr["IM_Charges14Amt"].ToString());
                    id.Charges15Desc__IM_Charges15Desc = mysqlRdr["IM_Charges15Desc"].ToString();
                    id.Charges15Perc__IM_Charges15Perc = mysqlRdr["IM_Charges15Perc"].ToString();
                    id.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(mysqlRdr["IM_Charges15Amt"].ToString());

                    // TotalAmt06 closes the alternating sequence of subtotal, charge and tax
                    // blocks.
                    id.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(mysqlRdr["IM_TotalAmt06"].ToString());

                    id.RoundOff__IM_RndOff = Convert.ToDouble(mysqlRdr["IM_RndOff"].ToString());
                    // BillAmt must be assigned before the ReceivedClear and PendingAmount
                    // computation below, which reads it.
                    id.BillAmt__IM_BillAmt = Convert.ToDouble(mysqlRdr["IM_BillAmt"].ToString());


                    id.VchNo__IM_VchNo = mysqlRdr["IM_VchNo"].ToString();

                    id.GRAmt__IM_GRAmt = Convert.ToDouble(mysqlRdr["IM_GRAmt"].ToString());

                    if (mysqlRdr["IM_GRDate"] != null && mysqlRdr["IM_GRDate"].ToString() != "")
                    {
                        // GRDate is optional; when it is empty, the property keeps its initial
                        // value and gets no fallback.
                        id.GRDate__IM_GRDate = Convert.ToDateTime(mysqlRdr["IM_GRDate"].ToString());
                    }
                    id.GrNo__IM_GrNo = mysqlRdr["IM_GrNo"].ToString();
                    // CommId is an unguarded Int64, so a NULL here also returns null.
                    id.CommId__IM_CommId = Convert.ToInt64(mysqlRdr["IM_CommId"].ToString());
                    id.PackedBy__IM_PackedBy = mysqlRdr["IM_PackedBy"].ToString();

                    // ReceivedAmount is not read from this query, so this uses the value the
                    // Invoice already holds for it. The test is exact double equality: BillAmt
                    // 1500.0 against ReceivedAmount 1500.0 gives "T", but a tiny rounding gap such
                    // as 1500.0 against 1499.9999 gives "F".
                    if (id.BillAmt__IM_BillAmt == id.ReceivedAmount)
                    {
                        id.ReceivedClear = "T";
                    }
                    else
                    {
                        id.ReceivedClear = "F";
                    }
                    // Worked example: BillAmt 1500.0 with ReceivedAmount 1200.0 gives
                    // PendingAmount 300.0; an overpayment gives a negative value.
                    id.PendingAmount = id.BillAmt__IM_BillAmt - id.ReceivedAmount;

                    
                    id.AddInStock__IM_AddInStock = mysqlRdr["IM_AddInStock"].ToString();
                    // VoucherId and PymtDays are unguarded and must hold integers.
                    id.VoucherId__IM_VoucherId = Convert.ToInt64(mysqlRdr["IM_VoucherId"].ToString());
                    id.PymtDays__IM_PymtDays = Convert.ToInt32(mysqlRdr["IM_PymtDays"].ToString());
                    id.PaymentRemarks__IM_PaymentRemarks = mysqlRdr["IM_PaymentRemarks"].ToString();
                    if (mysqlRdr["IM_ChallanIds"] != null && mysqlRdr["IM_ChallanIds"].ToString() != "")
                    {
                        // ChallanIds is kept as the raw stored string with no splitting or
                        // parsing; an empty column leaves the property at its initial value.
                        id.ChallanId__IM_ChallanIds = mysqlRdr["IM_ChallanIds"].ToString();
                    }
                    id.Paid__IM_Paid = mysqlRdr["IM_Paid"].ToString();
                    id.Cleared__IM_Cleared = mysqlRdr["IM_Cleared"].ToString();

                    if (mysqlRdr["IM_AgentCommPer"] != null && mysqlRdr["IM_AgentCommPer"].ToString() != "")
                    {
                        // AgentCommPer and the DiscPer below are optional doubles; when the column
                        // is empty, the property is left unchanged.
                        id.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(mysqlRdr["IM_AgentCommPer"].ToString());
                    }
                    id.DeliverdBy__IM_DeliverdBy = mysqlRdr["IM_DeliverdBy"].ToString();

                    if (mysqlRdr["IM_DiscPer"] != null && mysqlRdr["IM_DiscPer"].ToString() != "")
                    {
                        id.DiscPer__IM_DiscPer = Convert.ToDouble(mysqlRdr["IM_DiscPer"].ToString());
                    }
                    // The nine Chrg amounts are unguarded doubles, so each column needs a numeric
                    // value for the read to succeed.
                    id.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(mysqlRdr["IM_Chrg1Amt"].ToString());
                    id.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(mysqlRdr["IM_Chrg2Amt"].ToString());
                    id.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(mysqlRdr["IM_Chrg3Amt"].ToString());
                    id.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(mysqlRdr["IM_Chrg4Amt"].ToString());
                    id.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(mysqlRdr["IM_Chrg5Amt"].ToString());
                    id.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(mysqlRdr["IM_Chrg6Amt"].ToString());
                    id.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(mysqlRdr["IM_Chrg7Amt"].ToString());
                    id.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(mysqlRdr["IM_Chrg8Amt"].ToString());
                    id.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(mysqlRdr["IM_Chrg9Amt"].ToString());
                    id.RcvdChallan__IM_RcvdChallan = mysqlRdr["IM_RcvdChallan"].ToString();
                    if (mysqlRdr["IM_OrderId"] != null && mysqlRdr["IM_OrderId"].ToString() != "")
                    {
                        // OrderId is optional and read as Int64.
                        id.OrderId__IM_OrderId = Convert.ToInt64(mysqlRdr["IM_OrderId"].ToString());
                    }
                    id.ManualCLeared__IM_ManualCLeared = mysqlRdr["IM_ManualCLeared"].ToString();
                    id.Cleared__IM_Cleared = mysqlRdr["IM_Cleared"].ToString();

                    if (mysqlRdr["IM_RMClear"] != null && mysqlRdr["IM_RMClear"].ToString() != "")
                    {
                        id.RMClear__IM_RMClear = mysqlRdr["IM_RMClear"].ToString();
                    }
                    else
                    {
                        // An empty or NULL RMClear is turned into "F", so callers always get a
                        // non-empty flag string from this column.
                        id.RMClear__IM_RMClear = "F";
                    }
                    



                }
                // The reader is closed before returning so it does not stay open once the object
                // is filled.
                mysqlRdr.Close();
                return id;

            }
            catch (Exception ex)
            {
                // Builds a message like "Err ~ InvoiceDL ~  Read_Invoice_CALRIVIO()  :   <message>
                // Source : <source>". GetType().Name gives the runtime class name of this
                // instance.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal and blocks this thread until the user closes it, so the
                // log entry below is written only after the dialog is closed.
                System.Windows.Forms.MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // The reader is null if the failure happened before ExecuteReader, for example
                // while connecting. The IsClosed test avoids closing a reader that is already
                // closed.
                if (mysqlRdr != null && !mysqlRdr.IsClosed)
                {
                    mysqlRdr.Close();
                }

                // Callers must treat null as a failed read. This is different from an Invoice with
                // default values, which means the query ran but matched no row.
                return null;
            }
        }

        #endregion

    }
}
