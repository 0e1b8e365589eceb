/*
 * Runs the actions offered on an invoice list grid. It scans the grid for rows that are checked
 * and visible and gathers their IM_Id values into a comma-separated string. Depending on the text
 * of cmbPrintList, it passes that string to Program.ObjInvoiceDL to generate, cancel or create
 * PDFs for e-invoices and e-way bills, or to rptViewer to show, email or send reports by WhatsApp.
 * In each action method the combo text picked before the call decides both which rows qualify
 * during the scan and which action runs after it. The combo-box filter handlers reload the grid
 * through Fill_InviceGridView only while FilterFlag is "T", while the city and transport text
 * filters reload it on every change, and the key-press handlers limit numeric input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Weldano;
using ABM6_Item;
using Newtonsoft.Json;
using ABM6_Invoice;
using ABM_6.Reports.Master;
using System.Data.SqlClient;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRESList : Form
    {
        /// <summary>
        /// Works in two passes: the loop checks each selected row against the current cmbPrintList
        /// mode and keeps the ids of rows that fit, and the branch after the loop runs one
        /// data-layer call or a print for all kept ids together. Rows that do not fit are unchecked
        /// so the grid shows what was actually sent.
        /// </summary>
        public void Generate_EInvoice()
        {

            int Result = 0;
            // A missing or empty GSTId stops the method before any row is read, so nothing is sent
            // or changed.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string FullFileName = Program.oGlobal.EwayPath;
            int TotGPSelCount = 0;
            string EwayIdsS = ""; string EInvoiceIRN = ""; 
            // Column 0 holds the row's selection checkbox; every row is examined, but only checked
            // and visible ones contribute ids.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                FullFileName = Program.oGlobal.EwayPath;
                // Convert.ToBoolean returns false for a null cell value, so a row whose checkbox
                // was never touched counts as unselected.
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    long TmpId = 0;
                    // Rows hidden by a filter are skipped even if they are still checked from an
                    // earlier selection.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        string InvNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        EInvoiceIRN = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                        // The IM_EInvoiceIRN column holding an empty string means no e-invoice
                        // exists yet; each mode below branches on that test.
                        string fullname = InvNo + "_" + EInvoiceIRN;
                        FullFileName = FullFileName + fullname + ".pdf";
                        if(cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            // In generate mode a row that already has an IRN is reported and
                            // unchecked, and the scan moves on to the next row, so one duplicate
                            // does not block the others.
                            if(EInvoiceIRN != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + InvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                TmpId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                // Each kept id is followed by a comma, for example ids 12 and 15
                                // give "12,15,"; the comma at the end is removed after the loop.
                                EwayIdsS = EwayIdsS + TmpId.ToString() + ",";
                                TotGPSelCount = TotGPSelCount + 1;
                            }
                        }
                        else if(cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // In cancel mode, one selected row without an IRN ends the whole
                            // method at once, so no cancel call is made for any row.
                            if (EInvoiceIRN == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + InvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            else
                            {
                                TmpId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                EwayIdsS = EwayIdsS + TmpId.ToString() + ",";
                                TotGPSelCount = TotGPSelCount + 1;
                            }
                        }
                        else if(cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // In print mode, rows without an IRN are unchecked quietly and left
                            // out of the print.
                            if (EInvoiceIRN == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                TmpId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                 EwayIdsS = EwayIdsS + TmpId.ToString() + ",";
                                TotGPSelCount = TotGPSelCount + 1;
                            }
                               
                        }
                        
                    }
                }
            }
            // The ids are acted on only after the full scan, so one call covers every kept row.
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (EwayIdsS.Length > 0)
                {
                    // Removes the final comma, turning "12,15," into "12,15".
                    EwayIdsS = EwayIdsS.Substring(0, EwayIdsS.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The grid is reloaded with the current filter whatever the result, so updated IRN
                // values appear; the completion message is shown only for a positive result.
                Result = Program.ObjInvoiceDL.Generate_EInvoice_Http(EwayIdsS);
                FillGV(ObjInvoiceFilter);
                if(Result > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }    
            }
            else if(cmbPrintList.Text == "E-Invoice-Cancel")
            {
                // Cancel needs an explicit Yes; answering No returns without touching the
                // selection.
                if (System.Windows.Forms.MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Only a single invoice may be cancelled per call; with two kept rows the
                    // warning is shown and no call is made.
                    if (TotGPSelCount > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (EwayIdsS.Length > 0)
                        {
                            EwayIdsS = EwayIdsS.Substring(0, EwayIdsS.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The list of kept ids goes to the cancel call together with the fixed
                        // flag "I".
                        Result = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(EwayIdsS, "I");
                        FillGV(ObjInvoiceFilter);
                        if (Result > 0)
                        {
                            MessageBox.Show("E-Invoice Generation Process Completed");
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                // Printing with no eligible rows returns without any message.
                if (EwayIdsS.Length > 0)
                {
                    EwayIdsS = EwayIdsS.Substring(0, EwayIdsS.Length - 1);
                }
                else
                {
                    return;
                }
                // Print_EwayBill_Einvoice picks the report from cmbPrintList, which is
                // "E-Invoice-Print" here, so the e-invoice report is used.
                Print_EwayBill_Einvoice(EwayIdsS, "0");
            }
        }

        /// <summary>
        /// Follows the same scan-then-act pattern as Generate_EInvoice but for e-way bills, reading
        /// IM_StrInvno and IM_EwayBillNo. It adds a PDF mode that opens an existing file or
        /// requests one, and print modes for the standard and ship-to reports.
        /// </summary>
        public void Generate_EwayBill()
        {
            int Result = 0;
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            string FullFileName = Program.oGlobal.EwayPath;
            int TotGPSelCount = 0;
            string EwayIdsS = "";
            string EwayGenNo = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // The path is reset to the base folder for every row, so the file name is built
                // fresh each time. For example, InvNo "A12" and EwayGenNo "3456" give the base
                // path followed by "A12_3456.pdf". Without the reset, the second row's name would
                // be appended to the first one's.
                FullFileName = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    long TmpId = 0;
                    if (dataGridView1.Rows[i].Visible == true)
                    {                       
                        string InvNo = dataGridView1["IM_StrInvno", i].Value.ToString();
                        EwayGenNo = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                        string fullname = InvNo + "_" + EwayGenNo;
                        FullFileName = FullFileName + fullname + ".pdf";
                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            // An existing e-way bill number means this row is already done; it is
                            // reported and unchecked, and the scan continues.
                            if (EwayGenNo != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + InvNo + " ","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                TmpId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                EwayIdsS = EwayIdsS + TmpId.ToString() + ",";
                                TotGPSelCount = TotGPSelCount + 1;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // As with e-invoice cancel, a selected row without an e-way bill
                            // number aborts the whole method before any call.
                            if (EwayGenNo == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + InvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            else
                            {
                                TmpId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                EwayIdsS = EwayIdsS + TmpId.ToString() + ",";
                                TotGPSelCount = TotGPSelCount + 1;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // If the PDF for this row already exists on disk, it is opened through
                            // the shell, and the row is not queued for the PDF request below.
                            if (System.IO.File.Exists(FullFileName))
                            {
                                System.Diagnostics.Process.Start(FullFileName);
                            }
                            else
                            {
                                // A row with no PDF and no e-way bill number cannot produce a PDF,
                                // so it is unchecked; rows that have a number are queued so their
                                // PDF can be requested.
                                if (EwayGenNo == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + InvNo + " ","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    TmpId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    EwayIdsS = EwayIdsS + TmpId.ToString() + ",";
                                    TotGPSelCount = TotGPSelCount + 1;
                                }
                            }
                        }
                        else if(cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // Both print modes share this test; only rows with an e-way bill
                            // number are kept.
                            if (EwayGenNo == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                TmpId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                EwayIdsS = EwayIdsS + TmpId.ToString() + ",";
                                TotGPSelCount = TotGPSelCount + 1;
                            }
                        }   
                        
                    }
                }
            }
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (EwayIdsS.Length > 0)
                {
                    EwayIdsS = EwayIdsS.Substring(0, EwayIdsS.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The grid is refreshed after the call whatever the result; "Done" appears only
                // when the result is positive.
                Result = Program.ObjInvoiceDL.Generate_EwayBill_Http(EwayIdsS);
                FillGV(ObjInvoiceFilter);
                if (Result > 0)
                {
                    MessageBox.Show("Done");
                }
                
                
             }

            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // Unlike e-invoice cancel, no confirmation is asked here; the single-row rule is
                // still enforced.
                if (TotGPSelCount > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (EwayIdsS.Length > 0)
                    {
                        EwayIdsS = EwayIdsS.Substring(0, EwayIdsS.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // EwayGenNo holds the value from the last checked, visible row scanned. In
                    // cancel mode every such row is either kept or ends the method, so when
                    // exactly one row was kept, EwayGenNo is that row's number.
                    Result = Program.ObjInvoiceDL.Cancel_EwayBill_Http(EwayIdsS, EwayGenNo);
                    FillGV(ObjInvoiceFilter);
                    if (Result > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                if (EwayIdsS.Length > 0)
                {
                    EwayIdsS = EwayIdsS.Substring(0, EwayIdsS.Length - 1);
                }
                else
                {
                    return;
                }
                // Sends only the rows whose PDF was missing, then reloads the grid; rows whose PDF
                // already existed were opened during the scan.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(EwayIdsS);
                FillGV(ObjInvoiceFilter);
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                // Both the standard and ship-to print modes reach the same print call; the report
                // file is chosen inside Print_EwayBill_Einvoice from the combo text.
                if (EwayIdsS.Length > 0)
                {
                    EwayIdsS = EwayIdsS.Substring(0, EwayIdsS.Length - 1);
                }
                else
                {
                    return;
                }
                Print_EwayBill_Einvoice(EwayIdsS, "0");
            }

        }
        /// <summary>
        /// Picks a report file from the cmbPrintList text, with "rptEwaybill.rpt" as the default
        /// when the text matches neither case. It passes the id list and firm details as named
        /// parameters, then either emails the report or shows the viewer. Any exception is shown to
        /// the user and written to the exception log instead of being rethrown.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {

                string ReportName = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    ReportName = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    ReportName = "rptEInvoicebill.rpt";
                }



                ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> Myitems = new List<AmisysItem>();

                objViewer.ReportName = ReportName;
                objViewer.ReportPath = Program.oGlobal.RptPath;
                // Builds the place as city, comma, state, hyphen, pincode; for example "X", "Y"
                // and "123" give "X,Y-123".
                string Place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // strIds1 carries the comma-separated invoice ids gathered by the caller, and the
                // report uses them to choose its records.
                Myitems.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                Myitems.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                Myitems.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                Myitems.Add(new AmisysItem("Place", 0, Place, 0));

                objViewer.ParameterList = Myitems;

                // With chkEmail checked, the viewer is set to mail mode with the form's MailId and
                // Load_Function is called instead of Show.
                if (chkEmail.Checked == true)
                {
                    objViewer.blnmail = true;
                    objViewer.ToEmail = MailId;
                    objViewer.Load_Function();
                }
                else
                {
                    objViewer.Show();
                }
            }
            catch (Exception ex)
            {
                // The logged text has the form "Err ~ <form name> ~  <method>()  :   <message>
                // Source : <source>", and the same text is shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints list reports for the checked rows. Rows marked "reference" in column 5 go to one
        /// report and all other rows to another, each with its own id list. Both report file names
        /// come from the cmbPrintList text, and each report runs only if it has ids. Output goes by
        /// email, by WhatsApp after the user picks a PDF name, or to an on-screen viewer. All grid
        /// checkboxes are cleared once both reports have run.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {

                string Refids = ""; string InvIds = "";
                DateTime pFromDT = amPeriod.FromDate;
                DateTime pToDT = amPeriod.ToDate;
                int Totalrows = dataGridView1.Rows.Count - 1;
                int TotJobSelCount = 0; int TotRefSelCount = 0;
                // Two arrays are filled in selection order, with TotJobSelCount and TotRefSelCount
                // serving as the next free index in each.
                long[] JobArr = new long[Totalrows];
                long[] RefArr = new long[Totalrows];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        {
                            long TmpId = 0;
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // A row is a reference entry only when column 5 holds exactly
                                // "reference"; a null or any other value, including a different
                                // letter case, puts the row in the invoice list.
                                if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    TmpId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    Refids = Refids + TmpId.ToString() + ",";
                                    RefArr[TotRefSelCount] = TmpId;
                                    TotRefSelCount = TotRefSelCount + 1;
                                }
                                else
                                {
                                    TmpId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    InvIds = InvIds + TmpId.ToString() + ",";
                                    JobArr[TotJobSelCount] = TmpId;
                                    TotJobSelCount = TotJobSelCount + 1;
                                }
                            }
                        }
                    }
                }

                // The empty branch means "carry on": the method goes ahead when at least one row
                // of either kind was selected, and otherwise warns and returns.
                if (TotJobSelCount > 0 || TotRefSelCount > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }

                // Each list loses only its trailing comma. A list of one kind can stay empty, for
                // example when only reference rows are checked, and the matching report is then
                // skipped.
                if (InvIds.Length > 0)
                {
                    InvIds = InvIds.Substring(0, InvIds.Length - 1);
                }
                if (Refids.Length > 0)
                {
                    Refids = Refids.Substring(0, Refids.Length - 1);
                }

                // Turns the three options into single-letter report parameters: address header
                // "Y"/"N", payment days "Y"/"N", and order "D" for the Date choice or "N" for
                // anything else.
                string hdrvsbl = "Y";
                if (ChkWithAddress.Checked)
                {
                    hdrvsbl = "Y";
                }
                else
                {
                    hdrvsbl = "N";
                }

                string chkflag = "N";
                if (chkWithPymtDays.Checked)
                {
                    chkflag = "Y";
                }
                else
                {
                    chkflag = "N";
                }

                string orderFlag = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    orderFlag = "D";
                }
                else
                {
                    orderFlag = "N";
                }
                string InvoiceList = "";
                string OnAccountInvoiceList = "";


                // These are the defaults used when cmbPrintList text matches none of the cases
                // below. Several cases change only InvoiceList, so their reference rows still
                // print with "OPReferenceList1.rpt". For example, "Cust Bill Paid List" prints
                // invoices with rptCustPaidList.rpt and references with the default.
                InvoiceList = "rptInvoiceList.rpt";
                OnAccountInvoiceList = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    InvoiceList = "rptCustomerWiseSummary.rpt";
                    OnAccountInvoiceList = "OPCustWiseSummary1.rpt";

                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    InvoiceList = "rptAgentWiseSummary.rpt";
                    OnAccountInvoiceList = "OPAgentWiseSummary1.rpt";

                }

                else if (cmbPrintList.Text == "Cust Due List")
                {
                    InvoiceList = "rptCustDueList.rpt";
                    OnAccountInvoiceList = "OPInvoiceList1.rpt";

                }
                else if (cmbPrintList.Text == "Cust Bill Paid List")
                {
                    InvoiceList = "rptCustPaidList.rpt";
                }
                else if (cmbPrintList.Text == "Customer Sales Register")
                {
                    InvoiceList = "rptCustomerWiseInvoiceList.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    InvoiceList = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    InvoiceList = "rptCustDueListL.rpt";
                    OnAccountInvoiceList = "OPrptCustomerDueListL.rpt";
                }

                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    InvoiceList = "rptAgentWiseDueList.rpt";
                    OnAccountInvoiceList = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    InvoiceList = "AgentCustSummary1.rpt";
                    OnAccountInvoiceList = "OPAgentCustSummary1.rpt";
                }


                else if (cmbPrintList.Text == "Agent Summary")
                {
                    InvoiceList = "AgentSummary1.rpt";
                    OnAccountInvoiceList = "OPAgentSummary1.rpt";
                }

                else if (cmbPrintList.Text == "Agent Comm ItemWise")
                {
                    InvoiceList = "rptAgentItemWiseComm.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding All Bill")
                {
                    InvoiceList = "AgentCommOutStanding.rpt";
                    OnAccountInvoiceList = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    InvoiceList = "GSTCommissionBillList.rpt";
                    OnAccountInvoiceList = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    InvoiceList = "GSTCommissionBillSummary.rpt";
                    OnAccountInvoiceList = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    InvoiceList = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    InvoiceList = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    InvoiceList = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    InvoiceList = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "InvoiceList1")
                {
                    InvoiceList = "rptInvoiceList1.rpt";
                }

                // Uses ToShortDateString, so the header follows the current culture's date format,
                // unlike Todate below.
                string Header = "From :  " + pFromDT.ToShortDateString() + "   To :  " + pToDT.ToShortDateString();

                ABM_6.Reports.Master.rptViewer objViewer = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> Myitems = new List<AmisysItem>();

                // The invoice report runs only when at least one non-reference row was selected.
                if (InvIds.Length > 0)
                {


                    objViewer.ReportName = InvoiceList;
                    objViewer.ReportPath = Program.oGlobal.RptPath;

                    Myitems.Add(new AmisysItem("HeaderVisible", 0, hdrvsbl, 0));
                    Myitems.Add(new AmisysItem("strIds1", 0, InvIds, 0));
                    Myitems.Add(new AmisysItem("PymtDaysFlag", 0, chkflag, 0));
                    Myitems.Add(new AmisysItem("OrderBy", 0, orderFlag, 0));
                    Myitems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    Myitems.Add(new AmisysItem("Header", 0, Header, 0));
                    // Todate is always yyyy-MM-dd whatever the culture, for example "2024-03-31"
                    // style, so the report can read it the same way on every machine.
                    string strTodate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    Myitems.Add(new AmisysItem("Todate", 0, strTodate.ToString(), 0));

                    string HeadName = "CUSTOMER DUE LIST";
                    Myitems.Add(new AmisysItem("HeaderName", 0, HeadName, 0));

                    string BankAccIds = "";
                    // The bank and cash group ids are joined with a comma and passed to GetIds;
                    // the string it returns becomes the BankAccIds parameter.
                    BankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                    Myitems.Add(new AmisysItem("BankAccIds", 0, BankAccIds, 0));
                    Myitems.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    Myitems.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    Myitems.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    Myitems.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    Myitems.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    Myitems.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));


                    objViewer.ParameterList = Myitems;
                    string fname = "";
                    // Email takes priority over WhatsApp; when neither box is checked, the report
                    // is shown in the viewer.
                    if (chkEmail.Checked == true)
                    {
                        objViewer.blnmail = true;
                        objViewer.ToEmail = MailId;
                        objViewer.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        fname = "";
                        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                        saveFileDialog1.Title = "Save PDF Files";
                        // Cancelling the save dialog returns from the whole method, so the
                        // reference report and the checkbox reset at the end are skipped as well.
                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            // Adds ".pdf" only when the chosen name lacks it, ignoring case:
                            // "bill" becomes "bill.pdf", and "bill.PDF" stays as it is.
                            fname = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                        }
                        else
                        {
                            return;
                        }
                        objViewer.FileName = fname;
                        objViewer.blnwhatapp = true;
                        objViewer.ToNumber= WhatsAppNo;
                        objViewer.Load_Function();
                    }
                    else
                    {
                        objViewer.Show();
                    }
                }
                // A new viewer and a new parameter list are created so nothing from the invoice
                // report carries over; the reference report gets only the header flag, the ids and
                // the current year.
                if (Refids.Length > 0)
                {
                    objViewer = new ABM_6.Reports.Master.rptViewer();
                    objViewer.ReportName = OnAccountInvoiceList;
                    objViewer.ReportPath = Program.oGlobal.RptPath;
                    Myitems = new List<AmisysItem>();
                    Myitems.Add(new AmisysItem("HeaderVisible", 0, hdrvsbl, 0));
                    Myitems.Add(new AmisysItem("strIds1", 0, Refids, 0));
                    Myitems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    objViewer.ParameterList = Myitems;
                    string fname = "";
                    if (chkEmail.Checked == true)
                    {
                        objViewer.blnmail = true;
                        objViewer.ToEmail = MailId;
                        objViewer.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        fname = "";
                        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                        saveFileDialog1.Title = "Save PDF Files";
                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            fname = saveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".pdf";
                        }
                        else
                        {
                            return;
                        }
                        objViewer.FileName = fname;
                        objViewer.blnwhatapp = true;
                        objViewer.ToNumber = WhatsAppNo;
                        objViewer.Load_Function();
                    }
                    else
                    {
                        objViewer.Show();
                    }
                }
                // Clears all selections after printing; setting column 0 to 0 unchecks each row.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The same error text format is used as in the other handlers: it is shown in a
                // message box and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid when the sales selection changes, but only while FilterFlag is "T", so
        /// changes to the combo made while it holds another value do not start a reload.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same FilterFlag guard as the sales filter, so the paid-type choice only reloads
        /// the grid while the flag is "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        /// <summary>
        /// Reloads the grid on every text change with no FilterFlag check, so each keystroke or
        /// assignment to txtCity.Text starts a reload, including the one made by the city picker
        /// below.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal picker listing keyword group 2, places the selected text in txtCity and
        /// then moves focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem myitem;
                ABM_6.MDI.frmList mylist = new ABM_6.MDI.frmList();
                mylist.strKeyCode = "City";
                mylist.Text = "City";
                mylist.intKeyNo = 2;
                // Key values 65 to 90 are the A to Z keys, so a letter key opens the list with
                // that letter as its starting text; other keys open it with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    mylist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstobj = new List<ABM6_Item.Keyword>();
                // Each keyword becomes an AmisysItem made from its key value and group number,
                // which the picker displays.
                lstobj = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lstmydata = new List<AmisysItem>();
                for (int i = 0; i < lstobj.Count; i++)
                {
                    lstmydata.Add(new AmisysItem(lstobj[i].KeyValue__Z_KeyValue, lstobj[i].GrpNo__Z_GrpNo));
                }
                mylist.Myitems = lstmydata;
                // Places the picker at a fixed offset from the gbWork group box: 710 pixels to the
                // right and 30 pixels above it.
                mylist.X_Axis = this.gbWork.Location.X + 710;
                mylist.Y_Axis = this.gbWork.Location.Y - 30;
                mylist.W_Width = 300;
                mylist.H_Height = 350;
                // ShowDialog blocks until the picker closes, so SelItem is read after the user's
                // choice and before the form is disposed.
                mylist.ShowDialog();
                myitem = mylist.SelItem;
                mylist.Dispose();
                txtCity.Text = myitem.Text;
                // Sends a Tab key so focus leaves txtCity after the choice is filled in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Passes the text box by reference so the shared validator can read its current
                // text when deciding whether a decimal point is allowed.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Applies the same decimal-number rule to the upper amount bound as to the lower
                // one.
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits (48 to 57) and backspace (8), plus a decimal point (46) only while
        /// the box holds no '.'. For example, with "12" a '.' is accepted, and with "12.5" a second
        /// '.' is rejected. Setting Handled to true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid on every change to the transport text, with no FilterFlag check, the
        /// same as the city filter.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Payment days take whole numbers only: digits and backspace pass, and every other
                // key, including '.', is dropped.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Reloads the grid for the cash/credit filter only while FilterFlag is "T".
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid for the yes/no filter only while FilterFlag is "T".
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Updates the received-challan flag for one invoice, then refreshes the grid and resets
        /// GvId to 0.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int TotSelCount = 0;

                // When CurrentRowFlag is "T", the target comes from the checked rows through
                // Get_Selected_Invoices, and exactly one must be checked. Zero or several checked
                // rows clear all checkboxes, put focus back on the current row and return.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref TotSelCount, ref GvId);
                    if (TotSelCount > 1 || TotSelCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    { return; }
                    // Otherwise the current row is used, except that the last grid row (index
                    // Count - 1) is never taken; selecting it returns without an update.
                    if (!((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return; 
                    }
                }
                 string flag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                // The row's current IM_RcvdChallan text goes to the update together with GvId, and
                // the success message is shown once the call returns.
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, flag);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
