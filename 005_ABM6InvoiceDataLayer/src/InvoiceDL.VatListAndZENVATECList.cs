/*
 * Two report readers build a MySQL query for invoices, run it through a data adapter and return
 * the rows in the caller's DataTable. Each one opens the shared connection field cn through
 * objCmp.ConnectForReader() and then grows a SQL string step by step. Filters are added only for
 * fields of the InvoiceFilter that are set: the date or financial-year range, account ids, text
 * fields and amount bounds. Text values go in as named parameters, while numeric ids are joined
 * straight into the SQL text. Receipt totals come from the reference table and are used to work
 * out outstanding amounts. Any exception is shown in a message box and written to the exception
 * log instead of being passed to the caller.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;

using LorraTor;
using Weldano;
using MySql.Data.MySqlClient;
using System.Windows.Forms;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        #region ReadAll_SalesReturnVatList_Datatable
        /// <summary>
        /// Lists sales-return invoices (suffix 'SR') that match the filter, with their received and
        /// on-account amounts. Rows are added to the DataTable the caller passes in, and the method
        /// does not clear it first.
        /// </summary>
        public void ReadAll_SalesReturnVatList_Datatable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The connection is stored in the class field cn, so the command and adapter below
                // use whatever connection this call opened.
                cn = objCmp.ConnectForReader();

                String cmd;
                MySqlCommand oCmd = new MySqlCommand();
                string NewLine = Environment.NewLine;

                // These ISO strings are compared with date(M.IM_Date), so the time part of the
                // filter dates is dropped.
                string a = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string b = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                cmd = "";
                // The outer select wraps the filtered invoice set A. When no reference row
                // matches, ifnull gives RcvdAmt 0 and InvNo '', so OnAccAmt equals the bill
                // amount. For example, a bill of 1000 with 400 received gives OnAccAmt 600.
                cmd = "select A.*,ifnull(R.RcvdAmt,0) RcvdAmt ,ifnull(R.InvNo,'') InvNo,(A.IM_BillAmt - ifnull(R.RcvdAmt,0)) OnAccAmt  from  " + NewLine;
                // account_master is joined under four aliases, which give the customer, agent,
                // sales account and haste names. Each join is an inner join, so an invoice whose
                // id points to no account row is left out of the list.
                cmd += " ( select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName HasteName  " + NewLine;
                // PendingAmt is the bill amount minus the net and gross amounts taken from the
                // invoice row itself. It does not use the reference table.
                cmd += " ,(M.IM_BillAmt - M.IM_NetAmt - M.IM_GrAmt) PendingAmt from invoice_master M , account_master A, account_master B,account_detail C,account_master D,account_master E , " + NewLine;
                // Tb gives one row per invoice, holding the total pieces and metres of all its
                // lines, so joining it does not repeat invoice rows.
                cmd += " (select sum(IT_Pcs) Pcs ,sum(IT_Mtrs) Mtrs,It_Id from invoice_transaction group by IT_Id ) Tb " + NewLine;
                cmd += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_HasteId and Tb.IT_Id = M.IM_Id  " + NewLine;


                // A null LastYearFlag and any value other than "T" lead to the same filter: a date
                // range, plus a year restriction when the range lies inside the company's
                // financial year.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // With month ids of 1 to 12, every row that has a date passes, so this
                        // branch puts no date limit on the list.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            cmd += "  and month(M.IM_Date)  between ('" + "1" + "') and ('" + "12" + "')   " + NewLine;
                        }
                        else
                        {
                            // Month and day are tested together. A row must fall within the
                            // month-day range, independent of year.
                            cmd += "  and date_format(M.IM_Date,'%m%d')  between ('" + ObjInvoiceFilter.FromDate.ToString("MMdd") + "') and ('" + ObjInvoiceFilter.ToDate.ToString("MMdd") + "')   " + Environment.NewLine;

                        }
                    }
                    else
                    {
                        // The IM_Year condition is added only when the whole requested range falls
                        // inside the company's current financial year. A range that reaches past
                        // it is matched on dates alone, across every year.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            cmd += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        cmd += " and date(M.IM_Date) BETWEEN ('" + a + "') and ('" + b + "')" + NewLine;
                    }
                }
                else
                {
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        cmd += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    cmd += " and date(M.IM_Date) BETWEEN ('" + a + "') and ('" + b + "')" + NewLine;
                }


                // CustId is tested with != 0, but the other ids below are tested with > 0. A
                // negative customer id is therefore still added as a filter.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    cmd += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + NewLine;
                }
                if (ObjInvoiceFilter.HasteId > 0)
                {
                    cmd += " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + NewLine;
                }
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    cmd += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + NewLine;
                }

                // This condition sits inside the filtered subquery, so only sales-return invoices
                // reach the reference join.
                cmd += " and M.IM_Suffix = 'SR' " + NewLine;

                // The check is on InvoiceNo, but the bounds come from strStartNum and strEndNum.
                // Both must be set whenever InvoiceNo is non-empty.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    cmd += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + NewLine;
                    oCmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    oCmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }

                // The literal text "null" is a marker here. It selects rows whose LR number is a
                // single space, not rows where the column is SQL NULL.
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        cmd += " and M.IM_LRNo  = ' ' " + NewLine;
                    }
                    else
                    {
                        // The trailing % makes this a prefix match, so "LR12" also matches
                        // "LR123".
                        cmd += " and M.IM_LRNo like @LRNo" + NewLine;
                        oCmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                    }
                }

                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        cmd += " and M.IM_Transport  = ' ' " + NewLine;
                    }
                    else
                    {
                        cmd += " and M.IM_Transport = @TransportName" + NewLine;
                        oCmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                    }

                }




                // -1 means no lower bound, and AmountTo below uses the same rule. Any other value,
                // zero included, becomes a condition.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    cmd += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + NewLine;
                }


                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    cmd += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + NewLine;
                }
                // Both null and empty mean no cash/credit filter, so the comparison never runs
                // against an unset value.
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    cmd += " and M.IM_CashCredit = @CashCredit" + NewLine;
                    oCmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }


                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        cmd += " and C.AD_City  = ' ' " + NewLine;
                    }
                    else
                    {
                        cmd += " and C.AD_City = @City" + NewLine;
                        oCmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }

                // The numeric SalesId is quoted as a string, and MySQL converts it back for the
                // comparison with the id column.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    cmd += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + NewLine;
                }



                if (ObjInvoiceFilter.UserId > 0)
                {
                    cmd += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + NewLine;
                }


                // This closes derived table A, so every condition above applies before the
                // reference totals are joined.
                cmd += "  ) A  " + NewLine;
                // R adds up the SR reference amounts for each sales return and joins them to the
                // referenced entries by type and id. group_concat gathers those entries' numbers
                // into a single InvNo string.
                cmd += "   left join ( select  sum(SR.R_Amt) RcvdAmt,SR.R_Id,group_Concat(I.R_No) InvNo from reference SR ,reference I " + NewLine;
                cmd += " where SR.R_Type = 'SR' and SR.R_RefType =  I.R_Type and SR.R_RefId = I.R_Id group by SR.R_Id ) R " + NewLine;
                cmd += " on A.IM_Id = R.R_Id " + NewLine;

                cmd += "   Order by A.IM_date,A.IM_InvoiceNo  " + NewLine;

                oCmd.CommandText = cmd;
                oCmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(oCmd);
                // Fill adds rows to the existing table. Calling this twice with the same table
                // lists the rows twice.
                da.Fill(dt);

              

                cn.Close();
            }
            catch (Exception ex)
            {
                // The log text names the class and the method that failed. The caller gets no
                // exception back, and dt keeps whatever was filled before the error.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion





        #region ReadAll_InvoiceList_ZENVATEC
        /// <summary>
        /// Lists ordinary sales invoices, excluding prefixes AC and SR and suffix SR, with pieces,
        /// metres, received, sales-return and pending amounts. The caller's reference is replaced
        /// by a new DataTable.
        /// </summary>
        public void ReadAll_InvoiceList_ZENVATEC(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                String cmd;
                MySqlCommand oCmd = new MySqlCommand();
                string NewLine = Environment.NewLine;
                cmd = "";
                string a = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string b = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // PendAmt subtracts both receipts and sales-return credits from the bill. For
                // example, a bill of 1000 with 600 received and 100 returned leaves 300. CommId
                // turns a null commission id into 0.
                cmd = " select *, (A.IM_BillAmt -IFNULL(B.RcvdAmt,0) - IFNULL(C.SrAmt,0)) PendAmt,ifnull(A.IM_CommId,0) CommId from " + Environment.NewLine;
                cmd += " ( select IM.*,ifnull(TBP.Pcs,0) Pcs,ifnull(TBM.Mtrs,0) Mtrs from  " + Environment.NewLine;
                // The shown invoice number joins prefix and number with a dash, and adds the
                // add-in-stock suffix only when it is non-empty. For example, prefix "GS" and
                // number 45 give "GS-45", and with suffix "A" they give "GS-45-A".
                cmd += "   ( select M.*,concat(M.IM_Prefix,'-',if(IM_AddInStock= '',IM_InvoiceNo,concat(IM_InvoiceNo,'-',IM_AddInStock))) InvoiceNo , A.Am_AccName CustName ,B.AM_AccName AgentName,T.AM_AccName TransportName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName HasteName ,SD.AD_TaxForm,MJ.AM_AccName MajoorName " + Environment.NewLine;
                cmd += "  from invoice_master M , account_master A, account_master B,account_detail C,account_master D,account_master E, account_master T,account_detail SD,account_master MJ " + Environment.NewLine;
                // Joining every invoice line lets the item and unit filters test single lines. The
                // group by further down folds the result back to one row per invoice.
                cmd += " ,invoice_transaction IT";
                cmd += " where  M.IM_CustId=A.AM_AccId AND M.IM_CPartyId=MJ.AM_AccId and M.IM_AgentId= B.Am_AccId and M.IM_TransportId = T.Am_AccId and M.IM_CustId = C.AD_AccId and M.IM_SalesAccId = SD.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccID = M.IM_HasteId";
                // Unlike the sales-return list, this excludes sales returns by both prefix and
                // suffix, and it also drops AC invoices.
                cmd += " And M.IM_Prefix Not In ('AC','SR') and M.IM_Suffix != 'SR' " + Environment.NewLine;
                cmd += " and M.IM_Id = IT.IT_Id  ";

                // A positive EditId picks that one invoice and skips all the date and year logic.
                // The remaining filters still apply to it.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    cmd += " And M.IM_Id = " + ObjInvoiceFilter.EditId;
                }

                else { 

                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {

                        // This opens a bracket that is closed by one of the two month clauses
                        // below. An invoice passes if it falls in the date range or in the month
                        // range.
                        cmd += " And (date(M.IM_Date) BETWEEN('" + a + "') and ('" + b + "')";
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            // The month clause matches every dated row, so the OR makes the date
                            // range have no effect.
                            cmd += "  or month(M.IM_Date)  between ('" + "1" + "') and ('" + "12" + "')  ) " + Environment.NewLine;
                        }
                        else
                        {
                            // Only the month numbers of the filter dates are used, in any year. A
                            // range from April to June keeps months 4 to 6. A range that wraps
                            // past December, such as 11 to 2, matches nothing through this clause.
                            cmd += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) " + Environment.NewLine;
                        }
                    }
                    else
                    {
                        // As in the sales-return list, the year restriction is added only when
                        // both filter dates lie inside the company's financial year.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            cmd += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        cmd += " and date(M.IM_Date) BETWEEN ('" + a + "') and ('" + b + "')";
                    }
                }
                else
                {

                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        cmd += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    cmd += " and date(M.IM_Date) BETWEEN ('" + a + "') and ('" + b + "')";

                }

                }

                if (ObjInvoiceFilter.CustId != 0)
                {
                    cmd += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                // Cust2Id filters the counter-party id, which is the same column that supplies
                // MajoorName.
                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    cmd += " and M.IM_CPartyId=" + ObjInvoiceFilter.Cust2Id;
                }
                if (ObjInvoiceFilter.Courier != null && ObjInvoiceFilter.Courier != "")
                {
                    cmd += " and M.IM_Courier = @Courier";
                    oCmd.Parameters.AddWithValue("@Courier", ObjInvoiceFilter.Courier);
                }
                if (ObjInvoiceFilter.HasteId > 0)
                {
                    cmd += " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId;
                }
                if (ObjInvoiceFilter.TaxTypeId > 0)
                {
                    cmd += " and M.IM_TaxTypeId=" + ObjInvoiceFilter.TaxTypeId;
                }

                if (ObjInvoiceFilter.SalesManId > 0 )
                {
                    cmd += " and M.IM_SalesManId=" + ObjInvoiceFilter.SalesManId;
                }


                if (ObjInvoiceFilter.AgentId > 0)
                {
                    cmd += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }
                if (ObjInvoiceFilter.TransportId > 0 )
                {
                    cmd += " and M.IM_TransportId=" + ObjInvoiceFilter.TransportId;
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    cmd += " and M.IM_Prefix = @InvType";
                    oCmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }




                // "Y" selects approved invoices. Any other non-empty value selects the rest,
                // including rows where the column is NULL.
                if (ObjInvoiceFilter.GSTApproved != null && ObjInvoiceFilter.GSTApproved != "")
                {
                    if (ObjInvoiceFilter.GSTApproved == "Y")
                    {
                        cmd += " and M.IM_GSTApproved = 'Y'" + NewLine;
                    }
                    else
                    {
                        // The isnull test is needed because != 'Y' alone is never true for NULL
                        // values in SQL.
                        cmd += " and (M.IM_GSTApproved != 'Y' or isnull(M.IM_GSTApproved)) ";
                    }
                }




                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    cmd += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    oCmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    oCmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }

                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        cmd += " and M.IM_LRNo  = ' ' " + NewLine;
                    }
                    else
                    {
                        cmd += " and M.IM_LRNo like @LRNo";
                        oCmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                    }
                }
                // Challan and order numbers use the same "null" marker as the LR number. Their
                // match is a substring match, while the LR number uses a prefix match.
                if (ObjInvoiceFilter.ChallanNo != "")
                {
                    if (ObjInvoiceFilter.ChallanNo == "null")
                    {
                        cmd += " and M.IM_ChallanNo  = ' ' " + NewLine;
                    }
                    else
                    {
                        cmd += " and M.IM_ChallanNo like @ChallanNo";
                        // The wildcards on both sides mean "12" matches "A123" and "512".
                        oCmd.Parameters.AddWithValue("@ChallanNo", "%" + ObjInvoiceFilter.ChallanNo + "%");
                    }
                }


                if (ObjInvoiceFilter.OrderNo != "")
                {
                    if (ObjInvoiceFilter.OrderNo == "null")
                    {
                        cmd += " and M.IM_OrderNo  = ' ' " + NewLine;
                    }
                    else
                    {
                        cmd += " and M.IM_OrderNo like @OrderNo";
                        oCmd.Parameters.AddWithValue("@OrderNo", "%" + ObjInvoiceFilter.OrderNo + "%");
                    }
                }



                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    cmd += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }


                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    cmd += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    cmd += " and M.IM_CashCredit = @CashCredit";
                    oCmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }


                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        cmd += " and C.AD_City  = ' ' " + NewLine;
                    }
                    else
                    {
                        cmd += " and C.AD_City = @City";
                        oCmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }
              
                    
                    // The GST invoice type is matched against the IM_Remarks3 column.
                    if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                    {
                        cmd += " and M.IM_Remarks3 = @GstInvoiceType" + NewLine;
                        oCmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                    }

                 // Only "T" and "F" filter by commission. Any other value, or null, leaves
                 // commission unfiltered. ifnull counts a NULL commission id as 0, so such rows
                 // count as having no commission.
                 if (ObjInvoiceFilter.CommFlag == "T")
                 {
                     cmd += " AND ifnull(M.IM_CommId,0) > 0 " + NewLine;
                 }
                 else if (ObjInvoiceFilter.CommFlag == "F")
                 {
                     cmd += " AND ifnull(M.IM_CommId,0)= 0 " + NewLine;
                 }


                if (ObjInvoiceFilter.SalesId > 0)
                {
                    cmd += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }

                // "0" and an empty string both mean no group filter.
                if (ObjInvoiceFilter.ManualGrpIds != null && ObjInvoiceFilter.ManualGrpIds != "0" && ObjInvoiceFilter.ManualGrpIds.Length > 0)
                {
                    // Every character except digits and commas is removed before the list goes
                    // into the SQL. For example, "3, 7;x" becomes "3,7".
                    string grpIds = Regex.Replace(ObjInvoiceFilter.ManualGrpIds, "[^0-9,]", "");
                    cmd += " and M.IM_CustId  in (select AM_AccId from account_master where AM_SubGrpNo in (" + grpIds + ")) " + NewLine;
                }


                if (ObjInvoiceFilter.UserId > 0)
                {
                    cmd += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }



                  // This writes back to the caller's filter object, so FormRcvd is "" rather than
                  // null after the call.
                  if (ObjInvoiceFilter.FormRcvd == null)
                  {
                      ObjInvoiceFilter.FormRcvd = "";
                  }

                  // "A" means any customer whose sales account has a tax form set. "R" and "P"
                  // also require that, and then split those invoices by whether the form was
                  // received.
                  if (ObjInvoiceFilter.FormRcvd.ToString() == "A")
                  {
                      cmd += " and SD.AD_TaxForm != ''";
                  }
                  else if (ObjInvoiceFilter.FormRcvd.ToString() == "R")
                  {
                      cmd += " and M.IM_RcvdForm = 'T' and SD.AD_TaxForm != ''";
                  }
                  else if (ObjInvoiceFilter.FormRcvd.ToString() == "P")
                  {
                      cmd += " and M.IM_RcvdForm != 'T' and SD.AD_TaxForm != ''";
                  }
                  

                  if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                  {
                      if (ObjInvoiceFilter.ChallanRcvd == "Y")
                      {
                          cmd += " and M.IM_RcvdChallan = 'Y'";
                      }
                      else
                      {
                          cmd += " and M.IM_RcvdChallan != 'Y'";
                      }
                  }


                  // Among the bill types, only "Due Bills" adds a condition at this level. The
                  // paid and unpaid types are applied after the reference totals are joined.
                  if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                  {
                      if (ObjInvoiceFilter.BillType == "Due Bills")
                      {
                          // The due date is the invoice date plus its payment days. For example,
                          // an invoice on day 1 with 30 payment days is due on day 31 and is
                          // listed once DueDate reaches that day.
                          cmd += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + Environment.NewLine;
                      }

                  }


                  // Item and unit conditions test single lines before grouping. An invoice is
                  // listed when any one of its lines matches, and its totals still cover all of
                  // its lines.
                  if (ObjInvoiceFilter.ItemId > 0)
                  {
                      cmd += " and IT.IT_ItemId = " + ObjInvoiceFilter.ItemId;
                  }

                  if (ObjInvoiceFilter.Unit != null && ObjInvoiceFilter.Unit != "")
                  {
                      cmd += " and IT.IT_RateType = @Unit";
                      oCmd.Parameters.AddWithValue("@Unit", ObjInvoiceFilter.Unit);
                  }
                  
                  
                  // Grouping by the line's invoice id collapses the line join to one row per
                  // invoice, and the M.* values stay the same within each group.
                  cmd += "   group by IT.IT_Id ) IM " + Environment.NewLine;
                  cmd += " left join ";
                  // TBP adds up pieces only on lines priced per piece ('P'), and TBM below adds up
                  // metres only on lines priced per metre ('M'). For example, P lines of 5 and 3
                  // pieces and one M line of 12.5 metres give Pcs 8 and Mtrs 12.5.
                  cmd += "  (select sum(IT_Pcs) Pcs, IT_Id  PIT_Id from invoice_transaction where IT_RateType = 'P' " + Environment.NewLine;
                  cmd += " group by IT_Id) TBP on IM.IM_Id =TBP.PIT_Id " + Environment.NewLine;
                  cmd += "left join (select sum(IT_Mtrs) Mtrs,IT_Id MIT_Id from invoice_transaction where IT_RateType = 'M'  " + Environment.NewLine;
                  cmd += " group by IT_Id) TBM on IM.IM_Id =TBM.MIT_Id  " + Environment.NewLine;
                  
                    cmd += "  )A " + Environment.NewLine;

                    // b adds up the receipts against each invoice and leaves out sales-return
                    // entries. The R_Flag NULL test keeps unflagged rows, which not in would
                    // otherwise drop.
                    cmd += " left join (Select sum(R_Amt) RcvdAmt,R_Clear,R_Date RcvdDate,R_REfId,group_concat(R_No) VchNo,R_Year RYear from reference where  R_RefType = 'I'  " + Environment.NewLine;
                    cmd += "  and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) b on A.IM_Id = b.R_REfId " + Environment.NewLine;
                    // C adds up only the sales-return credits, so receipts and returns are never
                    // counted twice in PendAmt.
                    cmd += " left join (Select sum(R_Amt) SRAmt,R_RefId,R_Year SRYear from reference where  R_RefType = 'I' and R_Flag= 'SR' group by R_RefId) C on A.IM_Id = C.R_REfId" + Environment.NewLine;

                    // IM_Id > 0 gives a WHERE clause that the optional bill-type conditions can
                    // add to with "and".
                    cmd += " where A.IM_Id > 0" + Environment.NewLine;

                    // A paid bill has nothing pending once receipts and returns are subtracted. An
                    // overpaid bill has a negative pending amount and matches none of these types.
                    if (ObjInvoiceFilter.BillType == "Paid Bills")
                    {
                        cmd += " and   (A.IM_BillAmt -IFNULL(B.RcvdAmt,0) - IFNULL(C.SrAmt,0)) = 0 " + Environment.NewLine;
                    }

                    else if (ObjInvoiceFilter.BillType == "PartPaid Bills")
                    {
                        // A part-paid bill has something received or returned and still has an
                        // amount left. For example, 1000 with 400 received qualifies, and 1000
                        // with nothing received does not.
                        cmd += " and     (IFNULL(B.RcvdAmt,0) + IFNULL(C.SrAmt,0))  > 0 " + Environment.NewLine;
                        cmd += " and (A.IM_BillAmt -IFNULL(B.RcvdAmt,0) - IFNULL(C.SrAmt,0))  > 0 " + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.BillType == "Due Bills" || ObjInvoiceFilter.BillType == "UnPaid Bills")
                    {
                        cmd += " and (A.IM_BillAmt -IFNULL(B.RcvdAmt,0) - IFNULL(C.SrAmt,0))  > 0 " + Environment.NewLine;
                    }

                // Rows come back in date order, with the IM_InvNo column used as the tie-breaker.
                cmd += "  order by A.IM_Date,A.IM_InvNo";

                oCmd.CommandText = cmd;
                oCmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(oCmd);
                // The new table replaces the caller's DataTable through the ref parameter, so
                // earlier rows and columns in the caller's table are discarded.
                dt = new DataTable();
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                // On failure the error is shown and logged. The caller's reference then holds
                // either its old table or the new, partly filled one, depending on where the
                // exception was raised.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }



        #endregion



        
    }
}
