/*
 * Prints and previews invoice-related reports for the rows ticked in column 0 of dataGridView1.
 * Most list paths join the ids of ticked rows into a comma-separated string. That string then goes
 * either to Program.ObjInvoiceDL, after Delete_rpt_invoice(0) is called, or straight to a
 * rptViewer as a named parameter. The rptViewerCustomer paths hand the report only
 * Program.oGlobal.MacId, so their data-layer calls must run before the report is printed or shown.
 * chkPrintPreview chooses between MyDirect_PrintToPrinter and a preview window, and most paths end
 * by unticking chkSelectAll and setting column 0 of every row back to 0. Each method catches its
 * own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
using AmisysPeriodL;
using ABM_6.Forms;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRSJNList : Form
    {
        #region private Methods

        /// <summary>
        /// Selection comes from Get_Selected_Invoices, which returns the id string and sets the
        /// count through its ref argument. A count of zero stops here with a warning before the
        /// report data is touched. Otherwise the ids are passed to Insert_Data_In_RptInvoice and
        /// InvoiceListNew.rpt is printed or previewed.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int iRowCnt = dataGridView1.Rows.Count;

                string strReportName = "";
                List<Int64> ids = new List<Int64>();
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                // Stores the current row's index in the form field intRow.
                intRow = oRow.Index + 0;
                string strIds = "";
                Int32 iRowCnt1 = 0;

                // The guard below tests the count written through ref, not the length of the
                // returned string.
                strIds = Get_Selected_Invoices(ref iRowCnt1);
                if (iRowCnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int intReturn = 0;
                // Delete_rpt_invoice(0) runs before Insert_Data_In_RptInvoice. The report is later
                // given only the machine id, so what it shows depends on these two calls running
                // in this order.
                intReturn = Program.ObjInvoiceDL.Delete_rpt_invoice((long)0);

                intReturn = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                ABM_6.Reports.Master.rptViewerCustomer frmReport = new ABM_6.Reports.Master.rptViewerCustomer();
                frmReport.ReportName = "InvoiceListNew.rpt";
                strReportName = "InvoiceListNew.rpt";
                frmReport.ReportPath = Program.oGlobal.RptPath;
                // ParameterFieldCount is 3 and direct printing is also passed 3, while only slot 0
                // of the ten-slot str array is filled.
                frmReport.ParameterFieldCount = 3;
                string[] str = new string[10];



                str[0] = Program.oGlobal.MacId.ToString();


                // When preview is off, the static MyDirect_PrintToPrinter takes the report name,
                // path, a count of 3 and str. When preview is on, the same machine id goes into
                // frmReport.item[0] and the viewer is shown. The else-if test covers exactly the
                // remaining case.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, str);
                }
                else if (chkPrintPreview.Checked)
                {
                    frmReport.item[0] = Program.oGlobal.MacId.ToString();

                    frmReport.Show();

                }
                // Writing 0 into column 0 makes Convert.ToBoolean read each row as unticked, so
                // the next print starts with no selection.
                iRowCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < iRowCnt; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // Builds "Err ~ <form name> ~ <method>() : <message> Source : <source>", shows it,
                // then writes the same text to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Reads the id from column 2 of ticked, visible rows rather than from IM_Id. It gives the
        /// joined list to a rptViewer as the named parameter strIds1 instead of going through the
        /// invoice data layer. cmbPrintList chooses between the sales-return list report and the
        /// sales-return detail report.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "";
                DateTime dtFdate = amPeriod.FromDate;
                DateTime dtTdate = amPeriod.ToDate;
                int irowcnt = dataGridView1.Rows.Count - 1;
                int rowCnt = 0;
                int rowCnt1 = 0;
                Int64[] ids = new Int64[irowcnt];
                Int64[] ids1 = new Int64[irowcnt];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A row counts only if column 0 converts to true and the row is visible, so
                    // rows hidden in the grid are skipped even when ticked. Example: visible
                    // ticked rows with ids 12 and 15 give strIds "12,15," and rowCnt 2.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 intId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intId = Int64.Parse(dataGridView1[2, i].Value.ToString());
                            strIds = strIds + intId.ToString() + ",";
                            ids[rowCnt] = intId;
                            rowCnt = rowCnt + 1;

                        }
                    }
                }
                // Only rowCnt is raised in the loop above, so this check stops the method whenever
                // no ticked, visible row was found.
                if (rowCnt <= 0 && rowCnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIds.Length > 0)
                {
                    // Drops the trailing comma, so "12,15," becomes "12,15".
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise.
                string strShowHeader = "Y";
                if (ChkWithAddress.Checked)
                {
                    strShowHeader = "Y";
                }
                else
                {
                    strShowHeader = "N";
                }

                // PymtDaysFlag is fixed to "N" here, unlike Print_InvoiceListWithRefrence, which
                // takes it from chkWithPymtDays.
                string sPymtDaysFlag = "N";
                String strReportFirst = "";
                // rptSalesReturnList.rpt is the default; only the exact cmbPrintList text
                // "SalesReturnDetail" switches to the detail report.
                strReportFirst = "rptSalesReturnList.rpt";

                if (cmbPrintList.Text == "SalesReturnDetail")
                {
                    strReportFirst = "rptSalesReturnDetailsList.rpt";
                }
                string Header1 = "From :  " + dtFdate.ToShortDateString() + "   To :  " + dtTdate.ToShortDateString();

                ABM_6.Reports.Master.rptViewer frmReport = new ABM_6.Reports.Master.rptViewer();

                List<AmisysItem> Items = new List<AmisysItem>();
                // After the guard above, strIds always holds at least one id, so this branch runs
                // whenever execution reaches it.
                if (strIds.Length > 0)
                {
                    frmReport.ReportName = strReportFirst;
                    frmReport.ReportPath = Program.oGlobal.RptPath;

                    // The report receives its values by name through the AmisysItem list:
                    // HeaderVisible, strIds1 (the joined ids) and PymtDaysFlag.
                    Items.Add(new AmisysItem("HeaderVisible", 0, strShowHeader, 0));
                    Items.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    Items.Add(new AmisysItem("PymtDaysFlag", 0, sPymtDaysFlag, 0));
                    string intIds = "";
                    intIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                    frmReport.ParameterList = Items;
                    // With WhatsApp ticked the report is loaded for sending instead of being
                    // shown; if the save dialog is cancelled nothing is loaded or sent.
                    if (chkWhatsapp.Checked == true)
                    {
                        string path = "";
                        SaveFileDialog dlgSaveFile = new SaveFileDialog();
                        dlgSaveFile.Title = "Save PDF Files";
                        if (dlgSaveFile.ShowDialog() == DialogResult.OK)
                        {
                            // ".pdf" is appended to whatever name the dialog returns, and the
                            // result becomes the viewer's FileName.
                            path = (dlgSaveFile.FileName + ".pdf");

                        }
                        else
                        {
                            return;
                        }
                        frmReport.FileName = path;

                        // In this mode the viewer gets the form field WhatsAppNo as ToNumber, and
                        // Load_Function is called instead of Show.
                        frmReport.blnwhatapp = true;
                        frmReport.ToNumber = WhatsAppNo;
                        frmReport.Load_Function();

                    }
                    else
                    {
                        frmReport.Show();
                    }



                }

                // Runs after either branch. A cancelled save dialog returns earlier, so in that
                // case the ticks stay in place.
                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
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
        /// Splits ticked, visible rows by the text in column 5. Rows reading exactly "reference" go
        /// to ids1 and strIds, and all other rows go to ids and strIds1. The named parameter
        /// strIds1 carries the reference list, and both arrays are handed to the viewer as intid
        /// and intRefid. cmbPrintList chooses the invoice list, the customer-wise summary or the
        /// agent-wise summary report.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds = "";
                string strIds1 = "";
                DateTime dtFdate = amPeriod.FromDate;
                DateTime dtTdate = amPeriod.ToDate;
                int irowcnt = dataGridView1.Rows.Count - 1;
                int rowCnt = 0, rowCnt1 = 0;
                Int64[] ids = new Int64[irowcnt];
                Int64[] ids1 = new Int64[irowcnt];
                Int64 intId = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Column 5 is null-checked before ToString, so a row with no value
                            // there is filed with the ordinary rows. Example: ticked rows 7
                            // (blank) and 9 ("reference") give ids {7}, ids1 {9}, strIds1 "7," and
                            // strIds "9,".
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                intId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ids1[rowCnt1] = intId;
                                strIds = strIds + intId.ToString() + ",";
                                rowCnt1 = rowCnt1 + 1;
                            }
                            else
                            {
                                intId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ids[rowCnt] = intId;
                                strIds1 = strIds1 + intId.ToString() + ",";
                                rowCnt = rowCnt + 1;
                            }

                        }
                    }
                }
                // The selection is empty only when neither group received a row.
                if (rowCnt <= 0 && rowCnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty list becomes "0", so the parameter is never blank. Example: with only
                // ordinary rows 7 and 11 ticked, strIds becomes "0" and strIds1 becomes "7,11".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "0";
                }
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                else
                {
                    strIds1 = "0";
                }

                string strShowHeader = "Y";
                if (ChkWithAddress.Checked)
                {
                    strShowHeader = "Y";
                }
                else
                {
                    strShowHeader = "N";
                }

                string sPymtDaysFlag = "N";
                // PymtDaysFlag follows chkWithPymtDays: "Y" when it is ticked, "N" otherwise.
                if (chkWithPymtDays.Checked)
                {
                    sPymtDaysFlag = "Y";
                }
                else
                {
                    sPymtDaysFlag = "N";
                }

                ABM_6.Reports.Master.rptViewer frmReport = new ABM_6.Reports.Master.rptViewer();
                // rptInvoiceList.rpt is the default. The exact cmbPrintList texts
                // "CustomerWiseSummary" and "AgentWiseSummary" replace it with their summary
                // reports.
                frmReport.ReportName = "rptInvoiceList.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    frmReport.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    frmReport.ReportName = "rptAgentWiseSummary.rpt";
                }

                // Both dates are formatted with ToShortDateString, so the header follows the
                // current culture's short date pattern.
                string Header = "From :  " + dtFdate.ToShortDateString() + "   To :  " + dtTdate.ToShortDateString();

                frmReport.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> Items = new List<AmisysItem>();

                Items.Add(new AmisysItem("HeaderVisible", 0, strShowHeader, 0));
                Items.Add(new AmisysItem("strIds1", 0, strIds, 0));
                Items.Add(new AmisysItem("PymtDaysFlag", 0, sPymtDaysFlag, 0));
                // OrderBy is always "D", and CurrentYear is taken from Program.CurrentYear.
                Items.Add(new AmisysItem("OrderBy", 0, "D", 0));
                Items.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                Items.Add(new AmisysItem("Header", 0, Header, 0));
                frmReport.ParameterList = Items;
                // Both arrays are Rows.Count - 1 long. Slots past the number of rows filed into
                // them keep the value 0.
                frmReport.intid = ids;
                frmReport.intRefid = ids1;

                frmReport.Show();

                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region Events
        /// <summary>
        /// Works in two passes over ticked rows, told apart by the back colour of column 1. With
        /// chkShowreference ticked, visible LightYellow rows go to
        /// Insert_DataFromReference_In_RptInvoice. The second pass always sends visible non-yellow
        /// rows to Insert_Data_In_RptInvoice. cmbPrintList then chooses InvoiceList.rpt or
        /// CustWiseInvoiceList.rpt.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int iRowCnt = dataGridView1.Rows.Count;

                string strReportName = "";
                List<Int64> ids = new List<Int64>();

                DataGridViewRow oRow = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell, so Index is read only
                // when a row is current.
                oRow = dataGridView1.CurrentRow;
                // Keeps the previous intRow when no row is current.
                intRow = oRow != null ? oRow.Index + 0 : intRow;

                // The clear runs before any selection check, so it happens even when the method
                // later warns and returns.
                int intReturn = Program.ObjInvoiceDL.Delete_rpt_invoice((long)0);
                string strIds = "";
                int rowCnt = 0;
                strIds = "";
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < iRowCnt; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            Int64 intId = 0;
                            // The match is on the text form of the Color value, so the cell must
                            // carry the named colour LightYellow for this test to succeed.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    intId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + intId.ToString() + ",";
                                    rowCnt = rowCnt + 1;

                                }
                            }
                        }
                    }


                    // Insert_DataFromReference_In_RptInvoice is called only when at least one
                    // yellow row was found. The trailing comma is removed first.
                    if (rowCnt > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        intReturn = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                // strIds is reset for the second pass but rowCnt is not, so rowCnt counts both
                // passes. Example: 2 yellow rows and 3 other rows give rowCnt 5.
                strIds = "";
                for (int i = 0; i < iRowCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 intId = 0;

                        // When chkShowreference is unticked, the first pass is skipped, and yellow
                        // rows are never collected.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                intId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + intId.ToString() + ",";
                                rowCnt = rowCnt + 1;

                            }
                        }
                    }
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    intReturn = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }

                // The check comes after both inserts, so the data layer has already been called
                // for any rows that were found.
                if (rowCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ABM_6.Reports.Master.rptViewerCustomer frmReport = new ABM_6.Reports.Master.rptViewerCustomer();
                // Only the exact text "Cust Due List" selects InvoiceList.rpt; any other choice
                // prints CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    frmReport.ReportName = "InvoiceList.rpt";
                    strReportName = "InvoiceList.rpt";
                }
                else
                {
                    frmReport.ReportName = "CustWiseInvoiceList.rpt";
                    strReportName = "CustWiseInvoiceList.rpt";
                }


                frmReport.ReportPath = Program.oGlobal.RptPath;
                frmReport.ParameterFieldCount = 3;
                string[] str = new string[10];
                str[0] = Program.oGlobal.MacId.ToString();


                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, str);
                }
                else if (chkPrintPreview.Checked)
                {
                    frmReport.item[0] = Program.oGlobal.MacId.ToString();
                    frmReport.Show();

                }
                iRowCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < iRowCnt; j++)
                {
                    dataGridView1[0, j].Value = 0;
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
        /// Follows the same sequence as Print_InvoiceListOld: Get_Selected_Invoices, the count
        /// check, clear, insert, then print or preview. It also reads the InvTypeOption key from
        /// the DBSalesRGInvoiceList section of the company INI file and sets the shared field
        /// Originaldup to "Original" before printing SalesRegister.rpt.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int iRowCnt = dataGridView1.Rows.Count;
                string strReportName = "";
                string strReportName1 = "";
                List<Int64> ids = new List<Int64>();
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                intRow = oRow.Index + 0;
                string strIds = "";
                Int32 iRowCnt1 = 0;
                strIds = Get_Selected_Invoices(ref iRowCnt1);
                if (iRowCnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int intReturn = 0;
                intReturn = Program.ObjInvoiceDL.Delete_rpt_invoice((long)0);
                ABM6_Invoice.Defination.Invoice inv = new ABM6_Invoice.Defination.Invoice();
                string invoiceType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                // Originaldup is a form field, so this value stays after the method ends and is
                // visible to Read_InvoiceData_ToPrintNew1.
                Originaldup = "Original";
                intReturn = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                ABM_6.Reports.Master.rptViewerCustomer frmReport = new ABM_6.Reports.Master.rptViewerCustomer();

                frmReport.ReportName = "SalesRegister.rpt";
                strReportName1 = "SalesRegister.rpt";

                frmReport.ReportPath = Program.oGlobal.RptPath;
                frmReport.ParameterFieldCount = 3;
                string[] str = new string[10];

                str[0] = Program.oGlobal.MacId.ToString();


                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName1, Program.oGlobal.RptPath, 3, str);
                }
                else if (chkPrintPreview.Checked)
                {
                    frmReport.item[0] = Program.oGlobal.MacId.ToString();
                    frmReport.Show();

                }
                iRowCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < iRowCnt; j++)
                {
                    dataGridView1[0, j].Value = 0;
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
        /// The grid is refilled only while the form field FilterFlag holds "T"; any other value
        /// leaves it as it is.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Ignores the grid selection. It clears the report data, then picks "C" with
        /// alstFilter.SelId when cmbFilter reads "Customer", otherwise "A" with alstagent.SelId.
        /// Those values and the period dates go to Insert_DueData_In_RptInvoiceNew, and
        /// CustomerDueList.rpt is always previewed whatever chkPrintPreview says.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string sViewBy = "";
                long Id = 0;

                int intReturn = Program.ObjInvoiceDL.Delete_rpt_invoice((long)0);
                if (cmbFilter.Text == "Customer")
                {
                    sViewBy = "C";
                    Id = alstFilter.SelId;
                }
                else
                {
                    sViewBy = "A";
                    Id = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, sViewBy, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer frmReport = new ABM_6.Reports.Master.rptViewerCustomer();
                frmReport.ReportName = "CustomerDueList.rpt";
                frmReport.ReportPath = Program.oGlobal.RptPath;
                frmReport.ParameterFieldCount = 3;
                frmReport.item[0] = Program.oGlobal.MacId.ToString();
                frmReport.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Like cmbSales_SelectedIndexChanged, this refills the grid only when FilterFlag is "T".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the report data the same way as btnDueList_Click, including the Customer or
        /// agent choice from cmbFilter, but previews AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string sViewBy = "";
                long Id = 0;

                int intReturn = Program.ObjInvoiceDL.Delete_rpt_invoice((long)0);
                if (cmbFilter.Text == "Customer")
                {
                    sViewBy = "C";
                    Id = alstFilter.SelId;
                }
                else
                {
                    sViewBy = "A";
                    Id = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, sViewBy, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer frmReport = new ABM_6.Reports.Master.rptViewerCustomer();
                frmReport.ReportName = "AgentDueList.rpt";

                frmReport.ReportPath = Program.oGlobal.RptPath;
                frmReport.ParameterFieldCount = 3;
                frmReport.item[0] = Program.oGlobal.MacId.ToString();
                frmReport.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Every text change refills the grid, with no FilterFlag check, so a city picked in
        /// txtCity_KeyDown also triggers a refill.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Any key press in txtCity opens a pick list of keyword group 2. Letter keys A to Z
        /// (KeyValue 65 to 90) pre-fill the list's input with the key name, so pressing C passes
        /// "C".
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem Select_Item;

                ABM_6.MDI.frmList oListDialog = new ABM_6.MDI.frmList();
                oListDialog.strKeyCode = "City";
                oListDialog.Text = "City";
                oListDialog.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oListDialog.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> List = new List<ABM6_Item.Keyword>();
                List = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < List.Count; i++)
                {
                    // Each list entry is built from the keyword's value text and its group number.
                    items.Add(new AmisysItem(List[i].KeyValue__Z_KeyValue.ToString(), List[i].GrpNo__Z_GrpNo));
                }

                oListDialog.Myitems = items;
                // Places the dialog relative to gbWork, 710 pixels right and 30 up, with a size of
                // 300 by 350.
                oListDialog.X_Axis = gbWork.Location.X + 710;
                oListDialog.Y_Axis = gbWork.Location.Y - 30;
                oListDialog.W_Width = 300;
                oListDialog.H_Height = 350;
                oListDialog.ShowDialog();
                // SelItem is read before Dispose. Its Text goes into txtCity, which fires
                // TextChanged, and the queued TAB then moves focus on.
                Select_Item = oListDialog.SelItem;
                oListDialog.Dispose();
                txtCity.Text = Select_Item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Calls Read_InvoiceData_ToPrintNew with "Invoice", not the Read_InvoiceData_ToPrintNew1
        /// method below, then clears every tick.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int iRowCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < iRowCnt; j++)
                {
                    dataGridView1[0, j].Value = 0;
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
        /// Collects IM_Id from ticked rows and clears the report data. For "Invoice", when the INI
        /// option is "T", it asks frmInvoiceMultiTypeNew for copy types and report names. Each
        /// invoice is then inserted into the report data, once per copy type for invoices and once
        /// otherwise. Finally it prints or previews the report chosen by PrintFlag.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int iRowCnt = dataGridView1.Rows.Count;
                string strReportName = "";
                string strReportName1 = "";
                List<Int64> ids = new List<Int64>();

                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                intRow = oRow.Index + 0;

                // Unlike the list printers, this loop does not test Visible, so ticked rows hidden
                // in the grid are included.
                for (int i = 0; i < iRowCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        ids.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }

                int x = ids.Count;
                if (x == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int intReturn = 0;

                intReturn = Program.ObjInvoiceDL.Delete_rpt_invoice((long)0);
                ABM6_Invoice.Defination.Invoice inv = new ABM6_Invoice.Defination.Invoice();

                char PrintMode = 'T';
                // strReportName1 holds the INI option value, not a report name. Only "T" opens the
                // copy-type chooser.
                strReportName1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (strReportName1.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmMultiTypeInv;
                        frmMultiTypeInv = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        frmMultiTypeInv.ShowDialog();
                        itemType = frmMultiTypeInv.item;
                        ReportNameInvoice = frmMultiTypeInv.ReportNameInvoice;
                        // An empty choice ends the method after the report data has already been
                        // cleared and before anything is inserted.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // For every flag other than "Invoice", the copy label is fixed to "Original".
                    Originaldup = "Original";
                }

                // Each invoice gets PrintMode 'Y' or 'N' from ChkWithAddress, and strorigi is
                // always empty. Example: 2 invoices with 3 chosen copy types make 6 insert calls,
                // while 2 challans make 2.
                for (int i = 0; i < x; i++)
                {
                    string strorigi = "";
                    long intInvId = long.Parse(ids[i].ToString());

                    if (ChkWithAddress.Checked)
                    {
                        PrintMode = 'Y';
                    }
                    else
                    {
                        PrintMode = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Originaldup is overwritten with each copy type in turn, so after the
                        // loop it holds the last type chosen.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(intInvId, Originaldup, strorigi, PrintFlag, PrintMode);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(intInvId, Originaldup, strorigi, PrintFlag, PrintMode);
                    }
                }

                // x is non-zero here because a zero count has already returned.
                if (x != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer frmReport = new ABM_6.Reports.Master.rptViewerCustomer();
                    frmReport.ReportPath = Program.oGlobal.RptPath;
                    frmReport.ParameterFieldCount = 3;
                    string[] str = new string[10];

                    str[0] = Program.oGlobal.MacId.ToString();

                    // "Challan" and "Packing Slip" both use ChallanNew.rpt, but Packing Slip
                    // passes 2 instead of 3 as the count to direct printing.
                    if (PrintFlag == "Challan")
                    {
                        frmReport.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";

                        if (!chkPrintPreview.Checked)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, str);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frmReport.item[0] = Program.oGlobal.MacId.ToString();
                            frmReport.Show();

                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmReport.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";


                        if (!chkPrintPreview.Checked)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, str);

                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frmReport.item[0] = Program.oGlobal.MacId.ToString();
                            frmReport.Show();

                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmReport.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";


                        if (!chkPrintPreview.Checked)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 2, str);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frmReport.item[0] = Program.oGlobal.MacId.ToString();
                            frmReport.Show();
                        }
                    }
                    else
                    {


                        // Covers "Invoice" and any unmatched flag. A fresh viewer is made for each
                        // name in ReportNameInvoice, and entry j is paired with itemType[j] as the
                        // second parameter. ReportNameInvoice therefore needs no more entries than
                        // itemType.
                        for (int j = 0; ReportNameInvoice.Length > j; j++)
                        {
                            frmReport = new ABM_6.Reports.Master.rptViewerCustomer();
                            frmReport.ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            strReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            frmReport.ReportPath = Program.oGlobal.RptPath;
                            frmReport.ParameterFieldCount = 3;


                            if (!chkPrintPreview.Checked)
                            {

                                // str is shared by all iterations; slot 1 is overwritten with the
                                // current copy type before each direct print.
                                str[0] = Program.oGlobal.MacId.ToString();
                                str[1] = itemType[j].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, str);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                frmReport.item[0] = Program.oGlobal.MacId.ToString();
                                frmReport.item[1] = itemType[j].ToString();
                                frmReport.Show();
                            }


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
        #endregion
    }
}
