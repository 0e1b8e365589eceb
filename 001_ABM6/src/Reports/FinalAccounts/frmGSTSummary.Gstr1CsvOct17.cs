/*
 * Writes GST return sections as CSV files, one method per section: b2b, b2cl, b2cs, hsn, cdnr and
 * cdnur. Each method copies a template with the section's file name from FromPath to ToPath and
 * sets the invoice filter's type fields. It then passes a DataTable by ref to a
 * Program.ObjInvoiceDL reader and rewrites the copied file with a header line and one line per
 * table row. Form checkboxes steer the output: chkPrefix decides whether the invoice prefix is
 * joined to the number, and three hsn checkboxes pick grouping and sales-return rows. Errors are
 * shown, logged and not rethrown.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ClassLibrary1;
using System.IO;
using System.Linq;
using System.Reflection;
namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form   
    {
        /// <summary>
        /// Exports invoices to b2b.csv, one line per table row read with InvType "I" and OtherRefNo
        /// "I", in the header's column order. Invoice_cdnr_CSV_OCT_17 calls the same reader with
        /// InvType "SR", so the two sections differ only in the filter values each sets before the
        /// read.
        /// </summary>
        public void Invoice_b2b_CSV_OCT_17(Weldano.InvoiceFilter ObjInvoiceFilter,   String FromPath, String ToPath)
        {
            try
            {
                // Both paths are joined by plain string concatenation, so each folder argument
                // must already end with a directory separator, or the file name is glued onto the
                // last folder name.
                string filePath = ToPath + "b2b.csv";

                FromPath = FromPath + "b2b.csv";

                // File.Copy without the overwrite flag throws when the target exists, so an
                // earlier export is deleted first. A missing template makes Copy throw, which
                // lands in the catch before any query runs.
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                    System.IO.File.Copy(FromPath, filePath);
                }
                else
                {
                    System.IO.File.Copy(FromPath, filePath);
                }

                DataTable dt = new DataTable();

                // Each method sets InvType and OtherRefNo itself right before its read, so values
                // left on the filter by an earlier export do not steer this query.
                ObjInvoiceFilter.InvType = "I"; ObjInvoiceFilter.OtherRefNo = "I";
                // dt is passed by ref; the rows written below are whatever table it holds once
                // this call returns.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_B2b_cdnr_110918(ref dt, ObjInvoiceFilter);



                // StreamWriter(path) truncates the file it opens, so the lines written here
                // replace the copied template's content rather than adding to it. If a row throws
                // part-way, leaving the using block disposes the writer, so the header and the
                // rows already written remain in the file.
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    // Each header cell ends in a comma, giving 11 cells and a trailing comma;
                    // every data line below also writes 11 comma-terminated cells, so the columns
                    // stay aligned.
                    writer.Write("GSTIN/UIN of Recipient,");
                    writer.Write("Invoice Number,");
                    writer.Write("Invoice date,");
                    writer.Write("Invoice Value,");
                    writer.Write("Place Of Supply,");
                    writer.Write("Reverse Charge,");
                    writer.Write("Invoice Type,");
                    writer.Write("E-Commerce GSTIN,");
                    writer.Write("Rate,");
                    writer.Write("Taxable Value,");
                    writer.Write("Cess Amount,");
                    writer.WriteLine();

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Per-row defaults: a row with an empty Remarks3 is written as Regular
                        // with reverse charge N, and an empty GSTIN or state code leaves that cell
                        // blank.
                        var GSTIN = "";
                        var Rev_Charge = "N";
                        var Invoice_Type = "Regular";
                        var placeofsupply = "";
                        var InvoiceNo = "";

                        // With chkPrefix checked, prefix "A" and number "105" give "A-105"; an
                        // empty prefix still yields a leading hyphen, "-105".
                        if (chkPrefix.Checked) { InvoiceNo = dt.Rows[i]["IM_Prefix"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString(); }
                        else { InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString(); }
                        // Convert.ToDateTime throws on an empty or unparsable IM_Date, which ends
                        // the whole file at this row through the catch.
                        DateTime IMDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                        Double BillAmount = 0.00, GStPercentage = 0.00, TaxableAmount = 0.00; Double CessAmt = 0.00;

                        // Unlike GSTPer and CessAmt, these two amounts have no empty check, so an
                        // empty cell throws FormatException here. Parsing follows the current
                        // culture.
                        BillAmount = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                        TaxableAmount = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                        // A database NULL comes back as DBNull, whose ToString is empty, so it is
                        // the empty-string test that skips nulls; the null test alone would not
                        // catch them.
                        if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                            GStPercentage = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());

                        if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                            GSTIN = dt.Rows[i]["AD_CGSTNo"].ToString();
                        // Place of supply is state code, hyphen, state name: code "X" with name
                        // "Y" gives "X-Y", and an empty name still leaves "X-".
                        if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                            placeofsupply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                        // Only the exact text "Registered" keeps the type Regular with reverse
                        // charge N. Any other non-empty Remarks3 blanks the type and sets reverse
                        // charge Y, so Remarks3 "Unregistered" writes an empty Invoice Type and Y.
                        if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            Invoice_Type = dt.Rows[i]["IM_Remarks3"].ToString();
                            if (Invoice_Type == "Registered") { Invoice_Type = "Regular"; }
                            else { Invoice_Type = ""; }

                            if (Invoice_Type == "Regular") { Rev_Charge = "N"; }
                            else { Rev_Charge = "Y"; }
                        }
                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                            CessAmt = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());


                        // Cells are written unquoted, so a comma inside GSTIN, invoice number or
                        // place of supply would split the cell. Doubles use their default
                        // culture-dependent ToString, so 1180.5 is written as "1180.5" under a
                        // culture with a dot separator.
                        writer.Write(GSTIN + ",");
                        writer.Write(InvoiceNo.ToString() + ",");
                        // dd-MMM-yyyy gives a two-digit day, the current culture's abbreviated
                        // month name and a four-digit year.
                        writer.Write(IMDate.ToString("dd-MMM-yyyy") + ",");
                        writer.Write(BillAmount + ",");
                        writer.Write(placeofsupply + ",");
                        writer.Write(Rev_Charge + ",");
                        writer.Write(Invoice_Type + ",");
                        // The E-Commerce GSTIN cell is a single space on every line.
                        writer.Write(" ,");
                        writer.Write(GStPercentage + ",");
                        writer.Write(TaxableAmount + ",");
                        writer.Write(CessAmt + ",");
                        writer.WriteLine();
                    }
                }
            }
            catch (Exception ex)
            {
                // The message joins the form's runtime type name, this method's name from
                // reflection, the exception text and its source. It is stored in the form's
                // LogMessage member, shown, then written to the exception log. Nothing is
                // rethrown, so the caller goes on with whatever it does next.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Exports to b2cl.csv using the InvType "I" filter but its own reader. Rows are parsed as
        /// in the b2b method. The written columns are number, date, value, place of supply, rate,
        /// taxable value, cess and an empty E-Commerce GSTIN.
        /// </summary>
        public void Invoice_b2cl_CSV_OCT_17(Weldano.InvoiceFilter ObjInvoiceFilter, String FromPath, String ToPath)
        {
            try
            {
                string filePath = ToPath + "b2cl.csv";

                FromPath = FromPath + "b2cl.csv";

                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                    System.IO.File.Copy(FromPath, filePath);
                }
                else
                {
                    System.IO.File.Copy(FromPath, filePath);
                }

                DataTable dt = new DataTable();

                ObjInvoiceFilter.InvType = "I"; ObjInvoiceFilter.OtherRefNo = "I";
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cl_110918(ref dt, ObjInvoiceFilter);


                // The header has eight comma-terminated cells, matching the eight commas each data
                // line writes below.
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    writer.Write("Invoice Number,");
                    writer.Write("Invoice date,");
                    writer.Write("Invoice Value,");
                    writer.Write("Place Of Supply,");
                    writer.Write("Rate,");
                    writer.Write("Taxable Value,");
                    writer.Write("Cess Amount,");
                    writer.Write("E-Commerce GSTIN,");
                    writer.WriteLine();

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var GSTIN = "";
                        var Invoice_Type = "Regular";
                        var placeofsupply = "";
                        var InvoiceNo = "";

                        if (chkPrefix.Checked) { InvoiceNo = dt.Rows[i]["IM_Prefix"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString(); }
                        else { InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString(); }
                        // The date and both amounts are parsed without empty checks, so one bad
                        // row stops the file at that point, as in the b2b export.
                        DateTime IMDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                        Double BillAmount = 0.00, GStPercentage = 0.00, TaxableAmount = 0.00 , CessAmt=0.00;

                        BillAmount = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                        TaxableAmount = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                        if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                            GStPercentage = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());

                        if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                            GSTIN = dt.Rows[i]["AD_CGSTNo"].ToString();
                        if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                            placeofsupply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();

                        if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            Invoice_Type = dt.Rows[i]["IM_Remarks3"].ToString();
                            if (Invoice_Type == "Registered") { Invoice_Type = "Regular"; }
                            else { Invoice_Type = ""; }
                        }
                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                            CessAmt = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());


                        writer.Write(InvoiceNo.ToString() + ",");
                        writer.Write(IMDate.ToString("dd-MMM-yyyy") + ",");
                        writer.Write(BillAmount + ",");
                        writer.Write(placeofsupply + ",");
                        
                        writer.Write(GStPercentage + ",");
                        writer.Write(TaxableAmount + ",");
                        writer.Write(CessAmt + ",");
                        // This lone comma is the empty E-Commerce GSTIN cell, completing the eight
                        // cells.
                        writer.Write(","); 
                        writer.WriteLine();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Exports to b2cs.csv through its own reader with InvType "I". Each line holds the fixed
        /// type OE, place of supply, rate, taxable value, cess and an empty E-Commerce GSTIN. The
        /// date and bill amount are still parsed per row, so an unparsable value there stops the
        /// export even though those columns are not written.
        /// </summary>
        public void Invoice_b2cs_CSV_OCT_17(Weldano.InvoiceFilter ObjInvoiceFilter, String FromPath, String ToPath)
        {
            try
            {
                string filePath = ToPath + "b2cs.csv";

                FromPath = FromPath + "b2cs.csv";

                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                    System.IO.File.Copy(FromPath, filePath);
                }
                else
                {
                    System.IO.File.Copy(FromPath, filePath);
                }

                DataTable dt = new DataTable();

                ObjInvoiceFilter.InvType = "I"; ObjInvoiceFilter.OtherRefNo = "I";
                // No grouping is done here: each table row becomes exactly one output line.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cs_110918(ref dt, ObjInvoiceFilter);
                
                
                
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    writer.Write("Type,");
                    writer.Write("Place Of Supply,");
                    writer.Write("Rate,");
                    writer.Write("Taxable Value,");
                    writer.Write("Cess Amount,");
                    writer.Write("E-Commerce GSTIN,");
                    writer.WriteLine();

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var GSTIN = "";
                        var Invoice_Type = "Regular";
                        var placeofsupply = "";
                        var InvoiceNo = "";

                        if (chkPrefix.Checked) { InvoiceNo = dt.Rows[i]["IM_Prefix"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString(); }
                        else { InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString(); }
                        DateTime IMDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                        Double BillAmount = 0.00, GStPercentage = 0.00, TaxableAmount = 0.00, CessAmt= 0.00;

                        BillAmount = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                        TaxableAmount = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                        if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                            GStPercentage = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());

                        if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                            GSTIN = dt.Rows[i]["AD_CGSTNo"].ToString();
                        if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                            placeofsupply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();

                        if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            Invoice_Type = dt.Rows[i]["IM_Remarks3"].ToString();
                            if (Invoice_Type == "Registered") { Invoice_Type = "Regular"; }
                            else { Invoice_Type = ""; }
                        }
                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                            CessAmt = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());


                        // Six comma-terminated cells match the six header cells; the final lone
                        // comma is the empty E-Commerce GSTIN.
                        writer.Write("OE,");
                        writer.Write(placeofsupply + ",");
                        writer.Write(GStPercentage + ",");
                        writer.Write(TaxableAmount  + ",");
                        writer.Write(CessAmt + ",");
                        writer.Write(",");
                        writer.WriteLine();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Exports to hsn.csv with OtherRefNo "HSN". It passes the sales-return checkbox on the
        /// filter and both grouping checkboxes as arguments. Each line holds the HSN code, the item
        /// name, a UQC and quantity picked from rate type and unit, then the value and tax columns.
        /// All of them carry a minus sign when the row's IM_Suffix is "SR".
        /// </summary>
        public void Invoice_hsn_CSV_OCT_17(Weldano.InvoiceFilter ObjInvoiceFilter, String FromPath, String ToPath)
        {
            try
            {
                string filePath = ToPath + "hsn.csv";

                FromPath = FromPath + "hsn.csv";

                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                    System.IO.File.Copy(FromPath, filePath);
                }
                else
                {
                    System.IO.File.Copy(FromPath, filePath);
                }

                DataTable dt = new DataTable();

                ObjInvoiceFilter.InvType = "I"; ObjInvoiceFilter.OtherRefNo = "HSN";
                // blFlag is set only in this method; the two grouping choices go to the reader as
                // separate arguments.
                ObjInvoiceFilter.blFlag = chkShowSRinHSN.Checked;
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_hsn_110918(ref dt, ObjInvoiceFilter, chkGroupbyHSN.Checked, chkgroupbyHSNRate.Checked);                

                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    writer.Write("HSN,");
                    writer.Write("Description,");
                    writer.Write("UQC,");
                    writer.Write("Total Quantity,");
                    writer.Write("Total Value,");
                    writer.Write("Taxable Value,");
                    writer.Write("Integrated Tax Amount,");
                    writer.Write("Central Tax Amount,");
                    writer.Write("State/UT Tax Amount,");
                    writer.Write("Cess Amount,");
                    writer.WriteLine();


                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var HSNCode = "";
                        Double CessAmt = 0.00;
                        var Invoice_Type = "";

                        if (dt.Rows[i]["HSNCode"] != null && dt.Rows[i]["HSNCode"].ToString() != "")
                            HSNCode = dt.Rows[i]["HSNCode"].ToString();

                        // IM_Suffix "SR" marks a row whose quantity and amounts are written
                        // negative; any other suffix writes them as stored.
                        Invoice_Type = dt.Rows[i]["IM_Suffix"].ToString();

                        writer.Write(HSNCode + ",");
                        // Commas inside the item name would split the cell and shift the later
                        // columns, so each comma is replaced by two spaces.
                        writer.Write(dt.Rows[i]["ItemName"].ToString().Replace(",", "  ") + ",");

                        // UQC and quantity source: rate type "M" with unit "3" gives KGS from
                        // Mtrs, with unit "2" PCS from Qty, with any other unit MTR from Mtrs. Any
                        // rate type other than "M" gives PCS from Qty. So a rate type "M", unit
                        // "3" row reports its Mtrs value as kilograms.
                        if (dt.Rows[i]["IT_RateType"].ToString() == "M")
                        {
                            if (dt.Rows[i]["IT_UnitId"].ToString() == "3")
                            {
                                writer.Write("KGS-KILOGRAMS,");
                                // The sign is added as text in front of the stored string, so
                                // "12.5" becomes "-12.5" in an SR row, and an empty value becomes
                                // "-".
                                if (Invoice_Type == "SR") { writer.Write("-" + dt.Rows[i]["Mtrs"].ToString() + ","); }
                                else { writer.Write(dt.Rows[i]["Mtrs"].ToString() + ","); }
                            }
                            else if (dt.Rows[i]["IT_UnitId"].ToString() == "2")
                            {
                                writer.Write("PCS-PIECES,");
                                if (Invoice_Type == "SR") { writer.Write("-" + dt.Rows[i]["Qty"].ToString() + ","); }
                                else { writer.Write(dt.Rows[i]["Qty"].ToString() + ","); }                                
                            }
                            else
                            {
                                writer.Write("MTR-METERS,");
                                if (Invoice_Type == "SR") { writer.Write("-" + dt.Rows[i]["Mtrs"].ToString() + ","); }
                                else { writer.Write(dt.Rows[i]["Mtrs"].ToString() + ","); }
                            }
                        }
                        else
                        {
                            writer.Write("PCS-PIECES,");
                            if (Invoice_Type == "SR") { writer.Write("-" + dt.Rows[i]["Qty"].ToString() + ","); }
                            else { writer.Write(dt.Rows[i]["Qty"].ToString() + ","); }
                        }


                        // Cess alone is parsed to a number, so its negation at the end is
                        // arithmetic rather than a text prefix; an empty cess stays 0.
                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                            CessAmt = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());

                        // SubTotal fills Total Value and TaxablAmt fills Taxable Value. These and
                        // the three tax amounts are copied as the table's own strings, with no
                        // parsing or number formatting.
                        if (Invoice_Type == "SR") { writer.Write("-" + dt.Rows[i]["SubTotal"].ToString() + ","); }
                        else { writer.Write(dt.Rows[i]["SubTotal"].ToString() + ","); }

                        if (Invoice_Type == "SR") { writer.Write("-" + dt.Rows[i]["TaxablAmt"].ToString() + ","); }
                        else { writer.Write(dt.Rows[i]["TaxablAmt"].ToString() + ","); }

                        if (Invoice_Type == "SR") { writer.Write("-" + dt.Rows[i]["IGSTAmt"].ToString() + ","); }
                        else { writer.Write(dt.Rows[i]["IGSTAmt"].ToString() + ","); }

                        if (Invoice_Type == "SR") { writer.Write("-" + dt.Rows[i]["CGSTAmt"].ToString() + ","); }
                        else { writer.Write(dt.Rows[i]["CGSTAmt"].ToString() + ","); }

                        if (Invoice_Type == "SR") { writer.Write("-" + dt.Rows[i]["SGSTAmt"].ToString() + ","); }
                        else { writer.Write(dt.Rows[i]["SGSTAmt"].ToString() + ","); }

                        if (Invoice_Type == "SR") { writer.Write((-1 * CessAmt) + ","); }
                        else { writer.Write(CessAmt + ","); }

                        // Each line has ten comma-terminated cells, matching the header's ten.
                        writer.WriteLine();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Exports sales returns to cdnr.csv. It reads with InvType "SR" through the same reader as
        /// b2b and skips any row without IM_Id. Each return is written as a credit note: the
        /// invoice it refers to fills the Invoice columns, and its own number and date fill the
        /// Note/Refund Voucher columns.
        /// </summary>
        public void Invoice_cdnr_CSV_OCT_17(Weldano.InvoiceFilter ObjInvoiceFilter, String FromPath, String ToPath)
        {
            try
            {
                string filePath = ToPath + "cdnr.csv";

                FromPath = FromPath + "cdnr.csv";

                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                    System.IO.File.Copy(FromPath, filePath);
                }
                else
                {
                    System.IO.File.Copy(FromPath, filePath);
                }

                DataTable dt = new DataTable();

                ObjInvoiceFilter.InvType = "SR"; ObjInvoiceFilter.OtherRefNo = "I";
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_B2b_cdnr_110918(ref dt, ObjInvoiceFilter);


                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    // The header is one WriteLine of 13 columns with no trailing comma; each row
                    // writes 12 comma-terminated cells plus "N" to match.
                    writer.WriteLine("GSTIN/UIN of Recipient,Invoice/Advance Receipt Number,Invoice/Advance Receipt date,Note/Refund Voucher Number,Note/Refund Voucher date,Document Type,Reason For Issuing document,Place Of Supply,Note/Refund Voucher Value,Rate,Taxable Value,Cess Amount,Pre GST");


                    // The counter advances at the bottom, outside the skip test, so a row with an
                    // empty IM_Id writes nothing and the loop still moves on.
                    for (int i = 0; i < dt.Rows.Count;)
                    {
                        var GSTIN = "";
                        var Invoice_Type = "Regular";
                        var placeofsupply = "";
                        var InvoiceNo = "";
                        String AgainInvNo = "";
                        // This default is the time of export: when neither AgainInvNo nor
                        // IM_OtherRef supplies a reference, the invoice number cell stays empty
                        // while the date cell shows the export date.
                        DateTime AgainInvDate = DateTime.Now;
                        Double BillAmount = 0.00, GStPercentage = 0.00, TaxableAmount = 0.00; Double CessAmt = 0.00;

                        if ((dt.Rows[i]["IM_Id"] == null || dt.Rows[i]["IM_Id"].ToString() == ""))
                        {
                        }
                        else
                        {
                            if (chkPrefix.Checked) { InvoiceNo = dt.Rows[i]["IM_Prefix"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString(); }
                            else { InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString(); }
                            DateTime IMDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                            // AgainInvDate is parsed only when AgainInvNo has a value; an empty or
                            // unparsable date next to a number throws and stops the file.
                            if (dt.Rows[i]["AgainInvNo"] != null && dt.Rows[i]["AgainInvNo"].ToString() != "")
                            {
                                AgainInvNo = dt.Rows[i]["AgainInvNo"].ToString(); 
                                AgainInvDate = Convert.ToDateTime(dt.Rows[i]["AgainInvDate"].ToString());

                                // Commas in the referenced number become two spaces so the cell
                                // does not split.
                                if (AgainInvNo.Contains(',')) { AgainInvNo = AgainInvNo.Replace(",", "  "); }

                            }

                            // When the company ini sets ShowRefNo to T, a non-empty IM_OtherRef
                            // replaces the original invoice number found above. Its commas are
                            // replaced by two spaces. IM_GRDate replaces the date only when present, otherwise
                            // the earlier date stays.
                            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T")
                            {
                                if (dt.Rows[i]["IM_OtherRef"] != null && dt.Rows[i]["IM_OtherRef"].ToString() != "")
                                {
                                    AgainInvNo = dt.Rows[i]["IM_OtherRef"].ToString().Replace(",", "  ");

                                    if (dt.Rows[i]["IM_GRDate"] != null && dt.Rows[i]["IM_GRDate"].ToString() != "")
                                    {
                                        AgainInvDate = Convert.ToDateTime(dt.Rows[i]["IM_GRDate"].ToString());
                                    }                                    
                                }
                            }

                            // As in b2b, bill and taxable amounts have no empty check and throw on
                            // an empty cell.
                            BillAmount = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                            TaxableAmount = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                            if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                                GStPercentage = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());                         

                            if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                                GSTIN = dt.Rows[i]["AD_CGSTNo"].ToString();
                            if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                                placeofsupply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                            if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                            {
                                Invoice_Type = dt.Rows[i]["IM_Remarks3"].ToString();
                                if (Invoice_Type == "Registered") { Invoice_Type = "Regular"; }
                                else { Invoice_Type = ""; }
                            }
                            if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                                CessAmt = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());


                            writer.Write(GSTIN + ",");
                            writer.Write(AgainInvNo + ",");
                            // Both dates here use dd-MMM-yy, a two-digit year, unlike the
                            // four-digit year in the b2b and b2cl files.
                            writer.Write(AgainInvDate.ToString("dd-MMM-yy") + ",");
                            writer.Write(InvoiceNo.ToString() + ",");
                            writer.Write(IMDate.ToString("dd-MMM-yy") + ",");
                            // Fixed cells on every line: document type C, reason "01-Sales Return
                            // " with its trailing space, and Pre GST N.
                            writer.Write("C,");
                            writer.Write("01-Sales Return ,");
                            writer.Write(placeofsupply + ",");
                            writer.Write(BillAmount + ",");
                            writer.Write(GStPercentage + ",");
                            writer.Write(TaxableAmount + ",");
                            writer.Write(CessAmt + ",");
                            writer.Write("N");                            
                            writer.WriteLine();
                        }
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Exports sales returns to cdnur.csv through its own reader with InvType "SR". Every line
        /// has UR type B2CL. The return's own number and date come first, then document type C and
        /// the referenced invoice number and date.
        /// </summary>
        public void Invoice_cdnur_CSV_OCT_17(Weldano.InvoiceFilter ObjInvoiceFilter, String FromPath, String ToPath)
        {
            try
            {
                string filePath = ToPath + "cdnur.csv";

                FromPath = FromPath + "cdnur.csv";

                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                    System.IO.File.Copy(FromPath, filePath);
                }
                else
                {
                    System.IO.File.Copy(FromPath, filePath);
                }

                DataTable dt = new DataTable();

                ObjInvoiceFilter.InvType = "SR"; ObjInvoiceFilter.OtherRefNo = "I";
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnur_110918(ref dt, ObjInvoiceFilter);


                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    // The header has 13 columns with no trailing comma, while each data line
                    // writes 13 comma-terminated cells, so data lines end with one extra comma.
                    writer.WriteLine("UR Type,Note/Refund Voucher Number,Note/Refund Voucher date,Document Type,Invoice/Advance Receipt Number,Invoice/Advance Receipt date,Reason For Issuing document,Place Of Supply,Note/Refund Voucher Value,Rate,Taxable Value,Cess Amount,Pre GST");

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var GSTIN = "";
                        var Invoice_Type = "Regular";
                        var placeofsupply = "";
                        var InvoiceNo = "";
                        String AgainInvNo = "";
                        // Here the referenced date stays a string: it is written as the column's
                        // ToString gives it, without reformatting, and an empty value leaves the
                        // cell blank instead of a default date.
                        String AgainInvDate = "";

                        if (chkPrefix.Checked) { InvoiceNo = dt.Rows[i]["IM_Prefix"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString(); }
                        else { InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString(); }
                        DateTime IMDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                        if (dt.Rows[i]["AgainInvNo"] != null && dt.Rows[i]["AgainInvNo"].ToString() != "")
                        {
                            AgainInvNo = dt.Rows[i]["AgainInvNo"].ToString(); AgainInvDate = dt.Rows[i]["AgainInvDate"].ToString();
                            // Comma replacement runs on both the number and the date, and only
                            // when the number contains a comma; a comma in the date alone is left
                            // in place.
                            if (AgainInvNo.Contains(',')) { AgainInvNo = AgainInvNo.Replace(",", "  "); 
                                AgainInvDate = AgainInvDate.Replace(",", "  ");
                            }
                        }
                        Double BillAmount = 0.00, GStPercentage = 0.00, TaxableAmount = 0.00; Double CessAmt = 0.00;

                        // These two amounts are not checked for empty values, so a row with an
                        // empty one throws here and stops the file.
                        BillAmount = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                        TaxableAmount = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                        if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                            GStPercentage = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());

                        if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                            GSTIN = dt.Rows[i]["AD_CGSTNo"].ToString();
                        if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                            placeofsupply = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                        if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            Invoice_Type = dt.Rows[i]["IM_Remarks3"].ToString();
                            if (Invoice_Type == "Registered") { Invoice_Type = "Regular"; }
                            else { Invoice_Type = ""; }
                        }
                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                            CessAmt = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());


                        writer.Write("B2CL,");
                        writer.Write(InvoiceNo.ToString() + ",");
                        // The return's own date uses dd-MMM-yy, while the referenced date two
                        // cells later keeps the raw table text.
                        writer.Write(IMDate.ToString("dd-MMM-yy") + ",");
                        writer.Write("C,");
                        writer.Write(AgainInvNo + ",");
                        writer.Write(AgainInvDate+ ",");
                        writer.Write("01-Sales Return ,");
                        writer.Write(placeofsupply + ",");
                        writer.Write(BillAmount + ",");
                        writer.Write(GStPercentage + ",");
                        writer.Write(TaxableAmount + ",");
                        writer.Write(CessAmt + ",");
                        writer.Write("N,");
                        writer.WriteLine();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
