/*
 * Turns the rows ticked in the invoice grid into report runs, a sales register and SMS messages,
 * and also holds the filter and input handlers for the same form. Each print routine walks
 * dataGridView1 and keeps rows whose first cell converts to true, reading each kept row's IM_Id.
 * The ids are joined into a comma-separated string that goes to an rptViewer as a parameter. The
 * viewer is then shown, or, when chkWhatsapp is ticked, given a PDF path from a save dialog plus
 * WhatsAppNo and loaded through Load_Function. After a run, chkSelectAll and every tick cell are
 * cleared, and errors are shown and logged through the shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using System.Reflection;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Account;
using ABM6_Item;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECList1 : Form
    {
        /// <summary>
        /// Ticked, visible rows are split by column 5. Rows whose value there is "reference" go to
        /// strIds2 and RoomId1, and all others go to strIds1 and RoomId. Each non-empty group gets
        /// its own report run, so one call can open two viewers: rptname for ordinary rows and
        /// rptname1 for reference rows.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                 // Each id is appended followed by a comma, and the trailing comma is removed
                 // after the loop.
                 string strIds1 = "";
                 string strIds2 = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int roomcount = dataGridView1.Rows.Count - 1;
                int cnt = 0;
                int refcnt = 0;
                // Both arrays hold the same ids as the strings, in grid order, and are indexed by
                // the cnt and refcnt counters.
                long[] RoomId = new long[roomcount];
                long[] RoomId1 = new long[roomcount];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToBoolean reads a null cell as false. It also reads the integer 0
                    // written by the reset loop at the end as false, so a cleared row is skipped
                    // on the next run.
                    if ((Convert.ToBoolean(dataGridView1[0, i].Value) == true))
                    {
                        long Id = 0;
                        // A row hidden by filtering is skipped even if it is still ticked.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The null check must come before ToString. The match is exact and
                            // case-sensitive, so "Reference" counts as an ordinary row.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                // long.Parse throws if IM_Id is empty or not numeric, and the
                                // catch below reports it.
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds2 += Id.ToString() + ",";
                                RoomId1[refcnt] = Id;
                                refcnt = refcnt + 1;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds1 += Id.ToString() + ",";
                                RoomId[cnt] = Id;
                                cnt = cnt + 1;
                            }
                        }
                    }
                }
                // The run continues if either group has at least one id. If both are empty, a
                // warning is shown and the method returns with the ticks untouched.
                if (cnt > 0||refcnt>0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Drops the trailing comma: "12,15," becomes "12,15". An empty group stays empty,
                // and its report is skipped further down.
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                if (strIds2.Length > 0)
                {
                    strIds2 = strIds2.Substring(0, strIds2.Length - 1);
                }
                // The same Y/N flag, taken from ChkWithAddress, goes to both reports.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                    
                }
                else
                {
                    HeaderVisible = "N";
                }
                string PymtDaysFlag =  "N";
                string rptname = "";
                string rptname1 = "";
                    // This default pair is used when cmbPrintList.Text matches none of the names
                    // below. The comparisons are exact string matches.
                    rptname = "rptInvoiceList.rpt";
                    rptname1="OPReferenceList1.rpt";
                if(cmbPrintList.Text=="CustomerWiseSummary" )
                {
                    rptname = "rptCustomerWiseSummary.rpt";
                    rptname1 = "OPCustWiseSummary1.rpt";
                }
                else if(cmbPrintList.Text=="AgentWiseSummary")
                {
                    rptname = "rptAgentWiseSummary.rpt";
                    rptname1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    rptname = "rptCustDueList.rpt";
                    rptname1 = "OPInvoiceList1.rpt";
                }
                else if(cmbPrintList.Text=="Till Date Cust Due List")
                {
                    // Only rptname changes here, so any reference rows still print with
                    // OPReferenceList1.rpt. The same holds for the last four choices.
                    rptname = "rptTillDateCustomerDueList.rpt";
                }
                else if(cmbPrintList.Text=="CustWise Outstanding")
                {
                    rptname = "rptCustDueListL.rpt";
                    rptname1 = "OPrptCustomerDueListL.rpt";
                }
                else if(cmbPrintList.Text=="AgentWise OutStanding")
                {
                    rptname = "rptAgentWiseDueList.rpt";
                    rptname1 = "OPrptAgentWiseDueList.rpt";
                }
                else if(cmbPrintList.Text=="AgentWise CustList")
                {
                    rptname = "AgentCustSummary1.rpt";
                    rptname1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    rptname = "AgentSummary1.rpt";
                    rptname1 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    // "Agent OutStanding Detail" and "OutStandingDetail" select the same report
                    // file.
                    rptname = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    rptname = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    rptname = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "TransportList")
                {
                    rptname = "TransportList.rpt";
                }

                // ToShortDateString follows the current culture. For example, the header might
                // read "From :  01/04/2023   To :  31/03/2024".
                string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  "
                        + ToDate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer objInvoiceList_r1 = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> myList = new List<AmisysItem>();
                // The main report runs only when at least one non-reference row was ticked.
                if (strIds1.Length > 0)
                {
                    objInvoiceList_r1.ReportName = rptname;
                    objInvoiceList_r1.ReportPath = Program.oGlobal.RptPath;

                    // Each parameter is an AmisysItem built from a name, 0, the value and 0. The
                    // names must match what the chosen report expects.
                    myList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    myList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    myList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                    myList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    myList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    myList.Add(new AmisysItem("Header", 0, strHeader, 0));
                    
                    // Unlike Header, Todate uses the fixed yyyy-MM-dd pattern, so it is the same
                    // under every culture.
                    string ToDate1 = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    myList.Add(new AmisysItem("Todate", 0, ToDate1.ToString(), 0));

                    // This header name is sent whichever report was chosen.
                    string HeaderName = "CUSTOMER DUE LIST";
                    myList.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));

                    string BankIds = "";
                    // The bank and cash group numbers are joined with a comma, for example "5,6",
                    // and GetIds turns them into the BankAccIds value.
                    BankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                    myList.Add(new AmisysItem("BankAccIds", 0, BankIds, 0));
                    myList.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));

                    objInvoiceList_r1.ParameterList = myList;
                    // In the WhatsApp path the report is rendered to a file and sent to WhatsAppNo
                    // instead of being opened in a window.
                    if (chkWhatsapp.Checked == true)
                    {
                        string strFilename = "";
                        SaveFileDialog myDlg = new SaveFileDialog();
                        myDlg.Title = "Save PDF Files";
                        if (myDlg.ShowDialog() == DialogResult.OK)
                        {
                            // ".pdf" is appended unless the name the dialog returns already ends
                            // with it. If the dialog is cancelled, nothing is sent.
                            strFilename = myDlg.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? myDlg.FileName : myDlg.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling returns from the whole method. That skips the reference
                            // report below and the clearing of ticks.
                            return;
                        }
                        objInvoiceList_r1.FileName = strFilename;
                        objInvoiceList_r1.blnwhatapp = true;
                        objInvoiceList_r1.ToNumber = WhatsAppNo;
                        objInvoiceList_r1.Load_Function();
                    }
                    else
                    {
                        objInvoiceList_r1.Show();
                    }

                }

                // The reference report reuses only the HeaderVisible and CurrentYear values. Its
                // id list travels under the same parameter name, strIds1.
                if (strIds2.Length > 0)
                {
                    // A fresh viewer and a fresh parameter list are created, so nothing set for
                    // the first report carries over.
                    objInvoiceList_r1 = new ABM_6.Reports.Master.rptViewer();
                    objInvoiceList_r1.ReportName = rptname1;
                    objInvoiceList_r1.ReportPath = Program.oGlobal.RptPath;
                    myList = new List<AmisysItem>();
                    myList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    myList.Add(new AmisysItem("strIds1", 0, strIds2, 0));
                    myList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    objInvoiceList_r1.ParameterList = myList;
                    if (chkWhatsapp.Checked == true)
                    {
                        string strFilename = "";
                        SaveFileDialog myDlg = new SaveFileDialog();
                        myDlg.Title = "Save PDF Files";
                        if (myDlg.ShowDialog() == DialogResult.OK)
                        {
                            strFilename = myDlg.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? myDlg.FileName : myDlg.FileName + ".pdf";
                        }
                        else
                        {
                            // By this point the first report may already be shown or sent.
                            // Returning here leaves the grid ticks in place.
                            return;
                        }
                        objInvoiceList_r1.FileName = strFilename;
                        objInvoiceList_r1.blnwhatapp = true;
                        objInvoiceList_r1.ToNumber = WhatsAppNo;
                        objInvoiceList_r1.Load_Function();
                    }
                    else
                    {
                        objInvoiceList_r1.Show();
                    }
                }

                // Both the select-all box and each tick cell are cleared, so the next selection
                // starts empty.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                // The message names the form and the current method through reflection. It is
                // shown to the user and written to the exception log, and the method then returns
                // normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Uses the same row split as Print_InvoiceListNew but with the strings swapped: reference
        /// rows go to strIds1 and RoomId1, and ordinary rows to strIds2 and RoomId. A single viewer
        /// receives strIds1 as a parameter, plus both id arrays through intid and intRefid.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds1 = "";
                string strIds2 = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int roomcount = dataGridView1.Rows.Count - 1;
                int cnt = 0;
                int refcnt = 0;
                long[] RoomId = new long[roomcount];
                long[] RoomId1 = new long[roomcount];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, i].Value) == true))
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // A row counts as a reference row only when column 5 is exactly
                            // "reference".
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                RoomId1[refcnt] = Id;
                                strIds1 += Id.ToString() + ",";
                                refcnt = refcnt + 1;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                RoomId[cnt] = Id;
                                strIds2 += Id.ToString() + ",";
                                cnt = cnt + 1;
                            }
                        }
                    }
                }
                // The method continues if either group is non-empty.
                if (cnt > 0 || refcnt > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                else
                {
                    // An empty group becomes "0" rather than an empty string. With only ordinary
                    // rows ticked, strIds1 is therefore sent as "0".
                    strIds1 = "0";
                }
                if (strIds2.Length > 0)
                {
                    strIds2 = strIds2.Substring(0, strIds2.Length - 1);
                }
                else
                {
                    strIds2 = "0";
                }
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";

                }
                else
                {
                    HeaderVisible = "N";
                }
                string PymtDaysFlag = "N";
                ABM_6.Reports.Master.rptViewer objInvoiceList_r1 = new ABM_6.Reports.Master.rptViewer();
                // Only two combo texts change the report. Every other choice, including the
                // due-list names, prints rptInvoiceList.rpt.
                objInvoiceList_r1.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    objInvoiceList_r1.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    objInvoiceList_r1.ReportName = "rptAgentWiseSummary.rpt";
                }
                string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  "
                       + ToDate.ToShortDateString();
                objInvoiceList_r1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> myList = new List<AmisysItem>();
                myList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                myList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                myList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                myList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                myList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                myList.Add(new AmisysItem("Header", 0, strHeader, 0));
                objInvoiceList_r1.ParameterList = myList;
                // The arrays are passed at their full allocated length, and slots past cnt or
                // refcnt keep the default 0. For example, with 10 grid rows and 2 ordinary ticks,
                // RoomId has length 9 and entries 2 to 8 are 0.
                objInvoiceList_r1.intid = RoomId;
                objInvoiceList_r1.intRefid = RoomId1;
                if (chkWhatsapp.Checked == true)
                {
                    string strFilename = "";
                    SaveFileDialog myDlg = new SaveFileDialog();
                    myDlg.Title = "Save PDF Files";
                    if (myDlg.ShowDialog() == DialogResult.OK)
                    {
                        strFilename = myDlg.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? myDlg.FileName : myDlg.FileName + ".pdf";
                    }
                    else
                    {
                        // Cancelling the save dialog returns before the viewer loads and before
                        // the ticks are cleared.
                        return;
                    }
                    objInvoiceList_r1.FileName = strFilename;
                    objInvoiceList_r1.blnwhatapp = true;
                    objInvoiceList_r1.ToNumber = WhatsAppNo;
                    objInvoiceList_r1.Load_Function();
                }
                else
                {
                    objInvoiceList_r1.Show();
                }

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Has no reference split: every ticked, visible row goes into one id list. "Cust Due List"
        /// selects rptCustDueList.rpt, and any other combo text selects rptCustDueListL.rpt.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {

                int roomcount = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int cnt = 0;
                long[] RoomId = new long[roomcount];
                string strIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, i].Value) == true))
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // long.Parse on a blank IM_Id throws, and the catch below reports it.
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            RoomId[cnt] = Id;
                            strIds += Id.ToString() + ",";
                            cnt = cnt + 1;
                        }
                    }
                }
                if (cnt > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // cnt > 0 means strIds ends with a comma, so dropping the last character leaves a
                // list such as "7,9".
                strIds = strIds.Substring(0, strIds.Length - 1);
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";

                }
                else
                {
                    HeaderVisible = "N";
                }
                string PymtDaysFlag = "N";
                ABM_6.Reports.Master.rptViewer objInvoiceList_r1 = new ABM_6.Reports.Master.rptViewer();
                if(cmbPrintList.Text=="Cust Due List")
                {
                     objInvoiceList_r1.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    objInvoiceList_r1.ReportName = "rptCustDueListL.rpt";
                }
                
                string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  "
                    + ToDate.ToShortDateString();
                objInvoiceList_r1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> myList = new List<AmisysItem>();
                // This run sends HeaderVisible, the ids, PymtDaysFlag, Header, OrderBy and
                // HeaderName. It sends no CurrentYear, Todate, BankAccIds or CommIds.
                myList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                myList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                myList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                myList.Add(new AmisysItem("Header", 0, strHeader, 0));
                myList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                string HeaderName = "CUSTOMER DUE LIST";
                myList.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));
                objInvoiceList_r1.ParameterList = myList;
                if (chkWhatsapp.Checked == true)
                {
                    string strFilename = "";
                    SaveFileDialog myDlg = new SaveFileDialog();
                    myDlg.Title = "Save PDF Files";
                    if (myDlg.ShowDialog() == DialogResult.OK)
                    {
                        strFilename = myDlg.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? myDlg.FileName : myDlg.FileName + ".pdf";
                    }
                    else
                    {
                        // Cancelling leaves the ticks in place for another try.
                        return;
                    }
                    objInvoiceList_r1.FileName = strFilename;
                    objInvoiceList_r1.blnwhatapp = true;
                    objInvoiceList_r1.ToNumber = WhatsAppNo;
                    objInvoiceList_r1.Load_Function();
                }
                else
                {
                    objInvoiceList_r1.Show();
                }

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Get_Selected_Invoices supplies the id string and sets the count through its ref
        /// argument. The data layer then calls Delete_rpt_invoice(0) before
        /// Insert_Data_In_RptInvoice(strId). SalesRegister.rpt is opened with the machine id as its
        /// first item and receives no id list of its own.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int roomcount1 = dataGridView1.Rows.Count;
                string ObjIndClmIds = "";
                List<long> vSJIdNo = new List<long>();

                DataGridViewRow drv = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell. drv.Index then throws, and
                // the catch reports it.
                drv = dataGridView1.CurrentRow;
                intRow = drv.Index;

                string strId = "";
                int cnt = 0;
                // cnt is filled through the ref argument, and the warning below depends on it.
                strId = Get_Selected_Invoices(ref cnt);
                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice abs = new ABM6_Invoice.Defination.Invoice();
                // Reads InvTypeOption from the DBSalesInvoiceList section of the company ini file,
                // with "" as the default.
                ObjIndClmIds = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                // Originaldup is a form field, so this value is visible to other members of the
                // form after the click.
                Originaldup = "Original";
                ret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strId);
                {
                    //Show Report
                    ABM_6.Reports.Master.rptViewerCustomer objInvoiceList_r1 = new ABM_6.Reports.Master.rptViewerCustomer();
                    objInvoiceList_r1.ReportName = "SalesRegister.rpt";
                    objInvoiceList_r1.ReportPath = Program.oGlobal.RptPath;
                    objInvoiceList_r1.ParameterFieldCount = 3;
                    string[] Param = new string[10];
                    Param[0] = Program.oGlobal.MacId.ToString();
                    // The machine id is the only value set into the viewer's item array here.
                    objInvoiceList_r1.item[0] = Program.oGlobal.MacId.ToString();
                    if (chkWhatsapp.Checked == true)
                    {
                        string strFilename = "";
                        SaveFileDialog myDlg = new SaveFileDialog();
                        myDlg.Title = "Save PDF Files";
                        if (myDlg.ShowDialog() == DialogResult.OK)
                        {
                            strFilename = myDlg.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? myDlg.FileName : myDlg.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling the save dialog returns after the insert has already run,
                            // with the ticks still set.
                            return;
                        }
                        objInvoiceList_r1.FileName = strFilename;
                        objInvoiceList_r1.blnwhatapp = true;
                        objInvoiceList_r1.ToNumber = WhatsAppNo;
                        objInvoiceList_r1.Load_Function();
                    }
                    else
                    {
                        objInvoiceList_r1.Show();
                    }
                }

                // Ticks are cleared for every row, visible or not.
                int roomcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < roomcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// The grid reloads only while FilterFlag is "T". Otherwise a change of selection has no
        /// effect.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same rule as cmbSales: Fill_InviceGridView runs only while FilterFlag is "T".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the box opens a pick list of the keywords in group 2. Letter keys
        /// (KeyValue 65 to 90) seed the search, so pressing M passes "M" as InputText. Other keys
        /// open the list unseeded.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItemData;

                ABM_6.MDI.frmList staffForm = new ABM_6.MDI.frmList();
                staffForm.strKeyCode = "City";
                staffForm.Text = "City";
                staffForm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    staffForm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> AcList = new List<ABM6_Item.Keyword>();
                // FillList(2) returns the keyword rows. Each row's KeyValue and GrpNo become one
                // list entry.
                AcList = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> myList = new List<AmisysItem>();
                for (int i = 0; i < AcList.Count; i++)
                {

                    myList.Add(new AmisysItem(AcList[i].KeyValue__Z_KeyValue, AcList[i].GrpNo__Z_GrpNo));
                }

                staffForm.Myitems = myList;
                // The dialog is placed relative to gbWork, 710 pixels to the right and 30 pixels
                // above it, with a fixed size of 300 by 350.
                staffForm.X_Axis = gbWork.Location.X + 710;
                staffForm.Y_Axis = gbWork.Location.Y - 30;
                staffForm.W_Width = 300;
                staffForm.H_Height = 350;

                staffForm.ShowDialog();
                // If the dialog closes without a selection and SelItem is null, reading Text
                // throws and the catch reports it.
                SelItemData = staffForm.SelItem;
                txtCity.Text = SelItemData.Text;
                // The Tab keystroke moves focus to the next control once the city is filled in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both amount boxes share KeyPressValidation, so they accept the same characters.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Allows digits, backspace (char 8) and a single decimal point. Setting e.Handled to true
        /// drops the key. Once the text contains '.', every further non-digit except backspace is
        /// dropped. For example, typing '.' into "12" is accepted, typing '.' into "12.5" is
        /// dropped, and typing 'a' is always dropped.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the whole current text, so a '.' anywhere blocks another one.
                if (t.Text.Contains('.'))
                {
                    if (e.KeyChar < '0' || e.KeyChar > '9')
                        if (e.KeyChar != 8)
                            e.Handled = true;
                        else
                            e.Handled = false;
                }
                else if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {

            }
        }
        /// <summary>
        /// Sends one or more SMS messages for each ticked invoice. A strFlag of "A" loads agent
        /// contacts through ReadAll_SelectedAgentName, and any other value loads customer contacts.
        /// "S" sends each message to SelfMobileNo only. Otherwise every non-empty CtMob1 to CtMob5
        /// number gets its own Send_Message call. The method returns true when nothing is selected,
        /// when a number is missing or on error, and false after a full run.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool Re = false;
                int roomcount1 = dataGridView1.Rows.Count;
                string strIds = "";
                int cnt = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Unlike the print routines, this loop has no Visible check, so ticked rows
                    // hidden by a filter are included.
                    if ((Convert.ToBoolean(dataGridView1[0, i].Value) == true))
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                        strIds = strIds + Id.ToString() + ",";

                        cnt = cnt + 1;
                    }
                }
                if (cnt > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Returns true after the warning, without reading any data.
                    return true;
                }

                List<ABM6_Account.Account> cC = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> bC = new List<ABM6_Invoice.Defination.Invoice>();
                // The empty case has already returned, so strIds always holds at least one id
                // here.
                if (strIds != "")
                {
                    
                    if (strFlag == "A")
                    {
                        // cC is filled through ref alongside bC, and the loop below reads cC[i] at
                        // the same index as bC[i].
                        bC = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref cC, strIds);
                    }
                    else
                    {
                        bC = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref cC, strIds);
                    }

                    for (int i = 0; i < bC.Count; i++)
                    {
                        // SelfMobileNo is the default target and the only target when strFlag is
                        // "S".
                        string SMSNo = Program.oGlobal.SelfMobileNo;
                        if (strFlag != "S")
                        {

                            // In this first pass the mobile numbers are only combined to test for
                            // emptiness. CtMob1 replaces the default and the others are appended.
                            // If SelfMobileNo is empty and all five slots are blank, the result is
                            // "" and the run stops.
                            if (cC[i].AccDetails.CtMob1__AD_CtMob1 != null && cC[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                SMSNo = cC[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                            if (cC[i].AccDetails.CtMob2__AD_CtMob2 != null && cC[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                SMSNo += cC[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            }
                            if (cC[i].AccDetails.CtMob3__AD_CtMob3 != null && cC[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                SMSNo += cC[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            }
                            if (cC[i].AccDetails.CtMob4__AD_CtMob4 != null && cC[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            {
                                SMSNo += cC[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            }
                            if (cC[i].AccDetails.CtMob5__AD_CtMob5 != null && cC[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            {
                                SMSNo += cC[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            }
                        }
                        // Stopping here ends the whole loop. Invoices earlier in bC have already
                        // been sent, and later ones are not.
                        if (SMSNo == "")
                        {
                            MessageBox.Show("Enter Number First");
                            Re = true;
                            return true;
                        }
                        // The SmsVariable object carries this invoice's fields, which Send_Message
                        // receives alongside SMSDesc.
                        SmsVariable objSmsVariable = new SmsVariable();
                        objSmsVariable.Prefix = bC[i].Prefix__IM_Prefix;
                        objSmsVariable.InvNo = bC[i].InvNo__IM_InvNo;
                        objSmsVariable.InvoiceNo = bC[i].InvoiceNumber__IM_InvoiceNo;
                        objSmsVariable.InvDate = bC[i].Date__IM_Date;
                        objSmsVariable.LrNo = bC[i].LRNo__IM_LRNo;
                        objSmsVariable.LrDate = bC[i].LRDate__IM_LRDate;
                        objSmsVariable.Amount = bC[i].BillAmt__IM_BillAmt;
                        objSmsVariable.TransportName = bC[i].TransportName__IM_Transport;
                        objSmsVariable.CustName = bC[i].CustName;
                        objSmsVariable.AgentName = bC[i].AgentName;
                        // Each non-empty slot produces its own send. For example, a contact with
                        // CtMob1 and CtMob3 filled gets two Send_Message calls for the same
                        // invoice.
                        if (strFlag != "S")
                        {
                            if (cC[i].AccDetails.CtMob1__AD_CtMob1 != null && cC[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                SMSNo = cC[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                                Send_Message(SMSDesc, SMSNo, bC[i].InvNo__IM_InvNo.ToString(), objSmsVariable);

                            }
                            if (cC[i].AccDetails.CtMob2__AD_CtMob2 != null && cC[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                SMSNo = cC[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                Send_Message(SMSDesc, SMSNo, bC[i].InvNo__IM_InvNo.ToString(), objSmsVariable);

                            }
                            if (cC[i].AccDetails.CtMob3__AD_CtMob3 != null && cC[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                SMSNo = cC[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                Send_Message(SMSDesc, SMSNo, bC[i].InvNo__IM_InvNo.ToString(), objSmsVariable);

                            }
                            if (cC[i].AccDetails.CtMob4__AD_CtMob4 != null && cC[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            {
                                SMSNo = cC[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                                Send_Message(SMSDesc, SMSNo, bC[i].InvNo__IM_InvNo.ToString(), objSmsVariable);

                            }
                            if (cC[i].AccDetails.CtMob5__AD_CtMob5 != null && cC[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            {
                                SMSNo = cC[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                                Send_Message(SMSDesc, SMSNo, bC[i].InvNo__IM_InvNo.ToString(), objSmsVariable);

                            }
                        }
                        else
                            Send_Message(SMSDesc, SMSNo, bC[i].InvNo__IM_InvNo.ToString(), objSmsVariable);

                    }

                }
                // Re is still false here, because every path that sets it to true returns first.
                return Re;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception also returns true, after it is shown and logged.
                return true;
            }


        }

    }
}
