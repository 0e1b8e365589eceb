/*
 * Fills the sheets of an open Excel workbook with GST summary rows: "b2b,sez,de", "b2cl", "b2cs",
 * "hsn(b2b)", "hsn(b2c)" and "cdnr". Each public method sets the invoice type on the InvoiceFilter
 * it is given and asks Program.ObjInvoiceDL to fill a DataTable. It then walks the rows, derives
 * each field and writes it cell by cell from row 5 of one named sheet, and calls Save. Every
 * method sets InvType and OtherRefNo itself before reading, so the methods can run in any order.
 * What they share is the form's checkboxes, which steer prefixes, grouping and extra voucher rows,
 * and the LogMessage member used on error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Application = Microsoft.Office.Interop.Excel.Application;
using ClassLibrary1;
using Excel = Microsoft.Office.Interop.Excel;
using Weldano;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        #region GSTr-Summary-B2B
        /// <summary>
        /// Writes one row per record from the B2B invoice query into the "b2b,sez,de" sheet from
        /// row 5, in columns 1 to 7, 9 and 11 to 13; columns 8 and 10 keep whatever the template
        /// holds.
        /// </summary>
        public void Invoice_b2b_Excel_jun_25(ref Excel.Workbook myExcelWorkbook, InvoiceFilter ObjInvoiceFilter)
    {
            try
        {
                Excel.Worksheet myExcelWorksheet;
        Excel.Range UsedRange;
                DataTable dtb = new DataTable();
                double vTotal = 0;
                double taxableamt=0;
                double vcessTotal = 0;

                // The sheet is looked up by its tab name, so the workbook must carry a sheet named
                // exactly "b2b,sez,de"; a missing name throws and ends in the catch before any
                // cell is written.
                myExcelWorksheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["b2b,sez,de"];
                // Cells on UsedRange are addressed relative to the top-left cell of the used
                // range, not to A1, so row 5 and the column numbers line up with the sheet only
                // when the template's used range starts at A1.
                UsedRange = myExcelWorksheet.UsedRange;
                // InvType and OtherRefNo are set on every call, before the data layer reads them,
                // so values left on the filter by another export do not affect this query.
                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                // The data layer fills dtb through the ref parameter; an empty table skips the
                // loop, and only Save runs.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_B2b_cdnr_110918(ref dtb, ObjInvoiceFilter);
                // Rows 1 to 4 are left for the template's headers; row then grows by one for each
                // record written.
                int row = 5;
                List<string> GstinNo = new List<string>();
                for (int i = 0; i < dtb.Rows.Count; i++)
                {
                    // Per-record defaults: a record with no GSTIN, state or remarks still gets a
                    // row, with an empty GSTIN and state, remark "N" and type "Regular B2B".
                    string GSTIN = ""; string Remarks = "N"; string Registered = "Regular B2B"; string State = "";
                    string AnyJunk = "", InvoiceNo = "", Prefix = "", CustomerName = "";
                    DateTime InvoiceDate;
                    double InvoiceValue; double TXRATE = 0; double TaxableAmount = 0; double Cess = 0;
                    // Date, SubTotal and TaxablAmt are converted without a check, so an empty or
                    // non-numeric value throws FormatException. The catch then reports it, the
                    // rows already written stay in the sheet, and Save is not reached.
                    InvoiceDate = Convert.ToDateTime(dtb.Rows[i]["IM_Date"].ToString());
                    InvoiceValue = Convert.ToDouble(dtb.Rows[i]["SubTotal"].ToString());
                    TaxableAmount = Convert.ToDouble(dtb.Rows[i]["TaxablAmt"].ToString());
                    taxableamt += TaxableAmount;
                    vTotal += InvoiceValue;
                    // With chkPrefix ticked, the number is always joined with a hyphen: invoice
                    // 123 with prefix "A" becomes "A-123", and with an empty IM_Prefix it becomes
                    // "-123". Unticked, the bare number is written.
                    if (chkPrefix.Checked)
                    {
                        if (dtb.Rows[i]["IM_Prefix"].ToString() != null && dtb.Rows[i]["IM_Prefix"].ToString() != "")
                        {
                            Prefix = dtb.Rows[i]["IM_Prefix"].ToString();
                        }
                        InvoiceNo = Prefix + "-" + dtb.Rows[i]["IM_InvoiceNo"].ToString();
                    }
                    else
                    {
                        InvoiceNo = dtb.Rows[i]["IM_InvoiceNo"].ToString();
                    }
                    // GSTPer, the GSTIN and the state are optional: an empty value leaves the
                    // default of 0 or an empty string, unlike the amounts above, which must be
                    // present.
                    if (dtb.Rows[i]["GSTPer"] != null && dtb.Rows[i]["GSTPer"].ToString() != "")
                    {
                        TXRATE = Convert.ToDouble(dtb.Rows[i]["GSTPer"].ToString());
                    }
                    if (dtb.Rows[i]["AD_CGSTNo"] != null && dtb.Rows[i]["AD_CGSTNo"].ToString() != "")
                    {
                        GSTIN =dtb.Rows[i]["AD_CGSTNo"].ToString();
                    }
                    if(!GstinNo.Contains(GSTIN))
                    {
                        GstinNo.Add(GSTIN);
                    }
                    // State is written as code and name joined by a hyphen, so code 27 with name
                    // Maharashtra gives "27-Maharashtra"; the name is taken only when the code is
                    // present.
                    if (dtb.Rows[i]["AD_GStateCode"] != null && dtb.Rows[i]["AD_GStateCode"].ToString() != "")
                    {
                        State = dtb.Rows[i]["AD_GStateCode"].ToString() + "-" + dtb.Rows[i]["AD_GState"].ToString();
                    }
                    // Without IM_Remarks3, the defaults stand: "Regular B2B" and remark "N". With it,
                    // "Registered" maps to "Regular B2B" and any other text maps to an empty
                    // string.
                    if (dtb.Rows[i]["IM_Remarks3"] != null && dtb.Rows[i]["IM_Remarks3"].ToString() != "")
                    {
                        Registered = dtb.Rows[i]["IM_Remarks3"].ToString();
                        if (Registered == "Registered")
                        {
                            Registered = "Regular B2B";
                        }
                        else
                        {
                            Registered = "";
                        }
                        
                        // Remarks follows the mapped text: "Regular B2B" gives "N", and the empty
                        // string produced by any other remark gives "Y". Column 7 is therefore "Y"
                        // exactly when column 9 is blank.
                        if (Registered == "Regular B2B")
                        {
                            Remarks = "N";
                        }
                        else
                        {
                            Remarks = "Y";
                        }
                    }
                    
                     // An empty CessAmt leaves the cess at 0, so column 13 always receives a
                     // number.
                     if (dtb.Rows[i]["CessAmt"] != null && dtb.Rows[i]["CessAmt"].ToString() != "")
                    {
                        Cess = Convert.ToDouble(dtb.Rows[i]["CessAmt"].ToString());
                    }
                    vcessTotal += Cess;
                    // Each comma in the customer name becomes a space, so "Alpha, Beta" is written
                    // as "Alpha  Beta".
                    AnyJunk = dtb.Rows[i]["CustName"].ToString();
                    if (AnyJunk.Contains(','))
                    {
                        AnyJunk = AnyJunk.Replace(',', ' ');
                    }
                    CustomerName = AnyJunk;
                    // Column map: 1 GSTIN, 2 name, 3 number, 4 date as dd-MMM-yyyy text, 5 value,
                    // 6 state, 7 remark, 9 type, 11 rate, 12 taxable amount, 13 cess. Amounts go
                    // in as doubles, so Excel stores them as numbers.
                    UsedRange.Cells[row, 1] = GSTIN.ToString();
                    UsedRange.Cells[row, 2] = CustomerName.ToString();
                    UsedRange.Cells[row, 3] = InvoiceNo.ToString();
                    UsedRange.Cells[row, 4] = InvoiceDate.ToString("dd-MMM-yyyy");
                    UsedRange.Cells[row, 5] = Convert.ToDouble(InvoiceValue);
                    UsedRange.Cells[row, 6] = State.ToString();
                    UsedRange.Cells[row, 7] = Remarks.ToString();
                    UsedRange.Cells[row, 9] = Registered.ToString();
                    UsedRange.Cells[row, 11] = Convert.ToDouble(TXRATE);
                    UsedRange.Cells[row, 12] = Convert.ToDouble(TaxableAmount);
                    UsedRange.Cells[row, 13] = Convert.ToDouble(Cess);
                    row++;
                }

        // Save runs only after every row has been written; a failure earlier leaves the changes
        // unsaved in the open workbook.
        myExcelWorkbook.Save();


      }
            catch (Exception Ex)
      {
        // On any failure, the form's LogMessage member is set to the class name, method name,
        // exception message and source, shown in a message box and passed to the exception log.
        // The exception is not rethrown, so the caller continues as if the sheet were finished.
        LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
        MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    } 
        #endregion GSTr-Summary-B2B

        #region GSTr-Summary-B2CL
        /// <summary>
        /// Writes one row per record from the b2cl query into the "b2cl" sheet from row 5, in
        /// columns 1 to 4 and 6 to 8; column 5 is left untouched.
        /// </summary>
        public void Invoice_b2cl_Excel_jun_25(ref Excel.Workbook myExcelWorkbook, InvoiceFilter ObjInvoiceFilter)
    {
      try
      {
        Excel.Worksheet myExcelWorksheet; 
        Excel.Range UsedRange;
                DataTable dtb = new DataTable();
                myExcelWorksheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["b2cl"];
        UsedRange = myExcelWorksheet.UsedRange;
                ObjInvoiceFilter.InvType = "I";
        ObjInvoiceFilter.OtherRefNo = "I";
                // The fixed amount 100000 and the state of chkb2cl1 go to the data layer with the
                // filter. Which invoices they select is decided there; this loop writes every row
                // it gets back.
                ObjInvoiceFilter.B2Clamount = 100000;
                ObjInvoiceFilter.B2ClFlag = chkb2cl1.Checked;
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cl_110918(ref dtb, ObjInvoiceFilter);
        int row = 5;
                for (int i = 0; i < dtb.Rows.Count; i++)
        {
                    string GSTIN = ""; string Registered = "Regular"; string State = "";
                    string InvoiceNo = "", prefix = "";
                    DateTime InvoiceDate;
                    double InvoiceValue; double GSTPER = 0; double TaxableAmt = 0;  double Cess = 0;
          
                    InvoiceNo = dtb.Rows[i]["IM_InvoiceNo"].ToString();
                    // An empty or malformed IM_Date, SubTotal or TaxablAmt throws here and stops
                    // the export in the catch.
                    InvoiceDate = Convert.ToDateTime(dtb.Rows[i]["IM_Date"].ToString());
                    InvoiceValue = Convert.ToDouble(dtb.Rows[i]["SubTotal"].ToString());
                    TaxableAmt = Convert.ToDouble(dtb.Rows[i]["TaxablAmt"].ToString());
                    // Prefix handling matches the B2B export: ticking chkPrefix gives
                    // "prefix-number", or "-number" when IM_Prefix is empty.
                    if (chkPrefix.Checked)
                    {
                        if (dtb.Rows[i]["IM_Prefix"].ToString() != null && dtb.Rows[i]["IM_Prefix"].ToString() != "")
                        {
                            prefix = dtb.Rows[i]["IM_Prefix"].ToString();
                        }
                        InvoiceNo = prefix + "-" + dtb.Rows[i]["IM_InvoiceNo"].ToString();
                    }
                    else
                    {
                        InvoiceNo = dtb.Rows[i]["IM_InvoiceNo"].ToString();
                    }
                    // An empty GSTPer leaves the rate at 0, and an empty state code leaves column
                    // 4 blank.
                    if (dtb.Rows[i]["GSTPer"] != null && dtb.Rows[i]["GSTPer"].ToString() != "")
                    {
                        GSTPER = Convert.ToDouble(dtb.Rows[i]["GSTPer"].ToString());
                    }
                    if (dtb.Rows[i]["AD_CGSTNo"] != null && dtb.Rows[i]["AD_CGSTNo"].ToString() != "")
                    {
                        GSTIN = dtb.Rows[i]["AD_CGSTNo"].ToString();
                    }
                    if (dtb.Rows[i]["AD_GStateCode"] != null && dtb.Rows[i]["AD_GStateCode"].ToString() != "")
                    {
                        State = dtb.Rows[i]["AD_GStateCode"].ToString() + "-" + dtb.Rows[i]["AD_GState"].ToString();
                    }
                    if (dtb.Rows[i]["IM_Remarks3"] != null && dtb.Rows[i]["IM_Remarks3"].ToString() != "")
                    {
                        Registered = dtb.Rows[i]["IM_Remarks3"].ToString();
                        if (Registered == "Registered")
                        {
                            Registered = "Regular";
                        }
                        else
                        {
                            Registered = "";
                        }
                    }
                   
                    // An empty CessAmt leaves the cess at 0 for this row.
                    if (dtb.Rows[i]["CessAmt"] != null && dtb.Rows[i]["CessAmt"].ToString() != "")
                    {
                        Cess = Convert.ToDouble(dtb.Rows[i]["CessAmt"].ToString());
                    }
                    // Column map: 1 invoice number, 2 date as dd-MMM-yyyy, 3 invoice value, 4
                    // state, 6 rate, 7 taxable amount, 8 cess.
                    UsedRange.Cells[row, 1] = InvoiceNo.ToString();
                    UsedRange.Cells[row, 2] = InvoiceDate.ToString("dd-MMM-yyyy");
                    UsedRange.Cells[row, 3] = Convert.ToDouble(InvoiceValue);
                    UsedRange.Cells[row, 4] = State.ToString();
                    UsedRange.Cells[row, 6] = Convert.ToDouble(GSTPER);
                    UsedRange.Cells[row, 7] = Convert.ToDouble(TaxableAmt);
                    UsedRange.Cells[row, 8] = Convert.ToDouble(Cess);
                    row++;
                }
               // The workbook is saved once, after the last row.
               myExcelWorkbook.Save();
      }
      catch (Exception Ex)
      {
        // Failure reporting is the same as in the other exports: message box, exception log, no
        // rethrow.
        LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
        MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }
        #endregion GSTr-Summary-B2CL

        #region GSTr-Summary-B2CS
        /// <summary>
        /// Writes one row per record from the b2cs query into the "b2cs" sheet from row 5. Each row
        /// carries the fixed text "OE" in column 1, the state in column 2, and the rate, taxable
        /// amount and cess in columns 4 to 6; column 3 is left untouched.
        /// </summary>
        public void Invoice_b2cs_Excel_jun_25(ref Excel.Workbook myExcelWorkbook, InvoiceFilter ObjInvoiceFilter)
    {
      try
      {
        Excel.Worksheet myExcelWorksheet; 
        Excel.Range UsedRange;
                DataTable dtb = new DataTable();
                myExcelWorksheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["b2cs"];
        UsedRange = myExcelWorksheet.UsedRange;
                ObjInvoiceFilter.InvType = "I";
        ObjInvoiceFilter.OtherRefNo = "I";
                // Unlike the b2cl export, no amount or flag is set here, so B2Clamount and
                // B2ClFlag keep whatever the filter holds when it is passed in.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cs_110918(ref dtb, ObjInvoiceFilter);
                int row = 5;
                for (int i = 0; i < dtb.Rows.Count; i++)
        {
                    string GSTIN=""; string Registered = "Regular"; string State = "";
                    string InvoiceNo = "", prefix = "";
                    DateTime InvoiceDate;
                    double InvoiceValue; double GSTPER = 0; double TaxableAmt = 0;  double Cess = 0;
          
                    InvoiceNo = dtb.Rows[i]["IM_InvoiceNo"].ToString();
                    // A bad IM_Date, SubTotal or TaxablAmt throws here and ends the export in the
                    // catch.
                    InvoiceDate = Convert.ToDateTime(dtb.Rows[i]["IM_Date"].ToString());
                    InvoiceValue = Convert.ToDouble(dtb.Rows[i]["SubTotal"].ToString());
                    TaxableAmt = Convert.ToDouble(dtb.Rows[i]["TaxablAmt"].ToString());
                    if (chkPrefix.Checked)
                    {
                        if (dtb.Rows[i]["IM_Prefix"].ToString() != null && dtb.Rows[i]["IM_Prefix"].ToString() != "")
                        {
                            prefix = dtb.Rows[i]["IM_Prefix"].ToString();
                        }
                        InvoiceNo = prefix + "-" + dtb.Rows[i]["IM_InvoiceNo"].ToString();
                    }
                    else
                    {
                        InvoiceNo = dtb.Rows[i]["IM_InvoiceNo"].ToString();
                    }
                    if (dtb.Rows[i]["GSTPer"] != null && dtb.Rows[i]["GSTPer"].ToString() != "")
                    {
                        GSTPER = Convert.ToDouble(dtb.Rows[i]["GSTPer"].ToString());
                    }
                    if (dtb.Rows[i]["AD_CGSTNo"] != null && dtb.Rows[i]["AD_CGSTNo"].ToString() != "")
                    {
                        GSTIN = dtb.Rows[i]["AD_CGSTNo"].ToString();
                    }
                    if (dtb.Rows[i]["AD_GStateCode"] != null && dtb.Rows[i]["AD_GStateCode"].ToString() != "")
                    {
                        State = dtb.Rows[i]["AD_GStateCode"].ToString() + "-" + dtb.Rows[i]["AD_GState"].ToString();
                    }
                    if (dtb.Rows[i]["IM_Remarks3"] != null && dtb.Rows[i]["IM_Remarks3"].ToString() != "")
                    {
                        Registered = dtb.Rows[i]["IM_Remarks3"].ToString();
                        if (Registered == "Registered")
                        {
                            Registered = "Regular";
                        }
                        else
                        {
                            Registered = "";
                        }
                    }
                    
                    if (dtb.Rows[i]["CessAmt"] != null && dtb.Rows[i]["CessAmt"].ToString() != "")
                    {
                        Cess = Convert.ToDouble(dtb.Rows[i]["CessAmt"].ToString());
                    }
                
                
                // Each record becomes its own row and nothing is added up here, so two records
                // with the same state and rate appear as two rows.
                UsedRange.Cells[row, 1] = "OE";
                    UsedRange.Cells[row, 2] = State.ToString();
                    UsedRange.Cells[row, 4] = Convert.ToDouble(GSTPER);
                    UsedRange.Cells[row, 5] = Convert.ToDouble(TaxableAmt);
                    UsedRange.Cells[row, 6] = Convert.ToDouble(Cess);
                    row++;
                }
        
        // Save runs once, after the loop.
        myExcelWorkbook.Save();
      }
      catch (Exception Ex)
      {
        // Failure reporting is the same as in the other exports.
        LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
        MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }
        #endregion GSTr-Summary-B2CS

        #region GSTr-Summary- HSN (B2B)
        /// <summary>
        /// Writes HSN-wise rows for registered buyers into "hsn(b2b)". When chkCNHSN is ticked, it
        /// appends voucher rows directly after them on the same sheet, starting at row 5 and using
        /// columns 1 to 11.
        /// </summary>
        public void Invoice_hsnb2b_Excel_jun_25(ref Excel.Workbook myExcelWorkbook, InvoiceFilter ObjInvoiceFilter)
    {
      try
      {
        Excel.Worksheet myExcelWorksheet; 
        Excel.Range UsedRange;
                DataTable dtb = new DataTable();
                DataTable dtbCN = new DataTable();
        myExcelWorksheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["hsn(b2b)"];
        UsedRange = myExcelWorksheet.UsedRange;
                ObjInvoiceFilter.InvType = "I";
        ObjInvoiceFilter.OtherRefNo = "I";
        ObjInvoiceFilter.blFlag = chkShowSRinHSN.Checked;
                // The two grouping checkboxes and the text "Registered" go to the data layer,
                // which shapes the returned rows; this method writes each returned row as it
                // comes.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_hsn_250606(ref dtb, ObjInvoiceFilter, chkGroupbyHSN.Checked, chkgroupbyHSNRate.Checked, "Registered");
                // When chkCNHSN is unticked, dtbCN stays an empty table, so the voucher loop below
                // runs zero times.
                if (chkCNHSN.Checked == true)
        {
                    Program.ObjInvoiceDL.ReadAll_VoucherList_GSTReport_hsn_110918(ref dtbCN, ObjInvoiceFilter, chkgroupbyHSNRate.Checked);
                }
                int row = 5;
                string HSN;
                double cessamt = 0;
                for (int i = 0; i < dtb.Rows.Count;i++ )
        {
          // Buyer check on each record: a record whose IM_Remarks3 holds any text other than
          // "Registered" is skipped, but a record with empty remarks is kept. So "Unregistered" is
          // dropped and a blank value passes.
          if (dtb.Rows[i]["IM_Remarks3"] != null && dtb.Rows[i]["IM_Remarks3"].ToString() != "")
          {
            string registered = dtb.Rows[i]["IM_Remarks3"].ToString();
            if (registered != "Registered")
            {
              continue;
            }
          }
          // cessamt and HSN are reset for each record, so a value from the previous row cannot
          // carry into a row whose field is empty.
          cessamt = 0;
          HSN = "";
          if (dtb.Rows[i]["HSNCode"]!=null   && dtb.Rows[i]["HSNCode"].ToString()!="")
          {
            HSN = dtb.Rows[i]["HSNCode"].ToString();
          }
          string Suffix = dtb.Rows[i]["IM_Suffix"].ToString();
          // Unit columns 3 and 4: rate type "M" with unit id "3" writes KGS and Mtrs, unit id "2"
          // writes PCS and Qty, and any other id writes MTR and Mtrs. Any rate type other than "M"
          // writes PCS and Qty. For example, type "M", unit "5" and Mtrs 12.5 give "MTR-METERS"
          // and "12.5".
          if (dtb.Rows[i]["IT_RateType"].ToString() == "M")
          {
            if (dtb.Rows[i]["IT_UnitId"].ToString()== "3")
            {
              UsedRange.Cells[row, 3] = "KGS-KILOGRAMS";
              UsedRange.Cells[row, 4] = dtb.Rows[i]["Mtrs"].ToString();
            }
            else if (dtb.Rows[i]["IT_UnitId"].ToString() == "2")
            {
              UsedRange.Cells[row, 3] = "PCS-PIECES";
              UsedRange.Cells[row, 4] = dtb.Rows[i]["Qty"].ToString();
            }
            else
            {
              UsedRange.Cells[row, 3] = "MTR-METERS";
              UsedRange.Cells[row, 4] = dtb.Rows[i]["Mtrs"].ToString();
            }
          }
          else
          {
                        
              UsedRange.Cells[row, 3] = "PCS-PIECES";
              UsedRange.Cells[row, 4] = dtb.Rows[i]["Qty"].ToString();
                        
          }

                    if (dtb.Rows[i]["CessAmt"] != null && dtb.Rows[i]["CessAmt"].ToString() != "")
                    {
                        cessamt = Convert.ToDouble(dtb.Rows[i]["CessAmt"].ToString());
                    }


                    // Columns 5 to 10 receive ToString text from the table, while cess in column
                    // 11 is written as a double; a DBNull field becomes an empty string instead of
                    // throwing.
                    UsedRange.Cells[row, 1] = HSN.ToString();
                    UsedRange.Cells[row, 2] = dtb.Rows[i]["ItemName"].ToString();
                    UsedRange.Cells[row, 5] = dtb.Rows[i]["SubTotal"].ToString();
                    UsedRange.Cells[row, 6] = dtb.Rows[i]["GSTPer"].ToString();
                    UsedRange.Cells[row, 7] = dtb.Rows[i]["TaxablAmt"].ToString();
                    UsedRange.Cells[row, 8] = dtb.Rows[i]["IGSTAmt"].ToString();
                    UsedRange.Cells[row, 9] = dtb.Rows[i]["CGSTAmt"].ToString();
                    UsedRange.Cells[row, 10] = dtb.Rows[i]["SGSTAmt"].ToString();
                    UsedRange.Cells[row, 11] = Convert.ToDouble(cessamt);
          row++;
        }
        // Voucher rows continue at the row where the invoice rows stopped and get no buyer check.
        // They have an empty description, unit "OTH-OTHERS", quantity 0 and cess 0, and take value
        // and taxable amount from Total1 and TaxableAmt, names that differ from the invoice
        // table's SubTotal and TaxablAmt.
        for (int j = 0; j < dtbCN.Rows.Count;j++ )
        {
                    cessamt = 0;
                    HSN = "";
          if (dtbCN.Rows[j]["HSNCode"]!=null   && dtbCN.Rows[j]["HSNCode"].ToString()!="")
          {
            HSN = dtbCN.Rows[j]["HSNCode"].ToString();
          }
          UsedRange.Cells[row, 1] = HSN.ToString();
          UsedRange.Cells[row, 2] = "";
          UsedRange.Cells[row, 3] = "OTH-OTHERS";
          UsedRange.Cells[row, 4] = 0;
                    UsedRange.Cells[row, 5] = dtbCN.Rows[j]["Total1"].ToString();
                    UsedRange.Cells[row, 6] = dtbCN.Rows[j]["GSTPer"].ToString();
                    UsedRange.Cells[row, 7] = dtbCN.Rows[j]["TaxableAmt"].ToString();
                    UsedRange.Cells[row, 8] = dtbCN.Rows[j]["IGSTAmt"].ToString();
                    UsedRange.Cells[row, 9] = dtbCN.Rows[j]["CGSTAmt"].ToString();
                    UsedRange.Cells[row, 10] = dtbCN.Rows[j]["SGSTAmt"].ToString();
                    UsedRange.Cells[row, 11] = Convert.ToDouble(cessamt);
          row++;
        }
        // Save runs after both loops, so invoice and voucher rows are saved together.
        myExcelWorkbook.Save();
      }
      catch (Exception Ex)
      {
        // Failure reporting is the same as in the other exports.
        LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
        MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }
        #endregion GSTr-Summary-hsnb2b

        #region GSTr-Summary- HSN (B2C)
        /// <summary>
        /// Uses the same layout as the hsn(b2b) export, but for the "hsn(b2c)" sheet: the data
        /// layer is asked with "UnRegistered", and only the invoice rows are written to the sheet.
        /// </summary>
        public void Invoice_hsnb2c_Excel_jun_25(ref Excel.Workbook myExcelWorkbook, InvoiceFilter ObjInvoiceFilter)
    {
      try
      {
        Excel.Worksheet myExcelWorksheet; 
        Excel.Range UsedRange;
                DataTable dtb = new DataTable();
                DataTable dtbCN = new DataTable();
        myExcelWorksheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["hsn(b2c)"];
        UsedRange = myExcelWorksheet.UsedRange;
                ObjInvoiceFilter.InvType = "I";
        ObjInvoiceFilter.OtherRefNo = "I";
        ObjInvoiceFilter.blFlag = chkShowSRinHSN.Checked;
                // Grouping follows the same two checkboxes as the registered export, so both HSN
                // sheets share one row shape.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_hsn_250606(ref dtb, ObjInvoiceFilter, chkGroupbyHSN.Checked, chkgroupbyHSNRate.Checked, "UnRegistered");
                if (chkCNHSN.Checked == true)
        {
                    Program.ObjInvoiceDL.ReadAll_VoucherList_GSTReport_hsn_110918(ref dtbCN, ObjInvoiceFilter, chkgroupbyHSNRate.Checked);
                }
                int row = 5;
                string HSN="";
                double cessamt = 0;
                for (int i = 0; i < dtb.Rows.Count;i++ )
                {
                    // The buyer check is inverted here: records marked "Registered" are skipped,
                    // and everything else, blank remarks included, is written. A record with blank
                    // remarks is thus written on both HSN sheets whenever both queries return it.
                    if (dtb.Rows[i]["IM_Remarks3"] != null && dtb.Rows[i]["IM_Remarks3"].ToString() != "")
                    {
                        string registered = dtb.Rows[i]["IM_Remarks3"].ToString();
                        if (registered == "Registered")
                        {
                            continue;
                        }
                    }
                    // Reset per record, as in the registered export.
                    cessamt = 0;
          HSN="";
          if (dtb.Rows[i]["HSNCode"]!=null   && dtb.Rows[i]["HSNCode"].ToString()!="")
          {
            HSN = dtb.Rows[i]["HSNCode"].ToString();
          }
          string Suffix = dtb.Rows[i]["IM_Suffix"].ToString();
          // Unit mapping matches the hsn(b2b) export: KGS or MTR with Mtrs, PCS with Qty.
          if (dtb.Rows[i]["IT_RateType"].ToString() == "M")
          {
            if (dtb.Rows[i]["IT_UnitId"].ToString()== "3")
            {
              UsedRange.Cells[row, 3] = "KGS-KILOGRAMS";
              UsedRange.Cells[row, 4] = dtb.Rows[i]["Mtrs"].ToString();
            }
            else if (dtb.Rows[i]["IT_UnitId"].ToString() == "2")
            {
              UsedRange.Cells[row, 3] = "PCS-PIECES";
              UsedRange.Cells[row, 4] = dtb.Rows[i]["Qty"].ToString();
            }
            else
            {
              UsedRange.Cells[row, 3] = "MTR-METERS";
              UsedRange.Cells[row, 4] = dtb.Rows[i]["Mtrs"].ToString();
            }
          }
          else
          {
                        
              UsedRange.Cells[row, 3] = "PCS-PIECES";
              UsedRange.Cells[row, 4] = dtb.Rows[i]["Qty"].ToString();
                        
          }

                    if (dtb.Rows[i]["CessAmt"] != null && dtb.Rows[i]["CessAmt"].ToString() != "")
                    {
                        cessamt = Convert.ToDouble(dtb.Rows[i]["CessAmt"].ToString());
                    }


            // Column map matches the hsn(b2b) sheet: HSN, item name, unit, quantity, SubTotal,
            // rate, taxable amount, IGST, CGST, SGST, cess.
            UsedRange.Cells[row, 1] = HSN.ToString();
          UsedRange.Cells[row, 2] = dtb.Rows[i]["ItemName"].ToString();
          UsedRange.Cells[row, 5] = dtb.Rows[i]["SubTotal"].ToString();
          UsedRange.Cells[row, 6] = dtb.Rows[i]["GSTPer"].ToString();
                    UsedRange.Cells[row, 7] = dtb.Rows[i]["TaxablAmt"].ToString();
                    UsedRange.Cells[row, 8] = dtb.Rows[i]["IGSTAmt"].ToString();
                    UsedRange.Cells[row, 9] = dtb.Rows[i]["CGSTAmt"].ToString();
                    UsedRange.Cells[row, 10] = dtb.Rows[i]["SGSTAmt"].ToString();
                    UsedRange.Cells[row, 11] = Convert.ToDouble(cessamt);
          row++;
        }
        // Save runs once, after the loop.
        myExcelWorkbook.Save();
      }
      catch (Exception Ex)
      {
        // Failure reporting is the same as in the other exports.
        LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
        MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }
    #endregion GSTr-Summary- HSN (B2C)

    #region GSTr-Summary-CDNR
    /// <summary>
    /// Writes one row per SR-type record from the cdnr query into the "cdnr" sheet from row 5, in
    /// columns 1 to 9 and 11 to 13. Records whose V_EntryType is "CN" take their number, amounts
    /// and rate from the voucher fields; all others come from the linked invoice and are skipped
    /// when IM_Id is empty.
    /// </summary>
    public void Invoice_cdnr_Excel_jun_25(ref Excel.Workbook myExcelWorkbook, InvoiceFilter ObjInvoiceFilter)
    {
      try
      {
        Excel.Worksheet myExcelWorksheet; 
        Excel.Range UsedRange;
        DataTable dtb = new DataTable();
        myExcelWorksheet = (Excel.Worksheet)myExcelWorkbook.Worksheets["cdnr"];
        UsedRange = myExcelWorksheet.UsedRange;
                // InvType "SR" replaces the "I" used by the other exports, while OtherRefNo stays
                // "I".
                ObjInvoiceFilter.InvType = "SR";
        ObjInvoiceFilter.OtherRefNo = "I";
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnr_210313(ref dtb, ObjInvoiceFilter);
                int row = 5;

        for (int i = 0; i < dtb.Rows.Count;i++ )
        {
                    string GSTIN=""; string Registered="Regular"; string State="";
                    string AnyJunk="", InvoiceNo = "", AgainInvNo = "", PrefixAgainInvNo = "", CustomerName="";
          DateTime InvoiceDate, AgainInvDate;
          // AgainInvDate starts at the current time so that it holds a value when no referenced
          // number is found.
          AgainInvDate = DateTime.Now;
                    double InvoiceValue = 0; double TXRATE = 0; double TaxableAmount = 0; double Cess = 0;
                    // Numbering: a "CN" record uses V_VoucherNo. Other records use IM_InvoiceNo,
                    // joined after the entry type and a hyphen when chkPrefix is ticked, so entry
                    // type "X" and invoice 45 give "X-45".
                    if (dtb.Rows[i]["V_EntryType"].ToString() == "CN")
                    {
                        InvoiceNo = dtb.Rows[i]["V_VoucherNo"].ToString();
                    }
                    else
                    {
                        if ((dtb.Rows[i]["IM_Id"] != null && dtb.Rows[i]["IM_Id"].ToString() != ""))
                        {
                            if (chkPrefix.Checked)
                            {
                                InvoiceNo = dtb.Rows[i]["V_EntryType"].ToString() + "-" + dtb.Rows[i]["IM_InvoiceNo"].ToString();

                            }
                            else
                            {
                                InvoiceNo = dtb.Rows[i]["IM_InvoiceNo"].ToString();
                            }
                        }
                        else
                        {
                            // A non-CN record with no linked IM_Id is skipped and does not use up
                            // a sheet row.
                            continue;
                        }
                    }
                    InvoiceDate = Convert.ToDateTime(dtb.Rows[i]["V_Date"].ToString());
                    // Each comma in the referenced number is replaced by two spaces, so "12,13"
                    // becomes "12  13"; AgainInvDate is read only when a number is present.
                    if (dtb.Rows[i]["AgainInvNo"] != null && dtb.Rows[i]["AgainInvNo"].ToString() != "")
          {
                        AgainInvNo = dtb.Rows[i]["AgainInvNo"].ToString();
            AgainInvDate = Convert.ToDateTime(dtb.Rows[i]["AgainInvDate"].ToString());
            if (AgainInvNo.Contains(','))
            {
              AgainInvNo = AgainInvNo.Replace(",", "  ");
            }
          }
          if (dtb.Rows[i]["PrefixAgainInvNo"] != null && dtb.Rows[i]["PrefixAgainInvNo"].ToString() != "")
          {
            PrefixAgainInvNo = dtb.Rows[i]["PrefixAgainInvNo"].ToString();
            if (PrefixAgainInvNo.Contains(','))
            {
              PrefixAgainInvNo = PrefixAgainInvNo.Replace(",", "  ");
            }
          }
          // When chkSrPrefix is ticked, the prefixed reference replaces the plain one, even when
          // it is empty.
          if (chkSrPrefix.Checked == true)
          {
            AgainInvNo = PrefixAgainInvNo;
          }

          // For non-CN records, the company INI value ShowRefNo under DBSalesRGInvoiceList, read
          // with default "F", switches the reference to IM_OtherRef and, when present, the date to
          // IM_GRDate. This runs after the chkSrPrefix step, so it takes precedence over it.
          if (dtb.Rows[i]["V_EntryType"].ToString() != "CN")
          {
              if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T")
              {
                  if (dtb.Rows[i]["IM_OtherRef"] != null && dtb.Rows[i]["IM_OtherRef"].ToString() != "")
                  {
                      AgainInvNo = dtb.Rows[i]["IM_OtherRef"].ToString();
                      if (dtb.Rows[i]["IM_GRDate"] != null && dtb.Rows[i]["IM_GRDate"].ToString() != "")
                      {
                          AgainInvDate = Convert.ToDateTime(dtb.Rows[i]["IM_GRDate"].ToString());
                      }
                  }
              }

          }

                    // Value and taxable amount come from V_Amt and V_TaxableAmt for CN records and
                    // from SubTotal and TaxablAmt for others; either pair must be numeric, or the
                    // export stops in the catch.
                    if (dtb.Rows[i]["V_EntryType"].ToString() == "CN")
                    {
                        InvoiceValue = Convert.ToDouble(dtb.Rows[i]["V_Amt"].ToString());
                        TaxableAmount = Convert.ToDouble(dtb.Rows[i]["V_TaxableAmt"].ToString());
                    }
                    else
                    {
                        InvoiceValue = Convert.ToDouble(dtb.Rows[i]["SubTotal"].ToString());
                        TaxableAmount = Convert.ToDouble(dtb.Rows[i]["TaxablAmt"].ToString());
                    }
                    // The rate follows the same split: GSTPer for invoice-based records, V_GSTRate
                    // for CN records, and 0 when the field is empty.
                    if (dtb.Rows[i]["V_EntryType"].ToString() != "CN")
                    {
                        if (dtb.Rows[i]["GSTPer"] != null && dtb.Rows[i]["GSTPer"].ToString() != "")
                        {
                            TXRATE = Convert.ToDouble(dtb.Rows[i]["GSTPer"].ToString());
                        }
                    }
                    else
                    {
                        if (dtb.Rows[i]["V_GSTRate"] != null && dtb.Rows[i]["V_GSTRate"].ToString() != "")
                        {
                            TXRATE = Convert.ToDouble(dtb.Rows[i]["V_GSTRate"].ToString());
                        }
                    }
                    if (dtb.Rows[i]["AD_CGSTNo"] != null && dtb.Rows[i]["AD_CGSTNo"].ToString() != "")
                    {
                        GSTIN = dtb.Rows[i]["AD_CGSTNo"].ToString();
                    }
                    if (dtb.Rows[i]["AD_GStateCode"] != null && dtb.Rows[i]["AD_GStateCode"].ToString() != "")
                    {
                        State = dtb.Rows[i]["AD_GStateCode"].ToString() + "-" + dtb.Rows[i]["AD_GState"].ToString();
                    }
                    // CN records always get "Regular B2B". Others map "Registered" to "Regular
                    // B2B" and any other remark to an empty string, and with no remarks they keep
                    // the default "Regular".
                    if (dtb.Rows[i]["V_EntryType"].ToString() != "CN")
                    {
                        if (dtb.Rows[i]["IM_Remarks3"] != null && dtb.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            Registered = dtb.Rows[i]["IM_Remarks3"].ToString();
                            if (Registered == "Registered")
                            {
                                Registered = "Regular B2B";
                            }
                            else
                            {
                                Registered = "";
                            }
                        }
                    }
                    else
                    {
                        Registered = "Regular B2B";
                    }
                   
                    // Cess is read only for invoice-based records, so CN records are written with
                    // cess 0.
                    if (dtb.Rows[i]["V_EntryType"].ToString() != "CN")
                    {
                        if (dtb.Rows[i]["CessAmt"] != null && dtb.Rows[i]["CessAmt"].ToString() != "")
                        {
                            Cess = Convert.ToDouble(dtb.Rows[i]["CessAmt"].ToString());
                        }
                    }
                    // Commas in the customer name become spaces, as in the B2B export.
                    AnyJunk = dtb.Rows[i]["CustName"].ToString();
                    if (AnyJunk.Contains(','))
                    {
                        AnyJunk = AnyJunk.Replace(',', ' ');
                    }
                    CustomerName = AnyJunk;
                    // Column map: 1 GSTIN, 2 name, 3 number, 4 V_Date as dd-MMM-yyyy, 5 the fixed
                    // "C", 6 state, 7 the fixed "N", 8 type, 9 value, 11 rate, 12 taxable amount,
                    // 13 cess; column 10 is left untouched.
                    UsedRange.Cells[row, 1] = GSTIN.ToString();
                    UsedRange.Cells[row, 2] = CustomerName.ToString();
                    UsedRange.Cells[row, 3] = InvoiceNo.ToString();
                    UsedRange.Cells[row, 4] = InvoiceDate.ToString("dd-MMM-yyyy");
                    UsedRange.Cells[row, 5] = "C";
                    UsedRange.Cells[row, 6] = State.ToString();
                    UsedRange.Cells[row, 7] = "N";
                    UsedRange.Cells[row, 8] = Registered.ToString();
                    UsedRange.Cells[row, 9] = Convert.ToDouble(InvoiceValue);
                    UsedRange.Cells[row, 11] = Convert.ToDouble(TXRATE);
                    UsedRange.Cells[row, 12] = Convert.ToDouble(TaxableAmount);
                    UsedRange.Cells[row, 13] = Convert.ToDouble(Cess);
          row++;
        }
        // Save runs once, after every record has been handled.
        myExcelWorkbook.Save();
      }
      catch (Exception Ex)
      {
        // Failure reporting is the same as in the other exports: message box, exception log, no
        // rethrow.
        LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
        MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }
    #endregion GSTr-Summary CDNR
  }
}
