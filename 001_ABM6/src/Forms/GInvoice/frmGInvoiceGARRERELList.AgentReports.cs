/*
 * Prints invoice lists, GST and TCS summaries, and agent-wise outstanding and customer summaries
 * for the rows ticked in dataGridView1, and handles the grid's search, filter and double-click
 * events. A row counts as selected when its column 0 converts to true and the row is visible. Most
 * print methods join the IM_Id values of those rows into a comma-separated string. The older
 * variants clear and refill report data through Program.ObjInvoiceDL, then open rptViewerCustomer
 * with only the machine id. The newer variants pass the id string and Y/N flags to rptViewer as
 * named parameters. Filter events rebuild the grid through Fill_InviceGridView.
 */
using ABM_6.Reports.Master;
using Weldano;
using ObbeNix;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Encoding=System.Text.Encoding;
using Excel=Microsoft.Office.Interop.Excel;
using System.Drawing.Printing;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELList : Form
    {
        #region Prints

        /// <summary>
        /// Prints InvoiceListDetail.rpt through the staging data. It first rejects the whole job if
        /// any ticked, visible row is a reference row. It then gets the ids from
        /// Get_Selected_Invoices, clears and refills the report data, and prints either directly or
        /// in preview depending on chkPrintPreview. After printing, every row is unticked.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                string strIds1 = "";
                List<long> SelectedIDs = new List<long>();
                DataGridViewRow item = new DataGridViewRow();
                item = dataGridView1.CurrentRow;
                // Stores the current row's index in the form-level intRow. If the grid has no
                // current row, item is null, Index throws, and the catch block reports it.
                intRow = item.Index;
                string strIds = "";
                int i = 0;
                // Guard pass over all rows. A single ticked, visible row whose column 5 reads
                // exactly "reference" aborts the print with a message. This happens before
                // anything is deleted or inserted, so the staging data stays untouched.
                for (int intRowIndex = 0; intRowIndex < count; intRowIndex++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRowIndex].Value))
                    {
                        if (dataGridView1.Rows[intRowIndex].Visible)
                        {
                            if (dataGridView1[5, intRowIndex].Value != null)
                            {
                                if (dataGridView1[5, intRowIndex].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }
                // Get_Selected_Invoices fills i through ref. The code treats i > 0 as "at least
                // one invoice picked"; zero leads to the "Please Select" message and nothing is
                // printed.
                strIds = Get_Selected_Invoices(ref i);
                if (i > 0)
                {
                    //Remove all Previous Entries
                    int retVal;
                    // Order matters: the delete runs before the insert, so the report reads only
                    // the ids from this selection. retVal is overwritten by each call and not
                    // checked.
                    retVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    //Enter data in rptData
                    retVal = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIds);
                    //Print PageWise
                    rptViewerCustomer theReport = new rptViewerCustomer();
                    theReport.ReportName = "InvoiceListDetail.rpt";
                    // strIds1 is reused here to hold the report file name for the direct-print
                    // call, not an id list.
                    strIds1 = "InvoiceListDetail.rpt";
                    theReport.ReportPath = Program.oGlobal.RptPath;
                    // Three parameter fields are declared, but only the first slot (Parms[0] or
                    // item[0]) is filled, with the machine id. The invoice ids reach the report
                    // through the staging insert, not as a parameter.
                    theReport.ParameterFieldCount = 3;
                    string[] Parms = new string[10];
                    Parms[0] = Program.oGlobal.MacId.ToString();
                    // Without preview, the static MyDirect_PrintToPrinter sends the report
                    // straight to the printer using Parms. With preview, the machine id goes into
                    // theReport.item[0] and the viewer is shown. theReport is only used in the
                    // preview branch.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strIds1, Program.oGlobal.RptPath, 3, Parms);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        theReport.item[0] = Program.oGlobal.MacId.ToString();
                        theReport.Show();
                    }

                    // Clears the select-all box and writes 0 into every row's tick cell so the
                    // next print starts from an empty selection. Convert.ToBoolean(0) is false, so
                    // these rows are skipped by the selection loops.
                    int rowCount = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i1 = 0; i1 < rowCount; i1++)
                    {
                        dataGridView1[0, i1].Value = 0;
                    }

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                // Builds a message such as "Err ~ form ~ method() : message Source : source",
                // shows it and writes it to the exception log. Every handler below repeats this
                // pattern, so a failure never leaves the method by exception.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptInvoiceDetailsList.rpt by passing the selected ids as the strIds1 parameter
        /// instead of staging them. The result goes to email, WhatsApp or the screen. It applies
        /// the same reference-row guard as Print_InvoiceListdetail before collecting any ids.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds = "";
                // count is one less than the row count, so the guard below stops before the last
                // row. With 5 rows it checks indexes 0 to 3. The id loop further down runs over
                // all rows.
                var count = dataGridView1.Rows.Count - 1;
                for (int intRowIndex = 0; intRowIndex < count; intRowIndex++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRowIndex].Value))
                    {
                        if (dataGridView1.Rows[intRowIndex].Visible)
                        {
                            if (dataGridView1[5, intRowIndex].Value != null)
                            {
                                if (dataGridView1[5, intRowIndex].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intcount = 0;
                long[] SelectedIDs = new long[count];
                // Appends each ticked, visible row's IM_Id followed by a comma. Rows 12 and 15
                // give "12,15," and intcount 2. SelectedIDs records the same ids in order.
                for (int intRowIndex = 0; intRowIndex < dataGridView1.Rows.Count; intRowIndex++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRowIndex].Value))
                    {
                        if (dataGridView1.Rows[intRowIndex].Visible)
                        {
                            long tmpID = Convert.ToInt64(dataGridView1["IM_Id", intRowIndex].Value);
                            strIds = strIds + tmpID.ToString() + ",";
                            SelectedIDs[intcount] = tmpID;
                            intcount++;
                        }
                    }
                }
                if (intcount > 0)
                {
                    if (strIds.Length > 0)
                    {
                        // Drops the trailing comma, turning "12,15," into "12,15", the form the
                        // strIds1 parameter receives.
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                    //Print PageWise
                    string blnWithAddress = "Y";
                    // The report takes its switches as "Y"/"N" strings. HeaderVisible follows
                    // ChkWithAddress and PymtDaysFlag follows chkWithPymtDays.
                    if (ChkWithAddress.Checked == true)
                    {
                        blnWithAddress = "Y";
                    }
                    else
                    {
                        blnWithAddress = "N";
                    }
                    string blnPymtDays = "N";
                    if (chkWithPymtDays.Checked == true)
                    {
                        blnPymtDays = "Y";
                    }
                    else
                    {
                        blnPymtDays = "N";
                    }
                    rptViewer theReport = new rptViewer();
                    theReport.ReportName = "rptInvoiceDetailsList.rpt";
                    // The header line uses the period from amPeriod in short-date format of the
                    // current culture, e.g. "From :  01/04/2023   To :  31/03/2024".
                    string str = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                    theReport.ReportPath = Program.oGlobal.RptPath;
                    // Each parameter is named by AmisysItem's first argument and carries its value
                    // as the third. OrderBy is fixed to "D" here, whereas Print_GSTSummary takes
                    // it from cmbOrderBy.
                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, blnWithAddress, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, blnPymtDays, 0));
                    ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ParameterList.Add(new AmisysItem("Header", 0, str, 0));
                    theReport.ParameterList = ParameterList;
                    // Output choice: email wins when both email and WhatsApp are ticked. Email and
                    // WhatsApp call Load_Function with the matching flag set, and only the last
                    // branch calls Show.
                    if (chkEmail.Checked)
                    {
                        theReport.blnmail = true;
                        theReport.ToEmail = MailId;
                        theReport.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string strFileName = "";
                        SaveFileDialog theDialog = new SaveFileDialog();
                        theDialog.Title = "Save PDF Files";
                        // With OK, ".pdf" is appended to the chosen name, e.g. "list" becomes
                        // "list.pdf". If the dialog is cancelled, strFileName stays empty and is
                        // still passed on with blnwhatapp set.
                        if (theDialog.ShowDialog() == DialogResult.OK)
                        {
                            strFileName = theDialog.FileName + ".pdf";
                        }
                        theReport.FileName = strFileName;
                        theReport.blnwhatapp = true;
                        theReport.ToNumber = WhatsAppNo;
                        theReport.Load_Function();
                    }
                    else
                    {
                        theReport.Show();
                    }
                    // Same reset as in Print_InvoiceListdetail: select-all off and every tick cell
                    // set to 0, whichever output branch ran.
                    int rowCount = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < rowCount; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
        /// Prints one of the GST/TCS summary reports chosen by cmbPrintList for the ticked, visible
        /// rows. Order, header, dates and registration sub-header are passed as parameters. There
        /// is no reference-row guard here.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                var count = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intcount = 0;
                // Collects every ticked, visible row's IM_Id over the full row count, with no
                // check on column 5. Reference rows are therefore included if ticked.
                for (int intRowIndex = 0; intRowIndex < dataGridView1.Rows.Count; intRowIndex++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRowIndex].Value))
                    {
                        long tmpID = 0;
                        if (dataGridView1.Rows[intRowIndex].Visible)
                        {
                            tmpID = Convert.ToInt64(dataGridView1["IM_Id", intRowIndex].Value);
                            strIds = strIds + tmpID.ToString() + ",";
                            intcount++;
                        }
                    }
                }
                if (intcount > 0)
                {
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                    //Print PageWise
                    string blnWithAddress = "Y";
                    if (ChkWithAddress.Checked == true)
                    {
                        blnWithAddress = "Y";
                    }
                    else
                    {
                        blnWithAddress = "N";
                    }
                    string blnOrder = "D";
                    // Only the exact text "Date" gives "D"; any other order choice, including
                    // empty text, gives "N".
                    if (cmbOrderBy.Text == "Date")
                    {
                        blnOrder = "D";
                    }
                    else
                    {
                        blnOrder = "N";
                    }
                    rptViewer theReport = new rptViewer();
                    // The report file depends on the exact text of cmbPrintList, matched against
                    // seven entries. Text that matches none of them leaves ReportName unset while
                    // the parameters are still built.
                    if (cmbPrintList.Text == "GST Summary")
                    {
                        theReport.ReportName = "rptSalesGSTSummary.rpt";
                    }
                    else if (cmbPrintList.Text == "TCS Summary")
                    {
                        theReport.ReportName = "rptSalesTCSSummary.rpt";
                    }
                    else if(cmbPrintList.Text == "GST Summary-Details")
                    {
                        theReport.ReportName = "rptSalesGSTSummaryDetails.rpt";
                    }
                    else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                    {
                        theReport.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                    }
                    else if(cmbPrintList.Text == "CustWise GST Summary")
                    {
                        theReport.ReportName = "rptSalesGSTSummary_Cust.rpt";
                    }
                    else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                    {
                        theReport.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                    }
                    else if (cmbPrintList.Text == "GST Summary1")
                    {
                        theReport.ReportName = "rptSalesGSTSummary1.rpt";
                    }
                    string st = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                    theReport.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, blnWithAddress, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    ParameterList.Add(new AmisysItem("OrderBy", 0, blnOrder, 0));
                    ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ParameterList.Add(new AmisysItem("Header", 0, st, 0));
                    // FromDate and ToDate are also sent on their own as short-date strings,
                    // besides being embedded in the Header text.
                    ParameterList.Add(new AmisysItem("FromDate", 0, FromDate.ToShortDateString(), 0));
                    ParameterList.Add(new AmisysItem("ToDate", 0, ToDate.ToShortDateString(), 0));
                    // "--ALL--" sends an empty SubHeader. Any other registration choice, e.g.
                    // "Registered", is passed through as the sub-header text.
                    if(cmbRegisterd.Text != "--ALL--")
                    {
                        ParameterList.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                    }
                    else
                    {
                        ParameterList.Add(new AmisysItem("SubHeader", 0, "", 0));
                    }
                    theReport.ParameterList = ParameterList;
                    // Same output routing as Print_InvoiceListdetailNew: email first, then
                    // WhatsApp with an optional PDF file name, otherwise on screen.
                    if (chkEmail.Checked)
                    {
                        theReport.blnmail = true;
                        theReport.ToEmail = MailId;
                        theReport.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string strFileName = "";
                        SaveFileDialog theDialog = new SaveFileDialog();
                        theDialog.Title = "Save PDF Files";
                        if (theDialog.ShowDialog() == DialogResult.OK)
                        {
                            strFileName = theDialog.FileName + ".pdf";
                        }
                        theReport.FileName = strFileName;
                        theReport.blnwhatapp = true;
                        theReport.ToNumber = WhatsAppNo;
                        theReport.Load_Function();
                    }
                    else
                    {
                        theReport.Show();
                    }
                    // Clears all ticks and the select-all box after the report is handed off.
                    int rowCount = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < rowCount; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion prints

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Restores the full grid when the search box is left empty. It rebinds to a new DataView
        /// over dt, which drops any search filter, and then calls Set_Color_CalculateTotal so
        /// colours and totals match the rebound rows.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length == 0)
                {
                    // Setting Text raises txtSerch_TextChanged. That handler skips searching only
                    // when the text equals this placeholder exactly, so the two strings must stay
                    // identical.
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    // The grid is rebound here rather than filtered, so any row ticks set before
                    // leaving the box are not carried over.
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Any text other than the placeholder, including an empty string, goes to
            // AmiGridView.Serch_New. It receives the grid, the search box and dt by reference.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes only the tick column editable by switching the whole grid's ReadOnly flag on every
        /// cell entry.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int colIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;

                // Only column 0 is editable, and not on the last row. With 10 rows, cell (0,8) is
                // editable, while (0,9) and (3,2) set the grid read-only. A null CurrentCell
                // throws and is reported by the catch.
                if (colIndex == 0 && rowIndex != rowCount - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid on a user change only when the form field FilterFlag holds "T". With
        /// any other value, the selection change leaves the grid as it is.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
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
        /// Prints AgentWiseOutstanding.rpt through the staging data in two passes. An optional pass
        /// stages the ticked reference rows, and a second pass stages the ticked regular rows. The
        /// viewer then shows the result keyed by machine id. The ticks are not cleared afterwards.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds = "";
                var intColCount = 0;
                // intRecords is the full row count, so both passes also look at the grid's last
                // row.
                var intRecords = dataGridView1.Rows.Count;
                //Remove all Previous Entries
                int retVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                //Include Refrence Records In PRint LIst
                strIds = "";
                int intRowindex;
                long tmpID;
                // The reference pass runs only with chkShowreference ticked. It takes ticked,
                // visible rows whose column 1 back colour is LightYellow and stages them with
                // Insert_DataFromReference_In_RptInvoice.
                if (chkShowreference.Checked == true)
                {
                    for (intRowindex = 0; intRowindex < intRecords; intRowindex++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, intRowindex].Value))
                        {
                            tmpID = 0;
                            // Rows are classed as reference or regular only by this back colour,
                            // compared as the text of Color.ToString. A row coloured differently
                            // counts as regular.
                            if (dataGridView1[1, intRowindex].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[intRowindex].Visible)
                                {
                                    tmpID = Convert.ToInt64(dataGridView1["IM_Id", intRowindex].Value);
                                    strIds = strIds + tmpID.ToString() + ",";
                                    intColCount++;
                                }
                            }
                        }
                    }
                    if (intColCount > 0)
                    {
                        // Trims the trailing comma before staging, e.g. "7,9," becomes "7,9".
                        strIds = strIds.Substring(0, (strIds.Length - 1));
                        //Enter data in rptData
                        retVal = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }

                // Add Regular Records
                strIds = "";
                // Regular pass over ticked, visible rows that are not LightYellow. strIds is reset
                // before it, but intColCount is not, so the count covers both passes.
                for (intRowindex = 0; intRowindex < intRecords; intRowindex++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRowindex].Value))
                    {
                        tmpID = 0;
                        if (dataGridView1[1, intRowindex].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[intRowindex].Visible)
                            {
                                tmpID = Convert.ToInt64(dataGridView1["IM_Id", intRowindex].Value);
                                strIds = strIds + tmpID.ToString() + ",";
                                intColCount++;
                            }
                        }
                    }
                }
                // The message appears only when neither pass picked a row. Two reference rows and
                // no regular rows pass this check: the regular insert is skipped and the report
                // still opens.
                if (intColCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Regular ids are staged with Insert_AgentOutsatnding_In_RptInvoiceNew, passing an
                // empty string as the second argument.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, (strIds.Length - 1));
                    //Enter data in rptData
                    retVal = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds, "");

                }
                else
                {
                    strIds = "";
                }
                //Print PageWise
                rptViewerCustomer theReport = new rptViewerCustomer();
                // The report reads what the passes staged. Only the machine id goes in item[0].
                theReport.ReportName = "AgentWiseOutstanding.rpt";
                theReport.ReportPath = Program.oGlobal.RptPath;
                theReport.ParameterFieldCount = 3;
                theReport.item[0] = Program.oGlobal.MacId.ToString();
                theReport.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptAgentWiseDueList.rpt for the ticked, visible regular rows, passing their ids
        /// as strIds1. LightYellow rows are skipped even when chkShowreference is ticked, and
        /// nothing is staged.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int count = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intcount = 0;
                long[] SelectedIDs = new long[count];
                string strIds = "";
                long tmpID = 0;
                // Only rows whose column 1 is not LightYellow are collected. Their ids build
                // strIds and SelectedIDs in the same order.
                for (int intRowIndex = 0; intRowIndex < dataGridView1.Rows.Count; intRowIndex++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRowIndex].Value))
                    {
                        tmpID = 0;
                        if (dataGridView1[1, intRowIndex].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[intRowIndex].Visible)
                            {
                                tmpID = Convert.ToInt64(dataGridView1["IM_Id", intRowIndex].Value);
                                SelectedIDs[intcount] = tmpID;
                                strIds = strIds + tmpID.ToString() + ",";
                                intcount++;
                            }
                        }
                    }
                }
                if (intcount > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);

                    //Print PageWise
                    string blnWithAddress = "Y";
                    if (ChkWithAddress.Checked == true)
                    {
                        blnWithAddress = "Y";
                    }
                    else
                    {
                        blnWithAddress = "N";
                    }
                    // Always shown on screen; the email and WhatsApp boxes are not consulted here.
                    // After showing, the ticks are cleared.
                    rptViewer theReport = new rptViewer();
                    theReport.ReportName = "rptAgentWiseDueList.rpt";
                    string str = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                    theReport.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, blnWithAddress, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    theReport.ParameterList = ParameterList;
                    theReport.Show();
                    int rowCount = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < rowCount; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
        /// Prints AgentCustSummary.rpt or AgentSummary.rpt through the staging data. It uses the
        /// same two-pass reference/regular split as Print_AgentWiseOutstanding, and the text of
        /// cmbPrintList picks the insert flag and the report file.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                // strPrintMode holds the list text for the reference guard. The later branches
                // read cmbPrintList.Text again directly.
                string strPrintMode = cmbPrintList.Text.ToString();
                string strIds = "";
                var intColCount = 0;
                //Remove all Previous Entries
                int retVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                //Include Refrence Records In PRint LIst
                strIds = "";
                // intRecords leaves out the last grid row, unlike Print_AgentWiseOutstanding,
                // which scans every row.
                var intRecords = dataGridView1.Rows.Count-1;
                int intRowindex;
                long tmpID;
                if (chkShowreference.Checked == true)
                {
                    for (intRowindex = 0; intRowindex < intRecords; intRowindex++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, intRowindex].Value))
                        {
                            tmpID = 0;
                            if (dataGridView1[1, intRowindex].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[intRowindex].Visible)
                                {
                                    // In "Agent Summary" mode, a ticked, visible LightYellow row
                                    // with "reference" in column 5 stops the print. This runs only
                                    // when chkShowreference is ticked, and after
                                    // Delete_rpt_invoice has already cleared the staging data.
                                    if (strPrintMode == "Agent Summary")
                                    {
                                        if (dataGridView1[5, intRowindex].Value != null)
                                        {
                                            if (dataGridView1[5, intRowindex].Value.ToString() == "reference")
                                            {
                                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                return;
                                            }
                                        }
                                    }
                                    tmpID = Convert.ToInt64(dataGridView1["IM_Id", intRowindex].Value);
                                    strIds = strIds + tmpID.ToString() + ",";
                                    intColCount++;
                                }
                            }
                        }
                    }

                    if (intColCount > 0)
                    {
                        strIds = strIds.Substring(0, (strIds.Length - 1));
                        //Enter data in rptData
                        retVal = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }

                // Add Regular Records
                strIds = "";
                // Regular pass as in Print_AgentWiseOutstanding: strIds is reset, and intColCount
                // keeps counting from the reference pass.
                for (intRowindex = 0; intRowindex < intRecords; intRowindex++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRowindex].Value))
                    {
                        tmpID = 0;

                        if (dataGridView1[1, intRowindex].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[intRowindex].Visible)
                            {
                                tmpID = Convert.ToInt64(dataGridView1["IM_Id", intRowindex].Value);
                                strIds = strIds + tmpID.ToString() + ",";
                                intColCount++;
                            }
                        }
                    }
                }

                // As in Print_AgentWiseOutstanding, a selection made only of reference rows passes
                // this check, skips the regular insert and still opens the report.
                if (intColCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strIds.Length > 0)
                {
                    // "AgentWise CustList" stages with flag "C". Any other mode stages with an
                    // empty flag.
                    strIds = strIds.Substring(0, (strIds.Length - 1));
                    //Enter data in rptData
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        retVal = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                    }
                    else
                    {
                        retVal = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "");
                    }

                }
                else
                {
                    strIds = "";
                }
                //Print PageWise
                rptViewerCustomer theReport = new rptViewerCustomer();
                // The report file follows the same test: "AgentWise CustList" gets
                // AgentCustSummary.rpt, and any other mode gets AgentSummary.rpt.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    theReport.ReportName = "AgentCustSummary.rpt";
                }
                else
                {

                    theReport.ReportName = "AgentSummary.rpt";
                }


                theReport.ReportPath = Program.oGlobal.RptPath;
                theReport.ParameterFieldCount = 3;
                // Only the machine id is passed. The ticks are not cleared after showing.
                theReport.item[0] = Program.oGlobal.MacId.ToString();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    theReport.Show();
                }
                else
                {
                    theReport.Show();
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
        /// Prints AgentSummary1.rpt or AgentCustSummary1.rpt for the ticked, visible regular rows,
        /// passing their ids as strIds1 with no staging. The report is shown on screen and the
        /// ticks are cleared.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strPrintMode = cmbPrintList.Text.ToString();
                var count = dataGridView1.Rows.Count-1;
                // The "reference" guard applies only when chkShowreference is ticked and the mode
                // text is exactly "Agent summaryNew". It stops one row short of the end, like
                // count.
                if (chkShowreference.Checked == true)
                {
                    for (int intRowIndex = 0; intRowIndex < count; intRowIndex++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, intRowIndex].Value))
                        {
                            if (dataGridView1.Rows[intRowIndex].Visible)
                            {
                                if (strPrintMode == "Agent summaryNew")
                                {
                                    if (dataGridView1[5, intRowIndex].Value != null)
                                    {
                                        if (dataGridView1[5, intRowIndex].Value.ToString() == "reference")
                                        {
                                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intcount = 0;
                long[] SelectedIDs = new long[count];
                string strIds = "";
                long tmpID = 0;
                // LightYellow rows are skipped here regardless of chkShowreference, so reference
                // rows never reach strIds1 in this variant.
                for (int intRowIndex = 0; intRowIndex < dataGridView1.Rows.Count; intRowIndex++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRowIndex].Value))
                    {
                        tmpID = 0;
                        if (dataGridView1[1, intRowIndex].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[intRowIndex].Visible)
                            {
                                tmpID = Convert.ToInt64(dataGridView1["IM_Id", intRowIndex].Value);
                                SelectedIDs[intcount] = tmpID;
                                strIds = strIds + tmpID.ToString() + ",";
                                intcount++;
                            }
                        }
                    }
                }
                if (intcount > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);

                    //Print PageWise
                    string blnWithAddress = "Y";
                    if (ChkWithAddress.Checked == true)
                    {
                        blnWithAddress = "Y";
                    }
                    else
                    {
                        blnWithAddress = "N";
                    }
                    rptViewer theReport = new rptViewer();
                    // "Agent Summary" selects AgentSummary1.rpt. Every other mode text, including
                    // "Agent summaryNew", selects AgentCustSummary1.rpt.
                    if (strPrintMode == "Agent Summary")
                    {
                        theReport.ReportName = "AgentSummary1.rpt";
                    }
                    else
                    {
                        theReport.ReportName = "AgentCustSummary1.rpt";
                    }
                    string str = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                    theReport.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, blnWithAddress, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    theReport.ParameterList = ParameterList;
                    theReport.Show();
                    // Clears every tick and the select-all box after the report is shown.
                    int rowCount = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < rowCount; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Sets amPeriod to MONTHWISE with the all-months entry, then reloads the grid.
                // This runs on both ticking and unticking the box.
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the grid whenever the reference box changes. The print methods later
                // tell reference rows apart by their LightYellow column.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction as a modal dialog for the double-clicked invoice row, filled from
        /// that row's cells.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Invoice.frmTranaction FrmTran = new Invoice.frmTranaction();
                DataGridViewRow item = new DataGridViewRow();
                item = dataGridView1.CurrentRow;
                // This local intRow hides the form-level field of the same name, which is left
                // unchanged here.
                int intRow = item.Index;
                // Double-clicking the last grid row does nothing. With 6 rows, index 5 returns at
                // once.
                if (dataGridView1.Rows.Count - 1 == intRow)
                {
                    return;
                }
                // Reads the id, invoice number, date, customer name and bill amount from named
                // columns. A null cell makes ToString throw, and the catch reports it.
                long IM_Id = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                FrmTran.Id = IM_Id;
                FrmTran.InvoiceNum = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                FrmTran.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                FrmTran.AccName = dataGridView1["CustName", intRow].Value.ToString();
                FrmTran.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();
                // TableName is set to "invoice_transaction" before ShowDialog, which blocks this
                // form until the dialog closes.
                FrmTran.TableName = "invoice_transaction";
                FrmTran.StartPosition = FormStartPosition.CenterParent;
                FrmTran.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        private void alstagent_SelIndexChanged()
        {
            try
            {
                // Rebuilds the grid through Fill_InviceGridView whenever the alstagent selection
                // changes.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstagent_ShowList()
        {
            try
            {
                // Sets alstagent's X_Axis and Y_Axis to gbWork's location plus 430 and 96. It then
                // hands alstagent Program.MyCmp2, the section name "UserAccountList12" and the
                // agent group number as a string.
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
