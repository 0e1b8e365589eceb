/*
 * Handles the print and lookup actions of the invoice list form. The print buttons gather the
 * ticked, visible rows of dataGridView1, where column 0 is the tick and column "IM_Id" holds the
 * invoice key. They then either stage those ids through Program.ObjInvoiceDL into the report table
 * or pass them as named parameters to rptViewer. Staging always runs Delete_rpt_invoice(0) first,
 * then one or more Insert calls, then the report, which gets Program.oGlobal.MacId as its first
 * item and is printed directly or previewed depending on chkPrintPreview. The key handlers open a
 * modal frmList picker filled from a keyword list and copy the chosen text back, while filter
 * changes call Fill_InviceGridView. After printing, the select-all box and every row tick are
 * cleared, and every method body with code catches exceptions, shows the message and writes it to
 * the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using ABM_6;
using ABM_6.Forms;
using ABM_6.MDI;
using ClassLibrary1;
using LorraTor;
using ObbeNix;
using ABM6_Account.Defination;
using ABM6_Account;
using System.Drawing;
using ABM6_Reference;
using System.Data.OleDb;
using System.Xml.Linq;
using ABM6_Item.Defination;
using ABM6_Item;
using ABM6_Voucher;
using MySql.Data.MySqlClient;
using Weldano;
using ABM_6.Forms.Order;
using IxveRix;
using Excel = Microsoft.Office.Interop.Excel;
using ExpandableGridView;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressOrderList : Form
    {
        #region BtnUpdateLRNo_Click ...
        /// <summary>
        /// Opens the LR number editor for the invoice under the current grid row, then reloads the
        /// grid through Update_FillGV. When the last grid row is current, its IM_Id is not read and
        /// GvId keeps the value it already held. GvId is reset to 0 at the end, so a later click on
        /// that last row does not reuse this invoice. With no current row, reading Row.Index throws
        /// and the catch reports it.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                // intRow is a form field rather than a local, so the index taken here stays set
                // after the handler returns.
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;
                // Only rows before the last one supply an id; with 6 rows, indexes 0 to 4 are read
                // and index 5 is not.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                frmUpdateLRNo frmLRNo = new frmUpdateLRNo();
                frmLRNo.SaveFlag = "Edit";
                frmLRNo.Flag = "N";
                // ItemId carries the invoice key taken from the IM_Id column, turned into a long
                // through its text.
                frmLRNo.ItemId =  Convert.ToInt64(GvId.ToString());
                frmLRNo.ShowDialog();
                // ShowDialog is modal, so this refresh runs only after the editor has been closed.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                // The message names the form and the failing method, and it is both shown and
                // written to the exception log. The handler then returns normally instead of
                // rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region alstFilter_KeyPress ...
        /// <summary>
        /// Turns Return in the filter list into a Tab key press, so focus moves on to the next
        /// control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region txtTransport_KeyDown...
        /// <summary>
        /// Any key pressed in the transport box opens the picker on keyword list 12 and writes the
        /// chosen entry back into the box. The picker is modal; once it closes, the selected item's
        /// text replaces the box text and a Tab moves focus on. If SelItem is null, reading ST.Text
        /// throws and the catch shows and logs the error.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string txtb = txtTransport.Text.ToString();
                AmisysItem ST;
                frmList F = new frmList();
                F.strKeyCode = "Transport";
                F.Text = "Transport";
                F.intKeyNo = 12;

                // Key values 65 to 90 are the letter keys A to Z, and the pressed key's name, such
                // as "T" for the T key, is passed to the picker as InputText. Other keys leave
                // InputText unset.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    F.InputText = e.KeyCode.ToString();

                List<ABM6_Item.Keyword> lstN = new List<ABM6_Item.Keyword>();
                lstN = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem built from its value and group number, kept
                // in the order FillList returned them.
                for (int i = 0; i < lstN.Count; i++)
                {
                    Myitems.Add(new AmisysItem(lstN[i].KeyValue__Z_KeyValue, lstN[i].GrpNo__Z_GrpNo));
                }

                F.Myitems = Myitems;
                // The picker's position is derived from the gbWork group box's location, shifted
                // 225 across and 5 up, with a size of 300 by 350.
                F.X_Axis = gbWork.Location.X + 225;
                F.Y_Axis = gbWork.Location.Y - 5;
                F.W_Width = 300;
                F.H_Height = 350;
                // Tells the picker whether Return opened it, as against a letter or any other key.
                if (e.KeyCode == Keys.Return)
                    F.EnterKeyPressed = true;
                else
                    F.EnterKeyPressed = false;

                F.ShowDialog();

                // The picker's SelItem is read only after ShowDialog returns, so it reflects the
                // user's final choice.
                ST = F.SelItem;
                txtTransport.Text = ST.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region frmInvoiceDressOrderList_KeyPress ...
        /// <summary>
        /// Return pressed on the form reloads the invoice grid through Fill_InviceGridView.
        /// </summary>
        private void frmInvoiceDressOrderList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnInvoiceList_Click ...
        /// <summary>
        /// Prints through Read_InvoiceData_ToPrint in "InvoiceList" mode, then unticks every row
        /// and the select-all box so the next print starts from an empty selection.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int rw = 0; rw < rows; rw++)
                {
                    // Column 0 is the tick column; the value 0 converts to false under
                    // Convert.ToBoolean, which is how the print loops test a row.
                    dataGridView1[0, rw].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Print_InvoiceList ...
        /// <summary>
        /// This function is used to print invoice list
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                // Get_Selected_Invoices returns the id string to stage and sets cnt through ref to
                // the number of selected invoices. With a count of zero, a message is shown and
                // nothing is staged or printed.
                int rows = dataGridView1.Rows.Count;
                string RptFile = "";
                List<long> ids = new List<long>();
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;
                string strIds = "";
                int cnt = 0;
                strIds = Get_Selected_Invoices(ref cnt);

                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Delete_rpt_invoice(0) runs before the insert, so the table is cleared and then
                // filled with just the ids in strIds.
                int Rslt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Rslt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);

                ABM_6.Reports.Master.rptViewerCustomer F = new ABM_6.Reports.Master.rptViewerCustomer();
                F.ReportName = "InvoiceListNew.rpt";
                RptFile = "InvoiceListNew.rpt";
                F.ReportPath = Program.oGlobal.RptPath;
                F.ParameterFieldCount = 3;
                // Only the first of the ten slots is filled, with the machine id. The direct print
                // call is given 3 as its parameter count, matching ParameterFieldCount.
                string[] array = new string[10];
                array[0] = Program.oGlobal.MacId.ToString();
                // Without preview, the report goes straight to the printer through the static
                // MyDirect_PrintToPrinter and the viewer form F is never shown. With preview, the
                // same machine id is placed in F.item[0] and F is shown instead.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptFile, Program.oGlobal.RptPath, 3, array);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    F.item[0] = Program.oGlobal.MacId.ToString();
                    F.Show();
                }
                // The tick column and select-all box are cleared after either path, so the next
                // print starts with nothing selected.
                int rowss = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int rw = 0; rw < rowss; rw++)
                {
                    dataGridView1[0, rw].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This function is used to print invoice list with Details
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                // Splits the ticked, visible rows into two comma-separated id lists by the value
                // in column 5. Rows whose value is "reference" go to strIds1 and all other rows go
                // to strIds, and each non-empty list opens its own rptViewer. Hidden rows are
                // skipped even when ticked, so only rows the user can see are printed.
                string strIds = "";
                string strIds1 = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                // rws is one less than the row count and only sizes the two id arrays below.
                int rws = dataGridView1.Rows.Count - 1;
                int cnt = 0;
                int cnt1 = 0;
                long[] id = new long[rws];
                long[] id1 = new long[rws];

                for (int rw = 0; rw < dataGridView1.Rows.Count; rw++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, rw].Value) == true)
                    {
                        long sid = 0;
                        if (dataGridView1.Rows[rw].Visible == true)
                        {
                            // Column 5 is tested for null first, so a row with an empty cell
                            // counts as an ordinary invoice instead of throwing on ToString.
                            if (dataGridView1[5, rw].Value != null && dataGridView1[5, rw].Value.ToString() == "reference")
                            {
                                sid = long.Parse(dataGridView1["IM_Id", rw].Value.ToString());
                                strIds1 = strIds1 + sid.ToString() + ",";
                                id1[cnt1] = sid;
                                cnt1++;
                            }
                            else
                            {
                                sid = long.Parse(dataGridView1["IM_Id", rw].Value.ToString());
                                strIds = strIds + sid.ToString() + ",";
                                id[cnt] = sid;
                                cnt++;
                            }
                        }
                    }
                }


                // The user is warned only when both lists are empty; one non-empty list is enough
                // to continue.
                if (cnt <= 0 && cnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Drops the trailing comma the loop leaves behind, so "12,15," becomes "12,15".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }

                // HeaderVisible and PymtDaysFlag1 turn the two check boxes into the "Y" or "N"
                // text that the report parameters take.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                string PymtDaysFlag1 = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PymtDaysFlag1 = "Y";
                }
                else
                {
                    PymtDaysFlag1 = "N";
                }

                string RptFileName1 = "";
                string RptFileName2 = "";

                // These defaults apply when cmbPrintList matches none of the names below. Several
                // branches set only RptFileName1, so those reference prints keep
                // OPReferenceList1.rpt.
                RptFileName1 = "rptInvoiceList.rpt";
                RptFileName2 = "OPReferenceList1.rpt";


                // Each match is an exact, case-sensitive comparison with the combo's displayed
                // text, so any other text falls back to the defaults.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    RptFileName1 = "rptCustomerWiseSummary.rpt";
                    RptFileName2 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    RptFileName1 = "rptAgentWiseSummary.rpt";
                    RptFileName2 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    RptFileName1 = "rptCustDueList.rpt";
                    RptFileName2 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    RptFileName1 = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    RptFileName1 = "rptCustDueListL.rpt";
                    RptFileName2 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    RptFileName1 = "rptAgentWiseDueList.rpt";
                    RptFileName2 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    RptFileName1 = "AgentCustSummary1.rpt";
                    RptFileName2 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    RptFileName1 = "AgentSummary1.rpt";
                    RptFileName2 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    RptFileName1 = "AgentCommOutStanding.rpt";
                    RptFileName2 = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    RptFileName1 = "CommissionBillSummary.rpt";
                    RptFileName2 = "CommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    RptFileName1 = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    RptFileName1 = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    RptFileName1 = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    RptFileName1 = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    RptFileName1 = "CommissionBillSummary.rpt";
                    RptFileName2 = "CommissionBillSummary.rpt";
                }
                // Header shows both period ends in the short date format of the current culture.
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                ABM_6.Reports.Master.rptViewer F = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                // The main viewer opens only when ordinary invoices were ticked, and strIds is
                // passed under the parameter name "strIds1".
                if (strIds.Length > 0)
                {
                    F.ReportName = RptFileName1;
                    F.ReportPath = Program.oGlobal.RptPath;
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag1, 0));
                    ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ParameterList.Add(new AmisysItem("Header", 0, Header, 0));
                    // Todate uses the fixed yyyy-MM-dd format, independent of culture, unlike
                    // Header.
                    string todate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    ParameterList.Add(new AmisysItem("Todate", 0, todate.ToString(), 0));
                    string HeaderName = "CUSTOMER DUE LIST";
                    ParameterList.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));
                    string BankIds = "";
                    // The bank and cash group numbers are joined with a comma and passed to
                    // GetIds, whose result is sent as BankAccIds. The remaining account numbers
                    // come straight from Program.oGlobal.
                    BankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    ParameterList.Add(new AmisysItem("BankAccIds", 0, BankIds, 0));
                    ParameterList.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    ParameterList.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    ParameterList.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    ParameterList.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    ParameterList.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    ParameterList.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                    F.ParameterList = ParameterList;
                    F.Show();
                }
                //Reference
                if (strIds1.Length > 0)
                {
                    // Reference rows get a second, separate viewer with a new parameter list of
                    // only three entries, so two windows open when the selection mixes both kinds.
                    F = new ABM_6.Reports.Master.rptViewer();
                    F.ReportName = RptFileName2;
                    F.ReportPath = Program.oGlobal.RptPath;
                    ParameterList = new List<AmisysItem>();                   
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    F.ParameterList = ParameterList;
                    F.Show();
                }

                // Clears every tick once the viewers have been opened.
                chkSelectAll.Checked = false;
                for (int rw = 0; rw < dataGridView1.Rows.Count; rw++)
                {
                    dataGridView1[0, rw].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Sends all ticked, visible rows to a single rptViewer and splits them by column 5 as
        /// Print_InvoiceListNew does, but with the names reversed. Here "reference" rows fill
        /// strIds and id1, while other rows fill strIds1 and id. Only strIds, the reference list,
        /// is passed as the "strIds1" parameter, and both id arrays go to the viewer as intid and
        /// intRefid. An empty list is replaced by "0", and the report is rptInvoiceList.rpt unless
        /// cmbPrintList names one of the two summaries.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds = "";
                string strIds1 = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int rws = dataGridView1.Rows.Count - 1;
                int cnt = 0;
                int cnt1 = 0;
                // Both arrays have Rows.Count - 1 slots and are filled from index 0, so the slots
                // past the count stay 0. For example, with 5 rows and two ordinary invoices a and
                // b ticked, id holds {a, b, 0, 0}.
                long[] id = new long[rws];
                long[] id1 = new long[rws];

                for (int rw = 0; rw < dataGridView1.Rows.Count; rw++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, rw].Value) == true)
                    {
                        long sid = 0;
                        if (dataGridView1.Rows[rw].Visible == true)
                        {
                            if (dataGridView1[5, rw].Value != null && dataGridView1[5, rw].Value.ToString() == "reference")
                            {
                                sid = long.Parse(dataGridView1["IM_Id", rw].Value.ToString());
                                id1[cnt1] = sid;
                                strIds = strIds + sid.ToString() + ",";
                                cnt1++;
                            }
                            else
                            {
                                sid = long.Parse(dataGridView1["IM_Id", rw].Value.ToString());
                                id[cnt] = sid;
                                strIds1 = strIds1 + sid.ToString() + ",";
                                cnt++;
                            }
                        }
                    }
                }

                if (cnt <= 0 && cnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // An empty list becomes "0", so the value handed on is never blank.
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                else
                {
                    strIds1 = "0";
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "0";
                }

                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                string PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }

                ABM_6.Reports.Master.rptViewer F = new ABM_6.Reports.Master.rptViewer();

                F.ReportName = "rptInvoiceList.rpt";
                // Only the two summary names change the report; every other cmbPrintList text
                // keeps rptInvoiceList.rpt.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    F.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    F.ReportName = "rptAgentWiseSummary.rpt";

                }
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                F.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
              
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParameterList.Add(new AmisysItem("Header", 0, Header, 0));

                F.ParameterList = ParameterList;
                // intid receives the ordinary invoice ids and intRefid the reference ids, each
                // padded with trailing zeros.
                F.intid = id;
                F.intRefid = id1;
                F.Show();
                chkSelectAll.Checked = false;
                for (int rw = 0; rw < dataGridView1.Rows.Count; rw++)
                {
                    dataGridView1[0, rw].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnInvoiceList1_Click ...
        /// <summary>
        /// Stages the ticked, visible rows into the report table in up to two passes, then prints
        /// or previews InvoiceList.rpt or CustWiseInvoiceList.rpt with the machine id. A row counts
        /// as a reference row when its column 1 cell has a LightYellow background. Such rows are
        /// staged through Insert_DataFromReference_In_RptInvoice only when chkShowreference is
        /// ticked and are left out otherwise. All other ticked rows go through
        /// Insert_Data_In_RptInvoice.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {

                int rows = dataGridView1.Rows.Count;
                string RptFileName = "";
                string strIds = "";
                List<long> ids = new List<long>();
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;
                // The report table is cleared before any selection check, so it is emptied even
                // when no row turns out to be selected.
                int Rslt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                int cnt = 0;
                strIds = "";
                int rw;
                long id;
                if (chkShowreference.Checked == true)
                {
                    for (rw = 0; rw < rows; rw++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, rw].Value) == true)
                        {
                            id = 0;
                            // Colours are compared by their ToString text, so only a background
                            // set to the named LightYellow colour matches.
                            if (dataGridView1[1, rw].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[rw].Visible == true)
                                {
                                    id = long.Parse(dataGridView1["IM_Id", rw].Value.ToString());
                                    strIds = strIds + id.ToString() + ",";
                                    cnt = cnt + 1;
                                }
                            }
                        }
                    }
                    // At this point cnt counts only reference rows; the trailing comma is dropped
                    // before the insert, so "7,9," becomes "7,9".
                    if (cnt > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        Rslt = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }

                }
                // strIds is reset so the second pass starts a fresh list, but cnt carries on and
                // ends as the total of both passes.
                strIds = "";
                for (rw = 0; rw < rows; rw++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, rw].Value) == true)
                    {
                        id = 0;
                        // This pass takes the rows without the LightYellow background, whether or
                        // not chkShowreference is ticked.
                        if (dataGridView1[1, rw].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[rw].Visible == true)
                            {
                                id = long.Parse(dataGridView1["IM_Id", rw].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                cnt = cnt + 1;
                            }
                        }
                    }
                }


                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    Rslt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }

                // The warning appears only when neither pass found a row, and by then the table
                // has already been cleared.
                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                ABM_6.Reports.Master.rptViewerCustomer F = new ABM_6.Reports.Master.rptViewerCustomer();
                // Only the exact "Cust Due List" choice picks InvoiceList.rpt; every other choice,
                // blank included, prints the customer-wise layout.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    F.ReportName = "InvoiceList.rpt";
                    RptFileName = "InvoiceList.rpt";
                }
                else
                {
                    F.ReportName = "CustWiseInvoiceList.rpt";
                    RptFileName = "CustWiseInvoiceList.rpt";
                }
                F.ReportPath = Program.oGlobal.RptPath;
                F.ParameterFieldCount = 3;
                string[] ar = new string[10];
                ar[0] = Program.oGlobal.MacId.ToString();
                // As in the other print paths, the static call prints directly without showing F,
                // while preview fills F.item[0] and shows F.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptFileName, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    F.item[0] = Program.oGlobal.MacId.ToString();
                    F.Show();
                }
                int rows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (rw = 0; rw < rows1; rw++)
                {
                    dataGridView1[0, rw].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnSalesReport_Click ...
        /// <summary>
        /// Prints the sales register for the ticked invoices. Get_Selected_Invoices supplies the id
        /// string and the count, the table is cleared and refilled with those ids, and
        /// SalesRegister.rpt is printed or previewed with the machine id. Unlike
        /// btnInvoiceList1_Click, the table is cleared only after a selection has been confirmed.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string txtFileName1 = "";
                string RptFile = "";
                List<long> ids = new List<long>();
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;

                string x = "";
                int cnt = 0;

                x = Get_Selected_Invoices(ref cnt);

                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int rownew = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                // The InvTypeOption key of the DBSalesInvoiceList section in the company INI file
                // is read into txtFileName1. The form field Originaldup is then set to "Original"
                // before the ids are staged.
                txtFileName1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
                rownew = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(x);
                ABM_6.Reports.Master.rptViewerCustomer F = new ABM_6.Reports.Master.rptViewerCustomer();
                F.ReportName = "SalesRegister.rpt";
                RptFile = "SalesRegister.rpt";
                F.ReportPath = Program.oGlobal.RptPath;
                F.ParameterFieldCount = 3;
                string[] array = new string[10];
                array[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptFile, Program.oGlobal.RptPath, 3, array);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    F.item[0] = Program.oGlobal.MacId.ToString();
                    F.Show();
                }
                int rows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int rw = 0; rw < rows1; rw++)
                {
                    dataGridView1[0, rw].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region cmbSales_SelectedIndexChanged ...
        /// <summary>
        /// Reloads the grid when the sales choice changes, but only while FilterFlag is "T"; any
        /// other value leaves the grid as it is.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnDueList_Click ...
        /// <summary>
        /// Builds the due list for a customer or an agent over the amPeriod range, with no ticked
        /// rows needed. Insert_DueData_In_RptInvoiceNew fills the cleared report table, and
        /// CustomerDueList.rpt always opens in the viewer, whatever chkPrintPreview says.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strModuleNo = "";
                long id = 0;
                int rownw = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // When cmbFilter reads exactly "Customer", the module code is "C" and the id comes
                // from alstFilter. Any other text, blank included, takes the agent branch with "A"
                // and alstagent.
                if (cmbFilter.Text == "Customer")
                {
                    strModuleNo = "C";
                    id = alstFilter.SelId;
                }
                else
                {
                    strModuleNo = "A";
                    id = alstagent.SelId;
                }
                int rslt = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(id, strModuleNo, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer F = new ABM_6.Reports.Master.rptViewerCustomer();
                F.ReportName = "CustomerDueList.rpt";
                F.ReportPath = Program.oGlobal.RptPath;
                F.ParameterFieldCount = 3;
                F.item[0] = Program.oGlobal.MacId.ToString();
                F.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region cmbPaidType_SelectedIndexChanged ...
        /// <summary>
        /// Uses the same gate as cmbSales_SelectedIndexChanged: the grid reloads only while
        /// FilterFlag is "T".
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnAgenDueList_Click ...
        /// <summary>
        /// Stages data the same way as btnDueList_Click, with the same customer or agent choice
        /// from cmbFilter, but opens AgentDueList.rpt. The two handlers differ only in the report
        /// name.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string strModuleNo = "";
                long id = 0;
                int rownw = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    strModuleNo = "C";
                    id = alstFilter.SelId;
                }
                else
                {
                    strModuleNo = "A";
                    id = alstagent.SelId;
                }
                int rslt = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(id, strModuleNo, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer F = new ABM_6.Reports.Master.rptViewerCustomer();
                F.ReportName = "AgentDueList.rpt";
                F.ReportPath = Program.oGlobal.RptPath;
                F.ParameterFieldCount = 3;
                F.item[0] = Program.oGlobal.MacId.ToString();
                F.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region label14_Click ...
        private void label14_Click(object sender, EventArgs e)
        {

        }
        #endregion
        #region txtCity_TextChanged ...
        /// <summary>
        /// Reloads the grid on every change to the city text, including the change made when
        /// txtCity_KeyDown copies in a picker choice.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region txtCity_KeyDown ...
        /// <summary>
        /// Any key pressed in the city box opens the picker on keyword list 2, placed 710 across
        /// and 30 up from gbWork, and copies the chosen text back before sending Tab. Unlike the
        /// transport picker, it never sets EnterKeyPressed. Writing txtCity.Text fires
        /// txtCity_TextChanged, so a pick that changes the text also reloads the grid.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem ST;
                frmList F = new frmList();
                F.strKeyCode = "City";
                F.Text = "City";
                F.intKeyNo = 2;

                // Letter keys A to Z pass their key name as InputText, as in txtTransport_KeyDown.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    F.InputText = e.KeyCode.ToString();
                List<ABM6_Item.Keyword> lstN = new List<ABM6_Item.Keyword>();
                lstN = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < lstN.Count; i++)
                {
                    Myitems.Add(new AmisysItem(lstN[i].KeyValue__Z_KeyValue, lstN[i].GrpNo__Z_GrpNo));
                }
                F.Myitems = Myitems;
                F.X_Axis = gbWork.Location.X + 710;
                F.Y_Axis = gbWork.Location.Y - 30;
                F.W_Width = 300;
                F.H_Height = 350;
                F.ShowDialog();

                ST = F.SelItem;
                txtCity.Text = ST.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnInvoiceNew_Click ...
        /// <summary>
        /// Prints through Read_InvoiceData_ToPrintNew in "Invoice" mode, then clears the select-all
        /// box and every row tick the same way btnInvoiceList_Click does.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int rw = 0; rw < rows; rw++)
                {
                    dataGridView1[0, rw].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
