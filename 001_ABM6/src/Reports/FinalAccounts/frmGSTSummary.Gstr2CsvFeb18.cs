/*
 * Exports purchase data for one filter as five CSV files (b2b.csv, b2bur.csv, hsnsum.csv, cdnr.csv
 * and cdnur.csv), and shows or emails a monthly stock statement report. Each export method appends
 * its fixed file name to both paths and replaces the destination with a copy of the same-named
 * file from FromPath. It then sets InvType and OtherRefNo on the shared InvoiceFilter, fills a
 * DataTable through ObjPurchaseDL, and rewrites the destination with a header row and one
 * comma-separated line per table row. Every export overwrites those filter fields, so the filter
 * object a caller passes in keeps the values of the last export run. Any error is shown in a
 * message box and written to the exception log instead of being thrown.
 */
using Weldano;
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using ABM_6.Reports.Master;
namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        /// <summary>
        /// Writes b2b.csv from purchase rows read with InvType "P" and OtherRefNo "P", one line of
        /// 18 values per row in header order. FromPath and ToPath are directory prefixes joined to
        /// the file name by plain string concatenation, so each must already end with a path
        /// separator; for example "C:\out\" gives "C:\out\b2b.csv".
        /// </summary>
        public void Purchase_b2b_CSV_Feb_18(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                
                string ToFileName, CopyDestPath;
               

                // Only the file name is fixed; the same name is looked up in FromPath and created
                // in ToPath.
                ToFileName = "b2b.csv";
                CopyDestPath = ToPath + ToFileName;
                FromPath += ToFileName;

                // delete & recopy
                if (File.Exists(CopyDestPath))
                {
                    // File.Copy without an overwrite flag throws IOException when the destination
                    // already exists, which is why the old file is deleted before copying.
                    File.Delete(CopyDestPath);
                    File.Copy(FromPath, CopyDestPath);
                }
                else
                {
                    // If FromPath has no such file, File.Copy throws FileNotFoundException, and
                    // the catch below reports it before any data is read.
                    File.Copy(FromPath, CopyDestPath);
                }

                DataTable dt = new DataTable();
                // These assignments come before the read so that the query sees them; the caller's
                // filter object keeps these values after this method returns.
                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "P";
                // The table is passed by ref and filled by the data layer; an empty result still
                // produces a file that holds only the header line.
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2b_cdnr(ref dt, ObjInvoiceFilter);

                // A StreamWriter built on a path creates or overwrites the file, so the copied
                // content is truncated and replaced by what follows. Disposal at the end of the
                // block, including when an exception is thrown, flushes the lines written so far
                // to disk.
                using (StreamWriter sw = new StreamWriter(CopyDestPath))
                {
                    //Header
                    sw.WriteLine("GSTIN of Supplier,Invoice Number,Invoice date,Invoice Value,Place Of Supply,Reverse Charge,Invoice Type,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");

                    // One output line per DataTable row, in the order the data layer returned
                    // them.
                    for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                    {
                        // These defaults stand when the matching column is blank: Prefix "N" and
                        // ReverseCharge "Regular" hold until IM_Remarks3 has text.
                        string GSTNo = "", Prefix = "N", ReverseCharge = "Regular", InvNo = "", PlaceOfSupply = "";
                        DateTime InvDate;
                        double BillAmt = 0, GSTPer = 0, TaxablAmt = 0, IGSTAmt = 0, CGSTAmt = 0, SGSTAmt = 0, CessAmt = 0;

                        InvNo = dt.Rows[iRow]["IM_CustRefNo"].ToString();
                        // These conversions use the current culture and throw FormatException on
                        // blank or non-numeric text; a database null reads back as an empty
                        // string. Such a row ends the loop through the catch, and the file then
                        // holds only the earlier rows.
                        InvDate = Convert.ToDateTime(dt.Rows[iRow]["IM_Date"].ToString());
                        BillAmt = Convert.ToDouble(dt.Rows[iRow]["IM_BillAmt"].ToString());
                        TaxablAmt = Convert.ToDouble(dt.Rows[iRow]["TaxablAmt"].ToString());
                        IGSTAmt = Convert.ToDouble(dt.Rows[iRow]["IGSTAmt"].ToString());
                        CGSTAmt = Convert.ToDouble(dt.Rows[iRow]["CGSTAmt"].ToString());
                        SGSTAmt = Convert.ToDouble(dt.Rows[iRow]["SGSTAmt"].ToString());

                        // A database null reads back as DBNull, whose text is empty, so the
                        // empty-string test is what leaves GSTPer at 0 for such rows.
                        if (dt.Rows[iRow]["GSTPer"] != null && dt.Rows[iRow]["GSTPer"].ToString() != "")
                        {
                            GSTPer = Convert.ToDouble(dt.Rows[iRow]["GSTPer"].ToString());
                        }
                        if (dt.Rows[iRow]["AD_CGSTNo"] != null && dt.Rows[iRow]["AD_CGSTNo"].ToString() != "")
                        {
                            GSTNo = dt.Rows[iRow]["AD_CGSTNo"].ToString();
                        }
                        if (dt.Rows[iRow]["AD_GStateCode"] != null && dt.Rows[iRow]["AD_GStateCode"].ToString() != "")
                        {
                            // The place of supply is the state code and the state name joined by a
                            // hyphen; code 27 and name Maharashtra give "27-Maharashtra". The name
                            // has no blank check of its own, so a blank name gives "27-".
                            PlaceOfSupply = dt.Rows[iRow]["AD_GStateCode"].ToString() + "-" + dt.Rows[iRow]["AD_GState"].ToString();
                        }
                        if (dt.Rows[iRow]["IM_Remarks3"] != null && dt.Rows[iRow]["IM_Remarks3"].ToString() != "")
                        {
                            ReverseCharge = dt.Rows[iRow]["IM_Remarks3"].ToString();
                            // Only the exact text "Registered" maps to "Regular"; any other
                            // non-blank remark becomes an empty string.
                            if (ReverseCharge == "Registered")
                            {
                                ReverseCharge = "Regular";
                            }
                            else
                            {
                                ReverseCharge = "";
                            }
                            // Prefix follows the mapped value: "Regular" gives "N" and the empty
                            // string gives "Y". By the write order below, Prefix fills the Reverse
                            // Charge column and ReverseCharge fills the Invoice Type column.
                            if (ReverseCharge == "Regular")
                            {
                                Prefix = "N";
                            }
                            else
                            {
                                Prefix = "Y";
                            }
                        }
                        if (dt.Rows[iRow]["CessAmt"] != null && dt.Rows[iRow]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(dt.Rows[iRow]["CessAmt"].ToString());
                        }
                        // For IM_Prefix "JP" or "E", the stored bill amount is replaced by the sum
                        // of the taxable value, the three tax amounts and cess. For example,
                        // taxable 1000 with IGST 180 and no CGST, SGST or cess gives 1180. Other
                        // prefixes keep IM_BillAmt as read.
                        if (dt.Rows[iRow]["IM_Prefix"].ToString() == "JP" || dt.Rows[iRow]["IM_Prefix"].ToString() == "E")
                        {
                            BillAmt = TaxablAmt + IGSTAmt + SGSTAmt + CGSTAmt + CessAmt;
                        }

                        // Takes the first character of the invoice number, or an empty string for
                        // an empty number, so Substring is never called on a zero-length string.
                        string mystr = InvNo.Length > 0 ? InvNo.Substring(0, 1) : "";
                        sw.Write(GSTNo + ",");
                        // A number starting with 0, such as 0123, is written as '0123. Spreadsheet
                        // programs treat a leading apostrophe as a text marker and keep the zero.
                        if (mystr == "0")
                        {
                            sw.Write("'" + InvNo + ",");
                        }
                        else
                        {
                            sw.Write(InvNo + ",");
                        }
                        // MMM takes the month abbreviation from the current culture.
                        sw.Write(InvDate.ToString("dd-MMM-yyyy") + ",");
                        // Doubles are written with default formatting, so 1180 appears as 1180 and
                        // not 1180.00. The decimal separator follows the current culture.
                        sw.Write(BillAmt + ",");
                        sw.Write(PlaceOfSupply + ",");
                        sw.Write(Prefix + ",");
                        sw.Write(ReverseCharge + ",");
                        sw.Write(GSTPer + ",");
                        sw.Write(TaxablAmt + ",");
                        sw.Write(IGSTAmt + ",");
                        sw.Write(CGSTAmt + ",");
                        sw.Write(SGSTAmt + ",");
                        sw.Write(CessAmt + ",");
                        // The IM_Prefix test is repeated here. JP and E rows are marked Input
                        // services and all other rows Capital goods, and in this export both cases
                        // write 0.00 in the four availed ITC columns.
                        if (dt.Rows[iRow]["IM_Prefix"].ToString() == "JP" || dt.Rows[iRow]["IM_Prefix"].ToString() == "E")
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
                        // Every value above is written with a trailing comma, so each line ends
                        // with a comma before the newline.
                        sw.WriteLine();
                    }
                }


            }
            catch (Exception Ex)
            {
                // The message joins the class name, this method's name, the exception text and its
                // source. GetCurrentMethod runs inside this method, so it yields
                // Purchase_b2b_CSV_Feb_18. The exception is not rethrown, so the method returns
                // normally and a caller cannot tell from the call that the file is incomplete or
                // missing.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                // This runs only after the message box is closed, because MessageBox.Show blocks
                // until the user dismisses it.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes b2bur.csv in the same way as the b2b export, with 17 values per line in header
        /// order, but reads through the B2bur_cdnur query. It names the supplier instead of giving
        /// a GSTIN, derives the supply type from IGST, and fills the availed ITC columns from the
        /// tax amounts on rows whose prefix is neither JP nor E.
        /// </summary>
        public void Purchase_b2bur_CSV_Feb_18(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
               
                string ToFileName, CopyDestPath;

                ToFileName = "b2bur.csv";
                CopyDestPath = ToPath + ToFileName;
                // The same joining rule applies here: FromPath must end with a separator for the
                // file to be found.
                FromPath += ToFileName;

                // delete & recopy
                if (File.Exists(CopyDestPath))
                {
                    File.Delete(CopyDestPath);
                    File.Copy(FromPath, CopyDestPath);
                }
                else
                {
                    File.Copy(FromPath, CopyDestPath);
                }

                DataTable dt = new DataTable();
                // These are the same InvType and OtherRefNo as in the b2b export; only the reader
                // method differs.
                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "P";
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2bur_cdnur(ref dt, ObjInvoiceFilter);


                using (StreamWriter sw = new StreamWriter(CopyDestPath))
                {
                    //Header
                    sw.WriteLine("Supplier Name,Invoice Number,Invoice date,Invoice Value,Place Of Supply,Supply Type,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");

                    // All per-row values are declared inside the loop, so each row starts from the
                    // defaults and nothing carries over from the previous row.
                    for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                    {
                        string GSTNo = "", ReverseCharge = "Regular", InvNo = "", PlaceOfSupply = "", CustName = "";
                        DateTime InvDate;
                        double BillAmt = 0, GSTPer = 0, TaxablAmt = 0, IGSTAmt = 0, CGSTAmt = 0, SGSTAmt = 0, CessAmt = 0;

                        InvNo = dt.Rows[iRow]["IM_CustRefNo"].ToString();
                        InvDate = Convert.ToDateTime(dt.Rows[iRow]["IM_Date"].ToString());
                        BillAmt = Convert.ToDouble(dt.Rows[iRow]["IM_BillAmt"].ToString());
                        TaxablAmt = Convert.ToDouble(dt.Rows[iRow]["TaxablAmt"].ToString());
                        IGSTAmt = Convert.ToDouble(dt.Rows[iRow]["IGSTAmt"].ToString());
                        CGSTAmt = Convert.ToDouble(dt.Rows[iRow]["CGSTAmt"].ToString());
                        SGSTAmt = Convert.ToDouble(dt.Rows[iRow]["SGSTAmt"].ToString());
                        // CustName has no blank check; a database null becomes an empty name.
                        CustName = dt.Rows[iRow]["CustName"].ToString();
                        if (dt.Rows[iRow]["GSTPer"] != null && dt.Rows[iRow]["GSTPer"].ToString() != "")
                        {
                            GSTPer = Convert.ToDouble(dt.Rows[iRow]["GSTPer"].ToString());
                        }
                        if (dt.Rows[iRow]["AD_CGSTNo"] != null && dt.Rows[iRow]["AD_CGSTNo"].ToString() != "")
                        {
                            GSTNo = dt.Rows[iRow]["AD_CGSTNo"].ToString();
                        }
                        if (dt.Rows[iRow]["AD_GStateCode"] != null && dt.Rows[iRow]["AD_GStateCode"].ToString() != "")
                        {
                            PlaceOfSupply = dt.Rows[iRow]["AD_GStateCode"].ToString() + "-" + dt.Rows[iRow]["AD_GState"].ToString();
                        }
                        if (dt.Rows[iRow]["IM_Remarks3"] != null && dt.Rows[iRow]["IM_Remarks3"].ToString() != "")
                        {
                            ReverseCharge = dt.Rows[iRow]["IM_Remarks3"].ToString();
                            if (ReverseCharge == "Registered")
                            {
                                ReverseCharge = "Regular";
                            }
                            else
                            {
                                ReverseCharge = "";
                            }
                        }
                        if (dt.Rows[iRow]["CessAmt"] != null && dt.Rows[iRow]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(dt.Rows[iRow]["CessAmt"].ToString());
                        }
                        // For JP and E rows the bill amount is recomputed from its parts, as in
                        // the b2b export.
                        if (dt.Rows[iRow]["IM_Prefix"].ToString() == "JP" || dt.Rows[iRow]["IM_Prefix"].ToString() == "E")
                        {
                            BillAmt = TaxablAmt + IGSTAmt + SGSTAmt + CGSTAmt + CessAmt;
                        }

                        // Commas in the name are replaced with spaces so the name stays in one
                        // column; "A, B Traders" becomes "A  B Traders".
                        sw.Write(CustName.Replace(',', ' ') + ",");

                        // Unlike the b2b export, no apostrophe is added to numbers that start with
                        // 0.
                        sw.Write(InvNo.ToString() + ",");
                        sw.Write(InvDate.ToString("dd-MMM-yyyy") + ",");
                        sw.Write(BillAmt + ",");
                        sw.Write(PlaceOfSupply + ",");
                        // Any positive IGST marks the line Inter State, and zero or negative IGST
                        // gives Intra State. For example, IGST 180 gives Inter State, while IGST 0
                        // with CGST 90 and SGST 90 gives Intra State.
                        if (IGSTAmt > 0)
                        {
                            sw.Write("Inter State,");
                        }
                        else
                        {
                            sw.Write("Intra State,");
                        }
                        sw.Write(GSTPer + ",");
                        sw.Write(TaxablAmt + ",");
                        sw.Write(IGSTAmt + ",");
                        sw.Write(CGSTAmt + ",");
                        sw.Write(SGSTAmt + ",");
                        sw.Write(CessAmt + ",");
                        // JP and E rows write 0.00 in all four availed ITC columns; other rows
                        // repeat their IGST, CGST, SGST and cess there.
                        if (dt.Rows[iRow]["IM_Prefix"].ToString() == "JP" || dt.Rows[iRow]["IM_Prefix"].ToString() == "E")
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
                            sw.Write(IGSTAmt + ",");
                            sw.Write(CGSTAmt + ",");
                            sw.Write(SGSTAmt + ",");
                            sw.Write(CessAmt + ",");
                        }
                        sw.WriteLine();
                    }
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes hsnsum.csv from the HSN summary query, with OtherRefNo "HSN" and blFlag taken
        /// from the chkShowSRinHSN checkbox. Each row gives one line of ten values. Rows whose
        /// IM_Suffix is "PR" have every quantity and amount written as negative, so a column sum
        /// subtracts them from the other rows.
        /// </summary>
        public void Purchase_hsnsum_CSV_Feb_18(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                
                string ToFileName, CopyDestPath;


                ToFileName = "hsnsum.csv";
                CopyDestPath = ToPath + ToFileName;
                FromPath += ToFileName;

                // delete & recopy
                if (File.Exists(CopyDestPath))
                {
                    File.Delete(CopyDestPath);
                    File.Copy(FromPath, CopyDestPath);
                }
                else
                {
                    File.Copy(FromPath, CopyDestPath);
                }

                DataTable dt = new DataTable();
                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "HSN";
                // blFlag is set here from the checkbox on every run; none of the other exports
                // touch this field.
                ObjInvoiceFilter.blFlag = chkShowSRinHSN.Checked;
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_hsnsum(ref dt, ObjInvoiceFilter);

                using (StreamWriter sw = new StreamWriter(CopyDestPath))
                {
                    //Header
                    sw.WriteLine("HSN,Description,UQC,Total Quantity,Total Value,Taxable Value,Integrated Tax Amount,Central Tax Amount,State/UT Tax Amount,Cess Amount");
                    // Quantities and amounts below are written from the column's own text as
                    // stored, not parsed or reformatted. Only cess is converted to a number.
                    for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                    {
                        string HSN = "";
                        double CessAmt = 0;                        
                        
                        // IM_Suffix has no blank check; only the exact text "PR" turns on negation
                        // below.
                        string PRtype = dt.Rows[iRow]["IM_Suffix"].ToString();

                        // A blank HSN code leaves the first column empty.
                        if (dt.Rows[iRow]["HSNCode"] != null && dt.Rows[iRow]["HSNCode"].ToString() != "")
                        {
                            HSN = dt.Rows[iRow]["HSNCode"].ToString();
                        }
                       
                        if (dt.Rows[iRow]["CessAmt"] != null && dt.Rows[iRow]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(dt.Rows[iRow]["CessAmt"].ToString());
                        }
                        sw.Write(HSN + ",");
                        sw.Write(dt.Rows[iRow]["ItemName"].ToString().Replace(',', ' ') + ",");
                        // The UQC text and the quantity column depend on IT_RateType and
                        // IT_UnitId. Rate type M with unit 3 writes KGS with Mtrs, and M with unit
                        // 2 writes PCS with Qty. M with any other unit writes MTR with Mtrs, and
                        // any rate type other than M writes PCS with Qty.
                        if (dt.Rows[iRow]["IT_RateType"].ToString() == "M")
                        {
                            if (dt.Rows[iRow]["IT_UnitId"].ToString() == "3")
                            {
                                sw.Write("KGS-KILOGRAMS,");
                                // Negation is done on the text by prepending a minus sign, so a
                                // stored 12.5 is written as -12.5.
                                if (PRtype != "PR")
                                {
                                    sw.Write(dt.Rows[iRow]["Mtrs"].ToString() + ",");
                                }
                                else
                                {
                                    sw.Write("-" + dt.Rows[iRow]["Mtrs"].ToString() + ",");
                                }
                            }
                            else if (dt.Rows[iRow]["IT_UnitId"].ToString() == "2")
                            {
                                sw.Write("PCS-PIECES,");
                                if (PRtype != "PR")
                                {
                                    sw.Write(dt.Rows[iRow]["Qty"].ToString() + ",");
                                }
                                else
                                {
                                    sw.Write("-" + dt.Rows[iRow]["Qty"].ToString() + ",");
                                }
                            }
                            else
                            {
                                sw.Write("MTR-METERS,");
                                if (PRtype != "PR")
                                {
                                    sw.Write(dt.Rows[iRow]["Mtrs"].ToString() + ",");
                                }
                                else
                                {
                                    sw.Write("-" + dt.Rows[iRow]["Mtrs"].ToString() + ",");
                                }
                            }
                        }
                        else
                        {
                            sw.Write("PCS-PIECES,");
                            if (PRtype != "PR")
                            {
                                sw.Write(dt.Rows[iRow]["Qty"].ToString() + ",");
                            }
                            else
                            {
                                sw.Write("-" + dt.Rows[iRow]["Qty"].ToString() + ",");
                            }
                        }
                        // The SubTotal column fills the Total Value header.
                        if (PRtype != "PR")
                        {
                            sw.Write(dt.Rows[iRow]["SubTotal"].ToString() + ",");
                        }
                        else
                        {
                            sw.Write("-" + dt.Rows[iRow]["SubTotal"].ToString() + ",");
                        }
                        if (PRtype != "PR")
                        {
                            sw.Write(dt.Rows[iRow]["TaxablAmt"].ToString() + ",");
                        }
                        else
                        {
                            sw.Write("-" + dt.Rows[iRow]["TaxablAmt"].ToString() + ",");
                        }
                        if (PRtype != "PR")
                        {
                            sw.Write(dt.Rows[iRow]["IGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            sw.Write("-" + dt.Rows[iRow]["IGSTAmt"].ToString() + ",");
                        }
                        if (PRtype != "PR")
                        {
                            sw.Write(dt.Rows[iRow]["CGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            sw.Write("-" + dt.Rows[iRow]["CGSTAmt"].ToString() + ",");
                        }
                        if (PRtype != "PR")
                        {
                            sw.Write(dt.Rows[iRow]["SGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            sw.Write("-" + dt.Rows[iRow]["SGSTAmt"].ToString() + ",");
                        }
                        // Cess is the only value negated numerically, because it was parsed to a
                        // double earlier; 40 becomes -40. A blank cess was left at 0 before this
                        // step.
                        if (PRtype != "PR")
                        {
                            sw.Write(CessAmt + ",");
                        }
                        else
                        {
                            sw.Write((-1 * CessAmt) + ",");
                        }
                        sw.WriteLine();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes cdnr.csv from the same B2b_cdnr query as b2b.csv, but with InvType "PR". Each
        /// line has 21 values in header order: GSTIN, the note number and date, the referenced
        /// invoice number and date, fixed Pre GST, document type and reason values, the supply
        /// type, and the amounts.
        /// </summary>
        public void Purchase_cdnr_CSV_Feb_18(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                
                string ToFileName, CopyDestPath;
               

                ToFileName = "cdnr.csv";
                CopyDestPath = ToPath + ToFileName;
                FromPath += ToFileName;

                // delete & recopy
                if (File.Exists(CopyDestPath))
                {
                    File.Delete(CopyDestPath);
                    File.Copy(FromPath, CopyDestPath);
                }
                else
                {
                    File.Copy(FromPath, CopyDestPath);
                }

                DataTable dt = new DataTable();
                // PR instead of P is the only filter difference from the b2b export.
                ObjInvoiceFilter.InvType = "PR";
                ObjInvoiceFilter.OtherRefNo = "P";
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2b_cdnr(ref dt, ObjInvoiceFilter);

                using (StreamWriter sw = new StreamWriter(CopyDestPath))
                {
                    //Header
                    sw.WriteLine("GSTIN of Supplier,Note/Refund Voucher Number,Note/Refund Voucher date,Invoice/Advance Payment Voucher Number,Invoice/Advance Payment Voucher date,Pre GST,Document Type,Reason For Issuing document,Supply Type,Note/Refund Voucher Value,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");

                    for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                    {
                        string GSTNo = "", ReverseCharge = "Regular", InvNo = "", PlaceOfSupply = "";
                        DateTime InvDate;
                        double BillAmt = 0, GSTPer = 0, TaxablAmt = 0, IGSTAmt = 0, CGSTAmt = 0, SGSTAmt = 0, CessAmt = 0;
                        string AgainInvNo = "", AgainInvDate = "";

                        InvNo = dt.Rows[iRow]["IM_CustRefNo"].ToString();
                        InvDate = Convert.ToDateTime(dt.Rows[iRow]["IM_Date"].ToString());
                        BillAmt = Convert.ToDouble(dt.Rows[iRow]["IM_BillAmt"].ToString());
                        TaxablAmt = Convert.ToDouble(dt.Rows[iRow]["TaxablAmt"].ToString());
                        IGSTAmt = Convert.ToDouble(dt.Rows[iRow]["IGSTAmt"].ToString());
                        CGSTAmt = Convert.ToDouble(dt.Rows[iRow]["CGSTAmt"].ToString());
                        SGSTAmt = Convert.ToDouble(dt.Rows[iRow]["SGSTAmt"].ToString());
                        // AgainInvNo and AgainInvDate are read only when AgainInvNo has text;
                        // otherwise both output columns stay empty.
                        if (dt.Rows[iRow]["AgainInvNo"] != null && dt.Rows[iRow]["AgainInvNo"].ToString() != "")
                        {
                            AgainInvNo = dt.Rows[iRow]["AgainInvNo"].ToString();
                            AgainInvDate = dt.Rows[iRow]["AgainInvDate"].ToString();
                            // A comma here would split the value into extra CSV columns, so each
                            // comma is replaced with two spaces; "12,15" becomes "12  15". The
                            // date text gets the same replacement only when the number contains a
                            // comma.
                            if (AgainInvNo.Contains(','))
                            {
                                AgainInvNo = AgainInvNo.Replace(",", "  ");
                                AgainInvDate = AgainInvDate.Replace(",", "  ");
                            }
                        }
                        if (dt.Rows[iRow]["GSTPer"] != null && dt.Rows[iRow]["GSTPer"].ToString() != "")
                        {
                            GSTPer = Convert.ToDouble(dt.Rows[iRow]["GSTPer"].ToString());
                        }
                        if (dt.Rows[iRow]["AD_CGSTNo"] != null && dt.Rows[iRow]["AD_CGSTNo"].ToString() != "")
                        {
                            GSTNo = dt.Rows[iRow]["AD_CGSTNo"].ToString();
                        }
                        if (dt.Rows[iRow]["AD_GStateCode"] != null && dt.Rows[iRow]["AD_GStateCode"].ToString() != "")
                        {
                            PlaceOfSupply = dt.Rows[iRow]["AD_GStateCode"].ToString() + "-" + dt.Rows[iRow]["AD_GState"].ToString();
                        }
                        if (dt.Rows[iRow]["IM_Remarks3"] != null && dt.Rows[iRow]["IM_Remarks3"].ToString() != "")
                        {
                            ReverseCharge = dt.Rows[iRow]["IM_Remarks3"].ToString();
                            if (ReverseCharge == "Registered")
                            {
                                ReverseCharge = "Regular";
                            }
                            else
                            {
                                ReverseCharge = "";
                            }
                        }
                        if (dt.Rows[iRow]["CessAmt"] != null && dt.Rows[iRow]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(dt.Rows[iRow]["CessAmt"].ToString());
                        }
                        // For JP and E rows the note value is recomputed from its parts, as in the
                        // b2b export; 1000 plus 90 CGST plus 90 SGST gives 1180.
                        if (dt.Rows[iRow]["IM_Prefix"].ToString() == "JP" || dt.Rows[iRow]["IM_Prefix"].ToString() == "E")
                        {
                            BillAmt = TaxablAmt + IGSTAmt + SGSTAmt + CGSTAmt + CessAmt;
                        }


                       
                        // The GSTIN comes first and is empty when AD_CGSTNo is blank.
                        sw.Write(GSTNo + ",");
                        

                            
                        sw.Write(InvNo.ToString() + ",");
                        sw.Write(InvDate.ToString("dd-MMM-yyyy") + ",");
                        // The referenced date is written as the column's own text, not reformatted
                        // with dd-MMM-yyyy like the note date.
                        sw.Write(AgainInvNo.ToString() + ",");
                        sw.Write(AgainInvDate.ToString() + ",");
                        // The Pre GST, Document Type and Reason columns get the same fixed values
                        // on every line: N, C and 01-Sales Return.
                        sw.Write("N,");
                        sw.Write("C,");
                        sw.Write("01-Sales Return,");
                        // The supply type uses the same IGST > 0 test as the b2bur export.
                        if (IGSTAmt > 0)
                        {
                            sw.Write("Inter State,");
                        }
                        else
                        {
                            sw.Write("Intra State,");
                        }

                        // The note value comes after the supply type here, matching the header
                        // order Supply Type, Note/Refund Voucher Value.
                        sw.Write(BillAmt + ",");
                        sw.Write(GSTPer + ",");
                        sw.Write(TaxablAmt + ",");
                        sw.Write(IGSTAmt +  ",");
                        sw.Write(CGSTAmt + ",");
                        sw.Write(SGSTAmt + ",");
                        sw.Write(CessAmt + ",");
                        // JP and E rows get zeros in the availed ITC columns; other rows repeat
                        // their four tax amounts there.
                        if (dt.Rows[iRow]["IM_Prefix"].ToString() == "JP" || dt.Rows[iRow]["IM_Prefix"].ToString() == "E")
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
                            sw.Write(IGSTAmt + ",");
                            sw.Write(CGSTAmt + ",");
                            sw.Write(SGSTAmt + ",");
                            sw.Write(CessAmt + ",");
                        }
                        sw.WriteLine();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes cdnur.csv like the cdnr export, but through the B2bur_cdnur query and with no
        /// supplier column, so each line has 20 values. The locals with a 1 suffix hold the same
        /// columns as the unsuffixed ones in the other exports.
        /// </summary>
        public void Purchase_cdnur_CSV_Feb_18(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                
                string ToFileName, CopyDestPath;


                ToFileName = "cdnur.csv";
                CopyDestPath = ToPath + ToFileName;
                FromPath += ToFileName;

                // delete & recopy
                if (File.Exists(CopyDestPath))
                {
                    File.Delete(CopyDestPath);
                    File.Copy(FromPath, CopyDestPath);
                }
                else
                {
                    File.Copy(FromPath, CopyDestPath);
                }

                DataTable dt = new DataTable();
                ObjInvoiceFilter.InvType = "PR";
                ObjInvoiceFilter.OtherRefNo = "P";
                // This uses the same InvType "PR" as cdnr.csv, with the reader that b2bur.csv
                // uses.
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2bur_cdnur(ref dt, ObjInvoiceFilter);


                using (StreamWriter sw = new StreamWriter(CopyDestPath))
                {
                    //Header
                    sw.WriteLine("Note/Voucher Number,Note/Voucher date,Invoice/Advance Payment Voucher number,Invoice/Advance Payment Voucher date,Pre GST,Document Type,Reason For Issuing document,Supply Type,Note/Voucher Value,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");

                    for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                    {
                        string GSTNo1 = "", ReverseCharge1 = "Regular", InvNo1 = "", PlaceOfSupply1 = "";
                        DateTime InvDate1;
                        double BillAmt1 = 0, GSTPer1 = 0, TaxablAmt = 0, IGSTAmt1 = 0, CGSTAmt1 = 0, SGSTAmt1 = 0, CessAmt1 = 0;
                        string AgainInvNo = "", AgainInvDate = "";

                        InvNo1 = dt.Rows[iRow]["IM_CustRefNo"].ToString();
                        InvDate1 = Convert.ToDateTime(dt.Rows[iRow]["IM_Date"].ToString());
                        BillAmt1 = Convert.ToDouble(dt.Rows[iRow]["IM_BillAmt"].ToString());
                        TaxablAmt = Convert.ToDouble(dt.Rows[iRow]["TaxablAmt"].ToString());
                        IGSTAmt1 = Convert.ToDouble(dt.Rows[iRow]["IGSTAmt"].ToString());
                        CGSTAmt1 = Convert.ToDouble(dt.Rows[iRow]["CGSTAmt"].ToString());
                        SGSTAmt1 = Convert.ToDouble(dt.Rows[iRow]["SGSTAmt"].ToString());
                        // Commas in the referenced invoice text are replaced as in the cdnr
                        // export, and the date is changed only when the number has a comma.
                        if (dt.Rows[iRow]["AgainInvNo"] != null && dt.Rows[iRow]["AgainInvNo"].ToString() != "")
                        {
                            AgainInvNo = dt.Rows[iRow]["AgainInvNo"].ToString();
                            AgainInvDate = dt.Rows[iRow]["AgainInvDate"].ToString();
                            if (AgainInvNo.Contains(','))
                            {
                                AgainInvNo = AgainInvNo.Replace(",", "  ");
                                AgainInvDate = AgainInvDate.Replace(",", "  ");
                            }
                        }
                        if (dt.Rows[iRow]["GSTPer"] != null && dt.Rows[iRow]["GSTPer"].ToString() != "")
                        {
                            GSTPer1 = Convert.ToDouble(dt.Rows[iRow]["GSTPer"].ToString());
                        }
                        if (dt.Rows[iRow]["AD_CGSTNo"] != null && dt.Rows[iRow]["AD_CGSTNo"].ToString() != "")
                        {
                            GSTNo1 = dt.Rows[iRow]["AD_CGSTNo"].ToString();
                        }
                        if (dt.Rows[iRow]["AD_GStateCode"] != null && dt.Rows[iRow]["AD_GStateCode"].ToString() != "")
                        {
                            PlaceOfSupply1 = dt.Rows[iRow]["AD_GStateCode"].ToString() + "-" + dt.Rows[iRow]["AD_GState"].ToString();
                        }
                        if (dt.Rows[iRow]["IM_Remarks3"] != null && dt.Rows[iRow]["IM_Remarks3"].ToString() != "")
                        {
                            ReverseCharge1 = dt.Rows[iRow]["IM_Remarks3"].ToString();
                            if (ReverseCharge1 == "Registered")
                            {
                                ReverseCharge1 = "Regular";
                            }
                            else
                            {
                                ReverseCharge1 = "";
                            }
                        }
                        if (dt.Rows[iRow]["CessAmt"] != null && dt.Rows[iRow]["CessAmt"].ToString() != "")
                        {
                            CessAmt1 = Convert.ToDouble(dt.Rows[iRow]["CessAmt"].ToString());
                        }
                        if (dt.Rows[iRow]["IM_Prefix"].ToString() == "JP" || dt.Rows[iRow]["IM_Prefix"].ToString() == "E")
                        {
                            BillAmt1 = TaxablAmt + IGSTAmt1 + SGSTAmt1 + CGSTAmt1 + CessAmt1;
                        }

                        // The line starts with the note number because this header has no GSTIN or
                        // supplier name column.
                        sw.Write(InvNo1.ToString() + ",");
                        sw.Write(InvDate1.ToString("dd-MMM-yyyy") + ",");
                        sw.Write(AgainInvNo.ToString() + ",");
                        sw.Write(AgainInvDate.ToString() + ",");
                        sw.Write("N,");
                        sw.Write("C,");
                        sw.Write("01-Sales Return,");
                        // Any positive IGST gives Inter State; otherwise Intra State.
                        if (IGSTAmt1 > 0)
                        {
                            sw.Write("Inter State,");
                        }
                        else
                        {
                            sw.Write("Intra State,");
                        }
                        sw.Write(BillAmt1 + ",");
                        sw.Write(GSTPer1 + ",");
                        sw.Write(TaxablAmt + ",");
                        sw.Write(IGSTAmt1 + ",");
                        sw.Write(CGSTAmt1 + ",");
                        sw.Write(SGSTAmt1 + ",");
                        sw.Write(CessAmt1 + ",");
                        // Rows whose prefix is neither JP nor E copy their four tax amounts into
                        // the availed ITC columns.
                        if (dt.Rows[iRow]["IM_Prefix"].ToString() == "JP" || dt.Rows[iRow]["IM_Prefix"].ToString() == "E")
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
                            sw.Write(IGSTAmt1 + ",");
                            sw.Write(CGSTAmt1 + ",");
                            sw.Write(SGSTAmt1 + ",");
                            sw.Write(CessAmt1 + ",");
                        }
                        sw.WriteLine();                        
                    }
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows or emails the stock statement report for the selected month. It first rebuilds
        /// this machine's report rows through ObjInvoiceDL for the period's dates, then opens
        /// rptStockStatement.rpt with MacId and the dates as parameters.
        /// </summary>
        private void btnstockstatement_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a month-wise period is accepted, because the caption uses MonthName and the
                // data call uses that month's FromDate and ToDate. Any other period focuses the
                // period control and returns without touching data.
                if (amPeriod.Period != "MONTHWISE")
                {
                    MessageBox.Show("Select Any Month ");
                    amPeriod.Focus();
                    return;
                }
                string Caption = "";
                Caption = "STATEMENT FOR MONTH OF " + amPeriod.MonthName;

                // The delete must come before the insert, so rows left under the same MacId from
                // an earlier run do not mix with this month's rows.
                Program.ObjInvoiceDL.Delete_rpt_invoice((long)Program.oGlobal.MacId);
                Program.ObjInvoiceDL.Insert_Data_InToRptInvoice_StockStatement_0102019(amPeriod.FromDate, amPeriod.ToDate);

                #region Cry
                rptViewer crViewer = new rptViewer();
                crViewer.ReportName = "rptStockStatement.rpt";


                crViewer.ReportPath = Program.oGlobal.RptPath;
                // Parameters are passed by name. Both dates go as short date strings in the
                // current culture, and the caption carries the month name.
                List<AmisysItem> aPara = new List<AmisysItem>();
                aPara.Add(new AmisysItem("MacId", 0, Program.oGlobal.MacId.ToString()));
                aPara.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                aPara.Add(new AmisysItem("Header", 0, Caption));
                aPara.Add(new AmisysItem("FromDate", 0, amPeriod.FromDate.ToShortDateString()));
                aPara.Add(new AmisysItem("ToDate", 0, amPeriod.ToDate.ToShortDateString()));
                crViewer.ParameterList = aPara;
                // With the email box ticked, the viewer is loaded without being shown and sent to
                // the address typed in txtToMail. The success message appears whenever
                // Load_Function returns without throwing.
                if (chkEmail.Checked)
                {
                    crViewer.blnmail = true;
                    crViewer.ToEmail = txtToMail.Text.ToString();
                    crViewer.Load_Function();
                    MessageBox.Show("Successfully sent mail");
                }
                else
                {
                    crViewer.Show();
                }
                #endregion
            }
            catch (Exception Ex)
            {
                // Errors are reported the same way as in the exports: a message box naming this
                // handler, then the log entry.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
