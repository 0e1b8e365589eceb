/*
 * Prints lists and documents for the invoices ticked in dataGridView1, and reloads that grid when
 * some filter controls change. Most print paths read the tick cell in column 0 of each row and
 * collect the ids of ticked rows into a comma-separated string. The rptViewerCustomer paths then
 * pass that string to Program.ObjInvoiceDL to stage report data, and either send the report
 * straight to the printer or show a preview, depending on chkPrintPreview. The rptViewer paths
 * instead pass the id string and some flags to the viewer as named parameters. After printing,
 * most paths untick chkSelectAll and write 0 into column 0 of every row, so the next print starts
 * with nothing selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using System.Data.SqlClient;
using ABM_6.Reports.Master;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaList1 : Form
    {
        #region ################ Invoice Print using rptViewerCustomer

        /// <summary>
        /// Prints the ticked invoices with InvoiceListNew.rpt through rptViewerCustomer.
        /// Get_Selected_Invoices returns the id string and sets RecordCount through its ref
        /// argument.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {


                int intRowCount = dataGridView1.Rows.Count;
                string Selrptfilename = "";


                List<Int64> Selids = new List<Int64>();
                DataGridViewRow dr = new DataGridViewRow();
                // Stores the current row's index in the form field intRow. If the grid has no
                // current row, dr is null and reading Index throws, so the catch below runs before
                // anything is printed.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string strSelids = "";
                int RecordCount = 0;
                // RecordCount starts at 0 and is set by Get_Selected_Invoices. A count of 0 or
                // less stops the method here with a warning, before any data call is made.
                strSelids = Get_Selected_Invoices(ref RecordCount);
                if (RecordCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }


                // The delete call runs before the insert. The insert then reuses intDelCnt for its
                // own return value, so only the insert's result is kept.
                int intDelCnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intDelCnt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strSelids);

                // Open report :
                rptViewerCustomer report = new rptViewerCustomer();
                report.ReportName = "InvoiceListNew.rpt";
                Selrptfilename = "InvoiceListNew.rpt";

                report.ReportPath = Program.oGlobal.RptPath;
                report.ParameterFieldCount = 3;

                // The array has ten slots, but only index 0 is filled, with the machine id. The
                // direct-print call below is passed 3 as its count argument.
                string[] parameterstring = new string[10];
                parameterstring[0] = Program.oGlobal.MacId.ToString();
                // With the preview box unticked, the report goes straight to the printer through
                // the static call. With it ticked, the viewer's first item gets the same machine
                // id and the window is shown.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(Selrptfilename, Program.oGlobal.RptPath, 3, parameterstring);


                }

                else if (chkPrintPreview.Checked == true)
                {
                    report.item[0] = Program.oGlobal.MacId.ToString();
                    report.Show();
                }
                int intiCnt = dataGridView1.Rows.Count;


                // chkSelectAll is unticked first. The loop then writes 0 into the tick cell of
                // every row, whether or not the row is visible.
                chkSelectAll.Checked = false;
                for (int intCnt = 0; intCnt < intiCnt; intCnt++)
                {

                    dataGridView1[0, intCnt].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is shown to the user and then written to the exception log, and
                // every handler in this class builds it the same way.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region ################ Print Invoice using ReportViewer ###########

        /// <summary>
        /// Shows the sales-return list through rptViewer, or its detail version when cmbPrintList
        /// reads SalesReturnDetail. The ticked ids are passed as the strIds1 parameter rather than
        /// staged as report rows.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strSelids = "";
                string Selrptfilename = "";
                DateTime  dtfr = amPeriod.FromDate;
                DateTime  dtto = amPeriod.ToDate;
                int intRowCount = dataGridView1.Rows.Count - 1;
                int intselectedInvoice = 0;
                int intselectedReference = 0;
                Int64[] mintselids = new Int64[intRowCount];
                Int64[] mintselRefids = new Int64[intRowCount];
                for (int tmpPrintCnt = 0; tmpPrintCnt < dataGridView1.Rows.Count; tmpPrintCnt++)
                {
                    // A row counts only when its column-0 value converts to true and the row is
                    // visible, so ticked rows hidden by filtering are never printed. A null cell
                    // converts to false. Here the id is read from column 2.
                    if (Convert.ToBoolean(dataGridView1[0, tmpPrintCnt].Value) == true)
                    {
                        Int64 id=0;

                        if (dataGridView1.Rows[tmpPrintCnt].Visible == true)
                        {
                            id = Int64.Parse(dataGridView1[2, tmpPrintCnt].Value.ToString());

                            // Each id is followed by a comma: ids 12 and 40 give "12,40,", and the
                            // trailing comma is trimmed below to give "12,40".
                            strSelids = strSelids + id.ToString() + ",";
                            mintselids[intselectedInvoice] = id;
                            intselectedInvoice++;
                        }
                    }
                }
                // intselectedReference is never raised in this method, so the check rests on
                // intselectedInvoice alone. The empty branch just lets execution fall through to
                // the rest of the method.
                if (intselectedInvoice > 0 || intselectedReference > 0)
                {


                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Trimming only when the string is non-empty avoids calling Substring with a
                // length of -1. Once the check above has passed, the string always holds at least
                // one id.
                if (strSelids.Length > 0)
                {
                    strSelids = strSelids.Substring(0, strSelids.Length - 1);
                }
                // HeaderVisible becomes Y when ChkWithAddress is ticked and N otherwise, so the Y
                // default is always overwritten.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                // The payment-days flag is fixed at N in this path. Print_InvoiceListWithRefrence
                // reads it from chkWithPymtDays instead.
                string strCheckpymtday = "N";

                // Any cmbPrintList text other than exactly SalesReturnDetail keeps the summary
                // report, because the comparison is case-sensitive.
                Selrptfilename = "rptSalesReturnList.rpt";
                if (cmbPrintList.Text == "SalesReturnDetail")
                    Selrptfilename = "rptSalesReturnDetailsList.rpt";

                    string strdatefilter = "From :  " + dtfr.ToShortDateString() + "   To :  " + dtto.ToShortDateString();
                    rptViewer rptViewerNew = new rptViewer();
                    List<AmisysItem>  ParameterList = new List<AmisysItem>();

                    // This guard always passes once the earlier selection check has passed, so the
                    // viewer is always shown when the method reaches this point.
                    if (strSelids.Length > 0)
                    {
                        rptViewerNew.ReportName = Selrptfilename;
                        rptViewerNew.ReportPath = Program.oGlobal.RptPath;
                        ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible + "" , 0));
                        // strIds1 carries all selected ids as one comma-separated string, for
                        // example "12,40", rather than one parameter per id.
                        ParameterList.Add(new AmisysItem("strIds1", 0, strSelids + "", 0));
                        ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, strCheckpymtday + "", 0));

                        string strids = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                        rptViewerNew.ParameterList = ParameterList;
                        rptViewerNew.Show();
                    }

                // Resets the selection after the viewer is shown, the same way as the other print
                // paths.
                chkSelectAll.Checked = false;
                for (int intCnt = 0; intCnt < dataGridView1.Rows.Count; intCnt++)
                {

                    dataGridView1[0, intCnt].Value = 0;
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
        /// <summary>
        /// Shows the invoice list, or a customer-wise or agent-wise summary chosen by cmbPrintList,
        /// through rptViewer. The ticked visible rows are split by whether column 5 holds the text
        /// "reference".
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strSelids = "";
                string strRefSelids = "";
                
                DateTime dtfr = amPeriod.FromDate;
                DateTime dtto = amPeriod.ToDate;
                int intRowCount = dataGridView1.Rows.Count - 1;
                int intselectedInvoice = 0;
                int intselectedReference = 0;
                Int64[] mintselids = new Int64[intRowCount];
                Int64[] mintselRefids = new Int64[intRowCount];
                for (int tmpPrintCnt = 0; tmpPrintCnt < dataGridView1.Rows.Count; tmpPrintCnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, tmpPrintCnt].Value) == true)
                    {
                        Int64 id = 0;
                        if (dataGridView1.Rows[tmpPrintCnt].Visible == true)
                        {
                            // The null test comes first, so a row with no column-5 value falls to
                            // the else branch instead of throwing. The text comparison is
                            // case-sensitive. Both branches read the id from the IM_Id column.
                            if (dataGridView1[5, tmpPrintCnt].Value != null && dataGridView1[5, tmpPrintCnt].Value.ToString() == "reference")
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", tmpPrintCnt].Value.ToString());

                                // Reference rows fill mintselRefids and are appended to strSelids,
                                // which the report receives as strIds1.
                                mintselRefids[intselectedReference] = id;
                                strSelids = strSelids + id.ToString() + ",";
                                intselectedReference++;
                            }
                            else
                            {
                                // Other rows fill mintselids and are appended to strRefSelids.
                                id = Int64.Parse(dataGridView1["IM_Id", tmpPrintCnt].Value.ToString());
                                mintselids[intselectedInvoice] = id;
                                strRefSelids = strRefSelids + id.ToString() + ",";
                                intselectedInvoice++;
                            }
                                              
                        }
                        
                    }
                }
                if (intselectedInvoice > 0 || intselectedReference > 0)
                {


                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty list becomes "0" rather than an empty string, so strIds1 always carries
                // a value. If only non-reference rows are ticked, for example, strSelids ends up
                // as "0".
                if (strSelids.Length > 0)
                {
                    strSelids = strSelids.Substring(0, strSelids.Length - 1);
                    //delete the last ","
                }
                else
                {
                    strSelids = "0";
                }

                // Same trimming and "0" fallback for the other id string. With one reference row
                // and two other rows ticked, strSelids holds one id and this string holds two.
                if (strRefSelids.Length > 0)
                {
                    strRefSelids = strRefSelids.Substring(0, strRefSelids.Length - 1);
                    //delete the last ","
                }
                else
                {
                    strRefSelids = "0";
                }
                // HeaderVisible is Y when ChkWithAddress is ticked and N otherwise.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                string strCheckpymtday = "N";
                // PymtDaysFlag follows chkWithPymtDays: Y when it is ticked and N otherwise.
                if (chkWithPymtDays.Checked == true)
                    strCheckpymtday = "Y";
                else
                    strCheckpymtday = "N";

                rptViewer rptViewerNew = new rptViewer();
                // rptInvoiceList.rpt is the default report. Only the exact texts
                // CustomerWiseSummary and AgentWiseSummary replace it.
                rptViewerNew.ReportName = "rptInvoiceList.rpt";

                if(cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptViewerNew.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptViewerNew.ReportName = "rptAgentWiseSummary.rpt";
                }

                // The header reads like "From :  <from date>   To :  <to date>", using the current
                // culture's short date format, and is passed as the Header parameter.
                string strdatefilter = "From :  " + dtfr.ToShortDateString() + "   To :  " + dtto.ToShortDateString();

                rptViewerNew.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible + "", 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, strSelids + "", 0));
                ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, strCheckpymtday + "", 0));

                // OrderBy is fixed at D, and CurrentYear is taken from Program.CurrentYear as
                // text.
                ParameterList.Add(new AmisysItem("OrderBy", 0, "D" + "", 0));
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear + "", 0));


                ParameterList.Add(new AmisysItem("Header", 0, strdatefilter + "", 0));
                rptViewerNew.ParameterList = ParameterList;
                // The viewer also receives both id arrays. Slots that no selected row filled stay
                // 0, because a new Int64 array starts zeroed.
                rptViewerNew.intid = mintselids;
                rptViewerNew.intRefid = mintselRefids;
                rptViewerNew.Show();
                chkSelectAll.Checked = false;
                for (int intCnt = 0; intCnt < dataGridView1.Rows.Count; intCnt++)
                {

                    dataGridView1[0, intCnt].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region ############# Button Events #######

        /// <summary>
        /// Stages report data for the ticked rows in two passes, reference rows first and then the
        /// rest. It then prints InvoiceList.rpt or CustWiseInvoiceList.rpt through
        /// rptViewerCustomer.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {


                int intRowCount = dataGridView1.Rows.Count;
                string Selrptfilename = "";


                List<Int64> Selids = new List<Int64>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                // The delete runs before any selection is checked, so it happens even when nothing
                // is ticked and the warning below is shown.
                int intDelCnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strSelids3 = "";
                int RecordCount = 0;

                strSelids3 = "";
                // Reference rows are recognised by the back colour of column 1. This first pass
                // runs only when chkShowreference is ticked, and it takes ticked visible rows
                // whose colour string equals LightYellow's.
                if (chkShowreference.Checked == true)
                {
                    for (int tmpPrintCnt = 0; tmpPrintCnt < intRowCount; tmpPrintCnt++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, tmpPrintCnt].Value) == true)
                        {
                            Int64 id = 0;
                            if (dataGridView1[1, tmpPrintCnt].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[tmpPrintCnt].Visible == true)
                                {
                                    id = Int64.Parse(dataGridView1["IM_Id", tmpPrintCnt].Value.ToString());
                                    strSelids3 = strSelids3 + id.ToString() + ",";
                                    RecordCount++;

                                }
                            }
                        }
                    }
                    // Reference ids go to their own insert call. When none are found, nothing is
                    // inserted for this pass.
                    if (RecordCount > 0)
                    {
                        strSelids3 = strSelids3.Substring(0, strSelids3.Length - 1);
                        intDelCnt = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strSelids3);
                    }
                    else
                    {
                        strSelids3 = "";
                    }
                }
                // strSelids3 is cleared here but RecordCount is not, so the final count covers
                // both passes. For example, two reference rows and one other row give 3.
                strSelids3 = "";
                for (int tmpPrintCnt = 0; tmpPrintCnt < intRowCount; tmpPrintCnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, tmpPrintCnt].Value) == true)
                    {
                        Int64 id = 0;
                        // The second pass takes every ticked visible row whose column-1 colour is
                        // not LightYellow, whether or not chkShowreference is ticked.
                        if (dataGridView1[1, tmpPrintCnt].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[tmpPrintCnt].Visible == true)
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", tmpPrintCnt].Value.ToString());
                                strSelids3 = strSelids3 + id.ToString() + ",";
                                RecordCount++;

                            }
                        }
                    }
                }


                // Non-reference ids are trimmed and sent to the regular insert call. When this
                // pass finds no rows, no insert runs for it.
                if (strSelids3.Length > 0)
                {
                    strSelids3 = strSelids3.Substring(0, strSelids3.Length - 1);
                    intDelCnt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strSelids3);
                }
                else
                {
                    strSelids3 = "";

                }


                // If both passes found nothing, RecordCount is 0 and the method stops here, after
                // the delete has already run.
                if (RecordCount <= 0)

                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Open report :

                
                rptViewerCustomer report = new rptViewerCustomer();

                // Only the exact text "Cust Due List" picks InvoiceList.rpt. Any other selection
                // uses the customer-wise layout.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    report.ReportName = "InvoiceList.rpt";
                    Selrptfilename = "InvoiceList.rpt";

                }
                else
                {
                    report.ReportName = "CustWiseInvoiceList.rpt";
                    Selrptfilename = "CustWiseInvoiceList.rpt";
                }


                report.ReportPath = Program.oGlobal.RptPath;
                report.ParameterFieldCount = 3;

                string[] parameterstring = new string[10];
                parameterstring[0] = Program.oGlobal.MacId.ToString();
                // The direct-print and preview branches work as in Print_InvoiceListOld: the
                // machine id goes in the first parameter slot, or in the first item of the viewer.
                if (!chkPrintPreview.Checked)
                {

                    rptViewerCustomer.MyDirect_PrintToPrinter(Selrptfilename, Program.oGlobal.RptPath, 3, parameterstring);
                    
                }

                else if (chkPrintPreview.Checked == true)
                {
                    report.item[0] = Program.oGlobal.MacId.ToString();
                    report.Show();
                }

                chkSelectAll.Checked = false;
                for (int intCnt = 0; intCnt < dataGridView1.Rows.Count; intCnt++)
                {

                    dataGridView1[0, intCnt].Value = 0;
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
        /// Prints SalesRegister.rpt for the invoices returned by Get_Selected_Invoices. It follows
        /// the same order as the other rptViewerCustomer paths: delete, insert, then print or
        /// preview.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {

                int intRowCount = dataGridView1.Rows.Count;
                string Selrptfilename = "";
                string InvTypeOption = "";

                List<Int64> Selids = new List<Int64>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string strSelids3 = "";
                int RecordCount = 0;
                strSelids3 = Get_Selected_Invoices(ref RecordCount);
                // Unlike btnInvoiceList1_Click, this method checks the selection before the
                // delete, so nothing is deleted when no row is ticked.
                if (RecordCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }

                
                int intDelCnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // get option to print Invtype in Invoice or not
                ABM6_Invoice.Defination.Invoice objInvOp = new ABM6_Invoice.Defination.Invoice();
              
                    // Reads InvTypeOption from the DBSalesRGInvoiceList section of the company INI
                    // file, with an empty default, and sets the form field Originaldup to
                    // "Original".
                    InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                    Originaldup = "Original";

                    // The insert comes after the delete above, and the report opened next reads
                    // what was staged here.
                    intDelCnt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strSelids3);

                    // Open report :
                    rptViewerCustomer report = new rptViewerCustomer();
                    report.ReportName = "SalesRegister.rpt";
                    Selrptfilename = "SalesRegister.rpt";
                    //RPT path
                    report.ReportPath = Program.oGlobal.RptPath;
                    report.ParameterFieldCount = 3;

                    string[] parameterstring = new string[10];
                    parameterstring[0] = Program.oGlobal.MacId.ToString();
                    if (!chkPrintPreview.Checked)
                    {

                        rptViewerCustomer.MyDirect_PrintToPrinter(Selrptfilename, Program.oGlobal.RptPath, 3, parameterstring);
                       
                    }

                    else if (chkPrintPreview.Checked == true)
                    {
                        report.item[0] = Program.oGlobal.MacId.ToString();
                        report.Show();
                    }

                    // Clears every tick cell once the report has been sent or shown, so the next
                    // print starts with nothing selected.
                    int intiCnt = dataGridView1.Rows.Count;


                    chkSelectAll.Checked = false;
                    for (int intCnt = 0; intCnt < intiCnt; intCnt++)
                    {

                        dataGridView1[0, intCnt].Value = 0;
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


        /// <summary>
        /// Reloads the grid when the sales selection changes, but only while the form field
        /// FilterFlag holds "T". While it holds anything else, changing the selection does not
        /// reload the grid.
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

        /// <summary>
        /// Builds a due list for one customer or one agent over the amPeriod date range. It always
        /// shows the report in preview, and it ignores both chkPrintPreview and the grid's tick
        /// cells.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string FilterTbl;
                Int64 Stfilter;
                int strx = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Only the exact text "Customer" in cmbFilter picks table code C with the id
                // chosen in alstFilter. Any other text picks code A with the id from alstagent.
                if (cmbFilter.Text == "Customer")
                {
                    FilterTbl = "C";
                    Stfilter = alstFilter.SelId;
                }

                else
                {
                    FilterTbl = "A";
                    Stfilter = alstagent.SelId;
                }

                // The staging call receives the id, the table code and both period dates, and it
                // runs after the delete call above.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Stfilter, FilterTbl, amPeriod.FromDate, amPeriod.ToDate);

                // Open report :
                rptViewerCustomer report = new rptViewerCustomer();
                report.ReportName = "CustomerDueList.rpt";

                report.ReportPath = Program.oGlobal.RptPath;
                report.ParameterFieldCount = 3;

                // Only the first item of the viewer is set, to the machine id, before the preview
                // window is shown.
                report.item[0] = Program.oGlobal.MacId.ToString();
                report.Show();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid when the paid-type selection changes, with the same FilterFlag check as
        /// cmbSales_SelectedIndexChanged.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works exactly like btnDueList_Click, except that the staged data is shown with
        /// AgentDueList.rpt. The customer-or-agent choice still follows cmbFilter.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string FilterTbl;
                Int64 Stfilter;
                int strx = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    FilterTbl = "C";
                    Stfilter = alstFilter.SelId;
                }

                else
                {
                    FilterTbl = "A";
                    Stfilter = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Stfilter, FilterTbl, amPeriod.FromDate, amPeriod.ToDate);

                // Open report :
                rptViewerCustomer report = new rptViewerCustomer();
                report.ReportName = "AgentDueList.rpt";

                report.ReportPath = Program.oGlobal.RptPath;
                report.ParameterFieldCount = 3;

                report.item[0] = Program.oGlobal.MacId.ToString();
                report.Show();


            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid on every change to txtCity, with no FilterFlag check. This includes the
        /// change made when a city is picked in txtCity_KeyDown.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                
                Fill_InviceGridView();
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal city picker on any key press in txtCity and puts the picked item's text
        /// into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem amsitem;
                MDI.frmList f1 = new MDI.frmList();

                f1.strKeyCode = "City";
                f1.Text = "City";
                f1.intKeyNo = 2;
                // Key values 65 to 90 are the letters A to Z. A letter key seeds the picker's
                // input text with that letter, so pressing M passes "M".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    f1.InputText = e.KeyCode.ToString();

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                // Loads keyword group 2, and each keyword becomes an AmisysItem built from its
                // value and its group number.
                lstKeyword = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lstAMItem = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstAMItem.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                f1.Myitems = lstAMItem;
                // Places the picker relative to gbWork, 710 pixels right of its left edge and 30
                // pixels above its top, in a 300 by 350 box.
                f1.X_Axis = gbWork.Location.X + 710;
                f1.Y_Axis = gbWork.Location.Y - 30;
                f1.W_Width = 300;
                f1.H_Height = 350;
                f1.ShowDialog();
                // SelItem is read before Dispose. Then a TAB keystroke moves focus on to the next
                // control.
                amsitem = f1.SelItem;
                f1.Dispose();
                txtCity.Text = amsitem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints with the "Invoice" flag through Read_InvoiceData_ToPrintNew, then clears every
        /// tick cell so the next print starts with nothing selected.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int intiCnt = dataGridView1.Rows.Count;


                chkSelectAll.Checked = false;
                for (int intCnt = 0; intCnt < intiCnt; intCnt++)
                {

                    dataGridView1[0, intCnt].Value = 0;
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
        /// Stages and prints invoices, challans, transport slips or packing slips for the ticked
        /// rows. PrintFlag chooses which kind.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {

                int intRowCount = dataGridView1.Rows.Count;
                string Selrptfilename = "";
                string InvTypeOption = "";

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                List<Int64> mintselids = new List<Int64>();
                // Unlike the other paths, this loop does not check whether a row is visible, so
                // ticked rows hidden by a filter are included. Ids are read from IM_Id.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        mintselids.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                      
                    }
                }
                int intCnt = mintselids.Count;

                if (intCnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
              
                // The delete runs only after at least one id has been found.
                int intDelCnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // get option to print Invtype in Invoice or not
                ABM6_Invoice.Defination.Invoice objInvOp = new ABM6_Invoice.Defination.Invoice();
                char NewRecFlag = 'T';

                InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // With the Invoice flag and InvTypeOption "T", a modal form supplies the item
                    // array of copy types and the matching ReportNameInvoice array. An empty item
                    // array ends the method with nothing inserted or printed, although the delete
                    // above has already run.
                    if (InvTypeOption.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew FrmMType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        FrmMType.ShowDialog();
                        itemType = FrmMType.item;
                        ReportNameInvoice = FrmMType.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }

                    }
                }
                else
                {
                    // Other print flags stage one copy marked Original. With the Invoice flag and
                    // any option other than "T", itemType and ReportNameInvoice keep whatever the
                    // form fields held before this call.
                    Originaldup = "Original";
                }

                for (int i = 0; i < intCnt; i++)
                {

                    string strInvoiceRef = "";
                    Int64 intInvnowithRefno = long.Parse( mintselids[i].ToString() );

                    // NewRecFlag is Y when ChkWithAddress is ticked and N otherwise, so the
                    // initial 'T' is always replaced.
                    if (ChkWithAddress.Checked == true)
                    {
                        NewRecFlag = 'Y';
                    }
                    else
                    {
                        NewRecFlag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Each invoice is staged once per copy type. For example, two invoices
                        // with two entries in itemType give four insert calls.
                        for(int j=0; j< itemType.Length;j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(intInvnowithRefno, Originaldup, strInvoiceRef ,PrintFlag,NewRecFlag );
                        }
                    }
                    else
                    {
                        // Other flags stage each invoice once, with Originaldup as set above and
                        // an empty reference string.
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(intInvnowithRefno, Originaldup, strInvoiceRef, PrintFlag, NewRecFlag);
                    }
                }

                // intCnt is at least 1 here, because the zero case returned earlier.
                if (intCnt != 0)
                {
                    rptViewerCustomer report = new rptViewerCustomer();

                    report.ReportPath = Program.oGlobal.RptPath;
                    report.ParameterFieldCount = 3;
                    string[] parameterstring = new string[10];
                    parameterstring[0] = Program.oGlobal.MacId.ToString();

                    // Challan and Packing Slip both use ChallanNew.rpt. For direct printing,
                    // Challan passes 3 as the count argument and Packing Slip passes 2.
                    if (PrintFlag == "Challan")
                    {
                        report.ReportName = "ChallanNew.rpt";
                        Selrptfilename = "ChallanNew.rpt";

                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(Selrptfilename, Program.oGlobal.RptPath, 3, parameterstring);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            report.item[0] = Program.oGlobal.MacId.ToString();
                            report.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        report.ReportName = "Transport.rpt";
                        Selrptfilename = "Transport.rpt";

                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(Selrptfilename, Program.oGlobal.RptPath, 3, parameterstring);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            report.item[0] = Program.oGlobal.MacId.ToString();
                            report.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        report.ReportName = "ChallanNew.rpt";
                        Selrptfilename = "ChallanNew.rpt";

                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(Selrptfilename, Program.oGlobal.RptPath, 2, parameterstring);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            report.item[0] = Program.oGlobal.MacId.ToString();
                            report.Show();
                        }
                    }
                    else
                    {
                        // Any other flag, including Invoice, prints one report per
                        // ReportNameInvoice entry and pairs entry j with itemType[j] as the second
                        // value. The two arrays are indexed together, so itemType needs at least
                        // as many entries as ReportNameInvoice.
                        for (int j = 0; j < ReportNameInvoice.Length; j++)
                        {
                            // A new viewer is created for each report, so each preview window
                            // holds its own report name and items.
                            report = new rptViewerCustomer();
                            report.ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            Selrptfilename = ReportNameInvoice[j].ToString() + ".rpt";
                            report.ReportPath = Program.oGlobal.RptPath;
                            report.ParameterFieldCount = 3;

                            if (!chkPrintPreview.Checked)
                            {
                                // parameterstring is reused on every pass of the loop. Slot 0
                                // keeps the machine id, and slot 1 is overwritten with the current
                                // copy type each time.
                                parameterstring[0] = Program.oGlobal.MacId.ToString();
                                parameterstring[1] = itemType[j].ToString();

                                rptViewerCustomer.MyDirect_PrintToPrinter(Selrptfilename, Program.oGlobal.RptPath, 3, parameterstring);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                report.item[0] = Program.oGlobal.MacId.ToString();
                                report.item[1] = itemType[j].ToString();
                                report.Show();
                            }
                        }
                    }
                }


            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
