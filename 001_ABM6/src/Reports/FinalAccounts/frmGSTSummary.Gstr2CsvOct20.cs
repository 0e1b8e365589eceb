/*
 * Writes the purchase-side GST CSV files (b2b, b2bur, hsnsum, cdnr and cdnur) and runs the GSTR-1
 * CSV export for the chosen period. Each Purchase_* writer appends a fixed file name to ToPath and
 * copies the matching template from FromPath. It then sets InvType and OtherRefNo on the given
 * InvoiceFilter, fills a DataTable through ObjPurchaseDL, and writes a header plus one
 * comma-separated line per row. Errors are logged and shown, not rethrown. GSTR1_ForCSV_jun_21
 * builds the period folder, runs six Invoice_*_jun_21 writers, copies the workbook template and
 * can zip and mail the folder.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.IO;
using System.Reflection;
using System.Net.Mail;
using System.Drawing.Imaging;
using ABM6_Utilites;
using AmisysPeriodL;
using ABM6_Invoice.DataLayer;
using ICSharpCode.SharpZipLib.Zip;
namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        /// <summary>
        /// Writes b2b.csv from the rows ReadAll_PurchaseList_GSTReport_B2b_cdnr returns for InvType
        /// "P". The cdnr writer below uses the same query with "PR". Both path arguments must end
        /// with a path separator because the file name is appended directly, so a ToPath of D:\Out\
        /// gives D:\Out\b2b.csv.
        /// </summary>
        public void Purchase_b2b_CSV_Oct_20(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string filename = ToPath + "b2b.csv";
                FromPath = FromPath + "b2b.csv";
                // File.Copy without the overwrite flag throws when the target exists, so an
                // earlier export is deleted first. A missing template also makes Copy throw;
                // control then goes to the catch before any query runs.
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                    File.Copy(FromPath, filename);
                }
                else
                    File.Copy(FromPath, filename);
                DataTable ObjResult = new DataTable();
                // These two filter values pick the purchase rows for the b2b query. The other
                // writers set their own values before their queries.
                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "P";
                // The data layer fills ObjResult through the ref parameter; the loop below reads
                // its columns by name, so the query must return every column used there.
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2b_cdnr(ref ObjResult, ObjInvoiceFilter);

                // A StreamWriter opened on a path overwrites the file, so these lines replace the
                // copied template's content. If a row throws, leaving the using block still
                // flushes and closes the file, which keeps the header and the rows before the
                // failing one.
                using (StreamWriter swOutputFile = new StreamWriter(filename))
                {
                    swOutputFile.WriteLine("GSTIN of Supplier,Invoice Number,Invoice date,Invoice Value,Place Of Supply,Reverse Charge,Invoice Type,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");
                    for (int i = 0; i < ObjResult.Rows.Count; i++)
                    {
                        // Each row starts from these defaults: an empty GSTIN, reverse charge N
                        // and type Regular. They stay in place whenever the matching column is
                        // empty.
                        string GstNo = ""; string ReverseCharge = "N"; string InvoiceType = "Regular"; string InvoiceValue = ""; string strInvoiceDate = ""; DateTime InvoiceDate;
                        double InvAmt = 0, GSTPer = 0, TaxableAmt = 0, IGSTAmt = 0, CGSTAmt = 0, SGSTAmt = 0, CessAmt = 0; string PlaceOfSupply = "";
                        // strInvoiceDate holds the supplier's reference number from IM_CustRefNo,
                        // which goes under the Invoice Number header; the actual date comes from
                        // IM_Date on the next line.
                        strInvoiceDate = ObjResult.Rows[i]["IM_CustRefNo"].ToString();
                        // These conversions have no empty-value test. A database null becomes an
                        // empty string, Convert throws FormatException, and the whole export stops
                        // in the catch. Date and number parsing follow the current culture.
                        InvoiceDate = Convert.ToDateTime(ObjResult.Rows[i]["IM_Date"].ToString());
                        InvAmt = Convert.ToDouble(ObjResult.Rows[i]["IM_BillAmt"].ToString());
                        TaxableAmt = Convert.ToDouble(ObjResult.Rows[i]["TaxablAmt"].ToString());
                        IGSTAmt = Convert.ToDouble(ObjResult.Rows[i]["IGSTAmt"].ToString());
                        CGSTAmt = Convert.ToDouble(ObjResult.Rows[i]["CGSTAmt"].ToString());
                        SGSTAmt = Convert.ToDouble(ObjResult.Rows[i]["SGSTAmt"].ToString());
                        // A database null arrives as DBNull rather than null, and its ToString is
                        // empty. The second test is therefore the one that leaves GSTPer at 0 for
                        // a missing rate.
                        if (ObjResult.Rows[i]["GSTPer"] != null && ObjResult.Rows[i]["GSTPer"].ToString() != "")
                        {
                            GSTPer = Convert.ToDouble(ObjResult.Rows[i]["GSTPer"].ToString());
                        }
                        if (ObjResult.Rows[i]["AD_CGSTNo"] != null && ObjResult.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GstNo = ObjResult.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (ObjResult.Rows[i]["AD_GStateCode"] != null && ObjResult.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            // Place of supply joins code and name with a hyphen, so code 27 with
                            // name Name gives 27-Name. It stays empty when the code is empty, even
                            // if a name is present.
                            PlaceOfSupply = ObjResult.Rows[i]["AD_GStateCode"].ToString() + "-" + ObjResult.Rows[i]["AD_GState"].ToString();
                        }
                        // Only an empty IM_Remarks3 keeps the defaults. The text Registered maps
                        // to Regular with reverse charge N. Any other non-empty text gives an
                        // empty type and reverse charge Y, because the second test runs on the
                        // already mapped value.
                        if (ObjResult.Rows[i]["IM_Remarks3"] != null && ObjResult.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            InvoiceType = ObjResult.Rows[i]["IM_Remarks3"].ToString();
                            if (InvoiceType == "Registered")
                                InvoiceType = "Regular";
                            else
                                InvoiceType = "";
                            if (InvoiceType == "Regular")
                                ReverseCharge = "N";
                            else
                                ReverseCharge = "Y";
                        }
                        if (ObjResult.Rows[i]["CessAmt"] != null && ObjResult.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(ObjResult.Rows[i]["CessAmt"].ToString());
                        }
                        // For these prefixes the stored bill amount is replaced by taxable value
                        // plus IGST, SGST, CGST and cess. For example, 1000 + 0 + 90 + 90 + 0 =
                        // 1180.
                        if (ObjResult.Rows[i]["IM_Prefix"].ToString() == "JP" || ObjResult.Rows[i]["IM_Prefix"].ToString() == "E")//Service Bills or Expenses 
                        {
                            InvAmt = TaxableAmt + IGSTAmt + SGSTAmt + CGSTAmt + CessAmt;
                        }
                        // An empty supplier reference gives an empty first character and is
                        // written as an empty column. A reference starting with "0" gets a leading
                        // apostrophe so a spreadsheet keeps its leading zeros, so "0123" is
                        // written as '0123.
                        string FirstChar = strInvoiceDate.Length > 0 ? strInvoiceDate.Substring(0, 1) : "";
                        // Field order must match the header written above. Every field, the last
                        // one included, is followed by a comma.
                        swOutputFile.Write(GstNo + ",");
                        if (FirstChar == "0")
                        {
                            swOutputFile.Write("'" + strInvoiceDate + ",");
                        }
                        else
                        {
                            swOutputFile.Write(strInvoiceDate + ",");
                        }
                        // dd-MMM-yyyy uses the current culture's month abbreviation, so 5 October
                        // 2020 is written as 05-Oct-2020 under an English culture.
                        swOutputFile.Write(InvoiceDate.ToString("dd-MMM-yyyy") + ",");
                        // Doubles are concatenated with default formatting and no fixed decimals,
                        // so 1180.0 is written as 1180 and 90.5 as 90.5.
                        swOutputFile.Write(InvAmt + ",");
                        swOutputFile.Write(PlaceOfSupply + ",");
                        swOutputFile.Write(ReverseCharge + ",");
                        swOutputFile.Write(InvoiceType + ",");
                        swOutputFile.Write(GSTPer + ",");
                        swOutputFile.Write(TaxableAmt + ",");
                        swOutputFile.Write(IGSTAmt + ",");
                        swOutputFile.Write(CGSTAmt + ",");
                        swOutputFile.Write(SGSTAmt + ",");
                        swOutputFile.Write(CessAmt + ",");
                        // The same prefix test picks the ITC eligibility text. In this file both
                        // branches write 0.00 into all four availed-ITC columns.
                        if (ObjResult.Rows[i]["IM_Prefix"].ToString() == "JP" || ObjResult.Rows[i]["IM_Prefix"].ToString() == "E")//Service Bills or Expenses 
                        {
                            swOutputFile.Write("Input services,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                        }
                        else
                        {
                            swOutputFile.Write("Capital goods,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                        }
                        swOutputFile.WriteLine();
                    }
                }//using (StreamWriter swOutputFile = new StreamWriter(filename))
            }//try
            catch (Exception Ex)
            {
                // LogMessage is a form-level field built from the class name, the method name, the
                // exception text and its source. The error is shown and logged but not rethrown,
                // so the caller goes on to its next step.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//Purchase_b2b_CSV

        /// <summary>
        /// Writes b2bur.csv from ReadAll_PurchaseList_GSTReport_B2bur_cdnur with InvType "P". The
        /// first column is the supplier name instead of a GSTIN, and there is no reverse-charge or
        /// invoice-type column, so each row has 17 fields.
        /// </summary>
        public void Purchase_b2bur_CSV_Oct_20(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {

            try
            {
                string filename = ToPath + "b2bur.csv";
                FromPath = FromPath + "b2bur.csv";
                // This uses the same delete-then-copy as b2b.csv, since File.Copy will not
                // overwrite an existing target.
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                    File.Copy(FromPath, filename);
                }
                else
                    File.Copy(FromPath, filename);
                DataTable ObjResult = new DataTable();
                ObjInvoiceFilter.InvType = "P";
                ObjInvoiceFilter.OtherRefNo = "P";
                // The cdnur writer calls this query too, with InvType "PR"; both rely on it
                // returning CustName.
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2bur_cdnur(ref ObjResult, ObjInvoiceFilter);

                using (StreamWriter swOutputFile = new StreamWriter(filename))
                {
                    swOutputFile.WriteLine("Supplier Name,Invoice Number,Invoice date,Invoice Value,Place Of Supply,Supply Type,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");
                    for (int i = 0; i < ObjResult.Rows.Count; i++)
                    {
                        string GstNo = ""; string InvoiceType = "Regular"; string InvoiceValue = ""; string strInvoiceDate = ""; DateTime InvoiceDate; string PlaceOfSupply = "";
                        double InvAmt = 0, GSTPer = 0, TaxableAmt = 0, IGSTAmt = 0, CGSTAmt = 0, SGSTAmt = 0, CessAmt = 0; string CustName = "";

                        // IM_CustRefNo again fills the Invoice Number column, and IM_Date gives
                        // the invoice date.
                        strInvoiceDate = ObjResult.Rows[i]["IM_CustRefNo"].ToString();
                        InvoiceDate = Convert.ToDateTime(ObjResult.Rows[i]["IM_Date"].ToString());
                        InvAmt = Convert.ToDouble(ObjResult.Rows[i]["IM_BillAmt"].ToString());
                        TaxableAmt = Convert.ToDouble(ObjResult.Rows[i]["TaxablAmt"].ToString());
                        IGSTAmt = Convert.ToDouble(ObjResult.Rows[i]["IGSTAmt"].ToString());
                        CGSTAmt = Convert.ToDouble(ObjResult.Rows[i]["CGSTAmt"].ToString());
                        SGSTAmt = Convert.ToDouble(ObjResult.Rows[i]["SGSTAmt"].ToString());
                        // CustName has no empty test; a database null simply gives an empty
                        // supplier name.
                        CustName = ObjResult.Rows[i]["CustName"].ToString();

                        if (ObjResult.Rows[i]["GSTPer"] != null && ObjResult.Rows[i]["GSTPer"].ToString() != "")
                        {
                            GSTPer = Convert.ToDouble(ObjResult.Rows[i]["GSTPer"].ToString());
                        }
                        if (ObjResult.Rows[i]["AD_CGSTNo"] != null && ObjResult.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GstNo = ObjResult.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (ObjResult.Rows[i]["AD_GStateCode"] != null && ObjResult.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            PlaceOfSupply = ObjResult.Rows[i]["AD_GStateCode"].ToString() + "-" + ObjResult.Rows[i]["AD_GState"].ToString();
                        }
                        if (ObjResult.Rows[i]["IM_Remarks3"] != null && ObjResult.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            InvoiceType = ObjResult.Rows[i]["IM_Remarks3"].ToString();
                            if (InvoiceType == "Registered")
                                InvoiceType = "Regular";
                            else
                                InvoiceType = "";
                        }
                        if (ObjResult.Rows[i]["CessAmt"] != null && ObjResult.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(ObjResult.Rows[i]["CessAmt"].ToString());
                        }
                        if (ObjResult.Rows[i]["IM_Prefix"].ToString() == "JP" || ObjResult.Rows[i]["IM_Prefix"].ToString() == "E")//Service Bills or Expenses 
                        {
                            InvAmt = TaxableAmt + IGSTAmt + SGSTAmt + CGSTAmt + CessAmt;
                        }
                        // Commas in the name become spaces so the name stays a single CSV field.
                        // For example, "Alpha, Beta Traders" becomes "Alpha  Beta Traders".
                        swOutputFile.Write(CustName.Replace(',', ' ') + ",");
                        swOutputFile.Write(strInvoiceDate.ToString() + ",");
                        swOutputFile.Write(InvoiceDate.ToString("dd-MMM-yyyy") + ",");
                        swOutputFile.Write(InvAmt + ",");
                        swOutputFile.Write(PlaceOfSupply + ",");
                        // Supply type depends on IGST alone. Any positive IGST gives Inter State;
                        // zero or negative IGST gives Intra State, which includes rows with no tax
                        // at all.
                        if (IGSTAmt > 0)
                        {
                            swOutputFile.Write("Inter State,");
                        }
                        else
                        {
                            swOutputFile.Write("Intra State,");
                        }
                        swOutputFile.Write(GSTPer + ",");
                        swOutputFile.Write(TaxableAmt + ",");
                        swOutputFile.Write(IGSTAmt + ",");
                        swOutputFile.Write(CGSTAmt + ",");
                        // SGST and cess are written in one Write call, and the order still matches
                        // the header.
                        swOutputFile.Write(SGSTAmt + "," + CessAmt + ",");
                        // Unlike b2b.csv, goods rows here copy their IGST, CGST, SGST and cess
                        // into the availed-ITC columns. Rows with the JP or E prefix write 0.00
                        // there.
                        if (ObjResult.Rows[i]["IM_Prefix"].ToString() == "JP" || ObjResult.Rows[i]["IM_Prefix"].ToString() == "E")//Service Bills or Expenses 
                        {
                            swOutputFile.Write("Input services,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                        }
                        else
                        {
                            swOutputFile.Write("Capital goods,");
                            swOutputFile.Write(IGSTAmt + ",");
                            swOutputFile.Write(CGSTAmt + ",");
                            swOutputFile.Write(SGSTAmt + ",");
                            swOutputFile.Write(CessAmt + ",");
                        }
                        swOutputFile.WriteLine();
                    }
                }//using (StreamWriter swOutputFile = new StreamWriter(filename))
            }//try
            catch (Exception Ex)
            {
                // The error is shown and logged with this method's name, then swallowed the same
                // way as in the b2b writer.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//Purchase_b2bur_CSV

        /// <summary>
        /// Writes hsnsum.csv with one line per row from ReadAll_PurchaseList_GSTReport_hsnsum. For
        /// rows whose IM_Suffix is PR, every quantity and amount is written with a minus sign.
        /// </summary>
        public void Purchase_hsnsum_CSV_Oct_20(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string filename = ToPath + "hsnsum.csv";
                FromPath = FromPath + "hsnsum.csv";
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                    File.Copy(FromPath, filename);
                }
                else
                    File.Copy(FromPath, filename);
                DataTable ObjResult = new DataTable();
                ObjInvoiceFilter.InvType = "P";
                // OtherRefNo is "HSN" for this query, and blFlag carries the state of
                // chkShowSRinHSN. None of the other writers shown here sets blFlag.
                ObjInvoiceFilter.OtherRefNo = "HSN";
                ObjInvoiceFilter.blFlag = chkShowSRinHSN.Checked;
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_hsnsum(ref ObjResult, ObjInvoiceFilter);

                using (StreamWriter swOutputFile = new StreamWriter(filename))
                {
                    swOutputFile.WriteLine("HSN,Description,UQC,Total Quantity,Total Value,Taxable Value,Integrated Tax Amount,Central Tax Amount,State/UT Tax Amount,Cess Amount");
                    for (int i = 0; i < ObjResult.Rows.Count; i++)
                    {
                        // This InvType is read per row from IM_Suffix and is only compared with
                        // PR. It is separate from the filter's InvType set above.
                        string HSNCode = ""; double CessAmt = 0; string InvType = ObjResult.Rows[i]["IM_Suffix"].ToString();
                        if (ObjResult.Rows[i]["HSNCode"] != null && ObjResult.Rows[i]["HSNCode"].ToString() != "")
                        {
                            HSNCode = ObjResult.Rows[i]["HSNCode"].ToString();
                        }
                        if (ObjResult.Rows[i]["CessAmt"] != null && ObjResult.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(ObjResult.Rows[i]["CessAmt"].ToString());
                        }
                        swOutputFile.Write(HSNCode + ",");
                        // Commas in the item name become spaces, as with supplier names, so the
                        // description stays one field.
                        swOutputFile.Write(ObjResult.Rows[i]["ItemName"].ToString().Replace(',', ' ') + ",");

                        // The unit text and the quantity column are chosen together. For
                        // IT_RateType M, unit id 3 gives KGS with Mtrs, unit id 2 gives PCS with
                        // Qty, and any other id gives MTR with Mtrs. Any other rate type gives PCS
                        // with Qty.
                        if (ObjResult.Rows[i]["IT_RateType"].ToString() == "M")
                        {
                            if (ObjResult.Rows[i]["IT_UnitId"].ToString() == "3")
                            {
                                swOutputFile.Write("KGS-KILOGRAMS,");
                                // The minus sign is added as text in front of the column's value,
                                // so a Mtrs of 12.5 on a PR row is written as -12.5.
                                if (InvType != "PR")
                                {
                                    swOutputFile.Write(ObjResult.Rows[i]["Mtrs"].ToString() + ",");
                                }
                                else
                                {
                                    swOutputFile.Write("-" + ObjResult.Rows[i]["Mtrs"].ToString() + ",");
                                }
                            }
                            else if (ObjResult.Rows[i]["IT_UnitId"].ToString() == "2")
                            {
                                swOutputFile.Write("PCS-PIECES,");
                                if (InvType != "PR")
                                {
                                    swOutputFile.Write(ObjResult.Rows[i]["Qty"].ToString() + ",");
                                }
                                else
                                {
                                    swOutputFile.Write("-" + ObjResult.Rows[i]["Qty"].ToString() + ",");
                                }
                            }
                            else
                            {
                                swOutputFile.Write("MTR-METERS,");
                                if (InvType != "PR")
                                {
                                    swOutputFile.Write(ObjResult.Rows[i]["Mtrs"].ToString() + ",");
                                }
                                else
                                {
                                    swOutputFile.Write("-" + ObjResult.Rows[i]["Mtrs"].ToString() + ",");
                                }
                            }
                        }
                        else
                        {
                            swOutputFile.Write("PCS-PIECES,");
                            if (InvType != "PR")
                            {
                                swOutputFile.Write(ObjResult.Rows[i]["Qty"].ToString() + ",");
                            }
                            else
                            {
                                swOutputFile.Write("-" + ObjResult.Rows[i]["Qty"].ToString() + ",");
                            }
                        }
                        // Total value comes from SubTotal and taxable value from TaxablAmt. On PR
                        // rows each gets the same text minus sign, as do the three tax columns
                        // after them.
                        if (InvType != "PR")
                        {
                            swOutputFile.Write(ObjResult.Rows[i]["SubTotal"].ToString() + ",");
                        }
                        else
                        {
                            swOutputFile.Write("-" + ObjResult.Rows[i]["SubTotal"].ToString() + ",");
                        }
                        if (InvType != "PR")
                        {
                            swOutputFile.Write(ObjResult.Rows[i]["TaxablAmt"].ToString() + ",");
                        }
                        else
                        {
                            swOutputFile.Write("-" + ObjResult.Rows[i]["TaxablAmt"].ToString() + ",");
                        }
                        if (InvType != "PR")
                        {
                            swOutputFile.Write(ObjResult.Rows[i]["IGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            swOutputFile.Write("-" + ObjResult.Rows[i]["IGSTAmt"].ToString() + ",");
                        }
                        if (InvType != "PR")
                        {
                            swOutputFile.Write(ObjResult.Rows[i]["CGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            swOutputFile.Write("-" + ObjResult.Rows[i]["CGSTAmt"].ToString() + ",");
                        }
                        if (InvType != "PR")
                        {
                            swOutputFile.Write(ObjResult.Rows[i]["SGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            swOutputFile.Write("-" + ObjResult.Rows[i]["SGSTAmt"].ToString() + ",");
                        }
                        // Cess has already been converted to a number, so it is negated by
                        // multiplying by -1 instead of adding text; 4.5 on a PR row becomes -4.5.
                        if (InvType != "PR")
                        {
                            swOutputFile.Write(CessAmt + ",");
                        }
                        else
                        {
                            swOutputFile.Write(((-1) * CessAmt) + ",");
                        }
                        swOutputFile.WriteLine();
                    }
                }//using (StreamWriter swOutputFile = new StreamWriter(filename))
            }//try
            catch (Exception Ex)
            {
                // The error is logged and shown, not rethrown; after a failure the file holds
                // whatever was written before it.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//Purchase_hsnsum_CSV


        /// <summary>
        /// Writes cdnr.csv using the b2b query with InvType PR. Each row is written as a note of
        /// document type C against a supplier GSTIN, with 21 fields to match the header.
        /// </summary>
        public void Purchase_cdnr_CSV_Oct_20(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string filename = ToPath + "cdnr.csv";
                FromPath = FromPath + "cdnr.csv";
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                    File.Copy(FromPath, filename);
                }
                else
                    File.Copy(FromPath, filename);
                DataTable ObjResult = new DataTable();
                ObjInvoiceFilter.InvType = "PR";
                ObjInvoiceFilter.OtherRefNo = "P";
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2b_cdnr(ref ObjResult, ObjInvoiceFilter);

                using (StreamWriter swOutputFile = new StreamWriter(filename))
                {
                    swOutputFile.WriteLine("GSTIN of Supplier,Note/Refund Voucher Number,Note/Refund Voucher date,Invoice/Advance Payment Voucher Number,Invoice/Advance Payment Voucher date,Pre GST,Document Type,Reason For Issuing document,Supply Type,Note/Refund Voucher Value,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");
                    for (int i = 0; i < ObjResult.Rows.Count; i++)
                    {
                        string GstNo = ""; string InvoiceType = "Regular"; string InvoiceValue = ""; string strInvoiceDate = ""; DateTime InvoiceDate; string PlaceOfSupply = "";
                        double InvAmt = 0, GSTPer = 0, TaxableAmt = 0, IGSTAmt = 0, CGSTAmt = 0, SGSTAmt = 0, CessAmt = 0; string InvoiceNo = "", InvoiceDt = "";

                        // IM_CustRefNo fills the note number column and IM_Date the note date. The
                        // linked invoice comes from AgainInvNo below.
                        strInvoiceDate = ObjResult.Rows[i]["IM_CustRefNo"].ToString();
                        InvoiceDate = Convert.ToDateTime(ObjResult.Rows[i]["IM_Date"].ToString());
                        InvAmt = Convert.ToDouble(ObjResult.Rows[i]["IM_BillAmt"].ToString());
                        TaxableAmt = Convert.ToDouble(ObjResult.Rows[i]["TaxablAmt"].ToString());
                        IGSTAmt = Convert.ToDouble(ObjResult.Rows[i]["IGSTAmt"].ToString());
                        CGSTAmt = Convert.ToDouble(ObjResult.Rows[i]["CGSTAmt"].ToString());
                        SGSTAmt = Convert.ToDouble(ObjResult.Rows[i]["SGSTAmt"].ToString());
                        // When AgainInvNo is present, its number and date are written as text. If
                        // the number contains commas, each comma in both values becomes two
                        // spaces, so "101,102" becomes "101  102" and stays one field. The date is
                        // changed only in that case.
                        if (ObjResult.Rows[i]["AgainInvNo"] != null && ObjResult.Rows[i]["AgainInvNo"].ToString() != "")
                        {
                            InvoiceNo = ObjResult.Rows[i]["AgainInvNo"].ToString();
                            InvoiceDt = ObjResult.Rows[i]["AgainInvDate"].ToString();
                            if (InvoiceNo.Contains(',') == true)
                            {
                                InvoiceNo = InvoiceNo.Replace(",", "  ");
                                InvoiceDt = InvoiceDt.Replace(",", "  ");
                            }
                        }
                        if (ObjResult.Rows[i]["GSTPer"] != null && ObjResult.Rows[i]["GSTPer"].ToString() != "")
                        {
                            GSTPer = Convert.ToDouble(ObjResult.Rows[i]["GSTPer"].ToString());
                        }
                        // The GSTIN stays empty when AD_CGSTNo is empty, and the row is still
                        // written with an empty first column.
                        if (ObjResult.Rows[i]["AD_CGSTNo"] != null && ObjResult.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GstNo = ObjResult.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (ObjResult.Rows[i]["AD_GStateCode"] != null && ObjResult.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            PlaceOfSupply = ObjResult.Rows[i]["AD_GStateCode"].ToString() + "-" + ObjResult.Rows[i]["AD_GState"].ToString();
                        }
                        if (ObjResult.Rows[i]["IM_Remarks3"] != null && ObjResult.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            InvoiceType = ObjResult.Rows[i]["IM_Remarks3"].ToString();
                            if (InvoiceType == "Registered")
                                InvoiceType = "Regular";
                            else
                                InvoiceType = "";
                        }
                        if (ObjResult.Rows[i]["CessAmt"] != null && ObjResult.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(ObjResult.Rows[i]["CessAmt"].ToString());
                        }
                        // For JP and E prefixes the note value becomes the sum of taxable value,
                        // taxes and cess, as in the b2b writer.
                        if (ObjResult.Rows[i]["IM_Prefix"].ToString() == "JP" || ObjResult.Rows[i]["IM_Prefix"].ToString() == "E")//Service Bills or Expenses 
                        {
                            InvAmt = TaxableAmt + IGSTAmt + SGSTAmt + CGSTAmt + CessAmt;
                        }
                        swOutputFile.Write(GstNo + ",");
                        swOutputFile.Write(strInvoiceDate.ToString() + ",");
                        swOutputFile.Write(InvoiceDate.ToString("dd-MMM-yyyy") + ",");
                        swOutputFile.Write(InvoiceNo.ToString() + ",");
                        swOutputFile.Write(InvoiceDt.ToString() + ",");
                        // Pre GST, document type and reason are the same fixed values on every
                        // row: N, C and 01-Sales Return.
                        swOutputFile.Write("N,");
                        swOutputFile.Write("C,");
                        swOutputFile.Write("01-Sales Return,");
                        // As in b2bur.csv, only a positive IGST gives Inter State; everything else
                        // is written as Intra State.
                        if (IGSTAmt > 0)
                        {
                            swOutputFile.Write("Inter State,");
                        }
                        else
                        {
                            swOutputFile.Write("Intra State,");
                        }
                        swOutputFile.Write(InvAmt + ",");
                        swOutputFile.Write(GSTPer + ",");
                        swOutputFile.Write(TaxableAmt + ",");
                        swOutputFile.Write(IGSTAmt + ",");
                        swOutputFile.Write(CGSTAmt + ",");
                        swOutputFile.Write(SGSTAmt + ",");
                        swOutputFile.Write(CessAmt + ",");
                        // Goods rows copy their taxes into the availed-ITC columns, while service
                        // and expense rows write 0.00 there.
                        if (ObjResult.Rows[i]["IM_Prefix"].ToString() == "JP" || ObjResult.Rows[i]["IM_Prefix"].ToString() == "E")//Service Bills or Expenses 
                        {
                            swOutputFile.Write("Input services,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                        }
                        else
                        {
                            swOutputFile.Write("Capital goods,");
                            swOutputFile.Write(IGSTAmt + ",");
                            swOutputFile.Write(CGSTAmt + ",");
                            swOutputFile.Write(SGSTAmt + ",");
                            swOutputFile.Write(CessAmt + ",");
                        }
                        swOutputFile.WriteLine();
                    }
                }//using (StreamWriter swOutputFile = new StreamWriter(filename))
            }//try
            catch (Exception Ex)
            {
                // The error is shown and logged, and the caller continues.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//Purchase_cdnr_CSV

        /// <summary>
        /// Writes cdnur.csv using the b2bur query with InvType PR. Its columns match cdnr.csv
        /// without the GSTIN column, and no supplier name is written either.
        /// </summary>
        public void Purchase_cdnur_CSV_Oct_20(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string filename = ToPath + "cdnur.csv";
                FromPath = FromPath + "cdnur.csv";
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                    File.Copy(FromPath, filename);
                }
                else
                    File.Copy(FromPath, filename);
                DataTable ObjResult = new DataTable();
                ObjInvoiceFilter.InvType = "PR";
                ObjInvoiceFilter.OtherRefNo = "P";
                ObjPurchaseDL.ReadAll_PurchaseList_GSTReport_B2bur_cdnur(ref ObjResult, ObjInvoiceFilter);

                using (StreamWriter swOutputFile = new StreamWriter(filename))
                {
                    swOutputFile.WriteLine("Note/Voucher Number,Note/Voucher date,Invoice/Advance Payment Voucher number,Invoice/Advance Payment Voucher date,Pre GST,Document Type,Reason For Issuing document,Supply Type,Note/Voucher Value,Rate,Taxable Value,Integrated Tax Paid,Central Tax Paid,State/UT Tax Paid,Cess Paid,Eligibility For ITC,Availed ITC Integrated Tax,Availed ITC Central Tax,Availed ITC State/UT Tax,Availed ITC Cess");
                    for (int i = 0; i < ObjResult.Rows.Count; i++)
                    {
                        string GstNo = ""; string InvoiceType = "Regular"; string InvoiceValue = ""; string strInvoiceDate = ""; DateTime InvoiceDate; string PlaceOfSupply = "";
                        double InvAmt = 0, GSTPer = 0, TaxableAmt = 0, IGSTAmt = 0, CGSTAmt = 0, SGSTAmt = 0, CessAmt = 0; string InvoiceNo = "", InvoiceDt = "";

                        strInvoiceDate = ObjResult.Rows[i]["IM_CustRefNo"].ToString();
                        InvoiceDate = Convert.ToDateTime(ObjResult.Rows[i]["IM_Date"].ToString());
                        InvAmt = Convert.ToDouble(ObjResult.Rows[i]["IM_BillAmt"].ToString());
                        TaxableAmt = Convert.ToDouble(ObjResult.Rows[i]["TaxablAmt"].ToString());
                        IGSTAmt = Convert.ToDouble(ObjResult.Rows[i]["IGSTAmt"].ToString());
                        CGSTAmt = Convert.ToDouble(ObjResult.Rows[i]["CGSTAmt"].ToString());
                        SGSTAmt = Convert.ToDouble(ObjResult.Rows[i]["SGSTAmt"].ToString());
                        // The linked invoice number and date get the same comma-to-two-spaces
                        // handling as in cdnr.csv, again only when the number contains a comma.
                        if (ObjResult.Rows[i]["AgainInvNo"] != null && ObjResult.Rows[i]["AgainInvNo"].ToString() != "")
                        {
                            InvoiceNo = ObjResult.Rows[i]["AgainInvNo"].ToString();
                            InvoiceDt = ObjResult.Rows[i]["AgainInvDate"].ToString();
                            if (InvoiceNo.Contains(',') == true)
                            {
                                InvoiceNo = InvoiceNo.Replace(",", "  ");
                                InvoiceDt = InvoiceDt.Replace(",", "  ");
                            }
                        }
                        if (ObjResult.Rows[i]["GSTPer"] != null && ObjResult.Rows[i]["GSTPer"].ToString() != "")
                        {
                            GSTPer = Convert.ToDouble(ObjResult.Rows[i]["GSTPer"].ToString());
                        }
                        if (ObjResult.Rows[i]["AD_CGSTNo"] != null && ObjResult.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GstNo = ObjResult.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (ObjResult.Rows[i]["AD_GStateCode"] != null && ObjResult.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            PlaceOfSupply = ObjResult.Rows[i]["AD_GStateCode"].ToString() + "-" + ObjResult.Rows[i]["AD_GState"].ToString();
                        }
                        if (ObjResult.Rows[i]["IM_Remarks3"] != null && ObjResult.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            InvoiceType = ObjResult.Rows[i]["IM_Remarks3"].ToString();
                            if (InvoiceType == "Registered")
                                InvoiceType = "Regular";
                            else
                                InvoiceType = "";
                        }
                        if (ObjResult.Rows[i]["CessAmt"] != null && ObjResult.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(ObjResult.Rows[i]["CessAmt"].ToString());
                        }
                        if (ObjResult.Rows[i]["IM_Prefix"].ToString() == "JP" || ObjResult.Rows[i]["IM_Prefix"].ToString() == "E")//Service Bills or Expenses 
                        {
                            InvAmt = TaxableAmt + IGSTAmt + SGSTAmt + CGSTAmt + CessAmt;
                        }

                        // The row starts with the note number, so it has 20 fields, one fewer than
                        // a cdnr.csv row, matching its shorter header.
                        swOutputFile.Write(strInvoiceDate.ToString() + ",");
                        swOutputFile.Write(InvoiceDate.ToString("dd-MMM-yyyy") + ",");
                        swOutputFile.Write(InvoiceNo.ToString() + ",");
                        swOutputFile.Write(InvoiceDt.ToString() + ",");
                        swOutputFile.Write("N,");
                        swOutputFile.Write("C,");
                        swOutputFile.Write("01-Sales Return,");
                        // Supply type again depends only on whether IGST is above zero.
                        if (IGSTAmt > 0)
                        {
                            swOutputFile.Write("Inter State,");
                        }
                        else
                        {
                            swOutputFile.Write("Intra State,");
                        }
                        swOutputFile.Write(InvAmt + ",");
                        swOutputFile.Write(GSTPer + ",");
                        swOutputFile.Write(TaxableAmt + ",");
                        swOutputFile.Write(IGSTAmt + ",");
                        swOutputFile.Write(CGSTAmt + ",");
                        swOutputFile.Write(SGSTAmt + ",");
                        swOutputFile.Write(CessAmt + ",");
                        // ITC eligibility and the availed columns follow the same prefix rule as
                        // cdnr.csv.
                        if (ObjResult.Rows[i]["IM_Prefix"].ToString() == "JP" || ObjResult.Rows[i]["IM_Prefix"].ToString() == "E")//Service Bills or Expenses 
                        {
                            swOutputFile.Write("Input services,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                            swOutputFile.Write("0.00,");
                        }
                        else
                        {
                            swOutputFile.Write("Capital goods,");
                            swOutputFile.Write(IGSTAmt + ",");
                            swOutputFile.Write(CGSTAmt + ",");
                            swOutputFile.Write(SGSTAmt + ",");
                            swOutputFile.Write(CessAmt + ",");
                        }
                        swOutputFile.WriteLine();
                    }
                }//using (StreamWriter swOutputFile = new StreamWriter(filename))
            }//try
            catch (Exception Ex)
            {
                // The error is shown and logged under this method's name, and not rethrown.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//Purchase_cdnur_CSV

        /// <summary>
        /// Builds the GSTR-1 output folder for the period chosen in amPeriod and runs six
        /// sales-side writers into it. It then copies the GSTR-1 workbook template there and, when
        /// chkEmail is ticked, zips the folder and passes the zip to Send_Email.
        /// </summary>
        public void GSTR1_ForCSV_jun_21()
        {
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                // The folder name is the full month name and two-digit year of FromDate. A period
                // starting 1 June 2021 gives June_21 under an English culture.
                string PeriodFolder = FromDate.ToString("MMMM");
                string Year = FromDate.ToString("yy");

                string ToPath = txtBackupLoc.Text.ToString();

                string Folder = PeriodFolder + "_" + Year;

                // Only a month-wise period with the all-months entry selected switches to
                // All_Month_ plus CurrentYear plus today's date as dd-MM-yyyy. Runs on different
                // days therefore write to different folders.
                if (amPeriod.Period == "MONTHWISE")
                {
                    if (amPeriod.MonthName == "-------All-------")
                    {
                        Folder = "All_Month_" + Program.CurrentYear + "_" + DateTime.Now.ToString("dd-MM-yyyy");
                    }
                }
                // txtBackupLoc is used as typed and must end with a separator. The path gains the
                // folder, the invoice type text and CSV_Files, and keeps a trailing backslash
                // because the writers append file names to it. For example, D:\Bk\ gives
                // D:\Bk\June_21\<type>\CSV_Files\.
                ToPath = ToPath + @Folder + "\\" + @cmbInvType.Text.ToString() + "\\CSV_Files\\";


                // Directory.CreateDirectory also creates every missing parent, so this one call
                // builds the whole chain.
                if (!Directory.Exists(ToPath))
                {
                    Directory.CreateDirectory(@ToPath);
                }

                string FromPath = "";
                // The section-wise GSTR1 templates are read from a folder under the application's
                // base directory, so the writers expect their templates to ship with the program.
                FromPath = System.AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\" + "00_Template" + "\\" + "GST_V1.8" + "\\"+ "Section_wise_CSV_files" +"\\" +"GSTR1"+ "\\";


                string InvoiceType = cmbInvType.Text.ToString();
                string OrderByFlag = "";
                // OrderByFlag is D when ordering by date is chosen and N otherwise; it is the only
                // ordering value set on the filter here.
                if (rbtnOrderBydate.Checked == true)
                    OrderByFlag = "D";
                else
                    OrderByFlag = "N";
                ObjInvoiceFilter.OrderByFlag = OrderByFlag;

                // Both period bounds come straight from amPeriod; no other filter fields are set
                // before the writers run.
                ObjInvoiceFilter.FromDate = FromDate;
                ObjInvoiceFilter.ToDate = ToDate;



                // All six writers get the same filter object, template folder and output folder,
                // and run in this order.
                Invoice_b2b_CSV_jun_21(ObjInvoiceFilter, FromPath, ToPath);
                Invoice_b2cl_CSV_jun_21(ObjInvoiceFilter, FromPath, ToPath);
                Invoice_b2cs_CSV_jun_21(ObjInvoiceFilter, FromPath, ToPath);
                Invoice_cdnr_CSV_jun_21(ObjInvoiceFilter, FromPath, ToPath);
                Invoice_cdnur_CSV_jun_21(ObjInvoiceFilter, FromPath, ToPath);
                Invoice_hsn_CSV_jun_21(ObjInvoiceFilter, FromPath, ToPath);

                // FromPath is reset to the template root for the workbook copy, one level above
                // the section-wise CSV templates.
                FromPath = System.AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\" + "00_Template" + "\\" + "GST_V1.8" + "\\";
                string Filename = ToPath + "GSTR1_Excel_Workbook_Template_V1.8.xlsx";
                // This is the same delete-then-copy pattern, because File.Copy will not overwrite
                // the workbook from an earlier run.
                if (File.Exists(Filename))
                {
                    File.Delete(Filename);
                    File.Copy(@FromPath + "GSTR1_Excel_Workbook_Template_V1.8.xlsx", Filename);
                }
                else
                    File.Copy(@FromPath + "GSTR1_Excel_Workbook_Template_V1.8.xlsx", @Filename);

                if (chkEmail.Checked == true)
                {
                    FastZip fast = new FastZip();
                    // Dropping the trailing backslash lets the zip be named beside the folder, so
                    // ...\CSV_Files\ becomes ...\CSV_Files.zip, and gives CreateZip the folder
                    // itself. The true argument makes it include subfolders.
                    ToPath = ToPath.Substring(0, ToPath.Length - 1);
                    fast.CreateZip(@ToPath + ".zip", @ToPath, true, "");
                    // Send_Email receives the zip path, the address typed in txtToMail and a fixed
                    // label text.
                    Send_Email(@ToPath + ".zip", txtToMail.Text.ToString(), "GSTR-1 CSV");
                }
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }//try
            catch (Exception Ex)
            {
                // Any failure before this point, such as a missing template or an unwritable
                // backup location, skips the remaining steps and the success message.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
