/*
 * Builds GST return exports from invoice and voucher data. Each of the four CSV methods copies a
 * named template from FromPath to ToPath, sets query fields on the filter, reads rows through
 * Program.ObjInvoiceDL, and then rewrites the copied file with a header line and one
 * comma-separated line per row. The two HSN methods split invoice rows on the IM_Remarks3 value,
 * and can append negated voucher rows; the two note methods write one line per credit or return
 * row. GSTR1_ForExcel_jun_25 instead copies a workbook template, opens it through Excel interop,
 * passes the workbook and one filter to seven methods in a fixed order, and can zip and mail the
 * output folder. Every method catches its own exceptions, shows the message in a dialog and writes
 * it to the exception log.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using ClassLibrary1;
using Weldano;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        /// <summary>
        /// Writes the HSN summary for registered rows to hsn(b2b).csv. It reads invoice rows for
        /// "Registered", drops rows flagged as anything else, and appends voucher rows as negative
        /// amounts when the credit-note checkbox is ticked.
        /// </summary>
        public void Invoice_hsnb2b_CSV_jun_25(Weldano.InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                // File names are joined by plain concatenation, so both folder strings must
                // already end with a directory separator. For example, ToPath "Out\" gives
                // "Out\hsn(b2b).csv". A missing template makes File.Copy throw, and the catch then
                // ends the export before any line is written.
                string ofile = ToPath + "hsn(b2b).csv";
                FromPath = FromPath + "hsn(b2b).csv";
                // The template copy is replaced on every run. The StreamWriter below opens the
                // same path without append and truncates it, so the final content comes only from
                // this method's writes.
                if (File.Exists(ofile))
                {
                    File.Delete(ofile);
                    File.Copy(FromPath, ofile);
                }
                else
                {
                    File.Copy(FromPath, ofile);
                }

                DataTable myTable = new DataTable();
                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "HSN";
                ObjInvoiceFilter.blFlag = chkShowSRinHSN.Checked; 
                // Fills myTable through ref, using the "Registered" argument and both grouping
                // checkboxes. The loop below still filters each row on IM_Remarks3.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_hsn_250606(ref myTable, ObjInvoiceFilter, chkGroupbyHSN.Checked, chkgroupbyHSNRate.Checked, "Registered");


                DataTable myVTable = new DataTable();
                // Voucher rows are read only when chkCNHSN is ticked. Otherwise myVTable stays a
                // new table with no rows, and the second loop runs zero times.
                if (chkCNHSN.Checked)
                {
                    Program.ObjInvoiceDL.ReadAll_VoucherList_GSTReport_hsn_110918(ref myVTable, ObjInvoiceFilter, chkgroupbyHSNRate.Checked);
                }
                
                using (StreamWriter writetext = new StreamWriter(ofile))
                {
                    // Header of eleven columns, each followed by a comma, so the line ends with a
                    // trailing comma. Every invoice line below emits the same eleven fields in the
                    // same order.
                    writetext.Write("HSN,");
                    writetext.Write("Description,");
                    writetext.Write("UQC,");
                    writetext.Write("Total Quantity,");
                    writetext.Write("Total Value,");
                    writetext.Write("Rate,");
                    writetext.Write("Taxable Value,");
                    writetext.Write("Integrated Tax Amount,");
                    writetext.Write("Central Tax Amount,");
                    writetext.Write("State/UT Tax Amount,");
                    writetext.Write("Cess Amount,");
                    writetext.WriteLine();

                    for (int i = 0; i < myTable.Rows.Count; i++)
                    {
                        // A row is skipped only when IM_Remarks3 is non-empty and not exactly
                        // "Registered"; a row with an empty value is kept. A database null arrives
                        // as DBNull, whose ToString() is empty, so the inner test treats it as
                        // empty.
                        if (myTable.Rows[i]["IM_Remarks3"] != null)
                        {
                            if (myTable.Rows[i]["IM_Remarks3"].ToString() != "")
                            {
                                string regType = myTable.Rows[i]["IM_Remarks3"].ToString();
                                if (regType != "Registered")
                                {
                                    continue;
                                }
                            }
                        }

                        string HSN = "";
                        double CessAmt = 0.0;
                        string SrPrefix = "";
                        // HSN stays an empty string when the column is blank, which still writes
                        // an empty first field and keeps the columns aligned.
                        if (myTable.Rows[i]["HSNCode"] != null)
                        {
                            if (myTable.Rows[i]["HSNCode"].ToString() != "")
                            {
                                HSN = myTable.Rows[i]["HSNCode"].ToString();
                            }
                        }
                        SrPrefix = myTable.Rows[i]["IM_Suffix"].ToString();
                        writetext.Write(HSN + ",");

                        // Fields are written without quoting, so a comma in the name would shift
                        // every later column. Dots and double quotes become spaces and commas
                        // become hyphens; for example, "Cotton, 2.5m" becomes "Cotton- 2 5m".
                        string itemDesc = myTable.Rows[i]["ItemName"].ToString();
                        itemDesc = itemDesc.Replace(".", " ");
                        itemDesc = itemDesc.Replace("\"", " ");
                        itemDesc = itemDesc.Replace(",", "-");

                        writetext.Write(itemDesc + ",");

                        // Picks the UQC code and the quantity column. Rate type "M" with unit id
                        // "3" writes Mtrs under KGS-KILOGRAMS, unit id "2" writes Qty under
                        // PCS-PIECES, and any other unit id writes Mtrs under MTR-METERS. Any
                        // other rate type always writes Qty under PCS-PIECES. Both comparisons are
                        // exact string matches on the ToString() text.
                        if (myTable.Rows[i]["IT_RateType"].ToString() == "M")
                        {
                            if (myTable.Rows[i]["IT_UnitId"].ToString() == "3")
                            {
                                writetext.Write("KGS-KILOGRAMS,");
                                writetext.Write(myTable.Rows[i]["Mtrs"].ToString() + ",");
                            }
                            else if (myTable.Rows[i]["IT_UnitId"].ToString() == "2")
                            {
                                writetext.Write("PCS-PIECES,");
                                writetext.Write(myTable.Rows[i]["Qty"].ToString() + ",");
                            }
                            else
                            {
                                writetext.Write("MTR-METERS,");
                                writetext.Write(myTable.Rows[i]["Mtrs"].ToString() + ",");
                            }
                        }
                        else
                        {
                            writetext.Write("PCS-PIECES,");
                            writetext.Write(myTable.Rows[i]["Qty"].ToString() + ",");
                        }

                        if (myTable.Rows[i]["CessAmt"] != null)
                        {
                            if (myTable.Rows[i]["CessAmt"].ToString() != "")
                            {
                                CessAmt = Convert.ToDouble(myTable.Rows[i]["CessAmt"].ToString());
                            }
                        }
                        // The other amounts are written as the raw ToString() text of each column,
                        // so their format follows the column type and the current culture. Only
                        // CessAmt is written from the parsed double, so a value stored as 12.50
                        // prints as 12.5.
                        writetext.Write(myTable.Rows[i]["SubTotal"].ToString() + ",");
                        writetext.Write(myTable.Rows[i]["GSTPer"].ToString() + ",");
                        writetext.Write(myTable.Rows[i]["TaxablAmt"].ToString() + ",");
                        writetext.Write(myTable.Rows[i]["IGSTAmt"].ToString() + ",");
                        writetext.Write(myTable.Rows[i]["CGSTAmt"].ToString() + ",");
                        writetext.Write(myTable.Rows[i]["SGSTAmt"].ToString() + ",");
                        writetext.Write(CessAmt + ",");
                        writetext.WriteLine();
                    }
                    // Voucher rows follow all invoice rows under the same header, and IM_Remarks3
                    // is not checked for them. Description is left empty, UQC is fixed to
                    // OTH-OTHERS, and quantity is 0. The last field is written as "0" with no
                    // trailing comma, unlike the invoice lines.
                    for (int i = 0; i < myVTable.Rows.Count; i++)
                    {
                        string HSN = "";
                        if (myVTable.Rows[i]["HSNCode"] != null)
                        {
                            if (myVTable.Rows[i]["HSNCode"].ToString() != "")
                            {
                                HSN = myVTable.Rows[i]["HSNCode"].ToString();
                            }
                        }

                        writetext.Write(HSN + ",");

                        writetext.Write(",");
                        writetext.Write("OTH-OTHERS,");
                        writetext.Write("0,");
                        // The minus sign is prepended to the text rather than applied to a number.
                        // A Total1 of 1180.00 is written as -1180.00, and the same applies to the
                        // taxable and tax columns below.
                        writetext.Write("-" + myVTable.Rows[i]["Total1"].ToString() + ",");
                        writetext.Write(myVTable.Rows[i]["GSTPer"].ToString() + ",");
                        writetext.Write("-" + myVTable.Rows[i]["TaxableAmt"].ToString() + ",");
                        writetext.Write("-" + myVTable.Rows[i]["IGSTAmt"].ToString() + ",");
                        writetext.Write("-" + myVTable.Rows[i]["CGSTAmt"].ToString() + ",");
                        writetext.Write("-" + myVTable.Rows[i]["SGSTAmt"].ToString() + ",");
                        writetext.Write("0");
                        writetext.WriteLine();
                    }
                }

            }
            catch (Exception err)
            {
                // The message joins the runtime class name, this method's name taken through
                // reflection, the exception message and its source. MessageBox.Show is modal, so
                // the log entry is written only after the user closes the dialog.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Writes the HSN summary for unregistered rows to hsn(b2c).csv. It follows the same
        /// template copy, header and per-row steps as the registered export, but passes
        /// "UnRegistered" to the query and inverts the IM_Remarks3 filter.
        /// </summary>
        public void Invoice_hsnb2c_CSV_jun_25(Weldano.InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                // As in the registered export, both folder strings need a trailing separator, and
                // the template copy is truncated by the writer below.
                string ofile = ToPath + "hsn(b2c).csv";
                FromPath = FromPath + "hsn(b2c).csv";
                if (File.Exists(ofile))
                {
                    File.Delete(ofile);
                    File.Copy(FromPath, ofile);
                }
                else
                {
                    File.Copy(FromPath, ofile);
                }
                DataTable myTable = new DataTable();

                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "HSN";
                ObjInvoiceFilter.blFlag = chkShowSRinHSN.Checked; 
                // Same query as the registered export except for the "UnRegistered" argument. The
                // filter fields set above are assigned again here, so this method does not depend
                // on the order in which the exports run.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_hsn_250606(ref myTable, ObjInvoiceFilter, chkGroupbyHSN.Checked, chkgroupbyHSNRate.Checked, "UnRegistered");


                DataTable myVTable = new DataTable();
                if (chkCNHSN.Checked)
                {
                    Program.ObjInvoiceDL.ReadAll_VoucherList_GSTReport_hsn_110918(ref myVTable, ObjInvoiceFilter, chkgroupbyHSNRate.Checked);
                }
                using (StreamWriter writetext = new StreamWriter(ofile))
                {
                    writetext.Write("HSN,");
                    writetext.Write("Description,");
                    writetext.Write("UQC,");
                    writetext.Write("Total Quantity,");
                    writetext.Write("Total Value,");
                    writetext.Write("Rate,");
                    writetext.Write("Taxable Value,");
                    writetext.Write("Integrated Tax Amount,");
                    writetext.Write("Central Tax Amount,");
                    writetext.Write("State/UT Tax Amount,");
                    writetext.Write("Cess Amount,");
                    writetext.WriteLine();

                    for (int i = 0; i < myTable.Rows.Count; i++)
                    {
                        // Only rows whose IM_Remarks3 is exactly "Registered" are dropped, so rows
                        // with a blank value pass here as well as in the registered export,
                        // whenever a query returns them.
                        if (myTable.Rows[i]["IM_Remarks3"] != null)
                        {
                            if (myTable.Rows[i]["IM_Remarks3"].ToString() != "")
                            {
                                string regType = myTable.Rows[i]["IM_Remarks3"].ToString();
                                if (regType == "Registered")
                                {
                                    continue;
                                }
                            }
                        }

                        string HSN = "";
                        double CessAmt = 0.0;

                        string SrPrefix = "";
                        double GSTPer = 0.0;
                        if (myTable.Rows[i]["HSNCode"] != null)
                        {
                            if (myTable.Rows[i]["HSNCode"].ToString() != "")
                            {
                                HSN = myTable.Rows[i]["HSNCode"].ToString();
                            }
                        }
                        SrPrefix = myTable.Rows[i]["IM_Suffix"].ToString();
                        writetext.Write(HSN + ",");

                        // Same cleanup as the registered export: dots and double quotes become
                        // spaces and commas become hyphens, because the fields are not quoted.
                        string itemDesc = myTable.Rows[i]["ItemName"].ToString();
                        itemDesc = itemDesc.Replace(".", " ");
                        itemDesc = itemDesc.Replace("\"", " ");
                        itemDesc = itemDesc.Replace(",", "-");

                        writetext.Write(itemDesc + ",");

                        // Same unit mapping as the registered export: "M" with unit id "3" gives
                        // KGS from Mtrs, "2" gives PCS from Qty, and any other unit gives MTR from
                        // Mtrs. A non-"M" rate type always gives PCS from Qty.
                        if (myTable.Rows[i]["IT_RateType"].ToString() == "M")
                        {
                            if (myTable.Rows[i]["IT_UnitId"].ToString() == "3")
                            {
                                writetext.Write("KGS-KILOGRAMS,");
                                writetext.Write(myTable.Rows[i]["Mtrs"].ToString() + ",");
                            }
                            else if (myTable.Rows[i]["IT_UnitId"].ToString() == "2")
                            {
                                writetext.Write("PCS-PIECES,");
                                writetext.Write(myTable.Rows[i]["Qty"].ToString() + ",");
                            }
                            else
                            {
                                writetext.Write("MTR-METERS,");
                                writetext.Write(myTable.Rows[i]["Mtrs"].ToString() + ",");
                            }
                        }
                        else
                        {
                            writetext.Write("PCS-PIECES,");
                            writetext.Write(myTable.Rows[i]["Qty"].ToString() + ",");
                        }

                        if (myTable.Rows[i]["CessAmt"] != null)
                        {
                            if (myTable.Rows[i]["CessAmt"].ToString() != "")
                            {
                                CessAmt = Convert.ToDouble(myTable.Rows[i]["CessAmt"].ToString());
                            }
                        }
                        writetext.Write(myTable.Rows[i]["SubTotal"].ToString() + ",");

                        // Both values are parsed as doubles, so a blank or non-numeric GSTPer or
                        // TaxablAmt throws FormatException and ends the export through the catch.
                        // The columns below are still written from their raw text.
                        GSTPer = Convert.ToDouble(myTable.Rows[i]["GSTPer"].ToString());
                        double TaxableAmt = Convert.ToDouble(myTable.Rows[i]["TaxablAmt"].ToString());

                        writetext.Write(myTable.Rows[i]["GSTPer"].ToString() + ",");
                        writetext.Write(myTable.Rows[i]["TaxablAmt"].ToString() + ",");
                        writetext.Write(myTable.Rows[i]["IGSTAmt"].ToString() + ",");
                        writetext.Write(myTable.Rows[i]["CGSTAmt"].ToString() + ",");
                        writetext.Write(myTable.Rows[i]["SGSTAmt"].ToString() + ",");
                        writetext.Write(CessAmt + ",");
                        writetext.WriteLine();
                    }
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes cdnr.csv with one line per row from the cdnr query. Rows whose V_EntryType is
        /// "CN" take their number, amounts and rate from voucher columns. All other rows are based
        /// on an invoice and are skipped when they have no IM_Id.
        /// </summary>
        public void Invoice_cdnr_CSV_jun_25(Weldano.InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                // Both folder strings are concatenated directly and need a trailing separator. The
                // template copy is truncated by the writer below.
                string ofile = ToPath + "cdnr.csv";
                FromPath = FromPath + "cdnr.csv"; 
                if (File.Exists(ofile))
                {
                    File.Delete(ofile);
                    File.Copy(FromPath, ofile);
                }
                else
                {
                    File.Copy(FromPath, ofile);
                }
               
                DataTable myTable = new DataTable();
                ObjInvoiceFilter.InvType = "SR"; 

                ObjInvoiceFilter.OtherRefNo = "I";
                // Fills myTable through ref, with InvType "SR" and OtherRefNo "I" on the filter.
                // The loop reads many columns by name, and DataRow throws ArgumentException for
                // any column the result lacks.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnr_210313(ref myTable, ObjInvoiceFilter);
                using (StreamWriter writetext = new StreamWriter(ofile))
                {
                    // Header of thirteen columns. Each data line below writes thirteen
                    // comma-terminated fields in the same order.
                    writetext.Write("GSTIN/UIN of Recipient,");
                    writetext.Write("Receiver Name,");
                    writetext.Write("Note Number,");
                    writetext.Write("Note Date,");
                    writetext.Write("Note Type,");
                    writetext.Write("Place Of Supply,");
                    writetext.Write("Reverse Charge,");
                    writetext.Write("Note Supply Type,");
                    writetext.Write("Note Value,");
                    writetext.Write("Applicable % of Tax Rate,");
                    writetext.Write("Rate,");
                    writetext.Write("Taxable Value,");
                    writetext.Write("Cess Amount,");
                    writetext.WriteLine();
                    for (int i = 0; i < myTable.Rows.Count; i++)
                    {
                        string CGST = "";
                        string RegType = "Regular";
                        string BStateCode = "";
                        string CompName = "";
                        string InNo = "";
                        DateTime InDate;
                        double NetTotal = 0.0;
                        double GSTPer = 0.0;
                        double TaxableAmt = 0.0;
                        double CessAmt = 0.0;
                        string BillingRefNo = "";
                        string PrefixRefNo = "";
                        DateTime ReceiptDate = System.DateTime.Now;

                        // CN rows use V_VoucherNo as the note number. Other rows need a non-empty
                        // IM_Id or are skipped, and then use IM_InvoiceNo. When chkPrefix is
                        // ticked, V_EntryType and a hyphen go in front, so entry type "A" with
                        // invoice 45 gives "A-45".
                        if (myTable.Rows[i]["V_EntryType"].ToString() == "CN")
                        {
                            InNo = myTable.Rows[i]["V_VoucherNo"].ToString();
                        }
                        else
                        {
                            if (myTable.Rows[i]["IM_Id"] == null || myTable.Rows[i]["IM_Id"].ToString() == "")
                            {
                                continue;
                            }
                            if (chkPrefix.Checked)
                            {
                                InNo = myTable.Rows[i]["V_EntryType"].ToString() + "-" + myTable.Rows[i]["IM_InvoiceNo"].ToString();
                            }
                            else
                            {
                                InNo = myTable.Rows[i]["IM_InvoiceNo"].ToString();
                            }
                        }

                        // V_Date is parsed from its string form under the current culture, so a
                        // blank or unparsable date throws and stops the export. Later lines are
                        // kept as described above.
                        InDate = Convert.ToDateTime(myTable.Rows[i]["V_Date"].ToString());

                        // When AgainInvNo is non-empty, AgainInvDate must also parse as a date or
                        // the export stops. Commas in the reference are replaced by two spaces.
                        if (myTable.Rows[i]["AgainInvNo"] != null)
                        {
                            if (myTable.Rows[i]["AgainInvNo"].ToString() != "")
                            {
                                BillingRefNo = myTable.Rows[i]["AgainInvNo"].ToString();
                                ReceiptDate = Convert.ToDateTime(myTable.Rows[i]["AgainInvDate"].ToString());
                                if (BillingRefNo.Contains(','))
                                {
                                    BillingRefNo = BillingRefNo.Replace(",", "  ");
                                }
                            }
                        }
                        if (myTable.Rows[i]["PrefixAgainInvNo"] != null)
                        {
                            if (myTable.Rows[i]["PrefixAgainInvNo"].ToString() != "")
                            {
                                PrefixRefNo = myTable.Rows[i]["PrefixAgainInvNo"].ToString();
                                if (PrefixRefNo.Contains(','))
                                {
                                    PrefixRefNo = PrefixRefNo.Replace(",", "  ");
                                }
                            }
                        }
                        // With chkSrPrefix ticked, the prefixed reference replaces the plain one
                        // even when PrefixAgainInvNo was blank and PrefixRefNo is still empty.
                        if (chkSrPrefix.Checked)
                        {
                            BillingRefNo = PrefixRefNo;
                        }

                        // For non-CN rows only: when the company INI value ShowRefNo in section
                        // DBSalesRGInvoiceList reads "T" (the default is "F"), a non-empty
                        // IM_OtherRef replaces the reference. A non-empty IM_GRDate then replaces
                        // the receipt date and must parse. The INI is read again for every such
                        // row.
                        if (myTable.Rows[i]["V_EntryType"].ToString() != "CN")
                        {
                            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T")
                            {
                                if (myTable.Rows[i]["IM_OtherRef"] != null)
                                {
                                    if (myTable.Rows[i]["IM_OtherRef"].ToString() != "")
                                    {
                                        BillingRefNo = myTable.Rows[i]["IM_OtherRef"].ToString().Replace(",", "  ");
                                        if (myTable.Rows[i]["IM_GRDate"] != null)
                                        {
                                            if (myTable.Rows[i]["IM_GRDate"].ToString() != "")
                                            {
                                                ReceiptDate = Convert.ToDateTime(myTable.Rows[i]["IM_GRDate"].ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // CN rows require V_TaxableAmt and V_Amt to parse. Other rows treat a
                        // blank TaxablAmt as 0, but SubTotal must parse or the export stops.
                        if (myTable.Rows[i]["V_EntryType"].ToString() == "CN")
                        {
                            TaxableAmt = Convert.ToDouble(myTable.Rows[i]["V_TaxableAmt"].ToString());
                            NetTotal = Convert.ToDouble(myTable.Rows[i]["V_Amt"].ToString());
                        }
                        else
                        {
                            if (myTable.Rows[i]["TaxablAmt"] != null)
                            {
                                if (myTable.Rows[i]["TaxablAmt"].ToString() != "")
                                {
                                    TaxableAmt = Convert.ToDouble(myTable.Rows[i]["TaxablAmt"].ToString());
                                }
                            }
                            NetTotal = Convert.ToDouble(myTable.Rows[i]["SubTotal"].ToString());
                        }

                        // The rate comes from GSTPer for invoice rows and from V_GSTRate for CN
                        // rows. It stays 0 when the chosen column is blank.
                        if (myTable.Rows[i]["V_EntryType"].ToString() != "CN")
                        {
                            if (myTable.Rows[i]["GSTPer"] != null)
                            {
                                if (myTable.Rows[i]["GSTPer"].ToString() != "")
                                {
                                    GSTPer = Convert.ToDouble(myTable.Rows[i]["GSTPer"].ToString());
                                }
                            }
                        }
                        else
                        {
                            if (myTable.Rows[i]["V_GSTRate"] != null)
                            {
                                if (myTable.Rows[i]["V_GSTRate"].ToString() != "")
                                {
                                    GSTPer = Convert.ToDouble(myTable.Rows[i]["V_GSTRate"].ToString());
                                }
                            }
                        }

                        // The recipient GSTIN is left empty when AD_CGSTNo is blank. Place of
                        // supply joins the state code and AD_GState with a hyphen, so code 10 with
                        // name Alpha gives "10-Alpha". AD_GState is read only when the code is
                        // non-empty, so a blank code leaves the field empty.
                        if (myTable.Rows[i]["AD_CGSTNo"] != null)
                        {
                            if (myTable.Rows[i]["AD_CGSTNo"].ToString() != "")
                            {
                                CGST = myTable.Rows[i]["AD_CGSTNo"].ToString();
                            }
                        }
                        if (myTable.Rows[i]["AD_GStateCode"] != null)
                        {
                            if (myTable.Rows[i]["AD_GStateCode"].ToString() != "")
                            {
                                BStateCode = myTable.Rows[i]["AD_GStateCode"].ToString() + "-" + myTable.Rows[i]["AD_GState"].ToString();
                            }
                        }
                        if (myTable.Rows[i]["V_EntryType"].ToString() != "CN")
                        {
                            if (myTable.Rows[i]["IM_Remarks3"] != null)
                            {
                                if (myTable.Rows[i]["IM_Remarks3"].ToString() != "")
                                {
                                    RegType = myTable.Rows[i]["IM_Remarks3"].ToString();
                                    if (RegType == "Registered")
                                    {
                                        RegType = "Regular B2B";
                                    }
                                    else
                                    {
                                        RegType = "";
                                    }
                                }
                            }
                        }
                        else
                        {
                            RegType = "Regular B2B";
                        }
                        // Cess is taken only from invoice rows; CN rows always write 0.
                        if (myTable.Rows[i]["V_EntryType"].ToString() != "CN")
                        {
                            if (myTable.Rows[i]["CessAmt"] != null)
                            {
                                if (myTable.Rows[i]["CessAmt"].ToString() != "")
                                {
                                    CessAmt = Convert.ToDouble(myTable.Rows[i]["CessAmt"].ToString());
                                }
                            }
                        }

                        // Commas in the customer name become spaces, because the fields are not
                        // quoted.
                        CompName = myTable.Rows[i]["CustName"].ToString();
                        if (CompName.Contains(','))
                        {
                            CompName = CompName.Replace(',', ' ');
                        }
                        // Note Type is fixed to C, Reverse Charge to N and Note Supply Type to
                        // Regular, and the Applicable % column stays empty. The date uses
                        // dd-MMM-yy: a two-digit day, a culture-dependent abbreviated month name
                        // and a two-digit year. The doubles print in their shortest
                        // current-culture form, so 1180.50 becomes 1180.5.
                        writetext.Write(CGST + ",");
                        writetext.Write(CompName + ",");
                        writetext.Write(InNo.ToString() + ",");
                        writetext.Write(InDate.ToString("dd-MMM-yy") + ",");
                        writetext.Write("C,");
                        writetext.Write(BStateCode + ",");
                        writetext.Write("N,");
                        writetext.Write("Regular,");
                        writetext.Write(NetTotal + ",");
                        writetext.Write("" + ",");
                        writetext.Write(GSTPer + ",");
                        writetext.Write(TaxableAmt + ",");
                        writetext.Write(CessAmt + ",");
                        writetext.WriteLine();
                    }
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes cdnur.csv with one line per row from the cdnur query. Every row is treated as an
        /// invoice note, and UR Type is fixed to B2CL. Unlike the cdnr export, no row is skipped
        /// for a missing IM_Id.
        /// </summary>
        public void Invoice_cdnur_CSV_jun_25(Weldano.InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                // Same path rules as the other exports: both folder strings need a trailing
                // separator, and the template copy is truncated by the writer below.
                string ofile = ToPath + "cdnur.csv";
                FromPath = FromPath + "cdnur.csv";
                if (File.Exists(ofile))
                {
                    File.Delete(ofile);
                    File.Copy(FromPath, ofile);
                }
                else
                {
                    File.Copy(FromPath, ofile);
                }
               
                DataTable myTable = new DataTable();

                ObjInvoiceFilter.InvType = "SR";

                ObjInvoiceFilter.OtherRefNo = "I";
                // Fills myTable through ref, with InvType "SR" and OtherRefNo "I" on the filter.
                // IM_Prefix, IM_InvoiceNo, IM_Date, SubTotal and TaxablAmt must exist as columns.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnur_110918(ref myTable, ObjInvoiceFilter);
                using (StreamWriter writetext =new StreamWriter(ofile))
                {
                    // Header of ten columns. Each data line below writes ten comma-terminated
                    // fields in the same order.
                    writetext.Write("UR Type,");
                    writetext.Write("Note Number,");
                    writetext.Write("Note Date,");
                    writetext.Write("Note Type,");
                    writetext.Write("Place Of Supply,");
                    writetext.Write("Note Value,");
                    writetext.Write("Applicable % of Tax Rate,");
                    writetext.Write("Rate,");
                    writetext.Write("Taxable Value,");
                    writetext.Write("Cess Amount,");
                    writetext.WriteLine();
                    for (int i = 0; i < myTable.Rows.Count; i++)
                    {
                        string CGST = "";
                        string RegType = "Regular";
                        string BStateCode = "";
                        string InNo = "";
                        DateTime InDate;
                        DateTime ReceiptDate = System.DateTime.Now;
                        string BillingRefNo = "";
                        string ToBillingRefNo = "";
                        string PrefixRefNo = "";
                        double NetTotal = 0.0;
                        double GSTPer = 0.0;
                        double TaxableAmt = 0.0;
                        double CessAmt = 0.0;
                        // The prefix here comes from IM_Prefix, while the cdnr export uses
                        // V_EntryType. A prefix "B" with invoice 7 gives "B-7".
                        if (chkPrefix.Checked)
                        {
                            InNo = myTable.Rows[i]["IM_Prefix"].ToString() + "-" + myTable.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        else
                        {
                            InNo = myTable.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        // IM_Date must parse under the current culture, or the export stops.
                        InDate = Convert.ToDateTime(myTable.Rows[i]["IM_Date"].ToString());
                        // AgainInvDate is kept as raw text here, and its commas are replaced only
                        // when the reference number itself contains a comma.
                        if (myTable.Rows[i]["AgainInvNo"] != null)
                        {
                            if (myTable.Rows[i]["AgainInvNo"].ToString() != "")
                            {
                                BillingRefNo = myTable.Rows[i]["AgainInvNo"].ToString();
                                ToBillingRefNo = myTable.Rows[i]["AgainInvDate"].ToString();
                                if (BillingRefNo.Contains(','))
                                {
                                    BillingRefNo = BillingRefNo.Replace(",", "  ");
                                    ToBillingRefNo = ToBillingRefNo.Replace(",", "  ");
                                }
                            }
                        }
                        if (myTable.Rows[i]["PrefixAgainInvNo"] != null)
                        {
                            if (myTable.Rows[i]["PrefixAgainInvNo"].ToString() != "")
                            {
                                PrefixRefNo = myTable.Rows[i]["PrefixAgainInvNo"].ToString();
                                if (PrefixRefNo.Contains(','))
                                {
                                    PrefixRefNo = PrefixRefNo.Replace(",", "  ");
                                }
                            }
                        }
                        if (chkSrPrefix.Checked)
                        {
                            BillingRefNo = PrefixRefNo;
                        }

                        // SubTotal and TaxablAmt must both parse. A blank TaxablAmt throws here,
                        // whereas the cdnr export treats it as 0 for invoice rows.
                        NetTotal = Convert.ToDouble(myTable.Rows[i]["SubTotal"].ToString());
                        TaxableAmt = Convert.ToDouble(myTable.Rows[i]["TaxablAmt"].ToString());
                        if (myTable.Rows[i]["GSTPer"] != null)
                        {
                            if (myTable.Rows[i]["GSTPer"].ToString() != "")
                            {
                                GSTPer = Convert.ToDouble(myTable.Rows[i]["GSTPer"].ToString());
                            }
                        }
                        if (myTable.Rows[i]["AD_CGSTNo"] != null)
                        {
                            if (myTable.Rows[i]["AD_CGSTNo"].ToString() != "")
                            {
                                CGST = myTable.Rows[i]["AD_CGSTNo"].ToString();
                            }
                        }
                        // Place of supply is formed as in the cdnr export, code and AD_GState
                        // joined by a hyphen, and is empty when the code is blank.
                        if (myTable.Rows[i]["AD_GStateCode"] != null)
                        {
                            if (myTable.Rows[i]["AD_GStateCode"].ToString() != "")
                            {
                                BStateCode = myTable.Rows[i]["AD_GStateCode"].ToString() + "-" + myTable.Rows[i]["AD_GState"].ToString();
                            }
                        }
                        if (myTable.Rows[i]["IM_Remarks3"] != null)
                        {
                            if (myTable.Rows[i]["IM_Remarks3"].ToString() != "")
                            {
                                RegType = myTable.Rows[i]["IM_Remarks3"].ToString();
                                if (RegType == "Registered")
                                {
                                    RegType = "Regular";
                                }
                                else
                                {
                                    RegType = "";
                                }
                            }
                        }
                        // Cess is read for every row here, because no row is a CN voucher row.
                        if (myTable.Rows[i]["CessAmt"] != null)
                        {
                            if (myTable.Rows[i]["CessAmt"].ToString() != "")
                            {
                                CessAmt = Convert.ToDouble(myTable.Rows[i]["CessAmt"].ToString());
                            }
                        }
                        // Fixed UR Type B2CL and Note Type C, then the same number and date
                        // formatting as the cdnr lines, with an empty Applicable % column.
                        writetext.Write("B2CL,");
                        writetext.Write(InNo.ToString() + ",");
                        writetext.Write(InDate.ToString("dd-MMM-yy") + ",");
                        writetext.Write("C,");
                        writetext.Write(BStateCode + ",");
                        writetext.Write(NetTotal + ",");
                        writetext.Write("" + ",");
                        writetext.Write(GSTPer + ",");
                        writetext.Write(TaxableAmt + ",");
                        writetext.Write(CessAmt + ",");
                        writetext.WriteLine();
                    }
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the GSTR-1 workbook for the selected period. It creates the output folder, copies
        /// the workbook template to a fresh file and opens it in a new Excel instance. It then
        /// passes the workbook and one filter through seven methods in a fixed order, closes the
        /// workbooks, and optionally zips the folder and mails it. The finally block always quits
        /// Excel. The Excel instance is created before the try, so a failure to start Excel escapes
        /// this method.
        /// </summary>
        public void GSTR1_ForExcel_jun_25()
        {
            Microsoft.Office.Interop.Excel.Application oApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
            Microsoft.Office.Interop.Excel.Workbooks oBooks = oApp.Workbooks;
            Microsoft.Office.Interop.Excel.Workbook oBook;
            object Unknown = Type.Missing;
            try
            {
                Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
                //GST_Excel_Report Files Storage Location
                string modifyFileName, saveExcelPath;
                // todate holds the period's FromDate and fromDate holds its ToDate, and they are
                // assigned crosswise below. As a result, the filter's FromDate is the period start
                // and its ToDate is the period end. The folder name uses the start month's full
                // name and two-digit year, joined by an underscore.
                DateTime todate = amPeriod.FromDate;
                DateTime fromDate = amPeriod.ToDate;
                string MonName = todate.ToString("MMMM");
                string yrSet = todate.ToString("yy");
                string path = txtBackupLoc.Text.ToString();
                string FolderName = MonName + "_" + yrSet;
                // In month-wise mode with the all-months entry, the folder name is "All_Month_"
                // plus Program.CurrentYear plus today's date in dd-MM-yyyy, so repeated runs on
                // the same day share one folder.
                if (amPeriod.Period == "MONTHWISE")
                {
                    if (amPeriod.MonthName == "-------All-------")
                    {
                        FolderName = "All_Month_" + Program.CurrentYear + "_" + System.DateTime.Now.ToString("dd-MM-yyyy");
                    }
                }
                // The folder is the backup location, then the folder name, then the invoice-type
                // caption, then a separator. The backup text is concatenated directly, so it must
                // end with a separator. CreateDirectory also creates any missing parent folders.
                path = path + "" + FolderName + "" + "\\" + cmbInvType.Text.ToString() + "\\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // The file name defaults to the GSTR-V1.8 prefix. Only the caption "GSTR - 1
                // (Version V2.1)" sets the template path under the application folder and switches
                // the prefix to GSTR-V2.1.
                modifyFileName = "GSTR-V1.8_" + txtAccountName.Text.ToString() + "_" + FolderName + ".xlsx";
                string tInvType = "";
                if (cmbInvType.Text == "GSTR - 1 (Version V2.1)")
                {
                    tInvType = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\"
                        + "00_Template\\GST_V2.1\\GSTR1_V2.1.xlsx";
                    modifyFileName = "GSTR-V2.1_" + txtAccountName.Text.ToString() + "_" + FolderName + ".xlsx";
                }
                saveExcelPath = path + modifyFileName;
                // Any earlier workbook with the same name is deleted, so each run starts from an
                // unmodified template copy.
                if (File.Exists(saveExcelPath))
                {
                    File.Delete(saveExcelPath);
                    File.Copy(tInvType, saveExcelPath);
                }
                else
                {
                    File.Copy(tInvType, saveExcelPath);
                }
                string tempCaption = cmbInvType.Text.ToString();
                string orderBy = "";
                // OrderByFlag is "D" when ordering by date is selected and "N" otherwise.
                if (rbtnOrderBydate.Checked)
                {
                    orderBy = "D";
                }
                else
                {
                    orderBy = "N";
                }
                ObjInvoiceFilter.OrderByFlag = orderBy;
                ObjInvoiceFilter.FromDate = todate;
                ObjInvoiceFilter.ToDate = fromDate;
                // Every optional Open argument is Type.Missing, so Excel uses its own defaults for
                // them.
                oBook = oBooks.Open(saveExcelPath, Unknown, Unknown, Unknown, Unknown, Unknown, Unknown,
                    Unknown, Unknown, Unknown, Unknown, Unknown, Unknown, Unknown, Unknown);
                // Each method receives the same open workbook by reference and the same filter
                // instance, in this order. If any call throws, the rest are skipped and control
                // goes to the catch.
                Invoice_b2cl_Excel_jun_25(ref oBook, ObjInvoiceFilter);
                Invoice_b2cs_Excel_jun_25(ref oBook, ObjInvoiceFilter);
                Invoice_hsnb2b_Excel_jun_25(ref oBook, ObjInvoiceFilter); 
                Invoice_hsnb2c_Excel_jun_25(ref oBook, ObjInvoiceFilter); 
                Invoice_cdnr_Excel_jun_25(ref oBook, ObjInvoiceFilter); 
                Invoice_cdnur_Excel_jun_25(ref oBook, ObjInvoiceFilter);
                Invoice_b2b_Excel_jun_25(ref oBook, ObjInvoiceFilter);
                // Closes every workbook open in this Excel instance before the folder is zipped.
                oBooks.Close();
                if (chkEmail.Checked)
                {
                    FastZip fz = new FastZip();
                    // Drops the trailing separator so the archive sits beside the folder with the
                    // same name. For example, "Out\F\T\" gives "Out\F\T.zip", built recursively
                    // from everything under "Out\F\T" with an empty file filter.
                    path = path.Substring(0, path.Length - 1);
                    fz.CreateZip(path + ".zip",// Destination path of zip file
                                        path,   // Source path
                                        true,   // Recurse through subdirectories
                                        "");    // File filter

                    // Mails the zip to the address typed in txtToMail, with the subject text
                    // "GSTR-1 Excel".
                    Send_Email(path + ".zip", txtToMail.Text.ToString(), "GSTR-1 Excel");
                }
                // Success is reported only after every sheet call and the optional zip and mail
                // have finished without an exception.
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Alerts are turned off before Quit, so Excel does not stop to ask about unsaved
                // changes. This runs after both success and failure.
                oApp.DisplayAlerts = false;
                oApp.Quit();
            }
        }
    }
}
