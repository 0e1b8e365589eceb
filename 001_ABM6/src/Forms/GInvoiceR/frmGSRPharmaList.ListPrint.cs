/*
 * Prints invoice, sales-return, sales-register and due-list reports from the invoice grid, and
 * handles the filter and city-picker events that refill that grid. Most print paths read the
 * ticked rows (column 0 holds the tick), build a comma-separated id list, and then take one of two
 * routes. The first clears and refills a report table through Program.ObjInvoiceDL and passes the
 * machine id to the report. The second passes the ids straight to a rptViewer as named parameters.
 * Where chkPrintPreview is consulted, an unticked box sends the report file directly to the
 * printer and a ticked one opens a viewer window. Most paths finish by unticking chkSelectAll and
 * writing 0 into every row's tick cell, so the next print starts from an empty selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaList : Form
    {
        /// <summary>
        /// Prints InvoiceListNew.rpt for the invoices Get_Selected_Invoices reports as selected.
        /// The report table is cleared and refilled with those ids before the report runs. If the
        /// count comes back as zero, the method warns and stops without touching the report table.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string rptFile = "";
                List<long> myItemId = new List<long>();
                DataGridViewRow SelectRow = new DataGridViewRow();
                 // CurrentRow is null when the grid has no current cell; the guard then leaves
                 // intRow holding its previous value instead of throwing.
                 SelectRow = dataGridView1.CurrentRow;
                if (SelectRow != null)
                {
                    intRow = SelectRow.Index;
                }
                string Ids;
                int iIndex = 0;
                   // The number of selected invoices comes back through iIndex, and Ids holds the
                   // list that is handed to Insert_Data_In_RptInvoice below; a count of zero or
                   // less counts as no selection.
                   Ids = Get_Selected_Invoices(ref  iIndex);

                if (iIndex <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                    // The clear runs before the insert, so the report is built only from the rows
                    // Insert_Data_In_RptInvoice adds for this selection; the returned counts in i
                    // are not checked.
                    int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Ids);
                        ABM_6.Reports.Master.rptViewerCustomer myInvoice = new ABM_6.Reports.Master.rptViewerCustomer();
                        myInvoice.ReportName = "InvoiceListNew.rpt";
                        rptFile = "InvoiceListNew.rpt";
                        myInvoice.ReportPath = Program.oGlobal.RptPath;
                        // The array has ten slots but only the first, the machine id, is filled;
                        // the same count of 3 is given to the direct-print call.
                        myInvoice.ParameterFieldCount = 3;
                        string[] myArray ={Program.oGlobal.MacId.ToString(),null,null,null,null,null,null,null,null,null};
                        // The else-if test is always true when reached, so exactly one of direct
                        // print or preview runs; Show opens the viewer without waiting for it to
                        // close.
                        if (chkPrintPreview.Checked==false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptFile, Program.oGlobal.RptPath, 3, myArray);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            myInvoice.item[0] = Program.oGlobal.MacId.ToString();
                            myInvoice.Show();
                        }

                int rows = dataGridView1.Rows.Count;
                // The reset runs after the report has been sent or shown, and it also runs when
                // the direct print returns normally; a thrown exception skips it and leaves the
                // ticks in place.
                chkSelectAll.Checked = false;
                for (i = 0; i < rows; i++)
                {
                    // Writing 0 is enough to untick a row, because Convert.ToBoolean(0) is false
                    // in the selection loops.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                // Builds "Err ~ <form name> ~ <method>() : <message> Source : <source>", shows it
                // to the user and writes the same text to the exception log; every handler in this
                // file uses this same pattern.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Previews a sales-return list for the ticked, visible rows, taking each id from column 2
        /// and passing the ids as the strIds1 report parameter rather than through the report
        /// table. This path does not read chkPrintPreview and always opens a viewer.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "";
                
                DateTime dtFrom = this.amPeriod.FromDate;
                DateTime dtTo = this.amPeriod.ToDate;

                int intRows = dataGridView1.Rows.Count - 1;
                int j = 0;
                int k = 0;
                long[] invIds = new long[intRows];
                long[] refIds = new long[intRows];
                for (int counter = 0; counter < dataGridView1.Rows.Count; counter++)
                {

                    // Convert.ToBoolean turns a null cell into false, so rows never ticked are
                    // skipped without an exception.
                    if (Convert.ToBoolean(dataGridView1[0, counter].Value))
                    {
                        long iId = 0;

                        // A ticked row hidden by filtering is left out, so only rows the user can
                        // currently see are printed.
                        if (dataGridView1.Rows[counter].Visible == true)
                        {
                            // Here the id comes from column index 2, while the other paths read
                            // the column named "IM_Id"; moving grid columns changes what this line
                            // reads.
                            iId = long.Parse(dataGridView1[2, counter].Value.ToString());
                            strIds = strIds + iId.ToString() + ",";
                            invIds[j] = iId;
                            j++;
                        }
                    }

                }
                // No ticked visible row leaves j at 0, and the method warns and returns before
                // building any report.
                if (j <= 0 && k <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    // Drops the trailing comma left by the loop, turning for example "12,15," into
                    // "12,15".
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }


                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise; the report
                // reads this text value.
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                // This list always sends PymtDaysFlag "N"; only the reference-aware list below
                // reads chkWithPymtDays.
                string pymtdaysFlag = "N";

                string reportName = "";
                reportName = "rptSalesReturnList.rpt";
                // The exact combo text "SalesReturnDetail" selects the detail report; any other
                // text keeps rptSalesReturnList.rpt.
                if (cmbPrintList.Text == "SalesReturnDetail")
                {
                    reportName = "rptSalesReturnDetailsList.rpt";

                }
                string title = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString() + "";
                ABM_6.Reports.Master.rptViewer myInvoice = new ABM_6.Reports.Master.rptViewer();

                List<AmisysItem> myItem = new List<AmisysItem>();
                // Always true at this point, because j above zero means at least one id and its
                // comma were appended.
                if (strIds.Length > 0)
                {
                    myInvoice.ReportName = reportName;
                    myInvoice.ReportPath = Program.oGlobal.RptPath;

                    // Parameters go to the viewer by name, so these names have to match the ones
                    // the report file declares.
                    myItem.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    myItem.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    myItem.Add(new AmisysItem("PymtDaysFlag", 0, pymtdaysFlag, 0));
                    string bankids = "";
                    bankids = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    myInvoice.ParameterList = myItem;
                    myInvoice.Show();
                }

                // Ticks are cleared even though the viewer stays open, which is possible because
                // the report received its ids as a parameter.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Previews an invoice, customer-wise or agent-wise summary report for the ticked, visible
        /// rows. Each row is sorted by column 5: the exact text "reference" marks a reference row,
        /// and anything else or an empty cell counts as an ordinary invoice. Both groups are handed
        /// to the viewer as id arrays, and the reference ids are also sent as the strIds1
        /// parameter.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds = "", strReferenceIds = "";

                DateTime dtFrom = this.amPeriod.FromDate;
                DateTime dtTo = this.amPeriod.ToDate;
                int intRows = dataGridView1.Rows.Count - 1;
                int j = 0, k = 0;
                // The arrays are filled from index 0 in tick order; slots not reached keep the
                // default value 0 when the arrays are passed to the viewer.
                long[] invIds = new long[intRows];
                long[] refIds = new long[intRows];

                for (int counter = 0; counter < dataGridView1.Rows.Count; counter++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, counter].Value))
                    {
                        long iId = 0;
                        if (dataGridView1.Rows[counter].Visible == true)
                        {

                            // The null check comes first so that a row with no value in column 5
                            // is treated as an ordinary invoice instead of throwing on ToString.
                            if (dataGridView1[5, counter].Value != null && dataGridView1[5, counter].Value.ToString() == "reference")
                            {
                                iId = long.Parse(dataGridView1["IM_Id", counter].Value.ToString());
                                refIds[k] = iId;
                                strReferenceIds = strReferenceIds + iId.ToString() + ",";
                                k++;
                            }
                            else
                            {
                                iId = long.Parse(dataGridView1["IM_Id", counter].Value.ToString());
                                invIds[j] = iId;
                                strIds = strIds + iId.ToString() + ",";
                                j++;

                            }
                        }
                    }

                }
                // The warning fires only when neither group received an id, so ticking only
                // reference rows is enough to print.
                if (j <= 0 && k <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strReferenceIds.Length > 0)
                {
                    strReferenceIds = strReferenceIds.Substring(0, strReferenceIds.Length - 1);
                }
                else
                {
                    // An empty group becomes "0" so the parameter is never an empty string; for
                    // example, ticking only ordinary invoices sends strIds1 as "0".
                    strReferenceIds = "0";
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "0";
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
                string pymtdaysFlag = "N";
                // PymtDaysFlag follows chkWithPymtDays, giving "Y" when it is ticked and "N"
                // otherwise.
                if (chkWithPymtDays.Checked)
                {
                    pymtdaysFlag = "Y";
                }
                else
                {
                    pymtdaysFlag = "N";
                }

                ABM_6.Reports.Master.rptViewer myInvoice = new ABM_6.Reports.Master.rptViewer();
                myInvoice.ReportName = "rptInvoiceList.rpt";
                // rptInvoiceList.rpt is the default; only the exact texts "CustomerWiseSummary"
                // and "AgentWiseSummary" switch to a summary report.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    myInvoice.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    myInvoice.ReportName = "rptAgentWiseSummary.rpt";
                }
                // The header shows the period's start and end dates in the short date format of
                // the current culture.
                string title = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString() + "";
                myInvoice.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> myItem = new List<AmisysItem>();

                myItem.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                myItem.Add(new AmisysItem("strIds1", 0, strReferenceIds, 0));
                myItem.Add(new AmisysItem("PymtDaysFlag", 0, pymtdaysFlag, 0));
                // OrderBy is always "D" here, and CurrentYear comes from Program.CurrentYear, so
                // every run of this list sends these two values unchanged.
                myItem.Add(new AmisysItem("OrderBy", 0, "D", 0));
                myItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                myItem.Add(new AmisysItem("Header", 0, title, 0));

                myInvoice.ParameterList = myItem;
                // The viewer receives the whole arrays, including the trailing zero slots, so it
                // must treat 0 as an empty entry.
                myInvoice.intid = invIds;
                myInvoice.intRefid = refIds;
                myInvoice.Show();


                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Events
        /// <summary>
        /// Prints InvoiceList.rpt or CustWiseInvoiceList.rpt through the report table. It makes two
        /// passes over the ticked, visible rows, split by whether cell 1 has a LightYellow
        /// background. Yellow rows are staged through Insert_DataFromReference_In_RptInvoice, but
        /// only when chkShowreference is ticked. The other ticked rows are staged through
        /// Insert_Data_In_RptInvoice.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                
                string rptFile = "";
                List<long> myItemId = new List<long>();
                DataGridViewRow SelectRow = new DataGridViewRow();
                SelectRow = dataGridView1.CurrentRow;
                // With no current row this reads Index on null and throws; the catch block then
                // shows and logs the error and nothing is printed.
                intRow = SelectRow.Index;

                // The report table is cleared here, before the selection is checked, so it is
                // already empty or refilled when the warning below is shown.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string Y;
                int j = 0;
                Y = "";
                if (chkShowreference.Checked)
                {
                    for (int counter = 0; counter < intRows; counter++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, counter].Value))
                        {
                            long iId = 0;
                            // Colours are compared by their ToString text, so only a cell whose
                            // style was set to the named Color.LightYellow matches; the same
                            // colour built from ARGB values produces different text and counts as
                            // an ordinary row.
                            if (dataGridView1[1, counter].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[counter].Visible == true)
                                {
                                    iId = long.Parse(dataGridView1["IM_Id", counter].Value.ToString());
                                    Y = Y + iId.ToString() + ",";
                                    // j is not reset between the two passes, so the
                                    // empty-selection check further down counts rows from both of
                                    // them.
                                    j = j + 1;
                                }
                            }
                        }
                    }
                    if (j > 0)
                    {
                        Y = Y.Substring(0, Y.Length - 1);
                        // The reference insert runs only when at least one yellow row was found,
                        // after the trailing comma has been removed.
                        i = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(Y);
                    }
                    else
                    {
                        Y = "";
                    }
                }

                // Y is cleared so the second list holds only the non-yellow rows.
                Y = "";
                for (int counter = 0; counter < intRows; counter++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, counter].Value))
                    {
                        long iId = 0;
                        // With chkShowreference unticked, yellow rows are skipped in both passes,
                        // so ticking only yellow rows leads to the "Please Select Any Record."
                        // warning.
                        if (dataGridView1[1, counter].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[counter].Visible == true)
                            {
                                iId = long.Parse(dataGridView1["IM_Id", counter].Value.ToString());
                                Y = Y + iId.ToString() + ",";
                                j = j + 1;
                            }
                        }
                    }
                }
                if (Y.Length > 0)
                {
                    Y = Y.Substring(0, Y.Length - 1);
                    i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Y);
                }
                else
                {
                    Y = "";
                }
                // This check comes after both inserts, so an empty selection still leaves the
                // report table cleared.
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                    ABM_6.Reports.Master.rptViewerCustomer myInvoice = new ABM_6.Reports.Master.rptViewerCustomer();
                    // The exact text "Cust Due List" selects InvoiceList.rpt; every other value of
                    // the combo selects CustWiseInvoiceList.rpt.
                    if (cmbPrintList.Text == "Cust Due List")
                    {
                        myInvoice.ReportName = "InvoiceList.rpt";
                        rptFile = "InvoiceList.rpt";
                    }
                    else
                    {
                        myInvoice.ReportName = "CustWiseInvoiceList.rpt";
                        rptFile = "CustWiseInvoiceList.rpt";
                    }
                    myInvoice.ReportPath = Program.oGlobal.RptPath;
                    myInvoice.ParameterFieldCount = 3;
                    string[] myArray = { Program.oGlobal.MacId.ToString(), null, null, null, null, null, null, null, null, null };
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptFile, Program.oGlobal.RptPath, 3, myArray);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        myInvoice.item[0] = Program.oGlobal.MacId.ToString();
                        myInvoice.Show();
                    }


                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Prints SalesRegister.rpt for the invoices Get_Selected_Invoices reports as selected,
        /// following the same clear, stage and print order as Print_InvoiceListOld. It also reads
        /// the company INI option and sets the Originaldup field to "Original".
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string Ids = "", rptFile = "";
                string STr;
                List<long> myItemId = new List<long>();
                DataGridViewRow SelectRow = new DataGridViewRow();
                SelectRow = dataGridView1.CurrentRow;
                // No null check is made here, so a grid without a current row throws and ends in
                // the catch block.
                intRow = SelectRow.Index;
                int iIndex = 0;
                Ids = Get_Selected_Invoices(ref   iIndex);

                if (iIndex <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int  i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    ABM6_Invoice.Defination.Invoice BObj = new ABM6_Invoice.Defination.Invoice();

                    // Reads InvTypeOption from section DBSalesRGInvoiceList of the company INI
                    // file, defaulting to an empty string when the key is missing.
                    STr = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                    // Originaldup is form state, so the "Original" value set here stays in place
                    // for any later print that reads it.
                    Originaldup = "Original";

                    // The insert runs after the clear above, so the sales register contains only
                    // this selection.
                    i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Ids);
                    ABM_6.Reports.Master.rptViewerCustomer myInvoice = new ABM_6.Reports.Master.rptViewerCustomer();
                    myInvoice.ReportName ="SalesRegister.rpt";
                    rptFile = "SalesRegister.rpt";

                        myInvoice.ReportPath = Program.oGlobal.RptPath;
                        myInvoice.ParameterFieldCount = 3;
                        string[] myArray ={Program.oGlobal.MacId.ToString(),null,null,null,null,null,null,null,null,null};
                        if (chkPrintPreview.Checked==false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptFile, Program.oGlobal.RptPath, 3, myArray);
                        }
                        else if(chkPrintPreview.Checked==true)
                        {
                            myInvoice.item[0] = Program.oGlobal.MacId.ToString();
                            myInvoice.Show();
                        }

                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Refills the grid when the sales combo changes, but only while FilterFlag is "T"; any
        /// other value leaves the grid as it is.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Previews CustomerDueList.rpt from due data staged for the chosen party and the form's
        /// period. The grid selection is not used, and chkPrintPreview is not read.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                
                long i = 0;
                string csag = "";
                
                    int r = 0;
                     r = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                     // Exactly "Customer" in cmbFilter picks code "C" and the id from alstFilter;
                     // every other value picks "A" and the id from alstagent.
                     if (cmbFilter.Text == "Customer")
                     {
                         csag = "C";
                         i = alstFilter.SelId;
                     }
                     else
                     {
                         csag = "A";
                         i = alstagent.SelId;
                     }
                     // Due data is staged for the period from amPeriod.FromDate to
                     // amPeriod.ToDate, after the clear above.
                     Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(i, csag,amPeriod.FromDate,amPeriod.ToDate );
                         ABM_6.Reports.Master.rptViewerCustomer myDueList = new ABM_6.Reports.Master.rptViewerCustomer();
                        myDueList.ReportName = "CustomerDueList.rpt";
                        myDueList.ReportPath = Program.oGlobal.RptPath;
                        myDueList.ParameterFieldCount = 3;
                        // The viewer gets only the machine id; which party and period are printed
                        // depends entirely on the staged data.
                        myDueList.item[0] = Program.oGlobal.MacId.ToString();
                        myDueList.Show();
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the grid when the paid-type combo changes, with the same FilterFlag "T"
        /// condition as the sales combo.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the same due data as btnDueList_Click, using the same customer-or-agent choice,
        /// and differs only in previewing AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            { 
                long i=0;
                string csag = "";

                int r = 0;
                r = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    csag = "C";
                    i = alstFilter.SelId;
                }
                else
                {
                    csag = "A";
                    i = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(i, csag, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer myDueList = new ABM_6.Reports.Master.rptViewerCustomer();
                myDueList.ReportName = "AgentDueList.rpt";
                myDueList.ReportPath = Program.oGlobal.RptPath;
                myDueList.ParameterFieldCount = 3;
                myDueList.item[0] = Program.oGlobal.MacId.ToString();
                myDueList.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the grid on every text change with no FilterFlag check, so the text set by the
        /// city picker also triggers a refill.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch(Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key in the city box opens a modal city picker filled from keyword group 2. The
        /// chosen item's text is copied into the box, and a Tab keystroke is then sent to move
        /// focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem item;
                ABM_6.MDI.frmList frmitem = new ABM_6.MDI.frmList();
                frmitem.strKeyCode = "City";
                frmitem.Text = "City";
                frmitem.intKeyNo = 2;
                // Only letter keys, Keys.A to Keys.Z (65 to 90), prefill the picker's search text;
                // pressing m, for example, gives "M" because KeyCode names are upper case.
                if (e.KeyValue >= Convert.ToInt32(Keys.A) && e.KeyValue <= Convert.ToInt32(Keys.Z))
                {
                    frmitem.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> ln = new List<Keyword>();
                ln = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> li = new List<AmisysItem>();
                for (int counter = 0; counter < ln.Count; counter++)
                {
                    // Each keyword becomes an AmisysItem built from its key value and its group
                    // number.
                    li.Add(new AmisysItem(ln[counter].KeyValue__Z_KeyValue, ln[counter].GrpNo__Z_GrpNo));
                }
                frmitem.Myitems = li;
                // The picker is placed relative to the gbWork group box, 710 pixels to the right
                // and 30 pixels above its location, and sized 300 by 350.
                frmitem.X_Axis = gbWork.Location.X + 710;
                frmitem.Y_Axis = gbWork.Location.Y - 30;
                frmitem.W_Width = 300;
                frmitem.H_Height = 350;
                frmitem.ShowDialog();
                // SelItem is read before Dispose so the selection is taken while the dialog object
                // is still intact.
                item = frmitem.SelItem;
                frmitem.Dispose();
                // Setting the text raises txtCity_TextChanged, which refills the grid for the
                // chosen city.
                txtCity.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints invoices through Read_InvoiceData_ToPrintNew with flag "Invoice", then unticks
        /// every row; it does not call the Read_InvoiceData_ToPrintNew1 variant below.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints each ticked invoice as an invoice, challan, transport or packing-slip document,
        /// selected by PrintFlag. It collects the IM_Id of every ticked row and clears the report
        /// table. It then inserts one set of rows per invoice, or per invoice and copy type when
        /// printing invoices, and finally runs the report files that match the flag.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string rptFile = "";
                string STR = "";
                List<long> myItemId = new List<long>();
                DataGridViewRow SelectRow = new DataGridViewRow();
                SelectRow = dataGridView1.CurrentRow;
                intRow = SelectRow.Index;

                // Unlike the list prints, this loop does not check Visible, so ticked rows hidden
                // by a filter are printed too.
                for (int counter = 0; counter < intRows; counter++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, counter].Value))
                    {
                        myItemId.Add( long.Parse(dataGridView1["IM_Id", counter].Value.ToString()));
                    }
                }
                int Iucounter = myItemId.Count;
                // An empty selection returns before the report table is cleared, so an earlier
                // staging stays in place.
                if (Iucounter == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int j = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice BObj = new ABM6_Invoice.Defination.Invoice();
                Char header = 'T';
                STR = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                // The copy-type dialog appears only for "Invoice" when the INI option is exactly
                // "T"; otherwise itemType and ReportNameInvoice keep the values they held from an
                // earlier run.
                if (PrintFlag == "Invoice")
                {
                    if (STR.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew pfrmGPurchase = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        pfrmGPurchase.ShowDialog();
                        itemType = pfrmGPurchase.item;
                        ReportNameInvoice = pfrmGPurchase.ReportNameInvoice;
                        // An empty itemType from the dialog stops the print, after the report
                        // table has already been cleared.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Every flag other than "Invoice" stages its rows under the copy type
                    // "Original".
                    Originaldup = "Original";
                }
                for (j = 0; j < Iucounter; j++)
                {
                    // Ids stays empty for every insert, so each call works from the invoice id
                    // alone.
                    string Ids = "";
                    long Invoiceid;
                    Invoiceid = long.Parse(myItemId[j].ToString());

                    // The header flag is "Y" with ChkWithAddress ticked and "N" otherwise, and it
                    // is the same for every invoice in the run.
                    if (ChkWithAddress.Checked)
                    {
                        header = 'Y';
                    }
                    else
                    {
                        header = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // One insert is made per copy type, so two invoices with three copy types
                        // give six inserts.
                        for (int v = 0; v < itemType.Length; v++)
                        {
                            Originaldup = itemType[v].ToString();
                                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Invoiceid, Originaldup, Ids, PrintFlag, header);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Invoiceid, Originaldup, Ids, PrintFlag, header);
                    }

                }
                // Always true here, because a count of zero returned earlier.
                if (Iucounter != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer myInvoice = new ABM_6.Reports.Master.rptViewerCustomer();

                    myInvoice.ReportPath = Program.oGlobal.RptPath ;
                    myInvoice.ParameterFieldCount = 3;
                    string[] myArray ={Program.oGlobal.MacId.ToString(),null,null,null,null,null,null,null,null,null};
                    // Challan and Packing Slip both use ChallanNew.rpt; Packing Slip passes a
                    // count of 2 to the direct print instead of 3.
                    if (PrintFlag == "Challan")
                    {
                        myInvoice.ReportName = "ChallanNew.rpt";
                        rptFile = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptFile, Program.oGlobal.RptPath, 3, myArray);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            myInvoice.item[0] = Program.oGlobal.MacId.ToString();
                            myInvoice.Show();
                        }

                    }
                    else if (PrintFlag == "Transport")
                    {
                        myInvoice.ReportName = "Transport.rpt"; rptFile = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptFile, Program.oGlobal.RptPath, 3, myArray);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            myInvoice.item[0] = Program.oGlobal.MacId.ToString();
                            myInvoice.Show();
                        }

                       
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        myInvoice.ReportName = "ChallanNew.rpt";
                        rptFile = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptFile, Program.oGlobal.RptPath, 2, myArray);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            myInvoice.item[0] = Program.oGlobal.MacId.ToString();
                            myInvoice.Show();
                        }
                    }
                    else
                    {
                        // Any flag not matched above, including "Invoice", prints one report per
                        // ReportNameInvoice entry, with a new viewer for each so every preview
                        // opens its own window.
                        for (int rptIndex = 0; ReportNameInvoice.Length > rptIndex; rptIndex++)
                        {
                            myInvoice = new ABM_6.Reports.Master.rptViewerCustomer();
                            myInvoice.ReportName = ReportNameInvoice[rptIndex].ToString() + ".rpt";
                            rptFile = ReportNameInvoice[rptIndex].ToString() + ".rpt";
                            myInvoice.ReportPath = Program.oGlobal.RptPath;
                            myInvoice.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                myArray[0] = Program.oGlobal.MacId.ToString();
                                // rptIndex also indexes itemType, so the two arrays are paired by
                                // position and itemType needs at least as many entries as
                                // ReportNameInvoice; myArray[1] is overwritten for each report.
                                myArray[1] = itemType[rptIndex].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptFile, Program.oGlobal.RptPath, 3, myArray);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                myInvoice.item[0] = Program.oGlobal.MacId.ToString();
                                myInvoice.item[1] = itemType[rptIndex].ToString();
                                myInvoice.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +"()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
