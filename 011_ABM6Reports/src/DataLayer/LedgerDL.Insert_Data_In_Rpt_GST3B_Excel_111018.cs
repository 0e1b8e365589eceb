/*
 * Builds a GST summary record for a date range by running a series of aggregate queries over the
 * sales, purchase and voucher tables and adding their sums into matching groups of fields on one
 * report object. Insert_Data_In_Rpt_GST3B_Excel_111018 sets the header fields and opens the reader
 * connection into the shared field cn. It then calls FillGstTable for each query, which binds the
 * two dates and reads the result through that same connection. HasAmount and Amount turn each
 * nullable cell into a number, and the finished object is saved before it is returned.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ClassLibrary1;
using System.Data.SqlClient;
using ABM6_Reference;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        /// <summary>
        /// Returns the filled rptGST after saving it, or null if any query, conversion or the save
        /// throws. Each group of fields is written by several queries in a fixed order: the first
        /// query in a group assigns, and every later query in that group adds to it. Moving an
        /// additive query ahead of the assigning one would let the assignment overwrite the earlier
        /// sum. For example, registered sales taxable 1000, then registered PR purchases 200, then
        /// DN vouchers 50 give ITaxable 1000, 1200 and 1250 in turn.
        /// </summary>
        public ABM6_Reports.Defination.rptGST Insert_Data_In_Rpt_GST3B_Excel_111018(DateTime Fromdate, DateTime ToDate)
        {
            try
            {
                // A new object is built on every call, so nothing from an earlier report run
                // carries over into these totals.
                ABM6_Reports.Defination.rptGST obj = new ABM6_Reports.Defination.rptGST();

                // The "New" flag goes with the object into ObjAmiDL.Save at the end of the method.
                obj.SaveFlag = "New";
                obj.Fromdate__G_Fromdate = Fromdate;
                obj.ToDate__G_ToDate = ToDate;
                // The company name, GST number, financial year and machine id come from the global
                // session state and the company object, not from the arguments, so they must be
                // set before this method is called.
                obj.CompanyName__G_CompanyName = oGlobal.CmpName;
                obj.GSTNo__G_GSTNo = oGlobal.GSTNo;
                obj.FinancialYear__G_FinancialYear = objCmp.CurrentYear;
                obj.MacId__G_MacId = oGlobal.MacId;

                // Every FillGstTable call below reads through this cn field, so it has to be
                // assigned before the first query runs.
                cn = objCmp.ConnectForReader(0);
                int i = 0;
                string s1 = "";
                DataTable dt;

                #region Outward taxable (registered)

                // Sums the invoice lines for 'Registered' parties that have a GST rate above zero,
                // leaving out invoices with the SR prefix. The aggregate has no GROUP BY, so it
                // returns a single row. When no line matches, that row holds NULL in every sum.
                s1 = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine
                   + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine
                   + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix != 'SR' " + Environment.NewLine
                   + " and date(IM_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine
                   + " and  IM_Remarks3  = 'Registered' and IT_GSTPer > 0 " + Environment.NewLine;

                // The two dates are bound as yyyy-MM-dd strings. Because the query compares
                // date(IM_Date), the time of day is dropped, and BETWEEN takes in both the first
                // and the last day whole.
                dt = FillGstTable(s1, Fromdate, ToDate);
                // The loop runs for each returned row, normally just the single aggregate row, so
                // the assignments below set the totals rather than build them up.
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    // A NULL sum from an empty match fails HasAmount, so the field keeps whatever
                    // value the new object gave it instead of being set to zero here.
                    if (HasAmount(row, "TaxableAmt")) { obj.ITaxable__G_ITaxable = Amount(row, "TaxableAmt"); }
                    if (HasAmount(row, "CGSTAmt")) { obj.ICGST__G_ICGST = Amount(row, "CGSTAmt"); }
                    if (HasAmount(row, "SGSTAmt")) { obj.ISGST__G_ISGST = Amount(row, "SGSTAmt"); }
                    if (HasAmount(row, "IGSTAmt")) { obj.IIGST__G_IIGST = Amount(row, "IGSTAmt"); }
                    if (HasAmount(row, "CessAmt")) { obj.ICessAmt__G_ICessAmt = Amount(row, "CessAmt"); }
                }

                // Adds the PR-prefixed purchase lines for registered parties with a rate above
                // zero to the same five totals. Only purchase_master rows with that prefix fall
                // inside this filter.
                s1 = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine
                   + " from purchase_master IM,purchase_transaction IT  " + Environment.NewLine
                   + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix = 'PR' " + Environment.NewLine
                   + " and date(IM_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine
                   + " and  IM_Remarks3  = 'Registered' and IT_GSTPer > 0 " + Environment.NewLine;

                dt = FillGstTable(s1, Fromdate, ToDate);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    // These lines add to the total, so they depend on the invoice query above
                    // having run first.
                    if (HasAmount(row, "TaxableAmt")) { obj.ITaxable__G_ITaxable = obj.ITaxable__G_ITaxable + Amount(row, "TaxableAmt"); }
                    if (HasAmount(row, "CGSTAmt")) { obj.ICGST__G_ICGST = obj.ICGST__G_ICGST + Amount(row, "CGSTAmt"); }
                    if (HasAmount(row, "SGSTAmt")) { obj.ISGST__G_ISGST = obj.ISGST__G_ISGST + Amount(row, "SGSTAmt"); }
                    if (HasAmount(row, "IGSTAmt")) { obj.IIGST__G_IIGST = obj.IIGST__G_IIGST + Amount(row, "IGSTAmt"); }
                    if (HasAmount(row, "CessAmt")) { obj.ICessAmt__G_ICessAmt = obj.ICessAmt__G_ICessAmt + Amount(row, "CessAmt"); }
                }

                // Sums the DN vouchers that have V_SrNo 1 into the same group. Rows with any other
                // V_SrNo are left out. This query returns no cess column, so the loop below
                // touches only four fields, and a HasAmount check on CessAmt here would throw
                // because the column does not exist.
                s1 = " select sum(V_TaxableAmt) TaxableAmt,sum(V_CGSTAmt) CGSTAmt,sum(V_SGSTAmt) SGSTAmt,sum(V_IGSTAmt) IGSTAmt " + Environment.NewLine
                   + "  FROM  vouchers where V_EntryType = 'DN' and V_SrNo =1  " + Environment.NewLine
                   + " and date(V_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine;

                dt = FillGstTable(s1, Fromdate, ToDate);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    if (HasAmount(row, "TaxableAmt")) { obj.ITaxable__G_ITaxable = obj.ITaxable__G_ITaxable + Amount(row, "TaxableAmt"); }
                    if (HasAmount(row, "CGSTAmt")) { obj.ICGST__G_ICGST = obj.ICGST__G_ICGST + Amount(row, "CGSTAmt"); }
                    if (HasAmount(row, "SGSTAmt")) { obj.ISGST__G_ISGST = obj.ISGST__G_ISGST + Amount(row, "SGSTAmt"); }
                    if (HasAmount(row, "IGSTAmt")) { obj.IIGST__G_IIGST = obj.IIGST__G_IIGST + Amount(row, "IGSTAmt"); }
                }

                #endregion Outward taxable (registered)

                #region Outward zero rated (registered)

                // Runs the same registered-sales filter with the rate test reversed (IT_GSTPer =
                // 0), so each line falls into exactly one of the two groups. A NULL IT_GSTPer
                // matches neither test and is counted in neither group.
                s1 = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine
                   + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine
                   + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix != 'SR' " + Environment.NewLine
                   + " and date(IM_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine
                   + " and  IM_Remarks3  = 'Registered' and IT_GSTPer = 0 " + Environment.NewLine;

                dt = FillGstTable(s1, Fromdate, ToDate);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    // This assignment starts the I1 group. The PR purchase query below then adds
                    // to it.
                    if (HasAmount(row, "TaxableAmt")) { obj.I1Taxable__G_I1Taxable = Amount(row, "TaxableAmt"); }
                    if (HasAmount(row, "CGSTAmt")) { obj.I1CGST__G_I1CGST = Amount(row, "CGSTAmt"); }
                    if (HasAmount(row, "SGSTAmt")) { obj.I1SGST__G_I1SGST = Amount(row, "SGSTAmt"); }
                    if (HasAmount(row, "IGSTAmt")) { obj.I1IGST__G_I1IGST = Amount(row, "IGSTAmt"); }
                    if (HasAmount(row, "CessAmt")) { obj.I1CessAmt__G_I1CessAmt = Amount(row, "CessAmt"); }
                }

                s1 = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine
                   + " from purchase_master IM,purchase_transaction IT  " + Environment.NewLine
                   + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix = 'PR' " + Environment.NewLine
                   + " and date(IM_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine
                   + " and  IM_Remarks3  = 'Registered' and IT_GSTPer = 0 " + Environment.NewLine;

                dt = FillGstTable(s1, Fromdate, ToDate);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    if (HasAmount(row, "TaxableAmt")) { obj.I1Taxable__G_I1Taxable = obj.I1Taxable__G_I1Taxable + Amount(row, "TaxableAmt"); }
                    if (HasAmount(row, "CGSTAmt")) { obj.I1CGST__G_I1CGST = obj.I1CGST__G_I1CGST + Amount(row, "CGSTAmt"); }
                    if (HasAmount(row, "SGSTAmt")) { obj.I1SGST__G_I1SGST = obj.I1SGST__G_I1SGST + Amount(row, "SGSTAmt"); }
                    if (HasAmount(row, "IGSTAmt")) { obj.I1IGST__G_I1IGST = obj.I1IGST__G_I1IGST + Amount(row, "IGSTAmt"); }
                    if (HasAmount(row, "CessAmt")) { obj.I1CessAmt__G_I1CessAmt = obj.I1CessAmt__G_I1CessAmt + Amount(row, "CessAmt"); }
                }

                #endregion Outward zero rated (registered)

                #region Reverse charge (unregistered)

                // Covers 'UnRegistered' parties whose IM_ReverseCharge is exactly 'T', excluding
                // SR invoices. Unlike the registered groups, there is no rate filter here.
                s1 = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine
                   + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine
                   + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix != 'SR' " + Environment.NewLine
                   + " and date(IM_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine
                   + " and  IM_Remarks3  = 'UnRegistered' and IM_ReverseCharge = 'T' " + Environment.NewLine;

                dt = FillGstTable(s1, Fromdate, ToDate);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    // Starts the PR group. The purchase query below adds its sums to these fields.
                    if (HasAmount(row, "TaxableAmt")) { obj.PRTaxable__G_PRTaxable = Amount(row, "TaxableAmt"); }
                    if (HasAmount(row, "CGSTAmt")) { obj.PRCGST__G_PRCGST = Amount(row, "CGSTAmt"); }
                    if (HasAmount(row, "SGSTAmt")) { obj.PRSGST__G_PRSGST = Amount(row, "SGSTAmt"); }
                    if (HasAmount(row, "IGSTAmt")) { obj.PRIGST__G_PRIGST = Amount(row, "IGSTAmt"); }
                    if (HasAmount(row, "CessAmt")) { obj.PRCessAmt__G_PRCessAmt = Amount(row, "CessAmt"); }
                }

                // Adds the PR-prefixed purchases with the same unregistered, reverse-charge
                // filter.
                s1 = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine
                   + " from purchase_master IM,purchase_transaction IT " + Environment.NewLine
                   + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix = 'PR' " + Environment.NewLine
                   + " and date(IM_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine
                   + " and  IM_Remarks3  = 'UnRegistered' and IM_ReverseCharge = 'T' " + Environment.NewLine;

                dt = FillGstTable(s1, Fromdate, ToDate);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    if (HasAmount(row, "TaxableAmt")) { obj.PRTaxable__G_PRTaxable = obj.PRTaxable__G_PRTaxable + Amount(row, "TaxableAmt"); }
                    if (HasAmount(row, "CGSTAmt")) { obj.PRCGST__G_PRCGST = obj.PRCGST__G_PRCGST + Amount(row, "CGSTAmt"); }
                    if (HasAmount(row, "SGSTAmt")) { obj.PRSGST__G_PRSGST = obj.PRSGST__G_PRSGST + Amount(row, "SGSTAmt"); }
                    if (HasAmount(row, "IGSTAmt")) { obj.PRIGST__G_PRIGST = obj.PRIGST__G_PRIGST + Amount(row, "IGSTAmt"); }
                    if (HasAmount(row, "CessAmt")) { obj.PRCessAmt__G_PRCessAmt = obj.PRCessAmt__G_PRCessAmt + Amount(row, "CessAmt"); }
                }

                #endregion Reverse charge (unregistered)

                #region Unregistered

                // Uses the same parties as the previous region but with IM_ReverseCharge != 'T'.
                // In SQL a NULL in that column fails both = 'T' and != 'T', so such invoices fall
                // into neither group.
                s1 = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine
                   + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine
                   + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix != 'SR' " + Environment.NewLine
                   + " and date(IM_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine
                   + " and  IM_Remarks3  = 'UnRegistered' and IM_ReverseCharge != 'T' " + Environment.NewLine;

                dt = FillGstTable(s1, Fromdate, ToDate);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    // Starts the UR totals, which the PR purchase query below adds to.
                    if (HasAmount(row, "TaxableAmt")) { obj.ITaxableUR__G_ITaxableUR = Amount(row, "TaxableAmt"); }
                    if (HasAmount(row, "CGSTAmt")) { obj.ICGSTUR__G_ICGSTUR = Amount(row, "CGSTAmt"); }
                    if (HasAmount(row, "SGSTAmt")) { obj.ISGSTUR__G_ISGSTUR = Amount(row, "SGSTAmt"); }
                    if (HasAmount(row, "IGSTAmt")) { obj.IIGSTUR__G_IIGSTUR = Amount(row, "IGSTAmt"); }
                    if (HasAmount(row, "CessAmt")) { obj.ICessAmtUR__G_ICessAmtUR = Amount(row, "CessAmt"); }
                }

                // Adds unregistered, non-reverse-charge PR purchases into the UR group.
                s1 = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine
                   + " from purchase_master IM,purchase_transaction IT " + Environment.NewLine
                   + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix = 'PR' " + Environment.NewLine
                   + " and date(IM_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine
                   + " and  IM_Remarks3  = 'UnRegistered' and IM_ReverseCharge != 'T' " + Environment.NewLine;

                dt = FillGstTable(s1, Fromdate, ToDate);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    if (HasAmount(row, "TaxableAmt")) { obj.ITaxableUR__G_ITaxableUR = obj.ITaxableUR__G_ITaxableUR + Amount(row, "TaxableAmt"); }
                    if (HasAmount(row, "CGSTAmt")) { obj.ICGSTUR__G_ICGSTUR = obj.ICGSTUR__G_ICGSTUR + Amount(row, "CGSTAmt"); }
                    if (HasAmount(row, "SGSTAmt")) { obj.ISGSTUR__G_ISGSTUR = obj.ISGSTUR__G_ISGSTUR + Amount(row, "SGSTAmt"); }
                    if (HasAmount(row, "IGSTAmt")) { obj.IIGSTUR__G_IIGSTUR = obj.IIGSTUR__G_IIGSTUR + Amount(row, "IGSTAmt"); }
                    if (HasAmount(row, "CessAmt")) { obj.ICessAmtUR__G_ICessAmtUR = obj.ICessAmtUR__G_ICessAmtUR + Amount(row, "CessAmt"); }
                }

                #endregion Unregistered

                #region Returns (unregistered, reverse charge)

                // Starts the SR group from purchase rows whose prefix is not PR, for unregistered
                // parties with reverse charge 'T'. This is the reverse of the prefix test used on
                // purchases in the earlier regions.
                s1 = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine
                   + " from purchase_master IM,purchase_transaction IT " + Environment.NewLine
                   + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix != 'PR' " + Environment.NewLine
                   + " and date(IM_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine
                   + " and  IM_Remarks3  = 'UnRegistered' and IM_ReverseCharge = 'T' " + Environment.NewLine;

                dt = FillGstTable(s1, Fromdate, ToDate);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    // This assignment has to come before the two additive queries that follow, or
                    // their sums would be overwritten.
                    if (HasAmount(row, "TaxableAmt")) { obj.SRTaxable__G_SRTaxable = Amount(row, "TaxableAmt"); }
                    if (HasAmount(row, "CGSTAmt")) { obj.SRCGST__G_SRCGST = Amount(row, "CGSTAmt"); }
                    if (HasAmount(row, "SGSTAmt")) { obj.SRSGST__G_SRSGST = Amount(row, "SGSTAmt"); }
                    if (HasAmount(row, "IGSTAmt")) { obj.SRIGST__G_SRIGST = Amount(row, "IGSTAmt"); }
                    if (HasAmount(row, "CessAmt")) { obj.SRCessAmt__G_SRCessAmt = Amount(row, "CessAmt"); }
                }

                // Adds SR-prefixed sales invoices under the same unregistered, reverse-charge
                // filter to the SR totals.
                s1 = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine
                   + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine
                   + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix = 'SR' " + Environment.NewLine
                   + " and date(IM_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine
                   + " and  IM_Remarks3  = 'UnRegistered' and IM_ReverseCharge = 'T' " + Environment.NewLine;

                dt = FillGstTable(s1, Fromdate, ToDate);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    if (HasAmount(row, "TaxableAmt")) { obj.SRTaxable__G_SRTaxable = obj.SRTaxable__G_SRTaxable + Amount(row, "TaxableAmt"); }
                    if (HasAmount(row, "CGSTAmt")) { obj.SRCGST__G_SRCGST = obj.SRCGST__G_SRCGST + Amount(row, "CGSTAmt"); }
                    if (HasAmount(row, "SGSTAmt")) { obj.SRSGST__G_SRSGST = obj.SRSGST__G_SRSGST + Amount(row, "SGSTAmt"); }
                    if (HasAmount(row, "IGSTAmt")) { obj.SRIGST__G_SRIGST = obj.SRIGST__G_SRIGST + Amount(row, "IGSTAmt"); }
                    if (HasAmount(row, "CessAmt")) { obj.SRCessAmt__G_SRCessAmt = obj.SRCessAmt__G_SRCessAmt + Amount(row, "CessAmt"); }
                }

                // Adds CN vouchers with V_SrNo 1 to the SR group. As with the DN query, there is
                // no cess column, so only four fields change.
                s1 = " select sum(V_TaxableAmt) TaxableAmt,sum(V_CGSTAmt) CGSTAmt,sum(V_SGSTAmt) SGSTAmt,sum(V_IGSTAmt) IGSTAmt " + Environment.NewLine
                   + "  FROM  vouchers where V_EntryType = 'CN' and V_SrNo =1  " + Environment.NewLine
                   + " and date(V_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine;

                dt = FillGstTable(s1, Fromdate, ToDate);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    if (HasAmount(row, "TaxableAmt")) { obj.SRTaxable__G_SRTaxable = obj.SRTaxable__G_SRTaxable + Amount(row, "TaxableAmt"); }
                    if (HasAmount(row, "CGSTAmt")) { obj.SRCGST__G_SRCGST = obj.SRCGST__G_SRCGST + Amount(row, "CGSTAmt"); }
                    if (HasAmount(row, "SGSTAmt")) { obj.SRSGST__G_SRSGST = obj.SRSGST__G_SRSGST + Amount(row, "SGSTAmt"); }
                    if (HasAmount(row, "IGSTAmt")) { obj.SRIGST__G_SRIGST = obj.SRIGST__G_SRIGST + Amount(row, "IGSTAmt"); }
                }

                #endregion Returns (unregistered, reverse charge)

                #region Purchases (registered)

                // Starts the P group from purchases with a prefix other than PR, for registered
                // parties where IM_ReverseCharge is not 'T'. The not in ('PR') test works the same
                // as != 'PR'.
                s1 = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine
                   + " from purchase_master IM,purchase_transaction IT " + Environment.NewLine
                   + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix not in ('PR') " + Environment.NewLine
                   + " and date(IM_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine
                   + " and  IM_Remarks3  = 'Registered' and IM_ReverseCharge != 'T' " + Environment.NewLine;

                dt = FillGstTable(s1, Fromdate, ToDate);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    // Assigns the first purchase totals. The SR invoices and CN vouchers below
                    // then add to them.
                    if (HasAmount(row, "TaxableAmt")) { obj.PTaxable__G_PTaxable = Amount(row, "TaxableAmt"); }
                    if (HasAmount(row, "CGSTAmt")) { obj.PCGST__G_PCGST = Amount(row, "CGSTAmt"); }
                    if (HasAmount(row, "SGSTAmt")) { obj.PSGST__G_PSGST = Amount(row, "SGSTAmt"); }
                    if (HasAmount(row, "IGSTAmt")) { obj.PIGST__G_PIGST = Amount(row, "IGSTAmt"); }
                    if (HasAmount(row, "CessAmt")) { obj.PCessAmt__G_PCessAmt = Amount(row, "CessAmt"); }
                }

                // Adds SR-prefixed sales invoices for registered, non-reverse-charge parties into
                // the P totals.
                s1 = " select sum(IT_TaxablAmt) TaxableAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_SGSTAmt) SGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IM_Remarks3 " + Environment.NewLine
                   + " from invoice_master IM,invoice_transaction IT " + Environment.NewLine
                   + " where IM.IM_Id = IT.IT_Id and IM_TaxTypeId = 10 and IM_Prefix = 'SR' " + Environment.NewLine
                   + " and date(IM_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine
                   + " and  IM_Remarks3  = 'Registered' and IM_ReverseCharge != 'T' " + Environment.NewLine;

                dt = FillGstTable(s1, Fromdate, ToDate);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    if (HasAmount(row, "TaxableAmt")) { obj.PTaxable__G_PTaxable = obj.PTaxable__G_PTaxable + Amount(row, "TaxableAmt"); }
                    if (HasAmount(row, "CGSTAmt")) { obj.PCGST__G_PCGST = obj.PCGST__G_PCGST + Amount(row, "CGSTAmt"); }
                    if (HasAmount(row, "SGSTAmt")) { obj.PSGST__G_PSGST = obj.PSGST__G_PSGST + Amount(row, "SGSTAmt"); }
                    if (HasAmount(row, "IGSTAmt")) { obj.PIGST__G_PIGST = obj.PIGST__G_PIGST + Amount(row, "IGSTAmt"); }
                    if (HasAmount(row, "CessAmt")) { obj.PCessAmt__G_PCessAmt = obj.PCessAmt__G_PCessAmt + Amount(row, "CessAmt"); }
                }

                // This query has no aggregate, so it returns one row per matching CN voucher, or
                // no rows at all, and the loop below does the summing in C#. The columns are read
                // by their table names (V_TaxableAmt and so on) because there are no aliases.
                s1 = " SELECT * FROM  vouchers where V_EntryType = 'CN' and V_SrNo =1  " + Environment.NewLine
                   + " and date(V_Date) between (@FromDate) and (@ToDate) " + Environment.NewLine;

                dt = FillGstTable(s1, Fromdate, ToDate);
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    // Each voucher row adds its own amount. For example, two vouchers of 100 and
                    // 40 raise PTaxable by 140 in total. A row with a NULL amount is skipped for
                    // that field only.
                    if (HasAmount(row, "V_TaxableAmt")) { obj.PTaxable__G_PTaxable = obj.PTaxable__G_PTaxable + Amount(row, "V_TaxableAmt"); }
                    if (HasAmount(row, "V_CGSTAmt")) { obj.PCGST__G_PCGST = obj.PCGST__G_PCGST + Amount(row, "V_CGSTAmt"); }
                    if (HasAmount(row, "V_SGSTAmt")) { obj.PSGST__G_PSGST = obj.PSGST__G_PSGST + Amount(row, "V_SGSTAmt"); }
                    if (HasAmount(row, "V_IGSTAmt")) { obj.PIGST__G_PIGST = obj.PIGST__G_PIGST + Amount(row, "V_IGSTAmt"); }
                }

                #endregion Purchases (registered)

                LorraTor.AmiData saveData = new LorraTor.AmiData();
                // Assigning obj to an AmiData variable needs rptGST to be an AmiData, so the
                // object saved is the same one the method returns.
                saveData = obj;
                // The save result is converted to a long. If it cannot be converted, the exception
                // goes to the catch below and the caller gets null even though every query
                // succeeded.
                long savedId = Convert.ToInt64(ObjAmiDL.Save(saveData));

                // The caller receives the object that was just saved, with every total already
                // filled in.
                return obj;
            }
            catch (Exception ex)
            {
                // The message names the class and method and includes the exception text and
                // source, so it shows where the failure happened.
                LogMessage = "Err ~ " + this.GetType().Name
                            + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; ;
                // The message box blocks the calling thread until the user closes it, so the log
                // write below happens only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null rather than rethrowing means callers must check for null to tell
                // a failed run from a report with empty totals.
                return null;
            }
        }

        private DataTable FillGstTable(string s1, DateTime Fromdate, DateTime ToDate)
        {
            MySqlDataAdapter sda = new MySqlDataAdapter(s1, cn);
            // Passing the dates as fixed yyyy-MM-dd strings keeps the format the same whatever the
            // machine's culture settings are.
            sda.SelectCommand.Parameters.AddWithValue("@FromDate", Fromdate.ToString("yyyy-MM-dd"));
            sda.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate.ToString("yyyy-MM-dd"));
            DataTable dt = new DataTable();
            // Fill opens the connection itself if it is closed and closes it again afterwards. If
            // the connection was already open, it leaves it open.
            sda.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Treats a cell as holding an amount when its text is not empty. DBNull is not C# null,
        /// but its ToString() is empty, so a NULL sum is rejected by the second test. A column name
        /// that is not in the table throws instead of returning false.
        /// </summary>
        private static bool HasAmount(DataRow row, string column)
        {
            return row[column] != null && row[column].ToString() != "";
        }

        /// <summary>
        /// Parses the cell through its string form using the current culture. Text that cannot be
        /// parsed throws a FormatException, which the caller's catch turns into a null result.
        /// </summary>
        private static double Amount(DataRow row, string column)
        {
            return Convert.ToDouble(row[column].ToString());
        }
    }
}
