/*
 * Provides the invoice list form's event handlers and print routines. It fills the user combo,
 * sets up the account filter lookup, and turns the ticked rows of dataGridView1 into
 * comma-separated id lists that drive printing. Most print paths first call Program.ObjInvoiceDL
 * to clear and refill a report table, then print straight to the printer or open a viewer,
 * depending on chkPrintPreview. Print_InvoiceListNew instead passes the ids as named report
 * parameters and can send the output by e-mail or as a saved PDF for WhatsApp. Each non-empty
 * method wraps its body in a try block that shows any error and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LorraTor;
using ABM6_Account;
using ABM6_Invoice;
using Weldano;
using ABM6_Item;
using ABM6_Complaint;
using ABM6_Attendence;
using MySql.Data.MySqlClient;
using IxveRix;
using ABM6_Voucher;
using ABM6_Reference;
using ClassLibrary1;
using ABM6_Challan;
using ABM6_Reports;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceMDSList : Form
    {
        /// <summary>
        /// Rebuilds CmbUser with a leading "User" entry whose value is 0, then adds one item for
        /// each entry in Program.lstUser, using its user name as text and its id as value. If the
        /// user list is empty, the combo holds only that leading entry.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Items[0] always exists because the leading entry was added above, so the combo
                // opens on that entry rather than on a real user.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                // The message combines the form name, the method name read through reflection, the
                // exception message and its source. It is shown to the user and also written to
                // the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Changing the filter type clears the lookup's previous selection (id 0 and empty text),
        /// so an account picked under one group, such as a customer, is not kept after switching to
        /// "Agent".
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
        /// Positions and sizes the alstFilter popup relative to gbWork and sets the account group
        /// it lists, based on cmbFilter's text. "Customer", "Agent" and "Haste" each map to their
        /// group number in Program.oGlobal. For any other text, GrpNo keeps whatever value it
        /// already had.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The popup sits 430 px right of and 96 px below the group box's top-left corner;
                // for example, gbWork at (10, 20) places it at (440, 116).
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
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
        /// Choosing an entry in the lookup reloads the grid through Fill_InviceGridView, so the
        /// list reflects the new filter at once.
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
        /// <summary>
        /// While chkshowLastyer is ticked, every period change is overwritten with "MONTHWISE";
        /// when it is unticked, the user's chosen period stands.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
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
        /// Prints the ticked invoices as packing slips through Read_InvoiceData_ToPrintNew. It then
        /// sets column 0 of every row, including the last, to 0 and unticks chkSelectAll, so the
        /// next print starts with no selection.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int count1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < count1; i++)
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
        /// Same flow as the packing slip button, but passes "Challan" as the print type to
        /// Read_InvoiceData_ToPrintNew.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int count1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < count1; i++)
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
        /// Sets column 0 of every row except the last to 1 or 0, following chkSelectAll's new
        /// state. For example, with Rows.Count of 5, rows 0 to 3 change and row 4 is left as it
        /// was. The print loops read these values back through Convert.ToBoolean, so 1 counts as
        /// ticked.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int count;
                if (chkSelectAll.Checked == true)
                {
                    count = dataGridView1.Rows.Count;
                    for (int i = 0; i < count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    count = dataGridView1.Rows.Count;
                    for (int i = 0; i < count - 1; i++)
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
        /// Opens frmUpdateLRNo in edit mode for the invoice in the current row. After that dialog
        /// closes, the grid is refreshed with Update_FillGV and GvId is reset to 0.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // The last row is never used as a source of IM_Id. When it is the current row,
                // GvId keeps its previous value, which is 0 after any earlier run of this handler.
                if (intRow != (dataGridView1.Rows.Count - 1))
                {
                    GvId =long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                ABM_6.Forms.Invoice.frmUpdateLRNo newform = new ABM_6.Forms.Invoice.frmUpdateLRNo();
                newform.SaveFlag = "Edit";
                newform.Flag = "N";
                newform.ItemId = System.Convert.ToInt64(GvId.ToString());
                // ShowDialog blocks, so Update_FillGV runs only after the LR number form has been
                // closed.
                newform.ShowDialog();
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
        /// Enter pressed in the lookup is turned into a Tab keystroke, so focus moves on to the
        /// next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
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
        /// Any key pressed in txtTransport opens a modal picker loaded with the keywords returned
        /// by Program.ObjKeywordDL.FillList(12), the same number set as intKeyNo. The chosen text
        /// is written back to the box and focus moves on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem outitem;
                string strtransport = txtTransport.Text.ToString();
                ABM_6.MDI.frmList List = new ABM_6.MDI.frmList();
                List.strKeyCode = "Transport";
                List.Text = "Transport";
                List.intKeyNo = 12;
                // KeyValue 65 to 90 are the letter keys A to Z, so a typed letter seeds the
                // picker's InputText. For example, pressing T gives KeyCode.ToString() of "T".
                // Other keys open the list without seed text.
                if ((e.KeyValue >= 65 && e.KeyValue <= 90) == true)
                {
                    List.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeyW = new List<ABM6_Item.Keyword>();
                lstKeyW = Program.ObjKeywordDL.FillList(12);
                var Myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstKeyW.Count; i++)
                {
                    // Each keyword becomes a picker item with its KeyValue as the display text and
                    // its GrpNo as the value.
                    Myitems.Add(new Weldano.AmisysItem(lstKeyW[i].KeyValue__Z_KeyValue, lstKeyW[i].GrpNo__Z_GrpNo));
                }
                List.Myitems = Myitems;
                List.X_Axis = gbWork.Location.X + 225; ;
                List.Y_Axis = gbWork.Location.Y - 5;
                List.W_Width = 300;
                List.H_Height = 350;
                // The picker is told whether it was opened by Enter rather than by another key.
                if (e.KeyCode == Keys.Return)
                    List.EnterKeyPressed = true;
                else
                    List.EnterKeyPressed = false;

                List.ShowDialog();
                outitem = List.SelItem;
                txtTransport.Text = outitem.Text;
                // After a pick, a Tab keystroke moves focus past the transport box.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When the form's KeyPress event receives Enter, the grid is reloaded with the current
        /// filters.
        /// </summary>
        private void frmGInvoiceMDSList_KeyPress(object sender, KeyPressEventArgs e)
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
        /// Uses Read_InvoiceData_ToPrint, not the New variant used by the packing slip and challan
        /// buttons, then clears every tick in column 0 and unticks chkSelectAll.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int count1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < count1; i++)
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
        /// Gets the ticked invoice ids as a string from Get_Selected_Invoices, which also returns
        /// their count through the ref argument. With a count of 0, it warns and stops before
        /// touching the report table. Otherwise it calls Delete_rpt_invoice(0), then
        /// Insert_Data_In_RptInvoice with the id string, and runs InvoiceListNew.rpt with the
        /// machine id as its first parameter.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                string str = "";
                List<long> intid = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string strList = "";
                int selcount = 0;
                strList = Get_Selected_Invoices( ref selcount);
                if (selcount == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The delete is called before the insert. This order is kept in every print path
                // here that fills the report table, so the rows written for this print follow
                // whatever the delete clears.
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strList);
                ABM_6.Reports.Master.rptViewerCustomer newvw = new ABM_6.Reports.Master.rptViewerCustomer();
                newvw.ReportName = "InvoiceListNew.rpt";
                str = "InvoiceListNew.rpt";
                newvw.ReportPath = Program.oGlobal.RptPath;
                newvw.ParameterFieldCount = 3;
                // Only arParam[0] is filled, with the machine id. The direct-print call is given a
                // parameter count of 3, the same value set on ParameterFieldCount.
                string[] arParam = new string[10];
                arParam[0] = Program.oGlobal.MacId.ToString();

                // With preview off, the static MyDirect_PrintToPrinter prints the report by file
                // name and the viewer is never shown. With preview on, the machine id goes into
                // the viewer's first item and the viewer is opened.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(str, Program.oGlobal.RptPath, 3, arParam);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    newvw.item[0] = Program.oGlobal.MacId.ToString();
                    newvw.Show();
                }
                int count1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < count1; i++)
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
        /// Splits the ticked, visible rows into two id lists using column 5. Rows reading
        /// "reference" go to strRefids; all others go to strids. Both take the id from column 2.
        /// Each non-empty list then drives its own rptViewer: str for invoices and str1 for
        /// references, both chosen from cmbPrintList. Hidden rows are skipped even when ticked.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strids = "";
                string strRefids = "";
                DateTime p_FDate = amPeriod.FromDate; DateTime p_TDate = amPeriod.ToDate;
                int count = dataGridView1.Rows.Count-1;
                int selcount = 0; int selcount1 = 0;
                long[] intid = new long[count];
                long[] intRefid = new long[count];
                // Unlike chkSelectAll_Click, this loop visits every row, including the last.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long selid = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The null check runs before ToString, so a row with an empty column 5
                            // is treated as an invoice rather than raising an exception.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                selid = long.Parse(dataGridView1[2, i].Value.ToString());
                                // Each id is appended with a trailing comma. For example, ids 12
                                // and 15 give "12,15," until the comma is trimmed below.
                                strRefids = strRefids + selid.ToString() + ",";
                                intRefid[selcount1] = selid;
                                selcount1 = selcount1 + 1;
                            }
                            else
                            {

                                selid = long.Parse(dataGridView1[2, i].Value.ToString());
                                strids = strids + selid.ToString() + ",";
                                intid[selcount] = selid;
                                selcount = selcount + 1;
                            }
                        }
                    }
                }
                // If neither list got an id, the method warns and returns before any viewer is
                // created, and the ticks in the grid are left in place.
                if (selcount > 0 || selcount1 > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Trims the trailing comma, so "12,15," becomes "12,15". An empty list stays ""
                // here and its report is skipped later; Print_InvoiceListWithRefrence sends "0"
                // instead.
                if (strids.Length > 0)
                {
                    strids = strids.Substring(0, strids.Length - 1);
                }
                if (strRefids.Length > 0)
                {
                    strRefids = strRefids.Substring(0, strRefids.Length - 1);
                }
                // The two check boxes become "Y" or "N" flags, which are passed on as the
                // HeaderVisible and PymtDaysFlag parameters.
                string headervisble = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    headervisble = "Y";
                }
                else
                {
                    headervisble = "N";
                }
                string pymtDays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    pymtDays = "Y";
                }
                else
                {
                    pymtDays = "N";
                }
                string str = "";
                string str1 = "";
                str = "rptInvoiceList.rpt";
                str1 = "OPReferenceList1.rpt";
                // Picks the invoice report (str) and the reference report (str1) from
                // cmbPrintList's text. Any value not listed keeps rptInvoiceList.rpt with
                // OPReferenceList1.rpt. "Till Date Cust Due List" changes only str, so references
                // still use OPReferenceList1.rpt. The two "Agent Comm" entries use the same file
                // for both lists.
                if (cmbPrintList.Text == "CustomerWiseSummary") { str = "rptCustomerWiseSummary.rpt";str1 = "OPCustWiseSummary1.rpt"; }
                else if (cmbPrintList.Text == "AgentWiseSummary") { str = "rptAgentWiseSummary.rpt"; str1 = "OPAgentWiseSummary1.rpt"; }
                else if (cmbPrintList.Text == "Cust Due List") { str = "rptCustDueList.rpt"; str1 = "OPInvoiceList1.rpt"; }
                else if (cmbPrintList.Text == "Till Date Cust Due List") { str = "rptTillDateCustomerDueList.rpt"; }
                else if (cmbPrintList.Text == "CustWise Outstanding") { str = "rptCustDueListL.rpt"; str1 = "OPrptCustomerDueListL.rpt"; }
                else if (cmbPrintList.Text == "AgentWise OutStanding") { str = "rptAgentWiseDueList.rpt"; str1 = "OPrptAgentWiseDueList.rpt"; }
                else if (cmbPrintList.Text == "AgentWise CustList") { str = "AgentCustSummary1.rpt"; str1 = "OPAgentCustSummary1.rpt"; }
                else if (cmbPrintList.Text == "Agent Summary") { str = "AgentSummary1.rpt"; str1 = "OPAgentSummary1.rpt"; }
                else if (cmbPrintList.Text == "Agent Comm OutStanding") { str = "GSTCommissionBillList.rpt"; str1 = "GSTCommissionBillList.rpt"; }
                else if (cmbPrintList.Text == "Agent Comm Summary") {str = "GSTCommissionBillSummary.rpt"; str1 = "GSTCommissionBillSummary.rpt"; }

                // The header text is built with ToShortDateString, so its date format follows the
                // current culture.
                string Date = "From :  " + p_FDate.ToShortDateString() + "   To :  " + p_TDate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer newvw = new ABM_6.Reports.Master.rptViewer();
                List<Weldano.AmisysItem> listpara = new List<Weldano.AmisysItem>();
                if (strids.Length > 0)
                {
                    // OrderBy is fixed at "D" and Todate is the period end formatted as
                    // yyyy-MM-dd. HeaderName is always "CUSTOMER DUE LIST", whichever report was
                    // picked above.
                    newvw.ReportName = str;
                    newvw.ReportPath = Program.oGlobal.RptPath;
                    listpara.Add(new Weldano.AmisysItem("HeaderVisible", 0,headervisble,0));
                    listpara.Add(new Weldano.AmisysItem("strIds1", 0, strids,0));
                    listpara.Add(new Weldano.AmisysItem("PymtDaysFlag",0,pymtDays,0));
                    listpara.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                    listpara.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    listpara.Add(new Weldano.AmisysItem("Header", 0, Date,0));
                    String Todate = this.amPeriod.ToDate.ToString("yyyy-MM-dd");
                    listpara.Add(new Weldano.AmisysItem("Todate", 0, Todate.ToString(),0));
                    string HeaderName = "CUSTOMER DUE LIST";
                    listpara.Add(new Weldano.AmisysItem("HeaderName", 0, HeaderName, 0));
                    string strBankCash = "";
                    // The bank and cash group numbers are joined with a comma and passed to
                    // GetIds. The string it returns becomes the BankAccIds parameter.
                    strBankCash = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank + "," + Program.oGlobal.GrpCash);
                    String BankAccIds = strBankCash;
                    listpara.Add(new Weldano.AmisysItem("BankAccIds", 0, BankAccIds, 0));
                    listpara.Add(new Weldano.AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    newvw.ParameterList = listpara;

                    // E-mail takes precedence over WhatsApp when both boxes are ticked. Both
                    // routes call Load_Function instead of Show; with neither ticked, the viewer
                    // is shown normally.
                    if (chkEmail.Checked)
                    {
                        newvw.blnmail = true;
                        newvw.ToEmail = MailId;
                        newvw.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string str2pdf = "";
                        System.Windows.Forms.SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Title = "Save PDF Files";
                        // If the save dialog is cancelled, str2pdf stays empty and the viewer is
                        // not loaded.
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            // ".pdf" is appended to whatever name the dialog returns. For example,
                            // "list" becomes "list.pdf", and a name typed as "list.pdf" becomes
                            // "list.pdf.pdf".
                            str2pdf = saveFileDialog.FileName + ".pdf";
                            
                        }
                        newvw.FileName = str2pdf;
                        newvw.blnwhatapp = true;
                        newvw.ToNumber = WhatsAppNo;
                        if (str2pdf.Length > 0) newvw.Load_Function();
                    }
                    else
                    {
                        newvw.Show();
                    }
                }
                // The reference rows get a fresh viewer and parameter list with only
                // HeaderVisible, strIds1 and CurrentYear. When both lists are non-empty, two
                // viewers are created, one after the other.
                if (strRefids.Length > 0)
                {
                    newvw = new ABM_6.Reports.Master.rptViewer();
                    newvw.ReportName = str1;
                    newvw.ReportPath = Program.oGlobal.RptPath;
                    listpara = new List<Weldano.AmisysItem>();
                    listpara.Add(new Weldano.AmisysItem("HeaderVisible", 0, headervisble, 0));
                    listpara.Add(new Weldano.AmisysItem("strIds1", 0, strRefids, 0));
                    listpara.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    newvw.ParameterList = listpara;
                    if (chkEmail.Checked)
                    {
                        newvw.blnmail = true;
                        newvw.ToEmail = MailId;
                        newvw.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string str2pdf = "";
                        System.Windows.Forms.SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Title = "Save PDF Files";
                        // This is the same save-then-send route used for the invoice report above,
                        // applied here to the reference report with its own file name.
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            str2pdf = saveFileDialog.FileName + ".pdf";
                            
                        }
                        newvw.FileName = str2pdf;
                        newvw.blnwhatapp = true;
                        newvw.ToNumber = WhatsAppNo;
                        if (str2pdf.Length > 0) newvw.Load_Function();
                    }
                    else
                    {
                        newvw.Show();
                    }
                }


                // After both reports have been handled, every row's tick is cleared, including the
                // last, and chkSelectAll is unticked.
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Uses the same visible, ticked split on column 5 as Print_InvoiceListNew, but reads each
        /// id from the "IM_Id" column by name. A single viewer is used: the strIds1 parameter
        /// carries only the invoice ids, while both raw id arrays are handed to the viewer through
        /// intid and intRefid. Only "CustomerWiseSummary" and "AgentWiseSummary" change the report;
        /// every other choice uses rptInvoiceList.rpt.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strids = "";
                string strRefids = "";
                DateTime p_FDate = amPeriod.FromDate; DateTime p_TDate = amPeriod.ToDate;
                int count = dataGridView1.Rows.Count - 1;
                int selcount = 0; int selcount1 = 0;
                // The arrays have Rows.Count - 1 slots, and any slots past the ticked count stay
                // 0. For example, with 6 rows and 2 invoice rows ticked, intid has length 5 and
                // holds {id1, id2, 0, 0, 0}.
                long[] intid = new long[count];
                long[] intRefid = new long[count];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long selid = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null &&dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                selid =long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intRefid[selcount1] = selid;
                                strRefids = strRefids + selid.ToString() + ",";
                                selcount1 = selcount1 + 1;
                            }
                            else
                            {
                                selid =long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intid[selcount] = selid;
                                strids = strids + selid.ToString() + ",";
                                selcount = selcount + 1;
                            }
                        }
                    }
                }
                if (selcount > 0 || selcount1 > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // An empty list becomes "0" instead of an empty string. For example, when only
                // reference rows are ticked, strIds1 receives "0".
                if (strids.Length > 0)
                {
                    strids = strids.Substring(0, strids.Length - 1);
                }
                else
                {
                    strids = "0";
                }
                if (strRefids.Length > 0)
                {
                    strRefids = strRefids.Substring(0, strRefids.Length - 1);
                }
                else
                {
                    strRefids = "0";
                }
                string headervisble = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    headervisble = "Y";
                }
                else
                {
                    headervisble = "N";
                }
                string pymtDays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    pymtDays = "Y";
                }
                else
                {
                    pymtDays = "N";
                }
                ABM_6.Reports.Master.rptViewer newvw = new ABM_6.Reports.Master.rptViewer();
                newvw.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary") { newvw.ReportName = "rptCustomerWiseSummary.rpt"; }
                else if (cmbPrintList.Text == "AgentWiseSummary") { newvw.ReportName = "rptAgentWiseSummary.rpt"; }

                string Date = "From :  " + p_FDate.ToShortDateString() + "   To :  " + p_TDate.ToShortDateString();
                newvw.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> listpara = new List<Weldano.AmisysItem>();
                listpara.Add(new Weldano.AmisysItem("HeaderVisible", 0, headervisble, 0));
                listpara.Add(new Weldano.AmisysItem("strIds1", 0, strids, 0));
                listpara.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, pymtDays, 0));
                listpara.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                listpara.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                listpara.Add(new Weldano.AmisysItem("Header", 0, Date, 0));
                newvw.ParameterList = listpara;
                newvw.intid = intid;
                newvw.intRefid = intRefid;
                newvw.Show();

                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Marks a row as a reference by column 1 being painted LightYellow, not by the value in
        /// column 5. A single Delete_rpt_invoice(0) comes first. Ticked, visible yellow rows are
        /// then inserted through Insert_DataFromReference_In_RptInvoice, but only when
        /// chkShowreference is ticked. Ticked, visible rows that are not yellow go through
        /// Insert_Data_In_RptInvoice. The chosen report then prints directly or opens in preview,
        /// as in Print_InvoiceListOld.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                string str = "";
                List<long> intid = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // The delete runs before any selection check, so it happens even when nothing is
                // ticked and the method ends with the warning.
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string strList = "";
                int selcount = 0;
                strList = "";
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long selid = 0;
                            // The colours are compared as strings. A named colour prints as "Color
                            // [LightYellow]", so a cell coloured with an ARGB value equal to
                            // LightYellow prints differently and does not match.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    selid =long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strList = strList + selid.ToString() + ",";
                                    selcount = selcount + 1;
                                }
                            }
                        }
                    }
                    if (selcount > 0)
                    {
                        strList = strList.Substring(0, strList.Length - 1);
                        result = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strList);
                    }
                    else
                    {
                        strList = "";
                    }
                }
                // strList is reset for the second pass but selcount is not, so the count covers
                // both passes. For example, 2 yellow rows and 0 plain rows give 2, and no warning
                // is shown.
                strList = "";
                for (int i = 0; i < count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long selid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                selid =long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strList = strList + selid.ToString() + ",";
                                selcount = selcount + 1;
                            }
                        }
                    }
                }
                if (strList.Length > 0)
                {
                    strList = strList.Substring(0, strList.Length - 1);
                    result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strList);
                }
                else
                {
                    strList = "";
                }

                if (selcount == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer newvw = new ABM_6.Reports.Master.rptViewerCustomer();
                // "Cust Due List" selects InvoiceList.rpt; every other choice selects
                // CustWiseInvoiceList.rpt. The file name is kept in both the viewer and str
                // because the direct-print call takes it separately.
                if (cmbPrintList.Text == "Cust Due List") { newvw.ReportName = "InvoiceList.rpt"; str = "InvoiceList.rpt"; } else { newvw.ReportName = "CustWiseInvoiceList.rpt"; str = "CustWiseInvoiceList.rpt"; }
                newvw.ReportPath = Program.oGlobal.RptPath;
                newvw.ParameterFieldCount = 3;
                string[] arParam = new string[10];
                arParam[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(str, Program.oGlobal.RptPath, 3, arParam);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    newvw.item[0] = Program.oGlobal.MacId.ToString();
                    newvw.Show();
                }
                int count1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < count1; i++)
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
        /// Follows the same steps as Print_InvoiceListOld but prints SalesRegister.rpt. Unlike
        /// btnInvoiceList1_Click, the report table is cleared only after Get_Selected_Invoices has
        /// confirmed a non-empty selection.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                string str = "";
                string str1 = "";
                List<long> intid = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string strList = "";
                int selcount = 0;
                strList = Get_Selected_Invoices( ref selcount);
                if (selcount==0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoiceGL = new ABM6_Invoice.Defination.Invoice();
                // Reads InvTypeOption from the DBSalesGInvoiceList section of the company INI file
                // into str, with "" as the default. For this reason the report file name is held
                // in str1 rather than str.
                str = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // Sets the form field Originaldup to "Original" before the report table is filled.
                Originaldup = "Original";
                result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strList);
                ABM_6.Reports.Master.rptViewerCustomer newvw = new ABM_6.Reports.Master.rptViewerCustomer();
                newvw.ReportName = "SalesRegister.rpt";
                str1 = "SalesRegister.rpt";
                newvw.ReportPath = Program.oGlobal.RptPath;
                newvw.ParameterFieldCount = 3;
                string[] arParam = new string[10];
                arParam[0] = Program.oGlobal.MacId.ToString();

                // As in the other direct-print paths, the report is identified by file name, and
                // only the machine id is supplied, as the first of the three declared parameters.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(str1, Program.oGlobal.RptPath, 3, arParam);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    newvw.item[0] = Program.oGlobal.MacId.ToString();
                    newvw.Show();
                }
                int count1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < count1; i++)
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
