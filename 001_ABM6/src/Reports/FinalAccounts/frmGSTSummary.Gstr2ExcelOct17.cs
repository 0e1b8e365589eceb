/*
 * Builds GSTR-2 and GSTR-2A purchase workbooks from the form's settings. Each entry method derives
 * a period label from amPeriod and makes a backup folder under txtBackupLoc named by that period
 * and by the return type chosen in cmbInvType. It then copies a bundled Excel template into that
 * folder, opens the copy in a new Excel instance and passes the open workbook to sheet writers in
 * a fixed order. Each writer sets the invoice type on the shared InvoiceFilter, reads rows through
 * ObjPurchaseDL, writes them from row 5 of one named sheet and saves the workbook. The entry
 * method then closes the workbooks, optionally zips the folder and emails the zip, and closes and
 * quits Excel in its finally block.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Data;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using DataTable = System.Data.DataTable;
using Weldano;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        #region GSTR - 2 (Oct - 17)

        /// <summary>
        /// Produces the GSTR-2 workbook for the two template choices in cmbInvType. The selected
        /// text must equal one of the two compared strings exactly. Otherwise the template path
        /// stays empty, File.Copy throws an ArgumentException and the catch below reports it. The
        /// writers share one open workbook and each saves after its own sheet, so a later writer's
        /// failure does not undo sheets already written.
        /// </summary>
        public void GSTR2_ForExcel_OCT_17()
        {

            // Excel is started before the try so that the finally block can always close and quit
            // it. If Excel itself cannot be created, that exception leaves this method uncaught.
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            Workbooks workbooks = excelApp.Workbooks;
            Workbook myExcelWorkbook;
            // Missing.Value fills each optional COM argument of Workbooks.Open, so Excel applies
            // its own defaults for them.
            object misvalue = System.Reflection.Missing.Value;
            try
            {

                // A fresh filter is made for each run and is then handed to every writer, which
                // changes some of its fields in place.
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                // Both dates go into the filter unchanged, but only FromDate names the output. A
                // range spanning several months is therefore labelled by its first month.
                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;

                // The label is the full month name, an underscore and the two-digit year. For
                // example, a March from-date in a year ending in 25 gives March_25.
                String month = fromDate.ToString("MMMM");
                String year = fromDate.ToString("yy");
                String period = month + "_" + year;
                // The label is replaced only for a month-wise period with the all-months entry
                // selected. The new label uses Program.CurrentYear and today's date as dd-MM-yyyy,
                // so runs on different days go to different folders, while runs on the same day
                // reuse one.
                if (amPeriod.Period == "MONTHWISE")
                {
                    if (amPeriod.MonthName == "-------All-------")
                    {
                        period = "All_Month_" + Program.CurrentYear + "_" + DateTime.Now.ToString("dd-MM-yyyy");
                    }
                }

                // The path is built by plain concatenation, so txtBackupLoc must already end with
                // a backslash. With a base of X\, the label March_25 and the type GSTR - 2
                // (Version V_1.8), the folder is X\March_25\GSTR - 2 (Version V_1.8)\. The
                // trailing backslash is relied on later when the zip name is formed.
                String BackupLoc = txtBackupLoc.Text.ToString();
                BackupLoc = BackupLoc + period + @"\" + cmbInvType.Text.ToString() + @"\";
                if (!(Directory.Exists(BackupLoc)))
                {
                    // CreateDirectory also creates any missing parent folders, so a new period
                    // folder needs no separate step.
                    Directory.CreateDirectory(BackupLoc);
                }

                String excelTemplatePath = "";

                // The comparison is against the displayed combo text, so any change to the item
                // captions must be made here as well.
                if (cmbInvType.Text == "GSTR - 2 (GST Offline Tool V_1.3 ~ Oct. 17)")
                {
                    excelTemplatePath = AppDomain.CurrentDomain.BaseDirectory + @"GST_Reports\00_Template\GSTR2\GSTR2.xlsx";
                }
                else if (cmbInvType.Text == "GSTR - 2 (Version V_1.8)")
                {
                    excelTemplatePath = AppDomain.CurrentDomain.BaseDirectory + @"GST_Reports\00_Template\GST_V1.8\GSTR2_V1.8.xlsx";
                }

                // The file name carries the account name and period, for example
                // GSTR-2_<account>_March_25.xlsx, so the type folder holds one file per account
                // for that period.
                string backupPathFile = "GSTR-2_" + txtAccountName.Text.ToString() + @"_" + period + ".xlsx";
                string backupPathFileDate = BackupLoc + backupPathFile;


                // File.Copy without the overwrite flag throws IOException when the target exists.
                // An earlier output is therefore deleted first, and every run starts from a fresh
                // template copy.
                if (File.Exists(backupPathFileDate))
                {
                    File.Delete(backupPathFileDate);
                    File.Copy(excelTemplatePath, backupPathFileDate);
                }
                else
                {
                    File.Copy(excelTemplatePath, backupPathFileDate);
                }



                // Assaign values to Object
                string InvType = cmbInvType.Text.ToString();

                // D is sent when ordering by date is chosen, otherwise N. The value reaches the
                // data layer only through the filter's OrderByFlag.
                string orderbyflag = "";
                if (rbtnOrderBydate.Checked)
                {
                    orderbyflag = "D";
                }
                else
                {
                    orderbyflag = "N";
                }
                // FromDate, ToDate and OrderByFlag are set once here and shared by every writer.
                // Each writer overwrites InvType and OtherRefNo before its own read, so the order
                // of the writers does not change what each one fetches.
                ObjInvoiceFilter.OrderByFlag = orderbyflag;
                ObjInvoiceFilter.FromDate = fromDate;
                ObjInvoiceFilter.ToDate = toDate;

                // The path is reassembled from the same parts, so it still names the template copy
                // made above.
                backupPathFileDate = BackupLoc + backupPathFile;
                // The copy is opened in place, and the writers save into this file, which becomes
                // the finished report.
                myExcelWorkbook = workbooks.Open(backupPathFileDate, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue);                                        

                // Each writer catches and logs its own exceptions. A failure on one sheet shows
                // its own message, the remaining writers still run and the success message below
                // still appears.
                Purchase_b2b_Excel_OCT_17(ref myExcelWorkbook, ObjInvoiceFilter);
                Purchase_cdnr_Excel_OCT_17(ref myExcelWorkbook, ObjInvoiceFilter);
                Purchase_b2bur_Excel_OCT_17(ref myExcelWorkbook, ObjInvoiceFilter);
                Purchase_cdnur_Excel_OCT_17(ref myExcelWorkbook, ObjInvoiceFilter);
                Purchase_hsnsum_Excel_OCT_17(ref myExcelWorkbook, ObjInvoiceFilter);


                // Closing the workbooks here releases the file before the folder is zipped. The
                // finally block closes them again, which covers the case where an exception
                // skipped this line.
                workbooks.Close();

                if (chkEmail.Checked)
                {
                    // Zipping and mailing happen only after the workbook is closed, so the archive
                    // contains the saved file.
                    ICSharpCode.SharpZipLib.Zip.FastZip fz = new ICSharpCode.SharpZipLib.Zip.FastZip();
                    // Dropping the trailing backslash turns X\March_25\GSTR - 2 (Version V_1.8)\
                    // into X\March_25\GSTR - 2 (Version V_1.8). Adding .zip then places the
                    // archive beside the folder rather than inside the folder being zipped.
                    BackupLoc = BackupLoc.Substring(0, BackupLoc.Length - 1);
                    // The true argument makes FastZip include subfolders of the type folder as
                    // well as its files.
                    fz.CreateZip(BackupLoc + ".zip", BackupLoc, true, "");
                    Send_Email(BackupLoc + ".zip", txtToMail.Text.ToString(), "GSTR-1 Excel");
                }

                // This message is shown once the writers return, even if one of them has already
                // shown and logged an error.
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            catch (Exception ex)
            {
                // The text has the form Err ~ <runtime type name> ~  GSTR2_ForExcel_OCT_17()  :
                // <message> Source : <source>. It is shown to the user and then written to the
                // exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Alerts are switched off first so that closing a workbook with unsaved changes
                // does not stop on a save prompt. Quit then ends the Excel instance started at the
                // top, on both the success and the failure path.
                excelApp.DisplayAlerts = false;
                workbooks.Close();
                excelApp.Quit();
            }
        }

        #endregion GSTR - 2 (Oct - 17)

        #region GSTR - 2A

        /// <summary>
        /// Follows the same flow as GSTR2_ForExcel_OCT_17 but for GSTR-2A. A single template is
        /// matched, and only when cmbInvType reads exactly GSTR - 2A; any other text leaves the
        /// path empty, and the copy fails into the catch. Only two sheet writers run,
        /// Purchase_b2b_GSTR2A and then Purchase_CDNR_GSTR2A, on the same open workbook.
        /// </summary>
        public void GSTR2A()
        {
            // As in the GSTR-2 method, Excel is created outside the try so the finally block can
            // always quit it.
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            Workbooks workbooks = excelApp.Workbooks;
            Workbook myExcelWorkbook;
            object misvalue = System.Reflection.Missing.Value;
            try
            {

                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;

                String month = fromDate.ToString("MMMM");
                String year = fromDate.ToString("yy");
                String period = month + "_" + year;
                if (amPeriod.Period == "MONTHWISE")
                {
                    if (amPeriod.MonthName == "-------All-------")
                    {
                        // With the all-months choice the label carries today's date, so folder and
                        // file names differ for each day the report is generated.
                        period = "All_Month_" + Program.CurrentYear + "_" + DateTime.Now.ToString("dd-MM-yyyy");
                    }
                }

                String BackupLoc = txtBackupLoc.Text.ToString();
                // cmbInvType's text becomes the last folder name, giving X\<period>\GSTR - 2A\.
                // The base path must therefore end with a backslash.
                BackupLoc = BackupLoc + period + @"\" + cmbInvType.Text.ToString() + @"\";
                if (!(Directory.Exists(BackupLoc)))
                {
                    Directory.CreateDirectory(BackupLoc);
                }

                String excelTemplatePath = "";

                if (cmbInvType.Text == "GSTR - 2A")
                {
                    // This template lives in its own GST_V1.5 folder, separate from both GSTR-2
                    // templates.
                    excelTemplatePath = AppDomain.CurrentDomain.BaseDirectory + @"GST_Reports\00_Template\GST_V1.5\GSTR2A.xlsx";
                }

                // The GSTR-2A file name differs from the GSTR-2 name only in its prefix, and the
                // two are written to different type folders.
                string backupPathFile = "GSTR-2A_" + txtAccountName.Text.ToString() + @"_" + period + ".xlsx";
                string backupPathFileDate = BackupLoc + backupPathFile;


                // Deleting first is needed because File.Copy does not overwrite an existing file.
                if (File.Exists(backupPathFileDate))
                {
                    File.Delete(backupPathFileDate);
                    File.Copy(excelTemplatePath, backupPathFileDate);
                }
                else
                {
                    File.Copy(excelTemplatePath, backupPathFileDate);
                }

                // Assaign values to Object
                string InvType = cmbInvType.Text.ToString();

                string orderbyflag = "";
                if (rbtnOrderBydate.Checked)
                {
                    orderbyflag = "D";
                }
                else
                {
                    orderbyflag = "N";
                }
                // Only the dates and the ordering flag are set on the filter here.
                ObjInvoiceFilter.OrderByFlag = orderbyflag;
                ObjInvoiceFilter.FromDate = fromDate;
                ObjInvoiceFilter.ToDate = toDate;

                backupPathFileDate = BackupLoc + backupPathFile;
                // The opened template copy is the file the two writers fill and save.
                myExcelWorkbook = workbooks.Open(backupPathFileDate, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue, misvalue);                                        

                // The b2b sheet is written before the CDNR sheet, and both writers use the
                // workbook opened above.
                Purchase_b2b_GSTR2A(ref myExcelWorkbook, ObjInvoiceFilter);
                Purchase_CDNR_GSTR2A(ref myExcelWorkbook, ObjInvoiceFilter);

                // The workbook is closed before zipping so the file is not held open by Excel.
                workbooks.Close();

                if (chkEmail.Checked)
                {
                    ICSharpCode.SharpZipLib.Zip.FastZip fz = new ICSharpCode.SharpZipLib.Zip.FastZip();
                    // Trimming the trailing backslash writes the archive next to the folder as
                    // X\<period>\GSTR - 2A.zip, not inside it.
                    BackupLoc = BackupLoc.Substring(0, BackupLoc.Length - 1);
                    fz.CreateZip(BackupLoc + ".zip", BackupLoc, true, "");
                    Send_Email(BackupLoc + ".zip", txtToMail.Text.ToString(), "GSTR-1 Excel");
                }

                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            catch (Exception ex)
            {
                // Same log format as the GSTR-2 method, with this method's name in place of the
                // other.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Runs on both paths, so the Excel instance started at the top is asked to quit
                // whether or not the export succeeded.
                excelApp.DisplayAlerts = false;
                workbooks.Close();
                excelApp.Quit();
            }
        }

        #endregion GSTR - 2A                

        /// <summary>
        /// Fills the b2b sheet from purchase rows read with InvType P, writing one sheet row per
        /// data row from row 5 downward. Rate, GSTIN, place of supply, type and cess fall back to
        /// defaults when their columns are empty. The bill, taxable and tax amounts are converted
        /// without a check, so an empty value throws FormatException, ends the loop and skips this
        /// method's save.
        /// </summary>
        public void Purchase_b2b_Excel_OCT_17(ref Microsoft.Office.Interop.Excel.Workbook myExcelWorkbook, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {


                // The sheet is found by name, so the template must contain a sheet called b2b. If
                // it does not, the lookup throws and this method only logs the error.
                Worksheet excelWorksheet_B2B = (Worksheet)myExcelWorkbook.Worksheets["b2b"];
                // Cells on a range are relative to its top-left cell, so Row 5 is sheet row 5 only
                // while the used range starts at A1.
                Excel.Range excelCell_B2B = excelWorksheet_B2B.UsedRange;

                DataTable dt = new DataTable();
                // b2b and cdnr share ReadAll_PurchaseList_GSTReport_B2b_cdnr and differ only in
                // InvType, which is P here and PR there. This value therefore decides which rows
                // come back.
                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "P";

                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2b_cdnr(ref dt, ObjInvoiceFilter);

                // Writing starts at row 5, leaving the rows above exactly as the template has
                // them.
                int Row = 5;


                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    /*1.GSTIN*/
                    String IM_CustGSTNo = "";

                    /*3.Invoice No*/
                    String Inv_No = "";

                    /*5.InvoiceDate*/
                    DateTime ImgDate;

                    /*6.Invoice Value*/
                    Double IM_BillAmt = 0;

                    /*7.Place of Supply*/
                    String Place_Of_Supply = "";

                    /*8.Reverse Charge*/
                    String IM_ReverseCharge = "N";

                    /*9.Invoice Type*/
                    String InvType = "Regular";

                    /*11.Rate*/
                    Double IM_GSTPer = 0;

                    /*12.Taxable value*/
                    Double TaxableAmt = 0;
                    // The IGST, CGST and SGST amounts go to columns 10 to 12 exactly as read, with
                    // no arithmetic between them or against the taxable value.
                    Double IM_GST = 0;
                    Double IM_CGST = 0;
                    Double IM_SGST = 0;

                    /*16.Cess Amount*/
                    Double IM_Others = 0;



                    Inv_No = dt.Rows[i]["IM_CustRefNo"].ToString();
                    // The date is parsed from its string form using the current culture. It is
                    // written back as text in dd-MMM-yyyy form: two-digit day, three-letter month
                    // and four-digit year.
                    ImgDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());                    
                    TaxableAmt = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                    IM_GST = Convert.ToDouble(dt.Rows[i]["IGSTAmt"].ToString());
                    IM_CGST = Convert.ToDouble(dt.Rows[i]["CGSTAmt"].ToString());
                    IM_SGST = Convert.ToDouble(dt.Rows[i]["SGSTAmt"].ToString());


                    // The DataRow indexer returns DBNull, not null, for an empty column, and
                    // DBNull.ToString is empty. The second test is therefore the one that skips
                    // missing values, here and in the checks below.
                    if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                    {
                        IM_GSTPer = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                    }
                    if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                    {
                        IM_CustGSTNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                    }
                    
                    if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                    {
                        // Place of supply is the code, a hyphen and the state name, so a code of
                        // 29 with the state name S gives 29-S. AD_GState is not checked, so a
                        // missing name leaves the code followed by a hyphen.
                        Place_Of_Supply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                    }
                    // Only a non-empty IM_Remarks3 changes the defaults of Regular and N.
                    // Registered maps to type Regular with reverse charge N. Any other text, such
                    // as Unregistered, maps to an empty type with reverse charge Y.
                    if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                    {
                        InvType = dt.Rows[i]["IM_Remarks3"].ToString();

                        if (InvType == "Registered")
                        {
                            InvType = "Regular";
                        }
                        else
                        {
                            InvType = "";
                        }

                        if (InvType == "Regular")
                        {
                            IM_ReverseCharge = "N";
                        }
                        else
                        {
                            IM_ReverseCharge = "Y";
                        }
                    }
                    if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                    {
                        IM_Others = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                    }

                    // Columns 1 to 13 carry row data and columns 14 to 18 hold the same values on
                    // every row. Amounts are written as doubles, but the zero placeholders are
                    // written as the text 0.00.
                    excelCell_B2B.Cells[Row, 1] = IM_CustGSTNo.ToString();
                    excelCell_B2B.Cells[Row, 2] = Inv_No.ToString();
                    excelCell_B2B.Cells[Row, 3] = ImgDate.ToString("dd-MMM-yyyy");
                    excelCell_B2B.Cells[Row, 4] = Convert.ToDouble(IM_BillAmt);
                    excelCell_B2B.Cells[Row, 5] = Place_Of_Supply.ToString();
                    excelCell_B2B.Cells[Row, 6] = IM_ReverseCharge.ToString();
                    excelCell_B2B.Cells[Row, 7] = InvType.ToString();
                    excelCell_B2B.Cells[Row, 8] = Convert.ToDouble(IM_GSTPer);
                    excelCell_B2B.Cells[Row, 9] = Convert.ToDouble(TaxableAmt);
                    excelCell_B2B.Cells[Row, 10] = Convert.ToDouble(IM_GST);
                    excelCell_B2B.Cells[Row, 11] = Convert.ToDouble(IM_CGST);
                    excelCell_B2B.Cells[Row, 12] = Convert.ToDouble(IM_SGST);
                    excelCell_B2B.Cells[Row, 13] = Convert.ToDouble(IM_Others);
                    excelCell_B2B.Cells[Row, 14] = "Ineligible";
                    excelCell_B2B.Cells[Row, 15] = "0.00";
                    excelCell_B2B.Cells[Row, 16] = "0.00";
                    excelCell_B2B.Cells[Row, 17] = "0.00";
                    excelCell_B2B.Cells[Row, 18] = "0.00";

                    // The counter moves only after a full row is written. A throw mid-row leaves a
                    // partly filled row in the open workbook, and the next writer that reaches its
                    // Save stores it.
                    Row = Row + 1;
                }

                // Save writes the whole workbook, including anything earlier writers put in their
                // sheets without saving.
                myExcelWorkbook.Save();
            }
            catch (Exception ex)
            {
                // Errors are shown and logged here rather than rethrown, which is why the calling
                // method goes on to the next sheet.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the b2bur sheet from ReadAll_PurchaseList_GSTReport_B2bur_cdnur with InvType P.
        /// Compared with b2b, column 1 holds CustName and column 6 holds a supply type derived from
        /// the IGST amount. The remaining columns shift left by one, so the fixed values occupy
        /// columns 13 to 17.
        /// </summary>
        public void Purchase_b2bur_Excel_OCT_17(ref Microsoft.Office.Interop.Excel.Workbook myExcelWorkbook, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {


                Worksheet excelWorksheet_B2B = (Worksheet)myExcelWorkbook.Worksheets["b2bur"];
                Excel.Range excelCell_B2B = excelWorksheet_B2B.UsedRange;

                DataTable dt = new DataTable();
                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "P";

                // b2bur and cdnur share this reader and differ only in InvType, which is P here
                // and PR in cdnur.
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2bur_cdnur(ref dt, ObjInvoiceFilter);

                int Row = 5;


                for (int i = 0; i < dt.Rows.Count; i++)
                {

                   /*1.Supplier Name*/
                    String CustName = "";

                    String IM_CustGSTNo = "";

                    /*3.Invoice No*/
                    String Inv_No = "";

                    /*5.InvoiceDate*/
                    DateTime ImgDate;

                    /*6.Invoice Value*/
                    Double IM_BillAmt = 0;

                    /*7.Place of Supply*/
                    String Place_Of_Supply = "";

                    /*8.Supply Type*/
                    String InvType = "Regular";                   

                    /*9.Rate*/
                    Double IM_GSTPer = 0;

                    /*10.Taxable value*/
                    Double TaxableAmt = 0;
                    Double IM_GST = 0;
                    Double IM_CGST = 0;
                    Double IM_SGST = 0;                                        

                    /*14.Cess Amount*/
                    Double IM_Others = 0;

                    Inv_No = dt.Rows[i]["IM_CustRefNo"].ToString();
                    ImgDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    TaxableAmt = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                    IM_GST = Convert.ToDouble(dt.Rows[i]["IGSTAmt"].ToString());
                    IM_CGST = Convert.ToDouble(dt.Rows[i]["CGSTAmt"].ToString());
                    IM_SGST = Convert.ToDouble(dt.Rows[i]["SGSTAmt"].ToString());
                    // CustName has no empty-value test, but DBNull.ToString is empty, so a missing
                    // name only leaves column 1 blank.
                    CustName = dt.Rows[i]["CustName"].ToString(); ;

                    if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                    {
                        IM_GSTPer = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                    }
                    if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                    {
                        IM_CustGSTNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                    }

                    if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                    {
                        Place_Of_Supply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                    }
                    if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                    {
                        InvType = dt.Rows[i]["IM_Remarks3"].ToString();

                        if (InvType == "Registered")
                        {
                            InvType = "Regular";
                        }
                        else
                        {
                            InvType = "";
                        }

                        
                    }
                    if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                    {
                        IM_Others = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                    }

                    excelCell_B2B.Cells[Row, 1] = CustName.ToString();
                    excelCell_B2B.Cells[Row, 2] = Inv_No.ToString();
                    excelCell_B2B.Cells[Row, 3] = ImgDate.ToString("dd-MMM-yyyy");
                    excelCell_B2B.Cells[Row, 4] = Convert.ToDouble(IM_BillAmt);
                    excelCell_B2B.Cells[Row, 5] = Place_Of_Supply.ToString();
                    // Any positive IGST marks the row Inter State, while zero or a negative amount
                    // gives Intra State. For example, IGST 18.00 gives Inter State, and IGST 0
                    // with CGST and SGST amounts gives Intra State.
                    if (IM_GST > 0)
                    {
                        excelCell_B2B.Cells[Row, 6] = "Inter State";
                    }
                    else
                    {
                        excelCell_B2B.Cells[Row, 6] = "Intra State";
                    }
                    
                    // The rate and the three tax amounts sit one column left of their b2b
                    // positions because this layout has no reverse-charge column.
                    excelCell_B2B.Cells[Row, 7] = Convert.ToDouble(IM_GSTPer);
                    excelCell_B2B.Cells[Row, 8] = Convert.ToDouble(TaxableAmt);
                    excelCell_B2B.Cells[Row, 9] = Convert.ToDouble(IM_GST);
                    excelCell_B2B.Cells[Row, 10] = Convert.ToDouble(IM_CGST);
                    excelCell_B2B.Cells[Row, 11] = Convert.ToDouble(IM_SGST);
                    excelCell_B2B.Cells[Row, 12] = Convert.ToDouble(IM_Others);
                    excelCell_B2B.Cells[Row, 13] = "Ineligible";
                    excelCell_B2B.Cells[Row, 14] = "0.00";
                    excelCell_B2B.Cells[Row, 15] = "0.00";
                    excelCell_B2B.Cells[Row, 16] = "0.00";
                    excelCell_B2B.Cells[Row, 17] = "0.00";                   

                    Row = Row + 1;
                }

                // The save happens only after every row is written, so an exception inside the
                // loop leaves this sheet unsaved until a later writer saves the workbook.
                myExcelWorkbook.Save();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the cdnr sheet from the B2b_cdnr reader with InvType PR. Columns 6 to 8 are fixed
        /// to N, C and 01-Sales Return on every row. The referenced invoice numbers and dates go to
        /// columns 4 and 5, and the amounts start at column 10.
        /// </summary>
        public void Purchase_cdnr_Excel_OCT_17(ref Microsoft.Office.Interop.Excel.Workbook myExcelWorkbook, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {

                Worksheet excelWorksheet_cdnr = (Worksheet)myExcelWorkbook.Worksheets["cdnr"];
                Excel.Range excelCell_cdnr = excelWorksheet_cdnr.UsedRange;
                DataTable dt = new DataTable();
                // PR is the only filter change from the b2b call to the same reader.
                ObjInvoiceFilter.InvType = "PR";
                ObjInvoiceFilter.OtherRefNo = "P";
                
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2b_cdnr(ref dt, ObjInvoiceFilter);
                int RowCdnr = 5;


                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    /*1.GSTIN*/
                    String IM_CustGSTNo = "";

                    /*3.Invoice No*/
                    String Inv_No = "";

                    /*5.InvoiceDate*/
                    DateTime ImgDate;

                    /*6.Invoice Value*/
                    Double IM_BillAmt = 0;

                    /*7.Place of Supply*/
                    String Place_Of_Supply = "";

                    /*8.Reverse Charge*/
                    String IM_ReverseCharge = "Regular";
                   
                    /*10.Note No*/
                    String InvNo = "";

                    /*11.Note Date*/
                    String InvDate = "";

                    /*13.Rate*/
                    Double IM_GSTPer = 0;

                    /*14.Taxable value*/
                    Double TaxableAmt = 0;
                    Double IM_GST = 0;
                    Double IM_CGST = 0;
                    Double IM_SGST = 0;
                    /*18.Cess Amount*/
                    Double IM_Others = 0;


                    Inv_No = dt.Rows[i]["IM_CustRefNo"].ToString();
                    ImgDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());                    
                    TaxableAmt = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                    IM_GST = Convert.ToDouble(dt.Rows[i]["IGSTAmt"].ToString());
                    IM_CGST = Convert.ToDouble(dt.Rows[i]["CGSTAmt"].ToString());
                    IM_SGST = Convert.ToDouble(dt.Rows[i]["SGSTAmt"].ToString());

                    // The referenced invoice number and date are copied only when AgainInvNo has a
                    // value. AgainInvDate is taken as text and is not reformatted the way IM_Date
                    // is.
                    if (dt.Rows[i]["AgainInvNo"] != null && dt.Rows[i]["AgainInvNo"].ToString() != "")
                    {
                        InvNo = dt.Rows[i]["AgainInvNo"].ToString();
                        InvDate = dt.Rows[i]["AgainInvDate"].ToString();

                        // A list such as A1,A2 with dates d1,d2 becomes A1  A2 and d1  d2, which
                        // keeps every referenced invoice in one cell. The dates are changed only
                        // when the numbers contain a comma.
                        if (InvNo.Contains(','))
                        {
                            InvNo = InvNo.Replace(",", "  ");
                            InvDate = InvDate.Replace(",", "  ");
                        }
                    }

                    if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                    {
                        IM_GSTPer = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                    }
                    if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                    {
                        IM_CustGSTNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                    }

                    if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                    {
                        Place_Of_Supply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                    }
                    if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                    {
                        IM_ReverseCharge = dt.Rows[i]["IM_Remarks3"].ToString();

                        if (IM_ReverseCharge == "Registered")
                        {
                            IM_ReverseCharge = "Regular";
                        }
                        else
                        {
                            IM_ReverseCharge = "";
                        }                        
                    }
                    if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                    {
                        IM_Others = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                    }

                    
                    excelCell_cdnr.Cells[RowCdnr, 1] = IM_CustGSTNo.ToString();
                    excelCell_cdnr.Cells[RowCdnr, 2] = Inv_No.ToString();
                    excelCell_cdnr.Cells[RowCdnr, 3] = ImgDate.ToString("dd-MMM-yyyy");
                    excelCell_cdnr.Cells[RowCdnr, 4] = InvNo.ToString();
                    excelCell_cdnr.Cells[RowCdnr, 5] = InvDate.ToString();
                    // These three columns do not depend on the row; every note is written with the
                    // same three values.
                    excelCell_cdnr.Cells[RowCdnr, 6] = "N";
                    excelCell_cdnr.Cells[RowCdnr, 7] = "C";
                    excelCell_cdnr.Cells[RowCdnr, 8] = "01-Sales Return";
                    // The supply type follows the IGST amount exactly as in b2bur.
                    if (IM_GST > 0)
                    {
                        excelCell_cdnr.Cells[RowCdnr, 9] = "Inter State";
                    }
                    else
                    {
                        excelCell_cdnr.Cells[RowCdnr, 9] = "Intra State";
                    }
                    
                    // The note's own bill amount lands after the supply type column, unlike b2b,
                    // where it sits in column 4.
                    excelCell_cdnr.Cells[RowCdnr, 10] = Convert.ToDouble(IM_BillAmt);
                    excelCell_cdnr.Cells[RowCdnr, 11] = Convert.ToDouble(IM_GSTPer);
                    excelCell_cdnr.Cells[RowCdnr, 12] = Convert.ToDouble(TaxableAmt);
                    excelCell_cdnr.Cells[RowCdnr, 13] = Convert.ToDouble(IM_GST);
                    excelCell_cdnr.Cells[RowCdnr, 14] = Convert.ToDouble(IM_CGST);
                    excelCell_cdnr.Cells[RowCdnr, 15] = Convert.ToDouble(IM_SGST);
                    excelCell_cdnr.Cells[RowCdnr, 16] = Convert.ToDouble(IM_Others);
                    excelCell_cdnr.Cells[RowCdnr, 17] = "Ineligible";
                    excelCell_cdnr.Cells[RowCdnr, 18] = "0.00";
                    excelCell_cdnr.Cells[RowCdnr, 19] = "0.00";
                    excelCell_cdnr.Cells[RowCdnr, 20] = "0.00";
                    excelCell_cdnr.Cells[RowCdnr, 21] = "0.00";

                    // The counter advances once per data row, so sheet rows stay aligned with the
                    // reader's ordering.
                    RowCdnr = RowCdnr + 1;
                }

                myExcelWorkbook.Save();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the cdnur sheet from the B2bur_cdnur reader with InvType PR. Unlike cdnr, it
        /// starts with the invoice number in column 1 and has no GSTIN column. Column 9 is not
        /// written, so it keeps whatever the template holds there. Amounts go to columns 10 to 16
        /// and fixed values to columns 17 to 21.
        /// </summary>
        public void Purchase_cdnur_Excel_OCT_17(ref Microsoft.Office.Interop.Excel.Workbook myExcelWorkbook, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {

                Worksheet excelWorksheet_cdnur = (Worksheet)myExcelWorkbook.Worksheets["cdnur"];
                Excel.Range excelCell_cdnur = excelWorksheet_cdnur.UsedRange;
                DataTable dt = new DataTable();
                // This is the same reader as b2bur; PR instead of P decides which rows come back.
                ObjInvoiceFilter.InvType = "PR";
                ObjInvoiceFilter.OtherRefNo = "P";

                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2bur_cdnur(ref dt, ObjInvoiceFilter);
                int RowCdnr = 5;


                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    /*1.GSTIN*/
                    String IM_CustGSTNo = "";

                    /*3.Invoice No*/
                    String Inv_No = "";

                    /*5.InvoiceDate*/
                    DateTime ImgDate;

                    /*6.Invoice Value*/
                    Double IM_BillAmt = 0;

                    /*7.Place of Supply*/
                    String Place_Of_Supply = "";

                    /*8.Reverse Charge*/
                    String IM_ReverseCharge = "Regular";

                    /*10.Note No*/
                    String InvNo = "";

                    /*11.Note Date*/
                    String InvDate = "";

                    /*12.Rate*/
                    Double IM_GSTPer = 0;

                    /*13.Taxable value*/
                    Double TaxableAmt = 0;
                    Double IM_GST = 0;
                    Double IM_CGST = 0;
                    Double IM_SGST = 0;                   

                    /*17.Cess Amount*/
                    Double IM_Others = 0;


                    Inv_No = dt.Rows[i]["IM_CustRefNo"].ToString();
                    ImgDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    TaxableAmt = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                    IM_GST = Convert.ToDouble(dt.Rows[i]["IGSTAmt"].ToString());
                    IM_CGST = Convert.ToDouble(dt.Rows[i]["CGSTAmt"].ToString());
                    IM_SGST = Convert.ToDouble(dt.Rows[i]["SGSTAmt"].ToString());

                    // Comma-separated referenced invoice numbers and dates are joined with double
                    // spaces, as in cdnr.
                    if (dt.Rows[i]["AgainInvNo"] != null && dt.Rows[i]["AgainInvNo"].ToString() != "")
                    {
                        InvNo = dt.Rows[i]["AgainInvNo"].ToString();
                        InvDate = dt.Rows[i]["AgainInvDate"].ToString();

                        if (InvNo.Contains(','))
                        {
                            InvNo = InvNo.Replace(",", "  ");
                            InvDate = InvDate.Replace(",", "  ");
                        }
                    }

                    if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                    {
                        IM_GSTPer = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                    }
                    if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                    {
                        IM_CustGSTNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                    }

                    if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                    {
                        Place_Of_Supply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                    }
                    if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                    {
                        IM_ReverseCharge = dt.Rows[i]["IM_Remarks3"].ToString();

                        if (IM_ReverseCharge == "Registered")
                        {
                            IM_ReverseCharge = "Regular";
                        }
                        else
                        {
                            IM_ReverseCharge = "";
                        }
                    }
                    if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                    {
                        IM_Others = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                    }

                    // Column 1 holds the invoice number because this layout has no GSTIN column.
                    excelCell_cdnur.Cells[RowCdnr, 1] = Inv_No.ToString();
                    excelCell_cdnur.Cells[RowCdnr, 2] = ImgDate.ToString("dd-MMM-yyyy");
                    excelCell_cdnur.Cells[RowCdnr, 3] = InvNo.ToString();
                    excelCell_cdnur.Cells[RowCdnr, 4] = InvDate.ToString();
                    excelCell_cdnur.Cells[RowCdnr, 5] = "N";
                    excelCell_cdnur.Cells[RowCdnr, 6] = "C";
                    excelCell_cdnur.Cells[RowCdnr, 7] = "01-Sales Return";
                    // Any positive IGST again selects Inter State, here written to column 8.
                    if (IM_GST > 0)
                    {
                        excelCell_cdnur.Cells[RowCdnr, 8] = "Inter State";
                    }
                    else
                    {
                        excelCell_cdnur.Cells[RowCdnr, 8] = "Intra State";
                    }


                    excelCell_cdnur.Cells[RowCdnr, 10] = Convert.ToDouble(IM_BillAmt);
                    excelCell_cdnur.Cells[RowCdnr, 11] = Convert.ToDouble(IM_GSTPer);
                    excelCell_cdnur.Cells[RowCdnr, 12] = Convert.ToDouble(TaxableAmt);
                    excelCell_cdnur.Cells[RowCdnr, 13] = Convert.ToDouble(IM_GST);
                    excelCell_cdnur.Cells[RowCdnr, 14] = Convert.ToDouble(IM_CGST);
                    excelCell_cdnur.Cells[RowCdnr, 15] = Convert.ToDouble(IM_SGST);
                    excelCell_cdnur.Cells[RowCdnr, 16] = Convert.ToDouble(IM_Others);
                    excelCell_cdnur.Cells[RowCdnr, 17] = "Ineligible";
                    excelCell_cdnur.Cells[RowCdnr, 18] = "0.00";
                    excelCell_cdnur.Cells[RowCdnr, 19] = "0.00";
                    excelCell_cdnur.Cells[RowCdnr, 20] = "0.00";
                    excelCell_cdnur.Cells[RowCdnr, 21] = "0.00";

                    RowCdnr = RowCdnr + 1;
                }

                // This is the last save in GSTR2_ForExcel_OCT_17's run order before the hsnsum
                // writer, and it writes every sheet filled so far.
                myExcelWorkbook.Save();
            }
            catch (Exception ex)
            {
                // As in the other writers, the error is shown and logged without rethrowing, so
                // the caller continues with its next step.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }                
    }
}
