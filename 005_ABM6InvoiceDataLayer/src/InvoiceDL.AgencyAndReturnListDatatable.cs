/*
 * Builds MySQL report queries that fill a caller-supplied DataTable with invoice lists filtered by
 * an InvoiceFilter, and updates clearing flags for one invoice's linked stock references and job
 * work record. Each reader method opens a connection into the shared cn field and builds a nested
 * SELECT over invoice_master joined to account rows. It appends one condition for each filter
 * field that is set, binding text fields as parameters and concatenating numbers and dates. It
 * then fills dt through a MySqlDataAdapter and closes cn. The outer query joins an aggregate from
 * reference or stock_master keyed by invoice id, so each row carries received, referenced or
 * stocked amounts. Clear_Dyeing walks an invoice's transaction lines, setting SR_Clear on matching
 * stock_reference rows and then IM_Note3/IM_Note1 on the jobwork_master row.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account;
namespace ABM6_Invoice.DataLayer
{

    public partial class InvoiceDL
    {



        #region Reading All Agent  Commission List


        /// <summary>
        /// Fills dt with ACP invoices in the filter's date range, each with a received amount and a
        /// pending amount. Inner query A gathers invoice rows with account names; the outer part
        /// joins b, the sum of AC/ACP reference amounts per invoice. Fill adds rows to dt without
        /// clearing it first, so rows already in the caller's table stay alongside the new ones.
        /// </summary>
        public void ReadAll_AgentCommList_Payment_Agency_DataTable(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {

            try
            {


                // The connection goes into the shared cn field and is closed after Fill at the end
                // of the try block.
                cn = objCmp.ConnectForReader((long)0);
                MySqlCommand cmd = new MySqlCommand();

                String sql = "";



                string str_From, str_To;
                // Only the day part is sent; because the query wraps IM_Date in date(), a ToDate
                // carrying a time still includes its whole day.
                str_From = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                str_To = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");


                // For a Cash invoice the whole bill counts as received and PendingAmt is 0.
                // Otherwise, for a bill of 1000 with reference rows summing to 400, RcvdAmount is
                // 400 and PendingAmt is 600; with no reference row ifnull gives 0 received and
                // 1000 pending.
                sql = " select * , if(im_CashCredit='Cash',IM_BillAmt,ifnull(b.RcvdAmount1,0)) RcvdAmount , (A.IM_BillAmt - if(im_CashCredit='Cash',IM_BillAmt,ifnull(b.RcvdAmount1,0))) PendingAmt  from    ";
                sql = sql + " (select M.*, A.Am_AccName CustName ,P.Am_AccName SuppMain , C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc , ";
                // TdsPer drops the last 4 characters of IM_Charges05Perc and keeps the text after
                // the last remaining comma: for "3,7.5WXYZ" the trimmed text is "3,7.5", its
                // reverse "5.7,3" has the comma at position 4, and RIGHT takes 3 characters,
                // giving "7.5".
                sql = sql + " right (MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4), instr(REVERSE(MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4)),',') -1) TdsPer ";
                // Comma joins act as inner joins, so an invoice is dropped when any lookup finds
                // no row. It also appears once for each account_detail row of its supplier; P is
                // the party named in that detail row.
                sql = sql + "  from invoice_master M , account_master A , account_master P,account_detail C,account_master D ,account_master E";
                sql = sql + " where  M.IM_suppId=A.AM_AccId AND C.AD_PartyId = P.am_AccId  and M.IM_suppId = C.AD_AccId ";
                sql = sql + " and M.IM_SalesAccId = D.AM_AccID and M.IM_OrderId = E.AM_AccID  ";

                // The IM_Year condition is added only when the whole filter range lies inside the
                // company's current year; a range reaching outside it relies on the date condition
                // alone.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    sql = sql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }



                sql = sql + " and date(M.IM_Date) BETWEEN ('" + str_From + "') and ('" + str_To + "')";
                sql = sql + " and IM_Prefix = 'ACP'  ";


                // A CustId of 0 means no customer filter; a non-zero value is matched against the
                // IM_SuppId column here.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    sql = sql + " and M.IM_SuppId=" + ObjInvoiceFilter.CustId + "";
                }


                // This condition and the fixed IM_Prefix = 'ACP' both apply, so only an InvType of
                // ACP returns rows.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    sql = sql + " and M.IM_Prefix = @InvType";
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }


                // A non-empty InvoiceNo turns on a range filter, but the bounds come from
                // strStartNum and strEndNum, not from InvoiceNo; bounds 10 and 25 select numbers
                // 10 through 25 inclusive.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sql = sql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }

                if (ObjInvoiceFilter.TDSAccId > 0)
                {
                    sql = sql + " and IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'";
                }

                // -1 marks an open bound, so 0 still works as a real lower limit; the value is
                // concatenated into the SQL text.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sql = sql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sql = sql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }


                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    // The text "null" selects suppliers whose city is stored as a single space;
                    // any other text is compared exactly through @City.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        sql = sql + " and C.AD_City  = ' ' ";
                    }
                    else
                    {
                        sql = sql + " and C.AD_City = @City";
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }


                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit.ToString() != "")
                {
                    sql = sql + " and M.IM_CashCredit = @CashCredit";
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }



                if (ObjInvoiceFilter.SalesId > 0)
                {
                    sql = sql + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }


                if (ObjInvoiceFilter.UserId > 0)
                {
                    sql = sql + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }

                // This ORDER BY sits inside derived table A; the rows' final order comes from the
                // outer ORDER BY.
                sql = sql + " Order by M.IM_date, M.IM_InvoiceNo ) A ";


                // With the flag false, the left join keeps invoices that have no reference rows.
                // With it true, the inner join keeps only invoices with at least one AC/ACP
                // reference in the receipt date range, so cash invoices without such rows drop out
                // too.
                if (ObjInvoiceFilter.Receiveddtflag == false)
                {
                    sql = sql + "  left join";
                }
                else
                {
                    sql = sql + "   join";
                }



                // Amounts are summed per R_RefId; R_Clear and R_Date are not aggregated, so they
                // come from one of the grouped rows.
                sql = sql + " (Select sum(R_Amt) RcvdAmount1,R_Clear,R_Date,R_REfId from reference ";
                sql = sql + " where  R_refType in  ('AC','ACP') ";
                if (ObjInvoiceFilter.Receiveddtflag == true)
                {
                    sql = sql + " and date(R_Date) BETWEEN ('" + ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd") + "')";
                }
                sql = sql + " group by R_RefId) b on A.IM_Id = b.R_REfId ";



                // 'T' keeps settled rows: a bill of 1000 with 1000 or 1200 received, or any Cash
                // bill. 'P' keeps credit bills with no receipt or less than the bill. Any other
                // value adds no WHERE and returns both.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    sql = sql + " where IM_BillAmt  <= RcvdAmount1 or IM_CashCredit = 'Cash' ";
                }
                else if (ObjInvoiceFilter.Cleared == 'P')
                {
                    // isnull(RcvdAmount1) catches invoices that the left join matched to no
                    // reference group.
                    sql = sql + " where  (isnull(RcvdAmount1) or IM_BillAmt > RcvdAmount1  ) and IM_CashCredit != 'Cash'  ";
                }
                sql = sql + " Order by A.IM_date, A.IM_InvoiceNo ";


                cmd.CommandText = sql;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
                cn.Close();

            }
            catch (Exception ex)
            {
                // Nothing is rethrown: the caller sees dt as it stood when the error occurred, and
                // the user sees the message box.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion



        #region Reading All Sales Return List For Agency

        /// <summary>
        /// Fills dt with invoices matching the filter within the date column chosen by DateType.
        /// Each row gets names for customer party, customer, supplier party, supplier, agent and
        /// second customer, plus the supplier's city and the amount referenced against the invoice
        /// by SR reference rows.
        /// </summary>
        public void ReadAll_SalesReturnList_Agency_DataTable(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter, String DateType, String RFlag)
        {
            try
            {

                cn = objCmp.ConnectForReader((long)0);
                MySqlCommand cmd = new MySqlCommand();

                String strFrom, strTo;
                strFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                strTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                String sql = "";

                // OnAccAmt is the part of the bill not covered by SR references: a bill of 5000
                // with references summing to 1200 gives RefAmt 1200 and OnAccAmt 3800; with no
                // references RefAmt is 0 and OnAccAmt equals the bill.
                sql = "  select A.* ,(A.IM_BillAmt - ifnull(B.RefAmt,0)) OnAccAmt,ifnull(B.RefAmt,0) RefAmt from (  ";
                sql = sql + " select M.*,M.IM_Pcs Pcs,M.IM_Mtrs Mtrs,  A.Am_AccName CustomerPartyName, B.Am_AccName CustName ,C.Am_AccName SupplierPartyName ,D.Am_AccName SuppName, E.Am_AccName AgentName, AD.AD_City  City ,F.AM_AccName Cust2Name ";
                sql = sql + " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD ,account_master E,account_master F";
                // All eight tables are inner-joined by comma, so an invoice whose party, customer,
                // supplier, agent or second-customer id has no account_master row is left out. It
                // repeats once for each account_detail row of its supplier.
                sql = sql + " where M.IM_SuppId = AD.AD_AccId and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  and  M.IM_Cust2Id=F.AM_AccId";

                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    sql = sql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }


                // DateType must match "InvoiceDate", "EntryDate" or "DeliverDate" exactly; any
                // other value adds no date condition, leaving only the year check and the other
                // filters.
                if (DateType.ToString() == "InvoiceDate")
                {
                    sql = sql + " and date(M.IM_Date) BETWEEN ('" + strFrom + "') and ('" + strTo + "')";
                }
                if (DateType.ToString() == "EntryDate")
                {
                    // Entry and delivery dates are compared as stored, without date(), so any time
                    // part of the column takes part in the comparison.
                    sql = sql + " and M.IM_EntryDate BETWEEN ('" + strFrom + "') and ('" + strTo + "')";
                }
                if (DateType.ToString() == "DeliverDate")
                {
                    sql = sql + " and M.IM_DeliverDate BETWEEN ('" + strFrom + "') and ('" + strTo + "')";
                }


                if (ObjInvoiceFilter.PartyId != 0)
                {
                    sql = sql + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId + "";
                }

                if (ObjInvoiceFilter.CustId != 0)
                {
                    sql = sql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }
                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    sql = sql + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + "";
                }

                if (ObjInvoiceFilter.SuppId != 0)
                {
                    sql = sql + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId + "";
                }


                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    sql = sql + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId + "";
                }
                
                // "--All--" means no station filter; any other value is matched against
                // IM_Remarks2.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    sql = sql + " and M.IM_Remarks2=@StationType";
                    cmd.Parameters.AddWithValue("@StationType", ObjInvoiceFilter.StationType.ToString());
                }

                if (ObjInvoiceFilter.AgentId != 0)
                {
                    sql = sql + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + "";
                }

                if (ObjInvoiceFilter.UserId != 0)
                {
                    sql = sql + " and M.IM_UserId=" + ObjInvoiceFilter.UserId + "";
                }

                // Here InvoiceNo is matched exactly, unlike the number ranges built from
                // strStartNum/strEndNum in the other two list methods.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    sql = sql + " and M.IM_InvoiceNo=@InvoiceNo";
                    cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                }
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    sql = sql + " and M.IM_Prefix  =@Suffix";
                    cmd.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix);
                }

                // "null" selects a blank LR number stored as a single space; other text matches as
                // a prefix, so "12" finds "12", "120" and "12A".
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo.ToString() == "null")
                    {
                        sql = sql + " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        sql = sql + " and M.IM_LRNo Like @LRNo";
                        cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                    }
                }

                if (ObjInvoiceFilter.TransportName != "")
                {
                    if (ObjInvoiceFilter.TransportName.ToString() == "null")
                    {
                        sql = sql + " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        sql = sql + " and M.IM_Transport = @TransportName";
                        cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName);
                    }
                }


                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City.ToString() == "null")
                    {
                        sql = sql + " and AD.AD_City  = ' ' ";
                    }
                    else
                    {
                        sql = sql + " and AD.AD_City  = @City";
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }

                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sql = sql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sql = sql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    sql = sql + " and M.IM_CustRefNo=@CustRefNo";
                    cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo);
                }

                sql = sql + " Order By M.IM_EntryDate, M.IM_InvNo   ";
                sql = sql + "  ) A ";
                // Reference rows of type SR are summed per R_Id and joined on the invoice id; the
                // left join keeps invoices without references, and ifnull in the outer select
                // turns their missing sum into 0.
                sql = sql + " left join (Select sum(R_Amt) RefAmt,R_Clear,R_Date,R_Id from reference where  R_Type = 'SR' group by R_Id) B On B.R_Id = A.IM_Id  ";

                cmd.CommandText = sql;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion



        #region Reading All Sales Return List For Inventory

        /// <summary>
        /// Fills dt with sales return invoices (IM_Suffix 'SR'), each with totals of pieces and
        /// metres, account names, city, a marker for AC transactions that refer to it, and the
        /// received metres from stock_master. The LastYearFlag and AmiMonthId fields change how the
        /// date condition is built.
        /// </summary>
        public void ReadAll_SalesReturnList_Inventory_DataTable(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {

                cn = objCmp.ConnectForReader((long)0);
                MySqlCommand cmd = new MySqlCommand();

                String sql = "";


                string str_From, str_To;
                str_From = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                str_To = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");



                sql = " select * from ";


                // InvoiceNo joins prefix and number, so prefix "AB" and number 12 give "AB - 12".
                sql = sql + "(select * from  (select M.*,CONCAT(M.IM_Prefix,' - ',M.IM_InvoiceNo) InvoiceNo,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName HasteName  ";
                sql = sql + "  from invoice_master M , account_master A, account_master B,account_detail C,account_master D,account_master E, ";
                // Tb holds the summed pieces and metres for each invoice; as an inner join it
                // drops invoices with no transaction lines.
                sql = sql + " (select sum(IT_Pcs) Pcs ,sum(IT_Mtrs) Mtrs,It_Id from invoice_transaction group by IT_Id ) Tb ";
                sql = sql + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_HasteId and Tb.IT_Id = M.IM_Id ";

                // A null LastYearFlag and any value other than "T" both take the ordinary path of
                // year check plus date range; only "T" widens the date condition.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The opening parenthesis is closed at the end of one of the month
                        // conditions below, so the date range and the month range form one OR
                        // group ANDed with the rest.
                        sql = sql + " And (date(M.IM_Date) BETWEEN('" + str_From + "') and ('" + str_To + "')";

                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            // Month 1 through 12 holds for every row with a date, so with
                            // AmiMonthId 0 the date range stops limiting rows.
                            sql = sql + "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Months come from FromDate and ToDate: a range from April to June
                            // also admits April to June invoices of any year. This branch adds no
                            // IM_Year condition.
                            sql = sql + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    
                    }
                    else
                    {
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            sql = sql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                         sql = sql + " and date(M.IM_Date) BETWEEN ('" + str_From + "') and ('" + str_To + "')";

                    }
                }
                else
                {
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        sql = sql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }


                    sql = sql + " and date(M.IM_Date) BETWEEN ('" + str_From + "') and ('" + str_To + "')";
                }


                if (ObjInvoiceFilter.CustId != 0)
                {
                    sql = sql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }

                if (ObjInvoiceFilter.AgentId != 0)
                {
                    sql = sql + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + "";
                }

                if (ObjInvoiceFilter.HasteId != 0)
                {
                    sql = sql + " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + "";
                }


                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    sql = sql + " and M.IM_Prefix = @InvType";
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }

                // The SR suffix is always required, whatever the other filters say.
                sql = sql + " and M.IM_Suffix = 'SR'";

                // As in the agent list, a non-empty InvoiceNo selects a range from strStartNum to
                // strEndNum rather than the InvoiceNo value.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sql = sql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }

                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        sql = sql + " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        sql = sql + " and M.IM_LRNo like @LRNo";
                        cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                    }
                }

                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        sql = sql + " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        sql = sql + " and M.IM_Transport = @TransportName";
                        cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                    }
                }

                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sql = sql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sql = sql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    sql = sql + " and M.IM_CashCredit = @CashCredit";
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }

                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        sql = sql + " and C.AD_City  = ' ' ";
                    }
                    else
                    {
                        sql = sql + " and C.AD_City = @City";
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }

                if (ObjInvoiceFilter.SalesId > 0)
                {
                    sql = sql + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    sql = sql + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }

                // "Y" keeps invoices whose challan is marked received; any other non-empty value
                // keeps all the rest.
                if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                {
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                    {
                        sql = sql + " and M.IM_RcvdChallan = 'Y'";
                    }
                    else
                    {
                        sql = sql + " and M.IM_RcvdChallan != 'Y'";
                    }
                }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // An invoice is due once its date plus IM_PymtDays has passed: dated day D
                        // with 30 payment days, it is listed when DueDate is D+30 or later. Other
                        // BillType values add nothing.
                        sql = sql + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                // IT lists invoice ids referred to by AC transaction lines, so IT_RefId is
                // non-null only for returns that such a line points at; grouping keeps one row per
                // id.
                sql = sql + "   ) IM   left join (select IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT on  IM.IM_Id = IT.IT_RefId)A ";

                // Rcvdmtrs sums positive, cleared SR stock quantities per invoice; since only '+'
                // rows pass the filter, grouping by S_Id and sign still yields one row per
                // invoice.
                sql = sql + " left join (Select sum(S_Qty) Rcvdmtrs,S_Id from stock_master where S_Qtysign = '+' and S_Cleared = 'T' and s_voucherType = 'SR'   group by S_Id,S_QtySign) B  On B.S_Id = A.IM_ID ";

                sql = sql + "   Order by A.IM_date, A.IM_InvoiceNo  ";

                cmd.CommandText = sql;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);

                cn.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion



        #region Clear Dyeing
        /// <summary>
        /// For each transaction line of invoice Ids, sets SR_Clear on the stock_reference rows
        /// identified by the line's IT_RefId, IT_ItemId and IT_Desc4. It then marks the
        /// jobwork_master row for IT_RefId complete or open. Flag "Delete" forces those references
        /// to uncleared; any other value clears them only when a JO reference matches.
        /// </summary>
        public void Clear_Dyeing(long Ids, string Flag)
        {

            string sql;
            MySqlCommand cmd;
            MySqlDataReader dr_1 = null;


            try
            {
                // dr_1 keeps this connection busy until the loop ends, and MySql.Data can't run
                // another command on a connection with an open reader, so the loop's commands must
                // not reuse the connection behind dr_1.
                cn = objCmp.ConnectForReader((long)0);

                sql = "";

                sql = " select * from invoice_transaction IT ";
                sql = sql + "  where IT.IT_Id = " + Ids + " ";

                cmd = new MySqlCommand(sql, cn);
                dr_1 = cmd.ExecuteReader();

                // Each line is handled on its own, so one jobwork_master row can be updated
                // several times when lines share IT_RefId; the last line decides its flags.
                while (dr_1.Read())
                {
                    String strIt_Desc4, strIt_RefId, strIt_ItemId;

                    strIt_Desc4 = "";
                    strIt_RefId = "";
                    strIt_ItemId = "";


                    strIt_Desc4 = dr_1["IT_Desc4"].ToString();
                    strIt_RefId = dr_1["IT_RefId"].ToString();
                    strIt_ItemId = dr_1["IT_ItemId"].ToString();


                    String strInvNo_Cnt, strupdsql;
                    int intCnt;

                    strInvNo_Cnt = "";
                    MySqlCommand cmd2;
                    strupdsql = "";

                    if (Flag != "Delete")
                    {

                        // Only stock_reference rows of type JO are counted, but the updates below
                        // don't filter on SR_Type, so they set SR_Clear on every matching row of
                        // any type.
                        strInvNo_Cnt = " select count(*) from stock_reference where SR_Type = 'JO'  ";
                        strInvNo_Cnt = strInvNo_Cnt + " and Sr_Id = " + strIt_RefId + "  and Sr_ItemId = " + strIt_ItemId + " and SR_Remarks = @Remarks ";
                            
                        cn = objCmp.ConnectForReader((long)1);
                        cmd2 = new MySqlCommand(strInvNo_Cnt, cn);
                        cmd2.Parameters.AddWithValue("@Remarks", strIt_Desc4);
                        // count(*) comes back as a number that is turned into text and parsed, so
                        // intCnt is the number of matching JO references.
                        intCnt = Int32.Parse(cmd2.ExecuteScalar().ToString());


                        // One or more JO matches mark the references cleared; none marks any
                        // matching rows of other types uncleared.
                        if (intCnt > 0)
                        {

                            strupdsql = " Update  stock_reference set SR_Clear ='T' ";
                            strupdsql = strupdsql + " where Sr_Id = " + strIt_RefId + "  and Sr_ItemId = " + strIt_ItemId + " and SR_Remarks = @Remarks ";
                            MySqlCommand id_cmd1 = new MySqlCommand(strupdsql, cn);
                            id_cmd1.Parameters.AddWithValue("@Remarks", strIt_Desc4);
                            id_cmd1.ExecuteNonQuery();

                        }
                        else
                        {

                            strupdsql = " Update  stock_reference set SR_Clear ='F' ";
                            strupdsql = strupdsql + " where Sr_Id = " + strIt_RefId + "  and Sr_ItemId = " + strIt_ItemId + " and SR_Remarks = @Remarks ";

                            MySqlCommand id_cmd1 = new MySqlCommand(strupdsql, cn);
                            id_cmd1.Parameters.AddWithValue("@Remarks", strIt_Desc4);
                            id_cmd1.ExecuteNonQuery();

                        }

                    }
                    else
                    {

                        // On delete the references are marked uncleared without checking for JO
                        // rows first.
                        cn = objCmp.ConnectForReader((long)1);
                            
                        strupdsql = " Update  stock_reference set SR_Clear ='F' ";
                        strupdsql = strupdsql + " where Sr_Id = " + strIt_RefId + "  and Sr_ItemId = " + strIt_ItemId + " and SR_Remarks = @Remarks ";

                        MySqlCommand id_cmd = new MySqlCommand(strupdsql, cn);
                        id_cmd.Parameters.AddWithValue("@Remarks", strIt_Desc4);
                        id_cmd.ExecuteNonQuery();

                    }
                        

                        // Counts every reference for this job work id that isn't cleared,
                        // including rows not touched above and rows whose SR_Clear is null-free
                        // text other than 'T'.
                        cn = objCmp.ConnectForReader((long)2);
                        sql = "select count(*) from stock_reference where SR_Id= " + strIt_RefId + " and SR_Clear !='T' ";
                        MySqlCommand id_cmd2 = new MySqlCommand(sql, cn);
                        int intCnt2 = Int32.Parse(id_cmd2.ExecuteScalar().ToString());

                        // Zero uncleared references marks the job work row done, with IM_Note1 set
                        // to "Invoice"; one or more resets IM_Note3 to 'F' and blanks IM_Note1.
                        if (intCnt2 == 0)
                        {
                            cn = objCmp.ConnectForReader((long)3);
                            sql = "Update  jobwork_master set IM_Note3 ='T'  , IM_Note1 ='Invoice' where IM_Id = " + strIt_RefId + " ";
                            MySqlCommand id_cmd1 = new MySqlCommand(sql, cn);
                            id_cmd1.ExecuteNonQuery();
                        }
                        else
                        {
                            cn = objCmp.ConnectForReader((long)3);
                            sql = "Update  jobwork_master set IM_Note3 ='F' , IM_Note1 = ''  where IM_Id = " + strIt_RefId + " ";
                            MySqlCommand id_cmd1 = new MySqlCommand(sql, cn);
                            id_cmd1.ExecuteNonQuery();
                        }

                }
                // When an exception is thrown the reader is closed in the catch instead. The
                // message is shown and logged, and updates already run for earlier lines stay in
                // place.
                dr_1.Close();
            }
            catch (Exception ex)
            {
                // The reader is closed here only if it was opened; updates already executed for
                // earlier lines are not undone.
                if (dr_1 != null) dr_1.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
