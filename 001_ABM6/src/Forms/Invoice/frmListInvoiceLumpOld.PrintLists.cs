/*
 * Turns the ticked, visible rows of dataGridView1 into printed invoice reports in two ways. One
 * way stages rows in the rpt_invoice table, either by copying grid cells into rpt_invoice objects
 * or by passing a comma-separated id list to the data layer, and then opens rptViewerCustomer
 * filtered by the machine id. The other way skips staging and passes the id list straight to
 * rptViewer as named text parameters. The print paths read the tick box in column 0 and the id in
 * column 2, and most of them split reference rows from invoices by the "reference" text in column
 * 5 or by a light yellow column 1. The address options, the payment days and print preview check
 * boxes, cmbPrintList and amPeriod supply the report choice and its parameters. Most print paths
 * end by clearing every tick, and every handler reports errors through LogMessage, a message box
 * and the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceLumpOld : Form
    {
        #region Print_InvoiceList
        /// <summary>
        /// Copies each ticked, visible row cell by cell into an rpt_invoice object, inserts the
        /// whole list into the staging table and prints one of three reports keyed by machine id.
        /// Grid columns are addressed by fixed index, so moving or inserting a grid column shifts
        /// every mapping below.
        /// </summary>
        public void Print_InvoiceList()
        {
            // A parse failure in any cell, such as an unreadable date or a non-numeric amount,
            // jumps to the catch below. By then the staging table has been emptied but nothing has
            // been inserted, because the insert runs only after the loop.
            try
            {
                // save data in rpt_invoice Table
                int intcount = dataGridView1.Rows.Count;
                string strInvoiceIds = "";
                List<long> proIds = new List<long>();
                #region List
                // Holds one staged row for each ticked, visible grid row, in grid order. It goes
                // to the data layer in a single call once the loop has finished.
                List<ABM6_Quote.Defination.rpt_invoice> newList = new List<ABM6_Quote.Defination.rpt_invoice>();
                // Counts the rows added to newList. Zero after the loop means no visible row was
                // ticked.
                int inTotalselect = 0;
                // Empties the rpt_invoice staging table first, so the report reads only the rows
                // added by this run.
                int intDelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Walks every grid row, hidden ones included. The tick and visibility tests below
                // decide which rows become staged rows.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 is the tick box. Only ticked rows are considered.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Rows hidden by a grid filter are skipped even when ticked, so the report
                        // matches what the user sees.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Counted before any cell is parsed, so a row that later fails to
                            // parse has already been counted when the catch takes over.
                            inTotalselect = inTotalselect + 1;

                            // A new object for each row means a blank cell in this row never
                            // inherits a value from the row before it.
                            ABM6_Quote.Defination.rpt_invoice newProduct1 = new ABM6_Quote.Defination.rpt_invoice();

                            #region Selecete from data
                            // Every cell is copied only when it is non-null and non-empty. An
                            // untouched field keeps the default value of the rpt_invoice object.
                            if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                            {
                                // Column 2 is the invoice id. The record id below is derived from
                                // it, so this assignment must come first.
                                newProduct1.Id__IM_Id = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            }
                            // MacId and UserId tag each staged row, and the report is later
                            // filtered by MacId through vparam[0].
                            newProduct1.MacId__IM_MacId = Program.oGlobal.MacId;
                            // Every row staged by this method carries the type "I".
                            newProduct1.Type__IM_Type = "I";
                            newProduct1.UserId__IM_UserId = Program.UserId;

                            string intstr;
                            // The id is turned into text so that its trailing digits can be cut
                            // off by position.
                            intstr = newProduct1.Id__IM_Id.ToString();
                            // Keeps only the last five digits of the invoice id as the record id;
                            // for example, id 2024000123 gives "00123", which parses to 123.
                            intstr = intstr.Substring(intstr.Length - 5);
                            // The five-digit text is parsed back to a number, which drops leading
                            // zeros.
                            newProduct1.RecordId__IM_RecId = int.Parse(intstr.ToString());

                            if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString() != "")
                            {
                                // Column 3 is the invoice number, copied as text.
                                newProduct1.InvoiceNumber__IM_InvoiceNo = dataGridView1[3, i].Value.ToString();
                            }
                            if (dataGridView1[4, i].Value != null && dataGridView1[4, i].Value.ToString() != "")
                            {
                                // Convert.ToDateTime reads the cell text using the current
                                // culture's date format, so the text must match that format.
                                newProduct1.Date__IM_Date = Convert.ToDateTime(dataGridView1[4, i].Value.ToString());
                            }
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                            {
                                // Column 5 holds the text "reference" for reference rows. That
                                // marker is not stored as an LR number.
                                if(dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                                {
                                    newProduct1.LRNo__IM_LRNo = dataGridView1[5, i].Value.ToString();
                                }
                            }
                            if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                            {
                                // Column 6 is the LR date, parsed the same culture-dependent way
                                // as the invoice date.
                                newProduct1.LRDate__IM_LRDate = Convert.ToDateTime(dataGridView1[6, i].Value.ToString());
                            }
                            if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                            {
                                // int.Parse throws on any text that is not a whole number, such as
                                // "12.0", and that ends the print through the catch.
                                newProduct1.CustomerId__IM_CustId = int.Parse(dataGridView1[7, i].Value.ToString());
                            }
                            if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                            {
                                // Column 8 is the customer name, copied as text.
                                newProduct1.CustomerName__IM_CustName = dataGridView1[8, i].Value.ToString();
                            }
                            if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                            {
                                // Column 9 is the city. The next mapping skips column 10 and goes
                                // to the agent name in column 11.
                                newProduct1.City__IM_City = dataGridView1[9, i].Value.ToString();
                            }
                            if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                            {
                                newProduct1.AgentName__IM_AgentName = dataGridView1[11, i].Value.ToString();
                            }
                            if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                            {
                                // Column 12 is the agent commission percentage, read as a double
                                // through the current culture's number format.
                                newProduct1.AgentCommPer__IM_AgentCommPer = Convert.ToDouble((dataGridView1[12, i].Value.ToString()));
                            }
                            if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                            {
                                // Column 13 is copied into HasteName as text.
                                newProduct1.HasteName__IM_HasteName = dataGridView1[13, i].Value.ToString();
                            }
                            if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                            {
                                // Columns 14 and 15 hold the challan number and the challan date.
                                newProduct1.ChallanNo__IM_ChallanNo = dataGridView1[14, i].Value.ToString();
                            }
                            if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                            {
                                newProduct1.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dataGridView1[15, i].Value.ToString());
                            }
                            if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                            {
                                // Column 16 is the transport name.
                                newProduct1.TransportName__IM_Transport = dataGridView1[16, i].Value.ToString();
                            }
                            if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                            {
                                // Column 17 is the bill amount, parsed as a double.
                                newProduct1.BillAmt__IM_BillAmt = Convert.ToDouble((dataGridView1[17, i].Value.ToString()));
                            }
                            if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                            {
                                // Column 18 holds the cash or credit marker, copied as plain text.
                                newProduct1.CashCredit__IM_CashCredit = dataGridView1[18, i].Value.ToString();
                            }
                            if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                            {
                                // Columns 19 to 22 map in order to charge amounts 1 to 4.
                                newProduct1.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                            }
                            if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                            {
                                newProduct1.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                            }
                            if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                            {
                                newProduct1.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                            }
                            if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                            {
                                newProduct1.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                            }

                            // Columns 23 to 25 are not read. The mapping resumes at column 26.
                            if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                            {
                                // Column 26 fills both Rate and ReceivedAmount, so both fields
                                // carry the same received figure.
                                newProduct1.Rate__IT_Rate = Convert.ToDouble((dataGridView1[26, i].Value.ToString()));
                                newProduct1.ReceivedAmount = Convert.ToDouble((dataGridView1[26, i].Value.ToString()));
                            }


                            // Column 27 is not read. Column 28 holds the pending amount.
                            if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                            {
                                //outStanding Pending 

                                newProduct1.PendingAmount = Convert.ToDouble((dataGridView1[28, i].Value.ToString()));

                            }


                            if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                            {
                                // Columns 30 to 36 hold bale number, bale count, delivery place,
                                // two remark lines, received challan and payment days. Column 29
                                // is not read.
                                newProduct1.BaleNo__IM_BaleNo = dataGridView1[30, i].Value.ToString();
                            }
                            if (dataGridView1[31, i].Value != null && dataGridView1[31, i].Value.ToString() != "")
                            {
                                // The number of bales is stored as text, not parsed, so any cell
                                // content is accepted.
                                newProduct1.NoOfBale__IM_NoOfBale = dataGridView1[31, i].Value.ToString();
                            }
                            if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                            {
                                // Column 32 is the delivery place.
                                newProduct1.DeliveryAt__IM_DeliveryAt = dataGridView1[32, i].Value.ToString();
                            }
                            if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                            {
                                // Columns 33 and 34 are the two remark lines.
                                newProduct1.Remarks1__IM_Remarks1 = dataGridView1[33, i].Value.ToString();
                            }
                            if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                            {
                                newProduct1.Remarks2__IM_Remarks2 = dataGridView1[34, i].Value.ToString();
                            }
                            if (dataGridView1[35, i].Value != null && dataGridView1[35, i].Value.ToString() != "")
                            {
                                // Column 35 is copied into RcvdChallan as text.
                                newProduct1.RcvdChallan__IM_RcvdChallan = dataGridView1[35, i].Value.ToString();
                            }
                            if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                            {
                                // Payment days must be a whole number, because int.Parse throws on
                                // anything else.
                                newProduct1.PymtDays__IM_PymtDays = int.Parse(dataGridView1[36, i].Value.ToString());
                            }
                            // When neither address option is checked, Visible keeps its default
                            // value.
                            if (OptWithAddress.Checked)
                            {
                                // Visible is a single character here, 'Y' or 'N'. The methods
                                // further down pass the same choice as the strings "Y" and "N".
                                newProduct1.Visible__IM_Visible = 'Y';
                            }
                            else if (optWithoutAdd.Checked)
                            {
                                newProduct1.Visible__IM_Visible = 'N';
                            }
                            #endregion

                            // The row is added only after all of its cells have been read, so a
                            // row whose parsing throws is never added.
                            newList.Add(newProduct1);
                        }
                    }
                }
                #endregion

                // The warning comes only after the staging table has already been emptied, so an
                // empty selection still clears it.
                if (inTotalselect <= 0)
                {
                    // The warning is modal. Returning afterwards skips the insert, the report and
                    // the tick reset, so the ticks stay as they are.
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // All selected rows are inserted in one call, after the whole grid has been read.
                Program.ObjInvoiceDL.inset_data_into_rpt_invoice(newList);
                // The viewer object is created even for direct printing. It is shown only when
                // preview is on.
                ABM_6.Reports.Master.rptViewerCustomer objInvoiceList = new ABM_6.Reports.Master.rptViewerCustomer();

                // The default report name set here is also the one handed to the printer call
                // below.
                objInvoiceList.ReportName = "InvoiceListNew.rpt";
                // The report defaults to InvoiceListNew.rpt. Only the two summary choices replace
                // it.
                if (cmbPrintList.Text == "CustomerWiseSummary") { objInvoiceList.ReportName = "CustomerWiseSummary.rpt"; } else if (cmbPrintList.Text == "AgentWiseSummary") { objInvoiceList.ReportName = "AgentWiseSummary.rpt"; }
                // Reports are loaded from the folder held in Program.oGlobal.RptPath.
                objInvoiceList.ReportPath = Program.oGlobal.RptPath;
                // The viewer is given three parameter fields. Only the first, the machine id, is
                // set here.
                objInvoiceList.ParameterFieldCount = 3;

                // Ten slots are allocated. Only slot 0 gets a value, and the printer call is told
                // to use three parameters.
                string[] vparam = new string[10];

                vparam[0] = Program.oGlobal.MacId.ToString();

                // When preview is off, the report goes straight to the printer. When preview is
                // on, it opens in a viewer window.
                if (chkPrintPreview.Checked == false)
                {
                    // The static printer call takes the report name, the path, the parameter count
                    // and vparam. It needs no viewer window.
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(objInvoiceList.ReportName, Program.oGlobal.RptPath, 3, vparam);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    // In preview, the machine id goes into the viewer's item slot 0 instead of
                    // vparam, before the window is shown.
                    objInvoiceList.item[0] = Program.oGlobal.MacId.ToString();

                    objInvoiceList.Show();
                }

                int inTotalRows;
                // Taken after printing, so it matches the grid as it is at that moment.
                inTotalRows = dataGridView1.Rows.Count;
                // After printing, every tick is cleared, including ticks on rows that are
                // currently hidden.
                chkSelectAll.Checked = false;
                for (int i = 0; i < inTotalRows; i++)
                {
                    // The tick cell is set to 0, which Convert.ToBoolean reads as false the next
                    // time a report is built.
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                // Every handler logs the form name, the method name and the exception, and also
                // shows the same text in a message box.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the log entry is written only after the user closes
                // it.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Print_InvoiceListNew
        /// <summary>
        /// Builds two comma-separated id lists: one for ordinary invoices and one for rows marked
        /// "reference". Each list is sent to its own report.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            // Like the method above, any exception while reading the grid ends the whole print in
            // the catch, before any report is opened.
            try
            {
                // Each id is appended as "id,". For example, ticking ids 101 and 102 gives
                // "101,102," before the trim below.
                string strInvoiceIds = "";
                string strRefIds = "";
                System.DateTime todate, Fdate;
                // The chosen period feeds only the header text and the Todate parameter. The grid
                // rows are not filtered by it here.
                Fdate = amPeriod.FromDate;
                todate = amPeriod.ToDate;
                int intRowCount = dataGridView1.Rows.Count - 1;
                int inTotalNoInvoice = 0;
                int inTotalNoRefInvoice = 0;

                long[] intInidarr = new long[intRowCount];
                long[] intRefidarr = new long[intRowCount];

                // Walks all rows. Ticked, visible rows are split into the two lists in grid order.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngInvoiceid = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The "reference" text in column 5 is what sends a row to the
                            // reference list instead of the invoice list.
                            if ((dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                // long.Parse throws on a blank or non-numeric id cell, which ends
                                // the print in the catch before any report opens.
                                lngInvoiceid = long.Parse(dataGridView1[2, i].Value.ToString());
                                strRefIds = strRefIds + lngInvoiceid.ToString() + ",";
                                intRefidarr[inTotalNoRefInvoice] = lngInvoiceid;
                                inTotalNoRefInvoice = inTotalNoRefInvoice + 1;
                            }
                            else
                            {
                                lngInvoiceid = long.Parse(dataGridView1[2, i].Value.ToString());
                                // Ordinary invoices are every ticked, visible row whose column 5
                                // is not exactly "reference", including rows with a blank column
                                // 5.
                                strInvoiceIds = strInvoiceIds + lngInvoiceid.ToString() + ",";
                                intInidarr[inTotalNoInvoice] = lngInvoiceid;
                                inTotalNoInvoice = inTotalNoInvoice + 1;
                            }
                        }
                    }
                }
                // An empty if-branch lets execution continue only when at least one visible row is
                // ticked.
                if (inTotalNoInvoice > 0 || inTotalNoRefInvoice > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Each list is trimmed only when something was added. An empty list stays "", and
                // its report is skipped further down.
                if (strInvoiceIds.Length > 0)
                {
                    // Removes the trailing comma; for example, "101,102," becomes "101,102".
                    strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                }
                if (strRefIds.Length > 0)
                {
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }
                // The header defaults to "Y". The "without address" option wins if both options
                // are checked, because it is tested last.
                string strHeadrVisible = "Y";
                if (OptWithAddress.Checked)
                {
                    strHeadrVisible = "Y";
                }
                if (optWithoutAdd.Checked)
                {
                    strHeadrVisible = "N";
                }

                // Sends "Y" to the report when payment days should be shown, "N" otherwise.
                string strPymtdaysVisible = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymtdaysVisible = "Y";
                }
                else
                {
                    strPymtdaysVisible = "N";
                }

                // rptName serves the invoice list and rptnameRef the reference list. The two are
                // opened in separate viewers.
                string rptName = "";
                string rptnameRef = "";

                // These are the default reports. Each dropdown text below swaps in a matching pair
                // of invoice and reference reports.
                rptName = "rptInvoiceList.rpt";
                rptnameRef = "OPReferenceList1.rpt";
                // The comparisons use the exact dropdown text, case and spacing included. Any text
                // not listed here keeps the default pair.
                if (cmbPrintList.Text == "CustomerWiseSummary") 
                {
                    rptName = "rptCustomerWiseSummary.rpt";
                    rptnameRef = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary") 
                {
                    rptName = "rptAgentWiseSummary.rpt";
                    rptnameRef = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    // "Cust Due List" pairs the due list report with OPInvoiceList1.rpt for
                    // reference rows.
                    rptName = "rptCustDueList.rpt";
                    rptnameRef = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    // "Till Date Cust Due List" changes only the invoice report. Reference rows
                    // still use OPReferenceList1.rpt.
                    rptName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    // "CustWise Outstanding" uses the long form of the customer due list for
                    // invoices.
                    rptName = "rptCustDueListL.rpt";
                    rptnameRef = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    // "AgentWise OutStanding" pairs the agent due list with its reference
                    // counterpart.
                    rptName = "rptAgentWiseDueList.rpt";
                    rptnameRef = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    // "AgentWise CustList" and "Agent Summary" use report files whose names end in
                    // 1.
                    rptName = "AgentCustSummary1.rpt";
                    rptnameRef = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    rptName = "AgentSummary1.rpt";
                    rptnameRef = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    // The commission outstanding choice uses the same report file for both
                    // invoices and references.
                    rptName = "AgentCommOutStanding.rpt";
                    rptnameRef = "AgentCommOutStanding.rpt";
                }
                // The header shows the chosen period in the short date format of the current
                // culture.
                string strHeaderText = "From :  " + Fdate.ToShortDateString() + "   To :  " + todate.ToShortDateString();

                // One viewer is reused for the invoice report. The reference branch replaces it
                // with a new one.
                ABM_6.Reports.Master.rptViewer objReport = new ABM_6.Reports.Master.rptViewer();

                // Each parameter below is a name and a text value. The two zero arguments are the
                // same on every call in this file.
                List<AmisysItem> ParameterList = new List<AmisysItem>();

                // The invoice report opens only when invoice ids were collected.
                if (strInvoiceIds.Length > 0)
                {
                    objReport.ReportName = rptName;
                    objReport.ReportPath = Program.oGlobal.RptPath;
                    // The invoice report gets ten parameters, from HeaderVisible through CommIds.
                    // The reference report gets only three.
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeadrVisible, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strInvoiceIds, 0));
                    ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, strPymtdaysVisible, 0));
                    // The sort order is always "D" here. No control on the form changes it.
                    ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ParameterList.Add(new AmisysItem("Header", 0, strHeaderText, 0));
                    // The header name is the same text whichever report was chosen in the
                    // dropdown.
                    string strheaderName = "CUSTOMER DUE LIST";
                    ParameterList.Add(new AmisysItem("HeaderName", 0, strheaderName, 0));

                    // The to-date is passed as yyyy-MM-dd text, for example 2024-03-31, whatever
                    // the culture.
                    string srttodate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    ParameterList.Add(new AmisysItem("Todate", 0, srttodate.ToString(), 0));
                    
                    string strBankIds = "";
                    
                    // Collects the account ids under the bank and cash groups, passed as one
                    // comma-separated group list.
                    strBankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    ParameterList.Add(new AmisysItem("BankAccIds", 0, strBankIds, 0));
                    // The commission account id is passed on its own as text.
                    ParameterList.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    objReport.ParameterList = ParameterList;
                    // Show opens the viewer without blocking, so the reference viewer below can
                    // open beside it.
                    objReport.Show();
                }
                // Reference rows open in a second viewer with their own, shorter parameter list.
                if (strRefIds.Length > 0)
                {
                    // A new viewer is created so the invoice report already shown stays open.
                    objReport = new ABM_6.Reports.Master.rptViewer();
                    objReport.ReportName = rptnameRef;
                    objReport.ReportPath = Program.oGlobal.RptPath;

                    // A new list is started so none of the invoice-only parameters, such as Todate
                    // or BankAccIds, carry over to the reference report.
                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeadrVisible, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strRefIds, 0));
                    ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    objReport.ParameterList = ParameterList;
                    objReport.Show();
                }
                // Unticking "select all" comes before the loop. The loop then zeroes every tick,
                // hidden rows included.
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
        #endregion

        #region Print_InvoiceListWithRefrence
        /// <summary>
        /// Sends both id lists to one report. An empty list is replaced by "0".
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            // This method follows the same selection steps as Print_InvoiceListNew, but it opens a
            // single viewer.
            try
            {
                string strInvoiceIds = "";
                string strRefIds = "";

                System.DateTime todate, Fdate;
                Fdate = amPeriod.FromDate;
                todate = amPeriod.ToDate;
                int intRowCount = dataGridView1.Rows.Count - 1;
                int inTotalNoInvoice = 0;
                int inTotalNoRefInvoice = 0;

                // These arrays are handed to the viewer at the end. Slots after the last collected
                // id stay 0, the default for long.
                long[] intInidarr = new long[intRowCount];
                long[] intRefidarr = new long[intRowCount];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngInvoiceid = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // A row goes to the reference list only when column 5 reads exactly
                            // "reference".
                            if ((dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                lngInvoiceid = long.Parse(dataGridView1[2, i].Value.ToString());

                                intRefidarr[inTotalNoRefInvoice] = lngInvoiceid;
                                strRefIds = strRefIds + lngInvoiceid.ToString() + ",";
                                inTotalNoRefInvoice = inTotalNoRefInvoice + 1;
                            }
                            else
                            {
                                lngInvoiceid = long.Parse(dataGridView1[2, i].Value.ToString());

                                intInidarr[inTotalNoInvoice] = lngInvoiceid;
                                strInvoiceIds = strInvoiceIds + lngInvoiceid.ToString() + ",";
                                inTotalNoInvoice = inTotalNoInvoice + 1;
                            }
                        }
                    }

                }
                // Continues only when at least one visible row is ticked, counting invoices and
                // references together.
                if (inTotalNoInvoice > 0 || inTotalNoRefInvoice > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // For example, two ticked invoices give "101,102". No ticked invoices give "0".
                if (strInvoiceIds.Length > 0)
                {
                    strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                }
                else
                {
                    // "0" stands in for an empty id list, so the report parameter is never blank.
                    strInvoiceIds = "0";
                }
                if (strRefIds.Length > 0)
                {
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }
                else
                {
                    strRefIds = "0";
                }

                // As in Print_InvoiceListNew, the "without address" option wins when both options
                // are checked.
                string strHeadrVisible = "Y";
                if (OptWithAddress.Checked)
                {
                    strHeadrVisible = "Y";
                }
                if (optWithoutAdd.Checked)
                {
                    strHeadrVisible = "N";
                }
                string strPymtdaysVisible = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymtdaysVisible = "Y";
                }
                else
                {
                    strPymtdaysVisible = "N";
                }


                // Only CustomerWiseSummary and AgentWiseSummary replace the default report. Any
                // other dropdown choice prints rptInvoiceList.rpt.
                ABM_6.Reports.Master.rptViewer objReport = new ABM_6.Reports.Master.rptViewer();
                objReport.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary") { objReport.ReportName = "rptCustomerWiseSummary.rpt"; }
                else if (cmbPrintList.Text == "AgentWiseSummary") { objReport.ReportName = "rptAgentWiseSummary.rpt"; }
                // The period text uses the current culture's short date format.
                string strHeaderText = "From :  " + Fdate.ToShortDateString() + "   To :  " + todate.ToShortDateString();
                objReport.ReportPath = Program.oGlobal.RptPath;


                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeadrVisible, 0));
                // Only the invoice id string goes into the parameter list. The reference ids reach
                // the viewer through the intRefid array below.
                ParameterList.Add(new AmisysItem("strIds1", 0, strInvoiceIds, 0));
                ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, strPymtdaysVisible, 0));
                ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParameterList.Add(new AmisysItem("Header", 0, strHeaderText, 0));
                // Six parameters are passed here: none of HeaderName, Todate or the account id
                // lists.
                objReport.ParameterList = ParameterList;
                // The raw id arrays are also handed to the viewer, alongside the string
                // parameters.
                objReport.intid = intInidarr;
                objReport.intRefid = intRefidarr;
                // The tick reset below runs only after the viewer has been shown.
                objReport.Show();


                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Setting each tick to 0 reads as false the next time a method calls
                    // Convert.ToBoolean on it.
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
        #endregion


        #region btnInvoiceList1_Click
        /// <summary>
        /// Stages the selected invoices through database-side inserts, then prints either the due
        /// list or the customer-wise list.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                // The row count is read once and used as the bound for both passes below.
                int intcount = dataGridView1.Rows.Count;
                string rptName = "";

                DataGridViewRow row = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell, and reading its Index then
                // throws into the catch.
                row = dataGridView1.CurrentRow;
                // intRow is a field of the form, so the current row index outlives this handler.
                intRow = row.Index;
                List<long> proIds = new List<long>();

                // The staging table is emptied before either insert runs, so both inserts add to
                // the same empty table.
                int intDelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // parameter holds the id list for one insert at a time and is reused for both
                // passes.
                string parameter = "";
                int inttotalselect = 0;
                parameter = "";
                // Reference rows are inserted first, and only when reference rows are being shown.
                if (chkShowreference.Checked)
                {
                    // Walks all rows. Only ticked rows with a light yellow column 1 that are also
                    // visible are collected.
                    for (int i = 0; i < intcount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long lngInvoiceid = 0;
                            // A reference row is recognised by the light yellow back colour of
                            // column 1, compared as colour text.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // long.Parse throws on a blank id cell, and the catch then
                                    // stops the rest of the handler.
                                    lngInvoiceid = long.Parse(dataGridView1[2, i].Value.ToString());
                                    parameter = parameter + lngInvoiceid.ToString() + ",";
                                    inttotalselect = inttotalselect + 1;
                                }
                            }
                        }
                    }
                    // The first insert runs only when at least one reference row was collected,
                    // because an empty list would leave nothing to trim.
                    if (inttotalselect > 0)
                    {
                        parameter = parameter.Substring(0, parameter.Length - 1);
                        // The data layer gets the trimmed list, for example "501,502". Its return
                        // value overwrites intDelete and is not read again.
                        intDelete = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(parameter);
                    }
                    else
                    {
                        parameter = "";
                    }
                }
                // The list is reset here, but the count is not, so reference rows still count
                // toward the selection check.
                parameter = "";
                // This pass runs whether or not reference rows are shown.
                for (int i = 0; i < intcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngInvoiceid = 0;
                        // This second pass takes only rows that are not light yellow, so no row is
                        // inserted twice.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // Each id goes into the list as "id,", to be trimmed once the pass
                                // ends.
                                lngInvoiceid = long.Parse(dataGridView1[2, i].Value.ToString());

                                parameter = parameter + lngInvoiceid.ToString() + ",";
                                inttotalselect = inttotalselect + 1;
                            }
                        }
                    }
                }
                // Tested on the list's length instead of the count, because the count may already
                // include reference rows.
                if (parameter.Length > 0)
                {
                    parameter = parameter.Substring(0, parameter.Length - 1);
                    // Ordinary invoice rows are staged by the data layer from the comma-separated
                    // list, for example "101,102".
                    intDelete = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(parameter);

                }
                else
                {
                    parameter = "";
                }

                // The selection check runs after the inserts, so the staging table may already
                // hold rows when the warning appears.
                if (inttotalselect <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The viewer is created before the report name is chosen, and it is shown only in
                // preview mode.
                ABM_6.Reports.Master.rptViewerCustomer objInvoiceList = new ABM_6.Reports.Master.rptViewerCustomer();

                // Only "Cust Due List" prints InvoiceList.rpt. Every other choice prints the
                // customer-wise list.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    objInvoiceList.ReportName = "InvoiceList.rpt"; 
                    rptName = "InvoiceList.rpt";
                }
                else
                { 
                    // Any text other than "Cust Due List", including an empty dropdown, selects
                    // the customer-wise list.
                    objInvoiceList.ReportName = "CustWiseInvoiceList.rpt"; 
                    rptName = "CustWiseInvoiceList.rpt";
                }
                objInvoiceList.ReportPath = Program.oGlobal.RptPath;
                // The viewer is set to three parameter fields, matching the count passed to the
                // printer call.
                objInvoiceList.ParameterFieldCount = 3;

                string[] vparam = new string[10];

                // Slot 0 holds the machine id under which the rows were staged, so the report
                // picks up this machine's rows.
                vparam[0] = Program.oGlobal.MacId.ToString();


             
               

                if (chkPrintPreview.Checked == false)
                {
                    // The printer call receives the report file name, while preview uses the
                    // viewer's ReportName.
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, vparam);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    // In preview, the machine id goes to the viewer through item slot 0.
                    objInvoiceList.item[0] = Program.oGlobal.MacId.ToString();

                    objInvoiceList.Show();
                }

                int inTotalRows;
                inTotalRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                // Every tick is zeroed, hidden rows included, so the next print starts with
                // nothing selected.
                for (int i = 0; i < inTotalRows; i++)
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

        #endregion

        #region Print_DueList
        /// <summary>
        /// Prints the customer due list straight from the ticked ids. Nothing is staged in a table.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                // The id array below is sized one less than the grid's row count.
                int intcount = dataGridView1.Rows.Count - 1;

                System.DateTime todate, Fdate;
                Fdate = amPeriod.FromDate;
                todate = amPeriod.ToDate;

                int inTotalNoInvoice = 0;

                long[] intInidarr = new long[intcount];


                string strInvoiceIds = "";
                // No reference test is made here, so reference rows and invoices go into the same
                // id list.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngInvoiceid = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Ids are collected in grid order. For example, ticked ids 101 and 102
                            // give "101,102," before the trim.
                            lngInvoiceid = long.Parse(dataGridView1[2, i].Value.ToString());
                            intInidarr[inTotalNoInvoice] = lngInvoiceid;
                            strInvoiceIds = strInvoiceIds + lngInvoiceid.ToString() + ",";
                            inTotalNoInvoice = inTotalNoInvoice + 1;
                        }
                    }
                }
                // Only the invoice count is checked, because this method keeps no separate
                // reference list.
                if (inTotalNoInvoice > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // At least one id was found, so the string ends with a comma, which is removed
                // here.
                strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                // As in the other methods, "without address" overrides "with address" when both
                // are checked.
                string strHeadrVisible = "Y";
                if (OptWithAddress.Checked)
                {
                    strHeadrVisible = "Y";
                }
                if (optWithoutAdd.Checked)
                {
                    strHeadrVisible = "N";
                }

                // Sends "Y" to the report when the payment days check box is ticked, "N"
                // otherwise.
                string strPymtdaysVisible = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymtdaysVisible = "Y";
                }
                else
                {
                    strPymtdaysVisible = "N";
                }

                // rptViewer takes its parameters by name through ParameterList, unlike
                // rptViewerCustomer, which reads staged rows by machine id.
                ABM_6.Reports.Master.rptViewer objReport = new ABM_6.Reports.Master.rptViewer();

                // "Cust Due List" uses the short form of the report. Every other choice uses
                // rptCustDueListL.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                { 
                    objReport.ReportName = "rptCustDueList.rpt"; 
                }
                else
                {
                    objReport.ReportName = "rptCustDueListL.rpt";
                }
               
                // The header shows the period in the current culture's short date format.
                string strHeaderText = "From :  " + Fdate.ToShortDateString() + "   To :  " + todate.ToShortDateString();

                objReport.ReportPath = Program.oGlobal.RptPath;
                // Five named parameters are passed. CurrentYear, Todate and the account id lists
                // are not among them.
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, strHeadrVisible, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, strInvoiceIds, 0));
                ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, strPymtdaysVisible, 0));

                ParameterList.Add(new AmisysItem("Header", 0, strHeaderText, 0));
                // The sort order is fixed at "D", the same as in the other list methods.
                ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                string strheaderName = "CUSTOMER DUE LIST";
                // The header name is fixed at "CUSTOMER DUE LIST" whichever of the two reports is
                // chosen.
                ParameterList.Add(new AmisysItem("HeaderName", 0, strheaderName, 0));

                objReport.ParameterList = ParameterList;
                // The report always opens in a viewer here. The print preview check box is not
                // consulted.
                objReport.Show();

                chkSelectAll.Checked = false;
                // The ticks are cleared only after the viewer has been shown.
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
    #endregion

        #region btnsalesRegister_Click
        /// <summary>
        /// Prints the sales register for the selected invoices, staged under this machine's id.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                // The row count is read here. The selection itself is gathered by
                // Get_Selected_Invoices below.
                int intcount = dataGridView1.Rows.Count;
                string rptName = "";
                string SalesFlag = "";
                List<long> proIds = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell. Reading its Index then
                // throws into the catch before anything is staged.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                // parameter receives the comma-separated id list that the data layer stages below.
                string parameter = "";
                int inttotalselect = 0;
                // Get_Selected_Invoices returns the id list and sets the selected count through
                // the ref argument.
                parameter = Get_Selected_Invoices(ref inttotalselect);

                // The warning is checked before the staging table is emptied, so an empty
                // selection leaves earlier staged rows in place.
                if (inttotalselect <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The table is emptied only once a selection is known to exist, just before the
                // new insert.
                int intDelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInv = new ABM6_Invoice.Defination.Invoice();
                // Reads InvTypeOption from the DBSalesInvoiceList section of the company INI file,
                // with "" as the default.
                SalesFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                
                    // The register is always staged as "Original".
                    Originaldup = "Original";
                    // The ids from Get_Selected_Invoices are staged through the same data-layer
                    // insert used for ordinary invoices.
                    intDelete = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(parameter);

                ABM_6.Reports.Master.rptViewerCustomer objInvoiceList = new ABM_6.Reports.Master.rptViewerCustomer();
                
                // The sales register report name is set on both the viewer and rptName, so preview
                // and direct printing use the same file.
                objInvoiceList.ReportName = "SalesRegister.rpt"; 
                rptName = "SalesRegister.rpt";
                objInvoiceList.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields, with the machine id in the first.
                objInvoiceList.ParameterFieldCount = 3;

                string[] vparam = new string[10];

                vparam[0] = Program.oGlobal.MacId.ToString();


              
               

                // With preview off, the register goes straight to the printer through the static
                // call.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, vparam);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    // In preview, the machine id reaches the viewer through item slot 0.
                    objInvoiceList.item[0] = Program.oGlobal.MacId.ToString();

                    objInvoiceList.Show();
                }

                int inTotalRows;
                inTotalRows = dataGridView1.Rows.Count;
                // The select-all box and every tick are reset, hidden rows included.
                chkSelectAll.Checked = false;
                for (int i = 0; i < inTotalRows; i++)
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
        #endregion

        #region cmbSales_SelectedIndexChanged
        /// <summary>
        /// Refilling depends on FilterFlag, so a change made while the flag is not "T" leaves the
        /// grid as it is.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T".
                if (FilterFlag == "T")
                {
                    // Fill_InviceGridView is called only while the flag is "T".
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
        #endregion

        #region btnDueList_Click
        /// <summary>
        /// Builds the due list from the database for one customer or one agent, without using the
        /// grid selection.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                // strFlag tells the data layer whether agentid is a customer ("C") or an agent
                // ("A").
                string strFlag = "";
                // agentid holds the customer id when the filter is "Customer" and the agent id
                // otherwise.
                Int64 agentid = 0;

                // The staging table is emptied first, so the report shows only the due rows
                // inserted below.
                int intDelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // "Customer" uses the customer picker. Every other filter value uses the agent
                // picker with flag "A".
                if (cmbFilter.Text == "Customer")
                {
                    // SelId is read from the customer list control. If nothing is picked there,
                    // its current value is passed as it stands.
                    strFlag = "C"; agentid = alstFilter.SelId;
                }
                else
                {
                    // Any other filter text, an empty one included, takes the id from the agent
                    // list control.
                    strFlag = "A"; agentid = alstagent.SelId;
                }

             
                // The due rows are limited to the chosen period and staged before the report
                // opens.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(agentid, strFlag,amPeriod.FromDate,amPeriod.ToDate);

                // This report reads the staged rows by machine id, the same way as the other
                // rptViewerCustomer reports.
                ABM_6.Reports.Master.rptViewerCustomer objInvoiceList = new ABM_6.Reports.Master.rptViewerCustomer();
                objInvoiceList.ReportName = "CustomerDueList.rpt";
                objInvoiceList.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared. Only item slot 0 is filled, with the
                // machine id.
                objInvoiceList.ParameterFieldCount = 3;
                // This report always opens as a preview and ignores the print preview check box.
                objInvoiceList.item[0] = Program.oGlobal.MacId.ToString();
                // The ticks in the grid are left untouched, because this report does not use them.
                objInvoiceList.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
