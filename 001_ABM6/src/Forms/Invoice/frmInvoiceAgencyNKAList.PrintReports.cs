/*
 * Builds and shows reports for the invoice rows a user has ticked in dataGridView1, and exports an
 * outstanding-balance workbook. Every print path follows the same flow: read rows whose first cell
 * is checked and that are visible, collect their IM_Id values into a comma-separated string, stop
 * with a warning if none were found, hand that string and other values by name to a rptViewer,
 * show it, and then clear every tick. button1_Click chooses which print method runs from the exact
 * text of cmbPrintList. The Excel export copies a template workbook from the report path and fills
 * its two sheets from data-layer reads. Each method catches its own exceptions, shows the message
 * and writes it to the exception log.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using CrystalDecisions.Windows.Forms;

using ABM_6.Reports.Master;
using Weldano;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNKAList : Form
    {
        /// <summary>
        /// Collects the ticked, visible invoice ids and opens a customer due list for them.
        /// CustomerDueListNew1.rpt is chosen only when the combo text is exactly "Cust-dueList".
        /// Every other text, including "Cust-dueList1" which button1_Click also routes here, gets
        /// CustomerDueListNew2.rpt.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                // The id array is sized one below the row count. This matches
                // dataGridView1_CellEnter, which keeps the grid's last row read-only so its tick
                // box cannot be set.
                int intReccount = (this.dataGridView1.Rows.Count) - 1;
                DateTime fdate = this.amPeriod.FromDate;
                DateTime tdate = this.amPeriod.ToDate;

                int intSelCount = 0;
                long[] intIds = new long[(intReccount)];
                string StrIds = "";
                int i;

                // The scan runs over every row, the last one included.
                for (i = 0; i < this.dataGridView1.Rows.Count; ++i)
                {
                    // Convert.ToBoolean turns an empty (null) cell into false and the 0 written by
                    // the reset loop into false, so only real ticks count.
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long intId;
                        intId = 0;

                        // A ticked row that is hidden, for example by a filter, is skipped, so the
                        // report covers only rows the user can see.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A null IM_Id cell throws here. The catch block below then shows and
                            // logs the error, and no report opens.
                            intId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());

                            intIds[intSelCount] = intId;
                            // Each id is followed by a comma, so ids 12 and 7 give "12,7," until
                            // the trailing comma is removed below.
                            StrIds = StrIds + intId.ToString() + ",";

                            intSelCount = intSelCount + 1;
                        }
                    }
                }

                // This guard must come before the Substring call, which would throw on an empty
                // string because the length would be -1.
                if (intSelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Drops the trailing comma, so "12,7," becomes "12,7".
                StrIds = StrIds.Substring(0, StrIds.Length - 1);

                string strQueryFilter = "";
                string SaleRAccId = "";

                // The fixed yyyy-MM-dd pattern keeps the dates the same whatever the machine's
                // culture is.
                string fDate = fdate.ToString("yyyy-MM-dd");
                string tDate = tdate.ToString("yyyy-MM-dd");

                // The fragment starts with " and" so it can be appended to an existing condition
                // on IM.IM_Date. Both ends of the range are included.
                strQueryFilter = " and IM.IM_Date between ('" + fDate + "') and ('" + tDate + "') ";

                // The value in the global chrg2 is passed to the report as text under the name
                // SaleRAccId.
                SaleRAccId = Program.oGlobal.chrg2.ToString();

                string HeaderVisible = "Y";
                HeaderVisible = "Y";

                Reports.Master.rptViewer ObjrptViewer = new Reports.Master.rptViewer();
                if (cmbPrintList.Text == "Cust-dueList")
                {
                    ObjrptViewer.ReportName = "CustomerDueListNew1.rpt";
                }
                else
                {
                    ObjrptViewer.ReportName = "CustomerDueListNew2.rpt";
                }

                string strHeader;
                strHeader = "From :  " + (fdate.ToShortDateString()) + "   To :  " + (tdate.ToShortDateString());

                ObjrptViewer.ReportPath = Program.oGlobal.RptPath;
                // The three due-list methods and Print_BillWisepayment set DirectPrint to "F".
                // Print_InvoiceListdetailNew leaves it unset.
                ObjrptViewer.DirectPrint = "F";

                // Each AmisysItem pairs a parameter name with a string value, with zeros for the
                // other two arguments. The viewer receives the whole list at once through
                // ParameterList.
                List<AmisysItem> objParameters = new List<AmisysItem>();
                objParameters.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                objParameters.Add(new AmisysItem("StrIds", 0, StrIds, 0));
                objParameters.Add(new AmisysItem("strQueryFilter", 0, strQueryFilter, 0));
                objParameters.Add(new AmisysItem("FromDate", 0, fDate, 0));
                objParameters.Add(new AmisysItem("ToDate", 0, tDate, 0));
                objParameters.Add(new AmisysItem("SaleRAccId", 0, SaleRAccId, 0));

                ObjrptViewer.ParameterList = objParameters;
                ObjrptViewer.Show();

                // The ticks are cleared only after the viewer has been shown. The early returns
                // and the catch path leave the user's selection in place.
                chkSelectAll.Checked = false;
                for (i = 0; i < this.dataGridView1.Rows.Count; ++i)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The logged text holds the form name, the failing method's name from reflection,
                // the exception message and its source, separated by "~" and ":".
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Works like Print_CustDueList, but always opens SuppDueListNew1.rpt. It passes the same
        /// six parameters, including the same IM_Date filter and the same SaleRAccId value.
        /// </summary>
        private void Print_SuppDueList()
        {
            try
            {
                int intReccount = (this.dataGridView1.Rows.Count) - 1;
                DateTime fdate = this.amPeriod.FromDate;
                DateTime tdate = this.amPeriod.ToDate;

                int intSelCount = 0;
                long[] intIds = new long[(intReccount)];
                string StrIds = "";
                int i;

                // The selection rule is the same as in the customer list: the row must be ticked
                // and visible, and its IM_Id must parse as a long.
                for (i = 0; i < this.dataGridView1.Rows.Count; ++i)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long intId;
                        intId = 0;

                        if (dataGridView1.Rows[i].Visible)
                        {
                            intId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());

                            intIds[intSelCount] = intId;
                            StrIds = StrIds + intId.ToString() + ",";

                            intSelCount = intSelCount + 1;
                        }
                    }
                }

                // With nothing ticked, the method warns and returns before any viewer is created.
                if (intSelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                StrIds = StrIds.Substring(0, StrIds.Length - 1);

                string strQueryFilter = "";
                string SaleRAccId = "";

                string fDate = fdate.ToString("yyyy-MM-dd");
                string tDate = tdate.ToString("yyyy-MM-dd");

                strQueryFilter = " and IM.IM_Date between ('" + fDate + "') and ('" + tDate + "') ";

                SaleRAccId = Program.oGlobal.chrg2.ToString();

                string HeaderVisible = "Y";
                HeaderVisible = "Y";

                Reports.Master.rptViewer ObjrptViewer = new Reports.Master.rptViewer();
                // The report file is fixed here, so the combo text does not affect which supplier
                // report opens.
                ObjrptViewer.ReportName = "SuppDueListNew1.rpt";

                string strHeader;
                strHeader = "From :  " + (fdate.ToShortDateString()) + "   To :  " + (tdate.ToShortDateString());

                ObjrptViewer.ReportPath = Program.oGlobal.RptPath;
                ObjrptViewer.DirectPrint = "F";

                List<AmisysItem> objParameters = new List<AmisysItem>();
                objParameters.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                objParameters.Add(new AmisysItem("StrIds", 0, StrIds, 0));
                objParameters.Add(new AmisysItem("strQueryFilter", 0, strQueryFilter, 0));
                objParameters.Add(new AmisysItem("FromDate", 0, fDate, 0));
                objParameters.Add(new AmisysItem("ToDate", 0, tDate, 0));
                objParameters.Add(new AmisysItem("SaleRAccId", 0, SaleRAccId, 0));

                ObjrptViewer.ParameterList = objParameters;
                ObjrptViewer.Show();

                // The grid is reset to unticked after the viewer opens, as in the other print
                // paths.
                chkSelectAll.Checked = false;
                for (i = 0; i < this.dataGridView1.Rows.Count; ++i)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Works like Print_SuppDueList, with AgentDueListNew1.rpt as the fixed report. It sends
        /// the same id list, date filter and SaleRAccId.
        /// </summary>
        private void Print_AgentDueList()
        {
            try
            {
                int intReccount = (this.dataGridView1.Rows.Count) - 1;
                DateTime fdate = this.amPeriod.FromDate;
                DateTime tdate = this.amPeriod.ToDate;

                int intSelCount = 0;
                long[] intIds = new long[(intReccount)];
                string StrIds = "";
                int i;

                for (i = 0; i < this.dataGridView1.Rows.Count; ++i)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long intId;
                        intId = 0;

                        if (dataGridView1.Rows[i].Visible)
                        {
                            intId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());

                            intIds[intSelCount] = intId;
                            StrIds = StrIds + intId.ToString() + ",";

                            intSelCount = intSelCount + 1;
                        }
                    }
                }

                // The id string is trimmed below only when at least one id was collected, so it is
                // never empty at that point.
                if (intSelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                StrIds = StrIds.Substring(0, StrIds.Length - 1);

                string strQueryFilter = "";
                string SaleRAccId = "";

                string fDate = fdate.ToString("yyyy-MM-dd");
                string tDate = tdate.ToString("yyyy-MM-dd");

                strQueryFilter = " and IM.IM_Date between ('" + fDate + "') and ('" + tDate + "') ";

                // The same global chrg2 value is sent here as in the customer and supplier lists.
                SaleRAccId = Program.oGlobal.chrg2.ToString();

                string HeaderVisible = "Y";
                HeaderVisible = "Y";

                Reports.Master.rptViewer ObjrptViewer = new Reports.Master.rptViewer();
                ObjrptViewer.ReportName = "AgentDueListNew1.rpt";

                string strHeader;
                strHeader = "From :  " + (fdate.ToShortDateString()) + "   To :  " + (tdate.ToShortDateString());

                ObjrptViewer.ReportPath = Program.oGlobal.RptPath;
                ObjrptViewer.DirectPrint = "F";

                List<AmisysItem> objParameters = new List<AmisysItem>();
                objParameters.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                objParameters.Add(new AmisysItem("StrIds", 0, StrIds, 0));
                objParameters.Add(new AmisysItem("strQueryFilter", 0, strQueryFilter, 0));
                objParameters.Add(new AmisysItem("FromDate", 0, fDate, 0));
                objParameters.Add(new AmisysItem("ToDate", 0, tDate, 0));
                objParameters.Add(new AmisysItem("SaleRAccId", 0, SaleRAccId, 0));

                ObjrptViewer.ParameterList = objParameters;
                ObjrptViewer.Show();

                chkSelectAll.Checked = false;
                for (i = 0; i < this.dataGridView1.Rows.Count; ++i)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints an invoice list detail in two passes. The first pass refuses the whole print if
        /// any ticked, visible row has the text "reference" in column 5. The second pass collects
        /// the ids. Only HeaderVisible and strIds1 are passed, so the period and the date filter do
        /// not reach this report.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds1 = ""; 
                int intReccount1 = (this.dataGridView1.Rows.Count) - 1;
                
                // This check pass stops before the grid's last row, while the collecting pass
                // below covers every row.
                for (int i = 0; i < intReccount1; ++i)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Column 5 is read by position, not by name, and compared
                            // case-sensitively. A null cell is skipped rather than blocking the
                            // print.
                            if (dataGridView1[5, i].Value != null)
                            {
                                // One matching row is enough to return with a warning, before any
                                // id is gathered or any tick is cleared.
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }


                DateTime fdate = this.amPeriod.FromDate;
                DateTime tdate = this.amPeriod.ToDate;

                int intSelCount1 = 0;
                // The id array is sized one below the row count, as in the other methods.
                long[] intIds1 = new long[(intReccount1)];
                
                for (int i = 0; i < this.dataGridView1.Rows.Count; ++i)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long intId = 0;

                        if (dataGridView1.Rows[i].Visible)
                        {
                            intId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            strIds1 = strIds1 + intId.ToString() + ",";

                            intIds1[intSelCount1] = intId;
                            intSelCount1 = intSelCount1 + 1;
                        }
                    }
                }

                // The same none-selected guard as the due lists, applied after the "reference"
                // check has passed.
                if (intSelCount1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }

                // "Y" is the default when neither radio button is checked. rbtnWithoutAdd is
                // tested last, so it decides the value if both are checked.
                string HeaderVisible = "Y";
                if (rbtnWithAdd.Checked)
                {
                    HeaderVisible = "Y";
                }
                if (rbtnWithoutAdd.Checked)
                {
                    HeaderVisible = "N";
                }

                Reports.Master.rptViewer ObjrptViewer = new Reports.Master.rptViewer();
                // This method names its id parameter strIds1 rather than StrIds, as
                // Print_BillWisepayment also does.
                ObjrptViewer.ReportName = "InvoiceListDetailAgencyNew.rpt";
                string strHeader;
                strHeader = "From :  " + (fdate.ToShortDateString()) + "   To :  " + (tdate.ToShortDateString());

                ObjrptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> objParameters = new List<AmisysItem>();
                objParameters.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                objParameters.Add(new AmisysItem("strIds1", 0, strIds1, 0));

                ObjrptViewer.ParameterList = objParameters;
                ObjrptViewer.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < this.dataGridView1.Rows.Count; ++i)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens BillAgainPayment1.rpt for the ticked, visible invoices. Unlike the due lists, it
        /// passes the period text as Header, an optional agent line as subHeader, and a list of
        /// bank account ids. It does not pass a date filter.
        /// </summary>
        private void Print_BillWisepayment()
        {
            try
            {
                int intReccount = (this.dataGridView1.Rows.Count) - 1;
                DateTime fdate = this.amPeriod.FromDate;
                DateTime tdate = this.amPeriod.ToDate;

                int intSelCount = 0;
                long[] intIds = new long[(intReccount)];
                string StrIds = "";
                int i;

                for (i = 0; i < this.dataGridView1.Rows.Count; ++i)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long intId;
                        intId = 0;

                        if (dataGridView1.Rows[i].Visible)
                        {
                            intId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());

                            intIds[intSelCount] = intId;
                            StrIds = StrIds + intId.ToString() + ",";

                            intSelCount = intSelCount + 1;
                        }
                    }
                }

                if (intSelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                StrIds = StrIds.Substring(0, StrIds.Length - 1);

                string HeaderVisible = "Y";               
                HeaderVisible = "Y";

                string BankAccIds = "";
                // Program.ObjAccountDL.GetIds is given the global bank group as a string and
                // returns an id string that is passed to the report unchanged.
                BankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString());

                Reports.Master.rptViewer ObjrptViewer = new Reports.Master.rptViewer();

                string subHeader = "";
                // The agent line is filled only when alstAgent has a selection with an id above
                // zero. Otherwise an empty subHeader is sent.
                if (alstAgent.SelId > 0)
                {
                    subHeader = "Agent : " + alstAgent.SelText;
                }
                
                ObjrptViewer.ReportName = "BillAgainPayment1.rpt";

                string strHeader;
                // The header uses ToShortDateString, so it follows the machine's culture, unlike
                // the fixed yyyy-MM-dd strings used in the due lists.
                strHeader = "From :  " + (fdate.ToShortDateString()) + "   To :  " + (tdate.ToShortDateString());

                ObjrptViewer.ReportPath = Program.oGlobal.RptPath;
                ObjrptViewer.DirectPrint = "F";

                List<AmisysItem> objParameters = new List<AmisysItem>();
                objParameters.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                // The ids are sent under the name strIds1, the name Print_InvoiceListdetailNew
                // uses, not StrIds.
                objParameters.Add(new AmisysItem("strIds1", 0, StrIds, 0));
                objParameters.Add(new AmisysItem("Header", 0, strHeader, 0));
                objParameters.Add(new AmisysItem("subHeader", 0, subHeader, 0));
                objParameters.Add(new AmisysItem("BankAccIds", 0, BankAccIds, 0));

                ObjrptViewer.ParameterList = objParameters;
                ObjrptViewer.Show();

                chkSelectAll.Checked = false;
                for (i = 0; i < this.dataGridView1.Rows.Count; ++i)
                {
                    this.dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// When the form closes, four global selection ids are reset to zero and a new form
        /// instance is stored in Program.frmZInvoiceList. This keeps the global reference from
        /// pointing at the closed form.
        /// </summary>
        private void frmInvoiceAgencyNKAList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new frmInvoiceAgencyNKAList();
        }

        /// <summary>
        /// Chooses a print path by exact, case-sensitive matches on the combo text. The placeholder
        /// "-----------" stops with a prompt. Any text that matches no branch falls through to
        /// Print_InvoiceList.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // strType is used only for the placeholder test. Every later branch reads
            // cmbPrintList.Text directly.
            string strType = cmbPrintList.Text.ToString();
            
            if (strType == "-----------")
            {
                MessageBox.Show("Select Report to Print");
                cmbPrintList.Focus();
                return;
                

            }
            else if (cmbPrintList.Text == "Invoice")
            {
                this.Print_Report();
            }

            else if (cmbPrintList.Text == "InvoiceNew")
            {
                this.Print_Invoice_QUERY();
            }

            else if (cmbPrintList.Text == "InvoiceList" || cmbPrintList.Text == "Invoice Detailed Report" ||
                    cmbPrintList.Text == "Invoice Detailed Report-Customer" || cmbPrintList.Text == "Invoice Detailed Report-Supplier")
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
            else if (cmbPrintList.Text == "Coverting Letter" || cmbPrintList.Text == "Coverting Letter1")
            {
                this.Invoice_ListNew();
            }
            else if (cmbPrintList.Text == "Agentwise List")
            {
                // An agent must be chosen before the agent-wise list runs, because an empty
                // SelText returns with a prompt and moves focus to the agent box.
                if (this.alstAgent.SelText == "")
                {
                    MessageBox.Show("select agent name first", "Message",
                         MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    alstAgent.Focus();
                    return;
                }

                this.Invoice_ListNew();
            }
            else if (cmbPrintList.Text == "Transport")
            {
                // The Transport list needs text in txtTransport. An empty box stops the print and
                // focuses the box.
                if (this.txtTransport.Text == "")
                {
                    MessageBox.Show("select Transport name first", "Message",
                         MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtTransport.Focus();
                    return;
                }
                this.Invoice_ListNew();
            }
            else if (cmbPrintList.Text == "Supp-DueList")
            {
                Print_SuppDueList();
            }
            else if (cmbPrintList.Text == "Cust-dueList" || cmbPrintList.Text == "Cust-dueList1")
            {
                this.Print_CustDueList();
            }

            else if (cmbPrintList.Text == "Agent-dueList")
            {
                Print_AgentDueList();
            }
            else if (this.cmbPrintList.Text == "Bills & Payments")
            {
                Print_BillWisepayment();
            }
            else if (cmbPrintList.Text == "Outstanding_Excel")
            {
                // The export needs a contact person name, because ExportInToExcel writes that name
                // into the "To," line of both sheets.
                if (txtctperson1.Text == "")
                {
                    MessageBox.Show("First, Filter by Ct.Person Name");
                    txtctperson1.Focus();
                    return;
                }
                ExportInToExcel();
            }
            else
            {
                this.Print_InvoiceList();
            }

        }

        /// <summary>
        /// Counts ticked rows up to, but not including, the grid's last row. Unlike the print
        /// paths, it does not check whether a row is visible. It sets intID and the class field
        /// intRow to the latest ticked row and returns as soon as a second one is found, so
        /// intSelRecs ends as 0, 1 or 2. With none ticked, intID keeps the caller's value. With two
        /// ticked, intID and intRow describe the second one.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int i;
                int intReccount = this.dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (i = 0; i < intReccount - 1; ++i)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());

                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // The early return lets a caller tell "exactly one" from "more than one"
                        // without scanning the rest of the grid.
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid becomes editable only while a cell in the tick-box column of a row other than
        /// the last is entered. Entering any other cell makes the whole grid read-only. For
        /// example, with 10 rows, row index 9 is always read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int currentRow = e.RowIndex;

            if (e.ColumnIndex == 0 && currentRow != (dataGridView1.Rows.Count - 1))
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

        /// <summary>
        /// txtDiscPer accepts only the digits 0 to 9 and backspace typed as key presses. Every
        /// other character, including '.' and '-', is marked handled and dropped.
        /// </summary>
        private void txtDiscPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
            {
                e.Handled = true;
                return;
            }
            else
            {
                e.Handled = false;
                return;
            }
        }

        /// <summary>
        /// Exports the outstanding amounts of the ticked, visible invoices. It copies the
        /// CtPerson_OSReport.xlsx template to a file the user names and fills it with Excel
        /// interop. OS_Detailed gets one row per invoice and OS_Aging gets one row per supplier,
        /// with a column for each month of the period. The workbook is then saved, and Excel is
        /// shut down in the finally block.
        /// </summary>
        private void ExportInToExcel()
        {
            // xlApp is declared outside the try so the finally block can quit Excel after a
            // failure. It stays null on the early returns, which all happen before Excel is
            // started.
            Excel.Application xlApp = null;
            try
            {
                int intReccount = (this.dataGridView1.Rows.Count) - 1;
                DateTime fdate = this.amPeriod.FromDate;
                DateTime tdate = this.amPeriod.ToDate;

                int intSelCount = 0;
                long[] intIds = new long[(intReccount)];
                string StrIds = "";
                int i;

                for (i = 0; i < this.dataGridView1.Rows.Count; ++i)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long intId;
                        intId = 0;

                        if (dataGridView1.Rows[i].Visible)
                        {
                            intId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());

                            intIds[intSelCount] = intId;
                            StrIds = StrIds + intId.ToString() + ",";

                            intSelCount = intSelCount + 1;
                        }
                    }
                }

                if (intSelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                StrIds = StrIds.Substring(0, StrIds.Length - 1);

                // The detail rows come from Read_outstandingForExcel, filtered by the same
                // comma-separated id string the print paths build.
                DataTable dt = new DataTable();
                Program.ObjInvoiceDL.Read_outstandingForExcel(ref dt, StrIds);
                // With no data rows, the method returns before the save dialog, so no file is
                // created.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("No Records Found");
                    return;
                }

                // RptPath is joined directly to the file name with no separator added.
                string sourcePath = Program.oGlobal.RptPath + "CtPerson_OSReport.xlsx";
                string targetPath = "";

                SaveFileDialog SaveFileDialog = new SaveFileDialog();
                if (SaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // ".xlsx" is appended to the name the dialog returns unless the name already
                    // ends with it.
                    targetPath = SaveFileDialog.FileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog.FileName : SaveFileDialog.FileName + ".xlsx";
                }
                else
                {
                    return;
                }


                // File.Copy without the overwrite argument throws when the target exists, so an
                // existing file at that path is deleted first and replaced by a fresh copy of the
                // template.
                if (System.IO.File.Exists(targetPath))
                {
                    System.IO.File.Delete(targetPath);
                    System.IO.File.Copy(sourcePath, targetPath);
                }
                else
                {
                    System.IO.File.Copy(sourcePath, targetPath);
                }

                xlApp = new Excel.Application();
                Excel.Workbooks xlWBs = xlApp.Workbooks;
                Excel.Workbook xlWB;
                object missing = System.Reflection.Missing.Value;

                // Workbooks.Open takes the path followed by fourteen optional arguments, all
                // passed as Missing.Value so Excel uses its defaults.
                xlWB = xlWBs.Open(targetPath, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                
                Excel.Worksheet xlWorksheet;
                Excel.Range xlRange;

                // The sheets are looked up by name. A template that lacks "OS_Detailed" or
                // "OS_Aging" throws, and the error is reported by the catch block.
                xlWorksheet = (Excel.Worksheet)xlWB.Worksheets["OS_Detailed"];
                // Cells on a Range are relative to that range's top-left cell. These indices match
                // sheet rows and columns only when the template's used range starts at A1.
                xlRange = xlWorksheet.UsedRange;

                xlRange.Cells[1, 1] = "To, " + txtctperson1.Text.ToString();
                xlRange.Cells[2, 1] = "Outstanding from " + fdate.ToShortDateString() + " to " + tdate.ToShortDateString();
                
                // Invoice rows start at row 5, below the two heading lines written above.
                int Rcount = 5;
                for (i = 0; i < dt.Rows.Count; i++)
                {

                    xlRange.Cells[Rcount, 1] = dt.Rows[i]["SuppName"].ToString();
                    xlRange.Cells[Rcount, 2] = dt.Rows[i]["IM_CustRefNo"].ToString();
                    // IM_Date goes through a string and back to a DateTime, then is written as
                    // dd-MMM-yy text.
                    xlRange.Cells[Rcount, 3] = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString()).ToString("dd-MMM-yy");
                    xlRange.Cells[Rcount, 4] = dt.Rows[i]["IM_Pcs"].ToString();
                    xlRange.Cells[Rcount, 5] = dt.Rows[i]["IM_GTotalAmt01"].ToString();
                    xlRange.Cells[Rcount, 6] = dt.Rows[i]["IM_GDiscAmt"].ToString();
                    xlRange.Cells[Rcount, 7] = dt.Rows[i]["IM_GST"].ToString();
                    xlRange.Cells[Rcount, 8] = dt.Rows[i]["IM_BillAmt"].ToString();
                    Rcount++;
                }

                // After the loop, Rcount is one past the last data row. The sign-off therefore
                // lands after one blank row: three invoices fill rows 5 to 7 and the "From," line
                // goes in row 9.
                xlRange.Cells[Rcount+1, 1] = "From, " + Program.oGlobal.CmpName;

                //-----------------OS_Aging-------------------------------//

                xlWorksheet = (Excel.Worksheet)xlWB.Worksheets["OS_Aging"];
                xlRange = xlWorksheet.UsedRange;

                xlRange.Cells[1, 1] = "To, " + txtctperson1.Text.ToString();
                xlRange.Cells[2, 1] = "Outstanding from " + fdate.ToShortDateString() + " to " + tdate.ToShortDateString();
                xlRange.Cells[4, 1] = "Supplier";
                int Cols = 2;
                // Moving the start to the first day of its month makes the loop produce one column
                // for each calendar month the period touches. A period that covers parts of three
                // months gets month names in columns 2 to 4 and "Total" in column 5.
                fdate = new DateTime(fdate.Year, fdate.Month, 1);
                while(fdate<= tdate)
                {
                    xlRange.Cells[4, Cols] = fdate.ToString("MMMM");
                    fdate = fdate.AddMonths(1);
                    Cols++;
                }
                // After the loop, Cols is one past the last month column, so the total sits
                // directly to the right of the months.
                xlRange.Cells[4, Cols] = "Total";
                dt = new DataTable();
                // The aging rows come from a second data-layer read with the same ids, replacing
                // the detail table.
                Program.ObjInvoiceDL.Read_outstandingAgeiningForExcel(ref dt, StrIds);
                
                // Rcount starts on the header row. The first supplier name moves it to row 5.
                Rcount = 4;
                string strName = "";
                // The running total is reset whenever the supplier name changes. This assumes rows
                // for one supplier arrive together: a name that appears again later starts a new
                // sheet row with a new total.
                double TotAmt = 0;
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    if (strName != dt.Rows[i]["SuppName"].ToString())
                    {
                        TotAmt = 0;
                        Rcount++;
                    }
                    // Col begins at 2 and is increased once for each month start from the period's
                    // first month up to the invoice date. An invoice in the period's second month
                    // raises Col to 4, so its amount goes to column 3, the second month's column.
                    int Col = 2;
                    DateTime MonthN = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    TotAmt = TotAmt + Convert.ToDouble(dt.Rows[i]["PendingAmt"].ToString());
                    // The first day of the period's start month is reloaded here because the header
                    // loop above moved fdate forward to past the end date.
                    fdate = new DateTime(this.amPeriod.FromDate.Year, this.amPeriod.FromDate.Month, 1);
                    // An invoice dated before the period's first month leaves Col at 2, which
                    // writes its amount to column 1, the supplier-name column.
                    while (fdate <= MonthN)
                    {
                        Col++;
                        fdate = fdate.AddMonths(1);
                    }

                    // Two invoices of one supplier in the same month share a cell, so the later
                    // one overwrites the earlier. Both amounts are still added to TotAmt.
                    xlRange.Cells[Rcount, Col - 1] = dt.Rows[i]["PendingAmt"].ToString();
                    // The total cell is rewritten on every row, so it ends up holding the
                    // supplier's full pending amount.
                    xlRange.Cells[Rcount, Cols] = TotAmt;
                    // A row is added to the sheet only when a new supplier name is seen. The Rcount
                    // step happens before that row's amounts are written, and the name after.
                    if (strName != dt.Rows[i]["SuppName"].ToString())
                    {
                        strName = dt.Rows[i]["SuppName"].ToString();
                        xlRange.Cells[Rcount, 1] = dt.Rows[i]["SuppName"].ToString();
                    }
                }

                // Save writes to the copied target file, so the template under RptPath stays
                // unchanged.
                xlWB.Save();
                xlWBs.Close();

                MessageBox.Show("Exported successfully");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Alerts are turned off before Quit so Excel does not stop to ask about unsaved
                // changes. This runs on success and on failure, once Excel has been started.
                if (xlApp != null)
                {
                    xlApp.DisplayAlerts = false;
                    xlApp.Quit();
                }
            }
        }
    }
}
