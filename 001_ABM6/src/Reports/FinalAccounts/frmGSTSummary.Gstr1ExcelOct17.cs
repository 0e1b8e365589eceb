/*
 * Fills GSTR-1 templates with sales data. Five Excel methods each set the invoice type on the
 * shared InvoiceFilter, read a DataTable through Program.ObjInvoiceDL, write one sheet row per
 * record starting at row 5 of a named worksheet, and then save the workbook. GSTR1_ForCSV_OCT_17
 * builds a month folder, copies fixed CSV templates into it, calls the CSV section writers with
 * one filter instance, and can zip and email the result. The Excel methods change InvType and
 * OtherRefNo on the caller's filter object, so later users of that filter see those values. Every
 * method catches its own exceptions, shows them in a message box and logs them, so nothing is
 * thrown back to the caller.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ClassLibrary1;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
         /// <summary>
         /// Writes the b2cl sheet. Columns 1–7 get the invoice number, date, bill amount, place of
         /// supply, GST rate, taxable amount and cess. The workbook is passed by ref and saved in
         /// place. InvType and OtherRefNo are set to "I" before the read, and that change stays on
         /// the caller's filter.
         /// </summary>
         public void Invoice_b2cl_Excel_OCT_17(ref Excel.Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
        try
         {
            // Indexing Worksheets by name throws a COM exception if the template has no "b2cl"
            // sheet. The catch below then reports it and no row is written.
            Excel.Worksheet Sheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["b2cl"];
          // Cells are addressed through UsedRange, so row and column numbers count from the used
          // range's top-left cell. They match absolute sheet positions only when the template's
          // used area starts at A1.
          Excel.Range Range = Sheet.UsedRange;

          DataTable InvTable = new DataTable();

          ObjInvoiceFilter.InvType = "I";
           ObjInvoiceFilter.OtherRefNo = "I";
            // The data layer fills InvTable by ref. Every column name read below must exist in the
            // result, or the DataRow indexer throws and the whole sheet is abandoned.
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cl_110918(ref InvTable, ObjInvoiceFilter);

            // Rows 1–4 are left for the template's headers. With n records, rows 5 to 4+n are
            // filled.
            int rowIndex = 5;
            for (int i = 0; i < InvTable.Rows.Count; i++)
            {
                string EcommGST = "";
                string RegistrationType = "Regular";
                string Place_Supply = "";
                string InvoiceNo = "";
                DateTime InvDate;
                double InvAmt = 0;
                double GSTPer = 0;
                double TaxAmt = 0;
                double CessAmt = 0;

                InvoiceNo = InvTable.Rows[i]["IM_InvoiceNo"].ToString();
                // These values go through ToString before conversion. A DBNull field becomes "",
                // and Convert then throws FormatException, which ends the loop and skips Save.
                // Parsing follows the current culture.
                InvDate = Convert.ToDateTime(InvTable.Rows[i]["IM_Date"].ToString());
                InvAmt = Convert.ToDouble(InvTable.Rows[i]["IM_BillAmt"].ToString());
                TaxAmt = Convert.ToDouble(InvTable.Rows[i]["TaxablAmt"].ToString());

                // With chkPrefix checked, prefix and number are joined by a dash, e.g. prefix "SI"
                // and number 42 give "SI-42". Otherwise the plain number assigned above is kept.
                if (chkPrefix.Checked)
                {
                    InvoiceNo = InvTable.Rows[i]["IM_Prefix"].ToString() + "-" + InvTable.Rows[i]["IM_InvoiceNo"].ToString();
                }
                else
                {
                    InvoiceNo = InvTable.Rows[i]["IM_InvoiceNo"].ToString();
                }

                // The DataRow indexer returns DBNull rather than null for empty fields, so the
                // ToString() != "" test is what filters blanks. A blank GSTPer leaves the rate at
                // 0.
                if (InvTable.Rows[i]["GSTPer"] != null && InvTable.Rows[i]["GSTPer"].ToString() != "")
                {
                    GSTPer = Convert.ToDouble(InvTable.Rows[i]["GSTPer"].ToString());
                }

                if (InvTable.Rows[i]["AD_CGSTNo"] != null && InvTable.Rows[i]["AD_CGSTNo"].ToString() != "")
                {
                    EcommGST = InvTable.Rows[i]["AD_CGSTNo"].ToString();
                }

                if (InvTable.Rows[i]["AD_GStateCode"] != null && InvTable.Rows[i]["AD_GStateCode"].ToString() != "")
                {
                    // Place of supply is the state code and state name joined by a dash, e.g. "24"
                    // and "Gujarat" give "24-Gujarat". It stays empty when AD_GStateCode is blank,
                    // even if AD_GState has text.
                    Place_Supply = InvTable.Rows[i]["AD_GStateCode"].ToString() + "-" + InvTable.Rows[i]["AD_GState"].ToString();
                }

                if (InvTable.Rows[i]["IM_Remarks3"] != null && InvTable.Rows[i]["IM_Remarks3"].ToString() != "")
                {
                    // Only the exact, case-sensitive text "Registered" maps to "Regular", and any
                    // other non-empty value maps to "". A blank IM_Remarks3 keeps the default
                    // "Regular".
                    RegistrationType = InvTable.Rows[i]["IM_Remarks3"].ToString();

                    if (RegistrationType == "Registered")
                    {
                        RegistrationType = "Regular";
                    }
                    else
                    {
                        RegistrationType = "";
                    }
                }

                if (InvTable.Rows[i]["CessAmt"] != null && InvTable.Rows[i]["CessAmt"].ToString() != "")
                {
                    CessAmt = Convert.ToDouble(InvTable.Rows[i]["CessAmt"].ToString());
                }

                // Text columns get strings and amounts get doubles, so Excel stores the amounts as
                // numbers. The date is written as text in the pattern dd-MMM-yyyy, using the
                // current culture's month abbreviation.
                Range.Cells[rowIndex, 1] = InvoiceNo.ToString();
                Range.Cells[rowIndex, 2] = InvDate.ToString("dd-MMM-yyyy");
                Range.Cells[rowIndex, 3] = Convert.ToDouble(InvAmt);
                Range.Cells[rowIndex, 4] = Place_Supply.ToString();
                Range.Cells[rowIndex, 5] = Convert.ToDouble(GSTPer);
                Range.Cells[rowIndex, 6] = Convert.ToDouble(TaxAmt);
                Range.Cells[rowIndex, 7] = Convert.ToDouble(CessAmt);



                rowIndex++;
            }

             // Save writes back to the workbook's own file. It is reached only when every row was
             // processed without an exception.
             myExcelWorkbook.Save();
         }
       catch (Exception eV)
       {
          // LogMessage is a form-level field shared by all the methods here. The text names the
          // form type, the current method (found by reflection), the exception message and its
          // source.
          LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eV.Message + " Source : " + eV.Source;
                MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
         }

        /// <summary>
        /// Writes the b2cs sheet. The read and per-row parsing match b2cl, but only columns 2–5 are
        /// written: place of supply, rate, taxable amount and cess. Column 1 keeps whatever the
        /// template holds. Invoice number, date and bill amount are still parsed, so a blank
        /// IM_Date or IM_BillAmt still throws FormatException here even though neither is written.
        /// </summary>
        public void Invoice_b2cs_Excel_OCT_17(ref Excel.Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
            Excel.Worksheet Sheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["b2cs"];
            Excel.Range Range = Sheet.UsedRange;

            DataTable InvTable = new DataTable();

            ObjInvoiceFilter.InvType = "I";
            ObjInvoiceFilter.OtherRefNo = "I";
            // No aggregation happens in this loop. Each returned row becomes one sheet row, so any
            // grouping by place and rate must already be in the query result.
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cs_110918(ref InvTable, ObjInvoiceFilter);

            int rowIndex = 5;
            for (int i = 0; i < InvTable.Rows.Count; i++)
            {
                string EcommGST = "";
                string RegistrationType = "Regular";
                string Place_Supply = "";
                string InvoiceNo = "";
                DateTime InvDate;
                double InvAmt = 0;
                double GSTPer = 0;
                double TaxAmt = 0;
                double CessAmt = 0;

                InvoiceNo = InvTable.Rows[i]["IM_InvoiceNo"].ToString();
                InvDate = Convert.ToDateTime(InvTable.Rows[i]["IM_Date"].ToString());
                InvAmt = Convert.ToDouble(InvTable.Rows[i]["IM_BillAmt"].ToString());
                TaxAmt = Convert.ToDouble(InvTable.Rows[i]["TaxablAmt"].ToString());

                if (chkPrefix.Checked)
                {
                    InvoiceNo = InvTable.Rows[i]["IM_Prefix"].ToString() + "-" + InvTable.Rows[i]["IM_InvoiceNo"].ToString();
                }
                else
                {
                    InvoiceNo = InvTable.Rows[i]["IM_InvoiceNo"].ToString();
                }

                if (InvTable.Rows[i]["GSTPer"] != null && InvTable.Rows[i]["GSTPer"].ToString() != "")
                    {
                        GSTPer = Convert.ToDouble(InvTable.Rows[i]["GSTPer"].ToString());
                    }

                if (InvTable.Rows[i]["AD_CGSTNo"] != null && InvTable.Rows[i]["AD_CGSTNo"].ToString() != "")
                {
                    EcommGST = InvTable.Rows[i]["AD_CGSTNo"].ToString();
                }

                if (InvTable.Rows[i]["AD_GStateCode"] != null && InvTable.Rows[i]["AD_GStateCode"].ToString() != "")
                {
                    Place_Supply = InvTable.Rows[i]["AD_GStateCode"].ToString() + "-" + InvTable.Rows[i]["AD_GState"].ToString();
                }

                if (InvTable.Rows[i]["IM_Remarks3"] != null && InvTable.Rows[i]["IM_Remarks3"].ToString() != "")
                {
                    RegistrationType = InvTable.Rows[i]["IM_Remarks3"].ToString();

                    if (RegistrationType == "Registered")
                    {
                        RegistrationType = "Regular";
                    }
                    else
                    {
                        RegistrationType = "";
                    }
                }

                if (InvTable.Rows[i]["CessAmt"] != null && InvTable.Rows[i]["CessAmt"].ToString() != "")
                {
                    CessAmt = Convert.ToDouble(InvTable.Rows[i]["CessAmt"].ToString());
                }

                    // Writing starts at column 2 because this sheet has no invoice-number column.
                    Range.Cells[rowIndex, 2] = Place_Supply.ToString();
                    Range.Cells[rowIndex, 3] = Convert.ToDouble(GSTPer);
                    Range.Cells[rowIndex, 4] = Convert.ToDouble(TaxAmt);
                    Range.Cells[rowIndex, 5] = Convert.ToDouble(CessAmt);

                    rowIndex++;
                }

                    myExcelWorkbook.Save();
                }
            catch (Exception eV)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eV.Message + " Source : " + eV.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the hsn sheet. Columns 1–10 get the HSN code, item name, unit, quantity, total
        /// value, taxable amount, IGST, CGST, SGST and cess. The shape of the query depends on
        /// three checkboxes: chkShowSRinHSN travels through filter.blFlag, while chkGroupbyHSN and
        /// chkgroupbyHSNRate are passed as arguments.
        /// </summary>
        public void Invoice_hsn_Excel_OCT_17(ref Excel.Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                Excel.Worksheet Sheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["hsn"];
                Excel.Range Range = Sheet.UsedRange;

                DataTable InvTable = new DataTable();

                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                // blFlag carries the chkShowSRinHSN state into the query. Rows that come back with
                // suffix "SR" are negated below.
                ObjInvoiceFilter.blFlag = chkShowSRinHSN.Checked;
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_hsn_110918(ref InvTable, ObjInvoiceFilter,chkGroupbyHSN.Checked,chkgroupbyHSNRate.Checked);

                int rowIndex = 5;
                for (int i = 0; i < InvTable.Rows.Count; i++)
                {
                    string HSNCode = "";
                    double CessAmt=0;

                    if (InvTable.Rows[i]["HSNCode"] != null && InvTable.Rows[i]["HSNCode"].ToString() != "")
                    {
                        HSNCode = InvTable.Rows[i]["HSNCode"].ToString();
                    }

                    // Rows with IM_Suffix exactly "SR" get their quantity and amount columns
                    // negated, so they offset ordinary rows in the sheet.
                    string SuffiX = InvTable.Rows[i]["IM_Suffix"].ToString(); //SR

                    // Unit selection depends on the rate type. For rate type "M", IT_UnitId "3"
                    // gives KGS, "2" gives PCS, and any other id gives MTR. KGS and MTR take their
                    // quantity from Mtrs, and PCS takes it from Qty. For any other rate type the
                    // row is always PCS with Qty.
                    if (InvTable.Rows[i]["IT_RateType"].ToString()=="M")
                    {
                        if (InvTable.Rows[i]["IT_UnitId"].ToString()=="3")  //kgs
                        {
                            Range.Cells[rowIndex, 3] ="KGS-KILOGRAMS";
                            if (SuffiX == "SR")
                            {
                                // Negation prefixes "-" to the value's text, so a Mtrs of 12.5 is
                                // assigned as the string "-12.5". Columns 4–9 are assigned as
                                // strings this way, unlike cess.
                                Range.Cells[rowIndex, 4] = "-" + InvTable.Rows[i]["Mtrs"].ToString();
                            }
                            else
                            {
                                Range.Cells[rowIndex, 4] = InvTable.Rows[i]["Mtrs"].ToString();
                            }
                        }
                        else if (InvTable.Rows[i]["IT_UnitId"].ToString()=="2") //pcs
                        {
                            Range.Cells[rowIndex, 3] = "PCS-PIECES";
                            if (SuffiX == "SR")
                            {
                                Range.Cells[rowIndex, 4] = "-" + InvTable.Rows[i]["Qty"].ToString();
                            }
                            else
                            {
                                Range.Cells[rowIndex, 4] = InvTable.Rows[i]["Qty"].ToString();
                            }
                        }
                        else //meter
                        {
                            Range.Cells[rowIndex, 3] = "MTR-METERS";

                            if (SuffiX == "SR")
                            {
                                Range.Cells[rowIndex, 4] = "-" + InvTable.Rows[i]["Mtrs"].ToString();
                            }
                            else
                            {
                                Range.Cells[rowIndex, 4] = InvTable.Rows[i]["Mtrs"].ToString();
                            }
                        }
                    }
                    else
                    {
                        Range.Cells[rowIndex, 3] = "PCS-PIECES";
                        if (SuffiX == "SR")
                        {
                            Range.Cells[rowIndex, 4] = "-" + InvTable.Rows[i]["Qty"].ToString();
                        }
                        else
                        {
                            Range.Cells[rowIndex, 4] = InvTable.Rows[i]["Qty"].ToString();
                        }
                    }
                    if (InvTable.Rows[i]["CessAmt"] != null && InvTable.Rows[i]["CessAmt"].ToString() != "")
                    {
                        CessAmt = Convert.ToDouble(InvTable.Rows[i]["CessAmt"].ToString());
                    }

                    // Columns 1 and 2 are written after the unit branch. The order does not matter
                    // because each write targets a different cell of the same row.
                    Range.Cells[rowIndex, 1] = HSNCode.ToString();
                    Range.Cells[rowIndex, 2] = InvTable.Rows[i]["ItemName"].ToString();
                    if (SuffiX == "SR")
                    {
                        Range.Cells[rowIndex, 5] = "-" + InvTable.Rows[i]["SubTotal"].ToString();
                    }
                    else
                    {
                        Range.Cells[rowIndex, 5] = InvTable.Rows[i]["SubTotal"].ToString();
                    }
                    if (SuffiX == "SR")
                    {
                        Range.Cells[rowIndex, 6] = "-" + InvTable.Rows[i]["TaxablAmt"].ToString();
                    }
                    else
                    {
                        Range.Cells[rowIndex, 6] = InvTable.Rows[i]["TaxablAmt"].ToString();
                    }
                    if (SuffiX == "SR")
                    {
                        Range.Cells[rowIndex, 7] = "-" + InvTable.Rows[i]["IGSTAmt"].ToString();
                    }
                    else
                    {
                        Range.Cells[rowIndex, 7] = InvTable.Rows[i]["IGSTAmt"].ToString();
                    }
                    if (SuffiX == "SR")
                    {
                        Range.Cells[rowIndex, 8] = "-" + InvTable.Rows[i]["CGSTAmt"].ToString();
                    }
                    else
                    {
                        Range.Cells[rowIndex, 8] = InvTable.Rows[i]["CGSTAmt"].ToString();
                    }
                    if (SuffiX == "SR")
                    {
                        Range.Cells[rowIndex, 9] = "-" + InvTable.Rows[i]["SGSTAmt"].ToString();
                    }
                    else
                    {
                        Range.Cells[rowIndex, 9] = InvTable.Rows[i]["SGSTAmt"].ToString();
                    }
                    if (SuffiX == "SR")
                    {
                        // Cess is the only column negated arithmetically, so 3.25 becomes the
                        // number -3.25. A blank CessAmt gives 0 on either branch.
                        Range.Cells[rowIndex, 10] = -1 * Convert.ToDouble(CessAmt);
                    }
                    else
                    {
                        Range.Cells[rowIndex, 10] = Convert.ToDouble(CessAmt);
                    }

                    rowIndex++;
                }

                myExcelWorkbook.Save();
            }
            catch (Exception eV)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eV.Message + " Source : " + eV.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the cdnr sheet with InvType "SR", one 13-column credit-note row per record.
        /// Column 1 is the party's AD_CGSTNo, columns 2–3 are the original invoice number and date,
        /// and columns 4–5 are the return's own number and date. Note type "C", reason "01-Sales
        /// Return" and "N" in column 13 are constants for every row.
        /// </summary>
        public void Invoice_cdnr_Excel_OCT_17(ref Excel.Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                Excel.Worksheet Sheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["cdnr"];
                Excel.Range Range = Sheet.UsedRange;

                DataTable InvTable = new DataTable();

                ObjInvoiceFilter.InvType = "SR";
                ObjInvoiceFilter.OtherRefNo = "I";
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_B2b_cdnr_110918(ref InvTable, ObjInvoiceFilter);

                int rowIndex = 5;
                for (int i = 0; i < InvTable.Rows.Count; i++)
                {
                    string EcommGST = "";
                    string RegistrationType = "Regular";
                    string Place_Supply = "";
                    string InvoiceNo = "";
                    string OriginalInvoiceNo = "";
                    DateTime InvDate;
                    // Defaulting to DateTime.Now means a row with no AgainInvNo, and no override
                    // below, gets the current date in column 3.
                    DateTime OriginalInvoiceDate = DateTime.Now;
                    double InvAmt = 0;
                    double GSTPer = 0;
                    double TaxAmt = 0;
                    double CessAmt = 0;

                    InvoiceNo = InvTable.Rows[i]["IM_InvoiceNo"].ToString();
                     InvDate = Convert.ToDateTime(InvTable.Rows[i]["IM_Date"].ToString());

                    if (chkPrefix.Checked)
                    {
                        InvoiceNo = InvTable.Rows[i]["IM_Prefix"].ToString() + "-" + InvTable.Rows[i]["IM_InvoiceNo"].ToString();
                    }
                    else
                    {
                        InvoiceNo = InvTable.Rows[i]["IM_InvoiceNo"].ToString();
                    }

                    if (InvTable.Rows[i]["AgainInvNo"] != null && InvTable.Rows[i]["AgainInvNo"].ToString() != "")
                    {
                        OriginalInvoiceNo = InvTable.Rows[i]["AgainInvNo"].ToString();
                        OriginalInvoiceDate = Convert.ToDateTime(InvTable.Rows[i]["AgainInvDate"].ToString());

                        // A return against several invoices carries their numbers comma-joined,
                        // and each comma becomes two spaces, e.g. "101,102" becomes "101  102".
                        // AgainInvDate is parsed as one DateTime.
                        if (OriginalInvoiceNo.Contains(','))
                        {
                            OriginalInvoiceNo = OriginalInvoiceNo.Replace(",", "  ");
                        }
                    }

                    // The company INI is read on every row. When DBSalesRGInvoiceList/ShowRefNo is
                    // "T" (default "F" when absent), a non-empty IM_OtherRef replaces the original
                    // number, and a non-empty IM_GRDate replaces its date. Otherwise the
                    // AgainInvNo values stay. The override comes after the comma replacement, so
                    // IM_OtherRef is written exactly as stored.
                    if (INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                        "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T")
                    {
                        if (InvTable.Rows[i]["IM_OtherRef"] != null && InvTable.Rows[i]["IM_OtherRef"].ToString() != "")
                        {
                            OriginalInvoiceNo = InvTable.Rows[i]["IM_OtherRef"].ToString();
                            if (InvTable.Rows[i]["IM_GRDate"] != null && InvTable.Rows[i]["IM_GRDate"].ToString() != "")
                            {
                                OriginalInvoiceDate = Convert.ToDateTime(InvTable.Rows[i]["IM_GRDate"].ToString());
                            }
                            
                        }
                        
                    }
                    // Bill and taxable amounts are converted here, after the original-invoice
                    // logic. A blank value still throws and abandons the sheet.
                    InvAmt = Convert.ToDouble(InvTable.Rows[i]["IM_BillAmt"].ToString());
                    TaxAmt = Convert.ToDouble(InvTable.Rows[i]["TaxablAmt"].ToString());

                    if (InvTable.Rows[i]["GSTPer"] != null && InvTable.Rows[i]["GSTPer"].ToString() != "")
                    {
                        GSTPer = Convert.ToDouble(InvTable.Rows[i]["GSTPer"].ToString());
                    }

                    if (InvTable.Rows[i]["AD_CGSTNo"] != null && InvTable.Rows[i]["AD_CGSTNo"].ToString() != "")
                    {
                        EcommGST = InvTable.Rows[i]["AD_CGSTNo"].ToString();
                    }

                    if (InvTable.Rows[i]["AD_GStateCode"] != null && InvTable.Rows[i]["AD_GStateCode"].ToString() != "")
                    {
                        Place_Supply = InvTable.Rows[i]["AD_GStateCode"].ToString() + "-" + InvTable.Rows[i]["AD_GState"].ToString();
                    }

                    if (InvTable.Rows[i]["IM_Remarks3"] != null && InvTable.Rows[i]["IM_Remarks3"].ToString() != "")
                    {
                        RegistrationType = InvTable.Rows[i]["IM_Remarks3"].ToString();

                        if (RegistrationType == "Registered")
                        {
                            RegistrationType = "Regular";
                        }
                        else
                        {
                            RegistrationType = "";
                        }
                    }

                    if (InvTable.Rows[i]["CessAmt"] != null && InvTable.Rows[i]["CessAmt"].ToString() != "")
                    {
                        CessAmt = Convert.ToDouble(InvTable.Rows[i]["CessAmt"].ToString());
                    }

                    // The column order must match the cdnr template layout. The dates in columns 3
                    // and 5 use the same dd-MMM-yyyy text pattern as the other sheets.
                    Range.Cells[rowIndex, 1] = EcommGST.ToString();
                    Range.Cells[rowIndex, 2] = OriginalInvoiceNo.ToString();
                    Range.Cells[rowIndex, 3] = OriginalInvoiceDate.ToString("dd-MMM-yyyy");
                    Range.Cells[rowIndex, 4] = InvoiceNo.ToString();
                    Range.Cells[rowIndex, 5] = InvDate.ToString("dd-MMM-yyyy");
                    Range.Cells[rowIndex, 6] = "C";   //Note Type as Credit Note
                    Range.Cells[rowIndex, 7] = "01-Sales Return"; //Reason For Issuing of Note
                    Range.Cells[rowIndex, 8] = Place_Supply.ToString();
                    Range.Cells[rowIndex, 9] = Convert.ToDouble(InvAmt);
                    Range.Cells[rowIndex, 10] = Convert.ToDouble(GSTPer);
                    Range.Cells[rowIndex, 11] = Convert.ToDouble(TaxAmt);
                    Range.Cells[rowIndex, 12] = Convert.ToDouble(CessAmt);
                    Range.Cells[rowIndex, 13] = "N";   //Provisional Assessmnet No

                    rowIndex++;
                }

                myExcelWorkbook.Save();
            }
            catch (Exception eV)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eV.Message + " Source : " + eV.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the cdnur sheet for credit notes read by the cdnur query with InvType "SR".
        /// Column 1 is fixed as "B2CL". Unlike cdnr, the note's own number and date sit in columns
        /// 2–3, the note type in column 4 and the original invoice in columns 5–6. No INI override
        /// is applied here.
        /// </summary>
        public void Invoice_cdnur_Excel_OCT_17(ref Excel.Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                Excel.Worksheet Sheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["cdnur"];
                Excel.Range Range = Sheet.UsedRange;

                DataTable InvTable = new DataTable();

                ObjInvoiceFilter.InvType = "SR";
                ObjInvoiceFilter.OtherRefNo = "I";
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnur_110918(ref InvTable, ObjInvoiceFilter);

                int rowIndex = 5;
                for (int i = 0; i < InvTable.Rows.Count; i++)
                {
            string EcommGST = "";
                string RegistrationType = "Regular";
                string Place_Supply = "";
                string InvoiceNo = "";
                string OriginalInvoiceNo = "";
                // The original date stays a string, so it is written as AgainInvDate's ToString
                // text rather than being reformatted. It is empty when AgainInvNo is blank.
                string OriginalInvoiceDate = "";
                DateTime InvDate;
                double InvAmt = 0;
                double GSTPer = 0;
                double TaxAmt = 0;
                double CessAmt = 0;

                InvoiceNo = InvTable.Rows[i]["IM_InvoiceNo"].ToString();
                InvDate = Convert.ToDateTime(InvTable.Rows[i]["IM_Date"].ToString());

                if (chkPrefix.Checked)
                {
                    InvoiceNo = InvTable.Rows[i]["IM_Prefix"].ToString() + "-" + InvTable.Rows[i]["IM_InvoiceNo"].ToString();
                }
                else
                {
                    InvoiceNo = InvTable.Rows[i]["IM_InvoiceNo"].ToString();
                }

                if (InvTable.Rows[i]["AgainInvNo"] != null && InvTable.Rows[i]["AgainInvNo"].ToString() != "")
                {
                    OriginalInvoiceNo = InvTable.Rows[i]["AgainInvNo"].ToString();
                    OriginalInvoiceDate = InvTable.Rows[i]["AgainInvDate"].ToString();

                    if (OriginalInvoiceNo.Contains(','))
                    {
                        OriginalInvoiceNo = OriginalInvoiceNo.Replace(",", "  ");
                        // Commas in the date text are replaced only when the number list contained
                        // a comma, so the number list and the date list stay in step.
                        OriginalInvoiceDate = OriginalInvoiceDate.Replace(",", "  ");
                    }
                }
                InvAmt = Convert.ToDouble(InvTable.Rows[i]["IM_BillAmt"].ToString());
                TaxAmt = Convert.ToDouble(InvTable.Rows[i]["TaxablAmt"].ToString());

                if (InvTable.Rows[i]["GSTPer"] != null && InvTable.Rows[i]["GSTPer"].ToString() != "")
                    {
                        GSTPer = Convert.ToDouble(InvTable.Rows[i]["GSTPer"].ToString());
                    }

                if (InvTable.Rows[i]["AD_CGSTNo"] != null && InvTable.Rows[i]["AD_CGSTNo"].ToString() != "")
                {
                    EcommGST = InvTable.Rows[i]["AD_CGSTNo"].ToString();
                }

                if (InvTable.Rows[i]["AD_GStateCode"] != null && InvTable.Rows[i]["AD_GStateCode"].ToString() != "")
                {
                    Place_Supply = InvTable.Rows[i]["AD_GStateCode"].ToString() + "-" + InvTable.Rows[i]["AD_GState"].ToString();
                }

                if (InvTable.Rows[i]["IM_Remarks3"] != null && InvTable.Rows[i]["IM_Remarks3"].ToString() != "")
                {
                    RegistrationType = InvTable.Rows[i]["IM_Remarks3"].ToString();

                    if (RegistrationType == "Registered")
                    {
                        RegistrationType = "Regular";
                    }
                    else
                    {
                        RegistrationType = "";
                    }
                }

                if (InvTable.Rows[i]["CessAmt"] != null && InvTable.Rows[i]["CessAmt"].ToString() != "")
                {
                    CessAmt = Convert.ToDouble(InvTable.Rows[i]["CessAmt"].ToString());
                }

                // Apart from the fixed "B2CL" and the constant note fields, the values mirror
                // cdnr's, with the positions rearranged for this template.
                Range.Cells[rowIndex, 1] = "B2CL";
                    Range.Cells[rowIndex, 2] = InvoiceNo.ToString();
                    Range.Cells[rowIndex, 3] = InvDate.ToString("dd-MMM-yyyy");
                    Range.Cells[rowIndex, 4] = "C";   //Note Type as Credit Note
                    Range.Cells[rowIndex, 5] = OriginalInvoiceNo.ToString();
                    Range.Cells[rowIndex, 6] = OriginalInvoiceDate.ToString();
                    Range.Cells[rowIndex, 7] = "01-Sales Return"; //Reason For Issuing of Note
                    Range.Cells[rowIndex, 8] = Place_Supply.ToString();
                    Range.Cells[rowIndex, 9] = Convert.ToDouble(InvAmt);
                    Range.Cells[rowIndex, 10] = Convert.ToDouble(GSTPer);
                    Range.Cells[rowIndex, 11] = Convert.ToDouble(TaxAmt);
                    Range.Cells[rowIndex, 12] = Convert.ToDouble(CessAmt);
                    Range.Cells[rowIndex, 13] = "N";   //Provisional Assessmnet No
                

                rowIndex++;
                }

                    myExcelWorkbook.Save();
                }
            catch (Exception eV)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eV.Message + " Source : " + eV.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    /// <summary>
    /// Produces the CSV set for the selected period. The output folder is txtBackupLoc + "&lt;full
    /// month name&gt;_&lt;two-digit year&gt;\&lt;combo text&gt;\CSV_Files\" and is created if
    /// missing. Fixed templates are copied into it, the six section writers run, and the folder can
    /// optionally be zipped and emailed.
    /// </summary>
    public void GSTR1_ForCSV_OCT_17()
    {
            try
            {
                Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();

                // Only FromDate decides the folder's month and year, so a period spanning months
                // is filed under its starting month.
                DateTime FromDT = amPeriod.FromDate;

                DateTime ToDT = amPeriod.ToDate;

                string MonthName = FromDT.ToString("MMMM");
                string YearName = FromDT.ToString("yy");

                // txtBackupLoc is concatenated directly, so it must end with a backslash for the
                // month folder to be created inside it.
                string BackupLoc = txtBackupLoc.Text.ToString();

                BackupLoc = BackupLoc + MonthName + "_" + YearName + "\\" + cmbInvType.Text.ToString() + "\\CSV_Files\\";

                if (!Directory.Exists(BackupLoc))
                {
                    Directory.CreateDirectory(BackupLoc);
                }

                string ToCopyLoc = "";

                // Templates come from GST_Reports\00_Template\GSTR1\CSV_Files\ under the
                // application base directory, but only for this exact combo text. For any other
                // text, ToCopyLoc stays empty and the template names below resolve against the
                // process's current directory.
                if (cmbInvType.Text == "GSTR - 1 (GST Offline Tool V_1.3 ~ Oct. 17)")
                {
                    ToCopyLoc = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports" + "\\" + "00_Template" + "\\" + "GSTR1" + "\\" + "CSV_Files" + "\\";
                }

                string FinleLoc = "";
                string GSTType = cmbInvType.Text.ToString();
                string ordertype = "";

                // OrderByFlag is "D" when order-by-date is checked and "N" otherwise. It is passed
                // to the section writers through the filter.
                if (rbtnOrderBydate.Checked)
                {
                    ordertype = "D";
                }
                else
                {
                    ordertype = "N";
                }

                ObjInvoiceFilter.OrderByFlag = ordertype;

                ObjInvoiceFilter.FromDate = FromDT;
                ObjInvoiceFilter.ToDate = ToDT;

                // at, atadj and exp are copied unchanged. With overwrite set to true, files from
                // an earlier run for the same month are replaced.
                FinleLoc = BackupLoc + "at.csv";
                System.IO.File.Copy(ToCopyLoc + "at.csv", FinleLoc, true);

                FinleLoc = BackupLoc + "atadj.csv";
                System.IO.File.Copy(ToCopyLoc + "atadj.csv", FinleLoc, true);

                FinleLoc = BackupLoc + "exp.csv";
                System.IO.File.Copy(ToCopyLoc + "exp.csv", FinleLoc, true);
                  
                // The six writers run in the order b2b, hsn, cdnr, b2cl, b2cs, cdnur and share one
                // filter instance. Any change one of them makes to it is visible to the later
                // calls.
                Invoice_b2b_CSV_OCT_17(ObjInvoiceFilter, ToCopyLoc, BackupLoc);
                Invoice_hsn_CSV_OCT_17(ObjInvoiceFilter, ToCopyLoc, BackupLoc);
                Invoice_cdnr_CSV_OCT_17(ObjInvoiceFilter, ToCopyLoc, BackupLoc);
                Invoice_b2cl_CSV_OCT_17(ObjInvoiceFilter, ToCopyLoc, BackupLoc);
                Invoice_b2cs_CSV_OCT_17(ObjInvoiceFilter, ToCopyLoc, BackupLoc);
                Invoice_cdnur_CSV_OCT_17(ObjInvoiceFilter, ToCopyLoc, BackupLoc);

                if (chkEmail.Checked)
                {

       
                    FastZip fastZip = new FastZip();

                    // The trailing backslash is trimmed, so the archive is created beside the
                    // folder as "...\CSV_Files.zip" rather than inside it. The recurse flag
                    // includes subfolders.
                    BackupLoc = BackupLoc.Substring(0, BackupLoc.Length - 1);

                    fastZip.CreateZip(BackupLoc+".zip", BackupLoc, true, "");

                    // Send_Email gets the zip path, the recipient from txtToMail and the text
                    // "GSTR-1 CSV". It runs only after all the writers, so the zip holds their
                    // output.
                    Send_Email(BackupLoc + ".zip", txtToMail.Text.ToString(), "GSTR-1 CSV");

                }

                // The success box appears only when copying, the section calls, zipping and
                // mailing finish without an exception reaching the catch below.
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
             }
            catch (Exception eV)
            {
                // Same logging format as the sheet methods. The reflected method name here is
                // GSTR1_ForCSV_OCT_17.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eV.Message + " Source : " + eV.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

    }
}
