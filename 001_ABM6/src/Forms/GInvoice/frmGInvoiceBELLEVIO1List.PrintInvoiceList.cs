/*
 * Lets the user pick which invoice rows to print and sends them to printed reports, and also
 * handles the filter, user and transport pickers and the LR-number editor. Most print buttons
 * follow one path: gather the ids of checked, visible rows from dataGridView1, write them into a
 * report staging table through Program.ObjInvoiceDL, then print directly or open a viewer
 * depending on chkPrintPreview. Print_InvoiceListNew and Print_InvoiceListWithRefrence instead
 * pass the ids to the viewer as report parameters. Every print path ends by unticking chkSelectAll
 * and setting column 0 of every row back to 0, so each print starts from an empty selection. Every
 * handler catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using System.Data.SqlClient;
using ABM6_Item;
using ExpandableGridView;
using AmisysPeriodL;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIO1List : Form
    {
        /// <summary>
        /// Rebuilds CmbUser from Program.lstUser, keeping the item text and the user id together in
        /// each AmisysItem so later code can read the id of the chosen entry.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();

                // A "User" entry with id 0 always sits at index 0, so Items[0] below exists even
                // when Program.lstUser is empty.
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Shows the "User" entry first, so the combo opens on id 0 and not on a real user.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                // Builds the log line as "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>", shows it in a message box and then writes the same text to the
                // exception log. Every handler in this file repeats this pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the filter type drops whatever alstFilter had selected, so an id chosen under
        /// one group (for example a customer) is not kept when the list switches to another group.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Sets where the alstFilter popup opens and which account group it lists before it shows.
        /// The group comes from the text of cmbFilter.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The position is an offset from gbWork's location, so the popup moves with the
                // group box: with gbWork at (10, 20) it opens at (440, 116).
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                // Only "Customer", "Agent" and "Haste" set GrpNo. Any other filter text leaves
                // GrpNo at whatever value it had before.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_SelIndexChanged()
        {
            try
            {

                // Picking an entry in the filter list reloads the invoice grid at once, so the
                // grid always reflects the current filter choice.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Prints a packing slip through Read_InvoiceData_ToPrintNew and then clears every row's
        /// selection.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                // The document-type text passed here is the only thing that makes this button
                // differ from btnChalln_Click.
                Read_InvoiceData_ToPrintNew("Packing Slip");

                // The clearing loop covers every row, the last one included. chkSelectAll_Click
                // stops one row short.
                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int incVar = 0; incVar < intRowCount; incVar++)
                {
                    dataGridView1[0, incVar].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int incVar = 0; incVar < intRowCount; incVar++)
                {
                    dataGridView1[0, incVar].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets column 0 of the rows to 1 or 0 so it matches the state of chkSelectAll after the
        /// click.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int intRowCount;
                int incVar;
                if (chkSelectAll.Checked)
                {
                    intRowCount = dataGridView1.Rows.Count;
                    // The loop stops at Rows.Count - 1, so the last grid row is never ticked or
                    // unticked here. With 5 rows, only indexes 0 to 3 change.
                    for (incVar = 0; incVar < intRowCount - 1; incVar++)
                    {
                        dataGridView1[0, incVar].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    intRowCount = dataGridView1.Rows.Count;
                    for (incVar = 0; incVar < intRowCount - 1; incVar++)
                    {
                        dataGridView1[0, incVar].Value = 0;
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


        /// <summary>
        /// Opens frmUpdateLRNo for the invoice in the current row and refreshes the grid after the
        /// dialog closes.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;
                // The id is read only when the current row is not the last grid row. On the last
                // row GvId keeps its earlier value, which is 0 after any previous run of this
                // handler because the handler resets it at the end.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                ABM_6.Forms.Invoice.frmUpdateLRNo objfrmUpdateLR = new ABM_6.Forms.Invoice.frmUpdateLRNo();
                objfrmUpdateLR.SaveFlag = "Edit";
                objfrmUpdateLR.Flag = "N";
                // The dialog gets the invoice id through ItemId in "Edit" mode. ShowDialog blocks,
                // so Update_FillGV runs only after the user has closed the editor.
                objfrmUpdateLR.ItemId = Convert.ToInt64(GvId.ToString());
                objfrmUpdateLR.ShowDialog();
                // The grid is refreshed before GvId is reset, so the next click starts from 0
                // unless a row is read again.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (character 13) in the filter list is turned into a Tab, which moves the
                // focus to the next control.
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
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
        /// Any key pressed in txtTransport opens a modal pick list of keyword group 12. The chosen
        /// entry's text is written back into the box and the focus moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strTest = txtTransport.Text.ToString();
                AmisysItem SelItem;
                MDI.frmList objfrmList = new MDI.frmList();
                objfrmList.strKeyCode = "Transport";
                objfrmList.Text = "Transport";
                objfrmList.intKeyNo = 12;
                // Only key values 65 to 90 (the letters A to Z) seed the list's search text with
                // the key name. For example, pressing "T" passes "T", while digits and other keys
                // open the list with no seed text.
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                    objfrmList.InputText = e.KeyCode.ToString();

                List<ABM6_Item.Keyword> lstit = new List<ABM6_Item.Keyword>();
                // Each keyword becomes an item whose text is KeyValue__Z_KeyValue and whose id is
                // GrpNo__Z_GrpNo. The list shows these items, and its SelItem is read back below.
                lstit = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < lstit.Count; i++)
                {
                    myitems.Add(new AmisysItem(lstit[i].KeyValue__Z_KeyValue, lstit[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = myitems;

                objfrmList.X_Axis = this.gbWork.Location.X + 225;
                objfrmList.Y_Axis = this.gbWork.Location.Y - 5;
                objfrmList.W_Width = 300;
                objfrmList.H_Height = 350;
                // EnterKeyPressed tells the list whether it was opened by Return rather than by
                // typing.
                if (e.KeyCode == Keys.Return)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;
                objfrmList.ShowDialog();
                SelItem = objfrmList.SelItem;
                // SelItem is read right after the modal dialog closes. If it is null, the .Text
                // access throws and the catch block reports the error.
                txtTransport.Text = SelItem.Text;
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
        /// Enter pressed while the form has the key event reloads the invoice grid, the same as
        /// choosing a filter entry.
        /// </summary>
        private void frmGInvoiceBELLEVIO1List_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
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
        /// Prints the invoice list through Read_InvoiceData_ToPrint, not through the "New" reader
        /// that the packing slip and challan buttons use, and then clears every row's selection.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int incVar = 0; incVar < intRowCount; incVar++)
                {
                    dataGridView1[0, incVar].Value = 0;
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
        /// Stages the selected invoices and prints InvoiceListNew.rpt, either straight to the
        /// printer or in a viewer.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                string strInvoiceId = "";
                List<long> lst = new List<long>();
                DataGridViewRow Row = new DataGridViewRow();

                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;
                string strIds = "";

                int intSelCount = 0;
                // Get_Selected_Invoices returns the selected ids as one comma-separated string and
                // reports how many it found through the ref count. Only that count decides whether
                // anything was selected.
                strIds = Get_Selected_Invoices(ref intSelCount);
                if (intSelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The selection is checked before the staging table is cleared. If nothing is
                // selected, the data from the last print stays in place.
                int intres = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intres = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                Reports.Master.rptViewerCustomer objRptViewer = new Reports.Master.rptViewerCustomer();
                objRptViewer.ReportName = "InvoiceListNew.rpt";
                strInvoiceId = "InvoiceListNew.rpt";

                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                // The direct-print call gets a 10-slot array of which only ar[0], the machine id,
                // is filled. In preview mode the same id goes into the viewer's item[0], so both
                // paths pass the same single value.
                objRptViewer.ParameterFieldCount = 3;
                string[] ar = new string[10];
                ar[0] = Program.oGlobal.MacId.ToString();
                // chkPrintPreview decides the output: unchecked prints at once through the static
                // MyDirect_PrintToPrinter, and checked opens a viewer window.
                if (!chkPrintPreview.Checked)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvoiceId, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked)
                {
                    objRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    objRptViewer.Show();
                }

                intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int incVar = 0; incVar < intRowCount; incVar++)
                {
                    dataGridView1[0, incVar].Value = 0;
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
        /// Splits the checked, visible rows into invoice ids and reference ids. It then opens up to
        /// two viewers, one per non-empty list, passing the ids as report parameters instead of
        /// staging them in a table.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strInvoiceId = "";
                string strReferenceId = "";
                DateTime frmdt = amPeriod.FromDate;
                DateTime Todt = amPeriod.ToDate;

                // Both arrays have one slot fewer than the row count, but the loop below scans
                // every row. At most Rows.Count - 1 ids can therefore go into either array.
                int intRowCount = dataGridView1.Rows.Count - 1;
                int Invloop = 0, Reloop = 0;
                long[] lngInvoiceId = new long[intRowCount];
                long[] lngReferenceId = new long[intRowCount];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A row counts only if column 0 converts to true and the row is visible, so
                    // rows hidden by filtering are never printed even when ticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Column 5 holding "reference" sends the row to the reference list.
                            // Any other value, or null, sends it to the invoice list. For example,
                            // ticked rows with ids 12 and 15, where only 15 is marked "reference",
                            // give strInvoiceId "12," and strReferenceId "15,".
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    intId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strReferenceId = strReferenceId + intId.ToString() + ",";
                                    lngReferenceId[Reloop] = intId;
                                    Reloop = Reloop + 1;
                                }
                                else
                                {
                                    intId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvoiceId = strInvoiceId + intId.ToString() + ",";
                                    lngInvoiceId[Invloop] = intId;
                                    Invloop = Invloop + 1;
                                }
                            }
                            else
                            {
                                intId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvoiceId = strInvoiceId + intId.ToString() + ",";
                                lngInvoiceId[Invloop] = intId;
                                Invloop = Invloop + 1;
                            }
                        }
                    }
                }
                // The warning shows only when both lists are empty. A selection made only of
                // reference rows still prints.
                if ((Invloop <= 0) && (Reloop <= 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Removes the trailing comma, so "12,15," becomes "12,15". An empty list stays
                // empty, which keeps that report from opening below.
                if (strInvoiceId.Length > 0)
                {
                    strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length - 1);
                }
                if (strReferenceId.Length > 0)
                {
                    strReferenceId = strReferenceId.Substring(0, strReferenceId.Length - 1);
                }
                // "Y" or "N" from ChkWithAddress is passed as the HeaderVisible parameter to both
                // reports.
                string intWithAddressflag = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    intWithAddressflag = "Y";
                }
                else
                {
                    intWithAddressflag = "N";
                }
                // Each cmbPrintList choice picks a pair of reports: repname for the invoice ids
                // and refrep for the reference ids. Any text not listed keeps rptInvoiceList.rpt
                // and OPReferenceList1.rpt.
                string repname = "";
                string refrep = "";
                repname = "rptInvoiceList.rpt";
                refrep = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    repname = "rptCustomerWiseSummary.rpt";
                    refrep = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    repname = "rptAgentWiseSummary.rpt";
                    refrep = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    repname = "rptCustDueList.rpt";
                    refrep = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    // The choices from here on change only repname, so refrep keeps the default
                    // OPReferenceList1.rpt. "Agent OutStanding Detail" and "OutStandingDetail"
                    // share one report.
                    repname = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    repname = "rptCustDueListL.rpt";
                    refrep = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    repname = "rptAgentWiseDueList.rpt";
                    refrep = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    repname = "AgentCustSummary1.rpt";
                    refrep = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    repname = "AgentSummary1.rpt";
                    refrep = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    repname = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    repname = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    repname = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    repname = "rptCustDueListDetail.rpt";
                }
                // The header uses the short date format of the current culture, while Todate below
                // is always formatted as yyyy-MM-dd.
                string strHeader = "From :  " + frmdt.ToShortDateString() + "   To :  " + Todt.ToShortDateString();

                Reports.Master.rptViewer objRptViewer = new Reports.Master.rptViewer();
                List<AmisysItem> paramList = new List<AmisysItem>();

                // The invoice report opens only when the id list is not empty.
                if (strInvoiceId.Length > 0)
                {
                    // The invoice report gets the full set of parameters: the id list, fixed "N"
                    // and "D" values for PymtDaysFlag and OrderBy, the period header and date, and
                    // the configured account and group ids.
                    objRptViewer.ReportName = repname;
                    objRptViewer.ReportPath = Program.oGlobal.RptPath;


                    paramList.Add(new AmisysItem("HeaderVisible", 0, intWithAddressflag, 0));
                    paramList.Add(new AmisysItem("strIds1", 0, strInvoiceId, 0));
                    paramList.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                    paramList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    paramList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    paramList.Add(new AmisysItem("Header", 0, strHeader, 0));
                    string strtodate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    paramList.Add(new AmisysItem("Todate", 0, strtodate.ToString(), 0));
                    string HeaderName = "CUSTOMER DUE LIST";
                    paramList.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));

                    string intBankIds = "";
                    // BankAccIds comes from the bank and cash group numbers joined with a comma
                    // and looked up through ObjAccountDL.GetIds. BankId and CashId pass the group
                    // numbers themselves.
                    intBankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank + "," + Program.oGlobal.GrpCash);
                    paramList.Add(new AmisysItem("BankAccIds", 0, intBankIds, 0));
                    paramList.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    paramList.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    paramList.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    paramList.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    paramList.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    paramList.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    objRptViewer.ParameterList = paramList;
                    objRptViewer.Show();
                }
                // The reference report opens in its own new viewer, so both windows can be open at
                // once when both lists have ids.
                if (strReferenceId.Length > 0)
                {

                    objRptViewer = new Reports.Master.rptViewer();
                    objRptViewer.ReportName = refrep;
                    objRptViewer.ReportPath = Program.oGlobal.RptPath;

                    // A fresh list is built so that none of the invoice-only parameters reach the
                    // reference report, which gets just three.
                    paramList = new List<AmisysItem>();
                    paramList.Add(new AmisysItem("HeaderVisible", 0, intWithAddressflag, 0));
                    paramList.Add(new AmisysItem("strIds1", 0, strReferenceId, 0));
                    paramList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));


                    objRptViewer.ParameterList = paramList;
                    objRptViewer.Show();
                }
                // The selection is cleared whether one or two reports opened.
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
        /// Fills strIds1 with the ids gathered from the invoice rows, and passes both id arrays
        /// to the viewer through intid and intRefid. The "0" fallbacks make sure strIds1 is never
        /// empty.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strInvoiceId = "";
                string strReferenceId = "";
                DateTime frmdt = amPeriod.FromDate;
                DateTime Todt = amPeriod.ToDate;

                // Rows are split the same way as in Print_InvoiceListNew, but here the arrays
                // themselves go to the viewer, so unused trailing slots stay at 0.
                int intRowCount = dataGridView1.Rows.Count - 1;
                int Invloop = 0, Reloop = 0;

                long[] lngInvoiceId = new long[intRowCount];
                long[] lngReferenceId = new long[intRowCount];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    intId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    lngReferenceId[Reloop] = intId;
                                    strReferenceId = strReferenceId + intId.ToString() + ",";
                                    Reloop = Reloop + 1;
                                }
                                else
                                {
                                    intId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    lngInvoiceId[Invloop] = intId;
                                    strInvoiceId = strInvoiceId + intId.ToString() + ",";
                                    Invloop = Invloop + 1;
                                }
                            }
                            else
                            {
                                intId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                lngInvoiceId[Invloop] = intId;
                                strInvoiceId = strInvoiceId + intId.ToString() + ",";
                                Invloop = Invloop + 1;
                            }
                        }
                    }
                }
                if ((Invloop <= 0) && (Reloop <= 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Unlike Print_InvoiceListNew, an empty list becomes "0" instead of staying empty.
                // With only reference rows ticked, strIds1 is therefore "0" and the single report
                // still opens.
                if (strInvoiceId.Length > 0)
                {
                    strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length - 1);
                }
                else
                {
                    strInvoiceId = "0";
                }
                if (strReferenceId.Length > 0)
                {
                    strReferenceId = strReferenceId.Substring(0, strReferenceId.Length - 1);
                }
                else
                {
                    strReferenceId = "0";
                }
                string intWithAddressflag = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    intWithAddressflag = "Y";
                }
                else
                {
                    intWithAddressflag = "N";
                }
                Reports.Master.rptViewer objRptViewer = new Reports.Master.rptViewer();

                objRptViewer.ReportName = "rptInvoiceList.rpt";
                // Only these two summary choices change the report. Every other cmbPrintList text
                // prints rptInvoiceList.rpt.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    objRptViewer.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    objRptViewer.ReportName = "rptAgentWiseSummary.rpt";
                }
                string strHeader = "From :  " + frmdt.ToShortDateString() + "   To :  " + Todt.ToShortDateString();
                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> paramList = new List<AmisysItem>();
                paramList.Add(new AmisysItem("HeaderVisible", 0, intWithAddressflag, 0));
                paramList.Add(new AmisysItem("strIds1", 0, strInvoiceId, 0));
                paramList.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                paramList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                paramList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                paramList.Add(new AmisysItem("Header", 0, strHeader, 0));

                objRptViewer.ParameterList = paramList;
                // Reference ids reach the viewer only through intRefid. No string parameter
                // carries strReferenceId.
                objRptViewer.intid = lngInvoiceId;
                objRptViewer.intRefid = lngReferenceId;
                objRptViewer.Show();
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
        /// Stages checked, visible rows into the report table in two groups, telling them apart by
        /// the back colour of column 1, and then prints InvoiceList.rpt or CustWiseInvoiceList.rpt.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                string repname = "";
                string strInvoiceId = "";
                List<long> lst = new List<long>();
                DataGridViewRow Row = new DataGridViewRow();

                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;

                // The staging table is cleared before the selection is checked, so pressing the
                // button with nothing ticked still empties it.
                int intres = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string strIds = "";
                int intSelCount = 0;
                strIds = "";
                // Rows whose column 1 is LightYellow are staged through
                // Insert_DataFromReference_In_RptInvoice, and only when chkShowreference is
                // checked. When it is unchecked, ticked yellow rows are left out entirely.
                if (chkShowreference.Checked)
                {

                    for (int i = 0; i < intRowCount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long intInvid = 0;
                            // Colours are compared by their ToString text, so a cell matches only
                            // when its back colour renders as the same text as Color.LightYellow.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    intInvid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + intInvid.ToString() + ",";
                                    intSelCount = intSelCount + 1;
                                }
                            }
                        }
                    }
                    // The trailing comma is removed before the insert, and nothing is inserted
                    // when no yellow row qualified.
                    if (intSelCount > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        intres = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                // strIds is reset here, but intSelCount is not, so it ends up counting the rows
                // from both passes.
                strIds = "";
                for (int i = 0; i < intRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intInvid = 0;
                        // The second pass takes every ticked, visible row that is not LightYellow
                        // and stages it through Insert_Data_In_RptInvoice. For example, ticked
                        // rows A (yellow) and B (plain) with chkShowreference checked stage A by
                        // the reference insert and B by this one, giving a count of 2.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                intInvid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + intInvid.ToString() + ",";
                                intSelCount = intSelCount + 1;
                            }
                        }
                    }
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    intres = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }
                // This check comes after both inserts. A warning here means the table was cleared
                // and nothing was staged.
                if (intSelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Reports.Master.rptViewerCustomer objRptViewer = new Reports.Master.rptViewerCustomer();
                // Only "Cust Due List" selects InvoiceList.rpt. Every other cmbPrintList text
                // prints CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    objRptViewer.ReportName = "InvoiceList.rpt";
                    repname = "InvoiceList.rpt";
                }
                else
                {
                    objRptViewer.ReportName = "CustWiseInvoiceList.rpt";
                    repname = "CustWiseInvoiceList.rpt";
                }
                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                objRptViewer.ParameterFieldCount = 3;
                string[] ar = new string[10];
                ar[0] = Program.oGlobal.MacId.ToString();
                // Output follows the same rule as Print_InvoiceListOld: direct print with ar[0]
                // set to the machine id, or a viewer with item[0] set to it.
                if (!chkPrintPreview.Checked)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(repname, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked)
                {
                    objRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    objRptViewer.Show();
                }

                intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int incVar = 0; incVar < intRowCount; incVar++)
                {
                    dataGridView1[0, incVar].Value = 0;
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
        /// Stages the selected invoices and prints SalesRegister.rpt, reusing Get_Selected_Invoices
        /// and the same print-or-preview choice as Print_InvoiceListOld.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                string strFile = "";
                string repname = "";
                string strInvoiceId = "";
                List<long> lst = new List<long>();
                DataGridViewRow Row = new DataGridViewRow();

                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;

                string strIds = "";
                int intSelCount = 0;
                // The selection is checked before the staging table is cleared, so an empty
                // selection returns without touching it.
                strIds = Get_Selected_Invoices(ref intSelCount);
                if (intSelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int intres = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice ob = new ABM6_Invoice.Defination.Invoice();
                // Reads the InvTypeOption key from the DBSalesGInvoiceList section of the company
                // INI file, using an empty string as the default.
                strFile = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // Originaldup is form-level state. It is set to "Original" each time this button
                // stages data.
                Originaldup = "Original";
                intres = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                Reports.Master.rptViewerCustomer objRptViewer = new Reports.Master.rptViewerCustomer();
                objRptViewer.ReportName = "SalesRegister.rpt";
                repname = "SalesRegister.rpt";

                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                objRptViewer.ParameterFieldCount = 3;
                string[] ar = new string[10];
                ar[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(repname, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked)
                {
                    objRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    objRptViewer.Show();
                }

                intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intVar = 0; intVar < intRowCount; intVar++)
                {
                    dataGridView1[0, intVar].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid reloads on a change of cmbSales only when FilterFlag is "T". With any
                // other value, changing the combo does not refresh the grid.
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
    }
}
