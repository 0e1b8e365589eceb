/*
 * Produces GST return output in two forms: one method fills the "cdnur" worksheet of an already
 * open Excel workbook with credit-note rows, and the rest write GSTR-2 section CSV files for a
 * chosen period into a backup folder. GSTR2_ForCSV_jun_21 reads the period, the ordering choice
 * and the target folder from the form's controls, builds one filter, and passes it to the section
 * writers in a fixed order. The b2b, b2bur, cdnr and HSN writers each copy a template CSV to the
 * target, read rows through a data-layer call, and rewrite the file as a header plus one line per
 * row. The filter is shared across those calls, and each writer sets the invoice type and
 * reference code it needs just before its read. The methods here catch their own exceptions, log
 * them and show a message box instead of rethrowing.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using ABM6_Invoice.DataLayer;
using ABM6_Item.DataLayer;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;
using DataTable = System.Data.DataTable;
namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        #region GSTR-1 Excel
            /// <summary>
            /// Writes sales-return credit notes into the "cdnur" worksheet of an open return
            /// workbook, then saves it. The workbook stays owned by the caller; this method only
            /// saves it and never closes it. Any failure is logged and shown, and is not rethrown,
            /// so the caller cannot tell from this call whether the save happened.
            /// </summary>
            public void Invoice_cdnur_Excel_jun_25(ref Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
            {
                try
                {
                    // The sheet is looked up by the name "cdnur". If the workbook has no sheet of
                    // that name, the lookup throws and nothing is written.
                    Worksheet oSheet = (Worksheet)myExcelWorkbook.Worksheets["cdnur"];
                    // Range.Cells is indexed from the top-left cell of UsedRange, so the row and
                    // column numbers below match sheet rows and columns only when the used range
                    // starts at A1.
                    Microsoft.Office.Interop.Excel.Range oRng = oSheet.UsedRange;
                    DataTable dt = new DataTable();
                    // These two filter values are set right before the read, so whatever the
                    // caller left in InvType and OtherRefNo has no effect on which rows come back.
                    ObjInvoiceFilter.InvType = "SR";
                    ObjInvoiceFilter.OtherRefNo = "I";
                    Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnur_110918(ref dt, ObjInvoiceFilter);
                    // Rows are written from row 5 downward, one row per record; for example, three
                    // credit notes land in rows 5, 6 and 7.
                    int intCount = 5;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string GSTNno = "";
                        string RegType = "Regular";
                        string PlaceofSupply = "";
                        string InvoiceNo = "";
                        string AgainInvNo = "";
                        string AgainInvDate = "";
                        
                        double InvoiceAmt = 0, Rate = 0, Taxable = 0;
                        double Cess = 0;
                        
                        InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                        // The date goes through its string form and is parsed with the current
                        // culture; a blank or unparsable date throws, the catch below runs, and
                        // Save is never reached.
                        DateTime InvoiceDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                        // With chkPrefix checked, the prefix and number are joined with a hyphen;
                        // for example, prefix "A" and number "15" give "A-15". Otherwise the plain
                        // number read above is kept.
                        if (chkPrefix.Checked)
                        {
                            InvoiceNo = dt.Rows[i]["IM_Prefix"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        else
                        {
                            InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                        }

                        // A database null comes back as DBNull, whose ToString() is "", so this
                        // test skips both null and blank values. A comma-separated list such as
                        // "12,15" becomes "12  15", and its dates are changed the same way.
                        if (dt.Rows[i]["AgainInvNo"] != null && dt.Rows[i]["AgainInvNo"].ToString() != "")
                        {
                            AgainInvNo = dt.Rows[i]["AgainInvNo"].ToString();
                            AgainInvDate = dt.Rows[i]["AgainInvDate"].ToString();
                            if (AgainInvNo.Contains(','))
                            {
                                AgainInvNo = AgainInvNo.Replace(",", "  ");
                                AgainInvDate = AgainInvDate.Replace(",", "  ");
                            }
                           
                        }
                        InvoiceAmt = Convert.ToDouble(dt.Rows[i]["SubTotal"].ToString());
                        Taxable = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());

                        // A blank GST rate leaves Rate at 0 rather than throwing.
                        if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                        {
                            Rate = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                        }
                        if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GSTNno = dt.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            // State code and state name are joined with a hyphen; for example,
                            // "24" and "Gujarat" give "24-Gujarat". A blank code leaves the place
                            // of supply empty, even when the state name is filled.
                            PlaceofSupply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                        }
                        // "Registered" maps to "Regular", and any other non-blank value maps to an
                        // empty string. A blank value keeps the starting "Regular".
                        if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            RegType = dt.Rows[i]["IM_Remarks3"].ToString();
                            if (RegType == "Registered")
                            {
                                RegType = "Regular";
                            }
                            else
                            {
                                RegType = "";
                            }
                        }
                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                        {
                            Cess = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                        }
                        //DataTags                                                        
                        oRng.Cells[intCount, 1] = "B2CL";
                        oRng.Cells[intCount, 2] = InvoiceNo.ToString();
                        oRng.Cells[intCount, 3] = InvoiceDate.ToString("dd-MMM-yyyy");
                        oRng.Cells[intCount, 4] = "C";                        
                        oRng.Cells[intCount, 5] = PlaceofSupply.ToString();
                        // Columns 1 and 4 get fixed text for every row. Column 7 is not written,
                        // so whatever the sheet already holds there is kept.
                        oRng.Cells[intCount, 6] = Convert.ToDouble(InvoiceAmt);                        
                        oRng.Cells[intCount, 8] = Convert.ToDouble(Rate);
                        oRng.Cells[intCount, 9] = Convert.ToDouble(Taxable);
                        oRng.Cells[intCount, 10] = Convert.ToDouble(Cess);
                        intCount++;
                    }
                    // Save runs only after the loop finishes, so the workbook file is written
                    // either with every row or not at all by this call.
                    myExcelWorkbook.Save();
                }
                catch (Exception ex)
                {
                    // The message has the form "Err ~ frmGSTSummary ~
                    // Invoice_cdnur_Excel_jun_25()  :   <message> Source : <source>". It is shown
                    // to the user first and then written to the exception log.
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
        #endregion 

        #region GSTR-2 CSV

        /// <summary>
        /// Builds the GSTR-2 output folder for the period selected on the form, writes the section
        /// CSVs into it, and optionally zips and emails the folder. The filter created here carries
        /// the dates and ordering to every section writer.
        /// </summary>
        public void GSTR2_ForCSV_jun_21()
        {
            try
            {
                Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
                DateTime Fdate = amPeriod.FromDate;
                DateTime Todate = amPeriod.ToDate;
                // The default folder name is the full month name and two-digit year of the start
                // date; for example, a period starting in March 2021 gives "March_21".
                string d = Fdate.ToString("MMMM");
                string d1 = Fdate.ToString("yy");
                string filename = d + "_" + d1;
                if (amPeriod.Period == "MONTHWISE")
                {
                    // When all months are chosen in monthwise mode, the name becomes "All_Month_"
                    // plus Program.CurrentYear plus today's date in dd-MM-yyyy form. This keeps
                    // runs from different days in separate folders.
                    if (amPeriod.MonthName == "-------All-------")
                    {
                        filename = "All_Month_" + Program.CurrentYear + "_" + DateTime.Now.ToString("dd-MM-yyyy");
                    }
                }
                string TargetZip;
                // Sets Target Path            
                TargetZip = txtBackupLoc.Text.ToString();  string InvType = "";
                // The backup location is joined without adding a separator, so txtBackupLoc must
                // end with a backslash. The result looks like "<backup>\March_21\<selected
                // type>\CSV_Files\". The trailing backslash lets each writer append a bare file
                // name.
                TargetZip = TargetZip + filename + "\\" + cmbInvType.Text.ToString() + "\\CSV_Files\\";
                if (!Directory.Exists(TargetZip))
                {
                    Directory.CreateDirectory(TargetZip);
                }
                // Sets Source Forlder Path      
                string FromPath = "", OrderbyFlag = "";
                // Templates come from a folder under the application's base directory, with a
                // trailing backslash so the section writers can append file names such as
                // "b2b.csv".
                FromPath = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\GST_V1.7\\Section_wise_CSV_files\\GSTR2\\";

                InvType = cmbInvType.Text.ToString();
                OrderbyFlag = "";
                // OrderByFlag is "D" when rbtnOrderBydate is checked and "N" otherwise. It travels
                // inside the shared filter to every data-layer read below.
                if (rbtnOrderBydate.Checked)
                {
                    OrderbyFlag = "D";
                }
                else
                {
                    OrderbyFlag = "N";
                }
                ObjInvoiceFilter.OrderByFlag = OrderbyFlag;
                ObjInvoiceFilter.FromDate = Fdate;
                ObjInvoiceFilter.ToDate = Todate;

                // The section writers run in this order on the same filter object. Each one
                // catches its own exceptions, so a failure in one shows its message and the rest
                // still run. Because each writer sets InvType and OtherRefNo before reading, none
                // of them depends on what the previous call left there.
                Purchase_b2b_CSV_jun_21(ObjInvoiceFilter, FromPath, TargetZip);
                Purchase_b2bur_CSV_jun_21(ObjInvoiceFilter, FromPath, TargetZip);
                Purchase_cdnr_CSV_jun_21(ObjInvoiceFilter, FromPath, TargetZip);
                Purchase_cdnur_CSV_Oct_20(ObjInvoiceFilter, FromPath, TargetZip);
                Purchase_hsnsum_CSV_jun_21(ObjInvoiceFilter, FromPath, TargetZip);

                // Zipping happens only after all sections have run, so the archive holds whatever
                // files they produced.
                if (chkEmail.Checked)
                {
                    FastZip fz = new FastZip();
                    // The trailing backslash is removed so the folder path can take a ".zip"
                    // suffix. For example, "...\CSV_Files\" becomes "...\CSV_Files", and the
                    // archive is "...\CSV_Files.zip", created beside the folder with subfolders
                    // included.
                    TargetZip = TargetZip.Substring(0, TargetZip.Length - 1);
                    fz.CreateZip(TargetZip + ".zip", TargetZip, true, "");
                    this.Send_Email(TargetZip + ".zip", txtToMail.Text.ToString(), "GSTR-2 CSV");
                }
                // The success box appears whenever control reaches here, which includes runs where
                // a section writer caught and reported its own error.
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
        /// Writes b2b.csv with one line per purchase row returned for InvType "P". Each line ends
        /// with the reverse-charge flag, the registration type and a fixed eligibility block.
        /// </summary>
        public void Purchase_b2b_CSV_jun_21(Weldano.InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)//Based on b2b CSV report [b2b.csv ]
        {
            try
            {
                string TargetPath;
                TargetPath = ToPath + "b2b.csv";
                FromPath = FromPath + "b2b.csv";
               
                // The template copy must succeed for the section to be written: a missing template
                // makes File.Copy throw, and the catch skips the whole section. The StreamWriter
                // below then truncates the copied file, so the final content is only the header
                // and the rows written here.
                if (File.Exists(TargetPath))
                {
                    File.Delete(TargetPath);
                    File.Copy(FromPath, TargetPath);
                }
                else
                {
                    File.Copy(FromPath, TargetPath);
                }
                
                DataTable dt = new DataTable();
                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "P";
                // This reader is also used by the cdnr writer, which differs only in asking for
                // InvType "PR".
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2b_cdnr(ref dt, ObjInvoiceFilter);
                using (StreamWriter sw = new StreamWriter(TargetPath))
                {
                    // The header has 18 columns, and each row writes 18 values, each followed by a
                    // comma, so data lines end with a trailing comma while the header does not.
                    sw.WriteLine("GSTIN of Supplier,Invoice Number,Invoice date,Invoice Value,Place Of Supply,Reverse Charge,Invoice Type,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");// Added by 23 Mar 2017 for Write Header
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string CGSTNno = "";
                        string ReverseCharge = "N";
                        string RegType = "Regular";
                        string PlaceofSupply = "";
                        string InvoiceNo = "";
                        DateTime InvoiceDate;
                        double InvoiceAmt = 0, Rate = 0, Taxable = 0;
                        double IGST = 0;
                        double CGST = 0;
                        double SGST = 0;
                        double Cess = 0;
                       
                        InvoiceNo = dt.Rows[i]["IM_CustRefNo"].ToString();
                        InvoiceDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                       
                        // These amounts have no blank check, so a null value throws. The catch
                        // then ends the section, and the rows written so far stay in the file
                        // because leaving the using block still closes the writer.
                        InvoiceAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                        Taxable = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                        IGST = Convert.ToDouble(dt.Rows[i]["IGSTAmt"].ToString());
                        CGST = Convert.ToDouble(dt.Rows[i]["CGSTAmt"].ToString());
                        SGST = Convert.ToDouble(dt.Rows[i]["SGSTAmt"].ToString());
                        if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                        {
                            Rate = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                        }
                        if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            CGSTNno = dt.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            PlaceofSupply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                        }
                        // Reverse charge follows the mapped registration type: "Registered" gives
                        // "N", any other non-blank value gives "Y", and a blank value leaves the
                        // default "N" with "Regular".
                        if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            RegType = dt.Rows[i]["IM_Remarks3"].ToString();
                            if (RegType == "Registered")
                            {
                                RegType = "Regular";
                            }
                            else
                            {
                                RegType = "";
                            }
                            if (RegType == "Regular")
                            {
                                ReverseCharge = "N";
                            }
                            else
                            {
                                ReverseCharge = "Y";
                            }
                        }
                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                        {
                            Cess = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                        }
                        // For rows with prefix "JP" or "E", the stored bill amount is replaced by
                        // the sum of taxable value, taxes and cess; for example, 1000 + 180 IGST +
                        // 0 + 0 + 0 gives 1180.
                        if (dt.Rows[i]["IM_Prefix"].ToString() == "JP" || dt.Rows[i]["IM_Prefix"].ToString() == "E")
                        {                            
                            InvoiceAmt = Taxable + IGST + SGST + CGST + Cess;
                        }   
                        // Only the first character is tested, and an empty invoice number yields
                        // "" without calling Substring. A number starting with zero, such as
                        // "0123", is written as "'0123".
                        string C = InvoiceNo.Length > 0 ? InvoiceNo.Substring(0, 1) : "";
                        //DataTags
                        sw.Write(CGSTNno + ",");
                        if (C == "0")
                            sw.Write("'" + InvoiceNo + ",");
                        else
                            sw.Write(InvoiceNo + ",");

                        sw.Write(InvoiceDate.ToString("dd-MMM-yyyy") + ",");
                        sw.Write(InvoiceAmt + ",");
                        sw.Write(PlaceofSupply + ",");
                        sw.Write(ReverseCharge + ",");
                        sw.Write(RegType + ",");
                        sw.Write(Rate + ",");
                        sw.Write(Taxable + ",");
                        sw.Write(IGST + ",");
                        sw.Write(CGST + ",");
                        sw.Write(SGST + ",");
                        sw.Write(Cess + ",");
                        // "JP" and "E" rows are marked "Input services" and all other rows
                        // "Capital goods". In this section, the four availed-ITC columns are
                        // always written as 0.00.
                        if (dt.Rows[i]["IM_Prefix"].ToString() == "JP" || dt.Rows[i]["IM_Prefix"].ToString() == "E")
                        {
                            sw.Write("Input services,");
                            sw.Write("0.00,");
                            sw.Write("0.00,");
                            sw.Write("0.00,");
                            sw.Write("0.00,");                            
                        }
                        else
                        {
                            sw.Write("Capital goods,");
                            sw.Write("0.00,");
                            sw.Write("0.00,");
                            sw.Write("0.00,");
                            sw.Write("0.00,");                            
                        }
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
        /// Writes b2bur.csv from a separate reader, with the supplier's name in the first column
        /// instead of a GSTIN. Supply type is chosen from the IGST amount.
        /// </summary>
        public void Purchase_b2bur_CSV_jun_21(Weldano.InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)//Based on B2cs report [ b2bur.csv ]
        {
            try
            {
                string TargetPath;
                //Copy file 
                TargetPath = ToPath + "b2bur.csv";
                FromPath = FromPath + "b2bur.csv";
                
                if (File.Exists(TargetPath))
                {
                    File.Delete(TargetPath);
                    File.Copy(FromPath, TargetPath);
                }
                else
                {
                    File.Copy(FromPath, TargetPath);
                }
                

                DataTable dt = new DataTable();
                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "P";
                // Unlike the b2b section, this uses the B2bur_cdnur reader with the same InvType
                // "P" and OtherRefNo "P".
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2bur_cdnur(ref dt, ObjInvoiceFilter);
                using (StreamWriter sw = new StreamWriter(TargetPath))
                {
                    // The header has 17 columns, and each data line writes 17 comma-terminated
                    // values.
                    sw.WriteLine("Supplier Name,Invoice Number,Invoice date,Invoice Value,Place Of Supply,Supply Type,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");// Added by 23 Mar 2017 for Write Header
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string UnregCGSTNNo = "";// In case of Vendor 
                        string RegType = "Regular";
                        string PlaceofSupply = "";//
                        string InvoiceNo = "";
                        string SupplierName = "";
                        DateTime InvoiceDate;
                        double InvoiceAmt = 0, Rate = 0, Taxable = 0;
                        double IGST = 0;
                        double CGST = 0;
                        double SGST = 0;
                        double Cess = 0;
                        InvoiceNo = dt.Rows[i]["IM_CustRefNo"].ToString();
                        InvoiceDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                        InvoiceAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                        Taxable = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                        IGST = Convert.ToDouble(dt.Rows[i]["IGSTAmt"].ToString());
                        CGST = Convert.ToDouble(dt.Rows[i]["CGSTAmt"].ToString());
                        SGST = Convert.ToDouble(dt.Rows[i]["SGSTAmt"].ToString());
                        // Commas in the name are replaced with spaces when written, so the name
                        // cannot split the CSV line. For example, "A, B Traders" is written as "A
                        // B Traders".
                        SupplierName = dt.Rows[i]["CustName"].ToString();
                        if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                        {
                            Rate = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                        }
                        if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            UnregCGSTNNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            PlaceofSupply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                        }
                        if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            RegType = dt.Rows[i]["IM_Remarks3"].ToString();
                            if (RegType == "Registered")
                            {
                                RegType = "Regular";
                            }
                            else
                            {
                                RegType = "";
                            }
                        }
                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                        {
                            Cess = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                        }
                        // The bill amount is rebuilt from its parts for "JP" and "E" rows, as in
                        // the b2b section.
                        if (dt.Rows[i]["IM_Prefix"].ToString() == "JP" || dt.Rows[i]["IM_Prefix"].ToString() == "E")
                        {                            
                            InvoiceAmt = Taxable + IGST + SGST + CGST + Cess;
                        }    
                         //DataTags
                        sw.Write(SupplierName.Replace(',', ' ') + ",");
                        sw.Write(InvoiceNo.ToString() + ",");
                        sw.Write(InvoiceDate.ToString("dd-MMM-yyyy") + ",");
                        sw.Write(InvoiceAmt + ",");
                        sw.Write(PlaceofSupply + ",");
                        // Any positive IGST marks the row "Inter State"; zero or negative IGST
                        // gives "Intra State". For example, IGST 0 with CGST 90 and SGST 90 is
                        // intra-state.
                        if (IGST > 0)
                            sw.Write("Inter State,");
                        else
                            sw.Write("Intra State,");
                        sw.Write(Rate + ",");
                        sw.Write(Taxable + ",");
                        sw.Write(IGST + ",");
                        sw.Write(CGST + ",");
                        sw.Write(SGST + ",");
                        sw.Write(Cess + ",");
                        // "JP" and "E" rows get zeros in the availed-ITC columns. Other rows
                        // repeat their IGST, CGST, SGST and cess amounts there.
                        if (dt.Rows[i]["IM_Prefix"].ToString() == "JP" || dt.Rows[i]["IM_Prefix"].ToString() == "E")
                        {
                            sw.Write("Input services,");
                            sw.Write("0.00,");
                            sw.Write("0.00,");
                            sw.Write("0.00,");
                            sw.Write("0.00,");                            
                        }
                        else
                        {
                            sw.Write("Capital goods,");
                            sw.Write(IGST + ",");
                            sw.Write(CGST + ",");
                            sw.Write(SGST + ",");
                            sw.Write(Cess + ",");
                        }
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
        /// Writes hsnsum.csv with one line per HSN row from the reader. Purchase-return rows
        /// (IM_Suffix "PR") have their quantity and amounts written as negatives.
        /// </summary>
        public void Purchase_hsnsum_CSV_jun_21(Weldano.InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)//Based on Hsnwise CSV report [hsnsum.csv ]
        {
            try
            {
                string TargetPath;
                //Copy file 
                TargetPath = ToPath + "hsnsum.csv";
                FromPath = FromPath + "hsnsum.csv";
              
                if (File.Exists(TargetPath))
                {
                    File.Delete(TargetPath);
                    File.Copy(FromPath, TargetPath);
                }
                else
                {
                    File.Copy(FromPath, TargetPath);
                }             
                DataTable dt = new DataTable();
                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "HSN";
                // blFlag follows chkShowSRinHSN and is set only by this writer. Because this
                // writer runs last in GSTR2_ForCSV_jun_21, the value does not reach the earlier
                // reads.
                ObjInvoiceFilter.blFlag = chkShowSRinHSN.Checked;
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_hsnsum(ref dt, ObjInvoiceFilter);
                using (StreamWriter sw = new StreamWriter(TargetPath))
                {
                    sw.WriteLine("HSN,Description,UQC,Total Quantity,Total Value,Taxable Value,Integrated Tax Amount,Central Tax Amount,State/UT Tax Amount,Cess Amount");// Added by 23 Mar 2017 for Write Header
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string HSNCode = "";
                        double Cess = 0;
                        // IM_Suffix decides the sign of every numeric column below: "PR" rows are
                        // negated, and all others are written as stored.
                        string InvType = dt.Rows[i]["IM_Suffix"].ToString();
                        if (dt.Rows[i]["HSNCode"] != null && dt.Rows[i]["HSNCode"].ToString() != "")
                        {
                            HSNCode = dt.Rows[i]["HSNCode"].ToString();
                        }
                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                        {
                            Cess = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                        }
                        //DataTags
                        sw.Write(HSNCode + ",");
                        sw.Write(dt.Rows[i]["ItemName"].ToString().Replace(',', ' ') + ",");
                        // For rate type "M", unit id "3" writes KGS with the Mtrs column, unit id
                        // "2" writes PCS with the Qty column, and any other id writes MTR with the
                        // Mtrs column. Any other rate type always writes PCS with Qty.
                        if (dt.Rows[i]["IT_RateType"].ToString() == "M")
                        {
                            if (dt.Rows[i]["IT_UnitId"].ToString() == "3")
                            {
                                sw.Write("KGS-KILOGRAMS,");
                                if (InvType != "PR")
                                {
                                    sw.Write(dt.Rows[i]["Mtrs"].ToString() + ",");
                                }
                                else
                                {
                                    sw.Write("-" + dt.Rows[i]["Mtrs"].ToString() + ",");
                                }
                            }
                            else if (dt.Rows[i]["IT_UnitId"].ToString() == "2")
                            {
                                sw.Write("PCS-PIECES,");
                                if (InvType != "PR")
                                {
                                    sw.Write(dt.Rows[i]["Qty"].ToString() + ",");
                                }
                                else
                                {
                                    sw.Write("-" + dt.Rows[i]["Qty"].ToString() + ",");
                                }
                            }
                            else
                            {
                                sw.Write("MTR-METERS,");
                                if (InvType != "PR")
                                {
                                    sw.Write(dt.Rows[i]["Mtrs"].ToString() + ",");
                                }
                                else
                                {
                                    sw.Write("-" + dt.Rows[i]["Mtrs"].ToString() + ",");
                                }
                            }
                        }
                        else
                        {
                            sw.Write("PCS-PIECES,");
                            if (InvType != "PR")
                            {
                                sw.Write(dt.Rows[i]["Qty"].ToString() + ",");
                            }
                            else
                            {
                                sw.Write("-" + dt.Rows[i]["Qty"].ToString() + ",");
                            }
                        }
                        // Negation is done by putting "-" in front of the stored text; for
                        // example, a SubTotal of "250.00" on a "PR" row is written as "-250.00".
                        if (InvType != "PR")
                        {
                            sw.Write(dt.Rows[i]["SubTotal"].ToString() + ",");
                        }
                        else
                        {
                            sw.Write("-" + dt.Rows[i]["SubTotal"].ToString() + ",");
                        }
                        if (InvType != "PR")
                        {
                            sw.Write(dt.Rows[i]["TaxablAmt"].ToString() + ",");
                        }
                        else
                        {
                            sw.Write("-" + dt.Rows[i]["TaxablAmt"].ToString() + ",");
                        }
                        if (InvType != "PR")
                        {
                            sw.Write(dt.Rows[i]["IGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            sw.Write("-" + dt.Rows[i]["IGSTAmt"].ToString() + ",");
                        }
                        if (InvType != "PR")
                        {
                            sw.Write(dt.Rows[i]["CGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            sw.Write("-" + dt.Rows[i]["CGSTAmt"].ToString() + ",");
                        }
                        if (InvType != "PR")
                        {
                            sw.Write(dt.Rows[i]["SGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            sw.Write("-" + dt.Rows[i]["SGSTAmt"].ToString() + ",");
                        }
                        if (InvType != "PR")
                        {
                            sw.Write(Cess + ",");
                        }
                        else
                        {
                            // Cess is already a double, so it is negated numerically; for example,
                            // 12.5 becomes -12.5.
                            sw.Write(-1 * Cess + ",");
                        }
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
        /// Writes cdnr.csv, with one note line per purchase-return row. Each line carries the
        /// original invoice references, fixed document fields, supply type and eligibility block.
        /// </summary>
        public void Purchase_cdnr_CSV_jun_21(Weldano.InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)//To  customer und Vendor
        {
            try
            {
                string TargetPath;
                // Copy file 
                TargetPath = ToPath + "cdnr.csv";
                FromPath = FromPath + "cdnr.csv";
                
                if (File.Exists(TargetPath))
                {
                    File.Delete(TargetPath);
                    File.Copy(FromPath, TargetPath);
                }
                else
                {
                    File.Copy(FromPath, TargetPath);
                }
                

                DataTable dt = new DataTable();
                // This reuses the b2b reader but asks for InvType "PR", so the rows come from the
                // same query shape as b2b.csv.
                ObjInvoiceFilter.InvType = "PR";
                ObjInvoiceFilter.OtherRefNo = "P";
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2b_cdnr(ref dt, ObjInvoiceFilter);
                using (StreamWriter sw = new StreamWriter(TargetPath))
                {
                    // The header has 21 columns, and each data line writes 21 comma-terminated
                    // values.
                    sw.WriteLine("GSTIN of Supplier,Note/Refund Voucher Number,Note/Refund Voucher date,Invoice/Advance Payment Voucher Number,Invoice/Advance Payment Voucher date,Pre GST,Document Type,Reason For Issuing document,Supply Type,Note/Refund Voucher Value,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");// Added by 23 Mar 2017 for Write Header
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string GSTNno = "";
                        string RegType = "Regular";
                        string PlaceofSupply = "";
                        string InvoiceNo = "";
                        string OInvoiceNo = "";
                        string OInvoiceDate = "";
                        DateTime InvoiceDate;
                        double InvoiceAmt = 0, Rate = 0, Taxable = 0;
                        double IGST = 0;
                        double CGST = 0;
                        double SGST = 0;
                        double Cess = 0;
                       
                        InvoiceNo = dt.Rows[i]["IM_CustRefNo"].ToString();
                        InvoiceDate= Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                        InvoiceAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                        Taxable = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                        IGST = Convert.ToDouble(dt.Rows[i]["IGSTAmt"].ToString());
                        CGST = Convert.ToDouble(dt.Rows[i]["CGSTAmt"].ToString());
                        SGST = Convert.ToDouble(dt.Rows[i]["SGSTAmt"].ToString());

                        // The original invoice number and date are taken as stored. A
                        // comma-separated list such as "12,15" becomes "12  15", so it stays in
                        // one CSV field, and the dates are changed the same way.
                        if (dt.Rows[i]["AgainInvNo"] != null && dt.Rows[i]["AgainInvNo"].ToString() != "")
                        {
                            OInvoiceNo = dt.Rows[i]["AgainInvNo"].ToString();
                            OInvoiceDate = dt.Rows[i]["AgainInvDate"].ToString();
                            if (OInvoiceNo.Contains(','))
                            {
                                OInvoiceNo = OInvoiceNo.Replace(",", "  ");
                                OInvoiceDate = OInvoiceDate.Replace(",", "  ");
                            }

                        }
                        if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                        {
                            Rate = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                        }
                        if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GSTNno = dt.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            PlaceofSupply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                        }
                        if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            RegType = dt.Rows[i]["IM_Remarks3"].ToString();
                            if (RegType == "Registered")
                            {
                                RegType = "Regular";
                            }
                            else
                            {
                                RegType = "";
                            }
                        }
                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                        {
                            Cess = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                        }
                        // For "JP" and "E" rows, the note value is rebuilt as taxable plus IGST,
                        // SGST, CGST and cess, as in the b2b section.
                        if (dt.Rows[i]["IM_Prefix"].ToString() == "JP" || dt.Rows[i]["IM_Prefix"].ToString() == "E")
                        {                            
                            InvoiceAmt = Taxable + IGST + SGST + CGST + Cess;
                        }
                        //DataTags
                        sw.Write(GSTNno + ",");
                        sw.Write(InvoiceNo.ToString() + ",");
                        sw.Write(InvoiceDate.ToString("dd-MMM-yyyy") + ",");
                        sw.Write(OInvoiceNo.ToString() + ",");
                        // Unlike the note date, which is reformatted to dd-MMM-yyyy, the original
                        // invoice date is written exactly as the reader returned it.
                        sw.Write(OInvoiceDate.ToString() + ",");
                        // Pre GST, Document Type and Reason are the same fixed values on every
                        // line: "N", "C" and "01-Sales Return".
                        sw.Write("N,");
                        sw.Write("C,");
                        sw.Write("01-Sales Return,");
                        // A positive IGST selects "Inter State"; otherwise the line is "Intra
                        // State".
                        if (IGST > 0)
                            sw.Write("Inter State,");
                        else
                            sw.Write("Intra State,");
                        sw.Write(InvoiceAmt + ",");
                        sw.Write(Rate + ",");
                        sw.Write(Taxable + ",");
                        sw.Write(IGST + ",");
                        sw.Write(CGST + ",");
                        sw.Write(SGST + ",");
                        sw.Write(Cess + ",");
                        // The eligibility block follows the b2bur rule: zeros for "JP" and "E"
                        // rows, and the tax and cess amounts repeated for all other rows.
                        if (dt.Rows[i]["IM_Prefix"].ToString() == "JP" || dt.Rows[i]["IM_Prefix"].ToString() == "E")
                        {
                            sw.Write("Input services,");
                            sw.Write("0.00,");
                            sw.Write("0.00,");
                            sw.Write("0.00,");
                            sw.Write("0.00,");                            
                        }
                        else
                        {
                            sw.Write("Capital goods,");
                            sw.Write(IGST + ",");
                            sw.Write(CGST + ",");
                            sw.Write(SGST + ",");
                            sw.Write(Cess + ",");                            
                        }
                        sw.WriteLine();
                    }
                }               
            }
            catch (Exception ex)
            {
                // A failure here ends only the cdnr section. GSTR2_ForCSV_jun_21 then goes on to
                // the next writer.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion CSV

               
    }
}
