/*
 * Fills GST return outputs from purchase and invoice data held by the form. Purchase_b2b_GSTR2A
 * and Purchase_CDNR_GSTR2A read purchase rows through ObjPurchaseDL and write them into the "b2b"
 * and "cdnr" sheets of a workbook passed in by reference, starting at row 7, then save it.
 * GSTR1_ForCSV_oct_20 builds a month-and-type output folder from the form's period and controls
 * and puts the order flag and date range into one InvoiceFilter. It hands that filter to six
 * section writers in turn, then copies an Excel template beside the results and, when chkEmail is
 * checked, zips the folder and mails it. Invoice_b2b_CSV_oct_20, Invoice_b2cl_CSV_oct_20 and
 * Invoice_b2cs_CSV_oct_20 each copy a template CSV into place, then overwrite it with a header
 * line and one comma-separated line per row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

using Weldano;
using ABM6_Invoice.DataLayer;
using IxveRix.DataLayer;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        /// <summary>
        /// Writes one row per purchase record into the "b2b" sheet, from row 7 down, using columns
        /// 1 to 14, then saves the workbook. The caller's InvoiceFilter is changed in place:
        /// InvType and OtherRefNo are both left as "P" afterwards. Any exception, such as a missing
        /// sheet or an unparsable amount, stops the loop at that row and skips the Save. The rows
        /// already written stay in the open workbook unsaved, and the error is shown in a message
        /// box and written to the exception log.
        /// </summary>
        public void Purchase_b2b_GSTR2A(ref Excel.Workbook myExcelWorkbook, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The sheet is looked up by name, so a workbook without a "b2b" sheet throws here
                // and goes straight to the catch.
                Excel.Worksheet myExcelWorkSheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["b2b"];
                // Cells on a Range is indexed relative to the range's top-left cell, so Cells[7,
                // 1] means A7 only when the used range starts at A1.
                Excel.Range excelCellrange = myExcelWorkSheet.UsedRange;

                DataTable dt = new DataTable();
                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "P";
                // Fills dt by reference. Every column read below must exist in the result, or the
                // row indexer throws.
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport2A(ref dt, ObjInvoiceFilter);

                // Data starts at row 7, so rows 1 to 6 of the sheet keep whatever the workbook
                // already holds.
                int Row = 7;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Per-row defaults apply when the matching column is empty: no GSTIN, reverse
                    // charge "N", and type "Regular", which maps to "U" in column 4.
                    string sGSTNo = "";
                    string sIsReverse = "N";
                    string sGstType = "Regular";

                    string sPlaceOfSupply = "";
                    string sCustName = "";
                    string sIMBillNo = "";

                    DateTime dIMDate;
                    double nIMBillAmt = 0;
                    double nGSTper = 0, nGTaxable = 0, nIGST = 0, nCGST = 0, nSGST = 0, nCess = 0;

                    sIMBillNo = dt.Rows[i]["BillNo"].ToString();
                    sCustName = dt.Rows[i]["CustName"].ToString();
                    dIMDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    nIMBillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    nGTaxable = Convert.ToDouble(dt.Rows[i]["IM_GTaxable"].ToString());
                    nIGST = Convert.ToDouble(dt.Rows[i]["IM_GIGST"].ToString());
                    nCGST = Convert.ToDouble(dt.Rows[i]["IM_GCGST"].ToString());
                    nSGST = Convert.ToDouble(dt.Rows[i]["IM_GSGST"].ToString());



                    // A DataRow returns DBNull rather than null for a missing value. The
                    // empty-string test is what catches it, because DBNull.ToString() returns an
                    // empty string.
                    if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                    { nGSTper = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString()); }

                    if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                    { sGSTNo = dt.Rows[i]["AD_CGSTNo"].ToString(); }

                    // Place of supply is the state code, a hyphen and the state name; for example,
                    // code "10" and state "StateA" give "10-StateA". AD_GState is read only when
                    // the code is non-empty.
                    if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                    { sPlaceOfSupply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString(); }

                    // IM_Remarks3, when present, replaces the "Regular" default, and its exact
                    // text decides column 4 below.
                    if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                    { sGstType = dt.Rows[i]["IM_Remarks3"].ToString(); }

                    if (dt.Rows[i]["IM_ReverseCharge"] != null && dt.Rows[i]["IM_ReverseCharge"].ToString() != "")
                    { sIsReverse = dt.Rows[i]["IM_ReverseCharge"].ToString(); }

                    if (dt.Rows[i]["IM_CessAmt"] != null && dt.Rows[i]["IM_CessAmt"].ToString() != "")
                    { nCess = Convert.ToDouble(dt.Rows[i]["IM_CessAmt"].ToString()); }

                    // Text columns are written as strings. Amount and rate columns are written as
                    // doubles, so the cells hold numbers.
                    excelCellrange.Cells[Row, 1] = sGSTNo.ToString();
                    excelCellrange.Cells[Row, 2] = sCustName.ToString();
                    excelCellrange.Cells[Row, 3] = sIMBillNo.ToString();

                    // Column 4 is "R" only for an exact, case-sensitive "Registered"; the default
                    // "Regular" and any other text give "U".
                    if (sGstType == "Registered")
                    { excelCellrange.Cells[Row, 4] = "R"; }
                    else
                    { excelCellrange.Cells[Row, 4] = "U"; }
                    // The date is written as text in dd-MMM-yyyy form, using the current culture's
                    // abbreviated month name.
                    excelCellrange.Cells[Row, 5] = dIMDate.ToString("dd-MMM-yyyy");

                    excelCellrange.Cells[Row, 6] = Convert.ToDouble(nIMBillAmt);
                    excelCellrange.Cells[Row, 7] = sPlaceOfSupply.ToString();
                    excelCellrange.Cells[Row, 8] = sIsReverse.ToString();

                    excelCellrange.Cells[Row, 9] = Convert.ToDouble(nGSTper);
                    excelCellrange.Cells[Row, 10] = Convert.ToDouble(nGTaxable);
                    excelCellrange.Cells[Row, 11] = Convert.ToDouble(nIGST);
                    excelCellrange.Cells[Row, 12] = Convert.ToDouble(nCGST);
                    excelCellrange.Cells[Row, 13] = Convert.ToDouble(nSGST);
                    excelCellrange.Cells[Row, 14] = Convert.ToDouble(nCess);

                    // Row advances once per record, so sheet row 7 + i holds dt row i.
                    Row = Row + 1;
                }
                // Saves the workbook to its own file. This is reached only when every row
                // converted without error.
                myExcelWorkbook.Save();
            }
            catch (Exception ex)
            {
                // Builds the message from the runtime type name and this method's name via
                // reflection. LogMessage is a class member that every method in this document
                // assigns.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same reader, defaults and row loop as Purchase_b2b_GSTR2A, but with OtherRefNo
        /// set to "PR" and writing to the "cdnr" sheet. Column 3 holds the fixed text "Debit note",
        /// the bill number is in column 4, column 7 is set to an empty string, and rate through
        /// cess fill columns 8 to 13. The caller's filter is left with OtherRefNo "PR".
        /// </summary>
        public void Purchase_CDNR_GSTR2A(ref Excel.Workbook myExcelWorkbook, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A workbook without a "cdnr" sheet throws here and nothing is written or saved.
                Excel.Worksheet myExcelWorkSheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["cdnr"];
                Excel.Range excelCellrange = myExcelWorkSheet.UsedRange;

                DataTable dt = new DataTable();
                ObjInvoiceFilter.InvType = "P";
                // Only OtherRefNo differs from the b2b read, so the two sheets are filled from
                // different selections of the same reader.
                ObjInvoiceFilter.OtherRefNo = "PR";
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport2A(ref dt, ObjInvoiceFilter);

                int Row = 7;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string sGSTNo = "";
                    string sIsReverse = "N";
                    string sGstType = "Regular";

                    string sPlaceOfSupply = "";
                    string sCustName = "";
                    string sIMBillNo = "";

                    DateTime dIMDate;
                    double nIMBillAmt = 0;
                    double nGSTper = 0, nGTaxable = 0, nIGST = 0, nCGST = 0, nSGST = 0, nCess = 0;

                    sIMBillNo = dt.Rows[i]["BillNo"].ToString();
                    sCustName = dt.Rows[i]["CustName"].ToString();
                    // As in the b2b loop, an empty date or amount here throws and stops the sheet
                    // at the previous row.
                    dIMDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    nIMBillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    nGTaxable = Convert.ToDouble(dt.Rows[i]["IM_GTaxable"].ToString());
                    nIGST = Convert.ToDouble(dt.Rows[i]["IM_GIGST"].ToString());
                    nCGST = Convert.ToDouble(dt.Rows[i]["IM_GCGST"].ToString());
                    nSGST = Convert.ToDouble(dt.Rows[i]["IM_GSGST"].ToString());



                    if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                    { nGSTper = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString()); }

                    if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                    { sGSTNo = dt.Rows[i]["AD_CGSTNo"].ToString(); }

                    if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                    { sPlaceOfSupply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString(); }

                    if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                    { sGstType = dt.Rows[i]["IM_Remarks3"].ToString(); }

                    if (dt.Rows[i]["IM_ReverseCharge"] != null && dt.Rows[i]["IM_ReverseCharge"].ToString() != "")
                    { sIsReverse = dt.Rows[i]["IM_ReverseCharge"].ToString(); }

                    if (dt.Rows[i]["IM_CessAmt"] != null && dt.Rows[i]["IM_CessAmt"].ToString() != "")
                    { nCess = Convert.ToDouble(dt.Rows[i]["IM_CessAmt"].ToString()); }

                    excelCellrange.Cells[Row, 1] = sGSTNo.ToString();
                    excelCellrange.Cells[Row, 2] = sCustName.ToString();
                    // Every row gets this same text; it is not read from dt.
                    excelCellrange.Cells[Row, 3] = "Debit note";
                    excelCellrange.Cells[Row, 4] = sIMBillNo.ToString();
                    excelCellrange.Cells[Row, 5] = dIMDate.ToString("dd-MMM-yyyy");

                    excelCellrange.Cells[Row, 6] = Convert.ToDouble(nIMBillAmt);
                    // Writing an empty string clears column 7 for each data row.
                    excelCellrange.Cells[Row, 7] = "";
                    excelCellrange.Cells[Row, 8] = Convert.ToDouble(nGSTper);
                    excelCellrange.Cells[Row, 9] = Convert.ToDouble(nGTaxable);
                    excelCellrange.Cells[Row, 10] = Convert.ToDouble(nIGST);
                    excelCellrange.Cells[Row, 11] = Convert.ToDouble(nCGST);
                    excelCellrange.Cells[Row, 12] = Convert.ToDouble(nSGST);
                    excelCellrange.Cells[Row, 13] = Convert.ToDouble(nCess);

                    Row = Row + 1;
                }
                // Saved only when the whole loop finished without an exception.
                myExcelWorkbook.Save();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Produces the GSTR-1 CSV set for the chosen period and invoice type. The folder is
        /// txtBackupLoc, then MonthName_yy from FromDate, then the cmbInvType text, then CSV_Files,
        /// ending in a backslash that the writers rely on when they append file names. Each section
        /// writer is called even if an earlier one failed. The success message appears unless this
        /// method itself throws, for example when the folder, the Excel template copy or the zip
        /// step fails.
        /// </summary>
        public void GSTR1_ForCSV_oct_20()
        {
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

                // Only FromDate names the folder, so a period that spans two months is filed under
                // its starting month. Both dates still go into the filter.
                DateTime dFromDt = amPeriod.FromDate;
                DateTime dToDt = amPeriod.ToDate;

                string sMonthName, sYearName;
                sMonthName = dFromDt.ToString("MMMM");
                sYearName = dFromDt.ToString("yy");

                // The backup location is concatenated directly, so it must end with a path
                // separator. Otherwise the month folder name is joined onto its last segment.
                string sToPath = txtBackupLoc.Text.ToString();
                sToPath = sToPath + "" + sMonthName + "_" + sYearName + "\\" + cmbInvType.Text.ToString() + "\\CSV_Files\\";

                // CreateDirectory creates every missing level of the path in one call.
                if (!Directory.Exists(sToPath))
                    Directory.CreateDirectory(sToPath);


                string sJSON_Path = "";
                // Template folder under the application's base directory. Each section writer
                // appends its own file name to this path.
                sJSON_Path = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\GST_V1.7\\Section_wise_CSV_files\\GSTR1\\";

                string sInvType = cmbInvType.Text.ToString();

                string sOrderBy = "";
                // The checked rbtnOrderBydate gives "D", otherwise "N". The flag reaches the
                // readers through OrderByFlag.
                if (rbtnOrderBydate.Checked)
                { sOrderBy = "D"; }
                else
                { sOrderBy = "N"; }

                ObjInvoiceFilter.OrderByFlag = sOrderBy;
                ObjInvoiceFilter.FromDate = dFromDt;
                ObjInvoiceFilter.ToDate = dToDt;

                // All six writers share this one filter object. The b2b, b2cl and b2cs writers set
                // InvType and OtherRefNo themselves before reading, and they catch their own
                // exceptions, so a failure in one of them still lets the next one run.
                Invoice_b2b_CSV_oct_20(ObjInvoiceFilter, sJSON_Path, sToPath);
                Invoice_b2cl_CSV_oct_20(ObjInvoiceFilter, sJSON_Path, sToPath);
                Invoice_b2cs_CSV_oct_20(ObjInvoiceFilter, sJSON_Path, sToPath);
                Invoice_cdnr_CSV_oct_20(ObjInvoiceFilter, sJSON_Path, sToPath);
                Invoice_cdnur_CSV_oct_20(ObjInvoiceFilter, sJSON_Path, sToPath);

                Invoice_hsn_CSV_oct_20(ObjInvoiceFilter, sJSON_Path, sToPath);

                #region For Excel

                // The Excel template is only copied into the output folder; this method writes no
                // data into it.
                string sPathGST = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\GST_V1.7\\GSTR1_Excel_Workbook_Template_V1.7.xlsx";
                string sToFilePath = sToPath + "GSTR1_Excel_Workbook_Template_V1.7.xlsx";

                // Deleting first is needed because File.Copy without the overwrite argument throws
                // when the target file already exists.
                if (System.IO.File.Exists(sToFilePath))
                { System.IO.File.Delete(sToFilePath); ; System.IO.File.Copy(sPathGST, sToFilePath); }
                else
                {
                    File.Copy(sPathGST, sToFilePath);
                }
                #endregion


                if (chkEmail.Checked)
                {
                    ICSharpCode.SharpZipLib.Zip.FastZip zp = new ICSharpCode.SharpZipLib.Zip.FastZip();

                    // Removes the trailing backslash so the zip is created next to the folder as
                    // "...\CSV_Files.zip", not inside it as "...\CSV_Files\.zip".
                    sToPath = sToPath.Substring(0, sToPath.Length - 1);
                    // The third argument true makes the zip include subfolders of the output
                    // folder.
                    zp.CreateZip(sToPath + ".zip", sToPath, true, "");
                    // Sends the zip path, the address typed in txtToMail and the fixed label
                    // "GSTR-1 CSV".
                    Send_Email(sToPath + ".zip", txtToMail.Text.ToString(), "GSTR-1 CSV");
                }

                // Also shown after a section writer has failed, because those writers report and
                // swallow their own errors.
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes b2b.csv in ToPath from the B2B invoice reader: a 13-column header and then one
        /// line per row. Reassigning FromPath only changes the local copy, but InvType and
        /// OtherRefNo are set on the shared filter object. An exception in a row ends the file at
        /// the previous line and is reported, and the caller carries on.
        /// </summary>
        public void Invoice_b2b_CSV_oct_20(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string sToFilePath = ToPath + "b2b.csv";
                FromPath = FromPath + "b2b.csv";
                // If the template file is missing, File.Copy throws and the catch reports it
                // before any data is read.
                if (System.IO.File.Exists(sToFilePath))
                { System.IO.File.Delete(sToFilePath); System.IO.File.Copy(FromPath, sToFilePath); }
                else
                {
                    File.Copy(FromPath, sToFilePath);
                }

                DataTable dt = new DataTable();

                ////Invoice List
                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                // Fills dt by reference. IM_InvoiceNo, IM_Date, IM_BillAmt, TaxablAmt and CustName
                // must be present, because they are read without an empty check.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_B2b_cdnr_110918(ref dt, ObjInvoiceFilter);

                // StreamWriter(path) truncates the copied file and writes UTF-8. The using block
                // flushes and closes it even when a row throws, so lines already written are kept.
                using (StreamWriter sw = new StreamWriter(sToFilePath))
                {
                    // Every header and value ends with a comma, so each line ends in a comma and
                    // has an empty 14th field.
                    sw.Write("GSTIN/UIN of Recipient,");
                    sw.Write("Receiver Name,");
                    sw.Write("Invoice Number,");
                    sw.Write("Invoice date,");
                    sw.Write("Invoice Value,");
                    sw.Write("Place Of Supply,");
                    sw.Write("Reverse Charge,");
                    sw.Write("Applicable % of Tax Rate,");
                    sw.Write("Invoice Type,");
                    sw.Write("E-Commerce GSTIN,");
                    sw.Write("Rate,");
                    sw.Write("Taxable Value,");
                    sw.Write("Cess Amount,");

                    sw.WriteLine();


                    //Write All Sales Invoice List
                    for (int iCount = 0; iCount < dt.Rows.Count; iCount++)
                    {
                        string sGSTNo = "";
                        string sIsReverse = "N";
                        string sGstType = "Regular";

                        string sPlaceOfSupply = "";
                        string sCustName = "";
                        string sIMBillNo = "";

                        DateTime dIMDate;
                        double nIMBillAmt = 0;
                        double nGSTper = 0, nTaxable = 0, nCessAmt = 0;

                        // With chkPrefix checked, the number is prefix, hyphen, number; for
                        // example, "INV" and "42" give "INV-42", and an empty prefix gives "-42".
                        if (chkPrefix.Checked)
                        {
                            sIMBillNo = dt.Rows[iCount]["IM_Prefix"].ToString() + "-" + dt.Rows[iCount]["IM_InvoiceNo"].ToString();
                        }
                        else
                        {
                            sIMBillNo = dt.Rows[iCount]["IM_InvoiceNo"].ToString();
                        }

                        // An empty IM_Date, IM_BillAmt or TaxablAmt throws here and ends the file
                        // at the previous line.
                        dIMDate = Convert.ToDateTime(dt.Rows[iCount]["IM_Date"].ToString());
                        nIMBillAmt = Convert.ToDouble(dt.Rows[iCount]["IM_BillAmt"].ToString());
                        nTaxable = Convert.ToDouble(dt.Rows[iCount]["TaxablAmt"].ToString());

                        if (dt.Rows[iCount]["GSTPer"] != null && dt.Rows[iCount]["GSTPer"].ToString() != "")
                        { nGSTper = Convert.ToDouble(dt.Rows[iCount]["GSTPer"].ToString()); }

                        if (dt.Rows[iCount]["AD_CGSTNo"] != null && dt.Rows[iCount]["AD_CGSTNo"].ToString() != "")
                        { sGSTNo = dt.Rows[iCount]["AD_CGSTNo"].ToString(); }

                        if (dt.Rows[iCount]["AD_GStateCode"] != null && dt.Rows[iCount]["AD_GStateCode"].ToString() != "")
                        { sPlaceOfSupply = dt.Rows[iCount]["AD_GStateCode"].ToString() + "-" + dt.Rows[iCount]["AD_GState"].ToString(); }

                        // Type and reverse charge are recomputed only when IM_Remarks3 is
                        // non-empty. "Registered" becomes type "Regular" with reverse charge "N",
                        // and any other text becomes an empty type with "Y". When IM_Remarks3 is
                        // empty, the defaults "Regular" and "N" stay.
                        if (dt.Rows[iCount]["IM_Remarks3"] != null && dt.Rows[iCount]["IM_Remarks3"].ToString() != "")
                        {
                            sGstType = dt.Rows[iCount]["IM_Remarks3"].ToString();

                            if (sGstType == "Registered")
                            {
                                sGstType = "Regular";
                            }
                            else
                            {
                                sGstType = "";
                            }

                            if (sGstType == "Regular")
                            { sIsReverse = "N"; }
                            else
                            { sIsReverse = "Y"; }
                        }

                        // Cess stays 0 when CessAmt is empty.
                        if (dt.Rows[iCount]["CessAmt"] != null && dt.Rows[iCount]["CessAmt"].ToString() != "")
                        { nCessAmt = Convert.ToDouble(dt.Rows[iCount]["CessAmt"].ToString()); }

                        sCustName = dt.Rows[iCount]["CustName"].ToString();
                        // Fields are not quoted, so commas in the customer name are replaced with
                        // spaces to keep the column count; for example, "A, B" becomes "A  B".
                        if (sCustName.Contains(','))
                        { sCustName = sCustName.Replace(',', ' '); }

                        sw.Write(sGSTNo + ",");
                        sw.Write(sCustName + ",");
                        sw.Write(sIMBillNo.ToString() + ",");
                        sw.Write(dIMDate.ToString("dd-MMM-yyyy") + ",");

                        // Doubles are written with their default current-culture ToString, with no
                        // thousands separator and no fixed number of decimals.
                        sw.Write(nIMBillAmt + ",");
                        sw.Write(sPlaceOfSupply + ",");
                        sw.Write(sIsReverse + ",");

                        // Empty field under "Applicable % of Tax Rate".
                        sw.Write(",");

                        // The Invoice Type column gets the mapped type, and the following empty
                        // field is the E-Commerce GSTIN.
                        sw.Write(sGstType + ",");
                        sw.Write(",");
                        // The Rate column gets GSTPer, or 0 when that column is empty.
                        sw.Write(nGSTper + ",");
                        sw.Write(nTaxable + ",");
                        sw.Write(nCessAmt + ",");

                        sw.WriteLine();
                    }

                }
            }
            catch (Exception ex)
            {
                // Reports the error and returns normally, so GSTR1_ForCSV_oct_20 goes on to the
                // next section.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes b2cl.csv from the B2CL reader with 9 header columns. Each line holds invoice
        /// number, date, value, place of supply, an empty applicable-rate field, rate, taxable
        /// value, cess and an empty e-commerce field. The filter and error handling work as in
        /// Invoice_b2b_CSV_oct_20.
        /// </summary>
        public void Invoice_b2cl_CSV_oct_20(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string sToFilePath = ToPath + "b2cl.csv";
                FromPath = FromPath + "b2cl.csv";
                // Delete-then-copy is needed because File.Copy throws when the target exists, and
                // a missing template throws before any read.
                if (System.IO.File.Exists(sToFilePath))
                { System.IO.File.Delete(sToFilePath); System.IO.File.Copy(FromPath, sToFilePath); }
                else
                {
                    File.Copy(FromPath, sToFilePath);
                }


                DataTable dt = new DataTable();

                ////Invoice List
                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                // Fills dt by reference. IM_InvoiceNo, IM_Date, IM_BillAmt and TaxablAmt are read
                // without an empty check.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cl_110918(ref dt, ObjInvoiceFilter);


                // Truncates the copied template. Lines already written survive an exception
                // because disposal flushes them.
                using (StreamWriter sw = new StreamWriter(sToFilePath))
                {
                    sw.Write("Invoice Number,");
                    sw.Write("Invoice date,");
                    sw.Write("Invoice Value,");
                    sw.Write("Place Of Supply,");
                    sw.Write("Applicable % of Tax Rate,");
                    sw.Write("Rate,");
                    sw.Write("Taxable Value,");
                    sw.Write("Cess Amount,");
                    sw.Write("E-Commerce GSTIN,");

                    sw.WriteLine();


                    //Write All Sales Invoice List
                    for (int iCount = 0; iCount < dt.Rows.Count; iCount++)
                    {
                        string sGSTNo = "";
                        string sGstType = "Regular";

                        string sPlaceOfSupply = "";
                        string sIMBillNo = "";

                        DateTime dIMDate;
                        double nIMBillAmt = 0;
                        double nGSTper = 0, nTaxable = 0, nCessAmt = 0;

                        // The same prefix rule as b2b applies; for example, "INV" and "42" give
                        // "INV-42".
                        if (chkPrefix.Checked)
                        {
                            sIMBillNo = dt.Rows[iCount]["IM_Prefix"].ToString() + "-" + dt.Rows[iCount]["IM_InvoiceNo"].ToString();
                        }
                        else
                        {
                            sIMBillNo = dt.Rows[iCount]["IM_InvoiceNo"].ToString();
                        }


                        // An empty date or amount throws here and ends the file at the previous
                        // line.
                        dIMDate = Convert.ToDateTime(dt.Rows[iCount]["IM_Date"].ToString());
                        nIMBillAmt = Convert.ToDouble(dt.Rows[iCount]["IM_BillAmt"].ToString());
                        nTaxable = Convert.ToDouble(dt.Rows[iCount]["TaxablAmt"].ToString());

                        if (dt.Rows[iCount]["GSTPer"] != null && dt.Rows[iCount]["GSTPer"].ToString() != "")
                        { nGSTper = Convert.ToDouble(dt.Rows[iCount]["GSTPer"].ToString()); }

                        if (dt.Rows[iCount]["AD_CGSTNo"] != null && dt.Rows[iCount]["AD_CGSTNo"].ToString() != "")
                        { sGSTNo = dt.Rows[iCount]["AD_CGSTNo"].ToString(); }

                        // Same code-hyphen-name place of supply as in the other sections, left
                        // empty when AD_GStateCode is empty.
                        if (dt.Rows[iCount]["AD_GStateCode"] != null && dt.Rows[iCount]["AD_GStateCode"].ToString() != "")
                        { sPlaceOfSupply = dt.Rows[iCount]["AD_GStateCode"].ToString() + "-" + dt.Rows[iCount]["AD_GState"].ToString(); }

                        if (dt.Rows[iCount]["IM_Remarks3"] != null && dt.Rows[iCount]["IM_Remarks3"].ToString() != "")
                        {
                            sGstType = dt.Rows[iCount]["IM_Remarks3"].ToString();

                            if (sGstType == "Registered")
                            {
                                sGstType = "Regular";
                            }
                            else
                            {
                                sGstType = "";
                            }
                        }

                        if (dt.Rows[iCount]["CessAmt"] != null && dt.Rows[iCount]["CessAmt"].ToString() != "")
                        { nCessAmt = Convert.ToDouble(dt.Rows[iCount]["CessAmt"].ToString()); }

                        // Each field is followed by a comma, so the 9 fields plus the trailing
                        // comma match the header's layout.
                        sw.Write(sIMBillNo.ToString() + ",");
                        sw.Write(dIMDate.ToString("dd-MMM-yyyy") + ",");
                        sw.Write(nIMBillAmt + ",");
                        sw.Write(sPlaceOfSupply + ",");

                        // Empty field under "Applicable % of Tax Rate".
                        sw.Write(",");

                        sw.Write(nGSTper + ",");
                        sw.Write(nTaxable + ",");
                        sw.Write(nCessAmt + ",");

                        // Empty E-Commerce GSTIN field; the trailing comma leaves one more empty
                        // field at the end of the line.
                        sw.Write(",");

                        sw.WriteLine();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes b2cs.csv from the B2CS reader with 7 header columns. Each line holds the fixed
        /// type "OE", place of supply, an empty applicable-rate field, rate, taxable value, cess
        /// and an empty e-commerce field. One line is written per reader row, with no grouping done
        /// here.
        /// </summary>
        public void Invoice_b2cs_CSV_oct_20(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string sToFilePath = ToPath + "b2cs.csv";
                FromPath = FromPath + "b2cs.csv";
                // Template copy works as in the other sections: delete, then copy, and a missing
                // template is reported before the read.
                if (System.IO.File.Exists(sToFilePath))
                { System.IO.File.Delete(sToFilePath); System.IO.File.Copy(FromPath, sToFilePath); }
                else
                {
                    File.Copy(FromPath, sToFilePath);
                }

                DataTable dt = new DataTable();

                ////Invoice List
                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                // Fills dt by reference. IM_InvoiceNo, IM_Date, IM_BillAmt and TaxablAmt are read
                // without an empty check.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cs_110918(ref dt, ObjInvoiceFilter);


                // Truncates the copied template, and disposal keeps any lines written before an
                // exception.
                using (StreamWriter sw = new StreamWriter(sToFilePath))
                {
                    sw.Write("Type,");
                    sw.Write("Place Of Supply,");
                    sw.Write("Applicable % of Tax Rate,");
                    sw.Write("Rate,");
                    sw.Write("Taxable Value,");
                    sw.Write("Cess Amount,");
                    sw.Write("E-Commerce GSTIN,");

                    sw.WriteLine();


                    //Write All Sales Invoice List
                    for (int iCount = 0; iCount < dt.Rows.Count; iCount++)
                    {
                        string sGSTNo = "";
                        string sGstType = "Regular";

                        string sPlaceOfSupply = "";
                        string sIMBillNo = "";

                        DateTime dIMDate;
                        double nIMBillAmt = 0;
                        double nGSTper = 0, nTaxable = 0, nCessAmt = 0;

                        if (chkPrefix.Checked)
                        {
                            sIMBillNo = dt.Rows[iCount]["IM_Prefix"].ToString() + "-" + dt.Rows[iCount]["IM_InvoiceNo"].ToString();
                        }
                        else
                        {
                            sIMBillNo = dt.Rows[iCount]["IM_InvoiceNo"].ToString();
                        }


                        // An empty IM_Date, IM_BillAmt or TaxablAmt throws and ends the file at
                        // the previous line.
                        dIMDate = Convert.ToDateTime(dt.Rows[iCount]["IM_Date"].ToString());
                        nIMBillAmt = Convert.ToDouble(dt.Rows[iCount]["IM_BillAmt"].ToString());
                        nTaxable = Convert.ToDouble(dt.Rows[iCount]["TaxablAmt"].ToString());

                        if (dt.Rows[iCount]["GSTPer"] != null && dt.Rows[iCount]["GSTPer"].ToString() != "")
                        { nGSTper = Convert.ToDouble(dt.Rows[iCount]["GSTPer"].ToString()); }

                        if (dt.Rows[iCount]["AD_CGSTNo"] != null && dt.Rows[iCount]["AD_CGSTNo"].ToString() != "")
                        { sGSTNo = dt.Rows[iCount]["AD_CGSTNo"].ToString(); }

                        if (dt.Rows[iCount]["AD_GStateCode"] != null && dt.Rows[iCount]["AD_GStateCode"].ToString() != "")
                        { sPlaceOfSupply = dt.Rows[iCount]["AD_GStateCode"].ToString() + "-" + dt.Rows[iCount]["AD_GState"].ToString(); }

                        if (dt.Rows[iCount]["IM_Remarks3"] != null && dt.Rows[iCount]["IM_Remarks3"].ToString() != "")
                        {
                            sGstType = dt.Rows[iCount]["IM_Remarks3"].ToString();

                            if (sGstType == "Registered")
                            {
                                sGstType = "Regular";
                            }
                            else
                            {
                                sGstType = "";
                            }
                        }

                        if (dt.Rows[iCount]["CessAmt"] != null && dt.Rows[iCount]["CessAmt"].ToString() != "")
                        { nCessAmt = Convert.ToDouble(dt.Rows[iCount]["CessAmt"].ToString()); }

                        // Every line gets the fixed Type "OE"; it is not read from dt.
                        sw.Write("OE" + ",");
                        sw.Write(sPlaceOfSupply + ",");
                        // Empty field under "Applicable % of Tax Rate".
                        sw.Write(",");

                        sw.Write(nGSTper + ",");
                        sw.Write(nTaxable + ",");
                        sw.Write(nCessAmt + ",");

                        // Empty E-Commerce GSTIN field, followed by the usual trailing comma.
                        sw.Write(",");

                        sw.WriteLine();
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports and swallows the error, so the caller continues with the next section.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
