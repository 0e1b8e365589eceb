/*
 * Turns the invoice rows ticked in dataGridView1 into report output, and drives e-way bill
 * generation, cancellation, PDF creation and printing for those rows. Most methods walk the grid,
 * keep rows whose column 0 box is ticked and that are visible, and join their IM_Id values into a
 * comma-separated id string. That string either goes straight to rptViewer as a report parameter,
 * or goes to an ObjInvoiceDL call that fills a report table, which rptViewerCustomer then reads
 * with the machine id as its parameter. The text of cmbPrintList picks the report file and the
 * branch taken, while chkEmail, chkWhatsapp and chkPrintPreview pick how the output is delivered.
 * Several print methods untick every row and clear chkSelectAll once output starts, and the filter
 * events reload the grid through Fill_InviceGridView.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using ABM_6.Reports.Master;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    partial class frmGInvoiceDressOrderRetailList
    {
        /// <summary>
        /// Splits the ticked visible rows into two id lists by the text in column 5, then builds up
        /// to two reports. Invoice rows go to rptname with the full parameter set, and "reference"
        /// rows go to rptname2 with three parameters. Example: ticked rows with IM_Id 7 (blank
        /// column 5), 9 ("reference") and 12 (blank) give strIds "7,12" and strrreference "9", so
        /// two reports are produced one after the other.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "";
                string strrreference = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime Todate = amPeriod.ToDate;
                // The two id arrays are sized from the grid's row count minus one, and each
                // array's index moves forward once per row kept for that list.
                int rowcount = dataGridView1.Rows.Count - 1;
                int intInvoice = 0;
                int intreference = 0;
                long[] intid = new long[rowcount];
                long[] intrefId = new long[rowcount];

                for (int row = 0; row < dataGridView1.Rows.Count; row++)
                {
                    // Column 0 holds the tick box; Convert.ToBoolean reads a null cell as false,
                    // and it also reads the 0 written by the reset loop at the end as false.
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        long strSno = 0;

                        // A hidden row is skipped even when it is ticked, so rows hidden by
                        // filtering never reach a report.
                        if (dataGridView1.Rows[row].Visible)
                        {
                            // The null check runs first, so a row with an empty column 5 counts as
                            // an invoice and never as a reference.
                            if (dataGridView1[5, row].Value != null && dataGridView1[5, row].Value.ToString() == "reference")
                            {
                                // long.Parse throws on an empty or non-numeric IM_Id; the outer
                                // catch then shows and logs the error, and no report is built for
                                // any row.
                                strSno = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                                strrreference = strrreference + strSno.ToString() + ",";
                                intrefId[intreference] = strSno;
                                intreference += 1;
                            }
                            else
                            {
                                strSno = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                                strIds = strIds + strSno.ToString() + ",";
                                intid[intInvoice] = strSno;
                                intInvoice += 1;
                            }
                        }
                    }

                }
                // The if-branch is empty; only the else matters: when no ticked visible row was
                // found, a warning is shown and the method returns before any report is built.
                if (intInvoice > 0 || intreference > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    // Drops the trailing comma left by the loop, so "7,12," becomes "7,12".
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                if (strrreference.Length > 0)
                {
                    strrreference = strrreference.Substring(0, strrreference.Length - 1);
                }
                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise; the
                // starting value is always overwritten.
                string strHeader = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }

                // PymtDaysFlag follows chkWithPymtDays in the same way, and only the invoice
                // report receives it.
                string strpymtdays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strpymtdays = "Y";
                }
                else
                {
                    strpymtdays = "N";
                }
                // The defaults are used when cmbPrintList matches none of the names below. Some
                // choices set only rptname, so rptname2 keeps "OPReferenceList1.rpt". For example,
                // "Till Date Cust Due List" gives rptTillDateCustomerDueList.rpt for invoices and
                // OPReferenceList1.rpt for references. The two "Agent Comm" choices use the same
                // file for both lists.
                string rptname = "", rptname2 = "";
                rptname = "rptInvoiceList.rpt";
                rptname2 = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptname = "rptCustomerWiseSummary.rpt";
                    rptname2 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptname = "rptAgentWiseSummary.rpt";
                    rptname2 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    rptname = "rptCustDueList.rpt";
                    rptname2 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    rptname = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    rptname = "rptCustDueListL.rpt";
                    rptname2 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    rptname = "rptAgentWiseDueList.rpt";
                    rptname2 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rptname = "AgentCustSummary1.rpt";
                    rptname2 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    rptname = "AgentSummary1.rpt";
                    rptname2 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    rptname = "GSTCommissionBillList.rpt";
                    rptname2 = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    rptname = "GSTCommissionBillSummary.rpt";
                    rptname2 = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    rptname = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    rptname = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    rptname = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    rptname = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "BillWise Interest")
                {
                    rptname = "rptSalesBillWiseInterest.rpt";
                }
                // ToShortDateString uses the current culture, so the header's date format follows
                // the machine's settings.
                string strheadername = "From :  " + FromDate.ToShortDateString() + "   To :  " + Todate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer ViewrptInvoiceList = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> objCollection = new List<AmisysItem>();
                // The invoice report is built only when at least one non-reference row was
                // collected; with references alone, only the second block runs.
                if (strIds.Length > 0)
                {
                    ViewrptInvoiceList.ReportName = rptname;
                    ViewrptInvoiceList.ReportPath = Program.oGlobal.RptPath;

                    objCollection.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                    objCollection.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    objCollection.Add(new AmisysItem("PymtDaysFlag", 0, strpymtdays, 0));
                    objCollection.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    objCollection.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    objCollection.Add(new AmisysItem("Header", 0, strheadername, 0));
                    // Despite its name, dtpFromDate holds the period's end date; it is formatted
                    // with the fixed yyyy-MM-dd pattern, unlike the culture-dependent header text.
                    DateTime dtpFromDate = amPeriod.ToDate;
                    string TransactionDate = dtpFromDate.ToString("yyyy-MM-dd");
                    objCollection.Add(new AmisysItem("Todate", 0, TransactionDate.ToString(), 0));
                    // HeaderName is the fixed text "CUSTOMER DUE LIST", whichever report
                    // cmbPrintList selected.
                    string strheadername1 = "CUSTOMER DUE LIST";
                    objCollection.Add(new AmisysItem("HeaderName", 0, strheadername1, 0));
                    string bankcashid;
                    bankcashid = "";
                    // GetIds receives the bank group id and the cash group id joined by a comma,
                    // and its result is passed on unchanged as BankAccIds.
                    bankcashid = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank + "," + Program.oGlobal.GrpCash);
                    objCollection.Add(new AmisysItem("BankAccIds", 0, bankcashid, 0));
                    objCollection.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    objCollection.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    objCollection.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    objCollection.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    objCollection.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    objCollection.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                    ViewrptInvoiceList.ParameterList = objCollection;

                    // Delivery is exclusive: email takes precedence over WhatsApp, and WhatsApp
                    // over showing the viewer on screen, so each report goes out by one path only.
                    if (chkEmail.Checked == true)
                    {
                        ViewrptInvoiceList.blnmail = true;
                        ViewrptInvoiceList.ToEmail = MailId;
                        ViewrptInvoiceList.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string filename = "";

                        // If the dialog is cancelled, nothing is exported or sent.
                        SaveFileDialog savePDFDialog = new SaveFileDialog();
                        savePDFDialog.Title = "Save PDF Files";

                        // Only set where and the file name the user has chosen.
                        if (savePDFDialog.ShowDialog() == DialogResult.OK)
                        {
                            // Get the full path name including the extension.
                            filename = savePDFDialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? savePDFDialog.FileName : savePDFDialog.FileName + ".pdf";
                        }
                        else
                            return;
                        // This point is reached only after the dialog is confirmed. Cancelling
                        // returns from the whole method, which also skips the reference report and
                        // the untick loop. A chosen name without a .pdf ending gets one: "list"
                        // becomes "list.pdf", while "list.PDF" is kept as it is.
                        ViewrptInvoiceList.FileName = filename;
                        ViewrptInvoiceList.blnwhatapp = true;
                        ViewrptInvoiceList.ToNumber = WhatsAppNo;
                        ViewrptInvoiceList.Load_Function();
                    }
                    else
                    {
                        ViewrptInvoiceList.Show();
                    }

                }

                // The reference report gets a new viewer and a new parameter list, so none of the
                // invoice parameters carry over; it receives only HeaderVisible, the reference ids
                // and CurrentYear.
                if (strrreference.Length > 0)
                {
                    ViewrptInvoiceList = new ABM_6.Reports.Master.rptViewer();
                    ViewrptInvoiceList.ReportName = rptname2;
                    ViewrptInvoiceList.ReportPath = Program.oGlobal.RptPath;
                    objCollection = new List<AmisysItem>();

                    objCollection.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                    objCollection.Add(new AmisysItem("strIds1", 0, strrreference, 0));
                    objCollection.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                    ViewrptInvoiceList.ParameterList = objCollection;

                    if (chkEmail.Checked == true)
                    {
                        ViewrptInvoiceList.blnmail = true;
                        ViewrptInvoiceList.ToEmail = MailId;
                        ViewrptInvoiceList.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string filename = "";

                        // This is a second save dialog, so with both lists present WhatsApp asks
                        // twice. Cancelling here returns after the invoice report has already been
                        // sent, and the rows stay ticked.
                        SaveFileDialog savePDFDialog = new SaveFileDialog();
                        savePDFDialog.Title = "Save PDF Files";

                        // Only set where and the file name the user has chosen.
                        if (savePDFDialog.ShowDialog() == DialogResult.OK)
                        {
                            // Get the full path name including the extension.
                            filename = savePDFDialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? savePDFDialog.FileName : savePDFDialog.FileName + ".pdf";
                        }
                        else
                            return;
                        ViewrptInvoiceList.FileName = filename;
                        ViewrptInvoiceList.blnwhatapp = true;
                        ViewrptInvoiceList.ToNumber = WhatsAppNo;
                        ViewrptInvoiceList.Load_Function();
                    }
                    else
                    {
                        ViewrptInvoiceList.Show();
                    }
                }
                // Clears every tick once output has started, and writes 0, which the tick test
                // above reads as false.
                chkSelectAll.Checked = false;
                for (int row = 0; row < dataGridView1.Rows.Count; row++)
                {
                    dataGridView1[0, row].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form name ~ method name() : exception message
                // Source : exception source"; it is shown to the user and then written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes one pass over the ticked visible rows and checks each row's IM_EwayBillNo against
        /// the rule of the mode chosen in cmbPrintList, collecting the ids that pass. It then runs
        /// that mode's ObjInvoiceDL call or report once for all collected ids. The method has no
        /// try/catch, so an exception from a grid cell or a data call leaves it to the caller.
        /// </summary>
        public void Generate_EwayBill()
        {
            int rowsAffected=0;
            // Nothing is read from the grid unless a GSTId setting exists; both null and empty
            // stop the method here.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string filepath = Program.oGlobal.EwayPath;
            int totalcount = 0;
            string strIds = "" , strEwayBillNo="";
            string filename = "";
            for (int row = 0; row < dataGridView1.Rows.Count; row++)
            {
                // filepath is rebuilt from EwayPath for every row, so file names from earlier rows
                // never pile up. The path is EwayPath + invoice number + "_" + e-way bill number +
                // ".pdf" with no separator added. For example, invoice "A12" with no bill number
                // gives EwayPath followed by "A12_.pdf".
                filepath = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, row].Value))
                {
                    long strSno = 0;

                    if (dataGridView1.Rows[row].Visible)
                    {
                        // ToString is called on the cell values directly, so these two columns
                        // must not hold null for a ticked visible row.
                        filename = dataGridView1["IM_StrInvno", row].Value.ToString();
                        strEwayBillNo = dataGridView1["IM_EwayBillNo", row].Value.ToString();
                        string strfilename = filename + "_" + strEwayBillNo;
                        filepath = filepath + strfilename + ".pdf";


                        // Generate mode: a row that already has a bill number gets a warning, is
                        // unticked and skipped, while the remaining rows continue to be collected.
                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            if (strEwayBillNo != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + filename + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, row].Value = false;
                                continue;
                            }
                            else
                            {
                                strSno = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                                strIds = strIds + strSno.ToString() + ",";
                                totalcount += 1;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // Cancel mode: the first ticked row without a bill number ends the
                            // whole method at once, so no cancellation is sent for any row.
                            if (strEwayBillNo == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + filename + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, row].Value = false;
                                return;
                               
                            }
                            else
                            {
                                strSno = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                                strIds = strIds + strSno.ToString() + ",";
                                totalcount += 1;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // PDF mode: when the file for this row already exists, it is opened
                            // with its associated program and the row is not collected. Otherwise
                            // a bill number is needed before the row is queued for PDF creation.
                            if (System.IO.File.Exists(filepath))
                            {
                                System.Diagnostics.Process.Start(filepath);
                            }
                            else
                            {
                                if (strEwayBillNo == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + filename + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, row].Value = false;
                                }
                                else
                                {
                                    strSno = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                                    strIds = strIds + strSno.ToString() + ",";
                                    totalcount += 1;
                                }
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // Both print modes untick a row without a bill number without any
                            // message, and print only the rows that have one.
                            if (strEwayBillNo == "")
                            {
                                dataGridView1[0, row].Value = false;
                            }
                            else
                            {
                                strSno = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                                strIds = strIds + strSno.ToString() + ",";
                                totalcount += 1;
                            }
                        }
                    }
                }
            }

            // The grid is reloaded through FillGV after the call whatever the result, and "Done"
            // appears only when rowsAffected is positive.
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }
                rowsAffected= Program.ObjInvoiceDL.Generate_EwayBill_Http(strIds);
                FillGV(ObjInvoiceFilter);
                if (rowsAffected > 0)
                {
                    MessageBox.Show("Done");
                }
                
            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // Exactly one row is allowed. With one row collected, strEwayBillNo still holds
                // that row's number, because any other ticked visible row would either have been
                // counted or have ended the method.
                if (totalcount > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                rowsAffected = Program.ObjInvoiceDL.Cancel_EwayBill_Http(strIds, strEwayBillNo);
                FillGV(ObjInvoiceFilter);
                if (rowsAffected > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                // When every ticked row either opened an existing file or lacked a number, there
                // is nothing to create and the method returns without a message.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    return;
                }
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(strIds);
                FillGV(ObjInvoiceFilter);
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    return;
                }
                // The id list has its trailing comma removed before it is handed to the print
                // method with strtype "0".
                Print_EwayBill_Einvoice(strIds, "0");
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// Prints e-way bill or e-invoice documents for a comma-separated id list. The report file
        /// is chosen by cmbPrintList: "E-WayBill(ShipTo)-Print" and "E-Invoice-Print" each have
        /// their own file, and any other text uses rptEwaybill.rpt. The company's GST number, name
        /// and place go along as parameters. Output is emailed when chkEmail is ticked and
        /// otherwise shown on screen; this method has no WhatsApp branch. Errors are caught, shown
        /// and logged.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds,string strtype)
        {
            try
            {
                string rptname = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    rptname = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    rptname = "rptEInvoicebill.rpt";
                }
               
                ABM_6.Reports.Master.rptViewer ViewrptInvoiceList = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> objCollection = new List<AmisysItem>();

                ViewrptInvoiceList.ReportName = rptname;
                ViewrptInvoiceList.ReportPath = Program.oGlobal.RptPath;
                // Place is built as "city,state-pincode" from the company settings.
                string rptheader2 = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                objCollection.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                objCollection.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                objCollection.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                objCollection.Add(new AmisysItem("Place", 0, rptheader2, 0));
                ViewrptInvoiceList.ParameterList = objCollection;
                if (chkEmail.Checked == true)
                {
                    ViewrptInvoiceList.blnmail = true;
                    ViewrptInvoiceList.ToEmail = MailId;
                    ViewrptInvoiceList.Load_Function();
                }
                else
                {
                    ViewrptInvoiceList.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one invoice list report and passes both id arrays to the viewer. Rows marked
        /// "reference" in column 5 go into strIds, which becomes the strIds1 parameter and fills
        /// intRefid. All other ticked visible rows go into strrreference and fill intid. Example:
        /// ticked rows 7 (blank) and 9 ("reference") give strIds "9", strrreference "7", intRefid
        /// starting with 9 and intid starting with 7.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds = "";
                string strrreference = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime Todate = amPeriod.ToDate;
                int rowcount = dataGridView1.Rows.Count - 1;
                int intInvoice = 0;
                int intreference = 0;
                long[] intid = new long[rowcount];
                long[] intrefId = new long[rowcount];

                for (int row = 0; row < dataGridView1.Rows.Count; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        long strSno = 0;

                        if (dataGridView1.Rows[row].Visible)
                        {
                            if (dataGridView1[5, row].Value != null && dataGridView1[5, row].Value.ToString() == "reference")
                            {
                                strSno = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                                intrefId[intreference] = strSno;
                                strIds = strIds + strSno.ToString() + ",";
                                intreference += 1;
                            }
                            else
                            {
                                strSno = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                                intid[intInvoice] = strSno;
                                strrreference = strrreference + strSno.ToString() + ",";
                                intInvoice += 1;
                            }
                        }
                    }

                }
                if (intInvoice > 0 || intreference > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Unlike Print_InvoiceListNew, an empty list becomes "0" here, so strIds1 is never
                // an empty string.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                { strIds = "0"; }
                if (strrreference.Length > 0)
                {
                    strrreference = strrreference.Substring(0, strrreference.Length - 1);
                }
                else
                { strrreference = "0"; }
                string strHeader = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }

                string strpymtdays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strpymtdays = "Y";
                }
                else
                {
                    strpymtdays = "N";
                }

                ABM_6.Reports.Master.rptViewer ViewrptInvoiceList = new ABM_6.Reports.Master.rptViewer();
                ViewrptInvoiceList.ReportName = "rptInvoiceList.rpt";
                // Only the two summary choices change the report; every other cmbPrintList value
                // uses rptInvoiceList.rpt.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    ViewrptInvoiceList.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    ViewrptInvoiceList.ReportName = "rptAgentWiseSummary.rpt";
                }
                string strheadername = "From :  " + FromDate.ToShortDateString() + "   To :  " + Todate.ToShortDateString();
                ViewrptInvoiceList.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> objCollection = new List<AmisysItem>();
                objCollection.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                objCollection.Add(new AmisysItem("strIds1", 0, strIds, 0));
                objCollection.Add(new AmisysItem("PymtDaysFlag", 0, strpymtdays, 0));
                objCollection.Add(new AmisysItem("OrderBy", 0, "D", 0));
                objCollection.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                objCollection.Add(new AmisysItem("Header", 0, strheadername, 0));

                ViewrptInvoiceList.ParameterList = objCollection;
                // The arrays are passed at their full size; slots after the last kept row stay 0.
                ViewrptInvoiceList.intid = intid;
                ViewrptInvoiceList.intRefid = intrefId;


                // The report is always shown on screen; the email and WhatsApp boxes are not read
                // in this method.
                ViewrptInvoiceList.Show();
                chkSelectAll.Checked = false;
                for (int row = 0; row < dataGridView1.Rows.Count; row++)
                {
                    dataGridView1[0, row].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Fills the report table from the ticked visible rows in two passes and then prints or
        /// previews an invoice list that rptViewerCustomer reads by machine id. Rows whose column 1
        /// background is LightYellow are sent to Insert_DataFromReference_In_RptInvoice, and only
        /// when chkShowreference is ticked. All other rows are always sent to
        /// Insert_Data_In_RptInvoice.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                string rptname = "";
                List<long> Invoiceid = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                // With no current row, row.Index throws, and the catch below reports it; intRow
                // keeps the current row's index in a form field.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // This call runs before both inserts and before the selection check, so it also
                // runs when nothing is ticked and the method then returns.
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string strIds = "";
                int selcount = 0;
                strIds = "";
               
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < rowcount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long strSno = 0;

                            // The match compares the colours' strings, so only a cell painted with
                            // the named LightYellow colour counts; an equal ARGB value gives a
                            // different string.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    strSno = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + strSno.ToString() + ",";
                                    selcount += 1;
                                }
                            }
                        }
                    }
                    // selcount is shared by both passes, so the warning further down appears only
                    // when neither pass found a row.
                    if (selcount > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        ret = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                // The second pass always takes ticked visible rows that are not yellow. With
                // chkShowreference unticked, yellow rows are simply left out.
                strIds = "";
                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long strSno = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                strSno = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + strSno.ToString() + ",";
                                selcount += 1;
                            }
                        }
                    }
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    ret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }
                // This check comes after both inserts, so with nothing selected the table has
                // already been cleared when the warning shows.
                if (selcount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer ViewrptInvoiceList = new ABM_6.Reports.Master.rptViewerCustomer();
                // "Cust Due List" uses InvoiceList.rpt, and every other choice uses
                // CustWiseInvoiceList.rpt; rptname holds the same name for the direct-print call.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    ViewrptInvoiceList.ReportName = "InvoiceList.rpt";
                    rptname = "InvoiceList.rpt";
                }
                else
                {
                    ViewrptInvoiceList.ReportName = "CustWiseInvoiceList.rpt";
                    rptname = "CustWiseInvoiceList.rpt";
                }
                ViewrptInvoiceList.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only the first slot is filled, with the
                // machine id in both the direct-print and preview paths.
                ViewrptInvoiceList.ParameterFieldCount = 3;
                string[] arrType = new string[10];
                arrType[0] = Program.oGlobal.MacId.ToString();

                // Without preview, the static direct-print call receives the report name, path,
                // field count and arrType. The else-if is simply the opposite case, so exactly one
                // path runs.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 3, arrType);
                }
                else if (chkPrintPreview.Checked)
                {
                    ViewrptInvoiceList.item[0] = Program.oGlobal.MacId.ToString();
                    ViewrptInvoiceList.Show();

                }
                int rowcount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowcount1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints SalesRegister.rpt for the selected invoices. Get_Selected_Invoices returns the id
        /// string and sets selcount through ref. Unlike btnInvoiceList1_Click, the selection is
        /// checked before the report table is cleared and refilled, so an empty selection changes
        /// nothing. It then prints directly or shows a preview, and unticks every row.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                string rptname = "", strInvTypeOpt = "";
                List<long> Invoiceid = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                string strIds = "";
                int selcount = 0;
                strIds = Get_Selected_Invoices(ref selcount);
                if (selcount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                strInvTypeOpt = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // The form's Originaldup field is set to "Original" before the table is filled.
                Originaldup = "Original"; 
                ret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);

                ABM_6.Reports.Master.rptViewerCustomer ViewrptInvoiceList = new ABM_6.Reports.Master.rptViewerCustomer();

                ViewrptInvoiceList.ReportName = "SalesRegister.rpt";
                rptname = "SalesRegister.rpt";

                ViewrptInvoiceList.ReportPath = Program.oGlobal.RptPath;
                ViewrptInvoiceList.ParameterFieldCount = 3;
                string[] arrType = new string[10];
                arrType[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 3, arrType);
                }
                else if (chkPrintPreview.Checked)
                {
                    ViewrptInvoiceList.item[0] = Program.oGlobal.MacId.ToString();

                    ViewrptInvoiceList.Show();

                }
                int rowcount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowcount1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid reloads only while FilterFlag is "T"; any other value leaves the grid as it is
        /// when the combo changes.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T") { Fill_InviceGridView(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a due list for one party over the period, without reading the grid. When
        /// cmbFilter reads "Customer", it sends type "C" with the customer list's selected id, and
        /// for any other text it sends type "A" with the agent list's selected id. The table is
        /// cleared, filled by Insert_DueData_In_RptInvoiceNew with the period's dates, and
        /// CustomerDueList.rpt is shown keyed by the machine id.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string type = "";
                long CoaId = 0;

                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    type = "C";
                    CoaId = alstFilter.SelId;
                }
                else
                {
                    type = "A";
                    CoaId = alstagent.SelId;

                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(CoaId, type, this.amPeriod.FromDate, this.amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer ViewrptInvoiceList = new ABM_6.Reports.Master.rptViewerCustomer();

                ViewrptInvoiceList.ReportName = "CustomerDueList.rpt";

                ViewrptInvoiceList.ReportPath = Program.oGlobal.RptPath;
                ViewrptInvoiceList.ParameterFieldCount = 3;
                ViewrptInvoiceList.item[0] = Program.oGlobal.MacId.ToString();


                ViewrptInvoiceList.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Uses the same FilterFlag "T" gate as cmbSales, so paid-type changes reload the grid only
        /// while filtering is enabled.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T") { Fill_InviceGridView(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same steps as btnDueList_Click, including the customer-or-agent choice from
        /// cmbFilter, but shows AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string type = "";
                long CoaId = 0;

                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    type = "C";
                    CoaId = alstFilter.SelId;
                }
                else
                {
                    type = "A";
                    CoaId = alstagent.SelId;

                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(CoaId, type, this.amPeriod.FromDate, this.amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer ViewrptInvoiceList = new ABM_6.Reports.Master.rptViewerCustomer();

                ViewrptInvoiceList.ReportName = "AgentDueList.rpt";

                ViewrptInvoiceList.ReportPath = Program.oGlobal.RptPath;
                ViewrptInvoiceList.ParameterFieldCount = 3;
                ViewrptInvoiceList.item[0] = Program.oGlobal.MacId.ToString();


                ViewrptInvoiceList.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The grid reloads on every text change, without the FilterFlag check that the combo
        /// handlers use.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
