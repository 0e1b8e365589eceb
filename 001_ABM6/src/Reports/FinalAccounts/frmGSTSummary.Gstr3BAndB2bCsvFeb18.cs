/*
 * Produces GST return files for the period chosen on the form. In the GSTR-3B flow,
 * GSTR3B_JAN_18_Excel copies an Excel template into a folder for the period and invoice type, and
 * opens the copy through Excel Interop. GSTR3B_Excel then fills fixed cells of the "GSTR-3B" sheet
 * from ledger totals and saves the copy, after which it can be e-mailed. In the GSTR-1 flow,
 * GSTR1_ForCSV_Feb_18 copies section CSV templates into a CSV_Files folder. The b2b, b2cl and b2cs
 * helpers below, plus cdnr, cdnur and hsn helpers, rewrite their sections from invoice rows; the
 * flow can also zip and e-mail the result. The helpers log and rethrow, so the outer method's
 * catch shows the one error message and no success message follows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Linq;
using ABM6_Reports.DataLayer;

using Excel = Microsoft.Office.Interop.Excel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.IO;
using System.Net.Mail;

using Weldano;
using ABM6_Reports.Defination;
using ICSharpCode.SharpZipLib.Zip;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        #region GSTR3 EXCEL
        /// <summary>
        /// Builds the GSTR-3B workbook. The path is the backup location, then a folder for the
        /// period, then a folder named after the selected invoice type. The template is copied
        /// there, GSTR3B_Excel fills and saves the copy, and it can then be e-mailed.
        /// </summary>
        public void GSTR3B_JAN_18_Excel()
        {
            // Excel is started before the try block so the finally block can always quit it, even
            // when copying or opening fails.
            Microsoft.Office.Interop.Excel.Application XcelObj = new Microsoft.Office.Interop.Excel.Application();
            Excel.Workbooks books = (Excel.Workbooks)XcelObj.Workbooks;
            Excel.Workbook selectedWorkbook;
            // Missing.Value stands in for every optional argument of Workbooks.Open, so Excel
            // applies its own defaults.
            object m = Missing.Value;
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;



                // The folder name comes from the start of the period. For example, a FromDate in
                // March 2018 gives "March" and "18", so the folder is "March_18".
                string MonthName = FromDate.ToString("MMMM");
                string Year = FromDate.ToString("yy");

                string FileName = MonthName + "_" + Year;

                // When the whole year is chosen month-wise, the name becomes "All_Month_", then
                // the current year, then today's date as dd-MM-yyyy. A rerun on the same day
                // therefore reuses the same folder, while a run on a later day gets a new one.
                if (amPeriod.Period == "MONTHWISE")
                {
                    if (amPeriod.MonthName == "-------All-------")
                    {
                        FileName = "All_Month_" + Program.CurrentYear + "_" + DateTime.Now.ToString("dd-MM-yyyy");
                    }
                }


                // The backup location is joined with no separator, so it must end with a
                // backslash. The finished path ends with one too, so a file name can be appended
                // directly.
                string FromPath = txtBackupLoc.Text.ToString();
                FromPath = FromPath + FileName + "\\" + cmbInvType.Text.ToString() + "\\";

                // CreateDirectory also creates any missing parent folders, so a fresh backup
                // location works on the first run.
                if (!System.IO.Directory.Exists(FromPath))
                {
                    System.IO.Directory.CreateDirectory(FromPath);
                }
              
                string FilenamePath = "GSTR3B_" + txtAccountName.Text.ToString() + "_" + FileName + ".xlsx";

                string SourcePath = "";
                // Only the exact combo text "GSTR3B V_3.0" selects the V3.0 template. Any other
                // selection gets the V4.0 template.
                if (cmbInvType.Text == "GSTR3B V_3.0")
                {
                    SourcePath = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\GSTR3B_Excel_Utility\\GSTR3B_Excel_Utility_V3.0.xlsx";
                }
                else
                {
                    SourcePath = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\GSTR3B_Excel_Utility\\GSTR3B_Excel_Utility_V4.0.xlsx";
                }
              

                String CopyTo = FromPath + FilenamePath;

                // File.Copy without an overwrite flag throws when the target exists, so an earlier
                // output is deleted first and each run starts again from a clean template.
                if (File.Exists(CopyTo))
                {
                    File.Delete(CopyTo);
                    File.Copy(SourcePath, CopyTo);

                }
                else
                {
                    File.Copy(SourcePath, CopyTo);

                }


                string InvType = cmbInvType.Text.ToString();

                string OrderByFlag = "";

                // The order flag is "D" when ordering by date and "N" otherwise. It travels to the
                // data layer inside the filter along with the period dates.
                if (rbtnOrderBydate.Checked)
                {
                    OrderByFlag = "D";
                }
                else
                {
                    OrderByFlag = "N";
                }

                ObjInvoiceFilter.OrderByFlag = OrderByFlag;
                ObjInvoiceFilter.FromDate = FromDate;
                ObjInvoiceFilter.ToDate = ToDate;

                // From here on, FilenamePath holds the full path. It is used both to open the
                // workbook and as the e-mail attachment.
                FilenamePath = FromPath + FilenamePath;

                // The copy is opened, not the template, so the template under the application
                // folder is never changed.
                selectedWorkbook = books.Open(FilenamePath, m, m, m, m, m, m, m, m, m, m, m, m, m, m);
                // The workbook is passed by ref. GSTR3B_Excel writes to it and saves it before
                // control returns here.
                GSTR3B_Excel(ref selectedWorkbook, ObjInvoiceFilter);

                // The workbook has already been saved inside GSTR3B_Excel, so the file on disk
                // holds the filled values before it is closed and attached.
                XcelObj.Workbooks.Close();


                if (chkEmail.Checked == true)
                {
                    Send_Email(FilenamePath, txtToMail.Text.ToString(), "3B Report");
                }
                // This line is reached only when nothing threw, because GSTR3B_Excel rethrows
                // after logging.
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {

                // The message has the form "Err ~ class ~ method() : message Source : source". It
                // is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
            finally
            {
                // Alerts are turned off before Quit so Excel does not stop on a prompt, such as
                // one about unsaved changes, while shutting down.
                XcelObj.DisplayAlerts = false;
                XcelObj.Quit();
            }
        }

        /// <summary>
        /// Fills the GSTR-3B sheet of an open workbook from one set of ledger totals, plus an
        /// optional list of rows per state, and saves it. A missing "GSTR-3B" sheet or a failing
        /// data call is logged and rethrown to the caller. Cell indices are row then column, and
        /// they count from the first cell of the sheet's used range.
        /// </summary>
        public void GSTR3B_Excel(ref Microsoft.Office.Interop.Excel.Workbook myExcelWorkbook, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {

                Microsoft.Office.Interop.Excel.Worksheet myExcelWorksheet = (Microsoft.Office.Interop.Excel.Worksheet)myExcelWorkbook.Worksheets["GSTR-3B"];
                // Cells on a Range count from that range's top-left cell. The fixed coordinates
                // below therefore match sheet rows and columns only while the template's used
                // range starts at A1.
                Microsoft.Office.Interop.Excel.Range xlRange = (Microsoft.Office.Interop.Excel.Range)myExcelWorksheet.UsedRange;

                rptGST rptdata = new rptGST();

                if (rdsp.Checked)
                {
                    rptdata = ObjLedgerDL.Insert_Data_In_Rpt_GST3B_Excel_F2_111018(amPeriod.FromDate, amPeriod.ToDate);
                }
                else
                {
                    rptdata = ObjLedgerDL.Insert_Data_In_Rpt_GST3B_Excel_F2_111018(amPeriod.FromDate, amPeriod.ToDate);
                }
                // These are the header cells. Row 5 holds the account name in column 3 and the
                // year in column 7; row 6 holds the company in column 3 and the month in column 7.
                // The year loses its "-20", so "2017-2018" becomes "2017-18".
                xlRange.Cells[5, 3] = txtAccountName.Text.ToString();
                // The month name follows the current culture of the machine, so it appears in that
                // language.
                string monthName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(amPeriod.FromDate.Month);
                xlRange.Cells[6, 3] = Program.oGlobal.CmpName;
                xlRange.Cells[5, 3] = txtAccountName.Text.ToString();
                xlRange.Cells[5, 7] = Program.CurrentYear.Replace("-20", "-");
                xlRange.Cells[6, 7] = monthName;

                // Row 11 receives the taxable value and the IGST, CGST and cess amounts in columns
                // 3, 4, 5 and 7. Column 6 is not written and keeps whatever the template holds.
                xlRange.Cells[11, 3] = rptdata.ITaxable__G_ITaxable;
                xlRange.Cells[11, 4] = rptdata.IIGST__G_IIGST;
                xlRange.Cells[11, 5] = rptdata.ICGST__G_ICGST;
                xlRange.Cells[11, 7] = rptdata.ICessAmt__G_ICessAmt;

                // Row 12 receives only the taxable value, IGST and cess. Its CGST column keeps the
                // template's content.
                xlRange.Cells[12, 3] = rptdata.I1Taxable__G_I1Taxable;
                xlRange.Cells[12, 4] = rptdata.I1IGST__G_I1IGST;

                xlRange.Cells[12, 7] = rptdata.I1CessAmt__G_I1CessAmt;

                xlRange.Cells[14, 3] = rptdata.PRTaxable__G_PRTaxable;
                xlRange.Cells[14, 4] = rptdata.PRIGST__G_PRIGST;
                xlRange.Cells[14, 5] = rptdata.PRCGST__G_PRCGST;
                xlRange.Cells[14, 7] = rptdata.PRCessAmt__G_PRCessAmt;

                // Row 15 holds the taxable total from the UR fields. The same total decides below
                // whether the per-state detail rows are filled.
                xlRange.Cells[15, 3] = rptdata.ITaxableUR__G_ITaxableUR;

                // Row 24 takes the SR IGST, CGST and cess amounts in columns 3, 4 and 6.
                xlRange.Cells[24, 3] = rptdata.SRIGST__G_SRIGST;
                xlRange.Cells[24, 4] = rptdata.SRCGST__G_SRCGST;
                xlRange.Cells[24, 6] = rptdata.SRCessAmt__G_SRCessAmt;
                xlRange.Cells[14, 3] = rptdata.SRTaxable__G_SRTaxable;
                xlRange.Cells[14, 4] = rptdata.SRIGST__G_SRIGST;
                xlRange.Cells[14, 5] = rptdata.SRCGST__G_SRCGST;
                xlRange.Cells[14, 7] = rptdata.SRCessAmt__G_SRCessAmt;

                // Each tax cell in row 26 is the sum of four sources: the P, J, E and PUR fields.
                // For example, IGST values of 100, 20, 0 and 5 write 125 in column 3. CGST goes to
                // column 4 and cess to column 6.
                xlRange.Cells[26, 3] = rptdata.PIGST__G_PIGST + rptdata.JIGST__G_JIGST + rptdata.EIGST__G_EIGST + rptdata.PIGSTUR__G_PIGSTUR;
                xlRange.Cells[26, 4] = rptdata.PCGST__G_PCGST + rptdata.JCGST__G_JCGST + rptdata.ECGST__G_ECGST + rptdata.PCGSTUR__G_PCGSTUR;
                xlRange.Cells[26, 6] = rptdata.PCessAmt__G_PCessAmt + rptdata.JCessAmt__G_JCessAmt + rptdata.ECessAmt__G_ECessAmt + rptdata.PCessAmtUR__G_PCessAmtUR;

                // The detail list is fetched only when the UR taxable total is above zero. A zero
                // or negative total leaves the rows from 79 down as the template has them.
                if (rptdata.ITaxableUR__G_ITaxableUR > 0)
                {
                    List<rptGST> myList = new List<rptGST>();
                    myList = ObjLedgerDL.Insert_Data_In_Rpt_GST3B_Excel_F2_111018_detail(amPeriod.FromDate, amPeriod.ToDate);
                    // Each entry writes one row starting at row 79, so entry 0 goes to row 79 and
                    // entry 2 to row 81. Column 2 holds the state, column 3 the taxable value and
                    // column 4 the IGST. Nothing limits the count, so a long list keeps writing
                    // into the rows below.
                    for (int i = 0; i < myList.Count; i++)
                    {
                        xlRange.Cells[79 + i, 2] = myList[i].state;
                        xlRange.Cells[79 + i, 3] = myList[i].ITaxableUR__G_ITaxableUR;
                        xlRange.Cells[79 + i, 4] = myList[i].IIGSTUR__G_IIGSTUR;
                    }
                }

                // Save writes back to the file the caller opened, which is the copy in the output
                // folder.
                myExcelWorkbook.Save();
            }
            catch (Exception Ex)
            {
                // This catch logs the error, then rethrows it so the caller shows it once and does
                // not send the e-mail or show "Success....".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }
        #endregion




        /// <summary>
        /// Builds the GSTR-1 CSV set in the folder month_year, then invoice type, then CSV_Files,
        /// under the backup location. Unchanged sections are copied from the template folder with
        /// overwrite. Data sections are regenerated by the helper methods, and the Excel workbook
        /// template is copied alongside. Unlike the 3B flow, an all-month choice gets no special
        /// folder name.
        /// </summary>
        public void GSTR1_ForCSV_Feb_18()
        {
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                DateTime FromDate = amPeriod.FromDate;

                DateTime ToDate = amPeriod.ToDate;

                string MonthName = FromDate.ToString("MMMM");

                string Year = FromDate.ToString("yy");

                string FromPath = txtBackupLoc.Text.ToString();
                // For example, a February 2018 period gives "February_18", then the invoice type,
                // then "CSV_Files" under the backup location.
                FromPath = FromPath + MonthName + "_" + Year + "\\" + cmbInvType.Text.ToString() + "\\CSV_Files\\";
                if (!System.IO.Directory.Exists(FromPath))
                {
                    System.IO.Directory.CreateDirectory(FromPath);
                }


                string SourcedPath = "";

                if (cmbInvType.Text == "GSTR - 1 (GST Offline Tool V_1.5 ~ Feb. 10)")
                {
                    SourcedPath = AppDomain.CurrentDomain.BaseDirectory +
                        "GST_Reports\\00_Template\\GST_V1.5\\Section_wise_CSV_files\\GSTR1\\";
                }
                string InvType = cmbInvType.Text.ToString();
                string OrderByFlag = "";

                if (rbtnOrderBydate.Checked)
                {
                    OrderByFlag = "D";
                }
                else
                {
                    OrderByFlag = "N";
                }
                ObjInvoiceFilter.OrderByFlag = OrderByFlag;
                ObjInvoiceFilter.FromDate = FromDate;
                ObjInvoiceFilter.ToDate = ToDate;



                // These sections are copied unchanged from the template folder. Passing true to
                // File.Copy replaces any file left by an earlier run.
                String CopyTo = FromPath + "at.csv";
                File.Copy(SourcedPath + "at.csv", CopyTo, true);
                CopyTo = FromPath + "ata.csv";
                File.Copy(SourcedPath + "ata.csv", CopyTo, true);
                CopyTo = FromPath + "atadj.csv";
                File.Copy(SourcedPath + "atadj.csv", CopyTo, true);
                CopyTo = FromPath + "atadja.csv";
                File.Copy(SourcedPath + "atadja.csv", CopyTo, true);



                // Each helper receives the template folder as FromPath and the output folder as
                // ToPath. All helpers share one filter instance, and the shown helpers overwrite
                // its InvType and OtherRefNo. A later helper therefore sees whatever the previous
                // one left, unless it sets them itself.
                Invoice_b2b_CSV_Feb_18(ObjInvoiceFilter, SourcedPath, FromPath);

                CopyTo = FromPath + "b2ba.csv";
                File.Copy(SourcedPath + "b2ba.csv", CopyTo, true);

                Invoice_b2cl_CSV_Feb_18(ObjInvoiceFilter, SourcedPath, FromPath);
                CopyTo = FromPath + "b2cla.csv";
                File.Copy(SourcedPath + "b2cla.csv", CopyTo, true);

                Invoice_b2cs_CSV_Feb_18(ObjInvoiceFilter, SourcedPath, FromPath);
                CopyTo = FromPath + "b2csa.csv";
                File.Copy(SourcedPath + "b2csa.csv", CopyTo, true);

                Invoice_cdnr_CSV_Feb_18(ObjInvoiceFilter, SourcedPath, FromPath);
                CopyTo = FromPath + "cdnra.csv";
                File.Copy(SourcedPath + "cdnra.csv", CopyTo, true);
                Invoice_cdnur_CSV_Feb_18(ObjInvoiceFilter, SourcedPath, FromPath);
                CopyTo = FromPath + "cdnura.csv";
                File.Copy(SourcedPath + "cdnura.csv", CopyTo, true);

                CopyTo = FromPath + "docs.csv";
                File.Copy(SourcedPath + "docs.csv", CopyTo, true);
                CopyTo = FromPath + "exemp.csv";
                File.Copy(SourcedPath + "exemp.csv", CopyTo, true);
                CopyTo = FromPath + "exp.csv";
                File.Copy(SourcedPath + "exp.csv", CopyTo, true);
                CopyTo = FromPath + "expa.csv";
                File.Copy(SourcedPath + "expa.csv", CopyTo, true);


                Invoice_hsn_CSV_Feb_18(ObjInvoiceFilter, SourcedPath, FromPath);


                // SourcedPath is reused here to hold the workbook template's full file path, so it
                // can no longer serve as the template folder after this point.
                SourcedPath = AppDomain.CurrentDomain.BaseDirectory +
                        "GST_Reports\\00_Template\\GST_V1.5\\GSTR1_Excel_Workbook_Template_V1.5.xlsx";
                CopyTo = FromPath + "GSTR1_Excel_Workbook_Template_V1.5.xlsx";

                String CopyTo22 = FromPath + "GSTR1_Excel_Workbook_Template_V1.5.xlsx";
                // CopyTo and CopyTo22 are the same path. The old file is deleted first because
                // this File.Copy call does not overwrite.
                if (File.Exists(CopyTo))
                {
                    File.Delete(CopyTo);
                    File.Copy(SourcedPath, CopyTo22);
                }
                else
                {
                    File.Copy(SourcedPath, CopyTo22);
                }



                if (chkEmail.Checked == true)
                {
                    // The trailing backslash is trimmed so the archive sits beside the folder, not
                    // inside it. For example, "...\CSV_Files\" gives "...\CSV_Files.zip". Passing
                    // true makes CreateZip include subfolders.
                    FastZip fz = new FastZip();
                    FromPath = FromPath.Substring(0, FromPath.Length - 1);
                    fz.CreateZip(FromPath + ".zip", FromPath, true, "");

                    Send_Email(FromPath + ".zip", txtToMail.Text.ToString(), "GSTR-1 CSV");
                }
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {

                // Exceptions rethrown by the helpers end up here. A failing section therefore
                // stops every later section, the zip, the e-mail and the success message.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Writes the b2b section: it copies the template b2b.csv into the output folder and then
        /// rewrites that file with a header and one line per invoice row from the data layer. Every
        /// field, including the last one, is followed by a comma, so each line ends with an empty
        /// trailing field.
        /// </summary>
        public void Invoice_b2b_CSV_Feb_18(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string CopyTo = ToPath + "b2b.csv";
                FromPath = FromPath + "b2b.csv";
                if (File.Exists(CopyTo))
                {
                    File.Delete(CopyTo);
                    File.Copy(FromPath, CopyTo);
                }
                else
                {
                    File.Copy(FromPath, CopyTo);

                }

                DataTable dt = new DataTable();

                // Both filter fields are set to "I" before the read. This also changes the shared
                // filter object that the caller passes on to the next helpers.
                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";

                // The data layer fills dt through the ref parameter, and the loop below reads it
                // by column name.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_B2b_cdnr_110918(ref dt, ObjInvoiceFilter);

                // A StreamWriter opened on a path truncates the existing file. The header and rows
                // written here therefore replace the template copy made above.
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(CopyTo))
                {
                    file.Write("GSTIN/UIN of Recipient,");
                    file.Write("Receiver Name,");
                    file.Write("Invoice Number,");
                    file.Write("Invoice date,");
                    file.Write("Invoice Value,");
                    file.Write("Place Of Supply,");
                    file.Write("Reverse Charge,");
                    file.Write("Invoice Type,");
                    file.Write("E-Commerce GSTIN,");
                    file.Write("Rate,");
                    file.Write("Applicable % of Tax Rate,");
                    file.Write("Taxable Value,");
                    file.Write("Cess Amount,");

                    file.WriteLine();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // These defaults are reset for every row, so a value found in one row
                        // never carries over to the next.
                        string GstNo = "";
                        string ReverseCharge = "N";
                        string InvosieType = "Regular";
                        string Place_of_Supply = "";
                        string Invoice_Number = "";
                        string CustName = "";
                        DateTime InvoieDate;
                        Double IM_BillAmt = 0;
                        Double GSTPer = 0;
                        Double TaxablAmt = 0;
                        // With the prefix option on, the prefix and the number are joined with a
                        // hyphen, so "INV" and "12" give "INV-12".
                        if (chkPrefix.Checked)
                        {
                            Invoice_Number = dt.Rows[i]["IM_Prefix"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        else
                        {
                            Invoice_Number = dt.Rows[i]["IM_InvoiceNo"].ToString();
                        }

                        // The date and the two amounts have no empty-value guard. An empty or
                        // unparsable value throws, which aborts the whole section and, through the
                        // rethrow, the whole export.
                        InvoieDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                        IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                        TaxablAmt = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                        // A database null in a DataRow is DBNull, whose ToString is empty. This
                        // check therefore keeps such a row at a rate of 0 instead of failing.
                        if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                        {
                            GSTPer = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                        }

                        if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {

                            GstNo = dt.Rows[i]["AD_CGSTNo"].ToString();

                        }

                        // Place of supply is the state code, a hyphen, then the state name. For
                        // example, code 27 and state name X give "27-X". Without a state code the
                        // field stays empty.
                        if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            Place_of_Supply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                        }

                        // IM_Remarks3 decides the type when it has a value. "Registered" maps to
                        // "Regular" with reverse charge "N"; any other value gives an empty type
                        // with reverse charge "Y". An empty remark keeps the defaults, "Regular"
                        // and "N".
                        if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            InvosieType = dt.Rows[i]["IM_Remarks3"].ToString();
                            if (InvosieType == "Registered")
                            {
                                InvosieType = "Regular";
                            }
                            else
                            {
                                InvosieType = "";
                            }

                            if (InvosieType == "Regular")
                            {
                                ReverseCharge = "N";
                            }
                            else
                            {
                                ReverseCharge = "Y";
                            }


                        }
                        Double CessAmt = 0;
                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                        }
                        CustName = dt.Rows[i]["CustName"].ToString();
                        // Fields are written without quotes, so a comma in the name would shift
                        // every later column. Commas become spaces, so "A, B" becomes "A  B";
                        // other text fields get no such treatment.
                        if (CustName.Contains(','))
                        {
                            CustName = CustName.Replace(',', ' ');
                        }



                        file.Write(GstNo + ",");
                        file.Write(CustName + ",");
                        file.Write(Invoice_Number.ToString() + ",");
                        // The date is written as dd-MMM-yyyy, such as 05-Feb-2018. The month
                        // abbreviation follows the current culture.
                        file.Write(InvoieDate.ToString("dd-MMM-yyyy") + ",");
                        // Double values are written with default formatting in the current
                        // culture, so the decimal separator depends on the machine's settings.
                        file.Write(IM_BillAmt + ",");
                        file.Write(Place_of_Supply + ",");
                        file.Write(ReverseCharge + ",");
                        file.Write(InvosieType + ",");
                        // The E-Commerce GSTIN and the applicable percentage of tax rate columns
                        // are always written empty.
                        file.Write("" + ",");
                        file.Write(GSTPer + ",");
                        file.Write("" + ",");
                        file.Write(TaxablAmt + ",");
                        file.Write(CessAmt + ",");
                        file.WriteLine();
                    }
                }


            }
            catch (Exception ex)
            {

                // The error is logged here and rethrown, so the caller stops the export and shows
                // the message.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Writes the b2cl section in the same way as b2b: it copies the template, truncates it
        /// with a StreamWriter and writes a header plus one line per row from the b2cl reader. In
        /// this section the E-Commerce GSTIN column comes last.
        /// </summary>
        public void Invoice_b2cl_CSV_Feb_18(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {

                string CopyTo = ToPath + "b2cl.csv";
                FromPath = FromPath + "b2cl.csv";
                if (File.Exists(CopyTo))
                {
                    File.Delete(CopyTo);
                    File.Copy(FromPath, CopyTo);
                }
                else
                {
                    File.Copy(FromPath, CopyTo);

                }

                DataTable dt = new DataTable();




                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                // The filter is set to the same "I" values as in b2b, but the rows come from the
                // b2cl reader.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cl_110918(ref dt, ObjInvoiceFilter);


                using (System.IO.StreamWriter file = new System.IO.StreamWriter(CopyTo))
                {
                    file.Write("Invoice Number,");
                    file.Write("Invoice date,");
                    file.Write("Invoice Value,");
                    file.Write("Place Of Supply,");
                    file.Write("Rate,");
                    file.Write("Applicable % of Tax Rate,");
                    file.Write("Taxable Value,");
                    file.Write("Cess Amount,");

                    file.Write("E-Commerce GSTIN,");

                    file.WriteLine();


                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string GstNo = "";
                        string InvoiceType = "Regular";
                        string Place_of_Supply = "";
                        string Invoice_Number = "";
                        DateTime InvoieDate;
                        Double IM_BillAmt = 0;
                        Double GSTPer = 0;
                        Double TaxablAmt = 0;
                      
                        if (chkPrefix.Checked)
                        {
                            Invoice_Number = dt.Rows[i]["IM_Prefix"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        else
                        {
                            Invoice_Number = dt.Rows[i]["IM_InvoiceNo"].ToString();
                        }

                        // As in b2b, an empty or unparsable date, bill amount or taxable amount
                        // throws and aborts the export.
                        InvoieDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                        IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                        TaxablAmt = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                        if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                        {
                            GSTPer = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                        }

                        if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {

                            GstNo = dt.Rows[i]["AD_CGSTNo"].ToString();

                        }

                        if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            Place_of_Supply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                        }

                        if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            InvoiceType = dt.Rows[i]["IM_Remarks3"].ToString();
                            if (InvoiceType == "Registered")
                            {
                                InvoiceType = "Regular";
                            }
                            else
                            {
                                InvoiceType = "";
                            }
                        }
                        Double CessAmt = 0;
                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                        }

                        // The row order follows the header: number, date, value, place of supply,
                        // rate, an empty applicable percentage, taxable value, cess and an empty
                        // E-Commerce GSTIN. Each field is followed by a trailing comma.
                        file.Write(Invoice_Number.ToString() + ",");
                        file.Write(InvoieDate.ToString("dd-MMM-yyyy") + ",");
                        file.Write(IM_BillAmt + ",");
                        file.Write(Place_of_Supply + ",");
                        file.Write(GSTPer + ",");
                        file.Write("" + ",");
                        file.Write(TaxablAmt + ",");
                        file.Write(CessAmt + ",");
                        file.Write("" + ",");


                        file.WriteLine();
                    }
                }


            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Writes the b2cs section: it copies the template, truncates it and writes a header plus
        /// one line per row from the b2cs reader. The lines carry only the type, place of supply,
        /// rate, taxable value and cess; the invoice number, date and value are not written.
        /// </summary>
        public void Invoice_b2cs_CSV_Feb_18(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {

                string CopyTo = ToPath + "b2cs.csv";
                FromPath = FromPath + "b2cs.csv";
                if (File.Exists(CopyTo))
                {
                    File.Delete(CopyTo);
                    File.Copy(FromPath, CopyTo);
                }
                else
                {
                    File.Copy(FromPath, CopyTo);

                }

                DataTable dt = new DataTable();

                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
             
                // Each row that this reader returns becomes one CSV line. No grouping by rate or
                // state happens in this method.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cs_110918(ref dt, ObjInvoiceFilter);
             

                using (System.IO.StreamWriter file = new System.IO.StreamWriter(CopyTo))
                {
                    file.Write("Type,");
                    file.Write("Place Of Supply,");
                    file.Write("Rate,");
                    file.Write("Applicable % of Tax Rate,");
                    file.Write("Taxable Value,");
                    file.Write("Cess Amount,");

                    file.Write("E-Commerce GSTIN,");

                    file.WriteLine();


                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string GstNo = "";
                        string InvoiceType = "Regular";
                        string Place_of_Supply = "";
                        string Invoice_Number = "";
                        DateTime InvoieDate;
                        Double IM_BillAmt = 0;
                        Double GSTPer = 0;
                        Double TaxablAmt = 0;
                        if (chkPrefix.Checked)
                        {
                            Invoice_Number = dt.Rows[i]["IM_Prefix"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        else
                        {
                            Invoice_Number = dt.Rows[i]["IM_InvoiceNo"].ToString();
                        }

                        // The date and bill amount are still converted even though neither is
                        // written, so a row where either one fails to parse aborts the section.
                        InvoieDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                        IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                        TaxablAmt = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                        if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                        {
                            GSTPer = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                        }

                        if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {

                            GstNo = dt.Rows[i]["AD_CGSTNo"].ToString();

                        }

                        if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            Place_of_Supply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                        }

                        if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            InvoiceType = dt.Rows[i]["IM_Remarks3"].ToString();
                            if (InvoiceType == "Registered")
                            {
                                InvoiceType = "Regular";
                            }
                            else
                            {
                                InvoiceType = "";
                            }
                        }
                        Double CessAmt = 0;
                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                        }


                        // The Type column is always "OE". The applicable percentage and the
                        // E-Commerce GSTIN are written empty, and each field is followed by a
                        // trailing comma as in the header.
                        file.Write("OE" + ",");
                        file.Write(Place_of_Supply + ",");
                        file.Write(GSTPer + ",");
                        file.Write("" + ",");
                        file.Write(TaxablAmt + ",");
                        file.Write(CessAmt + ",");
                        file.Write("" + ",");


                        file.WriteLine();
                    }
                }


            }
            catch (Exception ex)
            {

                // As in the other helpers, the error is logged and rethrown to
                // GSTR1_ForCSV_Feb_18, which shows it and skips the sections that follow.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

       
    }
}
