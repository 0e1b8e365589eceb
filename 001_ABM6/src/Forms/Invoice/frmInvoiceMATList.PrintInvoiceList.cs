/*
 * Builds printed invoice lists from the rows a user has ticked in the invoice grid. Each routine
 * reads column 0 as the tick, skips rows hidden in the grid and takes the invoice id from column
 * 2. There are two routes. Print_InvoiceList, btnInvoiceList1_Click and btnsalesRegister_Click
 * call Delete_rpt_invoice(0), write the selected invoices into rpt_invoice through the invoice
 * data layer, and give rptViewerCustomer only the machine id. Print_InvoiceListNew,
 * Print_InvoiceListWithRefrence and Print_CustDueList instead build comma-joined id strings and
 * pass them, with other values, as named Weldano.AmisysItem parameters to rptViewer. cmbPrintList
 * picks the report file, ChkWithAddress and chkWithPymtDays become Y/N flags, and on the staging
 * route chkPrintPreview chooses between showing the viewer and calling MyDirect_PrintToPrinter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMATList : Form
    {
        #region Method

        /// <summary>
        /// Copies each ticked, visible grid row field by field into an rpt_invoice definition
        /// stamped with this machine's MacId, type "I" and the current user. It inserts the whole
        /// batch in one call, then prints or previews a report that receives only the MacId as its
        /// first item. An empty or null cell leaves the matching field at its default. Text that
        /// will not parse as a number or date throws and lands in the catch block, after
        /// Delete_rpt_invoice(0) has already run.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                string resultId = "";

                List<long> selId = new List<long>();

                List<ABM6_Quote.Defination.rpt_invoice> ActivityList = new List<ABM6_Quote.Defination.rpt_invoice>();

                // rowCount counts only rows that pass both the tick test and the visibility test,
                // and it decides below whether anything is inserted and printed.
                int rowCount = 0;

                // Runs before the loop and before the empty-selection check, so it is called even
                // when nothing turns out to be selected.
                int aa = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToBoolean treats a null cell as false. Rows never ticked are
                    // skipped, and so are rows whose tick was set to 0 by the reset loops in this
                    // file.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Rows hidden in the grid are left out even when ticked, so a ticked row
                        // that is filtered out of view afterwards is not printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            rowCount = rowCount + 1;

                            ABM6_Quote.Defination.rpt_invoice def = new ABM6_Quote.Defination.rpt_invoice();

                            // The id in column 2 is parsed as a 64-bit integer. When the cell is
                            // empty, Id__IM_Id keeps its default and the record id below is
                            // derived from that default.
                            if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                            {
                                def.Id__IM_Id = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            }
                            def.MacId__IM_MacId = Program.oGlobal.MacId;
                            def.Type__IM_Type = "I";
                            def.UserId__IM_UserId = Program.UserId;


                            // The record id is the last five digits of the invoice id, read as an
                            // int. For example, id 7300456 gives the text "00456" and then 456.
                            string RecordId = def.Id__IM_Id.ToString();
                            RecordId = RecordId.Substring(RecordId.Length - 5);
                            def.RecordId__IM_RecId = int.Parse(RecordId.ToString());

                            if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString() != "")
                            {
                                def.InvoiceNumber__IM_InvoiceNo = dataGridView1[3, i].Value.ToString();
                            }
                            if (dataGridView1[4, i].Value != null && dataGridView1[4, i].Value.ToString() != "")
                            {
                                // Convert.ToDateTime parses the displayed text with the current
                                // culture, so the cell text must match the machine's date format
                                // or the whole print stops in the catch block.
                                def.Date__IM_Date = Convert.ToDateTime(dataGridView1[4, i].Value.ToString());
                            }
                            // Column 5 normally holds the LR number. A row whose column 5 reads
                            // "reference" is a reference bill, and that marker text is not copied
                            // as an LR number.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                            {
                                if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                                {
                                    def.LRNo__IM_LRNo = dataGridView1[5, i].Value.ToString();
                                }
                            }
                            if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                            {
                                def.LRDate__IM_LRDate = Convert.ToDateTime(dataGridView1[6, i].Value.ToString());
                            }
                            // The customer id uses int.Parse, so text with decimals, stray
                            // characters or a value outside the int range throws.
                            if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                            {
                                def.CustomerId__IM_CustId = int.Parse(dataGridView1[7, i].Value.ToString());
                            }
                            if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                            {
                                def.CustomerName__IM_CustName = dataGridView1[8, i].Value.ToString();
                            }
                            if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                            {
                                def.City__IM_City = dataGridView1[9, i].Value.ToString();
                            }
                            // Column 10 is not read; the copy resumes at column 11 with the agent
                            // name, then the commission percentage as a double.
                            if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                            {
                                def.AgentName__IM_AgentName = dataGridView1[11, i].Value.ToString();
                            }
                            if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                            {
                                def.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                            }
                            if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                            {
                                def.HasteName__IM_HasteName = dataGridView1[13, i].Value.ToString();
                            }
                            if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                            {
                                def.ChallanNo__IM_ChallanNo = dataGridView1[14, i].Value.ToString();
                            }
                            if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                            {
                                def.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dataGridView1[15, i].Value.ToString());
                            }
                            if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                            {
                                def.TransportName__IM_Transport = dataGridView1[16, i].Value.ToString();
                            }
                            if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                            {
                                def.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                            }
                            if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                            {
                                def.CashCredit__IM_CashCredit = dataGridView1[18, i].Value.ToString();
                            }
                            if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                            {
                                def.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                            }
                            if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                            {
                                def.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                            }
                            if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                            {
                                def.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                            }
                            if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                            {
                                def.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                            }
                            // Columns 23 to 25 are not read. Column 26 fills both Rate__IT_Rate
                            // and ReceivedAmount with the same parsed value.
                            if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                            {
                                def.Rate__IT_Rate = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                                def.ReceivedAmount = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                            }
                            // Column 27 is not read; column 28 supplies the pending amount.
                            if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                            {
                                def.PendingAmount = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }
                            // Column 29 is not read. Columns 30 to 36 carry the bale, delivery,
                            // remark, challan and payment-day fields, and only the payment days
                            // are parsed, as an int.
                            if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                            {
                                def.BaleNo__IM_BaleNo = dataGridView1[30, i].Value.ToString();
                            }
                            if (dataGridView1[31, i].Value != null && dataGridView1[31, i].Value.ToString() != "")
                            {
                                def.NoOfBale__IM_NoOfBale = dataGridView1[31, i].Value.ToString();
                            }
                            if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                            {
                                def.DeliveryAt__IM_DeliveryAt = dataGridView1[32, i].Value.ToString();
                            }
                            if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                            {
                                def.Remarks1__IM_Remarks1 = dataGridView1[33, i].Value.ToString();
                            }
                            if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                            {
                                def.Remarks2__IM_Remarks2 = dataGridView1[34, i].Value.ToString();
                            }
                            if (dataGridView1[35, i].Value != null && dataGridView1[35, i].Value.ToString() != "")
                            {
                                def.RcvdChallan__IM_RcvdChallan = dataGridView1[35, i].Value.ToString();
                            }
                            if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                            {
                                def.PymtDays__IM_PymtDays = int.Parse(dataGridView1[36, i].Value.ToString());
                            }
                            // Visible__IM_Visible stores the address checkbox as 'Y' or 'N', so
                            // every row of one batch carries the same value.
                            if(ChkWithAddress.Checked)
                            {
                                def.Visible__IM_Visible = 'Y';
                            }
                            else
                            {
                                def.Visible__IM_Visible = 'N';
                            }

                            ActivityList.Add(def);
                        }
                    }
                }

                // The insert happens only when at least one row was collected. Otherwise the user
                // is warned and the method returns before any report object is made.
                if (rowCount > 0)
                {
                    Program.ObjInvoiceDL.inset_data_into_rpt_invoice(ActivityList);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ABM_6.Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();

                // InvoiceListNew.rpt is the default. Only the two exact summary texts in
                // cmbPrintList replace it, and any other text keeps the default.
                rpt.ReportName = "InvoiceListNew.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rpt.ReportName = "CustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rpt.ReportName = "AgentWiseSummary.rpt";
                }

                rpt.ReportPath = Program.oGlobal.RptPath;
                // The viewer is given a parameter field count of 3, and the static print call
                // below is passed the same 3 together with the item array.
                rpt.ParameterFieldCount = 3;

                // item has ten slots. Slot 0 is the MacId that also tags every row inserted above.
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                // With preview unchecked, the static MyDirect_PrintToPrinter takes the report name
                // already chosen, and the viewer object rpt is used only for that name and is
                // never shown.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rpt.ReportName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    // In preview, the viewer's own item array receives the MacId; the local item
                    // array is not handed to it.
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }

                // The reset runs after the report has been handed off. It sets every row's tick to
                // 0, which Convert.ToBoolean reads as false on the next print.
                int CountRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < CountRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }

            catch (Exception ex)
            {
                // GetCurrentMethod inside the catch returns this method. The text shown and logged
                // is therefore the form name, the method name, the exception message and the
                // exception source, in that order.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits the ticked, visible rows into reference bills, where column 5 equals "reference",
        /// and normal bills, and joins each group's column 2 ids into a comma list. It then opens
        /// up to two rptViewer windows: one for normal bills with the full parameter set, and one
        /// for reference bills with three parameters. Each window uses its own file from the report
        /// pair chosen by cmbPrintList. Nothing is written to rpt_invoice here; the reports receive
        /// the ids directly as text in strIds1.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string resultId = "";
                string strIdRef = "";

                // The period range from amPeriod feeds the From/To header text and the Todate
                // parameter.
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int len = dataGridView1.Rows.Count - 1;

                int rowCountM = 0;
                int rowCountR = 0;
                long[] selId1 = new long[len];
                long[] selRefId1 = new long[len];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // A null column 5 falls into the normal branch. Only the exact
                            // lowercase text "reference" marks a reference bill.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                // Both branches parse column 2 with long.Parse, so a ticked row
                                // with an empty or non-numeric id throws and stops the whole print
                                // in the catch block.
                                id = long.Parse(dataGridView1[2, i].Value.ToString());
                                strIdRef = strIdRef + id.ToString() + ",";

                                selRefId1[rowCountR] = id;
                                rowCountR = rowCountR + 1;
                            }
                            else
                            {
                                id = long.Parse(dataGridView1[2, i].Value.ToString());
                                resultId = resultId + id.ToString() + ",";

                                selId1[rowCountM] = id;
                                rowCountM = rowCountM + 1;
                            }
                        }
                    }
                }

                // Either group alone is enough to continue. The warning appears only when both
                // counts are zero.
                if (rowCountM > 0 || rowCountR > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The loops leave a trailing comma, which is removed here: ids 101 and 205 give
                // "101,205," and then "101,205". A list that stayed empty remains empty, and that
                // later keeps its report from opening.
                if (resultId.Length > 0)
                {
                    resultId = resultId.Substring(0, resultId.Length - 1);
                }
                if (strIdRef.Length > 0)
                {
                    strIdRef = strIdRef.Substring(0, strIdRef.Length - 1);
                }

                // strHeader and strPymt become the HeaderVisible and PymtDaysFlag values "Y" or
                // "N". The initial "Y" is always overwritten by the branch that follows.
                string strHeader = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }

                string strPymt;
                if (chkWithPymtDays.Checked)
                {
                    strPymt = "Y";
                }
                else
                {
                    strPymt = "N";
                }

                // StReportName is the normal-bill report and StReportName1 the reference-bill
                // report. The defaults apply when the cmbPrintList text matches none of the exact,
                // case-sensitive choices below.
                string StReportName = "";
                string StReportName1 = "";

                StReportName = "rptInvoiceList.rpt";
                StReportName1 = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    StReportName = "rptCustomerWiseSummary.rpt";
                    StReportName1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    StReportName = "rptAgentWiseSummary.rpt";
                    StReportName1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    StReportName = "rptCustDueList.rpt";
                    StReportName1 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    // This choice, and the three detail and outstanding choices further down,
                    // change only the normal-bill report. A reference selection made with them
                    // therefore still opens OPReferenceList1.rpt.
                    StReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    StReportName = "rptCustDueListL.rpt";
                    StReportName1 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    StReportName = "rptAgentWiseDueList.rpt";
                    StReportName1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    StReportName = "AgentCustSummary1.rpt";
                    StReportName1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    StReportName = "AgentSummary1.rpt";
                    StReportName1 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    // For the two commission choices, one file serves both the normal group and
                    // the reference group.
                    StReportName = "AgentCommOutStanding.rpt";
                    StReportName1 = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    StReportName = "CommissionBillSummary.rpt";
                    StReportName1 = "CommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    StReportName = ("rptAgentWiseDueDetailList.rpt");
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    StReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    StReportName = "rptOutstandingCust.rpt";
                }

                // ToShortDateString follows the current culture, so the From/To header text
                // changes form with the machine's regional settings.
                string strBetweenDate = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                ABM_6.Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();

                List<Weldano.AmisysItem> p = new List<Weldano.AmisysItem>();

                // The normal-invoice report opens only when the id list is not empty.
                if (resultId.Length > 0)
                {
                    p.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeader, 0));
                    p.Add(new Weldano.AmisysItem("strIds1", 0, resultId, 0));
                    p.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strPymt, 0));
                    p.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                    p.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    p.Add(new Weldano.AmisysItem("Header", 0, strBetweenDate, 0));
                    // Todate uses the fixed yyyy-MM-dd form, so the report receives the same text
                    // whatever the machine's culture, unlike the Header text.
                    string sDate=ToDate.ToString("yyyy-MM-dd");
                    p.Add(new Weldano.AmisysItem("Todate", 0, sDate.ToString(), 0));
                    // HeaderName is fixed to "CUSTOMER DUE LIST" whichever report was chosen.
                    string Headername = "CUSTOMER DUE LIST";
                    p.Add(new Weldano.AmisysItem("HeaderName", 0, Headername, 0));

                    string strBankAccIds = "";
                    // GetIds receives the bank and cash group ids joined by a comma, and its
                    // result is passed on as BankAccIds. The two group ids also go separately as
                    // BankId and CashId.
                    strBankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                    p.Add(new Weldano.AmisysItem("BankAccIds", 0, strBankAccIds, 0));
                    // CommIds, DiscId, GRId and RDId pass the configured CommissionAcc,
                    // ReceiptDiscAcc, GoodsReturnAcc and RateDiffAcc values as text.
                    p.Add(new Weldano.AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    p.Add(new Weldano.AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    p.Add(new Weldano.AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    p.Add(new Weldano.AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    p.Add(new Weldano.AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    p.Add(new Weldano.AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    // The normal-bill viewer receives fifteen named parameters in all.
                    rpt.ReportName = StReportName;
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    rpt.ParameterList = p;
                    rpt.Show();
                }
                if (strIdRef.Length > 0)
                {
                    // A new viewer and a new parameter list are built here. The reference report
                    // then gets only HeaderVisible, strIds1 and CurrentYear, rather than the
                    // fifteen entries added for the first viewer.
                    rpt = new Reports.Master.rptViewer();

                    rpt.ReportName = StReportName1;
                    rpt.ReportPath = Program.oGlobal.RptPath;

                    p = new List<Weldano.AmisysItem>();
                    p.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeader, 0));
                    p.Add(new Weldano.AmisysItem("strIds1", 0, strIdRef, 0));
                    p.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    rpt.ParameterList = p;

                    rpt.Show();
                }

                // The reset happens once, after both viewers have been shown, and clears the ticks
                // of every row, hidden ones included.
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Uses the same tick, visibility and "reference" split as Print_InvoiceListNew, but opens
        /// a single rptViewer. It passes six named parameters plus the id arrays through intid and
        /// intRefid. Only the two summary choices change the report; every other choice uses
        /// rptInvoiceList.rpt.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string resultId = "";
                string strIdRef = "";

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int len = dataGridView1.Rows.Count - 1;
                int rowCountM = 0;
                int rowCountR = 0;
                // selId and selRefId have one slot fewer than the grid's row count. Normal and
                // reference ids fill them from index 0 in grid order, and any slots past the
                // counts stay 0.
                long[] selId = new long[len];
                long[] selRefId = new long[len];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                id = long.Parse(dataGridView1[2, i].Value.ToString());

                                selRefId[rowCountR] = id;
                                strIdRef = strIdRef + id.ToString() + ",";
                                rowCountR = rowCountR + 1;
                            }
                            else
                            {
                                id = long.Parse(dataGridView1[2, i].Value.ToString());
                                resultId = resultId + id.ToString() + ",";

                                selId[rowCountM] = id;
                                rowCountM = rowCountM + 1;
                            }
                        }
                    }
                }

                if (rowCountM > 0 || rowCountR > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty group becomes "0" here instead of an empty string, so the id text
                // passed on is never empty. For example, with no reference rows, strIdRef ends as
                // "0".
                if (resultId.Length > 0)
                {
                    resultId = resultId.Substring(0, resultId.Length - 1);
                }
                else
                {
                    resultId = "0";
                }

                if (strIdRef.Length > 0)
                {
                    strIdRef = strIdRef.Substring(0, strIdRef.Length - 1);
                }
                else
                {
                    strIdRef = "0";
                }

                string strHeader = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }

                string strPymt;
                if (chkWithPymtDays.Checked)
                {
                    strPymt = "Y";
                }
                else
                {
                    strPymt = "N";
                }

                ABM_6.Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();

                // rptInvoiceList.rpt is kept unless cmbPrintList reads exactly
                // "CustomerWiseSummary" or "AgentWiseSummary".
                rpt.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rpt.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rpt.ReportName = "rptAgentWiseSummary.rpt";
                }

                string strBetweenDate = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                rpt.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> p = new List<Weldano.AmisysItem>();

                p.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeader, 0));
                p.Add(new Weldano.AmisysItem("strIds1", 0, strIdRef, 0));
                p.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strPymt, 0));
                p.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                p.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                p.Add(new Weldano.AmisysItem("Header", 0, strBetweenDate, 0));
                rpt.ParameterList = p;
                // The viewer receives both zero-padded arrays in full, including the unused
                // trailing zero slots.
                rpt.intid = selId;
                rpt.intRefid = selRefId;
                rpt.Show();

                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion 

        #region ButtonEvents

        /// <summary>
        /// Stages the ticked invoices into rpt_invoice in two passes: reference bills first when
        /// chkShowreference is on, then normal bills. The two kinds are told apart by the
        /// LightYellow back colour of column 1. It then prints or previews InvoiceList.rpt for
        /// "Cust Due List" and CustWiseInvoiceList.rpt for every other choice, with only the MacId
        /// as item. The data layer is given id lists rather than grid cell values.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                string Report = "";
                List<long> selId = new List<long>();

                // The index of the grid's current row is stored in the intRow field before any
                // staging takes place.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                // Called before the selection checks, so it runs even when the click ends in the
                // "Please Select" warning.
                int yy = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string selid = "";
                int rowCount = 0;

                //first Insert Selected Reference Bill Data into rpt_invoice table
                selid = "";
                // Reference bills are staged only while chkShowreference is checked. With it
                // unchecked, ticked yellow rows are neither staged nor counted.
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long id = 0;
                            // Colours are compared through their ToString text. A named
                            // Color.LightYellow renders as its name, so a colour built from the
                            // same ARGB numbers renders differently and would not count as a
                            // reference row.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    id = long.Parse(dataGridView1[2, i].Value.ToString());
                                    selid = selid + id.ToString() + ",";
                                    rowCount = rowCount + 1;
                                }
                            }
                        }
                    }
                    // The reference ids go to Insert_DataFromReference_In_RptInvoice as one comma
                    // list with the trailing comma removed.
                    if (rowCount > 0)
                    {
                        selid = selid.Substring(0, selid.Length - 1);
                        yy = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(selid);
                    }
                    else
                    {
                        selid = "";
                    }
                }

                //Insert Selected Normal Bill Data into rpt_invoice table
                selid = "";
                // The second pass takes every ticked, visible row whose column 1 is not
                // LightYellow and stages it through Insert_Data_In_RptInvoice.
                for (int i = 0; i < count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1[2, i].Value.ToString());
                                selid = selid + id.ToString() + ",";
                                // rowCount is not reset between the passes. It totals both groups,
                                // so the warning below appears only when neither pass found a row.
                                rowCount = rowCount + 1;
                            }
                        }
                    }
                }
                if (selid.Length > 0)
                {
                    selid = selid.Substring(0, selid.Length - 1);
                    yy = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(selid);
                }
                else
                {
                    selid = "";
                }
                
                if (rowCount > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
                // Report and rpt.ReportName hold the same name because the direct print call takes
                // the name as text, while preview uses the viewer object.
                if(cmbPrintList.Text == "Cust Due List")
                {
                    rpt.ReportName = "InvoiceList.rpt";
                    Report = "InvoiceList.rpt";
                }
                else
                {
                    rpt.ReportName = "CustWiseInvoiceList.rpt";
                    Report = "CustWiseInvoiceList.rpt";
                }
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                // Direct print and preview are exclusive. The viewer is shown only when the
                // preview box is checked.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Report, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }

                // Row count is re-read after printing, and every tick is set to 0 so the next
                // print starts with nothing selected.
                int CountRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < CountRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Collects the ids of ticked, visible rows from column 2 without separating reference
        /// bills and joins them into one comma list. It opens rptCustDueList.rpt for "Cust Due
        /// List" or rptCustDueListL.rpt for any other text, with six named parameters, including
        /// OrderBy "D" and a fixed header name. Nothing is staged in rpt_invoice, and the viewer is
        /// always shown rather than printed directly.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int len = dataGridView1.Rows.Count - 1;

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int rowCount = 0;
                long[] selId1 = new long[len];
                string resultId = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            id = long.Parse(dataGridView1[2, i].Value.ToString());
                            selId1[rowCount] = id;
                            resultId = resultId + id.ToString() + ",";
                            rowCount = rowCount + 1;
                        }
                    }
                }

                // The trailing comma is trimmed only when rows were found. With none, the warning
                // shows and the method returns before any report is built.
                if (rowCount > 0)
                {
                    resultId = resultId.Substring(0, resultId.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string strHeader = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }

                string strPymt;
                if (chkWithPymtDays.Checked)
                {
                    strPymt = "Y";
                }
                else
                {
                    strPymt = "N";
                }

                ABM_6.Reports.Master.rptViewer rpt = new Reports.Master.rptViewer();

                // Only the exact text "Cust Due List" picks the plain report; every other choice,
                // including unrelated ones, opens rptCustDueListL.rpt.
                if(cmbPrintList.Text == "Cust Due List")
                {
                    rpt.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    rpt.ReportName = "rptCustDueListL.rpt";
                }

                string strAdd1 = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                rpt.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> p = new List<Weldano.AmisysItem>();

                p.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeader, 0));
                p.Add(new Weldano.AmisysItem("strIds1", 0, resultId, 0));
                p.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strPymt, 0));
                p.Add(new Weldano.AmisysItem("Header", 0, strAdd1, 0));
                p.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                string Headername = "CUSTOMER DUE LIST";
                p.Add(new Weldano.AmisysItem("HeaderName", 0, Headername, 0));
                rpt.ParameterList = p;
                rpt.Show();

                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Gets the ticked invoices as an id list and a count from Get_Selected_Invoices. It stages
        /// them through Insert_Data_In_RptInvoice, then prints or previews SalesRegister.rpt with
        /// the MacId as its item. Unlike the other staging routines, it checks the selection before
        /// Delete_rpt_invoice(0), so an empty selection returns before that call is made.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                string typOptionIds = "";
                string Report = "";

                List<long> selId = new List<long>();

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                string selid = "";
                int rowCount = 0;

                // Get_Selected_Invoices returns the id text that is later handed to the insert,
                // and writes the count back through ref rowCount. Only that count is read by the
                // empty-selection test.
                selid = Get_Selected_Invoices(ref rowCount);

                if (rowCount > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int yy = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                //get selected print type ids
                ABM6_Invoice.Defination.Invoice def = new ABM6_Invoice.Defination.Invoice();
                typOptionIds = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                Originaldup = "Original";
                
                // Only the normal-bill insert is made here; there is no separate pass for
                // reference bills.
                yy = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(selid);
                
                ABM_6.Reports.Master.rptViewerCustomer rpt = new Reports.Master.rptViewerCustomer();
                rpt.ReportName = "SalesRegister.rpt";
                Report = "SalesRegister.rpt";

                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Report, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }

                int CountRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < CountRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Refills the invoice grid through Fill_InviceGridView when the sales combo changes, but
        /// only while FilterFlag is "T". A change made while the flag holds any other value leaves
        /// the grid as it is.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
