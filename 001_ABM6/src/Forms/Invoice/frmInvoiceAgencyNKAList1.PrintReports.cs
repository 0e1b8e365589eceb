/*
 * Turns the invoices ticked in dataGridView1 into printed reports or an Excel outstanding
 * workbook. button1_Click reads the report chosen in cmbPrintList and sends control to one of the
 * print or export methods. Most of those methods gather the IM_Id values of rows that are both
 * ticked (column 0) and visible into a comma-separated list. They pass that list, plus the
 * amPeriod dates and global settings from Program.oGlobal, either to an rptViewer as named
 * parameters or to the invoice data layer. The lookup lists and text filters refresh the grid
 * through Fill_InviceGridView, and closing the form clears the shared selection ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM_6.MDI;
using Weldano;
using ABM6_Item;
using ABM6_Account;
using System.IO;
using Microsoft.Office.Interop.Excel;
using ABM_6.Reports.Master;
using DataTable = System.Data.DataTable;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNKAList1 : Form
    {       
        #region User Methods
        /// <summary>
        /// Opens the agent due report for the ticked, visible invoices, limited to the period in
        /// amPeriod; it shows a warning if none are ticked.
        /// </summary>
        private void Print_AgentDueList()
        {
            try
            {
                // Sized one below the grid's row count, matching the last row that the other
                // methods exclude from selection.
                int intRowCount = dataGridView1.Rows.Count - 1;
                DateTime from_date = amPeriod.FromDate;
                DateTime to_date = amPeriod.ToDate;
                int intRecord = 0;
                long[] strIds = new long[intRowCount];
                string Ids = "";
                // Only rows that are both ticked and visible count, so rows hidden by a filter are
                // left out even if they are still ticked. For example, visible ticked rows with
                // IM_Id 12 and 40 give Ids "12,40,".
                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        long intCode = 0;
                        if (dataGridView1.Rows[intRow].Visible)
                        {
                            // A ticked row whose IM_Id cell is empty or not a number throws here.
                            // The catch block then logs the error and no report opens.
                            intCode = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                            strIds[intRecord] = intCode;
                            Ids = Ids + intCode.ToString() + ",";
                            intRecord++;
                        }
                    }
                }

                // intRecord > 0 guarantees Ids ends with a comma, so trimming one character is
                // always valid here.
                if (intRecord > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);

                    string strQueryFilter = "", SaleRAccId = "";
                    string FromDate = from_date.ToString("yyyy-MM-dd");
                    string ToDate = to_date.ToString("yyyy-MM-dd");
                    // Builds a SQL fragment that the report appends to its query; both bounds use
                    // yyyy-MM-dd text and BETWEEN, so invoices dated on either end date are
                    // included.
                    strQueryFilter = " and IM.IM_Date between ('" + FromDate + "') and ('" + ToDate + "') ";
                    // The chrg2 setting is passed through unchanged as the SaleRAccId report
                    // parameter.
                    SaleRAccId = Program.oGlobal.chrg2.ToString();
                    string strHeaderVisible = "Y";
                    strHeaderVisible = "Y";
                    ABM_6.Reports.Master.rptViewer oForm1 = new ABM_6.Reports.Master.rptViewer();
                    oForm1.ReportName = "AgentDueListNew1.rpt";
                    string Header = "From :  " + from_date.ToShortDateString() + "   To :  " + to_date.ToShortDateString();
                    oForm1.ReportPath = Program.oGlobal.RptPath;
                    // "F" is the flag value this method passes to DirectPrint; the other report
                    // methods here pass the same value, except Print_InvoiceListdetailNew, which
                    // leaves it unset.
                    oForm1.DirectPrint = "F";
                    List<AmisysItem> ParameterList1 = new List<AmisysItem>();
                    ParameterList1.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible));
                    ParameterList1.Add(new AmisysItem("StrIds", 0, Ids));
                    ParameterList1.Add(new AmisysItem("strQueryFilter", 0, strQueryFilter));
                    ParameterList1.Add(new AmisysItem("FromDate", 0, FromDate));
                    ParameterList1.Add(new AmisysItem("ToDate", 0, ToDate));
                    ParameterList1.Add(new AmisysItem("SaleRAccId", 0, SaleRAccId));
                    oForm1.ParameterList = ParameterList1;
                    // The viewer is opened non-modally, so the checkbox reset below runs right
                    // away and does not wait for the report to close.
                    oForm1.Show();
                    // Clearing the select-all box and then every column-0 cell leaves nothing
                    // ticked for the next print.
                    chkSelectAll.Checked = false;
                    for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                    {
                        // Writing 0 makes Convert.ToBoolean read the cell as false on the next
                        // pass.
                        dataGridView1[0, intRow].Value = 0;
                    }
                }
                else
                {
                    // Also reached when every ticked row is hidden, because hidden rows are not
                    // counted.
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception err)
            {
                // The log line has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown to the user and also written to the exception log, so
                // failures are not thrown back to the event handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the detailed agency invoice list for the ticked, visible invoices. It refuses the
        /// whole print if any such row is marked "reference" in column 5.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string Ids = "";
                int intRowCount = dataGridView1.Rows.Count - 1;
                // This pre-check stops one row short of the grid's row count, the same last row
                // that CellEnter keeps read-only. The collecting loop below does scan that row.
                for (int intRow = 0; intRow < intRowCount; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        if (dataGridView1.Rows[intRow].Visible)
                        {
                            // Only an exact, case-sensitive match of "reference" blocks the print;
                            // a null cell is skipped. The method returns before any ids are
                            // collected.
                            if (dataGridView1[5, intRow].Value != null && dataGridView1[5, intRow].Value.ToString() == "reference")                      
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                DateTime from_date = amPeriod.FromDate;
                DateTime to_date = amPeriod.ToDate;
                int intRecord = 0;
                long[] strIds = new long[intRowCount];                
                // Same selection rule as the other print methods: ticked and visible rows only,
                // giving a comma-separated IM_Id list.
                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        long intCode = 0;
                        if (dataGridView1.Rows[intRow].Visible)
                        {
                            intCode = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                            Ids = Ids + intCode.ToString() + ",";
                            strIds[intRecord] = intCode;
                            intRecord++;
                        }
                    }
                }

                if (intRecord > 0)
                {
                    // Always true once intRecord > 0, since every counted row appends an id and a
                    // comma.
                    if (Ids.Length > 0)
                    {
                        Ids = Ids.Substring(0, Ids.Length - 1);
                    }
                    string strHeaderVisible = "Y";
                    // The header flag starts as "Y" and becomes "N" only when rbtnWithoutAdd is
                    // checked; with neither radio checked it stays "Y".
                    if (rbtnWithAdd.Checked)
                    {
                        strHeaderVisible = "Y";
                    }
                    if (rbtnWithoutAdd.Checked)
                    {
                        strHeaderVisible = "N";
                    }
                    // Unlike the other report methods, this one does not set DirectPrint. The
                    // parameter list carries only the header flag and the id list under the name
                    // strIds1.
                    ABM_6.Reports.Master.rptViewer oForm1 = new ABM_6.Reports.Master.rptViewer();
                    oForm1.ReportName = "InvoiceListDetailAgencyNew.rpt";
                    string Header = "From :  " + from_date.ToShortDateString() + "   To :  " + to_date.ToShortDateString();
                    oForm1.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> ParameterList1 = new List<AmisysItem>();
                    ParameterList1.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible));
                    ParameterList1.Add(new AmisysItem("strIds1", 0, Ids));
                    oForm1.ParameterList = ParameterList1;
                    oForm1.Show();
                    chkSelectAll.Checked = false;
                    for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                    {
                        dataGridView1[0, intRow].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the bill-against-payment report for the ticked, visible invoices, with the period
        /// as a header and the selected agent as a sub-header.
        /// </summary>
        private void Print_BillWisepayment()
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count - 1;
                DateTime from_date = amPeriod.FromDate;
                DateTime to_date = amPeriod.ToDate;
                int intRecord = 0;
                long[] strIds = new long[intRowCount];
                string Ids = "";
                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        long intCode = 0;
                        if (dataGridView1.Rows[intRow].Visible)
                        {
                            intCode = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                            strIds[intRecord] = intCode;
                            Ids = Ids + intCode.ToString() + ",";
                            intRecord++;
                        }
                    }
                }

                if (intRecord > 0)
                {
                    // Removes the trailing comma, e.g. "12,40," becomes "12,40".
                    Ids = Ids.Substring(0, Ids.Length - 1);

                    string strHeaderVisible = "", strAccName = "";
                    strHeaderVisible = "Y";
                    // Looks up the ids under the global bank group; they go to the report as
                    // BankAccIds.
                    strAccName = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString());
                    ABM_6.Reports.Master.rptViewer oForm1 = new ABM_6.Reports.Master.rptViewer();
                    // The agent sub-header is filled only when alstAgent has a selection (SelId >
                    // 0); otherwise an empty sub-header is passed.
                    string subHeader = ""; if (alstAgent.SelId > 0) { subHeader = "Agent : " + alstAgent.SelText; }
                    oForm1.ReportName = "BillAgainPayment1.rpt";
                    string Header = "From :  " + from_date.ToShortDateString() + "   To :  " + to_date.ToShortDateString();
                    oForm1.ReportPath = Program.oGlobal.RptPath;
                    oForm1.DirectPrint = "F";
                    List<AmisysItem> ParameterList1 = new List<AmisysItem>();
                    ParameterList1.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible));
                    ParameterList1.Add(new AmisysItem("strIds1", 0, Ids));
                    ParameterList1.Add(new AmisysItem("Header", 0, Header));
                    ParameterList1.Add(new AmisysItem("subHeader", 0, subHeader));
                    // Unlike the due-list reports, no SQL date filter is passed here; the period
                    // reaches this report only as the Header text.
                    ParameterList1.Add(new AmisysItem("BankAccIds", 0, strAccName));
                    oForm1.ParameterList = ParameterList1;
                    oForm1.Show();
                    chkSelectAll.Checked = false;
                    for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                    {
                        dataGridView1[0, intRow].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Form Events
        /// <summary>
        /// Resets the global selected customer, item, supplier and agent ids to 0. It then replaces
        /// the form reference held in Program.frmZInvoiceList with a fresh, unshown instance, so
        /// the next use of that field does not get this closed form.
        /// </summary>
        private void frmInvoiceAgencyNKAList1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new ABM_6.Forms.Invoice.frmInvoiceAgencyNKAList1();
        }
        #endregion

        #region Events
        /// <summary>
        /// Dispatches the print button on the exact text of cmbPrintList. Any text not matched here
        /// falls through to Print_InvoiceList, which picks its report file from the same text.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string list_name = cmbPrintList.Text.ToString();
            if (cmbPrintList.Text == "Invoice")
            {
                this.Print_Report();
            }
            else if (cmbPrintList.Text == "InvoiceNew")
            {
                this.Print_Invoice_QUERY();
            }
            else if (cmbPrintList.Text == "InvoiceList")
            {
                this.Invoice_ListNew();
            }
            else if (cmbPrintList.Text == "Envelope")
            {
                this.Invoice_Envelope();
            }
            else if (cmbPrintList.Text == "InvoiceListDetail")
            {
                this.Print_InvoiceListdetailNew();
            }
            else if (cmbPrintList.Text == "Coverting Letter")
            {
                // "Coverting Letter", "InvoiceList", "Agentwise List" and "Transport" all call
                // Invoice_ListNew, which reads the same combo text to decide what to print.
                this.Invoice_ListNew();
            }
            else if (cmbPrintList.Text == "Agentwise List")
            {
                // An agent must be chosen before the agent-wise list; an empty SelText moves focus
                // to the agent list instead of printing.
                if (alstAgent.SelText == "")
                {
                    MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    alstAgent.Focus();
                }
                else
                    this.Invoice_ListNew();
            }
            else if (cmbPrintList.Text == "Transport")
            {
                if (txtTransport.Text == "")
                {
                    MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtTransport.Focus();
                }
                else
                    this.Invoice_ListNew();
            }
            else if (cmbPrintList.Text == "Supp-DueList")
            {
                this.Print_SuppDueList();                 
            }
            else if (cmbPrintList.Text == "Cust-dueList" || cmbPrintList.Text == "Cust-dueList1")
            {                                      
                this.Print_CustDueList();
            }
            else if (cmbPrintList.Text == "Agent-dueList")
            {
                this.Print_AgentDueList();
            }
            else if (cmbPrintList.Text == "Bills & Payments")
            {
                this.Print_BillWisepayment();
            }
            else if (cmbPrintList.Text == "Outstanding_Excel")
            {
                // The Excel export needs the contact-person filter text, because that text is
                // written into the workbook's "To," line.
                if (txtctperson1.Text == "")
                {
                    MessageBox.Show("First, Filter by Ct.Person Name");
                    txtctperson1.Focus();
                }
                else
                    ExportInToExcel();
            }
            else
            {
                // The fallback handles the SalesRegister, Outstanding and Transport-Customer
                // entries and any other unmatched text.
                this.Print_InvoiceList();
            }
        }
        /// <summary>
        /// Reports how many rows are ticked (0, 1, or 2 meaning "more than one") and the IM_Id of
        /// the last ticked row read. It also stores that row's index in the form's intRow field.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // Skips the grid's last row and, unlike the print methods, does not check
                // visibility, so hidden ticked rows count too.
                for (int intRow = 0; intRow < intRowCount - 1; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        // this.intRow is the form field; the loop variable of the same name
                        // shadows it inside this method.
                        this.intRow = intRow;
                        // The scan stops at the second hit. With rows 3 and 7 ticked, intSelRecs
                        // ends at 2 and intID and intRow come from row 7; with only row 3 ticked,
                        // they come from row 3.
                        if (intSelRecs > 1)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only the tick column (0) is editable, and not on the grid's last row; entering any other
        /// cell makes the whole grid read-only until a column-0 cell is entered again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;

            if (e.ColumnIndex != 0 || rowIndex == dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }
        #endregion

        /// <summary>
        /// Allows only the digits 0–9 and Backspace to be typed; any other key press is marked
        /// handled and dropped.
        /// </summary>
        private void txtDiscPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (Char)System.Windows.Forms.Keys.Back)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        /// <summary>
        /// Exports outstanding figures for the ticked, visible invoices into a copy of the
        /// CtPerson_OSReport.xlsx template. It fills a detailed sheet (OS_Detailed) and a
        /// month-by-month aging sheet (OS_Aging), then saves the copy under the name the user
        /// chose.
        /// </summary>
        private void ExportInToExcel()
        {
            // Declared outside the try so the finally block can quit Excel whether the export
            // succeeds or throws.
            Microsoft.Office.Interop.Excel.Application xlApp = null;
            try
            {
                int intRowCount = dataGridView1.Rows.Count - 1;
                DateTime from_date = amPeriod.FromDate;
                DateTime to_date = amPeriod.ToDate;
                int intRecord = 0;
                long[] strIds = new long[intRowCount];
                string Ids = "";                
                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    { 
                        long intCode = 0;
                        if (dataGridView1.Rows[intRow].Visible)
                        {
                            intCode = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                            strIds[intRecord] = intCode;
                            Ids = Ids + intCode.ToString() + ",";
                            intRecord++;
                        }
                    }
                }
                // Returns before any query or file work when nothing visible is ticked.
                if (intRecord == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Safe because intRecord > 0 here, so at least one trailing comma exists.
                Ids = Ids.Substring(0, Ids.Length - 1);
                
                DataTable dt = new DataTable();
                // Fills dt with the detail rows for the chosen ids; an empty result stops the
                // export before the save dialog opens.
                Program.ObjInvoiceDL.Read_outstandingForExcel(ref dt, Ids);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("No Records Found");
                    return;
                }

                // The template is read from the report folder and must exist there, or File.Copy
                // below throws and the catch block logs it.
                string sourcePath = Program.oGlobal.RptPath + "CtPerson_OSReport.xlsx";
                string destinationPath = "";
                SaveFileDialog sfd = new SaveFileDialog();                
                // The dialog returns a name without a forced extension, so ".xlsx" is added unless
                // the name already ends with it.
                if (sfd.ShowDialog() == DialogResult.OK) { destinationPath = sfd.FileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".xlsx"; }
                else { return; }

                // File.Copy without the overwrite flag fails if the target exists, so an existing
                // file is deleted first and the user's choice replaces it.
                if (File.Exists(destinationPath))
                {
                    File.Delete(destinationPath);
                    File.Copy(sourcePath, destinationPath);
                }
                else
                {
                    File.Copy(sourcePath, destinationPath);
                }

                // Excel is started through COM and alerts are turned off, so the save and close
                // below run without Excel prompts.
                xlApp = new Microsoft.Office.Interop.Excel.Application();
                xlApp.DisplayAlerts = false;
                Microsoft.Office.Interop.Excel.Workbooks workbooks = xlApp.Workbooks;
                Microsoft.Office.Interop.Excel.Workbook xlWorkbook;

                xlWorkbook = workbooks.Open(destinationPath);
                // The sheet names OS_Detailed and OS_Aging must exist in the template; a missing
                // name throws into the catch block.
                Worksheet worksheet = (Worksheet)xlWorkbook.Worksheets["OS_Detailed"];
                Microsoft.Office.Interop.Excel.Range xlRange = worksheet.UsedRange;

                // Cells are addressed through each sheet's UsedRange, so positions are relative to
                // the first used cell of the template sheet.
                xlRange.Cells[1, 1] = "To, " + txtctperson1.Text.ToString();
                xlRange.Cells[2, 1] = "Outstanding from " + from_date.ToShortDateString() + " to " + to_date.ToShortDateString();

                // Detail rows start at row 5, below the two heading lines and the template's own
                // rows 3–4. Each data row writes supplier, reference, date, pieces and four
                // amounts into columns 1–8.
                int outrow = 5;
                for(int row = 0; row<dt.Rows.Count; row++)
                {
                    xlRange.Cells[outrow, 1] = dt.Rows[row]["SuppName"].ToString();
                    xlRange.Cells[outrow, 2] = dt.Rows[row]["IM_CustRefNo"].ToString();
                    // The invoice date is re-parsed from its string form and written as dd-MMM-yy
                    // text.
                    xlRange.Cells[outrow, 3] = Convert.ToDateTime(dt.Rows[row]["IM_Date"].ToString()).ToString("dd-MMM-yy");
                    xlRange.Cells[outrow, 4] = dt.Rows[row]["IM_Pcs"].ToString();

                    xlRange.Cells[outrow, 5] = dt.Rows[row]["IM_GTotalAmt01"].ToString();
                    xlRange.Cells[outrow, 6] = dt.Rows[row]["IM_GDiscAmt"].ToString();
                    xlRange.Cells[outrow, 7] = dt.Rows[row]["IM_GST"].ToString();
                    xlRange.Cells[outrow, 8] = dt.Rows[row]["IM_BillAmt"].ToString();
                    outrow++;
                }
                // One row is left blank after the last detail row before the "From," line with the
                // company name.
                xlRange.Cells[outrow + 1, 1] = "From, " + Program.oGlobal.CmpName.ToString();

                Microsoft.Office.Interop.Excel.Worksheet xlWorksheet2 = (Microsoft.Office.Interop.Excel.Worksheet)xlWorkbook.Worksheets.get_Item("OS_Aging");
                Microsoft.Office.Interop.Excel.Range xlRange2 = (Microsoft.Office.Interop.Excel.Range)xlWorksheet2.UsedRange;

                xlRange2.Cells[1, 1] = "To, " + txtctperson1.Text.ToString();
                xlRange2.Cells[2, 1] = "Outstanding from " + from_date.ToShortDateString() + " to " + to_date.ToShortDateString();
                xlRange2.Cells[4, 1] = "Supplier";
                // Month headers start at column 2 on row 4. After the loop, incNo is one past the
                // last month column, and that column becomes "Total".
                int incNo = 2;
                // Snapping to the first of the month makes every month the period touches get a
                // column. A period from the 15th of one month to the 10th of the month after next
                // gives three month columns (2, 3, 4) and Total in column 5.
                from_date = new DateTime(from_date.Year, from_date.Month, 1);
                while (from_date <= to_date)
                {
                    xlRange2.Cells[4, incNo] = from_date.ToString("MMMM");
                    from_date = from_date.AddMonths(1);
                    incNo++;
                }
                xlRange2.Cells[4, incNo] = "Total";

                dt = new DataTable();
                // The aging query is read for the same id list; the loop below assumes rows of one
                // supplier come one after another.
                Program.ObjInvoiceDL.Read_outstandingAgeiningForExcel(ref dt, Ids);
                outrow = 5;
                string supp = "";
                // chain is the running pending amount of the current supplier. It resets to 0 when
                // the supplier name changes.
                double chain = 0;
                for (int row = 0; row < dt.Rows.Count; row++)
                {
                    if (supp != dt.Rows[row]["SuppName"].ToString()) { chain = 0; }

                    int rowNo = 2;
                    DateTime due = Convert.ToDateTime(dt.Rows[row]["IM_Date"].ToString());
                    // PendingAmt is parsed from its string form; a value that cannot be parsed as
                    // a double throws into the catch block.
                    chain = chain + Convert.ToDouble(dt.Rows[row]["PendingAmt"].ToString()); ;

                    // Walks month by month from the first day of the period's start month to find
                    // the invoice's month column: a date in the first month gives rowNo 3, so it
                    // is written to column 2, and each later month moves one column right.
                    from_date = new DateTime(amPeriod.FromDate.Year, amPeriod.FromDate.Month, 1);
                    while (from_date <= due)
                    {
                        rowNo++;
                        from_date = from_date.AddMonths(1);
                    }

                    xlRange2.Cells[outrow, rowNo - 1] = dt.Rows[row]["PendingAmt"].ToString();
                    // The running total is rewritten in the Total column on every row, so after a
                    // supplier's last invoice it holds that supplier's full pending amount. For
                    // pending amounts 100 and 250 it shows 350.
                    xlRange2.Cells[outrow, incNo] = chain;

                    // outrow moves on only after the last row of a supplier, so all of that
                    // supplier's invoices fill month cells on the same line as its name; the name is
                    // written after the amounts of that first row.
                    if (supp != dt.Rows[row]["SuppName"].ToString())
                    {
                        supp = dt.Rows[row]["SuppName"].ToString();
                        xlRange2.Cells[outrow, 1] = dt.Rows[row]["SuppName"].ToString();
                    }
                    // The row + 1 == Count test is checked first, so the look-ahead index is never
                    // read past the end of the table.
                    if (row + 1 == dt.Rows.Count || supp != dt.Rows[row + 1]["SuppName"].ToString())
                    {
                        outrow++;
                    }
                }

                // The workbook is saved and closed here; the Excel application object created above
                // is quit in the finally block.
                xlWorkbook.Save();
                workbooks.Close();

                MessageBox.Show("Exported successfully");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Quit runs even after an exception, so the Excel process started above is asked
                // to close on every path that created it.
                if (xlApp != null)
                {
                    xlApp.Quit();
                }
            }
        }
        /// <summary>
        /// Opens the report chosen in cmbPrintList for the ticked, visible invoices, with the same
        /// date filter and parameters as the agent due list. It does not clear the ticks
        /// afterwards.
        /// </summary>
        private void Print_InvoiceList()
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count - 1;
                DateTime from_date = amPeriod.FromDate;
                DateTime to_date = amPeriod.ToDate;
                int intRecord = 0;
                long[] strIds = new long[intRowCount];
                string Ids = "";
                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        long intCode = 0;
                        if (dataGridView1.Rows[intRow].Visible)
                        {
                            intCode = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                            strIds[intRecord] = intCode;
                            Ids = Ids + intCode.ToString() + ",";
                            intRecord++;
                        }
                    }
                }

                if (intRecord > 0)
                {
                    // Removes the trailing comma from the id list, which is safe because at least
                    // one id was added.
                    Ids = Ids.Substring(0, Ids.Length - 1);

                    string strQueryFilter = "", SaleRAccId = "";
                    string FromDate = from_date.ToString("yyyy-MM-dd");
                    string ToDate = to_date.ToString("yyyy-MM-dd");
                    strQueryFilter = " and IM.IM_Date between ('" + FromDate + "') and ('" + ToDate + "') ";
                    SaleRAccId = Program.oGlobal.chrg2.ToString();
                    string strHeaderVisible = "Y";
                    strHeaderVisible = "Y";
                    ABM_6.Reports.Master.rptViewer oForm1 = new ABM_6.Reports.Master.rptViewer();
                    // Report files are chosen by exact combo text; any text not listed falls back
                    // to CustomerDueListNew2.rpt.
                    if (cmbPrintList.Text == "Cust-dueList")
                    {
                        oForm1.ReportName = "CustomerDueListNew1.rpt";
                    }
                    else if (cmbPrintList.Text == "SalesRegister-Customer")
                    {
                        oForm1.ReportName = "SalesRegister_Customer.rpt";
                    }
                    else if (cmbPrintList.Text == "SalesRegister1-Customer")
                    {
                        oForm1.ReportName = "SalesRegister1_Customer.rpt";
                    }
                    else if (cmbPrintList.Text == "SalesRegister-Supplier")
                    {
                        oForm1.ReportName = "SalesRegister_Supplier.rpt";
                    }
                    else if (cmbPrintList.Text == "SalesRegister1-Supplier")
                    {
                        oForm1.ReportName = "SalesRegister1_Supplier.rpt";
                    }
                    else if (cmbPrintList.Text == "Outstanding-Customer")
                    {
                        oForm1.ReportName = "Outstanding_Customer.rpt";
                    }
                    else if (cmbPrintList.Text == "Outstanding-Supplier")
                    {
                        oForm1.ReportName = "Outstanding_Supplier.rpt";
                    }
                    else if (cmbPrintList.Text == "Outstanding-Agent")
                    {
                        oForm1.ReportName = "Outstanding_Agent.rpt";
                    }
                    else if (cmbPrintList.Text == "Outstanding-Customer_OnAcc")
                    {
                        oForm1.ReportName = "Outstanding_Customer_OnAcc.rpt";
                    }
                    else if (cmbPrintList.Text == "Outstanding-Supplier_OnAcc")
                    {
                        oForm1.ReportName = "Outstanding_Supplier_OnAcc.rpt";
                    }
                    else if (cmbPrintList.Text == "Outstanding-Customer_OnAcc_Detail")
                    {
                        oForm1.ReportName = "Outstanding_Customer_OnAcc_Detail.rpt";
                    }
                    else if (cmbPrintList.Text == "Outstanding-Supplier_OnAcc_Detail")
                    {
                        oForm1.ReportName = "Outstanding_Supplier_OnAcc_Detail.rpt";
                    }
                    else if (cmbPrintList.Text == "Transport-Customer")
                    {
                        oForm1.ReportName = "rptTransportStatementList.rpt";
                    }
                    else
                    {
                        oForm1.ReportName = "CustomerDueListNew2.rpt";
                    }                      
                    string Header = "From :  " + from_date.ToShortDateString() + "   To :  " + to_date.ToShortDateString();
                    oForm1.ReportPath = Program.oGlobal.RptPath;
                    oForm1.DirectPrint = "F";
                    List<AmisysItem> ParameterList1 = new List<AmisysItem>();
                    ParameterList1.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible));
                    ParameterList1.Add(new AmisysItem("StrIds", 0, Ids));
                    ParameterList1.Add(new AmisysItem("strQueryFilter", 0, strQueryFilter));
                    ParameterList1.Add(new AmisysItem("FromDate", 0, FromDate));
                    ParameterList1.Add(new AmisysItem("ToDate", 0, ToDate));
                    ParameterList1.Add(new AmisysItem("SaleRAccId", 0, SaleRAccId));
                    oForm1.ParameterList = ParameterList1;
                    // The ticks stay set after this report opens, unlike the other print methods,
                    // which clear them.
                    oForm1.Show();
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region WeldanoMultilist Supaplier and Suppparty
        /// <summary>
        /// Sets up the customer-party lookup: placement relative to gbWork and the accounts of the
        /// customer group, shown by AM_AccName with AM_AccId as the value.
        /// </summary>
        private void alstCustParty1_ShowList()
        {
            alstCustParty1.X_Axis = gbWork.Location.X + 400;
            alstCustParty1.Y_Axis = gbWork.Location.Y + 90;
            alstCustParty1.W_Width = 400;
            alstCustParty1.H_Height = 350;
            alstCustParty1.objCmp = Program.MyCmp2;
            DataTable dt = new DataTable();
            // Party lists pass "Y" and "0"; the dependent customer list below passes "" and the
            // party's SelId instead.
            Program.ObjAccountDL.ReadAllAccountByGroupNo_Datatable_MIS(0, Program.oGlobal.GrpCustomer.ToString(), "Y", "0", ref dt);
            alstCustParty1.DisplayMember = "AM_AccName";
            alstCustParty1.ValueMember = "AM_AccId";
            alstCustParty1.dt = dt;
        }
        /// <summary>
        /// Loads customer accounts using alstCustParty1.SelId, so its contents depend on the party
        /// chosen first; with no party chosen, the party list's default SelId is passed.
        /// </summary>
        private void alstCustomer1_ShowList()
        {
            alstCustomer1.X_Axis = gbWork.Location.X + 400;
            alstCustomer1.Y_Axis = gbWork.Location.Y + 90;
            alstCustomer1.W_Width = 400;
            alstCustomer1.H_Height = 350;
            alstCustomer1.objCmp = Program.MyCmp2;
            DataTable dt = new DataTable();
            // Reads alstCustParty1.SelId when the list is shown, so changing the party afterwards
            // takes effect only the next time this list opens.
            Program.ObjAccountDL.ReadAllAccountByGroupNo_Datatable_MIS(0, Program.oGlobal.GrpCustomer.ToString(), "", alstCustParty1.SelId, ref dt);
            alstCustomer1.DisplayMember = "AM_AccName";
            alstCustomer1.ValueMember = "AM_AccId";
            alstCustomer1.dt = dt;
        }
        /// <summary>
        /// Same setup as the customer-party list, but for the supplier group.
        /// </summary>
        private void alstSupplierParty1_ShowList()
        {
            alstSupplierParty1.X_Axis = gbWork.Location.X + 400;
            alstSupplierParty1.Y_Axis = gbWork.Location.Y + 90;
            alstSupplierParty1.W_Width = 400;
            alstSupplierParty1.H_Height = 350;
            alstSupplierParty1.objCmp = Program.MyCmp2;
            DataTable dt = new DataTable();
            Program.ObjAccountDL.ReadAllAccountByGroupNo_Datatable_MIS(0, Program.oGlobal.GrpSupplier.ToString(), "Y", "0", ref dt);
            alstSupplierParty1.DisplayMember = "AM_AccName";
            alstSupplierParty1.ValueMember = "AM_AccId";
            alstSupplierParty1.dt = dt;
        }
        /// <summary>
        /// Loads supplier accounts using alstSupplierParty1.SelId, so it follows the chosen
        /// supplier party.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            alstSupplier1.X_Axis = gbWork.Location.X + 400;
            alstSupplier1.Y_Axis = gbWork.Location.Y + 90;
            alstSupplier1.W_Width = 400;
            alstSupplier1.H_Height = 350;
            alstSupplier1.objCmp = Program.MyCmp2;
            DataTable dt = new DataTable();
            Program.ObjAccountDL.ReadAllAccountByGroupNo_Datatable_MIS(0, Program.oGlobal.GrpSupplier.ToString(), "", alstSupplierParty1.SelId, ref dt);
            alstSupplier1.DisplayMember = "AM_AccName";
            alstSupplier1.ValueMember = "AM_AccId";
            alstSupplier1.dt = dt;
        }
        /// <summary>
        /// These selection handlers refill the grid only while FilterFlag is "T"; any other value
        /// leaves the grid unchanged.
        /// </summary>
        private void alstCustParty1_SelIndexChanged()
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        private void alstCustomer1_SelIndexChanged()
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        private void alstSupplierParty1_SelIndexChanged()
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }

        }
        #endregion
        /// <summary>
        /// Any change to the category text, including the one made by the KeyDown picker, refills
        /// the grid.
        /// </summary>
        private void txtInvCategory_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
        /// <summary>
        /// Every key press in the category box opens a modal picker filled from keyword group
        /// 401002. The chosen item's text is written back into the box, and focus then moves on.
        /// </summary>
        private void txtInvCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList oForm = new frmList();
                oForm.strKeyCode = "InvCategory";
                oForm.Text = "InvCategory";
                oForm.intKeyNo = 401002;
                // Key values 65–90 are the letters A–Z; for these the key name is passed as the
                // picker's starting text, so typing "B" opens it with "B".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oForm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> ltKeyword = new List<Keyword>();
                // Each keyword becomes an AmisysItem built from its key value and group number,
                // for the picker's item list.
                ltKeyword = Program.ObjKeywordDL.FillList(oForm.intKeyNo);
                List<AmisysItem> ltWeldanoItem = new List<AmisysItem>();
                for (int int1 = 0; int1 < ltKeyword.Count; int1++)
                {
                    ltWeldanoItem.Add(new AmisysItem(ltKeyword[int1].KeyValue__Z_KeyValue, ltKeyword[int1].GrpNo__Z_GrpNo));
                }
                oForm.Myitems = ltWeldanoItem;
                oForm.X_Axis = gbWork.Location.X + 565;
                oForm.Y_Axis = gbWork.Location.Y + 85;
                oForm.W_Width = 250;
                oForm.H_Height = 300;
                // The picker is told whether it was opened with Enter, separately from the letter
                // keys that seed its input.
                if (e.KeyCode == Keys.Return)
                    oForm.EnterKeyPressed = true;
                else
                    oForm.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes; SelItem is read only after that.
                oForm.ShowDialog();
                AmisysItem oitem = oForm.SelItem;
                // Setting Text here fires txtInvCategory_TextChanged, which refills the grid.
                txtInvCategory.Text = oitem.Text;
                // A queued Tab moves focus off the box after the pick.
                SendKeys.Send("{TAB}");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Each change to the contact-person filter refills the grid; the same text is later
        /// required by the Outstanding_Excel export.
        /// </summary>
        private void txtctperson1_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
    }
}
