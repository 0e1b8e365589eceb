/*
 * Reads purchase invoices from MySQL for a date range, with optional account, amount,
 * sales-account, user and due-date filters, and appends one Purchase per row to the caller's list.
 * A single SQL string is built in two layers. The inner layer joins purchase_master to the
 * customer, agent and sales accounts, the customer's city, and per-invoice metre and piece totals,
 * then adds the filters. The outer layer left-joins summed received stock quantity and sorts by
 * invoice date. Rows are copied column by column into Purchase objects. Any exception is shown in
 * a message box and logged rather than thrown, and the reader is closed in the finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using Weldano;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Appends rows to LstInvoice without clearing it, so existing entries stay ahead of the
        /// new ones. The new rows arrive in IM_Date order. Because errors are caught inside, a
        /// failure leaves LstInvoice holding whatever rows were added before it. A null list or
        /// filter also raises inside the try and is swallowed the same way.
        /// </summary>
        public void ReadAll_PurchaseListSalels_ForInventory(ref List<Purchase> LstInvoice, InvoiceFilter ObjInvoiceFilter, long Id)
        {
            // Declared outside the try so the finally block can still close the reader when an
            // exception is thrown partway through reading.
            MySqlDataReader objReader = null;
            try
            {
                // The returned connection is kept in the class-level cn field and used below to
                // run the command.
                cn = objCmp.ConnectForReader(0);
                string cmdText = "";
                Int32 IndexOfSpace = 0;
                IndexOfSpace = cmdText.Length;
                IndexOfSpace = IndexOfSpace - 1;
                string FromDay, FromMonth, FromYear, ToDay, ToMonth, ToYear, FromDateDB, ToDateDB;

                //-----for set Datewise Condition
                FromDay = ObjInvoiceFilter.FromDate.Day.ToString();
                FromMonth = ObjInvoiceFilter.FromDate.Month.ToString();
                FromYear = ObjInvoiceFilter.FromDate.Year.ToString();
                ToDay = ObjInvoiceFilter.ToDate.Day.ToString();
                ToMonth = ObjInvoiceFilter.ToDate.Month.ToString();
                ToYear = ObjInvoiceFilter.ToDate.Year.ToString();
                // Both bounds are written as four-digit year, two-digit month and two-digit day.
                // These strings are compared against date(M.IM_Date), which drops the time part,
                // so invoices on the ToDate day itself are included.
                FromDateDB = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDateDB = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                //-----End Here

                //-----------for reading
                cmdText = " select * from ";
                // CustName, AgentName, City and SalesAcc are aliases that the row-mapping loop
                // reads by name. Renaming them here breaks those reads.
                cmdText += " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc  ";
                // account_master is joined three times under different aliases: customer (A),
                // agent (B) and sales account (D). These are comma joins, so each behaves as an
                // inner join.
                cmdText += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // Tb has one row per invoice id, holding the summed IT_Mtrs and IT_Pcs of all its
                // transaction lines.
                cmdText += " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) TotalPcs ,It_Id from purchase_transaction group by IT_Id ) Tb ";
                // An invoice is returned only when its customer, agent and sales account exist and
                // it has at least one transaction line. If a customer has several account_detail
                // rows, the invoice appears once for each of them.
                cmdText += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID ";

                // The account filter uses CustId for both branches. "Supplier" matches it against
                // the customer column, and "Supp Agent" matches it against the agent column. A
                // CustId of 0, or any other FilterAccType text, adds no account condition.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            cmdText = cmdText + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            cmdText = cmdText + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }
                // -1 means no bound, and both bounds are inclusive. For example, AmountFrom 1000
                // with AmountTo -1 keeps only invoices whose IM_BillAmt is at least 1000.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    cmdText = cmdText + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    cmdText = cmdText + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // SalesId and UserId filter only when positive, so 0 or a negative value returns
                // every sales account or user.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    cmdText = cmdText + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    cmdText = cmdText + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }
                // Only the "Due Bills" text adds a condition; any other BillType text adds none.
                // The condition keeps invoices whose IM_Date plus IM_PymtDays days falls on or
                // before DueDate. For example, with IM_PymtDays 30, an invoice qualifies once its
                // date plus 30 days is not later than DueDate.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        cmdText = cmdText + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    // With "T", the date range is ORed with a month-number range. The parenthesis
                    // opened here is closed in both month branches. That keeps the OR from
                    // escaping the account, amount and other conditions added before it, so the
                    // two strings must stay balanced.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        cmdText = cmdText + " And (date(M.IM_Date) BETWEEN('" + FromDateDB + "') and ('" + ToDateDB + "')";

                        // Month 1 through 12 matches every invoice that has a date, so with
                        // AmiMonthId 0 the date range above stops restricting anything.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            cmdText += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // This matches the months from FromDate's month to ToDate's month in
                            // any year. For example, 4 to 6 keeps April to June invoices of every
                            // year. When the FromDate month is greater than the ToDate month,
                            // BETWEEN matches no month, and only the date range applies.
                            cmdText += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // Any LastYearFlag value other than "T" falls back to the plain inclusive
                        // date range.
                        cmdText = cmdText + "  and  date(M.IM_Date) BETWEEN  ('" + FromDateDB + "') and ('" + ToDateDB + "')";
                    }
                }
                else
                {
                    // A null LastYearFlag gives the same plain date range as the branch above.
                    cmdText = cmdText + "  and  date(M.IM_Date) BETWEEN  ('" + FromDateDB + "') and ('" + ToDateDB + "')";
                }

                // The leading parenthesis closes the derived table opened in the first select. The
                // left join keeps invoices with no matching stock rows, leaving their Rcvdmtrs
                // null. Only rows with sign '+', cleared 'T' and voucher type 'P' are summed.
                // Since the sign is fixed, grouping by S_Id and S_QtySign still yields one row per
                // invoice.
                cmdText += ") A left join (Select sum(S_Qty) Rcvdmtrs,S_Id from stock_master where S_Qtysign = '+' and S_Cleared = 'T' and s_voucherType = 'P'  group by S_Id,S_QtySign) B  On B.S_Id = A.IM_ID ";
                cmdText += " Order By A.IM_Date ";
                MySqlCommand cmd = new MySqlCommand(cmdText, cn);
                objReader = cmd.ExecuteReader();

                // Each column is read by name and converted through its string form. A DBNull
                // turns into an empty string, which makes the numeric Convert and Parse calls
                // throw. That jumps to the catch and skips every remaining row.
                while (objReader.Read())
                {
                    Purchase oInvoice = new Purchase();
                    oInvoice.Id__IM_Id = Convert.ToInt64(objReader["IM_Id"].ToString());
                    oInvoice.MacId__IM_MacId = Convert.ToInt32(objReader["IM_MacId"].ToString());
                    oInvoice.RecordId__IM_RecId = Convert.ToInt32(objReader["IM_RecId"].ToString());
                    oInvoice.UserId__IM_UserId = Convert.ToInt32(objReader["IM_UserId"].ToString());
                    oInvoice.Type__IM_Type = objReader["IM_Type"].ToString();
                    oInvoice.Prefix__IM_Prefix = objReader["IM_Prefix"].ToString();
                    oInvoice.Suffix__IM_Suffix = objReader["IM_Suffix"].ToString();
                    oInvoice.InvNo__IM_InvNo = Convert.ToInt32(objReader["IM_InvNo"].ToString());
                    oInvoice.Year__IM_Year = objReader["IM_Year"].ToString();
                    string DateTime = objReader["IM_Date"].ToString();
                    // The reader returns DBNull rather than null for an empty column, so the
                    // empty-string test does the real work. When the value is empty, the date
                    // property is left as a new Purchase holds it.
                    if (objReader["IM_Date"] != null && objReader["IM_Date"].ToString() != "")
                        oInvoice.Date__IM_Date = Convert.ToDateTime(objReader["IM_Date"].ToString());
                    oInvoice.InvoiceNumber__IM_InvoiceNo = objReader["IM_InvoiceNo"].ToString();                   
                    if (objReader["IM_EntryDate"] != null && objReader["IM_EntryDate"].ToString() != "")
                        oInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(objReader["IM_EntryDate"].ToString());
                    oInvoice.OrderNo__IM_OrderNo = objReader["IM_OrderNo"].ToString();
                    oInvoice.ChallanNo__IM_ChallanNo = objReader["IM_ChallanNo"].ToString();
                    if (objReader["IM_ChallanDate"] != null && objReader["IM_ChallanDate"].ToString() != "")
                        oInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(objReader["IM_ChallanDate"].ToString());
                    oInvoice.LRNo__IM_LRNo = objReader["IM_LRNo"].ToString();
                    if (objReader["IM_LRDate"] != null && objReader["IM_LRDate"].ToString() != "")
                        oInvoice.LRDate__IM_LRDate = Convert.ToDateTime(objReader["IM_LRDate"].ToString());
                    oInvoice.CustRefNo__IM_CustRefNo = objReader["IM_CustRefNo"].ToString();
                    oInvoice.OtherRef__IM_OtherRef = objReader["IM_OtherRef"].ToString();
                    oInvoice.BaleNo__IM_BaleNo = objReader["IM_BaleNo"].ToString();
                    // Int32.Parse behaves like the Convert calls around it for non-empty text. It
                    // also throws on an empty or non-integer value.
                    oInvoice.NoOFBale__IM_NoOfBale = Int32.Parse(objReader["IM_NoOfBale"].ToString());
                    oInvoice.CashCredit__IM_CashCredit = objReader["IM_CashCredit"].ToString();
                    oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(objReader["IM_CPartyId"].ToString());
                    oInvoice.CustomerAdd__IM_CustAdd = objReader["IM_CustAdd"].ToString();
                    oInvoice.CustomerId__IM_CustId = Int32.Parse(objReader["IM_CustId"].ToString());
                    oInvoice.CustName = objReader["CustName"].ToString();
                    oInvoice.City = objReader["City"].ToString();
                    oInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(objReader["IM_SPartyId"].ToString());
                    oInvoice.SalesAccName = objReader["SalesAcc"].ToString();
                    oInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(objReader["IM_SalesAccId"].ToString());
                    oInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(objReader["IM_SalesDrAccId"].ToString());
                    oInvoice.AgentId__IM_AgentId = Convert.ToInt32(objReader["IM_AgentId"].ToString());
                    oInvoice.AgentName = objReader["AgentName"].ToString();
                    oInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(objReader["IM_SubAgentId"].ToString());
                    oInvoice.HasteId__IM_HasteId = Convert.ToInt32(objReader["IM_HasteId"].ToString());
                    oInvoice.TransportName__IM_Transport = objReader["IM_Transport"].ToString();
                    oInvoice.From__IM_From = objReader["IM_From"].ToString();
                    oInvoice.To__IM_To = objReader["IM_To"].ToString();
                    oInvoice.DeliveryAt__IM_DeliveryAt = objReader["IM_DeliveryAt"].ToString();
                    oInvoice.Freight__IM_Freight = objReader["IM_Freight"].ToString();
                    oInvoice.Weight__IM_Weight = objReader["IM_Weight"].ToString();
                    oInvoice.Courier__IM_Courier = objReader["IM_Courier"].ToString();
                    oInvoice.Insurance__IM_Insurance = objReader["IM_Insurance"].ToString();
                    oInvoice.Rno__IM_RNo = objReader["IM_Rno"].ToString();
                    oInvoice.Remarks1__IM_Remarks1 = objReader["IM_Remarks1"].ToString();
                    oInvoice.Remarks2__IM_Remarks2 = objReader["IM_Remarks2"].ToString();
                    oInvoice.Remarks3__IM_Remarks3 = objReader["IM_Remarks3"].ToString();
                    oInvoice.Note1__IM_Note1 = objReader["IM_Note1"].ToString();
                    oInvoice.Note2__IM_Note2 = objReader["IM_Note2"].ToString();
                    oInvoice.Note3__IM_Note3 = objReader["IM_Note3"].ToString();
                    // Amount columns are parsed to double. The matching Desc and Perc columns are
                    // kept as raw strings without any conversion.
                    oInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(objReader["IM_TotalAmt01"].ToString());
                    oInvoice.Charges01Desc__IM_Charges01Desc = objReader["IM_Charges01Desc"].ToString();
                    oInvoice.Charges01Perc__IM_Charges01Perc = objReader["IM_Charges01Perc"].ToString();
                    oInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(objReader["IM_Charges01Amt"].ToString());
                    oInvoice.Charges02Desc__IM_Charges02Desc = objReader["IM_Charges02Desc"].ToString();
                    oInvoice.Charges02Perc__IM_Charges02Perc = objReader["IM_Charges02Perc"].ToString();
                    oInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(objReader["IM_Charges02Amt"].ToString());
                    oInvoice.Charges03Desc__IM_Charges03Desc = objReader["IM_Charges03Desc"].ToString();
                    oInvoice.Charges03Perc__IM_Charges03Perc = objReader["IM_Charges03Perc"].ToString();
                    oInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(objReader["IM_Charges03Amt"].ToString());
                    oInvoice.Charges04Desc__IM_Charges04Desc = objReader["IM_Charges04Desc"].ToString();
                    oInvoice.Charges04Perc__IM_Charges04Perc = objReader["IM_Charges04Perc"].ToString();
                    oInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(objReader["IM_Charges04Amt"].ToString());
                    oInvoice.Charges05Desc__IM_Charges05Desc = objReader["IM_Charges05Desc"].ToString();
                    oInvoice.Charges05Perc__IM_Charges05Perc = objReader["IM_Charges05Perc"].ToString();
                    oInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(objReader["IM_Charges05Amt"].ToString());
                    oInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(objReader["IM_TotalAmt02"].ToString());
                    oInvoice.Tax01Desc__IM_Tax01Desc = objReader["IM_Tax01Desc"].ToString();
                    oInvoice.Tax01Perc__IM_Tax01Perc = objReader["IM_Tax01Perc"].ToString();
                    oInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(objReader["IM_Tax01Amt"].ToString());
                    oInvoice.Tax02Desc__IM_Tax02Desc = objReader["IM_Tax02Desc"].ToString();
                    oInvoice.Tax02Perc__IM_Tax02Perc = objReader["IM_Tax02Perc"].ToString();
                    oInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(objReader["IM_Tax02Amt"].ToString());
                    oInvoice.Tax03Des__IM_Tax03Desc = objReader["IM_Tax03Desc"].ToString();
                    oInvoice.Tax03Perc__IM_Tax03Perc = objReader["IM_Tax03Perc"].ToString();
                    oInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(objReader["IM_Tax03Amt"].ToString());
                    oInvoice.Tax04Desc__IM_Tax04Desc = objReader["IM_Tax04Desc"].ToString();
                    oInvoice.Tax04Perc__IM_Tax04Perc = objReader["IM_Tax04Perc"].ToString();
                    oInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(objReader["IM_Tax04Amt"].ToString());
                    oInvoice.Tax05Desc__IM_Tax05Desc = objReader["IM_Tax05Desc"].ToString();
                    oInvoice.Tax05Perc__IM_Tax05Perc = objReader["IM_Tax05Perc"].ToString();
                    oInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(objReader["IM_Tax05Amt"].ToString());
                    oInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(objReader["IM_TotalAmt03"].ToString());
                    oInvoice.Charges06Desc__IM_Charges06Desc = objReader["IM_Charges06Desc"].ToString();
                    oInvoice.Charges06Perc__IM_Charges06Perc = objReader["IM_Charges06Perc"].ToString();
                    oInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(objReader["IM_Charges06Amt"].ToString());
                    oInvoice.Charges07Desc__IM_Charges07Desc = objReader["IM_Charges07Desc"].ToString();
                    oInvoice.Charges07Perc__IM_Charges07Perc = objReader["IM_Charges07Perc"].ToString();
                    oInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(objReader["IM_Charges07Amt"].ToString());
                    oInvoice.Charges08Desc__IM_Charges08Desc = objReader["IM_Charges08Desc"].ToString();
                    oInvoice.Charges08Perc__IM_Charges08Perc = objReader["IM_Charges08Perc"].ToString();
                    oInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(objReader["IM_Charges08Amt"].ToString());
                    oInvoice.Charges09Desc__IM_Charges09Desc = objReader["IM_Charges09Desc"].ToString();
                    oInvoice.Charges09Perc__IM_Charges09Perc = objReader["IM_Charges09Perc"].ToString();
                    oInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(objReader["IM_Charges09Amt"].ToString());
                    oInvoice.Charges10Desc__IM_Charges10Desc = objReader["IM_Charges10Desc"].ToString();
                    oInvoice.Charges10Perc__IM_Charges10Perc = objReader["IM_Charges10Perc"].ToString();
                    oInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(objReader["IM_Charges10Amt"].ToString());
                    oInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(objReader["IM_TotalAmt04"].ToString());
                    oInvoice.tax06Desc__IM_Tax06Desc = objReader["IM_Tax06Desc"].ToString();
                    oInvoice.Tax06Perc__IM_Tax06Perc = objReader["IM_Tax06Perc"].ToString();
                    oInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(objReader["IM_Tax06Amt"].ToString());
                    oInvoice.tax07Desc__IM_Tax07Desc = objReader["IM_Tax07Desc"].ToString();
                    oInvoice.Tax07Perc__IM_Tax07Perc = objReader["IM_Tax07Perc"].ToString();
                    oInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(objReader["IM_Tax07Amt"].ToString());
                    oInvoice.tax08Desc__IM_Tax08Desc = objReader["IM_Tax08Desc"].ToString();
                    oInvoice.Tax08Perc__IM_Tax08Perc = objReader["IM_Tax08Perc"].ToString();
                    oInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(objReader["IM_Tax08Amt"].ToString());
                    oInvoice.tax09Desc__IM_Tax09Desc = objReader["IM_Tax09Desc"].ToString();
                    oInvoice.Tax09Perc__IM_Tax09Perc = objReader["IM_Tax09Perc"].ToString();
                    oInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(objReader["IM_Tax09Amt"].ToString());
                    oInvoice.tax10Desc__IM_Tax10Desc = objReader["IM_Tax10Desc"].ToString();
                    oInvoice.Tax10Perc__IM_Tax10Perc = objReader["IM_Tax10Perc"].ToString();
                    oInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(objReader["IM_Tax10Amt"].ToString());
                    oInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(objReader["IM_TotalAmt05"].ToString());
                    oInvoice.Charges11Desc__IM_Charges11Desc = objReader["IM_Charges11Desc"].ToString();
                    oInvoice.Charges11Perc__IM_Charges11Perc = objReader["IM_Charges11Perc"].ToString();
                    oInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(objReader["IM_Charges11Amt"].ToString());
                    oInvoice.Charges12Desc__IM_Charges12Desc = objReader["IM_Charges12Desc"].ToString();
                    oInvoice.Charges12Perc__IM_Charges12Perc = objReader["IM_Charges12Perc"].ToString();
                    oInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(objReader["IM_Charges12Amt"].ToString());
                    oInvoice.Charges13Desc__IM_Charges13Desc = objReader["IM_Charges13Desc"].ToString();
                    oInvoice.Charges13Perc__IM_Charges13Perc = objReader["IM_Charges13Perc"].ToString();
                    oInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(objReader["IM_Charges13Amt"].ToString());
                    oInvoice.Charges14Desc__IM_Charges14Desc = objReader["IM_Charges14Desc"].ToString();
                    oInvoice.Charges14Perc__IM_Charges14Perc = objReader["IM_Charges14Perc"].ToString();
                    oInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(objReader["IM_Charges14Amt"].ToString());
                    oInvoice.Charges15Desc__IM_Charges15Desc = objReader["IM_Charges15Desc"].ToString();
                    oInvoice.Charges15Perc__IM_Charges15Perc = objReader["IM_Charges15Perc"].ToString();
                    oInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(objReader["IM_Charges15Amt"].ToString());
                    oInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(objReader["IM_TotalAmt06"].ToString());
                    oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(objReader["IM_RndOff"].ToString());
                    oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(objReader["IM_BillAmt"].ToString());
                    // ReceivedAmount is not filled from this query, so these fields and NetAmt are
                    // read only when a new Purchase already holds a positive ReceivedAmount.
                    if (oInvoice.ReceivedAmount > 0)
                    {
                        oInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(objReader["IM_Chrg1Amt"].ToString());
                        oInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(objReader["IM_Chrg2Amt"].ToString());
                        oInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(objReader["IM_Chrg3Amt"].ToString());
                        oInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(objReader["IM_Chrg4Amt"].ToString());
                        oInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(objReader["IM_Chrg5Amt"].ToString());
                        oInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(objReader["IM_Chrg6Amt"].ToString());
                        oInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(objReader["IM_Chrg7Amt"].ToString());
                        oInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(objReader["IM_Chrg8Amt"].ToString());
                        oInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(objReader["IM_Chrg9Amt"].ToString());
                        oInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(objReader["IM_NetAmt"].ToString());
                    }
                    // For example, BillAmt 5000 with ReceivedAmount 2000 gives PendingAmount 3000.
                    // When ReceivedAmount is 0, PendingAmount keeps its initial value.
                    if (oInvoice.ReceivedAmount != 0)
                    {
                        oInvoice.PendingAmount = oInvoice.BillAmt__IM_BillAmt - oInvoice.ReceivedAmount;
                    }
                    // This is an exact double comparison, so a bill counts as received in full
                    // only when both amounts are equal to the last digit.
                    if (oInvoice.BillAmt__IM_BillAmt == oInvoice.ReceivedAmount)
                    {
                        oInvoice.ReceivedClear = "T";
                    }

                    // Mtrs and TotalPcs come from the Tb subquery, and its inner join guarantees a
                    // value for every returned row.
                    oInvoice.TotalQty = Convert.ToDouble(objReader["Mtrs"].ToString());
                    oInvoice.InvQty = Convert.ToDouble(objReader["TotalPcs"].ToString());
                    // Rcvdmtrs is null when the left join found no cleared incoming stock for the
                    // invoice. In that case RcvdQty is left unset instead of throwing.
                    if (objReader["Rcvdmtrs"] != null && objReader["Rcvdmtrs"].ToString() != "")
                    {
                        oInvoice.RcvdQty = Convert.ToDouble(objReader["Rcvdmtrs"].ToString());
                    }
                    oInvoice.AddInStock__IM_AddInStock = objReader["IM_AddInStock"].ToString();
                    oInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(objReader["IM_VoucherId"].ToString());
                    oInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(objReader["IM_PymtDays"].ToString());
                    oInvoice.PaymentRemarks__IM_PaymentRemarks = objReader["IM_PaymentRemarks"].ToString();
                    oInvoice.ChallanId__IM_ChallanIds = objReader["IM_ChallanIds"].ToString();
                    oInvoice.Paid__IM_Paid = objReader["IM_Paid"].ToString();
                    oInvoice.Cleared__IM_Cleared = objReader["IM_Cleared"].ToString();
                    LstInvoice.Add(oInvoice);
                }
                // The reader is closed on the normal path here. The finally block checks IsClosed,
                // so it does not close it a second time.
                objReader.Close();
            }
            catch (Exception ex)
            {
                // The text takes the form "Err ~ <runtime class name> ~  <method name>()  :
                // <message> Source : <source>". It is built before the dialog so the same text is
                // both shown and logged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                // The message box blocks the calling thread until dismissed, and the log entry is
                // written only after that. The exception is not rethrown, so the caller cannot
                // tell a failed read from an empty result.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Closes the reader only when it was opened and is still open, such as when an
                // exception interrupted the read loop.
                if (objReader != null && !objReader.IsClosed)
                {
                    objReader.Close();
                }
            }
        }
    }
}
