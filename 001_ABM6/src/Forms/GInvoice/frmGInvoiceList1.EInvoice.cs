/*
 * Handlers and helpers for an invoice list form: they read which grid rows are ticked, act on
 * them, and refresh the grid afterwards. Column 0 of dataGridView1 holds a tick box, and only
 * ticked rows that are also visible are acted on. The invoice ids in the "IM_Id" column are joined
 * into a comma-separated string for Program.ObjInvoiceDL or for a report viewer. The e-invoice and
 * e-way bill methods choose their action from the text of cmbPrintList, collect the matching ids,
 * call the data layer and then rebuild the grid with FillGV(ObjInvoiceFilter). Most handlers catch
 * any exception, show a formatted message and write it to the exception log through
 * Program.oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Weldano;
using System.Linq;
using System.Data.Common;
using LorraTor;
using ABM6_Reports;
using ABM6_Account;
using ABM6_Invoice;
using IxveRix;
using System.Diagnostics;
using ABM6_Item;
using ABM6_Challan;
using CrystalDecisions.Shared;
using System.Reflection;
using ABM6_Complaint;
using System.Drawing.Drawing2D;
using ABM6_Quote;
using ABM_6.MDI;
using ABM6_Utilites;
using ABM6_Voucher;
using ABM6_Reference;
using Newtonsoft.Json;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceList1 : Form
    {
        /// <summary>
        /// Builds a comma-separated list of the "IM_Id" values of every ticked, visible row and
        /// returns the number of those rows through intSelRecs. For example, ticked visible rows
        /// with ids 12 and 40 give "12,40" and a count of 2. Result is only ever set to true here,
        /// never reset to false, so the caller's starting value survives when no row matches. It is
        /// set when a counted row has a "Flag" other than "C" or an "AgentName" cell whose back
        /// colour is YellowGreen.
        /// </summary>
        public String Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int row_cnt = dataGridView1.Rows.Count;
                string strItemId = "";
                // The count is reset here, so any value the caller passed in is discarded rather
                // than added to.
                intSelRecs = 0;
                for (int inti = 0; inti < row_cnt; inti++)
                {
                    // Convert.ToBoolean reads the tick-box value, so the rows that count as ticked
                    // are those whose cell holds true or a non-zero number, such as the 1 written
                    // by chkSelectAll_Click.
                    if (Convert.ToBoolean(dataGridView1[0, inti].Value) == true)
                    {
                        Int64 inttype = 0;
                        // A ticked row that is hidden, for example by a filter, is skipped
                        // entirely: it is not counted, does not affect Result and adds no id.
                        if (dataGridView1.Rows[inti].Visible == true)
                        {
                            if (dataGridView1["Flag", inti].Value.ToString() != "C" || dataGridView1["AgentName", inti].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            // The id is parsed to Int64 and written back as text, so a non-numeric
                            // "IM_Id" throws and ends in the catch block, which returns null
                            // instead of a partial list.
                            inttype = Int64.Parse(dataGridView1["IM_Id", inti].Value.ToString());
                            strItemId = strItemId + inttype.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                // Every id is written with a trailing comma, so the last character is cut off when
                // at least one row was taken; with no rows the result is an empty string.
                if (intSelRecs > 0)
                {
                    strItemId = strItemId.Substring(0, strItemId.Length - 1);
                }
                else
                {
                    strItemId = "";
                }
                return strItemId;
            }
            catch (Exception Ex)
            {
                // Error text has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>"; it is shown to the user first and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the "Transport" print path, then unticks every row and Select All, so the
                // next action starts with nothing selected.
                Read_InvoiceData_ToPrint("Transport");
                int row_cnt = dataGridView1.Rows.Count;
                // Unchecking Select All only changes the box; the loop below is what clears the
                // row ticks, and it covers every row, including the last one.
                chkSelectAll.Checked = false;
                for (int inti = 0; inti < row_cnt; inti++)
                {
                    dataGridView1[0, inti].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the grid with the current filter values when the filter button is
                // pressed.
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
        /// Refills the user combo box with a "User" entry carrying id 0, followed by one entry per
        /// user in Program.lstUser, and then selects that first entry.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                // When Program.lstUser is empty, only the "User" entry stays in the list.
                if (Program.lstUser.Count > 0)
                {
                    for (int inti = 0; inti < Program.lstUser.Count; inti++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[inti].User__UM_User.ToString(), Program.lstUser[inti].ID__UM_Id));
                    }
                }
                // Selection is made by setting the text to the first item's display text, not by
                // index.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        private void cmbSearch_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// When the filter type changes, the previous account selection is cleared, so an id picked
        /// for one type (for example a customer) is not carried into a search of another type.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Sets up the account picker before it opens: its screen position is taken as fixed
        /// offsets (430, 96) from the gbWork group box, and its group number follows the filter
        /// type.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.strSectionName = "UserAccountList12";

                // Only "Customer", "Agent" and "Haste" set a group number; any other filter text
                // leaves GrpNo as it was.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // Each new pick in the account list reloads the grid straight away.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void amPeriod_PeriodChanged()
        {
            try
            {
                // While chkshowLastyer is ticked, any period the user picks is replaced by
                // "MONTHWISE".
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstFilter_Load(object sender, EventArgs e)
        {

        }
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
               // Packing Slip and Challan call Read_InvoiceData_ToPrintNew, while Transport and
               // the invoice list call Read_InvoiceData_ToPrint; after printing, all ticks are
               // cleared in the same way.
               Read_InvoiceData_ToPrintNew("Packing Slip");
                int row_cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int inti = 0; inti < row_cnt; inti++)
                {
                    dataGridView1[0, inti].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
               Read_InvoiceData_ToPrintNew("Challan");
                int row_cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int inti = 0; inti < row_cnt; inti++)
                {
                    dataGridView1[0, inti].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void amPeriod_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Ticks or unticks every row from the state of Select All, writing 1 or 0 into column 0.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int row_cnt = dataGridView1.Rows.Count;
                    // The loop stops one short of Rows.Count, so the last grid row is never ticked
                    // or unticked here, unlike the clearing loops in the print handlers.
                    for (int inti = 0; inti < row_cnt - 1; inti++)
                    {
                        dataGridView1[0, inti].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int row_cnt = dataGridView1.Rows.Count;
                    for (int inti = 0; inti < row_cnt - 1; inti++)
                    {
                        dataGridView1[0, inti].Value = 0;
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
        /// <summary>
        /// Opens the LR number editor for the invoice in the current row, then refreshes the grid
        /// once the modal dialog closes.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                // With no current row, nothing opens.
                if (dgr == null)
                {
                    return;
                }
                intRow = dgr.Index;
                // When the current row is the last grid row, GvId is not read from it and keeps
                // its value, which is 0 after any earlier run because the field is reset below.
                if (intRow != dataGridView1.Rows.Count - 1)
                {

                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                Forms.Invoice.frmUpdateLRNo ofrm = new Forms.Invoice.frmUpdateLRNo();
                // The editor is opened in "Edit" mode with Flag "N" and the invoice id as ItemId;
                // ShowDialog blocks until it closes, so Update_FillGV sees any changes made in it.
                ofrm.SaveFlag = "Edit";
                ofrm.Flag = "N";
                ofrm.ItemId = Convert.ToInt64(GvId.ToString());
                ofrm.ShowDialog();
                Update_FillGV();
                // Resetting GvId means a stale id from this click is never passed to a later edit.
                GvId = 0;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the account picker is turned into Tab, so focus moves to the next
                // control.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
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
        /// Any key pressed in the transport box opens a modal pick list filled from keyword group
        /// 12 and writes the chosen item's text back into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String strName = txtTransport.Text.ToString();
                AmisysItem SelItem;
                frmList ofrmList = new frmList();
                ofrmList.strKeyCode = "Transport";
                ofrmList.Text = "Transport";
                ofrmList.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z; such a key becomes the picker's
                // starting text through its key name, so pressing T opens the list with "T"
                // already entered.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> MyList = new List<AmisysItem>();
                for (int inti = 0; inti < lstKeyword.Count; inti++)
                {
                    // Each keyword becomes a list item whose text is the keyword value and whose
                    // id is its group number.
                    MyList.Add(new AmisysItem(lstKeyword[inti].KeyValue__Z_KeyValue, (long)lstKeyword[inti].GrpNo__Z_GrpNo));
                }
                ofrmList.Myitems = MyList;
                ofrmList.X_Axis = this.gbWork.Location.X + 225;
                ofrmList.Y_Axis = this.gbWork.Location.Y - 5;
                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;
                // The picker is told whether the list was opened with Enter rather than with a
                // letter or another key.
                if (e.KeyCode == Keys.Return)
                    ofrmList.EnterKeyPressed = true;
                else
                    ofrmList.EnterKeyPressed = false;
                ofrmList.ShowDialog();
                // The selection is read before Dispose, because the form object is not used again
                // after that.
                SelItem = ofrmList.SelItem;
                ofrmList.Dispose();
                txtTransport.Text = SelItem.Text;
                // After a pick, focus moves on to the next control.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmGInvoiceList1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter pressed while the form handles the key reloads the grid with the current
                // filters.
                if (e.KeyChar == '\r')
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
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints the invoice list through the shared print routine, then clears every row
                // tick and Select All.
                Read_InvoiceData_ToPrint("InvoiceList");
                int row_cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int inti = 0; inti < row_cnt; inti++)
                {
                    dataGridView1[0, inti].Value = 0;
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
        /// Sends the ticked invoices to the "InvoiceListNew.rpt" report, either straight to the
        /// printer or to a preview window, depending on chkPrintPreview.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int row_cnt = dataGridView1.Rows.Count;
                string strReportName = "";
                List<Int64> ItemId = new List<Int64>();
                DataGridViewRow dgr = new DataGridViewRow();
                // The current row is read before anything is checked, and intRow is overwritten
                // with its index.
                dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;
                string strCumliledPrntData = "";
                int intSelRecs = 0;
                // Get_Selected_Invoices returns the selected ids together with a count; a count of
                // 0 or less stops here with a warning.
                strCumliledPrntData = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Delete_rpt_invoice(0) is called before Insert_Data_In_RptInvoice receives the id
                // list, so the data layer gets the clear call first and the selected ids second.
                int outValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                outValue = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strCumliledPrntData);

                ABM_6.Reports.Master.rptViewerCustomer ofrmReportViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                ofrmReportViewer.ReportName = "InvoiceListNew.rpt";
                strReportName = "InvoiceListNew.rpt";
                ofrmReportViewer.ReportPath = Program.oGlobal.RptPath;
                // The report takes three parameters, but only the first slot of the ten-element
                // array is filled, with the machine id from Program.oGlobal.MacId.
                ofrmReportViewer.ParameterFieldCount = 3;
                string[] strmacid = new string[10];
                strmacid[0] = Program.oGlobal.MacId.ToString();
                // Without preview, the static MyDirect_PrintToPrinter receives the report name,
                // path, parameter count and array; with preview, the machine id goes into the
                // viewer's item[0] and the viewer window opens.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, strmacid);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    ofrmReportViewer.item[0] = Program.oGlobal.MacId.ToString();
                    ofrmReportViewer.Show();
                }

                // Once the report is sent, all row ticks and Select All are cleared.
                int row_cnt1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int inti = 0; inti < row_cnt1; inti++)
                {
                    dataGridView1[0, inti].Value = 0;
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
        /// Generates, cancels or prints e-invoices for the ticked, visible rows, depending on
        /// whether cmbPrintList reads "E-Invoice-Gen", "E-Invoice-Cancel" or "E-Invoice-Print". It
        /// has no try/catch of its own, so a parse or data-layer exception goes to the caller.
        /// </summary>
        public void Generate_EInvoice()
        {
            int value = 0;
            // Nothing is done, apart from a warning, unless Program.oGlobal.GSTId holds a
            // non-empty value.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string EwayPath = Program.oGlobal.EwayPath;
                int CntSelRow = 0;
                string StrRefIds = "";
                string ewayBill = "";
                int inti = 0;
                while (inti < dataGridView1.Rows.Count)
                {
                    EwayPath = Program.oGlobal.EwayPath;
                    if (Convert.ToBoolean(dataGridView1[0, inti].Value))
                    {
                        Int64 inttype = 0;
                        if (dataGridView1.Rows[inti].Visible == true)
                        {
                            string strInvNo = dataGridView1["IM_InvoiceNo", inti].Value.ToString();
                            // A row's IRN, read from the "IM_EInvoiceIRN" column, decides whether
                            // it qualifies: rows with an IRN count for cancel and print, and rows
                            // without one count for generation.
                            ewayBill = dataGridView1["IM_EInvoiceIRN", inti].Value.ToString();
                            string ewayBillfileName = strInvNo + "_" + ewayBill;
                            EwayPath = EwayPath + ewayBillfileName + ".pdf";
                            if (cmbPrintList.Text == "E-Invoice-Gen")
                            {
                                // For generation, a row that already has an IRN is unticked with a
                                // warning, and the loop moves on to the remaining rows.
                                if (ewayBill != "")
                                {
                                    MessageBox.Show("E-Invoice already Generate for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, inti].Value = false;
                                }
                                else
                                {
                                    inttype = Int64.Parse(dataGridView1["IM_Id", inti].Value.ToString());
                                    StrRefIds = StrRefIds + inttype.ToString() + ",";
                                    CntSelRow++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Cancel")
                            {
                                // For cancellation, the first ticked row without an IRN is
                                // unticked and the whole method returns, so ids already collected
                                // from earlier rows are dropped and nothing is cancelled.
                                if (ewayBill == "")
                                {
                                    MessageBox.Show("E-Invoice not Generated for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, inti].Value = false;
                                    return;
                                }
                                else
                                {
                                    inttype = Int64.Parse(dataGridView1["IM_Id", inti].Value.ToString());
                                    StrRefIds = StrRefIds + inttype.ToString() + ",";
                                    CntSelRow++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Print")
                            {
                                // For printing, rows without an IRN are unticked silently and left
                                // out.
                                if (ewayBill == "")
                                {
                                    dataGridView1[0, inti].Value = false;
                                }
                                else
                                {
                                    inttype = Int64.Parse(dataGridView1["IM_Id", inti].Value.ToString());
                                    StrRefIds = StrRefIds + inttype.ToString() + ",";
                                    CntSelRow++;
                                }
                            }
                        }
                    }
                    inti++;
                }
                if (cmbPrintList.Text == "E-Invoice-Gen")
                {
                    // An empty id list means no row qualified; generation then warns and stops,
                    // while printing below stops without a message.
                    if (StrRefIds.Length > 0)
                    {
                        StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The joined ids, for example "7,9", go to Generate_EInvoice_Http, and the
                    // grid is rebuilt whatever value comes back; the completion message appears
                    // only when the returned value is positive.
                    value = Program.ObjInvoiceDL.Generate_EInvoice_Http(StrRefIds);
                    FillGV(ObjInvoiceFilter);
                    if (value > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                else if (cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    // Cancellation first asks for confirmation; answering No returns without
                    // calling the data layer.
                    if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Only one invoice can be cancelled at a time; with two or more qualifying
                        // rows a warning is shown and nothing is sent.
                        if (CntSelRow > 1)
                        {
                            MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            if (StrRefIds.Length > 0)
                            {
                                StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                            }
                            else
                            {
                                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // The single id goes to Cancel_EInvoiceBill_Http with the type code
                            // "I", and the grid is then rebuilt.
                            value = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(StrRefIds, "I");
                            FillGV(ObjInvoiceFilter);
                            if (value > 0)
                            {
                                MessageBox.Show("E-Invoice Generation Process Completed");
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    if (StrRefIds.Length > 0)
                    {
                        StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }
                    // Printing passes the joined ids to Print_EwayBill_Einvoice, which picks the
                    // e-invoice report from the same combo text.
                    Print_EwayBill_Einvoice(StrRefIds, "0");
                }
            }
        }
        /// <summary>
        /// Handles e-way bills for the ticked, visible rows in the same way as the e-invoice
        /// method, with actions for generate, cancel, PDF creation and two print layouts, all
        /// chosen from cmbPrintList.
        /// </summary>
        public void Generate_EwayBill()
        {
            int value = 0;
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string EwayPath = Program.oGlobal.EwayPath;
                int CntSelRow = 0;
                string StrRefIds = "";
                string ewayBill = "";
                int inti = 0;
                while (inti < dataGridView1.Rows.Count)
                {
                    // The base folder is reloaded for every row, so each row's file name is
                    // appended to the folder alone and not to the previous row's path.
                    EwayPath = Program.oGlobal.EwayPath;
                    if (Convert.ToBoolean(dataGridView1[0, inti].Value))
                    {
                        Int64 inttype = 0;
                        if (dataGridView1.Rows[inti].Visible == true)
                        {
                            string strInvNo = dataGridView1["IM_StrInvno", inti].Value.ToString();
                            // The "IM_EwayBillNo" column plays the part the IRN plays for
                            // e-invoices: a non-empty value means a bill already exists.
                            ewayBill = dataGridView1["IM_EwayBillNo", inti].Value.ToString();
                            string ewayBillfileName = strInvNo + "_" + ewayBill;
                            // The file name is appended straight to EwayPath, so the folder
                            // setting must end with a separator; invoice "INV5" with bill "1234"
                            // gives "<EwayPath>INV5_1234.pdf".
                            EwayPath = EwayPath + ewayBillfileName + ".pdf";
                            if (cmbPrintList.Text == "E-WayBill-Gen")
                            {
                                if (ewayBill != "")
                                {
                                    MessageBox.Show("E-WayBill already Generate for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, inti].Value = false;
                                }
                                else
                                {
                                    inttype = Int64.Parse(dataGridView1["IM_Id", inti].Value.ToString());
                                    StrRefIds = StrRefIds + inttype.ToString() + ",";
                                    CntSelRow++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Cancel")
                            {

                                // As with e-invoice cancellation, the first ticked row without a
                                // bill number unticks itself and returns from the method, dropping
                                // any ids already gathered.
                                if (ewayBill == "")
                                {
                                    MessageBox.Show("E-WayBill not Generated for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, inti].Value = false;
                                    return;
                                }
                                else
                                {
                                    inttype = Int64.Parse(dataGridView1["IM_Id", inti].Value.ToString());
                                    StrRefIds = StrRefIds + inttype.ToString() + ",";
                                    CntSelRow++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                            {

                                // When a PDF with that name already exists, it is opened through
                                // the shell and the row is not added to the id list, so only rows
                                // without a file go on to PDF creation.
                                if (System.IO.File.Exists(EwayPath))
                                {
                                    System.Diagnostics.Process.Start(EwayPath);
                                }
                                else
                                {
                                    // A row with neither a file nor a bill number is unticked with
                                    // a warning; a row with a bill number but no file is queued.
                                    if (ewayBill == "")
                                    {
                                        MessageBox.Show("E-WayBill not Generate for bill no : " + strInvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        dataGridView1[0, inti].Value = false;
                                    }
                                    else
                                    {
                                        inttype = Int64.Parse(dataGridView1["IM_Id", inti].Value.ToString());
                                        StrRefIds = StrRefIds + inttype.ToString() + ",";
                                        CntSelRow++;
                                    }
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                            {

                                // Both print layouts take only rows that have a bill number and
                                // untick the others without a message.
                                if (ewayBill == "")
                                {
                                    dataGridView1[0, inti].Value = false;
                                }
                                else
                                {
                                    inttype = Int64.Parse(dataGridView1["IM_Id", inti].Value.ToString());
                                    StrRefIds = StrRefIds + inttype.ToString() + ",";
                                    CntSelRow++;
                                }
                            }
                        }
                    }
                    inti++;
                }
                if (cmbPrintList.Text == "E-WayBill-Gen")
                {
                    if (StrRefIds.Length > 0)
                    {
                        StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Generation sends the ids to Generate_EwayBill_Http and rebuilds the grid;
                    // "Done" is shown only for a positive return value.
                    value = Program.ObjInvoiceDL.Generate_EwayBill_Http(StrRefIds);
                    FillGV(ObjInvoiceFilter);
                    if (value > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
                else if (cmbPrintList.Text == "E-WayBill-Cancel")
                {
                    // Unlike e-invoice cancellation, there is no confirmation step here, but the
                    // limit of one row is the same.
                    if (CntSelRow > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (StrRefIds.Length > 0)
                        {
                            StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Because only one row can reach this point and every row examined had a
                        // bill number, ewayBill still holds that row's number, and it is passed
                        // with the id.
                        value = Program.ObjInvoiceDL.Cancel_EwayBill_Http(StrRefIds, ewayBill);
                        FillGV(ObjInvoiceFilter);
                        if (value > 0)
                        {
                            MessageBox.Show("Done");
                        }
                    }
                }
                else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    // With nothing queued (every ticked row already had a PDF or no bill number),
                    // nothing more is done.
                    if (StrRefIds.Length > 0)
                    {
                        StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }
                    // The grid is rebuilt after PDF creation; the return value is not checked and
                    // no message is shown.
                    Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(StrRefIds);
                    FillGV(ObjInvoiceFilter);
                }
                else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    if (StrRefIds.Length > 0)
                    {
                        StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }
                    // The same print routine serves both layouts; it tells them apart by the combo
                    // text.
                    Print_EwayBill_Einvoice(StrRefIds, "0");
                }
            }
        }
        /// <summary>
        /// Opens an e-way bill or e-invoice report for the comma-separated invoice ids, or mails it
        /// when chkEmail is ticked; strtype is not read.
        /// </summary>
        public void Print_EwayBill_Einvoice(String StrRefIds, string strtype)
        {
            try
            {
                // "rptEwaybill.rpt" is the default and is used for "E-WayBill-Print"; the ship-to
                // and e-invoice print choices switch to their own reports.
                string ReportName = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    ReportName = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    ReportName = "rptEInvoicebill.rpt";
                }
                ABM_6.Reports.Master.rptViewer ofrmReportViewer = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> MyList = new List<AmisysItem>();
                ofrmReportViewer.ReportName = ReportName;
                ofrmReportViewer.ReportPath = Program.oGlobal.RptPath;
                // The place parameter joins the firm's city, state and pincode, for example
                // "CityA,StateB-123456".
                string strPlace = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // The report receives four named parameters: the id list as "strIds1", the GST
                // number, the firm name as "GSTName", and the place.
                MyList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                MyList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                MyList.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                MyList.Add(new AmisysItem("Place", 0, strPlace, 0));

                ofrmReportViewer.ParameterList = MyList;

                // For e-mail, the viewer is flagged for mailing, given the address held in MailId,
                // and run through Load_Function instead of being shown on screen.
                if (chkEmail.Checked == true)
                {
                    ofrmReportViewer.blnmail = true;
                    ofrmReportViewer.ToEmail = MailId;
                    ofrmReportViewer.Load_Function();
                }
                else
                {
                    ofrmReportViewer.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
