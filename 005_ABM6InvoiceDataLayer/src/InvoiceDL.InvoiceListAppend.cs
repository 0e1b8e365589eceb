/*
 * Builds one filtered SQL query over invoice master rows and turns each result row into an Invoice
 * object appended to the caller's list. The filter object supplies every optional condition. Each
 * condition is either written into the SQL text or bound as a MySqlParameter, collected in
 * sqlParams and attached just before execution. The master rows are joined with account names, the
 * city, per-invoice piece and metre totals, summed receipt references, sales-return references and
 * a commission lookup. Each row is then mapped column by column, and pending amount, clearance and
 * commission flags are derived from the joined totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Account;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Reference;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using System.Reflection;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Appends matching invoices to LstInvoice rather than replacing its contents, so any items
        /// already in the list stay at the front. Nothing is returned; errors are reported through
        /// a message box and the log, and the method still returns normally with whatever rows were
        /// added before the failure.
        /// </summary>
        public void ReadAll_InvoiceList(ref List<Defination.Invoice> LstInvoice, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the finally block can close the reader and dispose the
            // command even when building or running the query throws.
            MySqlCommand dt = null;
            MySqlDataReader dr = null;
            try
            {
               // cn is a member shared across the partial class, not a local, and the command
               // built below runs on it.
               cn = objCmp.ConnectForReader(0);
                string strSQL = "";
                // Holds the bound parameters for text-valued filters; they are attached to the
                // command only after the whole SQL string is complete.
                List<MySqlParameter> sqlParams = new List<MySqlParameter>();
                // Dates are formatted as yyyy-MM-dd so they can be compared against
                // DATE(M.IM_Date) in the BETWEEN clause below.
                string FromDt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The received-date range is formatted on every call but only used when
                // LastYearFlagRcvdDate is "T".
                string FromRDt = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string ToRDt = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");
                // The query nests three levels: the innermost select joins master, accounts, city
                // and line totals under all the filters; the middle level left-joins the
                // commission marker IT; the outer level left-joins receipts b, sales returns C and
                // commission amount D.
                strSQL = "  select * from ";
                // Account master is joined five times under different aliases, so customer, agent,
                // sales account and haste names each come back in their own aliased column.
                strSQL += "(select * from  (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName HasteName  ";
                strSQL += "  from invoice_master M , account_master A, account_master B,account_detail C,account_master D,account_master E, ";
                // Tb sums pieces and metres per invoice from its transaction lines. Because it is
                // joined in the WHERE clause, an invoice with no transaction lines is left out of
                // the result entirely.
                strSQL += " (select sum(IT_Pcs) Pcs ,sum(IT_Mtrs) Mtrs,It_Id from invoice_transaction group by IT_Id ) Tb ";
                // These are inner-join conditions, so an invoice appears only if its customer,
                // agent, sales account and haste ids all match account rows and the customer has
                // an account_detail row.
                strSQL += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId " +
                          " and M.IM_CustId = C.AD_AccId " +
                          " and M.IM_SalesAccId = D.AM_AccID " +
                          " and E.AM_AccId = M.IM_HasteId and Tb.IT_Id = M.IM_Id ";
                // The year restriction is added only when both filter dates fall inside the
                // company's period. A range that reaches outside that period therefore searches
                // invoices of every year, limited only by the date range.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    strSQL = strSQL + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                // The date range is always applied and is inclusive at both ends, because DATE()
                // drops the time part before BETWEEN compares it.
                strSQL = strSQL + " And DATE(M.IM_Date) BETWEEN ('" + FromDt + "') and ('" + ToDt + "')";
                // FilterAccType decides which master column CustId is matched against: customer,
                // agent or haste. Any other type, or a CustId of 0, adds no account condition.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSQL = strSQL + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSQL = strSQL + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId + "";
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strSQL = strSQL + " and M.IM_HasteId=" + ObjInvoiceFilter.CustId + "";
                    }
                }
                // This agent filter is independent of FilterAccType. With type "Agent" and both
                // ids set, two agent conditions are ANDed, so they must agree for any row to
                // match.
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strSQL = strSQL + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + "";
                }
                // Null and empty are both treated as no prefix filter.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    strSQL = strSQL + " and M.IM_Prefix = @InvType";
                    sqlParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }
                // The range condition is driven by InvoiceNo being non-empty, but the bounds come
                // from strStartNum and strEndNum. The comparison is inclusive, with the range type
                // decided by how MySQL compares IM_InvoiceNo to the bound values.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSQL = strSQL + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    sqlParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    sqlParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }
                // An empty LRNo means no filter. ToString is not used here, so a null LRNo
                // compares unequal to "" and reaches the "null" check.
                if (ObjInvoiceFilter.LRNo != "")
                {
                    // The literal text "null" selects invoices whose LR number is a single space.
                    // Any other text is a prefix match: "AB" binds "AB%".
                    if(ObjInvoiceFilter.LRNo == "null")
                    { strSQL += " and M.IM_LRNo  = ' ' "; }
                    else
                    {
                        strSQL = strSQL + " and M.IM_LRNo like @LRNo";
                        sqlParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                    }
                }
                // The transport filter follows the same convention as LRNo: "" means no filter,
                // "null" means a single-space value, and anything else is an exact match.
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    { strSQL += " and M.IM_Transport  = ' ' "; }
                    else
                    {
                        strSQL = strSQL + " and M.IM_Transport = @Transport";
                        sqlParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }
                // Only this filter checks for a null reference before comparing with "". After
                // that, "null" and exact-match handling are the same as for transport.
                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        { strSQL += " and M.IM_DeliveryAt  = ' ' "; }
                        else
                        {
                            strSQL = strSQL + " and M.IM_DeliveryAt = @DeliveryAt";
                            sqlParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                        }
                    }
                }
                // -1 is the "not set" marker for both amount bounds, so 0 is a usable bound.
                // Either bound can be given alone, and both together form an inclusive range on
                // the bill amount.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSQL = strSQL + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSQL = strSQL + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }
                // Cash/credit is an exact match, skipped when null or empty.
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strSQL = strSQL + " and M.IM_CashCredit = @CashCredit";
                    sqlParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                // The city condition is applied to account_detail through the customer join, not
                // to a column of the invoice.
                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    { strSQL += " and C.AD_City  = ' ' "; }
                    else
                    {
                        strSQL = strSQL + " and C.AD_City = @City";
                        sqlParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }
                // Ids of 0 or below mean no filter for the sales account and the user.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSQL = strSQL + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSQL = strSQL + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }
                // "Y" keeps invoices whose challan flag is 'Y'. Any other non-empty value keeps
                // the rest, including rows where the column holds anything other than 'Y'.
                if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                {
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                    {
                        strSQL += " and M.IM_RcvdChallan = 'Y'";
                    }
                    else { strSQL += " and M.IM_RcvdChallan != 'Y'"; }
                }
                // Of the bill types, only "Due Bills" adds a condition. Any other non-empty value
                // leaves the result unchanged.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // An invoice is due when its date plus its payment days is on or before
                        // DueDate. For example, an invoice with 30 payment days is included once
                        // DueDate is at least 30 days after its date.
                        strSQL = strSQL + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                // IT lists invoice ids referenced by transaction rows of ref type 'AC'. Being a
                // left join, it leaves IT_RefId empty for invoices with no such row, and that
                // empty value later decides the commission flag.
                strSQL += "   ) IM   left join (select IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT on  IM.IM_Id = IT.IT_RefId)A ";
                // b sums reference amounts of type 'I' per invoice, excluding the 'SR' flag but
                // keeping null flags. Its date and voucher number columns come from the grouped
                // rows, not from a chosen one.
                strSQL += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo,R_Year RYear from reference where  R_RefType = 'I'  ";
                strSQL += "  and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) b on A.IM_Id = b.R_REfId";
                // C sums only the 'SR'-flagged references per invoice. This keeps them separate
                // from the received amount that b computes.
                strSQL += " left join (Select sum(R_Amt) SRAmt,R_RefId,R_Year SRYear from reference where  R_RefType = 'I' and R_Flag= 'SR' group by R_RefId) C on A.IM_Id = C.R_REfId";
                // D looks up a receipt amount for the commission account given by CommAccId. It is
                // matched by invoice id and feeds the "D" commission flag.
                strSQL += " left join (select R_Amt CommAmt,R_RefId from reference_transaction where R_Type = 'RCPT' and R_RefType = 'I' and R_AccID = " + ObjInvoiceFilter.CommAccId + " group by R_RefId  ) D on A.IM_Id =D.R_RefId";

                // Because b is a left join, filtering on b.R_Date also drops every invoice that
                // has no receipt row in the received-date range.
                if (ObjInvoiceFilter.LastYearFlagRcvdDate == "T")
                {
                    strSQL = strSQL + "  WHERE  b.R_Date BETWEEN  ('" + FromRDt + "') and ('" + ToRDt + "') ";
                }
                // The sort order is read from the company INI file and defaults to "Date" when the
                // key is missing. Any other value sorts by invoice number first, then by date.
                if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceList", "Orderby", "Date") == "Date")
                {
                    strSQL += "   Order by A.IM_date, A.IM_InvoiceNo  ";
                }
                else
                {
                    strSQL += "   Order by  A.IM_InvNo,A.IM_date";
                }

                // Parameters are attached only after the SQL is final, so every @name added above
                // is present in the text exactly once.
                dt = new MySqlCommand(strSQL, cn);
                dt.Parameters.AddRange(sqlParams.ToArray());
                // The reader stays open while the loop below runs, and it is closed both here on
                // success and in finally if an exception interrupts reading.
                dr = dt.ExecuteReader();

                // One Invoice is built per result row, in the ORDER BY chosen above.
                while (dr.Read())
                {
                    // A new object per row keeps list entries independent; properties whose
                    // columns are skipped below keep the Invoice defaults.
                    Defination.Invoice Inv = new ABM6_Invoice.Defination.Invoice();
                    Inv.Id__IM_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    Inv.MacId__IM_MacId = System.Convert.ToInt32(dr["IM_MacId"].ToString());
                    Inv.RecordId__IM_RecId = System.Convert.ToInt32(dr["IM_RecId"].ToString());
                    Inv.UserId__IM_UserId = System.Convert.ToInt32(dr["IM_UserId"].ToString());
                    Inv.Type__IM_Type = dr["IM_Type"].ToString();
                    // A SQL NULL comes back as DBNull, whose ToString is empty, so the
                    // empty-string check is what skips NULL columns. Unguarded conversions such as
                    // IM_MacId throw FormatException on NULL and end the whole read through the
                    // catch block.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        Inv.TaxTypeId__IM_TaxTypeId = System.Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        Inv.InvoiceTypeId__IM_InvoiceTypeId = System.Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    Inv.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    Inv.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    Inv.Year__IM_Year = dr["IM_Year"].ToString();
                    Inv.InvNo__IM_InvNo = System.Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Pcs and Mtrs come from the Tb totals, not from master columns, and Pcs is
                    // stored as the invoice's total quantity.
                    if (dr["Pcs"] != null && dr["Pcs"].ToString() != "")
                    {
                        Inv.TotalQty = System.Convert.ToDouble(dr["Pcs"].ToString());
                    }
                    if (dr["Mtrs"] != null && dr["Mtrs"].ToString() != "")
                    {
                        Inv.Mtrs__IM_Mtrs = System.Convert.ToDouble(dr["Mtrs"].ToString());
                    }
                    // Dates go through ToString and back to DateTime, so the conversion depends on
                    // the current culture's date format.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        Inv.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    Inv.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        Inv.EntryDate__IM_EntryDate = System.Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }

                    Inv.OrderNo__IM_OrderNo = (dr["IM_OrderNo"].ToString());
                    Inv.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        Inv.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    Inv.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        Inv.LRDate__IM_LRDate = System.Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    Inv.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    Inv.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    Inv.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse and Convert.ToInt32 behave the same here for non-empty text. Both
                    // throw on NULL and end the loop.
                    Inv.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    Inv.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    Inv.PartyId__IM_CPartyId = System.Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    Inv.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    // Customer id and name come from different tables: the id from the master row
                    // and the name from the joined account row.
                    Inv.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    Inv.CustName = dr["CustName"].ToString();
                    Inv.City = dr["City"].ToString();
                    Inv.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    Inv.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    Inv.SalesAccName = dr["SalesAcc"].ToString();
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        Inv.Tax1AccId__IM_Tax1AccId = System.Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        Inv.Tax2AccId__IM_Tax2AccId = System.Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    Inv.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    Inv.AgentId__IM_AgentId = System.Convert.ToInt32(dr["IM_AgentId"].ToString());
                    Inv.AgentName = dr["AgentName"].ToString();
                    Inv.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    Inv.HasteId__IM_HasteId = System.Convert.ToInt32(dr["IM_HasteId"].ToString());
                    Inv.HasteName = dr["HasteName"].ToString();
                    Inv.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    Inv.From__IM_From = dr["IM_From"].ToString();
                    Inv.To__IM_To = dr["IM_To"].ToString();
                    Inv.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    Inv.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    Inv.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    Inv.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    Inv.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    Inv.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    Inv.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    Inv.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    Inv.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    Inv.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    Inv.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    Inv.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The charge, tax and total columns are read in fixed groups of five charges
                    // or taxes, each followed by a running total. Each amount is converted to
                    // double while descriptions and percentages stay as text.
                    Inv.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    Inv.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    Inv.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    Inv.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    Inv.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    Inv.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    Inv.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    Inv.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    Inv.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    Inv.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    Inv.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    Inv.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    Inv.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    Inv.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    Inv.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    Inv.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    Inv.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    Inv.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    Inv.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    Inv.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    Inv.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    Inv.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    Inv.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    Inv.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    Inv.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    Inv.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    Inv.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    Inv.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    Inv.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    Inv.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    Inv.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    Inv.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    Inv.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    Inv.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    Inv.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    Inv.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    Inv.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    Inv.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    Inv.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    Inv.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    Inv.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    Inv.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    Inv.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    Inv.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    Inv.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    Inv.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    Inv.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    Inv.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    Inv.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    Inv.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    Inv.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    Inv.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    Inv.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    Inv.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    Inv.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    Inv.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    Inv.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    Inv.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    Inv.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    Inv.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    Inv.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    Inv.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    Inv.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    Inv.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    Inv.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    Inv.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    Inv.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    Inv.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    Inv.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    Inv.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    Inv.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    Inv.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    Inv.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    Inv.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    Inv.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    Inv.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    Inv.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    Inv.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    Inv.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    Inv.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    Inv.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    Inv.RoundOff__IM_RndOff = System.Convert.ToDouble(dr["IM_RndOff"].ToString());
                    Inv.BillAmt__IM_BillAmt = System.Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    // The voucher number is reset to empty first, so a row without a receipt never
                    // keeps a value from the default object.
                    Inv.VoucherNo = "";
                    // An empty RcvdAmount means the left join found no receipt, and the received
                    // amount is then forced to 0, so the pending amount below equals the bill
                    // amount.
                    if (dr["RcvdAmount"] != null && dr["RcvdAmount"].ToString() != "")
                    {
                        Inv.ReceivedAmount = System.Convert.ToDouble(dr["RcvdAmount"].ToString());
                        if (dr["VchNO"] != null && dr["VchNO"].ToString() != "")
                        {
                            Inv.VoucherNo = dr["VchNO"].ToString();
                        }
                        else
                        {
                            Inv.VoucherNo = "";
                        }
                    }
                    else
                    {
                        Inv.ReceivedAmount = 0;
                    }
                    // The receipt date is read independently of the amount check, so it is set
                    // whenever b returns a date.
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        Inv.ReceivedDate = System.Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    // The Chrg1 to Chrg9 amounts and the net amount are read only for invoices
                    // with a positive received amount. For other rows they keep their defaults, so
                    // those columns are not converted for them at all.
                    if (Inv.ReceivedAmount > 0)
                    {
                        Inv.Chrg1Amt__IM_Chrg1Amt = System.Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        Inv.Chrg2Amt__IM_Chrg2Amt = System.Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        Inv.Chrg3Amt__IM_Chrg3Amt = System.Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        Inv.Chrg4Amt__IM_Chrg4Amt = System.Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        Inv.Chrg5Amt__IM_Chrg5Amt = System.Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        Inv.Chrg6Amt__IM_Chrg6Amt = System.Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        Inv.Chrg7Amt__IM_Chrg7Amt = System.Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        Inv.Chrg8Amt__IM_Chrg8Amt = System.Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        Inv.Chrg9Amt__IM_Chrg9Amt = System.Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        Inv.NetAmt__IM_NetAmt = System.Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }

                    // SRAmt is left at its default when the invoice has no 'SR' references.
                    if (dr["SRAmt"] != null && dr["SRAmt"].ToString() != "")
                    {
                        Inv.SRAmt = System.Convert.ToDouble(dr["SRAmt"].ToString());
                    }
                    // The pending amount ignores the sales-return amount. A bill of 1000 with 400
                    // received gives 600 pending, whatever SRAmt holds.
                    Inv.PendingAmount = ((Inv.BillAmt__IM_BillAmt) - (Inv.ReceivedAmount));
                    // The invoice is marked clear only on exact equality of bill and received
                    // amounts. An overpayment or a tiny floating-point difference leaves
                    // ReceivedClear unset.
                    if (Inv.BillAmt__IM_BillAmt == Inv.ReceivedAmount)
                    {
                        Inv.ReceivedClear = "T";
                    }
                    // These columns are converted without NULL guards, so IM_VoucherId and
                    // IM_PymtDays must hold numbers on every returned row.
                    Inv.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    Inv.VoucherId__IM_VoucherId = System.Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    Inv.PymtDays__IM_PymtDays = System.Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    Inv.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        Inv.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    Inv.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    Inv.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    Inv.RcvdChallan__IM_RcvdChallan = dr["IM_RcvdChallan"].ToString();
                    if (dr["IM_AgentCommPer"] != null && dr["IM_AgentCommPer"].ToString() != "")
                    {
                        Inv.AgentCommPer__IM_AgentCommPer = System.Convert.ToDouble(dr["IM_AgentCommPer"].ToString());
                    }
                    // IT_RefId is set only when an 'AC' transaction references the invoice, and
                    // the join guarantees it equals the invoice id, so "T" is set for every such
                    // row.
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                    {
                        long ITRefId = System.Convert.ToInt64(dr["IT_RefId"].ToString());
                        if (ITRefId == Inv.Id__IM_Id)
                        {
                            Inv.GenerateComm = "T";
                        }
                    }
                    else
                    {
                        // "D" is set only when no 'AC' reference exists and the commission account
                        // has a positive receipt amount. Otherwise GenerateComm keeps its default.
                        if (dr["CommAmt"] != null && dr["CommAmt"].ToString() != "")
                        {
                            double ITRefId = System.Convert.ToDouble(dr["CommAmt"].ToString());
                            if (ITRefId > 0)
                            {
                                Inv.GenerateComm = "D";
                            }
                        }
                    }

                    // Rows are appended as they are read, so rows added before a failing row
                    // remain in the caller's list.
                    LstInvoice.Add(Inv);
                }
                // Closing here releases the reader on success. The finally block checks IsClosed
                // so it does not close it a second time.
                dr.Close();
            

            }
            catch (System.Exception err)
            {
                // The message combines the runtime class name, this method's name, the exception
                // message and its source. The same text is shown to the user and written to the
                // exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // On error paths the reader may still be open, and it has to be closed before the
                // shared connection can run another command.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The command is disposed on every path, but the connection held in cn is not
                // touched here.
                if (dt != null)
                {
                    dt.Dispose();
                }
            }

        }
    }
}
