/*
 * Exports purchase-side GST return data for the chosen period, either into the "hsnsum" sheet of
 * an open Excel workbook or as a folder of CSV files. GSTR2_ForCSV_OCT_17 builds the output folder
 * from the backup location, the period's month and year, and the selected report type. It copies
 * the templates for sections that get no data, then calls the five section writers in turn with
 * one shared InvoiceFilter. Each writer copies its template, overwrites InvType and OtherRefNo on
 * that filter, reads rows through ObjPurchaseDL, and rewrites the file as a header plus one
 * comma-separated line per row. Every method catches its own exceptions, shows them and logs them,
 * so a failing section does not stop the later ones. The folder can then be zipped and emailed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using Weldano;
using ICSharpCode.SharpZipLib.Zip;
using Workbook = Microsoft.Office.Interop.Excel.Workbook;

using ABM6_Invoice.DataLayer;

using System.Linq;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {

        #region Excel report

        /// <summary>
        /// Writes one sheet row per HSN summary row, starting at row 5, into the workbook the
        /// caller already opened, then saves it. The caller's filter is changed: InvType and
        /// OtherRefNo are overwritten before the query and keep those values afterwards.
        /// </summary>
        public void Purchase_hsnsum_Excel_OCT_17(ref  Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            //geting into excel workseet
            Microsoft.Office.Interop.Excel.Worksheet myExcelWorkSheet;
            Microsoft.Office.Interop.Excel.Range range;

            try
            {
                // The sheet is looked up by name, so a workbook without an "hsnsum" sheet makes
                // the interop call throw, and the catch block reports it.
                myExcelWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)myExcelWorkbook.Worksheets["hsnsum"];
                // Cells are addressed through UsedRange, so indexes are offsets from that range's
                // top-left cell. If the used range starts at A1, then Cells[5, 1] is A5.
                range = myExcelWorkSheet.UsedRange;

                DataTable rs = new DataTable();

                // The CSV HSN writer sets this same pair of flags, so the Excel and CSV outputs
                // read the same rows.
                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "HSN";

                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_hsnsum(ref rs, ObjInvoiceFilter);


                // Rows above 5 are left as the template has them. With three data rows, sheet rows
                // 5, 6 and 7 are filled.
                int i = 5;
                for (int k = 0; k < rs.Rows.Count; k++)
                {
                    string hsncode = "";
                    double cess = 0;
                    // DataRow returns DBNull rather than null for an empty field, and
                    // DBNull.ToString() is empty, so the empty-string test is what keeps a missing
                    // HSN code as a blank cell.
                    if (rs.Rows[k]["HSNCode"] != null && rs.Rows[k]["HSNCode"].ToString() != "")
                    {
                        hsncode = rs.Rows[k]["HSNCode"].ToString();
                    }

                    if (rs.Rows[k]["CessAmt"] != null && rs.Rows[k]["CessAmt"].ToString() != "")
                    {
                        cess = Convert.ToDouble(rs.Rows[k]["CessAmt"].ToString());
                    }

                    range.Cells[i, 1] = hsncode;
                    range.Cells[i, 2] = rs.Rows[k]["ItemName"].ToString();
                    // Unit rule: rate type "M" with unit id "3" gives kilograms from Mtrs, unit id
                    // "2" gives pieces from Qty, and any other unit id gives meters from Mtrs. Any
                    // other rate type gives pieces from Qty. For example, M with unit 3 and Mtrs
                    // 12.5 writes "KGS-KILOGRAMS" and "12.5".
                    if (rs.Rows[k]["IT_RateType"].ToString() == "M")
                    {
                        if (rs.Rows[k]["IT_UnitId"].ToString() == "3")
                        {
                            range.Cells[i, 3] = "KGS-KILOGRAMS";
                            range.Cells[i, 4] = rs.Rows[k]["Mtrs"].ToString();
                        }
                        else if (rs.Rows[k]["IT_UnitId"].ToString() == "2")
                        {
                            range.Cells[i, 3] = "PCS-PIECES";
                            range.Cells[i, 4] = rs.Rows[k]["Qty"].ToString();
                        }
                        else
                        {
                            range.Cells[i, 3] = "MTR-METERS";
                            range.Cells[i, 4] = rs.Rows[k]["Mtrs"].ToString();                            
                        }
                    }
                    else
                    {
                        range.Cells[i, 3] = "PCS-PIECES";
                        range.Cells[i, 4] = rs.Rows[k]["Qty"].ToString();
                    }

                    // These amounts go in as the column's text form. Only the cess column below is
                    // written as a number.
                    range.Cells[i, 5] = rs.Rows[k]["SubTotal"].ToString();
                    range.Cells[i, 6] = rs.Rows[k]["TaxablAmt"].ToString();
                    range.Cells[i, 7] = rs.Rows[k]["IGSTAmt"].ToString();
                    range.Cells[i, 8] = rs.Rows[k]["CGSTAmt"].ToString();
                    range.Cells[i, 9] = rs.Rows[k]["SGSTAmt"].ToString();
                    range.Cells[i, 10] = Convert.ToDouble(cess);
                    i = i + 1;
                }

                // Saving happens only after every row is written, so an exception part way through
                // leaves the workbook unsaved.
                myExcelWorkbook.Save();
            }
            catch (Exception ex)
            {
                // The log line names the form class and this method, followed by the exception
                // message and source. It is shown to the user and also written to the exception
                // log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);            
            }
        }
        #endregion

        #region For csv

        /// <summary>
        /// Entry point for the CSV export. It reads the period and the UI choices, prepares the
        /// output folder, fills all section files, and optionally zips and emails the folder.
        /// </summary>
        public void GSTR2_ForCSV_OCT_17()
        {
            try
            {
                //for query
                //======================================
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                // The folder name uses FromDate only, with the full month name and a two-digit
                // year in the current culture. For example, 1 Oct 2017 gives "October_17"; ToDate
                // plays no part in the name.
                string str = FromDate.ToString("MMMM");
                string str1 = FromDate.ToString("yy");

                //for export path
                //==================================
                string DirPath = txtBackupLoc.Text.ToString();
                // The pieces are joined by plain concatenation, so the backup location must
                // already end with a separator. For example, "D:\Backup\" becomes
                // "D:\Backup\October_17\<report type text>\CSV_Files\", and the result keeps a
                // trailing separator that later code relies on.
                DirPath = DirPath + str + "_" + str1 + "\\" + cmbInvType.Text.ToString() + "\\CSV_Files\\";

                if (!Directory.Exists(DirPath))
                {
                    // CreateDirectory also creates any missing parent folders, such as the month
                    // folder and the report-type folder.
                    Directory.CreateDirectory(DirPath);
                }

                //for import path
                //=====================================

                string FromPath = "";

                // The template folder under the application base directory is set only for this
                // exact combo text. For any other text FromPath stays empty, so the template names
                // below are used without a folder.
                if (cmbInvType.Text == "GSTR - 2 (GST Offline Tool V_1.3 ~ Oct. 17)")
                {
                    FromPath = AppDomain.CurrentDomain.BaseDirectory + @"GST_Reports\00_Template\GSTR2\CSV_Files\";
                }

                string ExcelName = cmbInvType.Text.ToString();


                string ords = "";
                // The order flag is "D" when the order-by-date option is checked and "N"
                // otherwise, and the data layer receives it unchanged.
                if (rbtnOrderBydate.Checked)
                {
                    ords = "D";
                }
                else
                {
                    ords = "N";
                }
                ObjInvoiceFilter.OrderByFlag = ords;

                // The dates and the order flag are set once here. Every section writer reuses this
                // filter and changes only InvType and OtherRefNo, so all sections cover the same
                // period and ordering.
                ObjInvoiceFilter.FromDate = FromDate;
                ObjInvoiceFilter.ToDate = ToDate;    //basic filter


                // These six files are copied from the templates with overwrite on and get no data
                // from this export. A missing template throws and ends the whole export before any
                // section is written.
                string ToPath = DirPath + "at.csv";
                File.Copy(FromPath + "at.csv", ToPath, true);

                ToPath = DirPath + "atadj.csv";
                File.Copy(FromPath + "atadj.csv", ToPath, true);

                ToPath = DirPath + "exemp.csv";
                File.Copy(FromPath + "exemp.csv", ToPath, true);

                ToPath = DirPath + "impg.csv";
                File.Copy(FromPath + "impg.csv", ToPath, true);

                ToPath = DirPath + "imps.csv";
                File.Copy(FromPath + "imps.csv", ToPath, true);

                ToPath = DirPath + "itcr.csv";
                File.Copy(FromPath + "itcr.csv", ToPath, true);


                //GSTR-2
                Purchase_b2b_CSV_OCT_17(ObjInvoiceFilter, FromPath, DirPath);
                // Credit and debit notes are read with InvType "PR" inside this writer, through
                // the same reader the B2B writer uses.
                Purchase_cdnr_CSV_OCT_17(ObjInvoiceFilter, FromPath, DirPath);
                Purchase_b2bur_CSV_OCT_17(ObjInvoiceFilter, FromPath, DirPath);
                Purchase_cdnur_CSV_OCT_17(ObjInvoiceFilter, FromPath, DirPath);
                Purchase_hsnsum_CSV_OCT_17(ObjInvoiceFilter, FromPath, DirPath);

                // Removing the trailing separator puts the zip beside the folder, not inside it.
                // For example, "...\CSV_Files\" becomes "...\CSV_Files.zip". The true argument
                // makes the zip include subfolders.
                if (chkEmail.Checked)
                {
                    FastZip fz = new FastZip();
                    DirPath = DirPath.Substring(0, DirPath.Length - 1);
                    fz.CreateZip(DirPath + ".zip", DirPath, true, "");
                    // The zip path, the recipient typed in the form, and the given subject text
                    // are passed to Send_Email.
                    Send_Email(DirPath + ".zip", txtToMail.Text.ToString(), "GSTR-1 CSV");
                }
                // This message appears whenever no exception escapes this method, even if a
                // section writer already caught and reported one.
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region For B2b

        //CSV
        public void Purchase_b2b_CSV_OCT_17(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                //fixed data
                string CSVPath = ToPath + "b2b.csv";

                // The FromPath parameter is reassigned to the template file itself. This is local
                // to the call and does not change the caller's variable.
                FromPath = FromPath + "b2b.csv";
                // Both branches end with a fresh copy of the template. The StreamWriter below
                // opens the file without append, so the file then holds only what this method
                // writes. A missing template makes the copy throw and skips the section.
                if (File.Exists(CSVPath))
                {
                    File.Delete(CSVPath);
                    File.Copy(FromPath, CSVPath);
                }
                else
                {
                    File.Copy(FromPath, CSVPath);
                }



                //for gstno, invno, invdate, invval, placeofsup,reverchase, invtype, rate,taxableamt,intg,cgst,sgst,cess,
                DataTable rs = new DataTable();

                // InvType "P" with OtherRefNo "P" selects the rows for this section. The
                // credit-note writer calls the same reader with InvType "PR".
                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "P";
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2b_cdnr(ref rs, ObjInvoiceFilter);

                using (StreamWriter writer = new StreamWriter(CSVPath))
                {
                    // The header has 18 columns, and each row below writes 18 values, each
                    // followed by a comma. Every data line therefore ends with a trailing comma.
                    writer.WriteLine("GSTIN of Supplier,Invoice Number,Invoice date,Invoice Value,Place Of Supply,Reverse Charge,Invoice Type,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");

                    for (int k = 0; k < rs.Rows.Count; k++)
                    {
                        string custtin = "";
                        string reversechrg = "N";
                        string invtyp = "Regular";
                        string placeofsup = "";
                        string invnum = "";
                        DateTime date;

                        double GrandTotal = 0;
                        double rate = 0;
                        double subtotal = 0;
                        double IGST = 0;
                        double CGST = 0;
                        double SGST = 0;
                        double CESS = 0;


                        // These fields are converted without an empty check. An empty amount or
                        // date makes the conversion throw, and the catch ends this section with
                        // only the rows already written, which the using block flushes.
                        invnum = rs.Rows[k]["IM_CustRefNo"].ToString();
                        date = Convert.ToDateTime(rs.Rows[k]["IM_Date"].ToString());
                        GrandTotal = Convert.ToDouble((rs.Rows[k]["IM_BillAmt"].ToString()));
                        subtotal = Convert.ToDouble((rs.Rows[k]["TaxablAmt"].ToString()));
                        IGST = Convert.ToDouble((rs.Rows[k]["IGSTAmt"].ToString()));
                        CGST = Convert.ToDouble((rs.Rows[k]["CGSTAmt"].ToString()));
                        SGST = Convert.ToDouble((rs.Rows[k]["SGSTAmt"].ToString()));

                        // Rate, GSTIN and cess default to 0 or empty when the field is empty,
                        // instead of throwing like the fields above.
                        if (rs.Rows[k]["GSTPer"] != null && rs.Rows[k]["GSTPer"].ToString() != "")
                        {
                            rate = Convert.ToDouble((rs.Rows[k]["GSTPer"].ToString()));
                        }

                        if (rs.Rows[k]["AD_CGSTNo"] != null && rs.Rows[k]["AD_CGSTNo"].ToString() != "")
                        {
                            custtin = rs.Rows[k]["AD_CGSTNo"].ToString();
                        }

                        if (rs.Rows[k]["AD_GStateCode"] != null && rs.Rows[k]["AD_GStateCode"].ToString() != "")
                        {
                            // Place of supply is the state code and the state name joined by a
                            // hyphen. For example, code "24" with name "Gujarat" gives
                            // "24-Gujarat".
                            placeofsup = rs.Rows[k]["AD_GStateCode"].ToString() + "-" + rs.Rows[k]["AD_GState"].ToString();
                        }

                        // Invoice type and reverse charge mapping: an empty IM_Remarks3 keeps
                        // "Regular" and "N". "Registered" also gives "Regular" and "N". Any other
                        // non-empty text gives an empty invoice type and "Y".
                        if (rs.Rows[k]["IM_Remarks3"] != null && rs.Rows[k]["IM_Remarks3"].ToString() != "")
                        {
                            invtyp = rs.Rows[k]["IM_Remarks3"].ToString();
                            if (invtyp == "Registered")
                            {
                                invtyp = "Regular";
                            }
                            else
                            {
                                invtyp = "";
                            }

                            if (invtyp == "Regular")
                            {
                                reversechrg = "N";
                            }
                            else
                            {
                                reversechrg = "Y";
                            }
                        }

                        if (rs.Rows[k]["CessAmt"] != null && rs.Rows[k]["CessAmt"].ToString() != "")
                        {
                            CESS = Convert.ToDouble(rs.Rows[k]["CessAmt"].ToString());
                        }

                        // Values are written unquoted, so a value that contains a comma shifts
                        // every later column of that line.
                        writer.Write(custtin + ",");
                        writer.Write(invnum.ToString() + ",");
                        // Dates use day, abbreviated month in the current culture, and four-digit
                        // year. For example, 5 Oct 2017 becomes "05-Oct-2017".
                        writer.Write(date.ToString("dd-MMM-yyyy") + ",");
                        // Doubles are formatted with the current culture's defaults and no fixed
                        // decimals, so 1180.50 is written as "1180.5", while the ITC columns are
                        // the literal "0.00".
                        writer.Write(GrandTotal + ",");
                        writer.Write(placeofsup + ",");
                        writer.Write(reversechrg + ",");
                        writer.Write(invtyp + ",");
                        writer.Write(rate + ",");
                        writer.Write(subtotal + ",");
                        writer.Write(IGST + ",");
                        writer.Write(CGST + ",");
                        writer.Write(SGST + ",");
                        writer.Write(CESS + ",");
                        // The ITC eligibility and the four availed-ITC amounts are written as the
                        // same constants on every line.
                        writer.Write("Ineligible,");
                        writer.Write("0.00,");
                        writer.Write("0.00,");
                        writer.Write("0.00,");
                        writer.Write("0.00,");
                        writer.WriteLine();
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

        #endregion

        #region For B2bUr

        //CSV
        public void Purchase_b2bur_CSV_OCT_17(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                //fixed data
                string CSVPath = ToPath + "b2bur.csv";

                // The template is copied as in the B2B writer, and the StreamWriter below then
                // replaces its content.
                FromPath = FromPath + "b2bur.csv";
                if (File.Exists(CSVPath))
                {
                    File.Delete(CSVPath);
                    File.Copy(FromPath, CSVPath);
                }
                else
                {
                    File.Copy(FromPath, CSVPath);
                }



                //for custno, invno, invdate, invval, placeofsup, suptyp, rate,taxableamt,intg,cgst,sgst,cess,
                DataTable rs = new DataTable();

                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "P";
                // Unregistered-supplier purchases are read with InvType "P" and OtherRefNo "P"
                // through the reader that the unregistered credit-note writer also uses, with "PR"
                // there.
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2bur_cdnur(ref rs, ObjInvoiceFilter);

                using (StreamWriter writer = new StreamWriter(CSVPath))
                {
                    // The header has 17 columns, matching the 17 comma-terminated values written
                    // per row below.
                    writer.WriteLine("Supplier Name,Invoice Number,Invoice date,Invoice Value,Place Of Supply,Supply Type,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");

                    for (int k = 0; k < rs.Rows.Count; k++)
                    {
                        string custtin = "";
                        string invtyp = "Regular";
                        string placeofsup = "";
                        string custnm = "";
                        string invnum = "";
                        DateTime date;

                        double GrandTotal = 0;
                        double rate = 0;
                        double subtotal = 0;
                        double IGST = 0;
                        double CGST = 0;
                        double SGST = 0;
                        double CESS = 0;



                        // In this section IM_CustRefNo is stored in custnm and CustName in invnum.
                        // The writes below put invnum first and custnm second, so column 1
                        // receives CustName and column 2 receives IM_CustRefNo.
                        custnm = rs.Rows[k]["IM_CustRefNo"].ToString();
                        date = Convert.ToDateTime(rs.Rows[k]["IM_Date"].ToString());
                        GrandTotal = Convert.ToDouble((rs.Rows[k]["IM_BillAmt"].ToString()));
                        subtotal = Convert.ToDouble((rs.Rows[k]["TaxablAmt"].ToString()));
                        IGST = Convert.ToDouble((rs.Rows[k]["IGSTAmt"].ToString()));
                        CGST = Convert.ToDouble((rs.Rows[k]["CGSTAmt"].ToString()));
                        SGST = Convert.ToDouble((rs.Rows[k]["SGSTAmt"].ToString()));
                        invnum = rs.Rows[k]["CustName"].ToString();

                        // The same empty-field defaults as in the B2B writer apply here. Only
                        // rate, place of supply and cess from this group reach the output line.
                        if (rs.Rows[k]["GSTPer"] != null && rs.Rows[k]["GSTPer"].ToString() != "")
                        {
                            rate = Convert.ToDouble((rs.Rows[k]["GSTPer"].ToString()));
                        }

                        if (rs.Rows[k]["AD_CGSTNo"] != null && rs.Rows[k]["AD_CGSTNo"].ToString() != "")
                        {
                            custtin = rs.Rows[k]["AD_CGSTNo"].ToString();
                        }

                        if (rs.Rows[k]["AD_GStateCode"] != null && rs.Rows[k]["AD_GStateCode"].ToString() != "")
                        {
                            placeofsup = rs.Rows[k]["AD_GStateCode"].ToString() + "-" + rs.Rows[k]["AD_GState"].ToString();
                        }

                        if (rs.Rows[k]["IM_Remarks3"] != null && rs.Rows[k]["IM_Remarks3"].ToString() != "")
                        {
                            invtyp = rs.Rows[k]["IM_Remarks3"].ToString();
                            if (invtyp == "Registered")
                            {
                                invtyp = "Regular";
                            }
                            else
                            {
                                invtyp = "";
                            }
                        }

                        if (rs.Rows[k]["CessAmt"] != null && rs.Rows[k]["CessAmt"].ToString() != "")
                        {
                            CESS = Convert.ToDouble(rs.Rows[k]["CessAmt"].ToString());
                        }

                        writer.Write(invnum + ",");
                        writer.Write(custnm.ToString() + ",");
                        writer.Write(date.ToString("dd-MMM-yyyy") + ",");
                        writer.Write(GrandTotal + ",");
                        writer.Write(placeofsup + ",");
                        // Supply type depends only on IGST: a positive amount gives "Inter State",
                        // and zero or less gives "Intra State". For example, IGST 180 with CGST 0
                        // is inter-state, and IGST 0 with CGST 90 is intra-state.
                        if (IGST > 0)
                        {
                            writer.Write("Inter State,");
                        }
                        else
                        {
                            writer.Write("Intra State,");
                        }

                        writer.Write(rate + ",");
                        writer.Write(subtotal + ",");
                        writer.Write(IGST + ",");
                        writer.Write(CGST + ",");
                        writer.Write(SGST + ",");
                        writer.Write(CESS + ",");
                        // As in the B2B writer, the ITC eligibility and the four availed-ITC
                        // amounts are constants on every line.
                        writer.Write("Ineligible,");
                        writer.Write("0.00,");
                        writer.Write("0.00,");
                        writer.Write("0.00,");
                        writer.Write("0.00,");
                        writer.WriteLine();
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
        #endregion

        #region For CDNR

        //CSV
        public void Purchase_cdnr_CSV_OCT_17(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                //fixed data
                string CSVPath = ToPath + "cdnr.csv";

                // The template is copied and then replaced by the StreamWriter content, as in the
                // other section writers.
                FromPath = FromPath + "cdnr.csv";
                if (File.Exists(CSVPath))
                {
                    File.Delete(CSVPath);
                    File.Copy(FromPath, CSVPath);
                }
                else
                {
                    File.Copy(FromPath, CSVPath);
                }

                //for custgst, invno, invdate, refno, refdate, preGST, invtype, reason, suptype, invval, rate,taxableamt,intg,cgst,sgst,cess,
                DataTable rs = new DataTable();

                ObjInvoiceFilter.InvType = "PR";
                ObjInvoiceFilter.OtherRefNo = "P";
                // InvType "PR" selects return rows through the same reader as the B2B section,
                // which uses InvType "P".
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2b_cdnr(ref rs, ObjInvoiceFilter);

                using (StreamWriter writer = new StreamWriter(CSVPath))
                {
                    // The header has 21 columns, and the row below writes 21 comma-terminated
                    // values in the same order.
                    writer.WriteLine("GSTIN of Supplier,Note/Refund Voucher Number,Note/Refund Voucher date,Invoice/Advance Payment Voucher Number,Invoice/Advance Payment Voucher date,Pre GST,Document Type,Reason For Issuing document,Supply Type,Note/Refund Voucher Value,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");

                    for (int k = 0; k < rs.Rows.Count; k++)
                    {
                        string custtin = "";
                        string invtyp = "Regular";
                        string placeofsup = "";
                        string invnum = "";
                        string invnumagin = "";
                        string invdateagin = "";
                        DateTime date;

                        double GrandTotal = 0;
                        double rate = 0;
                        double subtotal = 0;
                        double IGST = 0;
                        double CGST = 0;
                        double SGST = 0;
                        double CESS = 0;



                        invnum = rs.Rows[k]["IM_CustRefNo"].ToString();
                        date = Convert.ToDateTime(rs.Rows[k]["IM_Date"].ToString());
                        GrandTotal = Convert.ToDouble((rs.Rows[k]["IM_BillAmt"].ToString()));
                        subtotal = Convert.ToDouble((rs.Rows[k]["TaxablAmt"].ToString()));
                        IGST = Convert.ToDouble((rs.Rows[k]["IGSTAmt"].ToString()));
                        CGST = Convert.ToDouble((rs.Rows[k]["CGSTAmt"].ToString()));
                        SGST = Convert.ToDouble((rs.Rows[k]["SGSTAmt"].ToString()));

                        // Referenced invoice number and date are read only when a number is
                        // present. If it lists several numbers separated by commas, the commas in
                        // both fields become two spaces so they stay in one CSV field. For
                        // example, "P12,P15" becomes "P12  P15".
                        if (rs.Rows[k]["AgainInvNo"] != null && rs.Rows[k]["AgainInvNo"].ToString() != "")
                        {
                            invnumagin = rs.Rows[k]["AgainInvNo"].ToString();
                            // The referenced date is written in the text form the data layer
                            // returns and is not reformatted like the note date.
                            invdateagin = rs.Rows[k]["AgainInvDate"].ToString();

                            if (invnumagin.Contains(','))
                            {
                                invnumagin = invnumagin.Replace(",", "  ");
                                invdateagin = invdateagin.Replace(",", "  ");
                            }
                        }

                        if (rs.Rows[k]["GSTPer"] != null && rs.Rows[k]["GSTPer"].ToString() != "")
                        {
                            rate = Convert.ToDouble((rs.Rows[k]["GSTPer"].ToString()));
                        }

                        if (rs.Rows[k]["AD_CGSTNo"] != null && rs.Rows[k]["AD_CGSTNo"].ToString() != "")
                        {
                            custtin = rs.Rows[k]["AD_CGSTNo"].ToString();
                        }

                        if (rs.Rows[k]["AD_GStateCode"] != null && rs.Rows[k]["AD_GStateCode"].ToString() != "")
                        {
                            placeofsup = rs.Rows[k]["AD_GStateCode"].ToString() + "-" + rs.Rows[k]["AD_GState"].ToString();
                        }

                        if (rs.Rows[k]["IM_Remarks3"] != null && rs.Rows[k]["IM_Remarks3"].ToString() != "")
                        {
                            invtyp = rs.Rows[k]["IM_Remarks3"].ToString();
                            if (invtyp == "Registered")
                            {
                                invtyp = "Regular";
                            }
                            else
                            {
                                invtyp = "";
                            }
                        }

                        if (rs.Rows[k]["CessAmt"] != null && rs.Rows[k]["CessAmt"].ToString() != "")
                        {
                            CESS = Convert.ToDouble(rs.Rows[k]["CessAmt"].ToString());
                        }

                        writer.Write(custtin + ",");
                        writer.Write(invnum.ToString() + ",");
                        writer.Write(date.ToString("dd-MMM-yyyy") + ",");
                        writer.Write(invnumagin.ToString() + ",");
                        writer.Write(invdateagin.ToString() + ",");
                        // Pre-GST "N", document type "C" and the reason text are constants, so
                        // every note in this file carries the same values.
                        writer.Write("N,");
                        writer.Write("C,");
                        writer.Write("01-Sales Return,");
                        // Supply type follows the same IGST rule as the unregistered-invoice
                        // section: a positive IGST means inter-state.
                        if (IGST > 0)
                        {
                            writer.Write("Inter State,");
                        }
                        else
                        {
                            writer.Write("Intra State,");
                        }
                        // The note value is written after the supply type, matching the header's
                        // column order for this section.
                        writer.Write(GrandTotal + ",");
                        writer.Write(rate + ",");
                        writer.Write(subtotal + ",");
                        writer.Write(IGST + ",");
                        writer.Write(CGST + ",");
                        writer.Write(SGST + ",");
                        writer.Write(CESS + ",");
                        writer.Write("Ineligible,");
                        writer.Write("0.00,");
                        writer.Write("0.00,");
                        writer.Write("0.00,");
                        writer.Write("0.00,");
                        writer.WriteLine();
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
        #endregion

        #region For CDNUR

        //CSV
        public void Purchase_cdnur_CSV_OCT_17(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                //fixed data
                string CSVPath = ToPath + "cdnur.csv";

                // The template is copied and then overwritten by the writer below, as in the other
                // sections.
                FromPath = FromPath + "cdnur.csv";
                if (File.Exists(CSVPath))
                {
                    File.Delete(CSVPath);
                    File.Copy(FromPath, CSVPath);
                }
                else
                {
                    File.Copy(FromPath, CSVPath);
                }

                //for  invno, invdate, refno, refdate, preGST, invtype, reason, suptype, invval, rate,taxableamt,intg,cgst,sgst,cess,
                DataTable rs = new DataTable();

                ObjInvoiceFilter.InvType = "PR";
                ObjInvoiceFilter.OtherRefNo = "P";
                // InvType "PR" with the unregistered-supplier reader gives the return rows that
                // have no supplier GSTIN column in this output.
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2bur_cdnur(ref rs, ObjInvoiceFilter);

                using (StreamWriter writer = new StreamWriter(CSVPath))
                {
                    // The header has 20 columns, one fewer than the registered-note file because
                    // the supplier GSTIN is left out. Each row writes 20 values.
                    writer.WriteLine("Note/Voucher Number,Note/Voucher date,Invoice/Advance Payment Voucher number,Invoice/Advance Payment Voucher date,Pre GST,Document Type,Reason For Issuing document,Supply Type,Note/Voucher Value,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");

                    for (int k = 0; k < rs.Rows.Count; k++)
                    {
                        string custtin = "";
                        string invtyp = "Regular";
                        string placeofsup = "";
                        string invnum = "";
                        string invnumagin = "";
                        string invdateagin = "";
                        DateTime date;

                        double GrandTotal = 0;
                        double rate = 0;
                        double subtotal = 0;
                        double IGST = 0;
                        double CGST = 0;
                        double SGST = 0;
                        double CESS = 0;



                        invnum = rs.Rows[k]["IM_CustRefNo"].ToString();
                        date = Convert.ToDateTime(rs.Rows[k]["IM_Date"].ToString());
                        GrandTotal = Convert.ToDouble((rs.Rows[k]["IM_BillAmt"].ToString()));
                        subtotal = Convert.ToDouble((rs.Rows[k]["TaxablAmt"].ToString()));
                        IGST = Convert.ToDouble((rs.Rows[k]["IGSTAmt"].ToString()));
                        CGST = Convert.ToDouble((rs.Rows[k]["CGSTAmt"].ToString()));
                        SGST = Convert.ToDouble((rs.Rows[k]["SGSTAmt"].ToString()));

                        // Comma-separated referenced invoice numbers and dates are joined with two
                        // spaces, as in the registered-note writer.
                        if (rs.Rows[k]["AgainInvNo"] != null && rs.Rows[k]["AgainInvNo"].ToString() != "")
                        {
                            invnumagin = rs.Rows[k]["AgainInvNo"].ToString();
                            invdateagin = rs.Rows[k]["AgainInvDate"].ToString();

                            if (invnumagin.Contains(','))
                            {
                                invnumagin = invnumagin.Replace(",", "  ");
                                invdateagin = invdateagin.Replace(",", "  ");
                            }
                        }

                        // These fields are read with empty defaults, but only rate and cess from
                        // this group appear in the output line.
                        if (rs.Rows[k]["GSTPer"] != null && rs.Rows[k]["GSTPer"].ToString() != "")
                        {
                            rate = Convert.ToDouble((rs.Rows[k]["GSTPer"].ToString()));
                        }

                        if (rs.Rows[k]["AD_CGSTNo"] != null && rs.Rows[k]["AD_CGSTNo"].ToString() != "")
                        {
                            custtin = rs.Rows[k]["AD_CGSTNo"].ToString();
                        }

                        if (rs.Rows[k]["AD_GStateCode"] != null && rs.Rows[k]["AD_GStateCode"].ToString() != "")
                        {
                            placeofsup = rs.Rows[k]["AD_GStateCode"].ToString() + "-" + rs.Rows[k]["AD_GState"].ToString();
                        }

                        if (rs.Rows[k]["IM_Remarks3"] != null && rs.Rows[k]["IM_Remarks3"].ToString() != "")
                        {
                            invtyp = rs.Rows[k]["IM_Remarks3"].ToString();
                            if (invtyp == "Registered")
                            {
                                invtyp = "Regular";
                            }
                            else
                            {
                                invtyp = "";
                            }
                        }

                        if (rs.Rows[k]["CessAmt"] != null && rs.Rows[k]["CessAmt"].ToString() != "")
                        {
                            CESS = Convert.ToDouble(rs.Rows[k]["CessAmt"].ToString());
                        }

                        // The line starts with the note number, because this file has no supplier
                        // GSTIN column.
                        writer.Write(invnum.ToString() + ",");
                        writer.Write(date.ToString("dd-MMM-yyyy") + ",");
                        writer.Write(invnumagin.ToString() + ",");
                        writer.Write(invdateagin.ToString() + ",");
                        // Pre-GST, document type and reason are the same constants as in the
                        // registered-note file.
                        writer.Write("N,");
                        writer.Write("C,");
                        writer.Write("01-Sales Return,");
                        // A positive IGST gives "Inter State"; otherwise the line is marked "Intra
                        // State".
                        if (IGST > 0)
                        {
                            writer.Write("Inter State,");
                        }
                        else
                        {
                            writer.Write("Intra State,");
                        }
                        writer.Write(GrandTotal + ",");
                        writer.Write(rate + ",");
                        writer.Write(subtotal + ",");
                        writer.Write(IGST + ",");
                        writer.Write(CGST + ",");
                        writer.Write(SGST + ",");
                        writer.Write(CESS + ",");
                        writer.Write("Ineligible,");
                        writer.Write("0.00,");
                        writer.Write("0.00,");
                        writer.Write("0.00,");
                        writer.Write("0.00,");
                        writer.WriteLine();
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
        #endregion

        #region For HSN SUM

        //CSV
        public void Purchase_hsnsum_CSV_OCT_17(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                //fixed data
                string CSVPath = ToPath + "hsnsum.csv";

                // The template is copied and then overwritten by the writer, as in the other
                // sections.
                FromPath = FromPath + "hsnsum.csv";
                if (File.Exists(CSVPath))
                {
                    File.Delete(CSVPath);
                    File.Copy(FromPath, CSVPath);
                }
                else
                {
                    File.Copy(FromPath, CSVPath);
                }

                //for hsnccode, desp, uqc, totqty, totval, txableval, intgval, cgsval, sgval, cessval
                DataTable rs = new DataTable();

                // These flags match the Excel HSN export, so both outputs list the same rows.
                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "HSN";

                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_hsnsum(ref rs, ObjInvoiceFilter);

                using (StreamWriter writer = new StreamWriter(CSVPath))
                {
                    // Ten columns are written in the same order as the Excel sheet's columns 1 to
                    // 10.
                    writer.WriteLine("HSN,Description,UQC,Total Quantity,Total Value,Taxable Value,Integrated Tax Amount,Central Tax Amount,State/UT Tax Amount,Cess Amount");

                    for (int k = 0; k < rs.Rows.Count; k++)
                    {
                        string hsncode = "";
                        double cess = 0;
                        if (rs.Rows[k]["HSNCode"] != null && rs.Rows[k]["HSNCode"].ToString() != "")
                        {
                            hsncode = rs.Rows[k]["HSNCode"].ToString();
                        }

                        if (rs.Rows[k]["CessAmt"] != null && rs.Rows[k]["CessAmt"].ToString() != "")
                        {
                            cess = Convert.ToDouble(rs.Rows[k]["CessAmt"].ToString());
                        }

                        writer.Write(hsncode + ",");
                        // Commas in the item name become spaces so the description stays one
                        // field. For example, "Shirt, Cotton" becomes "Shirt  Cotton".
                        writer.Write(rs.Rows[k]["ItemName"].ToString().Replace(',', ' ') + ",");
                        // The unit and quantity rule is the same as in the Excel export: kilograms
                        // or meters take Mtrs, and pieces take Qty.
                        if (rs.Rows[k]["IT_RateType"].ToString() == "M")
                        {
                            if (rs.Rows[k]["IT_UnitId"].ToString() == "3")
                            {
                                writer.Write("KGS-KILOGRAMS,");
                                writer.Write(rs.Rows[k]["Mtrs"].ToString() + ",");
                            }
                            else if (rs.Rows[k]["IT_UnitId"].ToString() == "2")
                            {
                                writer.Write("PCS-PIECES,");
                                writer.Write(rs.Rows[k]["Qty"].ToString() + ",");
                            }
                            else
                            {
                                writer.Write("MTR-METERS,");
                                writer.Write(rs.Rows[k]["Mtrs"].ToString() + ",");
                            }
                        }
                        else
                        {
                            writer.Write("PCS-PIECES,");    //PCS
                            writer.Write(rs.Rows[k]["Qty"].ToString() + ",");
                        }


                        // Amounts are written as the columns' text form, unquoted. Cess is the
                        // parsed double, with 0 when the field is empty.
                        writer.Write(rs.Rows[k]["SubTotal"].ToString() + ",");
                        writer.Write(rs.Rows[k]["TaxablAmt"].ToString() + ",");
                        writer.Write(rs.Rows[k]["IGSTAmt"].ToString() + ",");
                        writer.Write(rs.Rows[k]["CGSTAmt"].ToString() + ",");
                        writer.Write(rs.Rows[k]["SGSTAmt"].ToString() + ",");
                        writer.Write(cess + ",");
                        writer.WriteLine();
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
        #endregion

        #endregion
    }
}
