/*
 * Exports GST sales data for a chosen period as section-wise GSTR-1 CSV files, and fills the cdnr
 * and cdnur worksheets of an Excel workbook. GSTR1_ForCSV_jun_25 builds an output folder from the
 * form's period, backup location and invoice type, puts the date range and ordering flag on one
 * InvoiceFilter, and then calls seven section writers in a fixed order. Each writer shown here
 * copies its template CSV into the output folder, sets InvType and its other filter fields, reads
 * rows through Program.ObjInvoiceDL, and writes a header plus one comma-separated line per row.
 * The filter object is shared and changed by every writer, so each one sets its own fields before
 * its read. Every method catches its own exceptions, shows them in a message box and writes them
 * to the exception log, so a failure in one section does not stop the sections after it.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Microsoft.Office.Interop.Excel;
using ABM_6.Reports.FinalAccounts;
using Weldano;
using ClassLibrary1;
using System.IO.Compression;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System.Net.Mail;
using DataTable = System.Data.DataTable;
namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        /// <summary>
        /// Writes one worksheet row per record from ReadAll_InvoiceList_GSTReport_cdnr_210313 onto
        /// the "cdnr" sheet, then saves the workbook; the caller opens the workbook and closes it
        /// afterwards. Rows whose V_EntryType is "CN" take their number, amounts and rate from the
        /// V_ voucher columns. All other rows take them from the invoice columns and are skipped
        /// when IM_Id is empty. Any exception stops the remaining rows, and the workbook is then
        /// not saved.
        /// </summary>
        public void Invoice_cdnr_Excel_jun_21(ref Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                Worksheet myExcelWorksheet = (Worksheet)myExcelWorkbook.Worksheets["cdnr"];
                Range myRange = myExcelWorksheet.UsedRange;
                DataTable myDataTable = new DataTable();

                // These values stay on the caller's filter after this method returns, so a later
                // read through the same object sees InvType "SR" unless it sets its own.
                ObjInvoiceFilter.InvType = "SR";
                ObjInvoiceFilter.OtherRefNo = "I";

                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnr_210313(ref myDataTable,ObjInvoiceFilter);
                
                // Output starts at row 5 of the used range, so rows 1 to 4 are left as they are. r
                // advances only when a row is written, so skipped records leave no blank rows.
                int r = 5;
                for (int j = 0; j < myDataTable.Rows.Count; j++)
                {
                    // The defaults are reset for every record, so Rate and CessAmt stay 0 and
                    // GSTIN and State stay empty when their source columns are blank.
                    String GSTIN = "", Regtype = "Regular", State = "", Name = "", InvNo = "", PrefixAgainInvNo = "", AgainInvNo = "";
                    DateTime InvDate; DateTime AgainInvDate = DateTime.Now;
                    Double InvValue = 0, Rate = 0, TaxableValue = 0, CessAmt = 0;
                    String EntryType = myDataTable.Rows[j]["V_EntryType"].ToString();
                    if (EntryType == "CN") { InvNo = myDataTable.Rows[j]["V_VoucherNo"].ToString(); }
                    else
                    {
                        // A non-CN record without an IM_Id is skipped before anything is written,
                        // and r is not advanced for it.
                        if (myDataTable.Rows[j]["IM_Id"] == null || myDataTable.Rows[j]["IM_Id"].ToString() == "") { continue; }
                        // With chkPrefix checked, the number is built from V_EntryType rather than
                        // IM_Prefix; entry type "SR" and invoice number 15 give "SR-15".
                        if (chkPrefix.Checked == true) { InvNo = myDataTable.Rows[j]["V_EntryType"].ToString()+"-"+myDataTable.Rows[j]["IM_InvoiceNo"].ToString(); }
                        else { InvNo = myDataTable.Rows[j]["IM_InvoiceNo"].ToString(); }
                    }
                    // Convert.ToDateTime throws on an empty or unparseable V_Date. The outer catch
                    // then ends the whole sheet, including the Save call.
                    InvDate = Convert.ToDateTime(myDataTable.Rows[j]["V_Date"].ToString());
                    // AgainInvDate is parsed only when AgainInvNo is present, so a blank
                    // AgainInvNo leaves the date at DateTime.Now.
                    if (myDataTable.Rows[j]["AgainInvNo"] != null && myDataTable.Rows[j]["AgainInvNo"].ToString() != "") 
                    { 
                        AgainInvNo = myDataTable.Rows[j]["AgainInvNo"].ToString();
                        AgainInvDate = Convert.ToDateTime(myDataTable.Rows[j]["AgainInvDate"].ToString()); 
                        // Each comma in a list of referenced numbers becomes two spaces, so
                        // "12,13" becomes "12  13".
                        if (AgainInvNo.Contains(','))
                        {
                            AgainInvNo = AgainInvNo.Replace(",", "  ");
                        }
                    }
                    if (myDataTable.Rows[j]["PrefixAgainInvNo"] != null && myDataTable.Rows[j]["PrefixAgainInvNo"].ToString() != "")
                    {
                        PrefixAgainInvNo = myDataTable.Rows[j]["PrefixAgainInvNo"].ToString();
                        if (PrefixAgainInvNo.Contains(','))
                        {
                            PrefixAgainInvNo = PrefixAgainInvNo.Replace(",", "  ");
                        }
                    }
                    // With chkSrPrefix checked, the prefixed reference replaces AgainInvNo even
                    // when PrefixAgainInvNo was blank, which leaves it empty.
                    if (chkSrPrefix.Checked == true)
                    {
                        AgainInvNo = PrefixAgainInvNo;
                    }
                    if (EntryType != "CN")
                    {
                        // The ShowRefNo key in section DBSalesRGInvoiceList of the company INI
                        // defaults to "F". It is read again for every non-CN record. When it is
                        // "T" and IM_OtherRef is filled, that value becomes the referenced number,
                        // and IM_GRDate becomes its date when present.
                        String StrVal = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F");
                        if (StrVal == "T")
                        {
                            if (myDataTable.Rows[j]["IM_OtherRef"] != null && myDataTable.Rows[j]["IM_OtherRef"].ToString() != "")
                            {
                                AgainInvNo = myDataTable.Rows[j]["IM_OtherRef"].ToString();
                                if (myDataTable.Rows[j]["IM_GRDate"] != null && myDataTable.Rows[j]["IM_GRDate"].ToString() != "")
                                {
                                    AgainInvDate = Convert.ToDateTime(myDataTable.Rows[j]["IM_GRDate"].ToString());
                                }
                            }
                        }
                    }
                    // CN records use V_Amt and V_TaxableAmt, and other records use SubTotal and
                    // TaxablAmt. A blank value in any of these throws and ends the sheet.
                    if (EntryType == "CN")
                    {
                        InvValue = Convert.ToDouble(myDataTable.Rows[j]["V_Amt"].ToString());
                        TaxableValue = Convert.ToDouble(myDataTable.Rows[j]["V_TaxableAmt"].ToString());
                    }
                    else
                    {
                        InvValue = Convert.ToDouble(myDataTable.Rows[j]["SubTotal"].ToString());
                        TaxableValue = Convert.ToDouble(myDataTable.Rows[j]["TaxablAmt"].ToString());
                    }
                    // The rate column depends on the entry type, GSTPer for invoices and V_GSTRate
                    // for CN. It stays 0 when that column is blank.
                    if (EntryType != "CN")
                    {
                        if (myDataTable.Rows[j]["GSTPer"] != null && myDataTable.Rows[j]["GSTPer"].ToString() != "") { Rate = Convert.ToDouble(myDataTable.Rows[j]["GSTPer"].ToString()); }
                    }
                    else
                    {
                        if (myDataTable.Rows[j]["V_GSTRate"] != null && myDataTable.Rows[j]["V_GSTRate"].ToString() != "") { Rate = Convert.ToDouble(myDataTable.Rows[j]["V_GSTRate"].ToString()); }
                    }
                    if (myDataTable.Rows[j]["AD_CGSTNo"] != null && myDataTable.Rows[j]["AD_CGSTNo"].ToString() != "") { GSTIN = myDataTable.Rows[j]["AD_CGSTNo"].ToString(); }
                    // Place of supply is the state code, a hyphen and the state name, so code "27"
                    // and name "Maharashtra" give "27-Maharashtra". It stays empty when the code
                    // is blank, even if a name is present.
                    if (myDataTable.Rows[j]["AD_GStateCode"] != null && myDataTable.Rows[j]["AD_GStateCode"].ToString() != "") { State = myDataTable.Rows[j]["AD_GStateCode"].ToString() + "-" + myDataTable.Rows[j]["AD_GState"].ToString(); }
                    // For non-CN records, IM_Remarks3 "Registered" maps to "Regular", any other
                    // non-empty text maps to "", and a blank value keeps "Regular". CN records are
                    // always "Regular".
                    if (EntryType != "CN")
                    {
                        if (myDataTable.Rows[j]["IM_Remarks3"] != null && myDataTable.Rows[j]["IM_Remarks3"].ToString() != "")
                        {
                            Regtype = myDataTable.Rows[j]["IM_Remarks3"].ToString();
                            if (Regtype == "Registered") { Regtype = "Regular"; }
                            else { Regtype = ""; }
                        }
                    }
                    else { Regtype = "Regular"; }
                    if (EntryType != "CN")
                    {
                        // Cess is taken only for non-CN records, so CN rows always carry 0 cess.
                        if (myDataTable.Rows[j]["CessAmt"] != null && myDataTable.Rows[j]["CessAmt"].ToString() != "") { CessAmt = Convert.ToDouble(myDataTable.Rows[j]["CessAmt"].ToString()); }
                    }
                  
                    Name = myDataTable.Rows[j]["CustName"].ToString();
                    // Commas in the customer name are turned into spaces, so "Sharma, Sons"
                    // becomes "Sharma  Sons".
                    if (Name.Contains(','))
                    {
                        Name = Name.Replace(',', ' ');
                    }
                   


                    // Column layout: 1 GSTIN, 2 name, 3 number, 4 date, 5 fixed "C", 6 place of
                    // supply, 7 fixed "N", 8 fixed "Regular", 9 value, 11 rate, 12 taxable value,
                    // 13 cess. Column 10 is not written.
                    myRange.Cells[r, 1] = GSTIN.ToString();
                    myRange.Cells[r, 2] = Name.ToString();
                    myRange.Cells[r, 3] = InvNo.ToString();
                    // The dd-MMM-yyyy format uses the current culture's month abbreviation, so
                    // under an English culture the fifth of June gives "05-Jun" followed by the
                    // year.
                    myRange.Cells[r, 4] = InvDate.ToString("dd-MMM-yyyy");
                    myRange.Cells[r, 5] = "C";
                    myRange.Cells[r, 6] = State.ToString();
                    myRange.Cells[r, 7] = "N";
                    myRange.Cells[r, 8] = "Regular";
                    myRange.Cells[r, 9] = Convert.ToDouble(InvValue);
                    myRange.Cells[r, 11] = Convert.ToDouble(Rate);
                    myRange.Cells[r, 12] = Convert.ToDouble(TaxableValue);
                    myRange.Cells[r, 13] = Convert.ToDouble(CessAmt);
                
                    r = r + 1;
                }

                // Save writes to the file the workbook was opened from, and it runs only if every
                // record was processed without an exception.
                myExcelWorkbook.Save();
            }
            catch (Exception Ex)
             {
                 // LogMessage is a form-level field. The text has the form "Err ~ <class> ~
                 // <method>()  :   <message> Source : <source>", and it is both shown and logged.
                 LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }

        }

        /// <summary>
        /// Writes one row per record from ReadAll_InvoiceList_GSTReport_cdnur_110918 onto the
        /// "cdnur" sheet, starting at row 5, and then saves the workbook. Unlike the cdnr writer,
        /// no record is skipped, there is no entry-type branch, and column 1 is always the literal
        /// "B2CL". It sets the same InvType "SR" and OtherRefNo "I" on the caller's filter.
        /// </summary>
        public void Invoice_cdnur_Excel_jun_21(ref Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                Worksheet myExcelWorksheet = (Worksheet)myExcelWorkbook.Worksheets["cdnur"];
                Range myRange = myExcelWorksheet.UsedRange;
                DataTable myDataTable = new DataTable();

                ObjInvoiceFilter.InvType = "SR";
                ObjInvoiceFilter.OtherRefNo = "I";

                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnur_110918(ref myDataTable,ObjInvoiceFilter);

                int r = 5;
                for (int j = 0; j < myDataTable.Rows.Count; j++)
                {
                    String GSTIN = "", Regtype = "Regular", State = "", Name = "", InvNo = "", AgainInvNo = "", AgainInvDate = "";
                    DateTime InvDate;
                    Double InvValue = 0, Rate = 0, TaxableValue = 0, CessAmt = 0;
                    InvNo = myDataTable.Rows[j]["IM_InvoiceNo"].ToString();
                    // The date comes from IM_Date. An empty or unparseable value throws and ends
                    // the sheet before Save.
                    InvDate = Convert.ToDateTime(myDataTable.Rows[j]["IM_Date"].ToString());
                    // With chkPrefix checked, this writer prefixes with IM_Prefix, so prefix "SR"
                    // and number 7 give "SR-7".
                    if (chkPrefix.Checked == true) { InvNo = myDataTable.Rows[j]["IM_Prefix"].ToString() + "-" + myDataTable.Rows[j]["IM_InvoiceNo"].ToString(); } else { InvNo = myDataTable.Rows[j]["IM_InvoiceNo"].ToString(); }
                    if (myDataTable.Rows[j]["AgainInvNo"] != null && myDataTable.Rows[j]["AgainInvNo"].ToString() != "") 
                    { 
                        AgainInvNo = myDataTable.Rows[j]["AgainInvNo"].ToString();
                        AgainInvDate = myDataTable.Rows[j]["AgainInvDate"].ToString();
                        // Commas are replaced in both the number list and the date list only when
                        // the number list contains a comma.
                        if (AgainInvNo.Contains(','))
                        {
                            AgainInvNo = AgainInvNo.Replace(",", "  ");
                            AgainInvDate = AgainInvDate.Replace(",", "  ");
                        }
                    }
                    // SubTotal and TaxablAmt must be present and numeric. Rate and cess fall back
                    // to 0 when blank.
                    InvValue = Convert.ToDouble(myDataTable.Rows[j]["SubTotal"].ToString());
                    TaxableValue = Convert.ToDouble(myDataTable.Rows[j]["TaxablAmt"].ToString());
                    if (myDataTable.Rows[j]["GSTPer"] != null && myDataTable.Rows[j]["GSTPer"].ToString() != "") { Rate = Convert.ToDouble(myDataTable.Rows[j]["GSTPer"].ToString()); }
                    if (myDataTable.Rows[j]["AD_CGSTNo"] != null && myDataTable.Rows[j]["AD_CGSTNo"].ToString() != "") { GSTIN = myDataTable.Rows[j]["AD_CGSTNo"].ToString(); }
                    if (myDataTable.Rows[j]["AD_GStateCode"] != null && myDataTable.Rows[j]["AD_GStateCode"].ToString() != "") { State = myDataTable.Rows[j]["AD_GStateCode"].ToString() + "-" + myDataTable.Rows[j]["AD_GState"].ToString(); }
                    if (myDataTable.Rows[j]["IM_Remarks3"] != null && myDataTable.Rows[j]["IM_Remarks3"].ToString() != "")
                    {
                        Regtype = myDataTable.Rows[j]["IM_Remarks3"].ToString();
                        if (Regtype == "Registered") { Regtype = "Regular"; }
                        else { Regtype = ""; }
                    }
                    if (myDataTable.Rows[j]["CessAmt"] != null && myDataTable.Rows[j]["CessAmt"].ToString() != "") { CessAmt = Convert.ToDouble(myDataTable.Rows[j]["CessAmt"].ToString()); }

                    // Column layout: 1 "B2CL", 2 number, 3 date, 4 fixed "C", 5 place of supply, 6
                    // value, 8 rate, 9 taxable value, 10 cess. Column 7 is not written.
                    myRange.Cells[r, 1] = "B2CL";
                    myRange.Cells[r, 2] = InvNo.ToString();
                    myRange.Cells[r, 3] = InvDate.ToString("dd-MMM-yyyy");
                    myRange.Cells[r, 4] = "C";
                    myRange.Cells[r, 5] = State.ToString();
                    myRange.Cells[r, 6] = Convert.ToDouble(InvValue);
                    myRange.Cells[r, 8] = Convert.ToDouble(Rate);
                    myRange.Cells[r, 9] = Convert.ToDouble(TaxableValue);
                    myRange.Cells[r, 10] = Convert.ToDouble(CessAmt);

                    r = r + 1;
                }

                myExcelWorkbook.Save();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the GSTR-1 CSV export for the period chosen on the form. It prepares the output
        /// folder and the shared filter, calls the section writers in order, copies in the Excel
        /// template, and can zip and email the folder. "Success...." is shown whenever no exception
        /// reaches this method's own catch.
        /// </summary>
        public void GSTR1_ForCSV_jun_25()
        {
            try
            {
                Weldano.InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
               
                // The folder name is the full month name of FromDate, an underscore and its
                // two-digit year, for example "June_25".
                DateTime FromDate = amPeriod.FromDate, ToDate = amPeriod.ToDate;
                String Month = FromDate.ToString("MMMM");
                String Year = FromDate.ToString("yy");
               
                String ToPath = txtBackupLoc.Text.ToString();
                String FName = Month + "_" + Year;
                

                if (amPeriod.Period == "MONTHWISE")
                {
                    // When every month is chosen, the folder name combines "All_Month_",
                    // Program.CurrentYear and today's date as dd-MM-yyyy. Runs on different days
                    // therefore go to different folders, and runs on the same day reuse one.
                    if (amPeriod.MonthName == "-------All-------") { FName = "All_Month_" + Program.CurrentYear + "_" + System.DateTime.Now.ToString("dd-MM-yyyy"); }
                }

                // txtBackupLoc is joined without a separator, so it needs a trailing backslash for
                // FName to become a subfolder. The path keeps a trailing backslash because the
                // section writers append bare file names to it.
                ToPath = ToPath + FName + @"\" + cmbInvType.Text.ToString() + @"\CSV_Files\";
                // CreateDirectory also creates any missing parent folders, so the period and
                // invoice-type levels appear in one call.
                if (!Directory.Exists(ToPath)) { Directory.CreateDirectory(ToPath); }
               
                String FromPath = "";
                // Template CSVs are read from the GST_Reports folder under the application's base
                // directory, and each writer appends its own file name to this path.
                FromPath = AppDomain.CurrentDomain.BaseDirectory + @"GST_Reports\00_Template\GST_V2.1\Section_wise_CSV_files\GSTR1\";

                    String InvType = cmbInvType.Text.ToString();
                   
                    String FlagDate = "";
                    // The ordering flag is "D" when the order-by-date option is checked and "N"
                    // otherwise. How the data layer uses it is decided there.
                    if (rbtnOrderBydate.Checked == true) { FlagDate = "D"; } else { FlagDate = "N"; }

                    ObjInvoiceFilter.OrderByFlag = FlagDate;

                    ObjInvoiceFilter.FromDate = FromDate;
                    ObjInvoiceFilter.ToDate = ToDate;

                   
                    // The writers share ObjInvoiceFilter and run in sequence. Each sets InvType
                    // and OtherRefNo before reading. The B2Clamount and B2ClFlag values set by the
                    // b2cl writer stay on the filter for every call after it.
                    Invoice_b2b_CSV_jun_25(ObjInvoiceFilter, FromPath, ToPath);
                    Invoice_b2cl_CSV_jun_25(ObjInvoiceFilter, FromPath, ToPath);
                    Invoice_b2cs_CSV_jun_25(ObjInvoiceFilter, FromPath, ToPath);
                    Invoice_cdnr_CSV_jun_25(ObjInvoiceFilter, FromPath, ToPath);
                    Invoice_cdnur_CSV_jun_25(ObjInvoiceFilter, FromPath, ToPath);
                    Invoice_hsnb2b_CSV_jun_25(ObjInvoiceFilter, FromPath, ToPath);
                    Invoice_hsnb2c_CSV_jun_25(ObjInvoiceFilter, FromPath, ToPath);

                // Only the Excel template is copied into the output folder here; nothing in this
                // method writes data into it.
                FromPath = AppDomain.CurrentDomain.BaseDirectory + @"GST_Reports\00_Template\GST_V2.1\GSTR1_Excel_Workbook_Template_V2.1.xlsx";
                
                String sourcePath = ToPath + "GSTR1_Excel_Workbook_Template_V2.1.xlsx";
                // The existing copy is deleted first because File.Copy without an overwrite flag
                // throws when the target already exists.
                if (File.Exists(sourcePath))
                {
                    File.Delete(sourcePath);
                    File.Copy(FromPath, sourcePath);
                }
                else
                {
                    File.Copy(FromPath, sourcePath);
                }

                if (chkEmail.Checked == true)
                {
                    FastZip myfastzip = new FastZip();

                    // The trailing backslash is removed so the archive is named "CSV_Files.zip"
                    // and sits beside the folder, not inside the folder being zipped.
                    ToPath = ToPath.Substring(0, ToPath.Length - 1);
                    // CreateZip is called with recursion on and an empty file filter, so
                    // subfolders are included.
                    myfastzip.CreateZip(ToPath + ".zip", ToPath, true, "");

                    // Send_Email receives the zip path, the address text from txtToMail and the
                    // label "GSTR-1 CSV".
                    Send_Email((ToPath + ".zip").ToString(), txtToMail.Text.ToString(), "GSTR-1 CSV");
                } 

                // This message also appears when a section writer has failed, because each writer
                // catches and reports its own errors.
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Produces b2b,sez,de.csv in ToPath from rows read by
        /// ReadAll_InvoiceList_GSTReport_B2b_cdnr_110918, with InvType "I". It writes a header line
        /// and one line per record, and any exception stops the file at the rows already written.
        /// </summary>
        public void Invoice_b2b_CSV_jun_25(Weldano.InvoiceFilter ObjInvoiceFilter, String FromPath, String ToPath)
        {
            try
            {
                // The commas belong to the file name itself; they are not CSV separators.
                String targetpath = ToPath + "b2b,sez,de.csv";
                FromPath = FromPath + "b2b,sez,de.csv";

                // The template is copied in first, then the StreamWriter below opens the same path
                // in overwrite mode. The finished file therefore holds only the lines this method
                // writes.
                if (File.Exists(targetpath))
                {
                    File.Delete(targetpath);
                    File.Copy(FromPath, targetpath);
                }
                else
                {
                    File.Copy(FromPath, targetpath);
                }

                DataTable myDataTable = new DataTable();

                // InvType "I" replaces whatever the previous caller left on the shared filter.
                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";

                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_B2b_cdnr_110918(ref myDataTable, ObjInvoiceFilter);

                using (var sw = new StreamWriter(targetpath))
                 {
                 // Thirteen header fields are written, each followed by a comma, so every line,
                 // including each data line, ends with a trailing comma.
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



                     for (int j = 0; j < myDataTable.Rows.Count; j++)
                     {

                         // A record with blank IM_Remarks3 keeps invoice type "Regular B2B" and
                         // reverse charge "N".
                         String GSTIN = "", Regtype = "N", RegType2 = "Regular B2B",  State = "", InvNo = "";
                         DateTime InvDate;
                         
                         Double InvValue = 0, Rate = 0, TaxableValue = 0, CessAmt = 0;
                         
                         if (chkPrefix.Checked == true) { InvNo = myDataTable.Rows[j]["IM_Prefix"].ToString() + "-" + myDataTable.Rows[j]["IM_InvoiceNo"].ToString(); } 
                         else { InvNo = myDataTable.Rows[j]["IM_InvoiceNo"].ToString(); }
                         
                         InvDate = Convert.ToDateTime(myDataTable.Rows[j]["IM_Date"].ToString());
                         InvValue = Convert.ToDouble(myDataTable.Rows[j]["SubTotal"].ToString());
                         TaxableValue = Convert.ToDouble(myDataTable.Rows[j]["TaxablAmt"].ToString());
                         if (myDataTable.Rows[j]["GSTPer"] != null && myDataTable.Rows[j]["GSTPer"].ToString() != "") { Rate = Convert.ToDouble(myDataTable.Rows[j]["GSTPer"].ToString()); }
                         if (myDataTable.Rows[j]["AD_CGSTNo"] != null && myDataTable.Rows[j]["AD_CGSTNo"].ToString() != "") { GSTIN = myDataTable.Rows[j]["AD_CGSTNo"].ToString(); }
                         if (myDataTable.Rows[j]["AD_GStateCode"] != null && myDataTable.Rows[j]["AD_GStateCode"].ToString() != "") { State = myDataTable.Rows[j]["AD_GStateCode"].ToString() + "-" + myDataTable.Rows[j]["AD_GState"].ToString(); }
                         // IM_Remarks3 "Registered" gives invoice type "Regular B2B" and reverse
                         // charge "N". Any other non-empty text gives an empty invoice type and
                         // reverse charge "Y".
                         if (myDataTable.Rows[j]["IM_Remarks3"] != null && myDataTable.Rows[j]["IM_Remarks3"].ToString() != "")
                         {
                             RegType2 = myDataTable.Rows[j]["IM_Remarks3"].ToString();
                             if (RegType2 == "Registered") { RegType2 = "Regular B2B"; }
                             else { RegType2 = ""; }
                             if (RegType2 == "Regular B2B")
                             {
                                 Regtype = "N";
                             }
                             else { Regtype = "Y"; }
                         }
                         if (myDataTable.Rows[j]["CessAmt"] != null && myDataTable.Rows[j]["CessAmt"].ToString() != "") { CessAmt = Convert.ToDouble(myDataTable.Rows[j]["CessAmt"].ToString()); }
                         
                        
                         // Commas in the customer name become spaces so the name stays in one CSV
                         // field.
                         String Name1 = myDataTable.Rows[j]["CustName"].ToString(); 
                         if (Name1.Contains(','))
                         {
                             Name1 = Name1.Replace(',', ' ');
                         }

                         // The data fields follow the header order. Fields 8 (applicable % of tax
                         // rate) and 10 (e-commerce GSTIN) are written empty.
                         sw.Write(GSTIN + ",");//1
                         sw.Write(Name1 + ",");//2
                         sw.Write(InvNo.ToString() + ",");//3
                         sw.Write(InvDate.ToString("dd-MMM-yyyy") + ",");//4
                         // Doubles are written with default ToString under the current culture, so
                         // 1180.5 is written as "1180.5" and 1180 as "1180", with no fixed
                         // decimals.
                         sw.Write(InvValue + ",");//5
                         sw.Write(State + ",");//6
                         sw.Write(Regtype + ",");//7
                         sw.Write("" + ",");//8
                         sw.Write(RegType2 + ",");//9
                         sw.Write("" + ",");//10
                         sw.Write(Rate + ",");//11
                         sw.Write(TaxableValue + ",");//12
                         sw.Write(CessAmt + ",");
                         sw.WriteLine();
                    
                     }
                 }
              }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Produces b2cl.csv in ToPath from rows read by ReadAll_InvoiceList_GSTReport_b2cl_110918,
        /// with one line per record under a nine-field header. As in the b2b writer, the copied
        /// template is overwritten by the StreamWriter.
        /// </summary>
        public void Invoice_b2cl_CSV_jun_25(Weldano.InvoiceFilter ObjInvoiceFilter, String FromPath, String ToPath)
        {
            try
            {
                String targetpath = ToPath + "b2cl.csv";
                FromPath = FromPath + "b2cl.csv";

                if (File.Exists(targetpath))
                {
                    File.Delete(targetpath);
                    File.Copy(FromPath, targetpath);
                }
                else
                {
                    File.Copy(FromPath, targetpath);
                }

                DataTable myDataTable = new DataTable();

                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                // The 100000 amount and the chkb2cl1 state are passed to the data layer on the
                // shared filter. They stay set for every later section that uses this filter.
                ObjInvoiceFilter.B2Clamount = Convert.ToDouble("100000");
                ObjInvoiceFilter.B2ClFlag = chkb2cl1.Checked;


                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cl_110918(ref myDataTable, ObjInvoiceFilter);

                using (var sw = new StreamWriter(targetpath))
                {
                    // Nine header fields are written, each ending in a comma.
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


                    for (int j = 0; j < myDataTable.Rows.Count; j++)
                    {

                        String GSTIN = "", Regtype = "Regular", State = "", InvNo = "";
                        DateTime InvDate;

                        Double InvValue = 0, Rate = 0, TaxableValue = 0, CessAmt = 0;

                        // With chkPrefix checked, IM_Prefix and a hyphen are put in front of the
                        // invoice number, the same as in the b2b writer.
                        if (chkPrefix.Checked == true) { InvNo = myDataTable.Rows[j]["IM_Prefix"].ToString() + "-" + myDataTable.Rows[j]["IM_InvoiceNo"].ToString(); }
                        else { InvNo = myDataTable.Rows[j]["IM_InvoiceNo"].ToString(); }

                        // A blank or non-numeric IM_Date, SubTotal or TaxablAmt throws and stops
                        // the file at the rows already written.
                        InvDate = Convert.ToDateTime(myDataTable.Rows[j]["IM_Date"].ToString());
                        InvValue = Convert.ToDouble(myDataTable.Rows[j]["SubTotal"].ToString());
                        TaxableValue = Convert.ToDouble(myDataTable.Rows[j]["TaxablAmt"].ToString());
                        if (myDataTable.Rows[j]["GSTPer"] != null && myDataTable.Rows[j]["GSTPer"].ToString() != "") { Rate = Convert.ToDouble(myDataTable.Rows[j]["GSTPer"].ToString()); }
                        if (myDataTable.Rows[j]["AD_CGSTNo"] != null && myDataTable.Rows[j]["AD_CGSTNo"].ToString() != "") { GSTIN = myDataTable.Rows[j]["AD_CGSTNo"].ToString(); }
                        if (myDataTable.Rows[j]["AD_GStateCode"] != null && myDataTable.Rows[j]["AD_GStateCode"].ToString() != "") { State = myDataTable.Rows[j]["AD_GStateCode"].ToString() + "-" + myDataTable.Rows[j]["AD_GState"].ToString(); }
                        if (myDataTable.Rows[j]["IM_Remarks3"] != null && myDataTable.Rows[j]["IM_Remarks3"].ToString() != "")
                        {
                            Regtype = myDataTable.Rows[j]["IM_Remarks3"].ToString();
                            if (Regtype == "Registered") { Regtype = "Regular"; }
                            else { Regtype = ""; }
                        }
                        if (myDataTable.Rows[j]["CessAmt"] != null && myDataTable.Rows[j]["CessAmt"].ToString() != "") { CessAmt = Convert.ToDouble(myDataTable.Rows[j]["CessAmt"].ToString()); }



                        // Fields 5 (applicable % of tax rate) and 9 (e-commerce GSTIN) are written
                        // empty. The line carries number, date, value, place of supply, rate,
                        // taxable value and cess.
                        sw.Write(InvNo.ToString() + ",");//1
                        sw.Write(InvDate.ToString("dd-MMM-yyyy") + ",");//2
                        sw.Write(InvValue + ",");//3
                        sw.Write(State + ",");//4
                        sw.Write("" + ",");//5
                        sw.Write(Rate + ",");//6
                        sw.Write(TaxableValue + ",");//7
                        sw.Write(CessAmt + ",");
                        sw.Write("" + ",");//9
                        sw.WriteLine();

                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Produces b2cs.csv in ToPath from rows read by ReadAll_InvoiceList_GSTReport_b2cs_110918.
        /// It writes one line per record exactly as read, so any grouping by state and rate comes
        /// only from the data layer.
        /// </summary>
        public void Invoice_b2cs_CSV_jun_25(Weldano.InvoiceFilter ObjInvoiceFilter, String FromPath, String ToPath)
        {
            try
            {
                String targetpath = ToPath + "b2cs.csv";
                FromPath = FromPath + "b2cs.csv";

                if (File.Exists(targetpath))
                {
                    File.Delete(targetpath);
                    File.Copy(FromPath, targetpath);
                }
                else
                {
                    File.Copy(FromPath, targetpath);
                }

                DataTable myDataTable = new DataTable();

                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";

                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cs_110918(ref myDataTable, ObjInvoiceFilter);

                using (var sw = new StreamWriter(targetpath))
                {
                    // Seven header fields are written. Type, place of supply, rate, taxable value
                    // and cess carry data, and the other two are left empty.
                    sw.Write("Type,");

                    sw.Write("Place Of Supply,");

                    sw.Write("Applicable % of Tax Rate,");

                    sw.Write("Rate,");

                    sw.Write("Taxable Value,");

                    sw.Write("Cess Amount,");

                    sw.Write("E-Commerce GSTIN,");

                    sw.WriteLine();


                    for (int j = 0; j < myDataTable.Rows.Count; j++)
                    {

                        String GSTIN = "", Regtype = "Regular", State = "", InvNo = "";
                        DateTime InvDate;

                        Double InvValue = 0, Rate = 0, TaxableValue = 0, CessAmt = 0;

                        // The invoice number, date and value are read and parsed for each record
                        // even though they do not appear in this file, so a blank date or SubTotal
                        // still throws and stops the file.
                        if (chkPrefix.Checked == true) { InvNo = myDataTable.Rows[j]["IM_Prefix"].ToString() + "-" + myDataTable.Rows[j]["IM_InvoiceNo"].ToString(); }
                        else { InvNo = myDataTable.Rows[j]["IM_InvoiceNo"].ToString(); }

                        InvDate = Convert.ToDateTime(myDataTable.Rows[j]["IM_Date"].ToString());
                        InvValue = Convert.ToDouble(myDataTable.Rows[j]["SubTotal"].ToString());
                        TaxableValue = Convert.ToDouble(myDataTable.Rows[j]["TaxablAmt"].ToString());
                        if (myDataTable.Rows[j]["GSTPer"] != null && myDataTable.Rows[j]["GSTPer"].ToString() != "") { Rate = Convert.ToDouble(myDataTable.Rows[j]["GSTPer"].ToString()); }
                        if (myDataTable.Rows[j]["AD_CGSTNo"] != null && myDataTable.Rows[j]["AD_CGSTNo"].ToString() != "") { GSTIN = myDataTable.Rows[j]["AD_CGSTNo"].ToString(); }
                        if (myDataTable.Rows[j]["AD_GStateCode"] != null && myDataTable.Rows[j]["AD_GStateCode"].ToString() != "") { State = myDataTable.Rows[j]["AD_GStateCode"].ToString() + "-" + myDataTable.Rows[j]["AD_GState"].ToString(); }
                        if (myDataTable.Rows[j]["IM_Remarks3"] != null && myDataTable.Rows[j]["IM_Remarks3"].ToString() != "")
                        {
                            Regtype = myDataTable.Rows[j]["IM_Remarks3"].ToString();
                            if (Regtype == "Registered") { Regtype = "Regular"; }
                            else { Regtype = ""; }
                        }
                        if (myDataTable.Rows[j]["CessAmt"] != null && myDataTable.Rows[j]["CessAmt"].ToString() != "") { CessAmt = Convert.ToDouble(myDataTable.Rows[j]["CessAmt"].ToString()); }

                       
                        // Rows with the prefix or suffix "SR" are returns, so their taxable value and cess
                        // are negated to reduce the totals, e.g. 5000 becomes -5000. The rate
                        // stays positive.
                        if (myDataTable.Rows[j]["IM_Prefix"].ToString() == "SR" || myDataTable.Rows[j]["IM_Suffix"].ToString() == "SR")
                        {
                            CessAmt = CessAmt * -1;
                            TaxableValue = TaxableValue * -1;
                        }

                        // Every line has the fixed type "OE", followed by place of supply, an
                        // empty applicable-percent field, rate, taxable value, cess and an empty
                        // e-commerce GSTIN field.
                        sw.Write("OE" + ",");//1
                        sw.Write(State + ",");
                        sw.Write("" + ",");
                        sw.Write(Rate + ",");
                        sw.Write(TaxableValue + ",");
                        sw.Write(CessAmt + ",");
                        sw.Write("" + ",");
                        sw.WriteLine();

                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
