/*
 * Prints invoice lists, registers and due lists from the invoices ticked in dataGridView1, and
 * holds the filter handlers that refresh that grid. The selection-based paths go through the grid
 * rows and keep those whose first column is checked and whose row is visible, then join their
 * IM_Id values into comma-separated strings. Those strings are then used in one of two ways:
 * passed straight to rptViewer as report parameters, or written into the rpt_invoice work table
 * through Program.ObjInvoiceDL so that a rptViewerCustomer report can run keyed only by the
 * machine id. Each work-table path calls Delete_rpt_invoice(0) before its inserts. Every catch
 * block reports a failure the same way, with a message box and an exception-log entry built from
 * the form name, the method name, the message and the source.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using Weldano;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using ABM_6.Forms.Account;
using ABM_6.Forms.Invoice;
using ABM6_Reference.Defination;
using ABM_6.Forms.Order;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using ABM6_Quote.Defination;
using ABM6_Account.Defination;
using IxveRix.Defination;
using ABM6_Challan.Defination;
using ClassLibrary1;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using Microsoft.Win32;
using Microsoft.Office.Interop.Excel;
using Exception = System.Exception;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressRDList : System.Windows.Forms.Form
    {
        #region " User Defined Function "

        /// <summary>
        /// Sends the ticked rows to two separate reports: rows whose sixth column reads "reference"
        /// go to an OP reference report, and all other ticked rows go to the main report chosen in
        /// cmbPrintList. Each report can be emailed, sent by WhatsApp as a saved PDF, or previewed.
        /// After that, every row is unticked.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "";
                string strIdsRef = "";
                DateTime dtfrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;


                Int32 cnt = dataGridView1.Rows.Count - 1;
                Int32 intMIcnt = 0;
                Int32 intRcnt = 0;

                Int64[] arr = new Int64[cnt];
                Int64[] refarr = new Int64[cnt];

                // Hidden rows are skipped even when they are ticked, so a filtered grid prints
                // only what the user can see.
                for (Int32 icnt = 0; icnt < dataGridView1.Rows.Count; icnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, icnt].Value) == true)
                    {

                        Int64 intId = 0;
                        if (dataGridView1.Rows[icnt].Visible == true)
                        {
                            // The null check runs first so that a row with an empty sixth cell is
                            // treated as a normal invoice instead of throwing on ToString.
                            if (dataGridView1[5, icnt].Value != null && dataGridView1[5, icnt].Value.ToString() == "reference")
                            {
                                intId = Int64.Parse(dataGridView1["IM_Id", icnt].Value.ToString());
                                // Each id is followed by a comma, so ticking ids 12 and 15 builds
                                // "12,15,". The trailing comma is removed once the loop ends.
                                strIdsRef = strIdsRef + intId.ToString() + ",";
                                refarr[intRcnt] = intId;
                                intRcnt++;
                            }
                            else
                            {

                                intId = Int64.Parse(dataGridView1["IM_Id", icnt].Value.ToString());
                                strIds = strIds + intId.ToString() + ",";
                                arr[intMIcnt] = intId;
                                intMIcnt++;
                            }

                        }


                    }
                }

                // The empty then-branch means the method continues only when at least one visible
                // ticked row was found. Otherwise it warns and returns before any report is built.
                if (intMIcnt > 0 || intRcnt > 0)

                { }

                else
                { MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

                // The trim runs only on a non-empty string, because Substring(0, -1) would throw.
                // An empty list stays empty, which later skips that report.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                if (strIdsRef.Length > 0)
                {
                    strIdsRef = strIdsRef.Substring(0, strIdsRef.Length - 1);
                }

                // The report receives "Y"/"N" text rather than a bool, for both the address flag
                // and the payment-days flag.
                string blnFlag = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    blnFlag = "Y";
                }
                else
                {
                    blnFlag = "N";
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

                // These defaults apply to any cmbPrintList text not matched below. Options that
                // set only strReport keep OPReferenceList1.rpt for the reference rows.
                string strReport = "";
                string strOPReport = "";
                strReport = "rptInvoiceList.rpt";
                strOPReport = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    strReport = "rptCustomerWiseSummary.rpt";
                    strOPReport = "OPCustWiseSummary1.rpt";

                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    strReport = "rptAgentWiseSummary.rpt";
                    strOPReport = "OPAgentWiseSummary1.rpt";

                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    strReport = "rptCustDueList.rpt";
                    strOPReport = "OPInvoiceList1.rpt";

                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    // No OP report is set here, so reference rows selected under this option print
                    // with OPReferenceList1.rpt.
                    strReport = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    strReport = "rptCustDueListL.rpt";
                    strOPReport = "OPrptCustomerDueListL.rpt";

                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    strReport = "rptAgentWiseDueList.rpt";
                    strOPReport = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    strReport = "AgentCustSummary1.rpt";
                    strOPReport = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    strReport = "AgentSummary1.rpt";
                    strOPReport = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    // The same report file serves both the invoice rows and the reference rows for
                    // this option and for Agent Comm Summary.
                    strReport = "GSTCommissionBillList.rpt";
                    strOPReport = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    strReport = "GSTCommissionBillSummary.rpt";
                    strOPReport = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    // This option and OutStandingDetail load the same report file.
                    strReport = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    strReport = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    strReport = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "CustomerWiseItem")
                {
                    strReport = "rptcustomerwiseitem.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    strReport = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "BillWise Interest")
                {
                    strReport = "rptSalesBillWiseInterest.rpt";
                }


                // A period from 1 Apr to 31 Mar gives "From :  <from date>   To :  <to date>",
                // with both dates in the current culture's short date format.
                string Header = "From :  " + dtfrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();
                Reports.Master.rptViewer rptViewer = new Reports.Master.rptViewer();
                List<AmisysItem> lstParameter = new List<AmisysItem>();


                // The main report is built only when at least one non-reference row was ticked. A
                // selection made up only of reference rows goes straight to the reference block.
                if (strIds.Length > 0)
                {
                    rptViewer.ReportName = strReport;
                    rptViewer.ReportPath = Program.oGlobal.RptPath;

                    lstParameter.Add(new AmisysItem("HeaderVisible", 0, blnFlag, 0));
                    lstParameter.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    lstParameter.Add(new AmisysItem("PymtDaysFlag", 0, blnPymtDaysFlag, 0));
                    lstParameter.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    lstParameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    lstParameter.Add(new AmisysItem("Header", 0, Header, 0));


                    #region long pending

                    // The date is sent as text in ISO form, for example 2024-03-31, rather than as
                    // a DateTime parameter.
                    string Todate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    lstParameter.Add(new AmisysItem("Todate", 0, Todate.ToString(), 0));


                    // This header text is sent whatever report cmbPrintList picked. The block adds
                    // the same ledger-related parameters to every main report.
                    string hederName = "CUSTOMER DUE LIST";
                   
                    lstParameter.Add(new AmisysItem("HeaderName", 0, hederName, 0));
                 
                    string savedIds = "";
                    // The bank group id and the cash group id are joined with a comma into one
                    // argument, for example "5,6", and the result is passed on unchanged as
                    // BankAccIds.
                    savedIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    lstParameter.Add(new AmisysItem("BankAccIds", 0, savedIds, 0));
                    lstParameter.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    lstParameter.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    lstParameter.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    
                    lstParameter.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    lstParameter.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    lstParameter.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    #endregion


                    rptViewer.ParameterList = lstParameter;

                    // Email takes precedence over WhatsApp when both boxes are ticked. Only when
                    // neither is ticked is the report previewed with Show.
                    if (chkEmail.Checked)
                    {
                        rptViewer.blnmail = true;                        
                        rptViewer.ToEmail = MailId;
                        rptViewer.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string strFileName = "";
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.Title = "Save PDF Files";                        
                        // If the save dialog is cancelled, nothing is sent.
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            // The ".pdf" extension is added to the chosen name only when the user
                            // did not type it.
                            strFileName = sfd.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".pdf";
                        }
                        else
                        {
                            // Returning here also skips the reference report and the untick loop
                            // below, so a cancelled save leaves the grid selection in place.
                            return;
                        }

                        rptViewer.FileName = strFileName;
                        rptViewer.blnwhatapp = true;
                        rptViewer.ToNumber = WhatsAppNo;
                        rptViewer.Load_Function();
                    }
                    else
                        rptViewer.Show();

                }
                // The reference report gets a fresh viewer and parameter list with only three
                // parameters: header visibility, the reference ids and the current year.
                if (strIdsRef.Length > 0)
                {
                    rptViewer = new Reports.Master.rptViewer();
                    rptViewer.ReportName = strOPReport;
                    rptViewer.ReportPath = Program.oGlobal.RptPath;

                    lstParameter = new List<AmisysItem>();

                    lstParameter.Add(new AmisysItem("HeaderVisible", 0, blnFlag, 0));
                    lstParameter.Add(new AmisysItem("strIds1", 0, strIdsRef, 0));
                    lstParameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    rptViewer.ParameterList = lstParameter;

                    if (chkEmail.Checked)
                    {
                        rptViewer.blnmail = true;
                        rptViewer.ToEmail = MailId;
                        rptViewer.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string strFileName = "";
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.Title = "Save PDF Files";
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            strFileName = sfd.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".pdf";
                        }
                        else
                        {
                            return;
                        }

                        rptViewer.FileName = strFileName;
                        rptViewer.blnwhatapp = true;
                        rptViewer.ToNumber = WhatsAppNo;
                        rptViewer.Load_Function();

                    }
                    else
                        rptViewer.Show();
                }

                // The grid is reset only after both reports have been handed off. Writing 0 into
                // the check cell unticks it, because Convert.ToBoolean(0) is false.
                chkSelectAll.Checked = false;

                for (Int32 icount = 0; icount < dataGridView1.Rows.Count; icount++)
                {
                    dataGridView1[0, icount].Value = 0;
                }


            }
            catch (Exception ex)
            {
                // The log text reads like "Err ~ frmGInvoiceDressRDList ~  Print_InvoiceListNew()
                // :   <message> Source : <source>". It is shown to the user and written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints one report from the ticked visible rows. It passes the ids both as a comma string
        /// parameter and as two Int64 arrays on the viewer, and it always previews.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {

                string strIds = "";
                string strIdsRef = "";
                DateTime dtfrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;


                Int32 cnt = dataGridView1.Rows.Count - 1;
                Int32 intMIcnt = 0;
                Int32 intRcnt = 0;
                Int64[] arr = new Int64[cnt];
                Int64[] refarr = new Int64[cnt];
                for (Int32 icnt = 0; icnt < dataGridView1.Rows.Count; icnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, icnt].Value) == true)
                    {

                        Int64 intId = 0;
                        if (dataGridView1.Rows[icnt].Visible == true)
                        {
                            // In this method, rows marked "reference" are appended to strIds,
                            // which is the list sent as strIds1, and the other rows go to
                            // strIdsRef. This is the reverse of the assignment in
                            // Print_InvoiceListNew.
                            if (dataGridView1[5, icnt].Value != null && dataGridView1[5, icnt].Value.ToString() == "reference")
                            {
                                intId = Int64.Parse(dataGridView1["IM_Id", icnt].Value.ToString());
                                refarr[intRcnt] = intId;
                                strIds = strIds + intId.ToString() + ",";
                                intRcnt++;
                            }
                            else
                            {

                                intId = Int64.Parse(dataGridView1["IM_Id", icnt].Value.ToString());
                                arr[intMIcnt] = intId;
                                strIdsRef = strIdsRef + intId.ToString() + ",";
                                intMIcnt++;
                            }

                        }


                    }
                }

                if (intMIcnt > 0 || intRcnt > 0)

                { }

                else
                { MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

                // An empty id list is replaced by "0" rather than left blank, so the report
                // parameter always holds at least one number.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "0";
                }
                if (strIdsRef.Length > 0)
                {
                    strIdsRef = strIdsRef.Substring(0, strIdsRef.Length - 1);
                }
                else
                {
                    strIdsRef = "0";
                }

                string blnFlag = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    blnFlag = "Y";
                }
                else
                {
                    blnFlag = "N";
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

                // Only the two summary options change the report. Every other cmbPrintList choice
                // prints rptInvoiceList.rpt.
                Reports.Master.rptViewer rptViewer = new Reports.Master.rptViewer();
                rptViewer.ReportName = "rptInvoiceList.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptViewer.ReportName = "rptCustomerWiseSummary.rpt";
                   
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptViewer.ReportName = "rptAgentWiseSummary.rpt";
                }




                string Header = "From :  " + dtfrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstParameter = new List<AmisysItem>();

                lstParameter.Add(new AmisysItem("HeaderVisible", 0, blnFlag, 0));
                lstParameter.Add(new AmisysItem("strIds1", 0, strIds, 0));
                lstParameter.Add(new AmisysItem("PymtDaysFlag", 0, blnPymtDaysFlag, 0));
                lstParameter.Add(new AmisysItem("OrderBy", 0, "D", 0));
                lstParameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstParameter.Add(new AmisysItem("Header", 0, Header, 0));

                rptViewer.ParameterList = lstParameter;
                // The arrays are passed whole, so their unused trailing slots stay 0. The counts
                // intMIcnt and intRcnt are not passed.
                rptViewer.intid = arr;
                rptViewer.intRefid = refarr;


                rptViewer.Show();
                chkSelectAll.Checked = false;

                for (Int32 icount = 0; icount < dataGridView1.Rows.Count; icount++)
                {
                    dataGridView1[0, icount].Value = 0;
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
        /// Fills the rpt_invoice work table from the ticked rows and then prints or previews an
        /// invoice-list report keyed by the machine id. When chkShowreference is ticked, rows with
        /// a light-yellow first cell are loaded by a separate reference insert.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {

                Int32 cnt = dataGridView1.Rows.Count;
                String strReportMyDirectPrint = "";
                List<Int64> lstid = new List<Int64>();
                DataGridViewRow dtRow = new DataGridViewRow();
                // The current row's index is stored in the form field intRow. CurrentRow must
                // exist at this point or the handler falls into the catch block.
                dtRow = dataGridView1.CurrentRow;
                intRow = dtRow.Index;
                // The work table is cleared before any insert, including when nothing turns out to
                // be ticked, because the selection check comes later.
                Int32 t = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strIds = "";
                Int32 intCnt = 0;
                strIds = "";
                Int32 icnt;
                Int64 intId;
                if (chkShowreference.Checked == true)
                {
                    for (icnt = 0; icnt < cnt; icnt++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, icnt].Value) == true)
                        {
                            intId = 0;
                            // A light-yellow background on column 1 marks a reference row. The
                            // colours are compared by their string forms.
                            if (dataGridView1[1, icnt].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[icnt].Visible == true)
                                {
                                    intId = Int64.Parse(dataGridView1["IM_Id", icnt].Value.ToString());
                                    strIds = strIds + intId.ToString() + ",";
                                    intCnt++;
                                }
                            }
                        }
                    }

                    if (intCnt > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        t = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }



                // strIds is reset for the second pass, but intCnt is not. intCnt therefore counts
                // the ticked rows from both passes, and the check below passes if either pass
                // found one.
                strIds = "";
                for (icnt = 0; icnt < cnt; icnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, icnt].Value) == true)
                    {
                        intId = 0;
                        // Non-yellow rows are always loaded. When chkShowreference is off, yellow
                        // rows are ignored entirely.
                        if (dataGridView1[1, icnt].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[icnt].Visible == true)
                            {
                                intId = Int64.Parse(dataGridView1["IM_Id", icnt].Value.ToString());
                                strIds = strIds + intId.ToString() + ",";
                                intCnt++;
                            }
                        }
                    }
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    t = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }

                // The check runs after both inserts. When it fails, the only effect left behind is
                // the earlier clearing of the work table.
                if (intCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }


                Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                // Every cmbPrintList choice other than "Cust Due List" prints the customer-wise
                // layout.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rptViewer.ReportName = "InvoiceList.rpt";
                    strReportMyDirectPrint = "InvoiceList.rpt";
                }
                else
                {
                    rptViewer.ReportName = "CustWiseInvoiceList.rpt";
                    strReportMyDirectPrint = "CustWiseInvoiceList.rpt";
                }

                rptViewer.ReportPath = Program.oGlobal.RptPath;
                rptViewer.ParameterFieldCount = 3;
                String[] strParameter = new String[10];
                // The machine id is the only parameter filled. It selects this workstation's rows
                // in the work table, while ParameterFieldCount declares three.
                strParameter[0] = Program.oGlobal.MacId.ToString();

                // An unticked preview box sends the report straight to the printer through the
                // static MyDirect_PrintToPrinter. Otherwise the viewer window opens with the
                // machine id as its first item.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportMyDirectPrint, Program.oGlobal.RptPath, 3, strParameter);
                }
                else if (chkPrintPreview.Checked == true)
                {



                    rptViewer.item[0] = Program.oGlobal.MacId.ToString();

                    rptViewer.Show();
                }

                Int32 introw = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (icnt = 0; icnt < introw; icnt++)
                {
                    dataGridView1[0, icnt].Value = 0;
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
        /// Loads the ticked invoices into the rpt_invoice work table and prints SalesRegister.rpt,
        /// either directly or as a preview, keyed by the machine id.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {

                Int32 cnt = dataGridView1.Rows.Count;
                String strReportPath = "";
                String strReportMyDirectPrint = "";
                List<Int64> lstid = new List<Int64>();
                DataGridViewRow dtRow = new DataGridViewRow();
                dtRow = dataGridView1.CurrentRow;
                intRow = dtRow.Index;

                string strIds = "";
                Int32 intCnt = 0;
                // Get_Selected_Invoices returns the id string and reports the number of selected
                // rows through intCnt.
                strIds = Get_Selected_Invoices(ref intCnt);
                if (intCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Here the work table is cleared only after a selection is confirmed, unlike
                // btnInvoiceList1_Click, which clears it first.
                Int32 t = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                strReportPath = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // Originaldup is a form field, so this value stays in place for any later code
                // that reads it.
                Originaldup = "Original";

                t = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                rptViewer.ReportName = "SalesRegister.rpt";
                strReportMyDirectPrint = "SalesRegister.rpt";

                rptViewer.ReportPath = Program.oGlobal.RptPath;
                rptViewer.ParameterFieldCount = 3;
                String[] strParameter = new String[10];
                strParameter[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportMyDirectPrint, Program.oGlobal.RptPath, 3, strParameter);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewer.Show();
                }

                Int32 introw = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (Int32 icnt = 0; icnt < introw; icnt++)
                {
                    dataGridView1[0, icnt].Value = 0;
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
        /// The grid is refilled only while FilterFlag is "T". Any other value makes a change of the
        /// combo box do nothing.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rebuilds the work table from the customer or agent filter and the period instead of from
        /// the grid selection, then always previews CustomerDueList.rpt.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strFilter = "";
                long intFilter = 0;


                Int32 t = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Any filter text other than "Customer" uses the agent list, so the id comes from
                // alstagent and the type code is "A".
                if (cmbFilter.Text == "Customer")
                {
                    strFilter = "C";
                    intFilter = alstFilter.SelId;
                }
                else
                {
                    strFilter = "A";
                    intFilter = alstagent.SelId;
                }

                // The chosen id, its type code ("C" or "A") and both period dates fill the work
                // table that the report reads by machine id.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(intFilter, strFilter, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer ObjrptViewerRDList = new Reports.Master.rptViewerCustomer();

                ObjrptViewerRDList.ReportName = "CustomerDueList.rpt";
                ObjrptViewerRDList.ReportPath = Program.oGlobal.RptPath;

                ObjrptViewerRDList.ParameterFieldCount = 3;
                ObjrptViewerRDList.item[0] = Program.oGlobal.MacId.ToString();

                ObjrptViewerRDList.Show();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Follows the same steps as btnDueList_Click, with AgentDueList.rpt as the report.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string strFilter = "";
                long intFilter = 0;

                Int32 t = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    strFilter = "C";
                    intFilter = alstFilter.SelId;
                }
                else
                {
                    strFilter = "A";
                    intFilter = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(intFilter, strFilter, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer ObjrptViewerRDList = new Reports.Master.rptViewerCustomer();

                ObjrptViewerRDList.ReportName = "AgentDueList.rpt";
                ObjrptViewerRDList.ReportPath = Program.oGlobal.RptPath;

                ObjrptViewerRDList.ParameterFieldCount = 3;
                ObjrptViewerRDList.item[0] = Program.oGlobal.MacId.ToString();

                ObjrptViewerRDList.Show();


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
        /// Unlike the combo handlers, this handler does not check FilterFlag. Every change to the
        /// city text, including one made by the picker below, refills the grid.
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

        /// <summary>
        /// Opens a modal list of city keywords whenever a key is pressed in the city box, then
        /// writes the chosen city into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objSel;
                frmList frm = new frmList();

                frm.strKeyCode = "City";


                frm.Text = "City";
                frm.intKeyNo = 2;


                // Key codes 65–90 are the letter keys A–Z. The pressed letter, for example "M", is
                // passed as InputText to the list form.
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    frm.InputText = e.KeyCode.ToString();
                }




                List<ABM6_Item.Keyword> lstLoc = new List<ABM6_Item.Keyword>();
                // Keyword group 2 is loaded here, and each keyword's KeyValue and GrpNo are
                // wrapped into an AmisysItem for the picker.
                lstLoc = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> lstItems = new List<AmisysItem>();


                for (Int32 icnt = 0; icnt < lstLoc.Count; icnt++)
                {
                    lstItems.Add(new AmisysItem(lstLoc[icnt].KeyValue__Z_KeyValue, (Int64)lstLoc[icnt].GrpNo__Z_GrpNo));
                }



                frm.Myitems = lstItems;

                // The picker is placed relative to the gbWork group box, 710 pixels to the right
                // and 30 pixels above its top-left corner, at a size of 300 by 350.
                frm.X_Axis = gbWork.Location.X + 710;
                frm.Y_Axis = gbWork.Location.Y - 30;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                objSel = frm.SelItem;

                // The selected item's text replaces the box contents. If the text changes, this
                // triggers txtCity_TextChanged and a grid refill, and the TAB key then moves focus
                // on.
                txtCity.Text = objSel.Text;
                SendKeys.Send("{TAB}");


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }


        /// <summary>
        /// Delegates printing to Read_InvoiceData_ToPrintNew with "Invoice", then unticks every row
        /// and the select-all box.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                Int32 introw = dataGridView1.Rows.Count;


                chkSelectAll.Checked = false;
                for (Int32 icnt = 0; icnt < introw; icnt++)
                {
                    dataGridView1[0, icnt].Value = 0;
                }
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
