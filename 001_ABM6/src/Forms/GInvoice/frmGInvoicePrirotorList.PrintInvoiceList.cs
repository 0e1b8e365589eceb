/*
 * Builds invoice and due-list reports from the rows ticked in dataGridView1 and sends them to
 * report viewers, which display them, e-mail them, export a PDF for WhatsApp or print directly.
 * The two Print_ methods collect the ticked, visible rows and split them on column 5 ("reference")
 * into two comma-separated id lists, which become report parameters. The button handlers instead
 * clear shared report data through ObjInvoiceDL, refill it with the chosen ids or with due data,
 * and open a report whose first item is the machine id. Methods that read the ticks reset them on
 * completion. Filter handlers reload the grid through Fill_InviceGridView, and every method
 * catches its own errors, shows them in a message box and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Weldano;
using ABM_6.Reports.Master;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using ABM6_Challan;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePrirotorList : Form
    {
        /// <summary>
        /// Opens up to two viewers. Ordinary invoice rows go to reportname1 with the full parameter
        /// set, and reference rows go to reportname2 with three parameters. The file pair is chosen
        /// from cmbPrintList.Text, and the output mode from chkEmail, chkWhatsapp or neither.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strInvoiceId = "";
                string strrefid = "";
                DateTime dtfrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                // j and k count the invoice and reference rows taken so far and are also the next
                // free slot in each array; their totals decide below whether anything was
                // selected.
                int cnt = dataGridView1.Rows.Count - 1;
                int j = 0;                // Invoice
                int k = 0;                // Reference
                long[] intInvoiceId = new long[cnt];
                long[] intrefid = new long[cnt];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 is the tick. A null value, or the 0 written back at the end of this
                    // method, converts to false, so the row is skipped.
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intInvId = 0;
                        // A hidden row is skipped even when it is ticked.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Only the exact, case-sensitive text "reference" in column 5 routes a
                            // row to the reference list; any other value, including null, counts
                            // as an invoice. In both branches a non-numeric IM_Id makes long.Parse
                            // throw into the catch.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                intInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                // Each id is written with a trailing comma. Rows with ids 12 and
                                // 15 give "12,15,", and the last comma is removed after the loop.
                                strrefid += intInvId.ToString() + ",";
                                intrefid[k] = intInvId;
                                k++;
                            }
                            else
                            {
                                intInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvoiceId += intInvId.ToString() + ",";
                                intInvoiceId[j] = intInvId;
                                j++;
                            }

                        }
                    }
                }
                // The warning appears only when both counts are zero; a selection of only invoices
                // or only references still prints.
                if (!(j > 0) && !(k > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (strInvoiceId.Length > 0)
                {
                    // The length guard is needed because Substring(0, -1) would throw on an empty
                    // list. For example, "12,15," becomes "12,15".
                    strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length - 1);
                }
                if (strrefid.Length > 0)
                {
                    strrefid = strrefid.Substring(0, strrefid.Length - 1);
                }

                // strFlag reaches both reports as HeaderVisible ("Y" with address, "N" without),
                // and strPymt reaches the invoice report as PymtDaysFlag.
                string strFlag = "Y";
                if (ChkWithAddress.Checked)
                {
                    strFlag = "Y";
                }
                else
                {
                    strFlag = "N";
                }
                string strPymt = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymt = "Y";
                }
                else
                {
                    strPymt = "N";
                }
                // OrderBy is "D" only when the combo text is exactly "Date"; any other text,
                // including empty, gives "N".
                string strOrder = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    strOrder = "D";
                }
                else
                {
                    strOrder = "N";
                }

                // Invoice List

                string reportname1 = "";    // Invoice
                string reportname2 = "";    // Reference

                // These are the defaults for any text not matched below. Several choices replace
                // only reportname1, so reference rows then keep OPReferenceList1.rpt. For example,
                // "Customer Sales Register" prints invoices with rptCustomerWiseInvoiceList.rpt
                // and references with OPReferenceList1.rpt.
                reportname1 = "rptInvoiceList.rpt";
                reportname2 = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    reportname1 = "rptCustomerWiseSummary.rpt";
                    reportname2 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    reportname1 = "rptAgentWiseSummary.rpt";
                    reportname2 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    reportname1 = "rptCustDueList.rpt";
                    reportname2 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Customer Sales Register")
                {
                    reportname1 = "rptCustomerWiseInvoiceList.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    reportname1 = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    reportname1 = "rptCustDueListL.rpt";
                    reportname2 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    reportname1 = "rptAgentWiseDueList.rpt";
                    reportname2 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    reportname1 = "AgentCustSummary1.rpt";
                    reportname2 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    reportname1 = "AgentSummary1.rpt";
                    reportname2 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    // For both agent commission choices, invoice and reference rows use the same
                    // report file.
                    reportname1 = "GSTCommissionBillList.rpt";
                    reportname2 = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    reportname1 = "GSTCommissionBillSummary.rpt";
                    reportname2 = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    reportname1 = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    reportname1 = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    reportname1 = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    reportname1 = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "InvoiceList1")
                {
                    reportname1 = "rptInvoiceList1.rpt";
                }

                // The header dates use the current culture's short date format, so the printed
                // text changes with regional settings.
                string strheader = "From :  " + dtfrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();

                // The two reports are independent: each is built only if its own id list is
                // non-empty, and both open when both kinds of row are ticked.
                if (strInvoiceId.Length > 0)
                {
                    rptViewer rv1 = new rptViewer();

                    rv1.ReportName = reportname1;
                    rv1.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> rv_ParamList1 = new List<AmisysItem>();
                    rv_ParamList1.Add(new AmisysItem("HeaderVisible", 0, strFlag, 0));
                    rv_ParamList1.Add(new AmisysItem("strIds1", 0, strInvoiceId, 0));
                    rv_ParamList1.Add(new AmisysItem("PymtDaysFlag", 0, strPymt, 0));
                    rv_ParamList1.Add(new AmisysItem("OrderBy", 0, strOrder, 0));
                    rv_ParamList1.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    rv_ParamList1.Add(new AmisysItem("Header", 0, strheader, 0));
                    string strDate;
                    strDate = "";
                    // Todate is always passed as yyyy-MM-dd text, whatever the culture, unlike the
                    // Header dates above. HeaderName is the same fixed text for every report
                    // choice.
                    strDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    rv_ParamList1.Add(new AmisysItem("Todate", 0, strDate.ToString(), 0));
                    string header;
                    header = "CUSTOMER DUE LIST";
                    rv_ParamList1.Add(new AmisysItem("HeaderName", 0, header, 0));

                    string strIds = "";
                    // The bank and cash group numbers are joined with a comma and passed to
                    // GetIds, and the returned string goes to the report as BankAccIds.
                    strIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                    rv_ParamList1.Add(new AmisysItem("BankAccIds", 0, strIds, 0));
                    rv_ParamList1.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    rv_ParamList1.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    rv_ParamList1.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));

                    // sales discount account
                    rv_ParamList1.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    rv_ParamList1.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    rv_ParamList1.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));


                    rv1.ParameterList = rv_ParamList1;
                    // E-mail takes precedence when both boxes are ticked. In either sending mode
                    // the viewer is not shown on screen.
                    if (chkEmail.Checked)
                    {
                        rv1.blnmail = true;
                        rv1.ToEmail = MailId;
                        rv1.Load_Function();      // submit to email function
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        String AttachmentFilePath = "";
                        SaveFileDialog savefiledialog1 = new SaveFileDialog();
                        savefiledialog1.Title = "Save PDF Files";
                        // If the dialog is cancelled, nothing is exported or sent.
                        if (savefiledialog1.ShowDialog() == DialogResult.OK)
                        {
                            // ".pdf" is appended unless the chosen name already ends with it.
                            AttachmentFilePath = savefiledialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? savefiledialog1.FileName : savefiledialog1.FileName + ".pdf";
                        }
                        else
                            return;
                        // The PDF path and WhatsAppNo must be on the viewer before Load_Function
                        // runs, because that call does the export and send.
                        rv1.FileName = AttachmentFilePath;
                        rv1.blnwhatapp = true;
                        rv1.ToNumber = WhatsAppNo;
                        rv1.Load_Function();      // submit to whats app function
                    }
                    else
                    {
                        rv1.Show();
                    }
                }

                // The reference report gets only HeaderVisible, strIds1 and CurrentYear: no dates,
                // ordering or account ids.
                if (strrefid.Length > 0)
                {
                    rptViewer rv1 = new rptViewer();

                    rv1.ReportName = reportname2;
                    rv1.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> rv_ParamList1 = new List<AmisysItem>();
                    rv_ParamList1.Add(new AmisysItem("HeaderVisible", 0, strFlag, 0));
                    rv_ParamList1.Add(new AmisysItem("strIds1", 0, strrefid, 0));
                    rv_ParamList1.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    rv1.ParameterList = rv_ParamList1;
                    if (chkEmail.Checked)
                    {
                        rv1.blnmail = true;
                        rv1.ToEmail = MailId;
                        rv1.Load_Function();      // submit to email function
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        String AttachmentFilePath = "";
                        SaveFileDialog savefiledialog1 = new SaveFileDialog();
                        savefiledialog1.Title = "Save PDF Files";
                        // Cancelling here leaves the method, so the ticks are not reset.
                        // Cancelling the same dialog for the invoice report also skips this
                        // reference report.
                        if (savefiledialog1.ShowDialog() == DialogResult.OK)
                        {
                            AttachmentFilePath = savefiledialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? savefiledialog1.FileName : savefiledialog1.FileName + ".pdf";
                        }
                        else
                            return;
                        rv1.FileName = AttachmentFilePath;
                        rv1.blnwhatapp = true;
                        rv1.ToNumber = WhatsAppNo;
                        rv1.Load_Function();      // submit to whats app function
                    }
                    else
                    {
                        rv1.Show();
                    }

                }

                // Unticking chkSelectAll first, then writing 0 into column 0 of every row, leaves
                // no row ticked, and the next read converts 0 to false.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (System.Exception ex)
            {
                // The log line combines the form name, the method name from reflection, and the
                // exception message and source, separated by "~".
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Shows one viewer for both kinds of row. Reference ids go in the strIds1 parameter, and
        /// both id arrays are handed to the viewer through intid and intRefid. OrderBy is fixed to
        /// "D", only three report choices are recognised, and the result is always shown on screen
        /// whatever the e-mail and WhatsApp boxes say.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strInvoiceId = "";
                string strrefid = "";
                DateTime dtfrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                int cnt = dataGridView1.Rows.Count - 1;
                int j = 0;                // Invoice
                int k = 0;                // Reference
                long[] intInvoiceId = new long[cnt];
                long[] intrefid = new long[cnt];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intInvId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The row split is the same as in Print_InvoiceListNew: exact
                            // "reference" in column 5 goes to the reference list, and anything
                            // else is an invoice.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                intInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intrefid[k] = intInvId;
                                strrefid += intInvId.ToString() + ",";
                                k++;
                            }
                            else
                            {
                                intInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intInvoiceId[j] = intInvId;
                                strInvoiceId += intInvId.ToString() + ",";
                                j++;
                            }

                        }
                    }
                }
                if (!(j > 0) && !(k > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (strInvoiceId.Length > 0)
                {
                    strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length - 1);
                }
                else
                {
                    // When no ordinary invoice row was ticked, the list becomes "0" rather than an
                    // empty string.
                    strInvoiceId = "0";
                }

                if (strrefid.Length > 0)
                {
                    strrefid = strrefid.Substring(0, strrefid.Length - 1);
                }
                else
                {
                    // The same substitution applies to the reference list, so strIds1 below is
                    // never empty.
                    strrefid = "0";
                }

                string strFlag = "Y";
                if (ChkWithAddress.Checked)
                {
                    strFlag = "Y";
                }
                else
                {
                    strFlag = "N";
                }
                string strPymt = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymt = "Y";
                }
                else
                {
                    strPymt = "N";
                }

                rptViewer rv1 = new rptViewer();
                // Only "CustomerWiseSummary" and "AgentWiseSummary" change the file; every other
                // choice prints rptInvoiceList.rpt.
                rv1.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rv1.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rv1.ReportName = "rptAgentWiseSummary.rpt";
                }
                string strheader = "From :  " + dtfrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();
                rv1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> rv_ParamList1 = new List<AmisysItem>();
                rv_ParamList1.Add(new AmisysItem("HeaderVisible", 0, strFlag, 0));
                rv_ParamList1.Add(new AmisysItem("strIds1", 0, strrefid, 0));
                rv_ParamList1.Add(new AmisysItem("PymtDaysFlag", 0, strPymt, 0));
                rv_ParamList1.Add(new AmisysItem("OrderBy", 0, "D", 0));
                rv_ParamList1.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                rv_ParamList1.Add(new AmisysItem("Header", 0, strheader, 0));
                rv1.ParameterList = rv_ParamList1;
                // The arrays keep their full length, Rows.Count - 1. Slots past j or k stay 0, so
                // a reader must use the filled part only.
                rv1.intid = intInvoiceId;
                rv1.intRefid = intrefid;
                rv1.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Clears the report data, then inserts the selected reference rows when chkShowreference
        /// is ticked, then inserts the other selected rows. After that it prints or previews one of
        /// two customer reports, keyed by the machine id.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;
                string reportname = "";
                List<long> intInvoiceId = new List<long>();
                DataGridViewRow r = new DataGridViewRow();
                // intRow remembers the current row's index. With no current row, CurrentRow is
                // null and reading Index throws into the catch.
                r = dataGridView1.CurrentRow;
                intRow = r.Index;

                // The clear runs before any selection check, so the earlier report data is gone
                // even if the user is then told to select a record.
                Int32 intout = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string strInvIds = "";
                int k = 0;
                strInvIds = "";
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < cnt; i++)
                    {
                        if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long intInvId = 0;
                            // Reference rows are recognised by a LightYellow back colour in column
                            // 1, compared as Color.ToString text, and not by column 5 as in the
                            // Print_ methods. This pass runs only when chkShowreference is ticked.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    intInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvIds = strInvIds + intInvId.ToString() + ",";
                                    k++;
                                }
                            }
                        }
                    }
                    // The reference insert runs only when at least one such row was found.
                    if (k > 0)
                    {
                        strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                        intout = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strInvIds);
                    }
                    else
                    {
                        strInvIds = "";
                    }
                }


                // k is not reset, so it keeps counting across both passes. The check below
                // therefore passes when either pass found a row.
                strInvIds = "";
                for (int i = 0; i < cnt; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intInvId = 0;
                        // This pass takes every ticked, visible row whose column 1 is not
                        // LightYellow, whether or not references were included above.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                intInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvIds = strInvIds + intInvId.ToString() + ",";
                                k++;
                            }
                        }
                    }
                }

                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                    intout = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvIds);
                }
                else
                {
                    strInvIds = "";
                }

                // This check runs after the inserts, so when nothing was selected the data has
                // already been cleared and nothing was inserted.
                if (!(k > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                rptViewerCustomer rv1 = new rptViewerCustomer();
                // Only the exact text "Cust Due List" selects InvoiceList.rpt; every other choice
                // prints CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rv1.ReportName = "InvoiceList.rpt";
                    reportname = "InvoiceList.rpt";
                }
                else
                {
                    rv1.ReportName = "CustWiseInvoiceList.rpt";
                    reportname = "CustWiseInvoiceList.rpt";
                }

                rv1.ReportPath = Program.oGlobal.RptPath;
                rv1.ParameterFieldCount = 3;
                // Only the first of the ten slots is filled, with the machine id; it matches
                // rv1.item[0] set in the preview branch.
                string[] strItems = new string[10];
                strItems[0] = Program.oGlobal.MacId.ToString();
                // Without preview, the static MyDirect_PrintToPrinter sends the report straight to
                // the printer and no viewer is shown. The else-if condition is always the opposite
                // case, so exactly one branch runs.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, strItems);
                }
                else if (chkPrintPreview.Checked)
                {
                    rv1.item[0] = Program.oGlobal.MacId.ToString();
                    rv1.Show();
                }

                int rowCnt = dataGridView1.Rows.Count;
                {
                    chkSelectAll.Checked = false;

                    for (int i = 0; i < rowCnt; i++)
                    {

                        dataGridView1[0, i].Value = 0;
                    }
                }

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints SalesRegister.rpt for the selected invoices. Unlike btnInvoiceList1_Click, it
        /// checks the selection before clearing the report data and has no separate reference pass.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;
                string reportname = "";
               List<long> intInvoiceId = new List<long>();
                DataGridViewRow r = new DataGridViewRow();
                r = dataGridView1.CurrentRow;
                intRow = r.Index;

                string strInvIds = "";
                strInvIds = "";
                int k = 0;

                // Get_Selected_Invoices returns the id string and reports the number of rows found
                // through k.
                strInvIds = Get_Selected_Invoices(ref k);
               
               if (!(k > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

               // Clearing only after the check means a click with nothing selected leaves the
               // earlier report data in place.
               Int32 intout = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

               ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
               string InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
               Originaldup = "Original";

               // The insert is given the whole string from Get_Selected_Invoices, with no trimming
               // here.
               intout = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvIds);


               rptViewerCustomer rv1 = new rptViewerCustomer();
               rv1.ReportName = "SalesRegister.rpt";
               string reportname1 = "SalesRegister.rpt";
               rv1.ReportPath = Program.oGlobal.RptPath;
               rv1.ParameterFieldCount = 3;
               string[] strItems = new string[10];
               strItems[0] = Program.oGlobal.MacId.ToString();
               // As in btnInvoiceList1_Click, exactly one branch runs: the direct printer path, or
               // the preview with the machine id as item[0].
               if (!chkPrintPreview.Checked)
               {
                   rptViewerCustomer.MyDirect_PrintToPrinter(reportname1, Program.oGlobal.RptPath, 3, strItems);
               }
               else if (chkPrintPreview.Checked)
               {
                   rv1.item[0] = Program.oGlobal.MacId.ToString();
                   rv1.Show();
               }

                int rowCnt = dataGridView1.Rows.Count;
                {
                    chkSelectAll.Checked = false;

                    for (int i = 0; i < rowCnt; i++)
                    {

                        dataGridView1[0, i].Value = 0;
                    }
                }

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        /// <summary>
        /// The grid reloads only while FilterFlag is "T"; otherwise a change of sales selection has
        /// no effect.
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
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the filter controls, not the grid ticks. "Customer" in cmbFilter sends "C" with
        /// alstFilter.SelId, and any other text sends "A" with alstagent.SelId. Due data for the
        /// period is inserted after the clear, and CustomerDueList.rpt is always previewed.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strFilter = "";
                long intFilterId = 0;
                Int32 intOut = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    strFilter = "C";
                    intFilterId = alstFilter.SelId;

                }
                else
                {
                    strFilter = "A";
                    intFilterId = alstagent.SelId;
                }

                // The inserted data covers the period from amPeriod.FromDate to amPeriod.ToDate.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(intFilterId, strFilter, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer rv1 = new rptViewerCustomer();
                rv1.ReportName = "CustomerDueList.rpt";
                rv1.ReportPath = Program.oGlobal.RptPath;
                rv1.ParameterFieldCount = 3;
                rv1.item[0] = Program.oGlobal.MacId.ToString();
                rv1.Show();

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// As with the sales combo, the grid reloads only while FilterFlag is "T".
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
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the same due data as btnDueList_Click and differs only in previewing
        /// AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string strFilter = "";
                long intFilterId = 0;
                Int32 intOut = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    strFilter = "C";
                    intFilterId = alstFilter.SelId;

                }
                else
                {
                    strFilter = "A";
                    intFilterId = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(intFilterId, strFilter, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer rv1 = new rptViewerCustomer();
                rv1.ReportName = "AgentDueList.rpt";
                rv1.ReportPath = Program.oGlobal.RptPath;
                rv1.ParameterFieldCount = 3;
                rv1.item[0] = Program.oGlobal.MacId.ToString();
                rv1.Show();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every change to the city text reloads the grid, with no FilterFlag check.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key opens the city picker. A letter key seeds the picker's input, the keyword group
        /// 2 entries become its items, and the chosen text is written back before focus moves on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem ai;
                ABM_6.MDI.frmList imi = new ABM_6.MDI.frmList();
                imi.strKeyCode = "City";
                imi.Text = "City";
                imi.intKeyNo = 2;
                // KeyValue 65 to 90 are the Keys values for A to Z, so KeyCode.ToString gives that
                // single letter, such as "M". Other keys open the picker with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    imi.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> myitems = new List<ABM6_Item.Keyword>();
                myitems = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> item_Code = new List<AmisysItem>();
                for (int i = 0; i < myitems.Count; i++)
                {
                    // Each keyword becomes an AmisysItem of its key value text and its group
                    // number converted to long.
                    item_Code.Add(new AmisysItem(myitems[i].KeyValue__Z_KeyValue, (long)myitems[i].GrpNo__Z_GrpNo));
                }
                imi.Myitems = item_Code;
                // The picker is placed relative to gbWork. With gbWork at (10, 100), it opens at
                // (720, 70), 300 wide and 350 high.
                imi.X_Axis = gbWork.Location.X + 710;
                imi.Y_Axis = gbWork.Location.Y - 30;
                imi.W_Width = 300;
                imi.H_Height = 350;
                imi.ShowDialog();
                ai = imi.SelItem;
                txtCity.Text = ai.Text;
                // Sending TAB moves focus to the next control once the city has been filled in.
                SendKeys.Send("{TAB}");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delegates the printing to Read_InvoiceData_ToPrintNew with "Invoice", then resets every
        /// tick the same way as the other print paths.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rowCnt = dataGridView1.Rows.Count;
                {
                    chkSelectAll.Checked = false;

                    for (int i = 0; i < rowCnt; i++)
                    {

                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }
}
