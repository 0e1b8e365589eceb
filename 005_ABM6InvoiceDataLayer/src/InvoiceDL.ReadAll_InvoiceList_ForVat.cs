/*
 * Builds one MySQL query that lists sales invoices matching the optional filters of an
 * InvoiceFilter, and appends one Invoice per result row to the caller's list. The SQL is built in
 * stages. First comes an inner join of invoice_master with its account, city, tax-type and
 * invoice-type lookups and per-invoice piece totals. Then come the filter clauses, then left joins
 * that add received amounts, return amounts and a commission marker. Some filter values are bound
 * as command parameters while the text is built, so the command object must exist before the
 * filters run. The reader is then walked row by row, and errors are shown and logged rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Challan.Defination;
using System.Reflection;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using LorraTor;
using ABM6_Account.Defination;
using ABM6_Item.Defination;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Reference.Defination;
using ABM6_Reference.DataLayer;

namespace ABM6_Invoice.DataLayer
{
      public partial class InvoiceDL
      {
            /// <summary>
            /// Appends matching invoices to LstInvoice without clearing it first, so a caller that
            /// reuses a list gets the old and new rows together. The list is passed by ref but is
            /// never reassigned here. Rows arrive sorted by invoice date, then invoice number. On
            /// any exception the method returns normally, and the list holds only the invoices
            /// added before the failure.
            /// </summary>
            public void ReadAll_InvoiceList_ForVat(ref List<Invoice> LstInvoice, InvoiceFilter ObjInvoiceFilter)
            {
                  string strCommand = "";
                  string FromDate, ToDate;
                  MySqlCommand cmdSelect;
                  // Starts as null so the finally block can tell whether a reader was ever opened.
                  MySqlDataReader oReader = null;
                  try
                  {
                        // The connection goes into the class field cn. It is attached to the
                        // command only after the whole SQL text and its parameters are ready.
                        cn = objCmp.ConnectForReader(0);
                        // Created before any filter is added, because several filter branches
                        // register parameters on it while the text is still being built.
                        cmdSelect = new MySqlCommand();
                        strCommand = "";
                        // MySQL reads the yyyy-MM-dd form directly as a date literal. It is
                        // compared with date(M.IM_Date), which drops the time part, so invoices at
                        // any time on the ToDate day are included.
                        FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                        ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                        strCommand = " select * from ";
                        // The outer derived table, later aliased A, wraps the filtered invoice set
                        // so the receipt and return subqueries can be left-joined to it. M.*
                        // brings every invoice_master column the reader maps below. The aliases
                        // CustName, AgentName, City, SalesAcc and HasteName are the column names
                        // the reader asks for.
                        strCommand += "(select * from  (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName HasteName,  ";
                        strCommand += " TT.z_taxtype TaxType,IT.Z_InvType InvType,  AM3.AM_AccName Tax1AccName, AM4.AM_AccName Tax2AccName  ";
                        // These are inner joins. An invoice is dropped when its customer, agent,
                        // customer detail, sales account, haste account, tax type, invoice type or
                        // either tax account has no matching row. account_master appears five
                        // times under different aliases, one per role.
                        strCommand += "  from invoice_master M , account_master A, account_master B,account_detail C,account_master D,account_master E, ";
                        strCommand += " z_taxtype TT,z_invoicetype IT,  account_master AM3, account_master AM4 , ";
                        // Tb totals IT_Pcs per invoice id. Because Tb is inner-joined, an invoice
                        // with no invoice_transaction rows does not appear in the result at all.
                        strCommand += " (select sum(IT_Pcs) Pcs ,It_Id from invoice_transaction group by IT_Id ) Tb ";
                        strCommand += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_HasteId";
                        strCommand += "  and M.IM_TaxTypeId=TT.Z_Id and M.IM_InvoiceTypeId=IT.Z_Id ";
                        strCommand += " and M.IM_Tax1AccId = AM3.AM_AccId and M.IM_Tax2AccId = AM4.AM_AccId   ";
                        // Excludes invoices whose suffix is SR or whose prefix is AC. Under SQL
                        // comparison rules a NULL suffix or prefix also fails the != test, so
                        // those rows are excluded too.
                        strCommand += " and M.IM_Suffix != 'SR' and IM_Prefix != 'AC' and M.IM_Id = Tb.IT_Id";
                        // Chooses the date restriction. Only the value T opens the month-based
                        // branch. Null and every other value take the plain date range, which may
                        // also be limited to the current year.
                        if (ObjInvoiceFilter.LastYearFlag != null)
                        {
                              if (ObjInvoiceFilter.LastYearFlag == "T")
                              {
                                    // The opening parenthesis here is closed by whichever month
                                    // clause follows. The date range and the month test are
                                    // therefore OR-ed as one condition, and the filters ANDed
                                    // after it still apply to the whole.
                                    strCommand += " And (date(M.IM_Date) BETWEEN('" + FromDate + "') and ('" + ToDate + "')";
                                    if (ObjInvoiceFilter.AmiMonthId == 0)
                                    {
                                          // With AmiMonthId at zero, the month test covers 1 to
                                          // 12. Every non-null IM_Date satisfies that, so in this
                                          // case the date range does not narrow the result.
                                          strCommand += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";

                                    }
                                    else
                                    {
                                          // Matches by month number in any year. For a range from
                                          // a date in month 4 to one in month 6, invoices of
                                          // months 4 to 6 from every stored year are kept. If the
                                          // from month is later than the to month, for example 11
                                          // to 2, BETWEEN matches no month and only the date range
                                          // counts.
                                          strCommand += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                                    }
                              }
                              else
                              {
                                    // The IM_Year clause is added only when the whole filter range
                                    // lies within Company.FromDate and Company.ToDate. A range
                                    // that reaches outside them is filtered by date alone, so
                                    // invoices stored under other year values can appear.
                                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                                          strCommand += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";

                                    strCommand += " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                              }
                        }
                        else
                        {
                              if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                                    strCommand += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";

                              strCommand += " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                        }
                        

                        // FilterAccType decides which invoice column CustId is matched against:
                        // the customer column for Customer, the haste account for Haste. For any
                        // other type CustId is ignored, and a CustId of 0 means no account filter.
                        if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer" )
                        {
                              if (ObjInvoiceFilter.CustId != 0)
                              {
                                    strCommand = strCommand + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                              }
                        }
                        else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste" )
                        {
                              if (ObjInvoiceFilter.CustId != 0)
                              {
                                    strCommand = strCommand + " and M.IM_HasteId=" + ObjInvoiceFilter.CustId;
                              }
                        }
                        // An AgentId of 0 means no agent filter. The id is written into the SQL
                        // text directly, as are the amount, sales and user values below. The
                        // string filters are bound as parameters.
                        if (ObjInvoiceFilter.AgentId != 0)
                        {
                              strCommand = strCommand + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                        }
                        // InvType filters on IM_Prefix; both null and empty leave this clause off.
                        if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                        {
                              strCommand = strCommand + " and M.IM_Prefix = @InvType";
                              cmdSelect.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                        }
                        // When this test passes, the range is bound from strStartNum and
                        // strEndNum, not from InvoiceNo itself. A null bound is sent as an empty
                        // string.
                        if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                        {
                              strCommand = strCommand + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                              cmdSelect.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                              cmdSelect.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                        }
                        // LRNo has three cases. Empty means no filter, the literal text null
                        // selects invoices whose LR number is a single space, and any other value
                        // is a prefix match. A null LRNo is not equal to the empty string, so it
                        // reaches the prefix branch and binds an empty prefix, which matches every
                        // non-null LR number.
                        if (ObjInvoiceFilter.LRNo != "")
                        {
                              if (ObjInvoiceFilter.LRNo == "null")
                              {
                                    strCommand += " and M.IM_LRNo  = ' ' ";
                              }
                              else
                              {
                                    strCommand = strCommand + " and M.IM_LRNo like concat(@LRNo, '%')";
                                    cmdSelect.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo ?? "");
                              }
                        }
                        // BaleNo is matched anywhere inside IM_BaleNo, so a value of 12 also finds
                        // 112 and 123. A null BaleNo binds an empty pattern, which matches every
                        // non-null bale number.
                        if (ObjInvoiceFilter.BaleNo != "")
                        {
                              strCommand = strCommand + " and M.IM_BaleNo like concat('%', @BaleNo, '%')";
                              cmdSelect.Parameters.AddWithValue("@BaleNo", ObjInvoiceFilter.BaleNo ?? "");
                        }
                        // Uses the same markers as LRNo: the text null selects a transport of a
                        // single space, and any other value needs an exact match.
                        if (ObjInvoiceFilter.TransportName.ToString() != "")
                        {
                              if (ObjInvoiceFilter.TransportName == "null")
                              {
                                    strCommand += " and M.IM_Transport  = ' ' ";
                              }
                              else
                              {
                                    strCommand = strCommand + " and M.IM_Transport = @Transport";
                                    cmdSelect.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                              }
                        }
                        // -1 marks an unset bound. Both bounds are inclusive, so AmountFrom 500
                        // with AmountTo 1000 keeps bills of exactly 500 and exactly 1000.
                        if (ObjInvoiceFilter.AmountFrom != -1)
                        {
                              strCommand = strCommand + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom ;
                        }
                        if (ObjInvoiceFilter.AmountTo != -1)
                        {
                              strCommand = strCommand + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                        }
                        // Exact match on the cash/credit column; null or empty leaves it off.
                        if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                        {
                              strCommand = strCommand + " and M.IM_CashCredit = @CashCredit";
                              cmdSelect.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                        }
                        // City is tested on the customer's account_detail row joined above. The
                        // text null selects a city of a single space. A null City binds an empty
                        // string, so it matches only empty city values.
                        if (ObjInvoiceFilter.City != "")
                        {
                              if (ObjInvoiceFilter.City == "null")
                              {
                                    strCommand += " and C.AD_City  = ' ' "; 
                              }
                              else
                              {
                                    strCommand = strCommand + " and C.AD_City = @City";
                                    cmdSelect.Parameters.AddWithValue("@City", ObjInvoiceFilter.City ?? "");
                              }
                        }                        
                        // SalesId and UserId filter only when positive; zero and negative values
                        // leave them off.
                        if (ObjInvoiceFilter.SalesId > 0)
                        {
                              strCommand = strCommand + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                        }
                        if (ObjInvoiceFilter.UserId > 0)
                        {
                              strCommand = strCommand + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                        }
                        // Y keeps invoices whose received-challan flag is Y, and any other
                        // non-empty value keeps those whose flag is not Y. A NULL flag fails both
                        // tests under SQL comparison rules, so such invoices are dropped in either
                        // case.
                        if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                        {
                              if (ObjInvoiceFilter.ChallanRcvd == "Y")
                              {
                                    strCommand += " and M.IM_RcvdChallan = 'Y'";
                              }
                              else
                              {
                                    strCommand += " and M.IM_RcvdChallan != 'Y'";
                              }
                        }
                        // Only the value Due Bills adds a clause. Any other bill type returns the
                        // same rows as no bill type.
                        if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                        {
                              if (ObjInvoiceFilter.BillType == "Due Bills")
                              {
                                    // An invoice is due when its date plus IM_PymtDays days falls
                                    // on or before DueDate. Take an invoice dated ten days before
                                    // DueDate: with 30 payment days the due point is 20 days after
                                    // DueDate, so the invoice is left out; with 5 payment days it
                                    // is kept.
                                    strCommand = strCommand + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                              }
                        }                        
                        // The sort inside the derived table IM may be dropped by the server, so
                        // the outer query sorts again after the left joins below.
                        strCommand += " Order by M.IM_date, M.IM_InvoiceNo  ) IM";
                        // Adds IT_RefId for invoices that some invoice_transaction row of
                        // reference type AC points to. The group by yields at most one row per
                        // invoice, so this left join neither duplicates nor drops invoices.
                        strCommand += "    left join (select IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT on  IM.IM_Id = IT.IT_RefId)A ";
                        // Sums every I-type reference amount for the invoice except those flagged
                        // SR. NULL flags are allowed explicitly, because NOT IN alone would
                        // exclude them. Invoices with no such reference get NULLs in these
                        // columns.
                        strCommand += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'I' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) b on A.IM_Id = b.R_REfId";
                        // Sums only the SR-flagged I-type references into SRAmt. This alias C
                        // belongs to the outer level and is separate from the account_detail alias
                        // C inside the derived table.
                        strCommand += " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where  R_RefType = 'I' and R_Flag= 'SR' group by R_RefId) C on A.IM_Id = C.R_REfId";
                        strCommand += " Order by A.IM_Date, A.IM_InvoiceNo ";

                        cmdSelect.CommandText = strCommand;
                        cmdSelect.Connection = cn;
                        // The parameters registered during the build are sent with this execution.
                        // Every placeholder in the text has its AddWithValue call in the same
                        // branch, so a new filter must add both together.
                        oReader = cmdSelect.ExecuteReader();
                        while (oReader.Read())
                        {
                              // One Invoice per row. Columns are read by name, so the aliases in
                              // the SQL must match the names used here.
                              Invoice oInvoice = new Invoice();
                              // Unguarded conversions like this one throw when the column is NULL,
                              // because a NULL value's text is empty. The exception ends the loop
                              // at that row.
                              oInvoice.Id__IM_Id = Convert.ToInt64(oReader["IM_Id"].ToString());
                              oInvoice.MacId__IM_MacId = Convert.ToInt32(oReader["IM_MacId"].ToString());
                              oInvoice.RecordId__IM_RecId = Convert.ToInt32(oReader["IM_RecId"].ToString());
                              oInvoice.UserId__IM_UserId = Convert.ToInt32(oReader["IM_UserId"].ToString());
                              oInvoice.Type__IM_Type = oReader["IM_Type"].ToString();
                              oInvoice.Year__IM_Year = oReader["IM_Year"].ToString();
                              // Guarded reads test for empty text, which is how a NULL column
                              // shows up. On NULL the property keeps its default value, and the
                              // lookup name is read only together with its id.
                              if( oReader["IM_TaxTypeId"] != null && oReader["IM_TaxTypeId"].ToString() != "" )
                              {
                                    oInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(oReader["IM_TaxTypeId"].ToString());
                                    oInvoice.TaxTypeName = oReader["TaxType"].ToString();
                              }
                              if( oReader["IM_InvoiceTypeId"] != null && oReader["IM_InvoiceTypeId"].ToString() != "" )
                              {
                                    oInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(oReader["IM_InvoiceTypeId"].ToString());
                                    oInvoice.InvoiceTypeName = oReader["InvType"].ToString();
                              }
                              oInvoice.Prefix__IM_Prefix = oReader["IM_Prefix"].ToString();
                              oInvoice.Suffix__IM_Suffix = oReader["IM_Suffix"].ToString();
                              oInvoice.InvNo__IM_InvNo = Convert.ToInt32(oReader["IM_InvNo"].ToString());
                              if (oReader["IM_Date"] != null && oReader["IM_Date"].ToString() != "" )
                              {
                                    oInvoice.Date__IM_Date = Convert.ToDateTime(oReader["IM_Date"].ToString());
                              }
                              oInvoice.InvoiceNumber__IM_InvoiceNo = oReader["IM_InvoiceNo"].ToString();
                              if (oReader["IM_EntryDate"] != null && oReader["IM_EntryDate"].ToString() != "" )
                              {
                                    oInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(oReader["IM_EntryDate"].ToString());
                              }
                              oInvoice.OrderNo__IM_OrderNo = oReader["IM_OrderNo"].ToString();
                              oInvoice.ChallanNo__IM_ChallanNo = oReader["IM_ChallanNo"].ToString();
                              if (oReader["IM_ChallanDate"] != null && oReader["IM_ChallanDate"].ToString() != "")
                              {
                                    oInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(oReader["IM_ChallanDate"].ToString());
                              }
                              oInvoice.LRNo__IM_LRNo = oReader["IM_LRNo"].ToString();
                              if( oReader["IM_LRDate"] != null && oReader["IM_LRDate"].ToString() != "" )
                              {
                                    oInvoice.LRDate__IM_LRDate = Convert.ToDateTime(oReader["IM_LRDate"].ToString());
                              }
                              oInvoice.CustRefNo__IM_CustRefNo = oReader["IM_CustRefNo"].ToString();
                              oInvoice.OtherRef__IM_OtherRef = oReader["IM_OtherRef"].ToString();
                              oInvoice.BaleNo__IM_BaleNo = oReader["IM_BaleNo"].ToString();
                              oInvoice.NoOFBale__IM_NoOfBale = int.Parse(oReader["IM_NoOfBale"].ToString());
                              oInvoice.CashCredit__IM_CashCredit = oReader["IM_CashCredit"].ToString();
                              oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(oReader["IM_CPartyId"].ToString());
                              oInvoice.CustomerAdd__IM_CustAdd = oReader["IM_CustAdd"].ToString();
                              oInvoice.CustomerId__IM_CustId = int.Parse(oReader["IM_CustId"].ToString());
                              oInvoice.CustName = oReader["CustName"].ToString();
                              oInvoice.City = oReader["City"].ToString();
                              oInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(oReader["IM_SPartyId"].ToString());
                              oInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(oReader["IM_SalesAccId"].ToString());
                              oInvoice.SalesAccName = oReader["SalesAcc"].ToString();
                              if( oReader["IM_Tax1AccId"] != null && oReader["IM_Tax1AccId"].ToString() != "" )
                              {
                                    oInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(oReader["IM_Tax1AccId"].ToString());
                                    oInvoice.Tax1AccName = oReader["Tax1AccName"].ToString();
                              }
                              if( oReader["IM_Tax2AccId"] != null && oReader["IM_Tax2AccId"].ToString() != "" )
                              {
                                    oInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(oReader["IM_Tax2AccId"].ToString()); 
                                    oInvoice.Tax2AccName = oReader["Tax2AccName"].ToString();
                              }
                              oInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(oReader["IM_SalesDrAccId"].ToString());
                              oInvoice.AgentId__IM_AgentId = Convert.ToInt32(oReader["IM_AgentId"].ToString());
                              oInvoice.AgentName = oReader["AgentName"].ToString();
                              oInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(oReader["IM_SubAgentId"].ToString());
                              oInvoice.HasteId__IM_HasteId = Convert.ToInt32(oReader["IM_HasteId"].ToString());
                              oInvoice.HasteName = oReader["HasteName"].ToString();
                              oInvoice.TransportName__IM_Transport = oReader["IM_Transport"].ToString();
                              oInvoice.From__IM_From = oReader["IM_From"].ToString();
                              oInvoice.To__IM_To = oReader["IM_To"].ToString();
                              oInvoice.DeliveryAt__IM_DeliveryAt = oReader["IM_DeliveryAt"].ToString();
                              oInvoice.Freight__IM_Freight = oReader["IM_Freight"].ToString();
                              oInvoice.Weight__IM_Weight = oReader["IM_Weight"].ToString();
                              oInvoice.Courier__IM_Courier = oReader["IM_Courier"].ToString();
                              oInvoice.Insurance__IM_Insurance = oReader["IM_Insurance"].ToString();
                              oInvoice.Rno__IM_RNo = oReader["IM_Rno"].ToString();
                              oInvoice.Remarks1__IM_Remarks1 = oReader["IM_Remarks1"].ToString();
                              oInvoice.Remarks2__IM_Remarks2 = oReader["IM_Remarks2"].ToString();
                              oInvoice.Remarks3__IM_Remarks3 = oReader["IM_Remarks3"].ToString();
                              oInvoice.Note1__IM_Note1 = oReader["IM_Note1"].ToString();
                              oInvoice.Note2__IM_Note2 = oReader["IM_Note2"].ToString();
                              oInvoice.Note3__IM_Note3 = oReader["IM_Note3"].ToString();
                              oInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(oReader["IM_TotalAmt01"].ToString());
                              oInvoice.Charges01Desc__IM_Charges01Desc = oReader["IM_Charges01Desc"].ToString();
                              oInvoice.Charges01Perc__IM_Charges01Perc = oReader["IM_Charges01Perc"].ToString();
                              oInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(oReader["IM_Charges01Amt"].ToString());
                              oInvoice.Charges02Desc__IM_Charges02Desc = oReader["IM_Charges02Desc"].ToString();
                              oInvoice.Charges02Perc__IM_Charges02Perc = oReader["IM_Charges02Perc"].ToString();
                              oInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(oReader["IM_Charges02Amt"].ToString());
                              oInvoice.Charges03Desc__IM_Charges03Desc = oReader["IM_Charges03Desc"].ToString();
                              oInvoice.Charges03Perc__IM_Charges03Perc = oReader["IM_Charges03Perc"].ToString();
                              oInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(oReader["IM_Charges03Amt"].ToString());
                              oInvoice.Charges04Desc__IM_Charges04Desc = oReader["IM_Charges04Desc"].ToString();
                              oInvoice.Charges04Perc__IM_Charges04Perc = oReader["IM_Charges04Perc"].ToString();
                              oInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(oReader["IM_Charges04Amt"].ToString());
                              oInvoice.Charges05Desc__IM_Charges05Desc = oReader["IM_Charges05Desc"].ToString();
                              oInvoice.Charges05Perc__IM_Charges05Perc = oReader["IM_Charges05Perc"].ToString();
                              oInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(oReader["IM_Charges05Amt"].ToString());
                              oInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(oReader["IM_TotalAmt02"].ToString());
                              oInvoice.Tax01Desc__IM_Tax01Desc = oReader["IM_Tax01Desc"].ToString();
                              oInvoice.Tax01Perc__IM_Tax01Perc = oReader["IM_Tax01Perc"].ToString();
                              oInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(oReader["IM_Tax01Amt"].ToString());
                              oInvoice.Tax02Desc__IM_Tax02Desc = oReader["IM_Tax02Desc"].ToString();
                              oInvoice.Tax02Perc__IM_Tax02Perc = oReader["IM_Tax02Perc"].ToString();
                              oInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(oReader["IM_Tax02Amt"].ToString());
                              oInvoice.Tax03Des__IM_Tax03Desc = oReader["IM_Tax03Desc"].ToString();
                              oInvoice.Tax03Perc__IM_Tax03Perc = oReader["IM_Tax03Perc"].ToString();
                              oInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(oReader["IM_Tax03Amt"].ToString());
                              oInvoice.Tax04Desc__IM_Tax04Desc = oReader["IM_Tax04Desc"].ToString();
                              oInvoice.Tax04Perc__IM_Tax04Perc = oReader["IM_Tax04Perc"].ToString();
                              oInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(oReader["IM_Tax04Amt"].ToString());
                              oInvoice.Tax05Desc__IM_Tax05Desc = oReader["IM_Tax05Desc"].ToString();
                              oInvoice.Tax05Perc__IM_Tax05Perc = oReader["IM_Tax05Perc"].ToString();
                              oInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(oReader["IM_Tax05Amt"].ToString());
                              oInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(oReader["IM_TotalAmt03"].ToString());
                              oInvoice.Charges06Desc__IM_Charges06Desc = oReader["IM_Charges06Desc"].ToString();
                              oInvoice.Charges06Perc__IM_Charges06Perc = oReader["IM_Charges06Perc"].ToString();
                              oInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(oReader["IM_Charges06Amt"].ToString());
                              oInvoice.Charges07Desc__IM_Charges07Desc = oReader["IM_Charges07Desc"].ToString();
                              oInvoice.Charges07Perc__IM_Charges07Perc = oReader["IM_Charges07Perc"].ToString();
                              oInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(oReader["IM_Charges07Amt"].ToString());
                              oInvoice.Charges08Desc__IM_Charges08Desc = oReader["IM_Charges08Desc"].ToString();
                              oInvoice.Charges08Perc__IM_Charges08Perc = oReader["IM_Charges08Perc"].ToString();
                              oInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(oReader["IM_Charges08Amt"].ToString());
                              oInvoice.Charges09Desc__IM_Charges09Desc = oReader["IM_Charges09Desc"].ToString();
                              oInvoice.Charges09Perc__IM_Charges09Perc = oReader["IM_Charges09Perc"].ToString();
                              oInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(oReader["IM_Charges09Amt"].ToString());
                              oInvoice.Charges10Desc__IM_Charges10Desc = oReader["IM_Charges10Desc"].ToString();
                              oInvoice.Charges10Perc__IM_Charges10Perc = oReader["IM_Charges10Perc"].ToString();
                              oInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(oReader["IM_Charges10Amt"].ToString());
                              oInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(oReader["IM_TotalAmt04"].ToString());
                              oInvoice.tax06Desc__IM_Tax06Desc = oReader["IM_Tax06Desc"].ToString();
                              oInvoice.Tax06Perc__IM_Tax06Perc = oReader["IM_Tax06Perc"].ToString();
                              oInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(oReader["IM_Tax06Amt"].ToString());
                              oInvoice.tax07Desc__IM_Tax07Desc = oReader["IM_Tax07Desc"].ToString();
                              oInvoice.Tax07Perc__IM_Tax07Perc = oReader["IM_Tax07Perc"].ToString();
                              oInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(oReader["IM_Tax07Amt"].ToString());
                              oInvoice.tax08Desc__IM_Tax08Desc = oReader["IM_Tax08Desc"].ToString();
                              oInvoice.Tax08Perc__IM_Tax08Perc = oReader["IM_Tax08Perc"].ToString();
                              oInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(oReader["IM_Tax08Amt"].ToString());
                              oInvoice.tax09Desc__IM_Tax09Desc = oReader["IM_Tax09Desc"].ToString();
                              oInvoice.Tax09Perc__IM_Tax09Perc = oReader["IM_Tax09Perc"].ToString();
                              oInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(oReader["IM_Tax09Amt"].ToString());
                              oInvoice.tax10Desc__IM_Tax10Desc = oReader["IM_Tax10Desc"].ToString();
                              oInvoice.Tax10Perc__IM_Tax10Perc = oReader["IM_Tax10Perc"].ToString();
                              oInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(oReader["IM_Tax10Amt"].ToString());
                              oInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(oReader["IM_TotalAmt05"].ToString());
                              oInvoice.Charges11Desc__IM_Charges11Desc = oReader["IM_Charges11Desc"].ToString();
                              oInvoice.Charges11Perc__IM_Charges11Perc = oReader["IM_Charges11Perc"].ToString();
                              oInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(oReader["IM_Charges11Amt"].ToString());
                              oInvoice.Charges12Desc__IM_Charges12Desc = oReader["IM_Charges12Desc"].ToString();
                              oInvoice.Charges12Perc__IM_Charges12Perc = oReader["IM_Charges12Perc"].ToString();
                              oInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(oReader["IM_Charges12Amt"].ToString());
                              oInvoice.Charges13Desc__IM_Charges13Desc = oReader["IM_Charges13Desc"].ToString();
                              oInvoice.Charges13Perc__IM_Charges13Perc = oReader["IM_Charges13Perc"].ToString();
                              oInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(oReader["IM_Charges13Amt"].ToString());
                              oInvoice.Charges14Desc__IM_Charges14Desc = oReader["IM_Charges14Desc"].ToString();
                              oInvoice.Charges14Perc__IM_Charges14Perc = oReader["IM_Charges14Perc"].ToString();
                              oInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(oReader["IM_Charges14Amt"].ToString());
                              oInvoice.Charges15Desc__IM_Charges15Desc = oReader["IM_Charges15Desc"].ToString();
                              oInvoice.Charges15Perc__IM_Charges15Perc = oReader["IM_Charges15Perc"].ToString();
                              oInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(oReader["IM_Charges15Amt"].ToString());
                              oInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(oReader["IM_TotalAmt06"].ToString());
                              oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(oReader["IM_RndOff"].ToString());
                              oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(oReader["IM_BillAmt"].ToString());
                              // SRAmt comes from the return-reference join. With no SR references
                              // it is NULL and the property keeps its default.
                              if (oReader["SRAmt"] != null && oReader["SRAmt"].ToString() != "")
                              {
                                    oInvoice.SRAmt = Convert.ToDouble(oReader["SRAmt"].ToString());
                              }
                              // VoucherNo starts empty, so invoices without any receipt reference
                              // still carry an empty string rather than the default.
                              oInvoice.VoucherNo = "";
                              if (oReader["RcvdAmount"] != null && oReader["RcvdAmount"].ToString() != "")
                              {
                                    oInvoice.ReceivedAmount = Convert.ToDouble(oReader["RcvdAmount"].ToString());
                                    if (oReader["VchNO"] != null && oReader["VchNO"].ToString() != "")
                                    {
                                          oInvoice.VoucherNo = oReader["VchNO"].ToString();
                                    }
                                    else
                                    {
                                          oInvoice.VoucherNo = "";
                                    }
                              }
                              
                              // ReceivedAmount is set again here, and to 0 when no receipt
                              // reference exists. PendingAmount and the clear flag below depend on
                              // this value.
                              if (oReader["RcvdAmount"] != null && oReader["RcvdAmount"].ToString() != "")
                              {
                                    oInvoice.ReceivedAmount = Convert.ToDouble(oReader["RcvdAmount"].ToString());
                              }
                              else
                              {
                                    oInvoice.ReceivedAmount = 0;
                              }
                              // R_Date is present only when a receipt reference row was joined.
                              if (oReader["R_Date"] != null && oReader["R_Date"].ToString() != "")
                              {
                                    oInvoice.ReceivedDate = Convert.ToDateTime(oReader["R_Date"].ToString());
                              }

                              // The Chrg amounts and the net amount are read only for invoices
                              // with a positive receipt total. For all others they keep their
                              // defaults.
                              if (oInvoice.ReceivedAmount > 0)
                              {
                                    oInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(oReader["IM_Chrg1Amt"].ToString());
                                    oInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(oReader["IM_Chrg2Amt"].ToString());
                                    oInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(oReader["IM_Chrg3Amt"].ToString());
                                    oInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(oReader["IM_Chrg4Amt"].ToString());
                                    oInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(oReader["IM_Chrg5Amt"].ToString());
                                    oInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(oReader["IM_Chrg6Amt"].ToString());
                                    oInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(oReader["IM_Chrg7Amt"].ToString());
                                    oInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(oReader["IM_Chrg8Amt"].ToString());
                                    oInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(oReader["IM_Chrg9Amt"].ToString());
                                    oInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(oReader["IM_NetAmt"].ToString());
                              }
                              // Pcs is the per-invoice piece total from Tb.
                              if (oReader["Pcs"] != null && oReader["Pcs"].ToString() != "")
                              {
                                    oInvoice.TotalQty = Convert.ToDouble(oReader["Pcs"].ToString());
                              }
                              // Return amounts are not subtracted. A bill of 1000 with 400
                              // received gives 600 pending, and with 1200 received it gives -200.
                              oInvoice.PendingAmount = oInvoice.BillAmt__IM_BillAmt - oInvoice.ReceivedAmount;
                              // Uses exact double equality. 1000 received on a 1000 bill sets T,
                              // while an overpayment or any rounding difference leaves
                              // ReceivedClear unchanged.
                              if (oInvoice.BillAmt__IM_BillAmt == oInvoice.ReceivedAmount)
                              {
                                    oInvoice.ReceivedClear = "T";
                              }
                              oInvoice.AddInStock__IM_AddInStock = oReader["IM_AddInStock"].ToString();
                              oInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(oReader["IM_VoucherId"].ToString());
                              
                              oInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(oReader["IM_PymtDays"].ToString());
                              oInvoice.PaymentRemarks__IM_PaymentRemarks = oReader["IM_PaymentRemarks"].ToString();
                              if (oReader["IM_ChallanIds"] != null && oReader["IM_ChallanIds"].ToString() != "")
                              {
                                    oInvoice.ChallanId__IM_ChallanIds = oReader["IM_ChallanIds"].ToString();
                              }                             
                              oInvoice.Paid__IM_Paid = oReader["IM_Paid"].ToString();
                              oInvoice.Cleared__IM_Cleared = oReader["IM_Cleared"].ToString();
                              oInvoice.RcvdChallan__IM_RcvdChallan = oReader["IM_RcvdChallan"].ToString();
                              if (oReader["IM_AgentCommPer"] != null && oReader["IM_AgentCommPer"].ToString() != "")
                              {
                                    oInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(oReader["IM_AgentCommPer"].ToString());
                              }

                              // IT_RefId is non-null only when the AC-transaction join matched,
                              // and that join is on IM_Id. So a non-null value always equals the
                              // invoice id, and GenerateComm becomes T for every such invoice.
                              if (oReader["IT_RefId"] != null && oReader["IT_RefId"].ToString() != "")
                              {
                                    Int64 ItId = Convert.ToInt64(oReader["IT_RefId"].ToString());

                                    if (ItId == oInvoice.Id__IM_Id)
                                    {                                          
                                          oInvoice.GenerateComm = "T";
                                    }
                              }
                              // Each invoice is added as soon as it is built. That is why a
                              // failure on a later row leaves the earlier invoices in the list.
                              LstInvoice.Add(oInvoice);
                        }
                        // The reader is closed here after every row has been read. If an
                        // exception skips this line, the finally block closes it.
                        oReader.Close();
                  }
                  catch (Exception ex)
                  {

                        // The message records the class name, method name, exception text and
                        // exception source.
                        LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                        // The error is shown in a dialog and written to the log, then swallowed.
                        // The caller receives no exception, only the rows added before the
                        // failure.
                        MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                  }
                  finally
                  {
                        // The IsClosed test avoids a second Close after a normal run. The null
                        // test covers failures before ExecuteReader returned, such as while
                        // opening the connection or building the query.
                        if (oReader != null && !oReader.IsClosed)
                              oReader.Close();
                  }
            }
      }
}
