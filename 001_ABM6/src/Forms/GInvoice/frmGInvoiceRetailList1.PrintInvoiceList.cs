/*
 * Form logic for the retail invoice list: it drives the account filter pop-up, the transport pick
 * list and the LR number editor, and prints the invoices ticked in the grid. In the grid, column 0
 * holds the tick box and the "IM_Id" column holds each invoice's id. Some print paths first clear
 * and fill a report table through ObjInvoiceDL and then open a report keyed by the machine id.
 * Others pass comma-separated id lists straight to a report viewer as parameters. Every print path
 * ends by clearing all ticks and the select-all box, so the next print starts from an empty
 * selection. Form-level fields intRow, GvId, Originaldup and LogMessage are shared between these
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using MySql.Data.MySqlClient;
using ABM6_Item;
using ABM6_Invoice.Defination;
using ABM6_Account;
using System.Reflection;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRetailList1 : Form
    {
        /// <summary>
        /// Changing the filter type resets the filter list's selection to id 0 and empty text, so
        /// the list starts with nothing chosen under the new filter type.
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

                // Every handler in this form uses this same catch. It joins the form name, the
                // running method's name (found by reflection), the exception text and its source.
                // The message is shown to the user and written to the exception log. The exception
                // is not rethrown, so the handler simply ends with whatever work it had already
                // done.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sets the filter list up before it pops open. It appears 430 pixels right and 96 pixels
        /// down from the work group box's corner, is 420 by 350 pixels, reads its settings from the
        /// "UserAccountList12" section and is limited to the customer account group.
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
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each new pick in the filter list reloads the invoice grid straight away, so the grid
        /// follows the chosen account without a separate refresh.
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
        /// Hands the print to Read_InvoiceData_ToPrintNew with the document kind "Packing Slip".
        /// Afterwards it clears the select-all box and sets column 0 to 0 on every row, including
        /// the last one.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {

                Read_InvoiceData_ToPrintNew("Packing Slip");
                // The row count is read after printing, so the reset covers the grid as it stands
                // once the print call returns.
                int intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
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
        /// Same flow as the packing slip button, but it passes "Challan" as the document kind and
        /// then clears every tick the same way.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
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
        /// Ticks or clears column 0 to match the select-all box.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {

            try
            {
                if (chkSelectAll.Checked)
                {
                    // Both branches loop while j is below Rows.Count - 1, so the final grid row is
                    // never changed here. For example, with 5 rows j runs from 0 to 3. The print
                    // routines' reset loops, by contrast, cover every row.
                    int i = dataGridView1.Rows.Count;
                    for (int j = 0; j < i - 1; j++)
                    {
                        dataGridView1[0, j].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int i = dataGridView1.Rows.Count;
                    for (int j = 0; j < i - 1; j++)
                    {
                        dataGridView1[0, j].Value = 0;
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
        /// Opens the LR number editor for the invoice on the current row, then reloads the grid
        /// through Update_FillGV.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {

            try
            {
                DataGridViewRow row = new DataGridViewRow();
                // If no row is current, row is null and reading Index throws; the catch then
                // reports it and the editor never opens.
                row = this.dataGridView1.CurrentRow;
                intRow = row.Index;
                // On the grid's last row the id is not read, so GvId keeps its earlier value.
                // Because GvId is reset to 0 after every use, that case opens the editor with
                // ItemId 0.
                if (intRow != (dataGridView1.Rows.Count - 1))
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                ABM_6.Forms.Invoice.frmUpdateLRNo Obj = new ABM_6.Forms.Invoice.frmUpdateLRNo();

                Obj.SaveFlag = "Edit";
                Obj.Flag = "N";
                Obj.ItemId = Convert.ToInt64(GvId.ToString());
                // ShowDialog blocks until the editor closes, so Update_FillGV runs only after the
                // user has finished with it.
                Obj.ShowDialog();
                Update_FillGV();
                // Resetting here stops a later click that cannot read an id from reusing this
                // invoice's id.
                GvId = 0;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Character 13 is Enter. It is turned into a Tab keystroke, so Enter moves focus
                // to the next control the way Tab would.
                if (e.KeyChar == 13)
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
        /// Any key pressed in the transport box opens a modal pick list titled "Transport", filled
        /// from keyword group 12. After the list closes, its selected item's text replaces the box
        /// text and a Tab moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                string KeyValue = txtTransport.Text.ToString();
                AmisysItem strItemm;

                ABM_6.MDI.frmList frmReference1 = new ABM_6.MDI.frmList();

                frmReference1.strKeyCode = "Transport";
                frmReference1.Text = "Transport";
                frmReference1.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z. For a letter, the key's name (for
                // example "K") is handed to the list as starting text. Any other key opens the
                // list with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {

                    frmReference1.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lst = new List<Keyword>();
                // Each keyword becomes an AmisysItem built from its key value and group number, in
                // the order FillList returns them.
                lst = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> aList = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    aList.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));

                }

                frmReference1.Myitems = aList;



                // The list is placed 225 pixels right of the work group box and 5 pixels above it,
                // and is 300 by 350 pixels.
                frmReference1.X_Axis = gbWork.Location.X + 225;
                frmReference1.Y_Axis = gbWork.Location.Y - 5;
                frmReference1.W_Width = 300;
                frmReference1.H_Height = 350;
                // The list is told whether the key that opened it was Enter, as opposed to a
                // letter or some other key.
                if (e.KeyCode == Keys.Return)
                    frmReference1.EnterKeyPressed = true;
                else
                    frmReference1.EnterKeyPressed = false;

                frmReference1.ShowDialog();


                // The list's selection is read only after the modal dialog has closed, and its
                // Text overwrites whatever was typed in the box.
                strItemm = frmReference1.SelItem;



                txtTransport.Text = strItemm.Text;
                SendKeys.Send("{TAB}");




            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        private void frmGInvoiceRetailList1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Enter reaching the form's key press handler reloads the invoice grid with the
                // current filters.
                if (e.KeyChar == 13)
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
        /// This button goes through the older Read_InvoiceData_ToPrint with "InvoiceList", then
        /// clears all ticks like the other print buttons.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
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
        /// Stages the selected invoices in the report table and prints InvoiceListNew.rpt, either
        /// straight to the printer or in a preview window. Get_Selected_Invoices returns the filter
        /// text and sets counter to how many invoices were chosen. When none are chosen the user is
        /// warned and no delete or insert runs.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strIds = "";
                string strIds1 = "";

                List<long> ItemId = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                // The current row's index is stored in the intRow field. If no row is current,
                // reading Index throws and the catch reports it before anything is printed.
                row = this.dataGridView1.CurrentRow;
                intRow = row.Index;

                string FilterValues = "", ReferenceValues = "";
                int counter = 0;
                FilterValues = Get_Selected_Invoices(ref counter);
                if (counter <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The order is delete, then insert this selection, then open the report. The
                // report is therefore built from the table exactly as this call leaves it.
                int intId = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intId = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(FilterValues);
                ABM_6.Reports.Master.rptViewerCustomer obj = new ABM_6.Reports.Master.rptViewerCustomer();
                obj.ReportName = "InvoiceListNew.rpt";
                strIds = "InvoiceListNew.rpt";

                obj.ReportPath = Program.oGlobal.RptPath;
                // Both the direct print and the preview pass the machine id as the first value.
                // The array has room for 10 values but only slot 0 is filled, and the report is
                // told to expect 3 parameter fields.
                obj.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();



                // Without preview, the static helper sends the report straight to the printer.
                // With preview, the viewer opens non-modally through Show, so this method carries
                // on and clears the ticks while the preview is still open.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {

                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();


                }


                intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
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
        /// Splits the ticked, visible rows into two groups by column 5: rows marked "reference" and
        /// all other rows. Each non-empty group opens its own rptViewer window, with its ids passed
        /// as a comma list parameter. The report file for each group is chosen from cmbPrintList.
        /// Nothing is staged in the report table on this path.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {


                string strIds = "";
                string strIds1 = "";

                DateTime dt = amPeriod.FromDate;
                DateTime dt1 = amPeriod.ToDate;

                int intRows = dataGridView1.Rows.Count - 1;
                int counter = 0;
                int counter1 = 0;

                long[] ItemId = new long[intRows];
                long[] RefId = new long[intRows];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        // A hidden row is skipped even when ticked, so a filter that hides rows
                        // also narrows what is printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Only the exact text "reference" in column 5 marks a reference row. A
                            // null cell, or any other text, counts as an ordinary invoice.
                            if ((dataGridView1)[5, i].Value != null && (dataGridView1)[5, i].Value.ToString() == "reference")
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds1 = strIds1 + id.ToString() + ",";
                                RefId[counter1] = id;
                                counter1 = counter1 + 1;
                            }
                            else
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                ItemId[counter] = id;
                                counter = counter + 1;
                            }
                        }

                    }
                }


                // A warning appears only when both groups are empty. A selection of only
                // references, or only ordinary invoices, still prints.
                if (counter <= 0 && counter1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Drops the trailing comma: ids 12 and 40 build up as "12,40," and become "12,40".
                // An empty list stays empty, and its report window is not opened below.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                // HeaderVisible is "Y" when the with-address box is ticked and "N" otherwise. Both
                // report windows receive the same value.
                string Header1 = "Y";
                 if (ChkWithAddress.Checked == true)
                 {
                     Header1 = "Y";
                 }
                else
                 {
                     Header1 = "N";
                 }


                // Default report files: the first is for ordinary rows and the second for
                // reference rows. The tests below compare the combo text exactly, so at most one
                // of them matches, and any text that is not listed keeps both defaults.
                string strPrintType1 = "";
                string strPrintTypeOrg = "";
                strPrintType1 = "rptInvoiceList.rpt";
                strPrintTypeOrg = "OPReferenceList1.rpt";


                if (cmbPrintList.Text == "CustomerWiseSummary" )
                {
                    strPrintType1 = "rptCustomerWiseSummary.rpt";
                    strPrintTypeOrg = "OPCustWiseSummary1.rpt";
                }

                if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    strPrintType1 = "rptAgentWiseSummary.rpt";
                    strPrintTypeOrg = "OPAgentWiseSummary1.rpt";
                }

                if (cmbPrintList.Text == "Cust Due List")
                {
                    strPrintType1 = "rptCustDueList.rpt";
                    strPrintTypeOrg = "OPInvoiceList1.rpt";
                }
                // This choice changes only the ordinary-row report. For example, "Till Date Cust
                // Due List" prints ordinary invoices with rptTillDateCustomerDueList.rpt and
                // reference rows with the default OPReferenceList1.rpt. The same holds for every
                // choice below that sets only strPrintType1.
                if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    strPrintType1 = "rptTillDateCustomerDueList.rpt";
                }

                if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    strPrintType1 = "rptCustDueListL.rpt";
                    strPrintTypeOrg = "OPrptCustomerDueListL.rpt";
                }
                if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    strPrintType1 = "rptAgentWiseDueList.rpt";
                    strPrintTypeOrg = "OPrptAgentWiseDueList.rpt";
                }
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    strPrintType1 = "AgentCustSummary1.rpt";
                    strPrintTypeOrg = "OPAgentCustSummary1.rpt";
                }
                if (cmbPrintList.Text == "Agent Summary")
                {
                    strPrintType1 = "AgentSummary1.rpt";
                    strPrintTypeOrg = "OPAgentSummary1.rpt";
                }
                if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    strPrintType1 = "GSTCommissionBillList.rpt";
                    strPrintTypeOrg = "GSTCommissionBillList.rpt";
                }
                if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    strPrintType1 = "GSTCommissionBillSummary.rpt";
                    strPrintTypeOrg = "GSTCommissionBillSummary.rpt";
                }
               
                // "Agent OutStanding Detail" and "OutStandingDetail" both select the same report
                // file.
                if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    strPrintType1 = "rptAgentWiseDueDetailList.rpt";
                }
                if (cmbPrintList.Text == "OutStandingDetail")
                {
                    strPrintType1 = "rptAgentWiseDueDetailList.rpt";
                }
                if (cmbPrintList.Text == "OutStanding")
                {
                    strPrintType1 = "rptOutstandingCust.rpt";
                }
                if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    strPrintType1 = "rptCustDueListDetail.rpt";
                }

                


                string strHeader = "";
                // The on-screen header uses the current culture's short date format for both ends
                // of the chosen period.
                strHeader = "From :  " + dt.ToShortDateString() + "   To :  " + dt1.ToShortDateString();

                ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();

                List<AmisysItem> lstAllPara = new List<AmisysItem>();
                // The ordinary-invoice window gets the full parameter set. PymtDaysFlag is fixed
                // at "N", OrderBy at "D", and HeaderName at "CUSTOMER DUE LIST", whichever report
                // was picked.
                if (strIds.Length > 0)
                {
                    rpt.ReportName = strPrintType1;


                    rpt.ReportPath = Program.oGlobal.RptPath;

                    lstAllPara.Add(new AmisysItem("HeaderVisible", 0, Header1, 0));
                    lstAllPara.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    lstAllPara.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                    lstAllPara.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    lstAllPara.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    lstAllPara.Add(new AmisysItem("Header", 0, strHeader, 0));
                    // Todate is passed as yyyy-MM-dd text, so it does not depend on the culture,
                    // unlike the display header above.
                    string toDate = this.amPeriod.ToDate.ToString("yyyy-MM-dd");
                    lstAllPara.Add(new AmisysItem("Todate", 0, toDate.ToString(), 0));

                    string strHeaderName = "CUSTOMER DUE LIST";
                    lstAllPara.Add(new AmisysItem("HeaderName", 0, strHeaderName, 0));


                    string BankAccId = "";

                    // The bank and cash group numbers are joined with a comma before the lookup;
                    // groups 7 and 9, for example, are sent as "7,9". The ids returned are passed
                    // on as BankAccIds.
                    BankAccId = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());


                    lstAllPara.Add(new AmisysItem("BankAccIds", 0, BankAccId, 0));
                    // The commission, receipt discount, goods return and rate difference accounts
                    // come from the global settings. The bank and cash group numbers are also
                    // passed on their own.
                    lstAllPara.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    lstAllPara.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    lstAllPara.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    lstAllPara.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    lstAllPara.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    lstAllPara.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    rpt.ParameterList = lstAllPara;
                    rpt.Show();
                }
                // The reference group gets a new viewer and a new parameter list holding only
                // three values. The two windows therefore share no parameter objects and can be
                // open side by side.
                if (strIds1.Length > 0)
                {
                    rpt = new ABM_6.Reports.Master.rptViewer();
                    rpt.ReportName = strPrintTypeOrg;
                    rpt.ReportPath = Program.oGlobal.RptPath;

                    lstAllPara = new List<AmisysItem>();
                    lstAllPara.Add(new AmisysItem("HeaderVisible", 0, Header1, 0));
                    lstAllPara.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    lstAllPara.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    rpt.ParameterList = lstAllPara;
                    rpt.Show();
                }


                // The ticks are cleared right after the windows open, while they may still be on
                // screen.
                intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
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
        /// Prints both groups through a single rptViewer. Here reference ids collect in strIds and
        /// ordinary ids in strIds1, the reverse of Print_InvoiceListNew. Only strIds is passed,
        /// under the parameter name "strIds1". Both id arrays are also handed to the viewer.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {


                string strIds = "";
                string strIds1 = "";

                DateTime dt = amPeriod.FromDate;
                DateTime dt1 = amPeriod.ToDate;

                int intRows = dataGridView1.Rows.Count - 1;
                int counter = 0;
                int counter1 = 0;

                long[] ItemId = new long[intRows];
                long[] RefId = new long[intRows];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if ((dataGridView1)[5, i].Value != null && (dataGridView1)[5, i].Value.ToString() == "reference")
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                RefId[counter1] = id;
                                strIds = strIds + id.ToString() + ",";
                                counter1 = counter1 + 1;
                            }
                            else
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ItemId[counter] = id;
                                strIds1 = strIds1 + id.ToString() + ",";
                                counter = counter + 1;
                            }
                        }

                    }
                }


                if (counter <= 0 && counter1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // An empty list becomes "0" instead of empty text, so the parameter always holds a
                // value. For example, ticking only ordinary invoices sends "0" as the reference
                // list.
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

                string Header1 = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    Header1 = "Y";
                }
                else
                {
                    Header1 = "N";
                }
                ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();
                // Only two combo choices change the report file here. Any other text, including
                // choices that Print_InvoiceListNew recognises, prints with rptInvoiceList.rpt.
                rpt.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rpt.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rpt.ReportName = "rptAgentWiseSummary.rpt";
                }


                string strHeader = "";
                strHeader = "From :  " + dt.ToShortDateString() + "   To :  " + dt1.ToShortDateString();


                rpt.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> lstAllPara = new List<AmisysItem>();

                lstAllPara.Add(new AmisysItem("HeaderVisible", 0, Header1, 0));
                lstAllPara.Add(new AmisysItem("strIds1", 0, strIds, 0));
                lstAllPara.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                lstAllPara.Add(new AmisysItem("OrderBy", 0, "D", 0));
                lstAllPara.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstAllPara.Add(new AmisysItem("Header", 0, strHeader, 0));




                rpt.ParameterList = lstAllPara;

                // The arrays are filled from index 0 in grid order. Slots past the number of ids
                // collected keep their default value of 0.
                rpt.intid = ItemId;
                rpt.intRefid = RefId;

                rpt.Show();




                intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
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
        /// Stages the ticked rows in the report table in two passes, then prints InvoiceList.rpt or
        /// CustWiseInvoiceList.rpt. Reference rows are told apart from ordinary invoices by the
        /// background colour of column 1, with LightYellow marking a reference.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strIds = "";
                List<long> ItemId = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                intRow = row.Index;


                // The table is cleared before either pass inserts anything. If the selection check
                // below fails, the table is left cleared but not refilled.
                int intId = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strMemoIds = "";
                int counter = 0;

                // References are staged only when the show-reference box is ticked. Otherwise
                // yellow rows are left out entirely, even if they are ticked.
                if (chkShowreference.Checked == true)
                {
                    strMemoIds = "";
                    for (int i = 0; i < intRows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long id = 0;
                            // Colours are compared by their ToString text, which for a named
                            // colour reads "Color [LightYellow]". A cell given the same colour by
                            // ARGB value produces different text and is treated as an ordinary
                            // row.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strMemoIds = strMemoIds + id.ToString() + ",";
                                    counter = counter + 1;
                                }
                            }
                        }
                    }

                    if (counter > 0)
                    {
                        strMemoIds = strMemoIds.Substring(0, strMemoIds.Length - 1);
                        intId = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strMemoIds);
                    }
                    else
                    {
                        strMemoIds = "";
                    }
                }

                strMemoIds = "";

                // Second pass: every ticked, visible row whose column 1 is not LightYellow is
                // treated as an ordinary invoice.
                for (int i = 0; i < intRows; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                // counter carries on from the reference pass, so the check below
                                // passes if either pass found at least one row.
                                counter = counter + 1;
                            }
                        }
                    }
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    intId = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }


                // This check runs after both inserts. When counter is 0 nothing was inserted, so
                // stopping here leaves only the earlier delete in effect.
                if (counter <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                ABM_6.Reports.Master.rptViewerCustomer obj = new ABM_6.Reports.Master.rptViewerCustomer();
                // "Cust Due List" prints InvoiceList.rpt; any other choice prints
                // CustWiseInvoiceList.rpt. strIds is reused to hold the file name for the direct
                // print call.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    obj.ReportName = "InvoiceList.rpt";
                    strIds = "InvoiceList.rpt";
                }
                else
                {
                    obj.ReportName = "CustWiseInvoiceList.rpt";
                    strIds = "CustWiseInvoiceList.rpt";
                }
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();



                // As in the other staged prints, preview opens non-modally, so the tick reset
                // below runs while the preview is open.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {

                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();


                }


                intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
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
        /// Follows the same staged flow as Print_InvoiceListOld, but prints SalesRegister.rpt. The
        /// selection is checked before the report table is touched, so an empty selection changes
        /// nothing.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strIds = "";
                string strIds1 = "";
                List<long> ItemId = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                intRow = row.Index;

                string FilterValues = "";
                int counter = 0;
                FilterValues = Get_Selected_Invoices(ref counter);
                if (counter <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int intId = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ibj = new ABM6_Invoice.Defination.Invoice();

                strIds = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                // Sets the form-level Originaldup field to "Original", and it stays set after this
                // method returns.
                Originaldup = "Original";


                // The same filter text returned by Get_Selected_Invoices is inserted after the
                // delete. The report then opens with the machine id as its first value.
                intId = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(FilterValues);
                ABM_6.Reports.Master.rptViewerCustomer obj = new ABM_6.Reports.Master.rptViewerCustomer();
                obj.ReportName = "SalesRegister.rpt";
                strIds = "SalesRegister.rpt";

                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();



                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {

                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();


                }


                // The ticks are cleared whether the report went to the printer or to a preview
                // window.
                intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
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

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid reloads only while FilterFlag is "T". With any other value, changing
                // this combo leaves the grid as it is.
                if (FilterFlag == "T")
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


    }
}
