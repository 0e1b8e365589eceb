/*
 * Partial form class that lists invoices in a grid, filters them, and turns the user's ticked rows
 * into printed reports. A popup filter list (alstFilter) and a period control both feed
 * Fill_InviceGridView. The print handlers read invoice ids from the grid's checkbox column (column
 * 0) and the "IM_Id" column. They then either fill a report table keyed by the machine id and open
 * a viewer or print directly, or pass the ids to a report viewer as parameters. After each print
 * or print attempt, they clear every checkbox and the select-all box. Every handler catches its
 * own exceptions, shows the message in a box and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDRARALIOList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills the user combo with a leading "User" entry of id 0, followed by one entry per user
        /// in Program.lstUser carrying that user's id. The combo text is then set to that leading
        /// entry, so the placeholder shows even when the user list is empty.
        /// </summary>
        public void Fill_ComboUser()
        {

            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                // Builds a message such as "Err ~ frmInvoiceDRARALIOList ~  Fill_ComboUser()  :
                // <message> Source : <source>". It shows the message to the user and appends it to
                // the exception log. Every handler below uses the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the filter type clears the chosen entry in alstFilter. This stops an account
        /// picked under one group (for example a customer) from staying selected after the filter
        /// switches to another group.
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Sets where the alstFilter popup opens and how big it is, measured from the gbWork group
        /// box. It also sets which account group the popup lists.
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

                // The group is chosen by the exact combo text. "Customer", "Agent" and "Haste" map
                // to the matching global group numbers. Any other text leaves GrpNo as it was.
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an entry in the filter list reloads the invoice grid straight away, so the grid
        /// follows the selection.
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// While chkshowLastyer is ticked, any period change is forced back to "MONTHWISE".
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints packing slips for the ticked rows through Read_InvoiceData_ToPrintNew, then
        /// clears every selection.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int rc = dataGridView1.Rows.Count;
                // Setting Checked from code does not raise the Click event, so chkSelectAll_Click
                // does not run here. The loop below does the clearing, and it covers every row,
                // the last one included.
                chkSelectAll.Checked = false;
                for (int i = 0; i < rc; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as the packing slip button, with "Challan" passed as the print type.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {

                Read_InvoiceData_ToPrintNew("Challan");
                int rc = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rc; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks or unticks column 0 of every row to match the select-all box. This runs only on a
        /// user click, not when code changes Checked.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int rc;

                if (chkSelectAll.Checked)
                {
                    rc = dataGridView1.Rows.Count;
                    // The loop stops at rc - 1, so the last row is never touched.
                    // btnUpdateLRNo_Click likewise reads no invoice id from the last row. With 5
                    // rows, rows 0 to 3 change.
                    for (int i = 0; i < rc - 1; ++i)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    rc = dataGridView1.Rows.Count;
                    for (int i = 0; i < rc - 1; ++i)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR number editor for the invoice in the current row, then refreshes the grid.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();

                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                // The id is read only when the current row is not the last grid row. On the last
                // row, GvId keeps its previous value, and this method resets that value to 0 at
                // its end.
                if (intRow != (dataGridView1.Rows.Count - 1))
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                frmUpdateLRNo obj = new frmUpdateLRNo();
                obj.SaveFlag = "Edit";
                obj.Flag = "N";
                obj.ItemId = Convert.ToInt64(GvId.ToString());
                // ShowDialog blocks until the editor closes, so Update_FillGV below sees any saved
                // change.
                obj.ShowDialog();

                Update_FillGV();

                // Resets the shared GvId so the next call does not reuse this invoice id.
                GvId = 0;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Enter in the filter list is turned into Tab, which moves focus to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key press in the transport box opens a modal pick list of transport keywords
        /// (keyword group 12). The chosen text is written back into the box, and focus moves on
        /// with Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string So7 = "";

                So7 = txtTransport.Text.ToString();

                AmisysItem it;

                ABM_6.MDI.frmList frm = new MDI.frmList();

                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;


                // Key values 65 to 90 are the letter keys A to Z. For those, the key name, such as
                // "K", seeds the list's search text so typing starts a search. Other keys open the
                // list with no search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();


                }

                List<ABM6_Item.Keyword> dtItems = new List<ABM6_Item.Keyword>();
                // Each keyword becomes a list item whose text is the keyword value and whose id is
                // the keyword's group number.
                dtItems = Program.ObjKeywordDL.FillList(12);




                List<AmisysItem> lstItems = new List<AmisysItem>();
                for (int i = 0; i < dtItems.Count; i++)
                {
                    lstItems.Add(new AmisysItem(dtItems[i].KeyValue__Z_KeyValue, dtItems[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = lstItems;
                frm.X_Axis = gbWork.Location.X + 225;
                frm.Y_Axis = gbWork.Location.Y - 5;
                frm.W_Width = 300;
                frm.H_Height = 350;

                // The list is told whether the dialog was opened with Enter, as opposed to a
                // letter or another key.
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;



                frm.ShowDialog();


                // SelItem is read after the modal dialog closes. Its Text replaces whatever the
                // box held before.
                it = frm.SelItem;

                txtTransport.Text = it.Text;


                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter pressed on the form reloads the invoice grid.
        /// </summary>
        private void frmInvoiceDRARALIOList_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the plain invoice list through Read_InvoiceData_ToPrint("InvoiceList"), then
        /// clears every selection and the select-all box.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int rc = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rc; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the shared report invoice table with the ticked invoices. It then prints
        /// InvoiceListNew.rpt directly, or opens it in a viewer when print preview is ticked. The
        /// report receives the machine id as its first parameter.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int rc = dataGridView1.Rows.Count;
                string rep = "";
                List<long> strIds = new List<long>();
                DataGridViewRow row = new DataGridViewRow();

                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string s1 = "";
                int j = 0;
                // Get_Selected_Invoices returns the ticked ids as one string and, through j, how
                // many were found.
                s1 = Get_Selected_Invoices(ref j);

                // The count is checked before the report table is cleared, so an empty selection
                // returns here and leaves the table as it was.
                if (j <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message",
                   System.Windows.Forms.MessageBoxButtons.OK,
                   System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // The table is cleared, then refilled from s1. The order matters: refilling first
                // would leave rows from an earlier print mixed with this one.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(s1);

                ABM_6.Reports.Master.rptViewerCustomer obj = new ABM_6.Reports.Master.rptViewerCustomer();
                obj.ReportName = "InvoiceListNew.rpt";
                rep = "InvoiceListNew.rpt";
                obj.ReportPath = Program.oGlobal.RptPath;

                // ParameterFieldCount is 3, but only ar[0], the machine id, is filled. The other
                // slots of the 10-element array stay null.
                obj.ParameterFieldCount = 3;
                string[] ar;
                ar = new string[10];

                ar[0] = Program.oGlobal.MacId.ToString();
                // Without preview, the static printer path prints the report with no viewer
                // window. With preview, the machine id is put into the viewer's first item and the
                // viewer is shown.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rep, Program.oGlobal.RptPath, 3, ar);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();
                }

                int rc1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i2 = 0; i2 < rc1; ++i2)
                {
                    dataGridView1[0, i2].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits the ticked, visible rows into two comma-separated id lists. Rows whose column 5
        /// reads "reference" go into strIds1, and all other rows go into strIds. Each non-empty
        /// list gets its own report viewer, chosen by the print-list combo.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "", strIds1 = "";
                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtToDt = amPeriod.ToDate;
                // Both arrays hold one slot fewer than the grid has rows. They are filled in this
                // method but passed nowhere.
                int rc = dataGridView1.Rows.Count - 1;
                int id = 0, refid = 0;
                long it = 0;
                long[] strid;
                long[] strRefid;

                strid = new long[rc];
                strRefid = new long[rc];


                // A row counts only when its checkbox value converts to true and the row is
                // visible. Rows hidden by filtering are skipped even when ticked.
                for (int i = 0; i < dataGridView1.Rows.Count; ++i)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        it = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Worked example: ticked visible rows with IM_Id 12, 15 and 20, where
                            // only 15 is marked "reference". This gives strIds "12,20," and
                            // strIds1 "15,".
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                it = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds1 += it.ToString() + ",";
                                strRefid[refid] = it;
                                refid += 1;

                            }
                            else
                            {
                                it = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds += it.ToString() + ",";
                                strid[id] = it;
                                id += 1;

                            }
                        }

                    }
                }
                // When nothing was collected into either list, the user is warned and no report
                // opens.
                if (id > 0 || refid > 0)
                {

                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message",
                   System.Windows.Forms.MessageBoxButtons.OK,
                   System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma, so "12,20," becomes "12,20". An empty list stays
                // empty, and the matching report block below is skipped.
                if (strIds.Length > 0) strIds = strIds.Substring(0, strIds.Length - 1);
                if (strIds1.Length > 0) strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                // Report flags are passed as "Y" or "N" text. ChkAdd follows the address box and
                // runpay follows the payment-days box.
                string ChkAdd = "Y";
                if (ChkWithAddress.Checked == true) { ChkAdd = "Y"; }
                else { ChkAdd = "N"; }

                string runpay = "N";
                if (chkWithPymtDays.Checked == true) { runpay = "Y"; }
                else { runpay = "N"; }
                string rep = "";
                string rep1 = "";
                rep = "rptInvoiceList.rpt";
                rep1 = "OPReferenceList1.rpt";


                // The combo text picks the main report (rep) and the reference report (rep1).
                // Texts that set only rep keep the default rep1, "OPReferenceList1.rpt". For
                // example, "Till Date Cust Due List" uses rptTillDateCustomerDueList.rpt with
                // OPReferenceList1.rpt. Unmatched text keeps rptInvoiceList.rpt.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rep = "rptCustomerWiseSummary.rpt";
                    rep1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rep = "rptAgentWiseSummary.rpt";
                    rep1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    rep = "rptCustDueList.rpt";
                    rep1 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    rep = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    rep = "rptCustDueListL.rpt";
                    rep1 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    rep = "rptAgentWiseDueList.rpt";
                    rep1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rep = "AgentCustSummary1.rpt";
                    rep1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    rep = "AgentSummary1.rpt";
                    rep1 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    rep = "AgentCommOutStanding.rpt";
                    rep1 = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    rep = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    rep = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    rep = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    rep = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    rep = "CommissionBillSummary.rpt";
                    rep1 = "CommissionBillSummary.rpt";
                }


                // Header text uses the current culture's short date format, for example "From :
                // 01/04/2023   To :  31/03/2024" under a day-first culture.
                string Hear = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtToDt.ToShortDateString();

                ABM_6.Reports.Master.rptViewer obj = new ABM_6.Reports.Master.rptViewer();

                List<AmisysItem> parameterList = new List<AmisysItem>();
                // The main report runs only when strIds holds at least one id.
                if (strIds.Length > 0)
                {
                    obj.ReportName = rep;
                    obj.ReportPath = Program.oGlobal.RptPath;

                    // The main report gets its ids under the parameter name "strIds1", together
                    // with display flags, a fixed "D" ordering, the current year and the period
                    // header.
                    parameterList.Add(new AmisysItem("HeaderVisible", 0, ChkAdd, 0));
                    parameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    parameterList.Add(new AmisysItem("PymtDaysFlag", 0, runpay, 0));
                    parameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    parameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    parameterList.Add(new AmisysItem("Header", 0, Hear, 0));
                    // Todate is sent as yyyy-MM-dd text, independent of culture.
                    string todate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    parameterList.Add(new AmisysItem("Todate", 0, todate.ToString(), 0));

                    string headress = "CUSTOMER DUE LIST";
                    parameterList.Add(new AmisysItem("HeaderName", 0, headress, 0));
                    string BankAccIds = "";
                    // BankAccIds is looked up from the bank and cash group numbers joined by a
                    // comma. The commission, discount, goods-return and rate-difference account
                    // numbers follow as separate parameters.
                    BankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    parameterList.Add(new AmisysItem("BankAccIds", 0, BankAccIds, 0));

                    parameterList.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    parameterList.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    parameterList.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    parameterList.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    parameterList.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    parameterList.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    obj.ParameterList = parameterList;
                    obj.Show();


                }

                // The reference report is a separate viewer built from rep1, with only the header
                // flag, the reference ids and the current year. Both viewers open with Show, which
                // does not block, so two windows can be open together.
                if (strIds1.Length > 0)
                {
                    obj = new ABM_6.Reports.Master.rptViewer();
                    obj.ReportName = rep1;
                    obj.ReportPath = Program.oGlobal.RptPath;

                    parameterList = new List<AmisysItem>();
                    parameterList.Add(new AmisysItem("HeaderVisible", 0, ChkAdd, 0));
                    parameterList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    parameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    obj.ParameterList = parameterList;
                    obj.Show();
                }
                // Clears every selection once the reports are open, including when only one of the
                // two lists held ids.
                int rc1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rc1; ++i)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Collects ticked, visible rows like Print_InvoiceListNew, but with the lists swapped.
        /// Reference rows go into strIds and the rest into strIds1. Only one viewer is opened, and
        /// the two id arrays are handed to it.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds = "", strIds1 = "";
                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtToDt = amPeriod.ToDate;
                // The arrays are one slot shorter than the grid's row count. strid gets the
                // non-reference ids and strRefid the reference ids, in grid order.
                int rc = dataGridView1.Rows.Count - 1;
                int id = 0, refid = 0;
                long it = 0;
                long[] strid;
                long[] strRefid;

                strid = new long[rc];
                strRefid = new long[rc];


                for (int i = 0; i < dataGridView1.Rows.Count; ++i)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        it = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                it = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strRefid[refid] = it;
                                strIds += it.ToString() + ",";
                                refid += 1;

                            }
                            else
                            {
                                it = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strid[id] = it;
                                strIds1 += it.ToString() + ",";
                                id += 1;

                            }
                        }

                    }
                }
                if (id > 0 || refid > 0)
                {

                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message",
                   System.Windows.Forms.MessageBoxButtons.OK,
                   System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // Unlike Print_InvoiceListNew, an empty list becomes "0" rather than an empty
                // string. For example, a selection with no reference rows sends "0" as the strIds1
                // parameter.
                if (strIds.Length > 0) strIds = strIds.Substring(0, strIds.Length - 1);
                else strIds = "0";
                if (strIds1.Length > 0) strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                else strIds1 = "0";
                string ChkAdd = "Y";
                if (ChkWithAddress.Checked == true) { ChkAdd = "Y"; }
                else { ChkAdd = "N"; }

                string runpay = "N";
                if (chkWithPymtDays.Checked == true) { runpay = "Y"; }
                else { runpay = "N"; }

                // The report defaults to rptInvoiceList.rpt. Only "CustomerWiseSummary" and
                // "AgentWiseSummary" pick a different file.
                ABM_6.Reports.Master.rptViewer obj = new ABM_6.Reports.Master.rptViewer();
                obj.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    obj.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    obj.ReportName = "rptAgentWiseSummary.rpt";
                }

                string Hear = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtToDt.ToShortDateString();

                obj.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> parameterList = new List<AmisysItem>();
                parameterList.Add(new AmisysItem("HeaderVisible", 0, ChkAdd, 0));
                parameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                parameterList.Add(new AmisysItem("PymtDaysFlag", 0, runpay, 0));
                parameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                parameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                parameterList.Add(new AmisysItem("Header", 0, Hear, 0));
                obj.ParameterList = parameterList;
                // Only the comma list of reference ids goes into the parameter list. The
                // non-reference ids reach the viewer solely through the intid array.
                obj.intid = strid;
                obj.intRefid = strRefid;
                obj.Show();

                int rc1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rc1; ++i)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report invoice table from the ticked rows in up to two passes, then prints or
        /// previews InvoiceList.rpt or CustWiseInvoiceList.rpt.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {

                int rc = dataGridView1.Rows.Count;
                string rep = "";
                List<long> strIds = new List<long>();
                DataGridViewRow row = new DataGridViewRow();

                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                // The report table is cleared before the selection is checked. Even when nothing
                // is ticked and the method returns with a warning, the table has already been
                // emptied.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string s1 = "";
                int j = 0;
                s1 = "";

                // With the reference box ticked, rows whose column-1 back colour is LightYellow
                // are taken as reference rows. Their ids are loaded through the reference insert.
                if (chkShowreference.Checked == true)
                {
                    for (i = 0; i < rc; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {

                            long it = 0;
                            // Colours are compared by their ToString text, so the match depends on
                            // the cell having been given the named LightYellow colour.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {

                                    it = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    s1 = s1 + it.ToString() + ",";
                                    j++;

                                }
                            }

                        }
                    }

                    if (j > 0)
                    {
                        s1 = s1.Substring(0, s1.Length - 1);
                        i = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(s1);
                    }
                    else
                        s1 = "";
                }

                // The second pass takes every ticked, visible row that is not LightYellow, whether
                // or not the reference box is ticked. j keeps counting from the first pass.
                s1 = "";
                for (i = 0; i < rc; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long it = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {

                                it = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                s1 = s1 + it.ToString() + ",";
                                j++;

                            }
                        }

                    }
                }

                // Worked example: reference rows 7 and 9 and ordinary row 12 are ticked with the
                // box on. "7,9" goes to the reference insert, "12" goes to the normal insert, and
                // j ends at 3.
                if (s1.Length > 0) { s1 = s1.Substring(0, s1.Length - 1); i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(s1); }
                else s1 = "";


                // j covers both passes, so a selection of only reference rows still passes this
                // check.
                if (j <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message",
                   System.Windows.Forms.MessageBoxButtons.OK,
                   System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                ABM_6.Reports.Master.rptViewerCustomer obj = new ABM_6.Reports.Master.rptViewerCustomer();
                // "Cust Due List" prints InvoiceList.rpt, and every other combo text prints
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    obj.ReportName = "InvoiceList.rpt";
                    rep = "InvoiceList.rpt";
                }
                else
                {
                    obj.ReportName = "CustWiseInvoiceList.rpt";
                    rep = "CustWiseInvoiceList.rpt";
                }
                obj.ReportPath = Program.oGlobal.RptPath;

                obj.ParameterFieldCount = 3;
                string[] ar;
                ar = new string[10];

                ar[0] = Program.oGlobal.MacId.ToString();
                // Direct printing and preview both identify the filled table rows by the machine
                // id in the first parameter slot.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rep, Program.oGlobal.RptPath, 3, ar);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();
                }
                int rc1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (i = 0; i < rc1; ++i)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the sales register for the ticked invoices. It checks the selection, clears and
        /// refills the report table, then prints SalesRegister.rpt directly or shows it in a
        /// viewer.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {

                int rc = dataGridView1.Rows.Count;
                string rep = "";
                string rep1 = "";
                List<long> strIds = new List<long>();
                DataGridViewRow row = new DataGridViewRow();

                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                string s1 = "";
                int j = 0;
                // The selection is read and checked before the report table is cleared, so an
                // empty selection leaves the table untouched.
                s1 = Get_Selected_Invoices(ref j);

                if (j <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message",
                   System.Windows.Forms.MessageBoxButtons.OK,
                   System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice alsKey = new ABM6_Invoice.Defination.Invoice();
                // Reads the invoice type option from the company INI file's "DBSalesInvoiceList"
                // section, with an empty string as the default. The value is stored in rep, while
                // the report file name below is kept in rep1.
                rep = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";

                // The table is refilled from the selected id string after Delete_rpt_invoice has
                // emptied it.
                i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(s1);


                ABM_6.Reports.Master.rptViewerCustomer obj = new ABM_6.Reports.Master.rptViewerCustomer();
                obj.ReportName = "SalesRegister.rpt";
                rep1 = "SalesRegister.rpt";
                obj.ReportPath = Program.oGlobal.RptPath;

                // As in the other table-based prints, three parameter fields are declared and only
                // the machine id in slot 0 is set.
                obj.ParameterFieldCount = 3;
                string[] ar;
                ar = new string[10];
                ar[0] = Program.oGlobal.MacId.ToString();

                // Without preview the report goes straight to the printer. With preview a viewer
                // window opens, and either way all row selections are cleared afterwards.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rep1, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();
                }


                int rc1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (i = 0; i < rc1; ++i)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
