/*
 * Turns the invoices ticked in the grid into Crystal reports, either previewed in a viewer form or
 * sent straight to the printer. One route stages the rows in the rpt_invoice table through
 * Program.ObjInvoiceDL and then opens rptViewerCustomer with the machine's MacId. That table is
 * cleared first, then filled either from grid values or from comma-joined invoice ids. The other
 * route skips staging and hands rptViewer comma-joined ids and Y/N flags as named AmisysItem
 * parameters. The due-list and agent-wise paths fill the table from the period and list filters
 * instead of the grid. Column 0 of dataGridView1 holds the selection, and most print paths end by
 * unticking every row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using ABM6_Challan.Defination;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

using ClassLibrary1;
using ABM6_Reference.Defination;

using Application = System.Windows.Forms.Application;
using System.Drawing.Printing;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceListVALRALIN : Form
    {
        /// <summary>
        /// Copies each ticked, visible grid row into an rpt_invoice object, writes the whole batch
        /// to the rpt_invoice table, then prints or previews the report chosen in cmbPrintList. The
        /// table is emptied first so the report only sees this batch.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {

                // Several of these locals are declared but never read again; only flag,
                // Rpt_invoice_list and the loop drive the method.
                int rowCount = dataGridView1.Rows.Count;
                string strIds = "", strIds1 = "";
                List<long> InvoiceId = new List<long>();
                List<ABM6_Quote.Defination.rpt_invoice> Rpt_invoice_list = new List<ABM6_Quote.Defination.rpt_invoice>();
                int flag = 0;
                // Clears the staging table before anything is added, so rows left over from an
                // earlier print are not reported again.
                int intdelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 is the selection checkbox. Convert.ToBoolean returns false for a
                    // null cell, so rows the user never touched are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Rows hidden by a grid filter are skipped even when ticked, so only rows
                        // the user can see are printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // flag counts the rows actually added to the list; it decides below
                            // whether anything is printed.
                            flag++;
                            ABM6_Quote.Defination.rpt_invoice objinvRptinvoice = new ABM6_Quote.Defination.rpt_invoice();
                            // Each column is copied only when the cell is non-null and non-empty;
                            // otherwise the property keeps the default set by the rpt_invoice
                            // constructor.
                            if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.Id__IM_Id = Convert.ToInt64((dataGridView1[2, i].Value.ToString()));
                            }

                            // Every staged row is stamped with this machine's MacId and the
                            // current user. Type "I" is fixed for every row built here.
                            objinvRptinvoice.MacId__IM_MacId = Program.oGlobal.MacId;
                            objinvRptinvoice.Type__IM_Type = "I";
                            objinvRptinvoice.UserId__IM_UserId = Program.UserId;
                            // RecordId is the last five digits of the invoice id. For example, Id
                            // 2023100457 gives "00457", which int.Parse turns into 457.
                            string s = objinvRptinvoice.Id__IM_Id.ToString();
                            s = s.Substring(s.Length - 5);
                            objinvRptinvoice.RecordId__IM_RecId = int.Parse(s.ToString());
                            if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.InvoiceNumber__IM_InvoiceNo = dataGridView1[3, i].Value.ToString();
                            }
                            if (dataGridView1[4, i].Value != null && dataGridView1[4, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.Date__IM_Date = Convert.ToDateTime((dataGridView1[4, i].Value.ToString()));
                            }
                           
                            // Column 5 normally holds the LR number, but reference rows carry the
                            // text "reference" there, and that text is not copied into LRNo.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                            {
                                if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                                {
                                    objinvRptinvoice.LRNo__IM_LRNo = dataGridView1[5, i].Value.ToString();
                                }
                            }
                            if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.LRDate__IM_LRDate = Convert.ToDateTime((dataGridView1[6, i].Value.ToString()));
                            }
                            if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.CustomerId__IM_CustId = int.Parse(dataGridView1[7, i].Value.ToString());
                            }
                            if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.CustomerName__IM_CustName = dataGridView1[8, i].Value.ToString();
                            }
                            if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.City__IM_City = dataGridView1[9, i].Value.ToString();
                            }
                            if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.AgentName__IM_AgentName = dataGridView1[10, i].Value.ToString();
                            }
                            if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble((dataGridView1[11, i].Value.ToString()));
                            }
                            // Columns 12 to 16 are not read; the bill amount comes from column 17
                            // and the four charges from columns 19 to 22.
                            if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.BillAmt__IM_BillAmt = Convert.ToDouble((dataGridView1[17, i].Value.ToString()));
                            }
                            if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.CashCredit__IM_CashCredit = dataGridView1[18, i].Value.ToString();
                            }
                            if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble((dataGridView1[19, i].Value.ToString()));
                            }
                            if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble((dataGridView1[20, i].Value.ToString()));
                            }
                            if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble((dataGridView1[21, i].Value.ToString()));
                            }
                            if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble((dataGridView1[22, i].Value.ToString()));
                            }
                            // The value in column 26 is written to both Rate and ReceivedAmount.
                            if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.Rate__IT_Rate = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                                objinvRptinvoice.ReceivedAmount = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                            }
                            if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.PendingAmount = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }
                            if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.BaleNo__IM_BaleNo = dataGridView1[30, i].Value.ToString();
                            }
                            if (dataGridView1[31, i].Value != null && dataGridView1[31, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.NoOfBale__IM_NoOfBale = dataGridView1[31, i].Value.ToString();
                            }
                            if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.TransportName__IM_Transport = dataGridView1[32, i].Value.ToString();
                            }
                            if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.Remarks1__IM_Remarks1 = dataGridView1[33, i].Value.ToString();
                            }
                            if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.Remarks2__IM_Remarks2 = dataGridView1[34, i].Value.ToString();
                            }
                            if (dataGridView1[35, i].Value != null && dataGridView1[35, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.RcvdChallan__IM_RcvdChallan = dataGridView1[35, i].Value.ToString();
                            }
                            if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                            {
                                objinvRptinvoice.PymtDays__IM_PymtDays = int.Parse(dataGridView1[36, i].Value.ToString());
                            }
                            
                            // The address radio buttons set the row's Visible flag to 'Y' or 'N'.
                            // If neither is checked, the field keeps its default.
                            if (OptWithAddress.Checked == true)
                            {
                                objinvRptinvoice.Visible__IM_Visible = 'Y';
                            }
                            else if (optWithoutAdd.Checked == true)
                            {
                                objinvRptinvoice.Visible__IM_Visible = 'N';
                            }
                            Rpt_invoice_list.Add(objinvRptinvoice);

                        }
                       
                    }
                }
                // Only when at least one row was collected is the batch inserted and a report
                // produced; otherwise the user is warned and nothing is written.
                if (flag > 0)
                {
                    
                    // The insert has to happen before the viewer or the direct print runs, because
                    // the report reads its data back from this table.
                    Program.ObjInvoiceDL.inset_data_into_rpt_invoice(Rpt_invoice_list);
                    Reports.Master.rptViewerCustomer frmRptViewer = new Reports.Master.rptViewerCustomer();
                    // InvoiceListNew.rpt is the default; the two summary choices in cmbPrintList
                    // swap in their own report file.
                    frmRptViewer.ReportName = "InvoiceListNew.rpt";
                    if (cmbPrintList.Text == "CustomerWiseSummary")
                    {
                        frmRptViewer.ReportName = "CustomerWiseSummary.rpt";
                    }
                    else if (cmbPrintList.Text == "AgentWiseSummary")
                    {
                        frmRptViewer.ReportName = "AgentWiseSummary.rpt";
                    }
                    frmRptViewer.ReportPath = Program.oGlobal.RptPath;
                    frmRptViewer.ParameterFieldCount = 3;
                    // Only slot 0 of the ten-element parameter array is filled, with the MacId.
                    // The parameter count of 3 is passed along with it.
                    string[] strPara = new string[10];
                    strPara[0] = Program.oGlobal.MacId.ToString();
                    // With preview off, the report goes straight to the printer through the static
                    // method and no form opens. With preview on, the MacId is handed to the viewer
                    // through item[0] and the form is shown.
                    if (!chkPrintPreview.Checked)
                    {
                        // This direct-print call passes the ReportName chosen above.
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(frmRptViewer.ReportName, Program.oGlobal.RptPath, 3, strPara);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        frmRptViewer.Show();
                    }

                    int rows = dataGridView1.Rows.Count;
                    // The select-all box is cleared and every checkbox cell is set to 0, which
                    // converts to false in the test above, so the next print starts with no rows
                    // chosen.
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < rows; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // The log text joins the form name, the method name taken from reflection, the
                // exception message and its source. For example: "Err ~ frmInvoiceListVALRALIN ~
                // Print_InvoiceList()  :   <message> Source : <source>". It is both shown to the
                // user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits the ticked, visible rows into reference and normal invoices. It then opens up to
        /// two rptViewer forms, one per group, passing the ids as a comma-separated parameter
        /// instead of staging rows in rpt_invoice.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "", strIds1 = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                // The arrays are sized one less than the grid's row count and are filled in step
                // with the id strings.
                int rowCount = dataGridView1.Rows.Count - 1;
                int flag = 0, flag1 = 0;
                Int64[] InvoiceId2 = new Int64[rowCount];
                Int64[] InvoiceIdReference = new Int64[rowCount];
                // t counts normal invoices and s counts reference invoices.
                int t, s;
                Int64 Id;
                t = 0; s = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // A row whose column 5 reads "reference" goes into strIds1; every
                            // other row goes into strIds. For example, ticking ids 101 (normal),
                            // 205 (reference) and 102 (normal) gives strIds "101,102," and strIds1
                            // "205," before trimming.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                Id = long.Parse(dataGridView1[2, i].Value.ToString());
                                strIds1 = strIds1 + Id.ToString() + ",";
                                InvoiceIdReference[s] = Id;
                                s++;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1[2, i].Value.ToString());
                                strIds = strIds + Id.ToString() + ",";
                                InvoiceId2[t] = Id;
                                t++;
                            }

                        }

                    }
                }
                // The empty branch just lets the method go on. When neither group has a row, the
                // else branch warns and returns before any report is built.
                if (t > 0 || s > 0)
                {


                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The trailing comma is cut off each list. Both cuts are guarded because one of
                // the two groups may be empty.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                // HeaderFlag starts at "Y". It ends up "N" only when the without-address option is
                // checked, because that test runs last.
                string HeaderFlag = "Y";
                if (OptWithAddress.Checked == true)
                {
                    HeaderFlag = "Y";
                }
                if (optWithoutAdd.Checked == true)
                {
                    HeaderFlag = "N";
                }
                string PaymentDays = "N";

                if (chkWithPymtDays.Checked == true)
                {
                    PaymentDays = "Y";
                }
                else
                {
                    PaymentDays = "N";
                }
                // Each cmbPrintList choice maps to a pair of report files: the first is used for
                // normal invoices and the second for reference invoices. Any text not listed keeps
                // rptInvoiceList.rpt and OPReferenceList1.rpt.
                string SrptFile = "", SrptInvoice = "";
                SrptFile = "rptInvoiceList.rpt";
                SrptInvoice = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    SrptFile = "rptCustomerWiseSummary.rpt";
                    SrptInvoice = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    SrptFile = "rptAgentWiseSummary.rpt";
                    SrptInvoice = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    SrptFile = "rptCustDueList.rpt";
                    SrptInvoice = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    SrptFile = "rptCustDueListL.rpt";
                    SrptInvoice = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    SrptFile = "rptAgentWiseDueList.rpt";
                    SrptInvoice = "OPrptAgentWiseDueList.rpt";

                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    SrptFile = "AgentCustSummary1.rpt";
                    SrptInvoice = "OPAgentCustSummary1.rpt";

                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    SrptFile = "AgentSummary1.rpt";
                    SrptInvoice = "OPAgentSummary1.rpt";

                }

                // The period caption uses the culture's short date form, e.g. "From :  01/04/2024
                // To :  31/03/2025" under a day-first culture.
                string Hdr = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                Reports.Master.rptViewer row1 = new Reports.Master.rptViewer();
                List<Weldano.AmisysItem> oLstParams = new List<Weldano.AmisysItem>();
                
                // A non-empty strIds means at least one Id is present.
                if (strIds.Length > 0)
                {
                    // The normal-invoice report gets the full set of parameters. The id list
                    // travels under the parameter name "strIds1", with OrderBy fixed at "D" and
                    // the header name fixed at "CUSTOMER DUE LIST" whatever report was chosen.
                    row1.ReportName = SrptFile;
                    row1.ReportPath = Program.oGlobal.RptPath;
                    oLstParams.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                    oLstParams.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                    oLstParams.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PaymentDays, 0));
                    oLstParams.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                    oLstParams.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    oLstParams.Add(new Weldano.AmisysItem("Header", 0, Hdr, 0));
                    string HeaderName = "CUSTOMER DUE LIST";
                    oLstParams.Add(new Weldano.AmisysItem("HeaderName", 0, HeaderName, 0));
                    row1.ParameterList = oLstParams;

                    row1.Show();
                }
                // A fresh viewer and a fresh parameter list are built for the reference report, so
                // both forms can be open at once without sharing parameters. This report gets only
                // three parameters.
                if (strIds1.Length > 0)
                {
                    row1 = new Reports.Master.rptViewer();
                    row1.ReportName = SrptInvoice;
                    row1.ReportPath = Program.oGlobal.RptPath;
                    oLstParams = new List<Weldano.AmisysItem>();
                    oLstParams.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                    oLstParams.Add(new Weldano.AmisysItem("strIds1", 0, strIds1, 0));
                    oLstParams.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    row1.ParameterList = oLstParams;
                    row1.Show();
                    
                }
                // Selections are cleared only after both reports have been opened.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Prints the agent-wise customer summary for the agent picked in alstagent over the chosen
        /// period. The data is staged on the server by the filter rather than taken from the grid
        /// rows.
        /// </summary>
        public void Print_AgentWiseCustListDetail()
        {
            try
            {
                // A SelId of 0 means no agent is chosen. The method returns before anything is
                // deleted or read, and moves the focus to the agent list.
                if(alstagent.SelId==0)
                {
                    MessageBox.Show("Please Select Agent");
                    alstagent.Focus();
                    return;
                }
                // Unlike the other paths, the staging table is cleared by this machine's MacId
                // rather than by 0.
                int intdelete = Program.ObjInvoiceDL.Delete_rpt_invoice(Program.oGlobal.MacId);
                Weldano.InvoiceFilter objFilter = new Weldano.InvoiceFilter();
                objFilter.AgentId = alstagent.SelId;
                objFilter.FromDate = amPeriod.FromDate;
                objFilter.ToDate = amPeriod.ToDate;                
                // Flag is "F" by default and becomes "T" only when the combo reads exactly
                // "AgentWise CustList-Detail".
                objFilter.Flag = "F";
                if (cmbPrintList.Text == "AgentWise CustList-Detail")
                {
                    objFilter.Flag = "T";
                }
                // This call fills the staging data for the filter. The report is then tied to this
                // machine through the MacId parameter.
                Program.ObjInvoiceDL.ReadALL_Print_AgentWiseCustListDetail_VALRALIN(objFilter);
                string Hdr = "From :  " + objFilter.FromDate.ToShortDateString() + "   To :  " + objFilter.ToDate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer row1 = new Reports.Master.rptViewer();
                List<Weldano.AmisysItem> oLstParams = new List<Weldano.AmisysItem>();
                row1.ReportName = "AgentCustSummary1.rpt";
                row1.ReportPath = Program.oGlobal.RptPath;
                oLstParams.Add(new Weldano.AmisysItem("Header", 0, Hdr, 0));
                oLstParams.Add(new Weldano.AmisysItem("HeaderVisible", 0, "Y", 0));
                oLstParams.Add(new Weldano.AmisysItem("MacId", 0, Program.oGlobal.MacId.ToString(), 0));               
                row1.ParameterList = oLstParams;
                row1.Show();
                
                // The grid selections are cleared here too, even though this report does not use
                // them.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Like Print_InvoiceListNew, this splits ticked rows into reference and normal groups, but
        /// it opens a single viewer. The viewer gets the id arrays as well as the string parameter.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds = "", strIds1 = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int rowCount = dataGridView1.Rows.Count - 1;
                int flag = 0, flag1 = 0;
                Int64[] InvoiceId2 = new Int64[rowCount];
                Int64[] InvoiceIdReference = new Int64[rowCount];
                int t, s;
                Int64 Id;
                t = 0; s = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The string roles here are the reverse of Print_InvoiceListNew:
                            // reference ids collect in strIds and normal ids in strIds1.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                Id = long.Parse(dataGridView1[2, i].Value.ToString());
                                InvoiceIdReference[s] = Id;
                                strIds = strIds + Id.ToString() + ",";
                                s++;

                            }
                            else
                            {
                                Id = long.Parse(dataGridView1[2, i].Value.ToString());
                                InvoiceId2[t] = Id;
                                strIds1 = strIds1 + Id.ToString() + ",";
                                t++;
                            }

                        }

                    }
                }
                if (t > 0 || s > 0)
                {


                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // An empty group becomes "0" instead of an empty string, so each id string always
                // has a value. For example, selecting only normal invoices leaves strIds as "0".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "0";
                }
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                else
                {
                    strIds1 = "0";
                }
                string HeaderFlag = "Y";
                if (OptWithAddress.Checked == true)
                {
                    HeaderFlag = "Y";
                }
                if (optWithoutAdd.Checked == true)
                {
                    HeaderFlag = "N";
                }
                string PaymentDays = "N";

                if (chkWithPymtDays.Checked == true)
                {
                    PaymentDays = "Y";
                }
                else
                {
                    PaymentDays = "N";
                }
                Reports.Master.rptViewer frmRptViewer = new Reports.Master.rptViewer();
                frmRptViewer.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    frmRptViewer.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    frmRptViewer.ReportName = "rptAgentWiseSummary.rpt";
                }

                string Hdr = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                frmRptViewer.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> oLstParams = new List<Weldano.AmisysItem>();
                oLstParams.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                // The "strIds1" report parameter receives strIds, which here holds the reference
                // ids.
                oLstParams.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                oLstParams.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PaymentDays, 0));
                oLstParams.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                oLstParams.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                oLstParams.Add(new Weldano.AmisysItem("Header", 0, Hdr, 0));
                frmRptViewer.ParameterList = oLstParams;
                // Only the first t entries of intid and the first s of intRefid hold ids; the rest
                // stay 0 because the arrays were sized from the row count.
                frmRptViewer.intid = InvoiceId2;
                frmRptViewer.intRefid = InvoiceIdReference;
                frmRptViewer.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Stages the selected invoices into rpt_invoice on the server by id, reference invoices
        /// first when chkShowreference is on, then normal ones. It then prints or previews an
        /// invoice list through rptViewerCustomer.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string strIds = "", strIds1 = "";
                List<long> InvoiceId = new List<long>();
                DataGridViewRow dataGridView1Row = new DataGridViewRow();
                // The index of the grid's current row is stored in the form field intRow;
                // CurrentRow must not be null here or the handler falls into the catch.
                dataGridView1Row = dataGridView1.CurrentRow;
                intRow = dataGridView1Row.Index;
                int intdelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                
                #region "Reference invoices insertion"
                strIds = "";
                int flag = 0;
                Int64 Id = 0;
                
                // Reference invoices are staged only when the show-reference box is checked;
                // otherwise they are left out entirely.
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < rowCount; i++)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            Id = 0;
                            // Reference rows are recognised by the LightYellow back colour of
                            // column 1, compared through the colours' string forms.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    Id = long.Parse(dataGridView1[2, i].Value.ToString());
                                    strIds = strIds + Id.ToString() + ",";
                                    flag++;
                                }
                            }
                        }

                    }
                    // When some reference ids were found, the trailing comma is cut and the ids
                    // are copied into the staging table by the reference-specific insert.
                    if (flag > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        intdelete = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                #endregion

                #region "Normal invoices insertion"
                // strIds is reset for the normal group, but flag is not, so flag ends up as the
                // total of reference and normal rows staged.
                strIds = "";
                for (int i = 0; i < rowCount; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Id = 0;
                        // Here the colour test is negated, so every row not marked LightYellow
                        // counts as a normal invoice, whether or not reference mode is on.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Id = long.Parse(dataGridView1[2, i].Value.ToString());
                                strIds = strIds + Id.ToString() + ",";
                                flag++;
                            }
                        }
                    }

                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    intdelete = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }
            #endregion

                // The report runs when either group staged at least one row.
                if (flag > 0)
                {
                    Reports.Master.rptViewerCustomer frmRptViewer = new Reports.Master.rptViewerCustomer();
                  
                    // strIds1 is reused to hold the report file name, because the direct-print
                    // call below takes the file name rather than the viewer.
                    if (cmbPrintList.Text == "Cust Due List")
                    {
                        frmRptViewer.ReportName = "InvoiceList.rpt";
                        strIds1 = "InvoiceList.rpt";
                    }
                    else
                    {
                        frmRptViewer.ReportName = "CustWiseInvoiceList.rpt";
                        strIds1 = "CustWiseInvoiceList.rpt";
                    }
                    
                    frmRptViewer.ReportPath = Program.oGlobal.RptPath;
                    frmRptViewer.ParameterFieldCount = 3;
                    string[] strPara = new string[10];
                    strPara[0] = Program.oGlobal.MacId.ToString();
                    if (!chkPrintPreview.Checked)
                    {
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds1, Program.oGlobal.RptPath, 3, strPara);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        frmRptViewer.Show();
                    }

                    int rows = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < rows; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
        /// Prints the customer due list for the ticked, visible rows by passing their ids as a
        /// comma-separated parameter to rptViewer. No staging table is used.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int flag = 0;
                // InvoiceId2 is filled in step with strIds, using flag as the index.
                Int64[] InvoiceId2 = new Int64[rowCount];
                string strIds = "";
                Int64 Id;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {

                            Id = long.Parse(dataGridView1[2, i].Value.ToString());
                            InvoiceId2[flag] = Id;
                            strIds = strIds + Id.ToString() + ",";
                            flag++;
                        }

                    }
                }
                // When no row was selected the method warns and returns, so the trim below always
                // has at least one id and a trailing comma to remove.
                if (flag > 0)
                {


                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                string HeaderFlag = "Y";
                if (OptWithAddress.Checked == true)
                {
                    HeaderFlag = "Y";
                }
                if (optWithoutAdd.Checked == true)
                {
                    HeaderFlag = "N";
                }
                string PaymentDays = "N";

                if (chkWithPymtDays.Checked == true)
                {
                    PaymentDays = "Y";
                }
                else
                {
                    PaymentDays = "N";
                }
                Reports.Master.rptViewer frmRptViewer = new Reports.Master.rptViewer();
                // "Cust Due List" picks rptCustDueList.rpt; any other selection falls to
                // rptCustDueListL.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    frmRptViewer.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    frmRptViewer.ReportName = "rptCustDueListL.rpt";
                }
               
                string Hdr = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                frmRptViewer.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> oLstParams = new List<Weldano.AmisysItem>();
                // The ids go under the "strIds1" parameter name, with OrderBy fixed at "D" and the
                // header name fixed at "CUSTOMER DUE LIST".
                oLstParams.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                oLstParams.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                oLstParams.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PaymentDays, 0));
                oLstParams.Add(new Weldano.AmisysItem("Header", 0, Hdr, 0));
                oLstParams.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                string HeaderName = "CUSTOMER DUE LIST";
                oLstParams.Add(new Weldano.AmisysItem("HeaderName", 0, HeaderName, 0));
                frmRptViewer.ParameterList = oLstParams;
               
                frmRptViewer.Show();
                // Selections are cleared once the viewer has been shown.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Prints the sales register for the selected invoices. The ids come from
        /// Get_Selected_Invoices and are staged into rpt_invoice before SalesRegister.rpt is
        /// printed or previewed.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string strIds = "", SInvTpyes = "", Inv = "";
                List<long> InvoiceId = new List<long>();
                DataGridViewRow dataGridView1Row = new DataGridViewRow();
                dataGridView1Row = dataGridView1.CurrentRow;
                intRow = dataGridView1Row.Index;
                #region "Normal invoices insertion"
                strIds = "";
                int flag = 0;
                // Get_Selected_Invoices returns the id string and reports the number of rows
                // through flag, which is passed by reference.
                strIds = Get_Selected_Invoices(ref flag);
                if (flag > 0)
                {


                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The staging table is cleared only after selection is confirmed, so a click with
                // nothing ticked leaves the existing rows alone.
                int intdelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objinv = new ABM6_Invoice.Defination.Invoice();
                SInvTpyes = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                // The form field Originaldup is set to "Original" before staging.
                Originaldup = "Original";
                intdelete = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);                               
                #endregion
             
                Reports.Master.rptViewerCustomer frmRptViewer = new Reports.Master.rptViewerCustomer();
                frmRptViewer.ReportName = "SalesRegister.rpt";
                // Inv holds the same file name as the viewer, for the direct-print call.
                Inv = "SalesRegister.rpt";
                frmRptViewer.ReportPath = Program.oGlobal.RptPath;
                frmRptViewer.ParameterFieldCount = 3;
                string[] strPara = new string[10];
                strPara[0] = Program.oGlobal.MacId.ToString();
                // Same split as the other rptViewerCustomer paths: print directly when preview is
                // off, otherwise pass the MacId through item[0] and show the form.
                if (!chkPrintPreview.Checked)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Inv, Program.oGlobal.RptPath, 3, strPara);
                }
                else if (chkPrintPreview.Checked)
                {
                    frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    frmRptViewer.Show();
                }

                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Reloads the invoice grid when the sales selection changes, but only while FilterFlag is
        /// "T". Otherwise the change is ignored and the grid stays as it is.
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
        /// Builds a due list from the filter controls and the period rather than from grid
        /// selections, then always opens it in the viewer; this path has no direct-print branch.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string Flag=""; long lngSelId=0;
                int intdelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // A "Customer" filter sends Flag "C" with the customer list's SelId. Any other
                // filter text sends Flag "A" with the agent list's SelId.
                if (cmbFilter.Text == "Customer")
                {
                    Flag = "C";
                    lngSelId = alstFilter.SelId;
                }
                else
                {
                    Flag = "A";
                    lngSelId = alstagent.SelId;
                }
                // The data layer fills the staging table for the chosen customer or agent and the
                // period. The staging table was emptied just above, before this insert.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngSelId, Flag,amPeriod.FromDate,amPeriod.ToDate);
                Reports.Master.rptViewerCustomer frmRptViewer = new Reports.Master.rptViewerCustomer();
                frmRptViewer.ReportName = "CustomerDueList.rpt";               
                frmRptViewer.ReportPath = Program.oGlobal.RptPath;

                frmRptViewer.ParameterFieldCount = 3;

                // The viewer receives the MacId in item[0] and shows the staged rows in
                // CustomerDueList.rpt.
                frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                frmRptViewer.Show();
            }
            catch (Exception ex)
            {
                // Failures from staging or from opening the report are shown to the user and
                // written to the exception log in the same format as the other handlers.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
