/*
 * Builds a set of CSV files, each by copying a template of the same name from a source folder to a
 * destination folder and then overwriting the copy with a header row and one line per record read
 * through Program.ObjInvoiceDL. Every method first sets InvType and OtherRefNo on the
 * InvoiceFilter it is given, so the caller's filter is changed by each call. Check boxes on the
 * form (chkPrefix, chkB2CL, chkShowSRinHSN, chkGroupbyHSN, chkgroupbyHSNRate, chkCNHSN,
 * chkSrPrefix) shape the queries and the text written. Each method catches its own exceptions,
 * shows them in a message box and writes them to the exception log, so a failure ends only that
 * method and does not propagate. Folder paths are joined to file names by plain concatenation, so
 * both must end with a separator.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using System.Reflection;
using MySql.Data.MySqlClient;

using Microsoft.VisualBasic;

using ClassLibrary1;
using Weldano;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        /// <summary>
        /// Writes b2b.csv: copies the b2b.csv template from FromPath to ToPath, reads invoice rows
        /// with InvType and OtherRefNo both "I", and writes one line per row with the recipient tax
        /// number, name, number, date, value, place of supply, reverse charge, type, rate, taxable
        /// value and cess. Both folder arguments are put directly before the file name, so a folder
        /// of C:\out with no trailing separator gives C:\outb2b.csv.
        /// </summary>
        public void Invoice_b2b_CSV_jun_21(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                // FromFile holds the destination path under ToPath, and FromPath is reassigned to
                // the template's full path, so from here on both variables are complete file
                // paths.
                string FromFile = ToPath + "b2b.csv";
                FromPath = FromPath + "b2b.csv";
                // File.Copy without the overwrite flag throws when the destination exists, so an
                // existing output file is deleted first; a missing template makes Copy throw,
                // which goes to the catch and leaves no file written.
                if (System.IO.File.Exists(FromFile))
                {
                    System.IO.File.Delete(FromFile);
                    System.IO.File.Copy(FromPath, FromFile);
                }
                else
                {
                    System.IO.File.Copy(FromPath, FromFile);
                }
                DataTable dtTable = new DataTable();
                // These assignments change the caller's filter object, so its InvType and
                // OtherRefNo are still "I" after this method returns.
                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                // The query fills dtTable through the ref parameter; the loop reads IM_Prefix,
                // IM_InvoiceNo, IM_Date, SubTotal, TaxablAmt, GSTPer, AD_CGSTNo, AD_GStateCode,
                // AD_GState, IM_Remarks3, CessAmt and CustName, and a column absent from the
                // result throws inside the loop.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_B2b_cdnr_110918(ref dtTable, ObjInvoiceFilter);

                // The writer opens the copied file without append, so the template's content is
                // replaced and only the lines written here remain; leaving the using block flushes
                // and closes the file even when a row throws.
                using (StreamWriter sWriter = new StreamWriter(FromFile))
                {
                    // Each header cell, and each data cell below, ends with a comma, so every line
                    // carries a trailing empty field; the header order has to match the order of
                    // the Write calls in the loop.
                    sWriter.Write("GSTIN/UIN of Recipient,");
                    sWriter.Write("Receiver Name,");
                    sWriter.Write("Invoice Number,");
                    sWriter.Write("Invoice date,");
                    sWriter.Write("Invoice Value,");
                    sWriter.Write("Place Of Supply,");
                    sWriter.Write("Reverse Charge,");
                    sWriter.Write("Applicable % of Tax Rate,");
                    sWriter.Write("Invoice Type,");
                    sWriter.Write("E-Commerce GSTIN,");
                    sWriter.Write("Rate,");
                    sWriter.Write("Taxable Value,");
                    sWriter.Write("Cess Amount,");
                    sWriter.WriteLine();

                    // Rows go out in the order the query returns them; an empty table leaves a
                    // file holding only the header line.
                    for (int i = 0; i < dtTable.Rows.Count; i++)
                    {
                        #region Variable Declarations
                        // Defaults apply afresh for each row: a row with no tax number, state code
                        // or remark writes an empty tax number, an empty place of supply, type
                        // "Regular" and reverse charge "N", and a missing rate or cess writes 0.
                        string GSTNo = "";
                        string ReverseCgarge = "N";
                        string InvoiceType = "Regular";
                        string BillingAddress = "";
                        string InvNo = "";
                        string CustName = "";
                        DateTime InvDt;
                        double SubTotal = 0;
                        double GSTPer = 0;
                        double TaxableAmt = 0;
                        double CessAmt = 0;
                        #endregion

                        // With chkPrefix ticked the number is prefix, hyphen, number, so prefix
                        // "INV" and number 42 give "INV-42"; unticked it is just "42".
                        if (chkPrefix.Checked == true)
                        {
                            InvNo = dtTable.Rows[i]["IM_Prefix"].ToString() + "-" + dtTable.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        else
                        {
                            InvNo = dtTable.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        // Date and amounts are converted from their string form with no empty
                        // check, so an empty IM_Date, SubTotal or TaxablAmt throws and stops the
                        // file at that row, keeping the lines already written.
                        InvDt = Convert.ToDateTime(dtTable.Rows[i]["IM_Date"].ToString());
                        SubTotal = Convert.ToDouble(dtTable.Rows[i]["SubTotal"].ToString());
                        TaxableAmt = Convert.ToDouble(dtTable.Rows[i]["TaxablAmt"].ToString());
                        // A DataRow indexer returns DBNull rather than null for an empty database
                        // value, and DBNull.ToString() gives "", so the empty-string test is what
                        // skips missing values here.
                        if (dtTable.Rows[i]["GSTPer"] != null && dtTable.Rows[i]["GSTPer"].ToString() != "")
                        {
                            GSTPer = Convert.ToDouble(dtTable.Rows[i]["GSTPer"].ToString());
                        }
                        if (dtTable.Rows[i]["AD_CGSTNo"] != null && dtTable.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GSTNo = dtTable.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (dtTable.Rows[i]["AD_GStateCode"] != null && dtTable.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            // Place of supply is the state code, a hyphen and the state name, so
                            // code 24 and name StateName give "24-StateName"; the name column is
                            // not checked, so an empty name still leaves "24-".
                            BillingAddress = dtTable.Rows[i]["AD_GStateCode"].ToString() + "-" + dtTable.Rows[i]["AD_GState"].ToString();
                        }
                        // A remark of "Registered" maps to type "Regular" with reverse charge "N";
                        // any other non-empty remark, such as "Unregistered", maps to an empty
                        // type with reverse charge "Y"; an empty remark keeps the defaults.
                        if (dtTable.Rows[i]["IM_Remarks3"] != null && dtTable.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            InvoiceType = dtTable.Rows[i]["IM_Remarks3"].ToString();
                            if (InvoiceType == "Registered")
                            {
                                InvoiceType = "Regular";
                            }
                            else
                            {
                                InvoiceType = "";
                            }
                            if (InvoiceType == "Regular")
                            {
                                ReverseCgarge = "N";
                            }
                            else
                            {
                                ReverseCgarge = "Y";
                            }
                        }
                        if (dtTable.Rows[i]["CessAmt"] != null && dtTable.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(dtTable.Rows[i]["CessAmt"].ToString());
                        }
                        CustName = dtTable.Rows[i]["CustName"].ToString();
                        // Fields are not quoted, so commas in the name are replaced with spaces to
                        // keep the column count; "North, East" becomes "North  East".
                        if (CustName.Contains(','))
                        {
                            CustName = CustName.Replace(',', ' ');
                        }

                        sWriter.Write(GSTNo + ",");
                        sWriter.Write(CustName + ",");
                        sWriter.Write(InvNo.ToString() + ",");
                        // The dd-MMM-yyyy pattern writes the month as its abbreviated name in the
                        // current culture and the year with four digits.
                        sWriter.Write(InvDt.ToString("dd-MMM-yyyy") + ",");
                        // Doubles are joined with their default ToString, so 1180.5 writes as
                        // 1180.5 and 1180 writes with no decimals.
                        sWriter.Write(SubTotal + ",");
                        sWriter.Write(BillingAddress + ",");
                        sWriter.Write(ReverseCgarge + ",");
                        // This empty cell and the one two lines below fill the "Applicable % of
                        // Tax Rate" and "E-Commerce GSTIN" columns, which are always blank here.
                        sWriter.Write(",");
                        sWriter.Write(InvoiceType + ",");
                        sWriter.Write(",");
                        sWriter.Write(GSTPer + ",");
                        sWriter.Write(TaxableAmt + ",");
                        sWriter.Write(CessAmt + ",");
                        sWriter.WriteLine();
                    }
                }
            }
            catch (Exception ex)
            {
                // LogMessage is a member of the form, so every catch in these methods overwrites
                // it; MessageBox.Show is modal, so the log entry is written only after the user
                // closes the box, and the method then returns normally with no sign of failure to
                // the caller.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes b2cl.csv by the same copy-and-overwrite steps as b2b, but the query also receives
        /// B2Clamount and the chkB2CL state, and each line holds number, date, value, place of
        /// supply, rate, taxable value and cess, with no recipient tax number, name or
        /// reverse-charge flag.
        /// </summary>
        public void Invoice_b2cl_CSV_jun_21(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string FromFile = ToPath + "b2cl.csv";
                FromPath = FromPath + "b2cl.csv";
                if (System.IO.File.Exists(FromFile))
                {
                    System.IO.File.Delete(FromFile);
                    System.IO.File.Copy(FromPath, FromFile);
                }
                else
                {
                    System.IO.File.Copy(FromPath, FromFile);
                }
                DataTable dtTable = new DataTable();
                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                // The amount and flag are set on the caller's filter before the query and stay on
                // it after this method returns.
                ObjInvoiceFilter.B2Clamount = 250000;
                ObjInvoiceFilter.B2ClFlag = chkB2CL.Checked;
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cl_110918(ref dtTable, ObjInvoiceFilter);

                using (StreamWriter sWriter = new StreamWriter(FromFile))
                {
                    sWriter.Write("Invoice Number,");
                    sWriter.Write("Invoice date,");
                    sWriter.Write("Invoice Value,");
                    sWriter.Write("Place Of Supply,");
                    sWriter.Write("Applicable % of Tax Rate,");
                    sWriter.Write("Rate,");
                    sWriter.Write("Taxable Value,");
                    sWriter.Write("Cess Amount,");
                    sWriter.Write("E-Commerce GSTIN,");
                    sWriter.WriteLine();

                    for (int i = 0; i < dtTable.Rows.Count; i++)
                    {
                        #region Variable Declarations
                        string GSTNo = "";
                        string InvoiceType = "Regular";
                        string BillingAddress = "";
                        string InvNo = "";
                        DateTime InvDt;
                        double SubTotal = 0;
                        double GSTPer = 0;
                        double TaxableAmt = 0;
                        double CessAmt = 0;
                        #endregion

                        // Same numbering as b2b: IM_Prefix and a hyphen before the invoice number
                        // when chkPrefix is ticked, the bare number otherwise.
                        if (chkPrefix.Checked == true)
                        {
                            InvNo = dtTable.Rows[i]["IM_Prefix"].ToString() + "-" + dtTable.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        else
                        {
                            InvNo = dtTable.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        // As in b2b, an empty date, SubTotal or TaxablAmt makes the conversion
                        // throw and ends writing at that row.
                        InvDt = Convert.ToDateTime(dtTable.Rows[i]["IM_Date"].ToString());
                        SubTotal = Convert.ToDouble(dtTable.Rows[i]["SubTotal"].ToString());
                        TaxableAmt = Convert.ToDouble(dtTable.Rows[i]["TaxablAmt"].ToString());
                        if (dtTable.Rows[i]["GSTPer"] != null && dtTable.Rows[i]["GSTPer"].ToString() != "")
                        {
                            GSTPer = Convert.ToDouble(dtTable.Rows[i]["GSTPer"].ToString());
                        }
                        if (dtTable.Rows[i]["AD_CGSTNo"] != null && dtTable.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GSTNo = dtTable.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (dtTable.Rows[i]["AD_GStateCode"] != null && dtTable.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            BillingAddress = dtTable.Rows[i]["AD_GStateCode"].ToString() + "-" + dtTable.Rows[i]["AD_GState"].ToString();
                        }
                        if (dtTable.Rows[i]["IM_Remarks3"] != null && dtTable.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            InvoiceType = dtTable.Rows[i]["IM_Remarks3"].ToString();
                            if (InvoiceType == "Registered")
                            {
                                InvoiceType = "Regular";
                            }
                            else
                            {
                                InvoiceType = "";
                            }
                        }
                        if (dtTable.Rows[i]["CessAmt"] != null && dtTable.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(dtTable.Rows[i]["CessAmt"].ToString());
                        }
                        // Nine fields per line; the empty strings in the fifth and ninth places
                        // fill "Applicable % of Tax Rate" and "E-Commerce GSTIN".
                        sWriter.Write(InvNo.ToString() + ",");
                        sWriter.Write(InvDt.ToString("dd-MMM-yyyy") + ",");
                        sWriter.Write(SubTotal + ",");
                        sWriter.Write(BillingAddress + ",");
                        sWriter.Write("" + ",");
                        sWriter.Write(GSTPer + ",");
                        sWriter.Write(TaxableAmt + ",");
                        sWriter.Write(CessAmt + ",");
                        sWriter.Write("" + ",");
                        sWriter.WriteLine();
                    }
                }
            }
            catch (Exception ex)
            {
                // Same error handling as the b2b method: the message is shown, then logged, and
                // the method returns.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes b2cs.csv: one line per queried row with type, place of supply, rate, taxable
        /// value and cess, turning taxable and cess amounts negative for rows marked SR by prefix
        /// or suffix.
        /// </summary>
        public void Invoice_b2cs_CSV_jun_21(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string FromFile = ToPath + "b2cs.csv";
                FromPath = FromPath + "b2cs.csv";
                if (System.IO.File.Exists(FromFile))
                {
                    System.IO.File.Delete(FromFile);
                    System.IO.File.Copy(FromPath, FromFile);
                }
                else
                {
                    System.IO.File.Copy(FromPath, FromFile);
                }
                DataTable dtTable = new DataTable();
                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                // The loop writes each returned row as its own line, so several rows with the same
                // state and rate give several lines rather than one total.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_b2cs_110918(ref dtTable, ObjInvoiceFilter);

                using (StreamWriter sWriter = new StreamWriter(FromFile))
                {
                    sWriter.Write("Type,");
                    sWriter.Write("Place Of Supply,");
                    sWriter.Write("Applicable % of Tax Rate,");
                    sWriter.Write("Rate,");
                    sWriter.Write("Taxable Value,");
                    sWriter.Write("Cess Amount,");
                    sWriter.Write("E-Commerce GSTIN,");
                    sWriter.WriteLine();

                    for (int i = 0; i < dtTable.Rows.Count; i++)
                    {
                        #region Variable Declarations
                        string GSTNo = "";
                        string InvoiceType = "Regular";
                        string BillingAddress = "";
                        string InvNo = "";
                        DateTime InvDt;
                        double SubTotal = 0;
                        double GSTPer = 0;
                        double TaxableAmt = 0;
                        double CessAmt = 0;
                        #endregion

                        if (chkPrefix.Checked == true)
                        {
                            InvNo = dtTable.Rows[i]["IM_Prefix"].ToString() + "-" + dtTable.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        else
                        {
                            InvNo = dtTable.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        // An empty date, SubTotal or TaxablAmt throws here, as in the other
                        // invoice files, even though this file writes only the taxable amount.
                        InvDt = Convert.ToDateTime(dtTable.Rows[i]["IM_Date"].ToString());
                        SubTotal = Convert.ToDouble(dtTable.Rows[i]["SubTotal"].ToString());
                        TaxableAmt = Convert.ToDouble(dtTable.Rows[i]["TaxablAmt"].ToString());
                        if (dtTable.Rows[i]["GSTPer"] != null && dtTable.Rows[i]["GSTPer"].ToString() != "")
                        {
                            GSTPer = Convert.ToDouble(dtTable.Rows[i]["GSTPer"].ToString());
                        }
                        if (dtTable.Rows[i]["AD_CGSTNo"] != null && dtTable.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GSTNo = dtTable.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (dtTable.Rows[i]["AD_GStateCode"] != null && dtTable.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            BillingAddress = dtTable.Rows[i]["AD_GStateCode"].ToString() + "-" + dtTable.Rows[i]["AD_GState"].ToString();
                        }
                        if (dtTable.Rows[i]["IM_Remarks3"] != null && dtTable.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            InvoiceType = dtTable.Rows[i]["IM_Remarks3"].ToString();
                            if (InvoiceType == "Registered")
                            {
                                InvoiceType = "Regular";
                            }
                            else
                            {
                                InvoiceType = "";
                            }
                        }
                        if (dtTable.Rows[i]["CessAmt"] != null && dtTable.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(dtTable.Rows[i]["CessAmt"].ToString());
                        }
                        // Rows whose prefix or suffix is SR are written with negated taxable and cess
                        // amounts, so 1000 taxable becomes -1000; rate and place of supply keep
                        // their sign.
                        if (dtTable.Rows[i]["IM_Prefix"].ToString() == "SR" || dtTable.Rows[i]["IM_Suffix"].ToString() == "SR")
                        {
                            CessAmt = CessAmt * (-1);
                            TaxableAmt = TaxableAmt * (-1);
                        }
                        // Type is always "OE"; the empty cells in the third and seventh places
                        // fill "Applicable % of Tax Rate" and "E-Commerce GSTIN".
                        sWriter.Write("OE" + ",");
                        sWriter.Write(BillingAddress + ",");
                        sWriter.Write("" + ",");
                        sWriter.Write(GSTPer + ",");
                        sWriter.Write(TaxableAmt + ",");
                        sWriter.Write(CessAmt + ",");
                        sWriter.Write("" + ",");
                        sWriter.WriteLine();
                    }
                }
            }
            catch (Exception ex)
            {
                // Same error handling as the b2b method.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes hsn.csv from item-level invoice rows and, when chkCNHSN is ticked, appends rows
        /// from a voucher query written with negative amounts. chkShowSRinHSN reaches the query
        /// through blFlag, and the two grouping boxes are passed as arguments, so how lines are
        /// grouped is decided by the query, not by this loop.
        /// </summary>
        public void Invoice_hsn_CSV_jun_21(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string FromFile = ToPath + "hsn.csv";
                FromPath = FromPath + "hsn.csv";
                if (System.IO.File.Exists(FromFile))
                {
                    System.IO.File.Delete(FromFile);
                    System.IO.File.Copy(FromPath, FromFile);
                }
                else
                {
                    System.IO.File.Copy(FromPath, FromFile);
                }
                DataTable dtTable = new DataTable();
                ObjInvoiceFilter.InvType = "I";
                // OtherRefNo is "HSN" here rather than "I"; the invoice query receives it along
                // with the other filter fields.
                ObjInvoiceFilter.OtherRefNo = "HSN";
                ObjInvoiceFilter.blFlag = chkShowSRinHSN.Checked;
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_hsn_110918(ref dtTable, ObjInvoiceFilter, chkGroupbyHSN.Checked, chkgroupbyHSNRate.Checked);

                DataTable dtReturn = new DataTable();
                // When the box is unticked dtReturn stays an empty table, so the second loop below
                // writes nothing.
                if (chkCNHSN.Checked)
                {
                    // The voucher query reuses the filter as just set for the invoice query,
                    // including blFlag, and takes only the rate-grouping flag.
                    Program.ObjInvoiceDL.ReadAll_VoucherList_GSTReport_hsn_110918(ref dtReturn, ObjInvoiceFilter, chkgroupbyHSNRate.Checked);
                }

                using (StreamWriter sWriter = new StreamWriter(FromFile))
                {
                    sWriter.Write("HSN,");
                    sWriter.Write("Description,");
                    sWriter.Write("UQC,");
                    sWriter.Write("Total Quantity,");
                    sWriter.Write("Total Value,");
                    sWriter.Write("Rate,");
                    sWriter.Write("Taxable Value,");
                    sWriter.Write("Integrated Tax Amount,");
                    sWriter.Write("Central Tax Amount,");
                    sWriter.Write("State/UT Tax Amount,");
                    sWriter.Write("Cess Amount,");
                    sWriter.WriteLine();

                    // Rows are written in query order; an empty result with chkCNHSN unticked
                    // leaves only the header line.
                    for (int i = 0; i < dtTable.Rows.Count; i++)
                    {
                        string hsn = "";
                        if (dtTable.Rows[i]["HSNCode"] != null && dtTable.Rows[i]["HSNCode"].ToString() != "")
                        {
                            hsn = dtTable.Rows[i]["HSNCode"].ToString();
                        }
                        string Suffix = "";
                        Suffix = dtTable.Rows[i]["IM_Suffix"].ToString();
                        sWriter.Write(hsn + ",");
                        // Periods and double quotes become spaces and commas become hyphens, so an
                        // item named "Bolt, 2.5" writes as "Bolt- 2 5" and the line keeps its
                        // column count.
                        string ItemName = dtTable.Rows[i]["ItemName"].ToString();
                        ItemName = ItemName.Replace(".", " ");
                        ItemName = ItemName.Replace("\"", " ");
                        ItemName = ItemName.Replace(",", "-");
                        sWriter.Write(ItemName + ",");
                        // Unit and quantity column are chosen together: rate type "M" with unit id
                        // "3" writes KGS-KILOGRAMS with Mtrs, unit id "2" writes PCS-PIECES with
                        // Qty, any other unit id writes MTR-METERS with Mtrs, and any rate type
                        // other than "M" writes PCS-PIECES with Qty.
                        if (dtTable.Rows[i]["IT_RateType"].ToString() == "M")
                        {
                            if (dtTable.Rows[i]["IT_UnitId"].ToString() == "3")
                            {
                                sWriter.Write("KGS-KILOGRAMS,");
                                sWriter.Write(dtTable.Rows[i]["Mtrs"].ToString() + ",");
                            }
                            else if (dtTable.Rows[i]["IT_UnitId"].ToString() == "2")
                            {
                                sWriter.Write("PCS-PIECES,");
                                sWriter.Write(dtTable.Rows[i]["Qty"].ToString() + ",");
                            }
                            else
                            {
                                sWriter.Write("MTR-METERS,");
                                sWriter.Write(dtTable.Rows[i]["Mtrs"].ToString() + ",");
                            }
                        }
                        else
                        {
                            sWriter.Write("PCS-PIECES,");
                            sWriter.Write(dtTable.Rows[i]["Qty"].ToString() + ",");
                        }

                        // Cess is the only amount here converted to a number, so an empty cess
                        // cell writes 0.
                        double CessAmt = 0;
                        if (dtTable.Rows[i]["CessAmt"] != null && dtTable.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(dtTable.Rows[i]["CessAmt"].ToString());
                        }

                        // These values go out as the raw cell text, so an empty cell writes an
                        // empty field rather than 0, and the number's format is whatever the
                        // cell's ToString produces.
                        sWriter.Write(dtTable.Rows[i]["SubTotal"].ToString() + ",");
                        sWriter.Write(dtTable.Rows[i]["GSTPer"].ToString() + ",");
                        sWriter.Write(dtTable.Rows[i]["TaxablAmt"].ToString() + ",");
                        sWriter.Write(dtTable.Rows[i]["IGSTAmt"].ToString() + ",");
                        sWriter.Write(dtTable.Rows[i]["CGSTAmt"].ToString() + ",");
                        sWriter.Write(dtTable.Rows[i]["SGSTAmt"].ToString() + ",");
                        sWriter.Write(CessAmt + ",");
                        sWriter.WriteLine();
                    }
                    // Return rows carry an empty description, unit OTH-OTHERS and quantity 0;
                    // value and tax amounts are made negative by writing "-" before the cell text,
                    // so 500 writes as -500.
                    for (int i = 0; i < dtReturn.Rows.Count; i++)
                    {
                        string hsn = "";
                        if (dtReturn.Rows[i]["HSNCode"] != null && dtReturn.Rows[i]["HSNCode"].ToString() != "")
                        {
                            hsn = dtReturn.Rows[i]["HSNCode"].ToString();
                        }

                        sWriter.Write(hsn + ",");
                        sWriter.Write("" + ",");
                        sWriter.Write("OTH-OTHERS" + ",");
                        sWriter.Write("0" + ",");
                        sWriter.Write("-" + dtReturn.Rows[i]["Total1"].ToString() + ",");
                        sWriter.Write(dtReturn.Rows[i]["GSTPer"].ToString() + ",");
                        sWriter.Write("-" + dtReturn.Rows[i]["TaxableAmt"].ToString() + ",");
                        sWriter.Write("-" + dtReturn.Rows[i]["IGSTAmt"].ToString() + ",");
                        sWriter.Write("-" + dtReturn.Rows[i]["CGSTAmt"].ToString() + ",");
                        sWriter.Write("-" + dtReturn.Rows[i]["SGSTAmt"].ToString() + ",");
                        // Cess is a literal 0 and these lines end without a trailing comma, unlike
                        // the invoice lines above.
                        sWriter.Write("0");
                        sWriter.WriteLine();
                    }
                }
            }
            catch (Exception ex)
            {
                // Same error handling as the b2b method.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes cdnr.csv from rows queried with InvType "SR"; each row is either a voucher whose
        /// V_EntryType is "CN" or an entry linked to an invoice, and linked rows with no IM_Id are
        /// skipped. Note type, reverse charge and supply type are written as fixed values on every
        /// line.
        /// </summary>
        public void Invoice_cdnr_CSV_jun_21(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string FromFile = ToPath + "cdnr.csv";
                FromPath = FromPath + "cdnr.csv";
                if (System.IO.File.Exists(FromFile))
                {
                    System.IO.File.Delete(FromFile);
                    System.IO.File.Copy(FromPath, FromFile);
                }
                else
                {
                    System.IO.File.Copy(FromPath, FromFile);
                }

                DataTable dtTable = new DataTable();
                ObjInvoiceFilter.InvType = "SR";
                ObjInvoiceFilter.OtherRefNo = "I";
                // The rows mix voucher columns (V_EntryType, V_VoucherNo, V_Date, V_Amt,
                // V_TaxableAmt, V_GSTRate) with invoice columns, and V_EntryType decides, row by
                // row, which set is read.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnr_210313(ref dtTable, ObjInvoiceFilter);

                using (StreamWriter sWriter = new StreamWriter(FromFile))
                {
                    sWriter.Write("GSTIN/UIN of Recipient,");
                    sWriter.Write("Receiver Name,");
                    sWriter.Write("Note Number,");
                    sWriter.Write("Note Date,");
                    sWriter.Write("Note Type,");
                    sWriter.Write("Place Of Supply,");
                    sWriter.Write("Reverse Charge,");
                    sWriter.Write("Note Supply Type,");
                    sWriter.Write("Note Value,");
                    sWriter.Write("Applicable % of Tax Rate,");
                    sWriter.Write("Rate,");
                    sWriter.Write("Taxable Value,");
                    sWriter.Write("Cess Amount,");
                    sWriter.WriteLine();

                    for (int i = 0; i < dtTable.Rows.Count; i++)
                    {
                        #region Variable Declarations
                        string GSTNo = "";
                        string InvoiceType = "Regular";
                        string BillingAddress = "";
                        string InvNo = "";
                        string CustName = "";
                        string RetrunNo = "";
                        string RetrunPrefix = "";
                        DateTime InvDt;
                        DateTime ReturnDate = DateTime.Now;
                        double SubTotal = 0;
                        double GSTPer = 0;
                        double TaxableAmt = 0;
                        double CessAmt = 0;
                        #endregion

                        // A "CN" row uses the voucher number whatever chkPrefix says; other rows
                        // use the invoice number, with V_EntryType and a hyphen in front when
                        // chkPrefix is ticked, so entry type "SR" and number 7 give "SR-7".
                        if (dtTable.Rows[i]["V_EntryType"].ToString() == "CN")
                        {
                            InvNo = dtTable.Rows[i]["V_VoucherNo"].ToString();
                        }
                        else
                        {
                            if (dtTable.Rows[i]["IM_Id"] != null && dtTable.Rows[i]["IM_Id"].ToString() != "")
                            {
                                if (chkPrefix.Checked == true)
                                {
                                    InvNo = dtTable.Rows[i]["V_EntryType"].ToString()+"-"+dtTable.Rows[i]["IM_InvoiceNo"].ToString();
                                }
                                else
                                {
                                    InvNo = dtTable.Rows[i]["IM_InvoiceNo"].ToString();
                                }
                            }
                            else
                            {
                                // A non-CN row with an empty IM_Id is left out of the file
                                // altogether, and nothing further is read from it.
                                continue;
                            }
                        }
                        // The note date always comes from V_Date for both kinds of row, and an
                        // empty value throws.
                        InvDt = Convert.ToDateTime(dtTable.Rows[i]["V_Date"].ToString());
                        if (dtTable.Rows[i]["AgainInvNo"] != null && dtTable.Rows[i]["AgainInvNo"].ToString() != "")
                        {
                            RetrunNo = dtTable.Rows[i]["AgainInvNo"].ToString();
                            ReturnDate = Convert.ToDateTime(dtTable.Rows[i]["AgainInvDate"].ToString());
                            if (RetrunNo.Contains(','))
                            {
                                RetrunNo = RetrunNo.Replace(",", "  ");
                            }
                        }
                        if (dtTable.Rows[i]["PrefixAgainInvNo"] != null && dtTable.Rows[i]["PrefixAgainInvNo"].ToString() != "")
                        {
                            RetrunPrefix = dtTable.Rows[i]["PrefixAgainInvNo"].ToString();
                            if (RetrunPrefix.Contains(','))
                            {
                                RetrunPrefix = RetrunPrefix.Replace(",", "  ");
                            }
                        }
                        if (chkSrPrefix.Checked == true)
                        {
                            RetrunNo = RetrunPrefix;
                        }

                        if (dtTable.Rows[i]["V_EntryType"].ToString() != "CN")
                        {
                            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T")
                            {
                                if (dtTable.Rows[i]["IM_OtherRef"] != null && dtTable.Rows[i]["IM_OtherRef"].ToString() != "")
                                {
                                    RetrunNo = dtTable.Rows[i]["IM_OtherRef"].ToString().Replace(",", "  ");
                                    if (dtTable.Rows[i]["IM_GRDate"] != null && dtTable.Rows[i]["IM_GRDate"].ToString() != "")
                                    {
                                        ReturnDate = Convert.ToDateTime(dtTable.Rows[i]["IM_GRDate"].ToString());
                                    }
                                }
                            }
                        }
                        // CN rows take value and taxable amount from the voucher columns with no
                        // empty check; other rows treat an empty TaxablAmt as 0 but still require
                        // SubTotal.
                        if (dtTable.Rows[i]["V_EntryType"].ToString() == "CN")
                        {
                            TaxableAmt = Convert.ToDouble(dtTable.Rows[i]["V_TaxableAmt"].ToString());
                            SubTotal = Convert.ToDouble(dtTable.Rows[i]["V_Amt"].ToString());
                        }
                        else
                        {
                            if (dtTable.Rows[i]["TaxablAmt"] != null && dtTable.Rows[i]["TaxablAmt"].ToString() != "")
                            {
                                TaxableAmt = Convert.ToDouble(dtTable.Rows[i]["TaxablAmt"].ToString());
                            }
                            SubTotal = Convert.ToDouble(dtTable.Rows[i]["SubTotal"].ToString());
                        }
                        // The rate comes from GSTPer for invoice-linked rows and from V_GSTRate
                        // for CN rows, and stays 0 when the chosen column is empty.
                        if (dtTable.Rows[i]["V_EntryType"].ToString() != "CN")
                        {
                            if (dtTable.Rows[i]["GSTPer"] != null && dtTable.Rows[i]["GSTPer"].ToString() != "")
                            {
                                GSTPer = Convert.ToDouble(dtTable.Rows[i]["GSTPer"].ToString());
                            }
                        }
                        else
                        {
                            if (dtTable.Rows[i]["V_GSTRate"] != null && dtTable.Rows[i]["V_GSTRate"].ToString() != "")
                            {
                                GSTPer = Convert.ToDouble(dtTable.Rows[i]["V_GSTRate"].ToString());
                            }
                        }
                        if (dtTable.Rows[i]["AD_CGSTNo"] != null && dtTable.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GSTNo = dtTable.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (dtTable.Rows[i]["AD_GStateCode"] != null && dtTable.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            BillingAddress = dtTable.Rows[i]["AD_GStateCode"].ToString() + "-" + dtTable.Rows[i]["AD_GState"].ToString();
                        }
                        if (dtTable.Rows[i]["V_EntryType"].ToString() != "CN")
                        {
                            if (dtTable.Rows[i]["IM_Remarks3"] != null && dtTable.Rows[i]["IM_Remarks3"].ToString() != "")
                            {
                                InvoiceType = dtTable.Rows[i]["IM_Remarks3"].ToString();
                                if (InvoiceType == "Registered")
                                {
                                    InvoiceType = "Regular";
                                }
                                else
                                {
                                    InvoiceType = "";
                                }
                            }
                        }
                        else
                        {
                            InvoiceType = "Regular";
                        }
                        // Cess is read only for invoice-linked rows, so every CN row writes a cess
                        // of 0.
                        if (dtTable.Rows[i]["V_EntryType"].ToString() != "CN")
                        {
                            if (dtTable.Rows[i]["CessAmt"] != null && dtTable.Rows[i]["CessAmt"].ToString() != "")
                            {
                                CessAmt = Convert.ToDouble(dtTable.Rows[i]["CessAmt"].ToString());
                            }
                        }
                        // Commas in the name become spaces, as in b2b, to keep the column count.
                        CustName = dtTable.Rows[i]["CustName"].ToString();
                        if (CustName.Contains(','))
                        {
                            CustName = CustName.Replace(',', ' ');
                        }

                        sWriter.Write(GSTNo + ",");
                        sWriter.Write(CustName + ",");
                        sWriter.Write(InvNo.ToString() + ",");
                        // The date uses a two-digit year (dd-MMM-yy), unlike the four-digit year
                        // in the b2b and b2cl files.
                        sWriter.Write(InvDt.ToString("dd-MMM-yy") + ",");
                        // Note type is always "C", reverse charge "N" and supply type "Regular";
                        // the empty cell after the note value fills "Applicable % of Tax Rate".
                        sWriter.Write("C,");
                        sWriter.Write(BillingAddress + ",");
                        sWriter.Write("N,");
                        sWriter.Write("Regular,");
                        sWriter.Write(SubTotal + ",");
                        sWriter.Write(",");
                        sWriter.Write(GSTPer + ",");
                        sWriter.Write(TaxableAmt + ",");
                        sWriter.Write(CessAmt + ",");
                        sWriter.WriteLine();
                    }
                }
            }
            catch (Exception ex)
            {
                // Same error handling as the b2b method.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes cdnur.csv from rows queried with InvType "SR", taking number, date and amounts
        /// from the invoice columns; every line has UR Type "B2CL" and note type "C".
        /// </summary>
        public void Invoice_cdnur_CSV_jun_21(InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string FromFile = ToPath + "cdnur.csv";
                FromPath = FromPath + "cdnur.csv";
                if (System.IO.File.Exists(FromFile))
                {
                    System.IO.File.Delete(FromFile);
                    System.IO.File.Copy(FromPath, FromFile);
                }
                else
                {
                    System.IO.File.Copy(FromPath, FromFile);
                }
                DataTable dtTable = new DataTable();
                ObjInvoiceFilter.InvType = "SR";
                ObjInvoiceFilter.OtherRefNo = "I";
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnur_110918(ref dtTable, ObjInvoiceFilter);

                using (StreamWriter sWriter = new StreamWriter(FromFile))
                {
                    sWriter.Write("UR Type,");
                    sWriter.Write("Note Number,");
                    sWriter.Write("Note Date,");
                    sWriter.Write("Note Type,");
                    sWriter.Write("Place Of Supply,");
                    sWriter.Write("Note Value,");
                    sWriter.Write("Applicable % of Tax Rate,");
                    sWriter.Write("Rate,");
                    sWriter.Write("Taxable Value,");
                    sWriter.Write("Cess Amount,");
                    sWriter.WriteLine();

                    for (int i = 0; i < dtTable.Rows.Count; i++)
                    {
                        #region Variable Declarations
                        string GSTNo = "";
                        string InvoiceType = "Regular";
                        string BillingAddress = "";
                        string InvNo = "";
                        string RetrunNo = "";
                        string ReturnDt = "";
                        string RetrunPrefix = "";
                        DateTime InvDt;
                        DateTime ReturnDate = DateTime.Now;
                        double SubTotal = 0;
                        double GSTPer = 0;
                        double TaxableAmt = 0;
                        double CessAmt = 0;
                        #endregion

                        // Same numbering as b2b: IM_Prefix and a hyphen before the invoice number
                        // when chkPrefix is ticked.
                        if (chkPrefix.Checked == true)
                        {
                            InvNo = dtTable.Rows[i]["IM_Prefix"].ToString() + "-" + dtTable.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        else
                        {
                            InvNo = dtTable.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        // The date from IM_Date, and below it SubTotal and TaxablAmt, are
                        // converted with no empty check, so an empty value throws and ends the
                        // file at that row.
                        InvDt = Convert.ToDateTime(dtTable.Rows[i]["IM_Date"].ToString());
                        if (dtTable.Rows[i]["AgainInvNo"] != null && dtTable.Rows[i]["AgainInvNo"].ToString() != "")
                        {
                            RetrunNo = dtTable.Rows[i]["AgainInvNo"].ToString();
                            ReturnDt = dtTable.Rows[i]["AgainInvDate"].ToString();
                            if (RetrunNo.Contains(','))
                            {
                                RetrunNo = RetrunNo.Replace(",", "  ");
                                ReturnDt = ReturnDt.Replace(",", "  ");
                            }
                        }
                        if (dtTable.Rows[i]["PrefixAgainInvNo"] != null && dtTable.Rows[i]["PrefixAgainInvNo"].ToString() != "")
                        {
                            RetrunPrefix = dtTable.Rows[i]["PrefixAgainInvNo"].ToString();
                            if (RetrunPrefix.Contains(','))
                            {
                                RetrunPrefix = RetrunPrefix.Replace(",", "  ");
                            }
                        }
                        if (chkSrPrefix.Checked == true)
                        {
                            RetrunNo = RetrunPrefix;
                        }
                        SubTotal = Convert.ToDouble(dtTable.Rows[i]["SubTotal"].ToString());
                        TaxableAmt = Convert.ToDouble(dtTable.Rows[i]["TaxablAmt"].ToString());
                        if (dtTable.Rows[i]["GSTPer"] != null && dtTable.Rows[i]["GSTPer"].ToString() != "")
                        {
                            GSTPer = Convert.ToDouble(dtTable.Rows[i]["GSTPer"].ToString());
                        }

                        if (dtTable.Rows[i]["AD_CGSTNo"] != null && dtTable.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GSTNo = dtTable.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (dtTable.Rows[i]["AD_GStateCode"] != null && dtTable.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            BillingAddress = dtTable.Rows[i]["AD_GStateCode"].ToString() + "-" + dtTable.Rows[i]["AD_GState"].ToString();
                        }
                        if (dtTable.Rows[i]["IM_Remarks3"] != null && dtTable.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            InvoiceType = dtTable.Rows[i]["IM_Remarks3"].ToString();
                            if (InvoiceType == "Registered")
                            {
                                InvoiceType = "Regular";
                            }
                            else
                            {
                                InvoiceType = "";
                            }
                        }
                        if (dtTable.Rows[i]["CessAmt"] != null && dtTable.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(dtTable.Rows[i]["CessAmt"].ToString());
                        }

                        // UR Type is "B2CL" on every line, the date again uses a two-digit year,
                        // and the empty cell after the note value fills "Applicable % of Tax
                        // Rate".
                        sWriter.Write("B2CL" + ",");
                        sWriter.Write(InvNo.ToString() + ",");
                        sWriter.Write(InvDt.ToString("dd-MMM-yy") + ",");
                        sWriter.Write("C,");
                        sWriter.Write(BillingAddress + ",");
                        sWriter.Write(SubTotal + ",");
                        sWriter.Write(",");
                        sWriter.Write(GSTPer + ",");
                        sWriter.Write(TaxableAmt + ",");
                        sWriter.Write(CessAmt + ",");
                        sWriter.WriteLine();
                    }
                }
            }
            catch (Exception ex)
            {
                // Same error handling as the b2b method.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
