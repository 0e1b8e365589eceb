/*
 * Builds MySQL SELECT text for GST report data from the vouchers and invoice tables, using the
 * values of a Weldano.InvoiceFilter, and fills the caller's DataTable, which is passed by ref. It
 * also runs UPDATE statements that set clearance flags and a commission id on invoice and
 * reference rows. All methods share the class fields cn, objCmp, oGlobal and LogMessage. Each
 * query is built by appending text in a fixed order: joins and WHERE conditions, then GROUP BY,
 * then ORDER BY. The report methods catch every exception, show it and log it, while the update
 * methods let exceptions reach the caller.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
using LorraTor;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        /// <summary>
        /// Sums voucher amounts for rows with V_SrNo = 1 and V_EntryType 'CN', joined to
        /// g_hsn_master through V_HsnId. Rows are grouped by HSN id alone, or by HSN id and
        /// V_GSTRate when blnhsntrateflag is true, so the flag decides whether one HSN code gives
        /// one row or one row per rate.
        /// </summary>
        public void ReadAll_VoucherList_GSTReport_hsn_110918(ref System.Data.DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter, bool blnhsntrateflag)
        {
            try
            {
                // dt is replaced before any database work, so a failed connection or query leaves
                // the caller with an empty new table rather than the table it passed in.
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string FromDt = "", ToDt = "", FromRDt = "", ToRDt = "", SortField = "";
                // The yyyy-MM-dd form is what the quoted literals in the BETWEEN test below are
                // compared against.
                FromDt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                FromRDt = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                ToRDt = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                SortField = "";
                SortField = SortField + " select HM.HM_HSNCode HSNCode,HM.HM_GSTPerc,sum(V_Amt) Total1,sum(V_TaxableAmt) TaxableAmt,sum(V_SGSTAmt) SGSTAmt, " + Environment.NewLine;
                SortField = SortField + " sum(V_CGSTAmt) CGSTAmt,sum(V_IGSTAmt) IGSTAmt,V_GSTRate GSTPer" + Environment.NewLine;
                SortField = SortField + " from vouchers V,g_hsn_master HM " + Environment.NewLine;
                SortField = SortField + " where V_SrNo = 1 and V_EntryType = 'CN' and  V_HsnId = HM.HM_Id  " + Environment.NewLine;
                // The year condition is added only when both filter dates fall inside
                // LorraTor.Company.FromDate to ToDate. A range reaching outside that period is
                // limited by the date test alone.
                if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                {
                    SortField = SortField + " And V.V_Year = @Year ";
                }

                // date() drops the time part of V_Date, and BETWEEN includes both ends, so entries
                // at any time on the last day are counted.
                SortField = SortField + " and date(V_Date) BETWEEN ('" + FromDt + "') and ('" + ToDt + "')" + Environment.NewLine;
                if (blnhsntrateflag == true)
                {
                    SortField = SortField + " group by V_HSNId,V_GSTRate  " + Environment.NewLine;
                }
                else
                {
                    SortField = SortField + " group by V_HSNId" + Environment.NewLine;
                }

                MySqlDataAdapter da = new MySqlDataAdapter(SortField, cn);
                // @Year is bound even when the year condition was not appended to the text.
                da.SelectCommand.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                da.Fill(dt);
            }
            catch (Exception e)
            {
                // The message holds the class name, the method name, the exception message and its
                // source. It is shown in a message box and then written to the exception log. The
                // method then returns normally, so a caller can tell a failure only by the rows in
                // dt.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sums invoice line amounts, quantities and taxes from six joined tables for invoices with
        /// IM_TaxTypeId 10. It keeps invoices whose customer's state code differs from
        /// oGlobal.StateCode and whose IM_GTaxable exceeds the filter's B2Clamount. The shape of
        /// the result depends on the filter's OtherRefNo and OrderByFlag values.
        /// </summary>
        public void ReadAll_InvoiceList_GSTReport_b2cl_110918(ref System.Data.DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string FromDt = "", ToDt = "", FromRDt = "", ToRDt = "", SortField = "";
                FromDt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                FromRDt = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                ToRDt = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                SortField = Environment.NewLine + "  " + Environment.NewLine;
                SortField = SortField + "  select M.*,C.*, A.AM_AccAlias CustName ,HM.HM_GSTPerc HM_GSTPerc,HM.HM_HSNCode HSNCode,I.IM_ItemName ItemName, " + Environment.NewLine;
                SortField = SortField + " sum(IT_SGSTAmt) SGSTAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt, " + Environment.NewLine;
                SortField = SortField + " sum(IT_TaxablAmt) TaxablAmt,sum(IT_Total1) Total1,sum(IT_SubTotal) SubTotal,sum(IT_Pcs) Qty,sum(IT_Mtrs) Mtrs,IT_RateType ,IT_GSTPer GSTPer " + Environment.NewLine;
                SortField = SortField + "   from invoice_master M,invoice_transaction IT , account_master A, account_detail C ,g_hsn_master HM,items I" + Environment.NewLine;
                SortField = SortField + "  where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id  " + Environment.NewLine;
                SortField = SortField + "  and I.IM_ItemId = IT.IT_ItemId and M.IM_CustId=A.AM_AccId   " + Environment.NewLine;
                SortField = SortField + "  and M.IM_CustId = C.AD_AccId  " + Environment.NewLine;
                if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                {
                    SortField = SortField + " And M.IM_Year = @Year ";
                }

                SortField = SortField + " and date(M.IM_Date) BETWEEN ('" + FromDt + "') and ('" + ToDt + "')" + Environment.NewLine;
                // B2ClFlag only picks the IM_Remarks3 value, 'Registered' when true and
                // 'UnRegistered' otherwise. B2Clamount is written into the text, so a value of 500
                // gives "IM_GTaxable > 500".
                if (ObjInvoiceFilter.B2ClFlag == true)
                {
                    SortField = SortField + " and IM_Remarks3 = 'Registered'  and ( isnull(M.IM_Cancelled)  or M.IM_Cancelled != 'Y') and IM_GTaxable > " + ObjInvoiceFilter.B2Clamount + " and C.AD_GStateCode != @StateCode " + Environment.NewLine;
                }
                else
                {
                    SortField = SortField + " and IM_Remarks3 = 'UnRegistered'  and ( isnull(M.IM_Cancelled)  or M.IM_Cancelled != 'Y') and IM_GTaxable > " + ObjInvoiceFilter.B2Clamount + " and C.AD_GStateCode != @StateCode " + Environment.NewLine;
                }

                // InvType "I" drops invoices whose prefix or suffix is 'SR', and "SR" keeps only
                // those with suffix 'SR'. Any other value adds neither test.
                if (ObjInvoiceFilter.InvType == "I")
                {
                    SortField = SortField + "  and M.IM_Prefix != 'SR' and  M.IM_Suffix != 'SR' " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.InvType == "SR")
                {
                    SortField = SortField + "  and M.IM_Suffix = 'SR'   " + Environment.NewLine;
                }
                // This is a second equality test on IM_Remarks3. If GstInvoiceType differs from
                // the value chosen by B2ClFlag, no rows match.
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    SortField = SortField + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                }
                // Invoices with IM_IsCancel true are dropped, while those where it is NULL are
                // kept.
                SortField = SortField + "  and (  M.IM_IsCancel != true or isnull( IM_IsCancel)  ) ";
                // "L" keeps invoices with no IGST and "O" keeps those with IGST above zero. Any
                // other non-empty value adds no test.
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        SortField = SortField + " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        SortField = SortField + " and M.IM_GIGST > 0" + Environment.NewLine;
                    }

                }
                SortField = SortField + " and (M.IM_Cancelled != 'Y' or isnull(M.IM_Cancelled))";
                // "I" gives one row per invoice and GST rate, and "HSN" gives one row per HSN id
                // and item. Any other value adds no GROUP BY, so the sums fold every matching line
                // into a single row.
                if (ObjInvoiceFilter.OtherRefNo == "I")
                {
                    SortField = SortField + "   Group by M.IM_Id,IT.IT_GSTPer  " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.OtherRefNo == "HSN")
                {
                    SortField = SortField + "   Group by IT.IT_HSNId,IT.IT_ItemId  " + Environment.NewLine;
                }

                // "N" orders by invoice number, then date. Null or any other value orders by date,
                // then invoice number.
                if (ObjInvoiceFilter.OrderByFlag != null && ObjInvoiceFilter.OrderByFlag == "N")
                {
                    SortField = SortField + "   Order by M.IM_InvoiceNo,M.IM_date  " + Environment.NewLine;
                }
                else
                {
                    SortField = SortField + "   Order by M.IM_date, M.IM_InvoiceNo  " + Environment.NewLine;
                }


                // All three parameters are bound whether or not their placeholders were appended
                // to the text.
                MySqlDataAdapter da = new MySqlDataAdapter(SortField, cn);
                da.SelectCommand.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                da.SelectCommand.Parameters.AddWithValue("@StateCode", Convert.ToString(oGlobal.StateCode));
                da.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", Convert.ToString(ObjInvoiceFilter.GstInvoiceType));
                da.Fill(dt);
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This builds the small consumer sales summary in two passes into one table: ordinary
        /// sales first, then the rows with an 'SR' prefix or suffix.
        /// </summary>
        public void ReadAll_InvoiceList_GSTReport_b2cs_110918(ref System.Data.DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // dt is replaced before either pass runs. If the first pass succeeds and the
                // second throws, the caller receives only the first pass's rows.
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string FromDt = "", ToDt = "", FromRDt = "", ToRDt = "", SortField = "";
                FromDt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                FromRDt = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                ToRDt = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                SortField = Environment.NewLine + "  " + Environment.NewLine;
                SortField = SortField + "  select M.*,C.*, A.AM_AccAlias CustName ,HM.HM_GSTPerc HM_GSTPerc,HM.HM_HSNCode HSNCode,I.IM_ItemName ItemName, " + Environment.NewLine;
                SortField = SortField + " sum(IT_SGSTAmt) SGSTAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt, " + Environment.NewLine;
                SortField = SortField + " sum(IT_TaxablAmt) TaxablAmt,sum(IT_Total1) Total1,sum(IT_SubTotal) SubTotal,sum(IT_Pcs) Qty,sum(IT_Mtrs) Mtrs,IT_RateType ,IT_GSTPer GSTPer " + Environment.NewLine;
                SortField = SortField + "   from invoice_master M,invoice_transaction IT , account_master A, account_detail C ,g_hsn_master HM,items I" + Environment.NewLine;
                SortField = SortField + "  where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id  " + Environment.NewLine;
                SortField = SortField + "  and I.IM_ItemId = IT.IT_ItemId and M.IM_CustId=A.AM_AccId   " + Environment.NewLine;
                SortField = SortField + "  and M.IM_CustId = C.AD_AccId  " + Environment.NewLine;
                if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                {
                    SortField = SortField + " And M.IM_Year = @Year ";
                }

                SortField = SortField + " and date(M.IM_Date) BETWEEN ('" + FromDt + "') and ('" + ToDt + "')" + Environment.NewLine;
                // The ordinary-sales pass drops rows whose prefix or suffix is 'SR'. The second
                // pass below picks up those rows by prefix or suffix, so each row appears in
                // exactly one pass.
                SortField = SortField + "   and IM_Remarks3 = 'UnRegistered'  and ( isnull(M.IM_Cancelled)  or M.IM_Cancelled != 'Y')    " + Environment.NewLine;
                // Both tests must hold here, so an invoice with 'SR' in only one of the two fields
                // is kept out of this pass.
                SortField = SortField + "  and M.IM_Prefix != 'SR' and  M.IM_Suffix != 'SR' " + Environment.NewLine;
                SortField = SortField + "  and (  M.IM_IsCancel != true or isnull( IM_IsCancel)  ) ";
                // GstInvoiceType is compared with the same IM_Remarks3 column that is fixed to
                // 'UnRegistered' above. Any other value empties this pass.
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    SortField = SortField + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        SortField = SortField + " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        SortField = SortField + " and M.IM_GIGST > 0" + Environment.NewLine;
                    }

                }
                // Neither pass has an ORDER BY, so the row order within each pass is whatever
                // MySQL returns.
                SortField = SortField + "   Group by C.AD_GStateCode,IT.IT_GstPer    " + Environment.NewLine;


                MySqlDataAdapter da = new MySqlDataAdapter(SortField, cn);
                da.SelectCommand.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                da.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", Convert.ToString(ObjInvoiceFilter.GstInvoiceType));
                da.Fill(dt);

                // The second query is built from scratch with the same select list, joins and
                // filters as the first. Only the prefix and suffix test is different, so the
                // columns of the second fill match those already in dt.
                SortField = "";
                SortField = "  select M.*,C.*, A.AM_AccAlias CustName ,HM.HM_GSTPerc HM_GSTPerc,HM.HM_HSNCode HSNCode,I.IM_ItemName ItemName, " + Environment.NewLine;
                SortField = SortField + " sum(IT_SGSTAmt) SGSTAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt, " + Environment.NewLine;
                SortField = SortField + " sum(IT_TaxablAmt) TaxablAmt,sum(IT_Total1) Total1,sum(IT_SubTotal) SubTotal,sum(IT_Pcs) Qty,sum(IT_Mtrs) Mtrs,IT_RateType ,IT_GSTPer GSTPer " + Environment.NewLine;
                SortField = SortField + "   from invoice_master M,invoice_transaction IT , account_master A, account_detail C ,g_hsn_master HM,items I" + Environment.NewLine;
                SortField = SortField + "  where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id  " + Environment.NewLine;
                SortField = SortField + "  and I.IM_ItemId = IT.IT_ItemId and M.IM_CustId=A.AM_AccId   " + Environment.NewLine;
                SortField = SortField + "  and M.IM_CustId = C.AD_AccId  " + Environment.NewLine;
                if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                {
                    SortField = SortField + " And M.IM_Year = @Year ";
                }

                SortField = SortField + " and date(M.IM_Date) BETWEEN ('" + FromDt + "') and ('" + ToDt + "')" + Environment.NewLine;
                SortField = SortField + "   and IM_Remarks3 = 'UnRegistered'  and ( isnull(M.IM_Cancelled)  or M.IM_Cancelled != 'Y')    " + Environment.NewLine;
                // OR lets an invoice in with 'SR' in either field, the opposite of the test in the
                // first pass.
                SortField = SortField + "  and (M.IM_Prefix = 'SR' or M.IM_Suffix = 'SR')  " + Environment.NewLine;
                SortField = SortField + "  and (  M.IM_IsCancel != true or isnull( IM_IsCancel)  ) ";
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    SortField = SortField + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        SortField = SortField + " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        SortField = SortField + " and M.IM_GIGST > 0" + Environment.NewLine;
                    }

                }
                SortField = SortField + "   Group by C.AD_GStateCode,IT.IT_GstPer    " + Environment.NewLine;


                 // This second fill goes into the same table as the first, so the result holds the
                 // ordinary invoice rows first and then the 'SR' prefix or suffix rows, each grouped by
                 // state code and rate on its own. Rows from the two passes are not merged, so one
                 // state and rate pair can appear twice.
                 da = new MySqlDataAdapter(SortField, cn);
                // The new adapter has its own command, so both parameters must be bound again.
                da.SelectCommand.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                da.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", Convert.ToString(ObjInvoiceFilter.GstInvoiceType));
                da.Fill(dt);
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds a grouped invoice query for tax type 10 as a derived table A. When InvType is
        /// "SR", it left-joins derived table B, which holds the invoice numbers and dates each
        /// return refers to. The invoices kept are 'UnRegistered', not cancelled, have IM_GTaxable
        /// above 250000 and have a customer state code different from oGlobal.StateCode.
        /// </summary>
        public void ReadAll_InvoiceList_GSTReport_cdnur_110918(ref System.Data.DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string FromDt = "", ToDt = "", FromRDt = "", ToRDt = "", SortField = "";
                FromDt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                FromRDt = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                ToRDt = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                // Inside the subquery, the alias A also names account_master. The outer A is a
                // separate scope and names the whole derived table.
                SortField = Environment.NewLine + " select * from ( " + Environment.NewLine;
                SortField = SortField + "  select M.*,C.*, A.AM_AccAlias CustName , " + Environment.NewLine;
                SortField = SortField + " sum(IT_SGSTAmt) SGSTAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IT_UnitId, " + Environment.NewLine;
                SortField = SortField + " sum(IT_TaxablAmt) TaxablAmt,sum(IT_Total1) Total1,sum(IT_SubTotal) SubTotal,sum(IT_Pcs) Qty,sum(IT_Mtrs) Mtrs,IT_RateType ,IT_GSTPer GSTPer " + Environment.NewLine;
                SortField = SortField + "   from invoice_master M,invoice_transaction IT , account_master A, account_detail C  " + Environment.NewLine;
                SortField = SortField + "  where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id    " + Environment.NewLine;
                SortField = SortField + "   and M.IM_CustId=A.AM_AccId   " + Environment.NewLine;
                SortField = SortField + "  and M.IM_CustId = C.AD_AccId  " + Environment.NewLine;
                if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                {
                    SortField = SortField + " And M.IM_Year = @Year ";
                }

                SortField = SortField + " and date(M.IM_Date) BETWEEN ('" + FromDt + "') and ('" + ToDt + "')" + Environment.NewLine;
                SortField = SortField + " and IM_Remarks3 = 'UnRegistered' and C.AD_GStateCode !=  @StateCode " + Environment.NewLine;
                SortField = SortField + " and IM_GTaxable  > 250000    and ( isnull(M.IM_Cancelled)  or M.IM_Cancelled != 'Y') " + Environment.NewLine;

                if (ObjInvoiceFilter.InvType == "I")
                {
                    SortField = SortField + "  and M.IM_Prefix != 'SR' and  M.IM_Suffix != 'SR' " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.InvType == "SR")
                {
                    SortField = SortField + "  and M.IM_Suffix = 'SR'   " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    SortField = SortField + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                }
                SortField = SortField + "  and (  M.IM_IsCancel != true or isnull( IM_IsCancel)  ) ";
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        SortField = SortField + " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        SortField = SortField + " and M.IM_GIGST > 0" + Environment.NewLine;
                    }

                }
                // Only "I" adds a GROUP BY. For any other value, the sums fold every matching line
                // into one row.
                if (ObjInvoiceFilter.OtherRefNo == "I")
                {
                    SortField = SortField + "   Group by M.IM_Id,IT.IT_GSTPer " + Environment.NewLine;
                }

                // This ORDER BY applies inside the derived table. The final row order is set by
                // the outer ORDER BY appended after the optional join.
                if (ObjInvoiceFilter.OrderByFlag != null && ObjInvoiceFilter.OrderByFlag == "N")
                {
                    SortField = SortField + "   Order by M.IM_InvoiceNo,M.IM_date  " + Environment.NewLine;
                }
                else
                {
                    SortField = SortField + "   Order by M.IM_date, M.IM_InvoiceNo  " + Environment.NewLine;
                }


                SortField = SortField + "  ) A  " + Environment.NewLine;
                // In the inner query M, each 'SR' reference row is joined to the rows its R_RefId
                // and R_RefType point at, and grouped by the return's R_Id. group_concat lists the
                // referenced R_No values. D supplies the referenced invoice's IM_Prefix, and when
                // that prefix is NULL, R_Type is used instead. For example, prefix NULL, type 'I'
                // and numbers 12 and 15 give 'I-12,15'. The left join keeps returns with no
                // reference rows, leaving B's columns NULL.
                if (ObjInvoiceFilter.InvType == "SR")
                {

                    SortField = SortField + "  left join  " + Environment.NewLine;
                    SortField = SortField + " ( select M.R_Id, M.AgainInvNo,concat(ifnull(IM_Prefix,RType),'-',M.AgainInvNo) PrefixAgainInvNo,M.AgainInvDate  from ( " + Environment.NewLine;
                    SortField = SortField + " select SR.R_Id,I.R_Id InvoiceId,I.R_Type RType,group_concat(I.R_No) AgainInvNo,I.R_Date AgainInvDate   " + Environment.NewLine;
                    SortField = SortField + "   from reference SR,reference I where SR.R_Type = 'SR' and SR.R_RefId = I.R_Id    " + Environment.NewLine;
                    SortField = SortField + "   and SR.R_RefType = I.R_Type group by SR.R_Id ) M " + Environment.NewLine;
                    SortField = SortField + "   left join  (select IM_Prefix,IM_Id,IM_Type from invoice_master ) D on M.InvoiceId = D.IM_Id  and M.RType = D.IM_Type " + Environment.NewLine;
                    SortField = SortField + "  ) B on A.IM_Id = B.R_Id  " + Environment.NewLine;

                }
                // This uses the same choice as the inner ORDER BY, but on the outer alias A.
                // Without it, the order of the joined result would not follow the inner one.
                SortField = SortField + (ObjInvoiceFilter.OrderByFlag == "N" ? "   Order by A.IM_InvoiceNo,A.IM_date  " : "   Order by A.IM_date, A.IM_InvoiceNo  ") + Environment.NewLine;

                MySqlDataAdapter da = new MySqlDataAdapter(SortField, cn);
                da.SelectCommand.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                // @StateCode comes from oGlobal, so the exclusion compares against the state code
                // held globally, not against any value in the filter.
                da.SelectCommand.Parameters.AddWithValue("@StateCode", Convert.ToString(oGlobal.StateCode));
                da.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", Convert.ToString(ObjInvoiceFilter.GstInvoiceType));
                da.Fill(dt);
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the invoice row for Id, then for each row found runs two UPDATEs in one command.
        /// Matching 'I' reference rows get R_Clear and R_ManualClear set to Flag, and the invoice
        /// gets IM_RMClear and IM_RClear set to Flag. Both UPDATEs match on invoice number and
        /// customer as well as id. There is no try block, so a failure reaches the caller.
        /// </summary>
        public void ManualClear_Bill(long Id, string Flag)
        {
            cn = objCmp.ConnectForReader(0);
            DataTable dt1 = new System.Data.DataTable();
            string cmdText1 = "";
            // Id is a long, so the concatenation inserts only digits. An Id with no row leaves dt1
            // empty, and nothing is updated.
            cmdText1 = "select IM_Id,IM_Type,IM_InvoiceNo,IM_CustId from invoice_master where IM_ID = " + Id + " ";

            MySqlDataAdapter da1 = new MySqlDataAdapter(cmdText1, cn);
            da1.Fill(dt1);

            for (int i = 0; i <= dt1.Rows.Count - 1; i++)
            {
                // cn is reassigned to the connection from ConnectForReader(1) for the write. The
                // shared field keeps that connection after the method returns.
                cn = objCmp.ConnectForReader(1);
                // The SELECT does not filter by IM_Type, but both UPDATEs require type 'I'. A row
                // of another type therefore changes nothing.
                string cmdText = " update reference Set R_Clear=@Flag, R_ManualClear = @Flag  where R_Id=" + dt1.Rows[i]["IM_Id"].ToString() + "  and R_Type='I' and R_No=@InvoiceNo and R_AccId=@CustId; " +
                                 "  update invoice_master SET IM_RMClear = @Flag,IM_RClear = @Flag   where IM_Id=" + dt1.Rows[i]["IM_Id"].ToString() + "  and IM_Type='I' and IM_InvoiceNo=@InvoiceNo and IM_CustId=@CustId  ";
                MySqlCommand cmd = new MySqlCommand(cmdText, cn);
                // A null Flag is stored as an empty string, not as NULL.
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                cmd.Parameters.AddWithValue("@InvoiceNo", dt1.Rows[i]["IM_InvoiceNo"].ToString());
                cmd.Parameters.AddWithValue("@CustId", dt1.Rows[i]["IM_CustId"].ToString());
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes CommId into IM_CommId of the invoice with IM_Id equal to Id. CommId is an int
        /// placed between quotes in the text, and an Id with no row updates nothing.
        /// </summary>
        public void ManualClear_GenerateComm(long Id, int CommId)
        {
            cn = objCmp.ConnectForReader(1);
            string cmdText = "";
            cmdText = cmdText + "  update invoice_master SET IM_CommId = '" + CommId + "' where IM_Id=" + Id + "";
            MySqlCommand cmd = new MySqlCommand(cmdText, cn);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Like ManualClear_Bill, but the reference rows are chosen by R_Id and type 'IS' or 'IC'
        /// only, without invoice number or customer. The invoice row is updated by IM_Id alone.
        /// </summary>
        public void ManualClear_Bill_Agency(long Id, string Flag)
        {
            cn = objCmp.ConnectForReader(0);
            DataTable dt1 = new System.Data.DataTable();
            string cmdText1 = "";
            cmdText1 = "select IM_Id,IM_Type,IM_InvoiceNo,IM_CustId from invoice_master where IM_ID = " + Id + " ";

            MySqlDataAdapter da1 = new MySqlDataAdapter(cmdText1, cn);
            da1.Fill(dt1);

            for (int i = 0; i <= dt1.Rows.Count - 1; i++)
            {
                cn = objCmp.ConnectForReader(1);
                // Because no type test applies to invoice_master here, the invoice row is updated
                // whatever its IM_Type.
                string cmdText = " update reference Set R_Clear=@Flag, R_ManualClear = @Flag  where R_Id=" + dt1.Rows[i]["IM_Id"].ToString() + "  and R_Type in ('IS','IC')  ; " +
                                 "  update invoice_master SET IM_RMClear = @Flag,IM_RClear = @Flag   where IM_Id=" + dt1.Rows[i]["IM_Id"].ToString() + "   ";
                MySqlCommand cmd = new MySqlCommand(cmdText, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                cmd.ExecuteNonQuery();
            }
        }
    }
}
