/*
 * Builds MySQL queries for GST return sections from invoice headers, invoice lines and customer
 * account records, and fills DataTables with the results. It also looks up a reference date and
 * writes an e-way bill workbook through Excel interop. Each method opens a reader connection
 * through objCmp.ConnectForReader(0) into the shared cn field. The report methods read an
 * InvoiceFilter and append optional WHERE, GROUP BY and ORDER BY text depending on its flag
 * strings. No method rethrows: each one catches the error, builds the shared LogMessage from the
 * class and method name, shows it in a message box and writes it to oGlobal.objLog, so callers get
 * an empty, partial or default result instead of an exception.
 */
using System;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ABM6_Reference.DataLayer;
using System.Data.SqlClient;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Fills dt with rows for registered customers: every invoice line joined to its header,
        /// customer account and account detail within the date range, excluding IM_Remarks3
        /// 'UnRegistered'. The query is wrapped as derived table A so that, for InvType "SR", each
        /// row can be left-joined to reference data; rows without a match keep null AgainInvNo and
        /// AgainInvDate.
        /// </summary>
        public void ReadAll_InvoiceList_GSTReport_B2b_cdnr_Agency(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // dt is replaced rather than cleared, so the caller's variable points to a new
                // table, which stays empty if a later step throws.
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string strSql = Environment.NewLine ?? "";
                // Both bounds are compared inclusively against the date part of IM_Date, so a
                // FromDate and ToDate on the same day select that whole day whatever the time
                // stored.
                string fdt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string tdt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string tRdt = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string fRdt = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                strSql += " select * from ( " + System.Environment.NewLine;

                // Amounts come from the header's IM_G columns, not the lines. Without the grouping
                // below, an invoice with three lines yields three rows that each carry the same
                // header totals, and only GSTPer varies per row.
                strSql += "  select M.*,C.*, A.Am_AccName CustName ,  " + System.Environment.NewLine;
                strSql += " IM_GSGST SGSTAmt,IM_GCGST CGSTAmt,IM_GIGST IGSTAmt,IM_CessAmt CessAmt, " + System.Environment.NewLine;
                strSql += " IM_GTaxable TaxablAmt,IM_GTotalAmt01 Total1,IT_GSTPer GSTPer " + System.Environment.NewLine;
                strSql += "   from invoice_master M,invoice_transaction IT , account_master A, account_detail C" + System.Environment.NewLine;
                strSql += "  where M.IM_Id = IT.IT_Id " + System.Environment.NewLine;
                strSql += "  and M.IM_CustId=A.AM_AccId   " + System.Environment.NewLine;
                strSql += "  and M.IM_CustId = C.AD_AccId  " + System.Environment.NewLine;
                strSql += " and date(M.IM_Date) BETWEEN ('" + fdt + "') and ('" + tdt + "')" + System.Environment.NewLine;
                // A row whose IM_Remarks3 is NULL also fails this test, because comparing NULL in
                // SQL yields NULL rather than true.
                strSql += " and IM_Remarks3 != 'UnRegistered' " + System.Environment.NewLine;

                // InvType "I" limits the result to prefix 'AC'; any other value, including "SR",
                // applies no prefix filter here.
                if (ObjInvoiceFilter.InvType == "I")
                {
                    strSql += "  and M.IM_Prefix = 'AC'  " + System.Environment.NewLine;
                }

                // The parameter is bound further down whatever the value, but the clause that
                // reads it is appended only for a non-empty type.
                if (!(ObjInvoiceFilter.GstInvoiceType == null || ObjInvoiceFilter.GstInvoiceType == ""))
                {
                    strSql += " and M.IM_Remarks3 = @GstInvoiceType" + System.Environment.NewLine;
                }
                // Only "L" (no IGST on the header) and "O" (some IGST) filter; any other non-empty
                // value adds nothing.
                if (!(ObjInvoiceFilter.LocalOutStation == null || ObjInvoiceFilter.LocalOutStation == ""))
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strSql += " and M.IM_GIGST = 0" + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strSql += " and M.IM_GIGST > 0" + System.Environment.NewLine;
                    }
                }

                // Grouping by invoice and rate gives one row per invoice per GST rate. The amount
                // columns still hold header totals, so an invoice with 5% and 12% lines shows its
                // full IM_GTaxable on both rows.
                if (ObjInvoiceFilter.OtherRefNo == "I")
                {
                    strSql += "   Group by M.IM_Id,IT.IT_GSTPer " + System.Environment.NewLine;

                }
                // A null OrderByFlag, or any value other than "N", falls back to date-first
                // ordering.
                if (ObjInvoiceFilter.OrderByFlag != null && ObjInvoiceFilter.OrderByFlag == "N")
                {
                    strSql += "   Order by M.IM_InvoiceNo,M.IM_date  " + System.Environment.NewLine;
                }
                else
                {
                    strSql += "   Order by M.IM_date, M.IM_InvoiceNo  " + System.Environment.NewLine;

                }
                strSql += "  ) A  " + System.Environment.NewLine;
                // The SR subquery makes one row per SR reference, concatenating the numbers of the
                // references it points to whose type equals its R_RefType. AgainInvDate comes from
                // one of those rows. The subquery is paired to A by comparing A.IM_Id with the SR
                // reference's R_Id.
                if (ObjInvoiceFilter.InvType == "SR")
                {
                    strSql += "  left join  " + System.Environment.NewLine;
                    strSql += " ( select SR.R_Id,group_concat(I.R_No) AgainInvNo,I.R_Date AgainInvDate " + System.Environment.NewLine;
                    strSql += " from reference SR,reference I where SR.R_Type = 'SR' and SR.R_RefId = I.R_Id  " + System.Environment.NewLine;
                    strSql += " and SR.R_RefType = I.R_Type group by SR.R_Id ) " + System.Environment.NewLine;
                    strSql += "   B on A.IM_Id = B.R_Id  " + System.Environment.NewLine;


                }


                MySqlDataAdapter MyAdp = new MySqlDataAdapter(strSql, cn);
                MyAdp.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                MyAdp.Fill(dt);

            }
            catch (Exception err)
            {
                // The error is shown and logged but not rethrown; dt keeps whatever the new table
                // held when the error occurred.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.
                MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills dt with large interstate B2C rows: IM_Remarks3 'UnRegistered', taxable value above
        /// 250000, and a customer state code that differs from oGlobal.StateCode.
        /// </summary>
        public void ReadAll_InvoiceList_GSTReport_b2cl_Agency(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string strSql = Environment.NewLine ?? "";
                string fdt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string tdt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string tRdt = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string fRdt = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                strSql += "  " + System.Environment.NewLine;
                strSql += "  select M.*,C.*, A.Am_AccName CustName ,  " + System.Environment.NewLine;
                strSql += " IM_GSGST SGSTAmt,IM_GCGST CGSTAmt,IM_GIGST IGSTAmt,IM_CessAmt CessAmt, " + System.Environment.NewLine;
                strSql += " IM_GTaxable TaxablAmt,IM_GTotalAmt01 Total1,IT_GSTPer GSTPer " + System.Environment.NewLine;
                strSql += "   from invoice_master M,invoice_transaction IT , account_master A, account_detail C" + System.Environment.NewLine;
                strSql += "  where M.IM_Id = IT.IT_Id " + System.Environment.NewLine;
                strSql += "  and M.IM_CustId=A.AM_AccId   " + System.Environment.NewLine;
                strSql += "  and M.IM_CustId = C.AD_AccId  " + System.Environment.NewLine;
                strSql += " and date(M.IM_Date) BETWEEN ('" + fdt + "') and ('" + tdt + "')" + System.Environment.NewLine;
                // The 250000 test is strict, so a taxable value of exactly 250000 is not returned
                // here. The b2cs method's second query uses the same boundary reversed. Unlike the
                // b2b method, this query has no outer derived table.
                strSql += " and IM_Remarks3 = 'UnRegistered' and IM_GTaxable > 250000 and C.AD_GStateCode != @StateCode " + System.Environment.NewLine;

                if (ObjInvoiceFilter.InvType == "I")
                {
                    strSql += "  and M.IM_Prefix = 'AC'  " + System.Environment.NewLine;
                }


                if (!(ObjInvoiceFilter.GstInvoiceType == null || ObjInvoiceFilter.GstInvoiceType == ""))
                {
                    strSql += " and M.IM_Remarks3 = @GstInvoiceType" + System.Environment.NewLine;
                }
                if (!(ObjInvoiceFilter.LocalOutStation == null || ObjInvoiceFilter.LocalOutStation == ""))
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strSql += " and M.IM_GIGST = 0" + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strSql += " and M.IM_GIGST > 0" + System.Environment.NewLine;
                    }
                }
                // "HSN" groups by HSN and item instead. The non-aggregated columns, such as M.*
                // and C.*, then come from one matching row of each group, and the amounts stay
                // that row's header values.
                if (ObjInvoiceFilter.OtherRefNo == "I")
                {
                    strSql += "   Group by M.IM_Id,IT.IT_GSTPer " + System.Environment.NewLine;

                }
                else if (ObjInvoiceFilter.OtherRefNo == "HSN")
                {
                    strSql += "   Group by IT.IT_HSNId,IT.IT_ItemId  " + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.OrderByFlag != null && ObjInvoiceFilter.OrderByFlag == "N")
                {
                    strSql += "   Order by M.IM_InvoiceNo,M.IM_date  " + System.Environment.NewLine;
                }
                else
                {
                    strSql += "   Order by M.IM_date, M.IM_InvoiceNo  " + System.Environment.NewLine;

                }
                MySqlDataAdapter MyAdp = new MySqlDataAdapter(strSql, cn);
                MyAdp.SelectCommand.Parameters.AddWithValue("@StateCode", oGlobal.StateCode);
                MyAdp.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                MyAdp.Fill(dt);

            }
            catch (Exception err)
            {
                // Errors are reported the same way as in the other methods, and dt is left as it
                // was when the failure happened.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.
                MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills dt with small unregistered-customer summaries from two queries run in turn on the
        /// same table. The first covers customer state code '24'. The second covers other states,
        /// for tax type 10 invoices with at most 250000 taxable value. Both group by customer state
        /// and GST rate and sum line-level amounts, so each row is a state-and-rate total.
        /// </summary>
        public void ReadAll_InvoiceList_GSTReport_b2cs_Agency(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string strSql = Environment.NewLine ?? "";
                string fdt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string tdt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string tRdt = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string fRdt = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                strSql += "  " + System.Environment.NewLine;
                strSql += "  select M.*,C.*, A.Am_AccName CustName ,  " + System.Environment.NewLine;
                // Unlike the other reports, the amounts are summed from invoice_transaction lines,
                // so each group's totals are the sum of its own lines only.
                strSql += " sum(IT_SGSTAmt) SGSTAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt, " + System.Environment.NewLine;
                strSql += " sum(IT_TaxablAmt) TaxablAmt,sum(IT_Total1) Total1,IT_GSTPer GSTPer " + System.Environment.NewLine;
                strSql += "   from invoice_master M,invoice_transaction IT , account_master A, account_detail C" + System.Environment.NewLine;
                strSql += "  where M.IM_Id = IT.IT_Id " + System.Environment.NewLine;
                strSql += "  and M.IM_CustId=A.AM_AccId   " + System.Environment.NewLine;
                strSql += "  and M.IM_CustId = C.AD_AccId  " + System.Environment.NewLine;
                strSql += " and date(M.IM_Date) BETWEEN ('" + fdt + "') and ('" + tdt + "')" + System.Environment.NewLine;
                // IT_GSTPer > 0 leaves zero-rated lines out of the in-state rows; the second query
                // has no such condition.
                strSql += "   and IM_Remarks3 = 'UnRegistered'  and C.AD_GStateCode = '24' and IT_GSTPer > 0  " + System.Environment.NewLine;


                // In this first query "I" restricts the result to prefix 'AC', and "SR" adds no
                // condition.
                if (ObjInvoiceFilter.InvType == "I")
                {
                    strSql += "  and M.IM_Prefix = 'AC' " + System.Environment.NewLine;
                }

                if (!(ObjInvoiceFilter.GstInvoiceType == null || ObjInvoiceFilter.GstInvoiceType == ""))
                {
                    strSql += " and M.IM_Remarks3 = @GstInvoiceType" + System.Environment.NewLine;
                }

                if (!(ObjInvoiceFilter.LocalOutStation == null || ObjInvoiceFilter.LocalOutStation == ""))
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strSql += " and M.IM_GIGST = 0" + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strSql += " and M.IM_GIGST > 0" + System.Environment.NewLine;
                    }
                }

                // The columns that are not aggregated come from one row of each state and rate
                // group, so M.* in this result is not a total; the amount columns are sums.
                strSql += "   Group by C.AD_GStateCode,IT.IT_GSTPer  " + System.Environment.NewLine;

                MySqlDataAdapter MyAdp = new MySqlDataAdapter(strSql, cn);
                MyAdp.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                MyAdp.Fill(dt);


                // Filling the same table again appends these rows after the first set. Columns
                // that exist only in this query, such as HSNCode, ItemName, SubTotal, Qty and
                // Mtrs, are added to the schema and stay null on the rows from the first query.
                strSql = "  select M.*,C.*, A.Am_AccName CustName ,HM.HM_GSTPerc HM_GSTPerc,HM.HM_HSNCode HSNCode,I.IM_ItemName ItemName, " + System.Environment.NewLine;
                strSql += " sum(IT_SGSTAmt) SGSTAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt, " + System.Environment.NewLine;
                strSql += " sum(IT_TaxablAmt) TaxablAmt,sum(IT_Total1) Total1,sum(IT_SubTotal) SubTotal,sum(IT_Pcs) Qty,sum(IT_Mtrs) Mtrs,IT_RateType ,IT_GSTPer GSTPer " + System.Environment.NewLine;
                strSql += "   from invoice_master M,invoice_transaction IT , account_master A, account_detail C ,g_hsn_master HM,items I" + System.Environment.NewLine;
                // Only invoices with IM_TaxTypeId 10 count, and only their lines that have a
                // matching HSN master row and item row, because these are inner joins.
                strSql += "  where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id  " + System.Environment.NewLine;
                strSql += "  and I.IM_ItemId = IT.IT_ItemId and M.IM_CustId=A.AM_AccId   " + System.Environment.NewLine;
                strSql += "  and M.IM_CustId = C.AD_AccId  " + System.Environment.NewLine;
                strSql += " and date(M.IM_Date) BETWEEN ('" + fdt + "') and ('" + tdt + "')" + System.Environment.NewLine;
                // The 250000 test is on the header's taxable value, so a whole invoice is kept or
                // dropped even though its lines are summed.
                strSql += "   and IM_Remarks3 = 'UnRegistered'  and C.AD_GStateCode != '24' and IM_GTaxable <= 250000  " + System.Environment.NewLine;


                // Here "I" excludes invoices with 'SR' as prefix or suffix, and "SR" keeps only
                // suffix 'SR'. This differs from the first query's 'AC' prefix rule.
                if (ObjInvoiceFilter.InvType == "I")
                {
                    strSql += "  and M.IM_Prefix != 'SR' and  M.IM_Suffix != 'SR' " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.InvType == "SR")
                {
                    strSql += "  and M.IM_Suffix = 'SR'   " + System.Environment.NewLine;
                }

                if (!(ObjInvoiceFilter.GstInvoiceType == null || ObjInvoiceFilter.GstInvoiceType == ""))
                {
                    strSql += " and M.IM_Remarks3 = @GstInvoiceType" + System.Environment.NewLine;
                }
                if (!(ObjInvoiceFilter.LocalOutStation == null || ObjInvoiceFilter.LocalOutStation == ""))
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strSql += " and M.IM_GIGST = 0" + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strSql += " and M.IM_GIGST > 0" + System.Environment.NewLine;
                    }
                }
                strSql += "   Group by C.AD_GStateCode,IT.IT_GSTPer  " + System.Environment.NewLine;

                // If this second query fails, the catch leaves dt holding only the first query's
                // rows.
                MyAdp = new MySqlDataAdapter(strSql, cn);
                MyAdp.SelectCommand.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                MyAdp.Fill(dt);

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.
                MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Returns the latest R_Date among the reference records that have the given number and
        /// account. With no match, or on any error, it returns the time of the call.
        /// </summary>
        public DateTime Get_date_byInvoiceNo(string InvoiceNo, long CustId)
        {
            DateTime RDate = DateTime.Now;
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Descending date order makes the single row read below the most recent one.
                string sql = " select * from reference where R_No = @InvoiceNo and R_AccId = " + CustId + " order by R_Date Desc ";

                MySqlCommand myCmd = new MySqlCommand(sql, cn);
                myCmd.Parameters.AddWithValue("@InvoiceNo", InvoiceNo);
                MySqlDataReader dr = myCmd.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    // A NULL R_Date becomes an empty string, which Convert.ToDateTime rejects; the
                    // catch then returns the time of the call.
                    RDate = Convert.ToDateTime(dr["R_Date"].ToString());
                }
                dr.Close();
                return RDate;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.
                 MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return RDate;
            }
        }


        /// <summary>
        /// Writes one e-way bill row per invoice and HSN code for the comma-separated invoice ids.
        /// The rows go into a fresh timestamped copy of the Excel template under the company's EWB
        /// folder, which is then saved before Excel quits. Nothing is returned; the workbook on
        /// disk is the output.
        /// </summary>
        public void Generate_EwayBill(string StrIds)
        {
            try
            {
                DataTable oTable = new DataTable();
                cn = objCmp.ConnectForReader(0);
                long parsedId;
                // Each piece is trimmed of spaces and single quotes and kept only if it parses as
                // a long, so "12, '15',abc" becomes "12,15" before it goes into the IN list. A
                // null StrIds yields no ids.
                string SafeIds = string.Join(",", (StrIds ?? "").Split(',')
                    .Select(s => s.Trim().Trim('\'').Trim())
                    .Where(s => long.TryParse(s, out parsedId)));
                string strSql = System.Environment.NewLine ?? "";
                // Grouping by HSN within each invoice (IT_Id equals IM_Id through the join) sums
                // taxable value per HSN code. M.* fields such as IM_BillAmt are header values and
                // repeat on every row of that invoice.
                strSql += "  select M.*,sum(IT.IT_TaxablAmt) TaxableAmt,G.HM_HSNCode,  AM.Am_AccName CustName,AD.AD_CGSTNo ,AD.AD_Pin,AD.AD_GState ,TD.AD_CGSTNo TransportGSTNo " + System.Environment.NewLine;
                strSql += "  " + System.Environment.NewLine;
                strSql += "  from invoice_master M,invoice_transaction IT,g_hsn_master G , account_master AM, account_detail AD,account_detail TD " + System.Environment.NewLine;
                strSql += "  where  M.IM_CustId=AM.AM_AccId  and M.IM_Id = IT.IT_Id and IT.IT_HSNId = G.HM_Id  " + System.Environment.NewLine;
                // Account detail is joined twice, once for the customer and once for the
                // transporter. Both are inner joins, so an invoice whose IM_TransportId has no
                // account_detail row is left out.
                strSql += "  and M.IM_CustId = AD.AD_AccId   and M.IM_TransportId = TD.AD_AccId   " + System.Environment.NewLine;
                strSql += " and M.IM_id in (" + SafeIds + ")";
                // The order here, by invoice date and then IM_InvNo, is the order of the rows in
                // the sheet.
                strSql += "  group by IT.IT_HSNId,IT.IT_Id  Order by date(M.IM_date), M.IM_InvNo  " + System.Environment.NewLine;


                MySqlDataAdapter MyAdp = new MySqlDataAdapter(strSql, cn);
                MyAdp.Fill(oTable);

                string ExcelPath = "";
                string Templatefilename = "";
                string NewFileName = "";


                // The folder is created on first use so that the copy below has a target.
                ExcelPath = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\" + objCmp.CmpCode + "\\EWB\\";
                if (!System.IO.Directory.Exists(ExcelPath))
                {
                    System.IO.Directory.CreateDirectory(ExcelPath);
                }


                Templatefilename = "";
                Templatefilename = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\EWB_Preparation_Tool.xlsm";
                // The name has one-second resolution. A second run within the same second finds
                // the file, deletes it and copies the template again, replacing the earlier
                // output.
                NewFileName = "EWB_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".xlsm";
                if (System.IO.File.Exists(ExcelPath + NewFileName))
                {
                    System.IO.File.Delete(ExcelPath + NewFileName);
                    System.IO.File.Copy(Templatefilename, ExcelPath + NewFileName);
                }
                else
                {
                    System.IO.File.Copy(Templatefilename, ExcelPath + NewFileName);
                }

                // A new Excel instance is started on each call, and the finally below closes it
                // even when filling fails.
                Microsoft.Office.Interop.Excel.Application oExcel = new Microsoft.Office.Interop.Excel.ApplicationClass();
                Microsoft.Office.Interop.Excel.Workbooks oExcelWorkBooks;
                Microsoft.Office.Interop.Excel.Workbook oExcelWorkBook;
                oExcelWorkBooks = oExcel.Workbooks;
                try
                {
                object oMissing = System.Reflection.Missing.Value;
                NewFileName = ExcelPath + NewFileName;
                // Only the path is given; Missing fills the optional Open arguments so Excel's
                // defaults apply.
                oExcelWorkBook = oExcelWorkBooks.Open(NewFileName, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing);

                Microsoft.Office.Interop.Excel.Worksheet oExcelWorkSheeteWayBill = (Microsoft.Office.Interop.Excel.Worksheet)oExcelWorkBook.Worksheets["eWayBill"];
                // Cells on a Range are addressed relative to its top-left cell, so the row and
                // column numbers below match sheet positions only when the used range begins at
                // A1.
                Microsoft.Office.Interop.Excel.Range oRangeJobDetail = (Microsoft.Office.Interop.Excel.Range)oExcelWorkSheeteWayBill.UsedRange;


                // i is the sheet row and starts at 4, leaving the rows above as the template holds
                // them; j walks oTable, one sheet row per query row.
                int i = 4;
                int j = 0;
                while (j < oTable.Rows.Count)
                {
                    DateTime dt = Convert.ToDateTime(oTable.Rows[j]["IM_Date"].ToString());
                    // Columns 1 to 3 and 11 to 13 get the same fixed text on every row, and column
                    // 7 gets oGlobal.GSTNo. Columns not written here keep the template's content.
                    oRangeJobDetail.Cells[i, 1] = "Outward";
                    oRangeJobDetail.Cells[i, 2] = "Supply";
                    oRangeJobDetail.Cells[i, 3] = "Tax Invoice";
                    oRangeJobDetail.Cells[i, 4] = oTable.Rows[j]["IM_InvoiceNo"].ToString();
                    // IM_Date is parsed from its string form and written back as dd/MM/yyyy text.
                    oRangeJobDetail.Cells[i, 5] = dt.ToString("dd/MM/yyyy");
                    oRangeJobDetail.Cells[i, 7] = oGlobal.GSTNo.ToString();
                    oRangeJobDetail.Cells[i, 11] = "380022";
                    oRangeJobDetail.Cells[i, 12] = "GUJARAT";
                    oRangeJobDetail.Cells[i, 13] = "GUJARAT";
                    oRangeJobDetail.Cells[i, 15] = oTable.Rows[j]["AD_CGSTNo"].ToString();
                    oRangeJobDetail.Cells[i, 19] = oTable.Rows[j]["AD_Pin"].ToString();
                    oRangeJobDetail.Cells[i, 20] = oTable.Rows[j]["AD_GState"].ToString();
                    oRangeJobDetail.Cells[i, 21] = oTable.Rows[j]["AD_GState"].ToString();
                    oRangeJobDetail.Cells[i, 24] = oTable.Rows[j]["HM_HSNCode"].ToString();
                    oRangeJobDetail.Cells[i, 27] = Convert.ToDouble(oTable.Rows[j]["TaxableAmt"].ToString());
                    oRangeJobDetail.Cells[i, 33] = Convert.ToDouble(oTable.Rows[j]["IM_BillAmt"].ToString());
                    oRangeJobDetail.Cells[i, 34] = oTable.Rows[j]["IM_TransMode"].ToString();
                    oRangeJobDetail.Cells[i, 35] = Convert.ToDouble(oTable.Rows[j]["IM_Distance"].ToString());
                    oRangeJobDetail.Cells[i, 37] = oTable.Rows[j]["TransportGSTNo"].ToString();
                    oRangeJobDetail.Cells[i, 40] = oTable.Rows[j]["IM_vehicleNo"].ToString();
                    oRangeJobDetail.Cells[i, 41] = oTable.Rows[j]["IM_vehicleType"].ToString();
                    i = i + 1;
                    j = j + 1;
                }
                // The save happens only after every row has been written.
                oExcelWorkBook.Save();
                }
                finally
                {
                // Excel is closed whether or not filling succeeded; unsaved changes are
                // discarded without a prompt.
                oExcel.DisplayAlerts = false;
                // Close shuts every workbook in this instance. Quit is called through _Application
                // because the Application interop type exposes both a Quit method and a Quit event
                // under that name.
                oExcelWorkBooks.Close();
                ((Microsoft.Office.Interop.Excel._Application)oExcel).Quit();
                }
            }
            catch (Exception err)
            {
                // Errors from the query, the file copy or Excel end up here and are shown and
                // logged, not rethrown.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.
                 MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
