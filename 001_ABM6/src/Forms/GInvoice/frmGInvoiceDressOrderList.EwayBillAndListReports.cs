/*
 * Turns the rows ticked in dataGridView1 into comma-separated lists of IM_Id values and sends them
 * on, based on the text of cmbPrintList. Some modes go to the e-way bill calls on
 * Program.ObjInvoiceDL (generate, cancel, fetch PDF). Others go to report viewers (rptViewer or
 * rptViewerCustomer) that get named parameters or a MacId parameter. A row counts only when its
 * checkbox in column 0 is true and the row is visible. The print methods reset every checkbox to 0
 * and clear chkSelectAll when they finish normally. Several handlers first call
 * Delete_rpt_invoice(0) and then an Insert_…RptInvoice method, so the report reads only the rows
 * just inserted. Most methods catch any exception, build the same LogMessage text, show it and
 * write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using AmisysPeriodL;
using ABM_6.Reports.Master;
using ABM_6.Reports;
using LorraTor;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderList : Form
    {

        #region Function
        //***************************************************************************************
        //
        //   Function For E-WayBill 
        //
        //***************************************************************************************
        public void Generate_EwayBill()
        {
            // Holds the count returned by the generate or cancel call; "Done" is shown only when
            // it is greater than zero.
            int intRes = 0;
            // Without a GST id, no e-way bill mode can run: only a message is shown and the grid
            // is not read.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
             
            }
            else
            {

                // Base folder for locally stored e-way bill PDFs; it is reset on every row because
                // the row's file name is appended to it below.
                string ewaypath = Program.oGlobal.EwayPath;
                int intCount = 0;
                string StrRefIds = "";
                string EwayBillNo = "";
                // i is declared outside the loop but is only used as the row index inside it.
                int i = 0;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Resetting here keeps file names from earlier rows from piling up. Without
                    // it, the second row's path would be folder + first file + second file.
                    ewaypath = Program.oGlobal.EwayPath;
                    // Column 0 is the selection checkbox; Convert.ToBoolean turns a null cell into
                    // false, so rows never ticked are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intId = 0;
                        // Rows hidden by a filter are ignored even when their checkbox is still
                        // ticked.
                        if (dataGridView1.Rows[i].Visible)
                        {

                            string Invno = dataGridView1["IM_StrInvno", i].Value.ToString();
                            EwayBillNo = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                            // The local PDF name is invoice number, underscore, e-way bill number.
                            // For example, invoice "A12" with bill "3410" gives "A12_3410.pdf"
                            // under EwayPath. The folder and name are joined without adding a
                            // separator, so EwayPath needs to end with one for File.Exists to
                            // match.
                            string Filename = Invno + "_" + EwayBillNo;
                            ewaypath = ewaypath + Filename + ".pdf";

                            // Each mode decides per row whether the id joins StrRefIds; intCount
                            // counts the ids collected, which matters only for the single-record
                            // rule of the cancel mode.
                            if (cmbPrintList.Text == "E-WayBill-Gen")
                            {
                                // Generate mode: a row that already has an e-way bill number is
                                // reported, unticked and left out. The others are appended with a
                                // trailing comma, so ids 12 and 15 build "12,15,".
                                if (EwayBillNo != "")
                                {

                                    MessageBox.Show("E-WayBill already Generate for bill no : " + Invno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, i].Value = false;

                                }
                                else
                                {
                                    intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    StrRefIds = StrRefIds + intId.ToString() + ",";

                                    intCount++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Cancel")
                            {
                                // Cancel mode needs an existing number on every ticked visible
                                // row. The first row without one is reported and unticked, and the
                                // method returns, dropping the whole batch including ids already
                                // collected.
                                if (EwayBillNo == "")
                                {

                                    MessageBox.Show("E-WayBill not Generated for bill no : " + Invno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, i].Value = false;
                                    return;
                                }
                                else
                                {
                                    intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    StrRefIds = StrRefIds + intId.ToString() + ",";

                                    intCount++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                            {
                                // PDF mode: when the file for this row is already on disk, it is
                                // opened with the shell's default handler and the row is not added
                                // to the download list.
                                if (File.Exists(ewaypath))
                                {
                                    // File Exist for Local

                                    System.Diagnostics.Process.Start(ewaypath);
                                }
                                else
                                {
                                    // Not available in local

                                    if (EwayBillNo == "")
                                    {

                                        MessageBox.Show("E-WayBill not Generate for bill no : " + Invno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        dataGridView1[0, i].Value = false;

                                    }
                                    else
                                    {

                                        intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                        StrRefIds = StrRefIds + intId.ToString() + ",";

                                        intCount++;
                                    }
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                            {
                                // Print modes skip rows without an e-way bill number silently; the
                                // row is only unticked, with no message.
                                if (EwayBillNo == "")
                                {

                                    dataGridView1[0, i].Value = false;

                                }
                                else
                                {
                                    intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    StrRefIds = StrRefIds + intId.ToString() + ",";

                                    intCount++;
                                }
                            }

                        }
                    }

                }

               
                    // After the loop, the same combo text picks the batch call; any other text
                    // does nothing further.
                    if (cmbPrintList.Text == "E-WayBill-Gen")
                    {
                        if (StrRefIds.Length > 0)
                        {
                            // Removes the trailing comma, turning "12,15," into "12,15".
                            StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                     
                        // All selected ids go to the generate call in one string. The grid is then
                        // reloaded through FillGV whatever the result, so newly stored numbers
                        // show up.
                        intRes = Program.ObjInvoiceDL.Generate_EwayBill_Http(StrRefIds);
                        FillGV(ObjInvoiceFilter);
                        if (intRes > 0)
                        {
                            MessageBox.Show("Done");
                        }
                     
                    }
                    else if (cmbPrintList.Text == "E-WayBill-Cancel")
                    {
                        // Only one e-way bill number can be passed to the cancel call. In this
                        // mode every ticked visible row without a number has already caused a
                        // return, so intCount of 1 means exactly one ticked row, and EwayBillNo
                        // still holds that row's number.
                        if (intCount > 1)
                        {
                           MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            if (StrRefIds.Length > 0)
                            {
                                StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                            }
                            else
                            {
                                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            // Sends the single id together with its e-way bill number, then
                            // reloads the grid the same way as generation.
                            intRes = Program.ObjInvoiceDL.Cancel_EwayBill_Http(StrRefIds, EwayBillNo);
                            FillGV(ObjInvoiceFilter);
                            if (intRes > 0)
                            {
                                MessageBox.Show("Done");
                            }
                        }
                    }
                    else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                    {
                        // An empty list returns without a message; this happens, for example, when
                        // every ticked row's PDF was already on disk and opened above.
                        if (StrRefIds.Length > 0)
                        {
                            StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                        }
                        else
                        {
                            return;
                        }

                        // The result of the PDF fetch is not checked; the grid is reloaded so any
                        // change it made is shown.
                        Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(StrRefIds);
                        FillGV(ObjInvoiceFilter);
                        
                    }
                    else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                    {
                        // The ship-to and plain print modes share this branch;
                        // Print_EwayBill_Einvoice tells them apart by reading cmbPrintList itself.
                        if (StrRefIds.Length > 0)
                        {
                            StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                        }
                        else
                        {
                            return;
                        }

                        Print_EwayBill_Einvoice(StrRefIds, "0");
                       
                    }

            }
           
        }

        /// <summary>
        /// Chooses the report file from cmbPrintList and fills four named parameters: the id list,
        /// the GST number, the firm name and a place line. It then emails or shows the report. Any
        /// combo text other than the ship-to and e-invoice modes falls back to rptEwaybill.rpt.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds,string strtype)
        {
            try
            { 


                string strReport = "rptEwaybill.rpt";
                if(cmbPrintList.Text == "E-WayBill(ShipTo)-Print") {
                    strReport = "rptEwaybill_shipto.rpt";

                }
                else if(cmbPrintList.Text == "E-Invoice-Print")
                {
                    strReport = "rptEInvoicebill.rpt";
                }
                ABM_6.Reports.Master.rptViewer ObjReport = new ABM_6.Reports.Master.rptViewer();

                List<Weldano.AmisysItem> ParameterList1 = new List<Weldano.AmisysItem>();
              
                ObjReport.ReportName = strReport;
                ObjReport.ReportPath = Program.oGlobal.RptPath;

                // Place line is city, comma, state, dash, pincode; for example "Pune", "MH" and
                // "411001" give "Pune,MH-411001".
                string GSTDetails = Program.oGlobal.FormCity+","+ Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
             

                // strIds1 carries the comma-separated id list built by the caller, such as
                // "12,15".
                ParameterList1.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0));
                ParameterList1.Add(new Weldano.AmisysItem("GSTNo",0, Program.oGlobal.GSTNo, 0));
                ParameterList1.Add(new Weldano.AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                ParameterList1.Add(new Weldano.AmisysItem("Place",0, GSTDetails, 0));


                ObjReport.ParameterList = ParameterList1;
                // With chkEmail ticked, the viewer is not shown: blnmail and ToEmail are set first
                // and Load_Function is called, so the report goes to MailId instead.
                if (chkEmail.Checked == true)
                {
                    ObjReport.blnmail = true;
                    ObjReport.ToEmail = MailId;
                    ObjReport.Load_Function();
                }
                else
                {
                    ObjReport.Show();
                }


            }
            catch (Exception ex)
            {
                // The message names the form, the method and the exception text and source; it is
                // both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Splits the ticked visible rows into reference rows and sales rows and builds a separate
        /// id list for each. It then opens up to two reports: one for sales rows and one for
        /// reference rows, each chosen from a pair that depends on cmbPrintList.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {

                string StrRefIds = "";
                string StrRefId = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int SalesItemCount = dataGridView1.Rows.Count - 1;

                int SalesCount = 0;
                int ReferenceCount = 0;
                long[] RefIds = new long[SalesItemCount];
                long[] RefId = new long[SalesItemCount];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A row is a reference row only when cell 5 holds exactly the text
                            // "reference"; a null or any other value sends the row to the sales
                            // group.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                StrRefId = StrRefId + intId.ToString() + ",";
                                RefId[ReferenceCount] = intId; ReferenceCount++;

                            }
                            else
                            {
                                intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                StrRefIds = StrRefIds + intId.ToString() + ",";
                                RefIds[SalesCount] = intId; SalesCount++;

                            }

                        }
                    }

                }

                // At least one row in either group is needed; with none, only a message is shown
                // and nothing is printed.
                if (SalesCount > 0  || ReferenceCount > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Each list loses its trailing comma separately. An empty list stays empty here,
                // which is fine because a report is opened only for a group with a positive count.
                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                   
                }
                if (StrRefId.Length > 0)
                {
                    StrRefId = StrRefId.Substring(0, StrRefId.Length - 1);
                   
                }


                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise; the
                // initial "Y" is always overwritten.
                string Headervisible = "Y";

                if (ChkWithAddress.Checked == true)
                {
                    Headervisible = "Y";
                }
                else
                {
                    Headervisible = "N";
                }

                // PymtDaysFlag follows chkWithPymtDays in the same way, as "Y" or "N".
                string blnPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    blnPymtDaysFlag = "Y";
                }
                else
                {
                    blnPymtDaysFlag = "N";
                }

                string SalesReport = "";
                string ReferenceReport = "";

                // These defaults apply when the combo text matches none of the cases below. Each
                // case replaces the sales report and usually the reference report as a pair.
                SalesReport = "rptInvoiceList.rpt";
                ReferenceReport = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    SalesReport = "rptCustomerWiseSummary.rpt";
                    ReferenceReport = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    SalesReport = "rptAgentWiseSummary.rpt";
                    ReferenceReport = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    SalesReport = "rptCustDueList.rpt";
                    ReferenceReport = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List-2")
                {
                    SalesReport = "rptCustDueList2.rpt";
                    ReferenceReport = "OPInvoiceList12.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    // Only the sales file changes here, so reference rows in this mode still use
                    // the default OPReferenceList1.rpt; the detail, outstanding and interest cases
                    // below behave the same way.
                    SalesReport = "rptTillDateCustomerDueList.rpt";
                    
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    SalesReport = "rptCustDueListL.rpt";
                    ReferenceReport = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    SalesReport = "rptAgentWiseDueList.rpt";
                    ReferenceReport = "OPrptAgentWiseDueList.rpt";
                }
				else if (cmbPrintList.Text == "AgentWise OutStanding-2")
                {
                    SalesReport = "rptAgentWiseDueList2.rpt";
                    ReferenceReport = "OPrptAgentWiseDueList2.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    SalesReport = "AgentCustSummary1.rpt";
                    ReferenceReport = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    SalesReport = "AgentSummary1.rpt";
                    ReferenceReport = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    // Both groups use the same commission bill file in this mode and the summary
                    // mode below.
                    SalesReport = "GSTCommissionBillList.rpt";
                    ReferenceReport = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    SalesReport = "GSTCommissionBillSummary.rpt";
                    ReferenceReport = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    SalesReport = "rptAgentWiseDueDetailList.rpt";
                    
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    // "OutStandingDetail" uses the same sales file as "Agent OutStanding Detail".
                    SalesReport = "rptAgentWiseDueDetailList.rpt";
              
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    SalesReport = "rptOutstandingCust.rpt";

                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    SalesReport = "rptCustDueListDetail.rpt";

                }
                else if (cmbPrintList.Text == "BillWise Interest")
                {
                    SalesReport = "rptSalesBillWiseInterest.rpt";
                }

                // The header shows the chosen period in the current culture's short date format.
                string strReportHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                ABM_6.Reports.Master.rptViewer ObjReport = new ABM_6.Reports.Master.rptViewer();

                List<Weldano.AmisysItem> ParameterList1 = new List<Weldano.AmisysItem>();

                // The sales report is built only when at least one sales row was ticked; its
                // viewer gets the full set of parameters below.
                if (SalesCount>0)
                {
                    string bankacc = "";
                    ObjReport.ReportName = SalesReport;
                    ObjReport.ReportPath = Program.oGlobal.RptPath;
                    ParameterList1.Add(new Weldano.AmisysItem("HeaderVisible", 0, Headervisible, 0));
                    ParameterList1.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0));
                    ParameterList1.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, blnPymtDaysFlag, 0));
                    // OrderBy is always "D" from this method.
                    ParameterList1.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                    ParameterList1.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ParameterList1.Add(new Weldano.AmisysItem("Header", 0, strReportHeader, 0));

                    // Todate uses the fixed yyyy-MM-dd pattern, so it does not depend on the
                    // culture used by the Header text above.
                    string Todate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    ParameterList1.Add(new Weldano.AmisysItem("Todate", 0, Todate.ToString(), 0));
                    // HeaderName is the same fixed title for every report chosen above.
                    string HeaderName = "CUSTOMER DUE LIST";
                        ParameterList1.Add(new Weldano.AmisysItem("HeaderName", 0, HeaderName, 0));

                        bankacc = "";
                        // The bank and cash group ids are joined with a comma, for example groups
                        // 4 and 7 give "4,7". GetIds turns them into the BankAccIds string.
                        bankacc = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());


                    ParameterList1.Add(new Weldano.AmisysItem("BankAccIds", 0, bankacc, 0));

                    // The commission, discount, goods return and rate difference account ids from
                    // the global settings are passed as text, next to the bank and cash group ids.
                    ParameterList1.Add(new Weldano.AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    ParameterList1.Add(new Weldano.AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    ParameterList1.Add(new Weldano.AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    ParameterList1.Add(new Weldano.AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    ParameterList1.Add(new Weldano.AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    ParameterList1.Add(new Weldano.AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));


                    ObjReport.ParameterList = ParameterList1;



                    // Email takes priority over WhatsApp. When neither box is ticked, the viewer
                    // is simply shown.
                    if (chkEmail.Checked == true)
                    {
                        ObjReport.blnmail = true;
                        ObjReport.ToEmail = MailId;
                        ObjReport.Load_Function();
                    }else if(chkWhatsapp.Checked == true)
                    {
                        string filePath = "";
                        // For WhatsApp, the user picks a save name and ".pdf" is added to it, so
                        // "C:\out\dues" becomes "C:\out\dues.pdf". If the dialog is cancelled,
                        // FileName is set to "" and Load_Function still runs.
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.Title = "Save PDF Files";
                        if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            filePath = sfd.FileName + ".pdf";
                        }
                        ObjReport.FileName = filePath;
                        ObjReport.blnwhatapp = true;
                        ObjReport.ToNumber = WhatsAppNo;
                        ObjReport.Load_Function();
                    }
                    else
                    {
                        ObjReport.Show();
                    }
                }

                // The reference report gets a new viewer and a new parameter list. This keeps the
                // sales parameters out of it; only HeaderVisible, the reference ids and
                // CurrentYear are passed.
                if (ReferenceCount>0)
                {
                    ObjReport = new ABM_6.Reports.Master.rptViewer();
                    ObjReport.ReportName = ReferenceReport;

                    ObjReport.ReportPath = Program.oGlobal.RptPath;

                    ParameterList1 = new List<Weldano.AmisysItem>();

                    ParameterList1.Add(new Weldano.AmisysItem("HeaderVisible", 0, Headervisible, 0));
                    ParameterList1.Add(new Weldano.AmisysItem("strIds1", 0, StrRefId, 0));
                    ParameterList1.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                    ObjReport.ParameterList = ParameterList1;

                    if (chkEmail.Checked == true)
                    {
                        ObjReport.blnmail = true;
                        ObjReport.ToEmail = MailId;
                        ObjReport.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        // Same WhatsApp save-and-send steps as for the sales report, with its own
                        // dialog.
                        string filePath = "";
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.Title = "Save PDF Files";
                        if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            filePath = sfd.FileName + ".pdf";
                        }
                        ObjReport.FileName = filePath;
                        ObjReport.blnwhatapp = true;
                        ObjReport.ToNumber = WhatsAppNo;
                        ObjReport.Load_Function();
                    }
                    else
                    {
                        ObjReport.Show();
                    }

                   
                }

                // Clears every selection once the reports are handed off, so the next print starts
                // with nothing ticked; this is skipped if an exception reached the catch.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = (object)0;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Groups the ticked visible rows the same way as Print_InvoiceListNew, but opens a single
        /// viewer for both groups. The sales ids and reference ids are handed over as the intid and
        /// intRefid arrays, and only the reference list goes in as the strIds1 parameter.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {

                string StrRefIds = "";
                string StrRefId = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int SalesItemCount = dataGridView1.Rows.Count-1;

                int SalesCount = 0;
                int RefenceCount = 0;
                // Both arrays are sized Rows.Count - 1 and filled from index 0; slots past
                // SalesCount or RefenceCount stay 0.
                long[] RefIds = new long[SalesItemCount];
                long[] RefId = new long[SalesItemCount];
                
                for (int i=0; i< dataGridView1.Rows.Count;i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long intId = 0;
                        
                        if (dataGridView1.Rows[i].Visible)
                        {

                            // Same rule as above: only a cell 5 value of exactly "reference" marks
                            // a reference row.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                RefId[RefenceCount] = intId;
                                StrRefId = StrRefId + intId.ToString() + ",";
                               
                                RefenceCount++;

                            }
                            else
                            {
                                 intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                RefIds[SalesCount] = intId;
                                
                                StrRefIds = StrRefIds + intId.ToString() + ",";
                               
                                SalesCount++;

                            }
                        
                        }
                    }

                }

                // At least one ticked row of either kind is needed to continue.
                if (SalesCount>0 || RefenceCount>0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // An empty list becomes "0" instead of "", so a group with no rows still produces
                // a non-empty id string.
                if (StrRefIds.Length>0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    StrRefIds = "0";
                }
                if (StrRefId.Length > 0)
                {
                    StrRefId = StrRefId.Substring(0, StrRefId.Length - 1);
                }
                else
                {
                    StrRefId = "0";
                }

                string Headervisible = "Y";

                if (ChkWithAddress.Checked == true)
                {
                    Headervisible = "Y";
                }
                else
                {
                    Headervisible = "N";
                }

                string blnPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    blnPymtDaysFlag = "Y";
                }
                else
                {
                    blnPymtDaysFlag = "N";
                }


                ABM_6.Reports.Master.rptViewer ObjInvoiceList = new ABM_6.Reports.Master.rptViewer();
                ObjInvoiceList.ReportName = "rptInvoiceList.rpt";
                // Only the two summary modes change the report file; any other text uses
                // rptInvoiceList.rpt.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    ObjInvoiceList.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    ObjInvoiceList.ReportName = "rptAgentWiseSummary.rpt";
                }
                string strReportHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                ObjInvoiceList.ReportPath = Program.oGlobal.RptPath;

               

                List<Weldano.AmisysItem> ParameterList1 = new List<Weldano.AmisysItem>();

                ParameterList1.Add(new Weldano.AmisysItem("HeaderVisible", 0, Headervisible, 0));
                // strIds1 here is the reference list (or "0"). The sales ids reach the viewer only
                // through the intid array set below.
                ParameterList1.Add(new Weldano.AmisysItem("strIds1", 0, StrRefId, 0));
                ParameterList1.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, blnPymtDaysFlag, 0));
                ParameterList1.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                ParameterList1.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParameterList1.Add(new Weldano.AmisysItem("Header", 0, strReportHeader, 0));

                ObjInvoiceList.ParameterList = ParameterList1;

                // The full arrays are passed, including any trailing 0 slots; the counts are not
                // passed along.
                ObjInvoiceList.intid = RefIds;
                ObjInvoiceList.intRefid = RefId;
                ObjInvoiceList.Show();

                // Selections are cleared after the viewer is shown, the same way as in
                // Print_InvoiceListNew.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = (object)0;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        /// <summary>
        /// Clears the report data with Delete_rpt_invoice(0). It then inserts the ticked reference
        /// rows (when chkShowreference is ticked) and the ticked ordinary rows through two separate
        /// insert calls. Finally it prints or previews one invoice list report keyed by the
        /// machine's MacId.
        /// </summary>
        void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intTotalRows = dataGridView1.Rows.Count;

                string rptFile = "";
            
                System.Collections.Generic.List<long> intIds = new System.Collections.Generic.List<long>();

                System.Windows.Forms.DataGridViewRow DataGridRow = new System.Windows.Forms.DataGridViewRow();
                // The current row's index is stored in the form field intRow. With no current row,
                // DataGridRow is null and the next line throws into the catch below.
                DataGridRow = dataGridView1.CurrentRow;
                intRow = DataGridRow.Index;

                int intRes = 0;

                // The old report data is cleared before any insert, so rows from an earlier print
                // do not mix into this one.
                intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strIds = "";
                int totalcount = 0;
                strIds = "";
                if (chkShowreference.Checked)
                {


                    for (int i = 0; i < intTotalRows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            
                            long intId = 0;

                            // Reference rows are recognised by the background colour of cell 1.
                            // Comparing the ToString text matches only cells set to the named
                            // colour LightYellow.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + intId.ToString() + ",";
                                    totalcount = totalcount + 1;
                                }
                            }
                        }
                    }

                    // totalcount is shared with the second loop; when it is positive here, the
                    // reference ids are inserted through their own call.
                    if (totalcount > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        intRes = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }

                // The second pass collects every ticked visible row that is not light yellow. When
                // chkShowreference is off, light yellow rows are therefore left out entirely.
                strIds = "";
                for (int i = 0; i < intTotalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long intId = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + intId.ToString() + ",";
                                totalcount = totalcount + 1;
                            }
                        }
                    }
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    intRes = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }


                // The selection check comes after both inserts, so it counts reference and
                // ordinary rows together; with no rows ticked, only the earlier delete has taken
                // effect.
                if (totalcount > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                rptViewerCustomer ObjInvoiceList = new rptViewerCustomer();
                // "Cust Due List" picks InvoiceList.rpt; any other combo text uses
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    ObjInvoiceList.ReportName = "InvoiceList.rpt";
                    rptFile = "InvoiceList.rpt";
                }
                else
                {
                    ObjInvoiceList.ReportName = "CustWiseInvoiceList.rpt";
                    rptFile = "CustWiseInvoiceList.rpt";
                }


                ObjInvoiceList.ReportPath = Program.oGlobal.RptPath;
                ObjInvoiceList.ParameterFieldCount = 3;
                string[] Param1 = new string[10];

                // Only the first of the ten slots is filled, with the machine's MacId; the viewer
                // is told to expect three parameter fields.
                Param1[0] = Program.oGlobal.MacId.ToString();

                // Without preview, the report goes straight to the printer through the static call
                // and the viewer object is not shown. With preview, MacId goes into the viewer's
                // first item and the viewer opens.
                if (!chkPrintPreview.Checked)
                {

                    rptViewerCustomer.MyDirect_PrintToPrinter(rptFile, Program.oGlobal.RptPath, 3, Param1);
                }
                else if (chkPrintPreview.Checked)
                {
                    ObjInvoiceList.item[0] = Program.oGlobal.MacId.ToString();
                    ObjInvoiceList.Show();
                }

                int introw = dataGridView1.Rows.Count;

                // Selections are cleared after printing or preview, matching the other print
                // methods.
                chkSelectAll.Checked = false;
                for (int i = 0; i < introw; i++)
                {
                    dataGridView1[0, i].Value = (object)0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Gets the ticked invoice ids and their count from Get_Selected_Invoices. It then clears
        /// and refills the report data and prints or previews SalesRegister.rpt with the MacId
        /// parameter.
        /// </summary>
        void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intTotalRows = dataGridView1.Rows.Count;

                string isa = "";
                string rptFile = "";

                System.Collections.Generic.List<long> intIds = new System.Collections.Generic.List<long>();

                System.Windows.Forms.DataGridViewRow DataGridRow = new System.Windows.Forms.DataGridViewRow();
                DataGridRow = dataGridView1.CurrentRow;
                intRow = DataGridRow.Index;

               
                string strIds = "";
                int totalcount = 0;
                strIds = "";
                // totalcount is passed by ref and set by Get_Selected_Invoices; the check below
                // depends on it.
                strIds = Get_Selected_Invoices(ref totalcount);

                if (totalcount > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }



                int intRes = 0;

                // The clear happens only after the selection check, so with nothing ticked the
                // previous report data is left in place.
                intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                ABM6_Invoice.Defination.Invoice ObjGinvoice = new ABM6_Invoice.Defination.Invoice();
                // Reads InvTypeOption from the DBSalesGInvoiceList section of the company INI
                // file, with "" as the default when the key is absent.
                isa = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                

                              // Sets the form-level Originaldup field to "Original" before the
                              // report data is inserted.
                              Originaldup = "Original";
                        intRes = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                        rptViewerCustomer ObjInvoiceList = new rptViewerCustomer();

                        ObjInvoiceList.ReportName = "SalesRegister.rpt";
                        rptFile = "SalesRegister.rpt";

                        ObjInvoiceList.ReportPath = Program.oGlobal.RptPath;
                        ObjInvoiceList.ParameterFieldCount = 3;
                        string[] Param1 = new string[10];

                        Param1[0] = Program.oGlobal.MacId.ToString();

                        // Same print-or-preview choice as the invoice list button: direct print
                        // when preview is off, otherwise the viewer with MacId in its first item.
                        if (!chkPrintPreview.Checked)
                        {

                            rptViewerCustomer.MyDirect_PrintToPrinter(rptFile, Program.oGlobal.RptPath, 3, Param1);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            ObjInvoiceList.item[0] = Program.oGlobal.MacId.ToString();
                            ObjInvoiceList.Show();
                        }


                        int introw = dataGridView1.Rows.Count;

                        chkSelectAll.Checked = false;
                        for (int i = 0; i < introw; i++)
                        {
                            dataGridView1[0, i].Value = (object)0;
                        }
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid only when FilterFlag is "T"; any other value lets the combo change
        /// without a reload.
        /// </summary>
        void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Does not read the grid selection. The filter combo chooses customer ("C", with the id
        /// selected in alstFilter) or agent ("A", with the id selected in alstagent). The due data
        /// for that party and the chosen period is inserted, and CustomerDueList.rpt is always
        /// previewed.
        /// </summary>
        void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {

                string flag = "";
                long parId = 0;
                int intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Any combo text other than exactly "Customer" is treated as the agent filter.
                if (cmbFilter.Text == "Customer")
                {
                    flag = "C";
                    parId = alstFilter.SelId;
                }
                else
                {
                    flag = "A";
                    parId = alstagent.SelId;
                }
                // The period comes from amPeriod, so the due data covers FromDate through ToDate
                // for the chosen party.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(parId, flag, amPeriod.FromDate, amPeriod.ToDate);


                rptViewerCustomer ObjInvoiceList = new rptViewerCustomer();

                ObjInvoiceList.ReportName = "CustomerDueList.rpt";
                ObjInvoiceList.ReportPath = Program.oGlobal.RptPath;
                ObjInvoiceList.ParameterFieldCount = 3;

                ObjInvoiceList.item[0] = Program.oGlobal.MacId.ToString();

                ObjInvoiceList.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }




        }

        /// <summary>
        /// Same FilterFlag rule as cmbSales: the grid reloads only when the flag is "T".
        /// </summary>
        void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds the same due data as btnDueList_Click from the same filter choice and period, but
        /// previews AgentDueList.rpt instead.
        /// </summary>
        void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string flag = "";
                long parId = 0;
                int intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    flag = "C";
                    parId = alstFilter.SelId;
                }
                else
                {
                    flag = "A";
                    parId = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(parId, flag, amPeriod.FromDate, amPeriod.ToDate);


                rptViewerCustomer ObjInvoiceList = new rptViewerCustomer();

                ObjInvoiceList.ReportName = "AgentDueList.rpt";
                ObjInvoiceList.ReportPath = Program.oGlobal.RptPath;
                ObjInvoiceList.ParameterFieldCount = 3;

                ObjInvoiceList.item[0] = Program.oGlobal.MacId.ToString();



                ObjInvoiceList.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid on every text change, with no FilterFlag check, so each keystroke in
        /// the city box filters again.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
