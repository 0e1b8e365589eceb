/*
 * Prints invoice lists and due lists from the rows ticked in dataGridView1, and colours that grid
 * by payment state. The selection-based print methods read the tick in column 0 and keep only
 * visible rows. They collect those rows' IM_Id values into comma-separated strings. They either
 * pass the strings to a report viewer as parameters, or first load the rows into the rpt_invoice
 * table through Program.ObjInvoiceDL and give the viewer Program.oGlobal.MacId.
 * Set_Color_CalculateTotal paints cells of rows from another year LightYellow, and
 * btnInvoiceList1_Click tests that colour to route those rows to a separate insert, so the
 * colouring has to be in place before that button is used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceLump : System.Windows.Forms.Form
    {
        /// <summary>
        /// Splits the ticked, visible rows into two id lists on the text in column 5 and opens up
        /// to two report viewers. Rows reading "IO" go to strIdsWithRefrence and the report named
        /// by RefFileName. All other rows go to strIds and the report named by filename. A viewer
        /// opens only for a list that is not empty.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                // Each id is appended with a trailing comma, for example "12,15,", and the comma
                // is cut off after the loop.
                string strIds = "";
                string strIdsWithRefrence = "";

                DateTime dtpFromDate = amPeriod.FromDate;
                DateTime dtpToDate = amPeriod.ToDate;
                // The arrays are sized one less than the grid's row count. They are filled from
                // index 0 by the two counters, which also serve as the selection counts for the
                // empty-selection test below.
                int DGVRowCount = dataGridView1.Rows.Count-1;

                int iIdLastIndex = 0;
                int iRefIdLastIndex = 0;

                long[] iarrIds = new long[DGVRowCount];
                long[] iarrRefIds = new long[DGVRowCount];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 holds the tick; Convert.ToBoolean turns the stored value
                    // (true/false or 1/0) into the selection test, and the reset loop at the end
                    // writes 0 here.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long IMId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Column 5 is compared by its string value, so a null cell here throws
                            // and falls into the catch block instead of being treated as a
                            // non-"IO" row.
                            if (dataGridView1[5, i].Value.ToString() == "IO")
                            {
                                IMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIdsWithRefrence = strIdsWithRefrence + IMId.ToString() + ",";
                                iarrRefIds[iRefIdLastIndex] = IMId;
                                iRefIdLastIndex++;
                            }
                            else
                            {
                                IMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + IMId.ToString() + ",";
                                iarrIds[iIdLastIndex] = IMId;
                                iIdLastIndex++;
                            }
                        }
                    }
                }
                // Both counters at zero means nothing was both ticked and visible, so the user is
                // warned and no viewer is opened; the ticks are left as they are.
                if (iIdLastIndex == 0 && iRefIdLastIndex == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The trim runs only when at least one id was added, since Substring(0, -1) on an
                // empty string would throw.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                if (strIdsWithRefrence.Length > 0)
                {
                    strIdsWithRefrence = strIdsWithRefrence.Substring(0, strIdsWithRefrence.Length - 1);
                }



                // The initial "Y" is always overwritten by one branch or the other, so the two
                // check boxes alone decide the HeaderVisible and PymtDaysFlag values.
                String strHeaderVisible = "Y";
                if (chkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                String strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymtDaysFlag = "Y";
                }
                else
                {
                    strPymtDaysFlag = "N";
                }
                // The defaults apply when cmbPrintList.Text matches none of the branches. "Till
                // Date Cust Due List" and "AgentDueList" change only filename, so for those the
                // reference report stays OPReferenceList1.rpt.
                string filename = "";
                string RefFileName = "";
                filename = "rptInvoiceList.rpt";
                RefFileName = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    filename = "rptCustomerWiseSummary.rpt";
                    RefFileName = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    filename = "rptAgentWiseSummary.rpt";
                    RefFileName = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    filename = "rptCustDueList.rpt";
                    RefFileName = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    filename = "rptTillDateCustomerDueList.rpt";
                }

                else if (cmbPrintList.Text == "AgentDueList")
                {
                    filename = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    filename = "rptCustDueListL.rpt";
                    RefFileName = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    filename = "rptAgentWiseDueList.rpt";
                    RefFileName = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    filename = "AgentCustSummary1.rpt";
                    RefFileName = "OPAgentCustSummary1.rpt";
                }

                else if (cmbPrintList.Text == "Agent Summary")
                {
                    filename = "AgentSummary1.rpt";
                    RefFileName = "OPAgentSummary1.rpt";
                }

                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    filename = "AgentCommOutStanding.rpt";
                    RefFileName = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    filename = "CommissionBillSummary.rpt";
                    RefFileName = "CommissionBillSummary.rpt";
                }
                // Dates use the current culture's short date format, giving "From :  <from>   To :
                // <to>" with the spacing kept exactly as written.
                string header = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " + dtpToDate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer rptViewDocument = new Reports.Master.rptViewer();
                List<AmisysItem> ListItem = new List<AmisysItem>();
                // The main report gets the full parameter set, including the account ids from
                // Program.oGlobal, the bank and cash account ids, and the commission account. The
                // reference report below gets only three parameters.
                if (strIds.Length > 0)
                {
                    rptViewDocument.ReportName = filename;
                    rptViewDocument.ReportPath = Program.oGlobal.RptPath;
                    ListItem.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ListItem.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    ListItem.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                    ListItem.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    ListItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ListItem.Add(new AmisysItem("Header", 0, header, 0));
                    ListItem.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    ListItem.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    ListItem.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    ListItem.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    ListItem.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    // Todate is formatted as year-month-day with four, two and two digits. It does
                    // not depend on culture, unlike the Header text above.
                    string strTodate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    ListItem.Add(new AmisysItem("Todate", 0, strTodate.ToString(), 0));
                    // HeaderName is the same fixed text for every choice in cmbPrintList.
                    String strHeader = "CUSTOMER DUE LIST";
                    ListItem.Add(new AmisysItem("HeaderName", 0, strHeader, 0));

                    string strBankAccIds = "";
                    // The bank and cash group values are joined with a comma and passed to GetIds.
                    // Its result goes to the report unchanged as BankAccIds.
                    strBankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    ListItem.Add(new AmisysItem("BankAccIds", 0, strBankAccIds, 0));
                    ListItem.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    rptViewDocument.ParameterList = ListItem;
                    rptViewDocument.Show();
                }

                // This block builds a separate viewer and parameter list for the "IO" ids, so when
                // both lists have ids, two report windows are shown one after the other.
                if (strIdsWithRefrence.Length > 0)
                {
                    rptViewDocument = new Reports.Master.rptViewer();
                    rptViewDocument.ReportName = RefFileName;
                    rptViewDocument.ReportPath = Program.oGlobal.RptPath;
                    ListItem = new List<AmisysItem>();
                    ListItem.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ListItem.Add(new AmisysItem("strIds1", 0, strIdsWithRefrence, 0));
                    ListItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    rptViewDocument.ParameterList = ListItem;
                    rptViewDocument.Show();

                }
                // Clearing the ticks after printing means the next print starts with no selection;
                // writing 0 makes Convert.ToBoolean read the cell as unticked.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)//Select All CheckBox
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                // Builds "Err ~ <form name> ~  <method name>()  :   <message> Source : <source>"
                // in the shared LogMessage field. It shows that text and writes it to the
                // exception log; the same pattern ends every try block in this class.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a single viewer that receives both id arrays through intid and intRefid. Here rows
        /// whose column 5 reads "IO" are collected into strIds and iarrRefIds, and all other rows
        /// into strIdsWithRefrence and iarrIds. Only strIds is sent as the strIds1 parameter.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds = "";
                string strIdsWithRefrence = "";

                DateTime dtpFromDate = amPeriod.FromDate;
                DateTime dtpToDate = amPeriod.ToDate;
                int DGVRowCount = dataGridView1.Rows.Count - 1;

                int iIdLastIndex = 0;
                int iRefIdLastIndex = 0;


                // With 10 grid rows and 3 ticked non-"IO" rows, iarrIds has length 9. Entries 0 to
                // 2 hold the ids and entries 3 to 8 stay 0; the arrays go to the viewer at that
                // full length.
                long[] iarrIds = new long[DGVRowCount];
                long[] iarrRefIds = new long[DGVRowCount];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long IMId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value.ToString() == "IO")
                            {
                                IMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                iarrRefIds[iRefIdLastIndex] = IMId;
                                strIds = strIds + IMId.ToString() + ",";
                                iRefIdLastIndex++;
                            }
                            else
                            {
                                IMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                iarrIds[iIdLastIndex] = IMId;
                                strIdsWithRefrence = strIdsWithRefrence + IMId.ToString() + ",";
                                iIdLastIndex++;
                            }
                        }
                    }
                }
                if (iIdLastIndex == 0 && iRefIdLastIndex == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Unlike Print_InvoiceListNew, an empty list here becomes "0" instead of an empty
                // string. This is reached only when the other list has at least one id.
                if (strIdsWithRefrence.Length > 0)
                {
                    strIdsWithRefrence = strIdsWithRefrence.Substring(0, strIdsWithRefrence.Length - 1);
                }
                else { strIdsWithRefrence = "0"; }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                { strIds = "0"; }

                String strHeaderVisible = "Y";
                if (chkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                String strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymtDaysFlag = "Y";
                }
                else
                {
                    strPymtDaysFlag = "N";
                }

                // Only three report names are possible here: CustomerWiseSummary and
                // AgentWiseSummary have their own files, and any other cmbPrintList text uses
                // rptInvoiceList.rpt.
                ABM_6.Reports.Master.rptViewer rptViewDocument = new Reports.Master.rptViewer();
                rptViewDocument.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptViewDocument.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptViewDocument.ReportName = "rptAgentWiseSummary.rpt";
                }

                string header = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " + dtpToDate.ToShortDateString();
                rptViewDocument.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ListItem = new List<AmisysItem>();
                ListItem.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                // strIds1 carries strIds, which in this method holds the "IO" rows, or "0" when
                // none of those were ticked.
                ListItem.Add(new AmisysItem("strIds1", 0, strIds, 0));
                ListItem.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                ListItem.Add(new AmisysItem("OrderBy", 0, "D", 0));
                ListItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ListItem.Add(new AmisysItem("Header", 0, header, 0));
                rptViewDocument.ParameterList = ListItem;
                // The arrays are assigned after ParameterList and before Show, so the viewer
                // already has both when it opens.
                rptViewDocument.intid = iarrIds;
                rptViewDocument.intRefid = iarrRefIds;
                rptViewDocument.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)//Select All CheckBox
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the ticked rows into the rpt_invoice table and then prints or previews
        /// InvoiceList.rpt or CustWiseInvoiceList.rpt against Program.oGlobal.MacId. Rows whose
        /// column 1 cell is LightYellow go through Insert_DataFromReference_In_RptInvoice, and only
        /// when chkShowreference is ticked. All other ticked rows go through
        /// Insert_Data_In_RptInvoice.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {


                int x = dataGridView1.Rows.Count;
                String reportname = "";

                List<Int64> intId = new List<Int64>();
                //Get Selected Row index
                DataGridViewRow row = new DataGridViewRow();
                // CurrentRow's index is kept in the form's intRow field; with no current row,
                // reading Index throws and the catch block reports it.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                // The table is emptied before any selection check, so even when the warning below
                // is shown, earlier rpt_invoice rows are already gone.
                int flag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string strIds = "";
                int Flag = 0;
                strIds = "";

                // First pass, only when chkShowreference is ticked: collects ticked, visible rows
                // whose column 1 background is LightYellow. Set_Color_CalculateTotal gives that
                // colour to rows whose IM_Year differs from Program.CurrentYear.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < x; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long intid = 0;
                            // The colours are compared through their ToString text, so a cell
                            // whose style colour was never set reads as Empty and is not
                            // LightYellow.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + intid.ToString() + ",";
                                    Flag++;
                                }
                            }
                        }
                    }
                    // Flag counts rows from both passes. For example, three ticked rows with one
                    // LightYellow give Flag 1 after this pass, then 3 after the second, with "7"
                    // sent here and "4,9" sent below.
                    if (Flag > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        flag = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                        strIds = "";
                }

                // Second pass, always run: the non-LightYellow rows. When chkShowreference is
                // unticked, LightYellow rows are neither inserted nor counted, so ticking only
                // those rows leads to the warning.
                strIds = "";
                for (int i = 0; i < x; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + intid.ToString() + ",";
                                Flag++;
                            }
                        }
                    }
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    flag = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                    strIds = "";



                // The warning is decided on the combined count, after both inserts have already
                // run.
                if (Flag <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Reports.Master.rptViewerCustomer rptViewDocument = new Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rptViewDocument.ReportName = "InvoiceList.rpt";
                    reportname = "InvoiceList.rpt";
                }
                else
                {
                    rptViewDocument.ReportName = "CustWiseInvoiceList.rpt";
                    reportname = "CustWiseInvoiceList.rpt";
                }
                rptViewDocument.ReportPath = Program.oGlobal.RptPath;
                // Only the first entry of ParaName is filled; the same array and the count 3 go to
                // the direct-print call, while the preview path sets item[0] on the viewer
                // instead.
                rptViewDocument.ParameterFieldCount = 3;
                string[] ParaName = new string[10];
                ParaName[0] = Program.oGlobal.MacId.ToString();
                // An unticked chkPrintPreview sends the report straight to the printer through the
                // static MyDirect_PrintToPrinter. A ticked box shows the viewer window instead,
                // and the two branches together cover both states.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, ParaName);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptViewDocument.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewDocument.Show();
                }
                int NoOfRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < NoOfRows; i++)//Select All CheckBox
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends every ticked, visible row, without the "IO" split, as one id list to
        /// rptCustDueList.rpt when cmbPrintList reads "Cust Due List", or to rptCustDueListL.rpt
        /// for any other text.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int DGVRowCount = dataGridView1.Rows.Count - 1;

                DateTime dtpFromDate = amPeriod.FromDate;
                DateTime dtpToDate = amPeriod.ToDate;
                int lastIndex = 0;
                // iarrIds is filled in step with strIds but is not passed to the viewer; lastIndex
                // doubles as the selection count.
                long[] iarrIds = new long[DGVRowCount];

                string strIds = "";
                int i = 0;
                long intId;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            iarrIds[lastIndex] = intId;
                            strIds = strIds + intId.ToString() + ",";
                            lastIndex++;

                        }
                    }
                }
                if (lastIndex <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This trim needs no length check because the lastIndex test above has already
                // returned when no id was added.
                strIds = strIds.Substring(0, strIds.Length - 1);


                String strHeaderVisible = "Y";
                if (chkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                String strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymtDaysFlag = "Y";
                }
                else
                {
                    strPymtDaysFlag = "N";
                }
                ABM_6.Reports.Master.rptViewer rptViewDocument = new Reports.Master.rptViewer();
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rptViewDocument.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    rptViewDocument.ReportName = "rptCustDueListL.rpt";
                }

                string header = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " + dtpToDate.ToShortDateString();
                rptViewDocument.ReportPath = Program.oGlobal.RptPath;
                // The parameter set is a subset of Print_InvoiceListNew's main report: no year,
                // account ids or Todate, and Header is added before OrderBy.
                List<AmisysItem> ListItem = new List<AmisysItem>();
                ListItem.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                ListItem.Add(new AmisysItem("strIds1", 0, strIds, 0));
                ListItem.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                ListItem.Add(new AmisysItem("Header", 0, header, 0));
                ListItem.Add(new AmisysItem("OrderBy", 0, "D", 0));
                string strHeader = "CUSTOMER DUE LIST";
                ListItem.Add(new AmisysItem("HeaderName", 0, strHeader, 0));
                rptViewDocument.ParameterList = ListItem;
                rptViewDocument.Show();

                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)//Select All CheckBox
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints or previews SalesRegister.rpt from the rpt_invoice table. The ticked invoices are
        /// collected by Get_Selected_Invoices, which returns the id string and sets Flag through
        /// the ref argument.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {

                int x = dataGridView1.Rows.Count;
                string InvType = "";
                string reportname = "";

                List<Int64> intId = new List<Int64>();
                //Get Selected Row index
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string strIds = "";
                int Flag = 0;

                strIds = Get_Selected_Invoices(ref Flag);

                // The selection is checked before Delete_rpt_invoice runs, so an empty selection
                // leaves the table as it was, unlike btnInvoiceList1_Click.
                if (Flag <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int flag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice _InvPara = new ABM6_Invoice.Defination.Invoice();


                // InvType is read from the company INI file, section "DBSalesInvoiceList", key
                // "InvTypeOption", with an empty string as the default.
                InvType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                // Originaldup is a form field, so this leaves it at "Original" for any code that
                // reads it after this button.
                Originaldup = "Original";

                // All selected ids go through the plain insert; no LightYellow split is made here,
                // so rows from other years are loaded like any other.
                flag = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);

                Reports.Master.rptViewerCustomer rptViewDocument = new Reports.Master.rptViewerCustomer();
                rptViewDocument.ReportName = "SalesRegister.rpt";
                reportname = "SalesRegister.rpt";
                rptViewDocument.ReportPath = Program.oGlobal.RptPath;
                rptViewDocument.ParameterFieldCount = 3;
                string[] ParaName = new string[10];
                ParaName[0] = Program.oGlobal.MacId.ToString();
                // Same print-or-preview choice as btnInvoiceList1_Click, with
                // Program.oGlobal.MacId passed in the first slot either way.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, ParaName);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptViewDocument.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewDocument.Show();
                }
                int NoOfRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < NoOfRows; i++)//Select All CheckBox
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// FilterFlag gates the refill; while it holds anything other than "T", changing cmbSales
        /// leaves the grid unchanged.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T") { Fill_InviceGridView(); }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a due list for one account over the amPeriod range and previews
        /// CustomerDueList.rpt. This runs without any grid selection.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string pType = "";
                Int64 paccid = 0;

                int intProc = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // A customer picked in alstFilter wins. Otherwise the agent from alstagent is used
                // with type "A", even when its SelId is 0.
                if (alstFilter.SelId > 0)
                {
                    pType = "C";
                    paccid = alstFilter.SelId;
                }
                else
                {
                    pType = "A";
                    paccid = alstagent.SelId;
                }
                // The rpt_invoice table was emptied just above, so the report sees only the rows
                // this call inserts.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(paccid, pType, amPeriod.FromDate, amPeriod.ToDate);

                Reports.Master.rptViewerCustomer rptViewDocument = new Reports.Master.rptViewerCustomer();
                rptViewDocument.ReportName = "CustomerDueList.rpt";

                rptViewDocument.ReportPath = Program.oGlobal.RptPath;
                rptViewDocument.ParameterFieldCount = 3;
                // Only item[0] is set although ParameterFieldCount is 3; the report gets
                // Program.oGlobal.MacId in that slot.
                rptViewDocument.item[0] = Program.oGlobal.MacId.ToString();
                rptViewDocument.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills the grid on a change of paid type, gated by FilterFlag in the same way as
        /// cmbSales.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T") { Fill_InviceGridView(); }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Colours each data row by payment state and fills DueDays for unpaid rows. Every row
        /// except the last is processed; the last row gets the program-wide last-row colours
        /// instead. Cell-level colours set later in an iteration override the row default and
        /// earlier cell colours on the same cells.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop bound already stops before the last row, so the break inside never
                // fires for any i the loop reaches.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 == i)
                    {
                        break;
                    }
                    // A Cash row gets PendingAmt "0.00", which makes the zero-pending test below
                    // true. Cash rows therefore always take the paid branch and never get DueDays.
                    if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                        dataGridView1["PendingAmt", i].Value = "0.00";
                    }
                    // Day counts use whole days from IM_Date to now. For example, an invoice 40
                    // days old with IM_PymtDays 30 gives 10 when chkWithPymtDays is ticked, and 40
                    // when it is not. At 25 days old with the box ticked, days stays 0.
                    TimeSpan spnDays = System.DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                    int days = 0;
                    if (chkWithPymtDays.Checked)
                    {
                        if (spnDays.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                        {
                            days = spnDays.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                        }
                    }
                    else
                    { days = spnDays.Days; }
                    // Paid rows are light green. The AgentName cell turns green when IM_Id equals
                    // IT_RefId; otherwise it turns yellow-green when IM_CommAmt holds a value
                    // above 0. An empty or null commission leaves that cell as is.
                    if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) == 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;

                        if (dataGridView1["IM_Id", i].Value.ToString() == dataGridView1["IT_RefId", i].Value.ToString())
                        {
                            dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor = Color.Green;
                        }
                        else if ((dataGridView1["IM_CommAmt", i].Value != null) && (dataGridView1["IM_CommAmt", i].Value.ToString() != ""))
                        {
                            if (Convert.ToDouble(dataGridView1["IM_CommAmt", i].Value) > 0)
                            {
                                dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor = Color.YellowGreen;
                            }
                        }
                    }
                    else
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value) < Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value))//partial payment
                    {
                        // PendingAmt above 0 but below IM_BillAmt is a partial payment, shown
                        // light blue. A PendingAmt equal to or above IM_BillAmt falls to the light
                        // pink branch; both write the computed days into DueDays.
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                        dataGridView1["DueDays", i].Value = days.ToString();
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                        dataGridView1["DueDays", i].Value = days.ToString();
                    }
                    // A positive IM_GrAmt paints cells 0 to 7 dark blue with white text. This is a
                    // cell style, so it shows over the row's background colour set above.
                    if (Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value) > 0)
                    {
                        dataGridView1.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[3].Style.BackColor = System.Drawing.Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[5].Style.BackColor = System.Drawing.Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.DarkBlue;

                        dataGridView1.Rows[i].Cells[0].Style.ForeColor = System.Drawing.Color.White;
                        dataGridView1.Rows[i].Cells[1].Style.ForeColor = System.Drawing.Color.White;
                        dataGridView1.Rows[i].Cells[2].Style.ForeColor = System.Drawing.Color.White;
                        dataGridView1.Rows[i].Cells[3].Style.ForeColor = System.Drawing.Color.White;
                        dataGridView1.Rows[i].Cells[4].Style.ForeColor = System.Drawing.Color.White;
                        dataGridView1.Rows[i].Cells[5].Style.ForeColor = System.Drawing.Color.White;
                        dataGridView1.Rows[i].Cells[6].Style.ForeColor = System.Drawing.Color.White;
                        dataGridView1.Rows[i].Cells[7].Style.ForeColor = System.Drawing.Color.White;
                    }
                    // Rows from a year other than Program.CurrentYear get LightYellow in cells 0,
                    // 1, 3 and 4. This runs after the dark blue step, so those cells end up yellow
                    // with white text when both apply. Cell 1's colour is the marker
                    // btnInvoiceList1_Click tests.
                    if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                    {
                        dataGridView1[0, i].Style.BackColor = System.Drawing.Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = System.Drawing.Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = System.Drawing.Color.LightYellow;
                        dataGridView1[4, i].Style.BackColor = System.Drawing.Color.LightYellow;
                    }
                }
                dataGridView1.Focus();
                // The last grid row is styled from Program's last-row colours; with an empty grid,
                // Rows[-1] throws and the catch block reports it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same flow as btnDueList_Click, choosing a customer or an agent and loading rpt_invoice
        /// for the period, but it previews AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string pType = "";
                Int64 paccid = 0;

                int intProc = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (alstFilter.SelId > 0)
                {
                    pType = "C";
                    paccid = alstFilter.SelId;
                }
                else
                {
                    pType = "A";
                    paccid = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(paccid, pType, amPeriod.FromDate, amPeriod.ToDate);

                Reports.Master.rptViewerCustomer rptViewDocument = new Reports.Master.rptViewerCustomer();
                rptViewDocument.ReportName = "AgentDueList.rpt";

                rptViewDocument.ReportPath = Program.oGlobal.RptPath;
                rptViewDocument.ParameterFieldCount = 3;
                rptViewDocument.item[0] = Program.oGlobal.MacId.ToString();
                rptViewDocument.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every change to the city text refills the grid, with no FilterFlag check, including the
        /// change made when txtCity_KeyDown sets a picked city.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in txtCity opens the City picker dialog. A letter key, codes 65 to 90
        /// for A to Z, is passed in as the picker's starting text.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oItem;
                MDI.frmList oList = new MDI.frmList();
                oList.strKeyCode = "City";
                oList.Text = "City";
                oList.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lstKeyword1 = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstKeyword1.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                oList.Myitems = lstKeyword1;
                // The picker is placed relative to gbWork: 710 pixels right of its left edge and
                // 30 pixels above its top, at 300 by 350.
                oList.X_Axis = this.gbWork.Location.X + 710;
                oList.Y_Axis = this.gbWork.Location.Y - 30;
                oList.W_Width = 300;
                oList.H_Height = 350;
                oList.ShowDialog();
                oItem = oList.SelItem;
                // The picked item's Text replaces the box contents, which raises TextChanged. The
                // Tab keystroke then moves focus on to the next control.
                txtCity.Text = oItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
