/*
 * Builds the figures for a GST summary report over a date range and saves them as one record. The
 * single method reads invoice, purchase and voucher tables through one connection. For each
 * section it runs a query that sums the taxable, CGST, SGST, IGST and cess columns and assigns
 * those sums to a Defination.rptGST. It then runs a query over the opposite prefix set, plus a
 * voucher query for two sections, whose sums are subtracted from the same fields. Each base query
 * must run before its matching subtractions, because the base assigns the fields and the later
 * steps only subtract from them. The finished object is passed to ObjAmiDL.Save and returned, and
 * any exception is shown, logged and turned into a null result.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System.Reflection;


namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        //===================================== GST VERSION 3.0 =============================================
        #region GST3B_Excel F2 11/10/18
        public Defination.rptGST Insert_Data_In_Rpt_GST3B_Excel_F2_111018(DateTime Fromdate, DateTime ToDate)
        {
            // Every step from connecting to the final save sits inside this one try. A failed
            // query, a string that will not convert to a number, or a failed save all end in the
            // catch, and the caller then gets null rather than a partly filled object.
            try
            {
                // The result object is also the record that is saved at the end, and every sum
                // below is written straight into its fields. A section whose queries match no rows
                // leaves its fields at whatever value a new rptGST starts with.
                Defination.rptGST oResult = new Defination.rptGST();
                // The save call at the end receives this object with SaveFlag already set to
                // "New", since nothing below changes it.
                oResult.SaveFlag = "New";
                // Both dates are stored as passed in, time of day included, while the queries
                // below compare on the calendar date only.
                oResult.Fromdate__G_Fromdate = Fromdate;
                oResult.ToDate__G_ToDate = ToDate;
                // Company name, GST number and machine id are copied from oGlobal, and the
                // financial year from objCmp, at the moment the report is built. A later change to
                // those values does not reach this object.
                oResult.CompanyName__G_CompanyName = oGlobal.CmpName;
                oResult.GSTNo__G_GSTNo = oGlobal.GSTNo;
                oResult.FinancialYear__G_FinancialYear = objCmp.CurrentYear;
                oResult.MacId__G_MacId = oGlobal.MacId;

                // The connection is kept in the cn field and shared by every adapter below.
                // MySqlDataAdapter.Fill opens a closed connection for the length of one fill and
                // closes it afterwards, and it leaves an already open connection open.
                cn = objCmp.ConnectForReader(0);

                //======================================================================================================
                //======  3.1
                //for registered party
                int i = 0;
                // Each section rebuilds sql starting with a plain assignment, so text from the
                // previous query never carries into the next one.
                string sql = "";

                // With no GROUP BY, these SUMs fold every matching line into a single row. When no
                // line matches, MySQL still returns that one row with each SUM set to NULL, which
                // the checks in the loop then skip.
                sql = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                // The comma join, together with the IM_Id = IT_Id condition in the WHERE clause,
                // acts as an inner join. A master row with no transaction lines therefore
                // contributes nothing, and a master with several lines contributes each of its
                // lines.
                sql = sql + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine;
                // Only masters with IM_TaxTypeId 10 are counted. Rows with prefix 'SR' are left
                // out here because the second query of this section sums exactly those rows so
                // they can be subtracted.
                sql = sql + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix != 'SR' " + Environment.NewLine;
                // Both dates are formatted as yyyy-MM-dd and compared against date(IM_Date), so
                // BETWEEN includes both end days in full. For example, a Fromdate of 1 October at
                // 15:30 and a ToDate of 31 October at 09:00 still take every invoice dated 1 to 31
                // October at any hour.
                sql = sql + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                // IT_GSTPer > 0 limits this section to taxed lines, and the 3.2 queries take the
                // lines with IT_GSTPer = 0. A line whose IT_GSTPer is NULL fails both comparisons
                // and is counted in neither section.
                sql = sql + " and  IM_Remarks3  = 'Registered' and IT_GSTPer > 0 " + Environment.NewLine;
                // In SQL, comparing NULL with != yields NULL rather than true. The isnull branch
                // is therefore what keeps invoices whose cancel flag was never set; without it,
                // those invoices would fall out of every total.
                sql += " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled)) ";
                // Both cancel columns are tested, so an invoice stays in only when neither column
                // marks it as cancelled. The same pair of conditions is repeated in every invoice
                // and purchase query below.
                sql += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";


                // Each query gets a new adapter and a new DataTable, so rows from an earlier
                // section never appear in a later loop.
                MySqlDataAdapter dt = new MySqlDataAdapter(sql, cn);
                DataTable dtbl = new DataTable();
                dt.Fill(dtbl);
                // The loop visits every returned row, which for these ungrouped sums is one row.
                // With zero rows it does nothing, and the fields keep their earlier values.
                for (i = 0; i <= dtbl.Rows.Count - 1; i++)
                {
                    if (dtbl.Rows[i]["TaxableAmt"] != null && dtbl.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        // This is a plain assignment, not an addition: it sets the starting total
                        // for section 3.1, and the 'SR' and credit note steps below subtract from
                        // it.
                        oResult.ITaxable__G_ITaxable = Convert.ToDouble(dtbl.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CGSTAmt"] != null && dtbl.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        oResult.ICGST__G_ICGST = Convert.ToDouble(dtbl.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["SGSTAmt"] != null && dtbl.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        oResult.ISGST__G_ISGST = Convert.ToDouble(dtbl.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["IGSTAmt"] != null && dtbl.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        oResult.IIGST__G_IIGST = Convert.ToDouble(dtbl.Rows[i]["IGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CessAmt"] != null && dtbl.Rows[i]["CessAmt"].ToString() != "")
                    {
                        oResult.ICessAmt__G_ICessAmt = Convert.ToDouble(dtbl.Rows[i]["CessAmt"].ToString());
                    }

                }

                // The filters match the query above except for IM_Prefix = 'SR', so the two
                // queries split the same invoices into two non-overlapping sets.
                sql = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                sql = sql + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine;
                sql = sql + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix = 'SR' " + Environment.NewLine;
                sql = sql + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                sql = sql + " and  IM_Remarks3  = 'Registered' and IT_GSTPer > 0 " + Environment.NewLine;
                sql += " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled))";
                sql += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";

                dt = new MySqlDataAdapter(sql, cn);
                dtbl = new DataTable();
                dt.Fill(dtbl);
                for (i = 0; i <= dtbl.Rows.Count - 1; i++)
                {
                    if (dtbl.Rows[i]["TaxableAmt"] != null && dtbl.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        // This subtracts the 'SR' sum from the total assigned above. For example,
                        // 10,000 taxable from the first query and 1,500 from 'SR' invoices leave
                        // 8,500. If this step ran before the base query, the base's plain
                        // assignment would overwrite the subtraction.
                        oResult.ITaxable__G_ITaxable = oResult.ITaxable__G_ITaxable - Convert.ToDouble(dtbl.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CGSTAmt"] != null && dtbl.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        oResult.ICGST__G_ICGST = oResult.ICGST__G_ICGST - Convert.ToDouble(dtbl.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["SGSTAmt"] != null && dtbl.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        oResult.ISGST__G_ISGST = oResult.ISGST__G_ISGST - Convert.ToDouble(dtbl.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["IGSTAmt"] != null && dtbl.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        oResult.IIGST__G_IIGST = oResult.IIGST__G_IIGST - Convert.ToDouble(dtbl.Rows[i]["IGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CessAmt"] != null && dtbl.Rows[i]["CessAmt"].ToString() != "")
                    {
                        oResult.ICessAmt__G_ICessAmt = oResult.ICessAmt__G_ICessAmt - Convert.ToDouble(dtbl.Rows[i]["CessAmt"].ToString());
                    }
                }

                // credit note vouchers
                sql = " select sum(V_TaxableAmt) TaxableAmt,sum(V_CGSTAmt) CGSTAmt,sum(V_SGSTAmt) SGSTAmt,sum(V_IGSTAmt) IGSTAmt " + Environment.NewLine;
                // Credit notes come from the vouchers table rather than the invoice tables, and
                // only voucher rows with V_SrNo 1 are summed. No IM_TaxTypeId or registration
                // filter applies to this query, only the entry type, the date range and the cancel
                // flag.
                sql = sql + "  FROM  vouchers where V_EntryType = 'CN' and V_SrNo =1  " + Environment.NewLine;
                sql = sql + " and date(V_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                // Vouchers are checked only on V_IsCancel, using the same isnull branch, so a
                // voucher whose flag was never set is still counted.
                sql += "  and (  V_IsCancel != true or isnull( V_IsCancel)  ) ";

                dt = new MySqlDataAdapter(sql, cn);
                dtbl = new DataTable();
                dt.Fill(dtbl);
                for (i = 0; i <= dtbl.Rows.Count - 1; i++)
                {
                    if (dtbl.Rows[i]["TaxableAmt"] != null && dtbl.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        // This is the third step on the same 3.1 taxable field. Continuing the
                        // example, 1,000 of credit notes bring the 8,500 down to 7,500.
                        oResult.ITaxable__G_ITaxable = oResult.ITaxable__G_ITaxable - Convert.ToDouble(dtbl.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CGSTAmt"] != null && dtbl.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        oResult.ICGST__G_ICGST = oResult.ICGST__G_ICGST - Convert.ToDouble(dtbl.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["SGSTAmt"] != null && dtbl.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        oResult.ISGST__G_ISGST = oResult.ISGST__G_ISGST - Convert.ToDouble(dtbl.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["IGSTAmt"] != null && dtbl.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        // The voucher query has no cess column, so ICessAmt__G_ICessAmt keeps the
                        // value left by the two invoice queries.
                        oResult.IIGST__G_IIGST = oResult.IIGST__G_IIGST - Convert.ToDouble(dtbl.Rows[i]["IGSTAmt"].ToString());
                    }
                }


                //====================== 3.2 
                //for registered party with nil rate
                sql = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                sql = sql + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine;
                sql = sql + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix != 'SR' " + Environment.NewLine;
                sql = sql + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                // Section 3.2 has the same shape as 3.1 but takes lines with IT_GSTPer = 0 and
                // fills the I1 fields. No voucher query follows for this section.
                sql = sql + " and  IM_Remarks3  = 'Registered' and IT_GSTPer = 0 " + Environment.NewLine;
                sql += " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled)) ";
                sql += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";

                dt = new MySqlDataAdapter(sql, cn);
                dtbl = new DataTable();
                dt.Fill(dtbl);
                for (i = 0; i <= dtbl.Rows.Count - 1; i++)
                {
                    if (dtbl.Rows[i]["TaxableAmt"] != null && dtbl.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        // This assigns the zero-rate starting totals, which the 'SR' query below
                        // then reduces.
                        oResult.I1Taxable__G_I1Taxable = Convert.ToDouble(dtbl.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CGSTAmt"] != null && dtbl.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        oResult.I1CGST__G_I1CGST = Convert.ToDouble(dtbl.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["SGSTAmt"] != null && dtbl.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        oResult.I1SGST__G_I1SGST = Convert.ToDouble(dtbl.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["IGSTAmt"] != null && dtbl.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        oResult.I1IGST__G_I1IGST = Convert.ToDouble(dtbl.Rows[i]["IGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CessAmt"] != null && dtbl.Rows[i]["CessAmt"].ToString() != "")
                    {
                        oResult.I1CessAmt__G_I1CessAmt = Convert.ToDouble(dtbl.Rows[i]["CessAmt"].ToString());
                    }

                }

                sql = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                sql = sql + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine;
                sql = sql + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix = 'SR' " + Environment.NewLine;
                sql = sql + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                // This is the 'SR' half of the zero-rate pair, with the same filters apart from
                // the prefix.
                sql = sql + " and  IM_Remarks3  = 'Registered' and IT_GSTPer = 0 " + Environment.NewLine;
                sql += " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled)) ";
                sql += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";

                dt = new MySqlDataAdapter(sql, cn);
                dtbl = new DataTable();
                dt.Fill(dtbl);
                for (i = 0; i <= dtbl.Rows.Count - 1; i++)
                {
                    if (dtbl.Rows[i]["TaxableAmt"] != null && dtbl.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        // The same subtraction pattern as 3.1. For example, 2,000 zero-rate
                        // taxable minus 300 from 'SR' invoices leaves 1,700 in
                        // I1Taxable__G_I1Taxable.
                        oResult.I1Taxable__G_I1Taxable = oResult.I1Taxable__G_I1Taxable - Convert.ToDouble(dtbl.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CGSTAmt"] != null && dtbl.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        oResult.I1CGST__G_I1CGST = oResult.I1CGST__G_I1CGST - Convert.ToDouble(dtbl.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["SGSTAmt"] != null && dtbl.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        oResult.I1SGST__G_I1SGST = oResult.I1SGST__G_I1SGST - Convert.ToDouble(dtbl.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["IGSTAmt"] != null && dtbl.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        oResult.I1IGST__G_I1IGST = oResult.I1IGST__G_I1IGST - Convert.ToDouble(dtbl.Rows[i]["IGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CessAmt"] != null && dtbl.Rows[i]["CessAmt"].ToString() != "")
                    {
                        oResult.I1CessAmt__G_I1CessAmt = oResult.I1CessAmt__G_I1CessAmt - Convert.ToDouble(dtbl.Rows[i]["CessAmt"].ToString());
                    }
                }

                //==========================  3.3 
                //for Unregisterd Reversed party
                sql = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                sql = sql + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine;
                sql = sql + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix != 'SR' " + Environment.NewLine;
                sql = sql + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                // Section 3.3 takes invoices with IM_Remarks3 'UnRegistered' and IM_ReverseCharge
                // equal to 'T', with no IT_GSTPer condition, and writes them to the PR fields.
                sql = sql + " and  IM_Remarks3  = 'UnRegistered' and IM_ReverseCharge = 'T' " + Environment.NewLine;
                sql += " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled))";
                sql += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";

                dt = new MySqlDataAdapter(sql, cn);
                dtbl = new DataTable();
                dt.Fill(dtbl);
                for (i = 0; i <= dtbl.Rows.Count - 1; i++)
                {
                    if (dtbl.Rows[i]["TaxableAmt"] != null && dtbl.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        // This assigns the starting PR totals, which the matching 'SR' query below
                        // reduces.
                        oResult.PRTaxable__G_PRTaxable = Convert.ToDouble(dtbl.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CGSTAmt"] != null && dtbl.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        oResult.PRCGST__G_PRCGST = Convert.ToDouble(dtbl.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["SGSTAmt"] != null && dtbl.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        oResult.PRSGST__G_PRSGST = Convert.ToDouble(dtbl.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["IGSTAmt"] != null && dtbl.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        oResult.PRIGST__G_PRIGST = Convert.ToDouble(dtbl.Rows[i]["IGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CessAmt"] != null && dtbl.Rows[i]["CessAmt"].ToString() != "")
                    {
                        oResult.PRCessAmt__G_PRCessAmt = Convert.ToDouble(dtbl.Rows[i]["CessAmt"].ToString());
                    }

                }

                sql = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                sql = sql + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine;
                sql = sql + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix = 'SR' " + Environment.NewLine;
                sql = sql + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                // This is the 'SR' half of section 3.3, matching the query above apart from the
                // prefix.
                sql = sql + " and  IM_Remarks3  = 'UnRegistered' and IM_ReverseCharge = 'T' " + Environment.NewLine;
                sql += " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled))";
                sql += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";

                dt = new MySqlDataAdapter(sql, cn);
                dtbl = new DataTable();
                dt.Fill(dtbl);
                for (i = 0; i <= dtbl.Rows.Count - 1; i++)
                {
                    if (dtbl.Rows[i]["TaxableAmt"] != null && dtbl.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        // Subtracts the 'SR' sums for unregistered reverse-charge invoices from
                        // the PR totals.
                        oResult.PRTaxable__G_PRTaxable = oResult.PRTaxable__G_PRTaxable - Convert.ToDouble(dtbl.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CGSTAmt"] != null && dtbl.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        oResult.PRCGST__G_PRCGST = oResult.PRCGST__G_PRCGST - Convert.ToDouble(dtbl.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["SGSTAmt"] != null && dtbl.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        oResult.PRSGST__G_PRSGST = oResult.PRSGST__G_PRSGST - Convert.ToDouble(dtbl.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["IGSTAmt"] != null && dtbl.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        oResult.PRIGST__G_PRIGST = oResult.PRIGST__G_PRIGST - Convert.ToDouble(dtbl.Rows[i]["IGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CessAmt"] != null && dtbl.Rows[i]["CessAmt"].ToString() != "")
                    {
                        oResult.PRCessAmt__G_PRCessAmt = oResult.PRCessAmt__G_PRCessAmt - Convert.ToDouble(dtbl.Rows[i]["CessAmt"].ToString());
                    }
                }


                //======================== 4
                //for unregistered party without reverse charge
                sql = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                sql = sql + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine;
                sql = sql + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix != 'SR' " + Environment.NewLine;
                sql = sql + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                // != 'T' leaves out rows whose IM_ReverseCharge is NULL, for the same NULL
                // comparison reason described at the cancel filters. An invoice with no
                // reverse-charge value is therefore in neither this section nor 3.3.
                sql = sql + " and  IM_Remarks3  = 'UnRegistered' and IM_ReverseCharge != 'T' " + Environment.NewLine;
                sql += " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled)) ";
                sql += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";

                dt = new MySqlDataAdapter(sql, cn);
                dtbl = new DataTable();
                dt.Fill(dtbl);
                for (i = 0; i <= dtbl.Rows.Count - 1; i++)
                {
                    if (dtbl.Rows[i]["TaxableAmt"] != null && dtbl.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        // The unregistered, non-reverse-charge starting totals go into the UR
                        // fields, and the 'SR' query below reduces them.
                        oResult.ITaxableUR__G_ITaxableUR = Convert.ToDouble(dtbl.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CGSTAmt"] != null && dtbl.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        oResult.ICGSTUR__G_ICGSTUR = Convert.ToDouble(dtbl.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["SGSTAmt"] != null && dtbl.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        oResult.ISGSTUR__G_ISGSTUR = Convert.ToDouble(dtbl.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["IGSTAmt"] != null && dtbl.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        oResult.IIGSTUR__G_IIGSTUR = Convert.ToDouble(dtbl.Rows[i]["IGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CessAmt"] != null && dtbl.Rows[i]["CessAmt"].ToString() != "")
                    {
                        oResult.ICessAmtUR__G_ICessAmtUR = Convert.ToDouble(dtbl.Rows[i]["CessAmt"].ToString());
                    }

                }

                sql = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                sql = sql + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine;
                sql = sql + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix = 'SR' " + Environment.NewLine;
                sql = sql + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                // This is the 'SR' half of section 4, with the same registration and
                // reverse-charge filters as the query above.
                sql = sql + " and  IM_Remarks3  = 'UnRegistered' and IM_ReverseCharge != 'T' " + Environment.NewLine;
                sql += " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled)) ";
                sql += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";

                dt = new MySqlDataAdapter(sql, cn);
                dtbl = new DataTable();
                dt.Fill(dtbl);
                for (i = 0; i <= dtbl.Rows.Count - 1; i++)
                {
                    if (dtbl.Rows[i]["TaxableAmt"] != null && dtbl.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        // Subtracts the 'SR' sums from the UR totals. For example, 5,000 minus 600
                        // leaves 4,400.
                        oResult.ITaxableUR__G_ITaxableUR = oResult.ITaxableUR__G_ITaxableUR - Convert.ToDouble(dtbl.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CGSTAmt"] != null && dtbl.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        oResult.ICGSTUR__G_ICGSTUR = oResult.ICGSTUR__G_ICGSTUR - Convert.ToDouble(dtbl.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["SGSTAmt"] != null && dtbl.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        oResult.ISGSTUR__G_ISGSTUR = oResult.ISGSTUR__G_ISGSTUR - Convert.ToDouble(dtbl.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["IGSTAmt"] != null && dtbl.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        oResult.IIGSTUR__G_IIGSTUR = oResult.IIGSTUR__G_IIGSTUR - Convert.ToDouble(dtbl.Rows[i]["IGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CessAmt"] != null && dtbl.Rows[i]["CessAmt"].ToString() != "")
                    {
                        oResult.ICessAmtUR__G_ICessAmtUR = oResult.ICessAmtUR__G_ICessAmtUR - Convert.ToDouble(dtbl.Rows[i]["CessAmt"].ToString());
                    }
                }


                //====================== 4 (A) 
                //purchase from unregistered party under reverse charge
                sql = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                // From here the queries read purchase_master and purchase_transaction, using the
                // same IM_ and IT_ column names and aliases as the invoice queries.
                sql = sql + " from purchase_master IM,purchase_transaction IT " + Environment.NewLine;
                // For purchases, the prefixes 'PR' and 'JR' play the part that 'SR' plays for
                // invoices. This query excludes them, and the next one sums only them.
                sql = sql + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix not in  ('PR','JR') " + Environment.NewLine;
                sql = sql + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                sql = sql + " and  IM_Remarks3  = 'UnRegistered' and IM_ReverseCharge = 'T' " + Environment.NewLine;
                sql += " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled)) ";
                sql += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";

                dt = new MySqlDataAdapter(sql, cn);
                dtbl = new DataTable();
                dt.Fill(dtbl);
                for (i = 0; i <= dtbl.Rows.Count - 1; i++)
                {
                    if (dtbl.Rows[i]["TaxableAmt"] != null && dtbl.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        // The purchase totals for unregistered reverse-charge parties are stored
                        // in the SR fields.
                        oResult.SRTaxable__G_SRTaxable = Convert.ToDouble(dtbl.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CGSTAmt"] != null && dtbl.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        oResult.SRCGST__G_SRCGST = Convert.ToDouble(dtbl.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["SGSTAmt"] != null && dtbl.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        oResult.SRSGST__G_SRSGST = Convert.ToDouble(dtbl.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["IGSTAmt"] != null && dtbl.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        oResult.SRIGST__G_SRIGST = Convert.ToDouble(dtbl.Rows[i]["IGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CessAmt"] != null && dtbl.Rows[i]["CessAmt"].ToString() != "")
                    {
                        oResult.SRCessAmt__G_SRCessAmt = Convert.ToDouble(dtbl.Rows[i]["CessAmt"].ToString());
                    }
                }

                sql = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                sql = sql + " from purchase_master IM,purchase_transaction IT " + Environment.NewLine;
                // This is the 'PR'/'JR' half of section 4(A), with the same filters apart from the
                // prefix list.
                sql = sql + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix in ('PR','JR') " + Environment.NewLine;
                sql = sql + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                sql = sql + " and  IM_Remarks3  = 'UnRegistered' and IM_ReverseCharge = 'T' " + Environment.NewLine;
                sql += " and  (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled))";
                sql += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";

                dt = new MySqlDataAdapter(sql, cn);
                dtbl = new DataTable();
                dt.Fill(dtbl);
                for (i = 0; i <= dtbl.Rows.Count - 1; i++)
                {
                    if (dtbl.Rows[i]["TaxableAmt"] != null && dtbl.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        // Subtracts the 'PR' and 'JR' purchase sums from the SR totals assigned
                        // just above.
                        oResult.SRTaxable__G_SRTaxable = oResult.SRTaxable__G_SRTaxable - Convert.ToDouble(dtbl.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CGSTAmt"] != null && dtbl.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        oResult.SRCGST__G_SRCGST = oResult.SRCGST__G_SRCGST - Convert.ToDouble(dtbl.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["SGSTAmt"] != null && dtbl.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        oResult.SRSGST__G_SRSGST = oResult.SRSGST__G_SRSGST - Convert.ToDouble(dtbl.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["IGSTAmt"] != null && dtbl.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        oResult.SRIGST__G_SRIGST = oResult.SRIGST__G_SRIGST - Convert.ToDouble(dtbl.Rows[i]["IGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CessAmt"] != null && dtbl.Rows[i]["CessAmt"].ToString() != "")
                    {
                        oResult.SRCessAmt__G_SRCessAmt = oResult.SRCessAmt__G_SRCessAmt - Convert.ToDouble(dtbl.Rows[i]["CessAmt"].ToString());
                    }
                }
                //====================== 4 (B) 
                //purchase from registered party
                sql = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                sql = sql + " from purchase_master IM,purchase_transaction IT " + Environment.NewLine;
                sql = sql + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix not in ('PR','JR') " + Environment.NewLine;
                sql = sql + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                // Section 4(B) takes purchases from 'Registered' parties without reverse charge.
                // As in section 4, a NULL IM_ReverseCharge fails the != 'T' test and is left out.
                sql = sql + " and  IM_Remarks3  = 'Registered' and IM_ReverseCharge != 'T' " + Environment.NewLine;
                sql += " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled))";
                sql += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";

                dt = new MySqlDataAdapter(sql, cn);
                dtbl = new DataTable();
                dt.Fill(dtbl);
                for (i = 0; i <= dtbl.Rows.Count - 1; i++)
                {
                    if (dtbl.Rows[i]["TaxableAmt"] != null && dtbl.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        // This assigns the registered purchase starting totals in the P fields,
                        // which two later steps reduce.
                        oResult.PTaxable__G_PTaxable = Convert.ToDouble(dtbl.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CGSTAmt"] != null && dtbl.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        oResult.PCGST__G_PCGST = Convert.ToDouble(dtbl.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["SGSTAmt"] != null && dtbl.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        oResult.PSGST__G_PSGST = Convert.ToDouble(dtbl.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["IGSTAmt"] != null && dtbl.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        oResult.PIGST__G_PIGST = Convert.ToDouble(dtbl.Rows[i]["IGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CessAmt"] != null && dtbl.Rows[i]["CessAmt"].ToString() != "")
                    {
                        oResult.PCessAmt__G_PCessAmt = Convert.ToDouble(dtbl.Rows[i]["CessAmt"].ToString());
                    }
                }

                sql = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                sql = sql + " from purchase_master IM,purchase_transaction IT " + Environment.NewLine;
                sql = sql + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix  in ('PR','JR') " + Environment.NewLine;
                sql = sql + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                // This is the 'PR'/'JR' half of section 4(B), matching the query above apart from
                // the prefix list.
                sql = sql + " and  IM_Remarks3  = 'Registered' and IM_ReverseCharge != 'T' " + Environment.NewLine;
                sql += " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled)) ";
                sql += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";

                dt = new MySqlDataAdapter(sql, cn);
                dtbl = new DataTable();
                dt.Fill(dtbl);
                for (i = 0; i <= dtbl.Rows.Count - 1; i++)
                {
                    if (dtbl.Rows[i]["TaxableAmt"] != null && dtbl.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        // This is the first of two reductions to the P fields; the debit note
                        // voucher step below is the second.
                        oResult.PTaxable__G_PTaxable = oResult.PTaxable__G_PTaxable - Convert.ToDouble(dtbl.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CGSTAmt"] != null && dtbl.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        oResult.PCGST__G_PCGST = oResult.PCGST__G_PCGST - Convert.ToDouble(dtbl.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["SGSTAmt"] != null && dtbl.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        oResult.PSGST__G_PSGST = oResult.PSGST__G_PSGST - Convert.ToDouble(dtbl.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["IGSTAmt"] != null && dtbl.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        oResult.PIGST__G_PIGST = oResult.PIGST__G_PIGST - Convert.ToDouble(dtbl.Rows[i]["IGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CessAmt"] != null && dtbl.Rows[i]["CessAmt"].ToString() != "")
                    {
                        oResult.PCessAmt__G_PCessAmt = oResult.PCessAmt__G_PCessAmt - Convert.ToDouble(dtbl.Rows[i]["CessAmt"].ToString());
                    }
                }

                //purchase debit note voucher
                sql = " select sum(V_TaxableAmt) TaxableAmt,sum(V_CGSTAmt) CGSTAmt,sum(V_SGSTAmt) SGSTAmt,sum(V_IGSTAmt) IGSTAmt " + Environment.NewLine;
                // Debit note vouchers, with V_EntryType 'DN' and V_SrNo 1, reduce only the
                // registered purchase totals in the P fields. Like the credit note step, this
                // query carries no cess, so PCessAmt__G_PCessAmt is left as the two purchase
                // queries set it.
                sql = sql + "  FROM  vouchers where V_EntryType = 'DN' and V_SrNo =1  " + Environment.NewLine;
                sql = sql + " and date(V_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                sql += "  and (  V_IsCancel != true or isnull( V_IsCancel)  ) ";

                dt = new MySqlDataAdapter(sql, cn);
                dtbl = new DataTable();
                dt.Fill(dtbl);
                for (i = 0; i <= dtbl.Rows.Count - 1; i++)
                {
                    if (dtbl.Rows[i]["TaxableAmt"] != null && dtbl.Rows[i]["TaxableAmt"].ToString() != "")
                    {
                        // This is the third step on PTaxable__G_PTaxable. For example, 50,000 of
                        // purchases minus 4,000 from 'PR'/'JR' minus 2,000 of debit notes gives
                        // 44,000.
                        oResult.PTaxable__G_PTaxable = oResult.PTaxable__G_PTaxable - Convert.ToDouble(dtbl.Rows[i]["TaxableAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["CGSTAmt"] != null && dtbl.Rows[i]["CGSTAmt"].ToString() != "")
                    {
                        oResult.PCGST__G_PCGST = oResult.PCGST__G_PCGST - Convert.ToDouble(dtbl.Rows[i]["CGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["SGSTAmt"] != null && dtbl.Rows[i]["SGSTAmt"].ToString() != "")
                    {
                        oResult.PSGST__G_PSGST = oResult.PSGST__G_PSGST - Convert.ToDouble(dtbl.Rows[i]["SGSTAmt"].ToString());
                    }
                    if (dtbl.Rows[i]["IGSTAmt"] != null && dtbl.Rows[i]["IGSTAmt"].ToString() != "")
                    {
                        oResult.PIGST__G_PIGST = oResult.PIGST__G_PIGST - Convert.ToDouble(dtbl.Rows[i]["IGSTAmt"].ToString());
                    }
                }



                long lID = 0;
                AmiData oAm = new AmiData();
                // oAm is pointed at oResult, which replaces the AmiData created on the line above,
                // so Save receives the report object itself with every field set above. This
                // assignment compiles only because rptGST is assignable to AmiData.
                oAm = oResult;
                // Save's return value goes through Convert.ToInt64. A return value that cannot be
                // converted raises an exception here, and the catch then yields null even though
                // every figure was computed.
                lID = Convert.ToInt64(ObjAmiDL.Save(oAm));
                // The caller gets the same object that was passed to Save, so the returned figures
                // are exactly the ones handed to the save.
                return oResult;
            }
            catch (Exception ex)
            {
                // The message combines GetType().Name, which is the runtime type of this instance,
                // with the current method's name found by reflection and the exception's message
                // and source, joined by tildes.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user closes the box, so writing the log and
                // returning null both wait on the user.
                MessageBox.Show(LogMessage);
                // The same text shown to the user is written to the exception log through
                // oGlobal.objLog.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the only failure signal. No partial result is returned, even when most
                // sections had already been filled before the exception.
                return null;
            }



        }

        #endregion
    }
}
