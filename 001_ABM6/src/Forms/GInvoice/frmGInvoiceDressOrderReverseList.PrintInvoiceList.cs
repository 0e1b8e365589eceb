/*
 * Builds printable reports and e-way bill actions from the checked, visible rows of the form's
 * invoice grid. Most entry points walk dataGridView1, keep rows whose first cell is checked, and
 * join their IM_Id values into a comma-separated id string with the trailing comma removed. That
 * string goes either to a Program.ObjInvoiceDL call or to a report viewer as the strIds1
 * parameter. cmbPrintList.Text picks the report or action, and the email, WhatsApp and print
 * preview check boxes pick how it is delivered. Several button handlers first call
 * Delete_rpt_invoice and one of the Insert_ methods before a rptViewerCustomer opens its report,
 * and the list printers uncheck every grid row when they finish.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderReverseList : Form
    {
        /// <summary>
        /// Runs one of four e-way bill actions on the checked visible rows: generate, cancel, open
        /// or build PDFs, or print. cmbPrintList.Text selects the action. The loop checks each
        /// row's IM_EwayBillNo against the chosen action and collects the IM_Id values of rows that
        /// pass. The block after the loop then makes a single call with the whole id list.
        /// Generate, cancel and PDF reload the grid with FillGV afterwards, and print hands the
        /// list to Print_EwayBill_Einvoice.
        /// </summary>
        public void Generate_EwayBill()
        {
            // res holds the count returned by the generate or cancel call; "Done" appears only
            // when it is above zero.
            int res = 0;
            // The company GSTId must be set before anything else runs. A null or empty value shows
            // a warning and returns before any row is read or changed.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string strpath = Program.oGlobal.EwayPath;
            Int32 cnt = 0;
            // Ids are appended as "id," pieces. For example, rows with ids 12 and 40 give
            // "12,40,", and the block after the loop trims this to "12,40".
            string strtotalId = "";
            // Declared outside the loop, so after the loop it still holds the number read from the
            // last checked visible row; the cancel branch passes that value on.
            string ewaybillno = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Reset to the base folder on each row because the row's file name is appended
                // below. Without the reset, the names of earlier rows would pile up in the same
                // path.
                strpath = Program.oGlobal.EwayPath;
                // Column 0 is the selection check box. Convert.ToBoolean returns false for a null
                // cell, so a never-touched row counts as unchecked.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    long id = 0;
                    // Hidden rows are skipped even when checked, so rows removed by filtering are
                    // never part of the batch.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        string billno = dataGridView1["IM_StrInvno", i].Value.ToString();
                        ewaybillno = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                        // The PDF name is the bill number, an underscore and the e-way bill
                        // number. For example, bill "S-101" with e-way number "551" gives
                        // "S-101_551.pdf" in the EwayPath folder.
                        string filename = billno + "_" + ewaybillno;
                        strpath = strpath + filename + ".pdf";
                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            // A bill that already has an e-way number is unchecked and skipped
                            // with a message, and the loop goes on to the remaining rows.
                            if (ewaybillno != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + billno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                continue;
                            }
                            id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strtotalId = strtotalId + id.ToString() + ",";
                            cnt++;
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // Here a row without a number makes the whole method return, so no
                            // cancel request is sent even for rows collected earlier.
                            if (ewaybillno == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + billno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strtotalId = strtotalId + id.ToString() + ",";
                            cnt++;
                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // An existing PDF is opened through the shell and its row is not added
                            // to the list. Only rows with no file on disk are sent for PDF
                            // generation.
                            if (System.IO.File.Exists(strpath))
                            {
                                System.Diagnostics.Process.Start(strpath);
                            }
                            else
                            {
                                // Without an e-way number there is nothing to build a PDF for, so
                                // the row is unchecked and skipped.
                                if (ewaybillno == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + billno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    continue;
                                }
                                id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strtotalId = strtotalId + id.ToString() + ",";
                                cnt++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // Both print options drop rows that have no e-way number silently,
                            // with no message, and uncheck them.
                            if (ewaybillno == "")
                            {
                                dataGridView1[0, i].Value = false;
                                continue;
                            }
                            id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strtotalId = strtotalId + id.ToString() + ",";
                            cnt++;
                        }
                    }
                }
            }
            // The action is chosen again from the same combo text; the loop above only gathered
            // and checked ids.
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                // An empty list means no checked visible row qualified, so the user is warned and
                // nothing is sent.
                if (strtotalId.Length > 0)
                {
                    strtotalId = strtotalId.Substring(0, strtotalId.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // All collected ids go in one call. The grid is refilled whatever res is, so newly
                // issued e-way numbers appear in IM_EwayBillNo.
                res = Program.ObjInvoiceDL.Generate_EwayBill_Http(strtotalId);
                FillGV(ObjInvoiceFilter);
                if (res > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // Cancellation handles one bill at a time. cnt counts only rows that passed the
                // check, so two or more stop here before any request is made.
                if (cnt > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strtotalId.Length > 0)
                {
                    strtotalId = strtotalId.Substring(0, strtotalId.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Every checked visible row needed a number to reach this point and only one may
                // be counted, so ewaybillno is that row's own number.
                res = Program.ObjInvoiceDL.Cancel_EwayBill_Http(strtotalId, ewaybillno);
                FillGV(ObjInvoiceFilter);
                if (res > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                if (strtotalId.Length > 0)
                {
                    strtotalId = strtotalId.Substring(0, strtotalId.Length - 1);
                }
                else
                {
                    // An empty list, for example when every selected PDF already existed and was
                    // opened, returns without a message.
                    return;
                }
                // The grid is refilled after generation; unlike generate and cancel, no result is
                // checked or shown.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(strtotalId);
                FillGV(ObjInvoiceFilter);
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (strtotalId.Length > 0)
                {
                    strtotalId = strtotalId.Substring(0, strtotalId.Length - 1);
                }
                else
                {
                    return;
                }
                // The ship-to or normal layout is chosen inside Print_EwayBill_Einvoice from the
                // same combo text.
                Print_EwayBill_Einvoice(strtotalId, "0");
            }
        }
        //For eway and Einvoice
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            // The report file defaults to rptEwaybill.rpt. The ship-to print option and
            // "E-Invoice-Print" switch it to their own files, and any other combo text keeps the
            // default.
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
                ABM_6.Reports.Master.rptViewer frmPopup = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                frmPopup.ReportName = ReportName;
                frmPopup.ReportPath = Program.oGlobal.RptPath;
                // Place is city, comma, state, hyphen, pincode. For example, "CityX", "StateY" and
                // "100001" give "CityX,StateY-100001".
                string pelneLiaPlace = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // StrRefIds becomes strIds1, so the report is limited to the invoices whose ids
                // were passed in.
                ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                ParameterList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                ParameterList.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                ParameterList.Add(new AmisysItem("Place", 0, pelneLiaPlace, 0));

                frmPopup.ParameterList = ParameterList;
                // With email checked, the viewer is set to mail to MailId and Load_Function is
                // called instead of opening the window; otherwise the viewer is shown on screen.
                if (chkEmail.Checked)
                {
                    frmPopup.blnmail = true;
                    frmPopup.ToEmail = MailId;
                    frmPopup.Load_Function();
                }
                else
                {
                    frmPopup.Show();
                }

            }
            catch (Exception ex)
            {
                // Any exception is turned into a line with the form and method names, shown to the
                // user and written to the exception log. The method then returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #region Commision
        /// <summary>
        /// Splits the checked visible rows into two groups by the text in column 5. Rows reading
        /// "reference" go to strid and all others go to strRefIds. Each non-empty group opens its
        /// own viewer: ordinary rows get ReportName with the full parameter set, and reference rows
        /// get ReportOP with three parameters. One click can therefore open or send two reports.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strRefIds = "", strid = "";
                DateTime dtFrom = amPeriod.FromDate; DateTime dtTo = amPeriod.ToDate;
                // tot1 and tot2 count the ordinary and reference rows, and each also serves as the
                // next free slot in ids and ReffId.
                int tot = dataGridView1.Rows.Count - 1, tot1 = 0, tot2 = 0;
                long[] ids = new long[tot];
                long[] ReffId = new long[tot];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The test is an exact, case-sensitive match on "reference"; a null
                            // cell or any other text falls to the ordinary group.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strid = strid + id.ToString() + ",";
                                ReffId[tot2] = id;
                                tot2++;
                            }
                            else
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefIds = strRefIds + id.ToString() + ",";
                                ids[tot1] = id;
                                tot1++;
                            }
                        }
                    }
                }
                // At least one row of either kind must be selected, otherwise the user is warned
                // and nothing opens.
                if (!(tot1 > 0 || tot2 > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strRefIds.Length > 0)
                {
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }
                if (strid.Length > 0)
                {
                    strid = strid.Substring(0, strid.Length - 1);
                }
                // ShowHeader follows ChkWithAddress and IsPymtDay follows chkWithPymtDays. Each is
                // passed to the report as "Y" or "N".
                string ShowHeader = "Y";
                if (ChkWithAddress.Checked)
                {
                    ShowHeader = "Y";
                }
                else
                {
                    ShowHeader = "N";
                }
                string IsPymtDay = "N";
                if (chkWithPymtDays.Checked)
                {
                    IsPymtDay = "Y";
                }
                else
                {
                    IsPymtDay = "N";
                }
                // The default pair is rptInvoiceList.rpt for ordinary rows and
                // OPReferenceList1.rpt for reference rows. Each option below replaces ReportName,
                // but only some replace ReportOP. Options such as "Till Date Cust Due List" or
                // "OutStanding" therefore still use OPReferenceList1.rpt for reference rows, and
                // combo text not listed keeps both defaults.
                string ReportName = "", ReportOP = "";
                ReportName = "rptInvoiceList.rpt";
                ReportOP = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    ReportName = "rptCustomerWiseSummary.rpt";
                    ReportOP = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    ReportName = "rptAgentWiseSummary.rpt";
                    ReportOP = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    ReportName = "rptCustDueList.rpt";
                    ReportOP = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    ReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    ReportName = "rptCustDueListL.rpt";
                    ReportOP = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    ReportName = "rptAgentWiseDueList.rpt";
                    ReportOP = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    ReportName = "AgentCustSummary1.rpt";
                    ReportOP = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    ReportName = "AgentSummary1.rpt";
                    ReportOP = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    ReportName = "GSTCommissionBillList.rpt";
                    ReportOP = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    ReportName = "GSTCommissionBillSummary.rpt";
                    ReportOP = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Salesman Report - Summary")
                {
                    ReportName = "rptRetailAgentCommListSummary.rpt";
                    ReportOP = "rptRetailAgentCommListSummary.rpt";
                }
                else if (cmbPrintList.Text == "Salesman Report - Detail")
                {
                    ReportName = "rptRetailAgentCommList.rpt";
                    ReportOP = "rptRetailAgentCommList.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    // This option and "OutStandingDetail" load the same report file.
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
                else if (cmbPrintList.Text == "BillWise Interest")
                {
                    ReportName = "rptSalesBillWiseInterest.rpt";
                }
                // The header text uses the current culture's short date pattern for both ends of
                // the amPeriod range.
                string Header = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();

                // One viewer and parameter list are built here; the reference group below replaces
                // both with fresh objects.
                ABM_6.Reports.Master.rptViewer frmPopup = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                // The test is Length > 0, so a lone ordinary invoice with a single-digit id such
                // as "7" is still printed here.
                if (strRefIds.Length > 0)
                {
                    frmPopup.ReportName = ReportName;

                    frmPopup.ReportPath = Program.oGlobal.RptPath;
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strRefIds, 0));
                    ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, IsPymtDay, 0));
                    ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                    ParameterList.Add(new AmisysItem("Header", 0, Header, 0));
                    // Todate is sent as fixed yyyy-MM-dd text, so the report gets the same form
                    // whatever the culture, unlike Header.
                    string Todate = amPeriod.ToDate.ToString("yyyy-MM-dd"); ParameterList.Add(new AmisysItem("Todate", 0, Todate.ToString(), 0));
                    string HeaderName = "CUSTOMER DUE LIST"; ParameterList.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));
                    // GetIds receives the bank and cash group ids joined by a comma, and its
                    // result becomes BankAccIds.
                    string GrpBankIds = ""; GrpBankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    ParameterList.Add(new AmisysItem("BankAccIds", 0, GrpBankIds, 0));
                    ParameterList.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));

                    // These account and group ids come from global settings and are passed to the
                    // report as text.
                    ParameterList.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    ParameterList.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    ParameterList.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    ParameterList.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    ParameterList.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    frmPopup.ParameterList = ParameterList;
                    // Delivery is checked in order: email, then WhatsApp, then on screen. When
                    // both email and WhatsApp are checked, only email is used.
                    if (chkEmail.Checked)
                    {
                        frmPopup.blnmail = true;
                        frmPopup.ToEmail = MailId;
                        frmPopup.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string String_FileName = "";
                        // WhatsApp delivery first asks where to save the PDF, and Load_Function
                        // runs only after a file name is chosen.
                        SaveFileDialog SaveFileDialog_New = new SaveFileDialog();
                        SaveFileDialog_New.Title = "Save PDF Files";
                        if (SaveFileDialog_New.ShowDialog() == DialogResult.OK)
                        {
                            // If the dialog is cancelled nothing is sent. Otherwise ".pdf" is
                            // appended when the name the user entered lacks it.
                            String_FileName = SaveFileDialog_New.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog_New.FileName : SaveFileDialog_New.FileName + ".pdf";
                            frmPopup.FileName = String_FileName;
                            frmPopup.blnwhatapp = true;
                            frmPopup.ToNumber = WhatsAppNo;
                            frmPopup.Load_Function();
                        }
                    }
                    else
                    {
                        frmPopup.Show();
                    }
                }
                // The reference group gets a new viewer and a new parameter list, so none of the
                // ordinary report's parameters carry over. Only HeaderVisible, strIds1 and
                // CurrentYear are set.
                if (strid.Length > 0)
                {
                    //Reference List
                    frmPopup = new ABM_6.Reports.Master.rptViewer();
                    frmPopup.ReportName = ReportOP;
                    frmPopup.ReportPath = Program.oGlobal.RptPath;
                    ParameterList = new List<AmisysItem>();

                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strid, 0));
                    ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    frmPopup.ParameterList = ParameterList;
                    if (chkEmail.Checked)
                    {
                        frmPopup.blnmail = true;
                        frmPopup.ToEmail = MailId;
                        frmPopup.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string String_FileName = "";
                        // Each group asks for its own file, so a click with both kinds of row
                        // selected shows two save dialogs.
                        SaveFileDialog SaveFileDialog_New = new SaveFileDialog();
                        SaveFileDialog_New.Title = "Save PDF Files";
                        if (SaveFileDialog_New.ShowDialog() == DialogResult.OK)
                        {
                            String_FileName = SaveFileDialog_New.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog_New.FileName : SaveFileDialog_New.FileName + ".pdf";
                            frmPopup.FileName = String_FileName;
                            frmPopup.blnwhatapp = true;
                            frmPopup.ToNumber = WhatsAppNo;
                            frmPopup.Load_Function();
                        }
                    }
                    else
                    {
                        frmPopup.Show();
                    }
                }
                // Clears Select All and writes 0 into every row's check cell. Convert.ToBoolean
                // reads 0 as false, so later selection loops treat these rows as unchecked.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is shown and logged in the same way as the other handlers, and no
                // rows are unchecked on this path.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        /// <summary>
        /// Uses the same column 5 split as Print_InvoiceListNew, but with the roles of the strings
        /// swapped: rows reading "reference" go to strRefIds and all others go to strid. Only one
        /// viewer opens. It receives strRefIds as strIds1 and both id arrays through intid and
        /// intRefid, and it is always shown on screen.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strRefIds = "", strid = "";
                DateTime dtFrom = amPeriod.FromDate; DateTime dtTo = amPeriod.ToDate;
                int tot = dataGridView1.Rows.Count - 1, tot1 = 0, tot2 = 0;
                long[] ids = new long[tot];
                long[] ReffId = new long[tot];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A null cell or any text other than an exact "reference" puts the row
                            // in the ordinary group.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ReffId[tot2] = id;
                                strRefIds = strRefIds + id.ToString() + ",";
                                tot2++;
                            }
                            else
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()); ids[tot1] = id;
                                strid = strid + id.ToString() + ",";
                                tot1++;
                            }
                        }
                    }
                }

                // The empty branch is the normal path; the else branch warns and returns when no
                // row was selected.
                if (tot1 > 0 || tot2 > 0)
                { }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strRefIds.Length > 0)
                {
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }
                else
                {
                    // An empty group becomes "0" instead of an empty string. For example, a
                    // selection of only ordinary rows passes strIds1 as "0".
                    strRefIds = "0";
                }
                if (strid.Length > 0)
                {
                    strid = strid.Substring(0, strid.Length - 1);
                }
                else
                {
                    strid = "0";
                }
                string ShowHeader = "Y";
                if (ChkWithAddress.Checked)
                {
                    ShowHeader = "Y";
                }
                else
                {
                    ShowHeader = "N";
                }
                string IsPymtDay = "N";
                if (chkWithPymtDays.Checked)
                {
                    IsPymtDay = "Y";
                }
                else
                {
                    IsPymtDay = "N";
                }
                ABM_6.Reports.Master.rptViewer frmPopup = new ABM_6.Reports.Master.rptViewer();
                frmPopup.ReportName = "rptInvoiceList.rpt";
                // Only the two summary options change the report; any other combo text prints
                // rptInvoiceList.rpt.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    frmPopup.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    frmPopup.ReportName = "rptAgentWiseSummary.rpt";
                }
                string Header = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();
                frmPopup.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, ShowHeader, 0));
                // strIds1 carries the reference rows. The ordinary rows reach the viewer only
                // through the ids array set below.
                ParameterList.Add(new AmisysItem("strIds1", 0, strRefIds, 0));
                ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, IsPymtDay, 0));
                ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                ParameterList.Add(new AmisysItem("Header", 0, Header, 0));
                frmPopup.ParameterList = ParameterList;
                // The arrays are passed as built. Slots past tot1 and tot2 keep the long default
                // 0.
                frmPopup.intid = ids;
                frmPopup.intRefid = ReffId;
                // This path has no email or WhatsApp branch; the report always opens on screen.
                frmPopup.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    {
                        dataGridView1[0, i].Value = 0;
                    }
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
        /// Fills the report table from the grid selection and then prints or previews a customer
        /// invoice list. Delete_rpt_invoice(0) clears the table first. When chkShowreference is
        /// checked, rows whose column 1 cell is LightYellow are inserted through
        /// Insert_DataFromReference_In_RptInvoice. All other checked visible rows go through
        /// Insert_Data_In_RptInvoice, and the viewer is given MacId as item[0].
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strRprtName = "";
                List<long> SalesBillIds = new List<long>();
                DataGridViewRow Currentrow = new DataGridViewRow();
                // The current row's index is stored in the form field intRow. With no current row,
                // reading Index throws and the catch block reports the error before the table is
                // cleared.
                Currentrow = dataGridView1.CurrentRow;
                intRow = Currentrow.Index;
                string str = "";
                Int32 cnt = 0;

                // Clearing comes before both inserts so rows from an earlier print do not mix into
                // this one.
                int int_Update_Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                str = "";
                cnt = 0;

                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < intRows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long id = 0;
                            // Reference rows are recognised by comparing the Color.ToString() text
                            // of the cell's own Style back color with LightYellow. A color applied
                            // through a row or column style is not seen by this test.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    str = str + id.ToString() + ",";
                                    cnt++;
                                }
                            }
                        }
                    }
                    // The reference insert runs only when at least one yellow row was found.
                    if (cnt > 0)
                    {
                        str = str.Substring(0, str.Length - 1);
                        int_Update_Result = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(str);
                    }
                    else
                    {
                        str = "";
                    }
                }
                // str is reset for the ordinary rows, but cnt keeps its count from the reference
                // loop. The selection check below therefore passes when rows of either kind were
                // chosen.
                str = "";
                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                str = str + id.ToString() + ",";
                                cnt++;
                            }
                        }
                    }
                }
                // Ordinary ids are inserted only when any were found; with none, only the
                // reference rows are in the table.
                if (str.Length > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                    int_Update_Result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(str);
                }
                else
                {
                    str = "";
                }
                // By this point the table has already been cleared, so an empty selection leaves
                // it empty as well as showing the warning.
                if (cnt > 0)
                { }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ABM_6.Reports.Master.rptViewerCustomer frmPopup = new ABM_6.Reports.Master.rptViewerCustomer();

                // "Cust Due List" uses InvoiceList.rpt; every other option uses
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    frmPopup.ReportName = "InvoiceList.rpt";
                    strRprtName = "InvoiceList.rpt";
                }
                else
                {
                    frmPopup.ReportName = "CustWiseInvoiceList.rpt";
                    strRprtName = "CustWiseInvoiceList.rpt";
                }
                frmPopup.ReportPath = Program.oGlobal.RptPath;
                frmPopup.ParameterFieldCount = 3;
                // Only slot 0 of the ten is set, with the MacId, and it is passed together with
                // the count of three parameter fields.
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // With preview unchecked, the static MyDirect_PrintToPrinter prints straight away
                // and the viewer created above is never shown.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRprtName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    frmPopup.item[0] = Program.oGlobal.MacId.ToString();
                    frmPopup.Show();
                }

                // The grid is unchecked only after printing or showing succeeds; an exception
                // skips this step.
                int intRows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows1; i++)
                {
                    {
                        dataGridView1[0, i].Value = 0;
                    }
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
        /// Prints SalesRegister.rpt for the selected invoices. Get_Selected_Invoices supplies the
        /// id string and the count. Unlike the invoice list button, the selection is checked before
        /// Delete_rpt_invoice clears the table, and then the ids are inserted with
        /// Insert_Data_In_RptInvoice.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strRprtName = "";
                List<long> SalesBillIds = new List<long>();
                DataGridViewRow Currentrow = new DataGridViewRow();
                Currentrow = dataGridView1.CurrentRow;
                intRow = Currentrow.Index;
                string str = "";
                Int32 cnt = 0;
                // Returns the id string later passed to Insert_Data_In_RptInvoice and reports the
                // number of selected rows through cnt.
                str = Get_Selected_Invoices(ref cnt);

                if (cnt > 0)
                { }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Clearing happens only after the selection check passes, so an empty selection
                // leaves the table as it was.
                int int_Update_Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Invoice = new ABM6_Invoice.Defination.Invoice();
                string strInvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
                int_Update_Result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(str);
                ABM_6.Reports.Master.rptViewerCustomer frmPopup = new ABM_6.Reports.Master.rptViewerCustomer();
                frmPopup.ReportName = "SalesRegister.rpt";
                strRprtName = "SalesRegister.rpt";
                frmPopup.ReportPath = Program.oGlobal.RptPath;
                frmPopup.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // As in the invoice list button, an unchecked preview box prints directly, and a
                // checked one opens the viewer with MacId in item[0].
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRprtName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    frmPopup.item[0] = Program.oGlobal.MacId.ToString();
                    frmPopup.Show();
                }
                // Select All and every row's check cell are cleared after printing.
                int intRows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows1; i++)
                {
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid only when FilterFlag is "T"; any other value leaves the grid as it is
        /// when the selection changes.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a customer due list from the period and one chosen party rather than from the
        /// grid selection. The table is cleared, then filled by Insert_DueData_In_RptInvoiceNew
        /// with amPeriod's from and to dates, and CustomerDueList.rpt always opens in the viewer.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strfilter = "";
                long lngId = 0;
                int int_Update_Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // "Customer" selects filter "C" with alstFilter.SelId. Any other filter text
                // selects "A" with alstagent.SelId.
                if (cmbFilter.Text == "Customer")
                {
                    strfilter = "C";
                    lngId = alstFilter.SelId;
                }
                else
                {
                    strfilter = "A";
                    lngId = alstagent.SelId;
                }
                int_Update_Result = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngId, strfilter, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer frmPopup = new ABM_6.Reports.Master.rptViewerCustomer();
                frmPopup.ReportName = "CustomerDueList.rpt";
                frmPopup.ReportPath = Program.oGlobal.RptPath;
                frmPopup.ParameterFieldCount = 3;
                // MacId goes into the viewer's own item array, slot 0, before Show.
                frmPopup.item[0] = Program.oGlobal.MacId.ToString();
                frmPopup.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same FilterFlag gate as the sales combo, so the grid reloads only while the
        /// flag is "T".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the table in exactly the same way as the customer due list button and differs only
        /// in opening AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string strfilter = "";
                long lngId = 0;
                // Clearing first keeps earlier report rows out of this list.
                int int_Update_Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    strfilter = "C";
                    lngId = alstFilter.SelId;
                }
                else
                {
                    strfilter = "A";
                    lngId = alstagent.SelId;
                }
                int_Update_Result = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngId, strfilter, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer frmPopup = new ABM_6.Reports.Master.rptViewerCustomer();
                frmPopup.ReportName = "AgentDueList.rpt";
                frmPopup.ReportPath = Program.oGlobal.RptPath;
                frmPopup.ParameterFieldCount = 3;
                frmPopup.item[0] = Program.oGlobal.MacId.ToString();
                frmPopup.Show();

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
        /// Reloads the grid on every text change with no FilterFlag check, so each keystroke in the
        /// city box runs Fill_InviceGridView.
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
