/*
 * Exports GSTR-1 return data from the form's filter settings, either as CSV files or as one Excel
 * workbook. Each CSV method copies a template file from FromPath to ToPath, overwrites it with a
 * header row, and writes one comma-separated line per row returned by a data-layer query.
 * GSTR1_ForExcel_Feb_18 builds a per-month output folder, copies an Excel template into it and
 * opens it through Excel interop. It then passes the open workbook and one shared InvoiceFilter to
 * six section writers in a fixed order; Invoice_b2b_Excel_Feb_18 fills the b2b sheet and saves.
 * Each method shown catches its own exceptions, shows them and logs them, so the caller carries on
 * to its next step.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using ClassLibrary1;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        #region GSTR - 1 (Version - V_1.5)

        /// <summary>
        /// Writes hsn.csv from invoice rows, and also from credit-note voucher rows when chkCNHSN
        /// is ticked. Invoice rows whose IM_Suffix is "SR" have their quantity and amounts written
        /// with a leading minus. Voucher rows always have every amount negated, so they reduce the
        /// totals rather than add to them.
        /// </summary>
        public void Invoice_hsn_CSV_Feb_18(Weldano.InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                // Both paths are joined to the file name by plain concatenation, so each must
                // already end in a separator; for example, ToPath "D:\\out\\" gives
                // "D:\\out\\hsn.csv". Without the trailing separator, the name runs into the
                // folder name.
                string _des_file = ToPath + "hsn.csv";
                FromPath += "hsn.csv";

                // File.Copy without its overwrite flag throws when the target already exists, so
                // an old file is deleted first. The StreamWriter below truncates the file, so the
                // copied content is replaced. A missing template still makes Copy throw, which
                // ends the export in the catch block.
                if (System.IO.File.Exists(_des_file))
                {
                    System.IO.File.Delete(_des_file);
                    System.IO.File.Copy(FromPath, _des_file);
                }
                else
                {
                    System.IO.File.Copy(FromPath, _des_file);
                }

                DataTable dt = new DataTable();

                // These values are written into the caller's filter object and stay set after this
                // method returns.
                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "HSN";

                ObjInvoiceFilter.blFlag = chkShowSRinHSN.Checked;

                // The HSN-grouping and HSN-rate-grouping checkboxes go straight to the query, and
                // dt is filled through the ref argument.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_hsn_110918(ref dt, ObjInvoiceFilter, chkGroupbyHSN.Checked, chkgroupbyHSNRate.Checked);

                DataTable CNdt = new DataTable();

                // When the box is unticked, CNdt stays an empty table, so the voucher loop below
                // writes no lines.
                if (chkCNHSN.Checked)
                {
                    Program.ObjInvoiceDL.ReadAll_VoucherList_GSTReport_hsn_110918(ref CNdt, ObjInvoiceFilter, chkgroupbyHSNRate.Checked);
                }

                // The using block flushes and closes the writer even when a row throws, so a
                // failed export leaves a partly written file rather than a locked one.
                using (StreamWriter w = new StreamWriter(_des_file))
                {
                    // Every header cell, including the last, is followed by a comma. Invoice lines
                    // below follow the same pattern, so each line ends in a trailing comma.
                    w.Write("HSN" + ",");
                    w.Write("Description" + ",");
                    w.Write("UQC" + ",");
                    w.Write("Total Quantity" + ",");
                    w.Write("Total Value" + ",");
                    w.Write("Taxable Value" + ",");
                    w.Write("Integrated Tax Amount" + ",");
                    w.Write("Central Tax Amount" + ",");
                    w.Write("State/UT Tax Amount" + ",");
                    w.Write("Cess Amount" + ",");

                    w.WriteLine();

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string hsncode = "";
                        double CessAmt = 0;
                        string suffix = "";

                        // A DBNull cell yields "" from ToString, so the empty-string test is what
                        // leaves hsncode blank for rows without an HSN code.
                        if (dt.Rows[i]["HSNCode"] != null && dt.Rows[i]["HSNCode"].ToString() != "")
                        {
                            hsncode = dt.Rows[i]["HSNCode"].ToString();
                        }

                        suffix = dt.Rows[i]["IM_Suffix"].ToString();

                        w.Write(hsncode + ",");
                        // Fields are not quoted, so a comma in the name would shift every later
                        // column; each comma becomes a space, for example "Bolt, M8" becomes "Bolt
                        // M8".
                        w.Write(dt.Rows[i]["ItemName"].ToString().Replace(',', ' ') + ",");

                        // The unit column is chosen as follows. Rate type "M" with unit id "3"
                        // writes KGS with the Mtrs column, and "M" with unit id "2" writes PCS
                        // with the Qty column. Any other "M" unit writes MTR with Mtrs, and every
                        // other rate type writes PCS with Qty.
                        if (dt.Rows[i]["IT_RateType"].ToString() == "M")
                        {
                            if (dt.Rows[i]["IT_UnitId"].ToString() == "3")
                            {
                                w.Write("KGS-KILOGRAMS" + ",");
                                if (suffix == "SR")
                                {
                                    // The kilogram quantity is read from the same Mtrs column used
                                    // for meters.
                                    w.Write("-" + dt.Rows[i]["Mtrs"].ToString() + ",");
                                }
                                else
                                {
                                    w.Write(dt.Rows[i]["Mtrs"].ToString() + ",");
                                }
                            }
                            else if (dt.Rows[i]["IT_UnitId"].ToString() == "2")
                            {
                                w.Write("PCS-PIECES" + ",");
                                if (suffix == "SR")
                                {
                                    w.Write("-" + dt.Rows[i]["Qty"].ToString() + ",");
                                }
                                else
                                {
                                    w.Write(dt.Rows[i]["Qty"].ToString() + ",");
                                }
                            }
                            else
                            {
                                w.Write("MTR-METERS" + ",");
                                if (suffix == "SR")
                                {
                                    w.Write("-" + dt.Rows[i]["Mtrs"].ToString() + ",");
                                }
                                else
                                {
                                    w.Write(dt.Rows[i]["Mtrs"].ToString() + ",");
                                }
                            }
                        }
                        else
                        {
                            w.Write("PCS-PIECES" + ",");
                            if (suffix == "SR")
                            {
                                w.Write("-" + dt.Rows[i]["Qty"].ToString() + ",");
                            }
                            else
                            {
                                w.Write(dt.Rows[i]["Qty"].ToString() + ",");
                            }
                        }

                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                        }

                        // Negation here is done on the text, not on a number; for example, a
                        // SubTotal of "1500.00" is written as "-1500.00". The same text prefix is
                        // applied to the taxable, IGST, CGST and SGST columns below.
                        if (suffix == "SR")
                        {
                            w.Write("-" + dt.Rows[i]["SubTotal"].ToString() + ",");
                        }
                        else
                        {
                            w.Write(dt.Rows[i]["SubTotal"].ToString() + ",");
                        }
                        if (suffix == "SR")
                        {
                            w.Write("-" + dt.Rows[i]["TaxablAmt"].ToString() + ",");
                        }
                        else
                        {
                            w.Write(dt.Rows[i]["TaxablAmt"].ToString() + ",");
                        }
                        if (suffix == "SR")
                        {
                            w.Write("-" + dt.Rows[i]["IGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            w.Write(dt.Rows[i]["IGSTAmt"].ToString() + ",");
                        }
                        if (suffix == "SR")
                        {
                            w.Write("-" + dt.Rows[i]["CGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            w.Write(dt.Rows[i]["CGSTAmt"].ToString() + ",");
                        }
                        if (suffix == "SR")
                        {
                            w.Write("-" + dt.Rows[i]["SGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            w.Write(dt.Rows[i]["SGSTAmt"].ToString() + ",");
                        }

                        if (suffix == "SR")
                        {
                            // Cess is already a double, so it is negated arithmetically. Its text
                            // then comes from double formatting, not from the cell's original
                            // text.
                            w.Write((-1 * CessAmt) + ",");
                        }
                        else
                        {
                            w.Write(CessAmt + ",");
                        }

                        w.WriteLine();

                    }

                    // Each voucher line has an empty description, unit "OTH-OTHERS" and quantity
                    // 0. Its value and tax amounts come from the voucher columns, each negated by
                    // text prefix, and cess is always "0".
                    for (int i = 0; i < CNdt.Rows.Count; i++)
                    {
                        string hsncode = "";

                        if (CNdt.Rows[i]["HSNCode"] != null && CNdt.Rows[i]["HSNCode"].ToString() != "")
                        {
                            hsncode = CNdt.Rows[i]["HSNCode"].ToString();
                        }

                        w.Write(hsncode + ",");
                        w.Write("" + ",");
                        w.Write("OTH-OTHERS" + ",");
                        w.Write("0" + ",");
                        w.Write("-" + CNdt.Rows[i]["Total1"].ToString() + ",");
                        w.Write("-" + CNdt.Rows[i]["TaxableAmt"].ToString() + ",");
                        w.Write("-" + CNdt.Rows[i]["IGSTAmt"].ToString() + ",");
                        w.Write("-" + CNdt.Rows[i]["CGSTAmt"].ToString() + ",");
                        w.Write("-" + CNdt.Rows[i]["SGSTAmt"].ToString() + ",");
                        // This is the only line in the file whose last field has no trailing
                        // comma.
                        w.Write("0");

                        w.WriteLine();
                    }
                }
            }

            catch (Exception err)
            {
                // The exception is not rethrown. The user sees the class name, method name,
                // message and source in a message box, the same text is written to the exception
                // log, and the caller continues normally.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes cdnr.csv, one line per row, where each row is either a credit-note voucher
        /// (V_EntryType "CN") or an invoice-based return. Several columns are sourced differently
        /// for these two kinds of row. Document type is always "C", the applicable-percentage
        /// column is blank and Pre GST is always "N".
        /// </summary>
        public void Invoice_cdnr_CSV_Feb_18(Weldano.InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string _des_file = ToPath + "cdnr.csv";
                FromPath += "cdnr.csv";

                // The existing file is deleted before copying because File.Copy does not
                // overwrite; a missing template throws and ends the export in the catch block.
                if (System.IO.File.Exists(_des_file))
                {
                    System.IO.File.Delete(_des_file);

                    System.IO.File.Copy(FromPath, _des_file);
                }
                else
                {
                    System.IO.File.Copy(FromPath, _des_file);
                }

                DataTable dt = new DataTable();

                // The query is asked for "SR" rows with other-ref "I", and these values remain set
                // on the caller's filter afterwards.
                ObjInvoiceFilter.InvType = "SR";
                ObjInvoiceFilter.OtherRefNo = "I";

                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnr_110918(ref dt, ObjInvoiceFilter);

                using (StreamWriter w = new StreamWriter(_des_file))
                {
                    w.Write("GSTIN/UIN of Recipient" + ",");
                    w.Write("Receiver Name" + ",");
                    w.Write("Invoice/Advance Receipt Number" + ",");
                    w.Write("Invoice/Advance Receipt date" + ",");
                    w.Write("Note/Refund Voucher Number" + ",");
                    w.Write("Note/Refund Voucher date" + ",");
                    w.Write("Document Type" + ",");
                    w.Write("Place Of Supply" + ",");
                    w.Write("Note/Refund Voucher Value" + ",");
                    w.Write("Rate" + ",");
                    w.Write("Applicable % of Tax Rate" + ",");
                    w.Write("Taxable Value" + ",");
                    w.Write("Cess Amount" + ",");
                    w.Write("Pre GST" + ",");

                    w.WriteLine();

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string GSTINNo = "";
                        string gsttype = "Regular";
                        string CustName = "";
                        string InvoieNo = "";
                        string POS = "";
                        string InvType = "";
                        string AgainstInvNo = "";
                        string preifxagainstinvno = "";

                        DateTime dtStockDate;
                        // This defaults to today. It is written out only when an original invoice
                        // number is present on the row and a date was read for it.
                        DateTime AgainInvDate = DateTime.Now;
                        // This flag separates a real original-invoice date from the DateTime.Now
                        // default. It lets the date column be left blank instead of showing today.
                        bool AgainInvDateSet = false;

                        double InvoiceValue = 0;
                        double TaxRate = 0;
                        double TaxVal = 0;
                        double CessAmt = 0;

                        InvType = dt.Rows[i]["V_EntryType"].ToString();

                        // Voucher rows use their voucher number. Other rows use IM_InvoiceNo,
                        // prefixed with the entry type when chkPrefix is ticked; for example,
                        // entry type "SR" and invoice "102" give "SR-102".
                        if (InvType == "CN")
                        {
                            InvoieNo = dt.Rows[i]["V_VoucherNo"].ToString();
                        }
                        else
                        {
                            if (chkPrefix.Checked)
                            {
                                InvoieNo = dt.Rows[i]["V_EntryType"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString();
                            }
                            else
                            {
                                InvoieNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                            }
                        }

                        // The note date is required: an empty or unparseable V_Date throws under
                        // the current culture and stops the export at this row.
                        dtStockDate = Convert.ToDateTime(dt.Rows[i]["V_Date"].ToString());

                        // When an original invoice number is present, its date must parse too, or
                        // this row throws. Several referenced invoices are kept in one cell by
                        // turning commas into two spaces; for example, "101,102" becomes "101
                        // 102".
                        if (dt.Rows[i]["AgainInvNo"] != null && dt.Rows[i]["AgainInvNo"].ToString() != "")
                        {
                            AgainstInvNo = dt.Rows[i]["AgainInvNo"].ToString();

                            AgainInvDate = Convert.ToDateTime(dt.Rows[i]["AgainInvDate"].ToString());
                            AgainInvDateSet = true;

                            if (AgainstInvNo.Contains(','))
                            {
                                AgainstInvNo = AgainstInvNo.Replace(",", "  ");
                            }
                        }

                        // The prefixed reference is read on its own, whatever the number above
                        // holds; it is used only when chkSrPrefix is ticked.
                        if (dt.Rows[i]["PrefixAgainInvNo"] != null && dt.Rows[i]["PrefixAgainInvNo"].ToString() != "")
                        {
                            preifxagainstinvno = dt.Rows[i]["PrefixAgainInvNo"].ToString();

                            if (preifxagainstinvno.Contains(','))
                            {
                                preifxagainstinvno = preifxagainstinvno.Replace(",", "  ");
                            }
                        }

                        // Ticking chkSrPrefix replaces the reference even when the prefixed value
                        // is empty, which then blanks both original-invoice columns. The date is
                        // read here only if the earlier block did not already set it.
                        if (chkSrPrefix.Checked)
                        {
                            AgainstInvNo = preifxagainstinvno;
                            if (!AgainInvDateSet && dt.Rows[i]["AgainInvDate"] != null && dt.Rows[i]["AgainInvDate"].ToString() != "")
                            {
                                AgainInvDate = Convert.ToDateTime(dt.Rows[i]["AgainInvDate"].ToString());
                                AgainInvDateSet = true;
                            }
                        }

                        // For non-voucher rows, a "T" from the company INI setting makes
                        // IM_OtherRef override both earlier reference choices. IM_GRDate replaces
                        // the date only when it is not empty; otherwise any date read earlier
                        // stays.
                        if (InvType != "CN")
                        {
                            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T")
                            {
                                if (dt.Rows[i]["IM_OtherRef"] != null && dt.Rows[i]["IM_OtherRef"].ToString() != "")
                                {
                                    AgainstInvNo = dt.Rows[i]["IM_OtherRef"].ToString().Replace(",", "  ");
                                    if (dt.Rows[i]["IM_GRDate"] != null && dt.Rows[i]["IM_GRDate"].ToString() != "")
                                    {
                                        AgainInvDate = Convert.ToDateTime(dt.Rows[i]["IM_GRDate"].ToString());
                                        AgainInvDateSet = true;
                                    }
                                }
                            }
                        }


                        // The note value comes from V_Amt for both kinds of row and is required;
                        // an empty value throws.
                        InvoiceValue = Convert.ToDouble(dt.Rows[i]["V_Amt"].ToString());

                        // Voucher rows must carry V_TaxableAmt, and an empty value throws. Other
                        // rows take TaxablAmt and fall back to 0 when it is blank.
                        if (InvType == "CN")
                        {
                            TaxVal = Convert.ToDouble(dt.Rows[i]["V_TaxableAmt"].ToString());
                        }
                        else
                        {
                            if (dt.Rows[i]["TaxablAmt"] != null && dt.Rows[i]["TaxablAmt"].ToString() != "")
                            {
                                TaxVal = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());
                            }
                        }

                        // The rate comes from GSTPer for returns and from V_GSTRate for vouchers;
                        // either stays 0 when blank.
                        if (InvType != "CN")
                        {

                            if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                            {
                                TaxRate = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                            }
                        }
                        else
                        {
                            if (dt.Rows[i]["V_GSTRate"] != null && dt.Rows[i]["V_GSTRate"].ToString() != "")
                            {
                                TaxRate = Convert.ToDouble(dt.Rows[i]["V_GSTRate"].ToString());
                            }
                        }


                        // Place of supply is built as state code, a hyphen and state name, for
                        // example "27-Maharashtra". It stays blank when no state code is present,
                        // even if a state name exists.
                        if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GSTINNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            POS = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                        }
                        if (InvType != "CN")
                        {
                            if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                            {
                                gsttype = dt.Rows[i]["IM_Remarks3"].ToString();
                                if (gsttype == "Registered")
                                {
                                    gsttype = "Regular";
                                }
                                else
                                {
                                    gsttype = "";
                                }
                            }
                        }
                        else
                        {
                            gsttype = "Regular";
                        }


                        // Cess is read only for non-voucher rows, so voucher lines always report
                        // 0.
                        if (InvType != "CN")
                        {
                            if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                            {
                                CessAmt = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                            }
                        }

                        ////////// for customer name ///////////////

                        CustName = dt.Rows[i]["CustName"].ToString();

                        //////////////// commman rule for remove ',' from text ////////////////

                        if (CustName.Contains(','))
                        {
                            // Commas are replaced with single spaces, as in the HSN export, so the
                            // unquoted name stays in one column.
                            CustName = CustName.Replace(',', ' ');
                        }

                        w.Write(GSTINNo + ",");
                        w.Write(CustName + ",");

                        // With no original-invoice reference, both reference columns are left
                        // empty. With a reference but no date ever read, only the date column is
                        // empty.
                        if (AgainstInvNo.Length > 0)
                        {
                            w.Write(AgainstInvNo + ",");
                            // The "dd-MMM-yy" format takes its month abbreviation from the current
                            // culture, giving two-digit day, short month and two-digit year.
                            w.Write((AgainInvDateSet ? AgainInvDate.ToString("dd-MMM-yy") : "") + ",");
                        }
                        else
                        {
                            w.Write("" + ",");
                            w.Write("" + ",");
                        }

                        w.Write(InvoieNo.ToString() + ",");
                        w.Write(dtStockDate.ToString("dd-MMM-yy") + ",");

                        w.Write("C" + ",");
                        w.Write(POS + ",");
                        // Numbers are written with default double formatting under the current
                        // culture and no fixed decimals, so 1180.50 appears as "1180.5".
                        w.Write(InvoiceValue + ",");
                        w.Write(TaxRate + ",");
                        w.Write("" + ",");
                        w.Write(TaxVal + ",");
                        w.Write(CessAmt + ",");
                        w.Write("N" + ",");

                        w.WriteLine();
                    }
                }
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes cdnur.csv, one line per row. Every line uses UR type "B2CL", document type "C", a
        /// blank applicable-percentage column and Pre GST "N". Compared with cdnr, the note number
        /// and date come before the original-invoice columns, and the original-invoice date is
        /// written as raw cell text rather than reformatted.
        /// </summary>
        public void Invoice_cdnur_CSV_Feb_18(Weldano.InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string _des_file = ToPath + "cdnur.csv";
                FromPath += "cdnur.csv";

                // The existing file is deleted before copying because File.Copy does not
                // overwrite.
                if (System.IO.File.Exists(_des_file))
                {
                    System.IO.File.Delete(_des_file);

                    System.IO.File.Copy(FromPath, _des_file);
                }
                else
                {
                    System.IO.File.Copy(FromPath, _des_file);
                }

                DataTable dt = new DataTable();

                // These are the same filter values the cdnr export sets, but they are passed to
                // the cdnur query.
                ObjInvoiceFilter.InvType = "SR";
                ObjInvoiceFilter.OtherRefNo = "I";

                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnur_110918(ref dt, ObjInvoiceFilter);

                using (StreamWriter w = new StreamWriter(_des_file))
                {
                    w.Write("UR Type" + ",");
                    w.Write("Note/Refund Voucher Number" + ",");
                    w.Write("Note/Refund Voucher date" + ",");
                    w.Write("Document Type" + ",");
                    w.Write("Invoice/Advance Receipt Number" + ",");
                    w.Write("Invoice/Advance Receipt date" + ",");
                    w.Write("Place Of Supply" + ",");
                    w.Write("Note/Refund Voucher Value" + ",");
                    w.Write("Rate" + ",");
                    w.Write("Applicable % of Tax Rate" + ",");
                    w.Write("Taxable Value" + ",");
                    w.Write("Cess Amount" + ",");
                    w.Write("Pre GST" + ",");

                    w.WriteLine();

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string GSTINNo = "";
                        string gsttype = "Regular";
                        string InvoieNo = "";
                        string POS = "";
                        string AgainstInvNo = "";
                        string AgainstInvDate = "";
                        string preifxagainstinvno = "";

                        DateTime dtStockDate;

                        double InvoiceValue = 0;
                        double TaxRate = 0;
                        double TaxVal = 0;
                        double CessAmt = 0;



                        // Here the prefix comes from IM_Prefix, not from the entry type as in
                        // cdnr; for example, prefix "SR" and invoice "45" give "SR-45".
                        if (chkPrefix.Checked)
                        {
                            InvoieNo = dt.Rows[i]["IM_Prefix"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        else
                        {
                            InvoieNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                        }


                        // IM_Date is required and parsed under the current culture; failure throws
                        // and stops the export at this row.
                        dtStockDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());

                        if (dt.Rows[i]["AgainInvNo"] != null && dt.Rows[i]["AgainInvNo"].ToString() != "")
                        {
                            AgainstInvNo = dt.Rows[i]["AgainInvNo"].ToString();
                            // The date is kept as the cell's own text, not parsed. Its commas are
                            // replaced only when the invoice number also contains a comma.
                            AgainstInvDate = dt.Rows[i]["AgainInvDate"].ToString();

                            if (AgainstInvNo.Contains(','))
                            {
                                AgainstInvNo = AgainstInvNo.Replace(",", "  ");
                                AgainstInvDate = AgainstInvDate.Replace(",", "  ");
                            }
                        }

                        if (dt.Rows[i]["PrefixAgainInvNo"] != null && dt.Rows[i]["PrefixAgainInvNo"].ToString() != "")
                        {
                            preifxagainstinvno = dt.Rows[i]["PrefixAgainInvNo"].ToString();

                            if (preifxagainstinvno.Contains(','))
                            {
                                preifxagainstinvno = preifxagainstinvno.Replace(",", "  ");
                            }
                        }

                        // Only the number is swapped for its prefixed form; the date taken above
                        // stays as it was.
                        if (chkSrPrefix.Checked)
                        {
                            AgainstInvNo = preifxagainstinvno;
                        }

                        // Both the bill amount and taxable amount are required here; an empty
                        // value throws FormatException, unlike the optional rate and cess below.
                        InvoiceValue = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());

                        TaxVal = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());

                        if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                        {
                            TaxRate = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                        }

                        if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GSTINNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            POS = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                        }

                        if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            gsttype = dt.Rows[i]["IM_Remarks3"].ToString();
                            if (gsttype == "Registered")
                            {
                                gsttype = "Regular";
                            }
                            else
                            {
                                gsttype = "";
                            }
                        }

                        if (dt.Rows[i]["CessAmt"] != null && dt.Rows[i]["CessAmt"].ToString() != "")
                        {
                            CessAmt = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                        }

                        // Each line starts with the fixed UR type, followed by note number, note
                        // date and document type, then the original-invoice reference and date.
                        w.Write("B2CL" + ",");
                        w.Write(InvoieNo.ToString() + ",");
                        w.Write(dtStockDate.ToString("dd-MMM-yy") + ",");
                        w.Write("C" + ",");
                        w.Write(AgainstInvNo + ",");
                        w.Write(AgainstInvDate + ",");
                        w.Write(POS + ",");
                        w.Write(InvoiceValue + ",");
                        w.Write(TaxRate + ",");
                        w.Write("" + ",");
                        w.Write(TaxVal + ",");
                        w.Write(CessAmt + ",");
                        w.Write("N" + ",");

                        w.WriteLine();
                    }
                }
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the GSTR-1 Excel workbook for the selected period. It copies the template chosen
        /// in cmbInvType into a month folder, opens that copy in Excel, and runs six section
        /// writers on it in a fixed order. It then closes the workbook, optionally zips and emails
        /// the folder, and always quits Excel in the finally block.
        /// </summary>
        public void GSTR1_ForExcel_Feb_18()
        {
            // Excel is started before the try block so the finally block can quit it; a failure to
            // start Excel is not caught here and reaches the caller.
            Microsoft.Office.Interop.Excel.Application oExcel = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbooks workbooks = oExcel.Workbooks;

            Microsoft.Office.Interop.Excel.Workbook myExcelWorkbook;
            // Missing.Value stands in for every optional argument of the interop Open call.
            object misvalue = System.Reflection.Missing.Value;

            try
            {
                Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();

                DateTime dFrmDate = amPeriod.FromDate;
                DateTime dToDate = amPeriod.ToDate;

                // The folder and file name take the month name and two-digit year from the
                // period's start date only, even when the period spans several months.
                string strMonthName = dFrmDate.ToString("MMMM");
                string strYr = dFrmDate.ToString("yy");
                string str1 = txtBackupLoc.Text.ToString();

                // The folder is backup location, then month name, an underscore and two-digit
                // year, then the combo text, each followed by a backslash. For example,
                // "D:\\GST\\" becomes "D:\\GST\\<Month>_<yy>\\<combo text>\\", so the backup
                // location must end in a separator.
                str1 = str1 + strMonthName + "_" + strYr + "\\" + cmbInvType.Text.ToString() + "\\";

                if (!System.IO.Directory.Exists(str1))
                {
                    // CreateDirectory also creates any missing parent folders, such as the month
                    // folder.
                    System.IO.Directory.CreateDirectory(str1);
                }
                
                string strSource = "";

                // The template is matched by exact combo text. Any other text leaves strSource
                // empty, which makes File.Copy throw an exception that is caught below, so no
                // workbook is produced.
                if (cmbInvType.Text == "GSTR - 1 (GST Offline Tool V_1.5 ~ Feb. 10)")
                {
                    strSource = System.AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\GST_V1.5\\GSTR1_Excel_Workbook_Template_V1.5.xlsx";                   
                }
                else if (cmbInvType.Text == "GSTR - 1 (Version V_1.7)")
                {
                    strSource = System.AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\GST_V1.5\\GSTR1_Excel_Workbook_Template_V1.7.xlsx";
                }

                // The file name always starts with "GSTR-V1.5_", whichever template was chosen,
                // and is followed by the account name and month.
                string strFileName = "GSTR-V1.5_" + txtAccountName.Text.ToString() + "_" + strMonthName + "_" + strYr + ".xlsx";
                string strDestination = str1 + strFileName;

                // The old copy is deleted first because File.Copy does not overwrite.
                if (System.IO.File.Exists(strDestination))
                {
                    System.IO.File.Delete(strDestination);

                    System.IO.File.Copy(strSource, strDestination);
                }
                else
                {
                    System.IO.File.Copy(strSource, strDestination);
                }

                string typ = cmbInvType.Text.ToString();
                string strOrderByDate = "";

                // The order flag is "D" when ordering by date is selected, otherwise "N".
                if (rbtnOrderBydate.Checked)
                {
                    strOrderByDate = "D";
                }
                else
                {
                    strOrderByDate = "N";
                }

                ObjInvoiceFilter.OrderByFlag = strOrderByDate;

                ObjInvoiceFilter.FromDate = dFrmDate;
                ObjInvoiceFilter.ToDate = dToDate;

                // The copy is opened, not the template, so the template stays unchanged between
                // runs.
                myExcelWorkbook = workbooks.Open(strDestination, misvalue, misvalue,
                                                                misvalue, misvalue, misvalue,
                                                                misvalue, misvalue, misvalue,
                                                                misvalue, misvalue, misvalue,
                                                                misvalue, misvalue, misvalue);

                // All six writers receive the same filter object in this order. Each can overwrite
                // InvType and OtherRefNo, so values set by one writer are still present when the
                // next one runs.
                Invoice_b2cl_Excel_Feb_18(ref myExcelWorkbook, ObjInvoiceFilter);
                Invoice_b2cs_Excel_Feb_18(ref myExcelWorkbook, ObjInvoiceFilter);
                Invoice_hsn_Excel_Feb_18(ref myExcelWorkbook, ObjInvoiceFilter);
                Invoice_cdnr_Excel_Feb_18(ref myExcelWorkbook, ObjInvoiceFilter);
                Invoice_cdnur_Excel_Feb_18(ref myExcelWorkbook, ObjInvoiceFilter);
                Invoice_b2b_Excel_Feb_18(ref myExcelWorkbook, ObjInvoiceFilter);

                // Closing happens after the writers have saved; Invoice_b2b_Excel_Feb_18 saves the
                // workbook as its last step.
                workbooks.Close();

                if (chkEmail.Checked)
                {
                    ICSharpCode.SharpZipLib.Zip.FastZip fz = new ICSharpCode.SharpZipLib.Zip.FastZip();

                    // Removing the trailing backslash makes the zip a sibling of the folder; for
                    // example, "…\\<combo text>\\" gives "…\\<combo text>.zip" containing the
                    // folder's files and subfolders.
                    str1 = str1.Substring(0, str1.Length - 1);

                    fz.CreateZip(str1 + ".zip", str1, true, "");

                    Send_Email(str1+".zip", txtToMail.Text.ToString(), "GSTR-1 Excel");
                }


                // This message also appears after a section writer has failed, because
                // Invoice_b2b_Excel_Feb_18 catches its own errors and returns normally.
                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Turning alerts off first stops Quit from waiting on a save prompt. The finally
                // block runs on both success and error, so the Excel process is asked to quit in
                // either case.
                oExcel.DisplayAlerts = false;
                oExcel.Quit();
            }
        }

        /// <summary>
        /// Fills the b2b sheet of the open workbook with one row per invoice from the B2B query,
        /// then saves the workbook. It sets the shared filter to InvType "I" and OtherRefNo "I",
        /// and those values stay set for any later writer.
        /// </summary>
        public void Invoice_b2b_Excel_Feb_18(ref Microsoft.Office.Interop.Excel.Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The sheet is found by the name "b2b"; if the template lacks it, this throws and
                // the method ends in its catch block without saving.
                Microsoft.Office.Interop.Excel.Worksheet myExcelWorksheet = (Microsoft.Office.Interop.Excel.Worksheet)myExcelWorkbook.Worksheets["b2b"];
                // Cells on a Range are indexed from the range's top-left cell. Row 5 here is sheet
                // row 5 only when the template's used range starts at A1.
                Microsoft.Office.Interop.Excel.Range xlRange = myExcelWorksheet.UsedRange;

                DataTable dt = new DataTable();

                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";

                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_B2b_cdnr_110918(ref dt, ObjInvoiceFilter);

                // Data starts at row 5 of the used range and moves down one row per record.
                int ccRow = 5;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string GSTINNo = "";
                    string ReverseCharge = "N";
                    string gsttype = "Regular";
                    string InvoieNo = "";
                    string POS = "";

                    DateTime dtStockDate;

                    double InvoiceValue = 0;
                    double TaxRate = 0;
                    double TaxVal = 0;
                    double CessAmt = 0;

                    // The invoice date, bill amount and taxable amount are required; an empty or
                    // unparseable value throws and stops the fill before Save.
                    dtStockDate = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());

                    InvoiceValue = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());

                    TaxVal = Convert.ToDouble(dt.Rows[i]["TaxablAmt"].ToString());

                    if (chkPrefix.Checked)
                    {
                        InvoieNo = dt.Rows[i]["IM_Prefix"].ToString() + "-" + dt.Rows[i]["IM_InvoiceNo"].ToString();
                    }
                    else
                    {
                        InvoieNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                    }

                    if (dt.Rows[i]["GSTPer"] != null && dt.Rows[i]["GSTPer"].ToString() != "")
                    {
                        TaxRate = Convert.ToDouble(dt.Rows[i]["GSTPer"].ToString());
                    }
                    if (dt.Rows[i]["AD_CGSTNo"] != null && dt.Rows[i]["AD_CGSTNo"].ToString() != "")
                    {
                        GSTINNo = dt.Rows[i]["AD_CGSTNo"].ToString();
                    }
                    if (dt.Rows[i]["AD_GStateCode"] != null && dt.Rows[i]["AD_GStateCode"].ToString() != "")
                    {
                        POS = dt.Rows[i]["AD_GStateCode"].ToString() + "-" + dt.Rows[i]["AD_GState"].ToString();
                    }
                    // Reverse charge is decided only when IM_Remarks3 is present. "Registered"
                    // gives type "Regular" with reverse charge "N", and any other text gives a
                    // blank type with "Y". A blank IM_Remarks3 keeps "Regular" and "N".
                    if (dt.Rows[i]["IM_Remarks3"] != null && dt.Rows[i]["IM_Remarks3"].ToString() != "")
                    {
                        gsttype = dt.Rows[i]["IM_Remarks3"].ToString();
                        if (gsttype == "Registered")
                        {
                            gsttype = "Regular";
                        }
                        else
                        {
                            gsttype = "";
                        }

                        if (gsttype == "Regular")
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
                        CessAmt = Convert.ToDouble(dt.Rows[i]["CessAmt"].ToString());
                    }

                    string CustName = dt.Rows[i]["CustName"].ToString();

                    //////////////// commman rule for remove ',' from text ////////////////

                    if (CustName.Contains(','))
                    {
                        CustName = CustName.Replace(',', ' ');
                    }

                    // Columns 8 and 10 are not written, so they keep whatever the template holds.
                    // The value, rate, taxable and cess columns are set as numbers, not text.
                    xlRange.Cells[ccRow, 1] = GSTINNo.ToString();
                    xlRange.Cells[ccRow, 2] = CustName.ToString();
                    xlRange.Cells[ccRow, 3] = InvoieNo.ToString();
                    // The date goes in as text in "dd-MMM-yyyy" form, using the current culture's
                    // month abbreviations.
                    xlRange.Cells[ccRow, 4] = dtStockDate.ToString("dd-MMM-yyyy");
                    xlRange.Cells[ccRow, 5] = Convert.ToDouble(InvoiceValue);
                    xlRange.Cells[ccRow, 6] = POS.ToString();
                    xlRange.Cells[ccRow, 7] = ReverseCharge.ToString();
                    xlRange.Cells[ccRow, 9] = gsttype.ToString();
                    xlRange.Cells[ccRow, 11] = Convert.ToDouble(TaxRate);
                    xlRange.Cells[ccRow, 12] = Convert.ToDouble(TaxVal);
                    xlRange.Cells[ccRow, 13] = Convert.ToDouble(CessAmt);

                    ccRow += 1;

                }

                // This saves the copy that GSTR1_ForExcel_Feb_18 opened; no other change to that
                // file is shown being saved before it is closed.
                myExcelWorkbook.Save();

            }
            catch (Exception err)
            {
                // A failure here skips Save, so none of the rows written in this call are saved.
                // The error is shown and logged, and the caller then continues to its close step.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion

    }
}
