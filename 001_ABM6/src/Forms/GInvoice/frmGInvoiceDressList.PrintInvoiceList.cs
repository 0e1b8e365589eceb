/*
 * Builds invoice list reports from the rows ticked in dataGridView1 and handles the filter and
 * input events that refill that grid. The print methods walk the grid and keep rows whose first
 * column is checked and which are visible. They split those rows into reference and ordinary
 * invoices and turn their IM_Id values into comma-separated id lists. Some paths pass those lists
 * to an rptViewer as named parameters; others clear and refill the report invoice table through
 * Program.ObjInvoiceDL and then open rptViewerCustomer with the machine id as its first item. The
 * grid-based print paths end by unticking every row and the select-all box, and most handlers
 * report exceptions in a message box and in the exception log.
 */
using ABM_6.MDI;
using ABM_6.Reports.Master;
using Weldano;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Item;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressList : Form
    {
        /// <summary>
        /// Prints the selected invoices with the report chosen in cmbPrintList, running the main
        /// report for ordinary rows and a separate report for rows marked "reference". Delivery
        /// depends on the email and WhatsApp check boxes, tested in that order, so when several are
        /// ticked only the first takes effect; with none ticked the report is shown on screen.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                // Comma-separated IM_Id lists: strIds for ordinary invoices, strrefIds for rows
                // whose column 5 reads "reference".
                string strIds = "";
                string strrefIds = ""; 
                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                // invIds and refInvIds are filled in selection order, with intChk and intRef
                // counting the used slots; both counters also decide below whether anything was
                // selected.
                int rwCount = dataGridView1.Rows.Count - 1;

                long[] invIds = new long[rwCount];
                long[] refInvIds = new long[rwCount];
                int intChk = 0;
                int intRef = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A row counts only when its first cell converts to true and the row is
                    // visible, so rows hidden by a filter are left out even if ticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngId = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Column 5 is read by index and compared exactly with "reference"; a
                            // null cell or any other text, including different casing, makes the
                            // row an ordinary invoice.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strrefIds = strrefIds + lngId.ToString() + ",";
                                refInvIds[intRef] = lngId;
                                intRef = intRef + 1;
                            }
                            else
                            {
                                // Rows painted SaddleBrown prompt the user; answering Yes skips
                                // the row with continue, so it is added to neither list, while No
                                // keeps it in the ordinary list.
                                if (dataGridView1.Rows[i].DefaultCellStyle.BackColor == Color.SaddleBrown)
                                {

                                    if (MessageBox.Show("You have cancelled e-invoice, do you want to remove it (Y/N)?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        continue;
                                    }
                                }

                                // IM_Id is parsed with long.Parse, so an empty or non-numeric cell
                                // throws and ends the whole print in the catch block.
                                lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                // Each id is followed by a comma, e.g. ids 12 and 15 give "12,15,"
                                // before trimming.
                                strIds = strIds + lngId.ToString() + ",";
                                invIds[intChk] = lngId;
                                intChk = intChk + 1;
                            }
                        }
                    }
                }
                // Stops with a message when no row passed the filters, including when every
                // selected row was a SaddleBrown row the user chose to remove.
                if (intChk > 0 || intRef > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Drops the trailing comma, turning "12,15," into "12,15"; an empty list stays
                // empty, which later skips the matching report.
                if (strIds.Length > 0)
                    strIds = strIds.Substring(0, strIds.Length - 1);
                if (strrefIds.Length > 0)
                    strrefIds = strrefIds.Substring(0, strrefIds.Length - 1);
                 

                // Report flags are passed as "Y"/"N" text: HeaderVisible follows ChkWithAddress
                // and PymtDaysFlag follows chkWithPymtDays.
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                    strHeaderVisible = "Y";
                else
                    strHeaderVisible = "N";

                string strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strPymtDaysFlag = "Y";
                }
                else
                    strPymtDaysFlag = "N";


                // OrderBy is "D" only when cmbOrderBy shows exactly "Date"; any other text,
                // including an empty box, sends "N".
                string strOrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                    strOrderBy = "D";
                else
                    strOrderBy = "N";
                // Maps the cmbPrintList text to a main report file and a reference report file.
                // Choices that set only reportname keep the default reference report
                // OPReferenceList1.rpt, and any text not listed keeps both defaults. "Agent
                // OutStanding Detail" and "OutStandingDetail" load the same file.
                string reportname = "";
                string refreportname="";
                reportname = "rptInvoiceList.rpt";
                refreportname = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    reportname = "rptCustomerWiseSummary.rpt";
                    refreportname = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    reportname = "rptAgentWiseSummary.rpt";
                    refreportname = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    reportname = "rptCustDueList.rpt";
                    refreportname = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Bill Paid List")
                {
                    reportname = "rptCustPaidList.rpt";
                }
                else if (cmbPrintList.Text == "Customer Sales Register")
                {
                    reportname = "rptCustomerWiseInvoiceList.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    reportname = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    reportname = "rptCustDueListL.rpt";
                    refreportname = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    reportname = "rptAgentWiseDueList.rpt";
                    refreportname = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    reportname = "AgentCustSummary1.rpt";
                    refreportname = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    reportname = "AgentSummary1.rpt";
                    refreportname = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding All Bill")
                {
                    reportname = "AgentCommOutStanding.rpt";
                    refreportname = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    reportname = "GSTCommissionBillList.rpt";
                    refreportname = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    reportname = "GSTCommissionBillSummary.rpt";
                    refreportname = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    reportname = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    reportname = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    reportname = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    reportname = "rptCustDueListDetail.rpt";
                }
                else if(cmbPrintList.Text == "InvoiceList1")
                {
                    reportname = "rptInvoiceList1.rpt";
                } else if(cmbPrintList.Text == "BillWise Interest")
                {
                    reportname = "rptSalesBillWiseInterest.rpt";
                }

                // ToShortDateString follows the current culture, so this header's date format can
                // differ between machines, unlike Todate below.
                string Rheader ="From :  "+ dtFrom.ToShortDateString() +"   To :  "+ dtTo.ToShortDateString();


                // One viewer object serves the main report; a fresh one replaces it before the
                // reference report, so the two runs share no parameters or flags.
                rptViewer rpt = new rptViewer();
                
                    List<AmisysItem> testlst = new List<AmisysItem>();
                    // The main report runs only when at least one ordinary invoice was selected;
                    // with only reference rows ticked it is skipped entirely.
                    if (strIds.Length > 0)
                    {
                        rpt.ReportName = reportname;
                        rpt.ReportPath = Program.oGlobal.RptPath;


                        // The first argument of each AmisysItem is the parameter name; strIds1
                        // carries the trimmed comma-separated id list.
                        testlst.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                        testlst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                        testlst.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                        testlst.Add(new AmisysItem("OrderBy", 0, strOrderBy, 0));
                        testlst.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                        testlst.Add(new AmisysItem("Header", 0, Rheader, 0));
                        // Todate is sent as yyyy-MM-dd text, which does not depend on culture.
                        string todate= amPeriod.ToDate.ToString("yyyy-MM-dd");
                        testlst.Add(new AmisysItem("Todate", 0, todate.ToString(), 0));
                    string strHeader;
                    // HeaderName is the same fixed title for every report choice.
                    strHeader =  "CUSTOMER DUE LIST";
                    testlst.Add(new AmisysItem("HeaderName", 0,strHeader, 0));

                     string bnkIds;
                       bnkIds = "";
                       // The bank and cash group ids are joined with a comma, e.g. groups 5 and 7
                       // become "5,7", and the string GetIds returns for them is sent as
                       // BankAccIds.
                       bnkIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                        testlst.Add(new AmisysItem("BankAccIds", 0, bnkIds, 0));
                     // The remaining ids come straight from the account settings in
                     // Program.oGlobal, converted to text.
                     testlst.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                     testlst.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    testlst.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    testlst.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    testlst.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    testlst.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                    rpt.ParameterList = testlst;

                        // Email mode sets blnmail and the recipient MailId, then calls
                        // Load_Function instead of Show.
                        if(chkEmail.Checked ==true)
                    {
                        rpt.blnmail = true;
                        rpt.ToEmail = MailId;
                        rpt.Load_Function();
                    }else if(chkWhatsapp.Checked == true)
                    {
                       
                        // The save dialog only picks a file name, and ".pdf" is appended to it,
                        // e.g. "list" becomes "list.pdf". If the dialog is cancelled the path
                        // stays empty and Load_Function still runs with that empty FileName.
                        String path = "";
                        SaveFileDialog save = new SaveFileDialog();
                        save.Title = "Save PDF Files";
                        if (save.ShowDialog() == DialogResult.OK) {
                            path = save.FileName + ".pdf";
                        }
                        rpt.FileName = path;

                        rpt.blnwhatapp= true;
                        rpt.ToNumber = WhatsAppNo;
                        rpt.Load_Function();
                        
                        
                    }
                   else if (chkwhatsappnew.Checked == true)
                    {
                         // ExportFlag and UploadFlag are set to "T" before Load_Function, and
                         // strAdress and strfileName are read only after it returns, so the
                         // WhatsApp API call must follow Load_Function. The call is skipped when
                         // WhatsAppNo is null or empty.
                         rpt.ExportFlag = "T";
                        rpt.UploadFlag = "T";
                        rpt.blnwhatapp = false;
                        rpt.Load_Function();
                        
                        if (!string.IsNullOrEmpty(WhatsAppNo))
                        {
                            Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", rpt.strAdress, rpt.strfileName);
                        }
                            
                        

                    }
                    else
                        rpt.Show();
                    }
                
                    // The reference report receives only HeaderVisible, the reference id list as
                    // strIds1, and CurrentYear; the payment-days, ordering, header and account
                    // parameters are not passed to it.
                    if(strrefIds.Length > 0)
                    {
                    rpt = new rptViewer();
                        rpt.ReportName = refreportname;
                        rpt.ReportPath = Program.oGlobal.RptPath;

                    testlst = new List<AmisysItem>();
                        testlst.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                        testlst.Add(new AmisysItem("strIds1", 0, strrefIds, 0));
                    testlst.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    rpt.ParameterList = testlst;
                    // Same delivery order as the main report: email, then WhatsApp with a save
                    // dialog, then WhatsApp upload, else on-screen preview. When both lists are
                    // non-empty and the WhatsApp box is ticked, the user sees two save dialogs.
                    if (chkEmail.Checked == true)
                    {
                        rpt.blnmail = true;
                        rpt.ToEmail = MailId;
                        rpt.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        String path = "";
                        SaveFileDialog save = new SaveFileDialog();
                        save.Title = "Save PDF Files";
                        if (save.ShowDialog() == DialogResult.OK)
                        {
                            path = save.FileName + ".pdf";
                        }
                        rpt.FileName = path;
                        rpt.blnwhatapp = true;
                        rpt.ToNumber = WhatsAppNo;
                        rpt.Load_Function();
                    }
                    else if (chkwhatsappnew.Checked == true)
                    {
                        rpt.ExportFlag = "T";
                        rpt.UploadFlag = "T";
                        rpt.blnwhatapp = false;
                        rpt.Load_Function();

                        if (!string.IsNullOrEmpty(WhatsAppNo))
                        {
                            Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", rpt.strAdress, rpt.strfileName);
                        }
                    }
                    else
                        rpt.Show();
                }
                    // After printing, unticks select-all and writes 0 to every checkbox cell,
                    // hidden rows included, so Convert.ToBoolean reads them all as unselected on
                    // the next print.
                    chkSelectAll.Checked = false;
               
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                
            }
            catch (Exception ex)
            {
                // The log line joins the form name, the method name from reflection, the exception
                // message and its source; it is shown to the user and written to the exception
                // log, and nothing further is printed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        
        /// <summary>
        /// Prints the selected invoices with a single report, handing the viewer both an id list
        /// and the raw id arrays of ordinary and reference rows. Unlike Print_InvoiceListNew it has
        /// no SaddleBrown prompt and no delivery options, and it always shows the report on screen.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                // Here strIds gathers reference rows and strIds1 ordinary rows, the reverse of the
                // naming in Print_InvoiceListNew.
                string strIds = "";
                string strIds1 = "";
                
                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                int rwCount = dataGridView1.Rows.Count - 1;

                // invIds holds ordinary ids and refIds reference ids, in selection order. Unused
                // slots stay 0, e.g. 10 grid rows with 3 ordinary picks give a 9-slot invIds whose
                // last 6 entries are 0.
                long[] invIds = new long[rwCount];
                long[] refIds = new long[rwCount];
                int intChk = 0;
                int intRef = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long lngId = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                refIds[intRef] = lngId;
                                strIds = strIds + lngId.ToString() + ",";
                                intRef = intRef + 1;
                            }
                            else
                            {
                                lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                invIds[intChk] = lngId;
                                strIds1 = strIds1 + lngId.ToString() + ",";
                                intChk = intChk + 1;
                            }
                        }
                    }
                }
                if (intChk > 0 || intRef > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // An empty list becomes "0" rather than staying empty, so the report always
                // receives a non-empty id string.
                if (strIds.Length > 0)
                    strIds = strIds.Substring(0, strIds.Length - 1);
                else
                    strIds = "0";

                if (strIds1.Length > 0)
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                else
                    strIds1 = "0";

                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                    strHeaderVisible = "Y";
                else
                    strHeaderVisible = "N";

                string strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strPymtDaysFlag = "Y";
                }
                else
                    strPymtDaysFlag = "N";


                rptViewer rpt = new rptViewer();
               
                    
                    // Only three report choices are recognised here; any other cmbPrintList text
                    // prints rptInvoiceList.rpt.
                    rpt.ReportName = "rptInvoiceList.rpt";
                    if (cmbPrintList.Text == "CustomerWiseSummary")
                    {
                        rpt.ReportName = "rptCustomerWiseSummary.rpt";
                    }
                    else if (cmbPrintList.Text == "AgentWiseSummary")
                    {
                        rpt.ReportName = "rptAgentWiseSummary.rpt";
                    }

                string Rheader = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();

                    rpt.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> testlst = new List<AmisysItem>();
                    testlst.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    // The strIds1 parameter is fed from strIds, which in this method is the
                    // reference-row list.
                    testlst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    testlst.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                    // Ordering is fixed to date order here, and cmbOrderBy is not consulted.
                    testlst.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    testlst.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    testlst.Add(new AmisysItem("Header", 0, Rheader, 0));
                    rpt.ParameterList = testlst;
                    // The viewer also receives both id arrays at their full, zero-padded length.
                    rpt.intid = invIds;
                    rpt.intRefid = refIds;
                    rpt.Show();

                chkSelectAll.Checked = false;
              
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Prints the ticked invoices through the report invoice table. It clears the table,
        /// inserts reference rows when chkShowreference is ticked, then inserts ordinary rows, and
        /// finally prints or previews a report that is passed the machine id.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int countRw = dataGridView1.Rows.Count;
                string reportname = "";
                string strIds = "";
                List<long> invIds = new List<long>();
                DataGridViewRow selectedRow = new DataGridViewRow();
                selectedRow = this.dataGridView1.CurrentRow;
                intRow = selectedRow.Index;
                // The report table is cleared before the selection is checked, so pressing the
                // button with nothing selected still empties it.
                int iRtn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string selRecords = "";
                int selectedCount = 0;
                selRecords = "";
                // With chkShowreference ticked, rows whose column 1 is LightYellow count as
                // reference invoices and are inserted through
                // Insert_DataFromReference_In_RptInvoice.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < countRw; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            Int64 invId = 0;
                            // Colours are compared by their ToString text, e.g. "Color
                            // [LightYellow]" for the named colour, rather than by Color equality.
                            if (dataGridView1[1,i].Style.BackColor.ToString() == Color.LightYellow.ToString() )
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    invId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    selRecords = selRecords + invId.ToString() + ",";
                                    selectedCount = selectedCount + 1;
                                }
                            }
                        }
                    }
                    if (selectedCount > 0)
                    {
                        selRecords = selRecords.Substring(0, selRecords.Length - 1);
                        iRtn = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(selRecords);
                    }
                    else
                        selRecords = "";
                }

                // The second pass collects every ticked, visible row that is not LightYellow,
                // whatever chkShowreference says, and adds to the same selectedCount, so the count
                // covers both passes. When chkShowreference is off, LightYellow rows are left out
                // of both passes.
                selRecords = "";
                for (int i = 0; i < countRw; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 invId = 0;
                        if (dataGridView1[1,i].Style.BackColor.ToString() != Color.LightYellow.ToString() )
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                invId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                selRecords = selRecords + invId.ToString() + ",";
                                selectedCount = selectedCount + 1;
                            }
                        }
                    }
                }

                // Insert_Data_In_RptInvoice is called only with a non-empty, comma-trimmed list
                // such as "12,15".
                if (selRecords.Length > 0)
                {
                    selRecords = selRecords.Substring(0, selRecords.Length - 1);
                    iRtn = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(selRecords);
                }
                else
                    selRecords = "";
               
                // Stops only when neither pass found a row; at that point no insert has run, but
                // the table has already been cleared.
                if (selectedCount > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

               
               
                    ABM_6.Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
                    // "Cust Due List" selects InvoiceList.rpt; every other choice prints
                    // CustWiseInvoiceList.rpt.
                    if(cmbPrintList.Text == "Cust Due List")
                    {
                        rpt.ReportName = "InvoiceList.rpt";
                        reportname = "InvoiceList.rpt";
                    }
                    else
                    {
                        rpt.ReportName = "CustWiseInvoiceList.rpt";
                        reportname = "CustWiseInvoiceList.rpt";
                    }
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    // ParameterFieldCount is 3, but only the first of the ten Params slots is
                    // filled, with the machine id; the other slots stay null.
                    rpt.ParameterFieldCount = 3;
                    String[] Params = new String[10];
                    Params[0] = Program.oGlobal.MacId.ToString();

                    // Without print preview, the static MyDirect_PrintToPrinter sends the report
                    // straight to the printer, and the rpt instance built above is never shown.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, Params);
                    }  
                    else if (chkPrintPreview.Checked == true)
                    {
                        rpt.item[0] = Program.oGlobal.MacId.ToString();
                        rpt.Show();
                    }
                    // Unticks every row after printing, as the other grid-based print paths do.
                    int rwCount1 = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < rwCount1; i++)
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
        /// Prints SalesRegister.rpt for the ticked invoices. Get_Selected_Invoices supplies the id
        /// list and count, the report invoice table is cleared and refilled with those ids, and the
        /// report is printed directly or previewed.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int countRw = dataGridView1.Rows.Count;
                string reportname = "";

                string Header = "";
                List<long> invIds = new List<long>();
                DataGridViewRow selectedRow = new DataGridViewRow();
                selectedRow = this.dataGridView1.CurrentRow;
                intRow = selectedRow.Index;
                string selRecords = "";
                int selectedCount = 0;


                // Get_Selected_Invoices returns the comma list and writes the number of selected
                // rows into selectedCount through ref.
                selRecords = Get_Selected_Invoices(ref selectedCount);

                // Here the selection is checked before the report table is cleared, so an empty
                // selection leaves the table untouched.
                if (selectedCount > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int iRtn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                // Reads InvTypeOption from the DBSalesGInvoiceList section of the company INI
                // file, with an empty string as the default when the key is absent.
                Header = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
                iRtn = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(selRecords);
                
               
                    ABM_6.Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
                    rpt.ReportName = "SalesRegister.rpt";
                    reportname = "SalesRegister.rpt";
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    rpt.ParameterFieldCount = 3;
                    String[] Params = new String[10];
                    Params[0] = Program.oGlobal.MacId.ToString();

                    // Same direct-print or preview choice as btnInvoiceList1_Click, with the
                    // machine id as the only filled parameter.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, Params);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rpt.item[0] = Program.oGlobal.MacId.ToString();
                        rpt.Show();
                    }
                    int rwCount1 = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < rwCount1; i++)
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
        /// Refills the grid on a sales selection change only when FilterFlag is "T"; with any other
        /// value the grid is left as it is.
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
        /// Shows CustomerDueList.rpt built from due data that the data layer writes into the report
        /// invoice table for the chosen customer or agent and the amPeriod range; the grid
        /// selection plays no part.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {

                string strFilterType = "";
                long lngFilter = 0;
                int iRtn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Only the exact text "Customer" filters by customer, sending "C" with
                // alstFilter.SelId; any other text, including empty, filters by agent with "A" and
                // alstagent.SelId.
                if (cmbFilter.Text == "Customer")
                {
                    strFilterType = "C";
                    lngFilter = alstFilter.SelId;
                }
                else
                {
                    strFilterType = "A";
                    lngFilter = alstagent.SelId;
                }
                // The due rows are inserted only after the table is cleared, and the report is
                // shown only once the insert returns.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngFilter, strFilterType, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
                rpt.ReportName = "CustomerDueList.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                // The machine id goes to the report as its first item, and this report is always
                // previewed, never sent straight to the printer.
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same FilterFlag gate as cmbSales_SelectedIndexChanged, applied to the paid-type filter.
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
        /// Same data preparation as btnDueList_Click; only the report file differs,
        /// AgentDueList.rpt.
        /// </summary>
        private void bbbtnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string strFilterType = "";
                long lngFilter = 0;
                int iRtn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    strFilterType = "C";
                    lngFilter = alstFilter.SelId;
                }
                else
                {
                    strFilterType = "A";
                    lngFilter = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngFilter, strFilterType, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
                rpt.ReportName = "AgentDueList.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();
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
        /// Refills the grid on every change of the city text, with no FilterFlag check, so each
        /// typed character triggers a refill.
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
        /// Any key pressed in the city box opens a keyword picker for city values, and the chosen
        /// text is written into txtCity.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem itm;
                frmList frlist = new frmList();
                frlist.strKeyCode = "City";
                frlist.Text = "City";
                frlist.intKeyNo = 2;

                // KeyValue 65 to 90 covers the keys A to Z, and the pressed letter, e.g. "M",
                // seeds the picker's search text; any other key opens the picker with no seed.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                    frlist.InputText = e.KeyCode.ToString();

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                // FillList(2) loads keyword group 2, the same number set in intKeyNo, and each
                // keyword becomes an AmisysItem of its value and group number.
                lstKeyword = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> l_lstItem = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    l_lstItem.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                frlist.Myitems = l_lstItem;
                // The picker is placed relative to the gbWork group box: 710 pixels to the right
                // of its location and 30 above it.
                frlist.X_Axis = this.gbWork.Location.X + 710;
                frlist.Y_Axis = this.gbWork.Location.Y - 30;
                frlist.W_Width = 300;
                frlist.H_Height = 350;
                frlist.ShowDialog();


                itm = frlist.SelItem;
                // Writing txtCity.Text raises txtCity_TextChanged, which refills the grid; the TAB
                // sent afterwards then moves focus out of the box.
                this.txtCity.Text = itm.Text;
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
        /// Both amount boxes share KeyPressValidation, passing their own TextBox so the
        /// decimal-point check looks at the right text.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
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
        /// Lets through digits, backspace (character 8) and a single decimal point, suppressing any
        /// other character by setting Handled. A '.' is accepted only while the text has none, e.g.
        /// "12" accepts '.', but "12.5" rejects a second one. The check reads the whole text, so a
        /// selected '.' about to be replaced still blocks a new one, and pasted text never passes
        /// through KeyPress.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                        e.Handled = true;
                    else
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
        /// Refills the grid on every change of the transport text, as txtCity_TextChanged does.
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

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
