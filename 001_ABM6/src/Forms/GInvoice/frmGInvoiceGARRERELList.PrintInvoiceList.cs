/*
 * Builds and launches printed invoice lists from dataGridView1, and refreshes the grid when its
 * filters change. The selection-based routines take rows whose column 0 checkbox is ticked and
 * that are visible, join their IM_Id values into comma-separated strings and hand them to a report
 * viewer together with flags read from the form's check boxes and combo boxes. Some routines pass
 * the ids directly as report parameters. The button handlers instead clear and refill the rpt
 * invoice data through Program.ObjInvoiceDL before opening a viewer, so the delete has to come
 * before the inserts. After printing, each selection-based routine unticks chkSelectAll and zeroes
 * column 0 of every row, and every non-empty method catches any exception, shows a built message
 * and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELList : Form
    {
        #region Functions.

        /// <summary>
        /// Prints the chosen list for the ticked rows, split by column 5: rows marked "reference"
        /// go to the reference report named by myOPRptName, and all others go to the main report
        /// named by myRptName. Each non-empty group opens its own viewer, main first. Output goes
        /// by email when chkEmail is ticked, otherwise to WhatsApp when chkWhatsapp is ticked,
        /// otherwise to an on-screen viewer.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                // The comma-joined IM_Id lists are built with a trailing comma that is trimmed
                // after the loop; for example, ids 12 and 15 give "12,15," and then "12,15".
                string strInvIds = "";
                string strInvIdsRef = "";

                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                int intRows = this.dataGridView1.Rows.Count - 1;
                int intcnt = 0;
                int intcntRef = 0;
                Int64[] intInvIds = new Int64[intRows];
                Int64[] intInvIdsRef = new Int64[intRows];

                // A row is taken only when its column 0 value converts to true and the row is
                // visible, so rows hidden by a filter stay out of the print even if they are still
                // ticked; Convert.ToBoolean gives false for a null cell.
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The null test comes first so that an empty column 5 cell falls into
                            // the main group instead of throwing; only the exact lowercase text
                            // "reference" counts as a reference row.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                // IM_Id must hold a whole number as text; anything else makes
                                // long.Parse throw, which lands in the catch below before any
                                // report is opened.
                                lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvIdsRef = strInvIdsRef + lngId.ToString() + ",";
                                intInvIdsRef[intcntRef] = lngId;
                                intcntRef++;
                            }
                            else
                            {
                                lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvIds = strInvIds + lngId.ToString() + ",";
                                intInvIds[intcnt] = lngId;
                                intcnt++;
                            }
                        }
                    }
                }

                // Stops with a warning when neither group got a row, before any report is chosen
                // or opened.
                if (intcnt > 0 || intcntRef > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Each trim is guarded because an empty group has no trailing comma to drop; an
                // empty group stays empty, and its viewer is skipped further down.
                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                }
                if (strInvIdsRef.Length > 0)
                {
                    strInvIdsRef = strInvIdsRef.Substring(0, strInvIdsRef.Length - 1);
                }

                // Form options become one-letter report flags: HeaderVisible is "Y" only when
                // ChkWithAddress is ticked, and PymtDaysFlag is "Y" only when chkWithPymtDays is
                // ticked.
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                string intPymtDays = "N";
                if (chkWithPymtDays.Checked)
                {
                    intPymtDays = "Y";
                }
                else
                {
                    intPymtDays = "N";
                }

                // Any cmbOrderBy text other than exactly "Date" yields "N".
                string strOrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    strOrderBy = "D";
                }
                else
                {
                    strOrderBy = "N";
                }

                string myRptName = "";
                string myOPRptName = "";
                // These defaults apply when cmbPrintList matches none of the names below. Several
                // branches set only the main report, so the reference group then still prints with
                // OPReferenceList1.rpt. Matching is on exact text, so a renamed combo item falls
                // back to these defaults.
                myRptName = "rptInvoiceList.rpt";
                myOPRptName = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    myRptName = "rptCustomerWiseSummary.rpt";
                    myOPRptName = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    myRptName = "rptAgentWiseSummary.rpt";
                    myOPRptName = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    myRptName = "rptCustDueList.rpt";
                    myOPRptName = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Bill Paid List")
                {
                    myRptName = "rptCustPaidList.rpt";
                }
                else if (cmbPrintList.Text == "Customer Sales Register")
                {
                    myRptName = "rptCustomerWiseInvoiceList.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    myRptName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    myRptName = "rptCustDueListL.rpt";
                    myOPRptName = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    myRptName = "rptAgentWiseDueList.rpt";
                    myOPRptName = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    myRptName = "AgentCustSummary1.rpt";
                    myOPRptName = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    myRptName = "AgentSummary1.rpt";
                    myOPRptName = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding All Bill")
                {
                    // The Agent Comm choices use the same file for both the main and the reference
                    // group.
                    myRptName = "AgentCommOutStanding.rpt";
                    myOPRptName = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    myRptName = "GSTCommissionBillList.rpt";
                    myOPRptName = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    myRptName = "GSTCommissionBillSummary.rpt";
                    myOPRptName = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    // Agent OutStanding Detail and OutStandingDetail both map to the same report
                    // file.
                    myRptName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    myRptName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    myRptName = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    myRptName = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "InvoiceList1")
                {
                    myRptName = "rptInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "BillWise Interest")
                {
                    myRptName = "rptSalesBillWiseInterest.rpt";
                }
                else if (cmbPrintList.Text == "BillWise Profit")
                {
                    myRptName = "rptSalesBillWiseProfit.rpt";
                }

                // The header uses ToShortDateString, so its format follows the current culture,
                // while the Todate parameter below is sent in the fixed yyyy-MM-dd form.
                string header = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();

                // These list prints use rptViewer, while the button handlers further down use
                // rptViewerCustomer.
                Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                List<Weldano.AmisysItem> Params = new List<Weldano.AmisysItem>();

                // The main viewer is configured and launched only when the main group has ids,
                // even though frm was created above in every case.
                if (strInvIds.Length > 0)
                {
                    frm.ReportName = myRptName;
                    frm.ReportPath = Program.oGlobal.RptPath;
                    // Each parameter is a name paired with a value. HeaderVisible, strIds1 and
                    // CurrentYear are sent to both reports, while the rest below go only to the
                    // main report.
                    Params.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    Params.Add(new Weldano.AmisysItem("strIds1", 0, strInvIds, 0));
                    Params.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, intPymtDays, 0));
                    Params.Add(new Weldano.AmisysItem("OrderBy", 0, strOrderBy, 0));
                    Params.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    Params.Add(new Weldano.AmisysItem("Header", 0, header, 0));

                    string str;
                    str = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    Params.Add(new Weldano.AmisysItem("Todate", 0, str.ToString(), 0));

                    string hname;
                    // HeaderName is set to this same text for every main report choice, not only
                    // for the due lists.
                    hname = "CUSTOMER DUE LIST";
                    Params.Add(new Weldano.AmisysItem("HeaderName", 0, hname, 0));
                    string strBankIds;
                    strBankIds = "";
                    // Fetches ids for the bank and cash groups in one call, passing both group
                    // numbers joined by a comma.
                    strBankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    Params.Add(new Weldano.AmisysItem("BankAccIds", 0, strBankIds, 0));
                    Params.Add(new Weldano.AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    Params.Add(new Weldano.AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    Params.Add(new Weldano.AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    Params.Add(new Weldano.AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    Params.Add(new Weldano.AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    Params.Add(new Weldano.AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                    // ExpPer is read from the Common section of the company INI file, with "0"
                    // given as the default argument.
                    Params.Add(new Weldano.AmisysItem("ExpPer", 0, ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ExpensePer", "0"), 0));
                    frm.ParameterList = Params;
                    // Email takes precedence over WhatsApp when both are ticked; both of these
                    // routes call Load_Function instead of Show.
                    if (chkEmail.Checked == true)
                    {
                        frm.blnmail = true;
                        frm.ToEmail = MailId;
                        frm.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {

                        // FullPath stays empty unless the dialog returns OK, in which case ".pdf"
                        // is appended to the name the dialog returns.
                        string FullPath = "";
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Title = "Save PDF Files";
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            FullPath = saveFileDialog.FileName + ".pdf";

                        }
                        frm.FileName = FullPath;
                        frm.blnwhatapp = true;
                        frm.ToNumber = WhatsAppNo;
                        frm.Load_Function();
                    }
                    else
                    {
                        frm.Show();
                    }

                }

                if (strInvIdsRef.Length > 0)
                {
                    // A fresh viewer and a fresh parameter list are made so that nothing set for
                    // the main report carries over to the reference report.
                    frm = new Reports.Master.rptViewer();
                    frm.ReportName = myOPRptName;
                    frm.ReportPath = Program.oGlobal.RptPath;
                    Params = new List<Weldano.AmisysItem>();
                    Params.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    Params.Add(new Weldano.AmisysItem("strIds1", 0, strInvIdsRef, 0));
                    Params.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    frm.ParameterList = Params;
                    if (chkEmail.Checked == true)
                    {
                        frm.blnmail = true;
                        frm.ToEmail = MailId;
                        frm.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {

                        string FullPath = "";
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Title = "Save PDF Files";
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            FullPath = saveFileDialog.FileName + ".pdf";

                        }
                        frm.FileName = FullPath;
                        frm.blnwhatapp = true;
                        frm.ToNumber = WhatsAppNo;
                        frm.Load_Function();
                    }
                    else
                    {
                        frm.Show();
                    }
                }
                // The selection is cleared only after both groups have been handed off, and this
                // step is skipped when the warning above returns early.
                chkSelectAll.Checked = false;

                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    // Writing 0 unticks the checkbox cell in column 0 for every row, including
                    // hidden ones.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The error text joins the form name, this method's name obtained by reflection,
                // the exception message and its source; it is then both shown and written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens a single on-screen viewer for the ticked visible rows. It gives the viewer strIds1
        /// as a parameter and the two id arrays through intid and intRefid, and it has no email or
        /// WhatsApp route.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strInvIds = "";
                string strInvIdsRef = "";

                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                int intRows = this.dataGridView1.Rows.Count - 1;
                int intcnt = 0;
                int intcntRef = 0;
                Int64[] intInvIds = new Int64[intRows];
                Int64[] intInvIdsRef = new Int64[intRows];

                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                // Each array is filled in row order from index 0, and its counter
                                // gives how many slots hold real ids; the remaining slots keep the
                                // Int64 default of 0.
                                intInvIdsRef[intcntRef] = lngId;
                                strInvIds = strInvIds + lngId.ToString() + ",";
                                intcntRef++;
                            }
                            else
                            {
                                lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intInvIds[intcnt] = lngId;
                                strInvIdsRef = strInvIdsRef + lngId.ToString() + ",";
                                intcnt++;
                            }
                        }
                    }
                }

                // This is the same no-selection guard as in Print_InvoiceListNew.
                if (intcnt > 0 || intcntRef > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Unlike Print_InvoiceListNew, an empty list becomes "0" rather than staying
                // empty, so each parameter always carries at least one id value.
                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                }
                else
                {
                    strInvIds = "0";
                }

                if (strInvIdsRef.Length > 0)
                {
                    strInvIdsRef = strInvIdsRef.Substring(0, strInvIdsRef.Length - 1);
                }
                else
                {
                    strInvIdsRef = "0";
                }

                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                string intPymtDays = "N";
                if (chkWithPymtDays.Checked)
                {
                    intPymtDays = "Y";
                }
                else
                {
                    intPymtDays = "N";
                }

                Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                // Only CustomerWiseSummary and AgentWiseSummary change the report; every other
                // cmbPrintList choice prints rptInvoiceList.rpt.
                frm.ReportName = "rptInvoiceList.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    frm.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    frm.ReportName = "rptAgentWiseSummary.rpt";
                }

                string header = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();

                frm.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> Params = new List<Weldano.AmisysItem>();
                Params.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                Params.Add(new Weldano.AmisysItem("strIds1", 0, strInvIds, 0));
                Params.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, intPymtDays, 0));
                // The order is fixed to "D" here, whatever cmbOrderBy shows.
                Params.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                Params.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                Params.Add(new Weldano.AmisysItem("Header", 0, header, 0));

                frm.ParameterList = Params;
                // The arrays are handed over at their full size, which comes from the grid row
                // count, not cut down to the counts found.
                frm.intid = intInvIds;
                frm.intRefid = intInvIdsRef;
                frm.Show();
                chkSelectAll.Checked = false;

                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Events.

        /// <summary>
        /// Prints the ticked rows through the rpt invoice data instead of through id parameters. It
        /// clears that data, inserts reference rows (only when chkShowreference is ticked) and
        /// ordinary rows through separate calls, then prints or previews InvoiceList.rpt or
        /// CustWiseInvoiceList.rpt.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = this.dataGridView1.Rows.Count;
                string myRptName = "";
                List<long> lstInvIds = new List<long>();
                DataGridViewRow drv = new DataGridViewRow();
                // This needs a current row in the grid: its index is stored in the form field
                // intRow, and with no current row, reading Index on a null drv throws into the
                // catch.
                drv = dataGridView1.CurrentRow;
                intRow = drv.Index;
                // The clearing happens before the selection is checked, so a click that ends in
                // the warning has already emptied the data.
                int v = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strInvIds = "";
                int Ts = 0;
                strInvIds = "";
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < intRows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long lngId = 0;
                            {
                                // Reference rows are recognised by column 1 having a LightYellow
                                // back color, compared through the colors' ToString text, not by
                                // the column 5 text used in the methods above.
                                if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                                {
                                    if (dataGridView1.Rows[i].Visible)
                                    {
                                        lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                        strInvIds = strInvIds + lngId.ToString() + ",";
                                        // Ts counts reference rows here and keeps counting
                                        // ordinary rows in the second loop, so it ends as the
                                        // total of both and drives the warning below.
                                        Ts = Ts + 1;
                                    }
                                }
                            }
                        }
                    }

                    if (Ts > 0)
                    {

                        strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                        // Reference rows are inserted only when at least one was found, with their
                        // ids joined and trimmed as in Print_InvoiceListNew.
                        v = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strInvIds);
                    }
                    else
                    {
                        strInvIds = "";
                    }
                }
                // The string is reset so the second loop builds a separate list of ticked visible
                // rows whose column 1 color is not LightYellow; these rows are inserted whether or
                // not chkShowreference is ticked.
                strInvIds = "";
                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvIds = strInvIds + lngId.ToString() + ",";
                                Ts = Ts + 1;
                            }
                        }
                    }
                }
                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                    v = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvIds);
                }
                else
                {
                    strInvIds = "";
                }

                // Both inserts have already run by the time this guard fires.
                if (Ts > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();

                // Only "Cust Due List" selects InvoiceList.rpt; every other choice prints
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    frm.ReportName = "InvoiceList.rpt";
                    myRptName = "InvoiceList.rpt";
                }
                else
                {
                    frm.ReportName = "CustWiseInvoiceList.rpt";
                    myRptName = "CustWiseInvoiceList.rpt";
                }
                frm.ReportPath = Program.oGlobal.RptPath;



                frm.ParameterFieldCount = 3;

                // Only the first of the ten slots is filled, with the MacId from Program.oGlobal,
                // and the same count of 3 is passed along with the array.
                string[] values = new string[10];
                values[0] = Program.oGlobal.MacId.ToString();

                // With preview unticked, the report goes straight to the printer through the
                // static MyDirect_PrintToPrinter and frm is never shown. With preview ticked, the
                // same MacId goes into item[0] and frm is shown.
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(myRptName, Program.oGlobal.RptPath, 3, values);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }

                int intRows1 = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows1; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Prints SalesRegister.rpt for the ticked invoices. The ids and their count come from
        /// Get_Selected_Invoices, and the rpt invoice data is cleared and refilled with them, then
        /// printed or previewed as in btnInvoiceList1_Click.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = this.dataGridView1.Rows.Count;
                string myRptName = "";
                string PrintType = "";
                List<long> lstInvIds = new List<long>();
                DataGridViewRow drv = new DataGridViewRow();
                drv = dataGridView1.CurrentRow;
                intRow = drv.Index;

                string strInvIds = "";
                int Ts = 0;

                // Get_Selected_Invoices returns the joined ids and sets Ts through ref; a Ts of
                // zero or less stops here.
                strInvIds = Get_Selected_Invoices(ref Ts);

                if (Ts <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Here the clearing comes after the selection check, so a click with nothing
                // ticked leaves the existing data untouched.
                int v = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                ABM6_Invoice.Defination.Invoice oSale = new ABM6_Invoice.Defination.Invoice();

                PrintType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                Originaldup = "Original";

                v = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvIds);


                Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                frm.ReportName = "SalesRegister.rpt";

                myRptName = "SalesRegister.rpt";

                frm.ReportPath = Program.oGlobal.RptPath;



                frm.ParameterFieldCount = 3;

                string[] values = new string[10];
                values[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(myRptName, Program.oGlobal.RptPath, 3, values);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }

                int intRows1 = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < intRows1; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Refills the grid on a new cmbSales choice only while FilterFlag is "T"; while the flag
        /// has any other value, the grid stays as it is.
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
        /// Builds a due list from the filter instead of from ticked rows. A cmbFilter text of
        /// "Customer" gives type "C" with alstFilter's selected id, and any other text gives type
        /// "A" with alstagent's selected id. The data for amPeriod's dates is inserted after
        /// clearing, then CustomerDueList.rpt is previewed.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {

                string strFType = "";
                long lngFId = 0;
                int v = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    strFType = "C";
                    lngFId = alstFilter.SelId;
                }
                else
                {
                    strFType = "A";
                    lngFId = alstagent.SelId;
                }

                // The period bounds are passed as DateTime values, unlike the text Todate
                // parameter in Print_InvoiceListNew.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngFId, strFType, amPeriod.FromDate, amPeriod.ToDate);

                Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                frm.ReportName = "CustomerDueList.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This handler follows the same FilterFlag rule as cmbSales_SelectedIndexChanged.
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
        /// Follows the same steps as btnDueList_Click and differs only in the report file,
        /// AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {

                string strFType = "";
                long lngFId = 0;
                int v = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    strFType = "C";
                    lngFId = alstFilter.SelId;
                }
                else
                {
                    strFType = "A";
                    lngFId = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngFId, strFType, amPeriod.FromDate, amPeriod.ToDate);

                Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                frm.ReportName = "AgentDueList.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();

            }
            catch (Exception ex)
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
        /// Refills the grid on every change to the text, whether typed or set by the city picker
        /// below, without the FilterFlag check that the combo handlers use.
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
        /// Any key down in txtCity opens the modal City picker, filled from keyword group 2 as text
        /// and group-number pairs, and copies the chosen item's text back into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;

                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;

                // Key values 65 to 90 are the letter keys A to Z, so a letter press seeds the
                // picker's InputText with that letter; for example, pressing K gives "K".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();

                // FillList(2) uses the same group number as the intKeyNo of 2 set on the picker.
                lst = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> listItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    listItems.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, (long)lst[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = listItems;
                // The picker is placed relative to gbWork's location, 710 pixels to the right and
                // 30 above, at a size of 300 by 350.
                frm.X_Axis = gbWork.Location.X + 710;
                frm.Y_Axis = gbWork.Location.Y - 30;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();

                item = frm.SelItem;
                // Setting Text raises txtCity_TextChanged, which refills the grid, and the queued
                // Tab then moves focus off the box.
                txtCity.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Hands the printing to Read_InvoiceData_ToPrintNew with "Invoice", then clears every
        /// selection tick in the same way as the list prints.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int intRows1 = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < intRows1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion
    }
}
