/*
 * Builds one MySQL query over invoice_master, adds the caller's filter conditions to it, and reads
 * the matching invoices into Invoice objects appended to a caller-supplied list. The inner query
 * inner-joins each invoice to its customer, agent, sales and haste account names, the customer's
 * city, and per-invoice piece and metre totals. Filter conditions are added as literal text or as
 * bound parameters. Two outer left joins then flag invoices referenced by 'AC' transaction lines
 * and attach cleared stock quantities. Rows are read in date and invoice-number order. Any
 * exception is shown in a message box and logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Invoice.Defination;
using LorraTor;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using Weldano;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL 
    {
        /// <summary>
        /// Appends to LstInvoice and never reassigns it, so entries already in the list are kept.
        /// Both arguments must be non-null. Several filter members are dereferenced with ToString
        /// or compared directly, so null values there raise exceptions that end up in the catch
        /// block. On an exception, rows read before the failure stay in the list and the caller
        /// gets no signal.
        /// </summary>
        public void ReadAll_InvoiceList_Inventory(ref List<Invoice> LstInvoice, InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the finally block can still close the reader when the
            // query or a row conversion throws.
            MySqlDataReader oRs = null;
            try
            {
                cn = objCmp.ConnectForReader(0);

                string StrCmd = "";
                List<MySqlParameter> lstParam = new List<MySqlParameter>();
                // Only the day part is kept. The query compares against date(M.IM_Date), so both
                // ends are whole days and inclusive, whatever time of day the filter dates carry.
                string StrFromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string StrTodate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                StrCmd = " select * from ";
                // The outermost select wraps an alias A, which itself wraps the filtered invoice
                // query IM. Every filter condition added below lands inside IM. The closing
                // parentheses and aliases are appended after the filters.
                StrCmd += "(select * from  (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName HasteName  ";
                // The comma joins together with the WHERE equalities act as inner joins. An
                // invoice is dropped unless it has a customer, an agent, an account_detail row, a
                // sales account, a haste account and at least one transaction line. If
                // account_detail holds several rows for one AD_AccId, the invoice appears once per
                // row.
                StrCmd += "  from invoice_master M , account_master A, account_master B,account_detail C,account_master D,account_master E, ";
                // Tb collapses all transaction lines of an invoice into one row, so Pcs and Mtrs
                // are per-invoice sums.
                StrCmd += " (select sum(IT_Pcs) Pcs ,sum(IT_Mtrs) Mtrs,It_Id from invoice_transaction group by IT_Id ) Tb ";
                StrCmd += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_HasteId and Tb.IT_Id = M.IM_Id ";
                // A null LastYearFlag takes the same path as any value other than "T": an optional
                // year match plus the plain date range.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // Opens a parenthesis that is closed by whichever month clause follows.
                        // The date range is therefore ORed with a month test, and an invoice from
                        // any year can pass.
                        StrCmd += " And (date(M.IM_Date) BETWEEN " + "('" + StrFromdate + "') and ('" + StrTodate + "')" + "";
                        // With AmiMonthId 0, month(M.IM_Date) between 1 and 12 holds for every
                        // invoice with a non-null date, so the date range no longer narrows the
                        // result.
                        if(ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            StrCmd += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Matches the given months in every year. For example, FromDate in
                            // month 4 and ToDate in month 6 keeps months 4 to 6 of any year. If
                            // FromDate.Month is above ToDate.Month, for example 11 and 2, BETWEEN
                            // matches nothing and only the date range applies.
                            StrCmd += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // The year column is matched only when the whole filter range lies inside
                        // Company.FromDate..Company.ToDate. A range that reaches outside relies on
                        // the date test alone.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            StrCmd += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        StrCmd += " and date(M.IM_Date) BETWEEN " + "('" + StrFromdate + "') and ('" + StrTodate + "')" + "";
                    }
                }
                else
                {
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        StrCmd += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    StrCmd += " and date(M.IM_Date) BETWEEN " + "('" + StrFromdate + "') and ('" + StrTodate + "')" + "";
                }

                // CustId does double duty. It filters the customer column when FilterAccType reads
                // "Customer" and the haste column when it reads "Haste". Any other type adds no
                // account filter. A CustId of 0 means no account filter.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        StrCmd += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        StrCmd += " and M.IM_HasteId=" + ObjInvoiceFilter.CustId + "";
                    }
                }

                // Only positive tax type ids filter. For AgentId below, any non-zero value,
                // negatives included, filters.
                if (ObjInvoiceFilter.TaxTypeId > 0)
                {
                    StrCmd += " and M.IM_TaxTypeId=" + ObjInvoiceFilter.TaxTypeId + "";
                }

                if (ObjInvoiceFilter.AgentId != 0)
                {
                    StrCmd += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + "";
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    // Bound as a parameter rather than inlined. Both null and empty InvType skip
                    // the prefix filter.
                    StrCmd = StrCmd + " and M.IM_Prefix = @InvType";
                    lstParam.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }

                // Added unconditionally. Rows whose IM_Suffix is NULL are excluded as well,
                // because != against NULL is not true in SQL.
                StrCmd += " and M.IM_Suffix != 'SR'";

                // InvoiceNo only switches the range on. The bounds come from strStartNum and
                // strEndNum and are bound as strings. A null bound becomes an empty string instead
                // of removing that side of the range.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    StrCmd +=  " and M.IM_InvoiceNo between " + " (@StartNum) and (@EndNum)";
                    lstParam.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    lstParam.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }
                
                // Empty means no filter. The literal text "null" selects invoices whose LR number
                // is a single space. Any other value is a prefix match. A null LRNo passes the
                // first test and binds "", which gives like '%' and keeps every non-null LR
                // number. A % or _ typed by the user acts as a wildcard.
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        StrCmd += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        StrCmd += " and M.IM_LRNo like concat(@LRNo, '%')";
                        lstParam.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo ?? ""));
                    }
                }

                // Same convention as LRNo: the literal "null" means a single-space value.
                // Otherwise the match is exact, not a prefix. A null TransportName throws here.
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        StrCmd += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                     StrCmd += " and M.IM_Transport = @Transport";
                     lstParam.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }
             
                // -1 is the "no bound" value for each end of the bill amount range. Any other
                // value, 0 included, is inlined as a limit.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    StrCmd += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    StrCmd += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    StrCmd += " and M.IM_CashCredit = @CashCredit";
                    lstParam.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }  
                // Filters on the joined account_detail city, not on an invoice column. A null City
                // binds "" and so matches only an empty city.
                if(ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        StrCmd += " and C.AD_City  = ' ' ";
                    }
                    else
                    {
                        StrCmd += " and C.AD_City = @City";
                        lstParam.Add(new MySqlParameter("@City", ObjInvoiceFilter.City ?? ""));
                    }
                }
                // Sales account and user ids filter only when positive. They are inlined as quoted
                // text, which MySQL converts back for the comparison.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    StrCmd += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    StrCmd += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }

                // A non-empty Complex compares IM_Remarks2 exactly. A null Complex passes the !=
                // "" test and binds "", so it keeps only empty remarks.
                if (ObjInvoiceFilter.Complex != "")
                {
                    StrCmd += " and M.IM_Remarks2= @Complex";
                    lstParam.Add(new MySqlParameter("@Complex", ObjInvoiceFilter.Complex ?? ""));
                }

                // "Y" keeps received challans. Any other non-empty value keeps the rest, except
                // rows where IM_RcvdChallan is NULL, because != does not match NULL.
                if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                {
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                    {
                        StrCmd += " and M.IM_RcvdChallan = 'Y'";
                    }
                    else
                    {
                        StrCmd += " and M.IM_RcvdChallan != 'Y'";
                    }
                }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // "Due Bills" is the only BillType that adds a condition. An invoice is due
                    // once IM_Date plus IM_PymtDays days is on or before DueDate. For example, 30
                    // payment days make an invoice due 30 days after its date. The '/' in this
                    // format is the current culture's date separator, unlike the literal '-' used
                    // for the range.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        StrCmd += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }

                  }
                // Closes IM and left-joins the distinct ids referenced by 'AC' transaction lines.
                // GROUP BY keeps at most one IT row per invoice, so no invoice is duplicated.
                // IT_RefId is NULL for invoices with no such line, and the row loop reads this to
                // set GenerateComm.
                StrCmd += "   ) IM   left join (select IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT on  IM.IM_Id = IT.IT_RefId)A ";
                // Adds per-invoice stock totals from rows signed '-', cleared 'T' and of voucher
                // type 'I'. Grouping by the constant sign still yields one row per S_Id. Invoices
                // with no such stock get a NULL Rcvdmtrs.
                StrCmd += " left join (Select sum(S_Qty) Rcvdmtrs,S_Id from stock_master where S_Qtysign = '-' and S_Cleared = 'T' and s_voucherType = 'I'  group by S_Id,S_QtySign) B  On B.S_Id = A.IM_ID ";
                // Sorts on the outer alias because the ordering columns come from the wrapped IM
                // query.
                StrCmd += "   Order by A.IM_date, A.IM_InvoiceNo  ";

                MySqlCommand sqlComd = new MySqlCommand(StrCmd, cn);
                // Only InvType, StartNum, EndNum, LRNo, Transport, CashCredit, City and Complex
                // are parameters. Every other filter value is already part of the command text.
                sqlComd.Parameters.AddRange(lstParam.ToArray());
                oRs = sqlComd.ExecuteReader();

                // Each row becomes one new Invoice. Columns are fetched by name from the SELECT *
                // list.
                while (oRs.Read())
                {
                    Invoice objDetailOfInvoice = new Invoice();
                    {
                        // A DBNull value turns into "" through ToString, and Convert or Parse of
                        // "" throws a FormatException. Each unguarded numeric or date column must
                        // therefore be non-null. A single such row stops the loop and sends
                        // control to the catch, leaving the rows read so far in the list.
                        objDetailOfInvoice.Id__IM_Id = System.Convert.ToInt64(oRs["IM_Id"].ToString());
                        objDetailOfInvoice.MacId__IM_MacId = System.Convert.ToInt32(oRs["IM_MacId"].ToString());
                        objDetailOfInvoice.RecordId__IM_RecId = System.Convert.ToInt32(oRs["IM_RecId"].ToString());
                        objDetailOfInvoice.UserId__IM_UserId = System.Convert.ToInt32(oRs["IM_UserId"].ToString());
                        objDetailOfInvoice.Type__IM_Type = oRs["IM_Type"].ToString();

                        // This guard is the pattern for nullable columns. The empty-string test
                        // catches DBNull, and a skipped property keeps whatever default Invoice
                        // gives it.
                        if (oRs["IM_TaxTypeId"] != null && oRs["IM_TaxTypeId"].ToString() != "")
                        {
                            objDetailOfInvoice.TaxTypeId__IM_TaxTypeId = System.Convert.ToInt32(oRs["IM_TaxTypeId"].ToString());
                        }

                        if (oRs["IM_InvoiceTypeId"] != null && oRs["IM_InvoiceTypeId"].ToString() != "")
                        {
                            objDetailOfInvoice.InvoiceTypeId__IM_InvoiceTypeId = System.Convert.ToInt32(oRs["IM_InvoiceTypeId"].ToString());
                        }
                        objDetailOfInvoice.Prefix__IM_Prefix = oRs["IM_Prefix"].ToString();
                        objDetailOfInvoice.Suffix__IM_Suffix = oRs["IM_Suffix"].ToString();
                        objDetailOfInvoice.Year__IM_Year = oRs["IM_Year"].ToString();
                        objDetailOfInvoice.InvNo__IM_InvNo = System.Convert.ToInt32(oRs["IM_InvNo"].ToString());
                        // Pcs and Mtrs come from the Tb sums. They are NULL only when every summed
                        // transaction value is NULL.
                        if (oRs["Pcs"] != null && oRs["Pcs"].ToString() != "")
                        {
                            objDetailOfInvoice.TotalQty = System.Convert.ToDouble(oRs["Pcs"].ToString());
                        }
                        if (oRs["Mtrs"] != null && oRs["Mtrs"].ToString() != "")
                        {
                            objDetailOfInvoice.Mtrs__IM_Mtrs = System.Convert.ToDouble(oRs["Mtrs"].ToString());
                        }
                        // Rcvdmtrs comes from the stock left join and is NULL when no qualifying
                        // stock row exists. RcvdQty is then left unset instead of becoming 0.
                        if(oRs["Rcvdmtrs"] != null && oRs["Rcvdmtrs"].ToString() != "")
                        {
                            objDetailOfInvoice.RcvdQty = System.Convert.ToDouble(oRs["Rcvdmtrs"].ToString());
                        }
  
                        if (oRs["IM_Date"] != null && oRs["IM_Date"].ToString() != "")
                        {
                            // The value is converted to text and parsed back. Both steps use the
                            // current culture, so the round trip depends on that culture reading
                            // its own format.
                            objDetailOfInvoice.Date__IM_Date = System.Convert.ToDateTime(oRs["IM_Date"].ToString());
                        }
                        objDetailOfInvoice.InvoiceNumber__IM_InvoiceNo = oRs["IM_InvoiceNo"].ToString();

                        if (oRs["IM_EntryDate"] != null && oRs["IM_EntryDate"].ToString() != "")
                        {
                            objDetailOfInvoice.EntryDate__IM_EntryDate = System.Convert.ToDateTime(oRs["IM_EntryDate"].ToString());
                        }
                        objDetailOfInvoice.OrderNo__IM_OrderNo = oRs["IM_OrderNo"].ToString();
                        objDetailOfInvoice.ChallanNo__IM_ChallanNo = oRs["IM_ChallanNo"].ToString();

                        if (oRs["IM_ChallanDate"] != null && oRs["IM_ChallanDate"].ToString() != "")
                        {
                            objDetailOfInvoice.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(oRs["IM_ChallanDate"].ToString());
                        }
                        objDetailOfInvoice.LRNo__IM_LRNo = oRs["IM_LRNo"].ToString();

                        if (oRs["IM_LRDate"] != null && oRs["IM_LRDate"].ToString() != "")
                        {
                            objDetailOfInvoice.LRDate__IM_LRDate = System.Convert.ToDateTime(oRs["IM_LRDate"].ToString());
                        }
                        objDetailOfInvoice.CustRefNo__IM_CustRefNo = oRs["IM_CustRefNo"].ToString();
                        objDetailOfInvoice.OtherRef__IM_OtherRef = oRs["IM_OtherRef"].ToString();
                        objDetailOfInvoice.BaleNo__IM_BaleNo = oRs["IM_BaleNo"].ToString();
                        // Bale count, customer id and the other unguarded integer ids below follow
                        // the rule above: a NULL in the database aborts the whole read.
                        objDetailOfInvoice.NoOFBale__IM_NoOfBale = int.Parse(oRs["IM_NoOfBale"].ToString());
                        objDetailOfInvoice.CashCredit__IM_CashCredit = oRs["IM_CashCredit"].ToString();

                        objDetailOfInvoice.PartyId__IM_CPartyId = System.Convert.ToInt32(oRs["IM_CPartyId"].ToString());
                        objDetailOfInvoice.CustomerAdd__IM_CustAdd = oRs["IM_CustAdd"].ToString();
                        objDetailOfInvoice.CustomerId__IM_CustId = int.Parse(oRs["IM_CustId"].ToString());
                        // CustName, City, SalesAcc, AgentName and HasteName are aliases from the
                        // inner joins, not invoice_master columns.
                        objDetailOfInvoice.CustName = oRs["CustName"].ToString();
                        objDetailOfInvoice.City = oRs["City"].ToString();

                        objDetailOfInvoice.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(oRs["IM_SPartyId"].ToString());
                        objDetailOfInvoice.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(oRs["IM_SalesAccId"].ToString());
                        objDetailOfInvoice.SalesAccName = oRs["SalesAcc"].ToString();

                        if (oRs["IM_Tax1AccId"] != null && oRs["IM_Tax1AccId"].ToString() != "")
                        {
                            objDetailOfInvoice.Tax1AccId__IM_Tax1AccId = System.Convert.ToInt32(oRs["IM_Tax1AccId"].ToString());
                        }
                        if (oRs["IM_Tax2AccId"] != null && oRs["IM_Tax2AccId"].ToString() != "")
                        {
                            objDetailOfInvoice.Tax2AccId__IM_Tax2AccId = System.Convert.ToInt32(oRs["IM_Tax2AccId"].ToString());
                        }
                        objDetailOfInvoice.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(oRs["IM_SalesDrAccId"].ToString());

                        objDetailOfInvoice.AgentId__IM_AgentId = System.Convert.ToInt32(oRs["IM_AgentId"].ToString());
                        objDetailOfInvoice.AgentName = oRs["AgentName"].ToString();
                        objDetailOfInvoice.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(oRs["IM_SubAgentId"].ToString());

                        objDetailOfInvoice.HasteId__IM_HasteId = System.Convert.ToInt32(oRs["IM_HasteId"].ToString());
                        objDetailOfInvoice.HasteName = oRs["HasteName"].ToString();

                        objDetailOfInvoice.TransportName__IM_Transport = oRs["IM_Transport"].ToString();
                        objDetailOfInvoice.From__IM_From = oRs["IM_From"].ToString();
                        objDetailOfInvoice.To__IM_To = oRs["IM_To"].ToString();
                        objDetailOfInvoice.DeliveryAt__IM_DeliveryAt = oRs["IM_DeliveryAt"].ToString();
                        objDetailOfInvoice.Freight__IM_Freight = oRs["IM_Freight"].ToString();
                        objDetailOfInvoice.Weight__IM_Weight = oRs["IM_Weight"].ToString();
                        objDetailOfInvoice.Courier__IM_Courier = oRs["IM_Courier"].ToString();
                        objDetailOfInvoice.Insurance__IM_Insurance = oRs["IM_Insurance"].ToString();
                        objDetailOfInvoice.Rno__IM_RNo = oRs["IM_Rno"].ToString();

                        objDetailOfInvoice.Remarks1__IM_Remarks1 = oRs["IM_Remarks1"].ToString();
                        objDetailOfInvoice.Remarks2__IM_Remarks2 = oRs["IM_Remarks2"].ToString();
                        objDetailOfInvoice.Remarks3__IM_Remarks3 = oRs["IM_Remarks3"].ToString();
                        objDetailOfInvoice.Note1__IM_Note1 = oRs["IM_Note1"].ToString();
                        objDetailOfInvoice.Note2__IM_Note2 = oRs["IM_Note2"].ToString();
                        objDetailOfInvoice.Note3__IM_Note3 = oRs["IM_Note3"].ToString();

                        // The invoice is stored as alternating running totals and charge or tax
                        // blocks. Each block has a description, a percentage kept as text, and an
                        // amount converted to double. All of these amounts are unguarded against
                        // NULL.
                        objDetailOfInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(oRs["IM_TotalAmt01"].ToString());
                        objDetailOfInvoice.Charges01Desc__IM_Charges01Desc = oRs["IM_Charges01Desc"].ToString();
                        objDetailOfInvoice.Charges01Perc__IM_Charges01Perc = oRs["IM_Charges01Perc"].ToString();
                        objDetailOfInvoice.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(oRs["IM_Charges01Amt"].ToString());
                        objDetailOfInvoice.Charges02Desc__IM_Charges02Desc = oRs["IM_Charges02Desc"].ToString();
                        objDetailOfInvoice.Charges02Perc__IM_Charges02Perc = oRs["IM_Charges02Perc"].ToString();
                        objDetailOfInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(oRs["IM_Charges02Amt"].ToString());
                        objDetailOfInvoice.Charges03Desc__IM_Charges03Desc = oRs["IM_Charges03Desc"].ToString();
                        objDetailOfInvoice.Charges03Perc__IM_Charges03Perc = oRs["IM_Charges03Perc"].ToString();
                        objDetailOfInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(oRs["IM_Charges03Amt"].ToString());
                        objDetailOfInvoice.Charges04Desc__IM_Charges04Desc = oRs["IM_Charges04Desc"].ToString();
                        objDetailOfInvoice.Charges04Perc__IM_Charges04Perc = oRs["IM_Charges04Perc"].ToString();
                        objDetailOfInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(oRs["IM_Charges04Amt"].ToString());
                        objDetailOfInvoice.Charges05Desc__IM_Charges05Desc = oRs["IM_Charges05Desc"].ToString();
                        objDetailOfInvoice.Charges05Perc__IM_Charges05Perc = oRs["IM_Charges05Perc"].ToString();
                        objDetailOfInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(oRs["IM_Charges05Amt"].ToString());

                        objDetailOfInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(oRs["IM_TotalAmt02"].ToString());
                        objDetailOfInvoice.Tax01Desc__IM_Tax01Desc = oRs["IM_Tax01Desc"].ToString();
                        objDetailOfInvoice.Tax01Perc__IM_Tax01Perc = oRs["IM_Tax01Perc"].ToString();
                        objDetailOfInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(oRs["IM_Tax01Amt"].ToString());
                        objDetailOfInvoice.Tax02Desc__IM_Tax02Desc = oRs["IM_Tax02Desc"].ToString();
                        objDetailOfInvoice.Tax02Perc__IM_Tax02Perc = oRs["IM_Tax02Perc"].ToString();
                        objDetailOfInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(oRs["IM_Tax02Amt"].ToString());
                        objDetailOfInvoice.Tax03Des__IM_Tax03Desc = oRs["IM_Tax03Desc"].ToString();
                        objDetailOfInvoice.Tax03Perc__IM_Tax03Perc = oRs["IM_Tax03Perc"].ToString();
                        objDetailOfInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(oRs["IM_Tax03Amt"].ToString());
                        objDetailOfInvoice.Tax04Desc__IM_Tax04Desc = oRs["IM_Tax04Desc"].ToString();
                        objDetailOfInvoice.Tax04Perc__IM_Tax04Perc = oRs["IM_Tax04Perc"].ToString();
                        objDetailOfInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(oRs["IM_Tax04Amt"].ToString());
                        objDetailOfInvoice.Tax05Desc__IM_Tax05Desc = oRs["IM_Tax05Desc"].ToString();
                        objDetailOfInvoice.Tax05Perc__IM_Tax05Perc = oRs["IM_Tax05Perc"].ToString();
                        objDetailOfInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(oRs["IM_Tax05Amt"].ToString());

                        objDetailOfInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(oRs["IM_TotalAmt03"].ToString());
                        objDetailOfInvoice.Charges06Desc__IM_Charges06Desc = oRs["IM_Charges06Desc"].ToString();
                        objDetailOfInvoice.Charges06Perc__IM_Charges06Perc = oRs["IM_Charges06Perc"].ToString();
                        objDetailOfInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(oRs["IM_Charges06Amt"].ToString());
                        objDetailOfInvoice.Charges07Desc__IM_Charges07Desc = oRs["IM_Charges07Desc"].ToString();
                        objDetailOfInvoice.Charges07Perc__IM_Charges07Perc = oRs["IM_Charges07Perc"].ToString();
                        objDetailOfInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(oRs["IM_Charges07Amt"].ToString());
                        objDetailOfInvoice.Charges08Desc__IM_Charges08Desc = oRs["IM_Charges08Desc"].ToString();
                        objDetailOfInvoice.Charges08Perc__IM_Charges08Perc = oRs["IM_Charges08Perc"].ToString();
                        objDetailOfInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(oRs["IM_Charges08Amt"].ToString());
                        objDetailOfInvoice.Charges09Desc__IM_Charges09Desc = oRs["IM_Charges09Desc"].ToString();
                        objDetailOfInvoice.Charges09Perc__IM_Charges09Perc = oRs["IM_Charges09Perc"].ToString();
                        objDetailOfInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(oRs["IM_Charges09Amt"].ToString());
                        objDetailOfInvoice.Charges10Desc__IM_Charges10Desc = oRs["IM_Charges10Desc"].ToString();
                        objDetailOfInvoice.Charges10Perc__IM_Charges10Perc = oRs["IM_Charges10Perc"].ToString();
                        objDetailOfInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(oRs["IM_Charges10Amt"].ToString());

                        objDetailOfInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(oRs["IM_TotalAmt04"].ToString());
                        objDetailOfInvoice.tax06Desc__IM_Tax06Desc = oRs["IM_Tax06Desc"].ToString();
                        objDetailOfInvoice.Tax06Perc__IM_Tax06Perc = oRs["IM_Tax06Perc"].ToString();
                        objDetailOfInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(oRs["IM_Tax06Amt"].ToString());
                        objDetailOfInvoice.tax07Desc__IM_Tax07Desc = oRs["IM_Tax07Desc"].ToString();
                        objDetailOfInvoice.Tax07Perc__IM_Tax07Perc = oRs["IM_Tax07Perc"].ToString();
                        objDetailOfInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(oRs["IM_Tax07Amt"].ToString());
                        objDetailOfInvoice.tax08Desc__IM_Tax08Desc = oRs["IM_Tax08Desc"].ToString();
                        objDetailOfInvoice.Tax08Perc__IM_Tax08Perc = oRs["IM_Tax08Perc"].ToString();
                        objDetailOfInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(oRs["IM_Tax08Amt"].ToString());
                        objDetailOfInvoice.tax09Desc__IM_Tax09Desc = oRs["IM_Tax09Desc"].ToString();
                        objDetailOfInvoice.Tax09Perc__IM_Tax09Perc = oRs["IM_Tax09Perc"].ToString();
                        objDetailOfInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(oRs["IM_Tax09Amt"].ToString());
                        objDetailOfInvoice.tax10Desc__IM_Tax10Desc = oRs["IM_Tax10Desc"].ToString();
                        objDetailOfInvoice.Tax10Perc__IM_Tax10Perc = oRs["IM_Tax10Perc"].ToString();
                        objDetailOfInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(oRs["IM_Tax10Amt"].ToString());

                        objDetailOfInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(oRs["IM_TotalAmt05"].ToString());
                        objDetailOfInvoice.Charges11Desc__IM_Charges11Desc = oRs["IM_Charges11Desc"].ToString();
                        objDetailOfInvoice.Charges11Perc__IM_Charges11Perc = oRs["IM_Charges11Perc"].ToString();
                        objDetailOfInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(oRs["IM_Charges11Amt"].ToString());
                        objDetailOfInvoice.Charges12Desc__IM_Charges12Desc = oRs["IM_Charges12Desc"].ToString();
                        objDetailOfInvoice.Charges12Perc__IM_Charges12Perc = oRs["IM_Charges12Perc"].ToString();
                        objDetailOfInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(oRs["IM_Charges12Amt"].ToString());
                        objDetailOfInvoice.Charges13Desc__IM_Charges13Desc = oRs["IM_Charges13Desc"].ToString();
                        objDetailOfInvoice.Charges13Perc__IM_Charges13Perc = oRs["IM_Charges13Perc"].ToString();
                        objDetailOfInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(oRs["IM_Charges13Amt"].ToString());
                        objDetailOfInvoice.Charges14Desc__IM_Charges14Desc = oRs["IM_Charges14Desc"].ToString();
                        objDetailOfInvoice.Charges14Perc__IM_Charges14Perc = oRs["IM_Charges14Perc"].ToString();
                        objDetailOfInvoice.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(oRs["IM_Charges14Amt"].ToString());
                        objDetailOfInvoice.Charges15Desc__IM_Charges15Desc = oRs["IM_Charges15Desc"].ToString();
                        objDetailOfInvoice.Charges15Perc__IM_Charges15Perc = oRs["IM_Charges15Perc"].ToString();
                        objDetailOfInvoice.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(oRs["IM_Charges15Amt"].ToString());

                        objDetailOfInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(oRs["IM_TotalAmt06"].ToString());
                        objDetailOfInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(oRs["IM_RndOff"].ToString());
                        objDetailOfInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(oRs["IM_BillAmt"].ToString());

                        // The NetAmt check also guards the nine Chrg amounts. A NULL NetAmt leaves
                        // all ten at their defaults. A present NetAmt with any NULL Chrg amount
                        // throws.
                        if (oRs["IM_NetAmt"] != null && oRs["IM_NetAmt"].ToString() != "")
                        {
                            objDetailOfInvoice.Chrg1Amt__IM_Chrg1Amt = System.Convert.ToDouble(oRs["IM_Chrg1Amt"].ToString());
                            objDetailOfInvoice.Chrg2Amt__IM_Chrg2Amt = System.Convert.ToDouble(oRs["IM_Chrg2Amt"].ToString());
                            objDetailOfInvoice.Chrg3Amt__IM_Chrg3Amt = System.Convert.ToDouble(oRs["IM_Chrg3Amt"].ToString());
                            objDetailOfInvoice.Chrg4Amt__IM_Chrg4Amt = System.Convert.ToDouble(oRs["IM_Chrg4Amt"].ToString());
                            objDetailOfInvoice.Chrg5Amt__IM_Chrg5Amt = System.Convert.ToDouble(oRs["IM_Chrg5Amt"].ToString());
                            objDetailOfInvoice.Chrg6Amt__IM_Chrg6Amt = System.Convert.ToDouble(oRs["IM_Chrg6Amt"].ToString());
                            objDetailOfInvoice.Chrg7Amt__IM_Chrg7Amt = System.Convert.ToDouble(oRs["IM_Chrg7Amt"].ToString());
                            objDetailOfInvoice.Chrg8Amt__IM_Chrg8Amt = System.Convert.ToDouble(oRs["IM_Chrg8Amt"].ToString());
                            objDetailOfInvoice.Chrg9Amt__IM_Chrg9Amt = System.Convert.ToDouble(oRs["IM_Chrg9Amt"].ToString());
                            objDetailOfInvoice.NetAmt__IM_NetAmt = System.Convert.ToDouble(oRs["IM_NetAmt"].ToString());
                        }

                       
                        objDetailOfInvoice.AddInStock__IM_AddInStock = oRs["IM_AddInStock"].ToString();
                        // Voucher id is read as a 64-bit value, like the invoice id. Payment days
                        // is the same column the "Due Bills" filter adds to IM_Date.
                        objDetailOfInvoice.VoucherId__IM_VoucherId = System.Convert.ToInt64(oRs["IM_VoucherId"].ToString());
                        objDetailOfInvoice.PymtDays__IM_PymtDays = System.Convert.ToInt32(oRs["IM_PymtDays"].ToString());
                        objDetailOfInvoice.PaymentRemarks__IM_PaymentRemarks = oRs["IM_PaymentRemarks"].ToString();

                        // ChallanIds is kept as raw text. It is assigned only when non-empty, so
                        // the Invoice default survives a NULL.
                        if (oRs["IM_ChallanIds"] != null && oRs["IM_ChallanIds"].ToString() != "")
                        {
                            objDetailOfInvoice.ChallanId__IM_ChallanIds =(oRs["IM_ChallanIds"].ToString());
                        }
                        objDetailOfInvoice.Paid__IM_Paid = oRs["IM_Paid"].ToString();
                        objDetailOfInvoice.Cleared__IM_Cleared = oRs["IM_Cleared"].ToString();

                        objDetailOfInvoice.RcvdChallan__IM_RcvdChallan = oRs["IM_RcvdChallan"].ToString();
                         
                        if (oRs["IM_AgentCommPer"] != null && oRs["IM_AgentCommPer"].ToString() != "")
                        {

                            objDetailOfInvoice.AgentCommPer__IM_AgentCommPer = System.Convert.ToDouble(oRs["IM_AgentCommPer"].ToString());
                        }
                        // IT_RefId is non-null only when the 'AC' left join found a transaction
                        // referencing this invoice. GenerateComm is then set to "T". Otherwise it
                        // is left untouched.
                        if (oRs["IT_RefId"] != null && oRs["IT_RefId"].ToString() != "")
                        {

                            Int64 id = System.Convert.ToInt64(oRs["IT_RefId"].ToString());

                            if (id == objDetailOfInvoice.Id__IM_Id)
                            {
                                objDetailOfInvoice.GenerateComm = "T";
                            }
                        }
                    }
                    // The object is added only after every field has converted. A row that throws
                    // midway is never added.
                    LstInvoice.Add(objDetailOfInvoice);
                }

                // Normal-path close. The finally block checks IsClosed so the reader is not closed
                // a second time.
                oRs.Close();
            }
            catch (Exception ex)
            {
                // The message carries the runtime class name, this method's name, the exception
                // text and its source. It is shown to the user first and then written to the
                // exception log. The exception is swallowed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Runs on both the normal and the failing path. A null reader means the failure
                // happened before ExecuteReader returned.
                if (oRs != null && !oRs.IsClosed)
                {
                    oRs.Close();
                }
            }
        }
    }
}
