/*
 * Handles filtering, row selection and printing for an invoice list grid. Filter controls set up
 * popup lookup lists and refill the grid. Column 0 of dataGridView1 holds a check value for each
 * row, and the print handlers turn checked, visible rows into comma-separated IM_Id lists. Those
 * lists are either written through ObjInvoiceDL before a report opens or passed to a report viewer
 * as parameters. The methods share the form's grid, chkSelectAll, intRow, GvId and LogMessage.
 * Print paths that pass their selection check finish by unchecking chkSelectAll and writing 0 into
 * column 0, so the next print starts with nothing selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

using ABM6_Invoice;
using ABM6_Item;
using Weldano;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using ABM6_Reference;
using System.Reflection;
using LorraTor;
using ABM6_Account;
using Microsoft.Office.Interop.Excel;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceGARRERELList : Form
    {
        /// <summary>
        /// Resets alstFilter's SelId to 0 and SelText to an empty string whenever the filter type
        /// changes, so a pick made under the previous type (for example a customer) is not kept
        /// once the type becomes Agent or Haste.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception Ex)
            {
                // Most methods here share this catch layout: form name, the method name read
                // through reflection, the exception message and its source. The text is shown in a
                // message box and then written through objLog, so an error is reported rather than
                // thrown out of the event handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Places and sizes the popup list relative to gbWork and picks the group it lists from
        /// cmbFilter's text. A text other than Customer, Agent or Haste leaves GrpNo at whatever
        /// value it already had.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The offsets are added to gbWork's location, so moving the group box on the form
                // moves the popup with it.
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                // All three filter types use the same section name; only GrpNo changes between
                // them.
                alstFilter.strSectionName = "UserAccountList12";
                // The comparisons are exact, case-sensitive string matches on the combo text, so
                // renaming an item in cmbFilter stops it matching here.
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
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
        /// A new pick in alstFilter refills the grid straight away through Fill_InviceGridView, so
        /// the rows always follow the current filter value.
        /// </summary>
        private void alstFilter_SelIndexChanged()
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
        /// While chkshowLastyer is checked, any period change is set back to MONTHWISE. With the
        /// box unchecked, the period the user picked stays as it is.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstFilter_Load(object sender, EventArgs e)
        {

        }
        //PackingSlip Print
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                // Printing is delegated to Read_InvoiceData_ToPrintNew with "Packing Slip" as its
                // mode string. Afterwards chkSelectAll is unchecked and every check cell is
                // zeroed.
                Read_InvoiceData_ToPrintNew("Packing Slip");

                int rowsCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                // This loop runs up to Rows.Count, so the trailing row's check cell is also set to
                // 0. chkSelectAll_Click stops one row earlier.
                for (int no = 0; no < rowsCount; no++)
                {
                    dataGridView1[0, no].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                // Follows the same flow as the packing slip button, with "Challan" passed as the
                // mode, and then clears all selections.
                Read_InvoiceData_ToPrintNew("Challan");
                int rowsCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int no = 0; no < rowsCount; no++)
                {
                    dataGridView1[0, no].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void amPeriod_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// To check or uncheck all the records in the grid
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Column 0 takes 1 to mark a row and 0 to clear it. The print methods read these
                // values back through Convert.ToBoolean.
                if (chkSelectAll.Checked == true)
                {
                    int rowsCount = dataGridView1.Rows.Count;
                    // The bound Rows.Count - 1 leaves the last grid row untouched. For example,
                    // with 5 rows, rows 0 to 3 are set and row 4 keeps its value.
                    for (int no = 0; no < rowsCount - 1; no++)
                    {
                        dataGridView1[0, no].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int rowsCount = dataGridView1.Rows.Count;
                    for (int no = 0; no < rowsCount - 1; no++)
                    {
                        dataGridView1[0, no].Value = 0;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                // The new row object is replaced at once by CurrentRow. If no row is current,
                // CurrentRow is null, reading Index throws, and the catch block reports it. intRow
                // is a form field, so the index stays available to other methods.
                DataGridViewRow dgRow = new DataGridViewRow();
                dgRow = dataGridView1.CurrentRow;
                intRow = dgRow.Index;
                // The last grid row has no invoice behind it, so the dialog is not opened for it.
                // This matches the select-all loop, which also leaves that row alone.
                if (intRow != dataGridView1.Rows.Count - 1) GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                else return;

                // Opens frmUpdateLRNo modally in edit mode for the chosen row's IM_Id. ShowDialog
                // blocks, so Update_FillGV runs only after the dialog closes and the grid then
                // shows any change made there. GvId is set back to 0 afterwards, so no id is left
                // behind for the next call.
                ABM_6.Forms.Invoice.frmUpdateLRNo objfrm = new Forms.Invoice.frmUpdateLRNo();
                objfrm.SaveFlag = "Edit";
                    objfrm.Flag = "N";
                objfrm.ItemId = Convert.ToInt64(GvId);
                objfrm.ShowDialog();
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (character 13) is turned into a Tab keystroke, so pressing Enter in the
                // filter list moves focus to the next control.
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string bFind = txtTransport.Text.ToString();
                AmisysItem abItem;
                frmList ab = new frmList();
                ab.strKeyCode = "Transport";
                ab.Text = "Transport";
                ab.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z. For those keys the key name,
                // such as "A", is passed as InputText, so the picker starts with the typed letter.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ab.InputText = e.KeyCode.ToString();
                }
                // FillList returns Keyword entries. Each one is copied into an AmisysItem built
                // from its key value and group number, because frmList takes its rows as a List of
                // AmisysItem.
                List<Keyword> MyItems = new List<Keyword>();
                MyItems = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> MyList = new List<AmisysItem>();
                for (int i = 0; i < MyItems.Count; i++)
                {
                    MyList.Add(new AmisysItem(MyItems[i].KeyValue__Z_KeyValue, MyItems[i].GrpNo__Z_GrpNo));
                }
                ab.Myitems = MyList;
                // The picker is placed relative to gbWork, the same way alstFilter is, so the two
                // popups move together with the group box.
                ab.X_Axis = gbWork.Location.X + 225;
                ab.Y_Axis = gbWork.Location.Y - 5;
                ab.W_Width = 300;
                ab.H_Height = 350;
                // EnterKeyPressed tells the picker whether it was opened by Return rather than by
                // a letter or another key.
                if (e.KeyCode == Keys.Return)
                    ab.EnterKeyPressed = true;
                else
                    ab.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes. Only then is SelItem read and its
                // text copied into txtTransport.
                ab.ShowDialog();
                abItem = ab.SelItem;


                txtTransport.Text = abItem.Text;
                // After the chosen transport text is written, a Tab keystroke moves focus on to
                // the next field.
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmInvoiceGARRERELList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // An Enter key press that reaches the form's KeyPress handler refills the grid
                // using the current filter settings.
                if (e.KeyChar == (char)13)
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
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                // The invoice list goes through Read_InvoiceData_ToPrint with "InvoiceList", not
                // through the ...New method used by the slip and challan buttons. Selections are
                // cleared afterwards in the same way.
                Read_InvoiceData_ToPrint("InvoiceList");
                int rowsCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int no = 0; no < rowsCount; no++)
                {
                    dataGridView1[0, no].Value = 0;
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
        /// Gets the checked ids from Get_Selected_Invoices, which also returns their number through
        /// count. It then calls Delete_rpt_invoice(0) and Insert_Data_In_RptInvoice with those ids,
        /// and prints InvoiceListNew.rpt either directly or in a preview window, with MacId as the
        /// first item value.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int rowsCount = dataGridView1.Rows.Count;
                String FileName = "";
                List<Int64> ItemIdList = new List<Int64>();
                DataGridViewRow dgRow = new DataGridViewRow();
                dgRow = dataGridView1.CurrentRow;
                intRow = dgRow.Index;
                String strIds = "";
                int count = 0;
                // count is set through ref. Zero means nothing was checked, and the method warns
                // and returns before any data layer call is made.
                strIds = Get_Selected_Invoices(ref count);
                if (count > 0)
                {

                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // The order is fixed: Delete_rpt_invoice(0) runs first, then
                // Insert_Data_In_RptInvoice with the selected ids, and only then is the report
                // printed or shown.
                int status = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                status = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);

                rptViewerCustomer objRptViewer = new rptViewerCustomer();
                objRptViewer.ReportName = "InvoiceListNew.rpt";
                FileName = "InvoiceListNew.rpt";
                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                // ParameterFieldCount is 3, and 3 is also passed to MyDirect_PrintToPrinter. Of
                // the ten item slots, only item[0] is filled, with MacId.
                objRptViewer.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // With print preview unchecked, the static MyDirect_PrintToPrinter sends the
                // report straight to the printer. With it checked, a rptViewerCustomer window
                // opens instead, and MacId is set on that viewer's own item array.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(FileName, Program.oGlobal.RptPath, 3, item);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    objRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    objRptViewer.Show();

                }

                // The selection reset runs only after a print or preview was started, because the
                // empty-selection case returned earlier.
                int rowsCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int no = 0; no < rowsCount1; no++)
                {
                    dataGridView1[0, no].Value = 0;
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
        /// Splits checked, visible rows into ordinary rows and rows whose column 5 reads
        /// "reference", and builds an IM_Id list for each. It picks a main and a second report file
        /// from cmbPrintList's text, then opens one rptViewer per non-empty list, so zero, one or
        /// two windows may appear.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {

                String strIdList = "";
                String strRefIdList = "";

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                // Both arrays get one slot fewer than the grid has rows. regcount and refcount are
                // the next free index in each array.
                int rowsCount = dataGridView1.Rows.Count - 1;
                int regcount = 0;
                int refcount = 0;

                long[] ItemIdList = new long[rowsCount];
                long[] refItemIdList = new long[rowsCount];
                for (int no = 0; no < dataGridView1.Rows.Count; no++)
                {
                    // Convert.ToBoolean accepts the 1 and 0 written by chkSelectAll_Click as well
                    // as true and false, and a null cell gives false, so an untouched row counts
                    // as unchecked.
                    if (System.Convert.ToBoolean(dataGridView1[0, no].Value) == true)
                    {
                        long intItemid = 0;
                        // Hidden rows are skipped even when checked, so only visible rows reach
                        // either id list.
                        if (dataGridView1.Rows[no].Visible == true)
                        {
                            // The null test runs first, so an empty column 5 cell counts the row
                            // as ordinary instead of throwing on ToString.
                            if (dataGridView1[5, no].Value != null  && dataGridView1[5, no].Value.ToString() == "reference")
                            {
                                intItemid = (long.Parse(dataGridView1["IM_Id", no].Value.ToString()));
                                strRefIdList = strRefIdList + intItemid.ToString() + ",";
                                refItemIdList[refcount] = intItemid;
                                refcount++;
                            }
                            else
                            {
                                intItemid = (long.Parse(dataGridView1["IM_Id", no].Value.ToString()));
                                // Each id is added with a trailing comma. For example, ids 12 and
                                // 15 give "12,15,", and the last comma is removed after the loop
                                // to give "12,15".
                                strIdList = strIdList + intItemid.ToString() + ",";
                                ItemIdList[regcount] = intItemid;
                                regcount++;
                            }
                        }
                    }
                }
                // If neither list got an id, the user is warned and the method returns without
                // opening a report or clearing the grid.
                if (regcount > 0 || refcount > 0)
                {
                     
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // The trailing comma is removed only from a list that has content. An empty list
                // stays empty and later decides whether its report opens at all.
                if(strIdList.Length > 0)
                   strIdList = strIdList.Substring(0, strIdList.Length - 1);

                if (strRefIdList.Length > 0)
                    strRefIdList = strRefIdList.Substring(0, strRefIdList.Length - 1);
                // The form's controls become single-letter report flags. ChkWithAddress gives
                // HeaderVisible "Y" or "N", and chkWithPymtDays gives PymtDaysFlag "Y" or "N".
                // cmbOrderBy gives "D" only when its text is exactly "Date", and "N" for anything
                // else.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true) HeaderVisible = "Y";
                else HeaderVisible = "N";
                string pymtFlag = "N";
                if (chkWithPymtDays.Checked == true) pymtFlag = "Y";
                else pymtFlag = "N";
                string orderBy = "D";
                if (cmbOrderBy.Text == "Date") orderBy = "D";
                else orderBy = "N";
                String rptfileName = "";
                String rptfileName2 = "";

                // These defaults stay in place when cmbPrintList matches none of the exact texts
                // below. Several branches set only the main file, so their reference report stays
                // OPReferenceList1.rpt, for example "Till Date Cust Due List" and "OutStanding".
                rptfileName = "rptInvoiceList.rpt";
                rptfileName2 = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptfileName = "rptCustomerWiseSummary.rpt";
                    rptfileName2 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptfileName = "rptAgentWiseSummary.rpt";
                    rptfileName2 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    rptfileName = "rptCustDueList.rpt";
                    rptfileName2 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    rptfileName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    rptfileName = "rptCustDueListL.rpt";
                    rptfileName2 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "Customer Sales Register")
                {
                    rptfileName = "rptCustomerWiseInvoiceList.rpt";
                    
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    rptfileName = "rptAgentWiseDueList.rpt";
                    rptfileName2 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rptfileName = "AgentCustSummary1.rpt";
                    rptfileName2 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    rptfileName = "AgentSummary1.rpt";
                    rptfileName2 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    rptfileName = "AgentCommOutStanding.rpt";
                    rptfileName2 = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    rptfileName = "CommissionBillSummary.rpt";
                    rptfileName2 = "CommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    rptfileName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    rptfileName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    rptfileName = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    rptfileName = "rptCustDueListDetail.rpt";
                }
                // Both ends of amPeriod are formatted with the current culture's short date
                // pattern, between the fixed "From :" and "To :" labels.
                String Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                rptViewer objRptViewer = new rptViewer();

                List<AmisysItem> LiParameter = new List<AmisysItem>();
                // The main report opens only when ordinary rows were selected. It always gets the
                // same full parameter set, whichever file was chosen: ids, flags, CurrentYear,
                // Header, the period end, a fixed HeaderName, and account and group ids from the
                // global settings.
                if (strIdList.Length > 0)
                {
                    objRptViewer.ReportName = rptfileName;
                    objRptViewer.ReportPath = Program.oGlobal.RptPath;
                    LiParameter.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0.0));
                    LiParameter.Add(new AmisysItem("strIds1", 0, strIdList.ToString(), 0.0));
                    LiParameter.Add(new AmisysItem("PymtDaysFlag", 0, pymtFlag, 0.0));
                    LiParameter.Add(new AmisysItem("OrderBy", 0, orderBy, 0.0));
                    LiParameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0.0));
                    LiParameter.Add(new AmisysItem("Header", 0, Header, 0.0));
                    // Todate uses the fixed yyyy-MM-dd pattern, so its text does not change with
                    // the culture, unlike the short dates in Header.
                    string ToDt = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    LiParameter.Add(new AmisysItem("Todate", 0, ToDt.ToString(), 0.0));

                    string headname = "CUSTOMER DUE LIST";
                    LiParameter.Add(new AmisysItem("HeaderName", 0, headname, 0.0));
                    string strBankIds = "";
                    // GrpBank and GrpCash are joined with a comma and passed to GetIds as one
                    // string. The string GetIds returns becomes the BankAccIds parameter.
                    strBankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString() );

                    LiParameter.Add(new AmisysItem("BankAccIds", 0,strBankIds, 0.0));

                    LiParameter.Add(new AmisysItem("CommIds", 0,Program.oGlobal.CommissionAcc.ToString(), 0.0));
                    LiParameter.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0.0));
                    LiParameter.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0.0));
                    LiParameter.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0.0));
                    LiParameter.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0.0));
                    LiParameter.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0.0));

                    objRptViewer.ParameterList = LiParameter;
                    objRptViewer.Show();
                }
                if (strRefIdList.Length > 0)
                {
                    // Reference rows get a fresh viewer using the second file and only three
                    // parameters: HeaderVisible, strIds1 set to the reference ids, and
                    // CurrentYear.
                    objRptViewer = new rptViewer();
                    objRptViewer.ReportName = rptfileName2;
                    objRptViewer.ReportPath = Program.oGlobal.RptPath;
                    LiParameter = new List<AmisysItem>();
                    LiParameter.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0.0));
                    LiParameter.Add(new AmisysItem("strIds1", 0, strRefIdList.ToString(), 0.0));
                    LiParameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0.0));

                    objRptViewer.ParameterList = LiParameter;
                    objRptViewer.Show();
                }
 
                // Clearing covers every row, including the last one, and runs only after the
                // viewers were opened.
                chkSelectAll.Checked = false;
                for (int no = 0; no < dataGridView1.Rows.Count; no++)
                {
                    dataGridView1[0, no].Value = 0;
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
        /// Always opens a single rptViewer. The ordinary and reference id arrays are passed through
        /// intid and intRefid, while strIds1 is filled from the reference id list. Only
        /// CustomerWiseSummary and AgentWiseSummary change the report file; any other text uses
        /// rptInvoiceList.rpt.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                String strIdList = "";
                String strRefIdList = "";

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int rowsCount = dataGridView1.Rows.Count - 1;
                int regcount = 0;
                int refcount = 0;

                // Both arrays get one slot fewer than the grid has rows, and they are passed whole
                // to the viewer. Slots past regcount and refcount keep the default 0.
                long[] ItemIdList = new long[rowsCount];
                long[] refItemIdList = new long[rowsCount];
                for (int no = 0; no < dataGridView1.Rows.Count; no++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, no].Value) == true)
                    {
                        long intItemid = 0;
                        if (dataGridView1.Rows[no].Visible == true)
                        {
                            if (dataGridView1[5, no].Value != null && dataGridView1[5, no].Value.ToString() == "reference")
                            {
                                intItemid = (long.Parse(dataGridView1["IM_Id", no].Value.ToString()));
                                refItemIdList[refcount] = intItemid;
                                strRefIdList = strRefIdList  + intItemid.ToString() + ",";
                                refcount++;
                            }
                            else
                            {
                                intItemid = (long.Parse(dataGridView1["IM_Id", no].Value.ToString()));
                                ItemIdList[regcount] = intItemid;
                                strIdList = strIdList + intItemid.ToString() + ",";
                                regcount++;
                            }
                        }
                    }
                }
                if (regcount > 0 || refcount > 0)
                {

                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // Here an empty list becomes "0" rather than staying empty, so both id strings
                // always hold at least one number.
                if (strIdList.Length > 0)
                    strIdList = strIdList.Substring(0, strIdList.Length - 1);
                else
                    strIdList = "0";
                if (strRefIdList.Length > 0)
                    strRefIdList = strRefIdList.Substring(0, strRefIdList.Length - 1);
                else
                    strRefIdList = "0";
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true) HeaderVisible = "Y";
                else HeaderVisible = "N";
                string pymtFlag = "N";
                if (chkWithPymtDays.Checked == true) pymtFlag = "Y";
                else pymtFlag = "N";
                rptViewer objRptViewer = new rptViewer();
                objRptViewer.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    objRptViewer.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    objRptViewer.ReportName = "rptAgentWiseSummary.rpt";
                }

                String Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();


                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> LiParameter = new List<AmisysItem>();
                LiParameter.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0.0));
                LiParameter.Add(new AmisysItem("strIds1", 0, strRefIdList.ToString(), 0.0));
                LiParameter.Add(new AmisysItem("PymtDaysFlag", 0, pymtFlag, 0.0));
                // OrderBy is fixed to "D" in this method, so cmbOrderBy has no effect on it.
                LiParameter.Add(new AmisysItem("OrderBy", 0, "D", 0.0));
                LiParameter.Add(new AmisysItem("CurrentYear", 0,Program.CurrentYear, 0.0));
                LiParameter.Add(new AmisysItem("Header", 0, Header, 0.0));
                objRptViewer.ParameterList = LiParameter;
                // The viewer gets the raw arrays along with the parameter list, so it receives the
                // ordinary ids only in array form.
                objRptViewer.intid = ItemIdList;
                objRptViewer.intRefid = refItemIdList;
                objRptViewer.Show();
                chkSelectAll.Checked = false;
                for (int no = 0; no < dataGridView1.Rows.Count; no++)
                {
                    dataGridView1[0, no].Value = 0;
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
        /// Writes the selected rows through ObjInvoiceDL and then prints InvoiceList.rpt or
        /// CustWiseInvoiceList.rpt. Rows are split by the background color of column 1. LightYellow
        /// rows go through Insert_DataFromReference_In_RptInvoice, and only while chkShowreference
        /// is checked. All other checked, visible rows go through Insert_Data_In_RptInvoice.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int rowsCount = dataGridView1.Rows.Count;
                String FileName = "";
                List<Int64> ItemIdList = new List<Int64>();

                DataGridViewRow dgRow = new DataGridViewRow();
                dgRow = dataGridView1.CurrentRow;
                intRow = dgRow.Index;

 

                // Delete_rpt_invoice(0) runs before either insert, including when nothing turns
                // out to be selected.
                int status = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                String strIds1 = "";
                int count1 = 0;
                strIds1 = "";
                if (chkShowreference.Checked == true)
                {
                    for (int no = 0; no < rowsCount; no++)
                    {
                        if (System.Convert.ToBoolean(dataGridView1[0, no].Value) == true)
                        {
                            long intItemid = 0;
                            // Colors are compared by their ToString text, so only a style
                            // BackColor set from the named LightYellow matches. A color with the
                            // same ARGB value built with FromArgb gives different text and is
                            // treated as an ordinary row.
                            if (dataGridView1[1, no].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[no].Visible == true)
                                {
                                    intItemid = (long.Parse(dataGridView1["IM_Id", no].Value.ToString()));
                                    strIds1 = strIds1 + intItemid.ToString() + ",";
                                    count1++;
                                }
                            }
                        }
                    }
                    if (count1 > 0)
                    {
                        strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                        status = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds1);
                    }
                    else
                    {
                        strIds1 = "";
                    }
                }
                // strIds1 is emptied before the second pass, but count1 is not. count1 therefore
                // ends as the total of reference and ordinary rows, and the warning below appears
                // only when both passes found nothing.
                strIds1 = "";
                for (int no = 0; no < rowsCount; no++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, no].Value) == true)
                    {
                        long intItemid = 0;
                        if (dataGridView1[1, no].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[no].Visible == true)
                            {
                                intItemid = (long.Parse(dataGridView1["IM_Id", no].Value.ToString()));
                                strIds1 = strIds1 + intItemid.ToString() + ",";
                                count1++;
                            }
                        }
                    }
                }
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                    status = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds1);
                }
                else
                {
                    strIds1 = "";
                }
                // The warning check comes after both data layer calls, so Delete_rpt_invoice has
                // already run by the time the message appears.
                if (count1 > 0)
                {

                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                rptViewerCustomer objRptViewer = new rptViewerCustomer();
                // Only the exact text "Cust Due List" selects InvoiceList.rpt. Every other
                // cmbPrintList text prints CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    objRptViewer.ReportName = "InvoiceList.rpt";
                    FileName = "InvoiceList.rpt";
                }
                else
                {
                    objRptViewer.ReportName = "CustWiseInvoiceList.rpt";
                    FileName = "CustWiseInvoiceList.rpt";
                }
                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                objRptViewer.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // With print preview unchecked, the report goes straight to the printer through
                // the static MyDirect_PrintToPrinter call. With it checked, a preview window opens
                // with MacId in the viewer's item array.
                if (chkPrintPreview.Checked == false)
                {

                    rptViewerCustomer.MyDirect_PrintToPrinter(FileName, Program.oGlobal.RptPath, 3, item);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    objRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    objRptViewer.Show();

                }

                int rowsCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int no = 0; no < rowsCount1; no++)
                {
                    dataGridView1[0, no].Value = 0;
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
        /// Every checked, visible row counts here, with no reference split. The ids go as strIds1
        /// to rptCustDueList.rpt when cmbPrintList reads "Cust Due List", and to
        /// rptCustDueListL.rpt otherwise. A fixed HeaderName and OrderBy "D" go with them.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                // The array has one slot fewer than the grid has rows. count is the next free
                // index and also the number of ids gathered.
                int rowsCount = dataGridView1.Rows.Count - 1; ;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int count = 0;
                long[] ItemIdList = new long[rowsCount];
                String strIdList = "";
                for (int no = 0; no < dataGridView1.Rows.Count; no++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, no].Value) == true)
                    {
                        long intItemid = 0;
                        if (dataGridView1.Rows[no].Visible == true)
                        {
                            intItemid = (long.Parse(dataGridView1["IM_Id", no].Value.ToString()));
                            ItemIdList[count] = intItemid;
                            strIdList = strIdList + intItemid.ToString() + ",";
                            count++;
                        }
                    }
                }
                // The trailing comma is removed only when at least one id was gathered. With none,
                // the user is warned and no viewer opens.
                if (count > 0)
                {
                    strIdList = strIdList.Substring(0, strIdList.Length - 1);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true) HeaderVisible = "Y";
                else HeaderVisible = "N";
                string pymtFlag = "N";
                if (chkWithPymtDays.Checked == true) pymtFlag = "Y";
                else pymtFlag = "N";
                rptViewer objRptViewer = new rptViewer();
                if (cmbPrintList.Text == "Cust Due List")
                {
                    objRptViewer.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    objRptViewer.ReportName = "rptCustDueListL.rpt";
                }
                String Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();


                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> LiParameter = new List<AmisysItem>();
                LiParameter.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0.0));
                LiParameter.Add(new AmisysItem("strIds1", 0, strIdList.ToString(), 0.0));
                LiParameter.Add(new AmisysItem("PymtDaysFlag", 0, pymtFlag, 0.0));
                LiParameter.Add(new AmisysItem("Header", 0, Header, 0.0));
                // OrderBy is fixed to "D", so cmbOrderBy is not read in this method.
                LiParameter.Add(new AmisysItem("OrderBy", 0, "D", 0.0));

                string headname = "CUSTOMER DUE LIST";
                LiParameter.Add(new AmisysItem("HeaderName", 0, headname, 0.0));
                objRptViewer.ParameterList = LiParameter;
                objRptViewer.Show();
                // Selections are cleared on every row after the viewer is shown, in the same way
                // as the other print paths.
                chkSelectAll.Checked = false;
                for (int no = 0; no < dataGridView1.Rows.Count; no++)
                {
                    dataGridView1[0, no].Value = 0;
                }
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
