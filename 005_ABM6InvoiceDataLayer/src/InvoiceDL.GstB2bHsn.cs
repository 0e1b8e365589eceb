/*
 * Builds and runs MySQL queries for GST report listings over invoices whose IM_TaxTypeId is 10,
 * and fills a DataTable the caller passes by reference. Each method joins the invoice master, its
 * transaction lines, the account, HSN and item tables into one SELECT string, adds WHERE clauses
 * from InvoiceFilter fields, then binds named parameters and fills the table through a
 * MySqlDataAdapter. The first method returns invoice rows with linked reference numbers. The other
 * two roll lines up by HSN, GST rate, unit and rate type, and can net 'SR'-suffixed rows in as
 * negative amounts. All three use the cn, objCmp, Company and oGlobal members of the partial
 * class, and they report failures by message box and exception log instead of throwing.
 */
using LorraTor;
using Weldano;
using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using System.Data.Odbc;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

      
        /// <summary>
        /// Returns registered (non-'UnRegistered') invoice rows for the filter's date range. Each
        /// row carries master, customer detail, HSN and item columns, summed tax and amount
        /// columns, and columns B adds from the reference table (R_Id, AgainInvNo,
        /// PrefixAgainInvNo, AgainInvDate). Those B columns are NULL when the invoice has no linked
        /// 'SR' reference.
        /// </summary>
        public void ReadAll_InvoiceList_GSTReport_B2b_cdnr_110918(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // dt is replaced before any query work, so when a later step fails the caller gets
                // this new table and never its previous one.
                dt = new DataTable();
                cn = objCmp.ConnectForReader( 0);
                string strSql = Environment.NewLine;
                // Dates are formatted as yyyy-MM-dd text so they can be placed straight into the
                // SQL literal and compared with date(M.IM_Date).
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string RFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string RToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");
                // The main invoice query becomes derived table A, and the reference lookup is
                // left-joined to it at the end.
                strSql = strSql + " select * from ( " + Environment.NewLine;
                // The sum() columns need a GROUP BY to be per invoice. That clause is added only
                // when OtherRefNo is "I", and without it every matching line is aggregated into a
                // single row.
                strSql = strSql + "  select M.*,C.*, A.AM_AccAlias CustName ,HM.HM_GSTPerc HM_GSTPerc,HM.HM_HSNCode HSNCode,I.IM_ItemName ItemName, " + Environment.NewLine;
                strSql = strSql + " sum(IT_SGSTAmt) SGSTAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IT_UnitId, " + Environment.NewLine;
                strSql = strSql + " sum(IT_TaxablAmt) TaxablAmt,sum(IT_Total1) Total1,sum(IT_SubTotal) SubTotal,sum(IT_Pcs) Qty,sum(IT_Mtrs) Mtrs,IT_RateType ,IT_GSTPer GSTPer " + Environment.NewLine;
                strSql = strSql + "   from invoice_master M,invoice_transaction IT , account_master A, account_detail C ,g_hsn_master HM,items I" + Environment.NewLine;
                // These comma joins act as inner joins, so a transaction line whose HSN, item,
                // account or account detail row is missing drops out of the result.
                strSql = strSql + "  where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id  " + Environment.NewLine;
                strSql = strSql + "  and I.IM_ItemId = IT.IT_ItemId and M.IM_CustId=A.AM_AccId   " + Environment.NewLine;
                strSql = strSql + "  and M.IM_CustId = C.AD_AccId  " + Environment.NewLine;
                // Financial Year Filteration
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    // The year restriction applies only when the requested range lies wholly
                    // inside the company's FromDate..ToDate. A range that reaches outside it
                    // searches every year within the dates.
                    strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                strSql = strSql + " and (M.IM_Cancelled != 'Y' or isnull(M.IM_Cancelled)) ";
                // date() drops the time part, so both end days are inclusive: an invoice stamped
                // late in the day on ToDate still matches.
                strSql = strSql + " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + Environment.NewLine;
                strSql = strSql + " and M.IM_Remarks3 != 'UnRegistered' and ( isnull(M.IM_Cancelled)  or M.IM_Cancelled != 'Y') " + Environment.NewLine;


                // "I" excludes rows whose prefix or suffix is 'SR'; "SR" keeps only suffix-'SR'
                // rows. Any other InvType adds neither clause, so both kinds are returned.
                if (ObjInvoiceFilter.InvType == "I")
                {
                    strSql = strSql + "  and M.IM_Prefix != 'SR' and  M.IM_Suffix != 'SR' " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.InvType == "SR")
                {
                    strSql = strSql + "  and M.IM_Suffix = 'SR'   " + Environment.NewLine;
                }
                strSql = strSql + "  and (  M.IM_IsCancel != true or isnull( IM_IsCancel)  ) ";
                
                // Only the placeholder goes into the SQL, and its value is bound just before Fill.
                // A null or empty GstInvoiceType adds no clause.
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    strSql = strSql + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                }
                // "L" keeps invoices with IM_GIGST equal to zero and "O" keeps those above zero;
                // any other non-empty value adds no restriction.
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strSql = strSql + " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strSql = strSql + " and M.IM_GIGST > 0" + Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.OtherRefNo == "I")
                {
                    strSql = strSql + "   Group by M.IM_Id,IT.IT_GSTPer " + Environment.NewLine;                    
                }
                // "N" sorts by invoice number first and then date; null or any other value sorts
                // by date first and then invoice number.
                if(ObjInvoiceFilter.OrderByFlag != null && ObjInvoiceFilter.OrderByFlag == "N"){
                     strSql = strSql + "   Order by M.IM_InvoiceNo,date(M.IM_date) " + Environment.NewLine;
                }
                else
                {
                    strSql = strSql + "   Order by date(M.IM_date), M.IM_InvoiceNo  " + Environment.NewLine;
                }
                

               
                // Closes derived table A so the reference subquery B can be matched to it on
                // A.IM_Id = B.R_Id.
                strSql = strSql + "  ) A  " + Environment.NewLine;
                strSql = strSql + "   left join   " + Environment.NewLine;
                // PrefixAgainInvNo joins the matched invoice's IM_Prefix, or the reference's own
                // R_Type when no prefix is found, with the concatenated numbers. For example,
                // prefix 'INV' and numbers 12 and 15 give 'INV-12,15'.
                strSql = strSql + " ( select M.R_Id, M.AgainInvNo,concat(ifnull(IM_Prefix,RType),'-',M.AgainInvNo) PrefixAgainInvNo,M.AgainInvDate  from ( " + Environment.NewLine;
                // Pairs each reference row of type 'SR' with the reference rows it points to
                // through R_RefId and R_RefType. group_concat gathers all their R_No values into
                // one comma-separated string per SR.R_Id.
                strSql = strSql + " select SR.R_Id,I.R_Id InvoiceId,I.R_Type RType,group_concat(I.R_No) AgainInvNo,I.R_Date AgainInvDate   " + Environment.NewLine;
                strSql = strSql + "   from reference SR,reference I where SR.R_Type = 'SR' and SR.R_RefId = I.R_Id    " + Environment.NewLine;
                strSql = strSql + "   and SR.R_RefType = I.R_Type group by SR.R_Id ) M " + Environment.NewLine;
                // Left join, so a reference whose target is not in invoice_master (or whose
                // IM_Type differs) still appears and falls back to RType in the prefix.
                strSql = strSql + "   left join  (select IM_Prefix,IM_Id,IM_Type from invoice_master ) D on M.InvoiceId = D.IM_Id  and M.RType = D.IM_Type " + Environment.NewLine;
                strSql = strSql + "  )  B on A.IM_Id = B.R_Id   " + Environment.NewLine;

                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                // The parameter is bound whether or not the clause was added; ?? "" keeps a null
                // filter value from being passed as the parameter value.
                da.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType ?? "");
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                // Message shape is "Err ~ class ~ method() : message Source : source". It is shown
                // to the user and written to the exception log, and the exception is not rethrown,
                // so callers must detect failure from the table's contents.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Summarises transaction lines by HSN. blnhsntrateflag takes precedence and adds GSTPer to
        /// the grouping; otherwise blnhsnflag groups without the item, and when both are false each
        /// item gets its own row. With ObjInvoiceFilter.blFlag set, 'SR'-suffixed lines are added
        /// as negatives so the totals are net of them.
        /// </summary>
        public void ReadAll_InvoiceList_GSTReport_hsn_110918(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, bool blnhsnflag, bool blnhsntrateflag)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader( 0);
                string strSql = Environment.NewLine;
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The outer query re-sums the inner per-group amounts. The inner columns end in 1
                // (SGSTAmt1, Total11 and so on) so the outer sums can take the plain names without
                // clashing with the inner ones.
                strSql = " select *,sum(SGSTAmt1) SGSTAmt,sum(CGSTAmt1) CGSTAmt,sum(IGSTAmt1) IGSTAmt,sum(CessAmt1) CessAmt, " + Environment.NewLine;
                strSql = strSql + " sum(TaxablAmt1) TaxablAmt,sum(Total11) Total1,sum(SubTotal1) SubTotal,sum(Qty1) Qty,sum(Mtrs1) Mtrs from ( " + Environment.NewLine;
                // Besides the summed amounts, the inner rows expose IT_HSNId, IT_gstper,
                // IT_UnitId, IT_RateType and IT_ItemId so the outer GROUP BY can refer to them
                // through alias A.
                strSql = strSql + "  select M.*,C.*, A.AM_AccAlias CustName ,HM.HM_GSTPerc HM_GSTPerc,HM.HM_HSNCode HSNCode,I.IM_ItemName ItemName, " + Environment.NewLine;
                strSql = strSql + " sum(IT_SGSTAmt) SGSTAmt1,sum(IT_CGSTAmt) CGSTAmt1,sum(IT_IGSTAmt) IGSTAmt1,sum(IT_CessAmt) CessAmt1,IT_UnitId, IT_HSNId,IT_gstper, IT_ItemId," + Environment.NewLine;
                strSql = strSql + " sum(IT_TaxablAmt) TaxablAmt1,sum(IT_Total1) Total11,sum(IT_SubTotal) SubTotal1,sum(IT_Pcs) Qty1,sum(IT_Mtrs) Mtrs1,IT_Rate,IT_RateType ,IT_GSTPer GSTPer " + Environment.NewLine;
                strSql = strSql + "   from invoice_master M,invoice_transaction IT , account_master A, account_detail C ,g_hsn_master HM,items I" + Environment.NewLine;
                strSql = strSql + "  where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id  " + Environment.NewLine;
                strSql = strSql + "  and I.IM_ItemId = IT.IT_ItemId and M.IM_CustId=A.AM_AccId   " + Environment.NewLine;
                strSql = strSql + "  and M.IM_CustId = C.AD_AccId   and ( isnull(M.IM_Cancelled)  or M.IM_Cancelled != 'Y')  " + Environment.NewLine;


                // Financial Year Filteration
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                   strSql = strSql + " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + Environment.NewLine;
                strSql = strSql + "  and (  M.IM_IsCancel != true or isnull( IM_IsCancel)  ) ";

                // The first branch holds only rows with neither prefix nor suffix 'SR';
                // suffix-'SR' rows enter only through the optional UNION branch below.
                strSql = strSql + "  and M.IM_Prefix != 'SR' and  M.IM_Suffix != 'SR' " + Environment.NewLine;
                strSql = strSql + " and (M.IM_Cancelled != 'Y' or isnull(M.IM_Cancelled)) ";
                // Same optional filters as the listing method: GstInvoiceType through a bound
                // parameter, LocalOutStation through IM_GIGST zero or positive.
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    strSql = strSql + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strSql = strSql + " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strSql = strSql + " and M.IM_GIGST > 0" + Environment.NewLine;
                    }
                }


                // Inner grouping keeps IM_Suffix as a key. The outer grouping drops it, so sales
                // and 'SR' rows with the same HSN, rate, unit and rate type are merged there.
                if (blnhsntrateflag == true)
                {
                    strSql = strSql + "  Group by IT.IT_HSNId,IT.IT_gstper,IT.IT_UnitId,IT_RateType ,IM_Suffix,GSTPer  " + Environment.NewLine;
                }
                else
                {
                    if (blnhsnflag == true)
                    {
                        strSql = strSql + "   Group by IT.IT_HSNId,IT.IT_gstper,IT.IT_UnitId,IT_RateType ,IM_Suffix  " + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + "   Group by IT.IT_HSNId,IT.IT_gstper,IT.IT_UnitId,IT_RateType,IM_Suffix,IT.IT_ItemId  " + Environment.NewLine;
                    }
                }
                // With blFlag false, only the non-'SR' branch runs and the totals are gross.
                if (ObjInvoiceFilter.blFlag == true)
                {
                    strSql = strSql + " Union " + Environment.NewLine;


                    strSql = strSql + "  select M.*,C.*, A.AM_AccAlias CustName ,HM.HM_GSTPerc HM_GSTPerc,HM.HM_HSNCode HSNCode,I.IM_ItemName ItemName, " + Environment.NewLine;
                    // Every summed amount and quantity is multiplied by -1, so the outer sum
                    // subtracts these rows. For example, taxable 1000 from sales plus 200 in this
                    // branch becomes 1000 + (-200) = 800.
                    strSql = strSql + " (sum(IT_SGSTAmt)*-1) SGSTAmt1,(sum(IT_CGSTAmt)*-1) CGSTAmt1,(sum(IT_IGSTAmt)*-1) IGSTAmt1,(sum(IT_CessAmt)*-1) CessAmt1,IT_UnitId, IT_HSNId,IT_gstper,IT_ItemId, " + Environment.NewLine;
                    strSql = strSql + " (sum(IT_TaxablAmt)*-1) TaxablAmt1,(sum(IT_Total1)*-1) Total11,(sum(IT_SubTotal)*-1) SubTotal1,(sum(IT_Pcs)*-1) Qty1,(sum(IT_Mtrs)*-1) Mtrs1,IT_Rate,IT_RateType ,IT_GSTPer GSTPer " + Environment.NewLine;
                    strSql = strSql + "   from invoice_master M,invoice_transaction IT , account_master A, account_detail C ,g_hsn_master HM,items I" + Environment.NewLine;
                    strSql = strSql + "  where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id  " + Environment.NewLine;
                    strSql = strSql + "  and I.IM_ItemId = IT.IT_ItemId and M.IM_CustId=A.AM_AccId   " + Environment.NewLine;
                    strSql = strSql + "  and M.IM_CustId = C.AD_AccId  " + Environment.NewLine;
                    // Financial Year Filteration
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSql = strSql + " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + Environment.NewLine;
                    // Only suffix 'SR' is tested here, while the first branch excluded both prefix
                    // and suffix 'SR'.
                    strSql = strSql + "  and M.IM_Suffix = 'SR'   " + Environment.NewLine;
                    strSql = strSql + " and (M.IM_Cancelled != 'Y' or isnull(M.IM_Cancelled))";
                    if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                    {
                        strSql = strSql + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                    {
                        if (ObjInvoiceFilter.LocalOutStation == "L")
                        {
                            strSql = strSql + " and M.IM_GIGST = 0" + Environment.NewLine;
                        }
                        else if (ObjInvoiceFilter.LocalOutStation == "O")
                        {
                            strSql = strSql + " and M.IM_GIGST > 0" + Environment.NewLine;
                        }
                    }


                    // The grouping mirrors the first branch so both UNION halves give rows of the
                    // same shape that the outer query can combine.
                    if (blnhsntrateflag == true)
                    {
                        strSql = strSql + "   Group by IT.IT_HSNId,IT.IT_gstper,IT.IT_UnitId,IT_RateType ,IM_Suffix ,GSTPer " + Environment.NewLine;
                    }
                    else
                    {
                        if (blnhsnflag == true)
                        {
                            strSql = strSql + "   Group by IT.IT_HSNId,IT.IT_gstper,IT.IT_UnitId,IT_RateType ,IM_Suffix  " + Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + "   Group by IT.IT_HSNId,IT.IT_gstper,IT.IT_UnitId,IT_RateType,IM_Suffix,IT.IT_ItemId  " + Environment.NewLine;
                        }
                    }
                } 
                    // Closes derived table A, which holds the first branch alone or the UNION of
                    // both branches.
                    strSql = strSql + "   ) A    " + Environment.NewLine;
                // The outer keys match the inner ones minus IM_Suffix, and the three flag cases
                // line up with the inner ones, so each output row is one HSN, rate, unit and rate
                // type (plus item when neither flag is set).
                if (blnhsntrateflag == true)
                {
                    strSql = strSql + "   Group by A.IT_HSNId,A.IT_gstper,A.IT_UnitId,A.IT_RateType,GSTPer  " + Environment.NewLine;
                }
                else
                {
                    if (blnhsnflag == true)
                    {
                        strSql = strSql + " Group by A.IT_HSNId,A.IT_gstper,A.IT_UnitId,A.IT_RateType ";
                    }
                    else
                    {
                        strSql = strSql + " Group by A.IT_HSNId,A.IT_gstper,A.IT_UnitId,A.IT_RateType,A.IT_ItemId ";
                    }
                }            

                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                // Bound even when no clause uses it, so the command text and parameter list stay
                // valid in every filter combination.
                da.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType ?? "");
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Same HSN summary as ReadAll_InvoiceList_GSTReport_hsn_110918, with an extra strtype
        /// value matched against IM_Remarks3. All flags, branches and the negation of 'SR' rows
        /// work exactly as there.
        /// </summary>
        public void ReadAll_InvoiceList_GSTReport_hsn_250606(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, bool blnhsnflag, bool blnhsntrateflag,string strtype)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader( 0);
                string strSql = Environment.NewLine;
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The outer re-summing query is identical to the other HSN method, so both return
                // the same column names.
                strSql = " select *,sum(SGSTAmt1) SGSTAmt,sum(CGSTAmt1) CGSTAmt,sum(IGSTAmt1) IGSTAmt,sum(CessAmt1) CessAmt, " + Environment.NewLine;
                strSql = strSql + " sum(TaxablAmt1) TaxablAmt,sum(Total11) Total1,sum(SubTotal1) SubTotal,sum(Qty1) Qty,sum(Mtrs1) Mtrs from ( " + Environment.NewLine;
                strSql = strSql + "  select M.*,C.*, A.AM_AccAlias CustName ,HM.HM_GSTPerc HM_GSTPerc,HM.HM_HSNCode HSNCode,I.IM_ItemName ItemName, " + Environment.NewLine;
                strSql = strSql + " sum(IT_SGSTAmt) SGSTAmt1,sum(IT_CGSTAmt) CGSTAmt1,sum(IT_IGSTAmt) IGSTAmt1,sum(IT_CessAmt) CessAmt1,IT_UnitId, IT_HSNId,IT_gstper, IT_ItemId," + Environment.NewLine;
                strSql = strSql + " sum(IT_TaxablAmt) TaxablAmt1,sum(IT_Total1) Total11,sum(IT_SubTotal) SubTotal1,sum(IT_Pcs) Qty1,sum(IT_Mtrs) Mtrs1,IT_Rate,IT_RateType ,IT_GSTPer GSTPer " + Environment.NewLine;
                strSql = strSql + "   from invoice_master M,invoice_transaction IT , account_master A, account_detail C ,g_hsn_master HM,items I" + Environment.NewLine;
                strSql = strSql + "  where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id  " + Environment.NewLine;
                strSql = strSql + "  and I.IM_ItemId = IT.IT_ItemId and M.IM_CustId=A.AM_AccId   " + Environment.NewLine;
                strSql = strSql + "  and M.IM_CustId = C.AD_AccId   and ( isnull(M.IM_Cancelled)  or M.IM_Cancelled != 'Y')  " + Environment.NewLine;
                // This condition is added unconditionally; a null or empty strtype binds "" and
                // then places no restriction on IM_Remarks3.
                strSql = strSql + "  and (@StrType = '' or M.IM_Remarks3 = @StrType)  " + Environment.NewLine;

                // Financial Year Filteration
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                strSql = strSql + " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + Environment.NewLine;
                strSql = strSql + "  and (  M.IM_IsCancel != true or isnull( IM_IsCancel)  ) ";

                // As in the other HSN method, this branch excludes 'SR' prefix and suffix rows;
                // those are netted in only when blFlag is set.
                strSql = strSql + "  and M.IM_Prefix != 'SR' and  M.IM_Suffix != 'SR' " + Environment.NewLine;
                strSql = strSql + " and (M.IM_Cancelled != 'Y' or isnull(M.IM_Cancelled)) ";
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    strSql = strSql + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                }
                 // A non-empty strtype is also required here. When GstInvoiceType is set as well,
                 // IM_Remarks3 must equal both values, so two different values return no rows.
                 if (strtype != null && strtype != "")
                {
                    strSql = strSql + " and M.IM_Remarks3 = @StrType" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strSql = strSql + " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strSql = strSql + " and M.IM_GIGST > 0" + Environment.NewLine;
                    }
                }


                // blnhsntrateflag is checked first and overrides blnhsnflag, the same precedence
                // as in the other HSN method.
                if (blnhsntrateflag == true)
                {
                    strSql = strSql + "  Group by IT.IT_HSNId,IT.IT_gstper,IT.IT_UnitId,IT_RateType ,IM_Suffix,GSTPer  " + Environment.NewLine;
                }
                else
                {
                    if (blnhsnflag == true)
                    {
                        strSql = strSql + "   Group by IT.IT_HSNId,IT.IT_gstper,IT.IT_UnitId,IT_RateType ,IM_Suffix  " + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + "   Group by IT.IT_HSNId,IT.IT_gstper,IT.IT_UnitId,IT_RateType,IM_Suffix,IT.IT_ItemId  " + Environment.NewLine;
                    }
                }
                // The return branch below repeats the strtype filter only in its conditional form;
                // it has no @StrType = '' clause.
                if (ObjInvoiceFilter.blFlag == true)
                {
                    strSql = strSql + " Union " + Environment.NewLine;


                    strSql = strSql + "  select M.*,C.*, A.AM_AccAlias CustName ,HM.HM_GSTPerc HM_GSTPerc,HM.HM_HSNCode HSNCode,I.IM_ItemName ItemName, " + Environment.NewLine;
                    // Amounts and quantities are negated here too, so the outer sums give net
                    // figures per group.
                    strSql = strSql + " (sum(IT_SGSTAmt)*-1) SGSTAmt1,(sum(IT_CGSTAmt)*-1) CGSTAmt1,(sum(IT_IGSTAmt)*-1) IGSTAmt1,(sum(IT_CessAmt)*-1) CessAmt1,IT_UnitId, IT_HSNId,IT_gstper,IT_ItemId, " + Environment.NewLine;
                    strSql = strSql + " (sum(IT_TaxablAmt)*-1) TaxablAmt1,(sum(IT_Total1)*-1) Total11,(sum(IT_SubTotal)*-1) SubTotal1,(sum(IT_Pcs)*-1) Qty1,(sum(IT_Mtrs)*-1) Mtrs1,IT_Rate,IT_RateType ,IT_GSTPer GSTPer " + Environment.NewLine;
                    strSql = strSql + "   from invoice_master M,invoice_transaction IT , account_master A, account_detail C ,g_hsn_master HM,items I" + Environment.NewLine;
                    strSql = strSql + "  where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id  " + Environment.NewLine;
                    strSql = strSql + "  and I.IM_ItemId = IT.IT_ItemId and M.IM_CustId=A.AM_AccId   " + Environment.NewLine;
                    strSql = strSql + "  and M.IM_CustId = C.AD_AccId  " + Environment.NewLine;
                    // Financial Year Filteration
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSql = strSql + " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + Environment.NewLine;
                    // This branch selects only suffix-'SR' invoices within the same date range and
                    // year rule as the first branch.
                    strSql = strSql + "  and M.IM_Suffix = 'SR'   " + Environment.NewLine;
                    strSql = strSql + " and (M.IM_Cancelled != 'Y' or isnull(M.IM_Cancelled))";
                    if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                    {
                        strSql = strSql + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    }
                      // Matches the conditional strtype filter of the first branch, so returns are
                      // limited to the same IM_Remarks3 value as sales.
                      if (strtype != null && strtype != "")
                    {
                        strSql = strSql + " and M.IM_Remarks3 = @StrType" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                    {
                        if (ObjInvoiceFilter.LocalOutStation == "L")
                        {
                            strSql = strSql + " and M.IM_GIGST = 0" + Environment.NewLine;
                        }
                        else if (ObjInvoiceFilter.LocalOutStation == "O")
                        {
                            strSql = strSql + " and M.IM_GIGST > 0" + Environment.NewLine;
                        }
                    }


                    if (blnhsntrateflag == true)
                    {
                        strSql = strSql + "   Group by IT.IT_HSNId,IT.IT_gstper,IT.IT_UnitId,IT_RateType ,IM_Suffix ,GSTPer " + Environment.NewLine;
                    }
                    else
                    {
                        if (blnhsnflag == true)
                        {
                            strSql = strSql + "   Group by IT.IT_HSNId,IT.IT_gstper,IT.IT_UnitId,IT_RateType ,IM_Suffix  " + Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + "   Group by IT.IT_HSNId,IT.IT_gstper,IT.IT_UnitId,IT_RateType,IM_Suffix,IT.IT_ItemId  " + Environment.NewLine;
                        }
                    }
                } 
                    // Closes the inner derived table before the outer GROUP BY that merges sales
                    // and netted rows.
                    strSql = strSql + "   ) A    " + Environment.NewLine;
                // Outer grouping drops IM_Suffix, so positive and negated rows with the same keys
                // fall into one group and their sums net out.
                if (blnhsntrateflag == true)
                {
                    strSql = strSql + "   Group by A.IT_HSNId,A.IT_gstper,A.IT_UnitId,A.IT_RateType,GSTPer  " + Environment.NewLine;
                }
                else
                {
                    if (blnhsnflag == true)
                    {
                        strSql = strSql + " Group by A.IT_HSNId,A.IT_gstper,A.IT_UnitId,A.IT_RateType ";
                    }
                    else
                    {
                        strSql = strSql + " Group by A.IT_HSNId,A.IT_gstper,A.IT_UnitId,A.IT_RateType,A.IT_ItemId ";
                    }
                }            

                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType ?? "");
                // Must always be bound because the unconditional @StrType clause in the first
                // branch references it whatever strtype is. ?? "" turns null into the empty string
                // that clause treats as no restriction.
                da.SelectCommand.Parameters.AddWithValue("@StrType", strtype ?? "");
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                // Failures are reported the same way as in the other methods: shown, logged and
                // swallowed, leaving dt as the new empty table created at the start or with
                // whatever Fill had loaded.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
