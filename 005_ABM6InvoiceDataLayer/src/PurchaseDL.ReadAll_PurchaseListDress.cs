/*
 * Builds one filtered query over purchase invoice headers, runs it on MySQL and turns each
 * returned row into a Purchase that is appended to the caller's list. The inner query joins each
 * header with account names, the customer's city and per-invoice totals of metres and pieces from
 * the transaction lines. The outer query left-joins two sums from the reference table: ordinary
 * amounts and amounts flagged 'PR'. Each InvoiceFilter field that is set adds one condition, and
 * for each row the helpers get_PurchaseReturnTotalPcs and Read_RcvdMTrs add the return pieces and
 * the received quantity. Errors are shown and logged rather than thrown, so the list can end up
 * holding only the rows read before a failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using ABM6_Challan;
using Weldano;
using ABM6_Voucher;
using ABM6_Reference;

namespace ABM6_Invoice.DataLayer
{
   public partial class PurchaseDL
    {
        /// <summary>
        /// Appends to LstInvoice without clearing it, so entries already in the list stay ahead of
        /// the new rows, which arrive in invoice date order.
        /// </summary>
        public void ReadAll_PurchaseListDress(ref List<Purchase> LstInvoice, InvoiceFilter ObjInvoiceFilter,long Id)
        {
            // Declared outside the try so the catch block can still close a reader that was opened
            // before the failure.
            MySqlDataReader reader = null;
            try
            {
                // The connection goes into the class field cn, which other PurchaseDL methods
                // share; this method closes only the reader, never the connection.
                cn = objCmp.ConnectForReader(0);
                // The text is built piece by piece: fixed joins first, then one condition per
                // filter field that is set, then the outer joins and the ordering.
                string selectquery = "";
                List<MySqlParameter> lstParams = new List<MySqlParameter>();
                // The yyyy-MM-dd format zero-pads month and day, so MySQL reads both strings as
                // date literals when comparing them with date(M.IM_Date).
                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                 
                // The filtered invoices are wrapped in a derived table named A, so the reference
                // sums join onto them and the outer ORDER BY can use A.IM_Date. Inside the inner
                // query, A is the customer's account_master row instead.
                selectquery = " select * from ";
                selectquery += " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc  ";
                // These comma joins are inner joins, so an invoice is dropped when its customer,
                // agent, customer detail or sales account has no matching row.
                selectquery += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // Tb holds one row per invoice with the summed metres and pieces. An invoice with
                // no transaction lines has no Tb row and so never appears. IT_Ratetype is not
                // grouped, so its value comes from one of the invoice's lines.
                selectquery += " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) TotalPcs,IT_Ratetype ,It_Id from purchase_transaction group by IT_Id ) Tb ";
                // Invoices with prefix 'J' are always excluded, whatever the filter says.
                selectquery += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID  and M.IM_Prefix != 'J'";
                // Headers whose suffix or prefix is PR or JR are left out of the list. Reference
                // rows flagged 'PR' are still summed separately into SRAmt further down.
                selectquery += " and M.IM_Suffix not in ('PR','JR')" ;
                selectquery += " and M.IM_Prefix not  in ('PR','JR')";
                // FilterAccType decides which column CustId is matched against: the customer
                // column for "Supplier", the agent column for "Supp Agent". Any other type, or a
                // CustId of 0, adds no party filter.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                            selectquery = selectquery + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {

                        if (ObjInvoiceFilter.CustId != 0)
                            selectquery = selectquery + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }

                }
                // A non-empty InvoiceNo only switches the range on; the bounds come from
                // strStartNum and strEndNum, and a null bound is sent as an empty string. Both
                // ends are inclusive.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    selectquery = selectquery + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }
                if (ObjInvoiceFilter.LRNo != null)
                    if (ObjInvoiceFilter.LRNo.ToString() != "")
                    {
                        // The filter is named LRNo but is compared with IM_CustRefNo. Appending
                        // "%" makes it a prefix match: "12" matches "12", "123" and "12A".
                        selectquery = selectquery + " and M.IM_CustRefNo like @LRNo";
                        lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                    }
                if (ObjInvoiceFilter.TransportName != null )
                    if (ObjInvoiceFilter.TransportName.ToString() != "")
                    {
                        // Transport must match exactly. An empty string adds no condition, so it
                        // cannot be used to ask for invoices that have no transport.
                        selectquery = selectquery + " and M.IM_Transport = @Transport";
                        lstParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                    }
                if (ObjInvoiceFilter.DeliveryAt != null )
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        // The literal text "null" asks for rows whose DeliveryAt is a single
                        // space, not SQL NULL. Any other value is matched exactly through a
                        // parameter.
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            selectquery += " and M.IM_DeliveryAt   = ' ' ";
                        }
                        else
                        {
                            selectquery = selectquery + " and M.IM_DeliveryAt = @DeliveryAt";
                            lstParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                        }
                        
                    }
                if (ObjInvoiceFilter.InvType != null )
                    if (ObjInvoiceFilter.InvType.ToString() != "")
                    {
                        // InvType filters on the same IM_Prefix column that is already restricted
                        // above. Asking for 'J', 'PR' or 'JR' therefore returns nothing.
                        selectquery = selectquery + " and M.IM_Prefix = @InvType";
                        lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                    }
                // -1 means no bound, and both bounds are inclusive. For example, AmountFrom 1000
                // with AmountTo -1 keeps every bill of 1000 or more.
                if (ObjInvoiceFilter.AmountFrom != -1)
                    selectquery = selectquery + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                if (ObjInvoiceFilter.AmountTo != -1)
                    selectquery = selectquery + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                if (ObjInvoiceFilter.CashCredit != null)
                    if (ObjInvoiceFilter.CashCredit != "")
                    {
                        selectquery = selectquery + " and M.IM_CashCredit = @CashCredit";
                        lstParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                    }
                if (ObjInvoiceFilter.City != null)
                    if (ObjInvoiceFilter.City.ToString() != "")
                    {
                        // As with DeliveryAt, "null" selects customers whose city is a single
                        // space, and any other text must match AD_City exactly.
                        if (ObjInvoiceFilter.City == "null")
                        {
                            selectquery += " and C.AD_City   = ' ' ";
                        }
                        else
                        {
                            selectquery = selectquery + " and C.AD_City = @City";
                            lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City.ToString()));
                        }
                        
                    }
                // SalesId and UserId filter only when they are positive; zero or negative keeps
                // all sales accounts and users.
                if (ObjInvoiceFilter.SalesId > 0)
                    selectquery = selectquery + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                if (ObjInvoiceFilter.UserId > 0)
                    selectquery = selectquery + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                if (ObjInvoiceFilter.BillType != null )
                    if (ObjInvoiceFilter.BillType != "")
                    {
                        // Only "Due Bills" adds a condition; any other BillType is ignored. The
                        // due date is the invoice date plus IM_PymtDays days. With 30 payment
                        // days, a bill is kept once its date plus 30 days falls on or before the
                        // filter's DueDate.
                        if (ObjInvoiceFilter.BillType == "Due Bills")
                        {
                            selectquery = selectquery + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                        }
                    }
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    // With flag "T", a row passes if its date is in range OR its month is in a
                    // month range, and no IM_Year condition is added. The bracket opened here is
                    // closed by whichever month clause follows.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        selectquery = selectquery + " And (date(M.IM_Date) BETWEEN('" + strFromDate + "') and ('" + strToDate + "')";
                        // When AmiMonthId is 0, months 1 to 12 match every row with a date, so the
                        // date range has no effect and all years come back.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            selectquery = selectquery + "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Only the months of FromDate and ToDate are used, in any year. For
                            // example, months 4 to 6 keep April to June of every year. With months
                            // 11 to 2, BETWEEN matches no month, which leaves only the date range.
                            selectquery = selectquery + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                        
                    }
                    else
                    {
                        // Any flag other than "T" lands here. The IM_Year condition is added only
                        // when the requested range lies entirely inside the LorraTor.Company
                        // dates, and it uses objCmp.CurrentYear.
                        if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                        {
                            selectquery = selectquery + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        // date() drops the time part, so invoices at any time on ToDate are still
                        // included.
                        selectquery = selectquery + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')";
                    }

                }
                else
                {
                    // A null LastYearFlag behaves the same as any flag other than "T".
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        selectquery = selectquery + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    selectquery = selectquery + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')";
                }
                // Closes the derived table as A. Table b sums ordinary reference amounts of type
                // 'P' per invoice. The "or R_Flag is null" is needed because NOT IN on a NULL flag
                // is not true, so unflagged rows would otherwise drop out. R_Clear, R_Date and
                // R_No are not grouped, so each comes from one row of the invoice's references.
                // The left join keeps invoices that have no reference, with NULL in these columns.
                selectquery += ") A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'P' and (R_Flag not in ('PR') or R_Flag is null) group by R_RefId) b on A.IM_Id = b.R_REfId ";
                // C sums the 'PR'-flagged reference amounts per invoice as SRAmt. This outer C is
                // separate from the account_detail alias C used inside A.
                selectquery += " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where  R_RefType = 'P' and R_Flag= 'PR' group by R_RefId) C on A.IM_Id = C.R_REfId";
                // Only the invoice date is ordered, so invoices on the same date come back in no
                // fixed order.
                selectquery += " Order by A.IM_Date ";

                MySqlCommand cmd = new MySqlCommand(selectquery, cn);
                // Only the parameters for filters that were set are added, and each matches a
                // placeholder appended to the text above.
                cmd.Parameters.AddRange(lstParams.ToArray());
                reader = cmd.ExecuteReader();


                while (reader.Read())
                {
                    Purchase Purchaseitem = new Purchase();
                    // Each numeric header column is converted from its text. A NULL reads as an
                    // empty string, which makes the conversion throw, so the catch below ends the
                    // whole read. These columns must therefore always hold a value.
                    Purchaseitem.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    Purchaseitem.MacId__IM_MacId = Convert.ToInt32(reader["IM_MacId"].ToString());
                    Purchaseitem.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    Purchaseitem.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    Purchaseitem.Type__IM_Type = reader["IM_Type"].ToString();
                    Purchaseitem.Prefix__IM_Prefix = reader["IM_Prefix"].ToString();
                    Purchaseitem.Suffix__IM_Suffix = reader["IM_Suffix"].ToString();
                    Purchaseitem.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
                    Purchaseitem.Year__IM_Year = reader["IM_Year"].ToString();

                    // Date columns are guarded, so a NULL or empty value leaves the property at
                    // its default instead of throwing.
                    if (reader["IM_Date"] != DBNull.Value)
                        if (reader["IM_Date"].ToString() != "")
                            Purchaseitem.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                    Purchaseitem.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();
                    if (reader["IM_EntryDate"] != DBNull.Value)
                        if (reader["IM_EntryDate"].ToString() != "")
                            Purchaseitem.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                    Purchaseitem.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();

                    Purchaseitem.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                    if (reader["IM_ChallanDate"] != DBNull.Value                        )
                        if (reader["IM_ChallanDate"].ToString() != "")
                            Purchaseitem.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());

                    Purchaseitem.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                    if (reader["IM_LRDate"] != DBNull.Value)
                        if (reader["IM_LRDate"].ToString() != "")
                            Purchaseitem.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    Purchaseitem.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    Purchaseitem.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                    Purchaseitem.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                    // int.Parse fails on an empty value just like Convert does, so IM_NoOfBale
                    // must also hold a number.
                    Purchaseitem.NoOFBale__IM_NoOfBale = int.Parse(reader["IM_NoOfBale"].ToString());
                    Purchaseitem.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();

                    Purchaseitem.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    Purchaseitem.CustomerAdd__IM_CustAdd = reader["IM_CustAdd"].ToString();
                    Purchaseitem.CustomerId__IM_CustId = int.Parse(reader["IM_CustId"].ToString());
                    Purchaseitem.CustName = reader["CustName"].ToString();
                    Purchaseitem.City = reader["City"].ToString();
                    Purchaseitem.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader["IM_SPartyId"].ToString());
                    
                    Purchaseitem.SalesAccName = reader["SalesAcc"].ToString();
                    Purchaseitem.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());
                    Purchaseitem.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());

                    Purchaseitem.AgentId__IM_AgentId = Convert.ToInt32(reader["IM_AgentId"].ToString());
                    Purchaseitem.AgentName = reader["AgentName"].ToString();
                    Purchaseitem.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                    Purchaseitem.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    Purchaseitem.TransportName__IM_Transport = reader["IM_Transport"].ToString();

                    Purchaseitem.From__IM_From = reader["IM_From"].ToString();
                    Purchaseitem.To__IM_To = reader["IM_To"].ToString();
                    Purchaseitem.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();

                    Purchaseitem.Freight__IM_Freight = reader["IM_Freight"].ToString();
                    Purchaseitem.Weight__IM_Weight = reader["IM_Weight"].ToString();

                    Purchaseitem.Courier__IM_Courier = reader["IM_Courier"].ToString();
                    Purchaseitem.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();

                    Purchaseitem.Rno__IM_RNo = reader["IM_Rno"].ToString();

                    Purchaseitem.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                    Purchaseitem.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                    Purchaseitem.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();

                    Purchaseitem.Note1__IM_Note1 = reader["IM_Note1"].ToString();
                    Purchaseitem.Note2__IM_Note2 = reader["IM_Note2"].ToString();
                    Purchaseitem.Note3__IM_Note3 = reader["IM_Note3"].ToString();

                    // The charge, tax and total amounts fall into numbered blocks: TotalAmt01,
                    // charges 1–5, TotalAmt02, taxes 1–5, TotalAmt03, charges 6–10, TotalAmt04,
                    // taxes 6–10, TotalAmt05, charges 11–15, TotalAmt06. Every Amt column must be
                    // numeric, while the Desc and Perc columns are kept as text.
                    Purchaseitem.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(reader["IM_TotalAmt01"].ToString());

                    Purchaseitem.Charges01Desc__IM_Charges01Desc = reader["IM_Charges01Desc"].ToString();
                    Purchaseitem.Charges01Perc__IM_Charges01Perc = reader["IM_Charges01Perc"].ToString();
                    Purchaseitem.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(reader["IM_Charges01Amt"].ToString());

                    Purchaseitem.Charges02Desc__IM_Charges02Desc = reader["IM_Charges02Desc"].ToString();
                    Purchaseitem.Charges02Perc__IM_Charges02Perc = reader["IM_Charges02Perc"].ToString();
                    Purchaseitem.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(reader["IM_Charges02Amt"].ToString());

                    Purchaseitem.Charges03Desc__IM_Charges03Desc = reader["IM_Charges03Desc"].ToString();
                    Purchaseitem.Charges03Perc__IM_Charges03Perc = reader["IM_Charges03Perc"].ToString();
                    Purchaseitem.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(reader["IM_Charges03Amt"].ToString());

                    Purchaseitem.Charges04Desc__IM_Charges04Desc = reader["IM_Charges04Desc"].ToString();
                    Purchaseitem.Charges04Perc__IM_Charges04Perc = reader["IM_Charges04Perc"].ToString();
                    Purchaseitem.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(reader["IM_Charges04Amt"].ToString());

                    Purchaseitem.Charges05Desc__IM_Charges05Desc = reader["IM_Charges05Desc"].ToString();
                    Purchaseitem.Charges05Perc__IM_Charges05Perc = reader["IM_Charges05Perc"].ToString();
                    Purchaseitem.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(reader["IM_Charges05Amt"].ToString());

                    Purchaseitem.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(reader["IM_TotalAmt02"].ToString());

                    Purchaseitem.Tax01Desc__IM_Tax01Desc = reader["IM_Tax01Desc"].ToString();
                    Purchaseitem.Tax01Perc__IM_Tax01Perc = reader["IM_Tax01Perc"].ToString();
                    Purchaseitem.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(reader["IM_Tax01Amt"].ToString());

                    Purchaseitem.Tax02Desc__IM_Tax02Desc = reader["IM_Tax02Desc"].ToString();
                    Purchaseitem.Tax02Perc__IM_Tax02Perc = reader["IM_Tax02Perc"].ToString();
                    Purchaseitem.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(reader["IM_Tax02Amt"].ToString());

                    Purchaseitem.Tax03Des__IM_Tax03Desc = reader["IM_Tax03Desc"].ToString();
                    Purchaseitem.Tax03Perc__IM_Tax03Perc = reader["IM_Tax03Perc"].ToString();
                    Purchaseitem.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader["IM_Tax03Amt"].ToString());

                    Purchaseitem.Tax04Desc__IM_Tax04Desc = reader["IM_Tax04Desc"].ToString();
                    Purchaseitem.Tax04Perc__IM_Tax04Perc = reader["IM_Tax04Perc"].ToString();
                    Purchaseitem.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(reader["IM_Tax04Amt"].ToString());

                    Purchaseitem.Tax05Desc__IM_Tax05Desc = reader["IM_Tax05Desc"].ToString();
                    Purchaseitem.Tax05Perc__IM_Tax05Perc = reader["IM_Tax05Perc"].ToString();
                    Purchaseitem.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(reader["IM_Tax05Amt"].ToString());


                    Purchaseitem.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(reader["IM_TotalAmt03"].ToString());

                    Purchaseitem.Charges06Desc__IM_Charges06Desc = reader["IM_Charges06Desc"].ToString();
                    Purchaseitem.Charges06Perc__IM_Charges06Perc = reader["IM_Charges06Perc"].ToString();
                    Purchaseitem.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader["IM_Charges06Amt"].ToString());

                    Purchaseitem.Charges07Desc__IM_Charges07Desc = reader["IM_Charges07Desc"].ToString();
                    Purchaseitem.Charges07Perc__IM_Charges07Perc = reader["IM_Charges07Perc"].ToString();
                    Purchaseitem.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader["IM_Charges07Amt"].ToString());


                    Purchaseitem.Charges08Desc__IM_Charges08Desc = reader["IM_Charges08Desc"].ToString();
                    Purchaseitem.Charges08Perc__IM_Charges08Perc = reader["IM_Charges08Perc"].ToString();
                    Purchaseitem.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader["IM_Charges08Amt"].ToString());


                    Purchaseitem.Charges09Desc__IM_Charges09Desc = reader["IM_Charges09Desc"].ToString();
                    Purchaseitem.Charges09Perc__IM_Charges09Perc = reader["IM_Charges09Perc"].ToString();
                    Purchaseitem.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader["IM_Charges09Amt"].ToString());


                    Purchaseitem.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
                    Purchaseitem.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
                    Purchaseitem.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader["IM_Charges10Amt"].ToString());

                    Purchaseitem.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader["IM_TotalAmt04"].ToString());

                    Purchaseitem.tax06Desc__IM_Tax06Desc = reader["IM_Tax06Desc"].ToString();
                    Purchaseitem.Tax06Perc__IM_Tax06Perc = reader["IM_Tax06Perc"].ToString();
                    Purchaseitem.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(reader["IM_Tax06Amt"].ToString());


                    Purchaseitem.tax07Desc__IM_Tax07Desc = reader["IM_Tax07Desc"].ToString();
                    Purchaseitem.Tax07Perc__IM_Tax07Perc = reader["IM_Tax07Perc"].ToString();
                    Purchaseitem.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(reader["IM_Tax07Amt"].ToString());


                    Purchaseitem.tax08Desc__IM_Tax08Desc = reader["IM_Tax08Desc"].ToString();
                    Purchaseitem.Tax08Perc__IM_Tax08Perc = reader["IM_Tax08Perc"].ToString();
                    Purchaseitem.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(reader["IM_Tax08Amt"].ToString());


                    Purchaseitem.tax09Desc__IM_Tax09Desc = reader["IM_Tax09Desc"].ToString();
                    Purchaseitem.Tax09Perc__IM_Tax09Perc = reader["IM_Tax09Perc"].ToString();
                    Purchaseitem.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(reader["IM_Tax09Amt"].ToString());


                    Purchaseitem.tax10Desc__IM_Tax10Desc = reader["IM_Tax10Desc"].ToString();
                    Purchaseitem.Tax10Perc__IM_Tax10Perc = reader["IM_Tax10Perc"].ToString();
                    Purchaseitem.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(reader["IM_Tax10Amt"].ToString());

                    Purchaseitem.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(reader["IM_TotalAmt05"].ToString());

                    Purchaseitem.Charges11Desc__IM_Charges11Desc = reader["IM_Charges11Desc"].ToString();
                    Purchaseitem.Charges11Perc__IM_Charges11Perc = reader["IM_Charges11Perc"].ToString();
                    Purchaseitem.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(reader["IM_Charges11Amt"].ToString());

                    Purchaseitem.Charges12Desc__IM_Charges12Desc = reader["IM_Charges12Desc"].ToString();
                    Purchaseitem.Charges12Perc__IM_Charges12Perc = reader["IM_Charges12Perc"].ToString();
                    Purchaseitem.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(reader["IM_Charges12Amt"].ToString());

                    Purchaseitem.Charges13Desc__IM_Charges13Desc = reader["IM_Charges13Desc"].ToString();
                    Purchaseitem.Charges13Perc__IM_Charges13Perc = reader["IM_Charges13Perc"].ToString();
                    Purchaseitem.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(reader["IM_Charges13Amt"].ToString());

                    Purchaseitem.Charges14Desc__IM_Charges14Desc = reader["IM_Charges14Desc"].ToString();
                    Purchaseitem.Charges14Perc__IM_Charges14Perc = reader["IM_Charges14Perc"].ToString();
                    Purchaseitem.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(reader["IM_Charges14Amt"].ToString());

                    Purchaseitem.Charges15Desc__IM_Charges15Desc = reader["IM_Charges15Desc"].ToString();
                    Purchaseitem.Charges15Perc__IM_Charges15Perc = reader["IM_Charges15Perc"].ToString();
                    Purchaseitem.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(reader["IM_Charges15Amt"].ToString());

                    Purchaseitem.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(reader["IM_TotalAmt06"].ToString());

                    Purchaseitem.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                    Purchaseitem.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());

                    // When an invoice has no matching reference row, the left join yields DBNull
                    // and its ToString is empty, so the else branch sets an empty voucher number.
                    if (reader["VchNO"] != null && reader["VchNO"].ToString() != "")
                    {
                        Purchaseitem.VoucherNo = reader["VchNO"].ToString();
                    }
                    else
                    {
                        Purchaseitem.VoucherNo = "";
                    }

                    // No ordinary reference rows gives a received amount of 0. That value drives
                    // the charge reading, the pending amount and the clear flag below.
                    if (reader["RcvdAmount"] != null && reader["RcvdAmount"].ToString() != "")
                    {
                        Purchaseitem.ReceivedAmount = Convert.ToDouble(reader["RcvdAmount"].ToString());
                    }
                    else
                    {
                        Purchaseitem.ReceivedAmount = 0;
                    }

                    // SRAmt is set only when 'PR' references exist; otherwise it keeps the
                    // Purchase default.
                    if (reader["SRAmt"] != null && reader["SRAmt"].ToString() != "")
                    {
                        Purchaseitem.SRAmt = Convert.ToDouble(reader["SRAmt"].ToString());
                    }

                    // The extra return lookup runs only when returned amounts exist. invQty is
                    // filled by the helper but not used here; only the returned pieces are kept.
                    if (Purchaseitem.SRAmt > 0)
                    {
                        double invQty = 0;
                        double SRQty = 0;
                        get_PurchaseReturnTotalPcs(Purchaseitem.Id__IM_Id, ref invQty, ref SRQty);
                        Purchaseitem.SRPcs = SRQty;
                    }



                    // R_Date comes from one of the invoice's ordinary reference rows, as noted on
                    // the join above.
                    if (reader["R_Date"] != null && reader["R_Date"].ToString() != "")
                    {
                        Purchaseitem.ReceivedDate = Convert.ToDateTime(reader["R_Date"].ToString());
                    }

                    // The Chrg1 to Chrg9 amounts and NetAmt are read only when something has been
                    // received; otherwise they keep their defaults.
                    if (Purchaseitem.ReceivedAmount > 0)
                    {
                        Purchaseitem.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(reader["IM_Chrg1Amt"].ToString());
                        Purchaseitem.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(reader["IM_Chrg2Amt"].ToString());
                        Purchaseitem.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(reader["IM_Chrg3Amt"].ToString());
                        Purchaseitem.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(reader["IM_Chrg4Amt"].ToString());
                        Purchaseitem.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(reader["IM_Chrg5Amt"].ToString());
                        Purchaseitem.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(reader["IM_Chrg6Amt"].ToString());
                        Purchaseitem.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(reader["IM_Chrg7Amt"].ToString());
                        Purchaseitem.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(reader["IM_Chrg8Amt"].ToString());
                        Purchaseitem.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(reader["IM_Chrg9Amt"].ToString());
                        Purchaseitem.NetAmt__IM_NetAmt = Convert.ToDouble(reader["IM_NetAmt"].ToString());
                    }

                    

                    // PendingAmount is computed only once something has been received. For
                    // example, bill 5000 with 3000 received gives 2000. With nothing received, it
                    // keeps its default instead of the bill amount.
                    if (Purchaseitem.ReceivedAmount != 0)
                    {
                        Purchaseitem.PendingAmount = Purchaseitem.BillAmt__IM_BillAmt - Purchaseitem.ReceivedAmount;
                    }

                    // This is an exact double comparison, so a bill of 5000 with 5000 received is
                    // marked "T". A bill of 0 with no references is marked "T" too, because both
                    // values are 0.
                    if (Purchaseitem.BillAmt__IM_BillAmt == Purchaseitem.ReceivedAmount)
                    {
                        Purchaseitem.ReceivedClear = "T";
                    }

                    // Mtrs and TotalPcs come from Tb's per-invoice sums over the transaction
                    // lines.
                    Purchaseitem.TotalQty = Convert.ToDouble(reader["Mtrs"].ToString());
                    Purchaseitem.InvQty = Convert.ToDouble(reader["TotalPcs"].ToString());
                    // One extra helper call is made per row, keyed by invoice id and prefix, while
                    // the main reader is still open.
                    Purchaseitem.RcvdQty = Read_RcvdMTrs(Purchaseitem.Id__IM_Id,Purchaseitem.Prefix__IM_Prefix);
                    Purchaseitem.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
                    // IM_VoucherId and IM_PymtDays go through the same text conversion and must
                    // not be NULL.
                    Purchaseitem.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    Purchaseitem.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    Purchaseitem.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();
                    Purchaseitem.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                    Purchaseitem.Paid__IM_Paid = reader["IM_Paid"].ToString();
                    Purchaseitem.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();
                    // The agent commission is optional; a NULL or empty value leaves the property
                    // at its default.
                    if (reader["IM_AgentCommPer"] != null && reader["IM_AgentCommPer"].ToString() != "")
                    {
                        Purchaseitem.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(reader["IM_AgentCommPer"].ToString());
                    }

                    LstInvoice.Add(Purchaseitem);
                }
                // Reached only when every row converted; the connection in cn stays as
                // ConnectForReader returned it.
                reader.Close();
            }
            catch (Exception err)
            {
                // Closes a reader left open by a failure so it does not stay open on the shared
                // connection. Rows added before the failure remain in LstInvoice.
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
                // GetType().Name gives the runtime class name. The message has the form "Err ~
                // PurchaseDL ~  ReadAll_PurchaseListDress()  :   <message> Source : <source>".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // The exception is not rethrown. The user sees the message box before the log is
                // written, and the caller gets no signal apart from a shorter list.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
