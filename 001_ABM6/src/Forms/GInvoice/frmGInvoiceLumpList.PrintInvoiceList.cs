/*
 * Drives the print and selection actions of the invoice list grid. The check column 0 marks rows.
 * Helper methods turn the marked rows' IM_Id values into comma-separated id strings. The print
 * routines pass those strings, with flags read from the form's checkboxes and combo, to report
 * viewers for preview, direct printing, email or a WhatsApp PDF. Rows whose column 5 holds "IO" go
 * to a separate reference report rather than the main one. After each print or edit action the
 * check column and chkSelectAll are cleared, so the next action starts with nothing selected.
 * Errors in the handlers are caught, shown in a message box and written to the exception log.
 */
#region USING DIRECTIVES

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using Microsoft.Win32;
using MySql.Data.MySqlClient; 

using ABM_6.Reports.Master;
using ObbeNix;
using ABM_6.MDI;
using Weldano;
using ABM6_Item;
using ABM_6.Forms.Invoice;
using System.Collections.Generic;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared; 

#endregion

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpList : Form
    {
        /// <summary>
        /// Joins the IM_Id of every row whose column 0 is checked into a comma-separated string and
        /// counts those rows in intSelRecs. Result becomes true when any checked row has a nonzero
        /// PendingAmt or an AgentName cell colored Green or YellowGreen. Result is never set back
        /// to false, so the caller's starting value survives when no such row is checked. Example:
        /// rows with ids 5 and 9 checked, both with PendingAmt 0 and default color, give "5,9",
        /// intSelRecs 2 and Result unchanged. On any exception the method logs and returns null.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref Boolean Result)
        {
            try
            {
                int intRow;
                int intRowCnt;
                intRowCnt = dataGridView1.Rows.Count;
                string strIds;
                long intValue;
                strIds = "";
                intSelRecs = 0;
                for (intRow = 0; intRow < intRowCnt; intRow++)
                {
                    // The check cell is set elsewhere to 0 or 1, which Convert.ToBoolean reads as
                    // false or true; a null cell also reads as false, so untouched rows are
                    // skipped.
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value) == true)
                    {
                        intValue = 0;
                        // PendingAmt is parsed through its string form, so an empty or non-numeric
                        // value throws and ends in the catch. Either an open balance or a green
                        // agent cell flags the selection.
                        if ((Convert.ToDouble(dataGridView1["PendingAmt", intRow].Value.ToString()) != 0) || (dataGridView1.Rows[intRow].Cells["AgentName"].Style.BackColor == System.Drawing.Color.Green || dataGridView1.Rows[intRow].Cells["AgentName"].Style.BackColor == System.Drawing.Color.YellowGreen))
                        {    
                            Result = true;
                        }
                        // IM_Id must parse as a long, and each id is appended with a trailing
                        // comma.
                        intValue = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        strIds = strIds + intValue.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                // The last comma is removed only when something was added, so "5,9," becomes
                // "5,9"; with no selection the result is an empty string.
                if (intSelRecs > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // Hands the "Transport" kind to Read_InvoiceData_ToPrint, then clears every row's
                // check, including the last grid row, so the next action starts with no selection.
                Read_InvoiceData_ToPrint("Transport");

                int intRowCnt;

                intRowCnt = dataGridView1.Rows.Count;
                // Unchecking chkSelectAll keeps it in step with the cleared rows.
                chkSelectAll.Checked = false;
                for (int intRow = 0; intRow < intRowCnt; intRow++)
                {
                    dataGridView1[0, intRow].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads the grid with the current filter values.
                Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_ComboUser()
        {
            try
            {
                // The list is rebuilt on each call, so repeated calls do not duplicate users. A
                // "User" entry with id 0 always sits first.
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int rowCnt = 0; rowCnt < Program.lstUser.Count; rowCnt++)
                    {
                        // Each user is added with its name as text and ID__UM_Id as the item id,
                        // in the order of Program.lstUser.
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[rowCnt].User__UM_User.ToString(), Program.lstUser[rowCnt].ID__UM_Id));
                    }
                }
                // After every refill the combo shows the first entry, the "User" item.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the filter kind clears the selection held by alstFilter, so a choice
                // made under one filter is not carried into another.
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

        private void alstFilter_ShowList()
        {
            try
            {
                // Places the drop-down list at a fixed offset from gbWork's corner, 430 to the
                // right and 96 down. It also points the list at the company object, a named
                // section and the customer group number from the global settings.
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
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

        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // Picking an entry in the filter list refills the grid at once.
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
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the transport button, but through Read_InvoiceData_ToPrintNew with
                // "Packing Slip", followed by unchecking all rows.
                Read_InvoiceData_ToPrintNew("Packing Slip");

                int intRowCnt;

                intRowCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intRow = 0; intRow < intRowCnt; intRow++)
                {
                    dataGridView1[0, intRow].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                // As with the packing slip, but with "Challan" as the kind.
                Read_InvoiceData_ToPrintNew("Challan");

                int intRowCnt;

                intRowCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intRow = 0; intRow < intRowCnt; intRow++)
                {
                    dataGridView1[0, intRow].Value = 0;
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

        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int intRowCnt;
                int intRow;

                // Sets rows 0 to Rows.Count - 2 and leaves the last grid row untouched;
                // btnUpdateLRNo_Click likewise treats that last row as no record. Example: with 6
                // rows, rows 0 to 4 are changed. The else-if catches every case the first branch
                // does not, since Checked is a bool.
                if (chkSelectAll.Checked == true)
                {
                    intRowCnt = dataGridView1.Rows.Count;
                    for (intRow = 0; intRow < intRowCnt - 1; intRow++)
                    {
                        dataGridView1[0, intRow].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    intRowCnt = dataGridView1.Rows.Count;
                    for (intRow = 0; intRow < intRowCnt - 1; intRow++)
                    {
                        dataGridView1[0, intRow].Value = 0;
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
        /// Opens frmUpdateLRNo for exactly one invoice and then reloads the grid. When
        /// Program.oGlobal.CurrentRowFlag is "T" the invoice comes from the checked rows, and
        /// exactly one must be checked. Otherwise the invoice is the grid's current row, as long as
        /// that row is not the last one.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;

                // Checked-row mode: intSelRecs and GvId are passed by reference to
                // Get_Selected_Invoices. Any count other than 1 stops here with a message.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // On a wrong count all checks are cleared and focus moves to column 0 of
                        // the current row, so the user can mark one record again.
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Current-row mode returns without opening the dialog when there is no current
                    // row or when it is the last row. Example: with 5 rows and row 4 current,
                    // nothing happens; with row 2 current, that row's IM_Id becomes GvId.
                    if (dataGridView1.CurrentRow == null) return;
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                

                // The dialog opens modally in edit mode with the chosen id. The grid refresh and
                // check reset run only after it closes.
                frmUpdateLRNo RR = new frmUpdateLRNo();
               
                RR.SaveFlag = "Edit";
                RR.Flag = "N";
                RR.ItemId = Convert.ToInt64(GvId);
                RR.ShowDialog();


                // Refilling afterwards shows the grid as it is after the dialog, and clearing
                // leaves nothing checked.
                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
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
                // Enter in the filter list is turned into Tab so focus moves on to the next
                // control.
                if (e.KeyChar == (char)13)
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
        /// Any key pressed in txtTransport opens a modal pick list of keyword group 12. The chosen
        /// entry's text is written into the box, and then Tab moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                AmisysItem at;
                string str = txtTransport.Text.ToString();

                frmList ofrmList = new frmList();
                ofrmList.strKeyCode = "Transport";
                ofrmList.Text = "Transport";
                ofrmList.intKeyNo = 12;

                // A letter key A to Z seeds the list's input text with the key name, so pressing B
                // passes "B". Other keys open the list with no seed text.
                if (e.KeyValue >= 'A' && e.KeyValue <= 'Z') // Capital letters
                {
                    ofrmList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstKeyword = new List<Keyword>();
                // Group 12 here matches intKeyNo above. Each keyword becomes an item with its
                // value as text and its group number as id.
                lstKeyword = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> lstItems = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstItems.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                ofrmList.Myitems = lstItems;
                // The list is drawn 225 right of and 5 above gbWork's corner, sized 300 by 350.
                ofrmList.X_Axis = gbWork.Location.X + 225;
                ofrmList.Y_Axis = gbWork.Location.Y - 5;
                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;

                // EnterKeyPressed records whether the list was opened by the Enter key.
                if (e.KeyCode == Keys.Return)
                    ofrmList.EnterKeyPressed = true;
                else
                    ofrmList.EnterKeyPressed = false;

                ofrmList.ShowDialog();

                // The selection is read only after the modal dialog returns.
                at = ofrmList.SelItem;
                txtTransport.Text = at.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceLumpList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Form-level keys: Enter (13) refills the grid and Escape (27) closes the form.
                if (e.KeyChar == (char)13)
                {
                    Fill_InviceGridView();
                }

                if (e.KeyChar == (char)27)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints through Read_InvoiceData_ToPrint with "InvoiceList", then clears all
                // checks.
                Read_InvoiceData_ToPrint("InvoiceList");

                int intRowCnt;

                intRowCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intRow = 0; intRow < intRowCnt; intRow++)
                {
                    dataGridView1[0, intRow].Value = 0;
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
        /// Sends the checked invoice ids through Program.ObjInvoiceDL and then opens
        /// InvoiceListNew.rpt with the machine id as its first value. Depending on chkPrintPreview,
        /// the report goes straight to the printer or to a preview window.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int intRowCnt;
                string strsizes;
                strsizes = "";
                intRowCnt = dataGridView1.Rows.Count;

                List<Int64> lstIds = new List<Int64>();
                DataGridViewRow curRow = new DataGridViewRow();
                // Reading CurrentRow.Index throws when the grid has no current row; the catch then
                // reports it and nothing is printed.
                curRow = dataGridView1.CurrentRow;
                intRow = curRow.Index;

                string strInvIds = "";
                int intSelRecs = 0;
                // This form of Get_Selected_Invoices returns the id string and fills the count. A
                // count of zero stops with a message before any data call.
                strInvIds = Get_Selected_Invoices(ref intSelRecs);
                
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Delete_rpt_invoice(0) runs before Insert_Data_In_RptInvoice with the ids, and
                // the report opens only after both return. Their returned ints are not checked.
                int intval = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intval = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvIds);

                rptViewerCustomer Rpt = new rptViewerCustomer();
                Rpt.ReportName = "InvoiceListNew.rpt";
                strsizes = "InvoiceListNew.rpt";
                Rpt.ReportPath = Program.oGlobal.RptPath;
                Rpt.ParameterFieldCount = 3;

                // Only ar[0], the machine id, is filled. The direct print call gets the report
                // name, the report path, a count of 3 and this array.
                string[] ar = new string[10];
                ar[0] = Program.oGlobal.MacId.ToString();

                // With preview unchecked the report prints directly; with it checked, item[0] is
                // set on the viewer and the viewer is shown.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strsizes, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    Rpt.item[0] = Program.oGlobal.MacId.ToString();
                    Rpt.Show();
                }

                // Afterwards every row's check and chkSelectAll are cleared.
                intRowCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int rowcnt = 0; rowcnt < intRowCnt; rowcnt++)
                {
                    dataGridView1[0, rowcnt].Value = 0;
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
        /// Splits the checked, visible rows into two id lists by column 5: rows holding "IO" go to
        /// strRefIds and all others to strIds. The main report chosen from cmbPrintList gets strIds
        /// with a full parameter set. The matching reference report gets strRefIds with three
        /// parameters. Each report is emailed, saved as a PDF for WhatsApp, or shown, by whichever
        /// of chkEmail and chkWhatsapp is checked first.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "";
                string strRefIds = "";
                DateTime fromDt;
                DateTime toDt;
                fromDt = amPeriod.FromDate;
                toDt = amPeriod.ToDate;

                int intRowCnt = dataGridView1.Rows.Count - 1;
                int intRow;
                int i = 0;
                int j = 0;
                // Both arrays get the same ids as strIds and strRefIds in grid order, with one
                // slot fewer than the grid's row count.
                long[] lngArray = new long[intRowCnt];
                long[] lngArray1 = new long[intRowCnt];
                long intValue;

                for (intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value) == true)
                    {
                        intValue = 0;
                        // Hidden rows are skipped even when checked, so rows a filter hides stay
                        // out of the print.
                        if (dataGridView1.Rows[intRow].Visible == true)
                        {
                            // Column 5 is read by index, and a null cell there throws into the
                            // catch. Example: checked rows with ids 3 (type "IO"), 7 and 8 (other
                            // types) give strRefIds "3," and strIds "7,8," before trimming.
                            if (dataGridView1[5, intRow].Value.ToString() == "IO")
                            {
                                intValue = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                                strRefIds = strRefIds + intValue.ToString() + ",";
                                lngArray1[j] = intValue;
                                j++;
                            }
                            else
                            {
                                intValue = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                                strIds = strIds + intValue.ToString() + ",";
                                lngArray[i] = intValue;
                                i++;
                            }
                        }
                    }
                }

                // When no checked row is visible, neither report is produced.
                if ((i <= 0) && (j <= 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The trailing commas are dropped, so "7,8," becomes "7,8". An empty list stays
                // empty, and its report is skipped below.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                if (strRefIds.Length > 0)
                {
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }
                // These are "Y"/"N" flags for the report: HeaderVisible follows chkWithAddress and
                // WithPymtDays follows chkWithPymtDays.
                string HeaderVisible = "Y";
                if (chkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                string WithPymtDays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    WithPymtDays = "Y";
                }
                else
                {
                    WithPymtDays = "N";
                }               
                String FilterPrint = "";
                String RepName="";


                // These defaults apply when cmbPrintList's text matches none of the options below.
                // Options that set only RepName keep the default reference report: "Cust Bill Paid
                // List" prints rptCustPaidList.rpt and, for "IO" rows, OPReferenceList1.rpt. The
                // text comparisons are exact and case-sensitive.
                RepName = "rptInvoiceList.rpt";
                FilterPrint = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    RepName = "rptCustomerWiseSummary.rpt";
                    FilterPrint = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    RepName = "rptAgentWiseSummary.rpt";
                    FilterPrint = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    RepName = "rptCustDueList.rpt";
                    FilterPrint = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Bill Paid List")
                {
                    RepName = "rptCustPaidList.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    RepName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentDueList")
                {
                    RepName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    RepName = "rptCustDueListL.rpt";
                    FilterPrint = "OPrptCustomerDueListL.rpt";
                }

                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    RepName = "rptAgentWiseDueList.rpt";
                    FilterPrint = "OPrptAgentWiseDueList.rpt";
                }

                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    RepName = "AgentCustSummary1.rpt";
                    FilterPrint = "OPAgentCustSummary1.rpt";
                }

                else if (cmbPrintList.Text == "Agent Summary")
                {
                    RepName = "AgentSummary1.rpt";
                    FilterPrint = "OPAgentSummary1.rpt";
                }

                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    RepName = "GSTCommissionBillList.rpt";
                    FilterPrint = "GSTCommissionBillList.rpt";

                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    RepName = "GSTCommissionBillSummary.rpt";
                    FilterPrint = "GSTCommissionBillSummary.rpt";
                }

                else if (cmbPrintList.Text == "BillWise Interest")
                {
                    RepName = "rptSalesBillWiseInterest.rpt"; 
                }
                
                string strHeader;
                // The header shows the period's dates in the current culture's short date format.
                strHeader = "From :  " + fromDt.ToShortDateString() + "   To :  " + toDt.ToShortDateString();

                rptViewer Rpt = new rptViewer();
                List<AmisysItem> lstItems = new List<AmisysItem>();
                // The main report runs only when the id string is not empty.
                if (strIds.Length > 0)
                {
                    Rpt.ReportName = RepName;
                    Rpt.ReportPath = Program.oGlobal.RptPath;
                    // Parameters are passed by name. strIds1 carries the id list, OrderBy is fixed
                    // to "D", and the account ids come from Program.oGlobal.
                    lstItems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lstItems.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    lstItems.Add(new AmisysItem("PymtDaysFlag", 0, WithPymtDays, 0));
                    lstItems.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    lstItems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    lstItems.Add(new AmisysItem("Header", 0, strHeader, 0));
                    lstItems.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    lstItems.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    lstItems.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    lstItems.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    lstItems.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                    string stToDate = "";
                    // Todate uses a four-digit year, month and day separated by dashes,
                    // independent of culture, unlike the header above.
                    stToDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    lstItems.Add(new AmisysItem("Todate", 0, stToDate.ToString(), 0));
                    string HeaderName;
                    // HeaderName is always "CUSTOMER DUE LIST", whichever report is chosen.
                    HeaderName = "CUSTOMER DUE LIST";
                    lstItems.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));
                    string strBankAccIds;
                    strBankAccIds = "";
                    // The bank and cash group numbers are joined with a comma and passed to
                    // GetIds, and its result becomes BankAccIds.
                    strBankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    lstItems.Add(new AmisysItem("BankAccIds", 0, strBankAccIds, 0));
                    lstItems.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    Rpt.ParameterList = lstItems;
                    // Email wins when both email and WhatsApp are checked; with neither checked,
                    // the report is shown.
                    if (chkEmail.Checked == true)
                    {
                        Rpt.blnmail = true;
                        Rpt.ToEmail = MailId;
                        Rpt.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string strImage = "";
                        SaveFileDialog dSave = new SaveFileDialog();
                        dSave.Title = "Save PDF Files";
                        if (dSave.ShowDialog() == DialogResult.OK)
                        {
                            // ".pdf" is added unless the chosen name already ends with it, so
                            // "C:\out\list" becomes "C:\out\list.pdf". If the dialog is cancelled,
                            // nothing is exported or sent.
                            strImage = dSave.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? dSave.FileName : dSave.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling here returns from the whole method, so the reference
                            // report below is not produced and the checks are not cleared.
                            return;
                        }
                        Rpt.FileName = strImage;
                        Rpt.blnwhatapp = true;
                        Rpt.ToNumber = WhatsAppNo;
                        Rpt.Load_Function();
                    }
                    else
                    {
                        Rpt.Show();
                    }
                }

                // The reference report gets its own viewer and a parameter list of only
                // HeaderVisible, strIds1 and CurrentYear. It is delivered the same way as the main
                // report.
                if (strRefIds.Length > 0)
                {
                    Rpt = new rptViewer();
                    Rpt.ReportName = FilterPrint;
                    Rpt.ReportPath = Program.oGlobal.RptPath;
                    lstItems = new List<AmisysItem>();
                    lstItems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lstItems.Add(new AmisysItem("strIds1", 0, strRefIds, 0));
                    lstItems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    Rpt.ParameterList = lstItems;
                    if (chkEmail.Checked == true)
                    {
                        Rpt.blnmail = true;
                        Rpt.ToEmail = MailId;
                        Rpt.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string strImage = "";
                        SaveFileDialog dSave = new SaveFileDialog();
                        dSave.Title = "Save PDF Files";
                        if (dSave.ShowDialog() == DialogResult.OK)
                        {
                            strImage = dSave.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? dSave.FileName : dSave.FileName + ".pdf";
                        }
                        else
                        {
                            // A cancel here also skips the check reset below.
                            return;
                        }
                        Rpt.FileName = strImage;
                        Rpt.blnwhatapp = true;
                        Rpt.ToNumber = WhatsAppNo;
                        Rpt.Load_Function();
                    }
                    else
                    {
                        Rpt.Show();
                    }                    
                }

                // Reached only when no save dialog was cancelled; clears all checks and
                // chkSelectAll.
                chkSelectAll.Checked = false;
                for (int rowcnt = 0; rowcnt < dataGridView1.Rows.Count; rowcnt++)
                {
                    dataGridView1[0, rowcnt].Value = 0;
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
        /// Splits the checked, visible rows by column 5 as Print_InvoiceListNew does, but opens a
        /// single viewer on screen. The plain ids go in as the strIds1 parameter, and both id
        /// arrays go in through intid and intRefid. Only three cmbPrintList choices change the
        /// report.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds = "";
                string strRefIds = "";

                DateTime fromDt;
                DateTime toDt;
                fromDt = amPeriod.FromDate;
                toDt = amPeriod.ToDate;

                int intRowCnt = dataGridView1.Rows.Count - 1;
                int intRow;
                int i = 0;
                int j = 0;
                // Each array holds Rows.Count - 1 slots, filled from index 0, and the unused slots
                // stay 0. Example: 5 grid rows with ids 7 and 8 checked as plain and 3 as "IO"
                // give lngArray {7,8,0,0} and lngRefArray {3,0,0,0}.
                long[] lngArray = new long[intRowCnt];
                long[] lngRefArray = new long[intRowCnt];
                long intValue;

                for (intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value) == true)
                    {
                        intValue = 0;
                        if (dataGridView1.Rows[intRow].Visible == true)
                        {
                            if (dataGridView1[5, intRow].Value.ToString() == "IO")
                            {
                                intValue = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                                lngRefArray[j] = intValue;
                                strRefIds = strRefIds + intValue.ToString() + ",";
                                j++;
                            }
                            else
                            {
                                intValue = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                                lngArray[i] = intValue;
                                strIds = strIds + intValue.ToString() + ",";
                                i++;
                            }
                        }
                    }
                }

                if ((i <= 0) && (j <= 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // An empty list becomes "0" rather than an empty string, so strIds1 always has a
                // value. Example: with only "IO" rows checked, strIds is "0".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "0";
                }

                if (strRefIds.Length > 0)
                {
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                }
                else
                {
                    strRefIds = "0";
                }

                string HeaderVisible = "Y";
                if (chkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                string WithPymtDays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    WithPymtDays = "Y";
                }
                else
                {
                    WithPymtDays = "N";
                }

                rptViewer Rpt = new rptViewer();

                // Any cmbPrintList text other than the two summaries prints rptInvoiceList.rpt.
                Rpt.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    Rpt.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    Rpt.ReportName = "rptAgentWiseSummary.rpt";
                }
                string strHeader;
                strHeader = "From :  " + fromDt.ToShortDateString() + "   To :  " + toDt.ToShortDateString();
                Rpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstItems = new List<AmisysItem>();

                lstItems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                lstItems.Add(new AmisysItem("strIds1", 0, strIds, 0));
                lstItems.Add(new AmisysItem("PymtDaysFlag", 0, WithPymtDays, 0));
                lstItems.Add(new AmisysItem("OrderBy", 0, "D", 0));
                lstItems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstItems.Add(new AmisysItem("Header", 0, strHeader, 0));
                Rpt.ParameterList = lstItems;
                Rpt.intid = lngArray;
                Rpt.intRefid = lngRefArray;   
                // The viewer is shown with no email or WhatsApp branch, and all checks are cleared
                // afterwards.
                Rpt.Show();

                chkSelectAll.Checked = false;
                for (int rowcnt = 0; rowcnt < dataGridView1.Rows.Count; rowcnt++)
                {
                    dataGridView1[0, rowcnt].Value = 0;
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
