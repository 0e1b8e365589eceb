/*
 * Handles the filter, selection and print actions of the retail invoice list form. Filter changes
 * and the Enter key refresh the invoice grid through Fill_InviceGridView. The print actions gather
 * the ticked rows of dataGridView1, whose column 0 holds each row's tick state and whose IM_Id
 * column holds the invoice id. Several print paths clear the rpt_invoice data with
 * Delete_rpt_invoice(0) and refill it from a comma-separated id list before they print or preview
 * a report, while the rptViewer paths pass the id lists as named report parameters instead. Each
 * print path that gets past its selection check ends by unticking the rows and chkSelectAll, and
 * each handler catches, shows and logs its own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using MySql.Data.MySqlClient;
using Weldano;
using Microsoft.Office.Interop.Excel;    

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRetailList : Form
    {

        /// <summary>
        /// Rebuilds the invoice grid from the current filter, period and user settings; a failure
        /// is reported to the user and logged instead of being thrown back to the form.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try { Fill_InviceGridView(); }
            catch (Exception ex)
            {
                // Builds the log text from the form name, the running method's name, the exception
                // message and its source; every handler in this form repeats this same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                // The log entry is written only after the user closes the modal message box,
                // because MessageBox.Show blocks until then.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the user combo box from the shared Program.lstUser list, always putting a
        /// placeholder first.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // The leading "User" item with id 0 is always added, so index 0 exists even when
                // no users are loaded and the selection below cannot fail on an empty list.
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        // Each user becomes an item that pairs the user name text with its UM id,
                        // so the selected item can later give back the id rather than only the
                        // name.
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(),Program.lstUser[i].ID__UM_Id));
                        
                    }
                }
                // Starts the combo on the placeholder by setting its text, so no real user is
                // chosen until the user picks one.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Switching the filter type clears the entry chosen in alstFilter, setting its id to 0 and
        /// its text to empty, so a name picked under one type is not kept under another.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sets up the pop-up list before it opens: its position relative to gbWork, its 420 by 350
        /// size, its company object and its section name, then the account group it lists.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                // Only the texts Customer, Agent and Haste set GrpNo; any other filter text leaves
                // whatever GrpNo the list already had.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an entry in the filter list refreshes the grid at once, with no need to press
        /// the filter button.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints the ticked invoices as packing slips through Read_InvoiceData_ToPrintNew, then
        /// clears the select-all box and unticks every row.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                // The count is read after printing, so the untick loop covers the grid as it
                // stands at that point.
                int iLen = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iLen; i++)
                {
                    // Writing 0 into column 0 unticks the row; this loop runs over all rows,
                    // including the last one.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same flow as the packing slip button, but prints the ticked invoices in Challan mode.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int iLen = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iLen; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks or unticks column 0 to match the select-all box, on every row except the last; for
        /// example, with 5 grid rows only rows 0 to 3 change.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int iLen;
                if (chkSelectAll.Checked)
                {
                    iLen = dataGridView1.Rows.Count;
                    for (int i = 0; i < iLen - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    iLen = dataGridView1.Rows.Count;
                    for (int i = 0; i < iLen - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens the LR number editor for the invoice on the current row, then refreshes the grid
        /// through Update_FillGV and resets GvId to 0.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow r = new DataGridViewRow();
                r = dataGridView1.CurrentRow;
                intRow = r.Index;
                // The last grid row is not read; in that case GvId keeps its current value, which
                // this handler sets back to 0 at the end of every completed run.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                ABM_6.Forms.Invoice.frmUpdateLRNo xInfo = new ABM_6.Forms.Invoice.frmUpdateLRNo();
                // The editor opens in Edit mode with flag N for the chosen invoice id, and
                // ShowDialog blocks, so the grid refresh runs only after the editor closes.
                xInfo.SaveFlag = "Edit";
                xInfo.Flag = "N";
                xInfo.ItemId = Convert.ToInt64(GvId.ToString());
                xInfo.ShowDialog();
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Pressing Enter in the filter list moves focus to the next control, as Tab would.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the transport box opens a modal pick list of keyword group 12
        /// entries; the chosen item's text goes into the box and focus moves on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str;
                str = txtTransport.Text.ToString().ToString();

                Weldano.AmisysItem obj;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z, and the letter becomes the
                // list's starting text; for example, pressing T passes "T", while a digit or Enter
                // passes nothing.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                // Each keyword from group 12 becomes a list item that pairs its KeyValue text with
                // its GrpNo.
                lst = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    myitems.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = myitems;
                frm.X_Axis = gbWork.Location.X + 225;
                frm.Y_Axis = gbWork.Location.Y - 5;
                frm.W_Width = 300;
                frm.H_Height = 350;
                // Tells the pick list whether it was opened by the Enter key, so it can tell an
                // Enter press apart from typed input.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                obj = frm.SelItem;
                txtTransport.Text = obj.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Pressing Enter on the form refreshes the invoice grid, the same as the filter button.
        /// </summary>
        private void frmGInvoiceRetailList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices through Read_InvoiceData_ToPrint in InvoiceList mode, then
        /// clears the select-all box and unticks every row.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int iLen = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iLen; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Gathers the ticked invoices, reloads the rpt_invoice data from them, and then either
        /// sends InvoiceListNew.rpt straight to the printer or shows it in a preview window,
        /// depending on chkPrintPreview.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int iLen = dataGridView1.Rows.Count;
                String strInvIds = "";
                List<long> l1 = new List<long>();
                DataGridViewRow r = new DataGridViewRow();
                r = dataGridView1.CurrentRow;
                intRow = r.Index;


                string strInvoices = "";
                int SelCount = 0;
                // Get_Selected_Invoices returns the id list and sets SelCount through ref; when
                // nothing is selected the method returns here, before the rpt_invoice data is
                // touched.
                strInvoices = Get_Selected_Invoices(ref SelCount);
                if (SelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The clear runs before the insert, so the report is built only from the
                // rpt_invoice rows loaded by this call.
                int iVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                iVal = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvoices);

                Reports.Master.rptViewerCustomer ir = new Reports.Master.rptViewerCustomer();
                ir.ReportName = "InvoiceListNew.rpt";
                strInvIds = "InvoiceListNew.rpt";
                ir.ReportPath = Program.oGlobal.RptPath;
                ir.ParameterFieldCount = 3;
                // Both print paths pass the machine id in the first slot with a parameter count of
                // 3; the other nine slots of the array stay null.
                String[] item = new String[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // With preview off, the static helper prints by report file name; with preview on,
                // the viewer's own item array gets the machine id and the window is shown.
                if (!chkPrintPreview.Checked)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvIds, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    ir.item[0] = Program.oGlobal.MacId.ToString();
                    ir.Show();
                }
                // Unticks every row, the last one included, once printing or preview has started.
                int iLen2 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iLen2; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits the ticked rows into reference rows and ordinary rows and builds a
        /// comma-separated id string for each. It then opens up to two rptViewer windows: the
        /// report picked in cmbPrintList for the ordinary rows, and its paired report for the
        /// reference rows.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                String strInvIds = "";
                String strInvIds2 = "";
                DateTime dtfrom = amPeriod.FromDate;
                DateTime dtto = amPeriod.ToDate;
                int iLen = dataGridView1.Rows.Count - 1;
                int iLen1 = 0;
                int iLen2 = 0;
                Int64[] l1 = new Int64[iLen];
                Int64[] l2 = new Int64[iLen];
                int i = 0;
                Int64 iId1;

                // Each row is tested on its tick, its visibility and column 5; a row that is
                // ticked but hidden is skipped, so rows filtered out of view are never printed.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        iId1 = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A row counts as a reference row only when column 5 holds the exact
                            // text "reference"; a null or any other value makes it an ordinary
                            // row.
                            if (dataGridView1[5, i].Value != null && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                iId1 = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvIds2 = strInvIds2 + iId1.ToString() + ",";
                                l2[iLen2] = iId1;
                                iLen2++;
                            }
                            else
                            {
                                iId1 = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvIds = strInvIds + iId1.ToString() + ",";
                                l1[iLen1] = iId1;
                                iLen1++;
                            }
                        }
                    }
                }

                // The selection check covers both groups, so a selection made up only of reference
                // rows still goes ahead.
                if (iLen1 <= 0 && iLen2 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Drops the trailing comma; for example, "12,15," becomes "12,15".
                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                }
                if (strInvIds2.Length > 0)
                {
                    strInvIds2 = strInvIds2.Substring(0, strInvIds2.Length - 1);
                }
                string headerflag = "Y";
                // The HeaderVisible parameter is Y when ChkWithAddress is checked and N when it is
                // not.
                if (ChkWithAddress.Checked)
                {
                    headerflag = "Y";
                }
                else
                {
                    headerflag = "N";
                }

                // The default pair is rptInvoiceList.rpt with OPReferenceList1.rpt, and each list
                // option overrides one or both. Options that set only reportname keep
                // OPReferenceList1.rpt for reference rows; for example, "OutStanding" gives
                // rptOutstandingCust.rpt with OPReferenceList1.rpt.
                string reportname = "";
                string reportname2 = "";
                reportname = "rptInvoiceList.rpt";
                reportname2 = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    reportname = "rptCustomerWiseSummary.rpt";
                    reportname2 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    reportname = "rptAgentWiseSummary.rpt";
                    reportname2 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    reportname = "rptCustDueList.rpt";
                    reportname2 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    reportname = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    reportname = "rptCustDueListL.rpt";
                    reportname2 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    reportname = "rptAgentWiseDueList.rpt";
                    reportname2 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    reportname = "AgentCustSummary1.rpt";
                    reportname2 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    reportname = "AgentSummary1.rpt";
                    reportname2 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    // Both commission options use the same report file for ordinary rows and for
                    // reference rows.
                    reportname = "GSTCommissionBillList.rpt";
                    reportname2 = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    reportname = "GSTCommissionBillSummary.rpt";
                    reportname2 = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    // "Agent OutStanding Detail" and "OutStandingDetail" open the same detail
                    // report.
                    reportname = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    reportname = "rptAgentWiseDueDetailList.rpt";

                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    reportname = "rptOutstandingCust.rpt";

                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    reportname = "rptCustDueListDetail.rpt";

                }
                // The display header formats both period dates with the current culture's short
                // date pattern.
                string header1 = "From :  " + dtfrom.ToShortDateString() + "   To :  " + dtto.ToShortDateString();

                Reports.Master.rptViewer ir = new Reports.Master.rptViewer();
                List<Weldano.AmisysItem> al = new List<Weldano.AmisysItem>();

                // The main report opens only when the main id string is not empty.
                if (strInvIds.Length > 0)
                {
                    // The main report receives the full parameter set, including the period
                    // header, the account ids and the account group ids.
                    ir.ReportName = reportname;
                    ir.ReportPath = Program.oGlobal.RptPath;

                    al.Add(new Weldano.AmisysItem("HeaderVisible", 0, headerflag, 0));
                    al.Add(new Weldano.AmisysItem("strIds1", 0, strInvIds, 0));
                    al.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, "N", 0));
                    al.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                    al.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    al.Add(new Weldano.AmisysItem("Header", 0, header1, 0));
                    // Todate is sent as yyyy-MM-dd, which does not depend on culture, unlike the
                    // display header above.
                    String strToDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    al.Add(new Weldano.AmisysItem("Todate", 0, strToDate.ToString(), 0));
                    String strHeadername = "CUSTOMER DUE LIST";
                    al.Add(new Weldano.AmisysItem("HeaderName", 0, strHeadername, 0));
                    String strBankAccs = "";
                    // Gets the account ids of the bank and cash groups in one call, passing the
                    // two group numbers joined by a comma.
                    strBankAccs = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank + "," + Program.oGlobal.GrpCash);
                    al.Add(new Weldano.AmisysItem("BankAccIds", 0, strBankAccs, 0));
                    al.Add(new Weldano.AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    al.Add(new Weldano.AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    al.Add(new Weldano.AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    al.Add(new Weldano.AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    al.Add(new Weldano.AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    al.Add(new Weldano.AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                    ir.ParameterList = al;
                    ir.Show();
                }
                // The reference report opens only when at least one reference row was ticked, and
                // it gets just HeaderVisible, strIds1 and CurrentYear.
                if (strInvIds2.Length > 0)
                {
                    // A new viewer and a new parameter list are made, so the second window does
                    // not share the first window's parameters.
                    ir = new Reports.Master.rptViewer();
                    ir.ReportName = reportname2;
                    ir.ReportPath = Program.oGlobal.RptPath;
                    al = new List<Weldano.AmisysItem>();
                    al.Add(new Weldano.AmisysItem("HeaderVisible", 0, headerflag, 0));
                    al.Add(new Weldano.AmisysItem("strIds1", 0, strInvIds2, 0));
                    al.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ir.ParameterList = al;
                    ir.Show();
                }

                // The untick loop covers every row, whichever of the two reports opened.
                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits the ticked, visible rows on the column 5 "reference" marker as
        /// Print_InvoiceListNew does, but opens a single rptViewer. It passes one id string as
        /// strIds1 and hands both id arrays to the viewer through intid and intRefid.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                String strInvIds = "";
                String strInvIds2 = "";
                DateTime dtfrom = amPeriod.FromDate;
                DateTime dtto = amPeriod.ToDate;
                int iLen = dataGridView1.Rows.Count - 1;
                int iLen1 = 0;
                int iLen2 = 0;
                Int64[] l1 = new Int64[iLen];
                Int64[] l2 = new Int64[iLen];
                int i = 0;
                Int64 iId1;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        iId1 = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                iId1 = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                l2[iLen2] = iId1;
                                strInvIds = strInvIds + iId1.ToString() + ",";
                                iLen2++;
                            }
                            else
                            {
                                iId1 = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                l1[iLen1] = iId1;
                                strInvIds2 = strInvIds2 + iId1.ToString() + ",";
                                iLen1++;
                            }
                        }
                    }
                }

                if (iLen1 <= 0 && iLen2 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // An empty id string becomes "0" rather than staying empty, so the strIds1
                // parameter is never blank.
                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                }
                else
                {
                    strInvIds = "0";
                }
                if (strInvIds2.Length > 0)
                {
                    strInvIds2 = strInvIds2.Substring(0, strInvIds2.Length - 1);
                }
                else
                {
                    strInvIds2 = "0";
                }

                string headerflag = "Y";
                if (ChkWithAddress.Checked)
                {
                    headerflag = "Y";
                }
                else
                {
                    headerflag = "N";
                }
                Reports.Master.rptViewer ir = new Reports.Master.rptViewer();
                ir.ReportName = "rptInvoiceList.rpt";
                // Only the two summary options change the report; every other list option uses
                // rptInvoiceList.rpt.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    ir.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    ir.ReportName = "rptAgentWiseSummary.rpt";
                }

                // The header text shows both period dates in the current culture's short date
                // format.
                string header1 = "From :  " + dtfrom.ToShortDateString() + "   To :  " + dtto.ToShortDateString();

                ir.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> al = new List<Weldano.AmisysItem>();
                al.Add(new Weldano.AmisysItem("HeaderVisible", 0, headerflag, 0));
                al.Add(new Weldano.AmisysItem("strIds1", 0, strInvIds, 0));
                al.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, "N", 0));
                al.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                al.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                al.Add(new Weldano.AmisysItem("Header", 0, header1, 0));
                ir.ParameterList = al;

                // The arrays keep their full length; only the first iLen1 or iLen2 entries hold
                // ids, and the rest stay 0.
                ir.intid = l1;
                ir.intRefid = l2;
                ir.Show();

                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the rpt_invoice data in up to two passes, one for reference rows and one for
        /// ordinary rows. It then prints InvoiceList.rpt for "Cust Due List" or
        /// CustWiseInvoiceList.rpt for any other option, either directly or in preview.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int iLen = dataGridView1.Rows.Count;
                String strInvIds = "";
                List<long> l1 = new List<long>();
                DataGridViewRow r = new DataGridViewRow();
                r = dataGridView1.CurrentRow;
                intRow = r.Index;
                // The clear runs before any selection check, so when nothing is ticked the earlier
                // rpt_invoice data is already gone by the time the message appears.
                int iVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string strInvoices = "";
                int SelCount = 0;
                strInvoices = "";
                Int64 iId1;
                // The reference pass runs only when chkShowreference is checked; it takes ticked,
                // visible rows whose column 1 back color is LightYellow and loads them through the
                // reference insert.
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < iLen; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            iId1 = 0;
                            // Reference rows are recognised by cell color, compared as
                            // Color.ToString text rather than by any data column.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    iId1 = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvoices = strInvoices + iId1.ToString() + ",";
                                    SelCount++;
                                }
                            }
                        }
                    }
                    if (SelCount > 0)
                    {
                        strInvoices = strInvoices.Substring(0, strInvoices.Length - 1);
                        iVal = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strInvoices);
                    }
                    else
                        strInvoices = "";
                }
                // The ordinary pass takes ticked, visible rows that are not LightYellow. SelCount
                // is not reset between passes, so it counts both; for example, 2 reference rows
                // and 3 ordinary rows give 5.
                strInvoices = "";
                for (int i = 0; i < iLen; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        iId1 = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                iId1 = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvoices = strInvoices + iId1.ToString() + ",";
                                SelCount++;
                            }
                        }
                    }
                }
                // The ordinary insert runs only when at least one ordinary row was found, after
                // its trailing comma is removed.
                if (strInvoices.Length > 0)
                {
                    strInvoices = strInvoices.Substring(0, strInvoices.Length - 1);
                    iVal = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvoices);
                }
                else
                    strInvoices = "";


                // The selection check comes after both inserts, so it counts rows from either
                // pass.
                if (SelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                Reports.Master.rptViewerCustomer ir = new Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "Cust Due List")
                {
                    ir.ReportName = "InvoiceList.rpt";
                    strInvIds = "InvoiceList.rpt";
                }
                else
                {
                    ir.ReportName = "CustWiseInvoiceList.rpt";
                    strInvIds = "CustWiseInvoiceList.rpt";
                }
                ir.ReportPath = Program.oGlobal.RptPath;
                // The machine id goes in the first parameter slot with a count of 3, as in the
                // other direct-print paths.
                ir.ParameterFieldCount = 3;
                String[] item = new String[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvIds, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    ir.item[0] = Program.oGlobal.MacId.ToString();
                    ir.Show();
                }
                int iLen2 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iLen2; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the selection first, then clears and reloads the rpt_invoice data from the ticked
        /// ids, and prints SalesRegister.rpt either directly or in preview.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int iLen = dataGridView1.Rows.Count;
                String strInvIds = "";
                String strInvIds1 = "";
                List<long> l1 = new List<long>();
                DataGridViewRow r = new DataGridViewRow();
                r = dataGridView1.CurrentRow;
                intRow = r.Index;
                string strInvoices = "";
                int SelCount = 0;
                // The selection check comes before the clear, so the earlier rpt_invoice data is
                // left untouched when nothing is ticked.
                strInvoices = Get_Selected_Invoices(ref SelCount);
                if (SelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int iVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInv = new ABM6_Invoice.Defination.Invoice();
                // Reads InvTypeOption from the DBSalesGInvoiceList section of the company INI
                // file, with an empty string as the default.
                strInvIds = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");               
                Originaldup = "Original";
                // The insert runs after the clear above, so the sales register is built only from
                // this selection.
                iVal = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvoices);

                Reports.Master.rptViewerCustomer ir = new Reports.Master.rptViewerCustomer();
                ir.ReportName = "SalesRegister.rpt";
                strInvIds1 = "SalesRegister.rpt";
                ir.ReportPath = Program.oGlobal.RptPath;
                ir.ParameterFieldCount = 3;
                String[] item = new String[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvIds1, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    ir.item[0] = Program.oGlobal.MacId.ToString();
                    ir.Show();
                }
                // Unticks every row, the last one included, after the register is printed or
                // shown.
                int iLen2 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iLen2; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        
        

       
    }
}
