/*
 * Builds report print jobs from the invoices ticked in this list form's grid, and handles several
 * of the form's search, filter and grid events. Each print routine scans the grid for rows whose
 * checkbox column (column 0) is set and that are visible, then collects their "IM_Id" values. The
 * older routines clear and refill a report staging table through Program.ObjInvoiceDL and then
 * open a viewer with the machine id as a parameter. The "New" routines pass the ids straight to
 * the viewer as a comma-joined "strIds1" parameter, together with a header flag and a date-range
 * caption taken from amPeriod. Most print routines untick every row afterwards, so the next print
 * starts from an empty selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOList : Form
    {

        #region global fun
        /// <summary>
        /// Prints the invoice list detail report for the ticked rows through the staging table,
        /// either straight to the printer or in a preview window, depending on chkPrintPreview.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                // The count includes every grid row, so the check below scans the last row as
                // well.
                int intGride = dataGridView1.Rows.Count;
                string strRptName = "";
                List<long> Listintid = new List<long>();

                DataGridViewRow SelectRow = new DataGridViewRow();
                SelectRow = dataGridView1.CurrentRow;
                // Stores the current row's index in the form-level intRow field for use outside
                // this method.
                intRow = SelectRow.Index;

                string strIds = "";
                int intCheckCount = 0;
                // Refuses the whole print if any ticked, visible row has "reference" in column 5,
                // before anything is written to the staging table.
                for (int i = 0; i < intGride; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                // Get_Selected_Invoices builds the id string and reports through the ref argument
                // how many rows it took; a count of zero stops the print here.
                strIds = Get_Selected_Invoices(ref intCheckCount);
                if (intCheckCount < 1)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

               
                // The staging table is cleared first so the insert that follows leaves only this
                // selection in it; reversing the two calls would mix in rows from an earlier
                // print.
                int intDel = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intDel = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIds);
                ABM_6.Reports.Master.rptViewerCustomer FrmReportView = new ABM_6.Reports.Master.rptViewerCustomer();
                FrmReportView.ReportName = "InvoiceListDetail.rpt";
                strRptName = "InvoiceListDetail.rpt";
                FrmReportView.ReportPath = Program.oGlobal.RptPath;
                FrmReportView.ParameterFieldCount = 3;
                // Only the first slot is filled; the machine id is the single value the report
                // gets, while the other slots stay null.
                string[] arrayItem = new string[10];
                arrayItem[0] = Program.oGlobal.MacId.ToString();


                if (chkPrintPreview.Checked == false)
                {
                    // Direct printing goes through a static helper and does not use the
                    // FrmReportView instance built above.
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptName, Program.oGlobal.RptPath, 3, arrayItem);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    // For the preview, the machine id is set on the viewer's own item array
                    // instead of arrayItem.
                    FrmReportView.item[0] = Program.oGlobal.MacId.ToString();
                    FrmReportView.Show();
                }

                int intGride1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                // Unticks every row, the last one included, so that a second print does not reuse
                // this selection.
                for (int i = 0; i < intGride1; i++)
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
        /// Prints rptInvoiceDetailsList.rpt for the ticked, visible rows, passing the ids and
        /// options as named report parameters, and can email the result instead of showing it.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds = "";
                // Count minus one leaves the grid's last row out of the "reference" check below,
                // although the id loop further down walks every row.
                int intGride1 = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < intGride1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }


                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                int intCheckCount = 0;

                long[] arrayid = new long[intGride1];

                // Collects ids only from rows that are both ticked and visible, so rows hidden by
                // the search filter are skipped even when they are still ticked.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    long intid = 0;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intid = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The "IM_Id" cell must hold a value that parses as a long; a blank or
                            // non-numeric cell throws, and the catch block logs it.
                            intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + intid.ToString() + ",";
                            arrayid[intCheckCount] = intid;
                            intCheckCount = intCheckCount + 1;
                        }
                    }
                }
                if (intCheckCount < 1)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                if (strIds.Length > 0)
                {

                    // Trims the trailing comma: ids 12 and 40 give "12,40," and then "12,40".
                    strIds = strIds.Substring(0, (strIds.Length - 1));
                }


                string strHeader = "Y";

                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise; the
                // starting value of "Y" is always replaced by one of the two branches.
                if(ChkWithAddress.Checked == true)
                {
                      strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }

                ABM_6.Reports.Master.rptViewer FrmReportView = new ABM_6.Reports.Master.rptViewer();

                
                FrmReportView.ReportName = "rptInvoiceDetailsList.rpt";
                // Caption built from the period picker's range, for example "From :  01/04/2023
                // To :  31/03/2024", depending on the current culture's short date format.
                string strHeader1 = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();
                FrmReportView.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> list = new List<AmisysItem>(); 
                list.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                list.Add(new AmisysItem("strIds1", 0, strIds, 0));
                // PymtDaysFlag and OrderBy are fixed at "N" and "D" for this report, while
                // CurrentYear comes from Program.
                list.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                list.Add(new AmisysItem("OrderBy", 0, "D", 0));
                list.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                list.Add(new AmisysItem("Header", 0, strHeader1, 0));

                FrmReportView.ParameterList = list;
                // With chkEmail ticked, the viewer is set up to mail the report to MailId and is
                // loaded through Load_Function rather than being shown as a window.
                if (chkEmail.Checked == true)
                {
                    FrmReportView.blnmail = true;
                    FrmReportView.ToEmail = MailId;
                    FrmReportView.Load_Function();
                }
                else
                {
                    FrmReportView.Show();
                }
                

                chkSelectAll.Checked = false;
                // Clears every checkbox after the report has been handed off, whether it was
                // emailed or shown.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the search box is left empty, restores the placeholder text and rebinds the grid to
        /// an unfiltered view of dt, then reapplies the row colours and totals.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";

                    // A new DataView over the whole table drops any filter that Serch_New applied
                    // while the user was typing.
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder text is not treated as a search term; this stops the assignment in
            // txtSerch_Leave from starting a search for the placeholder itself.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Lets the user edit only the checkbox column, and never on the grid's last row, by
        /// switching the grid's ReadOnly flag each time a cell is entered.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int iRowCount = dataGridView1.Rows.Count;
                // Example: with 10 rows, entering column 0 of row 3 makes the grid editable, while
                // column 0 of row 9, or any other column, makes it read-only.
                if (oCell.ColumnIndex == 0 && oCell.RowIndex != iRowCount - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

       

        /// <summary>
        /// Refills the grid on a user change only while FilterFlag is "T", so changes made while
        /// the flag holds another value do not trigger a reload.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints AgentWiseOutstanding.rpt: clears the staging table, fills it with outstanding
        /// data for the ticked rows, and opens the viewer with the machine id.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds = "";
                int intCheckCount = 0;
                int intGride = dataGridView1.Rows.Count;
                // The staging table is cleared before the ticked rows are checked, so it is
                // already empty when the "Please Select" message appears.
                int intDel = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds = "";

                for (int i = 0; i < intGride; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intid = 0;
                        // Rows whose second cell has a light-yellow background are left out even
                        // when ticked; the colours are compared through their string forms.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + intid.ToString() + ",";
                                intCheckCount = intCheckCount + 1;
                            }
                        }
                    }
                }
                if (intCheckCount < 1)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, (strIds.Length - 1));
                    // The second argument is passed as an empty string here, while
                    // Print_AgentWiseCustSumary passes "C" for its customer-list variant.
                    int intRes = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds, "");
                }
                else
                {
                    strIds = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer FrmReportView = new ABM_6.Reports.Master.rptViewerCustomer();
                FrmReportView.ReportName = "AgentWiseOutstanding.rpt";
                FrmReportView.ReportPath = Program.oGlobal.RptPath;
                FrmReportView.ParameterFieldCount = 3;
                // The machine id is the only report parameter value set. This routine does not
                // clear the checkboxes afterwards, unlike the "New" variant.
                FrmReportView.item[0] = Program.oGlobal.MacId.ToString();
                FrmReportView.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints rptAgentWiseDueList.rpt for the ticked, visible, non-yellow rows, passing the ids
        /// and the header flag directly as report parameters instead of using the staging table.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                
                int intGride = dataGridView1.Rows.Count - 1;
                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;
                int intCheckCount = 0;
                long[] arrayid = new long[intGride];
                string strIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    long intid = 0;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                arrayid[intCheckCount] = intid;
                                strIds = strIds + intid.ToString() + ",";
                                intCheckCount = intCheckCount + 1;
                            }
                        }
                    }
                }
                if (intCheckCount < 1)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Safe to trim without a length check here, because the count check above
                // guarantees at least one "id," entry.
                strIds = strIds.Substring(0, (strIds.Length - 1));


                string strHeader = "Y";

                if (ChkWithAddress.Checked == true)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }

                ABM_6.Reports.Master.rptViewer FrmReportView = new ABM_6.Reports.Master.rptViewer();
                FrmReportView.ReportName = "rptAgentWiseDueList.rpt";


                // The date-range caption is built here but is not added to this report's parameter
                // list; only HeaderVisible and strIds1 are passed.
                string strHeader1 = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();
                FrmReportView.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> list = new List<AmisysItem>(); 
                list.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                list.Add(new AmisysItem("strIds1", 0, strIds, 0));

                FrmReportView.ParameterList = list;

                FrmReportView.Show();

                chkSelectAll.Checked = false;
                // Unticks all rows after the viewer has been shown.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Prints an agent summary for the ticked rows through the staging table; the choice in
        /// cmbPrintList decides both the staging mode and the report file.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                #region "New"
                string strrpt = cmbPrintList.Text.ToString();
          
                string strIds = "";
                int intCheckCount = 0;
                // Clears the staging table before rows are collected, as in
                // Print_AgentWiseOutstanding.
                int intDel = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                int intGride1 = dataGridView1.Rows.Count - 1;
                
                strIds = "";

                // The loop stops before the last grid row, so that row is never included in the
                // summary.
                for (int i = 0; i < intGride1; i++)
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
                                intCheckCount = intCheckCount + 1;
                            }
                        }
                    }
                }
                if (intCheckCount < 1)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, (strIds.Length - 1));
                    // "AgentWise CustList" stages the data with mode "C" and later opens
                    // AgentCustSummary.rpt; any other choice stages with "" and opens
                    // AgentSummary.rpt, so the mode and the report file stay paired.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        int intRes = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                    }
                    else
                    {
                        int intRes = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "");
                    }
                }
                else
                {
                    strIds = "";
                }


                ABM_6.Reports.Master.rptViewerCustomer FrmReportView = new ABM_6.Reports.Master.rptViewerCustomer();

                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    FrmReportView.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    FrmReportView.ReportName = "AgentSummary.rpt";
                }
                FrmReportView.ReportPath = Program.oGlobal.RptPath;
                FrmReportView.ParameterFieldCount = 3;
                // The machine id is passed as the report's parameter. The checkboxes stay ticked
                // after this print.
                FrmReportView.item[0] =Program.oGlobal.MacId.ToString();
                FrmReportView.Show();
                #endregion
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints an agent summary from ids passed as report parameters; "Agent Summary" in
        /// cmbPrintList opens AgentSummary1.rpt and every other choice opens AgentCustSummary1.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {

                #region "New"
                string strrpt = cmbPrintList.Text.ToString();
                int intGride1 = dataGridView1.Rows.Count - 1;

                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                int intCheckCount = 0;

                long[] arrayid = new long[intGride1];

                string strIds = "";
                
                // Selection follows the same rules as the other routines: ticked, not light yellow
                // in column 1, and visible.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    long intid = 0;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                arrayid[intCheckCount] = intid;
                                strIds = strIds + intid.ToString() + ",";
                                intCheckCount = intCheckCount + 1;
                            }
                        }
                    }
                }
                if (intCheckCount < 1)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, (strIds.Length - 1));


                string strHeader = "Y";

                if (ChkWithAddress.Checked == true)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }

                ABM_6.Reports.Master.rptViewer FrmReportView = new ABM_6.Reports.Master.rptViewer();
                
               
                // The test here is the reverse of the one in Print_AgentWiseCustSumary: only the
                // exact text "Agent Summary" picks the agent-only report, so other entries fall
                // through to the customer report.
                if (strrpt == "Agent Summary")
                {
                    FrmReportView.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    FrmReportView.ReportName = "AgentCustSummary1.rpt";
                }
                // The date caption is built but, as in Print_AgentWiseOutstandingNew, is not sent
                // to the report.
                string strHeader1 = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();
                FrmReportView.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> list = new List<AmisysItem>(); 
                list.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                list.Add(new AmisysItem("strIds1", 0, strIds, 0));

                FrmReportView.ParameterList = list;

                FrmReportView.Show();

                chkSelectAll.Checked = false;
                // Unticks all rows once the viewer is open.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                #endregion

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Switches the period picker to month-wise with the all-months entry and reloads the grid,
        /// whatever the checkbox's new state is.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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

        /// <summary>
        /// Any change to the show-reference checkbox reloads the grid so that the listed rows match
        /// the new setting.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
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
        /// Opens the transaction dialog for the double-clicked invoice row, filling it with the
        /// row's id, number, date, customer, bill amount and the "invoice_transaction" table name.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                #region "Layout"
                // The dialog is created before the row check, so the early return below has to
                // dispose it.
                ABM_6.Forms.Invoice.frmTranaction FrmTranaction = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                int inRow = Row.Index;

                // The grid's last row is ignored, in line with CellEnter, which keeps that row
                // read-only.
                if (dataGridView1.Rows.Count - 1 == inRow)
                {
                    FrmTranaction.Dispose();
                    return;
                }


                // These reads need "IM_Id", "IM_StrInvNo", "IM_Date", "CustName" and "IM_BillAmt"
                // columns with non-null values; a null cell throws, and the catch block logs it.
                long intId = Convert.ToInt64( dataGridView1["IM_Id", inRow].Value.ToString());
                FrmTranaction.Id = intId;
                FrmTranaction.InvoiceNum = dataGridView1["IM_StrInvNo", inRow].Value.ToString();
                FrmTranaction.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", inRow].Value.ToString());
                FrmTranaction.AccName = dataGridView1["CustName", inRow].Value.ToString();
                FrmTranaction.Amt = dataGridView1["IM_BillAmt", inRow].Value.ToString();
                FrmTranaction.TableName = "invoice_transaction";

                FrmTranaction.StartPosition = FormStartPosition.CenterParent;
                // Shown modally and disposed right after it closes, so nothing on this form can
                // change while the dialog is open.
                FrmTranaction.ShowDialog();
                FrmTranaction.Dispose();
                #endregion
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Reloads the invoice grid when the agent list selection changes, with the same error
        /// logging as the other handlers.
        /// </summary>
        private void alstagent_SelIndexChanged()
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

        #endregion


        /// <summary>
        /// Prints invoices for the ticked rows using the report layouts picked in
        /// frmInvoiceMultiTypeNew, sending every selected report id to one viewer, or splitting
        /// them across two viewers when two different report files were chosen.
        /// </summary>
        public void Print_Invoice()
        {
            // Rows up to the last-but-one are scanned, and visibility is not checked here, so
            // ticked rows hidden by a search are printed too.
            int intGride = dataGridView1.Rows.Count-1;
            int intCheckCount = 0;
            long[] arrayid = new long[intGride];
            List<long> Listintid = new List<long>();

            for (int i = 0; i < intGride; i++)
            {
                long intid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    arrayid[intCheckCount] = intid;
                    intCheckCount = intCheckCount + 1;
                }
            }

            if (intCheckCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            string strInvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

           
                // The dialog returns three things: item (the chosen types), ReportNameInvoice (the
                // report file names) and itemid (the report ids). An empty item array means
                // nothing was chosen, and the print stops.
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew UIInvMT = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                UIInvMT.ShowDialog();
                itemType = UIInvMT.item;
                ReportNameInvoice = UIInvMT.ReportNameInvoice;

                if (itemType.Length == 0)
                {
                    return;
                }

                int intArrayCount = itemType.Length;
                long[] intMainArray = new long[intArrayCount];
                // The array allocated on the line above is replaced at once by the dialog's itemid
                // array; intArrayCount still takes its length from item.
                intMainArray = UIInvMT.itemid;

            string MultiRecord = "N";
            // Ticking ChkWithAddress sends "Y" as the HeaderVisible parameter; otherwise "N" is
            // sent.
            if(ChkWithAddress.Checked ==true)
            {
                MultiRecord = "Y";
            }
            else
            {
                MultiRecord = "N";
            }

            ABM_6.Reports.Master.rptViewer FrmReportView = new ABM_6.Reports.Master.rptViewer();
            FrmReportView.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string str1 = ReportNameInvoice[0].ToString() + ".rpt";

            // str1 holds the second report name when there is one, and otherwise the first. Equal
            // names mean one viewer is enough.
            if (ReportNameInvoice.Length > 1)
            {
                str1 = ReportNameInvoice[1].ToString() + ".rpt";
            }
            // Example of the single case: names ["Inv"] or ["Inv","Inv"] with ids [10,11] open one
            // viewer on Inv.rpt with Rptid [10,11].
            if (str1 == FrmReportView.ReportName)
            {
                FrmReportView.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    // Setting DirectPrint to "T" makes the viewer print without a preview; when
                    // chkPrintPreview is ticked the property is left unset.
                    FrmReportView.DirectPrint = "T";
                }

                // MaxCounter1 is read from the company INI file, with "20" used when the key is
                // missing, and is passed as the DMFactor parameter.
                string strmaxcounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> list = new List<AmisysItem>();
                list.Add(new AmisysItem("HeaderVisible", 0, MultiRecord, 0));
                list.Add(new AmisysItem("DMFactor", 0, strmaxcounter, 0));
                list.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                FrmReportView.ParameterList = list;

                FrmReportView.intid = arrayid;
                FrmReportView.Rptid = intMainArray;
                FrmReportView.Show();
            }
            else
            {
                FrmReportView.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    FrmReportView.DirectPrint = "T";
                }


                string strmaxcounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                #region " One < two"
                List<AmisysItem> list = new List<AmisysItem>();
                list.Add(new AmisysItem("HeaderVisible", 0, MultiRecord, 0));
                list.Add(new AmisysItem("DMFactor", 0, strmaxcounter, 0));
                list.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                FrmReportView.ParameterList = list;

                FrmReportView.intid = arrayid;
                long[] Rptid = new long[1];
                Rptid[0] = intMainArray[0];
                FrmReportView.Rptid = Rptid;
                FrmReportView.Show();
                #endregion
                // The variable is pointed at a fresh viewer; the first viewer is already shown and
                // stays open.
                FrmReportView = new ABM_6.Reports.Master.rptViewer();
                FrmReportView.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                FrmReportView.ReportPath = Program.oGlobal.RptPath;


                if (chkPrintPreview.Checked == false)
                {
                    FrmReportView.DirectPrint = "T";
                }

                strmaxcounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                list = new List<AmisysItem>();
                list.Add(new AmisysItem("HeaderVisible", 0, MultiRecord, 0));
                list.Add(new AmisysItem("DMFactor", 0, strmaxcounter, 0));
                list.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                FrmReportView.ParameterList = list;


                FrmReportView.intid = arrayid;

                // Copies every id after the first, so with intArrayCount 3 the array gets two
                // entries, intMainArray[1] and intMainArray[2].
                Rptid = new long[(intArrayCount - 1)];
                for (int i = 0; i < (intArrayCount - 1); i++)
                {
                    Rptid[i] = intMainArray[i + 1];
                }
                // Both viewers receive the same arrayid list of ticked invoice ids; only the
                // report file and the report ids differ between them.
                FrmReportView.Rptid = Rptid;
                FrmReportView.Show();
            }
        }




    }
}
