/*
 * These two routines export a period's GST return data for the selected invoice type. Each builds
 * an InvoiceFilter from the chosen period and the order option, makes an output folder under the
 * backup location, and hands the filter to section writers that fill CSV files or a workbook
 * copied from a template. When e-mail is ticked, the folder is zipped and sent through Send_Email.
 * Errors are caught, shown to the user and written to the exception log through LogMessage.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        /// <summary>
        /// GSTR-2 in the CSV files of Version V_1.7: the same files and folders as the V_1.8
        /// export (GSTR2_ForCSV_jun_21), written by the Oct. 20 section writers.
        /// </summary>
        public void GSTR2_ForCSV_Oct_20()
        {
            try
            {
                Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
                DateTime Fdate = amPeriod.FromDate;
                DateTime Todate = amPeriod.ToDate;
                // The folder name is the full month name, an underscore and the two-digit year of
                // the period's start.
                string filename = Fdate.ToString("MMMM") + "_" + Fdate.ToString("yy");
                if (amPeriod.Period == "MONTHWISE")
                {
                    if (amPeriod.MonthName == "-------All-------")
                    {
                        // The all-months choice uses the current year and today's date instead, so
                        // runs on different days land in different folders.
                        filename = "All_Month_" + Program.CurrentYear + "_" + DateTime.Now.ToString("dd-MM-yyyy");
                    }
                }
                // The backup location text is joined directly, so it must already end with a path
                // separator. The trailing backslash here is what the zip step later trims.
                string TargetZip = txtBackupLoc.Text.ToString() + filename + "\\" + cmbInvType.Text.ToString() + "\\CSV_Files\\";
                if (!Directory.Exists(TargetZip))
                {
                    Directory.CreateDirectory(TargetZip);
                }
                string FromPath = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\GST_V1.7\\Section_wise_CSV_files\\GSTR2\\";
                // "D" orders by date when that option is checked. Otherwise the flag is "N".
                ObjInvoiceFilter.OrderByFlag = rbtnOrderBydate.Checked ? "D" : "N";
                ObjInvoiceFilter.FromDate = Fdate;
                ObjInvoiceFilter.ToDate = Todate;

                // All five writers share the same filter, template folder and target folder, and
                // each writes its own section file.
                Purchase_b2b_CSV_Oct_20(ObjInvoiceFilter, FromPath, TargetZip);
                Purchase_b2bur_CSV_Oct_20(ObjInvoiceFilter, FromPath, TargetZip);
                Purchase_cdnr_CSV_Oct_20(ObjInvoiceFilter, FromPath, TargetZip);
                Purchase_cdnur_CSV_Oct_20(ObjInvoiceFilter, FromPath, TargetZip);
                Purchase_hsnsum_CSV_Oct_20(ObjInvoiceFilter, FromPath, TargetZip);

                if (chkEmail.Checked)
                {
                    FastZip fz = new FastZip();
                    // Dropping the final backslash turns "...\CSV_Files\" into "...\CSV_Files".
                    // The zip is then created as "...\CSV_Files.zip" beside the folder, with
                    // subfolders included and no file filter.
                    TargetZip = TargetZip.Substring(0, TargetZip.Length - 1);
                    fz.CreateZip(TargetZip + ".zip", TargetZip, true, "");
                    // Send_Email reports its own failures and returns false. The success message
                    // below still shows either way.
                    this.Send_Email(TargetZip + ".zip", txtToMail.Text.ToString(), "GSTR-2 CSV");
                }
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
        /// GSTR-1 in the Excel workbook of Version V_1.8: the V_1.7 workbook (the V_1.8 CSV export
        /// also works from the V_1.7 templates) with the credit and debit note sheets of Jun. 21.
        /// </summary>
        public void GSTR1_ForExcel_jun_21()
        {
            // Excel is started before the try block so that the finally block can quit it even
            // when the export fails.
            Microsoft.Office.Interop.Excel.Application myExcelApplicationClass = new Microsoft.Office.Interop.Excel.ApplicationClass();
            Microsoft.Office.Interop.Excel.Workbooks myExcelWorkbooks = myExcelApplicationClass.Workbooks;
            object misValue = System.Reflection.Missing.Value;
            try
            {
                Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
                DateTime FromDate = amPeriod.FromDate;
                string MonthName = FromDate.ToString("MMMM");
                string YearNo = FromDate.ToString("yy");
                // Unlike the CSV export, this one has no all-months case. The folder always comes
                // from the start month.
                string Str = txtBackupLoc.Text.ToString() + MonthName + "_" + YearNo + "\\" + cmbInvType.Text.ToString() + "\\";
                if (!Directory.Exists(Str))
                {
                    Directory.CreateDirectory(Str);
                }
                string GettingFileName = Str + "GSTR-V1.8_" + txtAccountName.Text.ToString() + "_" + MonthName + "_" + YearNo + ".xlsx";
                string Exceltemplatee = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\GST_V1.7\\GSTR1_V1.7.xlsx";
                // Any earlier output is deleted first, because File.Copy without overwrite throws
                // when the target exists.
                if (File.Exists(GettingFileName))
                {
                    File.Delete(GettingFileName);
                }
                File.Copy(Exceltemplatee, GettingFileName);

                ObjInvoiceFilter.OrderByFlag = rbtnOrderBydate.Checked ? "D" : "N";
                ObjInvoiceFilter.FromDate = FromDate;
                ObjInvoiceFilter.ToDate = amPeriod.ToDate;

                // The copy is opened, so the template file itself stays unchanged.
                Microsoft.Office.Interop.Excel.Workbook myExcelWorkbook = myExcelWorkbooks.Open(GettingFileName, misValue, misValue, misValue,
                                             misValue, misValue, misValue, misValue, misValue, misValue,
                                                misValue, misValue, misValue, misValue, misValue);
                // Each section writer receives the open workbook by ref and fills its own sheet,
                // in this order.
                Invoice_b2cl_Excel_Feb_18(ref myExcelWorkbook, ObjInvoiceFilter);
                Invoice_b2cs_Excel_Feb_18(ref myExcelWorkbook, ObjInvoiceFilter);
                Invoice_hsn_Excel_Feb_18(ref myExcelWorkbook, ObjInvoiceFilter);
                Invoice_cdnr_Excel_jun_21(ref myExcelWorkbook, ObjInvoiceFilter);
                Invoice_cdnur_Excel_jun_21(ref myExcelWorkbook, ObjInvoiceFilter);
                Invoice_b2b_Excel_OCT_20(ref myExcelWorkbook, ObjInvoiceFilter);
                // Closing the Workbooks collection closes every workbook open in this Excel
                // instance.
                myExcelWorkbooks.Close();
                if (chkEmail.Checked)
                {
                    FastZip ofsz = new FastZip();
                    // The trailing backslash is trimmed so the zip is named after the invoice-type
                    // folder and sits beside it.
                    Str = Str.Substring(0, Str.Length - 1);
                    ofsz.CreateZip(Str + ".zip", Str, true, "");
                    Send_Email(Str + ".zip", txtToMail.Text.ToString(), "GSTR-1 Excel");
                }
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Alerts are turned off before Quit so Excel shows no prompt when it closes.
                myExcelApplicationClass.DisplayAlerts = false;
                myExcelApplicationClass.Quit();
            }
        }
    }
}
