/*
 * Builds one GST summary record for a date range and saves it. The method opens one MySQL
 * connection and runs eleven aggregate queries in a fixed order over sales invoices and their
 * lines, purchases, account masters and CN/DN vouchers, copying each returned sum into its own
 * group of fields on a new rptGST. The queries share one adapter variable, one DataTable variable
 * and one row counter, and each query replaces all three before it runs. Every invoice and
 * purchase query drops cancelled masters by two flags, and every query binds the range as
 * yyyy-MM-dd strings compared against date() of the stored date. The filled object is passed to
 * ObjAmiDL.Save and then returned; any exception shows a message box, writes the exception log and
 * returns null.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Data;

using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Reports.Defination;
using System.Windows.Forms;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        #region Insert rpt_GST


        /// <summary>
        /// To Insert data in rpt_GST3B table for GST Usage from (216 gst)Invoice,Purchase,Voucher data 
        /// </summary>
        /// <param name="Fromdate">Enter fromdate</param>
        /// <param name="ToDate">Enter Todate</param>
        /// <returns>rptGST object</returns>
        public rptGST Insert_Data_In_Rpt_GST3B_111018(DateTime Fromdate, DateTime ToDate)
        {
            // One try covers every query and the save. If any query, conversion or the save
            // throws, the caller gets null instead of a partly filled object, and no record is
            // saved for a failure that happens before the Save call.
            try
            {

                // The returned object starts empty. Each query below only assigns or adds the
                // fields it owns, so a field whose query finds nothing keeps whatever value a new
                // rptGST holds.
                rptGST obj = new rptGST();
                string taxType = string.Empty;
                // Each call sets this flag to "New" before filling the amounts. It travels with
                // the object into the Save call at the end.
                obj.SaveFlag = "New";
                // The header fields are copied from the arguments and from the oGlobal and objCmp
                // settings before any query runs. This means they are present on the object even
                // if every query returns no data.
                obj.Fromdate__G_Fromdate = Fromdate;
                obj.ToDate__G_ToDate = ToDate;
                obj.CompanyName__G_CompanyName = oGlobal.CmpName;
                obj.GSTNo__G_GSTNo = oGlobal.GSTNo;
                obj.FinancialYear__G_FinancialYear = objCmp.CurrentYear;
                obj.MacId__G_MacId = oGlobal.MacId;
                taxType = "Registered";
                // cn is a class-level connection reused by every adapter below. DbDataAdapter.Fill
                // opens a closed connection itself and puts it back in its earlier state
                // afterwards, so the queries work whether or not ConnectForReader returns it open.
                cn = objCmp.ConnectForReader();
                int cnt = 0;
                string SqlStr = "";


                #region 3.1.Registered start

                #region 3.1.a,b,c,e if start

                // Registered sales with a GST rate above zero. Invoice prefixes SR and IN are
                // excluded here because they are summed by their own queries further down. The
                // amounts are summed from invoice_transaction lines, not master totals, so one
                // invoice can add to this block with some lines and to the zero-rate block with
                // others.
                SqlStr = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                SqlStr = SqlStr + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine;
                SqlStr = SqlStr + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix  not in ('SR','IN') " + Environment.NewLine;
                // date() strips the time from IM_Date, and BETWEEN includes both ends. For a range
                // of 1 to 31 of a month, an invoice stamped late on the 31st is still counted.
                SqlStr = SqlStr + " and date(IM_Date) between (@Fromdate) and (@ToDate) " + Environment.NewLine;
                SqlStr = SqlStr + " and  IM_Remarks3  = 'Registered' and IT_GSTPer > 0 " + Environment.NewLine;
                // In SQL, comparing a NULL flag with != gives NULL rather than true, so the isnull
                // branch is what keeps invoices whose flag was never set. The IM_IsCancel test on
                // the next line follows the same pattern, and a master is counted only when
                // neither flag marks it cancelled.
                SqlStr += "  and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled))";
                SqlStr += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";
                MySqlDataAdapter ObjDataAdapter = new MySqlDataAdapter(SqlStr, cn);
                // The dates are bound as plain yyyy-MM-dd text, so any time of day on the DateTime
                // arguments is ignored. The same two parameters are rebound on every adapter
                // created below.
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@Fromdate", Fromdate.ToString("yyyy-MM-dd"));
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate.ToString("yyyy-MM-dd"));

                DataTable ObjDataTable = new DataTable();
                // SUM without GROUP BY makes MySQL return exactly one row even when nothing
                // matches, and then every sum is NULL. The loop below therefore normally runs
                // once.
                ObjDataAdapter.Fill(ObjDataTable);
                cnt = 0;
                while (cnt < ObjDataTable.Rows.Count)
                {
                    #region 3.1a
                    // A NULL sum arrives in the DataTable as DBNull, whose ToString() is empty. It
                    // is the empty-string test, not the null test, that skips such values and
                    // leaves the field untouched.
                    if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                    {
                        obj.ITaxable__G_ITaxable = Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                    {
                        obj.ICGST__G_ICGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                    {
                        obj.ISGST__G_ISGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                    {
                        obj.IIGST__G_IIGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CessAmt"] != null && ObjDataTable.Rows[cnt]["CessAmt"].ToString() != "")
                    {
                        obj.ICessAmt__G_ICessAmt = Convert.ToDouble(ObjDataTable.Rows[cnt]["CessAmt"].ToString());
                    }
                    cnt++;
                    #endregion
                }
                #endregion

                #region 3.1f if start
                // Same filter as the block above but with IT_GSTPer equal to 0, filling the I1
                // fields. A line with a rate above zero goes to the ITaxable group instead. A line
                // with a negative rate matches neither query.
                SqlStr = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                SqlStr = SqlStr + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine;
                SqlStr = SqlStr + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix not in ('SR','IN') " + Environment.NewLine;
                SqlStr = SqlStr + " and date(IM_Date) between (@Fromdate) and (@ToDate) " + Environment.NewLine;
                SqlStr = SqlStr + " and  IM_Remarks3  = 'Registered' and IT_GSTPer = 0 " + Environment.NewLine;
                SqlStr += " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled))";
                SqlStr += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";
                ObjDataAdapter = new MySqlDataAdapter(SqlStr, cn);
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@Fromdate", Fromdate.ToString("yyyy-MM-dd"));
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate.ToString("yyyy-MM-dd"));

                ObjDataTable = new DataTable();
                ObjDataAdapter.Fill(ObjDataTable);
                cnt = 0;
                // This loop handles the single aggregate row. Each non-empty sum overwrites its I1
                // field.
                while (cnt < ObjDataTable.Rows.Count)
                {
                    #region
                    if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                    {
                        obj.I1Taxable__G_I1Taxable = Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                    {
                        obj.I1CGST__G_I1CGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                    {
                        obj.I1SGST__G_I1SGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                    {
                        obj.I1IGST__G_I1IGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CessAmt"] != null && ObjDataTable.Rows[cnt]["CessAmt"].ToString() != "")
                    {
                        obj.I1CessAmt__G_I1CessAmt = Convert.ToDouble(ObjDataTable.Rows[cnt]["CessAmt"].ToString());
                    }
                    cnt++;
                    #endregion
                }

                #endregion

                #endregion

                #region 3.2.Unregistered start

                #region 3.2.a if start
                // Unregistered sales, again excluding SR and IN prefixes. There is no IT_GSTPer
                // condition here, so lines at every rate, zero included, are summed into the UR
                // fields.
                SqlStr = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                SqlStr = SqlStr + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine;
                SqlStr = SqlStr + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix not in ('SR','IN') " + Environment.NewLine;
                SqlStr = SqlStr + " and date(IM_Date) between (@Fromdate) and (@ToDate) " + Environment.NewLine;
                SqlStr = SqlStr + " and  IM_Remarks3  = 'UnRegistered' " + Environment.NewLine;
                SqlStr += "  and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled))";
                SqlStr += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";

                ObjDataAdapter = new MySqlDataAdapter(SqlStr, cn);
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@Fromdate", Fromdate.ToString("yyyy-MM-dd"));
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate.ToString("yyyy-MM-dd"));

                ObjDataTable = new DataTable();
                ObjDataAdapter.Fill(ObjDataTable);
                cnt = 0;
                // This loop handles the single aggregate row. Each non-empty sum overwrites its UR
                // field.
                while (cnt < ObjDataTable.Rows.Count)
                {
                    #region
                    if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                    {
                        obj.ITaxableUR__G_ITaxableUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                    {
                        obj.ICGSTUR__G_ICGSTUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                    {
                        obj.ISGSTUR__G_ISGSTUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                    {
                        obj.IIGSTUR__G_IIGSTUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CessAmt"] != null && ObjDataTable.Rows[cnt]["CessAmt"].ToString() != "")
                    {
                        obj.ICessAmtUR__G_ICessAmtUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["CessAmt"].ToString());
                    }
                    cnt++;
                    #endregion
                }

                #endregion 

                #endregion

                #region 3.3.Expnot Forth Reg,Unreg start

                #region 3.3.a,b 
                // Only invoices with prefix IN, marked Registered and with a GST rate above zero,
                // are summed here into the E...UR fields. These are the same IN invoices that the
                // three queries above leave out.
                SqlStr = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                SqlStr = SqlStr + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine;
                SqlStr = SqlStr + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix = 'IN' " + Environment.NewLine;
                SqlStr = SqlStr + " and date(IM_Date) between (@Fromdate) and (@ToDate) " + Environment.NewLine;
                SqlStr = SqlStr + " and  IM_Remarks3  = 'Registered' and IT_GSTPer > 0 " + Environment.NewLine;
                SqlStr += "  and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled))";
                SqlStr += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";
                ObjDataAdapter = new MySqlDataAdapter(SqlStr, cn);
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@Fromdate", Fromdate.ToString("yyyy-MM-dd"));
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate.ToString("yyyy-MM-dd"));

                ObjDataTable = new DataTable();
                ObjDataAdapter.Fill(ObjDataTable);
                cnt = 0;
                // This loop handles the single aggregate row. Each non-empty sum overwrites its
                // E...UR field.
                while (cnt < ObjDataTable.Rows.Count)
                {
                    #region 3.2.a
                    if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                    {
                        obj.ETaxableUR__G_ETaxableUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                    {
                        obj.ECGSTUR__G_ECGSTUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                    {
                        obj.ESGSTUR__G_ESGSTUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                    {
                        obj.EIGSTUR__G_EIGSTUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CessAmt"] != null && ObjDataTable.Rows[cnt]["CessAmt"].ToString() != "")
                    {
                        obj.ECessAmtUR__G_ECessAmtUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["CessAmt"].ToString());
                    }
                    cnt++;
                    #endregion
                }
                #endregion 

                #endregion

                #region 3.4.Sales Returns Start

                #region 3.4.a
                // Sales returns (prefix SR) are read from master-level IM_G* totals without
                // joining lines. There is no IM_Remarks3 filter, so registered and unregistered
                // returns are combined into one set of SR fields.
                SqlStr = " select sum(IM_GTaxable) TaxableAmt,sum(IM_GCGST) CGSTAmt,sum(IM_GSGST) SGSTAmt,sum(IM_GIGST) IGSTAmt,sum(IM_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                SqlStr = SqlStr + " from invoice_master IM " + Environment.NewLine;
                SqlStr = SqlStr + " where IM_TaxTypeId = 10 and IM_Prefix = 'SR' " + Environment.NewLine;
                SqlStr = SqlStr + " and date(IM_Date) between (@Fromdate) and (@ToDate) " + Environment.NewLine;
                SqlStr += "  and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled))";
                SqlStr += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";

                ObjDataAdapter = new MySqlDataAdapter(SqlStr, cn);
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@Fromdate", Fromdate.ToString("yyyy-MM-dd"));
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate.ToString("yyyy-MM-dd"));

                ObjDataTable = new DataTable();
                ObjDataAdapter.Fill(ObjDataTable);
                cnt = 0;
                // One aggregate row is expected. Each non-empty sum overwrites its SR field.
                while (cnt < ObjDataTable.Rows.Count)
                {
                    // taxType takes the IM_Remarks3 value returned with the row, and keeps its
                    // previous value when that column is empty.
                    if (ObjDataTable.Rows[cnt]["IM_Remarks3"] != null && ObjDataTable.Rows[cnt]["IM_Remarks3"].ToString() != "")
                    {
                        taxType = ObjDataTable.Rows[cnt]["IM_Remarks3"].ToString();
                    }
                    #region 3.3.a
                    if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                    {
                        obj.SRTaxable__G_SRTaxable = Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                    {
                        obj.SRCGST__G_SRCGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                    {
                        obj.SRSGST__G_SRSGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                    {
                        obj.SRIGST__G_SRIGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CessAmt"] != null && ObjDataTable.Rows[cnt]["CessAmt"].ToString() != "")
                    {
                        obj.SRCessAmt__G_SRCessAmt = Convert.ToDouble(ObjDataTable.Rows[cnt]["CessAmt"].ToString());
                    }
                    cnt++;
                    #endregion

                }


                #endregion

                #region 3.4.b
                // Credit-note vouchers (V_EntryType CN) are summed, counting only rows whose
                // V_SrNo is 1. There is no cancellation filter and no cess column. The results
                // fill the AC...UR fields.
                SqlStr = " select sum(V_TaxableAmt) TaxableAmt,sum(V_CGSTAmt) CGSTAmt,sum(V_SGSTAmt) SGSTAmt,sum(V_IGSTAmt) IGSTAmt " + Environment.NewLine;
                SqlStr = SqlStr + "  FROM  vouchers where V_EntryType = 'CN' and V_SrNo =1  " + Environment.NewLine;
                SqlStr = SqlStr + " and date(V_Date) between (@Fromdate) and (@ToDate) " + Environment.NewLine;

                ObjDataAdapter = new MySqlDataAdapter(SqlStr, cn);
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@Fromdate", Fromdate.ToString("yyyy-MM-dd"));
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate.ToString("yyyy-MM-dd"));

                ObjDataTable = new DataTable();
                ObjDataAdapter.Fill(ObjDataTable);
                cnt = 0;
                // One aggregate row is expected. Each non-empty sum overwrites its AC...UR field.
                while (cnt < ObjDataTable.Rows.Count)
                {
                    // taxType is reset to Registered for each voucher row rather than read from
                    // the data.
                    taxType = "Registered";
                    #region 3.3.a
                    if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                    {
                        obj.ACTaxableUR__G_ACTaxableUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                    {
                        obj.ACCGSTUR__G_ACCGSTUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                    {
                        obj.ACSGSTUR__G_ACSGSTUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                    {
                        obj.ACIGSTUR__G_ACIGSTUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                    }
                    cnt++;
                    #endregion

                }




                #endregion 

                #endregion

                #region 3.5.Purchase

                #region 3.5.1.a Purchase MOST
                // Registered purchases with prefix PR or JR are summed from master totals into the
                // PR fields. PR and JR are kept out of the two grouped purchase queries below, so
                // each such purchase is counted in only one purchase block.
                SqlStr = " select sum(IM_GTaxable) TaxableAmt,sum(IM_GCGST) CGSTAmt,sum(IM_GSGST) SGSTAmt,sum(IM_GIGST) IGSTAmt,sum(IM_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                SqlStr = SqlStr + " from purchase_master IM  " + Environment.NewLine;
                SqlStr = SqlStr + " where IM_TaxTypeId = 10 and IM_Prefix in ('PR','JR') " + Environment.NewLine;
                SqlStr = SqlStr + " and date(IM_Date) between (@Fromdate) and (@ToDate) " + Environment.NewLine;
                SqlStr = SqlStr + " and IM_Remarks3 = 'Registered'  " + Environment.NewLine;
                SqlStr += " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled))";
                SqlStr += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";
                ObjDataAdapter = new MySqlDataAdapter(SqlStr, cn);
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@Fromdate", Fromdate.ToString("yyyy-MM-dd"));
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate.ToString("yyyy-MM-dd"));

                ObjDataTable = new DataTable();
                ObjDataAdapter.Fill(ObjDataTable);
                cnt = 0;
                // One aggregate row is expected. Each non-empty sum overwrites its PR field.
                while (cnt < ObjDataTable.Rows.Count)
                {
                    #region 3.3.a
                    if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                    {
                        obj.PRTaxable__G_PRTaxable = Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                    {
                        obj.PRCGST__G_PRCGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                    {
                        obj.PRSGST__G_PRSGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                    {
                        obj.PRIGST__G_PRIGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CessAmt"] != null && ObjDataTable.Rows[cnt]["CessAmt"].ToString() != "")
                    {
                        obj.PRCessAmt__G_PRCessAmt = Convert.ToDouble(ObjDataTable.Rows[cnt]["CessAmt"].ToString());
                    }
                    cnt++;
                    #endregion

                }
                #endregion

                #region 3.5.1.c PURCHASE URP
                // Unregistered PR and JR purchases are summed only when IM_ReverseCharge is 'T'.
                // An unregistered purchase without that flag is not counted by any purchase query
                // in this method.
                SqlStr = " select sum(IM_GTaxable) TaxableAmt,sum(IM_GCGST) CGSTAmt,sum(IM_GSGST) SGSTAmt,sum(IM_GIGST) IGSTAmt,sum(IM_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine;
                SqlStr = SqlStr + " from purchase_master IM " + Environment.NewLine;
                SqlStr = SqlStr + " where IM_TaxTypeId = 10 and IM_Prefix in ('PR','JR') " + Environment.NewLine;
                SqlStr = SqlStr + " and date(IM_Date) between (@Fromdate) and (@ToDate) " + Environment.NewLine;
                SqlStr = SqlStr + " and  IM_Remarks3  = 'UnRegistered' and IM_ReverseCharge = 'T'  " + Environment.NewLine;
                SqlStr += " and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled))";
                SqlStr += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";

                ObjDataAdapter = new MySqlDataAdapter(SqlStr, cn);
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@Fromdate", Fromdate.ToString("yyyy-MM-dd"));
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate.ToString("yyyy-MM-dd"));

                ObjDataTable = new DataTable();
                ObjDataAdapter.Fill(ObjDataTable);
                cnt = 0;
                // One aggregate row is expected. Each non-empty sum overwrites its PR...UrR field.
                while (cnt < ObjDataTable.Rows.Count)
                {
                    #region 3.3.a
                    if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                    {
                        obj.PRTaxableUrR__G_PRTaxableUrR = Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                    {
                        obj.PRCGSTUrR__G_PRCGSTUrR = Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                    {
                        obj.PRSGSTUrR__G_PRSGSTUrR = Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                    {
                        obj.PRIGSTUrR__G_PRIGSTUrR = Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CessAmt"] != null && ObjDataTable.Rows[cnt]["CessAmt"].ToString() != "")
                    {
                        obj.PRCessAmtUrR__G_PRCessAmtUrR = Convert.ToDouble(ObjDataTable.Rows[cnt]["CessAmt"].ToString());
                    }
                    cnt++;
                    #endregion

                }
                #endregion

                #region 3.5.1.d PURCHASE RETURN
                // Debit-note vouchers (V_EntryType DN) are handled the same way as the CN query,
                // again counting only rows whose V_SrNo is 1 and with no cancellation filter. The
                // results go into the J...UR fields, which are separate from the JTaxable fields
                // filled further down.
                SqlStr = " select sum(V_TaxableAmt) TaxableAmt,sum(V_CGSTAmt) CGSTAmt,sum(V_SGSTAmt) SGSTAmt,sum(V_IGSTAmt) IGSTAmt " + Environment.NewLine;
                SqlStr = SqlStr + "  FROM  vouchers where V_EntryType = 'DN' and V_SrNo =1  " + Environment.NewLine;
                SqlStr = SqlStr + " and date(V_Date) between (@Fromdate) and (@ToDate) " + Environment.NewLine;

                ObjDataAdapter = new MySqlDataAdapter(SqlStr, cn);
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@Fromdate", Fromdate.ToString("yyyy-MM-dd"));
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate.ToString("yyyy-MM-dd"));

                ObjDataTable = new DataTable();
                ObjDataAdapter.Fill(ObjDataTable);
                cnt = 0;
                // One aggregate row is expected. Each non-empty sum overwrites its J...UR field.
                while (cnt < ObjDataTable.Rows.Count)
                {
                    // As in the CN loop, taxType is set to Registered for each row rather than
                    // read from the data.
                    taxType = "Registered";
                    #region 3.3.a
                    if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                    {
                        obj.JTaxableUR__G_JTaxableUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                    {
                        obj.JCGSTUR__G_JCGSTUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                    {
                        obj.JSGSTUR__G_JSGSTUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                    {
                        obj.JIGSTUR__G_JIGSTUR = Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                    }
                    cnt++;
                    #endregion

                }
                #endregion 

                #region 3.5.Purchase AM_Suffix
                // Registered purchases other than PR and JR, grouped by IM_Prefix, give one row
                // per prefix. The inner join to account_master on IM_SalesAccid drops any purchase
                // whose account id has no match. AM_Suffix is not grouped, so each row carries the
                // suffix of one account from its prefix group.
                SqlStr = " select AM_Suffix, sum(IM_GTaxable) TaxableAmt,sum(IM_GCGST) CGSTAmt,sum(IM_GSGST) SGSTAmt,sum(IM_GIGST) IGSTAmt,sum(IM_CessAmt) CessAmt,IM_Remarks3,IM_Prefix " + Environment.NewLine;
                SqlStr = SqlStr + " from purchase_master IM,account_master AM  " + Environment.NewLine;
                SqlStr = SqlStr + " where IM.IM_SalesAccid = AM.AM_AccId and IM_TaxTypeId = 10 and IM_Prefix not in ('PR','JR') " + Environment.NewLine;
                SqlStr = SqlStr + " and date(IM_Date) between (@Fromdate) and (@ToDate) " + Environment.NewLine;
                SqlStr = SqlStr + " and  IM_Remarks3  = 'Registered'  " + Environment.NewLine;
                SqlStr += "  and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled))";
                SqlStr += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";
                SqlStr = SqlStr + " group by IM_Prefix " + Environment.NewLine;

                ObjDataAdapter = new MySqlDataAdapter(SqlStr, cn);
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@Fromdate", Fromdate.ToString("yyyy-MM-dd"));
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate.ToString("yyyy-MM-dd"));

                ObjDataTable = new DataTable();
                ObjDataAdapter.Fill(ObjDataTable);
                cnt = 0;
                // The rows come in whatever order the server returns the groups, because the query
                // has no ORDER BY. The branches below depend on that order where one assigns a
                // field and another adds to it.
                while (cnt < ObjDataTable.Rows.Count)
                {
                    if (ObjDataTable.Rows[cnt]["IM_Remarks3"] != null && ObjDataTable.Rows[cnt]["IM_Remarks3"].ToString() != "")
                    {
                        taxType = ObjDataTable.Rows[cnt]["IM_Remarks3"].ToString();
                    }
                    // The prefix is tested before the account suffix. A group with prefix E, JP or
                    // AC goes to its own fields whatever its AM_Suffix is, and only other prefixes
                    // are checked for suffix J.
                    if (ObjDataTable.Rows[cnt]["IM_Prefix"].ToString() == "E")
                    {
                        if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                        {
                            obj.ETaxable__G_ETaxable = Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                        {
                            obj.ECGST__G_ECGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                        {
                            obj.ESGST__G_ESGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                        {
                            obj.EIGST__G_EIGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["CessAmt"] != null && ObjDataTable.Rows[cnt]["CessAmt"].ToString() != "")
                        {
                            obj.ECessAmt__G_ECessAmt = Convert.ToDouble(ObjDataTable.Rows[cnt]["CessAmt"].ToString());
                        }


                    }
                    else if (ObjDataTable.Rows[cnt]["IM_Prefix"].ToString() == "JP")
                    {
                        if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                        {
                            obj.JTaxable__G_JTaxable = Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                        {
                            obj.JCGST__G_JCGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                        {
                            obj.JSGST__G_JSGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                        {
                            obj.JIGST__G_JIGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["CessAmt"] != null && ObjDataTable.Rows[cnt]["CessAmt"].ToString() != "")
                        {
                            obj.JCessAmt__G_JCessAmt = Convert.ToDouble(ObjDataTable.Rows[cnt]["CessAmt"].ToString());
                        }
                    }
                    else if (ObjDataTable.Rows[cnt]["AM_Suffix"].ToString() == "J")
                    {
                        if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                        {
                            obj.JTaxable__G_JTaxable = obj.JTaxable__G_JTaxable + Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                        {
                            obj.JCGST__G_JCGST = obj.JCGST__G_JCGST + Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                        {
                            obj.JSGST__G_JSGST = obj.JSGST__G_JSGST + Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                        {
                            obj.JIGST__G_JIGST = obj.JIGST__G_JIGST + Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["CessAmt"] != null && ObjDataTable.Rows[cnt]["CessAmt"].ToString() != "")
                        {
                            obj.JCessAmt__G_JCessAmt = obj.JCessAmt__G_JCessAmt + Convert.ToDouble(ObjDataTable.Rows[cnt]["CessAmt"].ToString());
                        }
                    }
                    else if (ObjDataTable.Rows[cnt]["IM_Prefix"].ToString() == "AC")
                    {
                        if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                        {
                            obj.ACTaxable__G_ACTaxable = Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                        {
                            obj.ACCGST__G_ACCGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                        {
                            obj.ACSGST__G_ACSGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                        {
                            obj.ACIGST__G_ACIGST = Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["CessAmt"] != null && ObjDataTable.Rows[cnt]["CessAmt"].ToString() != "")
                        {
                            obj.ACCessAmt__G_ACCessAmt = Convert.ToDouble(ObjDataTable.Rows[cnt]["CessAmt"].ToString());
                        }
                    }
                    else
                    {
                        if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                        {
                            obj.PTaxable__G_PTaxable = obj.PTaxable__G_PTaxable + Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                        {
                            obj.PCGST__G_PCGST = obj.PCGST__G_PCGST + Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                        {
                            obj.PSGST__G_PSGST = obj.PSGST__G_PSGST + Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                        {
                            obj.PIGST__G_PIGST = obj.PIGST__G_PIGST + Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                        }
                        if (ObjDataTable.Rows[cnt]["CessAmt"] != null && ObjDataTable.Rows[cnt]["CessAmt"].ToString() != "")
                        {
                            obj.PCessAmt__G_PCessAmt = obj.PCessAmt__G_PCessAmt + Convert.ToDouble(ObjDataTable.Rows[cnt]["CessAmt"].ToString());
                        }
                    }
                    // The counter advances after whichever branch ran, so each grouped row is
                    // routed exactly once.
                    cnt++;

                }
                #endregion

                #region Purchase Unreg
                // Unregistered reverse-charge purchases other than PR and JR are grouped by
                // IM_Prefix. Unlike the registered query, there is no join to account_master here.
                SqlStr = " select sum(IM_GTaxable) TaxableAmt,sum(IM_GCGST) CGSTAmt,sum(IM_GSGST) SGSTAmt,sum(IM_GIGST) IGSTAmt,sum(IM_CessAmt) CessAmt,IM_Remarks3,IM_Prefix " + Environment.NewLine;
                SqlStr = SqlStr + " from purchase_master IM " + Environment.NewLine;
                SqlStr = SqlStr + " where IM_TaxTypeId = 10 and IM_Prefix not in ('PR','JR') " + Environment.NewLine;
                SqlStr = SqlStr + " and date(IM_Date) between (@Fromdate) and (@ToDate) " + Environment.NewLine;
                SqlStr = SqlStr + " and  IM_Remarks3  = 'UnRegistered' and IM_ReverseCharge = 'T'  " + Environment.NewLine;
                SqlStr += "  and (IM.IM_Cancelled != 'Y' or isnull(IM.IM_Cancelled))";
                SqlStr += "  and (  IM.IM_IsCancel != true or isnull( IM.IM_IsCancel)  ) ";
                SqlStr = SqlStr + " group by IM_Prefix " + Environment.NewLine;

                ObjDataAdapter = new MySqlDataAdapter(SqlStr, cn);
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@Fromdate", Fromdate.ToString("yyyy-MM-dd"));
                ObjDataAdapter.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate.ToString("yyyy-MM-dd"));

                ObjDataTable = new DataTable();
                ObjDataAdapter.Fill(ObjDataTable);
                cnt = 0;
                // Although the rows are grouped by prefix, each row assigns rather than adds. When
                // several prefixes match, the UrR fields end up holding the sums of the last group
                // read.
                while (cnt < ObjDataTable.Rows.Count)
                {
                    // taxType takes this row's IM_Remarks3 value, and keeps its previous value
                    // when that value is empty.
                    if (ObjDataTable.Rows[cnt]["IM_Remarks3"] != null && ObjDataTable.Rows[cnt]["IM_Remarks3"].ToString() != "")
                    {
                        taxType = ObjDataTable.Rows[cnt]["IM_Remarks3"].ToString();
                    }

                    if (ObjDataTable.Rows[cnt]["TaxableAmt"] != null && ObjDataTable.Rows[cnt]["TaxableAmt"].ToString() != "")
                    {
                        obj.PTaxableUrR__G_PTaxableUrR = Convert.ToDouble(ObjDataTable.Rows[cnt]["TaxableAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CGSTAmt"] != null && ObjDataTable.Rows[cnt]["CGSTAmt"].ToString() != "")
                    {
                        obj.PCGSTUrR__G_PCGSTUrR = Convert.ToDouble(ObjDataTable.Rows[cnt]["CGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["SGSTAmt"] != null && ObjDataTable.Rows[cnt]["SGSTAmt"].ToString() != "")
                    {
                        obj.PSGSTUrR__G_PSGSTUrR = Convert.ToDouble(ObjDataTable.Rows[cnt]["SGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["IGSTAmt"] != null && ObjDataTable.Rows[cnt]["IGSTAmt"].ToString() != "")
                    {
                        obj.PIGSTUrR__G_PIGSTUrR = Convert.ToDouble(ObjDataTable.Rows[cnt]["IGSTAmt"].ToString());
                    }
                    if (ObjDataTable.Rows[cnt]["CessAmt"] != null && ObjDataTable.Rows[cnt]["CessAmt"].ToString() != "")
                    {
                        obj.PCessAmtUrR__G_PCessAmtUrR = Convert.ToDouble(ObjDataTable.Rows[cnt]["CessAmt"].ToString());
                    }
                    cnt++;

                }



                #endregion

                #endregion

                #region Final Insert & Call
                // The save runs only after every query has filled its fields. A failure in any
                // earlier query reaches the catch block before this point.
                long ID = 0;
                AmiData oAmi = new AmiData();
                // The fresh AmiData is replaced at once by the filled rptGST, which this
                // assignment requires to convert to AmiData. Save therefore receives the same
                // object that is returned.
                oAmi = obj;
                // Save's result is converted to a 64-bit id. If that value cannot be converted,
                // Convert.ToInt64 throws, and the catch block returns null even though Save has
                // already run.
                ID = Convert.ToInt64(ObjAmiDL.Save(oAmi));
                #endregion
                // The caller receives the same object that was saved, with every amount filled
                // above.
                return obj;
            }
            catch (Exception ex)
            {

                // The message joins the class name, the method name, the exception text and its
                // source, separated by tildes and a colon.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                // The message box blocks until the user dismisses it, so the exception log is
                // written only after that. Callers must then handle the null return.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        #endregion

    }
}
