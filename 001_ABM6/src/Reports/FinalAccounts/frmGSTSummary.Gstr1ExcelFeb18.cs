/*
 * Fills GST return worksheets in an open Excel workbook from invoice and credit-note query
 * results, and builds a folder of section CSV files for the purchase return. Each
 * Invoice_*_Excel_Feb_18 method picks one sheet by name, sets the invoice type on the filter it is
 * given, reads a DataTable through Program.ObjInvoiceDL, writes one sheet row per table row
 * starting at row 5, and then saves the workbook. Form check boxes (chkPrefix, chkSrPrefix,
 * chkShowSRinHSN and the two HSN grouping boxes) change how numbers are labelled or how rows are
 * grouped. GSTR2_ForCSV_Feb_18 builds its own filter from the period control, copies fixed
 * template CSVs, calls the Purchase_*_CSV_Feb_18 methods, and can zip and mail the result. Each
 * export method catches its own exceptions, shows the error text and writes it to the exception
 * log.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        /// <summary>
        /// Writes the b2cl sheet from the b2cl query, run with InvType and OtherRefNo both set to
        /// "I". Each row gets the invoice number, date, bill amount, place of supply, rate, taxable
        /// value and cess in columns 1 to 4 and 6 to 8. Column 5 is never written, so whatever the
        /// workbook already holds there is kept.
        /// </summary>
        public void Invoice_b2cl_Excel_Feb_18(ref Excel.Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                // The sheet is looked up by its tab name. If the workbook has no sheet called
                // b2cl, the lookup throws, the catch block reports it, and nothing is written or
                // saved.
                Excel.Worksheet myExcelWorksheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["b2cl"];
                // Cells on a Range is addressed relative to the range's top-left cell, so the row
                // and column numbers below match sheet positions only while the used range starts
                // at A1.
                Excel.Range myExcelWorkSheetRange = myExcelWorksheet.UsedRange;

                DataTable dtStock = new DataTable();

                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                // Fills dtStock by reference. The loop reads columns by name without checking that
                // they exist, so the query must return IM_InvoiceNo, IM_Date, IM_BillAmt,
                // TaxablAmt, GSTPer, AD_CGSTNo, AD_GStateCode, AD_GState, IM_Remarks3 and CessAmt.
                // It must also return IM_Prefix when chkPrefix is ticked; otherwise the first row
                // throws.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cl_110918(ref dtStock, ObjInvoiceFilter);


                //Rows.
                Int32 DtRowIndex;
                // Output starts at sheet row 5 and moves down one row per table row, so rows 1 to
                // 4 stay as the workbook has them. An empty table writes nothing, but the workbook
                // is still saved.
                Int32 intRowIndex = 5;

                for (DtRowIndex = 0; DtRowIndex < dtStock.Rows.Count; DtRowIndex++)
                {
                    string CGST_No = "";
                    string ReverseCharge = "Regular";
                    string POS = "";
                    string InvNo = "";
                    DateTime InvDt;
                    double InvAmt =0 ;

                    double Rate =0 ;
                    double Taxablevalue=0;
                    double Cess = 0 ;

                    // InvNo is replaced just below. With chkPrefix ticked it becomes IM_Prefix, a
                    // dash and IM_InvoiceNo, so prefix A and number 123 give A-123; otherwise it
                    // is the bare number.
                    InvNo = dtStock.Rows[DtRowIndex]["IM_InvoiceNo"].ToString();
                    InvDt = Convert.ToDateTime(dtStock.Rows[DtRowIndex]["IM_Date"].ToString());

                    InvAmt = Convert.ToDouble(dtStock.Rows[DtRowIndex]["IM_BillAmt"].ToString());
                    Taxablevalue = Convert.ToDouble(dtStock.Rows[DtRowIndex]
                    ["TaxablAmt"].ToString());

                    //Sales Bill No
                    if (chkPrefix.Checked)
                        InvNo = dtStock.Rows[DtRowIndex]["IM_Prefix"].ToString() + "-" + dtStock.Rows[DtRowIndex]["IM_InvoiceNo"].ToString();
                    else
                        InvNo = dtStock.Rows[DtRowIndex]["IM_InvoiceNo"].ToString();

                    //Tax Rate
                    if (dtStock.Rows[DtRowIndex]["GSTPer"] != null && dtStock.Rows[DtRowIndex]["GSTPer"].ToString() != "")
                        Rate = Convert.ToDouble(dtStock.Rows[DtRowIndex]["GSTPer"].ToString());

                    //Mandatory for those who are registered under Composition Scheme
                    if (dtStock.Rows[DtRowIndex]["AD_CGSTNo"] != null && dtStock.Rows[DtRowIndex]["AD_CGSTNo"].ToString() != "")
                        CGST_No = dtStock.Rows[DtRowIndex]["AD_CGSTNo"].ToString();

                    //Destination State Name/Code as per 
                    if (dtStock.Rows[DtRowIndex]["AD_GStateCode"] != null && dtStock.Rows[DtRowIndex]["AD_GStateCode"].ToString() != "")
                        POS = dtStock.Rows[DtRowIndex]["AD_GStateCode"].ToString() + "-" + dtStock.Rows[DtRowIndex]["AD_GState"].ToString();

                    // The != null tests never catch a database null, because the row indexer
                    // returns DBNull.Value rather than null. The empty-string comparison is what
                    // skips such values, since DBNull.ToString() is empty.
                    if (dtStock.Rows[DtRowIndex]["IM_Remarks3"] != null && dtStock.Rows[DtRowIndex]["IM_Remarks3"].ToString() != "")
                    {
                        ReverseCharge = dtStock.Rows[DtRowIndex]["IM_Remarks3"].ToString();

                        if (ReverseCharge == "Registered")
                        {
                            ReverseCharge = "Regular";
                        }
                        else
                        {
                            ReverseCharge = "";
                        }
                    }
                        //Cess Amount
                   if (dtStock.Rows[DtRowIndex]["CessAmt"] != null && dtStock.Rows[DtRowIndex]["CessAmt"].ToString() != "")
                        Cess = Convert.ToDouble(dtStock.Rows[DtRowIndex]["CessAmt"].ToString());



                    // Text values go in as strings and amounts as doubles, so Excel stores the
                    // amounts as numbers. The date is written as text in dd-MMM-yyyy form, with
                    // the month abbreviated as the current culture spells it.
                    myExcelWorkSheetRange.Cells[intRowIndex, 1] = InvNo.ToString();
                    myExcelWorkSheetRange.Cells[intRowIndex, 2] = InvDt.ToString("dd-MMM-yyyy");
                    myExcelWorkSheetRange.Cells[intRowIndex, 3] = Convert.ToDouble(InvAmt);
                    // POS stays empty when AD_GStateCode is blank; otherwise it is the code, a
                    // dash and AD_GState, so code 24 with state name S gives 24-S.
                    myExcelWorkSheetRange.Cells[intRowIndex, 4] = POS.ToString();
                    // Rate and Cess keep their starting value 0 when GSTPer or CessAmt is blank,
                    // so those cells show 0 rather than being left empty.
                    myExcelWorkSheetRange.Cells[intRowIndex, 6] = Convert.ToDouble(Rate);
                    myExcelWorkSheetRange.Cells[intRowIndex, 7] = Convert.ToDouble(Taxablevalue);
                    myExcelWorkSheetRange.Cells[intRowIndex, 8] = Convert.ToDouble(Cess);
                    intRowIndex = intRowIndex + 1;

                }

                // Save writes the workbook to its existing file. It runs only when every row
                // converted, because any exception jumps past it to the catch block and the rows
                // already written stay unsaved.
                myExcelWorkbook.Save();

            }
            catch (Exception ex)
            {
                // Builds "Err ~ <form type> ~  <method>()  :   <message> Source : <source>" in the
                // form's LogMessage, then shows and logs that same text. The exception is not
                // rethrown, so control returns normally to the caller.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                 System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the b2cs sheet from the b2cs query with the same "I" filter settings. Only place
        /// of supply, rate, taxable value and cess go into columns 2, 4, 5 and 6 of each row from
        /// row 5; columns 1 and 3 are not touched.
        /// </summary>
        public void Invoice_b2cs_Excel_Feb_18(ref Excel.Workbook myExcelWorkbook,  Weldano.InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                Excel.Worksheet myExcelWorksheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["b2cs"];
                Excel.Range myExcelWorkSheetRange = myExcelWorksheet.UsedRange;

                DataTable dtStock = new DataTable();

                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                
                // Although only four values reach the sheet, the loop still parses IM_Date,
                // IM_BillAmt and TaxablAmt. Those columns must therefore exist and hold valid
                // values, or the export stops at that row.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cs_110918(ref dtStock, ObjInvoiceFilter);



                //Rows.
                Int32 DtRowIndex;
                Int32 intRowIndex = 5;
                // No grouping happens in this loop: each table row becomes its own sheet row, so
                // any summing by state and rate has to be present in the returned table.
                for (DtRowIndex = 0; DtRowIndex < dtStock.Rows.Count; DtRowIndex++)
                {
                    string CGST_No = "";
                    string ReverseCharge = "Regular";
                    string POS = "";
                    string InvNo = "";
                    DateTime InvDt;
                    double InvAmt = 0;

                    double Rate = 0;
                    double Taxablevalue = 0;
                    double Cess = 0;

                    InvNo = dtStock.Rows[DtRowIndex]["IM_InvoiceNo"].ToString();
                    InvDt = Convert.ToDateTime(dtStock.Rows[DtRowIndex]["IM_Date"].ToString());
                    InvAmt = Convert.ToDouble(dtStock.Rows[DtRowIndex]["IM_BillAmt"].ToString());
                    Taxablevalue = Convert.ToDouble(dtStock.Rows[DtRowIndex]["TaxablAmt"].ToString());

                    //Sales Bill No
                    if (chkPrefix.Checked)
                        InvNo = dtStock.Rows[DtRowIndex]["IM_Prefix"].ToString() + "-" + dtStock.Rows[DtRowIndex]["IM_InvoiceNo"].ToString();
                    else
                        InvNo = dtStock.Rows[DtRowIndex]["IM_InvoiceNo"].ToString();

                    //Tax Rate
                    if (dtStock.Rows[DtRowIndex]["GSTPer"] != null && dtStock.Rows[DtRowIndex]["GSTPer"].ToString() != "")
                        Rate = Convert.ToDouble(dtStock.Rows[DtRowIndex]["GSTPer"].ToString());

                    //Mandatory for those who are registered under Composition Scheme
                    if (dtStock.Rows[DtRowIndex]["AD_CGSTNo"] != null && dtStock.Rows[DtRowIndex]["AD_CGSTNo"].ToString() != "")
                        CGST_No = dtStock.Rows[DtRowIndex]["AD_CGSTNo"].ToString();

                    //Destination State Name/Code as per 
                    if (dtStock.Rows[DtRowIndex]["AD_GStateCode"] != null && dtStock.Rows[DtRowIndex]["AD_GStateCode"].ToString() != "")
                        POS = dtStock.Rows[DtRowIndex]["AD_GStateCode"].ToString() + "-" + dtStock.Rows[DtRowIndex]["AD_GState"].ToString();

                    if (dtStock.Rows[DtRowIndex]["IM_Remarks3"] != null && dtStock.Rows[DtRowIndex]["IM_Remarks3"].ToString() != "")
                    {
                        ReverseCharge = dtStock.Rows[DtRowIndex]["IM_Remarks3"].ToString();

                        if (ReverseCharge == "Registered")
                        {
                            ReverseCharge = "Regular";
                        }
                        else
                        {
                            ReverseCharge = "";
                        }
                    }
                    //Cess Amount
                    if (dtStock.Rows[DtRowIndex]["CessAmt"] != null && dtStock.Rows[DtRowIndex]["CessAmt"].ToString() != "")
                        Cess = Convert.ToDouble(dtStock.Rows[DtRowIndex]["CessAmt"].ToString());

                    // POS uses the same code-dash-name rule as b2cl and is empty when the state
                    // code is blank.
                    myExcelWorkSheetRange.Cells[intRowIndex, 2] = POS.ToString();
                    myExcelWorkSheetRange.Cells[intRowIndex, 4] = Convert.ToDouble(Rate);
                    myExcelWorkSheetRange.Cells[intRowIndex, 5] = Convert.ToDouble(Taxablevalue);
                    myExcelWorkSheetRange.Cells[intRowIndex, 6] = Convert.ToDouble(Cess);
                    intRowIndex = intRowIndex + 1;
                }

                myExcelWorkbook.Save();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                 System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the hsn sheet with one row per row of the hsn query. Columns 1 to 10 hold the HSN
        /// code, item name, a unit label, quantity, sub-total, taxable value, IGST, CGST, SGST and
        /// cess. Rows whose IM_Suffix is SR are written negated.
        /// </summary>
        public void Invoice_hsn_Excel_Feb_18(ref Excel.Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                Excel.Worksheet myExcelWorksheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["hsn"];
                Excel.Range myExcelWorkSheetRange = myExcelWorksheet.UsedRange;

                DataTable dtStock = new DataTable();

                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                // blFlag carries chkShowSRinHSN into the filter. The two grouping check boxes go
                // to the read as separate arguments, so the grouping they select is applied by the
                // read, not by the loop below.
                ObjInvoiceFilter.blFlag = chkShowSRinHSN.Checked;
                // Besides HSNCode and CessAmt, the returned table must hold IM_Suffix,
                // IT_RateType, IT_UnitId, Mtrs or Qty, ItemName, SubTotal, TaxablAmt, IGSTAmt,
                // CGSTAmt and SGSTAmt, since these are read without checks.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_hsn_110918(ref dtStock, ObjInvoiceFilter, chkGroupbyHSN.Checked, chkgroupbyHSNRate.Checked);



                //Rows.
                Int32 DtRowIndex;
                Int32 intRowIndex = 5;
                for (DtRowIndex = 0; DtRowIndex < dtStock.Rows.Count; DtRowIndex++)
                {
                    string HSNCode = "";
                    double Cess = 0;
                    string PrefixSR = "";

                    if (dtStock.Rows[DtRowIndex]["HSNCode"] != null && dtStock.Rows[DtRowIndex]["HSNCode"].ToString() != "")
                        HSNCode = dtStock.Rows[DtRowIndex]["HSNCode"].ToString();


                    // IM_Suffix is read unguarded. A database null gives an empty string, which is
                    // treated as a normal, non-negated row.
                    PrefixSR = dtStock.Rows[DtRowIndex]["IM_Suffix"].ToString();
                    // Unit choice: rate type M with unit id 3 gives KGS-KILOGRAMS and the Mtrs
                    // figure, and M with unit id 2 gives PCS-PIECES and Qty. Any other M unit
                    // gives MTR-METERS and Mtrs, and every non-M rate type gives PCS-PIECES and
                    // Qty.
                    if (dtStock.Rows[DtRowIndex]["IT_RateType"].ToString() == "M")
                    {
                        
                        if (dtStock.Rows[DtRowIndex]["IT_UnitId"].ToString() == "3")
                        {
                            myExcelWorkSheetRange.Cells[intRowIndex, 3] = "KGS-KILOGRAMS";
                            // For SR rows the minus sign is put in front of the text form of the
                            // value, so a Mtrs of 12.5 is written as the string -12.5.
                            if (PrefixSR == "SR")
                                myExcelWorkSheetRange.Cells[intRowIndex, 4] = "-" + dtStock.Rows[DtRowIndex]["Mtrs"].ToString();
                            else
                                myExcelWorkSheetRange.Cells[intRowIndex, 4] = dtStock.Rows[DtRowIndex]["Mtrs"].ToString();
                        }
                        else if (dtStock.Rows[DtRowIndex]["IT_UnitId"].ToString() == "2")
                        {
                            myExcelWorkSheetRange.Cells[intRowIndex, 3] = "PCS-PIECES";
                            if (PrefixSR == "SR")
                                myExcelWorkSheetRange.Cells[intRowIndex, 4] = "-" + dtStock.Rows[DtRowIndex]["Qty"].ToString();
                            else
                                myExcelWorkSheetRange.Cells[intRowIndex, 4] = dtStock.Rows[DtRowIndex]["Qty"].ToString();
                        }
                        else
                        {
                            myExcelWorkSheetRange.Cells[intRowIndex, 3] = "MTR-METERS";
                            if (PrefixSR == "SR")
                                myExcelWorkSheetRange.Cells[intRowIndex, 4] = "-" + dtStock.Rows[DtRowIndex]["Mtrs"].ToString();
                            else
                                myExcelWorkSheetRange.Cells[intRowIndex, 4] = dtStock.Rows[DtRowIndex]["Mtrs"].ToString();
                        }
                    }
                    else
                    {
                        myExcelWorkSheetRange.Cells[intRowIndex, 3] = "PCS-PIECES";
                        if (PrefixSR == "SR")
                            myExcelWorkSheetRange.Cells[intRowIndex, 4] = "-" + dtStock.Rows[DtRowIndex]["Qty"].ToString();
                        else
                            myExcelWorkSheetRange.Cells[intRowIndex, 4] = dtStock.Rows[DtRowIndex]["Qty"].ToString();


                    }
                    //Cess Amount
                    if (dtStock.Rows[DtRowIndex]["CessAmt"] != null && dtStock.Rows[DtRowIndex]["CessAmt"].ToString() != "")
                        Cess = Convert.ToDouble(dtStock.Rows[DtRowIndex]["CessAmt"].ToString());


                    // HSNCode stays empty when the column is blank, so such rows still get written
                    // with an empty first cell.
                    myExcelWorkSheetRange.Cells[intRowIndex, 1] = HSNCode.ToString();
                    myExcelWorkSheetRange.Cells[intRowIndex, 2] = dtStock.Rows[DtRowIndex]["ItemName"].ToString();

                    // Sub-total, taxable value and the three tax amounts follow the same
                    // text-with-minus rule as the quantity; an SR row with TaxablAmt 1000 writes
                    // -1000 in column 6.
                    if (PrefixSR == "SR")
                        myExcelWorkSheetRange.Cells[intRowIndex, 5] = "-" + dtStock.Rows[DtRowIndex]["SubTotal"].ToString();
                    else
                        myExcelWorkSheetRange.Cells[intRowIndex, 5] = dtStock.Rows[DtRowIndex]["SubTotal"].ToString();

                    if (PrefixSR == "SR")
                        myExcelWorkSheetRange.Cells[intRowIndex, 6] = "-" + dtStock.Rows[DtRowIndex]["TaxablAmt"].ToString();
                    else
                        myExcelWorkSheetRange.Cells[intRowIndex, 6] = dtStock.Rows[DtRowIndex]["TaxablAmt"].ToString();

                    if (PrefixSR == "SR")
                        myExcelWorkSheetRange.Cells[intRowIndex, 7] = "-" + dtStock.Rows[DtRowIndex]["IGSTAmt"].ToString();
                    else
                        myExcelWorkSheetRange.Cells[intRowIndex, 7] = dtStock.Rows[DtRowIndex]["IGSTAmt"].ToString();

                    if (PrefixSR == "SR")
                        myExcelWorkSheetRange.Cells[intRowIndex, 8] = "-" + dtStock.Rows[DtRowIndex]["CGSTAmt"].ToString();
                    else
                        myExcelWorkSheetRange.Cells[intRowIndex, 8] = dtStock.Rows[DtRowIndex]["CGSTAmt"].ToString();

                    if (PrefixSR == "SR")
                        myExcelWorkSheetRange.Cells[intRowIndex, 9] = "-" + dtStock.Rows[DtRowIndex]["SGSTAmt"].ToString();
                    else
                        myExcelWorkSheetRange.Cells[intRowIndex, 9] = dtStock.Rows[DtRowIndex]["SGSTAmt"].ToString();

                    
                    // Cess alone is negated as a number: CessAmt 40 on an SR row becomes -40 as a
                    // double, and a blank CessAmt stays 0 either way.
                    if (PrefixSR == "SR")
                        myExcelWorkSheetRange.Cells[intRowIndex, 10] = -1 * Convert.ToDouble(Cess);
                    else
                        myExcelWorkSheetRange.Cells[intRowIndex, 10] = Convert.ToDouble(Cess);
                    


                    intRowIndex = intRowIndex + 1;


                }

                myExcelWorkbook.Save();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                 System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the cdnr sheet from the cdnr query run with InvType SR. Rows whose V_EntryType is
        /// CN take their number, taxable value and rate from V_VoucherNo, V_TaxableAmt and
        /// V_GSTRate and keep cess at 0; all other rows use the invoice columns. Each row gets
        /// AD_CGSTNo, party name, original number and date, note number and date, a constant C,
        /// place of supply, note value, rate, taxable value, cess and a constant N. Column 10 is
        /// not written.
        /// </summary>
        public void Invoice_cdnr_Excel_Feb_18(ref Excel.Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                Excel.Worksheet myExcelWorksheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["cdnr"];
                Excel.Range myExcelWorkSheetRange = myExcelWorksheet.UsedRange;

                DataTable dtStock = new DataTable();

                ObjInvoiceFilter.InvType ="SR";
                ObjInvoiceFilter.OtherRefNo = "I";
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnr_110918(ref dtStock, ObjInvoiceFilter);



                //Rows.
                Int32 DtRowIndex;
                Int32 intRowIndex = 5;

                for (DtRowIndex = 0; DtRowIndex < dtStock.Rows.Count; DtRowIndex++)
                {
                    string CGST_No = "";
                    string ReverseCharge = "Regular";
                    string POS = "";
                    string VoucherNo = "";
                    string OrgInvNo="";
                    string OtherInvno = "";
                    DateTime InvDt;
                    // OtherInvdate starts at the current date and time and keeps that value unless
                    // AgainInvDate or IM_GRDate replace it below. It reaches the sheet only when
                    // OtherInvno ends up non-empty.
                    DateTime OtherInvdate= DateTime.Now;
                    double NoteValue = 0;

                    double Rate = 0;
                    double NoteTaxablevalue = 0;
                    double Cess = 0;
                    string VoucherType = "";

                    VoucherType = dtStock.Rows[DtRowIndex]["V_EntryType"].ToString();


                    // CN rows use V_VoucherNo as it is. Other rows use IM_InvoiceNo, prefixed with
                    // V_EntryType and a dash when chkPrefix is ticked, so entry type SR and number
                    // 45 give SR-45.
                    if (VoucherType == "CN")
                        VoucherNo = dtStock.Rows[DtRowIndex]["V_VoucherNo"].ToString();
                        
                    else
                    {
                        if (chkPrefix.Checked)
                           VoucherNo  = dtStock.Rows[DtRowIndex]["V_EntryType"].ToString() + "-" + dtStock.Rows[DtRowIndex]["IM_InvoiceNo"].ToString();
                        else
                           VoucherNo = dtStock.Rows[DtRowIndex]["IM_InvoiceNo"].ToString();
                    }


                    // V_Date is converted unguarded for every row, so a missing voucher date stops
                    // the export.
                    InvDt = Convert.ToDateTime(dtStock.Rows[DtRowIndex]["V_Date"].ToString());

                    if (dtStock.Rows[DtRowIndex]["AgainInvNo"] != null && dtStock.Rows[DtRowIndex]["AgainInvNo"].ToString() != "")
                    {
                        OtherInvno = dtStock.Rows[DtRowIndex]["AgainInvNo"].ToString();
                        // AgainInvDate is parsed only when AgainInvNo is non-empty, and it must
                        // then be a single parseable date or the export stops.
                        OtherInvdate = Convert.ToDateTime(dtStock.Rows[DtRowIndex]["AgainInvDate"].ToString());
                        
                        // When the number holds commas, each comma becomes two spaces, so 101,102
                        // is written as 101  102.
                        if (OtherInvno.Contains(','))
                           OtherInvno = OtherInvno.Replace(",","  ");
                            
                    }
                    if (dtStock.Rows[DtRowIndex]["PrefixAgainInvNo"] != null && dtStock.Rows[DtRowIndex]["PrefixAgainInvNo"].ToString() != "")
                    {
                        OrgInvNo = dtStock.Rows[DtRowIndex]["PrefixAgainInvNo"].ToString();
                        if (OrgInvNo.Contains(','))
                        {
                            OrgInvNo = OrgInvNo.Replace(",", "  ");
                        }
                    }
                    // With chkSrPrefix ticked, the PrefixAgainInvNo value replaces the AgainInvNo
                    // one, even when PrefixAgainInvNo was blank; in that case columns 3 and 4 are
                    // written empty.
                    if (chkSrPrefix.Checked)
                        OtherInvno = OrgInvNo;
                        


                    // Other Reference No condition
                    if (VoucherType !="CN")
                    {
                        // For non-CN rows, when INIRead returns T for key ShowRefNo in section
                        // DBSalesRGInvoiceList, a non-empty IM_OtherRef overrides both the
                        // AgainInvNo and the chkSrPrefix choices, because this step runs after
                        // them. IM_GRDate then replaces the date only when it is present.
                        if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T")
                        {
                            if (dtStock.Rows[DtRowIndex]["IM_OtherRef"] != null && dtStock.Rows[DtRowIndex]["IM_OtherRef"].ToString() != "")
                            {
                                OtherInvno = dtStock.Rows[DtRowIndex]["IM_OtherRef"].ToString();

                                if (dtStock.Rows[DtRowIndex]["IM_GRDate"] != null && dtStock.Rows[DtRowIndex]["IM_GRDate"].ToString() != "")
                                {
                                    OtherInvdate = Convert.ToDateTime(dtStock.Rows[DtRowIndex]["IM_GRDate"].ToString());
                                }
                            }
                        }
                    }

                    // V_Amt is converted unguarded for every row, CN or not, and becomes the note
                    // value in column 9.
                    NoteValue = Convert.ToDouble(dtStock.Rows[DtRowIndex]["V_Amt"].ToString());
                   
                    if (VoucherType == "CN")
                        NoteTaxablevalue = Convert.ToDouble(dtStock.Rows[DtRowIndex]["V_TaxableAmt"].ToString());
                    else
                        NoteTaxablevalue = Convert.ToDouble(dtStock.Rows[DtRowIndex]["TaxablAmt"].ToString());

                    //Tax Rate
                    if (VoucherType != "CN")
                    {
                        if (dtStock.Rows[DtRowIndex]["GSTPer"] != null && dtStock.Rows[DtRowIndex]["GSTPer"].ToString() != "")
                            Rate = Convert.ToDouble(dtStock.Rows[DtRowIndex]["GSTPer"].ToString());
                    }
                    else
                    {
                        if (dtStock.Rows[DtRowIndex]["V_GSTRate"] != null && dtStock.Rows[DtRowIndex]["V_GSTRate"].ToString() != "")
                            Rate = Convert.ToDouble(dtStock.Rows[DtRowIndex]["V_GSTRate"].ToString());
                    }
                    //Mandatory for those who are registered under Composition Scheme
                    if (dtStock.Rows[DtRowIndex]["AD_CGSTNo"] != null && dtStock.Rows[DtRowIndex]["AD_CGSTNo"].ToString() != "")
                        CGST_No = dtStock.Rows[DtRowIndex]["AD_CGSTNo"].ToString();

                    //Destination State Name/Code as per 
                    if (dtStock.Rows[DtRowIndex]["AD_GStateCode"] != null && dtStock.Rows[DtRowIndex]["AD_GStateCode"].ToString() != "")
                        POS = dtStock.Rows[DtRowIndex]["AD_GStateCode"].ToString() + "-" + dtStock.Rows[DtRowIndex]["AD_GState"].ToString();

                    if (VoucherType != "CN")
                    {
                        if (dtStock.Rows[DtRowIndex]["IM_Remarks3"] != null && dtStock.Rows[DtRowIndex]["IM_Remarks3"].ToString() != "")
                        {
                            ReverseCharge = dtStock.Rows[DtRowIndex]["IM_Remarks3"].ToString();

                            if (ReverseCharge == "Registered")
                            {
                                ReverseCharge = "Regular";
                            }
                            else
                            {
                                ReverseCharge = "";
                            }
                        }
                    }
                    else
                    {
                        ReverseCharge = "Regular";
                    }
                    //Cess Amount
                    if (VoucherType != "CN")
                    {
                        if (dtStock.Rows[DtRowIndex]["CessAmt"] != null && dtStock.Rows[DtRowIndex]["CessAmt"].ToString() != "")
                            Cess = Convert.ToDouble(dtStock.Rows[DtRowIndex]["CessAmt"].ToString());
                    }


                    // CustName is read unguarded, and each comma in it becomes a single space, so
                    // A,B becomes A B.
                    String CustName = dtStock.Rows[DtRowIndex]["CustName"].ToString();
                    if (CustName.Contains(','))
                        CustName = CustName.Replace(',',' ');


                    myExcelWorkSheetRange.Cells[intRowIndex, 1] = CGST_No.ToString();
                    myExcelWorkSheetRange.Cells[intRowIndex, 2] = CustName.ToString();
                   
                    // With no original number, columns 3 and 4 are set to empty strings rather
                    // than left alone, which clears anything the workbook held there.
                    if (OtherInvno.Length > 0)
                    {
                        myExcelWorkSheetRange.Cells[intRowIndex, 3] = OtherInvno.ToString();
                        myExcelWorkSheetRange.Cells[intRowIndex, 4] = OtherInvdate.ToString("dd-MMM-yyyy");
                    }
                    else
                    {
                        myExcelWorkSheetRange.Cells[intRowIndex, 3] = "";
                        myExcelWorkSheetRange.Cells[intRowIndex, 4] = "";
                    }


                    myExcelWorkSheetRange.Cells[intRowIndex, 5] = VoucherNo.ToString();
                    myExcelWorkSheetRange.Cells[intRowIndex, 6] = InvDt.ToString("dd-MMM-yyyy");
                    // Columns 7 and 14 hold the constants C and N on every row, whatever the entry
                    // type.
                    myExcelWorkSheetRange.Cells[intRowIndex, 7] = "C";

                    myExcelWorkSheetRange.Cells[intRowIndex, 8] = POS.ToString();
                    myExcelWorkSheetRange.Cells[intRowIndex, 9] = Convert.ToDouble(NoteValue);
                  
                   myExcelWorkSheetRange.Cells[intRowIndex, 11] = Convert.ToDouble(Rate);
                    myExcelWorkSheetRange.Cells[intRowIndex, 12] = Convert.ToDouble(NoteTaxablevalue);
                    myExcelWorkSheetRange.Cells[intRowIndex, 13] = Convert.ToDouble(Cess);
                    myExcelWorkSheetRange.Cells[intRowIndex, 14] = "N";


                    intRowIndex = intRowIndex + 1;

                    
                }

                // Saved only after all rows are written; an exception on any row skips this save.
                myExcelWorkbook.Save();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                 System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the cdnur sheet from the cdnur query run with InvType SR. Each row gets the
        /// constant B2CL, the note number (IM_Prefix-IM_InvoiceNo with chkPrefix ticked) and date,
        /// a constant C, the original number and date from AgainInvNo and AgainInvDate, place of
        /// supply, bill amount, rate, taxable value, cess and a constant N. Column 9 is not
        /// written.
        /// </summary>
        public void Invoice_cdnur_Excel_Feb_18(ref Excel.Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                Excel.Worksheet myExcelWorksheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["cdnur"];
                Excel.Range myExcelWorkSheetRange = myExcelWorksheet.UsedRange;

                DataTable dtStock = new DataTable();

                ObjInvoiceFilter.InvType = "SR";
                ObjInvoiceFilter.OtherRefNo = "I";
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnur_110918(ref dtStock, ObjInvoiceFilter);



                //Rows.
                Int32 DtRowIndex;
                Int32 intRowIndex = 5;
                for (DtRowIndex = 0; DtRowIndex < dtStock.Rows.Count; DtRowIndex++)
                {
                    string CGST_No = "";
                    string ReverseCharge = "Regular";
                    string POS = "";
                    string InvNo = "";
                    DateTime InvDt;

                    string OrgInvNo = "";
                    string OtherInvno = "";
                    double InvAmt = 0;

                    double Rate = 0;
                    double Taxablevalue = 0;
                    double Cess = 0;

                    InvNo = dtStock.Rows[DtRowIndex]["IM_InvoiceNo"].ToString();
                    InvDt = Convert.ToDateTime(dtStock.Rows[DtRowIndex]["IM_Date"].ToString());

                    //Sales Bill No
                    if (chkPrefix.Checked)
                        InvNo = dtStock.Rows[DtRowIndex]["IM_Prefix"].ToString() + "-" + dtStock.Rows[DtRowIndex]["IM_InvoiceNo"].ToString();
                    else
                        InvNo = dtStock.Rows[DtRowIndex]["IM_InvoiceNo"].ToString();



                    if (dtStock.Rows[DtRowIndex]["AgainInvNo"] != null && dtStock.Rows[DtRowIndex]["AgainInvNo"].ToString() != "")
                    {
                        OrgInvNo = dtStock.Rows[DtRowIndex]["AgainInvNo"].ToString();
                        // The original date is kept as the raw AgainInvDate text rather than
                        // parsed and reformatted as in cdnr, so it appears in whatever form the
                        // returned table gives it.
                        OtherInvno = dtStock.Rows[DtRowIndex]["AgainInvDate"].ToString();

                        // Commas are replaced in both number and date text only when the number
                        // contains one; numbers 7,8 with dates d1,d2 become 7  8 and d1  d2.
                        if (OrgInvNo.Contains(','))
                        {
                            OrgInvNo = OrgInvNo.Replace(",", "  ");
                            OtherInvno = OtherInvno.Replace(",", "  ");
                        }

                    }


                    // IM_BillAmt and TaxablAmt are converted unguarded, so either being blank
                    // stops the export.
                    InvAmt = Convert.ToDouble(dtStock.Rows[DtRowIndex]["IM_BillAmt"].ToString());
                    Taxablevalue = Convert.ToDouble(dtStock.Rows[DtRowIndex]["TaxablAmt"].ToString());

                    //Tax Rate
                    if (dtStock.Rows[DtRowIndex]["GSTPer"] != null && dtStock.Rows[DtRowIndex]["GSTPer"].ToString() != "")
                        Rate = Convert.ToDouble(dtStock.Rows[DtRowIndex]["GSTPer"].ToString());

                    //Mandatory for those who are registered under Composition Scheme
                    if (dtStock.Rows[DtRowIndex]["AD_CGSTNo"] != null && dtStock.Rows[DtRowIndex]["AD_CGSTNo"].ToString() != "")
                        CGST_No = dtStock.Rows[DtRowIndex]["AD_CGSTNo"].ToString();

                    //Destination State Name/Code as per 
                    if (dtStock.Rows[DtRowIndex]["AD_GStateCode"] != null && dtStock.Rows[DtRowIndex]["AD_GStateCode"].ToString() != "")
                        POS = dtStock.Rows[DtRowIndex]["AD_GStateCode"].ToString() + "-" + dtStock.Rows[DtRowIndex]["AD_GState"].ToString();

                    if (dtStock.Rows[DtRowIndex]["IM_Remarks3"] != null && dtStock.Rows[DtRowIndex]["IM_Remarks3"].ToString() != "")
                    {
                        ReverseCharge = dtStock.Rows[DtRowIndex]["IM_Remarks3"].ToString();

                        if (ReverseCharge == "Registered")
                        {
                            ReverseCharge = "Regular";
                        }
                        else
                        {
                            ReverseCharge = "";
                        }
                    }
                    //Cess Amount
                    if (dtStock.Rows[DtRowIndex]["CessAmt"] != null && dtStock.Rows[DtRowIndex]["CessAmt"].ToString() != "")
                        Cess = Convert.ToDouble(dtStock.Rows[DtRowIndex]["CessAmt"].ToString());

                    // Columns 1, 4 and 13 are constants for every row; columns 5 and 6 are empty
                    // strings when AgainInvNo is blank.
                    myExcelWorkSheetRange.Cells[intRowIndex, 1] = "B2CL";
                    myExcelWorkSheetRange.Cells[intRowIndex, 2] = InvNo.ToString();
                    myExcelWorkSheetRange.Cells[intRowIndex, 3] = InvDt.ToString("dd-MMM-yyyy");
                    myExcelWorkSheetRange.Cells[intRowIndex, 4] = "C";
                    myExcelWorkSheetRange.Cells[intRowIndex, 5] = OrgInvNo.ToString();
                    myExcelWorkSheetRange.Cells[intRowIndex, 6] = OtherInvno.ToString();
                    myExcelWorkSheetRange.Cells[intRowIndex, 7] = POS.ToString();
                    myExcelWorkSheetRange.Cells[intRowIndex, 8] = Convert.ToDouble(InvAmt);
                    myExcelWorkSheetRange.Cells[intRowIndex, 10] = Convert.ToDouble(Rate);
                    myExcelWorkSheetRange.Cells[intRowIndex, 11] = Convert.ToDouble(Taxablevalue);
                    myExcelWorkSheetRange.Cells[intRowIndex, 12] = Convert.ToDouble(Cess);
                    myExcelWorkSheetRange.Cells[intRowIndex, 13] = "N";
                    intRowIndex = intRowIndex + 1;


                }

                myExcelWorkbook.Save();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                 System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Switches the form between plain and mail mode. Ticking the box calls Validate_Mail,
        /// shows the recipient box and its label, and renames the two buttons to their mail
        /// captions; unticking hides them and restores Export and Print. The ampersand marks the
        /// next letter as the button's access key.
        /// </summary>
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked)
            {
                Validate_Mail();

                txtToMail.Visible = true;

                lblTo.Visible = true;

                btnExport.Text = "&Export(Mail)";

                btnPrint.Text = "&PDF (Mail)";
            }

            else
            {
                txtToMail.Visible = false;

                lblTo.Visible = false;

                btnExport.Text = "&Export";

                btnPrint.Text = "&Print";
            }
        }

        /// <summary>
        /// Produces the purchase-return CSV set for the period. It creates the output folder,
        /// copies fixed template CSVs for some sections, and leaves the b2b, b2bur, cdnr, cdnur and
        /// hsnsum sections to the Purchase_*_CSV_Feb_18 methods, which share one filter. It can
        /// then zip the folder and mail it, and finally reports success.
        /// </summary>
        public void GSTR2_ForCSV_Feb_18()
        {
            try
            {
                

                // A fresh filter is built here; only OrderByFlag, FromDate and ToDate are set, and
                // the same instance is passed to every section method.
                Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                // The folder name uses FromDate only: the full month name and two-digit year
                // joined by an underscore, placed under txtBackupLoc and then under a folder named
                // after the selected cmbInvType text.
                string CurrentMonth = FromDate.ToString("MMMM");
                string CurrentYear = FromDate.ToString("yy");
                string filepath = ""; 
                string basedirectory = "";
                string filename = "";
                // txtBackupLoc is joined without adding a separator, so it must end with a
                // backslash for the month folder to sit inside it. The cmbInvType text becomes a
                // folder name, so it must not contain characters that are invalid in paths.
                filepath = txtBackupLoc.Text.ToString() + CurrentMonth + "_" + CurrentYear + "\\" + cmbInvType.Text.ToString()  + "\\" + "CSV_Files" + "\\";
                // CreateDirectory also creates any missing parent folders. An existing folder is
                // reused, and its files are overwritten by the copies below.
                if (!Directory.Exists(filepath))
                    Directory.CreateDirectory(filepath);


                // basedirectory is set only for that exact combo text. For any other selection it
                // stays empty, and each template name below is then resolved against the process's
                // current directory.
                if (cmbInvType.Text == "GSTR - 2 (GST Offline Tool V_1.5 ~ Feb. 10)")
                {
                    basedirectory = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\GST_V1.5\\Section_wise_CSV_files\\GSTR2\\";
                }
                string msg =  cmbInvType.Text.ToString();
                string orderbydate = "";
                // D when ordering by date is selected, N otherwise; the flag reaches the section
                // methods through the filter.
                if (rbtnOrderBydate.Checked)
                {
                    orderbydate = "D";
                }
                else
                {
                    orderbydate = "N";
                }

                ObjInvoiceFilter.OrderByFlag = orderbydate;
                ObjInvoiceFilter.FromDate = FromDate;
                ObjInvoiceFilter.ToDate = ToDate;
                //at.csv
                filename = filepath  + "at.csv";
                // The final true lets File.Copy overwrite a file left by an earlier run. A missing
                // template throws and stops everything after it, so later sections are not
                // produced and no success message appears.
                File.Copy(basedirectory + "at.csv", filename,true);
                //atadj.csv
                filename = filepath + "atadj.csv";
                File.Copy(basedirectory + "atadj.csv", filename,true);

                //b2b_csv
                Purchase_b2b_CSV_Feb_18(ObjInvoiceFilter, basedirectory, filepath);
                //b2bur_csv
                Purchase_b2bur_CSV_Feb_18(ObjInvoiceFilter, basedirectory, filepath);
                //cdnr_csv
                Purchase_cdnr_CSV_Feb_18(ObjInvoiceFilter, basedirectory, filepath);
                //cdnur_csv
                Purchase_cdnur_CSV_Feb_18(ObjInvoiceFilter, basedirectory, filepath);
                //exemp.csv
                filename = filepath + "exemp.csv";
                File.Copy(basedirectory + "exemp.csv", filename,true);

                // Sections are produced in a fixed order, so an exception in any step leaves every
                // later file uncopied or ungenerated.
                Purchase_hsnsum_CSV_Feb_18(ObjInvoiceFilter, basedirectory, filepath);
                //impg.csv
                filename = filepath + "impg.csv";
                File.Copy(basedirectory + "impg.csv", filename,true);

                //imps.csv
                filename = filepath + "imps.csv";
                File.Copy(basedirectory + "imps.csv", filename,true);
                //ITC_R
                filename = filepath + "itcr.csv";
                File.Copy(basedirectory + "itcr.csv", filename,true);

                if (chkEmail.Checked)
                {

                    ICSharpCode.SharpZipLib.Zip.FastZip FAST_ZIP = new ICSharpCode.SharpZipLib.Zip.FastZip();
                    // Drops the trailing backslash so the zip is created beside the folder, named
                    // like it plus .zip; ...\CSV_Files\ becomes ...\CSV_Files.zip.
                    filepath = filepath.Substring(0, filepath.Length - 1);

                    // The true argument makes the zip include subfolders of the CSV folder as
                    // well.
                    FAST_ZIP.CreateZip(filepath + ".zip", filepath, true, "");

                    // Send_Email gets the zip path, the recipient text from txtToMail and the
                    // GSTR-2 CSV label.
                    Send_Email(filepath + ".zip", txtToMail.Text.ToString(), "GSTR-2 CSV");
                }




                // Shown whether or not mailing took place, once every copy and section call has
                // returned without throwing.
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            catch (Exception ex)
            {
                // Same error text format as the sheet methods. The message box appears instead of
                // the success message, and any files already copied stay in the folder.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                 System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
