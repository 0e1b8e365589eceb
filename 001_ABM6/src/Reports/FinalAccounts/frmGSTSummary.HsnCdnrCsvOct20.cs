/*
 * Writes GST return data for a period in two ways. Three CSV exporters (hsn, cdnr, cdnur) each
 * copy a same-named CSV from FromPath to ToPath, then rewrite that file with a header line and one
 * comma-separated line per row returned by Program.ObjInvoiceDL for the filter they set.
 * GSTR1_ForExcel_OCT_20 copies an Excel template into a folder built from the backup location,
 * month name, two-digit year and chosen return type, then passes one workbook and one
 * InvoiceFilter to six sheet fillers in a fixed order, and can zip and email the folder. Every
 * shown method catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Data;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using DataTable = System.Data.DataTable;
namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGSTSummary : Form
    {
        #region Generate HSN Summary
        /// <summary>
        /// Writes one line per HSN row from the invoice query and, when chkCNHSN is ticked, one
        /// negated line per credit-note HSN row. Rows whose IM_Suffix is "SR" get every quantity
        /// and amount negated. FromPath and ToPath are folder prefixes joined to "hsn.csv" by plain
        /// concatenation, so each must already end with a path separator.
        /// </summary>
        public void Invoice_hsn_CSV_oct_20(Weldano.InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string Tofilename;
                Tofilename = ToPath + "hsn.csv";
                FromPath += "hsn.csv";

                // File.Copy without the overwrite flag throws when the target exists, so an old
                // export is deleted first. A missing source file makes the copy throw, and the
                // catch below reports it before any data is read.
                if (System.IO.File.Exists(Tofilename))
                {
                    System.IO.File.Delete(Tofilename);
                    System.IO.File.Copy(FromPath, Tofilename);
                }
                else
                {
                    System.IO.File.Copy(FromPath, Tofilename);
                }
               
                DataTable dtdata = new DataTable();
                // These filter fields are overwritten on the caller's object and stay changed
                // after the method returns. The data layer then receives the two grouping
                // checkboxes directly.
                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "HSN";
                ObjInvoiceFilter.blFlag = chkShowSRinHSN.Checked;
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_hsn_110918(ref dtdata, ObjInvoiceFilter, chkGroupbyHSN.Checked, chkgroupbyHSNRate.Checked);             
               
                DataTable dtCNHSN = new DataTable();
                // When the box is unticked, dtCNHSN stays a new table with zero rows, so the
                // credit-note loop further down writes nothing.
                if (chkCNHSN.Checked)
                {
                    Program.ObjInvoiceDL.ReadAll_VoucherList_GSTReport_hsn_110918(ref dtCNHSN, ObjInvoiceFilter, chkgroupbyHSNRate.Checked); 
                
                }

                // StreamWriter with only a path truncates the existing file. The template copied
                // above is therefore replaced by the lines written here, and the using block
                // flushes the rows already written even if a later row throws.
                using (System.IO.StreamWriter File = new System.IO.StreamWriter(Tofilename))
                {
                    // Each of the ten header names is followed by a comma, and the invoice rows
                    // below end the same way, so every line except the credit-note rows carries a
                    // trailing comma.
                    File.Write("HSN,");
                    File.Write("Description,");
                    File.Write("UQC,");
                    File.Write("Total Quantity,");
                    File.Write("Total Value,");
                    File.Write("Taxable Value,");
                    File.Write("Integrated Tax Amount,");
                    File.Write("Central Tax Amount,");
                    File.Write("State/UT Tax Amount,");
                    File.Write("Cess Amount,");
                    File.WriteLine();
                    for (int i = 0; i < dtdata.Rows.Count; i++)
                    {
                        string hsn = "";
                        double Cess = 0;
                        string M_Suffix = "";
                        // A database null in a DataRow is DBNull, whose ToString() is empty, so
                        // the empty-string test is the check that leaves hsn blank.
                        if (dtdata.Rows[i]["HSNCode"] != null && dtdata.Rows[i]["HSNCode"].ToString() != "")
                        {
                            hsn = dtdata.Rows[i]["HSNCode"].ToString();
                        }
                        // "SR" drives every sign choice below. The minus sign is prefixed to the
                        // text of the value, so a stored Qty of 5 is written as -5.
                        M_Suffix = dtdata.Rows[i]["IM_Suffix"].ToString();
                        File.Write(hsn + ",");
                        string descp = dtdata.Rows[i]["ItemName"].ToString();
                        // Dots, double quotes and commas in the item name become spaces, so the
                        // column count of the row stays fixed.
                        descp = descp.Replace(".", " ");
                        descp = descp.Replace("\"", " ");
                        descp = descp.Replace(",", " ");
                        File.Write(descp + ",");
                        // Unit and quantity column are chosen by rate type. For rate type "M",
                        // unit id 3 writes KGS with the Mtrs column, unit id 2 writes PCS with the
                        // Qty column, and any other id writes MTR with the Mtrs column. Every
                        // other rate type writes PCS with the Qty column.
                        if (dtdata.Rows[i]["IT_RateType"].ToString() == "M")
                        {
                            if (dtdata.Rows[i]["IT_UnitId"].ToString() == "3")//Kgs
                            {
                                File.Write("KGS-KILOGRAMS,");
                                if (M_Suffix == "SR")
                                {
                                    File.Write("-" + dtdata.Rows[i]["Mtrs"].ToString() + ",");
                                }
                                else
                                {
                                    File.Write(dtdata.Rows[i]["Mtrs"].ToString() + ",");
                                }
                            }
                            else if (dtdata.Rows[i]["IT_UnitId"].ToString() == "2")  //Qty
                            {
                                File.Write("PCS-PIECES,");
                                if (M_Suffix == "SR")
                                {
                                    File.Write("-" + dtdata.Rows[i]["Qty"].ToString() + ",");
                                }
                                else
                                {
                                    File.Write(dtdata.Rows[i]["Qty"].ToString() + ",");
                                }
                            }
                            else
                            {
                                File.Write("MTR-METERS,");
                                if (M_Suffix == "SR")
                                {
                                    File.Write("-" + dtdata.Rows[i]["Mtrs"].ToString() + ",");
                                }
                                else
                                {
                                    File.Write(dtdata.Rows[i]["Mtrs"].ToString() + ",");
                                }
                            }
                        }
                        else
                        {

                            File.Write("PCS-PIECES,");
                            if (M_Suffix == "SR")
                            {
                                File.Write("-" + dtdata.Rows[i]["Qty"].ToString() + ",");
                            }
                            else
                            {
                                File.Write(dtdata.Rows[i]["Qty"].ToString() + ",");
                            }
                        }
                        // Unlike the other amounts, cess is parsed to a double so that it can be
                        // negated numerically for SR rows. A blank CessAmt keeps the default 0,
                        // while a non-numeric value throws and ends the export through the catch.
                        if (dtdata.Rows[i]["CessAmt"] != null && dtdata.Rows[i]["CessAmt"].ToString() != "")
                        {
                            Cess = System.Convert.ToDouble(dtdata.Rows[i]["CessAmt"].ToString());

                        }
                        // The amount columns follow the header order: SubTotal as Total Value,
                        // TaxablAmt as Taxable Value, then IGST, CGST and SGST, each with the same
                        // SR sign rule.
                        if (M_Suffix == "SR")
                        {
                            File.Write("-" + dtdata.Rows[i]["SubTotal"].ToString() + ",");
                        }
                        else
                        {
                            File.Write(dtdata.Rows[i]["SubTotal"].ToString() + ",");
                        }

                        if (M_Suffix == "SR")
                        {
                            File.Write("-" + dtdata.Rows[i]["TaxablAmt"].ToString() + ",");
                        }
                        else
                        {
                            File.Write(dtdata.Rows[i]["TaxablAmt"].ToString() + ",");
                        }
                        if (M_Suffix == "SR")
                        {
                            File.Write("-" + dtdata.Rows[i]["IGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            File.Write(dtdata.Rows[i]["IGSTAmt"].ToString() + ",");
                        }

                        if (M_Suffix == "SR")
                        {
                            File.Write("-" + dtdata.Rows[i]["CGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            File.Write(dtdata.Rows[i]["CGSTAmt"].ToString() + ",");
                        }
                        if (M_Suffix == "SR")
                        {
                            File.Write("-" + dtdata.Rows[i]["SGSTAmt"].ToString() + ",");
                        }
                        else
                        {
                            File.Write(dtdata.Rows[i]["SGSTAmt"].ToString() + ",");
                        }
                        if (M_Suffix == "SR")
                        {
                            File.Write((-1 * Cess) + ",");
                        }
                        else
                        {
                            File.Write(Cess + ",");
                        }

                        File.WriteLine();
                    }
                    // Credit-note rows leave Description empty, use unit OTH-OTHERS and quantity
                    // 0, and negate Total1, TaxableAmt and the three tax amounts. The last field
                    // is a literal 0 with no trailing comma, which still gives ten fields.
                    for (int i = 0; i < dtCNHSN.Rows.Count; i++)
                    {
                        string hsn = "";
                       
                        if (dtCNHSN.Rows[i]["HSNCode"] != null && dtCNHSN.Rows[i]["HSNCode"].ToString() != "")
                        {
                            hsn = dtCNHSN.Rows[i]["HSNCode"].ToString();
                        }                       
                        File.Write(hsn + ",");
                        File.Write(",");
                            File.Write("OTH-OTHERS,");
                         File.Write("0,");
                         File.Write("-" + dtCNHSN.Rows[i]["Total1"].ToString() + ",");
                         File.Write("-" + dtCNHSN.Rows[i]["TaxableAmt"].ToString() + ",");
                         File.Write("-" + dtCNHSN.Rows[i]["IGSTAmt"].ToString() + ",");
                         File.Write("-" + dtCNHSN.Rows[i]["CGSTAmt"].ToString() + ",");
                         File.Write("-" + dtCNHSN.Rows[i]["SGSTAmt"].ToString() + ",");
                         File.Write("0");
                         File.WriteLine();                        
                    }
                }

            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region Generate CDNR
        /// <summary>
        /// Writes one cdnr line per sales-return or credit-note row returned by the cdnr query.
        /// Rows whose V_EntryType is "CN" take voucher fields (V_VoucherNo, V_TaxableAmt,
        /// V_GSTRate). Other rows need an IM_Id and take invoice fields. As in the HSN export,
        /// FromPath and ToPath are prefixes joined to "cdnr.csv".
        /// </summary>
        public void Invoice_cdnr_CSV_oct_20(Weldano.InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string Tofilename;
                Tofilename = ToPath + "cdnr.csv";
                FromPath += "cdnr.csv";

                // The old output is deleted because File.Copy would otherwise throw on an existing
                // target.
                if (System.IO.File.Exists(Tofilename))
                {
                    System.IO.File.Delete(Tofilename);
                    System.IO.File.Copy(FromPath, Tofilename);
                }
                else
                {
                    System.IO.File.Copy(FromPath, Tofilename);
                }
                DataTable dtInvDet = new DataTable();
                // The filter object passed in is changed here and stays changed after the call.
                ObjInvoiceFilter.InvType = "SR";
                ObjInvoiceFilter.OtherRefNo = "I";    //Only SR Against SalesInvoice .Direct SRwithoutREf Not Consider
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnr_210313(ref dtInvDet, ObjInvoiceFilter);

                // Opening the writer truncates the copied file, so the output holds only the
                // thirteen-column header and the rows written below.
                using (System.IO.StreamWriter File = new System.IO.StreamWriter(Tofilename))
                {

                    File.Write("GSTIN/UIN of Recipient,");
                    File.Write("Receiver Name,");
                    File.Write("Note Number,");
                    File.Write("Note Date,");
                    File.Write("Note Type,");
                    File.Write("Place Of Supply,");
                    File.Write("Reverse Charge,");  //Reverse charge flag as  ‘Y/N’
                    File.Write("Note Supply Type,");
                    File.Write("Note Value,");
                    File.Write("Applicable % of Tax Rate,");
                    File.Write("Rate,");
                    File.Write("Taxable Value,");
                    File.Write("Cess Amount,");

                    File.WriteLine();
                    // The loop uses while with a manual counter because the skip path must advance
                    // i before continue. The increment at the end of the body covers every row
                    // that is written.
                    int i = 0;
                    while (i < dtInvDet.Rows.Count)
                    {

                        string GstIN = "";

                        string InvoiceType = "Regular";
                        string PlaceOfSupply = "";
                        string Receipient = "";
                        string InvNo = "";
                        string AgainInvNo = "";
                        string PrefixAgainInvNo = "";
                        DateTime InvDate;
                        DateTime AgainInvDate = DateTime.Now;
                        double InvValue = 0;
                        double InvTaxablevalue = 0;
                        double TaxRate = 0;
                        double Cess = 0;
                        string V_EntryType = dtInvDet.Rows[i]["V_EntryType"].ToString();
                        // Note number choice, with an example: a CN row uses V_VoucherNo. Another
                        // row with an IM_Id uses IM_InvoiceNo, so entry type X and invoice 12 give
                        // X-12 when chkPrefix is ticked, or 12 when it is not. A row that is
                        // neither is skipped and produces no line.
                        if (V_EntryType == "CN")
                        {
                            InvNo = dtInvDet.Rows[i]["V_VoucherNo"].ToString();
                        }
                        else if (dtInvDet.Rows[i]["IM_Id"] != null && dtInvDet.Rows[i]["IM_Id"].ToString() != "")
                        {
                            if (chkPrefix.Checked)
                            {
                                InvNo = dtInvDet.Rows[i]["V_EntryType"].ToString()+"-"+dtInvDet.Rows[i]["IM_InvoiceNo"].ToString();
                            }
                            else
                            {
                                InvNo = dtInvDet.Rows[i]["IM_InvoiceNo"].ToString();
                            }
                        }
                        else
                        {
                            i++;
                            continue;
                        }
                        // V_Date is parsed with the current culture. An empty or unparsable date
                        // throws, which stops the export at this row through the catch, and the
                        // rows written so far remain in the file.
                        InvDate = System.Convert.ToDateTime(dtInvDet.Rows[i]["V_Date"].ToString());

                        if (dtInvDet.Rows[i]["AgainInvNo"] != null && dtInvDet.Rows[i]["AgainInvNo"].ToString() != "")
                        {
                            AgainInvNo = dtInvDet.Rows[i]["AgainInvNo"].ToString();
                            AgainInvDate = System.Convert.ToDateTime(dtInvDet.Rows[i]["AgainInvDate"].ToString());
                            if (AgainInvNo.Contains(','))
                                AgainInvNo = AgainInvNo.Replace(",", "  ");
                        }
                        if (dtInvDet.Rows[i]["PrefixAgainInvNo"] != null && dtInvDet.Rows[i]["PrefixAgainInvNo"].ToString() != "")
                        {
                            PrefixAgainInvNo = dtInvDet.Rows[i]["PrefixAgainInvNo"].ToString();
                            if (PrefixAgainInvNo.Contains(','))
                                PrefixAgainInvNo = PrefixAgainInvNo.Replace(",", "  ");

                        }
                        if (chkSrPrefix.Checked)
                        {
                            AgainInvNo = PrefixAgainInvNo;
                        }

                        if (V_EntryType != "CN")
                        {
                            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T")
                            {
                                if (dtInvDet.Rows[i]["IM_OtherRef"] != null && dtInvDet.Rows[i]["IM_OtherRef"].ToString() != "")
                                {
                                    AgainInvNo = dtInvDet.Rows[i]["IM_OtherRef"].ToString().Replace(",", "  ");
                                    if (dtInvDet.Rows[i]["IM_GRDate"] != null && dtInvDet.Rows[i]["IM_GRDate"].ToString() != "")
                                    {
                                        AgainInvDate = System.Convert.ToDateTime(dtInvDet.Rows[i]["IM_GRDate"].ToString());
                                    }
                                }
                            }
                        }
                        // V_Amt becomes Note Value for both row kinds and is parsed without a
                        // blank check, so an empty value throws.
                        InvValue = System.Convert.ToDouble(dtInvDet.Rows[i]["V_Amt"].ToString());
                        // CN rows must carry V_TaxableAmt because it is parsed without a blank
                        // check. Other rows fall back to 0 when TaxablAmt is blank.
                        if (V_EntryType == "CN")
                        {
                            InvTaxablevalue = System.Convert.ToDouble(dtInvDet.Rows[i]["V_TaxableAmt"].ToString());
                        }
                        else
                        {
                            if (dtInvDet.Rows[i]["TaxablAmt"] != null && dtInvDet.Rows[i]["TaxablAmt"].ToString() != "")
                            {
                                InvTaxablevalue = System.Convert.ToDouble(dtInvDet.Rows[i]["TaxablAmt"].ToString());
                            }
                        }
                        // The rate comes from GSTPer for invoice-based rows and from V_GSTRate for
                        // CN rows. A blank value leaves 0 in the Rate column.
                        if (V_EntryType != "CN")
                        {
                        if (dtInvDet.Rows[i]["GSTPer"] != null && dtInvDet.Rows[i]["GSTPer"].ToString() != "")
                        {
                            TaxRate = System.Convert.ToDouble(dtInvDet.Rows[i]["GSTPer"].ToString());
                        }
                          }
                           else
                        {
                        if (dtInvDet.Rows[i]["V_GSTRate"] != null && dtInvDet.Rows[i]["V_GSTRate"].ToString() != "")
                        {
                            TaxRate = System.Convert.ToDouble(dtInvDet.Rows[i]["V_GSTRate"].ToString());
                        }
                          }

                        // Missing GSTIN or state data leaves that column empty rather than
                        // skipping the row.
                        if (dtInvDet.Rows[i]["AD_CGSTNo"] != null && dtInvDet.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GstIN = dtInvDet.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        if (dtInvDet.Rows[i]["AD_GStateCode"] != null && dtInvDet.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            // Place of supply is the state code and state name joined by a hyphen,
                            // so code 07 with state Delhi gives 07-Delhi. When the code is blank,
                            // the column is empty even if a name exists.
                            PlaceOfSupply = dtInvDet.Rows[i]["AD_GStateCode"].ToString() + "-" + dtInvDet.Rows[i]["AD_GState"].ToString();
                        }
                        if (V_EntryType != "CN")
                        {
                        if (dtInvDet.Rows[i]["IM_Remarks3"] != null && dtInvDet.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            InvoiceType = dtInvDet.Rows[i]["IM_Remarks3"].ToString();
                            if (InvoiceType == "Registered")
                                InvoiceType = "Regular";
                            else
                                InvoiceType = "";
                        }
                            }
                            else
                        {
                            InvoiceType = "Regular";
                        }
                        // Only invoice-based rows read CessAmt. CN rows always write a cess of 0.
                        if (V_EntryType != "CN")
                        {
                        if (dtInvDet.Rows[i]["CessAmt"] != null && dtInvDet.Rows[i]["CessAmt"].ToString() != "")
                        {
                            Cess = System.Convert.ToDouble(dtInvDet.Rows[i]["CessAmt"].ToString());
                        }
                        }
                        // Commas in the customer name become spaces so the receiver name cannot
                        // split into extra columns.
                        Receipient = dtInvDet.Rows[i]["CustName"].ToString();
                        if (Receipient.Contains(','))
                            Receipient = Receipient.Replace(',', ' ');
                        // Column order matches the header. Note Type is always C, Reverse Charge
                        // always N, Note Supply Type always Regular, and Applicable % of Tax Rate
                        // is left empty.
                        File.Write(GstIN + ",");
                        File.Write(Receipient + ",");
                        File.Write(InvNo.ToString() + ",");
                        // dd-MMM-yy gives a two-digit day, the current culture's abbreviated month
                        // name and a two-digit year, joined by hyphens.
                        File.Write(InvDate.ToString("dd-MMM-yy") + ",");
                        File.Write("C,");
                        File.Write(PlaceOfSupply + ",");
                        File.Write("N,");
                        File.Write("Regular,");
                        // Doubles use default formatting, so a value of 1500.0 is written as 1500
                        // with no decimals.
                        File.Write(InvValue + ",");
                        File.Write("" + ",");

                        File.Write(TaxRate + ",");
                        File.Write(InvTaxablevalue + ",");
                        File.Write(Cess + ",");

                        File.WriteLine();
                        i++;
                    }
                }

            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region Generate CDNUR
        /// <summary>
        /// Writes one cdnur line per row of the cdnur query, with no rows skipped and UR Type
        /// always B2CL. Invoice fields (IM_InvoiceNo, IM_Date, IM_BillAmt) are used throughout.
        /// FromPath and ToPath are prefixes joined to "cdnur.csv".
        /// </summary>
        public void Invoice_cdnur_CSV_oct_20(Weldano.InvoiceFilter ObjInvoiceFilter, string FromPath, string ToPath)
        {
            try
            {
                string Tofilename;
                Tofilename = ToPath + "cdnur.csv";
                FromPath += "cdnur.csv";

                // The delete is needed because File.Copy refuses an existing target. The writer
                // below then truncates the copy.
                if (System.IO.File.Exists(Tofilename))
                {
                    System.IO.File.Delete(Tofilename);
                    System.IO.File.Copy(FromPath, Tofilename);
                }
                else
                {
                    System.IO.File.Copy(FromPath, Tofilename);
                }
                DataTable dtInvDet = new DataTable();
                // The caller's filter keeps these values after the call.
                ObjInvoiceFilter.InvType = "SR";
                ObjInvoiceFilter.OtherRefNo = "I";//Direct SRWithoutRef Not CONSIDER
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_cdnur_110918(ref dtInvDet, ObjInvoiceFilter);

                using (System.IO.StreamWriter File = new System.IO.StreamWriter(Tofilename))
                {


                    // The header has ten names, each followed by a comma, matching the ten
                    // comma-terminated fields written per row.
                    File.Write("UR Type,");
                    File.Write("Note Number,");
                    File.Write("Note Date,");
                    File.Write("Note Type,");
                    File.Write("Place Of Supply,");
                    File.Write("Note Value,");
                    File.Write("Applicable % of Tax Rate,");
                    File.Write("Rate,");
                    File.Write("Taxable Value,");
                    File.Write("Cess Amount,");
              
                    File.WriteLine();
                    for (int i = 0; i < dtInvDet.Rows.Count; i++)
                    {
                        string GstIN = "";
                        string InvoiceType = "Regular";
                        string PlaceOfSupply = "";
                        string InvNo = "";
                        string PrefixAgainInvNo = "";
                        string AgainInvNo = "";
                        string AgainInvDate = "";
                        DateTime InvDate;
                        double InvValue = 0;
                        double InvTaxablevalue = 0;
                        double TaxRate = 0;
                        double Cess = 0;
                        // With chkPrefix ticked, the note number is IM_Prefix, a hyphen and
                        // IM_InvoiceNo, so prefix P and number 7 give P-7.
                        if (chkPrefix.Checked)
                        {
                            InvNo = dtInvDet.Rows[i]["IM_Prefix"].ToString() + "-" + dtInvDet.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        else
                        {
                            InvNo = dtInvDet.Rows[i]["IM_InvoiceNo"].ToString();
                        }
                        // IM_Date is parsed with the current culture, and a bad value stops the
                        // export at this row through the catch.
                        InvDate = System.Convert.ToDateTime(dtInvDet.Rows[i]["IM_Date"].ToString());
                        if (dtInvDet.Rows[i]["AgainInvNo"] != null && dtInvDet.Rows[i]["AgainInvNo"].ToString() != "")
                        {
                            AgainInvNo = dtInvDet.Rows[i]["AgainInvNo"].ToString();
                            AgainInvDate = dtInvDet.Rows[i]["AgainInvDate"].ToString();
                            if (AgainInvNo.Contains(','))
                            {
                                AgainInvNo = AgainInvNo.Replace(",", "  ");
                                AgainInvDate = AgainInvDate.Replace(",", "  ");
                            }
                        }
                        if (dtInvDet.Rows[i]["PrefixAgainInvNo"] != null && dtInvDet.Rows[i]["PrefixAgainInvNo"].ToString() != "")
                        {
                            PrefixAgainInvNo = dtInvDet.Rows[i]["PrefixAgainInvNo"].ToString();
                            if (PrefixAgainInvNo.Contains(','))
                                PrefixAgainInvNo = PrefixAgainInvNo.Replace(",", "  ");

                        }
                        if (chkSrPrefix.Checked)
                        {
                            AgainInvNo = PrefixAgainInvNo;
                        }
                        // Bill amount and taxable amount are parsed without a blank check, so
                        // either being empty throws and ends the export at this row.
                        InvValue = System.Convert.ToDouble(dtInvDet.Rows[i]["IM_BillAmt"].ToString());
                        InvTaxablevalue = System.Convert.ToDouble(dtInvDet.Rows[i]["TaxablAmt"].ToString());
                        // A blank GSTPer or CessAmt leaves 0 in that column.
                        if (dtInvDet.Rows[i]["GSTPer"] != null && dtInvDet.Rows[i]["GSTPer"].ToString() != "")
                        {
                            TaxRate = System.Convert.ToDouble(dtInvDet.Rows[i]["GSTPer"].ToString());
                        }
                        if (dtInvDet.Rows[i]["AD_CGSTNo"] != null && dtInvDet.Rows[i]["AD_CGSTNo"].ToString() != "")
                        {
                            GstIN = dtInvDet.Rows[i]["AD_CGSTNo"].ToString();
                        }
                        // Place of supply is the state code, a hyphen and the state name, and
                        // stays empty when the code is blank.
                        if (dtInvDet.Rows[i]["AD_GStateCode"] != null && dtInvDet.Rows[i]["AD_GStateCode"].ToString() != "")
                        {
                            PlaceOfSupply = dtInvDet.Rows[i]["AD_GStateCode"].ToString() + "-" + dtInvDet.Rows[i]["AD_GState"].ToString();
                        }
                        if (dtInvDet.Rows[i]["IM_Remarks3"] != null && dtInvDet.Rows[i]["IM_Remarks3"].ToString() != "")
                        {
                            InvoiceType = dtInvDet.Rows[i]["IM_Remarks3"].ToString();
                            if (InvoiceType == "Registered")
                                InvoiceType = "Regular";
                            else
                                InvoiceType = "";
                        }
                        if (dtInvDet.Rows[i]["CessAmt"] != null && dtInvDet.Rows[i]["CessAmt"].ToString() != "")
                        {
                            Cess = System.Convert.ToDouble(dtInvDet.Rows[i]["CessAmt"].ToString());
                        }
                        // Note Type is always C and Applicable % of Tax Rate is always empty. The
                        // date is formatted as in the cdnr export.
                        File.Write("B2CL,");
                        File.Write(InvNo.ToString() + ",");
                        File.Write(InvDate.ToString("dd-MMM-yy") + ",");
                        File.Write("C,");
                        File.Write(PlaceOfSupply + ",");
                        File.Write(InvValue + ",");
                        File.Write("" + ",");
                        File.Write(TaxRate + ",");
                        File.Write(InvTaxablevalue + ",");
                        File.Write(Cess + ",");
                        File.WriteLine();
                    }
                }


            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        #endregion 
        #region Create GSTR1 Excel
        /// <summary>
        /// Builds the GSTR-1 workbook for the selected period. It copies the template into
        /// &lt;backup location&gt;&lt;Month&gt;_&lt;yy&gt;\&lt;return type&gt;\, fills each section
        /// sheet, and can zip and email the folder. The Excel application object created here is
        /// quit when the method ends.
        /// </summary>
        public void GSTR1_ForExcel_OCT_20()
        {
                // The Excel application is created before the try so that the finally block can
                // always quit it. If creating it throws, no catch here applies and the exception
                // reaches the caller.
                Microsoft.Office.Interop.Excel.Application myExcelApplicationClass = new ApplicationClass();
                Microsoft.Office.Interop.Excel.Workbooks myExcelWorkbooks = myExcelApplicationClass.Workbooks;
                Microsoft.Office.Interop.Excel.Workbook myExcelWorkbook;            
            // Missing.Value fills each optional interop parameter so Excel uses its own defaults.
            object misValue = System.Reflection.Missing.Value;   
            Weldano.InvoiceFilter ObjInvoiceFilter;
            DateTime FromDate, ToDate;

            string MonthName, YearNo;
            string FromPath;
            string ToFileName;
            string Exceltemplatee;
            string AccountName;
            string GettingFileName;
            string Str;
            string OrderByFlag="";
            try
            {
                ObjInvoiceFilter = new Weldano.InvoiceFilter();
                FromDate = amPeriod.FromDate;
                ToDate = amPeriod.ToDate;
                MonthName = FromDate.ToString("MMMM");
                YearNo = FromDate.ToString("yy");
               // The backup location is used as a plain prefix and must end with a path separator.
               FromPath = txtBackupLoc.Text.ToString();

               // The output folder is backup location, month name, underscore, two-digit year,
               // then the return-type text, each part ending in a backslash. With month March this
               // gives <backup>March_<yy>\<return type>\.
               Str = FromPath + MonthName + "_" + YearNo + "\\" + cmbInvType.Text.ToString()+"\\";
               // CreateDirectory also creates any missing parent folders, so the month folder and
               // type folder are made in one call.
               if (!Directory.Exists(Str))
               {
                   Directory.CreateDirectory(Str);
               }
               // The file name is built before the template choice. Both recognised return types
               // end up with the same name.
               ToFileName = "GSTR-V1.7_" + txtAccountName.Text.ToString() + "_" + MonthName + "_" + YearNo + ".xlsx";
                Exceltemplatee = "";

                // The template is chosen by exact comparison with the combo box text. Any other
                // text leaves Exceltemplatee empty, File.Copy then throws, and the catch reports
                // it before Excel opens a workbook.
                if (cmbInvType.Text == "GSTR - 1 (GST Offline Tool V_1.5 ~ Feb. 10)")
                {
                    Exceltemplatee = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\GST_V1.5\\GSTR1_Excel_Workbook_Template_V1.5.xlsx";
                }
                else if (cmbInvType.Text == "GSTR - 1 (Version V_1.7)")
                {
                    Exceltemplatee = AppDomain.CurrentDomain.BaseDirectory + "GST_Reports\\00_Template\\GST_V1.7\\GSTR1_V1.7.xlsx";
                    ToFileName = "GSTR-V1.7_" + txtAccountName.Text.ToString() + "_" + MonthName + "_" + YearNo + ".xlsx";
                }

                GettingFileName = Str + ToFileName;

                // An existing workbook for the period is deleted because File.Copy would refuse to
                // overwrite it.
                if (File.Exists(GettingFileName))
                {
                    File.Delete(GettingFileName);
                    File.Copy(Exceltemplatee, GettingFileName);
                }
                else
                {
                    File.Copy(Exceltemplatee, GettingFileName);
                }
                AccountName = cmbInvType.Text.ToString();

                OrderByFlag = "";
                // Ordering is "D" when the order-by-date button is checked and "N" in every other
                // case.
                if (rbtnOrderBydate.Checked)
                {
                    OrderByFlag = "D";
                }
                else
                {
                    OrderByFlag = "N";
                }

                ObjInvoiceFilter.OrderByFlag = OrderByFlag;
                ObjInvoiceFilter.FromDate = FromDate;
                ObjInvoiceFilter.ToDate = ToDate;

                // The copy, not the template, is opened, so the fillers' saves change only the
                // period's file.
                myExcelWorkbook = myExcelWorkbooks.Open(GettingFileName, misValue, misValue, misValue,
                                             misValue, misValue, misValue, misValue, misValue, misValue,
                                                misValue, misValue, misValue, misValue, misValue);
                // All six fillers share this workbook and filter, in this order. The b2b filler
                // runs last and sets InvType and OtherRefNo itself before reading, and it saves
                // the workbook after writing.
                Invoice_b2cl_Excel_Feb_18(ref myExcelWorkbook, ObjInvoiceFilter);             
                Invoice_b2cs_Excel_Feb_18(ref myExcelWorkbook, ObjInvoiceFilter);
                Invoice_hsn_Excel_Feb_18(ref myExcelWorkbook, ObjInvoiceFilter);
                Invoice_cdnr_Excel_Feb_18(ref myExcelWorkbook, ObjInvoiceFilter); 
                Invoice_cdnur_Excel_Feb_18(ref myExcelWorkbook, ObjInvoiceFilter); 
                Invoice_b2b_Excel_OCT_20(ref myExcelWorkbook, ObjInvoiceFilter); 
                // Workbooks.Close closes every workbook open in this Excel instance before the
                // folder is zipped.
                myExcelWorkbooks.Close();
                if (chkEmail.Checked)
                {
                    FastZip ofsz = new FastZip();
                    // Dropping the trailing backslash turns the folder path into a name that
                    // ".zip" can extend, so the archive is created beside the return-type folder.
                    // With recurse set to true it includes that folder's subfolders.
                    Str = Str.Substring(0, Str.Length - 1);
                    ofsz.CreateZip(Str + ".zip", Str, true, "");
                    Send_Email(Str + ".zip", txtToMail.Text.ToString(), "GSTR-1 Excel");
                }
                // The success message is reached only when nothing above threw. An exception
                // caught inside a filler does not reach this method.
                System.Windows.Forms.MessageBox.Show("Success....", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Alerts are turned off before Quit so that Excel shows no prompt. Because this is
                // in finally, Excel is quit on both success and failure.
                myExcelApplicationClass.DisplayAlerts = false;
                myExcelApplicationClass.Quit();
            }
        }
        #endregion
        #region  Excel For b2b 
        /// <summary>
        /// Fills the b2b sheet of the open workbook: one row per invoice starting at sheet row 5,
        /// then a summary in row 3 with the distinct GSTIN count, the invoice count and the value,
        /// taxable and cess totals. The workbook is saved at the end.
        /// </summary>
        public void Invoice_b2b_Excel_OCT_20(ref Microsoft.Office.Interop.Excel.Workbook myExcelWorkbook, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // Indexing Worksheets by name throws when the workbook has no "b2b" sheet, and the
                // catch below reports it.
                Microsoft.Office.Interop.Excel.Worksheet myExcelWorksheet2 = (Microsoft.Office.Interop.Excel.Worksheet)myExcelWorkbook.Worksheets["b2b"];
                //build your range object to contain your excel sheet
                Range excelcell2 = myExcelWorksheet2.UsedRange;

                DataTable dtInvDet = new DataTable();
                // The filter comes from the caller and stays changed after the call.
                ObjInvoiceFilter.InvType = "I";
                ObjInvoiceFilter.OtherRefNo = "I";
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GSTReport_B2b_cdnr_110918(ref dtInvDet, ObjInvoiceFilter);

                double InvValueAmt = 0;
                double InvTaxableAmt = 0;
                double CessAmt = 0;

                // XCount is the next sheet row to fill. Because it starts at 5, XCount - 5 is the
                // number of invoice rows written.
                int XCount = 5;

                // The list gathers distinct GSTINs for the summary. A blank GSTIN counts once as
                // its own entry, so GSTINs A, A, B and one blank give a count of 3.
                List<string> ReceipientCount = new List<string>();
                for (int i = 0; i < dtInvDet.Rows.Count; i++)
                {
                    string GstIN = "";
                    string ReverseCharge = "N";
                    string InvoiceType = "Regular";
                    string PlaceOfSupply = "";
                    string InvNo = "";
                    string Receipient = "";
                    DateTime InvDate;
                    double InvValue = 0;
                    double InvTaxablevalue = 0;
                    double TaxRate = 0;
                    double Cess = 0;
                    
                    // Date, bill amount and taxable amount are parsed without blank checks. A bad
                    // value stops the loop and skips the summary and the save through the catch.
                    InvDate = System.Convert.ToDateTime(dtInvDet.Rows[i]["IM_Date"].ToString());

                    InvValue = System.Convert.ToDouble(dtInvDet.Rows[i]["IM_BillAmt"].ToString());
                    InvTaxablevalue = System.Convert.ToDouble(dtInvDet.Rows[i]["TaxablAmt"].ToString());

                    // The totals grow for every row, before any column is checked, so they cover
                    // exactly the rows written.
                    InvTaxableAmt = InvTaxableAmt + InvTaxablevalue;
                    InvValueAmt = InvValueAmt + InvValue;

                    if (chkPrefix.Checked)
                    {
                        InvNo = dtInvDet.Rows[i]["IM_Prefix"].ToString() + "-" + dtInvDet.Rows[i]["IM_InvoiceNo"].ToString();

                    }
                    else
                    {
                        InvNo = dtInvDet.Rows[i]["IM_InvoiceNo"].ToString();
                    }
                    if (dtInvDet.Rows[i]["GSTPer"] != null && dtInvDet.Rows[i]["GSTPer"].ToString() != "")
                    {
                        TaxRate = System.Convert.ToDouble(dtInvDet.Rows[i]["GSTPer"].ToString());
                    }
                    if (dtInvDet.Rows[i]["AD_CGSTNo"] != null && dtInvDet.Rows[i]["AD_CGSTNo"].ToString() != "")
                    {
                        GstIN = dtInvDet.Rows[i]["AD_CGSTNo"].ToString();
                    }
                    if (!ReceipientCount.Contains(GstIN))
                    {
                        ReceipientCount.Add(GstIN);
                    }
                    if (dtInvDet.Rows[i]["AD_GStateCode"] != null && dtInvDet.Rows[i]["AD_GStateCode"].ToString() != "")
                    {
                        PlaceOfSupply = dtInvDet.Rows[i]["AD_GStateCode"].ToString() + "-" + dtInvDet.Rows[i]["AD_GState"].ToString();
                    }
                    // A blank IM_Remarks3 keeps Regular with reverse charge N. "Registered" gives
                    // Regular with N. Any other non-blank text gives an empty invoice type with
                    // reverse charge Y.
                    if (dtInvDet.Rows[i]["IM_Remarks3"] != null && dtInvDet.Rows[i]["IM_Remarks3"].ToString() != "")
                    {
                        InvoiceType = dtInvDet.Rows[i]["IM_Remarks3"].ToString();
                        if (InvoiceType == "Registered")
                            InvoiceType = "Regular";
                        else
                            InvoiceType = "";
                        if (InvoiceType == "Regular")
                        {
                            ReverseCharge = "N";
                        }
                        else
                        {
                            ReverseCharge = "Y";
                        }

                    }
                    if (dtInvDet.Rows[i]["CessAmt"] != null && dtInvDet.Rows[i]["CessAmt"].ToString() != "")
                    {
                        Cess = System.Convert.ToDouble(dtInvDet.Rows[i]["CessAmt"].ToString());
                    }
                    CessAmt = CessAmt + Cess;

                    // Commas in the customer name are replaced with spaces so the name matches the
                    // CSV exports.
                    Receipient = dtInvDet.Rows[i]["CustName"].ToString();
                    if (Receipient.Contains(','))
                        Receipient = Receipient.Replace(',', ' ');
                    // Columns 8 and 10 are not written, so the template's contents in those cells
                    // stay as they are.
                    excelcell2.Cells[XCount, 1] = GstIN.ToString();
                    excelcell2.Cells[XCount, 2] = Receipient.ToString();
                    excelcell2.Cells[XCount, 3] = InvNo.ToString();
                    excelcell2.Cells[XCount, 4] = InvDate.ToString("dd-MMM-yyyy");
                    // Amounts and the rate are stored as doubles so Excel keeps them as numbers.
                    // The date is stored as dd-MMM-yyyy text.
                    excelcell2.Cells[XCount, 5] = System.Convert.ToDouble(InvValue);
                    excelcell2.Cells[XCount, 6] = PlaceOfSupply.ToString();
                    excelcell2.Cells[XCount, 7] = ReverseCharge.ToString();
                    excelcell2.Cells[XCount, 9] = InvoiceType.ToString();
                    excelcell2.Cells[XCount, 11] = System.Convert.ToDouble(TaxRate);
                    excelcell2.Cells[XCount, 12] = System.Convert.ToDouble(InvTaxablevalue);
                    excelcell2.Cells[XCount, 13] = System.Convert.ToDouble(Cess);
                    XCount++;

                }

                // Row 3 holds the summary. For example, three invoices leave XCount at 8, so 8 - 5
                // writes 3 as the invoice count. The recipient count is written as text.
                excelcell2.Cells[3, 1] = ReceipientCount.Count.ToString();
                excelcell2.Cells[3, 3] = XCount - 5;
                excelcell2.Cells[3, 5] = System.Convert.ToDouble(InvValueAmt);
                excelcell2.Cells[3, 13] = System.Convert.ToDouble(CessAmt);
                excelcell2.Cells[3, 12] = System.Convert.ToDouble(InvTaxableAmt);
                excelcell2.Cells[3, 5] = System.Convert.ToDouble(InvValueAmt);
                // Saving writes the filled sheet back to the copied file before the caller closes
                // the workbooks.
                myExcelWorkbook.Save();
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }

}
