/*
 * Turns ticked rows of the invoice grid into printed or previewed reports, and handles the filter
 * controls and the city picker that refill the grid. Some print routines build comma-separated
 * lists of IM_Id values and pass them as report parameters to rptViewer. Others clear a report
 * table through Program.ObjInvoiceDL, insert the chosen invoices, and then open rptViewerCustomer
 * with the machine id (MacId) as its first item. Column 0 of dataGridView1 serves as the tick flag
 * throughout, and most print routines reset it to 0 when done. The routines share form state: the
 * period picker, the print and filter combos, the option checkboxes, and fields such as intRow,
 * Originaldup, itemType, ReportNameInvoice and LogMessage. Every handler that has a body catches
 * exceptions and both shows and logs them in one message format.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGroceryList : Form
    {
        //*******************************************************************************

        //Grocerylist

        //*******************************************************************************

        public void Print_InvoiceListNew()
        {
            // Makes one pass over the grid and splits ticked, visible rows into two groups by the
            // text in column 5. It builds an id list for each group, chooses a report pair from
            // cmbPrintList, and opens one viewer for each group that is not empty. A report is
            // emailed when chkEmail is ticked and shown on screen otherwise.
            try
            {
                // strId gathers rows whose column 5 is not "reference", and strId1 gathers the
                // rows that are. Each id is added with a trailing comma, which is trimmed after
                // the loop.
                string strId = "";
                string strId1 = "";
                // Both dates are used only to build the header text shown on the report.
                DateTime dtFdate = amPeriod.FromDate;
                DateTime dtTdate = amPeriod.ToDate;

                int rowcount = dataGridView1.Rows.Count - 1;
                int intSelCount = 0;
                int refCount = 0;
                long[] intQId = new long[rowcount];
                long[] intRefId = new long[rowcount];
                // The loop visits every row, including any trailing row. Such a row passes only if
                // its column 0 value converts to true.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToBoolean returns false for a null cell, so rows that were never
                    // ticked are skipped. A cell text other than a Boolean or a number would throw
                    // and end up in the catch.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intValue = 0;
                        // Rows hidden by the grid filter are left out even when ticked, so the
                        // report matches what the user can see.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The null check comes before ToString so that empty column 5 cells
                            // fall into the non-reference group and do not throw. The match is an
                            // exact, case-sensitive "reference".
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                // long.Parse throws on a blank or non-numeric IM_Id. The catch
                                // then reports the error, and nothing is printed.
                                intValue = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strId1 = strId1 + intValue.ToString() + ",";
                                intRefId[refCount] = intValue;
                                refCount++;
                            }
                            else
                            {
                                intValue = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strId = strId + intValue.ToString() + ",";
                                intQId[intSelCount] = intValue;
                                intSelCount++;
                            }
                        }


                    }

                }

                // This check comes before any viewer is built, so an empty selection opens no
                // report.
                if (intSelCount == 0 && refCount == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }

                // Removes the trailing comma, so "12,15," becomes "12,15". The guard is needed
                // because Substring(0, -1) on an empty string throws.
                if (strId.Length > 0)
                    strId = strId.Substring(0, strId.Length - 1);

                // The same trim for the reference list. If no reference rows were ticked, it stays
                // empty and its report is skipped below.
                if (strId1.Length > 0)
                    strId1 = strId1.Substring(0, strId1.Length - 1);

                // The report expects the flag as the text "Y" or "N". Ticking ChkWithAddress sends
                // "Y".
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    
                    
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                // Sends "Y" only when chkWithPymtDays is ticked.
                string strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                    strPymtDaysFlag = "Y";
                else
                    strPymtDaysFlag = "N";

                // Only the exact combo text "Date" gives "D". Any other text, including an empty
                // one, gives "N".
                string strOrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                    strOrderBy = "D";
                else
                    strOrderBy = "N";

                // ReportName is used for the non-reference group and ReportName1 for the reference
                // group. When cmbPrintList matches none of the texts below, the two defaults
                // apply.
                string ReportName = "";
                string ReportName1 ="";

                // These defaults stay in place for whichever of the pair a branch below leaves
                // unset.
                ReportName = "rptInvoiceList.rpt";
                ReportName1 = "OPReferenceList1.rpt";
                if(cmbPrintList.Text=="CustomerWiseSummary")
                {
                    ReportName = "rptCustomerWiseSummary.rpt";
                    ReportName1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    ReportName = "rptAgentWiseSummary.rpt";
                    ReportName1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    ReportName = "rptCustDueList.rpt";
                    ReportName1 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Bill Paid List")
                {
                    // This branch sets only ReportName, so the reference group still prints the
                    // default "OPReferenceList1.rpt". The same holds for the other branches that
                    // set one name.
                    ReportName = "rptCustPaidList.rpt";
                }
                else if (cmbPrintList.Text == "Customer Sales Register")
                {
                    ReportName = "rptCustomerWiseInvoiceList.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    ReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    ReportName = "rptCustDueListL.rpt";
                    ReportName1 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    ReportName = "rptAgentWiseDueList.rpt";
                    ReportName1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    ReportName = "AgentCustSummary1.rpt";
                    ReportName1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    ReportName = "AgentSummary1.rpt";
                    ReportName1 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding All Bill")
                {
                    // In this branch and the next two, both groups print the same report file.
                    ReportName = "AgentCommOutStanding.rpt";
                    ReportName1 = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    ReportName = "GSTCommissionBillList.rpt";
                    ReportName1 = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    ReportName = "GSTCommissionBillSummary.rpt";
                    ReportName1 = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    // "Agent OutStanding Detail" and "OutStandingDetail" both map to this file.
                    ReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    ReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    ReportName = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    ReportName = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "InvoiceList1")
                {
                    ReportName = "rptInvoiceList1.rpt";
                }

                // ToShortDateString follows the current culture, so the header's date format
                // depends on the machine's regional settings.
                string headername="From :  " + dtFdate.ToShortDateString() + "   To :  " + dtTdate.ToShortDateString();
                // This viewer and parameter list serve only the non-reference group. The reference
                // group gets its own instances.
                ABM_6.Reports.Master.rptViewer Objviewer = new Reports.Master.rptViewer();
                List<AmisysItem> itemlist = new List<AmisysItem>();

                // Length > 0 holds for any non-empty list, since one id already has at least one
                // digit after the trailing comma is removed.
                if (strId.Length > 0)
                {
                    Objviewer.ReportName = ReportName;
                    Objviewer.ReportPath = Program.oGlobal.RptPath;
                        
                    itemlist.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    // The parameter named "strIds1" carries the non-reference ids here. The
                    // reference report reuses the same name for its own list.
                    itemlist.Add(new AmisysItem("strIds1", 0, strId, 0));
                    itemlist.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                    itemlist.Add(new AmisysItem("OrderBy", 0, strOrderBy, 0));
                    itemlist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    itemlist.Add(new AmisysItem("Header", 0, headername, 0));
                    // Unlike the Header text, Todate is formatted as yyyy-MM-dd, so it does not
                    // depend on culture.
                    string strToDt =  amPeriod.ToDate.ToString("yyyy-MM-dd");
                    itemlist.Add(new AmisysItem("Todate", 0, strToDt.ToString(), 0));
                    // HeaderName is fixed, whichever report cmbPrintList has selected.
                    string str = "CUSTOMER DUE LIST";
                    itemlist.Add(new AmisysItem("HeaderName", 0, str, 0));
                    //**************

                    string strBank = "";
                    // GetIds is given the bank group id and the cash group id joined by a comma.
                    // Its result goes to the report unchanged as BankAccIds.
                    strBank = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    itemlist.Add(new AmisysItem("BankAccIds", 0, strBank, 0));
                    // The remaining account ids come from Program.oGlobal and are passed as text.
                    itemlist.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    itemlist.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    itemlist.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    itemlist.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    itemlist.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    itemlist.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    // The list is assigned only after every parameter has been added.
                    Objviewer.ParameterList = itemlist;

                    // blnmail and ToEmail are set before Load_Function runs, so the report goes to
                    // MailId instead of being shown.
                    if (chkEmail.Checked)
                    {
                        Objviewer.blnmail = true;
                        Objviewer.ToEmail = MailId;
                        Objviewer.Load_Function();
                    }
                    else
                    {
                        Objviewer.Show();
                    }
                }

                if (strId1.Length > 0)
                {
                    // A fresh viewer and list are created so the reference report does not inherit
                    // the first report's parameters. It receives only the three parameters added
                    // below.
                    Objviewer = new ABM_6.Reports.Master.rptViewer();
                    Objviewer.ReportName = ReportName1;
                    Objviewer.ReportPath = Program.oGlobal.RptPath;
                    itemlist = new List<AmisysItem>();
                    itemlist.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    // The same parameter name now carries the reference ids.
                    itemlist.Add(new AmisysItem("strIds1", 0, strId1, 0));
                    itemlist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    Objviewer.ParameterList = itemlist;

                    // The email choice applies to both reports in the same way.
                    if (chkEmail.Checked)
                    {
                        Objviewer.blnmail = true;
                        Objviewer.ToEmail = MailId;
                        Objviewer.Load_Function();
                    }
                    else
                    {
                        Objviewer.Show();
                    }
                }
                // Writing 0 into column 0 reads as false through Convert.ToBoolean, so the next
                // print starts with nothing selected.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // This clears every row, including hidden ones, not just the rows that were
                    // printed.
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                // The message takes the form "Err ~ <form Name> ~  <method>()  :   <message>
                // Source : <source>". GetCurrentMethod inside the catch returns this method's
                // name.
                LogMessage = "Err" + " ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                  "()  :   " + ex.Message +
                                  " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                // The same text is shown to the user and then written to the exception log.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //*******************************************************************************

        //Reference Invoice Duelist
        
        //*******************************************************************************
        public void Print_InvoiceListWithRefrence()
        {
            // Runs the same selection scan as Print_InvoiceListNew, but with the roles reversed:
            // reference rows go into strId and the others into strId1. Only strId is sent as the
            // "strIds1" parameter. Both id arrays are also handed to a single viewer, which is
            // always shown on screen.
            try
            {

                string strId = "";
                string strId1 = "";
                DateTime dtFdate = amPeriod.FromDate;
                DateTime dtTdate = amPeriod.ToDate;
               
                int rowcount = dataGridView1.Rows.Count - 1;
                int intSelCount=0;
                int refCount = 0;
                // Each array is one slot shorter than the grid's row count, and entries fill from
                // index 0. For example, a six-row grid with two reference rows ticked gives
                // intRefId five slots: the first two hold ids and the other three stay 0.
                long[] intQId = new long[rowcount];
                long[] intRefId = new long[rowcount];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intValue = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                intValue = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                // The reference id goes into the array and into strId. The counter
                                // advances only after the store, so it always points at the next
                                // free slot.
                                intRefId[refCount] = intValue;

                                strId = strId + intValue.ToString() + ",";
                                refCount++;
                            }
                            else
                            {
                                intValue = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intQId[intSelCount] = intValue;
                                strId1 = strId1 + intValue.ToString() + ",";
                                intSelCount++;
                            }
                        }


                    }
                   
                }

                if (intSelCount == 0 && refCount == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }

                // An empty list becomes "0" rather than an empty string, so the report parameter
                // always has a value.
                if (strId.Length > 0)
                    strId = strId.Substring(0, strId.Length - 1);
                else
                    strId = "0";

                if (strId1.Length > 0)
                    strId1 = strId1.Substring(0, strId1.Length - 1);
                else
                    strId1 = "0";
                
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    
                    
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                string  strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                    strPymtDaysFlag = "Y";
                else
                    strPymtDaysFlag = "N";

                //*****************

                ABM_6.Reports.Master.rptViewer Objviewer = new Reports.Master.rptViewer();
                // Only two cmbPrintList texts change the report here. Every other choice prints
                // the default invoice list.
                Objviewer.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    Objviewer.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    Objviewer.ReportName = "rptAgentWiseSummary.rpt";
                }
                
                // Built the same way as the header in Print_InvoiceListNew, so it follows the same
                // culture-dependent date format.
                string headerName="From :  "+dtFdate.ToShortDateString()+"   To :  "+dtTdate.ToShortDateString();
                Objviewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> itemlist = new List<AmisysItem>();
                itemlist.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                itemlist.Add(new AmisysItem("strIds1", 0, strId, 0));
                itemlist.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                // OrderBy is fixed to "D", so cmbOrderBy has no effect on this report.
                itemlist.Add(new AmisysItem("OrderBy", 0, "D", 0));
                itemlist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                itemlist.Add(new AmisysItem("Header", 0, headerName, 0));
                Objviewer.ParameterList = itemlist;
                // The arrays are passed whole, including any trailing zero slots beyond the
                // counts.
                Objviewer.intid = intQId;
                Objviewer.intRefid = intRefId;
                Objviewer.Show();
                // Selection is cleared only after Show has been called.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err" + " ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                  "()  :   " + ex.Message +
                                  " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        //*******************************************************************************

        //Invoicelist1


        //*******************************************************************************
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            // Clears the report table and then fills it in two passes. When chkShowreference is
            // ticked, it first inserts reference rows through
            // Insert_DataFromReference_In_RptInvoice. It then inserts all other ticked, visible
            // rows through Insert_Data_In_RptInvoice. Finally it prints or previews one of two
            // reports for this machine's id.
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                string reportname = "";
                List<long> intValue = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                // If the grid has no current row, CurrentRow is null and reading Index throws,
                // which the catch then reports.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // The table is cleared before any insert and before the selection check, so it is
                // emptied even when nothing turns out to be selected.
                int intRid = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string itemlist = "";
                int intSelCount = 0;

                itemlist = "";

                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < rowcount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long intId1 = 0;
                            // Reference rows are recognised here by the LightYellow background of
                            // column 1, compared as Color.ToString() text. The other routines use
                            // the column 5 text instead.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    intId1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    itemlist = itemlist + intId1.ToString() + ",";
                                    intSelCount++;
                                }
                            }
                        }
                    }

                    // The list is trimmed and inserted only when this pass found rows, so the
                    // insert never receives an empty list.
                    if (intSelCount > 0)
                    {
                        itemlist = itemlist.Substring(0, itemlist.Length - 1);
                        intRid = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(itemlist);
                    }
                    else
                    {
                        itemlist = "";
                    }
                }
                // itemlist is reset for the second pass, but intSelCount is not. The warning below
                // therefore fires only when neither pass found a row.
                itemlist = "";
                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intId = 0;
                        // The exact opposite of the colour test above, so each ticked, visible row
                        // lands in exactly one pass.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                itemlist = itemlist + intId.ToString() + ",";
                                intSelCount++;
                            }
                        }
                    }
                }
                // Trims the trailing comma, for example "7,9," to "7,9", before the insert. An
                // empty list skips the insert.
                if (itemlist.Length > 0)
                {
                    itemlist = itemlist.Substring(0, itemlist.Length - 1);
                    intRid = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(itemlist);
                }
                else
                {
                    itemlist = "";
                }
                // When this fires, both lists were empty and no rows were inserted. The table was
                // still cleared.
                if (intSelCount == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer Objviewer = new Reports.Master.rptViewerCustomer();
                // Only "Cust Due List" selects InvoiceList.rpt. Every other cmbPrintList text
                // prints CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    Objviewer.ReportName = "InvoiceList.rpt";
                    reportname = "InvoiceList.rpt";
                }
                else
                {
                    Objviewer.ReportName = "CustWiseInvoiceList.rpt";
                    reportname = "CustWiseInvoiceList.rpt";
                }
                Objviewer.ReportPath = Program.oGlobal.RptPath;
                Objviewer.ParameterFieldCount = 3;
                // Of the ten slots, only slot 0 is filled, with this machine's id. The
                // direct-print call is told to use 3 parameters.
                string[] s = new string[10];
                s[0] = Program.oGlobal.MacId.ToString();
                // Without preview, the static MyDirect_PrintToPrinter sends the report straight to
                // the printer and the viewer instance is never shown. With preview, the same id
                // goes into the viewer's item[0] and the viewer opens.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, s);
                }
                else if (chkPrintPreview.Checked)
                {
                    Objviewer.item[0] = Program.oGlobal.MacId.ToString();
                    Objviewer.Show();
                }
                int totrowscount = dataGridView1.Rows.Count;
                // Selection is cleared whether the report was printed or previewed.
                chkSelectAll.Checked = false;
                for (int i = 0; i < totrowscount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err" + " ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                  "()  :   " + ex.Message +
                                  " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //*******************************************************************************

        //Register


        //*******************************************************************************
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            // Gets the ticked invoices from Get_Selected_Invoices, which returns the id list and
            // sets the count through its ref argument. It checks the count before clearing the
            // report table, inserts the ids, and prints or previews SalesRegister.rpt for this
            // machine's id.
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                string s = "";
                string reportname = "";
                List<long> intValue = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                string itemlist = "";
                int intSelCount = 0;
                itemlist = Get_Selected_Invoices(ref intSelCount);

                // Because this check comes before Delete_rpt_invoice, an empty selection leaves
                // the report table untouched, unlike btnInvoiceList1_Click.
                if (intSelCount == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }

                int intRid = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Obinvoice = new ABM6_Invoice.Defination.Invoice();

                s = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // Originaldup is a form field, so this "Original" value persists for later
                // routines that read it.
                Originaldup = "Original";
                intRid = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(itemlist);
                ABM_6.Reports.Master.rptViewerCustomer Objviewer = new Reports.Master.rptViewerCustomer();
                Objviewer.ReportName = "SalesRegister.rpt";
                reportname = "SalesRegister.rpt";
                Objviewer.ReportPath = Program.oGlobal.RptPath;
                string[] s1 = new string[10];
                // As in the other direct prints, only slot 0 carries data: this machine's id.
                s1[0] = Program.oGlobal.MacId.ToString();
                Objviewer.ParameterFieldCount = 3;
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, s1);
                }
                else if (chkPrintPreview.Checked)
                {
                    Objviewer.item[0] = Program.oGlobal.MacId.ToString();
                    Objviewer.Show();
                }
                int totrowscount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < totrowscount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err" + " ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                  "()  :   " + ex.Message +
                                  " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //*******************************************************************************

        //Filling


        //*******************************************************************************
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            
                // The grid is refilled only while FilterFlag is "T", so changes to the combo made
                // while the flag holds another value do not trigger a reload.
                try
                {
                    if (FilterFlag == "T")
                        Fill_InviceGridView();
                }
                catch (Exception ex)
                {
                    LogMessage = "Err" + " ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                 "()  :   " + ex.Message +
                                 " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

        /// <summary>
        /// Works from the filter controls rather than grid ticks. It clears the report table, then
        /// inserts due data for the chosen customer or agent over the selected period, and opens
        /// CustomerDueList.rpt in preview.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string s = "";
                long i = 0;
                int intRid = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Only the exact text "Customer" selects the customer list and the code "C". Any
                // other text uses the agent list and "A".
                if (cmbFilter.Text == "Customer")
                {
                    s = "C";
                    i = alstFilter.SelId;
                }
                else
                {
                    s = "A";
                    i = alstagent.SelId;
                }
                // Passes the picker's selected id, the one-letter type code and both period dates.
                // This insert must follow the delete so the report sees only this request's rows.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(i, s, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer Objviewer = new Reports.Master.rptViewerCustomer();
                Objviewer.ReportName = "CustomerDueList.rpt";
                Objviewer.ReportPath = Program.oGlobal.RptPath;
                Objviewer.ParameterFieldCount = 3;
                // item[0] is this machine's id, passed the same way as in the other
                // rptViewerCustomer reports.
                Objviewer.item[0] = Program.oGlobal.MacId.ToString();
                Objviewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err" + " ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                 "()  :   " + ex.Message +
                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //*******************************************************************************

        //Cmbbox Paid


        //*******************************************************************************
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            try
            {
                // Like the sales combo, the grid reloads only while FilterFlag is "T".
                if (FilterFlag == "T")
                    Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err" + " ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                 "()  :   " + ex.Message +
                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //*******************************************************************************

        //Agent


        //*******************************************************************************
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            // Identical in steps to btnDueList_Click, including the customer-or-agent choice and
            // the period insert. The only difference is that it opens AgentDueList.rpt.
            try
            {
                string s = "";
                long i = 0;
                int intRid = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    s = "C";
                    i = alstFilter.SelId;
                }
                else
                {
                    s = "A";
                    i = alstagent.SelId;
                }
                // The same insert call as the customer due list, so both reports draw on data
                // prepared the same way.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(i, s, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer Objviewer = new Reports.Master.rptViewerCustomer();
                Objviewer.ReportName = "AgentDueList.rpt";
                Objviewer.ReportPath = Program.oGlobal.RptPath;
                Objviewer.ParameterFieldCount = 3;
                Objviewer.item[0] = Program.oGlobal.MacId.ToString();
                Objviewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err" + " ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                 "()  :   " + ex.Message +
                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        //*******************************************************************************

        //City


        //*******************************************************************************
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            // Each text change refills the grid. There is no FilterFlag check here, unlike the
            // combo handlers.
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err" + " ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                 "()  :   " + ex.Message +
                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        //*******************************************************************************

        //KeyDown


        //*******************************************************************************
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key pressed in txtCity opens a modal city picker filled from keyword group 2. A
            // letter key pre-fills the picker's input with that letter. The chosen text is written
            // back to txtCity, and focus moves on with a Tab.
            try
            {
                AmisysItem ai;
                MDI.frmList F1 = new MDI.frmList();
                F1.strKeyCode = "City";
                F1.Text = "City";
                F1.intKeyNo = 2;
                // Key values 65 through 90 are the A to Z keys, so KeyCode.ToString() gives the
                // letter, for example "C". Other keys open the picker with no pre-filled input.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    F1.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> MyItems = new List<ABM6_Item.Keyword>();
                // FillList is called with 2, the same number given to intKeyNo above.
                MyItems = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < MyItems.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its key value and group
                    // number, which is what frmList expects in Myitems.
                    Myitems.Add(new AmisysItem(MyItems[i].KeyValue__Z_KeyValue, MyItems[i].GrpNo__Z_GrpNo));
                }
                F1.Myitems = Myitems;
                // The picker is placed relative to gbWork, shifted 710 pixels right and 30 pixels
                // up, at 300 by 350 pixels.
                F1.X_Axis = gbWork.Location.X + 710;
                F1.Y_Axis = gbWork.Location.Y - 30;
                F1.W_Width = 300;
                F1.H_Height = 350;
                F1.ShowDialog();
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen or closed it.
                ai = F1.SelItem;

                
                // Setting Text raises TextChanged, which refills the grid through
                // txtCity_TextChanged.
                txtCity.Text = ai.Text;
                
                // The Tab keystroke moves focus off txtCity, so the next key press does not reopen
                // the picker.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err" + " ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                 "()  :   " + ex.Message +
                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints with the "Invoice" flag through Read_InvoiceData_ToPrintNew, then clears
                // every tick mark.
                Read_InvoiceData_ToPrintNew("Invoice");
                int totrowscount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < totrowscount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err" + " ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                 "()  :   " + ex.Message +
                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //*******************************************************************************
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            // Collects every ticked row, ignoring row visibility and reference status, and clears
            // the report table. For "Invoice", it may ask the user which copy types and report
            // files to use. It then inserts each invoice once per copy type, or once for other
            // flags, and prints or previews the report that matches PrintFlag.
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                string s = "";
                string reportname = "";
                List<long> intValue = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // IM_Id is parsed once here and stored, so a non-numeric id stops the
                        // routine before the table is cleared.
                        intValue.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int totalcount = intValue.Count;
                if (totalcount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;

                }
                int intRid = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Obinvoice = new ABM6_Invoice.Defination.Invoice();
                char strDupInv = 'T';

                // Reads the InvTypeOption key from the DBSalesGInvoiceList section of the company
                // INI, with an empty string if it is missing.
                s = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // Only the value "T" opens the copy-type dialog. Otherwise the itemType and
                    // ReportNameInvoice fields keep whatever they held before.
                    if (s.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew frm = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        // An empty choice returns before any insert, but the report table has
                        // already been cleared.
                        if (itemType.Length == 0)
                            return;
                    }
                }
                else
                    Originaldup = "Original";
                for (int i = 0; i < totalcount; i++)
                {
                    string reference = "";
                    long intId = long.Parse(intValue[i].ToString());
                    // reference becomes "False" only for Challan or Packing Slip with chkwithRate
                    // unticked. In every other case it stays an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            reference = "False";
                        }
                    }
                    
                    // ChkWithAddress decides whether 'Y' or 'N' is passed as strDupInv for every
                    // invoice.
                    if (ChkWithAddress.Checked)
                    {
                        
                        strDupInv = 'Y';
                    }
                    else
                    {
                        strDupInv = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // There is one insert per copy type. For example, three invoices with two
                        // chosen types give six inserts, each tagged with its own type in
                        // Originaldup.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(intId, Originaldup,
                                                                                          reference, PrintFlag,
                                                                                          strDupInv);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(intId, Originaldup,
                                                                                          reference, PrintFlag,
                                                                                          strDupInv);
                    }



                }
                // Always true at this point, since a count of zero has already returned.
                if (totalcount != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer Objviewer = new Reports.Master.rptViewerCustomer();
                    Objviewer.ReportPath = Program.oGlobal.RptPath;
                    Objviewer.ParameterFieldCount = 3;
                    string[] s1 = new string[10];
                    // Slot 0 carries this machine's id. The invoice branch also writes the copy
                    // type into slot 1.
                    s1[0] = Program.oGlobal.MacId.ToString();

                    if (PrintFlag == "Challan")
                    {
                        Objviewer.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, s1);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            Objviewer.item[0] = Program.oGlobal.MacId.ToString();
                            Objviewer.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        Objviewer.ReportName = "Transport.rpt";
                        reportname = "Transport.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, s1);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            Objviewer.item[0] = Program.oGlobal.MacId.ToString();
                            Objviewer.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        Objviewer.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing Slip uses the same ChallanNew.rpt as Challan, but tells the
                            // direct print to use 2 parameters instead of 3.
                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 2, s1);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            Objviewer.item[0] = Program.oGlobal.MacId.ToString();
                            Objviewer.Show();
                        }

                    }
                    else
                    {
                        // Prints one report per ReportNameInvoice entry and reads itemType at the
                        // same index, so the two arrays are walked in step. Two entries give two
                        // prints, each carrying its own copy type. This branch also covers any
                        // PrintFlag not named above.
                        for (int i = 0; ReportNameInvoice.Length>i; i++)
                        {
                            // A new viewer is created for each report so that each preview opens
                            // in its own window.
                            Objviewer = new Reports.Master.rptViewerCustomer();
                            Objviewer.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            reportname = ReportNameInvoice[i].ToString() + ".rpt";
                            Objviewer.ReportPath = Program.oGlobal.RptPath;
                            Objviewer.ParameterFieldCount = 3;

                            if (chkPrintPreview.Checked == false)
                            {
                                // s1 is reused across passes. Slot 0 is rewritten with the same id
                                // and slot 1 is overwritten with the current copy type.
                                s1[0] = Program.oGlobal.MacId.ToString();
                                s1[1] = itemType[i].ToString();
                                
                                rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, s1);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                // The preview gets the same two values through item[0] and item[1]
                                // that the direct print gets through s1.
                                Objviewer.item[0] = Program.oGlobal.MacId.ToString();
                                Objviewer.item[1] = itemType[i].ToString();
                                Objviewer.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err" + " ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                  "()  :   " + ex.Message +
                                  " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
