/*
 * Runs batch actions on the rows ticked in column 0 of dataGridView1: printing invoice,
 * packing-slip and e-way bill or e-invoice reports through rptViewer, exporting a sales sheet to
 * Excel, and generating or cancelling e-way bills and e-invoices through Program.ObjInvoiceDL.
 * btnPrintNew_Click reads cmbPrintList.Text and routes to one handler. Each handler gathers the
 * IM_Id values of the selected rows into a comma-separated string such as "12,15,20". That string
 * goes to a report parameter named strIds1 or to a data-layer call. The form fields MailId,
 * itemType and ReportNameInvoice carry values between methods, and MailId is only filled by the
 * email customer check in btnPrintNew_Click, so that check must run before any handler sends mail.
 */
using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using ClassLibrary1;
using System.Reflection;
using ABM_6.Forms.Invoice;
using ABM_6.Reports.Master;
using Weldano;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GInvoice
{
    using Process = System.Diagnostics.Process;
    public partial class frmGInvoiceBELLEVIOOnlineList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Collects the selected ids, then shows frmInvoiceMultiTypeNew modally to get the report
        /// names, a second id list and an item selection, and finally opens one or two rptViewer
        /// instances that share the same parameter set. strFlag "Invoice" becomes InvoiceFlag "0";
        /// any other value passes its last character, so "Invoice3" gives "3".
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            // The loop stops at Rows.Count - 1, so the last grid row is never examined; with 5
            // rows only indices 0 to 3 are read.
            int n = dataGridView1.Rows.Count - 1;
            int TotalCount = 0;
            string Ids = "";
            long IMRefId = 0;
            string Invids = "";
            List<long> list = new List<long>();
            for (int i = 0; i < n; i++)
            {
                IMRefId = 0;
                // Column 0 holds the selection checkbox; Convert.ToBoolean turns a null cell value
                // into false, so unticked and never-touched rows are both skipped.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // long.Parse throws on a null or non-numeric IM_Id. This method has no catch
                    // of its own, so the exception propagates to the caller, where
                    // btnPrintNew_Click's catch logs it.
                    IMRefId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Each id is appended with a trailing comma, for example "12,15,". The comma
                    // is removed once the loop ends.
                    Ids = Ids + IMRefId.ToString() + ",";
                    TotalCount = TotalCount + 1;
                }
            }
            if (TotalCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // TotalCount is at least 1 here, so Ids has at least one id and one trailing
                // comma; "12,15," becomes "12,15".
                Ids = Ids.Substring(0, Ids.Length - 1);
                string type = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew f = new frmInvoiceMultiTypeNew();
                f.SectionName = "DBSalesGInvoiceList";
                if (strFlag == "Invoice")
                {
                    f.InvoiceFlag = "0";
                }
                else
                {
                    f.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }
                // ShowDialog blocks until the dialog closes. Only after that are its item, Ids and
                // ReportNameInvoice read back into this form's fields, where they stay after this
                // method returns.
                f.ShowDialog();
                itemType = f.item;
                Invids = f.Ids;
                ReportNameInvoice = f.ReportNameInvoice;
                // A zero-length item selection from the dialog ends the method without printing
                // anything.
                if (itemType.Length == 0)
                {
                    return;
                }
                int m = itemType.Length;
                string WithAddress = "N";
                // The checkbox maps to "Y" or "N", which is passed to the report as HeaderVisible.
                if (ChkWithAddress.Checked) { WithAddress = "Y"; }
                else { WithAddress = "N"; }
                rptViewer f1 = new rptViewer();
                // The first report name is always used for the first viewer. _rpt takes the second
                // name when one exists and otherwise repeats the first. With ["rptA"] or
                // ["rptA","rptA"], one viewer opens; with ["rptA","rptB"], rptA opens and then
                // rptB.
                f1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string _rpt = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    _rpt = ReportNameInvoice[1].ToString() + ".rpt";
                }

                if (_rpt == f1.ReportName)
                {
                    f1.ReportPath = Program.oGlobal.RptPath;
                    // DirectPrint is set to "T" only when print preview is unticked; otherwise the
                    // viewer keeps its own default.
                    if (!chkPrintPreview.Checked) { f1.DirectPrint = "T"; }
                    // MaxCounter1 comes from the DBSalesGInvoiceList section of the company INI
                    // file, and "20" is used when the key is absent. The value is handed to the
                    // report as DMFactor.
                    string strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> pramlist = new List<AmisysItem>();
                    // strIds1 carries the ids ticked in the grid and strIds2 carries the ids
                    // returned by the dialog. State and StateCode are fixed literals rather than
                    // values read from settings.
                    pramlist.Add(new AmisysItem("HeaderVisible", 0, WithAddress, 0));
                    pramlist.Add(new AmisysItem("strIds1", 0, Ids, 0));
                    pramlist.Add(new AmisysItem("strIds2", 0, Invids, 0));
                    pramlist.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    pramlist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    pramlist.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    pramlist.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    pramlist.Add(new AmisysItem("StateCode", 0, "24", 0));
                    pramlist.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    f1.ParameterList = pramlist;
                    // When email is ticked, the viewer is run with blnmail and Load_Function
                    // instead of Show, and is addressed to MailId. MailId was set by the customer
                    // lookup in btnPrintNew_Click.
                    if (chkEmail.Checked)
                    {
                        f1.blnmail = true;
                        f1.ToEmail = MailId;
                        f1.Load_Function();
                    }
                    else {
                        f1.Show();
                    }
                }
                else
                {
                    // The first of the two viewers is built exactly like the single-report branch
                    // above.
                    f1.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked) { f1.DirectPrint = "T"; }
                    string strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> pramlist = new List<AmisysItem>();
                    pramlist.Add(new AmisysItem("HeaderVisible", 0, WithAddress, 0));
                    pramlist.Add(new AmisysItem("strIds1", 0, Ids, 0));
                    pramlist.Add(new AmisysItem("strIds2", 0, Invids, 0));
                    pramlist.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    pramlist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    pramlist.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    pramlist.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    pramlist.Add(new AmisysItem("StateCode", 0, "24", 0));
                    pramlist.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    f1.ParameterList = pramlist;
                    if (chkEmail.Checked)
                    {
                        f1.blnmail = true;
                        f1.ToEmail = MailId;
                        f1.Load_Function();
                    }
                    else
                    {
                        f1.Show();
                    }


                    // A new rptViewer is created for the second report name, and the parameter
                    // list and INI value are rebuilt from scratch. Both viewers are then shown,
                    // printed or mailed one after the other.
                    f1 = new rptViewer();
                    f1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    f1.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked) { f1.DirectPrint = "T"; }
                    strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    pramlist = new List<AmisysItem>();
                    pramlist.Add(new AmisysItem("HeaderVisible", 0, WithAddress, 0));
                    pramlist.Add(new AmisysItem("strIds1", 0, Ids, 0));
                    pramlist.Add(new AmisysItem("strIds2", 0, Invids, 0));
                    pramlist.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    pramlist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    pramlist.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    pramlist.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    pramlist.Add(new AmisysItem("StateCode", 0, "24", 0));
                    pramlist.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    f1.ParameterList = pramlist;
                    if (chkEmail.Checked)
                    {
                        f1.blnmail = true;
                        f1.ToEmail = MailId;
                        f1.Load_Function();
                    }
                    else
                    {
                        f1.Show();
                    } 
                }
            }
        }

        /// <summary>
        /// Prints a packing slip for the selected visible rows. Checked rows that are hidden are
        /// ignored.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int n = dataGridView1.Rows.Count - 1;
            int TotalCount = 0;
            List<long> list = new List<long>();
            string Ids = "";
            // As in Print_Invoice1, the last grid row is never examined.
            for (int i = 0; i < n; i++)
            {
                long IMRefId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Column 5 is read by index. A checked, visible row whose value is null or
                        // exactly "reference" (case-sensitive) stops the whole print at that row,
                        // even if earlier rows were already collected.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            IMRefId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + IMRefId.ToString() + ",";
                            TotalCount = TotalCount + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (TotalCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                Ids = Ids.Substring(0, Ids.Length - 1);
                string WithAddress = "N";
                if (ChkWithAddress.Checked) { WithAddress = "Y"; }
                else { WithAddress = "N"; }

                // This fixed text is passed to the report as its Header parameter.
                string header = "P A C K I N G   S L I P";

                rptViewer f = new rptViewer();
                // The text "Packing Slip-Double" selects the double layout; any other combo text
                // uses rptPackingSlip.Rpt.
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    f.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    f.ReportName = "rptPackingSlip.Rpt";
                }
                f.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked) { f.DirectPrint = "T"; }
                // Unlike the invoice reports, the MaxCounter1 value here is read from the
                // ChallanList section.
                string strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> pramlist = new List<AmisysItem>();
                pramlist.Add(new AmisysItem("HeaderVisible", 0, WithAddress, 0));
                pramlist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                pramlist.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                pramlist.Add(new AmisysItem("Header", 0, header, 0));
                pramlist.Add(new AmisysItem("strIds1", 0, Ids, 0));
                f.ParameterList = pramlist;
                // This report is always opened with Show; the email option is not consulted.
                f.Show();
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Dispatches on the combo box text. The separator entry does nothing, and the e-way bill
        /// and e-invoice generate, cancel and PDF actions return before the email customer check.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }
                else if(cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    Generate_EwayBill();
                    return;
                }
                else if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    Generate_EInvoice();
                    return;
                }

                // Every checked row must have the same IM_CustId as the first checked row, because
                // a single recipient address is looked up. With customer ids 7, 7 and 9, the
                // warning appears at the third row. This loop covers all rows, including the last,
                // and ignores row visibility.
                if (chkEmail.Checked)
                {
                    int count = 0;
                    long custid = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // When count is still 0, the current row is the first checked one, so
                            // its customer id becomes the reference value.
                            if (count == 0)
                                custid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());

                            if (custid != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            count++;
                        }
                    }

                    if (count <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    System.Data.DataTable dt1 = new System.Data.DataTable();
                    // The account row is read at index 0. If the table comes back empty, Rows[0]
                    // throws and the catch at the end of this handler reports the error.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(custid, ref dt1);
                    MailId = "";
                    // A DBNull e-mail converts to "" through ToString, so MailId stays empty and
                    // the check below stops the action.
                    if (dt1.Rows[0]["AD_Email"] != null && dt1.Rows[0]["AD_Email"].ToString() != "")
                        MailId = dt1.Rows[0]["AD_Email"].ToString();

                    // An address that is empty or only whitespace stops the whole action before
                    // anything is printed.
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }

                string selectedText = cmbPrintList.Text;

                // Only the exact text "Invoice" goes to Print_Invoice1. The numbered variants go
                // to Print_Invoice2.
                if (selectedText == "Invoice")
                {
                    Print_Invoice1(selectedText);
                }
                else if (selectedText == "Invoice1" || selectedText == "Invoice2" || selectedText == "Invoice3" || selectedText == "Invoice4" || selectedText == "Invoice5" || selectedText == "Invoice9")
                {
                    Print_Invoice2();
                }
                else if (selectedText == "GST Summary" || selectedText == "TCS Summary" || selectedText == "GST Summary-HSNDetails" || selectedText == "GST Summary-Details" || selectedText == "GST Summary-HSNDetails" || selectedText == "CustWise GST Summary" || selectedText == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }

                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (selectedText == "Challan" || selectedText == "E-WayBill-Transport" || selectedText == "Challan1" || selectedText == "Challan(Gujarati)" || selectedText == "Challan Trasport" || selectedText == "Challan-Double" || selectedText == "Packing Slip" || selectedText == "Transport" || selectedText == "ChallanItemList")
                {
                    // Many challan and transport labels share one handler, including "Packing
                    // Slip" and "E-WayBill-Transport".
                    Print_DelivaryChallan_Double();
                }
                else if (selectedText == "E-WayBill-Print" || selectedText == "E-WayBill(ShipTo)-Print")
                {
                    // The print variants of the e-way bill reach Generate_EwayBill only after the
                    // email check, so MailId is ready if mail is ticked. The generate, cancel and
                    // PDF variants returned earlier without that check.
                    Generate_EwayBill();
                }
                else if (selectedText == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                }
                else if (selectedText == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (selectedText == "Export Sales")
                {
                    ExportInToExcel();
                }
                else
                {
                    // Any combo text not matched above falls through to the invoice list report.
                    Print_InvoiceListNew();
                }
            }
            catch (System.Exception ex)
            {
                // The logged text has the form "Err ~ formName ~ method() : message Source :
                // source". It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the SalesWithInventorySheet.xlsx template from RptPath to a path the user
        /// chooses. It then fills the SaleswithInv sheet with one line per row returned by
        /// Read_Invoice_BELLEVIO_ForExcel for the selected invoices, saves the file and closes
        /// Excel.
        /// </summary>
        private void ExportInToExcel()
        {
            Microsoft.Office.Interop.Excel.Application oExcelApp = null;
            Workbooks wb = null;
            try
            {
                int n = dataGridView1.Rows.Count - 1;
                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;
                int TotalCount = 0;
                long[] IMRefId = new long[n];
                string Ids = "";

                // This loop covers every row index; only rows that are both checked and visible
                // are collected.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long tmpInvoiceId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            tmpInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IMRefId[TotalCount] = tmpInvoiceId;
                            Ids = Ids + tmpInvoiceId.ToString() + ",";
                            TotalCount = TotalCount + 1;
                        }
                    }
                }

                if (TotalCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Ids = Ids.Substring(0, Ids.Length - 1);

                System.Data.DataTable dt = new System.Data.DataTable();
                // The data layer fills dt for the comma-separated ids. An empty result stops the
                // export before any file is copied or Excel is started.
                Program.ObjInvoiceDL.Read_Invoice_BELLEVIO_ForExcel(ref dt, Ids);

                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("No Records Found");
                    return;
                }
                string sourceFilepath = Program.oGlobal.RptPath + "SalesWithInventorySheet.xlsx";
                string destinationFilepath = "";

                SaveFileDialog sfd = new SaveFileDialog();
                // Cancelling the save dialog returns before the template is copied.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // ".xlsx" is appended only when the chosen name does not already end with it.
                    destinationFilepath = sfd.FileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".xlsx";
                }
                else
                {
                    return;
                }

                // File.Copy without the overwrite flag throws if the destination exists, so any
                // existing file at the chosen path is deleted first.
                if (System.IO.File.Exists(destinationFilepath))
                {
                    System.IO.File.Delete(destinationFilepath);
                    System.IO.File.Copy(sourceFilepath, destinationFilepath);
                }
                else
                {
                    System.IO.File.Copy(sourceFilepath, destinationFilepath);
                }

                // This starts a separate Excel process, which is quit once the export ends.
                oExcelApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                // wb keeps the Workbooks collection so that the finally block can close it even
                // when a later step throws.
                wb = oExcelApp.Workbooks;

                Microsoft.Office.Interop.Excel.Workbook oWorkBook;
                object missing = System.Reflection.Missing.Value;
                // Missing.Value is passed for each optional argument of Workbooks.Open, so Excel
                // uses its defaults.
                oWorkBook = wb.Open(destinationFilepath, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                Microsoft.Office.Interop.Excel.Worksheet oWorkSheet =
                    (Worksheet)oWorkBook.Worksheets["SaleswithInv"];
                // Cells on a Range are indexed relative to the range's top-left cell, so these
                // positions follow UsedRange rather than fixed sheet addresses.
                Microsoft.Office.Interop.Excel.Range range = oWorkSheet.UsedRange;


                // Writing starts at the third row of the used range, leaving the first two rows of
                // the template untouched.
                int indx = 3;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    range.Cells[indx, 1] = "Sales";
                    // IM_Date is parsed back from its string form using the current culture and
                    // rewritten in the dd-MMM-yy format.
                    range.Cells[indx, 2] = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString()).ToString("dd-MMM-yy");
                    range.Cells[indx, 3] = dt.Rows[i]["IM_InvoiceNo"].ToString();
                    range.Cells[indx, 4] = dt.Rows[i]["CustName"].ToString();
                    range.Cells[indx, 5] = dt.Rows[i]["GSTNo"].ToString();
                    range.Cells[indx, 6] = dt.Rows[i]["AD_City"].ToString();
                    // CustName is written to both column 4 and column 7. Columns 10, 16, 18, 19,
                    // 23, 25 and 26 keep whatever the template holds.
                    range.Cells[indx, 7] = dt.Rows[i]["CustName"].ToString();
                    range.Cells[indx, 8] = dt.Rows[i]["AD_Address1"].ToString();
                    range.Cells[indx, 9] = dt.Rows[i]["AD_Address2"].ToString();
                    range.Cells[indx, 11] = "Sales A/C - G";
                    range.Cells[indx, 12] = dt.Rows[i]["ItemName"].ToString();
                    range.Cells[indx, 13] = dt.Rows[i]["IT_InvQty"].ToString();
                    range.Cells[indx, 14] = dt.Rows[i]["IT_Rate"].ToString();
                    range.Cells[indx, 15] = dt.Rows[i]["UM_Unit"].ToString();
                    range.Cells[indx, 17] = dt.Rows[i]["IT_TaxablAmt"].ToString();
                    range.Cells[indx, 20] = dt.Rows[i]["IT_SGSTAmt"].ToString();
                    range.Cells[indx, 21] = dt.Rows[i]["IT_CGSTAmt"].ToString();
                    range.Cells[indx, 22] = dt.Rows[i]["IT_IGSTAmt"].ToString();
                    range.Cells[indx, 24] = dt.Rows[i]["IT_SubTotal"].ToString();
                    range.Cells[indx, 27] = dt.Rows[i]["HSNCode"].ToString();
                    indx++;
                }
                // Save writes to the copied destination file, never to the template in RptPath.
                oWorkBook.Save();
                wb.Close();
                MessageBox.Show("Exported successfully");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // The finally block runs on success, on error and on the early returns after Excel
                // starts. It turns alerts off so that closing raises no save prompt, closes the
                // workbooks and quits the Excel instance. When an early return happens before
                // Excel starts, both references are still null and nothing is done.
                if (wb != null)
                {
                    oExcelApp.DisplayAlerts = false;
                    wb.Close();
                }
                if (oExcelApp != null)
                {
                    oExcelApp.Quit();
                }
            }
        }

        /// <summary>
        /// Requires a GSTId setting. It then sorts the checked, visible rows according to the combo
        /// text and calls the matching data-layer method or report. After a generate or cancel, the
        /// grid is reloaded through FillGV(ObjInvoiceFilter).
        /// </summary>
        public void Generate_EInvoice()
        {
            int Id = 0;
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string fileEwayPath = Program.oGlobal.EwayPath;
            int TotalCount = 0;
            string Ids = "";
            string IRN = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                fileEwayPath = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    long tmpInvoiceId = 0;
                    if (dataGridView1.Rows[i].Visible)
                    {
                        string inv_no = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        // The IRN cell is read through Value.ToString, so a null cell throws. The
                        // exception reaches the caller, and btnPrintNew_Click's catch handles it.
                        IRN = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                        string EWay = inv_no + "_" + IRN;
                        fileEwayPath = fileEwayPath + EWay + ".pdf";
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            // For generation, rows that already have an IRN are unticked and
                            // skipped with a warning, while the remaining rows are still
                            // collected.
                            if (IRN != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + inv_no + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                continue;
                            }

                            tmpInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + tmpInvoiceId.ToString() + ",";
                            TotalCount = TotalCount + 1;
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // For cancellation, the first selected row without an IRN unticks
                            // itself and ends the whole method, even if other rows were already
                            // collected.
                            if (IRN == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + inv_no + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }

                            tmpInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + tmpInvoiceId.ToString() + ",";
                            TotalCount = TotalCount + 1;
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // For printing, rows without an IRN are unticked silently and left out
                            // of the report.
                            if (IRN == "")
                            {
                                dataGridView1[0, i].Value = false;
                                continue;
                            }

                            tmpInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + tmpInvoiceId.ToString() + ",";
                            TotalCount = TotalCount + 1;
                        }
                    }
                }
            }

            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                // An empty Ids string here means no selected row was eligible, so nothing is sent.
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The data-layer result is an int. The grid is reloaded whatever the result, but
                // the completion message appears only when the result is above 0.
                Id = Program.ObjInvoiceDL.Generate_EInvoice_Http(Ids);
                FillGV(ObjInvoiceFilter);
                if (Id > 0) { MessageBox.Show("E-Invoice Generation Process Completed"); }
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                // Confirmation is asked before the count is checked. If more than one eligible row
                // was collected, the cancel is refused and nothing is sent.
                if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (TotalCount > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (Ids.Length > 0)
                        {
                            Ids = Ids.Substring(0, Ids.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The selected id is sent together with the literal "I" as the second
                        // argument.
                        Id = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(Ids, "I");
                        FillGV(ObjInvoiceFilter);
                        if (Id > 0) { MessageBox.Show("E-Invoice Generation Process Completed"); }
                    }
                }
                else
                {
                    return;
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    return;
                }
                // The selected ids go to the shared report printer; the report is chosen there
                // from cmbPrintList.Text.
                Print_EwayBill_Einvoice(Ids, "0");
            }
        }

        /// <summary>
        /// Follows the same pattern as Generate_EInvoice but works on IM_StrInvno and
        /// IM_EwayBillNo, and adds a GeneratePDF mode that opens PDFs already on disk.
        /// </summary>
        public void Generate_EwayBill()
        {
            int Id = 0;
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string fileEwayPath = Program.oGlobal.EwayPath;
            int TotalCount = 0;
            string Ids = "";
            string EwayBillNo = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                fileEwayPath = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    long tmpInvoiceId = 0;
                    if (dataGridView1.Rows[i].Visible)
                    {
                        string inv_no = dataGridView1["IM_StrInvno", i].Value.ToString();
                        // EwayBillNo keeps its value after the loop. In cancel mode, any selected
                        // row without a number ends the method, so when exactly one row is
                        // collected, the last value read belongs to that row. That value is what
                        // the cancel call receives.
                        EwayBillNo = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                        string EWay = inv_no + "_" + EwayBillNo;
                        // The PDF path is EwayPath followed by invoice number, underscore and bill
                        // number. For example, invoice "A12" with bill "999" gives EwayPath +
                        // "A12_999.pdf".
                        fileEwayPath = fileEwayPath + EWay + ".pdf";
                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            if (EwayBillNo != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + inv_no + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                continue;
                            }
                            tmpInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + tmpInvoiceId.ToString() + ",";
                            TotalCount = TotalCount + 1;
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            if (EwayBillNo == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + inv_no + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }

                            tmpInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + tmpInvoiceId.ToString() + ",";
                            TotalCount = TotalCount + 1;
                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // When the PDF already exists, it is opened with the shell's default
                            // program and the row is not sent again. Rows that have a bill number
                            // but no file are collected so the PDF can be generated.
                            if (File.Exists(fileEwayPath))
                            {
                                Process.Start(fileEwayPath);
                            }
                            else
                            {
                                if (EwayBillNo == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + inv_no + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    continue;
                                }
                                else
                                {
                                    tmpInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    Ids = Ids + tmpInvoiceId.ToString() + ",";
                                    TotalCount = TotalCount + 1;
                                }
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // Rows without a bill number are unticked silently and left out of the
                            // e-way bill report.
                            if (EwayBillNo == "")
                            {
                                dataGridView1[0, i].Value = false;
                                continue;
                            }
                          
                            tmpInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + tmpInvoiceId.ToString() + ",";
                            TotalCount = TotalCount + 1;
                        }
                    }
                }
            }

            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Id = Program.ObjInvoiceDL.Generate_EwayBill_Http(Ids);
                FillGV(ObjInvoiceFilter);
                if (Id > 0) { MessageBox.Show("Done"); }
            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // Unlike the e-invoice cancel, no confirmation is asked. More than one collected
                // row refuses the cancel.
                if (TotalCount > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (Ids.Length > 0)
                    {
                        Ids = Ids.Substring(0, Ids.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The cancel call receives both the single id and the bill number kept from
                    // the loop.
                    Id = Program.ObjInvoiceDL.Cancel_EwayBill_Http(Ids, EwayBillNo);
                    FillGV(ObjInvoiceFilter);
                    if (Id > 0) { MessageBox.Show("Done"); }
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    return;
                }
                // The return value of the PDF call is not checked. The grid is reloaded in every
                // case.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(Ids);
                FillGV(ObjInvoiceFilter);
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    return;
                }
                Print_EwayBill_Einvoice(Ids, "0");
            }
        }
        /// <summary>
        /// Chooses the report from cmbPrintList.Text: the ship-to text gives
        /// rptEwaybill_shipto.rpt, "E-Invoice-Print" gives rptEInvoicebill.rpt, and any other text
        /// gives rptEwaybill.rpt. It then passes the ids, the GST number, the firm name and a place
        /// string to the report.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                string strRPTName = "rptEwaybill.rpt";
                if( cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    strRPTName = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    strRPTName = "rptEInvoicebill.rpt";
                }
                rptViewer f = new rptViewer();
                List<AmisysItem> pramlist = new List<AmisysItem>();
                f.ReportName = strRPTName;
                f.ReportPath = Program.oGlobal.RptPath;
                // The place is built as "City,State-Pincode" from the global settings.
                string place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                pramlist.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                pramlist.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                pramlist.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                pramlist.Add(new AmisysItem("Place", 0, place, 0));
                f.ParameterList = pramlist;
                // Email here depends on MailId from the customer lookup in btnPrintNew_Click.
                if (chkEmail.Checked)
                {
                    f.blnmail = true;
                    f.ToEmail = MailId;
                    f.Load_Function();
                }
                else
                {
                    f.Show();
                }
            }
            catch (System.Exception ex)
            {
                // Errors raised while building or showing the report are shown and logged in the
                // same format as the other handlers.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
