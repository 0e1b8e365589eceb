/*
 * Turns the rows ticked in dataGridView1 into invoice ids and then shows or prints a .rpt report
 * from Program.oGlobal.RptPath. Some methods hand the ids to Program.ObjInvoiceDL calls and pass
 * only MacId to an rptViewerCustomer. Others pass the ids straight to an rptViewer as named
 * parameters. Column 0 holds the tick, and the id comes from column 2 or the "IM_Id" column; most
 * loops skip hidden rows. When chkPrintPreview is unchecked the report goes to
 * MyDirect_PrintToPrinter, otherwise a viewer window opens. The list printers then untick every
 * row, and every non-empty method shows and logs any exception through Program.oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ABM_6.MDI;
using Weldano;
using ABM_6.Reports;
using ABM_6.Reports.Master;
using ClassLibrary1;
using ObbeNix;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRSJNList1 : Form
    {
        /// <summary>
        /// Gets the selected ids and their count from Get_Selected_Invoices. It hands the ids to
        /// ObjInvoiceDL and prints InvoiceListNew.rpt. The only value the report receives is MacId,
        /// so the selection reaches it only through the Delete_rpt_invoice and
        /// Insert_Data_In_RptInvoice calls made just before.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
            int TotalRows = dataGridView1.Rows.Count;
            string strInvIds = "";
            List<Int64> intInvIds = new List<Int64>();
            DataGridViewRow row = new DataGridViewRow();
            // The freshly built row object is replaced by CurrentRow, and its index is stored in
            // the form field intRow.
            row = dataGridView1.CurrentRow;
            intRow = row.Index;
                string strIds = "";
                int intCount = 0;
                // intCount comes back through the ref argument, and the check below uses that
                // count rather than the length of the returned string.
                strIds = Get_Selected_Invoices(ref intCount);
                if (intCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Delete_rpt_invoice(0) runs before Insert_Data_In_RptInvoice with the id string.
                // Both run only after the selection check has passed, so nothing is sent when no
                // row is ticked.
                int newId = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                newId = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                
                ABM_6.Reports.Master.rptViewerCustomer objRevenue = new ABM_6.Reports.Master.rptViewerCustomer();
                objRevenue.ReportName = "InvoiceListNew.rpt";
                // From here on strInvIds holds the report file name, not ids; it is the name given
                // to MyDirect_PrintToPrinter.
                strInvIds = "InvoiceListNew.rpt";
                objRevenue.ReportPath = Program.oGlobal.RptPath;
                // The value 3 is both the viewer's ParameterFieldCount and the count passed to the
                // direct print call. Only index 0 of the ten-slot test array is filled.
                objRevenue.ParameterFieldCount = 3;
                string[] test = new string[10];
                test[0] = Program.oGlobal.MacId.ToString();       
           
                // Exactly one branch runs, because the second test is the negation of the first.
                // Direct printing uses the static method and never shows objRevenue. Preview fills
                // item[0] and opens the window.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvIds, Program.oGlobal.RptPath, 3, test);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objRevenue.item[0] = Program.oGlobal.MacId.ToString();
                    objRevenue.Show();
                }
                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                // Writing 0 unticks the row, because Convert.ToBoolean(0) is false in the
                // selection loops. Example: three ticked rows all read false on the next scan.
                for (int i = 0; i < intRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
           
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma list from column 2 of each ticked, visible row without staging through
        /// ObjInvoiceDL. It opens rptSalesReturnList.rpt, or rptSalesReturnDetailsList.rpt when
        /// cmbPrintList reads exactly "SalesReturnDetail". The list is passed as the strIds1
        /// parameter together with HeaderVisible and PymtDaysFlag.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strInvIds = "";
                DateTime objFromdate = amPeriod.FromDate;
                DateTime objTodate = amPeriod.ToDate;
                int TotalRecords = dataGridView1.Rows.Count - 1;
                int invCount = 0;
                int intPaidCount = 0;
                long[] intInvIds = new long[TotalRecords];
                long[] intPaidIds = new long[TotalRecords];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        // A ticked check cell converts to true. A cell reset to 0 converts to
                        // false, so rows cleared by an earlier print are not picked up.
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long intInvId = 0;
                            // Rows hidden by the grid filter are ignored even when ticked, so only
                            // what the user can see is printed.
                            if (dataGridView1.Rows[i].Visible)
                            {
                                intInvId = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                // Each id is followed by a comma that is trimmed after the loop.
                                // Example: ticked visible rows with ids 12 and 40 give "12,40,"
                                // and then "12,40".
                                strInvIds += intInvId.ToString() + ",";
                                intInvIds[invCount] = intInvId;
                                invCount++;
                            }
                        }
                    }
                    // The empty branch lets the method continue. Otherwise, when no visible ticked
                    // row was found, the else branch warns and returns before any report is built.
                    if (invCount > 0 || intPaidCount > 0)
                    {
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        return;
                    }
                    if (strInvIds.Length > 0)
                    {
                        strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                    }
                string strPymt = "Y";
                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise.
                if (ChkWithAddress.Checked)
                {
                    strPymt = "Y";
                }
                else
                {
                    strPymt = "N";
                }

                // PymtDaysFlag is fixed at "N" here. Print_InvoiceListWithRefrence takes it from
                // chkWithPymtDays instead.
                string strPrint = "N";
                string strReportName = "";
                strReportName = "rptSalesReturnList.rpt";
                // The comparison is exact and case-sensitive; any other text in cmbPrintList keeps
                // rptSalesReturnList.rpt.
                if (cmbPrintList.Text == "SalesReturnDetail")
                {
                    strReportName = "rptSalesReturnDetailsList.rpt";
                }
                    string strPeriod = "From :  " + objFromdate.ToShortDateString() + "   To :  " + objTodate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer objPymt = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> item = new List<AmisysItem>();
                // The report only opens when the id string is not empty.
                if (strInvIds.Length > 0)
                {
                    objPymt.ReportName = strReportName;
                    objPymt.ReportPath = Program.oGlobal.RptPath;
                    item.Add(new AmisysItem("HeaderVisible", 0, strPymt, 0));
                    item.Add(new AmisysItem("strIds1", 0, strInvIds, 0));
                    item.Add(new AmisysItem("PymtDaysFlag", 0, strPrint, 0));
                    string strOrderIds = "";
                    strOrderIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    // ParameterList must be assigned before Show so the viewer receives all three
                    // parameters.
                    objPymt.ParameterList = item;
                    objPymt.Show();
                }
                // The ticks are cleared after the viewer has been shown.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits the ticked, visible rows in two. Rows whose column 5 reads "reference" are kept
        /// apart from all other rows, and both groups take their id from the "IM_Id" column. The
        /// reference ids go to the strIds1 parameter, while both groups also reach the viewer as
        /// arrays through intid and intRefid. The report is rptInvoiceList.rpt unless cmbPrintList
        /// names one of the two summary reports.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string RefIds = "";
                string strInvIds = "";
                DateTime objFromdate = amPeriod.FromDate;
                DateTime objTodate = amPeriod.ToDate;
                int TotalRecords = dataGridView1.Rows.Count - 1;
                int invCount = 0;
                int RefCount = 0;
                long[] intInvIds = new long[TotalRecords];
                long[] intRefIds = new long[TotalRecords];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intInvId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The null test comes first because calling ToString on an empty cell
                            // value would throw. The match is exact, so "Reference" counts as an
                            // ordinary invoice row.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                intInvId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intRefIds[RefCount] = intInvId;
                                RefIds += intInvId.ToString() + ",";
                                RefCount++;
                            }
                            else
                            {
                                intInvId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intInvIds[invCount] = intInvId;
                                strInvIds += intInvId.ToString() + ",";
                                invCount++;
                            }
                        }
                    }
                }
                // The method goes on when either group has at least one id, so a selection of only
                // reference rows, or only ordinary rows, is enough.
                if (invCount > 0 || RefCount > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }
                // An empty list becomes "0" instead of an empty string. Example: ticked reference
                // rows 8 and 9 with no other rows give RefIds "8,9" and strInvIds "0".
                if (RefIds.Length > 0)
                {
                    RefIds = RefIds.Substring(0, RefIds.Length - 1);
                }
                else
                {
                    RefIds = "0";
                }
                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                }
                else
                {
                    strInvIds = "0";
                }
                string strPymt = "Y";
                if (ChkWithAddress.Checked)
                {
                    strPymt = "Y";
                }
                else
                {
                    strPymt = "N";
                }

                // PymtDaysFlag follows chkWithPymtDays as "Y" or "N".
                string PymtDays = "N";
                if (chkWithPymtDays.Checked)
                {
                    PymtDays = "Y";
                }
                else
                {
                    PymtDays = "N";
                }
                ABM_6.Reports.Master.rptViewer objPymt = new ABM_6.Reports.Master.rptViewer();
                objPymt.ReportName = "rptInvoiceList.rpt";
                // Only the exact texts "CustomerWiseSummary" and "AgentWiseSummary" change the
                // report; everything else keeps rptInvoiceList.rpt.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    objPymt.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    objPymt.ReportName = "rptAgentWiseSummary.rpt";
                }
                // The period text uses ToShortDateString, so its date format follows the current
                // culture. It is passed as the Header parameter.
                string strPeriod = "From :  " + objFromdate.ToShortDateString() + "   To :  " + objTodate.ToShortDateString();
                objPymt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, strPymt, 0));
                // strIds1 carries only the reference ids. The ordinary ids in strInvIds are not
                // among the parameters and reach the viewer only through the intid array.
                item.Add(new AmisysItem("strIds1", 0, RefIds, 0));
                item.Add(new AmisysItem("PymtDaysFlag", 0, PymtDays, 0));
                // OrderBy is always "D", and CurrentYear comes from Program.CurrentYear.
                item.Add(new AmisysItem("OrderBy", 0, "D", 0));
                item.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                item.Add(new AmisysItem("Header", 0, strPeriod, 0));
                objPymt.ParameterList = item;
                // The arrays are passed whole. Slots beyond invCount or RefCount keep the default
                // 0 that new long[] gives them.
                objPymt.intid = intInvIds;
                objPymt.intRefid = intRefIds;
                objPymt.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Calls Delete_rpt_invoice(0) first, then sends the ticked, visible rows in two groups by
        /// the back colour of column 1. LightYellow rows go to
        /// Insert_DataFromReference_In_RptInvoice, and only when chkShowreference is ticked. All
        /// other rows go to Insert_Data_In_RptInvoice. The report is InvoiceList.rpt or
        /// CustWiseInvoiceList.rpt, with MacId as its only value.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
            int TotalRows = dataGridView1.Rows.Count;
            string strInvIds = "";
            List<Int64> intInvIds = new List<Int64>();
            DataGridViewRow row = new DataGridViewRow();
            row = dataGridView1.CurrentRow;
            intRow = row.Index;
                // This delete runs before the selection is checked. An empty selection therefore
                // still calls Delete_rpt_invoice before the warning appears.
                int newId = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string strIds = "";
                int intCount = 0;
                strIds = "";
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < TotalRows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long IM_Id = 0;
                            // Colours are compared through ToString. Only a cell styled with the
                            // named Color.LightYellow gives the same "Color [LightYellow]" text;
                            // an equal colour built from ARGB values prints its components and
                            // does not match.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    IM_Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds += IM_Id.ToString() + ",";
                                    intCount++;
                                }
                            }
                        }
                    }
                    // The trailing comma is trimmed only when at least one yellow row was found,
                    // and only then is the reference insert called.
                    if (intCount > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        newId = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds); 
                    }
                    else
                    { 
                        strIds = "";
                    }
                }
                // strIds is emptied so the second pass does not send the reference ids again.
                strIds = "";
                for (int i = 0; i < TotalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long IM_Id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                IM_Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds += IM_Id.ToString() + ",";
                                // intCount is not reset between the two passes. The later check
                                // counts both groups, but yellow rows add to it only when
                                // chkShowreference is ticked.
                                intCount++;
                            }
                        }
                    }
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    newId = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }

                // The count check comes after both inserts. With nothing counted, the method warns
                // and returns without opening a report.
                if (intCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
               
                ABM_6.Reports.Master.rptViewerCustomer objRevenue = new ABM_6.Reports.Master.rptViewerCustomer();
                // Only the exact text "Cust Due List" selects InvoiceList.rpt; any other choice
                // prints CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    objRevenue.ReportName = "InvoiceList.rpt";
                    strInvIds = "InvoiceList.rpt";
                }
                else
                {
                    objRevenue.ReportName = "CustWiseInvoiceList.rpt";
                    strInvIds = "CustWiseInvoiceList.rpt";
                }
                objRevenue.ReportPath = Program.oGlobal.RptPath;
                objRevenue.ParameterFieldCount = 3;
                string[] test = new string[10];
                test[0] = Program.oGlobal.MacId.ToString();            
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvIds, Program.oGlobal.RptPath, 3, test);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objRevenue.item[0] = Program.oGlobal.MacId.ToString();
                    objRevenue.Show();
                }
               
                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same sequence as Print_InvoiceListOld, but for SalesRegister.rpt.
        /// Get_Selected_Invoices supplies the ids and count, the method returns on zero, and then
        /// runs Delete_rpt_invoice and Insert_Data_In_RptInvoice. The report is printed or
        /// previewed with MacId only, and the grid is unticked afterwards.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
            int TotalRows = dataGridView1.Rows.Count;
            string strInvIds = "";
                string Strdup = "";
            List<Int64> intInvIds = new List<Int64>();
            DataGridViewRow row = new DataGridViewRow();
            row = dataGridView1.CurrentRow;
            intRow = row.Index;
                string strIds = "";
                int intCount = 0;
                strIds = Get_Selected_Invoices(ref intCount);
                if (intCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int newId = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objLogInvoice = new ABM6_Invoice.Defination.Invoice();

                // INIRead is given CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption" and an
                // empty string. Its result goes into Strdup, and the shared field Originaldup is
                // set to "Original".
                Strdup = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
               
                newId = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
               
                ABM_6.Reports.Master.rptViewerCustomer objRevenue = new ABM_6.Reports.Master.rptViewerCustomer();
                objRevenue.ReportName = "SalesRegister.rpt";
                strInvIds = "SalesRegister.rpt";
                objRevenue.ReportPath = Program.oGlobal.RptPath;
                objRevenue.ParameterFieldCount = 3;
                string[] test = new string[10];
                test[0] = Program.oGlobal.MacId.ToString();       
           
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvIds, Program.oGlobal.RptPath, 3, test);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objRevenue.item[0] = Program.oGlobal.MacId.ToString();
                    objRevenue.Show();
                }
           
                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// The grid is refilled only while the form field FilterFlag equals "T". Changing the combo
        /// at any other time leaves the rows as they are.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Does not look at the grid selection. It calls Delete_rpt_invoice(0) and then
        /// Insert_DueData_In_RptInvoiceNew with a type and id taken from the filter controls, plus
        /// the amPeriod range. It always opens CustomerDueList.rpt in a viewer, whatever
        /// chkPrintPreview says.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
            string stType = "";
            long lgID = 0;
            int intCount = 0;
            int newId = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

            // "Customer" in cmbFilter gives type "C" with alstFilter.SelId. Any other text gives
            // type "A" with alstagent.SelId.
            if (cmbFilter.Text == "Customer")
            {
                stType = "C";
                lgID =alstFilter.SelId;
            }
            else
            {
                stType = "A";
                lgID = alstagent.SelId;
            }
            // The returned count is stored, but the report opens whatever its value.
            intCount = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lgID, stType, amPeriod.FromDate, amPeriod.ToDate);
            ABM_6.Reports.Master.rptViewerCustomer objRevenue = new ABM_6.Reports.Master.rptViewerCustomer();
            objRevenue.ReportName = "CustomerDueList.rpt";
            objRevenue.ReportPath = Program.oGlobal.RptPath;
            objRevenue.ParameterFieldCount = 3;
            objRevenue.item[0] = Program.oGlobal.MacId.ToString();
            objRevenue.Show();
            }
            catch (Exception ex)
{
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

 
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the due data exactly as btnDueList_Click does and opens AgentDueList.rpt. The
        /// customer or agent choice still follows cmbFilter, not which button was pressed.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
            string stType = "";
            long lgID = 0;
            int intCount = 0;
            int newId = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

            if (cmbFilter.Text == "Customer")
            {
                stType = "C";
                lgID =alstFilter.SelId;
            }
            else
            {
                stType = "A";
                lgID = alstagent.SelId;
            }
            intCount = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lgID, stType, amPeriod.FromDate, amPeriod.ToDate);
            ABM_6.Reports.Master.rptViewerCustomer objRevenue = new ABM_6.Reports.Master.rptViewerCustomer();
            objRevenue.ReportName = "AgentDueList.rpt";
            objRevenue.ReportPath = Program.oGlobal.RptPath;
            objRevenue.ParameterFieldCount = 3;
            objRevenue.item[0] = Program.oGlobal.MacId.ToString();
            objRevenue.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each change of txtCity refills the grid at once, without the FilterFlag test used by the
        /// combo handlers.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
            Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a frmList picker of city keywords on any key press, not only on letters. Setting
        /// txtCity.Text afterwards raises TextChanged, which refills the grid. The Tab sent last
        /// moves focus to the next control.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
            AmisysItem Citem;
            frmList objfrm = new frmList();
            objfrm.strKeyCode = "City";
            objfrm.Text = "City";
            objfrm.intKeyNo = 2;
            // Key values 65 to 90 are the letter keys A to Z. For these the picker starts with the
            // key name as input, so pressing M passes "M".
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                objfrm.InputText = e.KeyCode.ToString();
            }
            List<ABM6_Item.Keyword> ilstItem = new List<ABM6_Item.Keyword>();
            // FillList(2) uses the same number as intKeyNo above. Each keyword becomes an
            // AmisysItem built from its KeyValue__Z_KeyValue and GrpNo__Z_GrpNo.
            ilstItem = Program.ObjKeywordDL.FillList(2);
            List<AmisysItem> Myitem = new List<AmisysItem>();
            for (int i = 0; i < ilstItem.Count; i++)
            {
                Myitem.Add(new AmisysItem(ilstItem[i].KeyValue__Z_KeyValue, ilstItem[i].GrpNo__Z_GrpNo));
            }
            objfrm.Myitems = Myitem;
            // The picker is placed relative to gbWork. Example: gbWork at X 10, Y 100 places it at
            // X 720 (10 + 170 + 540) and Y 70.
            objfrm.X_Axis = gbWork.Location.X + 170 + 540;
            objfrm.Y_Axis = gbWork.Location.Y - 30;
            objfrm.W_Width = 300;
            objfrm.H_Height = 350;
            objfrm.ShowDialog();
            // SelItem is read only after ShowDialog returns and before Dispose. Reading it after
            // disposal is not relied on.
            Citem = objfrm.SelItem;
            objfrm.Dispose();
            txtCity.Text = Citem.Text;
            SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Passes "Invoice" to Read_InvoiceData_ToPrintNew, then unticks all rows and chkSelectAll,
        /// whether or not anything was printed.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
            Read_InvoiceData_ToPrintNew("Invoice");
             int intRowCount = dataGridView1.Rows.Count;
             chkSelectAll.Checked = false;
             for (int i = 0; i < intRowCount; i++)
             {
                dataGridView1[0, i].Value = 0;
             }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the "IM_Id" of every ticked row, hidden rows included, and returns with a
        /// warning when none are ticked. For each id it calls InsertData_FromInvoice_ToRptInvoice,
        /// once per copy type for invoices or once otherwise. It then prints or previews a report
        /// chosen by PrintFlag, passing MacId and, for invoices, the copy type.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int TotalRows = dataGridView1.Rows.Count;
                string Strdup = "";
                string strReportName = "";
                List<Int64> intInvIds = new List<Int64>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                for (int i = 0; i < TotalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intInvIds.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int invCount = intInvIds.Count;
                if (invCount==0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The delete runs only after at least one invoice is known to be ticked.
                int newId = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objLogInvoice = new ABM6_Invoice.Defination.Invoice();
                char InvWithAddress = 'T';
                Strdup = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // A setting of "T" opens frmInvoiceMultiTypeNew. Its item and
                    // ReportNameInvoice arrays go into the form fields itemType and
                    // ReportNameInvoice, and an empty itemType ends the method before any insert.
                    // With any other setting, both fields keep whatever they held from earlier
                    // calls.
                    if (Strdup.ToString()  == "T")
                    {
                     ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frminvtype;
                     frminvtype = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                     frminvtype.ShowDialog();
                     itemType = frminvtype.item;
                     ReportNameInvoice = frminvtype.ReportNameInvoice;
                     if (itemType.Length == 0)
                     {
                         return;
                     }
                    }
                     else
                     {
                     }
                }
                else
                {
                    // For flags other than "Invoice", every insert uses "Original". For "Invoice"
                    // the value comes from itemType inside the loop.
                    Originaldup = "Original";
                }
                for (int i = 0; i < invCount; i++)
                {
                    string eMail = "";
                    long intinvTypeId = long.Parse(intInvIds[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                    }
                    // InvWithAddress is set to 'Y' or 'N' before every insert, so its starting 'T'
                    // never reaches ObjInvoiceDL.
                    if (ChkWithAddress.Checked)
                    {
                        InvWithAddress = 'Y';
                    }
                    else
                    {
                        InvWithAddress = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // Each invoice is inserted once per copy type. Example: two ticked
                        // invoices and an itemType with two entries make four insert calls, and
                        // Originaldup ends as the second entry.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(intinvTypeId, Originaldup, eMail, PrintFlag, InvWithAddress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(intinvTypeId, Originaldup, eMail, PrintFlag, InvWithAddress);
                    }
                }
                // This test is always true here, because a count of zero has already returned.
                if (invCount != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer objRevenue = new ABM_6.Reports.Master.rptViewerCustomer();
                    objRevenue.ReportPath = Program.oGlobal.RptPath;
                    objRevenue.ParameterFieldCount = 3;
                    string[] test = new string[10];
                    test[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        objRevenue.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, test);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            objRevenue.item[0] = Program.oGlobal.MacId.ToString();
                            objRevenue.Show();
                        }

                    }
                    else if (PrintFlag == "Transport")
                    {
                        objRevenue.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, test);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            objRevenue.item[0] = Program.oGlobal.MacId.ToString();
                            objRevenue.Show();
                        }

                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objRevenue.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing Slip uses the same ChallanNew.rpt as Challan but passes 2
                            // instead of 3 as the parameter count for direct printing.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 2, test);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            objRevenue.item[0] = Program.oGlobal.MacId.ToString();
                            objRevenue.Show();
                        }

                    }
                    else
                    {
                        // One report is printed or shown per ReportNameInvoice entry, paired by
                        // index with itemType[j]. itemType must have at least as many entries as
                        // ReportNameInvoice. A "Transport" flag or an unknown flag other than
                        // "Invoice" also takes this branch.
                        for (int j = 0; ReportNameInvoice.Length > j; j++)
                        {
                                // A new viewer is made for each report, so previews open as
                                // separate windows. The shared test array is reused, and its slot
                                // 1 is overwritten on each pass.
                                objRevenue = new ABM_6.Reports.Master.rptViewerCustomer();
                                objRevenue.ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                                strReportName = ReportNameInvoice[j].ToString() + ".rpt";
                                objRevenue.ReportPath = Program.oGlobal.RptPath;
                                objRevenue.ParameterFieldCount = 3;
                                if (chkPrintPreview.Checked == false)
                                {
                                    test[0] = Program.oGlobal.MacId.ToString();
                                    test[1] = itemType[j].ToString();
                                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, test);
                                }
                                else if (chkPrintPreview.Checked == true)
                                {
                                    objRevenue.item[0] = Program.oGlobal.MacId.ToString();
                                    objRevenue.item[1] = itemType[j].ToString();
                                    objRevenue.Show();
                                }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
